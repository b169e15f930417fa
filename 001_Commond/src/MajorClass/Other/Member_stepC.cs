/*
 * Parses the XML input into a stepCData object and returns the report text that object produces.
 */
namespace Commond.MajorClass.Other
{
    public class Member_stepC
    {
        public Member_stepC()
        { }
        public string calResult(string xmlDat) {
            stepCData st = new stepCData(xmlDat);
            return st.OutText();
        }
    }
}
