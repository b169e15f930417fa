/*
 * Holds the inputs of a T-section beam bending-capacity calculation and converts them to and from
 * an XML string. xmlData writes the fields into a fixed tree of elements and attributes through a
 * UTF-8 memory stream and returns that text. The string constructor walks the same tree with a
 * forward-only reader, matching element names to fields, and parses the two bar sequences
 * afterwards from separate readers. A round trip works only because both sides use the same
 * element and attribute names.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;

namespace Commond.SubForm.Other
{
    //类tiMData存储T型梁正截面抗弯承载力计算数据截面等实参数，可转换为xml字符串保存，也可由xml字符串读取
    public class tiMData
    {
        /// <summary>
        /// Lengths are written under elements marked lenUnit mm in xmlData; nothing here checks
        /// ranges or relations between them.
        /// </summary>
        public double b;    //腹板宽度
        public double bf;//受压区翼缘计算宽度
        public double h;  //截面高度
        public double hf; // 受压区翼缘高度
        public double hf1;//受压区翼缘原始高度
        public double l0; //梁的计算跨度
        public double sn; // 梁的净距
        public double area; //受拉区钢筋面积
        public double area1; // 受压区钢筋面积

        //单选按钮选项值：
        public int conT; //混泥土强度选项
        /// <summary>
        /// Each integer option has a text field beside it, and both are saved and read separately,
        /// so nothing here keeps a pair consistent.
        /// </summary>
        public int stT; //受拉区钢筋类型
        public int stT1; // 受压区钢筋类型
        public int enV; //环境类别
        public int beaM; //梁的种类
        public int moD; //是否装配式构件
        //单选按钮选项值对应的文本
        public string conT_s;
        public string stT_s;
        public string stT1_s;
        public string enV_s;
        public string beaM_s;
        public string moD_s;
        // 受拉区钢筋列表
        public ArrayList stB;
        // 受压区钢筋队列
        public ArrayList stB1;
        /// <summary>
        /// The defaults below apply only to this constructor; the XML constructor leaves any field
        /// whose element or attribute is absent at 0 or null.
        /// </summary>
        public tiMData()
        {
            b = 250;
            bf = 250;
            h = 400;
            hf1 = 100;
            hf = 0;
            l0 = 4000;
            sn = 1000;
            area = 0;
            area1 = 0;
            conT = 1;
            stT = 1;
            stT1 = 0;
            enV = 0;
            beaM = 1;
            moD =0;
            conT_s = "C20";
            stT_s = "HRB335";
            stT1_s = "HPB235";
            enV_s = "一类";
            beaM_s = "T(I)形肋梁";
            moD_s = "否";
            stB = new ArrayList();
            stB1 = new ArrayList();
        }
        //以xml格式返回字符串
        public string xmlData()
        {
            string xmlDat = null;
            //创建XmlWriterSettings实例缩进并以指定的编码类型
            XmlWriterSettings xmlse = new XmlWriterSettings();
            xmlse.Indent = true;
            xmlse.Encoding = System.Text.Encoding.UTF8;
            // The writer fills this stream with UTF-8 bytes, which are read back as text below.
            System.IO.MemoryStream fstr = new System.IO.MemoryStream();
            XmlWriter W1 = XmlWriter.Create(fstr, xmlse);
            // The root carries the beam option as attributes, so the reader picks them up from the
            // root start tag.
            W1.WriteStartElement("T形截面受弯承载力计算");
            W1.WriteAttributeString("beaM",beaM.ToString());
            W1.WriteAttributeString("构件类型",beaM_s);
            W1.WriteStartElement("截面信息");
            W1.WriteAttributeString("lenUnit", "mm");
            W1.WriteElementString("b", b.ToString());
            W1.WriteElementString("h", h.ToString());
            W1.WriteElementString("hf1", hf1.ToString());
            W1.WriteElementString("hf", hf.ToString());
            W1.WriteElementString("bf", bf.ToString());
            W1.WriteElementString("sn", sn.ToString());
            W1.WriteElementString("l0", l0.ToString());
            W1.WriteElementString("conT", conT.ToString());
            W1.WriteElementString("混凝土等级", conT_s);
            W1.WriteEndElement();
            W1.WriteStartElement("钢筋保护层信息");
            W1.WriteElementString("enV",enV.ToString());
            W1.WriteElementString("环境类别",enV_s);
            W1.WriteElementString("moD",moD.ToString());
            W1.WriteElementString("是否预制",moD_s);
            W1.WriteEndElement();
            W1.WriteStartElement("受拉纵筋信息");
            W1.WriteAttributeString("lenUnit","mm");
            W1.WriteAttributeString("area",area.ToString());
            W1.WriteAttributeString("stT",stT.ToString());
            W1.WriteAttributeString("钢筋种类",stT_s);
            // The sequence element below is written only when the list has items; with zero items
            // the reader finds no sequence and leaves stB empty.
            W1.WriteAttributeString("Count",stB.Count.ToString());
            if(stB.Count>0)
            {
                W1.WriteStartElement("受拉纵筋序列");
                for(int i=0;i<stB.Count;i++)
                {
                    // Each item is stored as its ToString text, so after a round trip the list
                    // holds strings whatever it held before.
                    W1.WriteElementString("stb", stB[i].ToString());
                }
                W1.WriteEndElement();
            }
            W1.WriteEndElement();
            W1.WriteStartElement("受压纵筋信息");
            W1.WriteAttributeString("lenUnit", "mm");
            W1.WriteAttributeString("area", area1.ToString());
            W1.WriteAttributeString("stT", stT1.ToString());
            W1.WriteAttributeString("钢筋种类", stT1_s);
            W1.WriteAttributeString("Count", stB1.Count.ToString());
            if (stB1.Count > 0)
            {
                W1.WriteStartElement("受压纵筋序列");
                for (int i = 0; i < stB1.Count; i++)
                {
                    W1.WriteElementString("stb", stB1[i].ToString());
                }
                W1.WriteEndElement();
            }
            W1.WriteEndElement();
            // Closes the root element opened at the start.
            W1.WriteEndElement();
            // The writer buffers its output, so without Flush the stream could lack the end of the
            // document when it is read.
            W1.Flush();
            // Rewinds to the start; without it ReadToEnd would start at the end of the written
            // data and return an empty string.
            fstr.Position = 0;
            //从流fstr中读取信息。利用字符串s返回。
            System.IO.StreamReader sr = new System.IO.StreamReader(fstr);
            xmlDat = sr.ReadToEnd();
            fstr.Close();
            return xmlDat;
        }
        /// <summary>
        /// Builds an instance from text produced by xmlData, reading elements in document order and
        /// filling each field as its element name appears.
        /// </summary>
        public tiMData(string xmlDat)
        {
            stB = new ArrayList();
            stB1 = new ArrayList();
            string ss = "";
            string ss1 = "";
            XmlReader xr = null;
            XmlReader xrr = null;
            //以字符串xmldat的数据新建一个XmlReader对象
            XmlReader xml = XmlReader.Create(new StringReader(xmlDat));
            //循环取得每一个节点。直到文档流中没有节点
            while (xml.Read())
            {
                // Only start tags matter; text, whitespace and end tags are passed over by the
                // loop.
                if (xml.NodeType == XmlNodeType.Element)
                {
                    //根据读取的不同节点名字有不同的操作
                    switch (xml.Name)
                    {
                        //当前节点为<T形截面受弯承载力计算>
                        case "T形截面受弯承载力计算":
                            // The indexer gives null for an absent attribute, and ToString then
                            // throws, so the root must carry both attributes.
                            beaM = Convert.ToInt32(xml["beaM"].ToString());
                            beaM_s = xml["构件类型"].ToString();
                            break;
                        //当前节点为<b>
                        case "b":
                            // ReadString takes the element's text and leaves the reader at its end
                            // tag, so the next Read moves on to the following element.
                            b = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<h>
                        case "h":
                            h = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<bf>
                        case "bf":
                            bf = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<hf>
                        case "hf":
                            hf = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<hf1>
                        case "hf1":
                            hf1 = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<sn>
                        case "sn":
                            sn = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<l0>
                        case "l0":
                            l0 = Convert.ToDouble(xml.ReadString());
                            break;
                        //当前节点为<conT>
                        case "conT":
                            conT = Convert.ToInt32(xml.ReadString());
                            break;
                        //当前节点为<混凝土等级>
                        case "混凝土等级":
                            conT_s = xml.ReadString();
                           break;
                        //当前节点为<enV>
                        case "enV":
                            enV = Convert.ToInt32(xml.ReadString());
                            break;
                        //当前节点为<环境类别>
                        case "环境类别":
                            enV_s = xml.ReadString();
                            break;
                        //当前节点为<moD>
                        case "moD":
                            moD = Convert.ToInt32(xml.ReadString());
                            break;
                        //当前节点为<是否预制>
                        case "是否预制":
                            moD_s = xml.ReadString();
                            break;
                        //当前节点为<受拉纵筋信息>
                        case "受拉纵筋信息":
                            // Attributes are read while the reader sits on the start tag; the
                            // child sequence element is met later in the loop.
                            area = Convert.ToDouble(xml["area"].ToString());
                            stT = Convert.ToInt32(xml["stT"].ToString());
                            stT_s = xml["钢筋种类"].ToString();
                            int x = Convert.ToInt32(xml["Count"].ToString());
                            break;
                        //当前节点为<受压纵筋信息>
                        case "受压纵筋信息":
                            area1 = Convert.ToDouble (xml["area"].ToString());
                            stT1 = Convert.ToInt32(xml["stT"].ToString());
                            stT1_s = xml["钢筋种类"].ToString();
                            int x1 = Convert.ToInt32(xml["Count"].ToString());
                            break;
                        //取得当当前节点以及内部包含的元素的XML样式
                        case "受拉纵筋序列":
                            // ReadOuterXml copies the whole sequence subtree and moves past it, so
                            // the main loop never meets its stb children; they are parsed from
                            // this copy after the loop.
                            ss = xml.ReadOuterXml();
                            xr= XmlReader.Create(new StringReader(ss));
                            break;
                        //取得当当前节点以及内部包含的元素的XML样式
                        case "受压纵筋序列":
                            ss1 = xml.ReadOuterXml();
                            xrr = XmlReader.Create(new StringReader(ss1));
                            break;
                    }
                }
            }
            
            // xr stays null when no tension sequence was written, which leaves stB empty.
            if (xr != null)
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element && xr.Name == "stb")
                    {
                        // Items are added as strings, one per stb element, in document order.
                        stB.Add(xr.ReadString());
                    }
                }
            }
            // The compression sequence is parsed the same way into stB1.
            if(xrr!=null)
            {
                while (xrr.Read())
                {
                    if (xrr.NodeType == XmlNodeType.Element && xrr.Name == "stb")
                    {
                        stB1.Add(xrr.ReadString());
                    }
                }
            }
        }
    }
}
