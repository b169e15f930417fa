/*
 * Runs the purlin static calculation from XML. Every public method parses the given XML into a
 * fresh purlinData, calls its OutText with the is_simple flag, and returns either that text or one
 * of the Pm0–Pm5 values. Nothing is kept between calls, so each request repeats both the parse and
 * the OutText call.
 */
namespace Commond.MajorClass
{
    class Member_purlin
    {
        //静力计算
        public Member_purlin()
        { }
        #region 静力计算
        /// <summary>
        /// 静力计算
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)   //计算结果
        {
            // calResult is the only method here that returns the OutText string.
            purlinData pd = new purlinData(xmlDat);
            return pd.OutText(is_simple);
        }
        /// <summary>
        /// 轴心压力
        /// </summary>
        public double pm0(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            // OutText runs before Pm0 is read on the same instance, and its returned text is
            // dropped.
            pd.OutText(is_simple);
            return pd.Pm0;
        }
        /// <summary>
        /// 平面外稳定且风吸力小，轴心拉力
        /// </summary>
        public double pm1(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            // Same sequence as pm0; only the property that is read differs.
            pd.OutText(is_simple);
            return pd.Pm1;
        }
        /// <summary>
        /// 平面外不稳定且风吸力小，轴心拉力
        /// </summary>
        public double pm2(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            pd.OutText(is_simple);
            return pd.Pm2;
        }
        /// <summary>
        /// 平面外稳定且风吸力大，轴心拉力
        /// </summary>
        public double pm3(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            pd.OutText(is_simple);
            return pd.Pm3;
        }
        /// <summary>
        /// 平面外不稳定且风吸力大，轴心拉力
        /// </summary>
        public double pm4(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            pd.OutText(is_simple);
            return pd.Pm4;
        }

        /// <summary>
        /// 无侧向支点
        /// </summary>
        public double pm5(string xmlDat, bool is_simple)
        {
            purlinData pd = new purlinData(xmlDat);
            pd.OutText(is_simple);
            // Fetching several values means one full parse and OutText call per value.
            return pd.Pm5;
        }
        #endregion
    }
}
