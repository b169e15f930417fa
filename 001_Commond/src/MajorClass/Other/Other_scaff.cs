/*
 * Parses the XML input into scaffData and returns its report text, passing rtCode and rtInfo
 * through by reference.
 */
using Commond.MajorClass.Other;


namespace Commond.MajorClass.Other
{
    public class Other_scaff
    {
        public Other_scaff() { }

        public string calResult(string xmlDat,bool is_simple,ref int rtCode,ref string rtInfo)
        {
            scaffData sa = new scaffData(xmlDat);
            return sa.OutText(is_simple,ref rtCode,ref rtInfo);
        }


    }
}
