/*
 * Builds a report: calResult parses the XML into a new ZpinjieData and returns what its OutText
 * produces for the is_simple flag.
 */
namespace Commond.MajorClass
{
    /// <summary>
    /// 现浇平拼接造计算书
    /// </summary>
    public class NodeNHColumnSpellConnect
    {
        public NodeNHColumnSpellConnect()
        {

        }



        /// <summary>
        /// 现浇平拼接造计算书的主程序
        /// </summary>
        /// <returns></returns>
        public string calResult(string xmlDat, bool is_simple)
        {
            ZpinjieData mydat = new ZpinjieData(xmlDat);
            return mydat.OutText(is_simple);
        }

       
    }
}
