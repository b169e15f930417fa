/*
 * Produces a text design report for a round base-plate support under axial compression and
 * horizontal shear. calResult parses the XML into a new presupCData, whose OutText looks up steel,
 * concrete and anchor-bolt data, solves the plate bearing with CirlceSolePlate and appends every
 * check in a fixed order. It runs two passes: one with two tension bolts, one with three. Each
 * pass covers concrete pressure, bolt tension, base friction, plate thickness and stiffener welds.
 * No state is kept between calls. is_simple drops the lines that show formulas with the numbers
 * substituted, and it is also handed to bottomplate_Th.
 */
using System;
using System.Xml;
using System.IO;

using static Commond.MajorClass.steelStruc;
using CirlceSolePlate;

namespace Commond.MajorClass
{
    public class NodeRoundPresup
    {
        #region 计算方法
        public NodeRoundPresup()
        {
        }

        /// <summary>
        /// Parsing and report writing happen in one call. A fresh presupCData is built each time,
        /// so values from an earlier request never reach a later one.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            presupCData data = new presupCData(xmlDat);
            string sResult = data.OutText(is_simple);
            return sResult;
        }
        #endregion
        #region 实体类
        /// <summary>
        /// Holds the parsed inputs. The report prints lengths in mm and divides forces by 1000 to
        /// show kN, so lengths are in millimetres and forces in newtons.
        /// </summary>
        public class presupCData
        {
            // 底板直径
            public double L;
            // 支座高度
            public double H;
            // 球直径
            public double D;

            /// <summary>
            /// Axial compression. Vx·H is divided by it to give the eccentricity passed to the
            /// solver, and it adds to bolt tension in the friction check.
            /// </summary>
            public double N;
            /// <summary>
            /// Horizontal shear. Acting at height H it creates the overturning moment, and the base
            /// friction must resist it.
            /// </summary>
            public double Vx;
            /// <summary>
            /// Bolt-to-edge distance. It fixes the bolt circle diameter L − 2·Lt used in the
            /// bolt-pull thickness check.
            /// </summary>
            public double Lt;
            /// <summary>
            /// The three material fields and bD hold zero-based numbers. The XML values are
            /// 1-based, reduced by 1 here, and OutText adds the 1 back before every lookup.
            /// </summary>
            public int sMat;
            public int cMat;
            public int bMat;
            public int bD;

            /// <summary>
            /// Scans every element once, in document order, and matches names exactly. Unknown
            /// elements are skipped. A missing element leaves its field at 0, and a repeated
            /// element overwrites the earlier value.
            /// </summary>
            public presupCData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "支座信息":
                                // If mat_No is absent, the indexer returns null and
                                // Convert.ToInt32 turns that into 0, so the stored value becomes
                                // −1 and OutText asks for material 0. Example: mat_No="3" stores
                                // 2.
                                sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;

                            case "H":
                                // ReadString returns the element's text content. Text that is not
                                // a number throws FormatException out of the constructor, and no
                                // report is produced.
                                H = Convert.ToDouble(reader.ReadString());
                                break;

                            case "D_bs":
                                D = Convert.ToDouble(reader.ReadString());
                                break;

                            case "底板信息":
                                cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;

                            case "D_board":
                                L = Convert.ToDouble(reader.ReadString());
                                break;

                            case "锚栓信息":
                                bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                // The same element carries both the bolt steel number and the bolt
                                // diameter number, each stored zero-based.
                                bD = Convert.ToInt32(reader["D_No"]) - 1;
                                break;

                            case "Lt":
                                Lt = Convert.ToDouble(reader.ReadString());
                                break;

                            case "V":
                                Vx = Convert.ToDouble(reader.ReadString());
                                break;

