/*
 * Builds a pinjieData from the given XML string and returns the text it produces.
 */
namespace Commond.MajorClass
{
    public class NodeNHSectionGirderSpliceC
    {
        public NodeNHSectionGirderSpliceC() { }


        public string calResult(string xmlDat, bool is_simple)
        {
            // 解析XML数据
            pinjieData pinjie = new pinjieData(xmlDat);

            // is_simple goes to OutText unchanged; this method adds no processing of its own.
            return pinjie.OutText(is_simple);

        }

    }
}
