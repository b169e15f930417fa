/*
 * Holds the inputs for a roof gutter drainage calculation: gutter dimensions in metres, surface
 * roughness, longitudinal slope, and the chosen province, city and return period. The
 * parameterless constructor fills in defaults. xmlData turns the object into an indented UTF-8 XML
 * string, and the string constructor rebuilds an object from that same layout, so the two must
 * change together.
 */
using System;
using System.Text;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// 天沟数据结构（单位米）
    /// </summary>
    public class gutterData
    {
        public double L;            //天沟长度
        public double B;            //计算坡长
        public double A;            //天沟槽宽
        public double H;            //积水深度
        public double N;            //表面粗糙系数
        public double i;            //纵坡

        public int pro;             //省
        public int cit;             //市
        public int per;             //重现期年

        public string pro_s;        //省名
        public string cit_s;        //市名
        public string per_s;        //重现期

        /// <summary>
        /// 写入默认值
        /// </summary>
        public gutterData()
        {
            this.L = 20.0;
            this.B = 18;
            this.A = 0.5;
            this.H = 0.09;
            this.N = 0.015;
            this.i = 0.003;

            // Number fields for province, city and return period, paired with the display names
            // set below.
            this.pro = 0;           //省
            this.cit = 0;           //市
            this.per = 0;           //重现期年（默认为每1年重现期）

            this.pro_s="北京";
            this.cit_s="北京";
            this.per_s="1年";
        }

        public string xmlData()
        {
            string result = null;
            System.Xml.XmlWriterSettings setting = new System.Xml.XmlWriterSettings();
            setting.Indent = true;                          //换行
            setting.Encoding = Encoding.UTF8;               //UTF8格式文件
            // The writer writes into this in-memory stream, which is later read back as text, so
            // no file is involved.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(ms, setting);
            w.WriteStartElement("天沟排水");                //天沟排水
            w.WriteStartElement("降雨强度");                //降雨强度
            w.WriteAttributeString("pro_No", this.pro.ToString());
            w.WriteAttributeString("city_No", this.cit.ToString());
            w.WriteElementString("pro", this.pro_s);
            w.WriteElementString("city", this.cit_s);
            w.WriteElementString("per", this.per_s);        
            // Stored one higher than per, so the default per 0 is written as year "1"; the XML
            // constructor subtracts 1 to undo this.
            w.WriteElementString("year", (this.per + 1).ToString());

            w.WriteEndElement();

            w.WriteStartElement("天沟信息");                //天沟信息开始
            w.WriteAttributeString("lenUnit", "m");         //默认单位米
            // Numbers are formatted with the current culture, and the XML constructor parses them
            // with the current culture too, so the text reads back only under a culture with the
            // same decimal separator.
            w.WriteElementString("grade", i.ToString());
            w.WriteElementString("coa_e", N.ToString());
            w.WriteElementString("L", L.ToString());
            w.WriteElementString("B", B.ToString());
            w.WriteElementString("A", A.ToString());
            w.WriteElementString("H", H.ToString());
            w.WriteEndElement();

            w.WriteEndElement();
            // Flush must come before rewinding, or output still buffered in the writer would be
            // missing from the string.
            w.Flush();
            ms.Position = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(ms);
            result = sr.ReadToEnd();
            ms.Close();

            return result;
        }

        /// <summary>
        /// 使用XML文件写入，格式参考xmlData方法生成的格式
        /// </summary>
        /// <param name="xmlDat"></param>
        public gutterData(string xmlDat)
        {
            // This constructor does not apply the defaults, so any element missing from the input
            // leaves its field at 0 or null. Elements are matched by name alone, at any depth in
            // the tree.
            System.Xml.XmlReader r = System.Xml.XmlReader.Create(new System.IO.StringReader(xmlDat));
            while (r.Read())
            {
                if (r.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (r.Name)
                    {
                        case "降雨强度":
                            // Convert.ToInt32 returns 0 when the attribute is absent and r[...]
                            // yields null.
                            this.pro = Convert.ToInt32(r["pro_No"]);
                            this.cit = Convert.ToInt32(r["city_No"]);
                            break;
                        case "pro":
                            this.pro_s = r.ReadString();
                            break;
                        case "city":
                            this.cit_s = r.ReadString();
                            break;
                        case "per":
                            this.per_s = r.ReadString();
                            break;
                        case "year":
                            // For example, year "1" gives per 0, restoring the value that xmlData
                            // wrote.
                            this.per =  Convert.ToInt32 (r.ReadString())-1;
                            break;
                        case "grade":
                            this.i = Convert.ToDouble(r.ReadString());
                            break;
                        case "coa_e":
                            this.N = Convert.ToDouble(r.ReadString());
                            break;
                        case "H":
                            this.H = Convert.ToDouble(r.ReadString());
                            break;
                        case "B":
                            this.B = Convert.ToDouble(r.ReadString());
                            break;
                        case "L":
                            this.L = Convert.ToDouble(r.ReadString());
                            break;
                        case "A":
                            this.A = Convert.ToDouble(r.ReadString());
                            break;
                    }
                }
            }
        }

    }
}
