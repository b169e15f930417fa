/*
 * Holds the inputs for a rectangular column base under tension and bending, and converts them to
 * and from an XML string. The parameterless constructor sets default values. xmlData writes four
 * sections under one root: column, base plate, anchor bolts and loads. The string constructor
 * reads such a document back by matching element names. Index fields are zero-based in memory but
 * written as 1-based numbers, and the matF, matClass and anchor_bolt lookups add names, a grade
 * and a diameter to the output.
 */
using System;
using System.Text;
using Commond.MajorClass;
using System.Xml;
using System.IO;
using static Commond.MajorClass.steelStruc;
using Commond.Entity;
using Commond.SubForm;

namespace Commond.SubForm.Member
{
    public class tenPllfootData
    {
        public double L;
        public double B;
        public double N;
        public double e;
        public double V;
        public double la;
        public double Da;
        public double Lt;
        public double aa;
        public double bb;
        public int sMat;
        public int cMat;
        public int bMat;
        public int bD;
        public int sT;
        public int nt;
        /// <summary>
        /// Defaults for a new case; for example, N 4E5 and V 8E4 are written as 400000 and 80000 in
        /// the load section, whose forceUnit is N.
        /// </summary>
        public tenPllfootData()//初始化数据
        {
            L = 400;
            B = 300;
            N = 4E5;
            e = 100;
            V = 8E4;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 6;
            sT = 0;
            la = 60;
            Da = 200;
            nt = 4;
            Lt = 50;
            aa = 150;
            bb = 150;

        }
        /// <summary>
        /// Writes indented UTF-8 XML into a MemoryStream, then rewinds and reads the bytes back as
        /// a string.
        /// </summary>
        public string xmlData()//参数Xml化
        {
            string str = null;
            XmlWriterSettings xmlSet = new XmlWriterSettings();
            xmlSet.Indent = true;
            xmlSet.Encoding = System.Text.Encoding.UTF8;
            MemoryStream myStream = new MemoryStream();
            XmlWriter xmlW = XmlWriter.Create(myStream, xmlSet);
            // The lookups take 1-based numbers, hence the +1. smat gives the column steel name,
            // cmat (built from bMat) the anchor bolt material name, and mat (from cMat) the plate
            // grade.
            matF smat = new matF(sMat + 1);
            matF cmat = new matF(bMat + 1);

            matClass mat = new matClass(cMat + 1);
            // anchor_bolt gets bD+1 plus the bolt material name and the plate grade; its M_no and
            // d are written in the bolt section.
            anchor_bolt abolt = new anchor_bolt(bD + 1, cmat.Mat_name, mat.Mat_grade);


            xmlW.WriteStartElement("矩形拉弯柱脚");

            xmlW.WriteStartElement("柱脚信息");
            xmlW.WriteAttributeString("Type", "钢材");
            xmlW.WriteAttributeString("mat_No", Convert.ToString(sMat + 1));
            xmlW.WriteElementString("Name", smat.Mat_name);
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("底板信息");
            // sT values 0 to 4 map to the Type text; any other value writes no Type attribute, and
            // the reader then leaves sT at 0.
            switch (sT)
            {
                case 0:
                    xmlW.WriteAttributeString("Type", "悬壁板");
                    break;
                case 1:
                    xmlW.WriteAttributeString("Type", "三边或两邻边支承");
                    break;
                case 2:
                    xmlW.WriteAttributeString("Type", "四边支承");
                    break;
                case 3:
                    xmlW.WriteAttributeString("Type", "圆形周边支承");
                    break;
                case 4:
                    xmlW.WriteAttributeString("Type", "两对边支承");
                    break;
            }
            xmlW.WriteAttributeString("a", aa.ToString());
            if (sT == 1 || sT == 2)
            {
                xmlW.WriteAttributeString("b", bb.ToString());
            }
            // Writes mat.Mat_no from the lookup, and the reader subtracts 1 from it to get cMat.
            xmlW.WriteAttributeString("mat_No", Convert.ToString(mat.Mat_no));
            xmlW.WriteAttributeString("lenUnit", "mm");
            xmlW.WriteElementString("Grade", mat.Mat_grade);
            // Numbers are formatted in the current culture here and parsed in the current culture
            // on reading, so they round-trip under the same culture settings.
            xmlW.WriteElementString("L", L.ToString());
            xmlW.WriteElementString("B", B.ToString());
            xmlW.WriteElementString("La", la.ToString());
            xmlW.WriteElementString("Da", Da.ToString());
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("锚栓信息");
            xmlW.WriteAttributeString("mat_No", Convert.ToString(bMat + 1));
            xmlW.WriteAttributeString("D_No", Convert.ToString(abolt.M_no));
            xmlW.WriteAttributeString("lenUnit", "mm");
            xmlW.WriteElementString("mat_Name", cmat.Mat_name);
            xmlW.WriteElementString("D", Convert.ToString(abolt.d));
            xmlW.WriteElementString("Count", Convert.ToString(nt));
            xmlW.WriteElementString("Lt", Lt.ToString());
            xmlW.WriteEndElement();

            xmlW.WriteStartElement("荷载信息");
            xmlW.WriteAttributeString("lenUnit", "mm");
            xmlW.WriteAttributeString("forceUnit", "N");
            xmlW.WriteElementString("e", e.ToString());
            xmlW.WriteElementString("V", V.ToString());
            xmlW.WriteElementString("N", N.ToString());
            xmlW.WriteEndElement();

            xmlW.WriteEndElement();
        
            // Flush before rewinding, so all buffered writer output is in the stream when it is
            // read back.
            xmlW.Flush();
            myStream.Position = 0;
            StreamReader strRead = new StreamReader(myStream);
            str = strRead.ReadToEnd();

            myStream.Close();
            return str;
        }
        /// <summary>
        /// Rebuilds the object by scanning every element and matching its name. This constructor
        /// does not run the defaults, so any value missing from the XML stays 0. Name, Grade,
        /// mat_Name and D are not read; the diameter comes back only through D_No.
        /// </summary>
        public tenPllfootData(string xmlDat)
        {
            XmlReader rdr = XmlReader.Create(new StringReader(xmlDat));
            while (rdr.Read())
            {
                if (rdr.NodeType == XmlNodeType.Element)
                {
                    switch (rdr.Name)
                    {
                        case "柱脚信息":
                            // Stored numbers are 1-based, so mat_No 1 becomes sMat 0, the inverse
                            // of xmlData's +1. A missing attribute converts to 0 and gives -1.
                            sMat = Convert.ToInt32(rdr["mat_No"]) - 1;
                            break;
                        case "底板信息":
                            switch (rdr["Type"])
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
                            }
                            aa = Convert.ToDouble(rdr["a"]);
                            bb = Convert.ToDouble(rdr["b"]);
                            cMat = Convert.ToInt32(rdr["mat_No"]) - 1;
                            break;

                        // ReadString returns the element's text. Name matching is case-sensitive,
                        // so La and L are separate cases.
                        case "La":
                            la = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "Da":
                            Da = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "L":
                            L = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "锚栓信息":
                            // D_No holds the abolt.M_no that xmlData wrote, turned back into the
                            // zero-based bD.
                            bMat = Convert.ToInt32(rdr["mat_No"]) - 1;
                            bD = Convert.ToInt32(rdr["D_No"]) - 1;
                            break;
                        case "Count":
                            nt = Convert.ToInt32(rdr.ReadString());
                            break;
                        case "V":
                            V = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(rdr.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(rdr.ReadString());
                            break;
                    }
                }
            }
        }
    }






}
