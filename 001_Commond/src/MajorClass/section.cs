/*
 * Holds the rolled-steel cross-section types and one entry point, calResult, that turns a
 * section's XML description into a computed result and a report. calResult hands the XML to the
 * nested SecData type, runs its sec_Comp and sec_Cal steps when needed, and returns SecData's own
 * XML along with a report built by res_doc.outXml. Each shape class keeps a name, a section-type
 * code, a type label and its dimensions. It moves these between three forms: a constructor that
 * reads a 型钢 element, the xmlData methods that write the same element back, and outOriData, which
 * packs the values into a SecOriData with a Hashtable keyed by the same element names. Copy
 * constructors back selfCopy and the separate copy that outOriData puts into its formed_Sub list.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;

namespace Commond.MajorClass
{
    public partial class section
    {
        public section()
        {
        }

        /// <summary>
        /// Parses xmlDat into a SecData and computes it when needed. It returns two strings: the
        /// out parameter gets SecData's XML, and the return value is the report text from
        /// res_doc.outXml, stamped with the current time.
        /// </summary>
        public string calResult(string xmlDat, string unit, out string calValue)
        {
            // Every later step reads from this one SecData instance, so its sec_Ret, its
            // calculated values and both outputs all come from the same parsed input.
            section.SecData section_Data = new section.SecData(xmlDat);

            // The two calculation steps run only when sec_Ret is null after parsing. When sec_Ret
            // already holds a value, the XML is taken from the parsed state as it stands.
            if (section_Data.sec_Ret == null)
            {
                // sec_Comp is called before sec_Cal, and both run on the same object, so sec_Cal
                // sees whatever state sec_Comp leaves behind.
                section_Data.sec_Comp();
                section_Data.sec_Cal();
            }
            // calValue is assigned on both branches, which the out parameter requires. It carries
            // SecData's XML whether or not the calculation ran.
            calValue = section_Data.xmlData();
            DateTime dt = System.DateTime.Now;
            // DateTime.ToString() with no format uses the current culture's date and time pattern,
            // so the stamp passed to outXml changes with the machine's regional settings.
            string st = dt.ToString();
            // OutText receives the caller's unit string, so the unit only shapes the report text.
            // The two single-space strings and the timestamp are passed through to outXml as they
            // are.
            return Commond.Entity.usua.res_doc.outXml(section_Data.OutText(unit), " ", " ", st, "截面几何特性");
        }
        
        /// <summary>
        /// A serializable value pair of X and Y coordinates. Being a struct, it is copied on
        /// assignment, so changing one copy leaves the others as they were.
        /// </summary>
        [Serializable]
        public struct Point
        {
            public double X;
            public double Y;
            public Point(double _x, double _y)
            {
                this.X = _x;
                this.Y = _y;
            }
        }

        //钢板
        [Serializable]
        public class Formed_P : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double p_b;                       //宽
            public double p_t;                        //厚

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            /// <summary>
            /// Unlike the other shape classes, this getter returns the stored field, so a plate's
            /// parameter count follows whatever was last assigned.
            /// </summary>
            public int Pare_Num
            {
                get { return pare_Num; }
                set { pare_Num = value; }
            }

            public double P_b
            {
                get { return p_b; }
                set { p_b = value; }
            }

            public double P_t
            {
                get { return p_t; }
                set { p_t = value; }
            }

            /// <summary>
            /// Builds a plate from its width and thickness. It fixes the section-type code at 1,
            /// the parameter count at 2 and the type label 钢板.
            /// </summary>
            public Formed_P(double _b, double _t, string _Name)
            {
                pare_Num = 2;
                sec_Type = 1;
                type_Name = "钢板";
                p_b = _b;
                p_t = _t;
                name = _Name;
            }

            /// <summary>
            /// Field-by-field copy used by selfCopy and outOriData. It holds only doubles, ints and
            /// immutable strings, so nothing stays shared with the source once the copy is made.
            /// </summary>
            public Formed_P(Formed_P other)
            {
                this.P_b = other.P_b;
                this.P_t = other.P_t;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Fills the plate from a 型钢 element of the form that xmlData writes. The reader scans
            /// every element in the string regardless of depth. Unknown element names are skipped,
            /// and when an element repeats, its last occurrence wins.
            /// </summary>
            public Formed_P(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    // The attribute indexer returns null when Name or Type is
                                    // absent. A null Name later makes xmlData throw on
                                    // Name.ToString().
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "P_B":
                                    p_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "P_T":
                                    p_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns a new plate through the interface type, so callers can duplicate any shape
            /// without knowing its class.
            /// </summary>
            public IFormedSecData selfCopy()
            {
                Formed_P tmp = new Formed_P(this);
                return tmp;
            }

            /// <summary>
            /// Repackages the plate as a SecOriData. The Hashtable keys match the XML element
            /// names, for example P_B to p_b and P_T to p_t.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                res.Pare_Num = this.Pare_Num;
                // A single rolled shape counts as one formed part, with zero entries for
                // AnoCal_Num.
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                // The Hashtable boxes each double. Readers must cast the values back to double,
                // and each key appears once, so Add does not throw.
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("P_B", this.p_b);
                res.sec_Para.Add("P_T", this.p_t);
                res.formed_Sub = new ArrayList();
                // Stores a fresh copy rather than this, so later edits to the plate do not reach
                // the returned SecOriData.
                Formed_P tmp = new Formed_P(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Returns the 型钢 element as a string by writing it into a MemoryStream and then
            /// reading the bytes back.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                // Encoding.UTF8 writes a byte-order mark, which the StreamReader below detects and
                // strips when it decodes.
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                // XmlWriter buffers its output. Without Flush, the stream could hold only part of
                // the element, or nothing at all, when it is read.
                xmlWrite.Flush();
                // The writer leaves the stream positioned at its end, so it is rewound here.
                // Otherwise ReadToEnd would return an empty string.
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }

            /// <summary>
            /// Appends one 型钢 element to the caller's writer and leaves the writer open. The caller
            /// decides when to flush or close it.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                // Name and Type_Name must be non-null here. ToString on a null string throws
                // NullReferenceException before anything is written for this element.
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("P_B", p_b.ToString());
                writer.WriteElementString("P_T", p_t.ToString());

                writer.WriteEndElement();
            }
        }
        //等边角钢
        [Serializable]
        public class Formed_DL : IFormedSecData
        {
            private string name;         //型钢名
            private int sec_Type;        //截面类型
            private string type_Name;          //型钢类型
            private int pare_Num;        //参数个数
            private double dl_b;         //肢宽
            public double dl_t;          //肢厚
            public double dl_r;          //内圆弧半径

            public string Name
            {
                get { return name; }
                set { name = value; }
            } 
            
            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // This getter always returns 3, whatever pare_Num holds. The copy constructor
                // reads it, so every copy stores 3 in pare_Num.
                get { return 3; }
                set { pare_Num = value; }
            }

            public double DL_b
            {
                get { return dl_b; }
                set { dl_b = value; }
            }

            public double DL_t
            {
                get { return dl_t; }
                set { dl_t = value; }
            }

            public double DL_r
            {
                get { return dl_r; }
                set { dl_r = value; }
            }

            /// <summary>
            /// Takes the leg width, thickness and inner radius in that order. It sets section-type
            /// code 2 and the label 等边角钢.
            /// </summary>
            public Formed_DL(double _b, double _t, double _r, string _Name)
            {
                pare_Num = 3;
                sec_Type = 2;
                type_Name = "等边角钢";
                dl_b = _b;
                dl_t = _t;
                dl_r = _r;
                name = _Name;
            }

            /// <summary>
            /// Copies through the properties. pare_Num comes from the fixed Pare_Num getter, not
            /// from the source's field.
            /// </summary>
            public Formed_DL(Formed_DL other)
            {
                this.DL_b = other.DL_b;
                this.DL_t = other.DL_t;
                this.DL_r = other.DL_r;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Reads DL_B, DL_T and DL_R from anywhere in the string, along with the 型钢 Name and
            /// Type attributes. Dimensions missing from the XML stay at 0.0.
            /// </summary>
            public Formed_DL(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "DL_B":
                                    // The value is parsed with the current culture, and an empty
                                    // element throws FormatException, as in the plate reader.
                                    dl_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "DL_T":
                                    dl_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "DL_R":
                                    dl_r = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// The copy is independent of this angle, since every member is a value or an immutable
            /// string.
            /// </summary>
            public IFormedSecData selfCopy()
            {
                Formed_DL tmp = new Formed_DL(this);
                return tmp;
            }

            /// <summary>
            /// Builds a SecOriData whose three Hashtable keys DL_B, DL_T and DL_R are the same
            /// names that the XML form uses.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                // Reads through the property, so the SecOriData always carries 3 here.
                res.Pare_Num = this.Pare_Num;
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("DL_B", this.dl_b);
                res.sec_Para.Add("DL_T", this.dl_t);
                res.sec_Para.Add("DL_R", this.dl_r);
                res.formed_Sub = new ArrayList();
                // The formed_Sub list gets a separate copy, so the SecOriData stays unchanged if
                // this object is edited afterwards.
                Formed_DL tmp = new Formed_DL(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Serializes to an indented UTF-8 string. Flush comes before the rewind, and the
            /// rewind comes before the read; swapping them returns incomplete or empty text.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                xmlWrite.Flush();
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }

            /// <summary>
            /// Writes the attributes first and then the three dimension elements in the order B, T,
            /// R. The reader does not depend on this order.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("DL_B", dl_b.ToString());
                writer.WriteElementString("DL_T", dl_t.ToString());
                writer.WriteElementString("DL_R", dl_r.ToString());

                writer.WriteEndElement();
            }
        }
        //不等边角钢
        [Serializable]
        public class Formed_BL : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double bl_bb;                     //长肢宽
            private double bl_b;                      //短肢宽
            public double bl_t;                       //肢厚
            public double bl_r;                       //内圆弧半径


            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // This getter always returns 4. A copy of the angle therefore stores 4 in
                // pare_Num, whatever the source's field held.
                get { return 4; }
                set { pare_Num = value; }
            }

            public double BL_bb
            {
                get { return bl_bb; }
                set { bl_bb = value; }
            }

            public double BL_b
            {
                get { return bl_b; }
                set { bl_b = value; }
            }

            public double BL_t
            {
                get { return bl_t; }
                set { bl_t = value; }
            }

            public double BL_r
            {
                get { return bl_r; }
                set { bl_r = value; }
            }

            /// <summary>
            /// The parameters run long leg width, short leg width, thickness, then radius. Swapping
            /// the first two silently swaps the legs, because both are plain doubles.
            /// </summary>
            public Formed_BL(double _bb, double _b, double _t, double _r, string _Name)
            {
                pare_Num = 4;
                sec_Type = 3;
                type_Name = "不等边角钢";
                bl_bb = _bb;
                bl_b = _b;
                bl_t = _t;
                bl_r = _r;
                name = _Name;
            }

            /// <summary>
            /// Copies all four dimensions and the descriptive fields, with pare_Num taken from the
            /// fixed getter.
            /// </summary>
            public Formed_BL(Formed_BL other)
            {
                this.BL_bb = other.BL_bb;
                this.BL_b = other.BL_b;
                this.BL_t = other.BL_t;
                this.BL_r = other.BL_r;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Fills the unequal angle from BL_BB, BL_B, BL_T and BL_R elements. Any other element
            /// is ignored, and a missing dimension stays at 0.0.
            /// </summary>
            public Formed_BL(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                // Element names are compared exactly, so BL_BB and BL_B never
                                // match each other even though one name is a prefix of the other.
                                case "BL_BB":
                                    bl_bb = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "BL_B":
                                    bl_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "BL_T":
                                    bl_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "BL_R":
                                    bl_r = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns an independent duplicate through the interface type.
            /// </summary>
            public IFormedSecData selfCopy()
            {
                Formed_BL tmp = new Formed_BL(this);
                return tmp;
            }

            /// <summary>
            /// Packs the four dimensions into a Hashtable under the same keys as the XML. Pare_Num
            /// reads 4 through its getter.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                res.Pare_Num = this.Pare_Num;
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("BL_BB", this.bl_bb);
                res.sec_Para.Add("BL_B", this.bl_b);
                res.sec_Para.Add("BL_T", this.bl_t);
                res.sec_Para.Add("BL_R", this.bl_r);
                res.formed_Sub = new ArrayList();
                // A copy is stored in formed_Sub so the result is detached from this instance.
                Formed_BL tmp = new Formed_BL(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Produces the indented UTF-8 text of this angle's 型钢 element. The flush, rewind and
            /// read steps must stay in that order.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                xmlWrite.Flush();
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }

            /// <summary>
            /// Writes BL_BB, BL_B, BL_T and BL_R with culture-dependent number text. Reading it
            /// back needs the same culture.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("BL_BB", bl_bb.ToString());
                writer.WriteElementString("BL_B", bl_b.ToString());
                writer.WriteElementString("BL_T", bl_t.ToString());
                writer.WriteElementString("BL_R", bl_r.ToString());

                writer.WriteEndElement();
            }
        }
        //工字钢
        [Serializable]
        public class Formed_I : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double i_h;                       //高     
            private double i_b;                       //下宽       
            public double i_t;                        //下厚
            public double i_tw;                       //腹板厚        
            public double i_r;                        //下内R
            public double i_r1;                       //上内R

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // Always returns 6, so copies of the I-section carry 6 in pare_Num no matter what
                // was assigned.
                get { return 6; }
                set { pare_Num = value; }
            }

            public double I_h
            {
                get { return i_h; }
                set { i_h = value; }
            }

            public double I_b
            {
                get { return i_b; }
                set { i_b = value; }
            }

            public double I_t
            {
                get { return i_t; }
                set { i_t = value; }
            }

            public double I_tw
            {
                get { return i_tw; }
                set { i_tw = value; }
            }

            public double I_r
            {
                get { return i_r; }
                set { i_r = value; }
            }

            public double I_r1
            {
                get { return i_r1; }
                set { i_r1 = value; }
            }

            /// <summary>
            /// Takes height, width, flange thickness, web thickness and the two inner radii, in
            /// that order. It sets section-type code 4 and the label 工字钢.
            /// </summary>
            public Formed_I(double _h, double _b, double _t, double _tw, double _r, double _r1, string _Name)
            {
                pare_Num = 6;
                sec_Type = 4;
                type_Name = "工字钢";
                i_h = _h;
                i_b = _b;
                i_t = _t;
                i_tw = _tw;
                i_r = _r;
                i_r1 = _r1;
                name = _Name;
            }

            /// <summary>
            /// Copies all six dimensions through the properties. Only pare_Num is taken from a
            /// getter that ignores the source's field.
            /// </summary>
            public Formed_I(Formed_I other)
            {
                this.I_h = other.I_h;
                this.I_b = other.I_b;
                this.I_t = other.I_t;
                this.I_tw = other.I_tw;
                this.I_r = other.I_r;
                this.I_r1 = other.I_r1;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Reads the six dimension elements and the 型钢 attributes. An element with non-numeric
            /// text throws during construction, and the exception escapes to the caller.
            /// </summary>
            public Formed_I(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "I_H":
                                    i_h = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "I_B":
                                    i_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "I_T":
                                    i_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "I_TW":
                                    i_tw = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "I_R":
                                    i_r = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                // I_R and I_R1 are matched separately, because the switch compares
                                // whole names.
                                case "I_R1":
                                    i_r1 = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            public IFormedSecData selfCopy()
            {
                Formed_I tmp = new Formed_I(this);
                return tmp;
            }

            /// <summary>
            /// The SecOriData gets six Hashtable entries keyed I_H through I_R1, plus a detached
            /// copy of the section in formed_Sub.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                res.Pare_Num = this.Pare_Num;
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("I_H", this.i_h);
                res.sec_Para.Add("I_B", this.i_b);
                res.sec_Para.Add("I_T", this.i_t);
                res.sec_Para.Add("I_TW", this.i_tw);
                res.sec_Para.Add("I_R", this.i_r);
                res.sec_Para.Add("I_R1", this.i_r1);
                res.formed_Sub = new ArrayList();
                Formed_I tmp = new Formed_I(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Same write-flush-rewind-read sequence as the other shapes. It returns the whole
            /// element as one indented string.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                xmlWrite.Flush();
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }

            /// <summary>
            /// Writes the six dimensions in the order H, B, T, TW, R, R1, after the Name and Type
            /// attributes.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("I_H", i_h.ToString());
                writer.WriteElementString("I_B", i_b.ToString());
                writer.WriteElementString("I_T", i_t.ToString());
                writer.WriteElementString("I_TW", i_tw.ToString());
                writer.WriteElementString("I_R", i_r.ToString());
                writer.WriteElementString("I_R1", i_r1.ToString());

                writer.WriteEndElement();
            }
        }
        //槽钢
        [Serializable]
        public class Formed_C : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double c_h;                       //高     
            private double c_b;                       //翼缘宽       
            public double c_t;                        //翼缘厚
            public double c_tw;                       //腹板厚        
            public double c_r;                        //下内R
            public double c_r1;                       //上内R

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // Always returns 6, so pare_Num in every copy is 6.
                get { return 6; }
                set { pare_Num = value; }
            }

            public double C_h
            {
                get { return c_h; }
                set { c_h = value; }
            }

            public double C_b
            {
                get { return c_b; }
                set { c_b = value; }
            }

            public double C_t
            {
                get { return c_t; }
                set { c_t = value; }
            }

            public double C_tw
            {
                get { return c_tw; }
                set { c_tw = value; }
            }

            public double C_r
            {
                get { return c_r; }
                set { c_r = value; }
            }

            public double C_r1
            {
                get { return c_r1; }
                set { c_r1 = value; }
            }

            /// <summary>
            /// The parameters follow the I-section's order: height, flange width, flange thickness,
            /// web thickness, then the two radii. It sets section-type code 5 and the label 槽钢.
            /// </summary>
            public Formed_C(double _h, double _b, double _t, double _tw, double _r, double _r1, string _Name)
            {
                pare_Num = 6;
                sec_Type = 5;
                type_Name = "槽钢";
                c_h = _h;
                c_b = _b;
                c_t = _t;
                c_tw = _tw;
                c_r = _r;
                c_r1 = _r1;
                name = _Name;
            }

            /// <summary>
            /// Copies each dimension and the descriptive fields. Both objects then change
            /// independently of each other.
            /// </summary>
            public Formed_C(Formed_C other)
            {
                this.C_h = other.C_h;
                this.C_b = other.C_b;
                this.C_t = other.C_t;
                this.C_tw = other.C_tw;
                this.C_r = other.C_r;
                this.C_r1 = other.C_r1;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Fills the channel from C_H through C_R1. Dimensions left out of the XML keep their
            /// default 0.0, and a blank value throws FormatException.
            /// </summary>
            public Formed_C(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "C_H":
                                    c_h = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "C_B":
                                    c_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "C_T":
                                    c_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "C_TW":
                                    c_tw = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "C_R":
                                    c_r = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "C_R1":
                                    c_r1 = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            public IFormedSecData selfCopy()
            {
                Formed_C tmp = new Formed_C(this);
                return tmp;
            }

            /// <summary>
            /// Six keys, C_H to C_R1, hold the boxed dimensions. CombingMode is 型钢, with one formed
            /// part.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                res.Pare_Num = this.Pare_Num;
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("C_H", this.c_h);
                res.sec_Para.Add("C_B", this.c_b);
                res.sec_Para.Add("C_T", this.c_t);
                res.sec_Para.Add("C_TW", this.c_tw);
                res.sec_Para.Add("C_R", this.c_r);
                res.sec_Para.Add("C_R1", this.c_r1);
                res.formed_Sub = new ArrayList();
                // The separate copy placed in formed_Sub keeps the returned data fixed if this
                // channel is changed later.
                Formed_C tmp = new Formed_C(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Serializes through the MemoryStream and rewinds it before reading, so the text
            /// returned is the complete element.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                xmlWrite.Flush();
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }

            /// <summary>
            /// The element names written here must match the case labels in the XML constructor, or
            /// values will not load back.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("C_H", c_h.ToString());
                writer.WriteElementString("C_B", c_b.ToString());
                writer.WriteElementString("C_T", c_t.ToString());
                writer.WriteElementString("C_TW", c_tw.ToString());
                writer.WriteElementString("C_R", c_r.ToString());
                writer.WriteElementString("C_R1", c_r1.ToString());

                writer.WriteEndElement();
            }
        }
        //圆管钢
        [Serializable]
        public class Formed_O : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double o_d;                       //直径     
            public double o_t;                        //壁厚
            

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // Always returns 2, so pare_Num in every copy is 2.
                get { return 2; }
                set { pare_Num = value; }
            }

            public double O_d
            {
                get { return o_d; }
                set { o_d = value; }
            }

            public double O_t
            {
                get { return o_t; }
                set { o_t = value; }
            }
            

            /// <summary>
            /// Takes the outside diameter and wall thickness. It sets section-type code 6 and the
            /// label 圆管.
            /// </summary>
            public Formed_O(double _d, double _t, string _Name)
            {
                pare_Num = 2;
                sec_Type = 6;
                type_Name = "圆管";
                o_d = _d;
                o_t = _t;
                name = _Name;
            }

            /// <summary>
            /// Copies the diameter, thickness and descriptive fields. pare_Num is set from the
            /// fixed getter.
            /// </summary>
            public Formed_O(Formed_O other)
            {
                this.O_d = other.O_d;
                this.O_t = other.O_t;

                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Reads O_D and O_T and the 型钢 attributes. A missing Name attribute leaves Name null,
            /// and the xmlData methods then throw.
            /// </summary>
            public Formed_O(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "O_D":
                                    o_d = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "O_T":
                                    o_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            public IFormedSecData selfCopy()
            {
                Formed_O tmp = new Formed_O(this);
                return tmp;
            }

            /// <summary>
            /// Two Hashtable entries, O_D and O_T, plus a detached copy in formed_Sub. Formed_Num
            /// is 1 and AnoCal_Num is 0.
            /// </summary>
            public SecOriData outOriData()
            {
                SecOriData res = new SecOriData();
                res.CombingMode = "型钢";
                res.Sec_Name = this.Name;
                res.Sec_Type = this.Sec_Type;
                res.Type_Name = this.Type_Name;
                res.Pare_Num = this.Pare_Num;
                res.Formed_Num = 1;
                res.AnoCal_Num = 0;
                res.sec_Para = new Hashtable();
                res.sec_Para.Add("O_D", this.o_d);
                res.sec_Para.Add("O_T", this.o_t);
                res.formed_Sub = new ArrayList();
                Formed_O tmp = new Formed_O(this);
                res.formed_Sub.Add(tmp);
                return res;
            }

            /// <summary>
            /// Returns the pipe's element as UTF-8 indented text. The reader strips the byte-order
            /// mark while decoding.
            /// </summary>
            public string xmlData()
            {
                string res = null;
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                MemoryStream memStm = new MemoryStream();
                XmlWriter xmlWrite = XmlWriter.Create(memStm, xmlWriterSettings);
                xmlData(ref xmlWrite);
                xmlWrite.Flush();
                memStm.Position = 0;
                StreamReader streamReader = new StreamReader(memStm);
                res = streamReader.ReadToEnd();
                memStm.Close();
                return res;
            }


            /// <summary>
            /// Writes O_D then O_T, using the current culture's number format.
            /// </summary>
            public void xmlData(ref System.Xml.XmlWriter writer)
            {
                writer.WriteStartElement("型钢");
                writer.WriteAttributeString("Name", Name.ToString());
                writer.WriteAttributeString("Type", Type_Name.ToString());
                writer.WriteElementString("O_D", o_d.ToString());
                writer.WriteElementString("O_T", o_t.ToString());

                writer.WriteEndElement();
            }
        }
        //热轧H型钢
        [Serializable]
        public partial class Formed_H : IFormedSecData
        {
            private string name;                      //型钢名
            private int sec_Type;                     //截面类型
            private string type_Name;                       //型钢类型
            private int pare_Num;                     //参数个数
            private double h_h;                       //高     
            private double h_b;                       //下宽       
            public double h_t;                        //下厚
            public double h_tw;                       //腹板厚        
            public double h_r;                        //内R
            

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int Sec_Type
            {
                get { return sec_Type; }
                set { sec_Type = value; }
            }

            public string Type_Name
            {
                get { return type_Name; }
                set { type_Name = value; }
            }

            public int Pare_Num
            {
                // Always returns 5, so every copy of the H-section stores 5 in pare_Num.
                get { return 5; }
                set { pare_Num = value; }
            }

            public double H_h
            {
                get { return h_h; }
                set { h_h = value; }
            }

            public double H_b
            {
                get { return h_b; }
                set { h_b = value; }
            }

            public double H_t
            {
                get { return h_t; }
                set { h_t = value; }
            }

            public double H_tw
            {
                get { return h_tw; }
                set { h_tw = value; }
            }

            public double H_r
            {
                get { return h_r; }
                set { h_r = value; }
            }

            /// <summary>
            /// Takes height, width, flange thickness, web thickness and one inner radius. It sets
            /// section-type code 7 and the label 热轧H型钢.
            /// </summary>
            public Formed_H(double _h, double _b, double _t, double _tw, double _r, string _Name)
            {
                pare_Num = 5;
                sec_Type = 7;
                type_Name = "热轧H型钢";
                h_h = _h;
                h_b = _b;
                h_t = _t;
                h_tw = _tw;
                h_r = _r;
                name = _Name;
            }

            /// <summary>
            /// Copies the five dimensions and the descriptive fields. The new object shares nothing
            /// that can change with the source.
            /// </summary>
            public Formed_H(Formed_H other)
            {
                this.H_h = other.H_h;
                this.H_b = other.H_b;
                this.H_t = other.H_t;
                this.H_tw = other.H_tw;
                this.H_r = other.H_r;
                
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// Fills the H-section from H_H, H_B, H_T, H_TW and H_R, plus the 型钢 Name and Type
            /// attributes. It parses with the current culture, and the last occurrence of a
            /// repeated element wins.
            /// </summary>
            public Formed_H(string xmlDat)
            {
                XmlReader xmldata = XmlReader.Create(new StringReader(xmlDat));
                while (xmldata.Read())
                {
                    switch (xmldata.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmldata.Name)
                            {
                                case "型钢":
                                    Name = xmldata["Name"];
                                    Type_Name = xmldata["Type"];
                                    break;
                                case "H_H":
                                    h_h = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "H_B":
                                    h_b = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "H_T":
                                    h_t = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "H_TW":
                                    h_tw = Convert.ToDouble(xmldata.ReadString());
                                    break;
                                case "H_R":
                                    h_r = Convert.ToDouble(xmldata.ReadString());
                                    break;
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns an independent duplicate, typed as the interface that every shape class here
            /// implements.
            /// </summary>
            public IFormedSecData selfCopy()
            {
                Formed_H tmp = new Formed_H(this);
                return tmp;
            }
        }
    }

}
