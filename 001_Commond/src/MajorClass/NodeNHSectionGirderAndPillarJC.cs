
/*
 * Builds a gangjieData from an XML string and returns its OutText output, passing is_simple
 * straight through.
 */
namespace Commond.MajorClass
{
    public class NodeNHSectionGirderAndPillarJC
    {
        public NodeNHSectionGirderAndPillarJC() { }
        
        /// <summary>
        /// Keeps no state between calls, so each call parses its input again.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            gangjieData data = new gangjieData(xmlDat);
            return data.OutText(is_simple);
        }
    }
}
