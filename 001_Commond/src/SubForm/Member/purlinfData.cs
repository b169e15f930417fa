/*
 * Holds the inputs for a square-tube roof secondary purlin and converts them to and from the XML
 * string used for calculation and saved records. The parameterless constructor sets a default
 * case. xmlData writes the fields under three child elements of one root, and the string
 * constructor walks that XML element by element to fill them back in. The round trip relies on
 * both sides agreeing on tag names, the 1-based mat_No, the 1/n slope text and the 是/否 flags. The
 * section-property and bending fields are declared but are neither written nor read by these
 * members.
 */
using System;
using System.IO;
using System.Xml;
using static Commond.MajorClass.steelStruc;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 屋面方管次檩条xml
    /// </summary>
    public class purlinfData
    {
        /// <summary>
        /// 檩条跨度
        /// </summary>
        public double L;
        /// <summary>
        /// 檩条间距
        /// </summary>
        public double S;
        /// <summary>
        /// 屋面坡度
        /// </summary>
        public double gra;
        /// <summary>
        /// 轴力
        /// </summary>
        public double N;
        /// <summary>
        /// 屋面自重
        /// </summary>
        public double p0;
        /// <summary>
        /// 屋面活荷载
        /// </summary>
        public double p1;
        /// <summary>
        /// 积灰荷载
        /// </summary>
        public double p2;
        /// <summary>
        /// 风吸
        /// </summary>
        public double p3;
        /// <summary>
        /// 风压
        /// </summary>
        public double p4;
        /// <summary>
        /// 垂直恒载
        /// </summary>
        public double p5;
        /// <summary>
        /// 边长a(mm)
        /// </summary>
        public double h;
        /// <summary>
        /// 宽度b(mm)
        /// </summary>
        public double b;
        /// <summary>
        /// 厚度t(mm)
        /// </summary>
        public double t;
        /// <summary>
        /// 截面模量系数
        /// </summary>
        public double se;
        /// <summary>
        /// 材料位置索引
        /// </summary>
        public int sMat;
        /// <summary>
        /// 屋面
        /// </summary>
        public int roof;
        /// <summary>
        /// 是否设拉条
        /// </summary>
        public int lt;


        /// <summary>
        /// 面积 mm2
        /// </summary>
        public double area;
        /// <summary>
        /// x方向惯性矩 x cm4
        /// </summary>
        public double Ix;
        /// <summary>
        /// y方向惯性矩 cm4
        /// </summary>
        public double Iy;
        /// <summary>
        /// 扭转惯性矩 cm4
        /// </summary>
        public double It;
        /// <summary>
        /// 翘曲惯性矩 cm4
        /// </summary>
        public double Iw;
        /// <summary>
        /// 翼板宽厚比
        /// </summary>
        public double fb;
        /// <summary>
        /// Like the area and inertia fields, these are not written by xmlData and not filled by the
        /// XML constructor.
        /// </summary>
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        /// <summary>
        /// 净截面积
        /// </summary>
        public double arean;
        /// <summary>
        /// 屋面自重弯Pm0
        /// </summary>
        public double Pm0;
        /// <summary>
        /// 屋面活载弯Pm1
        /// </summary>
        public double Pm1;
        /// <summary>
        /// 积灰弯pm2
        /// </summary>
        public double Pm2;
        /// <summary>
        /// 风吸弯Pm3
        /// </summary>
        public double Pm3;
        /// <summary>
        /// 风压弯Pm4
        /// </summary>
        public double Pm4;
        /// <summary>
        /// 垂直荷载弯Pm5
        /// </summary>
        public double Pm5;
        /// <summary>
        /// 构造函数
        /// </summary>
        public purlinfData()
        {
            // Default case: 6 m span, 1.5 m spacing, slope 1/20, a 100 x 80 x 2 mm tube, the first
            // material, and 是 for both the Roof and Draw_Bar flags.
            L = 6;
            S = 1.5;
            gra = 20;
            N = 0;
            p0 = 0.15;
            p1 = 0.5;
            p2 = 0;
            p3 = 0.5;
            p4 = 0;
            p5 = 1;
            h = 100;
            b = 80;
            t = 2;
            se = 1;
            sMat = 0;
            roof = 0;
            lt = 0;
        }
        /// <summary>
        /// 计算书xml
        /// </summary>
        public string xmlData()
        {
            string str = null;
            XmlWriterSettings xmlWs = new XmlWriterSettings();
            xmlWs.Indent = true;
            xmlWs.Encoding = System.Text.Encoding.UTF8;
            MemoryStream ms = new MemoryStream();
            // The writer is never closed, so the Flush below is what pushes its buffered output
            // into ms.
            XmlWriter xmlW = XmlWriter.Create(ms, xmlWs);
            // matF receives the 1-based material number and supplies the name written under 材料信息.
            matF mat = new matF(sMat + 1, 2.0);
            xmlW.WriteStartElement("屋面方管次檩条");
            // Index 0 of lt and roof is written as 是 and any other index as 否; the string
            // constructor maps 是 back to 0 and anything else to 1.
            if (lt == 0)
            {
                xmlW.WriteAttributeString("Draw_Bar", "是");
            }
            else
            {
                xmlW.WriteAttributeString("Draw_Bar", "否");
            }
            if (roof == 0)
            {
                xmlW.WriteAttributeString("Roof", "是");
            }
            else
            {
                xmlW.WriteAttributeString("Roof", "否");
            }
            xmlW.WriteStartElement("材料信息");
            xmlW.WriteAttributeString("Type", "钢材");
            // Stored 1-based, and the reader subtracts 1. For example, sMat 0 is written as mat_No
            // 1.
            xmlW.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlW.WriteElementString("Name", mat.Mat_name);
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("荷载信息");
            xmlW.WriteAttributeString("lenUnit", "m");
            xmlW.WriteAttributeString("forceUnit", "kN");
            xmlW.WriteElementString("Span", L.ToString());
            xmlW.WriteElementString("Pur_Dis", S.ToString());
            // Slope is stored as ratio text, so gra 20 becomes 1/20; the reader keeps only the
            // part after the slash.
            xmlW.WriteElementString("Grade", "1/" + gra.ToString());
            xmlW.WriteElementString("Axis_Force", N.ToString());
            xmlW.WriteElementString("Roof_L", p0.ToString());
            xmlW.WriteElementString("Snow_L", p1.ToString());
            xmlW.WriteElementString("Ash_L", p2.ToString());
            xmlW.WriteElementString("Wind_F", p3.ToString());
            xmlW.WriteElementString("Wind_Z", p4.ToString());
            xmlW.WriteElementString("con_L", p5.ToString());
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("截面信息");
            xmlW.WriteAttributeString("lenUnit", "mm");
            // h is written under the tag a, and the reader maps a back to h.
            xmlW.WriteElementString("a", h.ToString());
            xmlW.WriteElementString("b", b.ToString());
            xmlW.WriteElementString("t", t.ToString());
            xmlW.WriteElementString("se", se.ToString());
            xmlW.WriteEndElement();


            // Closes the root; the three child elements are already closed.
            xmlW.WriteEndElement();
            xmlW.Flush();
            // Flush leaves the position at the end of the stream, so without this rewind ReadToEnd
            // would return an empty string.
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            str = sr.ReadToEnd();
            ms.Close();
            return str;
        }

        /// <summary>
        /// Fields start at their C# defaults, not the parameterless constructor's values, so any
        /// element absent from the XML leaves its field at 0.
        /// </summary>
        public purlinfData(string xmlData)
        {
            XmlReader xmlR = XmlReader.Create(new StringReader(xmlData));
            while (xmlR.Read())
            {
                // Only start elements are handled. Tags are matched by name regardless of parent,
                // and unlisted tags such as Name fall through to default.
                if (xmlR.NodeType == XmlNodeType.Element)
                {
                    switch (xmlR.Name)
                    {
                        case "屋面方管次檩条":
                            // An absent Roof or Draw_Bar attribute reads as null, which is not 是,
                            // so the flag becomes 1.
                            if (xmlR["Roof"] == "是")
                            {
                                roof = 0;
                            }
                            else
                            {
                                roof = 1;
                            }
                            if (xmlR["Draw_Bar"] == "是")
                            {
                                lt = 0;
                            }
                            else
                            {
                                lt = 1;
                            }
                            break;
                        case "材料信息":
                            // Convert.ToInt32 of an absent attribute (null) is 0, which gives sMat
                            // -1.
                            sMat = System.Convert.ToInt32(xmlR["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the element's text. Empty or non-numeric text
                            // throws FormatException, which this constructor does not catch; the
                            // window's record-click handler turns it into a tip.
                            L = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Pur_Dis":
                            S = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Grade":
                            // For example, 1/20 splits into 1 and 20, so gra becomes 20. Text
                            // without a slash has no temp[1] and throws IndexOutOfRangeException.
                            string[] temp = xmlR.ReadString().Split('/');
                            gra = System.Convert.ToDouble(temp[1]);
                            break;
                        case "Axis_Force":
                            N = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Roof_L":
                            p0 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Snow_L":
                            p1 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Ash_L":
                            p2 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Wind_F":
                            p3 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "con_L":
                            p5 = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "a":
                            h = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "b":
                            b = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "t":
                            t = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "se":
                            se = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
