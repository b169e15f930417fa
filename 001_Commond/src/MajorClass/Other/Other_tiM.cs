/*
 * Builds a tiMData from the XML text and returns its OutText result for the is_simple flag.
 */
using System;

namespace Commond.MajorClass.Other
{
    public class Other_tiM
    {
        public Other_tiM() { }
        public String calResult(String xmlDat,bool is_simple)
        {
            tiMData csyData = new tiMData(xmlDat);
            return csyData.OutText(is_simple);
        }
    }
}
