/*
 * Holds the inputs for the auxiliary-truss plus braking-truss bracing case and moves them to and
 * from XML. These inputs are the truss height, the bracing spacing, the governing member forces
 * and up to five optional member sections. wri_File emits one 辅助桁架制动桁架信息 element that readFile
 * parses back. dclData writes that element when its sys is 4 and, when reading, hands the
 * element's outer XML to readFile.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Commond.MajorClass;

    [Serializable]
    public class as_tuData
    {
        /// <summary>
        /// readFile overwrites only the values it finds, so for any element missing from the XML
        /// these defaults remain: 800 mm height, 700 mm spacing, zero forces and no sections.
        /// </summary>
        public as_tuData()
        {
            H = 800;
            S = 700;
            v_M = 0;
            f_M = 0;
            m_M = 0;
            hu_M = 0;
            hd_M = 0;
            u_sec = null;
            m_sec = null;
            d_sec = null;
            f_sec = null;
            z_sec = null;
        }

        public double H;//制动桁架计算高度（mm）
        public double S;//水平支撑间距（mm）
        public double v_M;//制动桁架的系统剪力绝对值较大处（kN）
        public double hu_M;//辅助桁架的上弦杆绝对值最大处（kN）
        public double hd_M;//辅助桁架的下弦杆绝对值最大处（kN）
        public double m_M;//辅助桁架腹杆绝对值最大处（kN）
        public double f_M;//制动桁架腹杆绝对值最大处（kN）

        /// <summary>
        /// u_sec, m_sec and d_sec map to the auxiliary truss upper chord, web and lower chord
        /// elements, f_sec to the braking truss web and z_sec to the horizontal bracing web; a null
        /// section is left out of the XML and stays null after reading.
        /// </summary>
        public Commond.MajorClass.section.SecData u_sec;
        public Commond.MajorClass.section.SecData m_sec;
        public Commond.MajorClass.section.SecData d_sec;
        public Commond.MajorClass.section.SecData f_sec;
        public Commond.MajorClass.section.SecData z_sec;

        /// <summary>
        /// Opens and closes its own element, so the writer ends at the same nesting depth it had on
        /// entry; the caller must pass a writer positioned where an element may start.
        /// </summary>
        public void wri_File(ref XmlWriter writer)
        {
            writer.WriteStartElement("辅助桁架制动桁架信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("MomentUnit", "kN.m");

            //写入各截面参数
            writer.WriteElementString("H",this.H.ToString());
            writer.WriteElementString("S", this.S.ToString());
            writer.WriteElementString("v_M", this.v_M.ToString());
            writer.WriteElementString("hu_M", this.hu_M.ToString());
            writer.WriteElementString("hd_M", this.hd_M.ToString());
            writer.WriteElementString("m_M", this.m_M.ToString());
            writer.WriteElementString("f_M", this.f_M.ToString());

            //存储截面信息，设计增加
            if (u_sec != null)
            {
                // SecData.xmlData writes the section's content inside this wrapper, and the
                // wrapper names are the ones readFile switches on.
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
            if (f_sec != null)
            {
                writer.WriteStartElement("制动桁架腹杆截面");
                this.f_sec.xmlData(ref writer);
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

        /// <summary>
        /// Matches elements anywhere in the XML and in any order; names not in the switch are
        /// stepped into and ignored, and a repeated name overwrites the earlier value.
        /// </summary>
        public void readFile(string atdXml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(atdXml));

            // ReadOuterXml already moves the reader past the element it consumed, so the Read call
            // here is not made after it, keeping the next sibling when two sections sit side by side
            // with no whitespace between them.
            bool skipRead = false;
            // If ReadOuterXml reaches the end of input, skipRead still forces one more pass;
            // NodeType is then None, nothing matches, and the next Read returns false to end the
            // loop.
            while (skipRead || reader.Read())
            {
                skipRead = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "H":
                            H = Convert.ToDouble(reader.ReadString());
                            break;
                        case "S":
                            S = Convert.ToDouble(reader.ReadString());
                            break;
                        case "f_M":
                            f_M = Convert.ToDouble(reader.ReadString());
                            break;
                        case "hu_M":
                            hu_M = Convert.ToDouble(reader.ReadString());
                            break;
                        case "hd_M":
                            hd_M = Convert.ToDouble(reader.ReadString());
                            break;
                        case "m_M":
                            m_M = Convert.ToDouble(reader.ReadString());
                            break;
                        case "v_M":
                            v_M = Convert.ToDouble(reader.ReadString());
                            break;
                        case "辅助桁架上弦截面":
                            // Taking the whole subtree as a string keeps the section's inner
                            // elements from reaching this switch; SecData parses that string
                            // itself.
                            string usec = reader.ReadOuterXml();
                            skipRead = true;
                            u_sec = new Commond.MajorClass.section.SecData(usec);
                            break;
                        case "辅助桁架腹杆截面":
                            string msec = reader.ReadOuterXml();
                            skipRead = true;
                            m_sec = new Commond.MajorClass.section.SecData(msec);
                            break;
                        case "辅助桁架下弦截面":
                            string dsec = reader.ReadOuterXml();
                            skipRead = true;
                            d_sec = new Commond.MajorClass.section.SecData(dsec);
                            break;
                        case "制动桁架腹杆截面":
                            string fsec = reader.ReadOuterXml();
                            skipRead = true;
                            f_sec = new Commond.MajorClass.section.SecData(fsec);
                            break;
                        case "水平支撑腹杆截面":
                            string zsec = reader.ReadOuterXml();
                            skipRead = true;
                            z_sec = new Commond.MajorClass.section.SecData(zsec);
                            break;
                    }

                }
            }
        }
    }
