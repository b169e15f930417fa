/*
 * Holds the inputs of a wind-load calculation, pairing drop-down indices with their display texts
 * alongside numeric coefficients, and converts them to and from an XML string. xmlData writes an
 * indented UTF-8 document under a 风荷载 root. That root holds groups for basic pressure, the height
 * coefficient and the shape coefficient, then the wind-vibration group only when isbz is 1, then
 * bz. The string constructor reads that text back by element name alone, ignoring nesting. It does
 * not start from the parameterless defaults, so anything the writer skipped comes back as 0 or
 * null.
 */
using System;

using System.Xml;
using System.IO;
using System.Text;
namespace Commond.SubForm.Other
{
    public class windData
    {
        public int pro;//省级下拉框索引值
        public int cit;//城市下拉框索引值
        public int per;//重现期下拉框索引值
        /// <summary>
        /// Display texts for pro, cit and per; xmlData stores them as child elements while the
        /// indices go into attributes.
        /// </summary>
        public string pro_s;
        public string cit_s;
        public string per_s;
        public double w0;//基本风压
        public int surV;//地面粗糙度索引
        public string surV_s;
        public double h0;//房屋高度
        public double uz;//风压高度变化系数
        public double bgz;//风压高度变化系数修正系数
        public int mod;//修正方式索引
        public string mod_s;
        public double alf;//平均高度
        public double hp;//局部体型系数坐落屋面高度
        public double aa;//局部体型系数受风最大面积
        public double ye;//局部体型系数取值
        public double us;//风荷载体型系数
        /// <summary>
        /// xmlData treats only 1 as "considered", and the reader sets it to exactly 0 or 1.
        /// </summary>
        public int isbz;//是否参与风振系数计算
        public string isbz_s;
        public int ss;
        public string ss_s;
        /// <summary>
        /// xmlData only tests st against 0: zero writes b1, and any other value nests d and ts in
        /// an extra element.
        /// </summary>
        public int st;
        public string st_s;
        public double h;//建筑物高度
        public double b;//宽度
        public double b1;//深度
        /// <summary>
        /// xmlData writes d only when tat is 1 through 7; the default 0 omits it.
        /// </summary>
        public int tat;//建筑基本自振周期
        public string tat_s;
        public double d;//对钢结构为钢结构的高度
        public double ts;//风振系数
        public double bz;//背负风面积

        /// <summary>
        /// Starting values; the XML constructor does not chain to this one, so they do not serve as
        /// fallbacks when an element is missing.
        /// </summary>
        public windData()
        {
            pro = 0;
            cit = 0;
            per = 1;
            pro_s = "北京";
            cit_s = "北京";
            per_s = "50年";
            w0 = 0.45;
            surV = 1;
            surV_s = "B类";
            h0 = 10.00;
            uz = 1.0;
            bgz = 1.78;
            mod = 0;
            mod_s = "不修正";
            alf = 15;
            hp = 20;
            aa = 10.0;
            ye = 1.0;
            us = 1.0;
            isbz = 0;
            isbz_s = "不考虑";
            ss = 0;
            ss_s = "钢结构";
            st = 0;
            st_s = "高耸结构";
            h = 50;
            b = 1.0;
            b1 = 1.0;
            tat = 0;
            tat_s = "自填周期";
            d = 4;
            ts = 1;
            bz = 1.0;
        }

        /// <summary>
        /// Builds the whole document in a MemoryStream and returns it as text; the string
        /// constructor is its counterpart and relies on the element names written here.
        /// </summary>
        public string xmlData()
        {
            string s = null;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Encoding.UTF8 writes a byte-order mark into the stream; the StreamReader below
            // detects and skips it, so the returned string begins with the XML itself.
            settings.Encoding = Encoding.UTF8;

            MemoryStream ms = new MemoryStream();
            XmlWriter xmlW = XmlWriter.Create(ms, settings);
            xmlW.WriteStartElement("风荷载");
            xmlW.WriteAttributeString("Unit", @"kN/m^2");
            // This attribute is the only place isbz is stored; the reader restores isbz solely
            // from it.
            if (isbz == 1)
            { xmlW.WriteAttributeString("风振系数", "考虑"); }
            else
            { xmlW.WriteAttributeString("风振系数", "不考虑"); }

            //基本风压
            xmlW.WriteStartElement("基本风压");
            xmlW.WriteAttributeString("pro_No", pro.ToString());//索引值，备用
            xmlW.WriteAttributeString("city_No", cit.ToString());
            xmlW.WriteAttributeString("year_No", per.ToString());
            xmlW.WriteElementString("pro", pro_s);
            xmlW.WriteElementString("city", cit_s);
            xmlW.WriteElementString("year", per_s);
            xmlW.WriteElementString("w0", w0.ToString());
            xmlW.WriteEndElement();

            //风压高度变化系数
            xmlW.WriteStartElement("风压高度变化系数");
            xmlW.WriteAttributeString("mode_No", mod.ToString());
            xmlW.WriteAttributeString("surV_No", surV.ToString());
            xmlW.WriteAttributeString("mode", mod_s);
            xmlW.WriteAttributeString("surV", surV_s);
            xmlW.WriteElementString("h0", h0.ToString());
            xmlW.WriteElementString("uz", uz.ToString());
            xmlW.WriteElementString("bgz", bgz.ToString());
            xmlW.WriteElementString("ye", ye.ToString());
            //平均高度下修正系数
            if (mod == 1 || mod == 2)
            {
                // With mode 0 this element is absent, and a reloaded object has alf 0 rather than
                // 15.
                xmlW.WriteElementString("alf", alf.ToString());
            }
            xmlW.WriteElementString("hp", hp.ToString());
            xmlW.WriteElementString("aa", aa.ToString());
            xmlW.WriteEndElement();

            //风载体型系数
            xmlW.WriteStartElement("风载体型系数");
            xmlW.WriteElementString("us", us.ToString());
            xmlW.WriteEndElement();

            //风振系数
            if (isbz == 1)
            {
                // Written only when isbz is 1; otherwise h, b, b1, d, ts and the ss/st/tat items
                // are not stored and reload as 0 or null.
                xmlW.WriteStartElement("风振系数");
                xmlW.WriteAttributeString("ss_No", ss.ToString());//索引值，备用
                xmlW.WriteAttributeString("ss", ss_s);
                xmlW.WriteAttributeString("st_No", st.ToString());//索引值，备用
                xmlW.WriteAttributeString("st", st_s);
                xmlW.WriteAttributeString("tat_No", tat.ToString());//索引值，备用
                xmlW.WriteAttributeString("tat", tat_s);
                xmlW.WriteElementString("h", h.ToString());
                xmlW.WriteElementString("b", b.ToString());
                // b1 (width ratio at the height) belongs to a towering structure (st 0); otherwise a
                // "自振周期" element is opened instead, which then holds d and ts; tat_No and tat
                // are read from the "风振系数" element.
                if (st == 0)
                {
                    xmlW.WriteElementString("b1", b1.ToString());
                }
                else
                {
                    xmlW.WriteStartElement("自振周期");
                }
                // Example: tat 3 writes d, while tat 0 or tat 8 omits it and the reloaded d stays
                // 0.
                if (tat > 0 && tat < 8)
                {
                    xmlW.WriteElementString("d", d.ToString());
                }
                xmlW.WriteElementString("ts", ts.ToString());
                // Same test as the branch above, so the extra start element is always matched by
                // this end.
                if (st != 0)
                {
                    xmlW.WriteEndElement();
                }
                xmlW.WriteEndElement();
            }
            // Written in every case, directly under the root and outside the vibration group.
            xmlW.WriteElementString("bz", bz.ToString());

            xmlW.WriteEndElement();

            // Pushes the writer's buffered output into ms; without it the read below could return
            // incomplete text.
            xmlW.Flush();
            // Writing leaves the position at the end, so it must be rewound before reading.
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            s = sr.ReadToEnd();
            ms.Close();
            return s;
        }

