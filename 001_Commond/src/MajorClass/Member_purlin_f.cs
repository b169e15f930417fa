
/*
 * Wraps purlinfData for callers that pass an XML string. Every method builds a new purlinfData,
 * calls OutText with the is_simple flag, and returns either that text or one Pm value. No state is
 * kept between calls, so each call parses the XML again.
 */
namespace Commond.MajorClass
{
    /// <summary>
    /// 屋面簡易計算
    /// </summary>
    public class Member_purlin_f
    {
        public Member_purlin_f() { }

        /// <summary>
        /// Returns the string from OutText unchanged.
        /// </summary>
        public  string calResult(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            return pfSet.OutText(is_simple);
        }

        /// <summary>
        /// Calls OutText before reading Pm0 and discards its text. pm1 to pm5 repeat this order for
        /// their own values.
        /// </summary>
        public double pm0(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm0;
        }

        public double pm1(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm1;
        }

        public double pm2(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm2;
        }

        public double pm3(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm3;
        }
        public double pm4(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm4;
        }
        /// <summary>
        /// Same order as pm0, but reads Pm5.
        /// </summary>
        public double pm5(string xmlDat, bool is_simple)
        {
            purlinfData pfSet = new purlinfData(xmlDat);
            pfSet.OutText(is_simple);
            return pfSet.Pm5;
        }

    }
}
