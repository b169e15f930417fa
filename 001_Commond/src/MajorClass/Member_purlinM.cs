/*
 * Builds a purlinMData from the XML string and returns its text output, which is brief when
 * is_simple is true.
 */
namespace Commond.MajorClass
{
    public class Member_purlinM
    {
        /// <summary>
        /// 檩条M轴受压
        /// </summary>
        public Member_purlinM()
        {

        }
        /// <summary>
        /// 根据参数返回计算结果
        /// </summary>
        /// <param name="is_simple">is_simple 为true表示简要结果</param>
        public string calResult(string xmlDat,bool is_simple)
        {
            // A new purlinMData is made on each call and the class holds no fields, so nothing
            // carries over between calls.
            var qy = new purlinMData(xmlDat);

            var txt = qy.OutText(is_simple);
            return txt;
        }
        
    }
}
