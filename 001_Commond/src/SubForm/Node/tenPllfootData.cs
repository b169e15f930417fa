/*
 * Holds the inputs for a rectangular column base under tension and bending, with its base plate,
 * anchor bolts and loads, and converts them to and from an XML string. xmlData resolves the stored
 * index fields through steelStruc.matF, matClass and steelStruc.anchor_bolt to write names and
 * sizes, and it writes lengths in mm and forces in N. The string constructor walks that XML and
 * reads back only the index attributes and the numeric elements, so the looked-up names act as
 * output only.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using Commond.MajorClass;
namespace Commond.SubForm.Node
{
    public class tenPllfootData
    {
        public double L;//底板边长L
        public double B;//底板边长B
        public double N;//N=竖向压力设计值-拉力
        public double e;//e=N力作用点离底板边长的距离
        public double V;//V=水平剪力
        public double la;//底板中心长度
        public double Da;//底板中心距离
        public double Lt;//地脚螺栓埋置深度
        public double aa;//底板短边
        public double bb;//底板长边
        /// <summary>
        /// The four material and size fields from here on, sMat, cMat, bMat and bD, are zero-based
        /// indexes: xmlData adds one before the lookups and the XML, and the XML constructor
        /// subtracts one.
        /// </summary>
        public int sMat;//底板钢材
        public int cMat;//底板抗剪构件材料
        public int bMat;//地脚螺栓埋置材料
        public int bD;//地脚螺栓规格
        /// <summary>
        /// Values 0 to 4 select the five plate Type strings used by xmlData and the XML
        /// constructor.
        /// </summary>
        public int sT;//（底板）支承类型
        public int nt;//（每侧）地脚螺栓个数
        /// <summary>
        /// Defaults are in mm and N, so N = 400e3 is 400 kN of axial force and V = 80e3 is 80 kN of
        /// shear.
        /// </summary>
        public tenPllfootData()//构造函数
        {
            L = 400.0;
            B = 300.0;
            N = 400e3;
            e = 100.0;
            V = 80e3;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 6;
            sT = 0;
            la = 60.0;
            Da = 200.0;
            nt = 4;
            Lt = 50;
            aa = 150.0;
            bb = 150.0;

        }
        /// <summary>
        /// Writes one root element holding four groups: column steel, base plate, anchor bolts and
        /// loads. Each number goes out through ToString with the current culture.
        /// </summary>
        public string xmlData()
        {
            string st = null;
            XmlWriterSettings xmlSettings = new XmlWriterSettings();//生成xml形式字符串
            xmlSettings.Indent = true;
            xmlSettings.Encoding = Encoding.UTF8;
            MemoryStream stream = new MemoryStream();
            XmlWriter wr = XmlWriter.Create(stream, xmlSettings);
            steelStruc.matF sM = new steelStruc.matF(sMat + 1);
            steelStruc.matF bM = new steelStruc.matF(bMat + 1);
            matClass cM = new matClass(cMat + 1);
            // Bolt data comes from the one-based size index, the bolt material name and the grade
            // of cM. Its M_no and d become the D_No attribute and the D element below.
            steelStruc.anchor_bolt ab = new steelStruc.anchor_bolt(bD + 1, bM.Mat_name, cM.Mat_grade);
            wr.WriteStartElement("矩形拉弯柱脚");
            wr.WriteStartElement("柱脚信息");
            wr.WriteAttributeString("Type", "钢材");
            wr.WriteAttributeString("mat_No", (sMat + 1).ToString());
            wr.WriteElementString("Name", sM.Mat_name);
            wr.WriteEndElement();
            wr.WriteStartElement("底板信息");
            // An sT outside 0 to 4 writes no Type attribute, so the XML constructor leaves sT at
            // 0.
            switch (sT)
            {
                case 0:
                    wr.WriteAttributeString("Type", "悬壁板");
                    break;
                case 1:
                    wr.WriteAttributeString("Type", "三边或两邻边支承");
                    break;
                case 2:
                    wr.WriteAttributeString("Type", "四边支承");
                    break;
                case 3:
                    wr.WriteAttributeString("Type", "圆形周边支承");
                    break;
                case 4:
                    wr.WriteAttributeString("Type", "两对边支承");
                    break;
                default:
                    break;
            }
            wr.WriteAttributeString("a", aa.ToString());
            // Only the three-side and four-side supported plates write a second dimension b.
            if (sT == 1 || sT == 2)
                wr.WriteAttributeString("b", bb.ToString());
            // The plate's mat_No comes from cM.Mat_no, not from cMat + 1. The XML constructor
            // subtracts one from whatever this writes.
            wr.WriteAttributeString("mat_No", cM.Mat_no.ToString());
            wr.WriteAttributeString("lenUnit", "mm");
            wr.WriteElementString("Grade", cM.Mat_grade);
            wr.WriteElementString("L", L.ToString());
            wr.WriteElementString("B", B.ToString());
            wr.WriteElementString("La", la.ToString());
            wr.WriteElementString("Da", Da.ToString());
            wr.WriteEndElement();
            wr.WriteStartElement("锚栓信息");
            wr.WriteAttributeString("mat_No", (bMat + 1).ToString());
            wr.WriteAttributeString("D_No", Convert.ToString(ab.M_no));
            wr.WriteAttributeString("lenUnit", "mm");
            wr.WriteElementString("mat_Name", bM.Mat_name);
            wr.WriteElementString("D", Convert.ToString(ab.d));
            wr.WriteElementString("Count", nt.ToString());
            wr.WriteElementString("Lt", Lt.ToString());
            wr.WriteEndElement();
            wr.WriteStartElement("荷载信息");
            wr.WriteAttributeString("lenUnit", "mm");
            wr.WriteAttributeString("forceUnit", "N");
            wr.WriteElementString("e", e.ToString());
            wr.WriteElementString("V", V.ToString());
            wr.WriteElementString("N", N.ToString());
            wr.WriteEndElement();
            wr.WriteEndElement();
            // Without the flush the stream can still be missing buffered output. Rewinding lets
            // the reader start from the first byte.
            wr.Flush();
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            st = reader.ReadToEnd();
            stream.Close();
            return st;
        }
        /// <summary>
        /// This constructor does not call the default constructor. Any field whose element or
        /// attribute is missing stays 0 rather than taking the defaults above.
        /// </summary>
        public tenPllfootData(string xmlDat)//从经过格式化的xml字符串创建对象
        {
            XmlReader rd = XmlReader.Create(new StringReader(xmlDat));
            while (rd.Read())
            {
                // Elements are matched by name alone at any depth. Name, Grade, mat_Name and D are
                // skipped because they are derived from the indexes.
                if (rd.NodeType == XmlNodeType.Element)
                {
                    switch (rd.Name)
                    {
                        case "柱脚信息":
                            sMat = Convert.ToInt32(rd["mat_No"]) - 1;
                            break;
                        case "底板信息":
                            switch ((string)rd["Type"])
                            {
                                case "悬壁板":
                                    sT = 0;
                                    break;
                                case "三边或两邻边支承":
                                    sT = 1;
                                    break;
                                case "四边支承":
                                    sT = 2;
                                    break;
                                case "圆形周边支承":
                                    sT = 3;
                                    break;
                                case "两对边支承":
                                    sT = 4;
                                    break;
                                default:
                                    break;
                            }
                            aa = Convert.ToDouble(rd["a"]);
                            bb = Convert.ToDouble(rd["b"]);
                            // For example, mat_No = "2" gives cMat = 1.
                            cMat = Convert.ToInt32(rd["mat_No"]) - 1;
                            break;
                        case "La":
                            // ReadString returns the element's text, here the value written by
                            // la.ToString().
                            la = Convert.ToDouble(rd.ReadString());
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(rd.ReadString());
                            break;
                        case "Da":
                            Da = Convert.ToDouble(rd.ReadString());
                            break;
                        case "L":
                            L = Convert.ToDouble(rd.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(rd.ReadString());
                            break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(rd["mat_No"]) - 1;
                            // D_No holds the bolt's M_no, so bD becomes that number minus one.
                            bD = Convert.ToInt32(rd["D_No"]) - 1;
                            break;
                        case "Count":
                            // Count is parsed as an integer, so a value with a decimal part throws
                            // a FormatException.
                            nt = Convert.ToInt32(rd.ReadString());
                            break;
                        case "V":
                            V = Convert.ToDouble(rd.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(rd.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(rd.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
