/*
 * Holds the inputs for checking a Z-shaped secondary roof purlin, plus slots for section
 * properties, and converts the inputs to and from an XML string. The inputs are span, spacing,
 * deflection ratio, axial force, roof loads, section sizes, and the code, brace and roof options.
 * The parameterless constructor fills in a default purlin. xmlData writes the inputs under one
 * root element with material, load and section children, and the string constructor reads that
 * layout back by element and attribute name. The section-property fields are neither written nor
 * read, so only the inputs survive the round trip.
 */
using System;
using System.Text;
using System.Xml;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 画截面所需数据
    /// </summary>
    public class purlinzData
    {
        /// <summary>
        /// 跨度
        /// </summary>
        public double L;
        /// <summary>
        /// 檩距
        /// </summary>
        public double S;
        /// <summary>
        /// 允许挠跨比
        /// </summary>
        public double gra;
        /// <summary>
        /// 轴力
        /// </summary>
        public double N;
        /// <summary>
        /// 屋面均布恒荷载
        /// </summary>
        public double p0;
        /// <summary>
        /// 屋面均布活荷载
        /// </summary>
        public double p1;
        /// <summary>
        /// 积灰荷载
        /// </summary>
        public double p2;
        /// <summary>
        /// 正风压风吸力
        /// </summary>
        public double p3;
        /// <summary>
        /// 负风压风吸力
        /// </summary>
        public double p4;
        /// <summary>
        /// 集中荷载
        /// </summary>
        public double p5;
        /// <summary>
        /// 截面高度
        /// </summary>
        public double h;
        /// <summary>
        /// 翼缘宽度
        /// </summary>
        public double b;
        /// <summary>
        /// 截面壁厚
        /// </summary>
        public double t;
        /// <summary>
        /// 卷边大小
        /// </summary>
        public double a;
        /// <summary>
        /// 卷边夹角角度
        /// </summary>
        public double ct;
        /// <summary>
        /// se and I1 have no description here; xmlData writes se every time but writes I1 only when
        /// code is 1.
        /// </summary>
        public double se;
        public double I1;
        /// <summary>
        /// 材料类型
        /// </summary>
        public int sMat;
        /// <summary>
        /// 设计规范 冷弯薄壁型钢结构技术规范:0,冷弯薄壁型钢结构技术规范&amp;门式刚架轻型房屋钢结构技术规程:1
        /// </summary>
        public int code;
        /// <summary>
        /// 有无拉条  有拉条:0,无拉条:1
        /// </summary>
        public int lt;
        /// <summary>
        /// Encoded like lt: 0 is written as the Roof attribute "是" and any other value as "否".
        /// </summary>
        public int roof;
        /// <summary>
        /// 次檩条截面面积
        /// </summary>

        public double area;

        /// <summary>
        /// None of the fields from here to Pm5 are set by either constructor or by xmlData, so they
        /// stay 0 until assigned, including after a rebuild from XML.
        /// </summary>
        public double Ix;
        public double Iy;
        public double Ix1;
        public double Iy1;
        public double Ix1y1;
        public double ct2;
        public double It;
        public double Iw;
        public double fb;


        public double xn;    //净截面y轴
        public double yn;    //净截面x轴

        public double Ixn;
        public double Iyn;
        public double arean;
        public double Ix1n;
        public double Iy1n;
        public double Ix1y1n;
        public double ct2n;

        public double Wx1;
        public double Wx2;
        public double Wx3;
        public double Wx4;
        public double Wy1;
        public double Wy2;
        public double Wy3;
        public double Wy4;
        public double Wx1n;      //净截面
        public double Wx2n;
        public double Wx3n;
        public double Wx4n;
        public double Wy1n;
        public double Wy2n;
        public double Wy3n;
        public double Wy4n;

        public double Wfly1;       //翼缘矩
        public double Wfly2;
        public double Wfly3;
        public double Wfly4;

        public double Pm0;       //未折减塑性矩
        public double Pm1;
        public double Pm2;
        public double Pm3;
        public double Pm4;
        public double Pm5;
        /// <summary>
        /// Builds a default purlin: 6 m span, 1.5 m spacing, deflection ratio 1/20, a 200 x 80 x 2
        /// mm section with 20 mm lips at 45, and option 0 for material, code, brace and roof.
        /// </summary>
        public purlinzData()
        {
            //初始化次檩条
            L = 6.0;
            S = 1.5;
            gra = 20;
            N = 0;

            p0 = 0.15;
            p1 = 0.5;
            p2 = 0;
            p3 = 0.5;
            p4 = 0;
            p5 = 1;
            // Section sizes are in millimetres, matching the lenUnit "mm" written on 截面信息, while L
            // and S above are in metres and the loads in kN, matching 荷载信息.
            h = 200;
            b = 80;
            t = 2;
            a = 20;
            ct = 45;
            se = 1;
            I1 = 200000;
            sMat = 0;
            code = 0;
            lt = 0;
            roof = 0;
        }

        /// <summary>
        /// Serialises the input fields to an indented XML string; the string constructor reads the
        /// same element and attribute names, so names changed here must be changed there too.
        /// </summary>
        public string xmlData()
        {
            string result = null;
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.Encoding = Encoding.UTF8;
            // The writer targets an in-memory stream, which is read back as text once the root
            // element is closed.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            XmlWriter writer = XmlWriter.Create(ms, setting);
            // The material is built from the 1-based number sMat + 1, the same number written as
            // mat_No below; only its Mat_name goes into the XML.
            MajorClass.steelStruc.matF mat = new MajorClass.steelStruc.matF(sMat + 1, 2);

            writer.WriteStartElement("屋面Z型次檩条");
            // Only code 0 gets the single-code name; every other value, not just 1, gets the
            // combined name, and the reader maps anything but the single-code name back to 1.
            if (code == 0)
            {
                writer.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范");
            }
            else
            {
                writer.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范&门式刚架轻型房屋钢结构技术规程");
            }
            // 0 means yes for both lt and roof, so lt = 0 writes Draw_Bar "是".
            if (lt == 0)
            {
                writer.WriteAttributeString("Draw_Bar", "是");
            }
            else { writer.WriteAttributeString("Draw_Bar", "否"); }
            if (roof == 0)
            {
                writer.WriteAttributeString("Roof", "是");
            }
            else { writer.WriteAttributeString("Roof", "否"); }

            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            // Stored 1-based; the reader subtracts 1 to restore sMat.
            writer.WriteAttributeString("mat_No", (sMat + 1).ToString());
            writer.WriteElementString("Name", mat.Mat_name);
            writer.WriteEndElement();

            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span", L.ToString());
            writer.WriteElementString("Pur_Dis", S.ToString());
            // The ratio is stored as a fraction string, e.g. gra = 20 becomes "1/20"; the reader
            // takes the part after the slash.
            writer.WriteElementString("Grade", "1/" + gra.ToString());
            writer.WriteElementString("Axis_Force", N.ToString());
            writer.WriteElementString("Roof_L", p0.ToString());
            writer.WriteElementString("Snow_L", p1.ToString());
            writer.WriteElementString("Ash_L", p2.ToString());
            writer.WriteElementString("Wind_F", p3.ToString());
            writer.WriteElementString("Wind_Z", p4.ToString());
            writer.WriteElementString("con_L", p5.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("h", h.ToString());
            writer.WriteElementString("b", b.ToString());
            writer.WriteElementString("t", t.ToString());
            writer.WriteElementString("a", a.ToString());
            writer.WriteElementString("ct", ct.ToString());
            writer.WriteElementString("se", se.ToString());
            // I1 is written only for code 1, so XML written with code 0 has no I1 element.
            if (code == 1)
            {
                writer.WriteElementString("I1", I1.ToString());
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
            // Flush pushes buffered output into the stream, and rewinding to position 0 lets the
            // StreamReader read from the start; without either the result would be empty or cut
            // short.
            writer.Flush();
            ms.Position = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(ms);
            result = sr.ReadToEnd();
            ms.Close();
            return result;
        }

        /// <summary>
        /// 由XML数据初始化
        /// </summary>
        /// <param name="xmlData"></param>
        public purlinzData(string xmlData)
        {
            // Unlike the parameterless constructor, this one sets no defaults, so any field whose
            // element or attribute is absent stays at 0.
            System.Xml.XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlData));
            // Walks every node in document order and reacts only to start elements, so the order
            // of child elements does not matter and a repeated element overwrites the earlier
            // value.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "屋面Z型次檩条":
                            // A missing or different Code attribute also yields code 1.
                            if (reader["Code"] == "冷弯薄壁型钢结构技术规范")
                            {
                                code = 0;
                            }
                            else
                            {
                                code = 1;

                            }
                            // Any Roof value other than "是", including a missing attribute, sets
                            // roof to 1.
                            if (reader["Roof"] == "是")
                            {
                                roof = 0;
                            }
                            else
                            {
                                roof = 1;
                            }

                            if (reader["Draw_Bar"] == "是")
                            {
                                lt = 0;
                            }
                            else
                            {
                                lt = 1;
                            }
                            break;
                        case "材料信息":
                            // Convert.ToInt32 of a missing attribute (null) returns 0, which would
                            // leave sMat at -1.
                            sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the element's text content, e.g. "<Span>6</Span>"
                            // gives "6", which becomes L = 6.0.
                            L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Grade":
                            // Expects the "1/n" form that xmlData writes: "1/20" splits into "1"
                            // and "20", and gra becomes 20.
                            string[] gr = reader.ReadString().Split(new char[] { '/' });
                            gra = Convert.ToDouble(gr[1]);
                            break;
                        case "Axis_Force":
                            N = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Roof_L":
                            p0 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Snow_L":
                            p1 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ash_L":
                            p2 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "con_L":
                            p5 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "h":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(reader.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "a":
                            a = Convert.ToDouble(reader.ReadString());
                            break;
                        case "ct":
                            ct = Convert.ToDouble(reader.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(reader.ReadString());
                            break;
                        // Read only if present; XML written with code 0 has no I1 element, so I1
                        // stays 0 here.
                        case "I1":
                            I1 = Convert.ToDouble(reader.ReadString());
                            break;
                        // Container elements such as 荷载信息 and 截面信息, and any unknown names, change
                        // nothing.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
