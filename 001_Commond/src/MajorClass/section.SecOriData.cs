/*
 * Reads and writes steel cross-section definitions as XML and copies them, and holds the computed
 * results for a section. SubSecData places one rolled-steel piece at an offset and angle, and
 * writes it as a "子截面" element that wraps the piece's own "型钢" XML. SecOriData keeps a section's
 * name, type, combining mode, a parameter table, a list of steel pieces and a list of extra
 * calculation points. Its XML constructor reads exactly the structure its xmlData writes. The
 * Sec_Type and Type_Name getters rewrite each other's backing fields, so the order in which they
 * are read matters. SecResult is a plain container of section properties that can be copied field
 * by field.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Commond.MajorClass
{
    public partial class section
    {
        /// <summary>
        /// 子截面数据
        /// </summary>
        public partial class SubSecData
        {
            /// <summary>
            /// 子截面（克隆）1
            /// </summary>
            /// <param name="other">源子截面</param>
            public SubSecData(SubSecData other)
            {
                // Copies the placement values through the source's properties. formedSec receives
                // whatever the source piece's selfCopy returns instead of the source reference
                // itself. Because of this, other.formedSec must be non-null.
                p0 = other.P0;
                ang0 = other.Ang0;
                formedSec = other.formedSec.selfCopy();
            }
            /// <summary>
            /// Builds a sub-section from a "子截面" fragment such as the one produced by xmlData().
            /// The outer reader finds the element and a second reader scans a captured copy of it
            /// for the "型钢" child.
            /// </summary>
            public SubSecData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));

                while (reader.Read())
                {
                    // Only "子截面" start elements are handled. Any other node is passed over by the
                    // enclosing Read loop.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "子截面")
                    {
                        p0.X = Convert.ToDouble(reader["x0"]);
                        p0.Y = Convert.ToDouble(reader["y0"]);
                        ang0 = Convert.ToDouble(reader["ang0"]);
                        // ReadOuterXml returns the whole element with its children as one string
                        // and moves the outer reader past it. The nested reader then scans that
                        // text independently.
                        string strDat2 = reader.ReadOuterXml();
                        XmlReader reader2 = XmlReader.Create(new System.IO.StringReader(strDat2));
                        while (reader2.Read())
                        {
                            if (reader2.Name == "型钢")
                            {
                                // The piece type comes from the "Type" attribute of "型钢". Each
                                // Formed_ constructor is handed strDat2, the entire "子截面"
                                // fragment, not only the "型钢" element.
                                string type = reader2["Type"];
                                // The type strings here are the thirteen single-piece names that
                                // Sec_Type maps to 1 through 13. A name not listed leaves
                                // formedSec as it was.
                                switch (type)
                                {
                                    case "钢板":
                                        formedSec = new Formed_P(strDat2);
                                        break;
                                    case "等边角钢":
                                        formedSec = new Formed_DL(strDat2);
                                        break;
                                    case "不等边角钢":
                                        formedSec = new Formed_BL(strDat2);
                                        break;
                                    case "工字钢":
                                        formedSec = new Formed_I(strDat2);
                                        break;
                                    case "槽钢":
                                        formedSec = new Formed_C(strDat2);
                                        break;
                                    case "圆管":
                                        formedSec = new Formed_O(strDat2);
                                        break;
                                    case "热轧H型钢":
                                        formedSec = new Formed_H(strDat2);
                                        break;
                                    case "T型钢":
                                        formedSec = new Formed_T(strDat2);
                                        break;
                                    case "方管":
                                        formedSec = new Formed_F(strDat2);
                                        break;
                                    case "矩形管":
                                        formedSec = new Formed_J(strDat2);
                                        break;
                                    case "C型钢":
                                        formedSec = new Formed_CB(strDat2);
                                        break;
                                    case "Z型钢":
                                        formedSec = new Formed_ZB(strDat2);
                                        break;
                                    case "焊接H型钢":
                                        formedSec = new Formed_HH(strDat2);
                                        break;
                                }
                            }
                        }
                        reader.Skip();
                    }
                }
            }
            /// <summary>
            /// Serializes the sub-section to an indented UTF-8 string. It writes into a
            /// MemoryStream through the ref overload and then reads the bytes back as text.
            /// </summary>
            public string xmlData()
            {
                string svXMLStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true; settings.Encoding = Encoding.UTF8;
                MemoryStream mStream = new MemoryStream();
                XmlWriter xmlWriter = XmlWriter.Create(mStream, settings);
                xmlData(ref xmlWriter);
                // The XmlWriter buffers its output. Without Flush the stream may still be empty or
                // partial when it is read back.
                xmlWriter.Flush();
                // Writing leaves the stream position at the end. Rewinding to 0 lets the
                // StreamReader see everything that was written.
                mStream.Position = 0;
                // StreamReader detects the UTF-8 byte order mark that the UTF8 encoding emits, so
                // the returned string starts at the XML text itself.
                StreamReader sReader = new StreamReader(mStream);
                svXMLStr = sReader.ReadToEnd();
                mStream.Close();

                return svXMLStr;
            }
            /// <summary>
            /// Appends one "子截面" element to the caller's writer. This is the shape that
            /// SubSecData(string) parses: the three placement attributes, then the piece's own XML
            /// nested inside.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                //定义型钢自定义属性
                writer.WriteStartElement("子截面");
                writer.WriteAttributeString("x0", p0.X.ToString());
                writer.WriteAttributeString("y0", p0.Y.ToString());
                writer.WriteAttributeString("ang0", ang0.ToString());
                // The piece writes itself inside the still-open "子截面" element, so its "型钢" node
                // becomes a child. formedSec must be non-null at this point.
                formedSec.xmlData(ref writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// 截面原始数据
        /// </summary>
        [Serializable]
        public class SecOriData
        {
            /// <summary>
            /// Free text stored and written as the "combingMode" attribute. It is copied as-is and
            /// never interpreted here.
            /// </summary>
            private string combingMode;          //拼接方式
            private string sec_Name;             //截面名称
            /// <summary>
            /// The numeric type code. It is kept in step with type_Name only through the Sec_Type
            /// and Type_Name getters, each of which overwrites the other's field.
            /// </summary>
            private int sec_Type;
            private string type_Name;            //截面组合类型名称
            /// <summary>
            /// The three counts below are caches. Their getters recompute them from the matching
            /// collection, and the loops in the copy constructor and xmlData use them as bounds.
            /// </summary>
            private int pare_Num;                //截面定制参数数量
            private int formed_Num;              //型钢组内型钢数量
            private int anoCal_Num;              //附加计算点数量
            public Hashtable sec_Para;           //截面定制参数键值表
            public ArrayList formed_Sub;         //子截面数据列表
            public ArrayList anoCal_P;           //辅助点列表
            public string CombingMode
            {
                get { return combingMode; }
                set { combingMode = value; }
            }
            public string Sec_Name
            {
                get { return sec_Name; }
                set { sec_Name = value; }
            }
            /// <summary>
            /// The getter maps type_Name to its code, stores it in sec_Type and returns it. For
            /// example, type_Name "槽钢" sets and returns 5. A null or unlisted name matches no case
            /// and returns whatever sec_Type already held.
            /// </summary>
            public int Sec_Type
            {
                get
                {
                    switch (type_Name)
                    {
                        case "钢板":
                            sec_Type = 1;
                            break;
                        case "等边角钢":
                            sec_Type = 2;
                            break;
                        case "不等边角钢":
                            sec_Type = 3;
                            break;
                        case "工字钢":
                            sec_Type = 4;
                            break;
                        case "槽钢":
                            sec_Type = 5;
                            break;
                        case "圆管":
                            sec_Type = 6;
                            break;
                        case "热轧H型钢":
                            sec_Type = 7;
                            break;
                        case "T型钢":
                            sec_Type = 8;
                            break;
                        case "方管":
                            sec_Type = 9;
                            break;
                        case "矩形管":
                            sec_Type = 10;
                            break;
                        case "C型钢":
                            sec_Type = 11;
                            break;
                        case "Z型钢":
                            sec_Type = 12;
                            break;
                        case "焊接H型钢":
                            sec_Type = 13;
                            break;
                        case "箱形":
                            sec_Type = 101;
                            break;
                        case "增强H型":
                            sec_Type = 102;
                            break;
                        case "增强箱形":
                            sec_Type = 103;
                            break;
                        case "T+圆管":
                            sec_Type = 104;
                            break;
                        case "单板两圆管":
                            sec_Type = 105;
                            break;
                        case "双板两圆管":
                            sec_Type = 106;
                            break;
                        case "闭口双C形":
                            sec_Type = 107;
                            break;
                        case "开口双C形":
                            sec_Type = 108;
                            break;
                        case "开口双槽钢":
                            sec_Type = 109;
                            break;
                        case "闭口双槽钢":
                            sec_Type = 110;
                            break;
                        case "等边双角钢":
                            sec_Type = 111;
                            break;
                        case "短肢连双角钢":
                            sec_Type = 112;
                            break;
                        case "长肢连双角钢":
                            sec_Type = 113;
                            break;
                        case "十字等边双角钢":
                            sec_Type = 114;
                            break;
                        case "十字等边四角钢":
                            sec_Type = 115;
                            break;
                        case "实腹角钢H型":
                            sec_Type = 116;
                            break;
                        case "实腹双槽钢":
                            sec_Type = 117;
                            break;
                        case "实腹双H型":
                            sec_Type = 118;
                            break;
                        case "实腹TH型":
                            sec_Type = 119;
                            break;
                        case "实腹槽钢H型":
                            sec_Type = 120;
                            break;
                        case "十字柱":
                            sec_Type = 121;
                            break;
                        case "双肢双槽钢":
                            // This case uses the FunctionClass.sec201 constant instead of a
                            // literal. Type_Name uses the same constant, so the two mappings stay
                            // inverse for this entry.
                            sec_Type = FunctionClass.sec201;
                            break;
                        case "双肢双H型":
                            sec_Type = 202;
                            break;
                        case "双肢角钢H型":
                            sec_Type = 203;
                            break;
                        case "双肢槽钢H型":
                            sec_Type = 204;
                            break;
                        case "四肢角钢":
                            sec_Type = 401;
                            break;
                        case "三肢圆管":
                            sec_Type = 301;
                            break;
                        case "四肢圆管":
                            sec_Type = 402;
                            break;
                        // "自定义截面" maps to 0, which is also the default of an int field. A freshly
                        // constructed object with no type set therefore reports this
                        // custom-section type from both getters.
                        case "自定义截面":
                            sec_Type = 0;
                            break;
                    }
                    return sec_Type;
                }
                // The setter changes only the number. If type_Name still holds a listed name, the
                // next Sec_Type read replaces the value. For example, setting 5 while type_Name is
                // "钢板" reads back as 1, unless Type_Name is read first and rewrites type_Name to
                // "槽钢".
                set { sec_Type = value; }
            }
            public string Type_Name
            {
                // The reverse of the Sec_Type mapping. It writes the name for sec_Type into
                // type_Name and returns it. For an unlisted code, the previous type_Name is
                // returned unchanged. xmlData uses this getter for the "Type" attribute, so the
                // written type follows sec_Type.
                get
                {
                    switch (sec_Type)
                    {
                        case 0:
                            type_Name = "自定义截面";
                            break;
                        case 1:
                            type_Name = "钢板";
                            break;
                        case 2:
                            type_Name = "等边角钢";
                            break;
                        case 3:
                            type_Name = "不等边角钢";
                            break;
                        case 4:
                            type_Name = "工字钢";
                            break;
                        case 5:
                            type_Name = "槽钢";
                            break;
                        case 6:
                            type_Name = "圆管";
                            break;
                        case 7:
                            type_Name = "热轧H型钢";
                            break;
                        case 8:
                            type_Name = "T型钢";
                            break;
                        case 9:
                            type_Name = "方管";
                            break;
                        case 10:
                            type_Name = "矩形管";
                            break;
                        case 11:
                            type_Name = "C型钢";
                            break;
                        case 12:
                            type_Name = "Z型钢";
                            break;
                        case 13:
                            type_Name = "焊接H型钢";
                            break;
                        case 101:
                            type_Name = "箱形";
                            break;
                        case 102:
                            type_Name = "增强H型";
                            break;
                        case 103:
                            type_Name = "增强箱形";
                            break;
                        case 104:
                            type_Name = "T+圆管";
                            break;
                        case 105:
                            type_Name = "单板两圆管";
                            break;
                        case 106:
                            type_Name = "双板两圆管";
                            break;
                        case 107:
                            type_Name = "闭口双C形";
                            break;
                        case 108:
                            type_Name = "开口双C形";
                            break;
                        case 109:
                            type_Name = "开口双槽钢";
                            break;
                        case 110:
                            type_Name = "闭口双槽钢";
                            break;
                        case 111:
                            type_Name = "等边双角钢";
                            break;
                        case 112:
                            type_Name = "短肢连双角钢";
                            break;
                        case 113:
                            type_Name = "长肢连双角钢";
                            break;
                        case 114:
                            type_Name = "十字等边双角钢";
                            break;
                        case 115:
                            type_Name = "十字等边四角钢";
                            break;
                        case 116:
                            type_Name = "实腹角钢H型";
                            break;
                        case 117:
                            type_Name = "实腹双槽钢";
                            break;
                        case 118:
                            type_Name = "实腹双H型";
                            break;
                        case 119:
                            type_Name = "实腹TH型";
                            break;
                        case 120:
                            type_Name = "实腹槽钢H型";
                            break;
                        case 121:
                            type_Name = "十字柱";
                            break;
                        case FunctionClass.sec201:
                            type_Name = "双肢双槽钢";
                            break;
                        case 202:
                            type_Name = "双肢双H型";
                            break;
                        case 203:
                            type_Name = "双肢角钢H型";
                            break;
                        case 204:
                            type_Name = "双肢槽钢H型";
                            break;
                        case 401:
                            type_Name = "四肢角钢";
                            break;
                        case 301:
                            type_Name = "三肢圆管";
                            break;
                        case 402:
                            type_Name = "四肢圆管";
                            break;
                    }
                    return type_Name;
                }
                // This stores only the name. Reading Type_Name afterwards overwrites it with the
                // name for the current sec_Type whenever that code is listed.
                set { type_Name = value; }
            }
            public int Pare_Num
            {
                // The count is recomputed from sec_Para on every read, with 0 for a null table. A
                // value given to the setter lasts only until the next get.
                get
                {
                    if (sec_Para == null)
                    {
                        pare_Num = 0;
                    }
                    else
                    {
                        pare_Num = sec_Para.Count;
                    }
                    return pare_Num;
                }
                set { pare_Num = value; }
            }
            public int Formed_Num
            {
                // Same rule as Pare_Num, applied to formed_Sub. Reading this also refreshes
                // formed_Num, which the loops in xmlData use as their bound.
                get
                {
                    if (formed_Sub == null)
                    {
                        formed_Num = 0;
                    }
                    else
                    {
                        formed_Num = formed_Sub.Count;
                    }
                    return formed_Num;
                }
                set { formed_Num = value; }
            }
            public int AnoCal_Num
            {
                // Same rule again, for anoCal_P. A null list counts as 0 and the field is
                // refreshed on each read.
                get
                {
                    if (anoCal_P == null)
                    {
                        anoCal_Num = 0;
                    }
                    else
                    {
                        anoCal_Num = anoCal_P.Count;
                    }
                    return anoCal_Num;
                }
                set { anoCal_Num = value; }
            }
            /// <summary>
            /// Leaves all three collections null and all names null. The count getters then return
            /// 0, and the type getters resolve to code 0 and "自定义截面".
            /// </summary>
            public SecOriData() { }
            /// <summary>
            /// Copies a section. The scalar fields are copied, the parameter table and point list
            /// are rebuilt, and each steel piece is replaced by its selfCopy. A collection that is
            /// null or empty in the source stays null here.
            /// </summary>
            public SecOriData(SecOriData other)
            {
                combingMode = other.CombingMode;
                sec_Name = other.Sec_Name;
                // Reading other.Sec_Type runs its getter, so the copied code reflects the source's
                // type_Name when that name is listed. type_Name itself is not copied; the
                // Type_Name getter regenerates it from this code.
                sec_Type = other.Sec_Type;
                // The counts are taken through the source's getters, so they equal the actual
                // sizes of the source collections. The loops below use these fields as bounds.
                pare_Num = other.Pare_Num;
                formed_Num = other.Formed_Num;
                anoCal_Num = other.AnoCal_Num;
                // 克隆截面定制参数
                if (other.Pare_Num > 0)
                {
                    // A new Hashtable holding the same key and value objects. The table is
                    // separate, but the entries are object references, not copies of those
                    // objects.
                    sec_Para = new Hashtable();
                    foreach (DictionaryEntry item in other.sec_Para)
                    {
                        DictionaryEntry item_2 = (DictionaryEntry)item;
                        sec_Para.Add(item_2.Key, item_2.Value);
                    }
                }
                // 克隆子型钢信息
                if (other.Formed_Num > 0)
                {
                    formed_Sub = new ArrayList();
                    // formed_Num was set just above from other.Formed_Num, so the loop visits
                    // exactly the source's items.
                    for (int i = 0; i < formed_Num; i++)
                    {
                        // Each stored item must implement IFormedSecData or the cast throws
                        // InvalidCastException. The clone holds what selfCopy returns.
                        IFormedSecData item = ((IFormedSecData)other.formed_Sub[i]).selfCopy();
                        formed_Sub.Add(item);
                    }
                }
                // 克隆附加计算点信息
                if (other.AnoCal_Num > 0)
                {
                    anoCal_P = new ArrayList();
                    for (int i = 0; i < anoCal_Num; i++)
                    {
                        // Each stored point is cast back to Point and added to the new list.
                        Point item = (Point)other.anoCal_P[i];
                        anoCal_P.Add(item);
                    }
                }
            }
            /// <summary>
            /// Parses a "截面原始数据" document with up to three child groups: parameters, steel pieces
            /// and calculation points. Each group is captured with ReadOuterXml and scanned by its
            /// own reader. A group that is absent leaves its collection null.
            /// </summary>
            public SecOriData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));

                while (reader.Read())
                {
                    // The checks below are separate ifs, not else-ifs. After a group is consumed,
                    // the reader already sits on the next node, and a later check can still match
                    // it in the same pass.
                    if (reader.NodeType == XmlNodeType.Element && reader.IsStartElement())
                    {
                        if (reader.Name == "截面原始数据" && reader.HasAttributes)
                        {
                            // Missing attributes give null. A missing "Type" leaves sec_Type at
                            // its prior value, which is 0 for a new object.
                            sec_Name = reader["Name"];
                            type_Name = reader["Type"];
                            // The Sec_Type getter maps the name to its number.
                            sec_Type = Sec_Type;
                            combingMode = reader["combingMode"];
                        }
                        if (reader.Name == "截面参数")
                        {
                            sec_Para = new Hashtable();
                            // Captures the whole "截面参数" element. Every child element then becomes
                            // one table entry, keyed by its element name.
                            string strSecPare1 = reader.ReadOuterXml();//将当前属性一块读出
                            XmlReader readerSecPare1 = XmlReader.Create(new System.IO.StringReader(strSecPare1));
                            while (readerSecPare1.Read())
                            {
                                if (readerSecPare1.NodeType == XmlNodeType.Element)
                                {
                                    if (readerSecPare1.Name != "截面参数")
                                    {
                                        // ReadString returns the element's text content. Two
                                        // children with the same name make Hashtable.Add throw
                                        // ArgumentException.
                                        sec_Para.Add(readerSecPare1.Name, readerSecPare1.ReadString());
                                    }
                                }
                            }
                        }
                        if (reader.Name == "型钢组")
                        {
                            formed_Sub = new ArrayList();
                            string strSubFormed = reader.ReadOuterXml();
                            // Indented output puts newline and space text between "型钢" elements,
                            // and this reader keeps such whitespace as nodes. Stripping "\n" and
                            // pairs of spaces removes two-space indentation at any depth; for
                            // example, six spaces are three pairs and vanish. The parsing loop
                            // below then meets elements only.
                            if (AppContext.User.IsOnline == false)//判断是否联网，离线后读取自动添加的空格
                            {
                                strSubFormed = strSubFormed.Replace("\n", "");
                                strSubFormed = strSubFormed.Replace("  ", "");
                            }
                            XmlReader readerSubFormed = XmlReader.Create(new System.IO.StringReader(strSubFormed));
                            // This positions the reader on the "型钢组" element itself.
                            readerSubFormed.MoveToContent();//如果读取到 XML 解析程序所定位的当前节点不是内容节点，则将定位到下个内容节点或文件的结尾

                            // This steps to the first child. An empty "<型钢组/>" has no child, so
                            // the name seen next is not "型钢" and the constructor returns.
                            readerSubFormed.Read();
                            // Each ReadOuterXml consumes one "型钢" element and leaves the reader on
                            // its next sibling. The loop ends when that sibling is the closing tag
                            // of "型钢组".
                            do//分析子截面 
                            {
                                if (readerSubFormed.Name == "型钢")
                                {
                                    string type = readerSubFormed["Type"];//获得子截面构件类型
                                    string strFormedSub = readerSubFormed.ReadOuterXml();//将当前属性一块读出
                                    IFormedSecData new_Formed;
                                    switch (type)
                                    {
                                        case "钢板":
                                            new_Formed = new Formed_P(strFormedSub);
                                            break;
                                        case "等边角钢":
                                            new_Formed = new Formed_DL(strFormedSub);
                                            break;
                                        case "不等边角钢":
                                            new_Formed = new Formed_BL(strFormedSub);
                                            break;
                                        case "工字钢":
                                            new_Formed = new Formed_I(strFormedSub);
                                            break;
                                        case "槽钢":
                                            new_Formed = new Formed_C(strFormedSub);
                                            break;
                                        case "圆管":
                                            new_Formed = new Formed_O(strFormedSub);
                                            break;
                                        case "热轧H型钢":
                                            new_Formed = new Formed_H(strFormedSub);
                                            break;
                                        case "T型钢":
                                            new_Formed = new Formed_T(strFormedSub);
                                            break;
                                        case "方管":
                                            new_Formed = new Formed_F(strFormedSub);
                                            break;
                                        case "矩形管":
                                            new_Formed = new Formed_J(strFormedSub);
                                            break;
                                        case "C型钢":
                                            new_Formed = new Formed_CB(strFormedSub);
                                            break;
                                        case "Z型钢":
                                            new_Formed = new Formed_ZB(strFormedSub);
                                            break;
                                        case "焊接H型钢":
                                            new_Formed = new Formed_HH(strFormedSub);
                                            break;
                                        // An unlisted type still produces a piece: it is parsed as
                                        // Formed_P so that the entry is not dropped.
                                        default:
                                            new_Formed = new Formed_P(strFormedSub);
                                            break;
                                    }
                                    formed_Sub.Add(new_Formed);
                                }
                                else//从错误回退
                                {
                                    // Any node other than a "型钢" element, such as leftover
                                    // whitespace or a comment, ends the whole constructor. Groups
                                    // after it, such as "附加计算点组", are then not read and their
                                    // collections stay null.
                                    return;
                                }
                            } while (readerSubFormed.NodeType != XmlNodeType.EndElement);

                        }
                        if (reader.Name == "附加计算点组")
                        {
                            // Each "附加计算点" child yields one point. Its X and Y come from child
                            // elements, not attributes.
                            anoCal_P = new ArrayList();
                            string strAddonal = reader.ReadOuterXml();
                            XmlReader readerAddonal = XmlReader.Create(new System.IO.StringReader(strAddonal));
                            while (readerAddonal.Read())
                            {
                                // ReadOuterXml leaves the reader on the next node, which may be the next point.
                                while (readerAddonal.NodeType == XmlNodeType.Element && readerAddonal.Name == "附加计算点")
                                {
                                    // A fresh point is made for each entry, so a missing X or Y
                                    // child keeps that coordinate's default value.
                                    Point subAdd = new Point();//临时变量用于传入之后型钢的类
                                    string strSubAdd = readerAddonal.ReadOuterXml();
                                    // An empty capture adds no point.
                                    if (strSubAdd != "")
                                    {
                                        XmlReader readerSubAdd = XmlReader.Create(new System.IO.StringReader(strSubAdd));
                                        while (readerSubAdd.Read())
                                        {
                                            if (readerSubAdd.NodeType == XmlNodeType.Element)
                                            {
                                                if (readerSubAdd.Name == "X")
                                                {
                                                    // The value is parsed with the current culture,
                                                    // matching the ToString used in xmlData.
                                                    subAdd.X = Convert.ToDouble(readerSubAdd.ReadString());
                                                }
                                                if (readerSubAdd.Name == "Y")
                                                {
                                                    subAdd.Y = Convert.ToDouble(readerSubAdd.ReadString());
                                                }
                                            }
                                        }
                                        anoCal_P.Add(subAdd);
                                    }
                                }
                            }
                            reader.Skip();
                        }
                    }
                }
            }
            /// <summary>
            /// Same string round trip as SubSecData.xmlData(): write to a MemoryStream, flush,
            /// rewind and read back. It yields one "截面原始数据" element.
            /// </summary>
            public string xmlData()
            {
                string svXMLStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true; settings.Encoding = Encoding.UTF8;
                MemoryStream mStream = new MemoryStream();
                XmlWriter xmlWriter = XmlWriter.Create(mStream, settings);
                xmlData(ref xmlWriter);
                xmlWriter.Flush();
                mStream.Position = 0;
                StreamReader sReader = new StreamReader(mStream);
                svXMLStr = sReader.ReadToEnd();
                mStream.Close();

                return svXMLStr;
            }
            /// <summary>
            /// Writes the element that SecOriData(string) reads. The attributes come first, then
            /// each group only when its collection is non-empty, so empty and null collections
            /// produce no child element.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                //定义型钢自定义属性
                writer.WriteStartElement("截面原始数据");
                // The type name comes from the Type_Name getter and so follows sec_Type. For
                // example, with sec_Type 5 the attribute value is "槽钢".
                writer.WriteStartAttribute("Type");
                writer.WriteString(Type_Name);
                writer.WriteEndAttribute();
                // "Lib", "lenUnit", "angUnit" and "varyingMode" are written as fixed values and
                // are not read back by the parser.
                writer.WriteAttributeString("Lib", "自定义");
                // sec_Name must be set before writing, because ToString is called on it.
                writer.WriteAttributeString("Name", sec_Name.ToString());
                writer.WriteAttributeString("lenUnit", "mm");
                writer.WriteAttributeString("angUnit", "弧度");
                writer.WriteAttributeString("combingMode", combingMode);
                writer.WriteAttributeString("varyingMode", "等截面");
                //写入截面参数数据
                if (Pare_Num > 0)
                {
                    // The Pare_Num check just before this refreshed the count from sec_Para.
                    // Entries are written in the Hashtable's enumeration order, which need not be
                    // the order they were read in.
                    writer.WriteStartElement("截面参数");
                    foreach (DictionaryEntry item in sec_Para)
                    {
                        DictionaryEntry item_2 = (DictionaryEntry)item;
                        // Each key becomes an element name. A key that is not a valid XML name
                        // makes the writer throw.
                        writer.WriteElementString(item_2.Key.ToString(), item_2.Value.ToString());
                    }
                    writer.WriteEndElement();
                }

                //写入子截面数据
                if (Formed_Num > 0)
                {
                    // The Formed_Num call in the condition refreshed formed_Num, so the loop bound
                    // matches formed_Sub.Count. Each piece writes its own "型钢" element inside this
                    // group.
                    writer.WriteStartElement("型钢组");
                    for (int i = 0; i < formed_Num; i++)
                    {
                        ((IFormedSecData)formed_Sub[i]).xmlData(ref writer);
                    }
                    writer.WriteEndElement();
                }

                //写入附加点数据
                if (AnoCal_Num > 0)
                {
                    // As above, the AnoCal_Num check refreshed anoCal_Num before it is used as the
                    // loop bound.
                    writer.WriteStartElement("附加计算点组");
                    for (int i = 0; i < anoCal_Num; i++)
                    {
                        writer.WriteStartElement("附加计算点");
                        // The coordinates are written with the current culture's ToString, as
                        // child elements "X" and "Y", matching what the parser looks for.
                        writer.WriteElementString("X", ((Point)anoCal_P[i]).X.ToString());
                        writer.WriteElementString("Y", ((Point)anoCal_P[i]).Y.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // This closes "截面原始数据". Every group element opened above has already been closed.
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// 截面返回数据
        /// </summary>
        [Serializable]
        public partial class SecResult
        {
            #region 输出变量
            /// <summary>
            /// Computed section properties are stored as private doubles. Callers reach them only
            /// through the o_-prefixed properties below, which set and get them directly.
            /// </summary>
            private double MinX;
            private double MaxX;
            private double MinY;
            private double MaxY;
            private double NeutralAxisX;                              //中和轴位置 - x
            private double NeutralAxisY;                              //中和轴位置 - y
            private double Peri;                                      //周长
            private double Area;                                      //截面面积
            private double Ix;                                        //全截面惯性矩Ix
            private double Iy;
            private double Wx1;                                       //截面模量Wx
            private double Wx2;                                       //截面模量Wx
            private double Wy1;                                       //截面模量Wy
            private double Wy2;                                       //截面模量Wy
            private double Ixy;                                       //全截面惯性矩Ixy
            private double Ix0;                                       //转动惯量Ix0
            private double Iy0;                                       //转动惯量Iy0
            private double Alpha;                                     //惯矩Ixy为0时的主惯性轴的角度
            private double CntX;                                      //形心位置Xc
            private double CntY;                                      //形心位置Yc
            private double Wpx;                                       //塑性截面模量Wpx
            private double Wpy;                                       //塑性截面模量Wpy
            private double Iw;                                        //扇形惯性矩Iw
            private double Asx;                                       //剪切面积Asx
            private double Asy;                                       //剪切面积Asy
            private double Ixx;
            private double Sx;
            private double Sy;
            #endregion

            #region 输出方法
            /// <summary>
            /// Every o_ property is a plain pass-through to its field, with no checks or
            /// conversion.
            /// </summary>
            public double o_MinX
            {
                set { MinX = value; }
                get { return MinX; }
            }
            public double o_MaxX
            {
                set { MaxX = value; }
                get { return MaxX; }
            }
            public double o_MinY
            {
                set { MinY = value; }
                get { return MinY; }
            }
            public double o_MaxY
            {
                set { MaxY = value; }
                get { return MaxY; }
            }
            public double o_NeutralAxisX
            {
                set { NeutralAxisX = value; }
                get { return NeutralAxisX; }
            }
            public double o_NeutralAxisY
            {
                set { NeutralAxisY = value; }
                get { return NeutralAxisY; }
            }
            public double o_Peri
            {
                set { Peri = value; }
                get { return Peri; }
            }
            public double o_Area
            {
                set { Area = value; }
                get { return Area; }
            }
            public double o_Ix
            {
                set { Ix = value; }
                get { return Ix; }
            }
            public double o_Iy
            {
                set { Iy = value; }
                get { return Iy; }
            }
            public double o_Wx1
            {
                set { Wx1 = value; }
                get { return Wx1; }
            }
            public double o_Wx2
            {
                set { Wx2 = value; }
                get { return Wx2; }
            }
            public double o_Wy1
            {
                set { Wy1 = value; }
                get { return Wy1; }
            }
            public double o_Wy2
            {
                set { Wy2 = value; }
                get { return Wy2; }
            }
            public double o_Ixy
            {
                set { Ixy = value; }
                get { return Ixy; }
            }
            public double o_Ix0
            {
                set { Ix0 = value; }
                get { return Ix0; }
            }
            public double o_Iy0
            {
                set { Iy0 = value; }
                get { return Iy0; }
            }
            public double o_Alpha
            {
                set { Alpha = value; }
                get { return Alpha; }
            }
            public double o_CntX
            {
                set { CntX = value; }
                get { return CntX; }
            }
            public double o_CntY
            {
                set { CntY = value; }
                get { return CntY; }
            }
            public double o_Wpx
            {
                set { Wpx = value; }
                get { return Wpx; }
            }
            public double o_Wpy
            {
                set { Wpy = value; }
                get { return Wpy; }
            }
            public double o_Iw
            {
                set { Iw = value; }
                get { return Iw; }
            }
            public double o_Asx
            {
                set { Asx = value; }
                get { return Asx; }
            }
            public double o_Asy
            {
                set { Asy = value; }
                get { return Asy; }
            }
            public double o_Ixx
            {
                set { Ixx = value; }
                get { return Ixx; }
            }
            public double o_Sx
            {
                set { Sx = value; }
                get { return Sx; }
            }
            public double o_Sy
            {
                set { Sy = value; }
                get { return Sy; }
            }
            /// <summary>
            /// Parallel lists are read by index in the copy constructor. Sx0 decides whether any of
            /// the four is copied.
            /// </summary>
            public ArrayList Sx0;                                     //沿主惯性轴Ox0的面积矩
            public ArrayList Sy0;
            public ArrayList Wx0;
            public ArrayList Wy0;


            /// <summary>
            /// Leaves every value at 0 and all four lists null.
            /// </summary>
            public SecResult() { }
            /// <summary>
            /// Copies every scalar field directly from the source.
            /// </summary>
            public SecResult(SecResult other)
            {
                MinX = other.MinX;
                MaxX = other.MaxX;
                MinY = other.MinY;
                MaxY = other.MaxY;
                NeutralAxisX = other.NeutralAxisX;
                NeutralAxisY = other.NeutralAxisY;
                Peri = other.Peri;
                Area = other.Area;
                Ix = other.Ix;
                Iy = other.Iy;
                Wx1 = other.Wx1;
                Wx2 = other.Wx2;
                Wy1 = other.Wy1;
                Wy2 = other.Wy2;
                Ixy = other.Ixy;
                Ix0 = other.Ix0;
                Iy0 = other.Iy0;
                Alpha = other.Alpha;
                CntX = other.CntX;
                CntY = other.CntY;
                Wpx = other.Wpx;
                Wpy = other.Wpy;
                Iw = other.Iw;
                Asx = other.Asx;
                Asy = other.Asy;
                Ixx = other.Ixx;
                Sx = other.Sx;
                Sy = other.Sy;


                // The four lists are rebuilt only when Sx0 is non-null and non-empty. Otherwise
                // all four stay null here, even if Sy0, Wx0 or Wy0 hold data in the source.
                if (other.Sx0 != null && other.Sx0.Count > 0)
                {
                    Sx0 = new ArrayList();
                    Sy0 = new ArrayList();
                    Wx0 = new ArrayList();
                    Wy0 = new ArrayList();
                    // The loop runs to Sx0.Count, so Sy0, Wx0 and Wy0 must each hold at least that
                    // many items, or indexing throws.
                    for (int i = 0; i < other.Sx0.Count; i++)
                    {
                        // Each entry is converted to double and stored as a new boxed value. The
                        // copied lists therefore contain doubles regardless of the numeric type
                        // the source stored.
                        double temSx0 = Convert.ToDouble(other.Sx0[i]);
                        double temSy0 = Convert.ToDouble(other.Sy0[i]);
                        double temWx0 = Convert.ToDouble(other.Wx0[i]);
                        double temWy0 = Convert.ToDouble(other.Wy0[i]);

                        Sx0.Add(temSx0);
                        Sy0.Add(temSy0);
                        Wx0.Add(temWx0);
                        Wy0.Add(temWy0);
                    }
                }
            }
            #endregion
        }
    }
}
