/*
 * Turns XML text into a purlinfMData object and returns that object's OutText output.
 */
using System;

namespace Commond.MajorClass
{
    class Member_purlin_fM
    {
        public Member_purlin_fM()
        { }

        #region 響應操作
        public String calResult(String xmlDat, bool is_simple)
        {
            purlinfMData data = new purlinfMData(xmlDat);
            // is_simple is passed unchanged to OutText.
            return data.OutText(is_simple);
        }
        #endregion
    }
}
