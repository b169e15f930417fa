/*
 * Builds the text of a calculation report for a steel-reinforced concrete column base. calResult
 * parses the XML into a fresh SSfootData. Its constructor fills the section, stirrup, column and
 * material fields. calResult then calls OutText, which works through the strong axis, the weak
 * axis and the base plate in that order and appends labelled lines and formula markup to one
 * string. OutText rescales the stored height and depth in place and carries values from one block
 * into the next, so the order of its steps matters. The is_simple flag drops the numeric
 * substitution lines but keeps the summary results and checks.
 */
using System;
using System.Xml;

namespace Commond.MajorClass
{
    /// <summary>
    /// 对应计算书节点 “钢骨混凝土柱SS柱脚（厂家）.cc4” 边柱；
    /// </summary>
    public class NodeNEmbedSFoot
    {
        public NodeNEmbedSFoot()
        {

        }

        /// <summary>
        /// 柱脚计算书的主程序
        /// </summary>
        /// <returns></returns>
        public string calResult(string xmlDat, bool is_simple)
        {
            // A new SSfootData is built on every call because OutText rescales its cg and ms
            // fields in place; reusing one instance would scale them a second time.
            SSfootData mydat = new SSfootData(xmlDat);
            return mydat.OutText(is_simple);
        }

        

        /// <summary>
        /// Holds the parsed inputs: section, stirrup and column sizes as read from the XML, cg and
        /// ms stored in metres, and zero-based material indexes; any field the XML does not match
        /// keeps its default of 0.
        /// </summary>
        public class SSfootData
        { 
            /// <summary>
            /// 型钢截面高度
            /// </summary>
            public double h;
            /// <summary>
            /// 腹板厚度
            /// </summary>
            public double t;
            /// <summary>
            /// 翼缘宽度
            /// </summary>
            public double yb;
            /// <summary>
            /// 翼缘厚度
            /// </summary>
            public double yt;
            /// <summary>
            /// 内弧半径
            /// </summary>
            public double r;
            /// <summary>
            /// 箍筋直径
            /// </summary>
            public double gr;
            /// <summary>
            /// 箍筋间距
            /// </summary>
            public double gd;

            /// <summary>
            /// 上柱层高
            /// </summary>
            public double cg;
            /// <summary>
            /// 柱脚埋深
            /// </summary>
            public double ms;
            /// <summary>
            /// 柱截面宽度
            /// </summary>
            public double zb;
            /// <summary>
            /// 柱截面高度
            /// </summary>
            public double zh;
            /// <summary>
            /// 弱轴方向箍筋支数
            /// </summary>
            public int rzz;
            /// <summary>
            /// 强轴方向箍筋支数
            /// </summary>
            public int qzz;

            /// <summary>
            /// 型钢截面材料等级
            /// </summary>
            public int cl;
            /// <summary>
            /// 混凝土材料等级
            /// </summary>
            public int hd;

