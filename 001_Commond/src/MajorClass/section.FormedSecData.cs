/*
 * Defines the fixed-shape section classes nested in section, each implementing IFormedSecData,
 * plus SubSecData, which places one such section at a point and an angle. Formed_T, Formed_F,
 * Formed_J, Formed_CB, Formed_ZB and Formed_HH can each be built from numbers, from another
 * instance of the same class, or from an XML string. selfCopy goes through the copy constructor.
 * outOriData flattens a shape into a SecOriData whose dimensions sit in a Hashtable and whose
 * formed_Sub holds one new instance. The two xmlData overloads write a 型钢 element whose child
 * names must match the names the XML constructor reads back, or a saved string will not reload its
 * values.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections;
using System.Windows;
//主级 截面类
namespace Commond.MajorClass
{
    public partial class section
    {
        #region 基本成型构件类
        #region 方H
        public partial class Formed_H : IFormedSecData
        {
            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Fills the SecOriData record in three stages: first the header values, then the
                // dimension table, then the section itself as the only formed sub-part.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                // Sec_Type, Type_Name and Pare_Num are read through the properties, so the record
                // carries whatever those getters return, not necessarily the raw fields.
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                // Formed_Num matches the single entry added to formed_Sub below, and AnoCal_Num is
                // left at 0 for a single shape.
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                // Keys are spelled exactly like the XML element names in xmlData. Values are
                // stored as boxed doubles, so readers must cast them back to double. Hashtable.Add
                // throws on a repeated key, which these five distinct constants avoid.
                secOridata.sec_Para.Add("H_H", this.h_h);
                secOridata.sec_Para.Add("H_B", this.h_b);
                secOridata.sec_Para.Add("H_T", this.h_t);
                secOridata.sec_Para.Add("H_TW", this.h_tw);
                secOridata.sec_Para.Add("H_R", this.h_r);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                // The sub-part is a separate object built from this instance, not the this
                // reference itself.
                Formed_H tempdat = new Formed_H(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion
            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Returns the same fragment that xmlData(ref writer) produces, but as a string.
                // The writer fills an in-memory stream, which is then rewound and decoded back
                // into text. A caller that is already writing a larger document should use the
                // other overload so that the element nests inside it.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                // XmlWriter.Create wraps the memory stream and applies the settings. The writer is
                // only flushed below and is never closed.
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                // The writer buffers its output, so Flush must come before the stream is read;
                // without it the reader could see an empty or truncated stream.
                writer.Flush();
                // Writing leaves the stream position at the end. Rewinding to 0 lets the
                // StreamReader start from the first byte.
                ms.Position = 0;
                // StreamReader decodes UTF-8 by default and skips a leading byte order mark if the
                // writer emitted one. The returned text therefore starts with XML content rather
                // than a stray mark character.
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            /// <summary>
            /// Writes one 型钢 element, with Name and Type as attributes and each dimension as a
            /// child element. The caller owns the writer and decides when it is flushed and closed.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                // Name and Type_Name must be non-null, because ToString is called on them and a
                // null throws NullReferenceException before the attribute is written.
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("H_H", this.h_h.ToString());
                writer.WriteElementString("H_B", this.h_b.ToString());
                writer.WriteElementString("H_T", this.h_t.ToString());
                writer.WriteElementString("H_TW", this.h_tw.ToString());
                writer.WriteElementString("H_R", this.h_r.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion
        }

        #endregion 
        #region T型钢类
        /// <summary>
        /// T section with five dimensions: t_h, t_b, t_t, t_tw and t_r. The numeric constructor
        /// sets section type 8 and the type name T型钢. The dimensions round-trip through outOriData,
        /// xmlData and the XML constructor under the keys T_H, T_B, T_T, T_TW and T_R.
        /// </summary>
        public class Formed_T : IFormedSecData
        {

            //随大类的变化而变化的参数
            private double t_h;
            private double t_b;
            /// <summary>
            /// t_t, t_tw and t_r are public, so they can be changed directly as well as through
            /// T_t, T_tw and T_r. Both routes change the same storage.
            /// </summary>
            public double t_t;
            public double t_tw;
            public double t_r;
            //随大类的变化而变化的参数


            #region 成型构件类的构造函数
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //T型钢（8）
            private string type_Name;   //T型钢
            /// <summary>
            /// The constructors assign pare_Num, but the Pare_Num getter never reads it, so the
            /// stored value does not affect what callers see.
            /// </summary>
            private int pare_Num;       //5

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public int Sec_Type //截面的类型
            {
                get
                {
                    return sec_Type;
                }

                set
                {
                    sec_Type = value;
                }
            }

            public string Type_Name //截面类型的名称
            {
                get
                {
                    return type_Name;
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Always reports 5, whatever was assigned to pare_Num. This equals the number
                    // of dimensions the shape carries and the number of entries outOriData puts
                    // into sec_Para.
                    return 5;
                }
                set
                {
                    pare_Num = value;
                }
            }

            public double T_h
            {
                get
                {
                    return t_h;
                }

                set
                {
                    t_h = value;
                }
            }

            public double T_b
            {
                get
                {
                    return t_b;
                }

                set
                {
                    t_b = value;
                }
            }

            public double T_t
            {
                get
                {
                    return t_t;
                }

                set
                {
                    t_t = value;
                }
            }

            public double T_tw
            {
                get
                {
                    return t_tw;
                }

                set
                {
                    t_tw = value;
                }
            }

            public double T_r
            {
                get
                {
                    return t_r;
                }

                set
                {
                    t_r = value;
                }
            }

            /// <summary>
            /// Fixes the identifying values of a T section and stores the five dimensions as given,
            /// without checking their signs or how they relate to each other. For example, (200,
            /// 100, 10, 8, 12, "T1") gives Sec_Type 8, Type_Name T型钢 and Pare_Num 5.
            /// </summary>
            public Formed_T(double _h, double _b, double _t, double _tw, double _r, string _Name)
            {
                //用法1：用这几个参数来构造T型钢
                this.pare_Num = 5;
                this.sec_Type = 8;
                this.type_Name = "T型钢";
                this.t_h = _h;
                this.t_b = _b;
                this.t_t = _t;
                this.t_tw = _tw;
                this.t_r = _r;
                this.name = _Name;

            }
            //用法2：新构造一个成型构件类
            public Formed_T(Formed_T other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.t_h = other.T_h;
                // Every value is copied through the other instance's properties, so Pare_Num
                // arrives as the getter's constant 5. All members are doubles or strings, so the
                // new object shares no mutable state with the source.
                this.t_b = other.T_b;
                this.t_t = other.T_t;
                this.t_tw = other.T_tw;
                this.t_r = other.T_r;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }
            //用法3： 用xml文件构造
            public Formed_T(string xmlDat)
            {
                this.sec_Type = 8;
                // Parses a fragment in the form xmlData writes. The loop visits every node, acts
                // only on element starts, and sets the field whose name matches the element. Names
                // are case-sensitive and only the T_ names are recognised. A fragment written by
                // another shape class therefore sets only Name and Type_Name and leaves all five
                // dimensions at 0.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    // Text, whitespace and end-tag nodes fall through, so the indentation added by
                    // xmlData does not disturb parsing.
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            // The root element supplies only Name and Type; sec_Type and pare_Num
                            // are not in the XML, so sec_Type is set to 8 above while Pare_Num
                            // still reads 5 from its getter.
                            case "型钢":
                                // reader["Name"] returns null when the attribute is absent, and
                                // that null is stored as it is. Type_Name is overwritten with
                                // whatever the Type attribute holds.
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "T_H":
                                this.t_h = Convert.ToDouble(reader.ReadString());
                                break;
                            case "T_B":
                                this.t_b = Convert.ToDouble(reader.ReadString());
                                break;
                            case "T_T":
                                this.t_t = Convert.ToDouble(reader.ReadString());
                                break;
                            case "T_TW":
                                this.t_tw = Convert.ToDouble(reader.ReadString());
                                break;
                            case "T_R":
                                this.t_r = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }

            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                // Duplicates the object through the copy constructor and returns it as
                // IFormedSecData, so callers can clone any shape without knowing its class.
                Formed_T other=new Formed_T(this);
                return other;
            }
            #endregion 成型构件类的构造函数

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Builds the same three-part SecOriData as the other shapes, using the five T_
                // keys. Pare_Num reaches the record as 5 from the getter.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                // Sec_Type reaches the record as 8 when the object came from the numeric or XML
                // constructor. A copy carries whatever its source held.
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                secOridata.sec_Para.Add("T_H", this.t_h);
                secOridata.sec_Para.Add("T_B", this.t_b);
                secOridata.sec_Para.Add("T_T", this.t_t);
                secOridata.sec_Para.Add("T_TW", this.t_tw);
                secOridata.sec_Para.Add("T_R", this.t_r);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                // formed_Sub receives a copy made by the copy constructor. Editing this instance
                // afterwards does not change the dimensions held in the returned record, and
                // editing the record does not change this instance.
                Formed_T tempdat = new Formed_T(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Round trip: passing this string to the Formed_T(string) constructor restores the
                // name, the type name and all five dimensions, as long as formatting and parsing
                // use the same culture.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            public void xmlData(ref XmlWriter writer)
            {

                // Every shape class names its root element 型钢, so the element name alone does not
                // tell which class wrote a fragment. Only the Type attribute and the child names
                // do.
                writer.WriteStartElement("型钢");//项目的根节点
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("T_H", this.t_h.ToString());
                // These child names must match the case labels in the XML constructor letter for
                // letter. A value whose name differs is skipped without error on reload and stays
                // 0.
                writer.WriteElementString("T_B", this.t_b.ToString());
                writer.WriteElementString("T_T", this.t_t.ToString());
                writer.WriteElementString("T_TW", this.t_tw.ToString());
                writer.WriteElementString("T_R", this.t_r.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion
        }

        #endregion
        #region 方管类
        /// <summary>
        /// Square tube section (方管) with two dimensions, f_a and f_t. The numeric constructor marks
        /// it as section type 9. [Serializable] allows the runtime to serialize its fields.
        /// </summary>
        [Serializable]
        public class Formed_F : IFormedSecData
        {
            //所有参数的定义
            #region 所有参数的定义
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //方管（9）
            private string type_Name;   //方管
            private int pare_Num;       //2


            //随大类的变化而变化的参数
            private double f_a;
            /// <summary>
            /// f_t is public alongside the F_t property, and both read and write the same field.
            /// </summary>
            public double f_t;
            //随大类的变化而变化的参数

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            /// <summary>
            /// Returns the sec_Type field, which the numeric constructor sets to 9 and the copy
            /// constructor takes from the source.
            /// </summary>
            public int Sec_Type //截面的类型
            {
                get
                {
                    return sec_Type;
                }

                set
                {
                    sec_Type = value;
                }
            }

            public string Type_Name //截面类型的名称
            {
                get
                {
                    return type_Name;
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Fixed at 2, matching the two entries, F_A and F_T, that outOriData and
                    // xmlData emit.
                    return 2;
                }
                set
                {
                    pare_Num = value;
                }
            }

            public double F_a
            {
                get
                {
                    return f_a;
                }

                set
                {
                    f_a = value;
                }
            }

            public double F_t
            {
                get
                {
                    return f_t;
                }

                set
                {
                    f_t = value;
                }
            }

            #endregion

            #region 成型构件类的构造函数
            #region F的构造函数
            /// <summary>
            /// Sets section type 9 and the type name 方管 and stores the two dimensions unchecked.
            /// pare_Num is set to 2, but Pare_Num reports 2 either way.
            /// </summary>
            public Formed_F(double _a, double _t, string _Name)
            {
                //用法1：用这几个参数来构造
                this.pare_Num = 2;
                this.sec_Type = 9;
                this.type_Name = "方管";
                this.f_a = _a;
                this.f_t = _t;
                this.name = _Name;

            }
            //用法2：新构造一个成型构件类
            public Formed_F(Formed_F other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.f_a = other.F_a;
                // Fields are copied through the other object's properties. Since only doubles and
                // strings are involved, the copy is independent of its source.
                this.f_t = other.F_t;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }

            /// <summary>
            /// 用法3： 用xml文件构造
            /// </summary>
            /// <param name="xmlDat"></param>
            public Formed_F(string xmlDat)
            {
                // Reads F_A and F_T from a 型钢 fragment. sec_Type and pare_Num are not touched, so
                // they keep the values a new object starts with. A dimension whose element is
                // missing stays at 0.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    // Only element-start nodes are inspected. The same loop therefore accepts the
                    // fragment with or without indentation and with or without a leading XML
                    // declaration.
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            case "型钢":
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "F_A":
                                this.f_a = Convert.ToDouble(reader.ReadString());
                                break;
                            case "F_T":
                                this.f_t = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }
            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                // Returns a new Formed_F made by the copy constructor, so the caller gets an
                // independent object behind the interface.
                Formed_F other = new Formed_F(this);
                return other;
            }
            #endregion
            #endregion 成型构件类的构造函数

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Uses the same layout as the other shapes: a header with Formed_Num 1 and
                // AnoCal_Num 0, a two-entry parameter table, and one copied Formed_F in
                // formed_Sub.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                // Keys mirror the XML element names. The table holds boxed doubles, so readers
                // must cast each value back to double.
                secOridata.sec_Para.Add("F_A", this.f_a);
                secOridata.sec_Para.Add("F_T", this.f_t);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                Formed_F tempdat = new Formed_F(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Serializes through the writer overload into memory and decodes the bytes back to
                // a string. That string can be stored in a configuration file and later passed to
                // the string constructor.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                // Type is taken from Type_Name, so whatever name the object carries is written out
                // and restored unchanged on reload.
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("F_A", this.f_a.ToString());
                writer.WriteElementString("F_T", this.f_t.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion


        }
        #endregion
        #region 矩形钢管类
        /// <summary>
        /// Rectangular tube section (矩形管) with three dimensions: j_a, j_b and j_t. The numeric
        /// constructor marks it as section type 10. Its outOriData also assigns anoCal_P, which the
        /// other shapes' methods here do not.
        /// </summary>
        [Serializable]
        public class Formed_J : IFormedSecData
        {

            //所有参数的定义
            #region 所有参数的定义
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //矩形钢管（10）
            private string type_Name;   //矩形管
            private int pare_Num;       //3
            //随大类的变化而变化的参数
            private double j_a;
            private double j_b;
            /// <summary>
            /// The public j_t field and the J_t property share one storage location.
            /// </summary>
            public double j_t;
            //随大类的变化而变化的参数

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public int Sec_Type //截面的类型
            {
                get
                {
                    return sec_Type;
                }

                set
                {
                    sec_Type = value;
                }
            }

            /// <summary>
            /// Returns type_Name, which the numeric constructor sets to 矩形管 and the XML constructor
            /// overwrites from the Type attribute.
            /// </summary>
            public string Type_Name //截面类型的名称
            {
                get
                {
                    return type_Name;
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Always 3, the number of J_ entries written by outOriData and xmlData.
                    return 3;
                }
                set
                {
                    pare_Num = value;
                }
            }


            public double J_a
            {
                get
                {
                    return j_a;
                }

                set
                {
                    j_a = value;
                }
            }

            public double J_b
            {
                get
                {
                    return j_b;
                }

                set
                {
                    j_b = value;
                }
            }

            public double J_t
            {
                get
                {
                    return j_t;
                }

                set
                {
                    j_t = value;
                }
            }
            #endregion


            #region 成型构件类的构造函数
            /// <summary>
            /// Stores the three dimensions and fixes type 10 and the name 矩形管. No checks are made,
            /// so zero or negative values are kept as given.
            /// </summary>
            public Formed_J(double _a, double _b, double _t, string _Name)
            {
                //用法1：用这几个参数来构造
                this.pare_Num = 3;
                this.sec_Type = 10;
                this.type_Name = "矩形管";
                this.j_a = _a;
                this.j_b = _b;
                this.j_t = _t;
                this.name = _Name;
            }
            //用法2：新构造一个成型构件类
            public Formed_J(Formed_J other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.j_a = other.J_a;
                // The copy goes through the other instance's properties, so Pare_Num comes back as
                // the constant 3 whatever other's pare_Num field holds.
                this.j_b = other.J_b;
                this.j_t = other.J_t;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }
            /// <summary>
            /// 用法3： 用xml文件构造
            /// </summary>
            /// <param name="xmlDat"></param>
            public Formed_J(string xmlDat)
            {
                // Uses the same parsing scheme as the other shapes and recognises J_A, J_B and J_T
                // under a 型钢 root. A missing element leaves its dimension at 0, and an unknown
                // element is ignored.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            case "型钢":
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "J_A":
                                this.j_a = Convert.ToDouble(reader.ReadString());
                                break;
                            case "J_B":
                                this.j_b = Convert.ToDouble(reader.ReadString());
                                break;
                            case "J_T":
                                this.j_t = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }
            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                Formed_J other = new Formed_J(this);
                return other;
            }
            #endregion

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Builds the SecOriData record. Formed_Num 1 matches the single entry in
                // formed_Sub, and alongside AnoCal_Num 0 the method creates anoCal_P as an empty
                // list.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                // Among the shape classes here, only this method assigns anoCal_P. It gives the
                // field an empty ArrayList, so callers can enumerate it and find no items.
                secOridata.AnoCal_Num = 0;
                //第三个参数的填充
                secOridata.anoCal_P = new ArrayList(); //一个空的表
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                // Three keys, spelled the same as the XML element names.
                secOridata.sec_Para.Add("J_A", this.j_a);
                secOridata.sec_Para.Add("J_B", this.j_b);
                secOridata.sec_Para.Add("J_T", this.j_t);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                Formed_J tempdat = new Formed_J(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Uses the same memory-stream round trip as the other shapes. The resulting string
                // holds the 型钢 element with J_A, J_B and J_T children.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                // Without this Flush, the buffered output might not reach the stream before it is
                // rewound and read.
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            /// <summary>
            /// Writes the attributes before the children, as XmlWriter requires: an attribute can
            /// only be added while the start tag is still open, and writing one after a child
            /// element throws InvalidOperationException.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("J_A", this.j_a.ToString());
                writer.WriteElementString("J_B", this.j_b.ToString());
                writer.WriteElementString("J_T", this.j_t.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion


        }

        #endregion
        #region 焊接槽型钢类
        /// <summary>
        /// Welded channel section with type name C型钢 and four dimensions: cb_h, cb_b, cb_t and
        /// cb_a. The numeric constructor marks it as section type 11.
        /// </summary>
        [Serializable]
        public class Formed_CB : IFormedSecData
        {
            //所有参数的定义
            #region 所有参数的定义
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //焊接槽型钢（11）
            private string type_Name;   //C型钢
            private int pare_Num;       //4
            //随大类的变化而变化的参数
            private double cb_h;
            private double cb_b;
            /// <summary>
            /// cb_t is public, while cb_h, cb_b and cb_a can be reached only through their
            /// properties.
            /// </summary>
            public double cb_t;
            private double cb_a;
            //随大类的变化而变化的参数

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public int Sec_Type //截面的类型
            {
                get
                {
                    return sec_Type;
                }

                set
                {
                    sec_Type = value;
                }
            }

            public string Type_Name //截面类型的名称
            {
                get
                {
                    return type_Name;
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Always 4, equal to the four CB_ entries that outOriData and xmlData produce.
                    return 4;
                }
                set
                {
                    pare_Num = value;
                }
            }

            public double CB_h
            {
                get
                {
                    return cb_h;
                }

                set
                {
                    cb_h = value;
                }
            }

            public double CB_b
            {
                get
                {
                    return cb_b;
                }

                set
                {
                    cb_b = value;
                }
            }

            public double CB_t
            {
                get
                {
                    return cb_t;
                }

                set
                {
                    cb_t = value;
                }
            }

            public double CB_a
            {
                get
                {
                    return cb_a;
                }

                set
                {
                    cb_a = value;
                }
            }
            #endregion



            #region 成型构件类的构造函数
            /// <summary>
            /// Fixes type 11 and the name C型钢 and stores the four dimensions in the parameter order
            /// h, b, t, a. The XML keys use the same letters in capitals.
            /// </summary>
            public Formed_CB(double _h, double _b, double _t, double _a, string _Name)
            {
                //用法1：用这几个参数来构造
                this.pare_Num = 4;
                this.sec_Type = 11;
                this.type_Name = "C型钢";
                this.cb_h = _h;
                this.cb_b = _b;
                this.cb_t = _t;
                this.cb_a = _a;
                this.name = _Name;

            }
            //用法2：新构造一个成型构件类
            public Formed_CB(Formed_CB other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.cb_h = other.CB_h;
                // Copies through the properties, so the constant Pare_Num of 4 is what lands in
                // pare_Num.
                this.cb_b = other.CB_b;
                this.cb_t = other.CB_t;
                this.cb_a = other.CB_a;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }
            /// <summary>
            /// 用法3： 用xml文件构造
            /// </summary>
            /// <param name="xmlDat"></param>
            public Formed_CB(string xmlDat)
            {
                // Recognises CB_H, CB_B, CB_T and CB_A. If an element appears twice, the later
                // value overwrites the earlier one, because each match assigns the field again.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            case "型钢":
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "CB_H":
                                this.cb_h = Convert.ToDouble(reader.ReadString());
                                break;
                            case "CB_B":
                                this.cb_b = Convert.ToDouble(reader.ReadString());
                                break;
                            case "CB_T":
                                this.cb_t = Convert.ToDouble(reader.ReadString());
                                break;
                            case "CB_A":
                                this.cb_a = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }
            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                Formed_CB other = new Formed_CB(this);
                return other;
            }
            #endregion

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Three-part record: the header values, a four-entry sec_Para table, and a single
                // copied Formed_CB in formed_Sub.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                // Boxed doubles keyed by the XML element names. A caller using another spelling,
                // such as lower case, gets null from the Hashtable indexer.
                secOridata.sec_Para.Add("CB_H", this.cb_h);
                secOridata.sec_Para.Add("CB_B", this.cb_b);
                secOridata.sec_Para.Add("CB_T", this.cb_t);
                secOridata.sec_Para.Add("CB_A", this.cb_a);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                Formed_CB tempdat = new Formed_CB(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Creates a fresh writer and stream on every call, so repeated calls are
                // independent and each returns a complete fragment.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            /// <summary>
            /// Elements are written in the order h, b, t, a. The reader does not depend on this
            /// order, because it matches by name.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("CB_H", this.cb_h.ToString());
                writer.WriteElementString("CB_B", this.cb_b.ToString());
                writer.WriteElementString("CB_T", this.cb_t.ToString());
                writer.WriteElementString("CB_A", this.cb_a.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion


        }

        #endregion
        #region Z型钢
        /// <summary>
        /// Z section with four dimensions: zb_h, zb_b, zb_t and zb_a. Unlike the other shapes, its
        /// Sec_Type and Type_Name getters return the constants 12 and Z型钢 instead of the backing
        /// fields. The identity reported to callers therefore does not change through the setters,
        /// the copy constructor or the XML Type attribute.
        /// </summary>
        [Serializable]
        public class Formed_ZB : IFormedSecData
        {
            //所有参数的定义
            #region 所有参数的定义
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //12
            private string type_Name;   //Z型钢
            private int pare_Num;       //4
            //随大类的变化而变化的参数
            private double zb_h;
            private double zb_b;
            /// <summary>
            /// zb_t is public; the other dimensions are reached through properties.
            /// </summary>
            public double zb_t;
            private double zb_a;
            //随大类的变化而变化的参数

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public int Sec_Type //截面的类型
            {
                get
                {
                    // Returns 12 regardless of sec_Type. The setter stores into sec_Type, but that
                    // value is never read back here.
                    return 12;
                }

                set
                {
                    sec_Type = value;
                }
            }

            public string Type_Name //截面类型的名称
            {
                get
                {
                    // Returns Z型钢 regardless of type_Name, so xmlData always writes that Type
                    // attribute and outOriData always records that name.
                    return "Z型钢";
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Fixed at 4, matching the four ZB_ parameters.
                    return 4;
                }
                set
                {
                    pare_Num = value;
                }
            }

            public double ZB_h
            {
                get
                {
                    return zb_h;
                }

                set
                {
                    zb_h = value;
                }
            }

            public double ZB_b
            {
                get
                {
                    return zb_b;
                }

                set
                {
                    zb_b = value;
                }
            }

            public double ZB_t
            {
                get
                {
                    return zb_t;
                }

                set
                {
                    zb_t = value;
                }
            }

            public double ZB_a
            {
                get
                {
                    return zb_a;
                }

                set
                {
                    zb_a = value;
                }
            }
            #endregion


            #region 成型构件类的构造函数
            /// <summary>
            /// Stores the four dimensions and also sets sec_Type and type_Name, although the
            /// getters report their constants either way.
            /// </summary>
            public Formed_ZB(double _h, double _b, double _t, double _a, string _Name)
            {
                //用法1：用这几个参数来构造
                this.pare_Num = 4;
                this.sec_Type = 12;
                this.type_Name = "Z型钢";
                this.zb_h = _h;
                this.zb_b = _b;
                this.zb_t = _t;
                this.zb_a = _a;
                this.name = _Name;

            }
            //用法2：新构造一个成型构件类
            public Formed_ZB(Formed_ZB other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.zb_h = other.ZB_h;
                // Because the identity comes from the getters, the copy's fields receive 12 and
                // Z型钢 even if the source's fields were set to something else.
                this.zb_b = other.ZB_b;
                this.zb_t = other.ZB_t;
                this.zb_a = other.ZB_a;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }
            /// <summary>
            /// 用法3： 用xml文件构造
            /// </summary>
            /// <param name="xmlDat"></param>
            public Formed_ZB(string xmlDat)
            {
                // Reads ZB_H, ZB_B, ZB_T and ZB_A. The Type attribute is stored in type_Name but
                // does not change what Type_Name returns, so a fragment with a different Type
                // still reports Z型钢.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            // A 型钢 root written by any shape class matches here, so only the child
                            // names decide which values get filled.
                            case "型钢":
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "ZB_H":
                                this.zb_h = Convert.ToDouble(reader.ReadString());
                                break;
                            case "ZB_B":
                                this.zb_b = Convert.ToDouble(reader.ReadString());
                                break;
                            case "ZB_T":
                                this.zb_t = Convert.ToDouble(reader.ReadString());
                                break;
                            case "ZB_A":
                                this.zb_a = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }
            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                Formed_ZB other = new Formed_ZB(this);
                return other;
            }
            #endregion

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Header values reach the record through the getters, so Sec_Type is always 12 and
                // Type_Name is always Z型钢 here.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                secOridata.sec_Para.Add("ZB_H", this.zb_h);
                secOridata.sec_Para.Add("ZB_B", this.zb_b);
                secOridata.sec_Para.Add("ZB_T", this.zb_t);
                secOridata.sec_Para.Add("ZB_A", this.zb_a);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                // formed_Sub holds an independent Formed_ZB built by the copy constructor.
                Formed_ZB tempdat = new Formed_ZB(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // String form of the writer overload. Passing the result to Formed_ZB(string)
                // restores Name and the four dimensions.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            /// <summary>
            /// The writer stays open after this call. The string overload flushes it, and any other
            /// caller must flush or close it before reading the output.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("ZB_H", this.zb_h.ToString());
                writer.WriteElementString("ZB_B", this.zb_b.ToString());
                writer.WriteElementString("ZB_T", this.zb_t.ToString());
                writer.WriteElementString("ZB_A", this.zb_a.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion


        }

        #endregion
        #region 焊接H钢类
        /// <summary>
        /// Welded H section (焊接H型钢) with seven values: hh_h, hh_b1, hh_b2, hh_tw, hh_tf1, hh_tf2
        /// and hh_sty. The numeric constructor marks it as section type 13. It has the most
        /// parameters of the shapes here.
        /// </summary>
        [Serializable]
        public class Formed_HH : IFormedSecData
        {
            //所有参数的定义
            #region 所有参数的定义
            private string name;        //私有成员，按照共有属性来操作
            private int sec_Type;       //13
            private string type_Name;   //焊接H型钢
            private int pare_Num;       //7
            //随大类的变化而变化的参数
            private double hh_h;
            private double hh_b1;
            private double hh_b2;
            /// <summary>
            /// hh_tw, hh_tf1, hh_tf2 and hh_sty are public fields that are also reachable through
            /// their properties, while hh_h, hh_b1 and hh_b2 are private.
            /// </summary>
            public double hh_tw;
            public double hh_tf1;
            public double hh_tf2;
            public double hh_sty;
            //随大类的变化而变化的参数

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public int Sec_Type //截面的类型
            {
                get
                {
                    return sec_Type;
                }

                set
                {
                    sec_Type = value;
                }
            }

            public string Type_Name //截面类型的名称
            {
                get
                {
                    return type_Name;
                }

                set
                {
                    type_Name = value;
                }
            }

            public int Pare_Num
            {
                get
                {
                    // Always 7, the number of HH_ entries written by outOriData and xmlData.
                    return 7;
                }
                set
                {
                    pare_Num = value;
                }
            }

            public double HH_h
            {
                get
                {
                    return hh_h;
                }

                set
                {
                    hh_h = value;
                }
            }

            public double HH_b1
            {
                get
                {
                    return hh_b1;
                }

                set
                {
                    hh_b1 = value;
                }
            }

            public double HH_b2
            {
                get
                {
                    return hh_b2;
                }

                set
                {
                    hh_b2 = value;
                }
            }

            public double HH_tw
            {
                get
                {
                    return hh_tw;
                }

                set
                {
                    hh_tw = value;
                }
            }

            public double HH_tf1
            {
                get
                {
                    return hh_tf1;
                }

                set
                {
                    hh_tf1 = value;
                }
            }

            public double HH_tf2
            {
                get
                {
                    return hh_tf2;
                }

                set
                {
                    hh_tf2 = value;
                }
            }

            public double HH_sty
            {
                get
                {
                    return hh_sty;
                }

                set
                {
                    hh_sty = value;
                }
            }
            #endregion


            #region 成型构件类的构造函数
            /// <summary>
            /// Parameters run h, b1, b2, tw, tf1, tf2, sty, then the name. All seven are doubles,
            /// so swapping two of them still compiles, and callers must keep this order themselves.
            /// </summary>
            public Formed_HH(double _h, double _b1, double _b2, double _tw, double _tf1, double _tf2,double _sty, string _Name)
            {
                //用法1：用这几个参数来构造
                this.pare_Num = 7;
                this.sec_Type = 13;
                this.type_Name = "焊接H型钢";
                this.hh_h = _h;
                this.hh_b1 = _b1;
                this.hh_b2 = _b2;
                this.hh_tw = _tw;
                this.hh_tf1 = _tf1;
                this.hh_tf2 = _tf2;
                this.hh_sty = _sty;
                this.name = _Name;

            }
            //用法2：新构造一个成型构件类
            public Formed_HH(Formed_HH other)
            {
                //其实是一个复制构造函数，主要用于 将做完修改的设置重新应用起来
                this.hh_h = other.HH_h;
                // All seven dimensions and the identity values are copied through the properties,
                // so Pare_Num comes through as 7.
                this.hh_b1 = other.HH_b1;
                this.hh_b2 = other.HH_b2;
                this.hh_tw = other.HH_tw;
                this.hh_tf1 = other.HH_tf1;
                this.hh_tf2 = other.HH_tf2;
                this.hh_sty = other.HH_sty;
                this.name = other.Name;
                this.sec_Type = other.Sec_Type;
                this.type_Name = other.Type_Name;
                this.pare_Num = other.Pare_Num;
            }
            /// <summary>
            /// 用法3： 用xml文件构造
            /// </summary>
            /// <param name="xmlDat"></param>
            public Formed_HH(string xmlDat)
            {
                // Recognises the seven HH_ names. Names are matched exactly, so HH_TF1 and HH_TF2
                // are kept apart, and a lower-case hh_tf1 element would be ignored.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));//打开读取器
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)//内部结构是属性等参数，区分是否为结构应使用此函数
                    {
                        switch (reader.Name)
                        {
                            case "型钢":
                                this.Name = reader["Name"];
                                this.Type_Name = reader["Type"];
                                break;
                            case "HH_H":
                                this.hh_h = Convert.ToDouble(reader.ReadString());
                                break;
                            case "HH_B1":
                                this.hh_b1 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "HH_B2":
                                this.hh_b2 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "HH_TW":
                                this.hh_tw = Convert.ToDouble(reader.ReadString());
                                break;
                            case "HH_TF1":
                                this.hh_tf1 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "HH_TF2":
                                this.hh_tf2 = Convert.ToDouble(reader.ReadString());
                                break;
                            // HH_STY is read like every other dimension, as a double in the
                            // current culture.
                            case "HH_STY":
                                this.hh_sty = Convert.ToDouble(reader.ReadString());
                                break;

                        }

                    }
                }
            }
            /// <summary>
            /// 复制自身
            /// </summary>
            /// <returns></returns>
            public IFormedSecData selfCopy()
            {
                // Clones through the copy constructor and exposes the result through the
                // interface.
                Formed_HH other = new Formed_HH(this);
                return other;
            }
            #endregion

            #region 通过成型构件返回所有原始数据
            /// <summary>
            /// 利用成型构件返回上层原始数据结构体
            /// </summary>
            /// <returns></returns>
            public SecOriData outOriData()
            {
                // Builds the record with seven entries in sec_Para and one copied Formed_HH in
                // formed_Sub.
                SecOriData secOridata = new SecOriData();
                //第一个参数的填充
                secOridata.CombingMode = "型钢";
                secOridata.Sec_Name = this.Name;
                secOridata.Sec_Type = this.Sec_Type;
                secOridata.Type_Name = this.Type_Name;
                secOridata.Pare_Num = this.Pare_Num;
                secOridata.Formed_Num = 1;
                secOridata.AnoCal_Num = 0;
                //第二个参数的填充
                secOridata.sec_Para = new Hashtable(); //用于填充参数的表的定义
                // Hashtable does not keep insertion order, so consumers must look values up by key
                // rather than enumerate them in the order they were added.
                secOridata.sec_Para.Add("HH_H", this.hh_h);
                secOridata.sec_Para.Add("HH_B1", this.hh_b1);
                secOridata.sec_Para.Add("HH_B2", this.hh_b2);
                secOridata.sec_Para.Add("HH_TW", this.hh_tw);
                secOridata.sec_Para.Add("HH_TF1", this.hh_tf1);
                secOridata.sec_Para.Add("HH_TF2", this.hh_tf2);
                secOridata.sec_Para.Add("HH_STY", this.hh_sty);
                //第三部分填充
                secOridata.formed_Sub = new ArrayList();
                Formed_HH tempdat = new Formed_HH(this);
                secOridata.formed_Sub.Add(tempdat);
                return secOridata;
            }
            #endregion

            #region 成型构件类导出XML字符串（用于保存的配置文件中为字符串）
            /// <summary>
            /// 已经写好的接口，直接使用即可
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                // Each call returns indented text holding one 型钢 element with seven children.
                String xmlStr = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;//是否换行  
                settings.Encoding = System.Text.Encoding.UTF8;//设置编码                 
                MemoryStream ms = new MemoryStream();                       //新建流zzz
                XmlWriter writer = XmlWriter.Create(ms, settings);          //不知道是什么东东
                this.xmlData(ref writer);                                    //这里是在之前类中定义的接口
                writer.Flush();
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);                     //创建数据流
                xmlStr = sr.ReadToEnd();                                    //读取数据流内存储的字符串
                ms.Close();                                                 //关闭数据流
                return xmlStr;                                              //返回
            }
            /// <summary>
            /// Writes the seven parameters in the same order as the constructor arguments. The
            /// reader matches by name, so reloading does not depend on this order.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {

                writer.WriteStartElement("型钢");//项目的根节点
                writer.WriteAttributeString("Name", this.Name.ToString());//项目的属性
                writer.WriteAttributeString("Type", this.Type_Name.ToString());//项目的属性
                                                                               //下面编写项目参数
                writer.WriteElementString("HH_H", this.hh_h.ToString());
                writer.WriteElementString("HH_B1", this.hh_b1.ToString());
                writer.WriteElementString("HH_B2", this.hh_b2.ToString());
                writer.WriteElementString("HH_TW", this.hh_tw.ToString());
                writer.WriteElementString("HH_TF1", this.hh_tf1.ToString());
                writer.WriteElementString("HH_TF2", this.hh_tf2.ToString());
                writer.WriteElementString("HH_STY", this.hh_sty.ToString());
                //项目参数编写结束
                writer.WriteEndElement();
                //与根节点对应
            }
            #endregion


        }

        #endregion
        #endregion

        #region 补充用成型构件类 SubSecData
        [Serializable]
        public partial class SubSecData
        {
            //二级截面类，仅在做算术运算传递时使用，与原始数据类ORIDATA不同，这在该类中要储存截面的定位信息

            #region 定义的私有变量
            private Point p0;      //截面定心初始纵坐标
            /// <summary>
            /// SubSecData pairs one formed section with a placement, given by the point p0 and the
            /// angle ang0. The class does not convert or normalise the angle, so its unit is
            /// whatever the caller supplies.
            /// </summary>
            private double ang0;    //截面定心初始角度
            #endregion
            #region 定义的公有变量
            /// <summary>
            /// Point is the System.Windows.Point struct, so reading P0 returns a copy. Changing X
            /// or Y on that copy does not move the section; assign a new Point instead.
            /// </summary>
            public Point P0  //截面定心初始纵坐标
            {
                get
                {
                    return p0;
                }

                set
                {
                    p0 = value;
                }
            }


            public double Ang0  //截面定心初始角度
            {
                get
                {
                    return ang0;
                }

                set
                {
                    ang0 = value;
                }
            }
            /// <summary>
            /// Public field holding any IFormedSecData. It is stored by reference, so a caller that
            /// must keep it apart from later edits to the original should pass selfCopy().
            /// </summary>
            public IFormedSecData formedSec;  //成型构件之一----在计算求出的一二级截面都不同的情况下，一级截面储存的是其成型构件类的数据。
            #endregion

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="_formedSec"></param>
            /// <param name="_p0"></param>
            /// <param name="_ang0"></param>
            public SubSecData(IFormedSecData _formedSec, Point _p0, double _ang0 = 0)
            {
                // Stores the arguments as given. ang0 defaults to 0 when omitted, and _formedSec
                // is neither copied nor checked for null.
                p0 = _p0;
                ang0 = _ang0;
                this.formedSec = _formedSec;
            }

        }
        #endregion



    }
}
