/*
 * Holds one roof rectangular-tube main purlin case and converts it to and from XML. `xmlData`
 * writes the material, load and section groups. The string constructor reads the same element
 * names back into the same fields, so the two form a round trip. The material is stored as a
 * zero-based index and written as a one-based number. The section-property and maximum-force
 * fields are neither written nor read here.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.Xml;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// [数据类]屋面矩形管主檩
    /// </summary>
    public class purlinfMData
    {
        /// <summary>
        /// [数据类]矩形管主檩
        /// </summary>
        public purlinfMData()
        {
            // Defaults for a new case. Fields not set here, such as the section results, start at
            // 0.
            L = 6;  // 跨度
            S = 1.5; // 檩距
            p0 = 1.3; //恒载q
            p1 = 4.5; //雪载qs
            p2 = 0;// 积灰
            p3 = 4.5; //顶面活载
            p4 = 0;// 侧面活载
            p5 = 1;// 工程重要性系数
            h = 100;  // 高度
            b = 80; // 宽度
            t = 2;  // 壁厚
            se = 1;// 正则系数
            sMat = 0; //钢材
        }

        /// <summary>
        /// 数据类转换Xml
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            // Writes indented UTF-8 XML into a memory stream, then reads it back as a string.
            string xml = null;
            //写xml
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.Encoding = System.Text.Encoding.UTF8;
            MemoryStream ms = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(ms, s);

            // `matF` is given the one-based material number, e.g. `sMat` 0 becomes 1; its
            // `Mat_name` is written under the material element.
            MajorClass.steelStruc.matF m = new MajorClass.steelStruc.matF(sMat + 1, 2);
            //根节点开始
            writer.WriteStartElement("屋面方管主檩条");

            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            writer.WriteAttributeString("mat_No", (this.sMat + 1).ToString());
            writer.WriteElementString("Name", m.Mat_name);
            writer.WriteEndElement();
            //荷载数据
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span", (this.L).ToString());
            writer.WriteElementString("Pur_Dis", (this.S).ToString());
            writer.WriteElementString("Dead_L", (this.p0).ToString());
            writer.WriteElementString("Snow_L", (this.p1).ToString());
            writer.WriteElementString("Ash_L", (this.p2).ToString());
            writer.WriteElementString("Wind_F", (this.p3).ToString());
            writer.WriteElementString("Wind_Z", (this.p4).ToString());
            writer.WriteElementString("con_L", (this.p5).ToString());
            writer.WriteEndElement();

            //截面数据
            writer.WriteStartElement("截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            // Height `h` is written under the element name "a", and the reading constructor maps
            // "a" back to `h`.
            writer.WriteElementString("a", (this.h).ToString());
            writer.WriteElementString("b", (this.b).ToString());
            writer.WriteElementString("t", (this.t).ToString());
            writer.WriteElementString("se", (this.se).ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Flush pushes all buffered output into the stream, and rewinding to position 0 lets
            // the StreamReader read the whole document. StreamReader detects and strips the UTF-8
            // byte-order mark.
            writer.Flush();
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            xml = sr.ReadToEnd();
            ms.Close();
            return xml;
        }

        /// <summary>
        /// 反序列化屋面方管主檩条
        /// </summary>
        /// <param name="xmlData"></param>
        public purlinfMData(string xmlData)
        {
            //读取xml
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            // Walks every node and matches elements by name alone, whatever their parent. This
            // constructor does not run the default one, so a missing element leaves its field at
            // 0; e.g. XML without "se" gives `se` = 0, not 1.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        //材料数据
                        case "材料信息":
                            // Converts `mat_No` back to a zero-based index. A missing attribute
                            // reads as null, which `Convert.ToInt32` turns into 0, so `sMat`
                            // becomes -1.
                            sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        //荷载数据
                        case "Span":
                            L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Dead_L":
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
                        //截面数据
                        case "a":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(reader.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(reader.ReadString());
                            break;
                        // Group elements and the material's Name element fall through here without
                        // being read.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        ///荷载数据
        /// </summary>
        public Double L;// 跨度
        public Double S;// 檩距
        public Double p0;//恒载 q
        public Double p1;// 雪载qs
        public Double p2;// 积灰
        public Double p3;// 顶面活荷载
        public Double p4;// 侧面活荷载
        public Double p5;// 工程重要性系数

        /// <summary>
        /// 截面数据
        /// </summary>
        public Double h;// 高度 ind=0
        public Double b;// 宽度 ind=1
        public Double t;// 壁厚 ind=2
        public Double se;// 截面抗弯强度折减系数S 1     
        /// <summary>
        /// Zero-based material index, matching the order used by `matF` after adding 1.
        /// </summary>
        public Int32 sMat;//钢材

        /// <summary>
        /// 截面计算结果(自动计算)
        /// </summary>
        public Double area;// 截面面积  
        /// <summary>
        /// The section-property fields are not touched by `xmlData` or either constructor, so they
        /// stay at 0 unless other code assigns them.
        /// </summary>
        public Double Ix;// 毛截面特性，全截面有效，inp[4]  慣性矩 
        public Double Iy;// 截面特性，全截面有效   inp[5] 得到Wx1
        public Double It;// inp[6] 得到Wx2)
        public Double Iw;
        public Double fb;// 抗弯强度 1       

        public Double xn;// 净截面特性，净截面抵抗矩是根据净截面慣性矩和受压区最外边缘到中和轴得到  inp[4]得到INx0，inp-[6]得到Wx1

        public Double yn;// 净截面特性   inp[5] 得到INy0

        public Double Ixn;// Ix净截面特性
        public Double Iyn;// Iy净截面特性
        public Double arean;
        /// <summary>
        /// 最大弯矩值
        /// </summary>
        public Double Mmax;

        /// <summary>
        /// 最大剪力设计值
        /// </summary>
        public Double Fmax;
    }
}