                            case "N":
                                N = Convert.ToDouble(reader.ReadString());
                                break;
                        }
                    }
                }
            }
            // 格式化整型数输出格式
            public static string itostr(int a)
            {
                // The "d" format gives plain digits with a leading minus for negatives, e.g. −12
                // gives "-12".
                string sltemp = a.ToString("d");
                return sltemp;
            }

            // 格式化实数输出格式
            public static string ftostr(double a)
            {
                string sReturn;
                // Magnitudes strictly between 0.0001 and 10000 get three fixed decimals, e.g.
                // 123.45678 gives "123.457". Exactly 10000 or 0.0001 falls to the exponent branch.
                if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                {
                    sReturn = a.ToString("f3");
                }
                else
                {
                    // Values this close to zero print as "0". A tiny negative still gets the
                    // parentheses added below, giving "(0)".
                    if (Math.Abs(a) < 1e-20)
                    {
                        sReturn = "0";
                    }
                    else
                    {
                        // The exponent is turned into the report's power markup. Example:
                        // 12345.678 with "e4" gives "1.2346e+004", the split yields "1.2346" and
                        // "+004", ToInt32 gives 4, and the result is "1.2346*SUP(10,4)".
                        sReturn = a.ToString("e4");
                        string[] sTemp = sReturn.Split('e');
                        int iTemp = Convert.ToInt32(sTemp[1]);
                        sReturn = sTemp[0] + "*SUP(10," + iTemp.ToString() + ")";
                    }
                }
                // Negatives are wrapped so a substituted value keeps its sign grouped inside
                // formula text. Example: −0.5 gives "(-0.500)", and 6*(-0.500) stays readable.
                if (a < 0)
                {
                    sReturn = "(" + sReturn + ")";
                }
                return sReturn;
            }
            /// <summary>
            /// Uses a wider fixed range, 1e-8 to 1e8, and plain "e4" text with no SUP markup and no
            /// parentheses. Example: 1e9 gives "1.0000e+009".
            /// </summary>
            public static string ftostr_s(double a)
            {
                string sReturn;
                if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                {
                    sReturn = a.ToString("f3");
                }
                else
                {
                    if (Math.Abs(a) < 1e-20)
                    {
                        sReturn = "0";
                    }
                    else
                    {
                        sReturn = a.ToString("e4");
                    }
                }
                return sReturn;
            }

            /// <summary>
            /// Writes the report top to bottom. It stops early only when a solver case code is 0 in
            /// either pass, and then returns the text written so far. A failed check never stops
            /// the run; it only adds a warning line, mostly coded 'a'.
            /// </summary>
            public string OutText(bool is_simple)
            {
                // Each lookup takes the 1-based number, hence the +1 on every stored value. The
                // anchor bolt data depends on both the bolt steel name and the concrete grade.
                matF fMaterial = new matF(sMat + 1);
                matF anchorMat = new matF(bMat + 1);
                matClass boardMat = new matClass(cMat + 1);
                anchor_bolt anchor = new anchor_bolt(bD + 1, anchorMat.Mat_name, boardMat.Mat_grade);
                // These carry the governing plate thickness and the stiffener thickness into the
                // weld sizing. Each pass assigns them again.
                int iBoardThickness;
                int iCrankHeight;
                // 输出报告
                string sResult="";
                // Each report line starts with "\r" and then a one-character code, then the
                // message. Codes used here are 2, 3, 4, 5, 8 and a.
                sResult += "\r" + "4计算依据是《钢结构连接节点设计手册》(第二版)相关章节";

                // 验算过程
                sResult = sResult + "\r" + "2已知参数";
                sResult = sResult + "\r" + "4本支座类型主要针对考虑不定方向的水平力(包括X,Y两方向具有相近水平力情况)的影响,圆形底板，8个锚栓";
                sResult = sResult + "\r" + "4支座所用材料: " + fMaterial.Mat_name;
                sResult = sResult + "\r" + "4底板下混凝土强度设计等级: " + boardMat.Mat_grade;
                sResult = sResult + "\r" + "4底板直径: " + Convert.ToString(L) + "mm";
                sResult = sResult + "\r" + "4支座高度: " + Convert.ToString(H) + "mm";
                sResult = sResult + "\r" + "4球直径: " + Convert.ToString(D) + "mm";
                sResult = sResult + "\r" + "4所受压力: " + Convert.ToString(N / 1000) + "kN";
                sResult = sResult + "\r" + "4所受剪力: " + Convert.ToString(Vx / 1000) + "kN";
                sResult = sResult + "\r" + "4锚拴材料: " + anchorMat.Mat_name;
                sResult = sResult + "\r" + "4锚拴直径: " + Convert.ToString(anchor.d) + "mm";
                sResult = sResult + "\r" + "4锚栓到边缘距离: " + Convert.ToString(Lt) + "mm";
                sResult = sResult + "\r" + "2按两个受拉锚栓验算";

                // 模拟手册算法
                CirlceSolePlate.CirlceSolePlate sole = new CirlceSolePlate.CirlceSolePlate(N, Vx * H / N, L / 2, Lt + 0.08 * L / 2, 206000 / boardMat.Mat_Ec, 2 * anchor.A0);
                // The solver above gets N, the eccentricity Vx·H/N, the radius L/2, Lt + 0.08·L/2,
                // 206000 divided by the concrete Ec, and the area of two bolts 2·A0. Example: L =
                // 400 and Lt = 50 give radius 200 and 66 for the fourth value. Calc returns a case
                // code: 0 ends the report, and 1 to 3 pick the stress-shape text.
                int flag = sole.Calc();
                switch (flag)
                {
                    case 0:
                        sResult = sResult + "\r" + "4方程无解！可能是锚栓太小";
                        sResult = sResult + "\r" + "4" + "计算结束！";
                        return sResult;
                    case 1:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力梯形分布";
                        sResult = sResult + "\r" + "5底板下混凝土最大压应力: " + sole.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole.T / 1000).ToString("f3") + "kN";
                        break;
                    case 2:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力满三角形分布";
                        sResult = sResult + "\r" + "4受压区长度: " + sole.Xn.ToString("f3") + "mm";
                        sResult = sResult + "\r" + "5底板下混凝土最大压应力: " + sole.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole.T / 1000).ToString("f3") + "kN";

                        break;
                    case 3:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力小三角形分布";
                        sResult = sResult + "\r" + "4受压区长度: " + sole.Xn.ToString("f3") + "mm";
                        sResult = sResult + "\r" + "5底板下混凝土最大压应力: " + sole.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole.T / 1000).ToString("f3") + "kN";

                        break;
                }
                // The check below compares the solver's peak pressure Pc with fc·βc. The
                // comparison is strict, so equality passes.
                sResult = sResult + "\r" + "4底板下混凝土为" + boardMat.Mat_grade + ";f<sub>c</sub>=" + boardMat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + boardMat.Mat_Bc;

                // 验算底板下混凝土是否受压
                if (sole.Pc > boardMat.Mat_fc * boardMat.Mat_Bc)
                {
                    sResult = sResult + "\ra底板下混凝土压应力不满足！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "5底板下混凝土压应力满足要求！";
                }
                // 验算锚栓是否受拉
                sResult = sResult + "\r" + "5锚拴承载力=" + (anchor.Nt * 2 * 0.8 / 1000).ToString("f3") + "kN";
                // Two tension bolts give a capacity of 2·Nt times 0.8. Example: Nt = 20000 N gives
                // 32000 N, printed as 32.000 kN.
                if (sole.T > (anchor.Nt * 2 * 0.8))
                {
                    sResult = sResult + "\ra锚拴受拉不满足！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "5锚拴受拉满足！";
                }
                // 验算底板底面摩擦力
                sResult = sResult + "\r" + "5底板底面的摩擦力=" + (0.4 * (N + sole.T) / 1000).ToString("f3") + "kN";
                // Friction uses coefficient 0.4 on N + T. Example: N = 200000 and T = 10000 give
                // 84000 N, so Vx up to and including 84000 passes.
                if (0.4 * (N + sole.T) >= Vx)
                {
                    sResult = sResult + "\r" + "5无需另加抗剪件！";
                }
                else
                {
                    sResult = sResult + "\ra需要另加抗剪件！";
                }

                // 底板厚度计算
                sResult = sResult + "\r3" + "底板厚度计算";
                // 所考虑的计算底板长度a
                double boardLengthA = 0.383 * L;
                // 所考虑的计算底板长度b
                double boardLengthB = L / 2.0;
                // 根据公式8-65进行计算
                bottomplate_Th bTh1 = new bottomplate_Th(fMaterial.Mat_name, 2, sole.Pc, boardLengthA, boardLengthB, is_simple);
                // bTh1 is built with the value 2, Pc, a = 0.383·L and b = L/2. Th is its integer
                // thickness and outText its report block, appended below. Example: L = 400 gives a
                // = 153.2 and b = 200.
                iBoardThickness = bTh1.Th;
                sResult = sResult + "\r" + "\r4" + "计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
                // Looks up the plate steel by name with the value 12. Its Mat_f is only printed
                // here and feeds no check in this method.
                matF mat1 = new matF(fMaterial.Mat_name, 12);
                sResult = sResult + "\r" + "4" + "底板材料为" + fMaterial.Mat_name + ",强度设计值取为" + mat1.Mat_f.ToString("f3") + "Mpa";
                // 验算结果
                sResult = sResult + bTh1.outText;
                // The bolt-pull check and the final thickness line are written only when the
                // solver reports tension. With T = 0 the pressure-based Th stands alone.
                if (sole.T > 0)
                {
                    // 根据公式8-67进行计算
                    double dTemp = 3.1415926 * (L - 2 * Lt) / 16;
                    // Each tension bolt takes T/2 on an arm of L/2 − Lt and a width of 2(d + 5 +
                    // 2·dTemp). dTemp is one sixteenth of the circumference of diameter L − 2·Lt.
                    // Example: L = 400, Lt = 50 and d = 24 give dTemp ≈ 58.9, arm 150 and width ≈
                    // 283.6. The larger thickness governs.
                    bottomplate_Th bTh2 = new bottomplate_Th(fMaterial.Mat_name, 0, sole.T / 2, L / 2.0 - Lt, 2.0 * (anchor.d + 5 + 2 * dTemp), is_simple);
                    if (bTh2.Th > iBoardThickness)
                    {
                        iBoardThickness = bTh2.Th;
                    }
                    // 验算结果
                    sResult = sResult + bTh2.outText;

                    sResult = sResult + "\r" + "5底板厚度最终取值: " + Convert.ToString(iBoardThickness) + "mm";
                }
                sResult = sResult + "\r" + "3" + "焊缝计算";

                sResult = sResult + "\r" + "4" + "1) 垂直焊缝计算:";

                sResult = sResult + "\r" + "4" + "参照《手册》公式4-19,公式4-20，因有8块加劲，公式中反力考虑折减一半:";

                // The stiffener is 0.7·t, rounded to an even number of mm. Adding 1.999 and
                // rounding to nearest pushes it upward, then integer halving and doubling makes it
                // even. Example: t = 20 gives 15.999, then 16, then 16; t = 25 gives 19.499, then
                // 19, then 9, then 18.
                iCrankHeight = (Convert.ToInt32(iBoardThickness * 0.7 + 1.999) / 2) * 2;
                sResult = sResult + "\r4" + "垂直劲板厚度取底板厚度0.7倍:" + iCrankHeight.ToString() + "mm";
                // R is the peak pressure times the full plate area π·L²/4, printed in kN. M and V
                // below are derived from the same product.
                sResult = sResult + "\r4" + "这里的R按底板下最大压应力反算取值为:" + (sole.Pc * 3.1415926 * L * L / 4 / 1000).ToString("f3") + "kN";
                double M = 0;
                double V = 0;

                // La is the horizontal weld length L/2. Lb is H minus half the ball diameter and
                // the plate thickness, so it depends on the thickness fixed above, and the weld
                // stress below divides by it.
                double La = L / 2.0;
                double Lb = H - (D / 2.0) - iBoardThickness;

                // M = R·La/8 and V = R/4, each halved for the eight stiffeners named in the
                // report. Example: Pc = 5 and L = 400 give R ≈ 628318 N, M ≈ 7.854e6 N·mm (7.854
                // kN·m) and V ≈ 78540 N.
                M = sole.Pc * 3.1415926 * L * L / 4 * La / 8 / 2;
                V = sole.Pc * 3.1415926 * L * L / 4 / 4 / 2;
                // The symbolic formula lines, coded 8, appear in both modes. The substituted
                // versions are added only when is_simple is false.
                sResult = sResult + "\r" + "8" + "M#=#1/8#R#SUB(l,wH);4-19";
                sResult = sResult + "\r" + "8" + "V#=#R/4;4-20";
                if (!is_simple)
                {
                    sResult = sResult + "\r" + "8" + "M#=#1/8*" + ftostr(sole.Pc * 3.1415926 * L * L / 4 / 1000) + "*" + ftostr(La / 1000) + "/2#=#" + ftostr(M / 1000000) + "#kN.m;";
                    sResult = sResult + "\r" + "8" + "V#=#1/4*" + ftostr(sole.Pc * 3.1415926 * L * L / 4 / 1000) + "/2#=#" + ftostr(V / 1000) + "#kN;";
                }
                sResult = sResult + "\r" + "4" + "得到偏心弯矩为:" + (M / 1000000).ToString("f3") + "kN.m";
                sResult = sResult + "\r" + "4" + "得到剪力为:" + (V / 1000).ToString("f3") + "kN";

                sResult = sResult + "\r" + "4" + "其中水平角焊缝长度取为:" + La.ToString("0") + "mm";
                sResult = sResult + "\r" + "4" + "垂直角焊缝长度取为:" + Lb.ToString("0") + "mm";

                // The minimum fillet size is 1.5·√t + 0.9, rounded to nearest by Convert.ToInt32.
                // Example: a 16 mm stiffener gives 6.9, which rounds to 7.
                int iHfMinAlpha = Convert.ToInt32(1.5 * Math.Sqrt(iCrankHeight) + 0.9);
                sResult = sResult + "\r" + "4" + "最小构造焊角尺寸为:" + iHfMinAlpha.ToString("0") + "mm";

                matF matTemp = new matF(sMat + 1, iCrankHeight); //获取对应材料下的目标厚度

                double he;
                double hf = iHfMinAlpha;

                // Raises hf by 1 mm from the minimum until the stress fits Mat_ffw, or until hf
                // passes 1.2 times the stiffener thickness. The stress is √(σM² + τV²), where σM =
                // 6M/(2·0.7·hf·Lb²) and τV = V/(2·0.7·hf·Lb), for two weld lines with throat
                // 0.7·hf.
                while (true)
                {
                    he = Math.Sqrt((6 * M / 2 / 0.7 / hf / Lb / Lb) * (6 * M / 2 / 0.7 / hf / Lb / Lb) + (V / 2 / 0.7 / hf / Lb) * (V / 2 / 0.7 / hf / Lb));
                    if (he <= matTemp.Mat_ffw)
                    {
                        break;
                    }
                    else
                    {
                        hf = hf + 1;
                    }
                    if (hf > 1.2 * iCrankHeight)
                    {
                        break;
                    }
                }
                // Pass or fail rests only on the last he. Both branches print the same formula and
                // values. The failing one ends with an 'a' line instead of the chosen size.
                if (he > matTemp.Mat_ffw)
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-18:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(Lb) + "*" + ftostr(Lb) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(Lb) + ")),2))#=#" + ftostr(he) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + he.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-18:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(Lb) + "*" + ftostr(Lb) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hf) + "*" + ftostr(Lb) + ")),2))#=#" + ftostr(he) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + he.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "5" + "确定垂直焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                }

                sResult = sResult + "\r" + "\r4" + "2) 水平焊缝计算:";

                // The total horizontal weld length is (L + L)·2·2 = 8L. Example: L = 400 gives
                // 3200 mm.
                La = (L + L) * 2 * 2;
                sResult = sResult + "\r" + "4" + "水平角焊缝总长度取为:" + La.ToString("0") + "mm";

                // Starts again from the same minimum size. Here the upper limit is 1.2 times the
                // plate thickness, not the stiffener thickness.
                hf = iHfMinAlpha;
                sResult = sResult + "\r" + "4" + "最小构造焊角尺寸为:" + hf.ToString("0") + "mm";

                double hef;
                while (true)
                {
                    // The stress is the whole reaction R divided by 0.7·hf·ΣLw, with no halving.
                    hef = sole.Pc * 3.1415926 * L * L / 4 / 0.7 / hf / La;
                    if (hef <= matTemp.Mat_ffw)
                    {
                        break;
                    }
                    else
                    {
                        hf = hf + 1;
                    }
                    if (hf > 1.2 * iBoardThickness)
                    {
                        break;
                    }
                }
                if (hef > matTemp.Mat_ffw)
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-21:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#" + ftostr(sole.Pc * 3.1415926 * L * L / 4) + "/(0.7*" + ftostr(hf) + "*" + ftostr(La) + ")#=#" + ftostr(hef) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + hef.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\ra水平焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-21:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#" + ftostr(sole.Pc * 3.1415926 * L * L / 4) + "/(0.7*" + ftostr(hf) + "*" + ftostr(La) + ")#=#" + ftostr(hef) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + hef.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "5" + "确定水平焊缝焊角尺寸为:" + hf.ToString("0") + "mm";
                }
                #region 按3根螺也受拉计算
                // 验算过程
                sResult = sResult + "\r" + "2按三个受拉锚栓验算:";
                // The three-bolt pass changes the fourth solver value to Lt + 0.19·L/2 and the
                // bolt area to 3·A0. All other solver inputs match the first pass.
                CirlceSolePlate.CirlceSolePlate sole2 = new CirlceSolePlate.CirlceSolePlate(N, Vx * H / N, L / 2, Lt + 0.19 * L / 2, 206000 / boardMat.Mat_Ec, 3 * anchor.A0);
                sResult = sResult + "\r" + "4直接用圆形底板计算";
                int flag2 = sole2.Calc();
                // As before, a case code of 0 returns the report without the remaining three-bolt
                // checks.
                switch (flag2)
                {
                    case 0:
                        sResult = sResult + "\r" + "4方程无解！可能是锚栓太小";
                        sResult = sResult + "\r" + "4" + "计算结束！";
                        return sResult;
                    case 1:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力梯形分布";
                        sResult = sResult + "\r" + "5混凝土最大压应力: " + sole2.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole2.T / 1000).ToString("f3") + "kN";
                        break;
                    case 2:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力满三角形分布";
                        sResult = sResult + "\r" + "4受压区长度: " + sole2.Xn.ToString("f3") + "mm";
                        sResult = sResult + "\r" + "5混凝土最大压应力: " + sole2.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole2.T / 1000).ToString("f3") + "kN";
                        break;
                    case 3:
                        sResult = sResult + "\r" + "4底板下混凝土受压应力小三角形分布";
                        sResult = sResult + "\r" + "4受压区长度: " + sole2.Xn.ToString("f3") + "mm";
                        sResult = sResult + "\r" + "5混凝土最大压应力: " + sole2.Pc.ToString("f3") + "Mpa";
                        sResult = sResult + "\r" + "5锚栓拉力: " + (sole2.T / 1000).ToString("f3") + "kN";
                        break;
                }
                sResult = sResult + "\r" + "4底板下混凝土为" + boardMat.Mat_grade + ";f<sub>c</sub>=" + boardMat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + boardMat.Mat_Bc;

                // 验算底板下混凝土是否受压
                if (sole2.Pc > boardMat.Mat_fc * boardMat.Mat_Bc)
                {
                    sResult = sResult + "\ra底板下混凝土压应力不满足！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "5底板下混凝土压应力满足要求！";
                }
                // 验算锚栓是否受拉
                sResult = sResult + "\r" + "5锚拴承载力=" + (anchor.Nt * 3 / 1000).ToString("f3") + "kN";
                // Here the capacity is 3·Nt with no 0.8 factor. Example: Nt = 20000 N gives 60.000
                // kN.
                if (sole2.T > (anchor.Nt * 3))
                {
                    sResult = sResult + "\ra锚拴受拉不满足！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "5锚拴受拉满足！";
                }
                // 验算底板底面摩擦力
                sResult = sResult + "\r" + "5底板底面的摩擦力=" + (0.4 * (N + sole2.T) / 1000).ToString("f3") + "kN";
                // Same friction rule using this pass's tension. The shortfall line here is coded
                // 5.
                if (0.4 * (N + sole2.T) >= Vx)
                {
                    sResult = sResult + "\r" + "5无需另加抗剪件！";
                }
                else
                {
                    sResult = sResult + "\r" + "5需要另加抗剪件！";
                }
                // 底板厚度计算
                sResult = sResult + "\r" + "3底板厚度计算:";

                // 所考虑的计算底板长度a
                boardLengthA = 0.383 * L;
                // 所考虑的计算底板长度b
                boardLengthB = L / 2.0;

                // 根据公式8-65进行计算
                bottomplate_Th bTh3 = new bottomplate_Th(fMaterial.Mat_name, 2, sole2.Pc, boardLengthA, boardLengthB, is_simple);
                // The thickness starts again from this pass's pressure result. The two-bolt value
                // is not carried over.
                iBoardThickness = bTh3.Th;
                sResult = sResult + bTh3.outText;
                if (sole2.T > 0)
                {
                    // 根据公式8-67进行计算
                    double dTemp = 3.1415926 * (L - 2 * Lt) / 16;
                    // Each of the three bolts takes T/3, with the same arm and width formulas as
                    // the two-bolt pass.
                    bottomplate_Th bTh4 = new bottomplate_Th(fMaterial.Mat_name, 0, sole2.T / 3, L / 2.0 - Lt, 2.0 * (anchor.d + 5 + 2 * dTemp), is_simple);
                    if (bTh4.Th > iBoardThickness)
                    {
                        iBoardThickness = bTh4.Th;
                    }
                    // 验算结果
                    sResult = sResult + bTh4.outText;
                    sResult = sResult + "\r" + "5底板厚度最终取值: " + Convert.ToString(iBoardThickness) + "mm";

                    // A 30 mm floor is applied only in this pass and only when T > 0, after the
                    // final-value line is written. The raised value then feeds the stiffener and
                    // Lb below.
                    if (iBoardThickness < 30)
                    {
                        iBoardThickness = 30;
                        sResult = sResult + "\r5底板厚度不应小于30，取30mm.";
                    }
                }
                sResult = sResult + "\r" + "3焊缝计算:";

                sResult = sResult + "\r" + "41) 垂直焊缝计算:";

                sResult = sResult + "\r" + "4根据《手册》公式4-19,公式4-20，并折减一半:";

                // Recomputed from this pass's thickness with the same even rounding as the first
                // pass.
                iCrankHeight = (Convert.ToInt32(iBoardThickness * 0.7 + 1.999) / 2) * 2;
                sResult = sResult + "\r4" + "垂直劲板厚度取底板厚度0.7倍:" + iCrankHeight.ToString() + "mm";
                sResult = sResult + "\r4" + "这里的R按底板下最大压应力反算取值为:" + (sole2.Pc * 3.1415926 * L * L / 4 / 1000).ToString("f3") + "kN";

                sResult = sResult + "\r" + "8" + "M#=#1/8#R#SUB(l,wH);4-19";
                sResult = sResult + "\r" + "8" + "V#=#R/4;4-20";


                // La must be reset because the first pass left it at the 8L total. Lb changes with
                // the new thickness.
                La = L / 2.0;
                Lb = H - (D / 2.0) - iBoardThickness;

                M = sole2.Pc * 3.1415926 * L * L / 4 * La / 8 / 2;
                V = sole2.Pc * 3.1415926 * L * L / 4 / 4 / 2;
                if (!is_simple)
                {
                    sResult = sResult + "\r" + "8" + "M#=#1/8*" + ftostr(sole2.Pc * 3.1415926 * L * L / 4 / 1000) + "*" + ftostr(La / 1000) + "/2#=#" + ftostr(M / 1000000) + "#kN.m;";
                    sResult = sResult + "\r" + "8" + "V#=#1/4*" + ftostr(sole2.Pc * 3.1415926 * L * L / 4 / 1000) + "/2#=#" + ftostr(V / 1000) + "#kN;";
                }
                sResult = sResult + "\r" + "4" + "得到偏心弯矩为:" + (M / 1000000).ToString("f3") + "kN.m";
                sResult = sResult + "\r" + "4" + "得到剪力为:" + (V / 1000).ToString("f3") + "kN";

                sResult = sResult + "\r" + "4" + "其中水平角焊缝长度取为:" + La.ToString("0") + "mm";
                sResult = sResult + "\r" + "4" + "垂直角焊缝长度取为:" + Lb.ToString("0") + "mm";

                iHfMinAlpha = Convert.ToInt32(1.5 * Math.Sqrt(iCrankHeight) + 0.9);
                sResult = sResult + "\r" + "4" + "最小构造焊角尺寸为:" + iHfMinAlpha.ToString("0") + "mm";

                // A new lookup is needed because the stiffener thickness, and so the design value,
                // may differ from the first pass.
                matF matTemp2 = new matF(sMat + 1, iCrankHeight); //获取对应材料下的目标厚度

                double hVe;
                double hVf = iHfMinAlpha;

                while (true)
                {
                    // Same combined-stress formula and 1 mm steps as the first pass, using this
                    // pass's M, V and Lb.
                    hVe = Math.Sqrt((6 * M / 2 / 0.7 / hVf / Lb / Lb) * (6 * M / 2 / 0.7 / hVf / Lb / Lb) + (V / 2 / 0.7 / hVf / Lb) * (V / 2 / 0.7 / hVf / Lb));
                    if (hVe <= matTemp2.Mat_ffw)
                    {
                        break;
                    }
                    else
                    {
                        hVf = hVf + 1;
                    }
                    if (hVf > 1.2 * iCrankHeight)
                    {
                        break;
                    }
                }

                if (hVe > matTemp2.Mat_ffw)
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-18:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hVf) + "*" + ftostr(Lb) + "*" + ftostr(Lb) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hVf) + "*" + ftostr(Lb) + ")),2))#=#" + ftostr(hVe) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4得到应力值为:" + hVe.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4焊缝设计值为:" + matTemp2.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "a垂直焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-18:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(hVf) + "*" + ftostr(Lb) + "*" + ftostr(Lb) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(hVf) + "*" + ftostr(Lb) + ")),2))#=#" + ftostr(hVe) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + hVe.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp2.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "5" + "确定垂直焊缝焊角尺寸为:" + hVf.ToString("0") + "mm";
                }
                sResult = sResult + "\r" + "\r42) 水平焊缝计算:";

                // Again 8L. The horizontal weld starts from this pass's minimum size.
                La = (L + L) * 2 * 2;
                sResult = sResult + "\r" + "4" + "水平角焊缝总长度取为:" + La.ToString("0") + "mm";

                hVf = iHfMinAlpha;
                sResult = sResult + "\r" + "4" + "最小构造焊角尺寸为:" + hVf.ToString("0") + "mm";

                double hVefILL;
                while (true)
                {
                    hVefILL = sole2.Pc * 3.1415926 * L * L / 4 / 0.7 / hVf / La;
                    if (hVefILL <= matTemp2.Mat_ffw)
                    {
                        break;
                    }
                    else
                    {
                        hVf = hVf + 1;
                    }
                    // Again limited by 1.2 times the plate thickness.
                    if (hVf > 1.2 * iBoardThickness)
                    {
                        break;
                    }
                }
                if (hVefILL > matTemp2.Mat_ffw)
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-21:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#" + ftostr(sole2.Pc * 3.1415926 * L * L / 4) + "/(0.7*" + ftostr(hVf) + "*" + ftostr(La) + ")#=#" + ftostr(hVefILL) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + hVefILL.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp2.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\ra水平焊缝焊角尺寸不能满足要求！！！";
                }
                else
                {
                    sResult = sResult + "\r" + "4" + "根据《手册》公式4-21:";
                    sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        sResult = sResult + "\r" + "8" + "SUB(σ,f)#=#" + ftostr(sole2.Pc * 3.1415926 * L * L / 4) + "/(0.7*" + ftostr(hVf) + "*" + ftostr(La) + ")#=#" + ftostr(hVefILL) + "#Mpa;";
                    }
                    sResult = sResult + "\r" + "4" + "得到应力值为:" + hVefILL.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "4" + "焊缝设计值为:" + matTemp2.Mat_ffw.ToString("f3") + "Mpa";
                    sResult = sResult + "\r" + "5" + "确定水平焊缝焊角尺寸为:" + hVf.ToString("0") + "mm";
                }
                #endregion
                // The closing line is written only when neither solver pass returned case 0.
                sResult = sResult + "\r" + "4" + "计算结束！";

                return sResult;
            }
        }
        #endregion
    }
}
