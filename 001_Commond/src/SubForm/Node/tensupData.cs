/*
 * Holds the inputs for the tension support form and converts them to and from XML, using the same
 * element layout and root name as presupData. Unlike presupData, the bolt material, diameter
 * number and Lt are written whatever isM is, and there is no stiffener layout. Vx and Vy are still
 * written only when isM is 1. The string constructor restores each field from its element or
 * attribute and leaves anything absent from the XML at its initializer value.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// tensupData
    /// </summary>
    public class tensupData
    {
        /// <summary>
        /// 底板长边
        /// </summary>
        public double L = 350;
        /// <summary>
        /// 底板短边
        /// </summary>
        public double B = 350;
        /// <summary>
        /// 支座高度
        /// </summary>
        public double H = 400;
        /// <summary>
        /// 球直径
        /// </summary>
        public double D = 140;
        /// <summary>
        /// 拉力
        /// </summary>
        public double N = 100000;
        /// <summary>
        /// 水平剪力x
        /// </summary>
        public double Vx = 80;
        /// <summary>
        /// 水平剪力y
        /// </summary>
        public double Vy = 80;
        /// <summary>
        /// 锚固长度
        /// </summary>
        public double Lt = 50;
        /// <summary>
        /// 支座钢材
        /// </summary>
        public int sMat = 0;
        /// <summary>
        /// 底板混凝土
        /// </summary>
        public int cMat = 1;
        /// <summary>
        /// 锚栓钢材
        /// </summary>
        public int bMat = 0;
        /// <summary>
        /// 锚栓直径
        /// </summary>
        public int bD = 2;
        /// <summary>
        /// 是否考虑支座分担水平力
        /// </summary>
        public int isM = 0;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public tensupData()
        {

        }

        /// <summary>
        /// 对应当前数据的XML
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            string xmlStr = null;
            // Indented UTF-8 output goes into a MemoryStream and is read back as one string at the
            // end.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream xmlmemory = new MemoryStream();
            XmlWriter w = XmlWriter.Create(xmlmemory, settings);

            // The material and bolt lookups take 1-based numbers, so the 0-based fields are offset
            // by one; bD 2 asks for bolt number 3.
            matF m = new matF(sMat + 1);//支座
            matF m1 = new matF(bMat + 1);//锚栓
            matClass m2 = new matClass(cMat + 1);
            // D_No and D below come from this lookup's M_no and d. The written diameter is
            // whatever anchor_bolt reports for that number and those materials.
            anchor_bolt abolt = new anchor_bolt(bD + 1, m1.Mat_name, m2.Mat_grade);
            // The root name and M_con attribute match presupData, and the reader checks only for
            // 是.
            w.WriteStartElement("网架平板压力支座");            //支座
            if (isM == 1)
            {
                w.WriteAttributeString("M_con", "是");//考虑弯矩
            }
            else
            {
                w.WriteAttributeString("M_con", "否");
            }             //支座信息

            w.WriteStartElement("支座信息");
            w.WriteAttributeString("Type", "钢材");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteAttributeString("mat_No", (sMat + 1).ToString());
            w.WriteElementString("Name", m.Mat_name);
            w.WriteElementString("H", H.ToString());
            w.WriteElementString("D_bs", D.ToString());
            w.WriteEndElement();            //底板
            w.WriteStartElement("底板信息");
            // The concrete number comes from matClass's Mat_no, and the reader subtracts one from
            // it to get cMat.
            w.WriteAttributeString("mat_No", m2.Mat_no.ToString());
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteElementString("Grade", m2.Mat_grade);
            w.WriteElementString("L", L.ToString());
            w.WriteElementString("B", B.ToString());
            w.WriteEndElement();            //锚栓
            w.WriteStartElement("锚栓信息");
            // The bolt attributes are written whether or not horizontal force is considered.
            w.WriteAttributeString("mat_No", (bMat + 1).ToString());
            w.WriteAttributeString("D_No", Convert.ToString(abolt.M_no));
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteElementString("mat_Name", m1.Mat_name);
            w.WriteElementString("D", Convert.ToString(abolt.d));
            // The bolt edge distance is used by both methods; the shears below are written only
            // when horizontal force is considered.
            w.WriteElementString("Lt", Lt.ToString());
            w.WriteEndElement();            //荷载参数
            w.WriteStartElement("荷载信息");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteAttributeString("forceUnit", "N");
            // N is in N, so the form's 100 kN arrives here as 100000.
            w.WriteElementString("N", N.ToString());
            if (isM == 1)
            {
                w.WriteElementString("Vx", Vx.ToString());
                w.WriteElementString("Vy", Vy.ToString());
            }
            w.WriteEndElement();

            w.WriteEndElement();
            // Flush before rewinding; otherwise buffered output could be missing from the string.
            w.Flush();
            xmlmemory.Position = 0;
            StreamReader readXml = new StreamReader(xmlmemory);
            xmlStr = readXml.ReadToEnd();
            xmlmemory.Close();
            return xmlStr;
        }

        /// <summary>
        /// 从当前的XML载入数据
        /// </summary>
        /// <param name="xmlDat">工程的xml文件</param>
        public tensupData(string xmlDat)
        {
            // Reads the whole string node by node and matches element names wherever they appear.
            // The bolt's D element has no case, so it never overwrites the ball diameter taken
            // from D_bs.
            XmlReader r = XmlReader.Create(new StringReader(xmlDat));
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    switch (r.Name)
                    {
                        case "网架平板压力支座":
                            if (r["M_con"] == "是") { isM = 1; }
                            else
                            { isM = 0; }
                            break;
                        case "支座信息":
                            // Converts the 1-based mat_No back to the 0-based combo index; 1
                            // becomes 0.
                            sMat = Convert.ToInt32(r["mat_No"]) - 1;
                            break;
                        case "H":
                            // ReadString takes the element's text, and parsing uses the current
                            // culture, matching ToString in xmlData.
                            H = Convert.ToDouble(r.ReadString());
                            break;
                        case "D_bs":
                            D = Convert.ToDouble(r.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(r["mat_No"]) - 1;
                            break;
                        case "L":
                            L = Convert.ToDouble(r.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(r.ReadString());
                            break;
                        case "锚栓信息":
                            // Both attributes are converted directly, and D_No minus one gives bD;
                            // 3 gives 2.
                            bMat = Convert.ToInt32(r["mat_No"]) - 1;
                            bD = Convert.ToInt32(r["D_No"]) - 1;
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(r.ReadString());
                            break;
                        // Vx and Vy are present only when isM was 1. Otherwise both keep their
                        // initializer value of 80.
                        case "Vx":
                            Vx = Convert.ToDouble(r.ReadString());
                            break;
                        case "Vy":
                            Vy = Convert.ToDouble(r.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(r.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
