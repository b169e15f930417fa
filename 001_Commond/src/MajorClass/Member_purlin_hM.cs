/*
 * Builds purlinhMData from an XML data string and returns its text output.
 */
namespace Commond.MajorClass
{
    class Member_purlin_hM
    {
        /// <summary>
        /// Member_purlin_hM构造函数
        /// </summary>
        public Member_purlin_hM()
        {
        }

        //计算结果
        public string calResult(string xmlDat,bool is_simple)
        {
            purlinhMData model = new purlinhMData(xmlDat);

            // is_simple passes through unchanged; purlinhMData decides the format.
            return model.OutText(is_simple);
            

        }
    }
}
