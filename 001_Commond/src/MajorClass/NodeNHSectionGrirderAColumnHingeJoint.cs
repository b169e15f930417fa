/*
 * Builds a JiaoData from the given XML text and returns its OutText report for the is_simple flag;
 * the class keeps no state between calls.
 */
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public class NodeNHSectionGrirderAColumnHingeJoint
    {
        public NodeNHSectionGrirderAColumnHingeJoint() 
        {

        }
        public string calResult(string xmlDat,bool is_simple)
        {
            JiaoData aa = new JiaoData(xmlDat);
            return aa.OutText(is_simple);
        }
    }
}