            /// <summary>
            /// 初始化函数，直接用xml字符串进行初始化
            /// </summary>
            /// <param name="xmlDat"></param>
            public SSfootData(string xmlDat)
            {
                // Walks every node once and inspects only element start tags; each recognised name
                // sets one or more fields, so a repeated element overwrites the earlier value.
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        { 
                            case "柱信息":
                                // Height and depth come from attributes and are divided by 1000,
                                // e.g. L_H=3600 gives cg=3.6; OutText multiplies them back before
                                // calculating. A missing attribute converts to 0, which leaves hd
                                // at -1 after the subtraction.
                                cg = Convert.ToDouble(reader["L_H"]) / 1000;
                                ms = Convert.ToDouble(reader["Depth"]) / 1000;
                                hd = Convert.ToInt32(reader["mat_No"]) - 1;//减1是因为编程时从0开始
                                break;
                            case "H型钢截面信息":
                                // Steel grade index, zero-based in the same way as hd; OutText
                                // adds the 1 back when it looks up the material.
                                cl = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;
                            case "B_C":
                                // This case and the ones below read the element's text content;
                                // text that is not a number makes Convert throw a FormatException
                                // and aborts construction.
                                zb = Convert.ToDouble(reader.ReadString());
                                break;
                            case "H_C":
                                zh = Convert.ToDouble(reader.ReadString());
                                break;
                            case "H":
                                h = Convert.ToDouble(reader.ReadString());
                                break;
                            case "T":
                                t = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Yb":
                                yb = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Yt":
                                yt = Convert.ToDouble(reader.ReadString());
                                break;
                            case "R":
                                r = Convert.ToDouble(reader.ReadString());
                                break;
                            case "s_Count":
                                rzz = Convert.ToInt32(reader.ReadString());
                                break;
                            case "m_Count":
                                qzz = Convert.ToInt32(reader.ReadString());
                                break;
                            case "Dis":
                                gd = Convert.ToDouble(reader.ReadString());
                                break;
                            case "D_sb":
                                gr = Convert.ToDouble(reader.ReadString());
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            /// <summary>
            /// 输出文本函数，多精度格式化
            /// </summary>
            /// <param name="a"></param>
            /// <returns></returns>
            public static string ftostr(double a)
            {
                string s;
                // Magnitudes strictly between 1e-4 and 10000 print with three decimals, e.g.
                // 12.3456 gives "12.346"; magnitudes below 1e-20 print as "0"; everything else,
                // including exactly 10000, goes to the scientific branch.
                if (Math.Abs(a) < 10000 && Math.Abs(a) > 1e-4)
                {
                    s = (a).ToString("f3");
                }
                else if (Math.Abs(a) < 1e-20)
                {
                    s = "0";
                }
                else
                {
                    // Rewrites the exponent into power markup: 123456 formats as "1.2346e+005",
                    // the part after 'e' parses to 5, and the result is "1.2346*SUP(10,5)".
                    s = (a).ToString("e4");
                    string[] c = s.Split('e');
                    int d = Convert.ToInt32(c[1]);
                    s = c[0] + "*SUP(10," + d + ")";
                }
                // Negatives are wrapped in parentheses, e.g. -0.5 gives "(-0.500)", so a value
                // placed after "+" or "*" in the formula strings reads as one term.
                if (a < 0)
                {
                    s = "(" + s + ")";
                }
                return s;
            }

            /// <summary>
            /// 混凝土工程中的格式话方式，整数3位小数
            /// </summary>
            /// <param name="a"></param>
            /// <returns></returns>
            public static string ftostr_s(double a)
            {
                string s;
                // Uses a wider fixed-point range than ftostr (1e-8 to 1e8, both exclusive), adds
                // no parentheses for negatives, and returns the raw "e4" text such as
                // "1.2346e+008" outside that range.
                if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                {
                    s = (a).ToString("f3");
                }
                else if (Math.Abs(a) < 1e-20)
                {
                    s = "0";
                }
                else
                {
                    s = (a).ToString("e4");
                }
                return s;
            }

            /// <summary>
            /// 底层柱脚这章算法
            /// </summary>
            /// <param name="is_simple"></param>
            /// <returns></returns>
            public string OutText(bool is_simple)
            {
                // The report is one string built by appending; each piece starts with a carriage
                // return followed by a one-character code (2, 3, 4, 5, 8 or a) that prefixes the
                // line.
                string tempText = "";
                // The material constructors take the 1-based steel and concrete numbers (the
                // window's list starts at C15); the web thickness t is passed into the steel lookup.
                steelStruc.matF mat = new steelStruc.matF(cl + 1, t, 2);
                matClass concrete = new matClass(hd + 1);
                #region 输出基本信息
                tempText += "\r2已知参数";
                tempText += "\r4基本信息";
                tempText += "\r4型钢材料:" + mat.Mat_name;
                tempText += "\r4型钢抗拉压强度设计值f:" + (mat.Mat_f) + " Mpa";
                tempText += "\r4混凝土:" + concrete.Mat_grade;
                tempText += "\r4混凝土轴心抗压强度设计值fc:" + concrete.Mat_fc + " Mpa";
                tempText += "\r4抗拉强度设计值ft:" + concrete.Mat_ft + " Mpa";
                tempText += "\r4\r型钢截面参数";
                tempText += "\r4截面高度:" + Convert.ToString(h) + "mm";
                tempText += "\r4腹板厚度:" + Convert.ToString(t) + "mm";
                tempText += "\r4翼缘宽度:" + Convert.ToString(yb) + "mm";
                tempText += "\r4内弧半径:" + Convert.ToString(r) + "mm";
                tempText += "\r4\r箍筋";
                tempText += "\r4箍筋直径:" + Convert.ToString(gr) + "mm";
                tempText += "\r4箍筋间距:" + Convert.ToString(gd) + "mm";
                tempText += "\r4柱脚弱轴抗弯箍筋肢数:" + Convert.ToString(rzz);
                tempText += "\r4柱脚强轴抗弯箍筋肢数:" + Convert.ToString(qzz);
                tempText += "\r4\r其他信息";
                tempText += "\r4上柱层高:" + Convert.ToString(cg) + "m";
                tempText += "\r4柱脚埋深:" + Convert.ToString(ms) + "m";
                tempText += "\r4柱截面宽:" + Convert.ToString(zb) + "mm";
                tempText += "\r4柱截面高:" + Convert.ToString(zh) + "mm";
                // From here on cg and ms are in mm, matching the section sizes; this changes the
                // fields themselves, so OutText must run only once per instance.
                cg *= 1000;
                ms *= 1000;
                #endregion
                tempText += "\r2计算结果";
                #region 强轴计算过程
                tempText += "\r3强轴方向内力计算";
                double Ms, N, a, a1;
                double Vss;
                double c, At;
                Ms = 0;
                N = 0;
                a = 0;
                At = 0;
                Vss = 0;
                a1 = 210;
                c = 0;
                double B = 0, c1 = 0, E = 0, F = 0;
                // Ms is the strong-axis section modulus times the steel strength f, and N is 2·Ms
                // over the storey height; with W ≈ 943,573 mm³ and f = 215, Ms ≈ 2.03e8 N·mm, and
                // cg = 3600 gives N ≈ 112,700. A cg of 0 makes N infinite.
                Ms = ws(yb, h, yt, t) * mat.Mat_f;
                N = 2 * Ms / cg;
                // a (fillet radius plus flange thickness) is reused for the weak-axis width By, so
                // it must be set before that block. B is the web thickness plus 2a, e.g. t=8,
                // r=13, yt=10 give a=23 and B=54.
                a = r + yt;
                B = t + 2 * a;
                a1 = 210;
                // At starts as a bearing stress: bar area πgr²/4 times the leg count qzz times
                // 210, over spacing gd and width B. It is then capped by fc·√(zb/B) and by 10·fc.
                // For gr=10, qzz=4, gd=100, B=54 this gives 78.54·4·210/100/54 ≈ 12.22.
                At = 3.1415926 * gr * gr / 4 * Convert.ToDouble(qzz) * a1 / gd / B;
                if (concrete.Mat_fc * Math.Sqrt(zb / B) < At)
                {
                    At = concrete.Mat_fc * Math.Sqrt(zb / B);
                }
                if (10 * concrete.Mat_fc < At)
                {
                    At = 10 * concrete.Mat_fc;
                }
                // c1 is the height over which N is carried at stress At across width B, e.g.
                // 112,705/54/12.22 ≈ 170.8 mm. The ms-versus-c1 comparison picks the moment
                // formula, the printed case and the end-concrete shear formula.
                c1 = N / B / At;
                // When the embedment is deeper than c1, F subtracts the bearing over the reduced
                // band and the base shear Vss is 0; otherwise F uses the full depth and Vss equals
                // N.
                if (ms > c1)
                {
                    F = Ms + N * ms / 2 - B * At / 4 * (ms * ms - N * N / B / B / At / At);
                    Vss = 0;
                }
                else
                {
                    F = Ms + N * ms - B * At * ms * ms / 4;
                    Vss = N;
                }
                // E is the gross I-section area without fillets times f, e.g. yb=200, h=400, t=8,
                // yt=10 give 80000 − 192·380 = 7040 mm², or 1,513,600 N at f=215.
                E = yb * h - (yb - t) * (h - 2 * yt);
                E *= mat.Mat_f;

                tempText += "\r41) 柱钢骨底部的弯矩、轴力和剪力设计值";
                tempText += "\r4根据<<钢骨混凝土结构设计规程>>  YB 9082-97 第7.4节计算钢骨受剪承压高度H<sub>v</sub>";
                tempText += "\r4钢骨受剪承压高度H<sub>v</sub>=" + c1.ToString("f3") + "mm";
                tempText += ",柱脚埋深H<sub>b</sub>=" + ms.ToString("f3") + "mm";
                //分两种情况计算
                if (ms > c1)
                {
                    tempText += "\r4H<sub>b</sub>>H<sub>v</sub>";
                    tempText += "\r4根据公式7.4.3-1得:";
                    tempText += "\r8SUB(M,B)#=#SUBP(M,c,ss)+(SUBP(V,c,ss)#SUB(h,B))/2-(SUB(h,se)#SUB(f,B))/4*(SUBP(h,B,2)-SUP((SUBP(V,c,ss)/(SUB(h,se)#SUP(f,B))),2));7.4.3-1";
                    tempText += "\r8SUB(N,B)#=#SUBP(N,c,ss);7.4.3-1";
                    tempText += "\r8SUB(V,B)#=#0;7.4.3-1";
                    if (!is_simple)
                    {
                        tempText += "\r8SUB(M,B)#=#" + ftostr(Ms) + "+" + ftostr(N) + "*" + ftostr(ms) + "/2-" + ftostr(B) + "*" + ftostr(At) + "/4*(SUP(" + ftostr(ms) + ",2)-SUP(" + ftostr(N / B / At) + ",2))#=#" + ftostr(F / 1000000) + "#kN.m;";
                        tempText += "\r8SUB(N,B)#=#" + ftostr(yb) + " *" + ftostr(h) + " - " + ftostr(yb - t) + " *" + ftostr(h - 2 * yt) + "*" + ftostr(mat.Mat_f) + "#=#" + ftostr(E / 1000) + "#kN;";
                    }
                }
                else
                {
                    tempText += "\r4H<sub>b</sub><=H<sub>v</sub>";
                    tempText += "\r4根据公式7.4.3-2得:";
                    tempText += "\r8SUB(M,B)#=#SUBP(M,c,ss)+(SUBP(V,c,ss)+SUB(h,B))-(SUB(h,se)#SUB(f,B))/4*SUBP(h,B,2);7.4.3-2";
                    tempText += "\r8SUB(N,B)#=#SUBP(N,c,ss);7.4.3-2";
                    tempText += "\r8SUB(V,B)#=#SUBP(N,c,ss);7.4.3-2";
                    if (!is_simple)
                    {
                        tempText += "\r8SUB(M,B)#=#" + ftostr(Ms) + "+" + ftostr(N) + "*" + ftostr(ms) + "-" + ftostr(B) + "*" + ftostr(At) + "/4*SUP(" + ftostr(ms) + ",2)#=#" + ftostr(F) + "#N.mm;";
                        tempText += "\r8SUB(N,B)#=#" + ftostr(yb) + " *" + ftostr(h) + " - " + ftostr(yb - t) + " *" + ftostr(h - 2 * yt) + "*" + ftostr(mat.Mat_f) + "#=#" + ftostr(E) + "#N;";
                        tempText += "\r8SUB(V,B)#=#2.0*" + ftostr(Ms) + " /(" + ftostr(cg) + ")#=#" + ftostr(Vss) + "#N;";
                    }

                }

                // These summary lines print in both modes, with F in kN.m and E and Vss in kN; a
                // negative F only adds a note and does not stop the later checks.
                tempText += "\r5弯矩设计值:" + (F / 1000000).ToString("f3") + "kN.m";
                if (F < 0)
                {
                    tempText += "\r5弯矩设计值小于零，可不计算弯矩。";
                }
                tempText += "\r5型钢轴力承载力(按型钢截面积等强计算):" + (E / 1000).ToString("f3") + "kN";

                tempText += "\r5剪力设计值:" + (Vss / 1000).ToString("f3") + "kN";

                tempText += "\r42) 端部混凝土抗剪验算";
                //分两种情况
                if (ms > c1)
                {
                    // The end-concrete shear is the bearing resultant At·B times half of (ms +
                    // c1), e.g. 0.5·12.22·54·(800+170.8) ≈ 320,200 N. It reads the bearing stress
                    // At, so it must run before At is reused as an area.
                    c = 0.5 * At * B * (ms + c1);
                    if (!is_simple)
                    {
                        tempText += "\r4埋深大于受剪承压高度，对端部混凝土作用的剪力设计值计算如下;";
                        tempText += "\r8V#=#" + ftostr(At) + "*" + ftostr(B) + "*(" + ftostr(ms) + "+" + ftostr(c1) + ")/2#=#" + ftostr(c) + "#N;";
                    }
                }
                else
                {
                    c = 0.5 * At * B * ms;
                    if (!is_simple)
                    {
                        tempText += "\r4埋深小于受剪承压高度，对端部混凝土作用的剪力设计值计算如下;";
                        tempText += "\r8V#=#" + ftostr(At) + "*" + ftostr(B) + "*" + ftostr(ms) + "/2#=#" + ftostr(c) + "#N;";
                    }
                }
                // At now holds the end-concrete shear area in mm², e.g. yb=200, h=400 give 700·450
                // − 200·400/2 = 275,000. The check below passes only when ft·A strictly exceeds c,
                // with both sides in kN.
                At = (yb + 500) * (250 + h / 2) - yb * h / 2;
                if (!is_simple)
                {
                    tempText += "\r4端部混凝土受剪面积为:";
                    tempText += "\r8A#=#(" + ftostr(yb) + "+" + ftostr(500) + ")*(250+0.5*" + ftostr(h) + ")-0.5*" + ftostr(yb) + "*" + ftostr(h) + "#=#" + ftostr(At) + "mm²;";
                }
                tempText += "\r5对端部混凝土作用的剪力设计值:" + (c / 1000).ToString("f3") + "kN";
                tempText += "\r5端部混凝土受剪面积:" + At.ToString("f3") + "mm²";
                if (concrete.Mat_ft * At / 1000 > c / 1000)
                {
                    tempText += "\r5剪力设计值满足要求！";
                }
                else
                {
                    tempText += "\ra剪力设计值不应大于:" + (concrete.Mat_ft * At / 1000).ToString("f3") + "kN";
                }

                #endregion


                #region 弱轴计算过程

                tempText += "\r3弱轴方向内力计算";
                double Msy, Ny, a1y;
                double Vssy;
                double cy, Aty;
                Msy = 0;
                Ny = 0;
                Aty = 0;
                Vssy = 0;
                a1y = 210;
                cy = 0;
                double By, c1y, Ey, Fy;
                By = 0; c1y = 0; Ey = 0; Fy = 0;
                // The weak-axis block repeats the strong-axis steps with the weak-axis modulus
                // wsy, rzz legs, width By = 2t + 2a and the column depth zh in the cap. Its
                // results depend on the strong-axis block only through a.
                Msy = wsy(yb, h, yt, t) * mat.Mat_f;
                Ny = 2 * Msy / cg;
                By = 2 * t + 2 * a;
                Aty = 3.1415926 * gr * gr / 4 * Convert.ToDouble(rzz) * a1y / gd / By;
                if (concrete.Mat_fc * Math.Sqrt(zh / By) < Aty)
                {
                    Aty = concrete.Mat_fc * Math.Sqrt(zh / By);
                }
                if (10 * concrete.Mat_fc < Aty)
                {
                    Aty = 10 * concrete.Mat_fc;
                }
                c1y = Ny / By / Aty;
                if (ms > c1y)
                {
                    Fy = Msy + Ny * ms / 2 - By * Aty / 4 * (ms * ms - Ny * Ny / By / By / Aty / Aty);
                    Vssy = 0;
                }
                else
                {
                    Fy = Msy + Ny * ms - By * Aty * ms * ms / 4;
                    Vssy = Ny;
                }
                // Ey has the same value as E and is the compressive force carried into the base
                // plate design below.
                Ey = (yb * h - (yb - t) * (h - 2 * yt)) * mat.Mat_f;
                tempText += "\r41) 柱钢骨底部的弯矩、轴力和剪力设计值";
                tempText += "\r4根据<<钢骨混凝土结构设计规程>>  YB 9082-97 第7.4节";
                tempText += "\r4钢骨受剪承压高度Hv:" + c1y.ToString("f3") + "mm";
                tempText += "\r4钢骨受剪承压高度H<sub>v</sub>=" + c1y.ToString("f3") + "mm";
                tempText += ",柱脚埋深H<sub>b</sub>=" + ms.ToString("f3") + "mm";
                //分两种情况计算
                if (ms > c1y)
                {
                    tempText += "\r4H<sub>b</sub>>H<sub>v</sub>";
                    tempText += "\r4根据公式7.4.3-1得:";
                    tempText += "\r8SUB(M,B)#=#SUBP(M,c,ss)+(SUBP(V,c,ss)+SUB(h,B))/2-(SUB(h,se)#SUB(f,B))/4*(SUBP(h,B,2)-SUP((SUBP(V,c,ss)/(SUB(h,se)#SUP(f,B))),2));7.4.3-1";
                    tempText += "\r8SUB(N,B)#=#SUBP(N,c,ss);7.4.3-1";
                    tempText += "\r8SUB(V,B)#=#0;7.4.3-1";
                    if (!is_simple)
                    {
                        tempText += "\r8SUB(M,B)#=#" + ftostr(Msy) + "+" + ftostr(Ny) + "*" + ftostr(ms) + "/2-" + ftostr(By) + "*" + ftostr(Aty) + "/4*(SUP(" + ftostr(ms) + ",2)-SUP(" + ftostr(Ny / By / Aty) + ",2))#=#" + ftostr(Fy) + "#N.mm;";
                        tempText += "\r8SUB(N,B)#=#" + ftostr(yb) + " *" + ftostr(h) + " - " + ftostr(yb - t) + " *" + ftostr(h - 2 * yt) + "*" + ftostr(mat.Mat_f) + "#=#" + ftostr(Ey) + "#N;";
                    }
                }
                else
                {
                    tempText += "\r4H<sub>b</sub><=H<sub>v</sub>";
                    tempText += "\r4根据公式7.4.3-2得:";
                    if (!is_simple)
                    {
                        tempText += "\r8SUB(M,B)#=#" + ftostr(Msy) + "+" + ftostr(Ny) + "*" + ftostr(ms) + "-" + ftostr(By) + "*" + ftostr(Aty) + "/4*SUP(" + ftostr(ms) + ",2)#=#" + ftostr(Fy) + "#N.mm;";
                        tempText += "\r8SUB(N,B)#=#" + ftostr(yb) + " *" + ftostr(h) + " - " + ftostr(yb - t) + " *" + ftostr(h - 2 * yt) + "*" + ftostr(mat.Mat_f) + "#=#" + ftostr(Ey) + "#N;";
                        tempText += "\r8SUB(V,B)#=#2.0*" + ftostr(Msy) + " /(" + ftostr(cg) + ")#=#" + ftostr(Vssy) + "#N;";
                    }

                }

                tempText += "\r5弯矩设计值:" + (Fy / 1000000).ToString("f3") + "kN.m";
                if (Fy < 0)
                {
                    tempText += "\r5小于零，可不计算弯矩。";
                }
                tempText += "\r5型钢轴力承载力(按型钢截面积等强计算):" + (Ey / 1000).ToString("f3") + "kN";

                tempText += "\r5剪力设计值:" + (Vssy / 1000).ToString("f3") + "kN";

                tempText += "\r42) 端部混凝土抗剪验算";
                //分两种情况
                if (ms > c1y)
                {
                    cy = 0.5 * Aty * By * (ms + c1y);
                    if (!is_simple)
                    {
                        tempText += "\r4埋深大于受剪承压高度，对端部混凝土作用的剪力设计值计算如下;";
                        tempText += "\r8V#=#" + ftostr(Aty) + "*" + ftostr(By) + "*(" + ftostr(ms) + "+" + ftostr(c1y) + ")/2#=#" + ftostr(cy) + "#N;";
                    }
                }
                else
                {
                    cy = 0.5 * Aty * By * ms;
                    if (!is_simple)
                    {
                        tempText += "\r4埋深小于受剪承压高度，对端部混凝土作用的剪力设计值计算如下;";
                        tempText += "\r8V#=#" + ftostr(Aty) + "*" + ftostr(By) + "*" + ftostr(ms) + "/2#=#" + ftostr(cy) + "#N;";
                    }
                }
                // The weak-axis end shear area subtracts no steel term, e.g. h=400, yb=200 give
                // 900·350 = 315,000 mm².
                Aty = (h + 500) * (250 + yb / 2);
                if (!is_simple)
                {
                    tempText += "\r4端部混凝土受剪面积为:";
                    tempText += "\r8A#=#(" + ftostr(h) + "+" + ftostr(500) + ")*(250+0.5*" + ftostr(yb) + ")#=#" + ftostr(Aty) + "mm²;";
                }
                tempText += "\r5对端部混凝土作用的剪力设计值:" + (cy / 1000).ToString("f3") + "kN";
                tempText += "\r5端部混凝土受剪面积:" + Aty.ToString("f3") + "mm^2";
                if (concrete.Mat_ft * Aty / 1000 > cy / 1000)
                {
                    tempText += "\r5剪力设计值满足要求！";
                }
                else
                {
                    tempText += "\r5剪力设计值不应大于:" + (concrete.Mat_ft * Aty / 1000).ToString("f3") + "kN";
                }
                #endregion

                #region 计算过程:型钢底板
                tempText += "\r3型钢底板设计";
                double d, e, f1;
                // The plate starts 10 mm larger than the flange width and the section depth and
                // grows by 10 mm in both directions while the bearing stress Ey/(e·d) exceeds fc;
                // each retry appends a block of text.
                d = yb + 10;
                e = h + 10;
                f1 = Ey / e / d;
                tempText += "\r4压力设计值为:" + ftostr_s(Ey / 1000) + "kN";
                tempText += "\r4初设底板长为" + e.ToString("f3") + "mm,宽为" + ftostr_s(d) + "mm";
                tempText += "\r4此时板底混凝土压应力为" + ftostr_s(f1) + "Mpa";
                // With Ey = 1,513,600 N and fc = 15: 410×210 gives 17.58, 420×220 gives 16.38,
                // 430×230 gives 15.30, and 440×240 gives 14.33, which ends the loop. The area
                // grows each pass, so for positive Ey and fc the stress drops below fc.
                while (f1 > concrete.Mat_fc)
                {
                    d += 10; e += 10;
                    f1 = Ey / e / d;
                    tempText += "\r\r4应力不应该大于:" + concrete.Mat_fc.ToString("f3") + "Mpa";
                    tempText += "\r4再设底板长为" + e.ToString("f3") + "mm,宽为" + ftostr_s(d) + "mm";
                    tempText += "\r4此时板底混凝土压应力为" + ftostr_s(f1) + "Mpa";

                }


                double Mc;
                // The plate thickness comes from the final bearing stress: Mc = 0.06·f1·h² and Ta
                // = √(6·Mc/f). For example, f1=14.33, h=400, f=215 give Mc ≈ 137,568 and Ta ≈ 62
                // mm.
                Mc = 0.06 * f1 * h * h;
                double Ta;
                Ta = Math.Sqrt(6 * Mc / mat.Mat_f);
                tempText += "\r5底板长为:" + e.ToString("f3") + "mm";
                tempText += "\r5底板宽为:" + d.ToString("f3") + "mm";
                tempText += "\r5板底混凝土应力为:" + f1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    tempText += "\r4底板厚度限值计算如下:";
                    tempText += "\r8t#>#ROOT(6*0.06" + ftostr(f1) + "*" + ftostr(h) + "*" + ftostr(h) + "/" + ftostr(mat.Mat_f) + ")#=#" + ftostr(Ta) + "mm;";
                }
                tempText += "\r5底板厚应大于:" + Ta.ToString("f3") + "mm";


                #endregion

                return tempText;
            }
            /// <summary>
            /// 强轴截面系数
            /// </summary>
            /// <param name="b"></param>
            /// <param name="h"></param>
            /// <param name="t"></param>
            /// <param name="tw"></param>
            /// <returns></returns>
            private double ws(double b, double h, double t, double tw)
            {
                double W;
                // Strong-axis I-section with no fillets: I = b·h³/12 − (b−tw)(h−2t)³/12 and W =
                // 2I/h, where t is the flange thickness and tw the web thickness, so OutText
                // passes (yb, h, yt, t). b=200, h=400, t=10, tw=8 give W ≈ 943,573 mm³.
                W = (b * h * h * h / 12 - (b - tw) * (h - 2 * t) * (h - 2 * t) * (h - 2 * t) / 12);
                W = W * 2 / h;
                return W;
            }
            /// <summary>
            /// 弱轴验算系数
            /// </summary>
            /// <param name="b"></param>
            /// <param name="h"></param>
            /// <param name="t"></param>
            /// <param name="tw"></param>
            /// <returns></returns>
            private double wsy(double b, double h, double t, double tw)
            {
                double W;
                // Weak axis: the two flanges add 2·t·b³/12 and the web adds (h−2t)·tw³/12, then W
                // = 2I/b. For b=200, h=400, t=10, tw=8, I ≈ 13,349,547 and W ≈ 133,495 mm³; b=0
                // gives an infinite result.
                W = (2 * t * b * b * b / 12 + (h - 2 * t) * tw * tw * tw / 12);
                W = W * 2 / b;
                return W;
            }
        }
       
    }
}
