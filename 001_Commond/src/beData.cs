/*
 * Holds four length values (written with lenUnit mm), two moment values and an optional SecData
 * section, and saves or loads them as one XML element. wri_File writes 制动梁信息 with unit attributes
 * and, when be_sec is set, a 边梁截面 wrapper filled by SecData.xmlData. readFile scans an XML string
 * and copies each recognized element into its field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using static Commond.MajorClass.section;

/// <summary>
/// 平台梁信息
/// </summary>
[Serializable]
public class beData
    {
        public double B;
        public double T;
        public double S;
        public double c;
        public double h_M;
        public double v_M;
        public SecData be_sec;
        /// <summary>
        /// B, T, S and c default to the same numbers as in as_beData; the moments start at zero and
        /// be_sec starts null, so no section wrapper is written until one is set.
        /// </summary>
        public beData()
        {
            B = 500; T = 10; S = 700; c = 400;
            h_M = 0; v_M = 0;
            be_sec = null;
        }
        //保存Xml文件
        public void wri_File(ref XmlWriter writer)
        {
            writer.WriteStartElement("制动梁信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("MomentUnit", "kN.m");
            writer.WriteElementString("B", this.B.ToString());
            writer.WriteElementString("T", this.T.ToString());
            writer.WriteElementString("S", this.S.ToString());
            writer.WriteElementString("c", this.c.ToString());
            writer.WriteElementString("h_M", this.h_M.ToString());
            writer.WriteElementString("v_M", this.v_M.ToString());
            if (be_sec != null)
            {
                writer.WriteStartElement("边梁截面");
                this.be_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        //读取Xml文件信息
        public void readFile(string bdXml)
        {
            // Fields absent from bdXml keep their current values, and the root and unknown
            // elements reach default.
            XmlReader xmlReader = XmlReader.Create(new StringReader(bdXml));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case "B":
                            // An empty or non-numeric value throws FormatException and ends the
                            // load with earlier fields already changed.
                            this.B = Convert.ToDouble(xmlReader.ReadString());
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
                        case "h_M":
                            this.h_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "v_M":
                            this.v_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "边梁截面":
                            // ReadOuterXml consumes the section and stops on the node after it;
                            // the loop's next Read then moves one node further before testing
                            // again.
                            string be_secXml = xmlReader.ReadOuterXml();
                            this.be_sec = new Commond.MajorClass.section.SecData(be_secXml);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
