/*
 * Holds the inputs for a thin-walled H roof main purlin and converts them to and from the XML
 * string used for calculation and saving, following the same write-then-parse pattern as
 * purlinfData. The root has no attributes, the load section has no slope or axial force, and the
 * section adds web thickness tw. The parameterless constructor gives a default case, xmlData
 * serializes the fields, and the string constructor reads them back tag by tag. The section-result
 * fields, including Mmax and Fmax, are neither written nor read here.
 */
using System;
using System.IO;
using System.Xml;
using static Commond.MajorClass.steelStruc;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 屋面薄壁H型主檩条xml
    /// </summary>
    public class purlinhMData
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
        /// 檩条自重
        /// </summary>
        public double p0;
        /// <summary>
        /// 屋面活荷载
        /// </summary>
        public double p1;
        /// <summary>
        /// 灰荷载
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
        /// 截面高度(mm)
        /// </summary>
        public double h;
        /// <summary>
        /// 翼板宽度(mm)
        /// </summary>
        public double b;
        /// <summary>
        /// 翼板厚度(mm)
        /// </summary>
        public double t;
        /// <summary>
        /// 腹板厚度(mm)
        /// </summary>
        public double tw;
        /// <summary>
        /// 截面模量系数
        /// </summary>
        public double se;
        /// <summary>
        /// 材料位置索引
        /// </summary>
        public int sMat;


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
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        /// <summary>
        /// 净截面积
        /// </summary>
        public double arean;
        /// <summary>
        /// 最大弯距值
        /// </summary>
        public double Mmax;
        /// <summary>
        /// 最大剪力值
        /// </summary>
        public double Fmax;
        /// <summary>
        /// 构造函数
        /// </summary>
        public purlinhMData()
        {
            // Default case: 6 m span, 1.5 m spacing, a 200 mm deep section with 100 mm flanges 4.5
            // mm thick and a 2.3 mm web, and the first material.
            L = 6;
            S = 1.5;
            p0 = 1.3;
            p1 = 4.5;
            p2 = 0;
            p3 = 4.5;
            p4 = 0;
            p5 = 1;
            h = 200;
            b = 100;
            t = 4.5;
            tw = 2.3;
            se = 1;
            sMat = 0;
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
            // The writer is never closed, so the Flush after the root is what moves its buffered
            // output into ms.
            XmlWriter xmlW = XmlWriter.Create(ms, xmlWs);
            // matF receives the 1-based material number and supplies the name written under 材料信息.
            matF mat = new matF(sMat + 1, 2.0);
            // Unlike purlinfData, the root carries no Roof or Draw_Bar attributes, and the string
            // constructor has no case for the root.
            xmlW.WriteStartElement("屋面薄壁H型主檩条");


            xmlW.WriteStartElement("材料信息");
            xmlW.WriteAttributeString("Type", "钢材");
            // Written as sMat + 1 and read back minus 1, so sMat 0 round-trips through mat_No 1.
            xmlW.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlW.WriteElementString("Name", mat.Mat_name);
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("荷载信息");
            xmlW.WriteAttributeString("lenUnit", "m");
            xmlW.WriteAttributeString("forceUnit", "kN");
            xmlW.WriteElementString("Span", L.ToString());
            xmlW.WriteElementString("Pur_Dis", S.ToString());
            // Self-weight goes under Dead_L here rather than Roof_L, so XML from the other purlin
            // class does not fill p0.
            xmlW.WriteElementString("Dead_L", p0.ToString());
            xmlW.WriteElementString("Snow_L", p1.ToString());
            xmlW.WriteElementString("Ash_L", p2.ToString());
            xmlW.WriteElementString("Wind_F", p3.ToString());
            xmlW.WriteElementString("Wind_Z", p4.ToString());
            xmlW.WriteElementString("con_L", p5.ToString());
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("截面信息");
            xmlW.WriteAttributeString("lenUnit", "mm");
            // Section height is written under h, where purlinfData uses a, so the two readers fill
            // different fields from different tags.
            xmlW.WriteElementString("h", h.ToString());
            xmlW.WriteElementString("b", b.ToString());
            xmlW.WriteElementString("t", t.ToString());
            xmlW.WriteElementString("tw", tw.ToString());
            xmlW.WriteElementString("se", se.ToString());
            xmlW.WriteEndElement();


            xmlW.WriteEndElement();
            xmlW.Flush();
            // Flush leaves the position at the end of the stream; the rewind lets ReadToEnd return
            // the whole document.
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            str = sr.ReadToEnd();
            ms.Close();
            return str;
        }

        public purlinhMData(string xmlData)
        {
            // Fields start at their C# defaults, not the parameterless constructor's values, so
            // any tag absent from the XML leaves its field at 0.
            XmlReader xmlR = XmlReader.Create(new StringReader(xmlData));
            while (xmlR.Read())
            {
                if (xmlR.NodeType == XmlNodeType.Element)
                {
                    // Only start elements are handled; tags match by name regardless of parent,
                    // and unlisted ones such as Name are ignored.
                    switch (xmlR.Name)
                    {
                        case "材料信息":
                            // An absent mat_No converts to 0, which gives sMat -1.
                            sMat = System.Convert.ToInt32(xmlR["mat_No"]) - 1;
                            break;
                        case "Span":
                            // Empty or non-numeric element text throws FormatException, and this
                            // constructor does not catch it.
                            L = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Pur_Dis":
                            S = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Dead_L":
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
                        case "h":
                            h = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "b":
                            b = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "t":
                            t = System.Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "tw":
                            tw = System.Convert.ToDouble(xmlR.ReadString());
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
