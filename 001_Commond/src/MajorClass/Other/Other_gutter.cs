/*
 * Runs a gutter check: parses the XML input into gutterData and returns its report text for the
 * rainfall intensity p5.
 */
using Commond.MajorClass.Other;

namespace Commond.MajorClass.Other
{
    public class Other_gutter
    {
        public Other_gutter() { }
        /// <summary>
        /// 已知落水管最大允许排水量，给定原始数据，进行天沟计算
        /// </summary>
        public string calResult(string xmlDat, double p5, bool is_simple)
        {
            gutterData gd = new gutterData(xmlDat);
            return gd.OutText(p5, is_simple);
        }
    }
}
