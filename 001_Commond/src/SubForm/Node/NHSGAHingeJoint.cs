/*
 * Holds the inputs of a hinged joint between an H-section steel beam and a bolted end plate, and
 * converts them to and from XML text. The parameterless constructor fills preset values. xmlData
 * writes section, material, bolt and load groups, turning the integer codes d, mcc and luo into
 * fixed text labels, and the string constructor maps those labels back. A round trip restores
 * every field when each code lies inside its switch's range and both sides run under the same
 * number culture.
 */
using System;
namespace Commond.SubForm.Node
{
    public class NHSGAHingeJoint
    {
        //H型钢梁截面参数
        public Double h;
        public Double t;
        public Double yb;
        public Double yt;
        //高强螺栓端板参数
        public int cl;
        public int mcc;
        public int luo;
        public int d;
        public Double v;
        public Double e;

        /// <summary>
        /// Lengths are in mm and v is in N, matching the lenUnit and forceUnit attributes xmlData
        /// writes. The string constructor does not call this one, so its fields start at 0.
        /// </summary>
        public NHSGAHingeJoint()
        {
            h = 400.0;//mm
            t = 8.0;//mm
            yb = 250.0;//mm
            yt = 12.0;//mm
            cl = 0;
            mcc = 2;
            luo = 1;
            d = 3;
            v = 100000; //N
            e = 80.0;//mm
        }
        public String xmlData()
        {
            String str = null;
            System.Xml.XmlWriterSettings set = new System.Xml.XmlWriterSettings();
            set.Indent = true;
            set.Encoding = System.Text.Encoding.UTF8;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.Xml.XmlWriter wri = System.Xml.XmlWriter.Create(stream, set);
            // Only Mat_name of this object is used, for the Name element, and it is built from the
            // one-based number cl + 1.
            MajorClass.steelStruc.matF mat = new MajorClass.steelStruc.matF(cl+1, 2.0);
            wri.WriteStartElement("铰接节点");
            wri.WriteStartElement("H型钢梁截面信息");
            wri.WriteAttributeString("lenUnit", "mm");
            wri.WriteElementString("H", h.ToString());
            wri.WriteElementString("Ft", t.ToString());
            wri.WriteElementString("B", yb.ToString());
            wri.WriteElementString("Bt", yt.ToString());
            wri.WriteEndElement();
            wri.WriteStartElement("材料信息");
            wri.WriteAttributeString("Type", "钢材");
            // cl = 0 is written as "1"; the string constructor subtracts 1 to get 0 back.
            wri.WriteAttributeString("mat_No", (cl + 1).ToString());
            wri.WriteElementString("Name", mat.Mat_name);
            wri.WriteEndElement();
            wri.WriteStartElement("高强螺栓信息");
            // A d outside 0–5 writes no B_Name element, and on reading d then stays 0. The same
            // holds for mcc (0–3) and luo (0–1) below.
            switch (d)
            {
                case 0: wri.WriteElementString("B_Name", "M16"); break;
                case 1: wri.WriteElementString("B_Name", "M20"); break;
                case 2: wri.WriteElementString("B_Name", "M22"); break;
                case 3: wri.WriteElementString("B_Name", "M24"); break;
                case 4: wri.WriteElementString("B_Name", "M27"); break;
                case 5: wri.WriteElementString("B_Name", "M30"); break;
            }
            switch (mcc)
            {
                case 0: wri.WriteElementString("B_Type", "喷砂(丸)"); break;
                case 1: wri.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆"); break;
                case 2: wri.WriteElementString("B_Type", "喷砂(丸)后生赤锈"); break;
                case 3: wri.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面"); break;
            }

            switch (luo)
            {
                case 0: wri.WriteElementString("B_Grade", "8.8"); break;
                case 1: wri.WriteElementString("B_Grade", "10.9"); break;
            }
            wri.WriteEndElement();
            wri.WriteStartElement("荷载信息");
            wri.WriteAttributeString("lenUnit", "mm");
            wri.WriteAttributeString("forceUnit", "N");
            wri.WriteElementString("e", e.ToString());
            wri.WriteElementString("V", v.ToString());
            wri.WriteEndElement();
            wri.WriteEndElement();
            // Buffered XML reaches the stream only after Flush, and Position = 0 makes the
            // StreamReader start at the beginning.
            wri.Flush();
            stream.Position=0;
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            str = reader.ReadToEnd();
            stream.Close();
            return str;
        }

        /// <summary>
        /// Scans every element at any depth and sets the field its name matches; unknown elements
        /// are ignored, and absent ones leave their field at 0. Numbers are parsed under the
        /// current culture, as they were formatted by ToString in xmlData.
        /// </summary>
        public NHSGAHingeJoint(String xmlDat)
        {
            System.IO.StringReader sr = new System.IO.StringReader(xmlDat);
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sr);
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "H":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ft":
                            t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B":
                            yb = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Bt":
                            yt = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B_Name":
                            switch (reader.ReadString())
                            {
                                case "M16": d = 0; break;
                                case "M20": d = 1; break;
                                case "M22": d = 2; break;
                                case "M24": d = 3; break;
                                case "M27": d = 4; break;
                                case "M30": d = 5; break;
                            }
                            break;
                        case "B_Type":
                            switch (reader.ReadString())
                            {
                                case "喷砂(丸)": mcc = 0; break;
                                case "喷砂(丸)后涂无机富锌漆": mcc = 1; break;
                                case "喷砂(丸)后生赤锈": mcc = 2; break;
                                case "钢丝刷除浮锈或干净轧制表面": mcc = 3; break;
                            }
                            break;
                        case "B_Grade":
                            // Only the exact text "8.8" gives luo = 0; any other text, an empty
                            // one included, gives 1.
                            switch (reader.ReadString())
                            {
                                case "8.8": luo = 0; break;
                                default: luo = 1; break;
                            }
                            break;
                        // mat_No is an attribute of the group element itself, read while the
                        // reader stands on it. "1" gives cl = 0, and a missing attribute makes
                        // Convert.ToInt32 return 0, so cl becomes -1.
                        case "材料信息": cl = Convert.ToInt32(reader["mat_No"])-1; break;
                        case "V":
                            v = Convert.ToDouble(reader.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
