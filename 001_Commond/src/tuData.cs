/*
 * Holds an S value, three moment values and two optional SecData sections, and writes or reads
 * them as one XML element. wri_File emits 制动桁架信息 with unit attributes, four numeric children and a
 * wrapper for each non-null section filled by SecData.xmlData. readFile walks an XML string,
 * assigns the recognized numeric elements and rebuilds each section from its outer XML.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using static Commond.MajorClass.section;
/// <summary>
/// 制动桁架信息
/// </summary>
[Serializable]
public class tuData
    {
        public double S;
        public double f_M;//腹杆
        public double h_M;//水平支撑
        public double v_M;//直腹杆
        public SecData be_sec;
        public SecData f_sec;
        /// <summary>
        /// S defaults to 700 as in beData and as_beData; both sections start null and are written
        /// only once set.
        /// </summary>
        public tuData()
        {
            S = 700; f_M = 0; h_M = 0; v_M = 0;
            be_sec = null; f_sec = null;
        }
        //保存Xml文件
        public void wri_File(ref XmlWriter writer)
        {
            writer.WriteStartElement("制动桁架信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("MomentUnit", "kN.m");
            writer.WriteElementString("S", this.S.ToString());
            writer.WriteElementString("f_M", this.f_M.ToString());
            writer.WriteElementString("h_M", this.h_M.ToString());
            writer.WriteElementString("v_M", this.v_M.ToString());
            // The wrapper names must stay the ones readFile switches on, or the section will not
            // reload.
            if (be_sec != null)
            {
                writer.WriteStartElement("边梁截面");
                this.be_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            if (f_sec != null)
            {
                writer.WriteStartElement("制动桁架腹杆截面");
                this.f_sec.xmlData(ref writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        //读取Xml文件信息
        public void readFile(string tdXml)
        {
            XmlReader xmlReader = XmlReader.Create(new StringReader(tdXml));
            // ReadOuterXml leaves the reader on the node after a section, so the flag makes the
            // loop test that node rather than Read past it. wri_File writes 边梁截面 right before
            // 制动桁架腹杆截面, so without the flag the second could be skipped when no whitespace
            // separates them.
            bool skipRead = false;
            while (skipRead || xmlReader.Read())
            {
                skipRead = false;
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    string secXml;
                    switch (xmlReader.Name)
                    {
                        case "S":
                            this.S = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "f_M":
                            this.f_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "h_M":
                            this.h_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "v_M":
                            this.v_M = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "边梁截面":
                            // ReadOuterXml consumes the whole subtree, so elements inside a
                            // section never reach the numeric cases.
                            secXml = xmlReader.ReadOuterXml();
                            skipRead = true;
                            this.be_sec = new Commond.MajorClass.section.SecData(secXml);
                            break;
                        case "制动桁架腹杆截面":
                            secXml = xmlReader.ReadOuterXml();
                            skipRead = true;
                            this.f_sec = new Commond.MajorClass.section.SecData(secXml);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
