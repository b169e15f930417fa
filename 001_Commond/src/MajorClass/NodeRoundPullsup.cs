/*
 * calResult builds a tensupCData from the XML string and returns its OutText report at the
 * requested detail level.
 */
using static Commond.MajorClass.steelStruc;
using CirlceSolePlate;
namespace Commond.MajorClass
{
    public class NodeRoundPullsup
    {
        public NodeRoundPullsup() { }
        public string calResult(string xmlDat, bool is_simple)
        {
            tensupCData tenData = new tensupCData(xmlDat);
            return tenData.OutText(is_simple);
        }
    }
}
