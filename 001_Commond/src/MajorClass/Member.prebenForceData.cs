/*
 * Serializes the input data of a member under axial force with bending to an XML fragment and
 * rebuilds it from one, and writes the result record of an axially loaded member. prebenForceData
 * keeps forces in N, moments in N·mm and lengths in mm. On the way out the writer divides by 1000
 * or 1000000, and the string-reading constructor multiplies back, so a write followed by a read in
 * the same culture gives the same numbers. The section, batten plate and lacing data write
 * themselves into the same writer. On reading, each of those elements is cut out whole as outer
 * XML and passed to its own constructor. The string overload of xmlData only wraps the writer
 * overload around a memory stream.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    public partial class Member
    {
        

       // 轴心受力构件结果
       public partial class AxleForceData
       {
           // 结果
           public partial struct Result
           {
               /// <summary>
               /// Writes all result fields as child elements of one wrapping element, formatting
               /// numbers with ToString in the current culture.
               /// </summary>
               public void xmlData(ref XmlWriter writer)
               {
                   // 轴心受力构件计算结果
                   writer.WriteStartElement("轴心受力构件计算结果");
                   writer.WriteElementString("Intensity", Intensity.ToString());
                   writer.WriteElementString("Intensity_r", Intensity_r.ToString());
                   writer.WriteElementString("Intensity_r1", Intensity_r1.ToString());
                   writer.WriteElementString("Intensity1", Intensity1.ToString());
                   writer.WriteElementString("Intensity2", Intensity2.ToString());
                   writer.WriteElementString("Ltype", Ltype.ToString());
                   writer.WriteElementString("ltr1", ltr1.ToString());
                   writer.WriteElementString("ltr2", ltr2.ToString());
                   writer.WriteElementString("Stability", Stability.ToString());
                   writer.WriteElementString("Stability_r", Stability_r.ToString());
                   writer.WriteElementString("Q1", Q1.ToString());
                   writer.WriteElementString("Q2", Q2.ToString());
                   // A null char marks sos1 or sos2 as unset and is written as an empty element,
                   // since XML 1.0 cannot carry U+0000.
                   writer.WriteElementString("sos1", sos1 == '\0' ? string.Empty : sos1.ToString());
                   writer.WriteElementString("sos2", sos2 == '\0' ? string.Empty : sos2.ToString());
                   writer.WriteElementString("la1", la1.ToString());
                   writer.WriteElementString("errorInfo", errorInfo);
                   writer.WriteEndElement();
               }
           };
       }
    /// <summary>
       // 拉／压弯受力构件输出结果
       /// </summary>
       [Serializable]
       public partial class prebenForceData
       {
           // 输入数据
           // 外力
           public double N;	    //轴向力
           public double Mx;	    //关于强轴(x方向）的弯矩
           public double My;	    //关于弱轴(y方向）的弯矩
           /// <summary>
           /// These ratio fields are written and read unchanged, with no unit conversion.
           /// </summary>
           public double A_r;    //构件截面积/构件的有效净截面积（仅适用于拉弯构件）
           public double Wx_r;   //构件毛截面对强轴包括塑性发展系数的截面模量/构件净截面对强轴的截面模量（仅适用于拉弯构件）
           public double Wy_r;   //构件毛截面对弱轴包括塑性发展系数的截面模量/构件净截面对弱轴的截面模量（仅适用于拉弯构件）
           public double Lox;		//整个构件对强轴x的计算长度
           public double Loy;		//整个构件对弱轴y的计算长度
           public double Llim;	//构件容许长细比
           public double la_r;   //计算构件的长细比时考虑缀板、缀条影响而采用的换算长细比与Loy/iy的比值（仅适用于压弯构件）
           public double Bmx;    //所计算构件段内，较大端在截面x平面内的等效弯矩系数
           public double Btx;    //所计算构件段内，较小端在截面x平面内的等效弯矩系数
           public double Bmy;	//所计算构件段内，较大端在截面y平面内的等效弯矩系数
           public double Bty;	//所计算构件段内，较小端在截面y平面内的等效弯矩系数
           public double l1;     //所计算构件段长度
           public bool bCantilever;  // 1,悬伸构件
           /// <summary>
           /// Only values 0, 1 and 2 have an XML text, and only when bCantilever is true; any other
           /// value writes no Force_Type element.
           /// </summary>
           public int force_type;  // 悬伸构件受力类型
           public int mat;       // 材料编号
           // 缀板缀条参数选项，0. 不用; 1.用缀板; 2.用缀条
           public int useboard_strip;
           /// <summary>
           /// pSec, bd and sp may be null; the writer skips a null part, and the reading
           /// constructor leaves each one null unless its element is present.
           /// </summary>
           public section.SecData pSec;       // 截面类型
           public boardData bd;               // 缀板信息	
           public stripData sp;               // 缀条信息	
           public Result res;
           public Result_Board result_strip;
           public Result_Strip result_board;
           /// <summary>
           /// Defaults describe a member under 1000 N tension with no moments, 1000 mm lengths,
           /// unit ratios and factors, limit slenderness 150 and no section. Only this constructor
           /// sets them, so the XML constructor leaves zero in any field whose element is absent.
           /// </summary>
           public prebenForceData()
           {
               N = 1000;
               Mx = 0;
               My = 0;
               A_r = 1.0;
               Wx_r = 1.0;
               Wy_r = 1.0;
               Lox = 1000;
               Loy = 1000;
               Llim = 150;
               la_r = 1.2;
               Bmx = 1.0;
               Btx = 1.0;
               Bmy = 1.0;
               Bty = 1.0;
               l1 = 1000;
               bCantilever = false;
               force_type = 0;
               mat = 1;
               useboard_strip = 0;
               pSec = null;
               bd = null;
               sp = null;
           }
           // 受力信息数据生成的Xmldata文件
           // 取得xml数据内容，用于写入项目文件结点
           public string xmlData()
           {
               string xdata = null;
               XmlWriterSettings xs = new XmlWriterSettings();
               xs.Indent = true;
               xs.Encoding = System.Text.Encoding.UTF8;
               // The writer fills this stream, which must be flushed and rewound before reading,
               // or ReadToEnd returns nothing.
               MemoryStream m = new MemoryStream();
               XmlWriter writer = XmlWriter.Create(m, xs);
               xmlData(ref writer);
               // Flush pushes any output still buffered in the writer into the stream; without it
               // the string would be cut short.
               writer.Flush();
               m.Position = 0;
               // StreamReader detects the UTF-8 byte order mark that the UTF-8 setting makes the
               // writer emit, so the mark does not appear in the returned string.
               StreamReader sr = new StreamReader(m);
               xdata = sr.ReadToEnd();
               m.Close();
               return xdata;
           }
           /// <summary>
           /// Writes one outer element holding, in order, load data, material, section and lacing.
           /// It is closed at the end and the writer is flushed but not closed, so the caller can
           /// keep writing.
           /// </summary>
           public void xmlData(ref XmlWriter writer)
           {
               // Built only to supply Mat_name for the material element.
               steelStruc.matF ms = new steelStruc.matF(mat, 2);
               // The sign of N picks the element name: positive is tension, zero or negative is
               // compression. For example, N = -250000 writes 压弯受力构件 with N as -250. The reader
               // ignores this name, and the sign of N read back decides again.
               if (N > 0)
                   // 拉弯构件荷载数据
                   writer.WriteStartElement("拉弯受力构件");
               else
                   // 压弯构件荷载数据
                   writer.WriteStartElement("压弯受力构件");
               // 悬伸构件受力数据
               writer.WriteStartElement("荷载信息");
               if (bCantilever)
                   writer.WriteAttributeString("Cantilever", "是");
               else
                   writer.WriteAttributeString("Cantilever", "否");
               writer.WriteAttributeString("lenUnit", "m");
               writer.WriteAttributeString("forceUnit", "kN");
               // Converts N to kN, N·mm to kN·m and mm to m, matching the unit attributes. For
               // example, N = 1000 writes 1, Mx = 2500000 writes 2.5 and Lox = 3000 writes 3.
               writer.WriteElementString("N", (N / 1000).ToString());
               writer.WriteElementString("Mx", (Mx / 1000000).ToString());
               writer.WriteElementString("My", (My / 1000000).ToString());
               writer.WriteElementString("Area_Ratio", A_r.ToString());
               writer.WriteElementString("Wx_Ratio", Wx_r.ToString());
               // Wy_r has no element of its own: the window takes it from the same box as Wx_r,
               // so the loader sets both from Wx_Ratio.
               writer.WriteElementString("Llim", Llim.ToString());
               writer.WriteElementString("Lox", (Lox / 1000).ToString());
               writer.WriteElementString("Loy", (Loy / 1000).ToString());
               writer.WriteElementString("L_Ratio", (la_r.ToString()));
               writer.WriteElementString("Bmx", Bmx.ToString());
               writer.WriteElementString("Btx", Btx.ToString());
               writer.WriteElementString("Bmy", Bmy.ToString());
               writer.WriteElementString("Bty", Bty.ToString());
               // For a non-cantilever, no Force_Type is written and the reader leaves force_type
               // at 0.
               if (bCantilever)
               {
                   switch(force_type)
                   {
                       case  0:
                           writer.WriteElementString("Force_Type", "集中荷载作用在上翼缘");
                           break;
                       case  1:
                            writer.WriteElementString("Force_Type", "集中荷载作用在下翼缘");
                            break;
                       case  2:
                           writer.WriteElementString("Force_Type", "均布荷载作用在上翼缘"); break;
                   }
                
               }
               // Dist_out is written for every member, whether cantilever or not.
               writer.WriteElementString("Dist_out", (l1 / 1000).ToString());
               writer.WriteEndElement();
               
               // 材料数据
               writer.WriteStartElement("材料信息");
               writer.WriteAttributeString("Type", "钢材");
               // The reader uses only mat_No; the Name element is not read back.
               writer.WriteAttributeString("mat_No", mat.ToString());
               writer.WriteElementString("Name", ms.Mat_name);
               writer.WriteEndElement();

               // 截面数据
               if (pSec != null)
               {
                   // sec_Comp and sec_Cal are run on every write, just before the section writes
                   // itself.
                   pSec.sec_Comp();
                   pSec.sec_Cal();
                   pSec.xmlData(ref writer);
               }
               // 格构参数选项
               if (useboard_strip != 0)
               {
                   // 格构参数
                   writer.WriteStartElement("缀板缀条信息");
                   // Only 1 and 2 set a Type. Any other nonzero value writes an empty 缀板缀条信息
                   // element, which the reader turns back into 0.
                   if (useboard_strip == 1)
                   {
                       writer.WriteAttributeString("Type", "board");
                       // If the chosen object is null, the element keeps its Type but has no
                       // child, so reading restores useboard_strip while bd or sp stays null.
                       if (bd != null)
                           bd.xmlData(ref writer);
                   }
                   if (useboard_strip == 2)
                   {
                       writer.WriteAttributeString("Type", "strip");
                       if (sp != null)
                           sp.xmlData(ref writer);
                   }
                   writer.WriteEndElement();
               }
               writer.WriteEndElement();             
               writer.Flush();
           }
           /// <summary>
           /// Parses a fragment made by xmlData. Elements are matched by name at any depth and in
           /// any order, and unknown names are skipped. The section, batten and lacing elements are
           /// consumed whole, so names inside them never reach this switch.
           /// </summary>
           public prebenForceData(string xmlData)
           {
               XmlReader reader = XmlReader.Create(new StringReader(xmlData));
               // Stays 0 unless a 缀板缀条信息 element with a known Type is found.
               useboard_strip = 0;
               bool skipRead = false;
               // When skipRead is true, the loop tests the node the reader already sits on instead
               // of calling Read, so a sibling right after a consumed part is not lost.
               while (skipRead || reader.Read())
               {
                   skipRead = false;
                   if (reader.NodeType == XmlNodeType.Element)
                   {
                       switch (reader.Name)
                       {
                           case "荷载信息":
                               // A missing attribute, or any value other than 是 or 否, leaves
                               // bCantilever false.
                               switch (reader["Cantilever"])
                               {
                                   case "是":
                                       bCantilever = true; break;
                                   case "否":
                                       bCantilever = false; break;
                               }
                               break;
                           case "N":
                               N = Convert.ToDouble(reader.ReadString());
                               N = N * 1000;
                               break;
                           case "Mx":
                               Mx = Convert.ToDouble(reader.ReadString());
                               // Converts kN·m back to N·mm, so 2.5 becomes 2500000.
                               Mx = Mx * 1000000;
                               break;
                           case "My":
                               My = Convert.ToDouble(reader.ReadString());
                               My = My * 1000000;
                               break;
                           case "Area_Ratio":
                               A_r = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Wx_Ratio":
                               Wx_r = Convert.ToDouble(reader.ReadString());
                               // Wy_r always takes the value read for Wx_r.
                               Wy_r = Wx_r;
                               break;
                           case "Llim":
                               Llim = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Lox":
                               Lox = Convert.ToDouble(reader.ReadString());
                               Lox = Lox * 1000;
                               break;
                           case "Loy":
                               Loy = Convert.ToDouble(reader.ReadString());
                               Loy = Loy * 1000;
                               break;
                           case "L_Ratio":
                               la_r = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Bmx":
                               Bmx = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Btx":
                               Btx = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Bmy":
                               Bmy = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Bty":
                               Bty = Convert.ToDouble(reader.ReadString());
                               break;
                           case "Force_Type":
                               // Text outside the three known load cases leaves force_type
                               // unchanged.
                               switch (reader.ReadString())
                               {
                                   case "集中荷载作用在上翼缘":
                                       force_type = 0; break;
                                   case "集中荷载作用在下翼缘":
                                       force_type = 1; break;
                                   case "均布荷载作用在上翼缘":
                                       force_type = 2; break;
                                   default:
                                       break;
                               }
                               break;
                           case "Dist_out":
                               l1 = Convert.ToDouble(reader.ReadString());
                               l1 = l1 * 1000;
                               break;
                           case "材料信息":
                               // If mat_No is missing, Convert.ToInt32 receives null and gives 0.
                               mat = Convert.ToInt32(reader["mat_No"]);
                               break;
                           case "截面信息":
                               // ReadOuterXml already moves the reader past this element, onto
                               // the following node, so the loop does not Read again.
                               string secData = reader.ReadOuterXml();
                               pSec = new section.SecData(secData);
                               skipRead = true;
                               break;
                           case "缀板缀条信息":
                               // Only the Type attribute sets the option; which child element is
                               // present decides whether bd or sp is built, and both could be.
                               if (reader["Type"] == "board")
                                   useboard_strip = 1;
                               if (reader["Type"] == "strip")
                                   useboard_strip = 2;
                               break;
                           case "缀板信息":
                               // Uses the same ReadOuterXml pattern as the section, so skipRead
                               // prevents one extra Read.
                               string boardXml = reader.ReadOuterXml();
                               bd = new boardData(boardXml);
                               skipRead = true;
                               break;
                           case "缀条信息":
                               string stripXml = reader.ReadOuterXml();
                               sp = new stripData(stripXml);
                               skipRead = true;
                               break;
                       }
                   }
               }
           }
       }
    }
}
