/*
 * Reads a support's input from an XML string into public fields, then writes a step-by-step check
 * report as one string. The constructor walks every element once and copies attribute or text
 * values into the fields, storing the material and bolt-size numbers zero-based. OutText adds one
 * back to build the steelStruc and matClass lookup objects, then reads their results into the
 * report. The isM flag picks the path: a tension-only check, or separate rigid-foot checks for
 * each nonzero shear Vx and Vy. The static helpers format doubles for the formula lines.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Commond.MajorClass
{
    public class tensupData
    {
        /// <summary>
        /// OutText prints N, Vx and Vy divided by 1000 as kN and moments divided by 1e6 as kN.m, so
        /// forces are in newtons and lengths in millimetres. Going by the report labels, L and B
        /// are the plate sides, H the support height, D the ball diameter and Lt the bolt-to-edge
        /// distance. Any value whose element is absent stays 0.
        /// </summary>
        public double L, B, H, D, N, Vx, Vy, Lt;
        /// <summary>
        /// sMat, cMat, bMat and bD hold the XML numbers minus one, and OutText adds one back, so a
        /// stored 0 means entry 1. A missing attribute converts to 0 and is stored as -1. isM is 1
        /// only for the rigid-foot path.
        /// </summary>
        public int sMat, cMat, bMat, bD, isM;
        public tensupData(String xmlDat)
        {
            // The XmlReader reads straight from the string, and malformed XML throws XmlException
            // from Read.
            XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
            while (reader.Read())
            {
                // Only start elements are matched. ReadString consumes the element's text, and
                // Read then continues after it.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "网架平板压力支座":
                            // Any M_con value other than exactly 是, including a missing attribute,
                            // selects the tension-only path.
                            if (reader["M_con"] == "是")
                            {
                                this.isM = 1;
                            }
                            else
                                this.isM = 0;
                            break;

                        case "支座信息":
                            // mat_No is one-based in the XML. For example, mat_No="2" is stored as
                            // sMat=1, and OutText later builds matF(2) from it.
                            this.sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;

                        case "H":
                            this.H = Convert.ToDouble(reader.ReadString());
                            break;

                        case "D_bs":
                            this.D = Convert.ToDouble(reader.ReadString());
                            break;

                        case "底板信息":
                            this.cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;

                        case "L":
                            this.L = Convert.ToDouble(reader.ReadString());
                            break;

                        case "B":
                            this.B = Convert.ToDouble(reader.ReadString());
                            break;

                        case "锚栓信息":
                            this.bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            // The bolt size number is stored zero-based like the materials, and
                            // anchor_bolt receives it as bD + 1.
                            this.bD= Convert.ToInt32(reader["D_No"]) - 1;
                            break;

                        case "Lt":
                            this.Lt = Convert.ToDouble(reader.ReadString());
                            break;

                        case "Vx":
                            this.Vx = Convert.ToDouble(reader.ReadString());
                            break;

                        case "Vy":
                            this.Vy = Convert.ToDouble(reader.ReadString());
                            break;

                        case "N":
                            this.N = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }

        //以下函数用于整数，浮点数，字符串转化
        public static String itostr(int a)                  //integer 到 string
        {
            // The "d" format prints the plain integer with no group separators, e.g. -42 gives
            // "-42".
            return a.ToString("d");
        }
        /// <summary>
        /// Magnitudes strictly between 0.0001 and 10000 get three decimals, and magnitudes below
        /// 1e-20 print as 0. Everything else, including exactly 10000, takes the
        /// mantissa*SUP(10,exponent) form.
        /// </summary>
        public static String ftostr(double a)
        {
            String ret;
            if ((Math.Abs(a) < 10000) && (Math.Abs(a) > 0.0001))
                ret = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1.0E-20)
                    ret = "0";
                else
                {
                    // For 123456 the e4 format gives 1.2346e+005. Splitting on e gives 1.2346 and
                    // +005, Convert.ToInt32 reduces the exponent to 5, and the result is
                    // 1.2346*SUP(10,5). For 0.00005 the exponent text -005 becomes -5.
                    ret = a.ToString("e4");
                    String[] temp = ret.Split('e');
                    int temp2 = Convert.ToInt32(temp[1]);
                    ret = temp[0] + "*SUP(10," + temp2.ToString() + ")";
                }
            }
            // Negative values are wrapped in parentheses, so a negative factor reads correctly
            // inside a printed product, e.g. -3 gives (-3.000). The test uses a itself, so -1e-25
            // prints as (0).
            if (a < 0)
                ret = "(" + ret + ")";
            return ret;
        }

        /// <summary>
        /// Uses the same three-way split as ftostr with a wider fixed-point range, 1e-8 to 1e8
        /// exclusive. The exponential form stays the raw e4 text, e.g. 1.2346e+008 for 123456000,
        /// and negatives get no parentheses.
        /// </summary>
        public static String ftostr_s(double a)                //float 到 string
        {
            String ret;
            if ((Math.Abs(a) < 100000000) && (Math.Abs(a) > 0.00000001))
                ret = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1.0E-20)
                    ret = "0";
                else
                    ret = a.ToString("e4");
            }
            return ret;
        }

        /// <summary>
        /// Each appended segment starts with a carriage return followed by a one-character tag, and
        /// the finished string is only returned. When is_simple is true, the lines that substitute
        /// numbers into formulas are dropped, and the flag is also passed on to bottomplate_Th and
        /// rig_Foot.
        /// </summary>
        public String OutText(bool is_simple)
        {
            // The zero-based numbers become one-based again for the lookups. anchor_bolt needs the
            // bolt material name and the concrete grade, so those two objects have to be built
            // before it.
            steelStruc.matF sMatData = new steelStruc.matF((sMat + 1));
            steelStruc.matF bMatData = new steelStruc.matF((bMat + 1));
            matClass cMatData = new matClass((cMat + 1));
            steelStruc.anchor_bolt boltData = new steelStruc.anchor_bolt((bD + 1), bMatData.Mat_name, cMatData.Mat_grade);
            String QHYD = "";
            // Th receives the plate thickness from bottomplate_Th, temp the even stiffener
            // thickness derived from Th, and hf the fillet weld size being searched.
            int Th, temp;
            double hf;
            // On this tension-only path, four bolts share the tension and Vx and Vy are never
            // read.
            if (isM == 0)
            {
                QHYD += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第六章第七节";
                QHYD += "\r2已知参数";
                QHYD += "\r4按不考虑水平力及其引起的弯矩的假定，适用较小跨度的网架";
                QHYD = QHYD + "\r4支座所用材料: " + sMatData.Mat_name;
                QHYD = QHYD + "\r4锚栓规格:" + boltData.M_name;
                QHYD = QHYD + "\r4底板下混凝土强度设计等级: " + cMatData.Mat_grade;
                QHYD = QHYD + "\r4底板长度: " + Convert.ToString(this.L) + "mm";
                QHYD = QHYD + "\r4底板宽度: " + Convert.ToString(this.B) + "mm";
                QHYD = QHYD + "\r4支座高度: " + Convert.ToString(this.H) + "mm";
                QHYD = QHYD + "\r4球直径: " + Convert.ToString(this.D) + "mm";
                QHYD = QHYD + "\r4所受拉力: " + Convert.ToString(this.N / 1000.0) + "kN";
                QHYD += "\r2底板验算";
                QHYD += "\r3底板下混凝土抗压验算";
                QHYD += "\r5底板下混凝土无压应力";
                QHYD += "\r3锚栓验算";
                // A0 and Nt come from anchor_bolt. Nt is treated as one bolt's capacity in
                // newtons, since it is printed divided by 1000 as kN.
                QHYD = QHYD + "\r4" + boltData.M_name + "锚栓的有效面积为:" + boltData.A0.ToString("f3") + ",单个锚栓承载力为:";
                // Only Q235 and Q345 print a substitution line. For any other bolt material,
                // this line is left out while the result lines still print.
                if (bMatData.Mat_name == "Q235")
                {
                    // The 140 and 180 strengths and the 0.8 factor only appear in the printed
                    // substitution. The Nt shown after =, and used in every check, comes from
                    // anchor_bolt.
                    QHYD = QHYD + "\r8" + ftostr(boltData.A0) + "*" + ftostr(140.0) + "*0.8#=#" + ftostr(boltData.Nt) + "N;";
                }
                if (bMatData.Mat_name == "Q345")
                {
                    QHYD = QHYD + "\r8" + ftostr(boltData.A0) + "*" + ftostr(180.0) + "*0.8#=#" + ftostr(boltData.Nt) + "N;";
                }
                QHYD = QHYD + "\r4即单个锚栓承载力=" + (boltData.Nt / 1000.0).ToString("f3") + "kN";
                // The four-bolt total is printed for information only. The pass test below
                // compares per-bolt values.
                QHYD = QHYD + "\r5四个锚拴的承载力=" + (boltData.Nt * 4.0 / 1000.0).ToString("f3") + "kN";
                QHYD += "\r4对于承受支座垂直拉力的锚栓，根据《钢结构连接节点设计手册（第二版）》，需要满足:";
                QHYD += "\r8SUB(A,ea)#>1.3#SUB(R,t)/(SUB(n,a)#SUBP(f,t,a));6-31";
                // Each of the four bolts takes 1.3·N/4. For example, N = 200000 N gives 65000 N
                // per bolt, so the check fails when Nt is below 65000. A failure only adds a line,
                // and the plate and weld checks still run.
                if (((this.N * 1.3 / 4.0)) > boltData.Nt)
                {
                    QHYD += "\r8SUB(n,a)#SUB(A,ea)#SUBP(f,t,a)#<#1.3#SUB(R,t);";
                    QHYD += "\ra锚拴受拉不满足！！！";
                }
                else
                {
                    QHYD += "\r8SUB(n,a)#SUB(A,ea)#SUBP(f,t,a)#>#1.3#SUB(R,t);";
                    QHYD += "\r5锚拴受拉满足！";
                }
                QHYD += "\r4底板厚度计算:";
                // Calls bottomplate_Th with 0 as its second argument and the per-bolt load 1.3N/4.
                // The lever is the longer bolt-to-edge cantilever max(L/2−Lt, B/2−Lt), and the
                // width is d+5+2Lt+2·min(...). Example: L=400, B=300, Lt=50 and d=24 give arms of
                // 150 and 100, so the lever is 150 and the width 24+5+100+200 = 329 mm.
                steelStruc.bottomplate_Th bt = new steelStruc.bottomplate_Th(sMatData.Mat_name, 0, 1.3 * N / 4.0, Math.Max(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), boltData.d + 5.0 + 2 * this.Lt + 2 * Math.Min(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), is_simple);
                Th = bt.Th;
                QHYD += bt.outText;
                QHYD += "\r2焊缝计算";
                QHYD += "\r41) 垂直焊缝计算";
                QHYD += "\r4参照《手册》公式4-19,公式4-20:";
                // Adds 1.999 to 0.7·Th, rounds with Convert.ToInt32 (nearest, ties to even), then
                // drops to an even number through integer division. Example: Th=20 gives 15.999,
                // then 16, then 16. Th=25 gives 19.499, then 19, then 18.
                temp = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                QHYD = QHYD + "\r4垂直劲板厚度取底板厚度0.7倍:" + temp + "mm";
                QHYD += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                QHYD += "\r8V#=#R/4;4-20";
                // l0 is the same cantilever used for the plate. h0 is the vertical weld length:
                // the height minus the ball radius minus twice the plate thickness, e.g. H=200,
                // D=100 and Th=20 give 110 mm.
                double l0 = Math.Max(this.L / 2 - this.Lt, this.B / 2 - this.Lt);
                double h0 = this.H - this.D / 2 - 2 * Th;
                // M is N·l0/4 in N·mm and V is N/4 in N. With N=200000 and l0=150, M is 7.5e6 N·mm
                // (7.5 kN·m) and V is 50000 N.
                double M = this.N * l0 / 4;

                double V = this.N / 4;
                if (!is_simple)
                {
                    QHYD = QHYD + "\r8M#=#" + ftostr(this.N / 1000.0) + "*" + ftostr(l0 / 1000.0) + "/4#=#" + ftostr(M / 1000000.0) + "#kN.m;";
                    QHYD = QHYD + "\r8V#=#1/4*" + ftostr(this.N / 1000.0) + "#=#" + ftostr(V / 1000.0) + "#kN;";
                }
                QHYD = QHYD + "\r4得到偏心弯矩为:" + (M / 1000000.0).ToString("f3") + "kN.m";
                QHYD = QHYD + "\r4得到剪力为:" + (V / 1000.0).ToString("f3") + "kN";
                QHYD = QHYD + "\r4其中锚栓拉力力臂取为:" + l0.ToString("0") + "mm";
                QHYD = QHYD + "\r4根据构造，垂直角焊缝长度取为:" + h0.ToString("0") + "mm";
                // Takes 1.5√temp + 0.9 rounded to the nearest integer. temp=16 gives 6.9, so 7 mm,
                // and temp=18 gives 7.26, so 7 mm. This keeps hf at whole millimetres for the
                // search below.
                hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算垂直角焊缝高度
                QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                // This matF also receives the stiffener thickness. Its Mat_ffw is the weld
                // strength that every weld check in this branch is compared against.
                steelStruc.matF sMatRw = new steelStruc.matF((sMat + 1), temp);
                Double sigc;
                do
                {
                    // Combines the bending stress 6M/(2·0.7·hf·h0²) and the shear stress
                    // V/(2·0.7·hf·h0) as a root sum of squares. The loop adds 1 mm to hf until the
                    // stress passes or hf goes past 1.2·temp. With M=7.5e6, V=50000 and h0=110,
                    // hf=7 gives about 382 MPa, and hf=19, the last size tried for temp=16, gives
                    // about 141 MPa.
                    sigc = Math.Sqrt(6 * M / 2.0 / 0.7 / hf / h0 / h0 * (6 * M / 2.0 / 0.7 / hf / h0 / h0) + V / 2.0 / 0.7 / hf / h0 * (V / 2.0 / 0.7 / hf / h0));
                    if (sigc <= sMatRw.Mat_ffw)
                        break;
                    else
                        hf++;
                } while (hf <= 1.2 * temp);        //如果焊缝高度不满足要求，尝试增加焊角高度
                // Tells from sigc which way the loop ended. Both outcomes print the same formula
                // lines, and only the last line differs: a failure line tagged a, or the accepted
                // size tagged 5.
                if (sigc > sMatRw.Mat_ffw)
                {
                    QHYD += "\r4根据《手册》公式4-18:";
                    QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                    }
                    QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                    QHYD += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    QHYD += "\r4根据《手册》公式4-18:";
                    QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                    }
                    QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r5确定垂直焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                }
                QHYD += "\r\r42) 水平焊缝计算";
                // The horizontal weld runs round the whole plate perimeter, 2(L+B). l0 is reused
                // to hold that length, e.g. 1400 mm for a 400 by 300 plate.
                l0 = (L + B) * 2;
                QHYD = QHYD + "\r4根据，水平角焊缝总长度取为:" + l0.ToString("0") + "mm";
                // The starting size again comes from the stiffener thickness temp, so it matches
                // the vertical weld's starting size.
                hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算水平角焊缝高度
                QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                do
                {
                    // Computes the stress N/(0.7·hf·2(L+B)), e.g. N=200000 and hf=7 on a 1400 mm
                    // perimeter give 200000/6860 ≈ 29.2 MPa. Unlike the vertical weld, this search
                    // stops once hf passes 1.2·Th, the plate thickness.
                    sigc = N / 0.7 / hf / l0;
                    if (sigc <= sMatRw.Mat_ffw)
                        break;
                    else
                        hf++;
                } while (hf <= 1.2 * Th);        //如果焊缝高度不满足要求，尝试增加焊角高度
                if (sigc > sMatRw.Mat_ffw)
                {
                    QHYD += "\r4参照《手册》公式4-21:";
                    QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(N) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                    }
                    QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                    QHYD += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    QHYD += "\r4参照《手册》公式4-21:";
                    QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(N) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                    }
                    QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                    QHYD = QHYD + "\r5确定水平焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                }
            }
            else//考虑水平力及其引起的弯矩影响时，按刚接柱脚的计算方法
            {
                // On the rigid-foot path, each nonzero shear direction gets its own block. If Vx
                // and Vy are both zero, only the parameter list, the notes and the closing line
                // are written.
                QHYD += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第八章第八节";
                QHYD += "\r2已知参数";
                QHYD += "\r4考虑水平力及其引起的弯矩的影响，按刚接柱脚的计算方法";
                QHYD = QHYD + "\r4支座所用材料: " + sMatData.Mat_name;
                QHYD = QHYD + "\r4底板下混凝土强度设计等级: " + cMatData.Mat_grade;
                QHYD = QHYD + "\r4锚栓规格:" + boltData.M_name;
                QHYD = QHYD + "\r4底板长度: " + Convert.ToString(this.L) + "mm";
                QHYD = QHYD + "\r4底板宽度: " + Convert.ToString(this.B) + "mm";
                QHYD = QHYD + "\r4支座高度: " + Convert.ToString(this.H) + "mm";
                QHYD = QHYD + "\r4球直径: " + Convert.ToString(this.D) + "mm";
                QHYD = QHYD + "\r4所受拉力: " + Convert.ToString(this.N / 1000.0) + "kN";
                QHYD = QHYD + "\r4所受剪力V<sub>x</sub>: " + Convert.ToString(this.Vx / 1000.0) + "kN";
                QHYD = QHYD + "\r4所受剪力V<sub>y</sub>: " + Convert.ToString(this.Vy / 1000.0) + "kN";
                QHYD = QHYD + "\r4锚栓材料: " + bMatData.Mat_name;
                QHYD = QHYD + "\r4锚栓直径: " + Convert.ToString(boltData.d) + "mm";
                QHYD = QHYD + "\r4锚栓到边缘距离: " + Convert.ToString(this.Lt) + "mm";
                QHYD += "\r4支座劲板正放，四个锚栓对称布置";
                QHYD += "\r\r4下面的结果是按V<sub>x</sub>,V<sub>y</sub>各自独立作用分别进行计算的，当同一种工况下二者同时存在时，";
                QHYD += "\r4如果有主次方向之分，那么以主方向为准，结合次方向计算结果，对主方向结果适当放大，";
                QHYD += "\r4如果同种工况下两方向剪力接近，而且数值都很大时，建议采用圆形底板锚栓环向布置方案。";
                steelStruc.rig_Foot rigFootVx, rigFootVy;
                // Holds the weld stress in both direction blocks. It is assigned inside a block
                // before it is read, so the -1 start value never reaches the report.
                double sigc = -1;
                if (this.Vx != 0)
                {
                    QHYD += "\r2验算Vx方向";
                    // rig_Foot receives the plate sides in L, B order, the edge distance, the
                    // tension as a negative axial force, the shear, Vx·H/N, the constant 2 and the
                    // bolt size number. Below, its sigc is multiplied by L·B to get a force, and
                    // its Ta is used as a bolt tension.
                    rigFootVx = new steelStruc.rig_Foot(this.L, this.B, this.Lt, (-this.N), this.Vx, this.Vx * this.H / this.N, cMatData.Mat_grade, 2, boltData.M_no, bMatData.Mat_name, is_simple);
                    QHYD += rigFootVx.outText;
                    QHYD += "\r3底板厚度计算";
                    // Calls bottomplate_Th with 2 as its second argument, half the plate diagonal,
                    // and B·L/4 divided by that diagonal. Example: L=400 and B=300 give
                    // lt0=√(40000+22500)=250 and at0=30000/250=120.
                    double lt0 = Math.Sqrt(L * L / 4.0 + B * B / 4.0), at0 = B * L / 4.0 / lt0;
                    steelStruc.bottomplate_Th btVx = new steelStruc.bottomplate_Th(sMatData.Mat_name, 2, rigFootVx.sigc, lt0, at0, is_simple);
                    Th = btVx.Th;
                    QHYD += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
                    // This matF, built from the material name and 12.0, is only used for the
                    // strength value printed on the next line.
                    steelStruc.matF sMatf1 = new steelStruc.matF(sMatData.Mat_name, 12.0);
                    QHYD = QHYD + "\r4底板材料为" + sMatData.Mat_name + ",强度设计值取为" + sMatf1.Mat_f.ToString("f3") + "Mpa";
                    QHYD += btVx.outText;
                    // When rig_Foot reports bolt tension, the plate is checked again with 0 as the
                    // second argument, half of Ta, and the tension-only lever and width. The
                    // thicker Th wins and drives the stiffener thickness and the welds below.
                    if (rigFootVx.Ta > 0)
                    {
                        steelStruc.bottomplate_Th btVx2 = new steelStruc.bottomplate_Th(sMatData.Mat_name, 0, rigFootVx.Ta / 2, Math.Max(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), boltData.d + 5.0 + 2 * this.Lt + 2 * Math.Min(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), is_simple);
                        if (btVx2.Th > Th)
                            Th = btVx2.Th;
                        QHYD += btVx2.outText;
                        QHYD = QHYD + "\r5底板厚度最终取值: " + Convert.ToString(Th) + "mm";
                    }
                    QHYD += "\r3焊缝计算";
                    QHYD += "\r41) 垂直焊缝计算:";
                    QHYD += "\r4根据《手册》公式4-19,公式4-20:";
                    // Uses the same even-number rounding as the tension-only path, so Th=20 gives
                    // 16.
                    temp = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                    QHYD = QHYD + "\r4垂直劲板厚度取底板厚度0.7倍:" + temp + "mm";
                    // R is the larger of the tension and the pressure resultant sigc·L·B. For
                    // example, sigc=5 MPa on a 400 by 300 plate gives 600000 N, which outweighs
                    // N=200000.
                    QHYD = QHYD + "\r4这里的R按拉力和底板下最大压应力反算取大值为:" + Math.Max(this.N/1000.0, rigFootVx.sigc * this.L * this.B / 1000.0).ToString("f3") + "kN";
                    QHYD += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                    QHYD += "\r8V#=#R/4;4-20";
                    // The lever is half the plate side in the shear direction, and h0 subtracts Th
                    // once instead of twice. With R=600000 and L=400, M = 600000·200/8 = 1.5e7
                    // N·mm and V = 150000 N.
                    double l0 = this.L / 2;
                    double h0 = this.H - this.D / 2 - Th;
                    double M = Math.Max(N, rigFootVx.sigc * L * B) * l0 / 8.0;
                    double V = Math.Max(N,rigFootVx.sigc*L*B) / 4.0;
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8M#=#1/8*" + ftostr(Math.Max(N, rigFootVx.sigc * L * B) / 1000.0) + "*" + ftostr(l0 / 1000.0) + "#=#" + ftostr(M / 1000000.0) + "#kN.m;";
                        QHYD = QHYD + "\r8V#=#1/4*" + ftostr(Math.Max(N, rigFootVx.sigc * L * B) / 1000.0) + "#=#" + ftostr(V / 1000.0) + "#kN;";
                    }
                    QHYD = QHYD + "\r4得到偏心弯矩为:" + (M / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4得到剪力为:" + (V / 1000.0).ToString("f3") + "kN";
                    QHYD = QHYD + "\r4其中水平角焊缝长度取为:" + l0.ToString("0") + "mm";
                    QHYD = QHYD + "\r4垂直角焊缝长度取为:" + h0.ToString("0") + "mm";
                    QHYD += "\r4根据锚栓拉力来计算:";
                    // A second moment and shear come from the bolt tension on the arm L/2−Lt, e.g.
                    // Ta=50000, L=400 and Lt=50 give Mt=7.5e6 N·mm and Vt=50000 N. M and V each
                    // keep the larger value on their own, so they may come from different sources.
                    double Mt = rigFootVx.Ta * (L / 2 - Lt), Vt = rigFootVx.Ta;
                    QHYD = QHYD + "\r4得到偏心弯矩为:" + (Mt / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4得到剪力为:" + (Vt / 1000.0).ToString("f3") + "kN";
                    if (Mt > M)
                        M = Mt;
                    if (Vt > V)
                        V = Vt;
                    QHYD = QHYD + "\r4垂直焊缝所受偏心弯矩为:" + (M / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4剪力为:" + (V / 1000.0).ToString("f3") + "kN";
                    hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算垂直角焊缝高度
                    QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                    // As in the tension-only path, the weld strength comes from a matF built with
                    // the stiffener thickness. The search below caps hf at 1.2·temp.
                    steelStruc.matF sMatRw = new steelStruc.matF((sMat + 1), temp);
                    do
                    {
                        sigc = Math.Sqrt(6 * M / 2.0 / 0.7 / hf / h0 / h0 * (6 * M / 2.0 / 0.7 / hf / h0 / h0) + V / 2.0 / 0.7 / hf / h0 * (V / 2.0 / 0.7 / hf / h0));
                        if (sigc <= sMatRw.Mat_ffw)
                            break;
                        else
                            hf++;
                    } while (hf <= 1.2 * temp);        //如果焊缝高度不满足要求，尝试增加焊角高度
                    if (sigc > sMatRw.Mat_ffw)
                    {
                        QHYD += "\r4根据《手册》公式4-18:";
                        QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                    }
                    else
                    {
                        QHYD += "\r4根据《手册》公式4-18:";
                        QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r5确定垂直焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                    }
                    QHYD += "\r\r42) 水平焊缝计算:";
                    l0 = (L + B) * 2;
                    QHYD = QHYD + "\r4水平角焊缝总长度取为:" + l0.ToString("0") + "mm";
                    hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算水平角焊缝高度
                    QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                    do
                    {
                        // The horizontal weld carries R instead of N over the same 2(L+B)
                        // perimeter. Its search is capped at 1.2·Th.
                        sigc = Math.Max(N, rigFootVx.sigc * L * B) / 0.7 / hf / l0;
                        if (sigc <= sMatRw.Mat_ffw)
                            break;
                        else
                            hf++;
                    } while (hf <= 1.2 * Th);        //如果焊缝高度不满足要求，尝试增加焊角高度
                    if (sigc > sMatRw.Mat_ffw)
                    {
                        QHYD += "\r4根据《手册》公式4-21:";
                        QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(Math.Max(N,rigFootVx.sigc*L*B)) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                    }
                    else
                    {
                        QHYD += "\r4根据《手册》公式4-21:";
                        QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(Math.Max(N, rigFootVx.sigc * L * B)) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r5确定水平焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                    }

                }
                if (this.Vy != 0)
                {
                    QHYD += "\r2验算Vy方向";
                    // Mirrors the Vx block with B and L swapped for rig_Foot, the lever B/2 and
                    // the bolt arm B/2−Lt. lt0, at0, the bolt-tension plate check and the
                    // resultant sigc·L·B use the same expressions as for Vx. Th, temp, hf and the
                    // weld strength are all recomputed, so nothing carries over from the Vx block.
                    rigFootVy = new steelStruc.rig_Foot(this.B, this.L, this.Lt, (-this.N), this.Vy, this.Vy * this.H / this.N, cMatData.Mat_grade, 2, boltData.M_no, bMatData.Mat_name, is_simple);
                    QHYD += rigFootVy.outText;
                    QHYD += "\r3底板厚度计算";
                    double lt0 = Math.Sqrt(L * L / 4.0 + B * B / 4.0), at0 = B * L / 4.0 / lt0;
                    steelStruc.bottomplate_Th btVy = new steelStruc.bottomplate_Th(sMatData.Mat_name, 2, rigFootVy.sigc, lt0, at0, is_simple);
                    Th = btVy.Th;
                    QHYD += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
                    steelStruc.matF sMatf1 = new steelStruc.matF(sMatData.Mat_name, 12.0);
                    QHYD = QHYD + "\r4底板材料为" + sMatData.Mat_name + ",强度设计值取为" + sMatf1.Mat_f.ToString("f3") + "Mpa";
                    QHYD += btVy.outText;
                    if (rigFootVy.Ta > 0)
                    {
                        steelStruc.bottomplate_Th btVy2 = new steelStruc.bottomplate_Th(sMatData.Mat_name, 0, rigFootVy.Ta / 2, Math.Max(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), boltData.d + 5.0 + 2 * this.Lt + 2 * Math.Min(this.L / 2.0 - this.Lt, this.B / 2.0 - this.Lt), is_simple);
                        if (btVy2.Th > Th)
                            Th = btVy2.Th;
                        QHYD += btVy2.outText;
                        QHYD = QHYD + "\r5底板厚度最终取值: " + Convert.ToString(Th) + "mm";
                    }
                    QHYD += "\r3焊缝计算";
                    QHYD += "\r41) 垂直焊缝计算:";
                    QHYD += "\r4根据《手册》公式4-19,公式4-20:";
                    temp = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                    QHYD = QHYD + "\r4垂直劲板厚度取底板厚度0.7倍:" + temp + "mm";
                    QHYD = QHYD + "\r4这里的R按拉力和底板下最大压应力反算取大值为:" + Math.Max(this.N/1000.0, rigFootVy.sigc * this.L*this.B / 1000.0).ToString("f3") + "kN";
                    QHYD += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                    QHYD += "\r8V#=#R/4;4-20";
                    double l0 = this.B / 2;
                    double h0 = this.H - this.D / 2 - Th;
                    // With R=600000 and B=300, the lever is 150 and M = 600000·150/8 = 1.125e7
                    // N·mm.
                    double M = Math.Max(N, rigFootVy.sigc * L * B)  * l0 / 8.0;
                    double V = Math.Max(N, rigFootVy.sigc * L * B) / 4.0;
                    if (!is_simple)
                    {
                        QHYD = QHYD + "\r8M#=#1/8*" + ftostr(Math.Max(N, rigFootVy.sigc * L * B) / 1000.0) + "*" + ftostr(l0 / 1000.0) + "/4#=#" + ftostr(M / 1000000.0) + "#kN.m;";
                        QHYD = QHYD + "\r8V#=#1/4*" + ftostr(Math.Max(N, rigFootVy.sigc * L * B) / 1000.0) + "#=#" + ftostr(V / 1000.0) + "#kN;";
                    }
                    QHYD = QHYD + "\r4得到偏心弯矩为:" + (M / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4得到剪力为:" + (V / 1000.0).ToString("f3") + "kN";
                    QHYD = QHYD + "\r4其中水平角焊缝长度取为:" + l0.ToString("0") + "mm";
                    QHYD = QHYD + "\r4垂直角焊缝长度取为:" + h0.ToString("0") + "mm";
                    QHYD += "\r4根据锚栓拉力来计算:";
                    // The bolt-tension arm here is B/2−Lt, e.g. B=300 and Lt=50 give 100 mm, so
                    // Ta=50000 gives Mt=5e6 N·mm.
                    double Mt = rigFootVy.Ta * (B / 2 - Lt), Vt = rigFootVy.Ta;
                    QHYD = QHYD + "\r4得到偏心弯矩为:" + (Mt / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4得到剪力为:" + (Vt / 1000.0).ToString("f3") + "kN";
                    if (Mt > M)
                        M = Mt;
                    if (Vt > V)
                        V = Vt;
                    QHYD = QHYD + "\r4垂直焊缝所受偏心弯矩为:" + (M / 1000000.0).ToString("f3") + "kN.m";
                    QHYD = QHYD + "\r4剪力为:" + (V / 1000.0).ToString("f3") + "kN";
                    hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算垂直角焊缝高度
                    QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                    steelStruc.matF sMatRw = new steelStruc.matF((sMat + 1), temp);
                    do
                    {
                        sigc = Math.Sqrt(6 * M / 2.0 / 0.7 / hf / h0 / h0 * (6 * M / 2.0 / 0.7 / hf / h0 / h0) + V / 2.0 / 0.7 / hf / h0 * (V / 2.0 / 0.7 / hf / h0));
                        if (sigc <= sMatRw.Mat_ffw)
                            break;
                        else
                            hf++;
                    } while (hf <= 1.2 * temp);        //如果焊缝高度不满足要求，尝试增加焊角高度
                    if (sigc > sMatRw.Mat_ffw)
                    {
                        QHYD += "\r4根据《手册》公式4-18:";
                        QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                    }
                    else
                    {
                        QHYD += "\r4根据《手册》公式4-18:";
                        QHYD += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + "*" + ftostr(h0) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(h0) + ")),2))#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r5确定垂直焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                    }
                    QHYD += "\r\r42) 水平焊缝计算:";
                    l0 = (L + B) * 2;
                    QHYD = QHYD + "\r4水平角焊缝总长度取为:" + l0.ToString("0") + "mm";
                    hf = Convert.ToInt32(1.5 * Math.Sqrt(temp) + 0.9);      //按构造要求计算水平角焊缝高度
                    QHYD = QHYD + "\r4最小构造焊角尺寸为:" + hf.ToString("0") + "mm";
                    do
                    {
                        // This search repeats the Vx horizontal weld check with this block's
                        // resultant. The cap is 1.2·Th, using the Th found for Vy.
                        sigc = Math.Max(N, rigFootVy.sigc*L*B) / 0.7 / hf / l0;
                        if (sigc <= sMatRw.Mat_ffw)
                            break;
                        else
                            hf++;
                    } while (hf <= 1.2 * Th);        //如果焊缝高度不满足要求，尝试增加焊角高度
                    if (sigc > sMatRw.Mat_ffw)
                    {
                        QHYD += "\r4根据《手册》公式4-21:";
                        QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(Math.Max(N, rigFootVy.sigc * L * B)) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                    }
                    else
                    {
                        QHYD += "\r4根据《手册》公式4-21:";
                        QHYD += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            QHYD = QHYD + "\r8SUB(σ,f)#=#" + ftostr(Math.Max(N, rigFootVy.sigc * L * B)) + "/(0.7*" + ftostr(hf) + "*" + ftostr(l0) + ")#=#" + ftostr(sigc) + "#Mpa;";
                        }
                        QHYD = QHYD + "\r4得到应力值为:" + sigc.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r4焊缝设计值为:" + sMatRw.Mat_ffw.ToString("f3") + "Mpa";
                        QHYD = QHYD + "\r5确定水平焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                    }
                }
            }
            // Both paths end with this closing line. Nothing is cached on the object, so each call
            // rebuilds every lookup and reruns every check.
            QHYD += "\r4计算结束！";
            return QHYD;
        }

    }
}