        /// <summary>
        /// Walks every node in document order and dispatches on the element name only; for example,
        /// ts is found whether it sits in 风振系数 or inside 自振周期. Unknown elements are passed over.
        /// Malformed numbers throw FormatException.
        /// </summary>
        public windData(string xmlData)
        {
            XmlReader xmlR = XmlReader.Create(new StringReader(xmlData));
            // ReadString leaves the reader on the end tag, so this Read continues with the next
            // node.
            while (xmlR.Read())
            {
                if (xmlR.NodeType == XmlNodeType.Element)
                {
                    switch (xmlR.Name)
                    {
                        case "风荷载":
                            // Any other value, including a missing attribute, gives 0.
                            if (xmlR["风振系数"] == "考虑")
                            {
                                isbz = 1;
                            }
                            else
                            {
                                isbz = 0;
                            }
                            break;
                        //基本风压
                        case "基本风压":
                            // A missing attribute yields null, which Convert.ToInt32 turns into 0.
                            this.pro = Convert.ToInt32(xmlR["pro_No"]);
                            this.cit = Convert.ToInt32(xmlR["city_No"]);
                            this.per = Convert.ToInt32(xmlR["year_No"]);
                            break;
                        case "pro":
                            pro_s = xmlR.ReadString();
                            break;
                        case "city":
                            cit_s = xmlR.ReadString();
                            break;
                        case "year":
                            per_s = xmlR.ReadString();
                            break;
                        case "w0":
                            w0 = Convert.ToDouble(xmlR.ReadString());
                            break;

                        //风压高度变化系数
                        case "风压高度变化系数":
                            this.mod = Convert.ToInt32(xmlR["mode_No"]);
                            this.surV = Convert.ToInt32(xmlR["surV_No"]);
                            // These become null when the attributes are absent.
                            mod_s = xmlR["mode"];
                            surV_s = xmlR["surV"];
                            break;
                        case "h0":
                            h0 = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "uz":
                            uz = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "bgz":
                            bgz = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "ye":
                            ye = Convert.ToDouble(xmlR.ReadString());
                            break;
                        // Present only when the writer had mode 1 or 2.
                        case "alf":
                            alf = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "hp":
                            hp = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "aa":
                            aa = Convert.ToDouble(xmlR.ReadString());
                            break;

                        //风载体型系数
                        case "us":
                            us = Convert.ToDouble(xmlR.ReadString());
                            break;

                        //风振系数
                        case "风振系数":
                            // This element exists only when isbz was 1 at write time, so these
                            // fields otherwise stay 0 or null.
                            this.ss = Convert.ToInt32(xmlR["ss_No"]);
                            this.st = Convert.ToInt32(xmlR["st_No"]);
                            ss_s = xmlR["ss"];
                            st_s = xmlR["st"];
                            this.tat = Convert.ToInt32(xmlR["tat_No"]);
                            tat_s = xmlR["tat"];
                            break;
                        case "h":
                            h = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "b1":
                            b1 = Convert.ToDouble(xmlR.ReadString());
                            break;
                        // Present only for tat 1 through 7.
                        case "d":
                            d = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "ts":
                            ts = Convert.ToDouble(xmlR.ReadString());
                            break;
                        // The writer always emits bz, so this case runs for any document xmlData
                        // produced.
                        case "bz":
                            bz = Convert.ToDouble(xmlR.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
