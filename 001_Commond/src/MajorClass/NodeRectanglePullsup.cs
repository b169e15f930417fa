
/*
 * Wraps tensupData by building one from the input string and returning that object's text output.
 */
namespace Commond.MajorClass
{
    public class NodeRectanglePullsup
    {
        public NodeRectanglePullsup() 
        {
        }

        public string calResult(string xmlDat, bool is_simple)
        {
            string ret;
            tensupData td = new tensupData(xmlDat);
            // is_simple is passed through unchanged, so OutText alone decides what it changes.
            ret = td.OutText(is_simple);
            return ret;
        }
    }
}
