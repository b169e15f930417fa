/*
 * Holds the inputs of one support case (lengths in mm, forces in N, and zero-based list indices
 * for materials and bolt diameter) and converts them to and from an XML text. xmlData writes four
 * sections: a steel with H and D_bs, a concrete grade with L, a bolt material and diameter with
 * Lt, and the forces N and V. It turns indices into one-based numbers and looks up names, grade
 * and bolt diameter. The string constructor reads such a text back by element name.
 */
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using System;
using System.IO;
using Commond.UserContorl;
using System.Xml;


namespace Commond.SubForm.Node
{
    public class presupCData
    {
        public double L;
        public double H;
        public double D;
        public double N;
        public double Vx;
        public double Lt;
        public int sMat;
        public int cMat;
        public int bMat;
        public int bD;

        /// <summary>
        /// Defaults for a new window: L = 350, H = 300, D = 140, N = 400000 and Vx = 50000, with
        /// the first steel and bolt material, the second concrete grade and the third bolt size.
        /// </summary>
        public presupCData()
        {
            L = 350;
            H = 300;
            D = 140;
            N = 400000;
            Vx = 50000;
            Lt = 50;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 2;
        }
        public string xmlData()
        {
            string xmlData = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream stream = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(stream, settings);

            // The lookups take one-based numbers, so each index gets 1 added: sMat 0 becomes
            // material 1 and bD 2 becomes bolt size 3. The bolt lookup also receives the bolt
            // material name and the concrete grade.
            matF SM = new matF((sMat + 1));
            matF BM = new matF((bMat + 1));
            matClass CM = new matClass(cMat + 1);
            anchor_bolt BD = new anchor_bolt(bD + 1, BM.Mat_name, CM.Mat_grade);
            xmlWriter.WriteStartElement("网架平板压力支座");
            xmlWriter.WriteStartElement("支座信息");
            xmlWriter.WriteAttributeString("Type", "钢材");
            xmlWriter.WriteAttributeString("lenUnit", "mm");
            // The reading constructor subtracts 1 from this number to restore sMat.
            xmlWriter.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlWriter.WriteElementString("Name", SM.Mat_name);
            xmlWriter.WriteElementString("H", H.ToString());
            xmlWriter.WriteElementString("D_bs", D.ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("底板信息");
            // This mat_No and D_No below come from the lookup objects, not straight from the
            // indices; reading subtracts 1 from them to get cMat and bD.
            xmlWriter.WriteAttributeString("mat_No", CM.Mat_no.ToString());
            xmlWriter.WriteAttributeString("lenUnit", "mm");
            xmlWriter.WriteElementString("Grade", CM.Mat_grade);
            xmlWriter.WriteElementString("D_board", L.ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("锚栓信息");
            xmlWriter.WriteAttributeString("mat_No", (bMat + 1).ToString());
            xmlWriter.WriteAttributeString("D_No", Convert.ToString(BD.M_no));
            xmlWriter.WriteAttributeString("lenUnit", "mm");
            xmlWriter.WriteElementString("mat_Name", BM.Mat_name);
            // The bolt diameter D is written for the calculation but never read back; only D_No
            // restores bD.
            xmlWriter.WriteElementString("D", Convert.ToString(BD.d));
            xmlWriter.WriteElementString("Lt", Lt.ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("荷载信息");
            xmlWriter.WriteAttributeString("lenUnit", "mm");
            xmlWriter.WriteAttributeString("forceUnit", "N");
            xmlWriter.WriteElementString("N", N.ToString());
            xmlWriter.WriteElementString("V", Vx.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            // Rewind after Flush so the reader gets the whole document from its start.
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);

            xmlData = reader.ReadToEnd();
            stream.Close();
            return xmlData;

        }
        /// <summary>
        /// This constructor does not apply the defaults, so any element missing from the text
        /// leaves its field at 0. A missing mat_No or D_No gives -1, because Convert.ToInt32 of a
        /// null string is 0.
        /// </summary>
        public presupCData(string xmlDat)
        {

            XmlReader reader1 = XmlReader.Create(new StringReader(xmlDat));
            while (reader1.Read())
            {
                if (reader1.NodeType == XmlNodeType.Element)
                {
                    // Elements are matched by name wherever they sit, so each name must stay
                    // unique across sections. D_bs fills D, D_board fills L, and V fills Vx.
                    switch (reader1.Name)
                    {
                        case "支座信息":
                            sMat = Convert.ToInt32(reader1["mat_No"]) - 1;
                            break;
                        case "H":
                            // ReadString returns the element's text, e.g. "300" sets H to 300.
                            H = Convert.ToDouble(reader1.ReadString());
                            break;
                        case "D_bs":
                            D = Convert.ToDouble(reader1.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(reader1["mat_No"]) - 1;
                            break;
                        case "D_board":
                            L = Convert.ToDouble(reader1.ReadString());
                            break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(reader1["mat_No"]) - 1;
                            bD = Convert.ToInt32(reader1["D_No"]) - 1;
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(reader1.ReadString());
                            break;
                        case "V":
                            Vx = Convert.ToDouble(reader1.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(reader1.ReadString());
                            break;
                    }
                }
            }


        }
    }

}
