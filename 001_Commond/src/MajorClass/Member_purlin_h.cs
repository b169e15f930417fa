/*
 * Turns an XML description of a purlin into calculation results. Each public method builds a new
 * purlinhData from the XML string and calls OutText with the is_simple flag, then returns either
 * that text or one of the Pm0–Pm5 values. This class keeps no fields, so every call parses the XML
 * again and no state is shared between calls.
 */
using System.Windows.Forms;



namespace Commond.MajorClass
{
    public class Member_purlin_h
    {
        public Member_purlin_h()
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="xmlDat">xml数据</param>
        /// <returns>计算结果</returns>
        public string calResult(string xmlDat, bool is_simple)
        {
            // The instance lives only for this call, so repeated calls with the same XML repeat
            // the whole parse and output.
            purlinhData mp = new purlinhData(xmlDat);
            return mp.OutText(is_simple);
        }

        #region 计算内力
        /// <summary>
        /// 单跨中间支座最大负弯矩
        /// </summary>
        public double pm0(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            // The returned text is thrown away, but the call stays so that Pm0 is read only after
            // OutText has run on this instance with the caller's is_simple flag.
            mp.OutText(is_simple);
            return mp.Pm0;
        }

        /// <summary>
        /// 单跨跨中最大正弯矩
        /// </summary>
        public double pm1(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            mp.OutText(is_simple);
            return mp.Pm1;
        }

        /// <summary>
        /// 半连续檩条，边跨跨中最大正弯矩
        /// </summary>
        public double pm2(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            mp.OutText(is_simple);
            return mp.Pm2;
        }

        /// <summary>
        /// Follows the same pattern as its neighbours but returns Pm3.
        /// </summary>
        public double pm3(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            mp.OutText(is_simple);
            return mp.Pm3;
        }

        /// <summary>
        /// 半连续檩条，端部支座的最大负弯矩
        /// </summary>
        public double pm4(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            mp.OutText(is_simple);
            return mp.Pm4;
        }

        /// <summary>
        /// 檩条支座反力
        /// </summary>
        public double pm5(string xmlDat, bool is_simple)
        {
            purlinhData mp = new purlinhData(xmlDat);
            mp.OutText(is_simple);
            return mp.Pm5;
        }
        #endregion
    }
}
