/*
 * Turns an XML data string into result text by handing it to purlinzMData, keeping no state
 * between calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Data.SQLite;


namespace Commond.MajorClass
{
    public class Member_purlin_zM
    {
        public Member_purlin_zM()
        {

        }
        #region 计算公式集
        /// <summary>
        /// Builds a fresh purlinzMData from xmlDat on every call and passes is_simple straight to
        /// its OutText.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            purlinzMData DATA = new purlinzMData(xmlDat);
            string temp = DATA.OutText(is_simple);
            return temp;
        }
        #endregion
    }
}
