/*
 * Converts section property records to and from XML text. SecAdd maps the named children of a 附加特性
 * element onto its int and double fields and writes them back under the same names. SecData builds
 * a 截面信息 document from a 截面原始数据 part, sub-section lists, geometric results and additional
 * properties, kept for the whole section and for up to four limbs chosen by a position attribute.
 * Its string constructor cuts each part out with ReadOuterXml or ReadInnerXml and passes the
 * fragment to that part's string constructor, so its xmlData must keep writing parts in the order
 * the reader checks for them.
 */
using System;
using System.Collections ;
using System.Data.SqlClient ;
using System.Web ;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
	/// <summary>
	/// 截面信息
	/// </summary>
	public partial class section
	{
        public partial class SecAdd
        {
            /// <summary>
            /// Fills fields by walking every node of the text in document order and dispatching on
            /// element names. Nothing is keyed by nesting, so a matching name anywhere sets its
            /// field, and a name seen twice leaves the later value. Fields whose element is absent
            /// are not touched.
            /// </summary>
            public SecAdd(string xmlDat)
            {
                // Default reader settings keep whitespace and comment nodes, which does not matter
                // here because only Element nodes are acted on.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {

                        // A switch on a string matches ordinally and case-sensitively, so an
                        // element named TMAX instead of tMax is ignored like any unknown name.
                        switch (reader.Name)
                        {
                            // The wrapper that xmlData(ref XmlWriter) writes needs no action; the
                            // loop's next Read steps into its children, which the other cases
                            // handle.
                            case "附加特性":
                                {
                                }break;
                            case "dir":
                                {
						            // ReadString returns the element's text, and the loop's next
						            // Read continues past it. Text that is not an integer,
						            // including the empty text of an element like <dir />, makes
						            // Convert.ToInt32 throw FormatException.
						            this.dir=Convert.ToInt32(reader.ReadString());
                                }break;
                            case "sym":
                                {
						            this.sym=Convert.ToInt32(reader.ReadString());
                                }break;
                            case "cyl":
                                {
						            this.cyl=Convert.ToInt32(reader.ReadString());
                                }break;
                            case "cla_Axi_X":
                                {
						            this.cla_Axi_X = Convert.ToInt32(reader.ReadString());
                                }break;
                            case "cla_Axi_Y":
                                {
						            this.cla_Axi_Y = Convert.ToInt32(reader.ReadString());
                                }break;
                            case "Rxu":
                                {
						            this.Rxu = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Rxd":
                                {
						            this.Rxd = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Ryl":
                                {
						            this.Ryl = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Ryr":
                                {
						            this.Ryr = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tul":
                                {
						            this.Tul = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tum":
                                {
						            this.Tum = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tur":
                                {
						            this.Tur = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tdl":
                                {
						            this.Tdl = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tdm":
                                {
						            this.Tdm = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tdr":
                                {
						            this.Tdr = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tlu":
                                {
						            this.Tlu = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tlm":
                                {
						            this.Tlm = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tld":
                                {
						            this.Tld = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tru":
                                {
						            this.Tru = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Trm":
                                {
						            this.Trm = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Trd":
                                {
						            this.Trd = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Culx":
                                {
						            this.Culx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Culy":
                                {
						            this.Culy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cumx":
                                {
						            this.Cumx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cumy":
                                {
						            this.Cumy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Curx":
                                {
						            this.Curx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cury":
                                {
						            this.Cury = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdlx":
                                {
						            this.Cdlx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdly":
                                {
						            this.Cdly = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdmx":
                                {
						            this.Cdmx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdmy":
                                {
						            this.Cdmy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdrx":
                                {
						            this.Cdrx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cdry":
                                {
						            this.Cdry = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Clux":
                                {
						            this.Clux = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cluy":
                                {
						            this.Cluy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Clmx":
                                {
						            this.Clmx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Clmy":
                                {
						            this.Clmy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cldx":
                                {
						            this.Cldx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cldy":
                                {
						            this.Cldy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Crux":
                                {
						            this.Crux = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cruy":
                                {
						            this.Cruy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Crmx":
                                {
						            this.Crmx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Crmy":
                                {
						            this.Crmy = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Crdx":
                                {
						            this.Crdx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Crdy":
                                {
						            this.Crdy = Convert.ToDouble(reader.ReadString());
                                }break;
                            // These names keep their underscores; the element name has to match
                            // the spelling xmlData writes.
                            case "Cxht_u_x":
                                {
						            this.Cxht_u_x = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cxht_u_y":
                                {
						            this.Cxht_u_y = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cxht_d_x":
                                {
						            this.Cxht_d_x = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cxht_d_y":
                                {
						            this.Cxht_d_y = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cyht_l_x":
                                {
						            this.Cyht_l_x = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cyht_l_y":
                                {
						            this.Cyht_l_y = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cyht_r_x":
                                {
						            this.Cyht_r_x = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Cyht_r_y":
                                {
						            this.Cyht_r_y = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "i0":
                                {
						            this.i0 = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Y0u":
                                {
						            this.Y0u = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Y0d":
                                {
						            this.Y0d = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "X0l":
                                {
						            this.X0l = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "X0r":
                                {
						            this.X0r = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "xft":
                                {
						            this.xft = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Tx":
                                {
						            this.Tx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "yft":
                                {
						            this.yft = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "Ty":
                                {
						            this.Ty = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "tMax":
                                {
						            this.tMax = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "b_t":
                                {
						            this.b_t = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "b_t0":
                                {
						            this.b_t0 = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "h_tx":
                                {
						            this.h_tx = Convert.ToDouble(reader.ReadString());
                                }break;
                            case "h_ty":
                                {
						            // A parse failure in any case propagates out of the
						            // constructor, so the caller gets no partly filled object.
						            this.h_ty = Convert.ToDouble(reader.ReadString());
                                }break;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the content of xmlData(ref XmlWriter) as a standalone indented string by
            /// writing into a MemoryStream and decoding the bytes back to text. The 附加特性 element it
            /// contains can be passed to the string constructor.
            /// </summary>
            public string xmlData()
            {
                string xmlDat = null;
                // Indent puts each child element on its own line; the UTF-8 encoding fixes how the
                // bytes are decoded below.
                System.Xml.XmlWriterSettings xmlSttings = new System.Xml.XmlWriterSettings();
                xmlSttings.Indent = true;
                xmlSttings.Encoding = System.Text.Encoding.UTF8;

                MemoryStream msData = new MemoryStream();

                // The writer is never closed or disposed here; the Flush below is what moves its
                // buffered output into msData.
                XmlWriter writer = System.Xml.XmlWriter.Create(msData, xmlSttings);
                xmlData(ref writer);
                // XmlWriter buffers its output, so without this Flush the stream could still be
                // empty or partial when it is read.
                writer.Flush();

                // Writing left the position at the end of the stream; rewinding to 0 lets
                // ReadToEnd see everything written.
                msData.Position = 0;
                // StreamReader detects the UTF-8 byte order mark that Encoding.UTF8 makes the
                // writer emit and leaves it out of the returned string.
                StreamReader reader = new StreamReader(msData);
                xmlDat = reader.ReadToEnd();
                // The stream is closed only after ReadToEnd, by which point the text is already
                // held in xmlDat.
                msData.Close();

                return xmlDat;
            }

            /// <summary>
            /// Appends one 附加特性 element at the writer's current position, with one child per field
            /// in the same order and under the same names the string constructor switches on. The
            /// caller owns the writer and any enclosing elements; SecData wraps this element in
            /// 全截面附加特性 or 分肢附加特性.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                writer.WriteStartElement("附加特性");
                // Integer fields are written with ToString, and the constructor reads them back
                // through Convert.ToInt32.
                writer.WriteElementString("dir",this.dir.ToString());
                writer.WriteElementString("sym",this.sym.ToString());
                writer.WriteElementString("cyl",this.cyl.ToString());
                writer.WriteElementString("cla_Axi_X",this.cla_Axi_X.ToString());
                writer.WriteElementString("cla_Axi_Y",this.cla_Axi_Y.ToString());
                writer.WriteElementString("Rxu",this.Rxu.ToString());
                writer.WriteElementString("Rxd",this.Rxd.ToString());
                writer.WriteElementString("Ryl",this.Ryl.ToString());
                writer.WriteElementString("Ryr",this.Ryr.ToString());
                writer.WriteElementString("Tul",this.Tul.ToString());
                writer.WriteElementString("Tum",this.Tum.ToString());
                writer.WriteElementString("Tur",this.Tur.ToString());
                writer.WriteElementString("Tdl",this.Tdl.ToString());
                writer.WriteElementString("Tdm",this.Tdm.ToString());
                writer.WriteElementString("Tdr",this.Tdr.ToString());
                writer.WriteElementString("Tlu",this.Tlu.ToString());
                writer.WriteElementString("Tlm",this.Tlm.ToString());
                writer.WriteElementString("Tld",this.Tld.ToString());
                writer.WriteElementString("Tru",this.Tru.ToString());
                writer.WriteElementString("Trm",this.Trm.ToString());
                writer.WriteElementString("Trd",this.Trd.ToString());
                writer.WriteElementString("Culx",this.Culx.ToString());
                writer.WriteElementString("Culy",this.Culy.ToString());
                writer.WriteElementString("Cumx",this.Cumx.ToString());
                writer.WriteElementString("Cumy",this.Cumy.ToString());
                writer.WriteElementString("Curx",this.Curx.ToString());
                writer.WriteElementString("Cury",this.Cury.ToString());
                writer.WriteElementString("Cdlx",this.Cdlx.ToString());
                writer.WriteElementString("Cdly",this.Cdly.ToString());
                writer.WriteElementString("Cdmx",this.Cdmx.ToString());
                writer.WriteElementString("Cdmy",this.Cdmy.ToString());
                writer.WriteElementString("Cdrx",this.Cdrx.ToString());
                writer.WriteElementString("Cdry",this.Cdry.ToString());
                writer.WriteElementString("Clux",this.Clux.ToString());
                writer.WriteElementString("Cluy",this.Cluy.ToString());
                writer.WriteElementString("Clmx",this.Clmx.ToString());
                writer.WriteElementString("Clmy",this.Clmy.ToString());
                writer.WriteElementString("Cldx",this.Cldx.ToString());
                writer.WriteElementString("Cldy",this.Cldy.ToString());
                writer.WriteElementString("Crux",this.Crux.ToString());
                writer.WriteElementString("Cruy",this.Cruy.ToString());
                writer.WriteElementString("Crmx",this.Crmx.ToString());
                writer.WriteElementString("Crmy",this.Crmy.ToString());
                writer.WriteElementString("Crdx",this.Crdx.ToString());
                writer.WriteElementString("Crdy",this.Crdy.ToString());
                writer.WriteElementString("Cxht_u_x",this.Cxht_u_x.ToString());
                writer.WriteElementString("Cxht_u_y",this.Cxht_u_y.ToString());
                writer.WriteElementString("Cxht_d_x",this.Cxht_d_x.ToString());
                writer.WriteElementString("Cxht_d_y",this.Cxht_d_y.ToString());
                writer.WriteElementString("Cyht_l_x",this.Cyht_l_x.ToString());
                writer.WriteElementString("Cyht_l_y",this.Cyht_l_y.ToString());
                writer.WriteElementString("Cyht_r_x",this.Cyht_r_x.ToString());
                writer.WriteElementString("Cyht_r_y",this.Cyht_r_y.ToString());
                writer.WriteElementString("i0",this.i0.ToString());
                writer.WriteElementString("Y0u",this.Y0u.ToString());
                writer.WriteElementString("Y0d",this.Y0d.ToString());
                writer.WriteElementString("X0l",this.X0l.ToString());
                writer.WriteElementString("X0r",this.X0r.ToString());
                writer.WriteElementString("xft",this.xft.ToString());
                writer.WriteElementString("Tx",this.Tx.ToString());
                writer.WriteElementString("yft",this.yft.ToString());
                writer.WriteElementString("Ty",this.Ty.ToString());
                writer.WriteElementString("tMax",this.tMax.ToString());
                writer.WriteElementString("b_t",this.b_t.ToString());
                writer.WriteElementString("b_t0",this.b_t0.ToString());
                writer.WriteElementString("h_tx",this.h_tx.ToString());
                writer.WriteElementString("h_ty",this.h_ty.ToString());
                // Closes only 附加特性; the writer stays open for whatever the caller writes next.
                writer.WriteEndElement();
            }
        }
        [Serializable]
        public partial class SecData
        {
            /// <summary>
            /// Leaves every part null. xmlData(ref XmlWriter) dereferences OriData directly, so
            /// OriData has to be assigned before an object made here is serialized.
            /// </summary>
            public SecData() { }
            /// <summary>
            /// Builds a new object from new instances made from other's parts: each non-null part
            /// is passed to its own type's constructor that takes an instance, and each list gets a
            /// new ArrayList filled with SubSecData built from other's entries. Parts that are null
            /// in other stay null here, and a null other throws NullReferenceException on the first
            /// access.
            /// </summary>
            public SecData(SecData other)
            {
                if (other.OriData != null)
                {
                    this.OriData = new section.SecOriData(other.OriData);
                }
                if (other.sec_Sub != null)
                {
                    // A non-null but empty source list yields an empty new list, not null;
                    // xmlData's Count > 0 checks still leave it out of the output.
                    this.sec_Sub = new System.Collections.ArrayList();
                    for (int i = 0; i < other.sec_Sub.Count; ++i)
                    {
                        // Each entry is cast to SubSecData, so an entry of any other type throws
                        // InvalidCastException.
                        section.SubSecData sub = new section.SubSecData((section.SubSecData)other.sec_Sub[i]);
                        this.sec_Sub.Add(sub);
                    }
                }
                if (other.subUL != null)
                {
                    this.subUL = new System.Collections.ArrayList();
                    for (int i = 0; i < other.subUL.Count; ++i)
                    {
                        section.SubSecData sub = new section.SubSecData((section.SubSecData)other.subUL[i]);
                        this.subUL.Add(sub);
                    }
                }
                if (other.subUR != null)
                {
                    this.subUR = new System.Collections.ArrayList();
                    for (int i = 0; i < other.subUR.Count; ++i)
                    {
                        section.SubSecData sub = new section.SubSecData((section.SubSecData)other.subUR[i]);
                        this.subUR.Add(sub);
                    }
                }
                if (other.subDL != null)
                {
                    this.subDL = new System.Collections.ArrayList();
                    for (int i = 0; i < other.subDL.Count; ++i)
                    {
                        section.SubSecData sub = new section.SubSecData((section.SubSecData)other.subDL[i]);
                        this.subDL.Add(sub);
                    }
                }
                if (other.subDR != null)
                {
                    this.subDR = new System.Collections.ArrayList();
                    for (int i = 0; i < other.subDR.Count; ++i)
                    {
                        section.SubSecData sub = new section.SubSecData((section.SubSecData)other.subDR[i]);
                        this.subDR.Add(sub);
                    }
                }
                if (other.sec_Ret != null)
                {
                    // Results and additional properties follow the same rule: a new instance for
                    // each non-null part, null otherwise.
                    this.sec_Ret = new section.SecResult(other.sec_Ret);
                }
                if (other.sec_Add != null)
                {
                    this.sec_Add = new section.SecAdd(other.sec_Add);
                }
                if (other.result_UL != null)
                {
                    this.result_UL = new section.SecResult(other.result_UL);
                }
                if (other.result_UR != null)
                {
                    this.result_UR = new section.SecResult(other.result_UR);
                }
                if (other.result_DL != null)
                {
                    this.result_DL = new section.SecResult(other.result_DL);
                }
                if (other.result_DR != null)
                {
                    this.result_DR = new section.SecResult(other.result_DR);
                }
                if (other.add_UL != null)
                {
                    this.add_UL = new section.SecAdd(other.add_UL);
                }
                if (other.add_UR != null)
                {
                    this.add_UR = new section.SecAdd(other.add_UR);
                }
                if (other.add_DL != null)
                {
                    this.add_DL = new section.SecAdd(other.add_DL);
                }
                if (other.add_DR != null)
                {
                    this.add_DR = new section.SecAdd(other.add_DR);
                }
            }

            /// <summary>
            /// Parses a 截面信息 document. The outer loop looks for four container names; each
            /// container found is cut out whole and read by its own reader, so the outer reader
            /// skips past its contents. Parts whose container is missing stay null, and a limb part
            /// stays null unless its position label appears.
            /// </summary>
            public SecData(string xmlDat)
            {
                System.Xml.XmlReaderSettings xmlSttings = new System.Xml.XmlReaderSettings();

                xmlSttings.IgnoreComments = false;
                // Whitespace must be ignored: ReadOuterXml and ReadInnerXml leave the reader on
                // the node after the element, and the code below expects that node to be the next
                // sibling element or the parent's end tag, not an indentation text node. Every
                // nested reader reuses these settings.
                xmlSttings.IgnoreWhitespace = true;

                XmlReader reader = XmlReader.Create(new StringReader(xmlDat), xmlSttings);

                // The four checks are separate ifs and each ReadOuterXml leaves the reader on the
                // next sibling, so one pass can handle several containers in a row: when 截面原始数据,
                // 截面组成, 截面几何特性 and 截面附加特性 appear in that order, all four are consumed before the
                // next Read. A container that follows one matched by a later check is stepped into
                // by that Read instead of being matched.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {

                        if (reader.Name == "截面原始数据")
                        {
                            // SecOriData receives the element itself, wrapper included, as a
                            // standalone fragment.
                            string subDat = reader.ReadOuterXml();
                            this.OriData = new SecOriData(subDat);
                        }
                        if (reader.Name == "截面组成")
                        {
                            // The list is created as soon as the container is seen, so a 截面组成
                            // without sub-sections still yields an empty, non-null sec_Sub.
                            this.sec_Sub = new System.Collections.ArrayList();
                            string subDat = reader.ReadOuterXml();
                            // A reader over just this fragment bounds the nested loops: its end is
                            // the end of 截面组成, regardless of what follows in the document.
                            XmlReader creader = XmlReader.Create(new StringReader(subDat), xmlSttings);
                            while (creader.Read())
                            {
                                if (creader.NodeType == XmlNodeType.Element)
                                {
                                    if (creader.Name == "子截面组")
                                    {
                                        {
                                            string ccDat = creader.ReadOuterXml();
                                            XmlReader ccreader = XmlReader.Create(new StringReader(ccDat), xmlSttings);
                                            // MoveToContent lands on the 子截面组 root, and Read steps
                                            // to its first child, so the loop below starts on the
                                            // first 子截面.
                                            ccreader.MoveToContent();
                                            ccreader.Read();
                                            // This loop has no Read of its own: consecutive 子截面
                                            // children are consumed one after another by
                                            // ReadOuterXml, and the loop leaves only through the
                                            // break once a read lands on 子截面组's end tag. xmlData
                                            // writes this group only when sec_Sub has at least one
                                            // entry.
                                            while (true)
                                            {
                                                if (ccreader.NodeType == XmlNodeType.Element)
                                                {
                                                    if (ccreader.Name == "子截面")
                                                    {
                                                        string ccsubDat = ccreader.ReadOuterXml();
                                                        section.SubSecData sub = new section.SubSecData(ccsubDat);
                                                        this.sec_Sub.Add(sub);
                                                    }
                                                    // The test runs after ReadOuterXml, so NodeType
                                                    // reflects where that read left the reader; after
                                                    // the last 子截面 it sees the group's end tag.
                                                    if (ccreader.NodeType == XmlNodeType.EndElement)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Checked in the same pass as 子截面组: that group's ReadOuterXml
                                    // left creader on its next sibling, which xmlData writes as
                                    // the first limb group when there is any.
                                    if (creader.Name == "分肢子截面组")
                                    {
                                        // Progress comes from the ReadOuterXml inside the loop,
                                        // which moves creader to the next limb group or to 截面组成's
                                        // end tag, where the loop stops. xmlData writes the limb
                                        // groups one after another, after 子截面组.
                                        do
                                        {
                                            if (creader.Name == "分肢子截面组")
                                            {
                                                // The attribute is read while creader still sits on
                                                // the group's start tag; after the ReadOuterXml
                                                // below it points elsewhere.
                                                string position = creader["position"];
                                                // 上肢 and 左上肢 both go to subUL, 下肢 and 左下肢 to subDL.
                                                // Each group allocates a new list, so a second group
                                                // with the same target replaces the earlier entries
                                                // instead of adding to them. A missing or
                                                // unrecognised position allocates nothing.
                                                switch (position)
                                                {
                                                    case "上肢":
                                                        {
                                                            this.subUL = new System.Collections.ArrayList();
                                                        } break;
                                                    case "左上肢":
                                                        {
                                                            this.subUL = new System.Collections.ArrayList();
                                                        } break;
                                                    case "下肢":
                                                        {
                                                            this.subDL = new System.Collections.ArrayList();
                                                        } break;
                                                    case "左下肢":
                                                        {
                                                            this.subDL = new System.Collections.ArrayList();
                                                        } break;
                                                    case "右上肢":
                                                        {
                                                            this.subUR = new System.Collections.ArrayList();
                                                        } break;
                                                    case "右下肢":
                                                        {
                                                            this.subDR = new System.Collections.ArrayList();
                                                        } break;
                                                }

                                                string limbDat = creader.ReadOuterXml();
                                                // The group is reparsed from its own fragment so the
                                                // loop below ends at the group's end, not at 截面组成's
                                                // end.
                                                XmlReader ccreader = XmlReader.Create(new StringReader(limbDat), xmlSttings);

                                                while (ccreader.Read())
                                                {
                                                    if (ccreader.NodeType == XmlNodeType.Element)
                                                    {
                                                        {
                                                            // A 子截面 met here is read out whole and turned into a
                                                            // SubSecData.
                                                            if (ccreader.Name == "子截面")
                                                            {
                                                                {
                                                                    string ccDat = ccreader.ReadOuterXml();
                                                                    section.SubSecData sub = new section.SubSecData(ccDat);

                                                                    // The sub-section is routed with the same mapping
                                                                    // used to allocate the list above; with an
                                                                    // unrecognised position it is parsed and then
                                                                    // dropped.
                                                                    switch (position)
                                                                    {
                                                                        case "上肢":
                                                                            {
                                                                                this.subUL.Add(sub);
                                                                            } break;
                                                                        case "左上肢":
                                                                            {
                                                                                this.subUL.Add(sub);
                                                                            } break;
                                                                        case "下肢":
                                                                            {
                                                                                this.subDL.Add(sub);
                                                                            } break;
                                                                        case "左下肢":
                                                                            {
                                                                                this.subDL.Add(sub);
                                                                            } break;
                                                                        case "右上肢":
                                                                            {
                                                                                this.subUR.Add(sub);
                                                                            } break;
                                                                        case "右下肢":
                                                                            {
                                                                                this.subDR.Add(sub);
                                                                            } break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } while (creader.NodeType != XmlNodeType.EndElement);
                                    }
                                }
                            }
                        }
                        // Geometric results are read from this container's children through a
                        // fragment reader, the same way 截面组成 is handled.
                        if (reader.Name == "截面几何特性")
                        {
                            string subDat = reader.ReadOuterXml();

                            XmlReader creader = XmlReader.Create(new StringReader(subDat), xmlSttings);
                            // MoveToContent followed by Read puts creader on the first child of
                            // 截面几何特性.
                            creader.MoveToContent();
                            creader.Read();
                            // This loop has no Read: each ReadInnerXml consumes one child and
                            // leaves creader on the next child or on the container's end tag,
                            // which ends the loop. Because each pass re-tests both names, the
                            // whole-section and limb entries may come in any order.
                            do
                            {
                                if (creader.NodeType == XmlNodeType.Element)
                                {
                                    if (creader.Name == "全截面几何特性")
                                    {
                                        // ReadInnerXml drops the 全截面几何特性 wrapper, so SecResult
                                        // gets the markup its xmlData wrote inside it.
                                        string ccDat = creader.ReadInnerXml();
                                        this.sec_Ret = new SecResult(ccDat);
                                    }
                                    if (creader.Name == "分肢几何特性")
                                    {
                                        // The position is read before ReadInnerXml moves the
                                        // reader off the start tag.
                                        string position = creader["position"];
                                        string ccDat = creader.ReadInnerXml();
                                        // Same mapping as the sub-section lists: 上肢 or 左上肢 goes to
                                        // result_UL, 下肢 or 左下肢 to result_DL. An unrecognised
                                        // position changes no limb result, and a repeated position
                                        // overwrites the earlier result.
                                        switch (position)
                                        {
                                            case "上肢":
                                                {
                                                    this.result_UL = new SecResult(ccDat);
                                                } break;
                                            case "左上肢":
                                                {
                                                    this.result_UL = new SecResult(ccDat);
                                                } break;
                                            case "下肢":
                                                {
                                                    this.result_DL = new SecResult(ccDat);
                                                } break;
                                            case "左下肢":
                                                {
                                                    this.result_DL = new SecResult(ccDat);
                                                } break;
                                            case "右上肢":
                                                {
                                                    this.result_UR = new SecResult(ccDat);
                                                } break;
                                            case "右下肢":
                                                {
                                                    this.result_DR = new SecResult(ccDat);
                                                } break;
                                        }
                                    }
                                }

                            } while (creader.NodeType != XmlNodeType.EndElement);
                        }
                        // Additional properties follow the same scheme as the geometric results,
                        // with SecAdd in place of SecResult.
                        if (reader.Name == "截面附加特性")
                        {
                            string subDat = reader.ReadOuterXml();

                            XmlReader creader = XmlReader.Create(new StringReader(subDat), xmlSttings);
                            creader.MoveToContent();
                            creader.Read();
                            do
                            {
                                if (creader.NodeType == XmlNodeType.Element)
                                {
                                    if (creader.Name == "全截面附加特性")
                                    {
                                        // For a document written by xmlData, the inner XML is the
                                        // single 附加特性 element from SecAdd.xmlData, which the
                                        // SecAdd constructor enters through its empty 附加特性 case.
                                        string ccDat = creader.ReadInnerXml();
                                        this.sec_Add = new SecAdd(ccDat);
                                    }
                                    if (creader.Name == "分肢附加特性")
                                    {
                                        string position = creader["position"];
                                        string ccDat = creader.ReadInnerXml();
                                        // The mapping matches the geometric results; add_UR and
                                        // add_DR are set only by their 右 positions.
                                        switch (position)
                                        {
                                            case "上肢":
                                                {
                                                    this.add_UL = new SecAdd(ccDat);
                                                } break;
                                            case "左上肢":
                                                {
                                                    this.add_UL = new SecAdd(ccDat);
                                                } break;
                                            case "下肢":
                                                {
                                                    this.add_DL = new SecAdd(ccDat);
                                                } break;
                                            case "左下肢":
                                                {
                                                    this.add_DL = new SecAdd(ccDat);
                                                } break;
                                            case "右上肢":
                                                {
                                                    this.add_UR = new SecAdd(ccDat);
                                                } break;
                                            case "右下肢":
                                                {
                                                    this.add_DR = new SecAdd(ccDat);
                                                } break;
                                        }
                                    }
                                }

                            } while (creader.NodeType != XmlNodeType.EndElement);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns this object as an indented UTF-8 XML string rooted at 截面信息, using the same
            /// MemoryStream round trip as SecAdd.xmlData(); the string can be passed to the string
            /// constructor.
            /// </summary>
            public string xmlData()
            {
                string xmlDat = null;
                System.Xml.XmlWriterSettings xmlSttings = new System.Xml.XmlWriterSettings();
                xmlSttings.Indent = true;
                xmlSttings.Encoding = System.Text.Encoding.UTF8;

                MemoryStream msData = new MemoryStream();

                XmlWriter writer = System.Xml.XmlWriter.Create(msData, xmlSttings);
                xmlData(ref writer);
                // Flush moves the writer's buffered output into msData before it is read back.
                writer.Flush();

                // Rewound so ReadToEnd starts at the first byte; StreamReader consumes the UTF-8
                // byte order mark.
                msData.Position = 0;
                StreamReader reader = new StreamReader(msData);
                xmlDat = reader.ReadToEnd();
                msData.Close();

                return xmlDat;
            }

            /// <summary>
            /// Writes 截面信息 and its parts in the order the string constructor checks for them: the
            /// 截面原始数据 part, composition, geometric results, additional properties. The composition,
            /// results and additional-properties blocks are skipped whole when their whole-section
            /// part is empty or null, and limb parts are written only inside those blocks.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                writer.WriteStartElement("截面信息");
                {
                    // There is no null check here, so OriData must be set; calling this on a
                    // default-constructed SecData throws NullReferenceException.
                    this.OriData.xmlData(ref writer);
                    // The limb sub-section groups are nested in this block, so subUL, subUR, subDL
                    // and subDR are saved only when sec_Sub has at least one entry.
                    if (this.sec_Sub != null && this.sec_Sub.Count > 0)
                    {
                        writer.WriteStartElement("截面组成");

                        // The whole-section group comes first in 截面组成, matching the order in which
                        // the reader checks 子截面组 and then the limb groups.
                        writer.WriteStartElement("子截面组");
                        for (int i = 0; i < this.sec_Sub.Count; ++i)
                        {
                            // Entries are cast to SubSecData, so the lists may hold only that
                            // type.
                            section.SubSecData subDat = (section.SubSecData)this.sec_Sub[i];
                            subDat.xmlData(ref writer);
                        }
                        writer.WriteEndElement();

                        // The upper-left list is labelled 左上肢 when subUR has entries and 上肢
                        // otherwise, and the reader maps both labels back to subUL. For example, a
                        // section with only subUL and subDL filled writes 上肢 and 下肢, while one
                        // with all four lists filled writes 左上肢, 左下肢, 右上肢 and 右下肢.
                        if (this.subUL != null && this.subUL.Count > 0)
                        {
                            writer.WriteStartElement("分肢子截面组");
                            if (this.subUR != null && this.subUR.Count > 0)
                            {
                                writer.WriteAttributeString("position", "左上肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "上肢");
                            }

                            for (int i = 0; i < this.subUL.Count; ++i)
                            {
                                section.SubSecData subDat = (section.SubSecData)this.subUL[i];
                                subDat.xmlData(ref writer);
                            }
                            writer.WriteEndElement();
                        }
                        // The lower list gets the same choice keyed on subDR: 左下肢 when subDR has
                        // entries, 下肢 otherwise.
                        if (this.subDL != null && this.subDL.Count > 0)
                        {
                            writer.WriteStartElement("分肢子截面组");
                            if (this.subDR != null && this.subDR.Count > 0)
                            {
                                writer.WriteAttributeString("position", "左下肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "下肢");
                            }

                            for (int i = 0; i < this.subDL.Count; ++i)
                            {
                                section.SubSecData subDat = (section.SubSecData)this.subDL[i];
                                subDat.xmlData(ref writer);
                            }
                            writer.WriteEndElement();
                        }
                        // The right-hand groups are always labelled 右上肢 and 右下肢 and come after
                        // both left-hand groups.
                        if (this.subUR != null && this.subUR.Count > 0)
                        {
                            writer.WriteStartElement("分肢子截面组");
                            writer.WriteAttributeString("position", "右上肢");
                            for (int i = 0; i < this.subUR.Count; ++i)
                            {
                                section.SubSecData subDat = (section.SubSecData)this.subUR[i];
                                subDat.xmlData(ref writer);
                            }
                            writer.WriteEndElement();
                        }
                        if (this.subDR != null && this.subDR.Count > 0)
                        {
                            writer.WriteStartElement("分肢子截面组");
                            writer.WriteAttributeString("position", "右下肢");
                            for (int i = 0; i < this.subDR.Count; ++i)
                            {
                                section.SubSecData subDat = (section.SubSecData)this.subDR[i];
                                subDat.xmlData(ref writer);
                            }
                            writer.WriteEndElement();
                        }
                        // Closes 截面组成.
                        writer.WriteEndElement();
                    }
                    // The limb results are nested here, so they are saved only when sec_Ret is
                    // set; a SecData with result_UL but no sec_Ret writes no geometric results at
                    // all.
                    if (this.sec_Ret != null)
                    {
                        writer.WriteStartElement("截面几何特性");

                        // The wrapper written here is stripped again by ReadInnerXml on reading,
                        // so SecResult.xmlData only needs to write its own content.
                        writer.WriteStartElement("全截面几何特性");
                        this.sec_Ret.xmlData(ref writer);
                        writer.WriteEndElement();

                        // Labelled 左上肢 when result_UR exists and 上肢 otherwise, mirroring the
                        // sub-section groups, but the test is on null rather than on a count.
                        if (this.result_UL != null)
                        {
                            writer.WriteStartElement("分肢几何特性");
                            if (this.result_UR != null)
                            {
                                writer.WriteAttributeString("position", "左上肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "上肢");
                            }
                            this.result_UL.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.result_DL != null)
                        {
                            writer.WriteStartElement("分肢几何特性");
                            if (this.result_DR != null)
                            {
                                writer.WriteAttributeString("position", "左下肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "下肢");
                            }
                            this.result_DL.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.result_UR != null)
                        {
                            writer.WriteStartElement("分肢几何特性");
                            writer.WriteAttributeString("position", "右上肢");
                            this.result_UR.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.result_DR != null)
                        {
                            writer.WriteStartElement("分肢几何特性");
                            writer.WriteAttributeString("position", "右下肢");
                            this.result_DR.xmlData(ref writer);
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }
                    // Additional properties use the same layout as the geometric results and, limb
                    // entries included, are saved only when sec_Add is set.
                    if (this.sec_Add != null)
                    {
                        writer.WriteStartElement("截面附加特性");

                        writer.WriteStartElement("全截面附加特性");
                        this.sec_Add.xmlData(ref writer);
                        writer.WriteEndElement();

                        // The labels follow the same rule, keyed on whether add_UR and add_DR are
                        // null.
                        if (this.add_UL != null)
                        {
                            writer.WriteStartElement("分肢附加特性");
                            if (this.add_UR != null)
                            {
                                writer.WriteAttributeString("position", "左上肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "上肢");
                            }
                            this.add_UL.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.add_DL != null)
                        {
                            writer.WriteStartElement("分肢附加特性");
                            if (this.add_DR != null)
                            {
                                writer.WriteAttributeString("position", "左下肢");
                            }
                            else
                            {
                                writer.WriteAttributeString("position", "下肢");
                            }
                            this.add_DL.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.add_UR != null)
                        {
                            writer.WriteStartElement("分肢附加特性");
                            writer.WriteAttributeString("position", "右上肢");
                            this.add_UR.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        if (this.add_DR != null)
                        {
                            writer.WriteStartElement("分肢附加特性");
                            writer.WriteAttributeString("position", "右下肢");
                            this.add_DR.xmlData(ref writer);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }
                // Closes 截面信息; the caller's writer stays open.
                writer.WriteEndElement();
            }

		    /// <summary>
		    /// Always written by xmlData; parsed from the 截面原始数据 element.
		    /// </summary>
		    public SecOriData OriData; // 截面原始数据
		    /// <summary>
		    /// Holds SubSecData entries; created whenever 截面组成 is read and written under 子截面组.
		    /// </summary>
		    public System.Collections.ArrayList sec_Sub ; // 截面分块子截面列表
            /// <summary>
            /// Filled from groups labelled 上肢 or 左上肢; xmlData labels it 左上肢 only when subUR has
            /// entries.
            /// </summary>
            public System.Collections.ArrayList subUL; // 通长子截面结构体，包含一个或多个子截面,上限或左上
            /// <summary>
            /// Filled only from 右上肢 groups; whether it has entries decides if subUL is labelled 左上肢
            /// or 上肢.
            /// </summary>
            public System.Collections.ArrayList subUR; // 通长子截面结构体，包含一个或多个子截面,右上限
            /// <summary>
            /// Filled from groups labelled 下肢 or 左下肢; xmlData labels it 左下肢 only when subDR has
            /// entries.
            /// </summary>
            public System.Collections.ArrayList subDL; // 通长子截面结构体，包含一个或多个子截面,下限或左下
            /// <summary>
            /// Filled only from 右下肢 groups; whether it has entries decides the label of subDL.
            /// </summary>
            public System.Collections.ArrayList subDR; // 通长子截面结构体，包含一个或多个子截面,右下限
		    /// <summary>
		    /// When null, xmlData writes no geometric results at all, including the limb results
		    /// below.
		    /// </summary>
		    public SecResult sec_Ret ; // 截面几何特性结果
		    /// <summary>
		    /// When null, xmlData writes no additional properties at all, including add_UL through
		    /// add_DR.
		    /// </summary>
		    public SecAdd sec_Add ; // 截面附加特性
            /// <summary>
            /// Read from a 分肢几何特性 element labelled 上肢 or 左上肢.
            /// </summary>
            public SecResult result_UL;			// 截面上肢几何特性结果
            /// <summary>
            /// Read only from a 分肢几何特性 element labelled 右上肢; if it is non-null, result_UL is
            /// written as 左上肢.
            /// </summary>
            public SecResult result_UR;			// 截面右上肢几何特性结果
            /// <summary>
            /// Read from a 分肢几何特性 element labelled 下肢 or 左下肢.
            /// </summary>
            public SecResult result_DL;			// 截面下肢几何特性结果
            /// <summary>
            /// Read only from a 分肢几何特性 element labelled 右下肢; if it is non-null, result_DL is
            /// written as 左下肢.
            /// </summary>
            public SecResult result_DR;			// 截面右下肢几何特性结果
		    /// <summary>
		    /// Read from a 分肢附加特性 element labelled 上肢 or 左上肢.
		    /// </summary>
		    public SecAdd add_UL ; // 截面上肢附加特性
		    /// <summary>
		    /// Read only from a 分肢附加特性 element labelled 右上肢; if it is non-null, add_UL is written
		    /// as 左上肢.
		    /// </summary>
		    public SecAdd add_UR ; // 截面右上肢附加特性
		    /// <summary>
		    /// Read from a 分肢附加特性 element labelled 下肢 or 左下肢.
		    /// </summary>
		    public SecAdd add_DL ; // 截面下肢附加特性
		    /// <summary>
		    /// Read only from a 分肢附加特性 element labelled 右下肢; if it is non-null, add_DL is written
		    /// as 左下肢.
		    /// </summary>
		    public SecAdd add_DR ; // 截面右下肢附加特性
        }
	}
}
