/*
 * Holds the inputs of a support calculation and converts them to and from one XML document.
 * xmlData writes the fields under the root element 网架平板压力支座, using 1-based material and bolt
 * numbers and looking up names, grades and bolt data through matF, matClass and anchor_bolt. The
 * string constructor walks the same XML element by element and maps each known name back to a
 * field. The bolt element's content depends on isM: with horizontal force it holds material,
 * diameter number and Lt, and otherwise only the stiffener layout from blayType. Fields not found
 * in the XML keep their initializer values.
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
    /// presupData
    /// </summary>
    public class presupData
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
        public double H = 300;
        /// <summary>
        /// 球直径
        /// </summary>
        public double D = 140;
        /// <summary>
        /// 压力
        /// </summary>
        public double N = 400000;
        /// <summary>
        /// 水平剪力x
        /// </summary>
        public double Vx = 0;
        /// <summary>
        /// 水平剪力y
        /// </summary>
        public double Vy = 0;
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
        /// 劲板的布置方式：
        /// 0--正放置四个劲板
        /// 1--对角放置两个劲板
        /// </summary>
        public int blayType = 0;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public presupData()
        {

        }

        /// <summary>
        /// 对应当前数据的XML
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            string xmlStr = null;
            // Indented UTF-8 output goes into a MemoryStream and is read back as a single string
            // at the end.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream xmlmemory = new MemoryStream();
            XmlWriter w = XmlWriter.Create(xmlmemory, settings);

            // The lookups take 1-based numbers, so each 0-based field is offset by one; sMat 0
            // asks matF for material 1.
            matF m = new matF(sMat + 1);//支座
            matF m1 = new matF(bMat + 1);//锚栓
            matClass m2 = new matClass(cMat + 1);
            // The bolt lookup takes the diameter number together with the bolt steel name and
            // concrete grade. Its M_no and d are what get written, not bD itself.
            anchor_bolt abolt = new anchor_bolt(bD + 1, m1.Mat_name, m2.Mat_grade);
            w.WriteStartElement("网架平板压力支座");            //支座
            // M_con records isM as 是 or 否. The reader sets isM to 1 only for 是.
            if (isM == 1) { w.WriteAttributeString("M_con", "是"); } else { w.WriteAttributeString("M_con", "否"); }             //支座信息
            w.WriteStartElement("支座信息");
            w.WriteAttributeString("Type", "钢材");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteAttributeString("mat_No", (sMat + 1).ToString());
            w.WriteElementString("Name", m.Mat_name);
            w.WriteElementString("H", H.ToString());
            // The ball diameter is written as D_bs. The reader maps D_bs to D and has no case for
            // the bolt's own D element.
            w.WriteElementString("D_bs", D.ToString());
            w.WriteEndElement();            //底板
            w.WriteStartElement("底板信息");
            // mat_No comes from matClass rather than from cMat directly, and the reader subtracts
            // one from it.
            w.WriteAttributeString("mat_No", m2.Mat_no.ToString());
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteElementString("Grade", m2.Mat_grade);
            w.WriteElementString("L", L.ToString());
            w.WriteElementString("B", B.ToString());
            w.WriteEndElement();            //锚栓
            w.WriteStartElement("锚栓信息");
            // With horizontal force the bolt element carries material, diameter number and Lt.
            // Otherwise it holds only the stiffener layout, and Lt is not written at all.
            if (isM == 1)
            {
                w.WriteAttributeString("mat_No", (bMat + 1).ToString());
                w.WriteAttributeString("D_No", Convert.ToString(abolt.M_no));
                w.WriteAttributeString("lenUnit", "mm");
                w.WriteElementString("mat_Name", m1.Mat_name);
                w.WriteElementString("D", Convert.ToString(abolt.d));
                w.WriteElementString("Lt", Lt.ToString());
            }
            else if (blayType == 0)
            {
                w.WriteElementString("blayType", "劲板正放(四个)");
            }
            else
            {
                w.WriteElementString("blayType", "劲板对角放(两个)");
            }
            w.WriteEndElement();            //荷载参数
            w.WriteStartElement("荷载信息");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteAttributeString("forceUnit", "N");
            // Forces are written in N, as forceUnit states. Vx and Vy appear only when isM is 1.
            w.WriteElementString("N", N.ToString());
            if (isM == 1) { w.WriteElementString("Vx", Vx.ToString());
            w.WriteElementString("Vy", Vy.ToString()); }
            w.WriteEndElement();
            w.WriteEndElement();
            // Flush pushes the buffered output into the stream. Only then is the stream rewound to
            // 0 and read as a string; without it, part of the document could be missing.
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
        public presupData(string xmlDat)
        {
            // Forward-only pass over every node. Only start tags are handled, and names are
            // matched whatever their parent element is.
            XmlReader r = XmlReader.Create(new StringReader(xmlDat));
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    // Elements with no case, such as Name, Grade, mat_Name and the bolt's D, are
                    // skipped. The bolt diameter therefore comes back only through D_No.
                    switch (r.Name)
                    {
                        case "网架平板压力支座":
                            if (r["M_con"] == "是") { isM = 1; }
                            else
                            { isM = 0; }
                            break;
                        case "支座信息":
                            // mat_No is 1-based, so one is taken off to recover the combo index;
                            // mat_No 1 gives sMat 0.
                            sMat = Convert.ToInt32(r["mat_No"]) - 1;
                            break;
                        case "H":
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
                            // A bolt element without mat_No is the layout xmlData writes when isM
                            // is 0. Both indexes are then reset to 0, so bD becomes 0 rather than
                            // keeping its default of 2.
                            if (r["mat_No"] != null)
                            {
                                bMat = Convert.ToInt32(r["mat_No"]) - 1;
                                bD = Convert.ToInt32(r["D_No"]) - 1;
                            }
                            else
                            {
                                bMat = 0;
                                bD = 0;
                            }
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(r.ReadString());
                            break;
                        case "blayType":
                            // Only the exact four-stiffener text gives 0; any other text,
                            // including empty, gives 1.
                            if (r.ReadString() == "劲板正放(四个)")
                            {
                                blayType = 0;
                            }
                            else
                            {
                                blayType = 1;
                            }
                            break;
                        case "Vx":
                            Vx = Convert.ToDouble(r.ReadString());
                            break;
                        case "Vy":
                            Vy = Convert.ToDouble(r.ReadString());
                            break;
                        case "N":
                            // N is read in N, the unit xmlData wrote it in.
                            N = Convert.ToDouble(r.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
