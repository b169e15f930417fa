/*
 * Holds four length values, four moment values and up to four optional SecData sections for an
 * auxiliary truss, and moves them to and from XML. wri_File writes one element with unit
 * attributes and nine numeric children. It adds one wrapper element per non-null section and
 * delegates the section content to SecData.xmlData. readFile scans an XML string, assigns each
 * recognized element it meets, and rebuilds sections through the SecData constructor from their
 * outer XML. Values keep the constructor defaults when the matching element is absent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using static Commond.MajorClass.section;
/// <summary>
/// 辅助桁架制动梁信息
/// </summary>
[Serializable]
    public class as_beData
    {
        public double H;
        public double B;
        public double T;
        public double S;
        public double c;
        public double v_M;
        public double hu_M;
        public double hd_M;
        public double m_M;//腹杆
        /// <summary>
        /// 辅助桁架上弦截面
        /// </summary>
        public SecData u_sec;
        /// <summary>
        /// 辅助桁架腹杆截面
        /// </summary>
        public SecData m_sec;
        /// <summary>
        /// 辅助桁架下弦截面
        /// </summary>
        public SecData d_sec;
        /// <summary>
        /// 水平支撑腹杆截面
        /// </summary>
        public SecData z_sec;
        /// <summary>
        /// A new object written straight away produces no section wrappers, because all four
        /// sections start null.
        /// </summary>
        public as_beData()
        {
            H = 800; B = 500; T = 10; S = 700; c = 400;
            hu_M = 0; hd_M = 0; v_M = 0; m_M =0;
            u_sec = null; m_sec = null; d_sec = null;z_sec = null;
        }
        //保存Xml文件
        public void wri_File(ref XmlWriter writer)
        {
            // readFile ignores both unit attributes, so the stored values are taken as plain
            // numbers.
            writer.WriteStartElement("辅助桁架制动梁信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("MomentUnit", "kN.m");
            writer.WriteElementString("H", this.H.ToString());
            writer.WriteElementString("B", this.B.ToString());
            writer.WriteElementString("T", this.T.ToString());
            writer.WriteElementString("S", this.S.ToString());
            writer.WriteElementString("c", this.c.ToString());
            writer.WriteElementString("v_M", this.v_M.ToString());
            writer.WriteElementString("hu_M", this.hu_M.ToString());
            writer.WriteElementString("hd_M", this.hd_M.ToString());
            writer.WriteElementString("m_M", this.m_M.ToString());
            // Each section appears only when set, wrapped in the element name that readFile
            // switches on; renaming a wrapper on one side stops that section from reloading.
            if (u_sec != null)
            {
                writer.WriteStartElement("辅助桁架上弦截面");
                this.u_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            if (m_sec != null)
            {
                writer.WriteStartElement("辅助桁架腹杆截面");
                this.m_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            if (d_sec != null)
            {
                writer.WriteStartElement("辅助桁架下弦截面");
                this.d_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            if (z_sec != null)
            {
                writer.WriteStartElement("水平支撑腹杆截面");
                this.z_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        //读取Xml文件信息
        public void readFile(string abdXml)
        {
            // Nothing is reset first, so an element missing from abdXml leaves its field at the
            // current value.
            XmlReader xmlReader = XmlReader.Create(new StringReader(abdXml));
            // ReadOuterXml already advances the reader to the node after the section, so the flag
            // makes the loop test that node instead of calling Read again. Without it, a section
            // placed directly after another, with not even whitespace between them, would be
            // passed over.
            bool skipRead = false;
            while (skipRead || xmlReader.Read())
            {
                skipRead = false;
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    string secXml;
                    switch (xmlReader.Name)
                    {
                        case "H":
                            this.H = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "B":
                            this.B= Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "T":
                            this.T = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "S":
                            this.S = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "c":
                            this.c = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "hu_M":
                            this.hu_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "hd_M":
                            this.hd_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "m_M":
                            this.m_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "v_M":
                            this.v_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "辅助桁架上弦截面":
                            // ReadOuterXml returns the wrapper with its whole subtree and consumes
                            // it, so elements inside the section named H, B or T never reach the
                            // cases above.
                            secXml = xmlReader.ReadOuterXml();
                            // SecData parses the fragment itself, wrapper included.
                            this.u_sec = new Commond.MajorClass.section.SecData(secXml);
                            skipRead = true;
                            break;
                        case "辅助桁架腹杆截面":
                            secXml = xmlReader.ReadOuterXml();
                            this.m_sec = new Commond.MajorClass.section.SecData(secXml);
                            skipRead = true;
                            break;
                        case "辅助桁架下弦截面":
                            secXml = xmlReader.ReadOuterXml();
                            this.d_sec = new Commond.MajorClass.section.SecData(secXml);
                            skipRead = true;
                            break;
                        case "水平支撑腹杆截面":
                            secXml = xmlReader.ReadOuterXml();
                            this.z_sec =  new Commond.MajorClass.section.SecData(secXml);
                            skipRead = true;
                            break;
                        // The root element and any unknown element land here and are skipped
                        // without error.
                        default:
                            break;
                    }
                }
            }
        }
    }
