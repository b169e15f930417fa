/*
 * Models axially loaded steel members. AxleForceData holds load, length, bolt, material, section
 * and lacing inputs, and MainCalc turns them into strength, slenderness, overall-stability and
 * local-stability checks. It writes numbers into res and a tagged report string into res.doc_out.
 * The inputs round-trip through XML: xmlData writes force in kN and lengths in m, and the string
 * constructor reads them back and multiplies by 1000. pSec must be assigned, in code or from the
 * 截面信息 element, before MainCalc runs. Each string-returning xmlData builds its text by driving the
 * matching XmlWriter overload over a memory stream.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Xml;
using static Commond.MajorClass.steelStruc;

#endregion

namespace Commond.MajorClass
{
    public partial class Member
        {
        #region Nested type: bendForceData

            public partial class bendForceData
        {
            #region Nested type: Result

            /// <summary>
            /// Result record for a bending member check. Its XML carries every numeric field plus
            /// errorInfo, but doc_out is never written, so the report text does not survive
            /// serialization.
            /// </summary>
            [Serializable]
                public struct Result
            {
                public double tao;
                public double tao_r;
                public double Intensity;
                public double Intensity_r;
                public double fb;
                public double Stability;
                public double Stability_r;
                public string doc_out;
                public string errorInfo;

                public string xmlData()
                {
                    string _xmlString = null;
                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.Indent = true;
                    xws.Encoding = Encoding.UTF8;

                    // The writer only pushes buffered output into the stream on Flush. Flush must
                    // therefore come before the stream is rewound to position 0, or the reader
                    // would see truncated or empty XML.
                    var ms = new MemoryStream();
                    var writer = XmlWriter.Create(ms, xws);
                    xmlData(ref writer);
                    writer.Flush();
                    ms.Position = 0;
                    var srr = new StreamReader(ms);
                    _xmlString = srr.ReadToEnd();

                    // Only the memory stream is closed here. The returned string is already fully
                    // read, so closing cannot affect it.
                    ms.Close();

                    return _xmlString;
                }

                /// <summary>
                /// 获取xml数据串.
                /// </summary>
                public void xmlData(ref XmlWriter writer)
                {
                    // A null errorInfo is written as an empty element.
                    writer.WriteStartElement("受弯构件计算结果");
                    // Each double is written with ToString() under the current culture, so the
                    // decimal separator in the XML follows the machine's regional settings.
                    writer.WriteElementString("Intensity", Intensity.ToString());
                    writer.WriteElementString("Intensity_r", Intensity_r.ToString());
                    writer.WriteElementString("tao", tao.ToString());
                    writer.WriteElementString("tao_r", tao_r.ToString());
                    writer.WriteElementString("fb", fb.ToString());
                    writer.WriteElementString("Stability", Stability.ToString());
                    writer.WriteElementString("Stability_r", Stability_r.ToString());
                    writer.WriteElementString("errorInfo", errorInfo);

                    writer.WriteEndElement();
                }
            }

            #endregion
        }
        #endregion

        #region Nested type: AxleForceData

        [Serializable]
            public partial class AxleForceData
        {
            /// <summary>
            /// Held in newtons: a positive value is tension, a negative value is compression. XML
            /// and report output divide it by 1000, so 250000 is shown as 250 kN.
            /// </summary>
            public double N;         //轴力
            /// <summary>
            /// Divides the gross area in the strength formulas. A value of 0.9 raises the stress by
            /// about 11%, and 0 would divide by zero.
            /// </summary>
            public double A_r;       //截面削弱系数；
            /// <summary>
            /// Lox and Loy are held in millimetres. XML and report output divide by 1000, so the
            /// default 1000 appears as 1 m.
            /// </summary>
            public double Lox;       //杆件计算长度；
            public double Loy;       //杆件计算长度；
            /// <summary>
            /// MainCalc compares x, y and the ltry0 slenderness from GetLTRatio against this limit,
            /// and flags the member if any of them exceeds it.
            /// </summary>
            public double Llim;      //容许长细比
            /// <summary>
            /// The report prints this factor only when it differs from 1. It is also passed to
            /// GetLTRatio.
            /// </summary>
            public double la_r;  //长细比近似计算放大系数
            /// <summary>
            /// Consulted only for Sec_Type 3. A value of 1 fixes the stability reduction factor at
            /// 0.7 instead of deriving it from ltry0.
            /// </summary>
            public int long_link;     //单面连接不等边角钢长边连接；1；其它0；
            /// <summary>
            /// When 1, MainCalc uses the two-formula bolted-connection strength check, and xmlData
            /// writes the bolt counts. Any other value takes the single net-section formula.
            /// </summary>
            public int m_boltlink;   //验算摩擦型高强螺栓连接处
            public int n1;			//最外列螺栓数
            /// <summary>
            /// n1 and n enter the ratio n1/n in double arithmetic. With m_boltlink == 1 and n == 0
            /// the result becomes an infinity or NaN instead of throwing.
            /// </summary>
            public int n;			//构件一端(K接头部分）的高强螺栓数
            /// <summary>
            /// Material number. MainCalc prints a grade name only for 1 through 4, and also passes
            /// the number to matF to obtain f and fy.
            /// </summary>
            public int mat;			//钢材型号
            /// <summary>
            /// Selects which lacing object is serialized and checked. 0 means none; only the values
            /// 1 and 2 are recognised by the branches below.
            /// </summary>
            public int useboard_strip;//1使用缀板，2使用缀条
            /// <summary>
            /// MainCalc dereferences this without a null check, so it must be set before MainCalc
            /// is called.
            /// </summary>
            public section.SecData pSec;    //截面数据.
            public boardData bd;    //缀板数据

            public stripData sp;    //缀条

            /// <summary>
            /// Filled by MainCalc. The report, error text and all computed stresses, ratios,
            /// coefficients and slenderness values end up here.
            /// </summary>
            public Result res;
            public Result_Board result_strip;
            public Result_Strip result_board;

            /// <summary>
            /// Defaults describe a 1 m member with no force, no net-area reduction, a slenderness
            /// limit of 150 and no lacing. Section and lacing data start null, so MainCalc cannot
            /// run until pSec is assigned.
            /// </summary>
            public AxleForceData()
            {
                N = 0;
                A_r = 1;
                Lox = 1000;      //杆件计算长度；
                Loy = 1000;      //杆件计算长度；
                Llim = 150;          //容许长细比
                la_r = 1.2;  //长细比近似计算放大系数
                long_link = 0;     //单面连接不等边角钢长边连接；1；其它0；
                m_boltlink = 0;  //验算螺栓连接处
                n1 = 0;
                n = 0;
                mat = 1;        //钢材型号默认为Q235
                useboard_strip = 0;//默认不使用缀板缀条
                pSec = null;
                bd = null;
                sp = null;
            }
            /// <summary>
            /// 获取xml数据串.
            /// </summary>
            /// <returns></returns>
            public string xmlData()
            {
                string _xmlString = null;
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                xws.Encoding = Encoding.UTF8;

                // Same memory-stream pattern as the other string-returning xmlData methods; all of
                // the content comes from the writer overload below.
                var ms = new MemoryStream();
                var writer = XmlWriter.Create(ms, xws);
                xmlData(ref writer);
                writer.Flush();
                ms.Position = 0;
                var srr = new StreamReader(ms);
                _xmlString = srr.ReadToEnd();

                ms.Close();

                return _xmlString;
            }

            /// <summary>
            /// 获取xml数据串.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                // This local matF shadows the mat field and is used only for the material name.
                // The numeric grade is read through this.mat below.
                var mat = new matF(this.mat, 2);

                writer.WriteStartElement("轴心受力构件");
                //folc Begin

                writer.WriteStartElement("荷载信息");
                // BoolValidate records the bolted-connection flag as 是 for 1 and 否 for anything
                // else. The XML constructor maps it back to 1 or 0.
                if (m_boltlink == 1)
                    writer.WriteAttributeString("BoolValidate", "是");
                else
                    writer.WriteAttributeString("BoolValidate", "否");

                writer.WriteAttributeString("lenUnit", "m");
                writer.WriteAttributeString("forceUnit", "kN");
                // Scaled to the kN and m declared in the attributes above. The XML constructor
                // multiplies by 1000 again, so N = 300000 is stored as 300 and read back as
                // 300000.
                writer.WriteElementString("N", (N / 1000).ToString());
                writer.WriteElementString("Area_Ratio", A_r.ToString());
                writer.WriteElementString("Llim", Llim.ToString());
                writer.WriteElementString("Lox", (Lox / 1000).ToString());
                writer.WriteElementString("Loy", (Loy / 1000).ToString());
                writer.WriteElementString("L_Ratio", la_r.ToString());
                // Bolt counts appear only when the connection check is on, so a file written with
                // the flag off leaves n1 and n at 0 when read back.
                if (m_boltlink == 1)
                {
                    writer.WriteElementString("Out_Count", n1.ToString());
                    writer.WriteElementString("End_Count", n.ToString());
                }
                writer.WriteEndElement();
                //folc End

                //mat begin

                writer.WriteStartElement("材料信息");
                writer.WriteAttributeString("Type", "钢材");
                writer.WriteAttributeString("mat_No", this.mat.ToString());
                writer.WriteElementString("Name", mat.Mat_name);
                writer.WriteEndElement();

                //mat end

                if (pSec != null)
                {
                    // The section recomputes its derived properties before it writes itself, with
                    // sec_Comp run before sec_Cal. Serializing therefore changes pSec's computed
                    // state.
                    pSec.sec_Comp();
                    pSec.sec_Cal();

                    pSec.xmlData(ref writer);
                }

                // A lacing element is written only when lacing is selected. The board or strip
                // child is written only when the matching object exists, so a selected but null
                // lacing leaves the element with just its Type attribute.
                if (useboard_strip != 0)
                {
                    writer.WriteStartElement("缀板缀条信息");
                    if (useboard_strip == 1)
                    {
                        writer.WriteAttributeString("Type", "board");
                        if (bd != null)
                        {
                            bd.xmlData(ref writer);
                        }
                    }

                    if (useboard_strip == 2)
                    {
                        writer.WriteAttributeString("Type", "strip");
                        if (sp != null)
                        {
                            sp.xmlData(ref writer);
                        }
                    }
                    writer.WriteEndElement();
                }

                // Closes the 轴心受力构件 element and flushes, so string output is complete even if the
                // caller does not flush.
                writer.WriteEndElement();
                writer.Flush();
            }

            /// <summary>
            /// Rebuilds the inputs from XML written by xmlData. The parameterless constructor is
            /// not chained, so any field whose element is absent stays at its type default. For
            /// example, a missing Area_Ratio leaves A_r at 0, not 1.
            /// </summary>
            public AxleForceData(string xmlData)
            {
                XmlReader xReader = XmlReader.Create(new StringReader(xmlData));
                useboard_strip = 0;
                while (xReader.Read())
                {
                    // Elements are matched by name wherever they occur in the document, not only
                    // under their expected parent.
                    if ((xReader.NodeType == XmlNodeType.Element) && xReader.IsStartElement())
                    {
                        if (xReader.Name == "荷载信息")
                        {
                            // Any other value, or a missing attribute, leaves m_boltlink at its
                            // default of 0.
                            switch (xReader["BoolValidate"])
                            {
                                case "是":
                                    m_boltlink = 1;
                                    break;
                                case "否":
                                    m_boltlink = 0;
                                    break;
                            }
                        }

                        if (xReader.Name == "N")
                        {
                            N = Convert.ToDouble(xReader.ReadString()) * 1000;
                        }

                        if (xReader.Name == "Area_Ratio")
                        {
                            A_r = Convert.ToDouble(xReader.ReadString());
                        }

                        if (xReader.Name == "Llim")
                        {
                            Llim = Convert.ToDouble(xReader.ReadString());
                        }

                        if (xReader.Name == "Lox")
                        {
                            Lox = Convert.ToDouble(xReader.ReadString()) * 1000;
                        }

                        if (xReader.Name == "Loy")
                        {
                            Loy = Convert.ToDouble(xReader.ReadString()) * 1000;
                        }

                        if (xReader.Name == "L_Ratio")
                        {
                            la_r = Convert.ToDouble(xReader.ReadString());
                        }
                        if (xReader.Name == "Out_Count")
                        {
                            n1 = Convert.ToInt32(xReader.ReadString());
                        }
                        if (xReader.Name == "End_Count")
                        {
                            n = Convert.ToInt32(xReader.ReadString());
                        }

                        if (xReader.Name == "材料信息")
                        {
                            // If mat_No is missing, Convert.ToInt32 on a null string yields 0,
                            // which matches none of the named grades in MainCalc.
                            mat = Convert.ToInt32(xReader["mat_No"]);
                        }

                        if (xReader.Name == "截面信息")
                        {
                            string rdata;	//满足条件的xml
                            // ReadOuterXml consumes the whole subtree, so child elements of the
                            // section are not matched by the name checks in this loop. The section
                            // data parses them itself.
                            rdata = xReader.ReadOuterXml();
                            pSec = new section.SecData(rdata);
                        }

                        if (xReader.Name == "缀板缀条信息")
                        {
                            // A Type other than board or strip leaves useboard_strip at 0. In that
                            // case bd or sp may still be loaded below, but MainCalc will not check
                            // them.
                            if (xReader["Type"] == "board")
                            {
                                useboard_strip = 1;
                            }
                            if (xReader["Type"] == "strip")
                            {
                                useboard_strip = 2;
                            }
                        }

                        if (xReader.Name == "缀板信息")
                        {
                            string rdata;	//满足条件的xml
                            rdata = xReader.ReadOuterXml();
                            bd = new boardData(rdata);
                        }

                        if (xReader.Name == "缀条信息")
                        {
                            string rdata;	//满足条件的xml
                            rdata = xReader.ReadOuterXml();
                            sp = new stripData(rdata);
                        }
                    }
                }
            }

            /// <summary>
            /// Runs all checks in a fixed order and writes the report to res.doc_out. It returns
            /// false only when GetLTRatio fails. Failed checks append a line tagged "\ra" and still
            /// return true, so callers must inspect the ratios in res. When is_simple is true, the
            /// lines showing the formula with numbers substituted are skipped.
            /// </summary>
            public bool MainCalc(bool is_simple)
            {
                // Each report line starts with "\r" and a one-character tag. Lines tagged "8"
                // carry formulas using '#' and ';' separators, and every failing check in this
                // method uses tag "a".
                string doc = "\rb已知参数";

                doc = doc + "\r4轴力：" + ftostr_s(N / 1000) + "kN";
                // N == 0 gets no tension or compression label and later follows the compression
                // path.
                if (N > 0)
                {
                    doc += "(拉力)";
                }
                else if (N < 0)
                {
                    doc += "(压力)";
                }

                doc = doc + "\r4截面削弱系数：" + ftostr_s(A_r);
                doc = doc + "\r4容许长细比：" + ftostr_s(Llim);
                doc = doc + "\r4对X轴的计算长度：" + ftostr_s(Lox / 1000) + "m";
                doc = doc + "\r4对Y轴的计算长度：" + ftostr_s(Loy / 1000) + "m";

                if (la_r != 1)
                {
                    doc = doc + "\r4长细比近似计算放大系数：" + ftostr_s(la_r);
                }

                if (useboard_strip == 1)
                {
                    doc = doc + "\r4缀件采用缀板，缀件计算见后";
                }

                if (useboard_strip == 2)
                {
                    doc = doc + "\r4缀件采用缀条，缀件计算见后";
                }

                if (m_boltlink == 1)
                {
                    doc = doc + "\r4验算摩擦型高强螺栓连接处";
                    doc = doc + "\r4构件一端的高强螺栓数：" + itostr(n);
                    doc = doc + "\r4最外列高强螺栓数：" + itostr(n1);
                }

                // Grade names exist only for material numbers 1 to 4. Any other number prints no
                // material line, but it is still passed to matF.
                switch (this.mat)
                {
                    case 1:
                        doc += "\r4材料：Q235"; break;
                    case 2:
                        doc += "\r4材料：Q345"; break;
                    case 3:
                        doc += "\r4材料：Q390"; break;
                    case 4:
                        doc += "\r4材料：Q420"; break;
                }

                // f and fy come from matF for the section's o_tMax value. f divides every stress
                // ratio, and fy feeds the stability coefficients.
                matF mat = new matF(this.mat, pSec.sec_Add.o_tMax);
                Double f = mat.Mat_f;
                Double fy = mat.Mat_fy;

                doc = doc + "\r4截面规格：" + pSec.OriData.Sec_Name;
                // Sec_Type 0 marks a user-defined section. Any other type adds a reference to an
                // image named after the type number, for example jm2.gif for type 2.
                if (pSec.OriData.Sec_Type == 0)
                {
                    doc = doc + "\r4截面为自定义截面";
                }
                else
                {
                    doc = doc + "\r0../SubForm/Section/img/jm" + itostr(pSec.OriData.Sec_Type) + ".gif;1";
                }

                doc = doc + "\r2轴心受力构件强度计算";

                if (m_boltlink == 1)
                {
                    // Stress at the bolted section, reduced by the share of force already
                    // transferred by the outer bolt row. Example: |N| = 200000, area 2000, A_r =
                    // 1, n1 = 2, n = 4 gives 100 × (1 − 0.25) = 75 MPa.
                    res.Intensity1 = Math.Abs(N) / pSec.sec_Ret.o_Area / A_r * (1 - 0.5 * n1 / n);
                    doc = doc + "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-2";
                    doc = doc + "\r8σ=(1+0.5#SUB(n,1)/n)#N/SUB(A,n)#≤f;5.1.1-2";
                    if (!is_simple)
                        doc = doc + "\r8σ=" + "(1+0.5#" + ftostr(n1) + "/(" + ftostr(n) + "))#" + ftostr(Math.Abs(N)) + "/(" + ftostr(pSec.sec_Ret.o_Area) + "*" + ftostr(A_r) + ");";
                    doc = doc + "\r8σ=" + ftostr(res.Intensity1) + "#Mpa;";

                    // Gross-section stress without A_r. In the example above it is 200000 / 2000 =
                    // 100 MPa.
                    res.Intensity2 = Math.Abs(N) / pSec.sec_Ret.o_Area;
                    doc = doc + "\r4根据公式5.1.1-3";
                    doc = doc + "\r8σ=#N/A#≤f;5.1.1-3";
                    if (!is_simple)
                        doc = doc + "\r8σ=#" + ftostr(Math.Abs(N)) + "/(" + ftostr(pSec.sec_Ret.o_Area) + ");";
                    doc = doc + "\r8σ=" + ftostr(res.Intensity2) + "#Mpa;";

                    // The governing strength stress is the larger of the two, so the example gives
                    // 100 MPa.
                    if (res.Intensity1 < res.Intensity2)
                        res.Intensity = res.Intensity2;
                    else
                        res.Intensity = res.Intensity1;

                    doc = doc + "\r5强度最终值σ=" + ftostr_s(res.Intensity) + "Mpa";
                }
                else
                {
                    // Net-section stress: |N| / area / A_r. For example, 200000 / 2000 / 0.8 = 125
                    // MPa.
                    res.Intensity = Math.Abs(N) / pSec.sec_Ret.o_Area / A_r;
                    doc = doc + "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-1";
                    doc = doc + "\r8σ=#N/A#≤f;5.1.1-1";
                    if (!is_simple)
                        doc = doc + "\r8σ=#" + ftostr(Math.Abs(N)) + "/(" + ftostr(pSec.sec_Ret.o_Area) + "*" + ftostr(A_r) + ");";
                    doc = doc + "\r8σ=" + ftostr(res.Intensity) + "Mpa;";
                    doc = doc + "\r5净截面强度计算值σ=" + ftostr_s(res.Intensity) + "Mpa";
                }

                // The sign of N is dropped throughout, so tension and compression are checked on
                // magnitude alone.
                res.Intensity_r = res.Intensity / f;
                doc = doc + "\r5应力比=" + ftostr(res.Intensity_r);

                // For Sec_Type 2 and 3 the ratio is divided by 0.85, and the unreduced value is
                // kept in Intensity_r1. A ratio of 0.85 thus becomes 1.0.
                if (pSec.OriData.Sec_Type == 2 || pSec.OriData.Sec_Type == 3)
                {
                    doc += "\r4考虑角钢单面连接的强度折减系数0.85:";
                    res.Intensity_r1 = res.Intensity_r;
                    res.Intensity_r = res.Intensity_r / 0.85;
                    doc = doc + "\r5应力比=" + ftostr_s(res.Intensity_r);
                }

                // A failed strength check only adds a message; the slenderness and stability
                // checks still run.
                if (res.Intensity_r > 1)
                {
                    doc += "\ra强度不满足！！！";
                }

                //计算长细比
                res.sos1 = (Char)('a' + pSec.sec_Add.o_cla_Axi_X);
                res.sos2 = (Char)('a' + pSec.sec_Add.o_cla_Axi_Y);

                doc += "\r2整体稳定计算";
                doc += "\r4截面分类:对x轴为" + res.sos1 + "类,对y轴为" + res.sos2 + "类";

                doc += "\r3计算构件长细比";
                LTRR ltrr;
                string s = "";
                // Computes the x, y, ltry0 and limb slenderness into ltrr, and appends its own
                // report text to s. On failure that partial text and an error line are kept,
                // errorInfo is set, and the method stops before any stability result is written.
                if (!GetLTRatio(Lox, Loy, pSec, out ltrr, la_r, useboard_strip, bd, sp, is_simple, out s, out res.errorInfo))
                {
                    doc += s;
                    doc += "\ra截面类型有误，长细比计算异常退出！！！";
                    res.doc_out = doc;
                    return false;
                }
                doc += s;

                //检查长细比
                doc = doc + "\r4容许长细比为:" + Llim.ToString();
                // ltry0 is checked against the limit alongside the two axis values. A failure here
                // is reported but does not stop the calculation.
                if ((ltrr.ltrx > Llim) || (ltrr.ltry > Llim) || (ltrr.ltry0 > Llim))
                {
                    doc += "\ra长细比不满足！！！";
                }

                else
                {
                    doc += "\r5长细比满足！";
                }

                // Tension members skip the stability checks. Only the lacing calculation runs, and
                // res.la1, ltr1, ltr2, Q1 and Q2 are left unset on this path.
                if (N > 0)
                {
                    res.Stability = 0;
                    res.Stability_r = 0;
                    doc += "\r5受拉构件不计算稳定！";

                    // The lacing result is a local value. Only its report text is appended; its
                    // other fields are not kept on this object.
                    if (useboard_strip == 1 && bd != null)
                    {
                        Result_Board rlt = new Result_Board();
                        string s1 = "";
                        Calc_Board(this.mat, pSec, bd, out rlt, is_simple);
                        s1 = rlt.doc_out;
                        doc += s1;
                    }

                    if (useboard_strip == 2 && sp != null)
                    {
                        Result_Strip rlt = new Result_Strip();
                        var s1 = "";
                        Calc_Strip(this.mat, pSec, sp, out rlt, is_simple);
                        s1 = rlt.doc_out;
                        doc += s1;
                    }
                    res.doc_out = doc;
                    return true;
                }

                // Any CombingMode other than 型钢 and 实腹式 is treated as a built-up member, which
                // gets the limb slenderness checks.
                if (pSec.OriData.CombingMode != "型钢" && pSec.OriData.CombingMode != "实腹式")
                {
                    doc += "\r3分肢长细比检查";
                    doc = doc + "\r4分肢最大长细比为：" + ftostr_s(ltrr.la1);
                    doc += "\r4根据《钢结构设计规范 》GB50017-2003的第5.1.4条检查分肢长细比";
                    if (useboard_strip == 1)
                    {
                        doc += "\r4缀件为缀板";
                        if (ltrr.la1 > 40)
                        {
                            doc += "\ra分肢长细比不满足<=40的规定！！！";
                        }
                        else
                        {
                            doc += "\r5分肢长细比满足<=40的规定。";
                        }

                        // λmax is the larger axis slenderness, raised to at least 50. Example:
                        // ltrx = 40 and ltry = 45 give λmax = 50, so the board limit is 0.5 × 50 =
                        // 25 and the strip limit is 0.7 × 50 = 35.
                        Double lam_max = ltrr.ltrx > ltrr.ltry ? ltrr.ltrx : ltrr.ltry;
                        if (lam_max < 50) lam_max = 50;
                        doc = doc + "\r4构件两方向长细比较大值λ<sub>max</sub>为：" + ftostr_s(lam_max);
                        if (ltrr.la1 > lam_max * 0.5)
                        {
                            doc += "\ra分肢长细比不满足<=0.5*λ<sub>max</sub>的规定！！！";
                        }
                        else
                        {
                            doc += "\r5分肢长细比满足<=0.5*λ<sub>max</sub>的规定。";
                        }
                    }
                    else
                    {
                        // Every useboard_strip value other than 1, including 0, reaches this strip
                        // branch.
                        doc += "\r4缀件为缀条";
                        doc += "\r4（注:斜缀条与分肢构件轴线的夹角根据规范规定需在40°~70°之间。）";
                        Double lam_max = ltrr.ltrx > ltrr.ltry ? ltrr.ltrx : ltrr.ltry;
                        if (lam_max < 50) lam_max = 50;
                        doc = doc + "\r4构件两方向长细比较大值λ<sub>max</sub>为：" + ftostr_s(lam_max);
                        if (ltrr.la1 > lam_max * 0.7)
                        {
                            doc += "\ra分肢长细比不满足<=0.7*λ<sub>max</sub>的规定！！！";
                        }
                        else
                        {
                            doc += "\r5分肢长细比满足<=0.7*λ<sub>max</sub>的规定。";
                        }
                    }
                }

                // Slenderness results are stored only on the compression path.
                res.la1 = ltrr.la1;
                res.ltr1 = ltrr.ltrx;
                res.ltr2 = ltrr.ltry;

                //计算稳定性
                var Stability = 0d;
                var Stability_r = 0d;

                // φx and φy come from GetAxlespressStabCo, using each axis slenderness, fy and the
                // axis section class. Both values are kept in Q1 and Q2 before the smaller one is
                // chosen.
                doc += "\r3计算稳定系数φ";
                doc += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";

                //检查X方向稳定性

                Stability = GetAxlespressStabCo(ltrr.ltrx, fy, pSec.sec_Add.o_cla_Axi_X);
                doc += "\r4对x轴：截面属于" + (Char)('a' + pSec.sec_Add.o_cla_Axi_X) + "类";
                doc = doc + "\r4φ<sub>x</sub>=" + ftostr(Stability);

                //检查Y方向稳定性
                Stability_r = GetAxlespressStabCo(ltrr.ltry, fy, pSec.sec_Add.o_cla_Axi_Y);
                doc += "\r4对y轴：截面属于" + (Char)('a' + pSec.sec_Add.o_cla_Axi_Y) + "类";
                doc = doc + "\r4φ<sub>y</sub>=" + ftostr_s(Stability_r);

                res.Q1 = Stability;
                res.Q2 = Stability_r;

                // The smaller coefficient governs because it gives the larger stress.
                if (Stability_r < Stability)
                {
                    Stability = Stability_r;
                }
                doc = doc + "\r5取φ<sub>x</sub>与φ<sub>y</sub>二者的小值φ=" + ftostr_s(Stability);


                // Stability stress is |N| / (φ × area). Example: 300000 / (0.6 × 2500) = 200 MPa,
                // and with f = 215 the ratio is about 0.93.
                res.Stability = Math.Abs(N) / Stability / pSec.sec_Ret.o_Area;
                res.Stability_r = res.Stability / f;
                doc += "\r3计算稳定应力";
                doc += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.2-1";
                doc += "\r8N/φA#≤f;5.1.2-1";
                if (!is_simple)
                    doc = doc + "\r8σ=#" + ftostr(Math.Abs(N)) + "/(" + ftostr(Stability) + "*" + ftostr(pSec.sec_Ret.o_Area) + ");";
                doc = doc + "\r8σ=" + "#" + ftostr(res.Stability) + "#Mpa;";
                doc = doc + "\r5稳定应力σ=" + ftostr_s(res.Stability) + "Mpa";
                doc = doc + "\r5应力比=" + ftostr_s(res.Stability_r);

                // Types 2, 3 and 12 are rechecked with the y slenderness and class index 1, which
                // is class b. The result replaces the stability values only if it gives a larger
                // stress.
                if (pSec.OriData.Sec_Type == 2 || pSec.OriData.Sec_Type == 3 || pSec.OriData.Sec_Type == 12)
                {
                    doc += "\r3如按b类考虑到斜方向稳定";
                    Stability = GetAxlespressStabCo(ltrr.ltry, fy, 1);
                    Double Stability1 = Math.Abs(N) / Stability / pSec.sec_Ret.o_Area;

                    doc += "\r4φ=" + ftostr_s(Stability);
                    doc += "\r4稳定应力σ=" + ftostr_s(Stability1) + "Mpa";
                    if (Stability1 > res.Stability)
                    {
                        res.Stability = Stability1;
                        res.Stability_r = res.Stability / f;
                        doc += "\r5考虑斜向稳定应力比=" + ftostr_s(res.Stability_r);
                    }
                }

                if (pSec.OriData.Sec_Type == 2)
                {
                    doc += "\r4根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接等边角钢，考虑强度折减";
                    // Reduction factor from ltry0, capped at 1. Example: ltry0 = 100 gives 0.75,
                    // so a ratio of 0.6 becomes 0.8. Any ltry0 of about 267 or more hits the cap.
                    double Q_zhe = 0.6 + 0.0015 * ltrr.ltry0;
                    if (!is_simple)
                        doc = doc + "\r8ξ=#0.60+0.0015*" + ftostr(ltrr.ltry0) + "=#" + ftostr(Q_zhe) + ";";
                    if (Q_zhe > 1)
                    {
                        Q_zhe = 1;
                        if (!is_simple)
                            doc += "\r4ξ不应大于1";
                    }

                    doc = doc + "\r4计算稳定时的折减系数为：" + ftostr_s(Q_zhe);
                    res.Stability_r /= Q_zhe;
                    doc = doc + "\r5考虑单面连接等边角钢折减后的应力比=" + ftostr_s(res.Stability_r);
                }

                if (pSec.OriData.Sec_Type == 3)
                {
                    doc += "\r4根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接不等边角钢，考虑强度折减";
                    double Q_zhe;
                    // A long-leg connection uses a fixed factor of 0.7. Otherwise the factor is
                    // 0.5 + 0.0025 × ltry0, so ltry0 = 80 gives 0.7, and the cap of 1 is reached
                    // at ltry0 = 200.
                    if (long_link == 1)
                    {
                        Q_zhe = 0.7;
                        doc = doc + "\r4计算稳定时的折减系数为：" + ftostr_s(Q_zhe);
                    }
                    else
                    {
                        Q_zhe = 0.5 + 0.0025 * ltrr.ltry0;
                        if (!is_simple)
                            doc = doc + "\r8ξ=#0.50+0.0025*" + ftostr(ltrr.ltry0) + "=#" + ftostr(Q_zhe) + ";";
                        if (Q_zhe > 1)
                        {
                            Q_zhe = 1;
                            if (!is_simple)
                                doc += "\r4ξ不应大于1";
                        }

                        doc = doc + "\r4计算稳定时的折减系数为：" + ftostr_s(Q_zhe);
                    }

                    res.Stability_r /= Q_zhe;
                    doc = doc + "\r5考虑单面连接等边角钢折减后的应力比=" + ftostr_s(res.Stability_r);
                }

                // This single check follows the diagonal recheck and any angle reduction, so it
                // tests the final stability ratio.
                if (res.Stability_r > 1)
                {
                    doc += "\ra应力比不满足！！！";
                }

                //局部稳定

                if (pSec.sec_Add.o_h_tx != 0 || pSec.sec_Add.o_h_ty != 0 || pSec.sec_Add.o_b_t != 0 || pSec.sec_Add.o_b_t0 != 0)
                {
                    // The slenderness used for the width-to-thickness limits is clamped to 30–100.
                    // For example, a λ of 120 is used as 100, and 25 is used as 30.
                    double m0 = ltrr.ltrx > ltrr.ltry ? ltrr.ltrx : ltrr.ltry;
                    if (m0 < 30)
                        m0 = 30;
                    if (m0 > 100)
                        m0 = 100;
                    doc += "\r2局部稳定计算";

                    // Web checks use material strength for the section's o_Tx value, while the
                    // flange check below uses o_tMax. The two fy values can therefore differ.
                    matF mat1 = new matF(this.mat, pSec.sec_Add.o_Tx);
                    doc += "\r3腹板高厚比：";

                    if (pSec.sec_Add.o_h_tx != 0)
                    {
                        doc += "\r4垂直X轴方向：";
                        string doc1 = "";
                        // Only nonzero ratios are checked. The whole-section web check passes the
                        // real Sec_Type, whereas the limb checks below pass 0.
                        axWebStb(m0, pSec.OriData.Sec_Type, mat1.Mat_fy, pSec.sec_Add.o_h_tx, out doc1);
                        doc += doc1;
                    }

                    if (pSec.sec_Add.o_h_ty != 0)
                    {
                        doc += "\r4垂直Y轴方向：";
                        string doc1 = "";
                        axWebStb(m0, pSec.OriData.Sec_Type, mat1.Mat_fy, pSec.sec_Add.o_h_ty, out doc1);
                        doc += doc1;
                    }

                    if (pSec.sec_Add.o_b_t != 0 || pSec.sec_Add.o_b_t0 != 0)
                    {
                        matF mat2 = new matF(this.mat, pSec.sec_Add.o_tMax);
                        doc += "\r3翼缘宽厚比：";
                        string doc1 = "";
                        axFlStb(m0, mat2.Mat_fy, pSec.sec_Add.o_b_t, pSec.sec_Add.o_b_t0, out doc1);
                        doc += doc1;
                    }
                }

                //分肢稳定
                if (pSec.OriData.CombingMode != "型钢" && pSec.OriData.CombingMode != "实腹式")
                {
                    //上(左)分肢局部稳定校核
                    if (pSec.add_UL.o_h_tx != 0 || pSec.add_UL.o_h_ty != 0 || pSec.add_UL.o_b_t != 0 || pSec.add_UL.o_b_t0 != 0)

                    {
                        // Limb checks use the largest limb slenderness la1, clamped to 30–100 in
                        // the same way as the whole-section value.
                        double m0 = ltrr.la1;//基肢长细比
                        if (m0 < 30)
                            m0 = 30;
                        if (m0 > 100)
                            m0 = 100;
                        doc += "\r2上(左)分肢局部稳定";

                        matF mat1 = new matF(this.mat, pSec.add_UL.o_Tx);
                        // Here the web heading is added only when at least one web ratio is
                        // nonzero.
                        if (pSec.add_UL.o_h_tx != 0 || pSec.add_UL.o_h_ty != 0)
                        {
                            doc += "\r3腹板高厚比：";
                            if (pSec.add_UL.o_h_tx != 0)
                            {
                                doc += "\r4垂直X轴方向：";
                                string doc1 = "";
                                axWebStb(m0, 0, mat1.Mat_fy, pSec.add_UL.o_h_tx, out doc1);
                                doc += doc1;
                            }

                            if (pSec.add_UL.o_h_ty != 0)
                            {
                                doc += "\r4垂直Y轴方向：";
                                string doc1 = "";
                                axWebStb(m0, 0, mat1.Mat_fy, pSec.add_UL.o_h_ty, out doc1);
                                doc += doc1;
                            }
                        }
                        if (pSec.add_UL.o_b_t != 0 || pSec.add_UL.o_b_t0 != 0)
                        {
                            matF mat2 = new matF(this.mat, pSec.add_UL.o_tMax);
                            doc += "\r3翼缘宽厚比：";
                            string doc1 = "";
                            axFlStb(m0, mat2.Mat_fy, pSec.add_UL.o_b_t, pSec.add_UL.o_b_t0, out doc1);
                            doc += doc1;
                        }
                    }

                    //下（左）分肢局部稳定校核
                    if (pSec.add_DL.o_h_tx != 0 || pSec.add_DL.o_h_ty != 0 || pSec.add_DL.o_b_t != 0 || pSec.add_DL.o_b_t0 != 0)
                    {
                        double m0 = ltrr.la1;//基肢长细比
                        if (m0 < 30)
                            m0 = 30;
                        if (m0 > 100)
                            m0 = 100;
                        doc += "\r2下(左)分肢局部稳定";

                        matF mat1 = new matF(this.mat, pSec.add_DL.o_Tx);
                        if (pSec.add_DL.o_h_tx != 0 || pSec.add_DL.o_h_ty != 0)
                        {
                            doc += "\r3腹板高厚比：";
                            if (pSec.add_DL.o_h_tx != 0)
                            {
                                doc += "\r4垂直X轴方向：";
                                string doc1 = "";
                                axWebStb(m0, 0, mat1.Mat_fy, pSec.add_DL.o_h_tx, out doc1);
                                doc += doc1;
                            }

                            if (pSec.add_DL.o_h_ty != 0)
                            {
                                doc += "\r4垂直Y轴方向：";
                                string doc1 = "";
                                axWebStb(m0, 0, mat1.Mat_fy, pSec.add_DL.o_h_ty, out doc1);
                                doc += doc1;
                            }
                        }
                        if (pSec.add_DL.o_b_t != 0 || pSec.add_DL.o_b_t0 != 0)
                        {
                            matF mat2 = new matF(this.mat, pSec.add_DL.o_tMax);
                            doc += "\r3翼缘宽厚比：";
                            string doc1 = "";
                            axFlStb(m0, mat2.Mat_fy, pSec.add_DL.o_b_t, pSec.add_DL.o_b_t0, out doc1);
                            doc += doc1;
                        }
                    }
                    //右上分肢局部稳定校核
                    if (pSec.add_UR.o_h_tx != 0 || pSec.add_UR.o_h_ty != 0 || pSec.add_UR.o_b_t != 0 || pSec.add_UR.o_b_t0 != 0)
                    {
                        double m0 = ltrr.la1;//基肢长细比
                        if (m0 < 30)
                            m0 = 30;
                        if (m0 > 100)
                            m0 = 100;
                        doc += "\r2右上分肢局部稳定";

                        matF mat1 = new matF(this.mat, pSec.add_UR.o_Tx);
                        // For the right-hand limbs, the web heading is appended whenever the limb
                        // is checked at all, even if both web ratios are zero.
                        doc += "\r3腹板高厚比：";
                        if (pSec.add_UR.o_h_tx != 0)
                        {
                            doc += "\r4垂直X轴方向：";
                            string doc1 = "";
                            axWebStb(m0, 0, mat1.Mat_fy, pSec.add_UR.o_h_tx, out doc1);
                            doc += doc1;
                        }

                        if (pSec.add_UR.o_h_ty != 0)
                        {
                            doc += "\r4垂直Y轴方向：";
                            string doc1 = "";
                            axWebStb(m0, 0, mat1.Mat_fy, pSec.add_UR.o_h_ty, out doc1);
                            doc += doc1;
                        }

                        if (pSec.add_UR.o_b_t != 0 || pSec.add_UR.o_b_t0 != 0)
                        {
                            matF mat2 = new matF(this.mat, pSec.add_UR.o_tMax);
                            doc += "\r3翼缘宽厚比：";
                            string doc1 = "";
                            axFlStb(m0, mat2.Mat_fy, pSec.add_UR.o_b_t, pSec.add_UR.o_b_t0, out doc1);
                            doc += doc1;
                        }
                    }
                    //右下分肢局部稳定校核
                    if (pSec.add_DR.o_h_tx != 0 || pSec.add_DR.o_h_ty != 0 || pSec.add_DR.o_b_t != 0 || pSec.add_DR.o_b_t0 != 0)
                    {
                        double m0 = ltrr.la1;//基肢长细比
                        if (m0 < 30)
                            m0 = 30;
                        if (m0 > 100)
                            m0 = 100;
                        doc += "\r2右下分肢局部稳定";

                        matF mat1 = new matF(this.mat, pSec.add_DR.o_Tx);
                        doc += "\r3腹板高厚比：";
                        if (pSec.add_DR.o_h_tx != 0)
                        {
                            doc += "\r4垂直X轴方向：";
                            string doc1 = "";
                            axWebStb(m0, 0, mat1.Mat_fy, pSec.add_DR.o_h_tx, out doc1);
                            doc += doc1;
                        }

                        if (pSec.add_DR.o_h_ty != 0)
                        {
                            doc += "\r4垂直Y轴方向：";
                            string doc1 = "";
                            axWebStb(m0, 0, mat1.Mat_fy, pSec.add_DR.o_h_ty, out doc1);
                            doc += doc1;
                        }

                        if (pSec.add_DR.o_b_t != 0 || pSec.add_DR.o_b_t0 != 0)
                        {
                            matF mat2 = new matF(this.mat, pSec.add_DR.o_tMax);
                            doc += "\r3翼缘宽厚比：";
                            string doc1 = "";
                            axFlStb(m0, mat2.Mat_fy, pSec.add_DR.o_b_t, pSec.add_DR.o_b_t0, out doc1);
                            doc += doc1;
                        }
                    }
                    //缀板计算
                    if (useboard_strip == 1 && bd != null)
                    {
                        // Under compression, lacing is checked only inside the built-up branch. A
                        // solid or rolled section with lacing selected gets no lacing output.
                        Result_Board rlt = new Result_Board();
                        string msg = "";
                        Calc_Board(this.mat, pSec, bd, out rlt, is_simple);
                        msg = rlt.doc_out;
                        doc += msg;
                    }
                    //缀条计算
                    if (useboard_strip == 2 && sp != null)
                    {
                        Result_Strip rlt = new Result_Strip();
                        var msg = "";
                        Calc_Strip(this.mat, pSec, sp, out rlt, is_simple);
                        msg = rlt.doc_out;
                        doc += msg;
                    }
                }

                // Reaching this point means every check ran. Pass or fail must be read from the
                // ratios and the "\ra" lines.
                res.doc_out = doc;
                return true;
            }

            /// <summary>
            /// 计算结果
            /// </summary>
            [Serializable]
                public partial struct Result
            {
                /// <summary>
                /// Filled by MainCalc. On the tension path only the strength fields, zeroed
                /// stability fields, section classes and doc_out are set.
                /// </summary>
                public double Intensity; //强度应力
                public double Intensity_r; //强度应力比
                /// <summary>
                /// Set only for Sec_Type 2 and 3: the strength ratio before the 0.85 division.
                /// </summary>
                public double Intensity_r1; //强度应力比 折减
                public double Intensity1; //螺栓孔处强度应力
                public double Intensity2;//非孔处强度应力
                public string Ltype; //长细比类型
                public double ltr1;// x方向长细比
                public double ltr2;// y方向长细比
                public double Stability;//稳定性
                public double Stability_r;//稳定性应力比
                public double Q1; //x方向稳定系数
                public double Q2; //y方向稳定系数
                /// <summary>
                /// Letter classes derived as 'a' plus the section's class index for each axis.
                /// </summary>
                public Char sos1; //x方向截面分类
                public Char sos2; //y方向截面分类
                public double la1; //分支最大长细比
                public string doc_out;
                public string errorInfo;

                public string xmlData()
                {
                    string _xmlString = null;
                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.Indent = true;
                    xws.Encoding = Encoding.UTF8;

                    // Same memory-stream pattern as the other string-returning xmlData methods,
                    // delegating to this struct's writer overload.
                    var ms = new MemoryStream();
                    var writer = XmlWriter.Create(ms, xws);
                    xmlData(ref writer);
                    writer.Flush();
                    ms.Position = 0;
                    var srr = new StreamReader(ms);
                    _xmlString = srr.ReadToEnd();

                    ms.Close();

                    return _xmlString;
                }
            }
        }
        #endregion
    }
}
