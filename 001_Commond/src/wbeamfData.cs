/*
 * Checks a simply supported hollow rectangular steel beam carrying wall dead load and wind, and
 * writes the checks as report text. The constructor reads span, spacing, loads, section size and
 * material number from an XML string into public fields, and OutText then drives the rest. OutText
 * calls seccale for the gross section properties and checks deflection. For the wind-pressure case
 * and then the wind-suction case it computes shear, gross corner stresses, the effective section
 * through seceF and net-section strength, and it ends with stability under suction using refb. The
 * helpers pass results only through fields (area, Ix, Iy, It, Iw, xn, yn, Ixn, Iyn, arean, allEff,
 * fb), so each one must run before the step that reads what it stored.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using static Commond.MajorClass.steelStruc;

namespace Commond
{
    namespace MajorClass
    {
         /// <summary>
        /// 方管墙梁
        /// </summary>
        public class wbeamfData
        {
        #region 参数
            /// <summary>
            /// Span in metres; every formula multiplies it by 1000 to work in millimetres.
            /// </summary>
            public double L;//墙梁跨度
            /// <summary>
            /// Spacing in metres; times an area load in kN/m² it gives a line load in kN/m, which
            /// is numerically N/mm.
            /// </summary>
            public double S;//间距
            /// <summary>
            /// Read from Dead_L, in kN/m²; it is combined with self weight into the load that bends
            /// the section about its y axis (moment qxzq).
            /// </summary>
            public double p0;//墙面恒载
            /// <summary>
            /// p3 feeds only the suction case and p4 only the pressure case, while the deflection
            /// check takes the larger of the two.
            /// </summary>
            public double p3;//风吸力
            public double p4;//正风压
            /// <summary>
            /// 腹板高
            /// </summary>
            public double h;
            /// <summary>
            /// 翼缘宽
            /// </summary>
            public double b;
            /// <summary>
            /// 厚度
            /// </summary>
            public double t;
            /// <summary>
            /// 净截面系数
            /// </summary>
            public double se;
            /// <summary>
            /// 材料号
            /// </summary>
            public int sMat;
            #endregion
            #region 方管相关
            /// <summary>
            /// 截面面积
            /// </summary>
            public double area;
            /// <summary>
            /// 截面环心
            /// </summary>
            public double z0;
            /// <summary>
            /// X向的形心惯性矩
            /// </summary>
            public double Ix;
            /// <summary>
            /// Y向的形心惯性矩
            /// </summary>
            public double Iy;
            /// <summary>
            /// 圣维南扭转常数
            /// </summary>
            public double It;
            /// <summary>
            /// 扭转惯性常数
            /// </summary>
            public double Iw;
            /// <summary>
            /// 偏心距
            /// </summary>
            public double e0;
            /// <summary>
            /// 计算侧向稳定的支撑点距
            /// </summary>
            public double d;
            /// <summary>
            /// 受压侧的侧向总失稳转角
            /// </summary>
            public double Uy;
            /// <summary>
            /// Set by refb to the overall stability factor, already reduced when above 0.7;
            /// OutText's stability stresses divide the wind-moment term by it.
            /// </summary>
            public double fb;//有效宽度
            /// <summary>
            /// Shift in mm of the effective-section centroid from the gross centroid, set by seceF;
            /// both are 0 when every plate is fully effective, and net-section fibre distances are
            /// measured from this point.
            /// </summary>
            public double xn, yn;//新的截面形心坐标

            /// <summary>
            /// Effective inertias and area from the latest seceF call, equal to Ix, Iy and area
            /// when the whole section is effective; OutText calls seceF twice, so the stability
            /// check sees the suction-case values.
            /// </summary>
            public double Ixn, Iyn, arean;
            /// <summary>
            /// Set by seceF; when true, OutText raises the design strength for cold forming, so
            /// seceF must run before that check.
            /// </summary>
            private bool allEff;//全截面有效
            #endregion

            #region 获取信息
            /// <summary>
            /// 截面几何特征
            /// </summary>
            public string seccale()
            {
                //方管截面几何特征计算
                string txt="";
                // Fills area, Ix, Iy, It and Iw as a solid h×b rectangle minus the h1×b1 hole, so
                // refb, seceF and OutText depend on it running first. For h=100, b=50, t=2 the
                // hole is 96×46, giving area 584 mm² and Ix about 775179 mm⁴.
                double h1, b1;
                h1 = h - 2 * t;
                b1 = b - 2 * t;
                area = h * b - h1 * b1;
                Ix = b * h * h * h / 12.0 - b1 * h1 * h1 * h1 / 12;
                Iy = h * b * b * b / 12.0 - h1 * b1 * b1 * b1 / 12;
                // Closed thin-wall torsion constant from the midline sides (b−t) and (h−t); for
                // the example above it is 2·48²·98²·2/146 ≈ 606236 mm⁴.
                It = 2 * ((b - t) * (b - t) * (h - t) * (h - t)) * t / (b - t + (h - t));
                // Iw carries the squared factor (t(b−t) − t(h−t)), so it comes out exactly zero
                // for a square tube where b equals h.
                Iw = (b - t) * (b - t) * (h - t) * (h - t) * (t * (b - t) + t * (h - t)) / 24 *
                    (t * (b - t) - t * (h - t)) * (t * (b - t) - t * (h - t)) / (t * (b - t) + t * (h - t)) / (t * (b - t) + t * (h - t));
                // Each report line starts with a carriage return followed by a one-character code,
                // and values are printed with three decimals.
                txt += "\r4方管截面特性如下：";
                txt += "\r4 A=" + area.ToString("f3") + "mm²";
                txt += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
                txt += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
                txt += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
                txt += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
                return txt;
            }
            //三分点不设侧向拉条稳定系数 假定下翼缘没有侧向拉条,且l>l1
            public string refb(bool is_simple)
            {
                // Computes the overall bending stability factor into fb from the gross properties
                // left by seccale, and returns report text; OutText calls it only in the suction
                // part. The factor uses the span L1 in mm, the slenderness about the y axis and
                // the Mat_fy value of matF.
                string txt = "";
                txt += "\r4假定下翼缘没有侧向拉条";
                //计算稳定
                double k, f, fy, n;
                double L1;
                // e first serves as the length factor for L1 and is then reused as h/2; et and es
                // are fixed coefficients of the formula.
                double e = 1.0, et = 1.13, es = 0.46;
                L1 = e * L*1000;
                e = h / 2;
                f = 4.0 * Iw / h / h / Iy + 0.156 * It / Iy * (L1 / h) * (L1 / h);
                // Because e was just set to h/2, fy here always evaluates to es, 0.46, whatever
                // the section depth.
                fy = 2 * es * e / h;
                // k is the radius of gyration about y and n the slenderness L1/k; for L=6 m and
                // k=20 mm, n=300. A zero span makes n zero and fb infinite, which the adjustment
                // below turns into 1.091.
                k = Math.Sqrt(Iy / area);
                n = L1 / k;
                // sMat is held zero-based, so 1 is added back before it is passed to matF.
                matF m_tmp = new matF(sMat+1);//构件
                // fb is a field, so the value computed here is what the stability stresses in
                // OutText later use.
                fb = 4320 * area * h * et / n / n / Ix * h / 2 * (Math.Sqrt(fy * fy + f) + fy) * (235 / m_tmp.Mat_fy);
                txt += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";

                txt += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
                txt += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
                txt += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
                // The substituted-number lines are added only when is_simple is false; the
                // symbolic formulas above are always written.
                if (!is_simple)
                {
                    txt += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+" + "0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(L1) + "/" + ftostr(h) + "),2)#=#" + ftostr(f) + ";";
                    txt += "\r8η#=#2*" + ftostr(es) + "*" + ftostr(e) + "/(" + ftostr(h) + ")#=#" + ftostr(fy) + ";";
                    txt += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(et) + "/(SUP(" + ftostr(n) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(fy) + ",2)+" + ftostr(fy) + ")*(235.0/" + ftostr(m_tmp.Mat_fy) + ")#=#" + ftostr(fb) + ";";
                }
                // Printed before any adjustment, so the report shows both the raw and the adjusted
                // factor when they differ.
                txt += "\r5整体稳定系数为：" + fb.ToString("f3");
                //修正系数计算
                if (fb > 0.7)
                {
                    // Factors above 0.7 are replaced by 1.091 − 0.274/fb, overwriting the field;
                    // 1.0 becomes 0.817 and 0.8 becomes 0.7485.
                    fb = 1.091 - 0.274 / fb;
                    txt += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                    txt += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                    txt += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
                }
                return txt;
            }
            //计算翼缘和腹板的有效宽度
            public string seceF(double sig1, double sig2, double sig3, double sig4,double f, bool is_simple)
            {
                // Builds an effective section from four corner stresses, compression positive:
                // corner 1 is top-left, 2 top-right, 3 bottom-left and 4 bottom-right. So the top
                // flange spans 1–2, the left web 1–3, the right web 2–4 and the bottom flange 3–4.
                // Results go into xn, yn, Ixn, Iyn, arean and allEff, and the returned string is
                // report text.
                string txt = "";
                // For each plate, the bu value is the offset at which its removed strip starts
                // (from the left edge for flanges, from the top for webs, as the centroid formulas
                // use them) and the bue value is the strip length.
                double buc, bue;
                double bul, bue1;
                double bur, bue2;
                double bud, bue3;
                txt += "\r\r42、计算各板件有效宽度:";
                pre_plate top, left, right, down;
                // Each plate object gets its two end stresses with the larger first, then its
                // width (b for flanges, h for webs) and the thickness.
                if (sig2 > sig1)
                {
                    top = new pre_plate(sig2, sig1, 1, b, t);
                }
                else
                {
                    top = new pre_plate(sig1, sig2, 1, b, t);
                }
                if (sig1 > sig3)
                {
                    left = new pre_plate(sig1, sig3, 1, h, t);
                }
                else
                {
                    left = new pre_plate(sig3, sig1, 1, h, t);
                }
                if (sig2 > sig4)
                {
                    right = new pre_plate(sig2, sig4, 1, h, t);
                }
                else
                {
                    right = new pre_plate(sig4, sig2, 1, h, t);
                }
                if (sig4 > sig3)
                {
                    down = new pre_plate(sig4, sig3, 1, b, t);
                }
                else
                {
                    down = new pre_plate(sig3, sig4, 1, b, t);
                }
                
                // A plate is analysed only if at least one end is in compression; a plate with
                // neither end above zero skips all three plate steps.
                if (sig2 > 0 || sig1 > 0)
                {
                    txt += "\r4◇上翼缘板件稳定系数:";
                    txt += top.calc_k(is_simple);
                }
                if (sig1 > 0 || sig3 > 0)
                {
                    txt += "\r4◇左腹板板件稳定系数:";
                    txt += left.calc_k(is_simple);
                }
                if (sig2 > 0 || sig4 > 0)
                {
                    txt += "\r4◇右腹板板件稳定系数:";
                    txt += right.calc_k(is_simple);
                }
                if (sig4 > 0 || sig3 > 0)
                {
                    txt += "\r4◇下翼缘板件稳定系数:";
                    txt += down.calc_k(is_simple);
                }

                // This second pass runs after every calc_k call because calc_k1 reads the k of a
                // neighbouring plate. Each plate takes the neighbour joined at its more compressed
                // end, e.g. the top flange uses the left web when sig1 > sig2.
                if (sig2 > 0 || sig1 > 0)
                {
                    txt += "\r4◇上翼缘板组约束系数:";
                    if (sig1 > sig2)
                    {
                        txt += top.calc_k1(h, left.k, is_simple);
                    }
                    else
                    {
                        txt += top.calc_k1(h, right.k, is_simple);
                    }
                    txt += "\r4◇上翼缘有效宽度:";
                    // The effective width is computed for the plate's peak compressive stress, the
                    // larger of its two end values.
                    txt += top.calc_be(System.Math.Max(sig2, sig1), is_simple);
                }
                if (sig1 > 0 || sig3 > 0)
                {
                    txt += "\r4◇左腹板板组约束系数:";
                    if (sig1 > sig3)
                    {
                        txt += left.calc_k1(b, top.k, is_simple);
                    }
                    else
                    {
                        txt += left.calc_k1(b, down.k, is_simple);
                    }
                    txt += "\r4◇左腹板有效宽度:";
                    txt += left.calc_be(System.Math.Max(sig3, sig1), is_simple);
                }
                if (sig2 > 0 || sig4 > 0)
                {
                    txt += "\r4◇右腹板板组约束系数:";
                    if (sig2 > sig4)
                    {
                        txt += right.calc_k1(b, top.k, is_simple);
                    }
                    else
                    {
                        txt += right.calc_k1(b, down.k, is_simple);
                    }
                    txt += "\r4◇右腹板有效宽度:";
                    txt += right.calc_be(System.Math.Max(sig2, sig4), is_simple);
                }
                if (sig4 > 0 || sig3 > 0)
                {
                    txt += "\r4◇下翼缘板组约束系数:";
                    if (sig3 > sig4)
                    {
                        txt += down.calc_k1(h, left.k, is_simple);
                    }
                    else
                    {
                        txt += down.calc_k1(h, right.k, is_simple);
                    }
                    txt += "\r4◇下翼缘有效宽度:";
                    txt += down.calc_be(System.Math.Max(sig4, sig3), is_simple);
                }
                
                // Where the strip starts depends on which end is more compressed: with the right
                // end more compressed the top flange's strip starts at b − Bc + Be2 from the left
                // edge, otherwise at Be1.
                if (sig2 > sig1)
                {
                    buc = b - top.Bc + top.Be2;
                }
                else
                {
                    buc = top.Be1;
                }
                // Strip length is the part of Bc not kept as Be; it is zero for a fully effective
                // plate.
                bue = top.Bc - top.Be;
                if (sig1 > sig3)
                {
                    bul = left.Be1;
                }
                else
                {
                    // The webs mirror the flange rule along their height: more compressed at the
                    // top gives Be1, otherwise h − Bc + Be2 measured from the top.
                    bul = h - left.Bc + left.Be2;
                }
                bue1 = left.Bc - left.Be;
                if (sig2 > sig4)
                {
                    bur = right.Be1;
                }
                else
                {
                    bur = h - right.Bc + right.Be2;
                }
                bue2 = right.Bc - right.Be;
                if (sig4 > sig3)
                {
                    bud = b - down.Bc + down.Be2;
                }
                else
                {
                    bud = down.Be1;
                }
                bue3 = down.Bc - down.Be;
                // Plates with both ends strictly in tension skipped the plate steps above, so
                // their offsets and lengths are forced to zero and remove no area.
                if (sig2 < 0 && sig1 < 0)//板件全截面受拉时
                {
                    buc = 0;
                    bue = 0;
                }
                if (sig3 < 0 && sig1 < 0)//板件全截面受拉时
                {
                    bul = 0;
                    bue1 = 0;
                }
                if (sig2 < 0 && sig4 < 0)//板件全截面受拉时
                {
                    bur = 0;
                    bue2 = 0;
                }
                if (sig4 < 0 && sig3 < 0)//板件全截面受拉时
                {
                    bud = 0;
                    bue3 = 0;
                }
                // When all four plates keep their full width, the net section is the gross one and
                // no shift is computed.
                if (top.Be == top.Bc && down.Be == down.Bc && left.Be == left.Bc && right.Be == right.Bc)
                {
                    xn = 0;
                    yn = 0;
                    Ixn = Ix;
                    Iyn = Iy;
                    arean = area;
                    txt += "\r4全截面有效";
                    allEff = true;
                }
                else
                {
                    // Each removed strip t×bue sits at a known coordinate about the gross
                    // centroid; the shift is minus the sum of strip area times coordinate, divided
                    // by the remaining area. Flange strips lie at y = ±(h/2 − t/2) and web strips
                    // at x = ±(b/2 − t/2). A centred 10 mm loss in the top flange of the 100×50×2
                    // tube gives yn = −10·2·49/564 ≈ −1.738 mm.
                    xn = (-bue * t * (buc + bue / 2 - b / 2) - bue3 * t * (bud + bue3 / 2 - b / 2) - bue1 * t * (-b / 2 + t / 2) - bue2 * t * (b / 2 - t / 2)) / (area - bue * t - bue3 * t - bue1 * t - bue2 * t);
                    yn = (-bue * t * (h / 2 - t / 2) + bue3 * t * (h / 2 - t / 2) - bue1 * t * (h / 2 - bul - bue1 / 2) - bue2 * t * (h / 2 - bur - bue2 / 2)) / (area - bue * t - bue3 * t - bue1 * t - bue2 * t);
                    txt += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                    txt += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                    txt += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                    txt += "\r4对新轴的截面有效惯性矩:";
                    // Parallel-axis step: the gross inertia moved to the new axis (Ix + area·yn²),
                    // minus each removed strip's own inertia and its transfer term about the new
                    // axis; Iyn does the same about the shifted y axis.
                    Ixn = Ix + (area * yn * yn - bue * t * t * t / 12 - bue * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - bue3 * t * t * t / 12 - bue3 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn)) - (t * bue1 * bue1 * bue1 / 12 + bue1 * t * (h / 2 - t / 2 - yn - bul - bue1 / 2) * (h / 2 - t / 2 - yn - bul - bue1 / 2)) - (t * bue2 * bue2 * bue2 / 12 + bue2 * t * (h / 2 - t / 2 - yn - bur - bue2 / 2) * (h / 2 - t / 2 - yn - bur - bue2 / 2));
                    Iyn = Iy + (area * xn * xn - t * bue * bue * bue / 12 - bue * t * (buc + bue / 2 - b / 2 - xn) * (buc + bue / 2 - b / 2 - xn) - t * bue3 * bue3 * bue3 / 12 - bue3 * t * (bud + bue3 / 2 - b / 2 - xn) * (bud + bue3 / 2 - b / 2 - xn)) - (bue1 * t * t * t / 12 + bue1 * t * (b / 2 - t / 2 + xn) * (b / 2 - t / 2 + xn)) - (bue2 * t * t * t / 12 + bue2 * t * (b / 2 - t / 2 - xn) * (b / 2 - t / 2 - xn));
                    // For the example above, arean = 584 − 20 = 564 mm².
                    arean = area - bue * t - bue3 * t - bue1 * t - bue2 * t;
                    txt += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                    txt += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                    txt += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
                    allEff = false;
                }
                return txt;
            }
         #endregion
            /// <summary>
            /// 文档转换成数据
            /// </summary>
            public wbeamfData(string xmlData)
            {
                XmlReader reader = XmlReader.Create(new StringReader(xmlData));
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "材料信息":
                                {
                                    // mat_No is one-based; it is stored zero-based, and both matF
                                    // constructions add the 1 back.
                                    sMat = Convert.ToInt32(reader["mat_No"])-1;
                                }
                                break;
                            case "Span":
                                {
                                    L = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "W_Dis":
                                {
                                    S = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "Dead_L":
                                {
                                    p0 = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "Wind_F":
                                {
                                    p3 = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "Wind_Z":
                                {
                                    p4 = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "a":
                                {
                                    // The element named a supplies the section depth h.
                                    h = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "b":
                                {
                                    b = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "t":
                                {
                                    t = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                            case "se":
                                {
                                    se = Convert.ToDouble(reader.ReadString());
                                }
                                break;
                        }
                    }
                }
            }




            /// <summary>
            /// 整形转换为文本
            /// </summary>
            public static string itostr(int a)
            {
                // Plain decimal integer text, with a leading minus for negatives.
                return a.ToString("d");
            }
            /// <summary>
            /// 双精度转换为文本
            /// </summary>
            public static string ftostr(double a)
            {
                // Formats a number for the formula lines: magnitudes strictly between 0.0001 and
                // 10000 get three decimals, magnitudes below 1e-20 print as 0, and the rest are
                // written as mantissa*SUP(10,exp).
                string b;
                if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                {
                    b = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    b = "0";
                }
                else
                {
                    // The e4 format gives text such as 1.2346e+004 for 12345.6; splitting on e and
                    // parsing +004 yields 4, producing 1.2346*SUP(10,4).
                    b = a.ToString("e4");
                    string[] c = b.Split('e');
                    int d = Convert.ToInt32(c[1]);
                    b = c[0] + "*SUP(10," + d.ToString() + ")";
                }
                // Negative values are bracketed so they can be substituted into a formula;
                // -0.00005 becomes (-5.0000*SUP(10,-5)).
                if (a < 0)
                {
                    b = "(" + b + ")";
                }
                return b;
            }
            /// <summary>
            /// 双精度转换为文本
            /// </summary>
            public static string ftostr_s(double a)
            {
                // Uses a wider fixed-point range, 1e-8 to 1e8 exclusive; outside it the raw e4
                // text is kept, and negatives are not bracketed.
                string b;
                if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
                {
                    b = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    b = "0";
                }
                else
                {
                    b = a.ToString("e4");
                }
                return b;
            }

            /// <summary>
            /// 报告书
            /// </summary>
            /// <param name="is_simple">为真时不输出代入数值的计算式</param>
            /// <returns>报告文本</returns>
            public string OutText(bool is_simple)
            {
                // Runs every check in order and returns the whole report. Results flow between
                // steps through fields: seccale before anything reads area or the inertias, each
                // seceF before the strength check of its case, and refb before the stability
                // stresses that divide by fb.
                matF tmp = new matF(sMat+1);//材料
                //文档输出
                string txt = "";
                // The header and the input echo print the raw field values: L and S in metres,
                // loads in kN/m², section sizes in mm.
                txt += "\r4计算依据是《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
                txt += "\r2已知参数:";
                txt += "\r4材料: " + tmp.Mat_name;
                txt += "\r4墙梁跨度: " + Convert.ToString(L) + "m";
                txt += "\r4墙梁间距: " + Convert.ToString(S) + "m";
                txt += "\r4墙面板重: " + Convert.ToString(p0) + "kN/m²";
                txt += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
                txt += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
                txt += "\r4方管墙梁截面: ";
                txt += "\r4a: " + Convert.ToString(h) + "mm";
                txt += "\r4b: " + Convert.ToString(b) + "mm";
                txt += "\r4t: " + Convert.ToString(t) + "mm";
                txt += "\r4净截面系数: " + Convert.ToString(se);
                txt += "\r4不考虑拉条";
                txt += "\r4计算不考虑双向力矩: ";
                txt += "\r2墙梁计算:";
                txt += "\r4截面特性计算:";
                txt += seccale();
                // Weight per metre: area in mm² divided by 1000 and times 7.85 gives kg/m, e.g.
                // 584 mm² gives about 4.584 kg/m.
                double rall = area / 1000 * 7.85;
                txt += "\r4该截面重量: " + rall.ToString("f3") + "kg/m";
                txt += "\r3挠度计算:";
                // e and f divide the squared span to give midspan moments (span²/8), dy halves the
                // span load into end shear, and dk scales the dead-load moment; iy is the divisor
                // of the vertical deflection formula.
                double e = 8, f = 8;//弯矩系数
                double iy = 76.8;
                double dy = 0.5;//剪力系数
                double dk = 1.0;
                // Vertical line load in kN/m: dead load times spacing plus self weight, where
                // area·7.85/1000 is kg/m and ·9.8/1000 turns it into kN/m. With p0 = 0.2 and S =
                // 1.5 this is 0.3 plus about 0.045 for a 584 mm² section.
                double r0 = p0 * S + area * 7.85 / 1000 * 9.8 / 1000;
                // Taking the larger of suction and pressure lets one horizontal deflection value
                // cover both wind directions.
                double r4 = Math.Max(p3, p4) * S;
                txt += "\r4垂直线荷载: " + r0.ToString("f3") + "kN/m";
                txt += "\r4水平线荷载: " + r4.ToString("f3") + "kN/m";
                //垂直轴挠度计算
                double dybase = r0 * (L * 1000) * (L * 1000) * (L * 1000) * (L * 1000) / iy / 206000 / Iy;
                //水平许用挠度值
                txt += "\r4挠度容许值L/150为: " + (L * 1000.0 / 150).ToString("f3") + "mm";
                txt += "\r4垂直挠度为: " + dybase.ToString("f3") + "mm";
                // The vertical deflection uses Iy and the horizontal one uses Ix; with kN/m equal
                // to N/mm and spans in mm, both come out in mm. The limit is span/150, 40 mm for a
                // 6 m span, and a value equal to it passes.
                if (dybase > L * 1000 / 150)
                {
                    txt += "\ra垂直挠度超限，不满足！！！\r";
                }
                else
                {
                    txt += "\r5垂直挠度满足！\r";
                }
                //水平挠度计算
                double dxbase = 5 * r4 * (L * 1000) * (L * 1000) * (L * 1000) * (L * 1000) / 384 / 206000 / Ix;
                txt += "\r4水平位移为: " + dxbase.ToString("f3") + "mm";
                if (dxbase > L * 1000 / 150)
                {
                    txt += "\ra水平位移太大，不满足！！！\r";
                }
                else
                {
                    txt += "\r5水平位移满足！\r";
                }
                txt += "\r3迎风下计算:";
                //材料强度差别
                double fy = 205.0;
                // Defaults for any material not named Q345: strength 205, shear limit 120 and
                // cold-forming coefficient e2 1.58.
                double dx = 120.0;
                double e2 = 1.58;
                // Exact, case-sensitive comparison with the name from matF; only Q345 switches to
                // 300, 175 and 1.48.
                if (tmp.Mat_name == "Q345")
                {
                    fy = 300.0;
                    dx = 175.0;
                    e2 = 1.48;
                }
                //荷载统计  所有点的应力都由荷载引起
                double p_d = 1.4 * p4 * S;
                // Pressure case: the wind line load p_d is 1.4·p4·S and the dead line load p_g is
                // 1.2 times dead plus self weight, both in N/mm.
                double p_g = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000;
                //恒荷载+风压
                double gyx = 1 / e * p_d * L * L * 1000 * 1000;
                // gyx is the wind moment and qxzq the dead-load moment, in N·mm; with p_d = 1.05
                // N/mm and L = 6 m, gyx = 1.05·6000²/8 = 4.725e6 N·mm, reported as 4.725 kN·m.
                double qxzq = dk / f * p_g * L * L * 1000 * 1000;
                // End shears in N: Vx from wind and Vy from dead load; the example gives Vx =
                // 0.5·1.05·6000 = 3150 N.
                double Vx = dy * p_d * L * 1000;
                double Vy = dy * p_g * L * 1000;
                txt += "\r\r4一、剪应力计算:";
                txt += "\r4两向剪力分别垂直向V<sub>x</sub>:" + (Vy / 1000).ToString("f3") + "kN,水平向V<sub>y</sub>:" + (Vx / 1000).ToString("f3") + "kN";
                //剪应力
                double taoy = 3 * Vx / 2 / t / (h - 2 * t);
                // taoy spreads the wind shear over the clear depth h − 2t and taox the dead shear
                // over the clear width b − 2t; for h = 100 and t = 2, taoy = 3·3150/(2·2·96) ≈
                // 24.6 MPa. The larger one is compared with dx.
                double taox = 3 * Vy / 4 / t / (b - 2 * t);
                double taom = System.Math.Max(taoy, taox);
                txt += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
                txt += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
                txt += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
                if (!is_simple)
                {
                    txt += "\r8SUB(τ,x)#=#3*" + ftostr(Vy) + "/(4*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(taox) + "#Mpa;";
                    txt += "\r8SUB(τ,y)#=#3*" + ftostr(Vx) + "/(2*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(taoy) + "#Mpa;";
                }
                txt += "\r4垂直向:" + taox.ToString("f3") + "Mpa,水平向:" + taoy.ToString("f3") + "Mpa";
                // The ratio divides by dx, so a value above 1 matches the failing branch below; a
                // stress equal to dx passes.
                txt += "\r4最大剪应力:" + taom.ToString("f3") + "Mpa,应力比为" + (taom / dx).ToString("f3");
                //结果输出
                if (taom > dx)
                {
                    txt += "\ra剪应力不满足！！！\r";
                }
                else
                {
                    txt += "\r5剪应力满足！\r";
                }
                txt += "\r\r4二、计算受弯有效截面特性:";
                // Gross-section corner stresses, compression positive: in this case the wind
                // moment compresses corners 1 and 2, and the dead-load moment adds at corners 1
                // and 3 and subtracts at 2 and 4.
                double sig1 = gyx * h / 2 / Ix + qxzq / Iy * b / 2;
                double sig2 = gyx * h / 2 / Ix - qxzq / Iy * b / 2;
                double sig3 = -gyx * h / 2 / Ix + qxzq / Iy * b / 2;
                double sig4 = -gyx * h / 2 / Ix - qxzq / Iy * b / 2;
                txt += "\r41、按毛截面计算四角点应力如下(压应力为正):";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,1)#=#" + ftostr(gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                txt += "\r4外上点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,2)#=#" + ftostr(gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                txt += "\r4外下点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,3)#=#" + ftostr((-1.0) * gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                txt += "\r4内上点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,4)#=#" + ftostr((-1.0) * gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                txt += "\r4内下点应力:" + sig4.ToString("f3") + "Mpa";
                //计算翼缘和腹板的有效宽度
                txt += seceF(sig1, sig2, sig3, sig4, fy, is_simple);
                //强度计算
                txt += "\r\r4三、强度计算:";
                // seceF has just reset allEff, xn, yn, Ixn and Iyn for this load case, and the
                // checks below read them.
                double q_pkr;
                if (allEff)
                {
                    // Cold-forming increase, applied only to a fully effective section: 1 + (12·e2
                    // − 10)·t²/area. With e2 = 1.58, t = 2 and area 584 this is about 1.061,
                    // raising 205 to about 217.6 MPa.
                    q_pkr = 1 + (12 * e2 - 10) * t / area * t;
                    fy = fy * q_pkr;
                    txt += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + q_pkr.ToString("f3") + "倍，设计值为:" + fy.ToString("f3") + "Mpa";
                }
                // sigm keeps the corner stress with the largest magnitude, sign included; it
                // starts at 0, and a later corner replaces it only when strictly larger.
                double sigm = 0;
                // Net-section stresses measure fibre distances from the shifted centroid (h/2 ∓ yn
                // and b/2 ± xn, taken as magnitudes) and divide by Ixn·se and Iyn·se, so se scales
                // both section moduli.
                txt += "\r4对垂直轴弯矩M<sub>x</sub>:" + (gyx / 1000000).ToString("f3") + "kN.m,对水平轴弯矩M<sub>y</sub>:" + (qxzq / 1000000).ToString("f3") + "kN.m";
                //计算左上内点
                sig1 = gyx * System.Math.Abs(h / 2 - yn) / (Ixn * se) + qxzq / (Iyn * se) * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig1) > System.Math.Abs(sigm))
                {
                    sigm = sig1;
                }
                //计算左上外角点
                sig2 = gyx * System.Math.Abs(h / 2 - yn) / (Ixn * se) - qxzq / (Iyn * se) * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig2) > System.Math.Abs(sigm))
                {
                    sigm = sig2;
                }
                //计算左下内角点
                sig3 = -gyx * System.Math.Abs(h / 2 + yn) / (Ixn * se) + qxzq / (Iyn * se) * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig3) > System.Math.Abs(sigm))
                {
                    sigm = sig3;
                }
                //计算左下外角点
                sig4 = -gyx * System.Math.Abs(h / 2 + yn) / (Ixn * se) - qxzq / (Iyn * se) * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig4) > System.Math.Abs(sigm))
                {
                    sigm = sig4;
                }
                txt += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
                txt += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny);5.3.3-1";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,1)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                txt += "\r4外上点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,2)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                txt += "\r4外下点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,3)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                txt += "\r4内上点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,4)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                txt += "\r4内下点应力:" + sig4.ToString("f3") + "Mpa";
                txt += "\r5最大应力:" + sigm.ToString("f3") + "Mpa,应力比:" + System.Math.Abs(sigm / fy).ToString("f3");
                // A stress exactly equal to the design strength passes; the ratio is printed from
                // its absolute value.
                if (System.Math.Abs(sigm) > fy)
                {
                    txt += "\ra迎风下强度不满足！！！\r";
                }
                else
                {
                    txt += "\r5迎风下强度满足！\r";
                }
                //受风吸计算
                txt += "\r3风吸力下计算:";
                //材料强度差别
                fy = 205.0;
                // The values are reset here because the pressure case may have multiplied fy by
                // the cold-forming factor.
                dx = 120.0;
                e2 = 1.58;
                if (tmp.Mat_name == "Q345")
                {
                    fy = 300.0;
                    dx = 175.0;
                    e2 = 1.48;
                }
                //荷载统计  所有点的应力都由荷载引起
                p_d = 1.4 * p3 * S;
                // The suction case repeats the pressure steps with p3 in place of p4; the
                // dead-load terms come out the same.
                p_g = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000;
                //恒荷载+风压
                gyx = 1 / e * p_d * L * L * 1000 * 1000;
                qxzq = dk / f * p_g * L * L * 1000 * 1000;
                Vx = dy * p_d * L * 1000;
                Vy = dy * p_g * L * 1000;
                txt += "\r\r4一、剪应力计算:";
                txt += "\r4两向剪力分别垂直向Vx:" + (Vy / 1000).ToString("f3") + "kN,水平向Vy:" + (Vx / 1000).ToString("f3") + "kN";
                //剪应力
                taoy = 3 * Vx / 2 / t / (h - 2 * t);
                taox = 3 * Vy / 4 / t / (b - 2 * t);
                taom = System.Math.Max(taoy, taox);
                txt += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
                txt += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
                txt += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
                if (!is_simple)
                {
                    txt += "\r8SUB(τ,x)#=#3*" + ftostr(Vy) + "/(4*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(taox) + "#Mpa;";
                    txt += "\r8SUB(τ,y)#=#3*" + ftostr(Vx) + "/(2*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(taoy) + "#Mpa;";
                }
                txt += "\r4垂直向:" + taox.ToString("f3") + "Mpa,水平向:" + taoy.ToString("f3") + "Mpa";
                txt += "\r5最大剪应力:" + taom.ToString("f3") + "Mpa,应力比为" + (taom / dx).ToString("f3");
                //结果输出
                if (taom > dx)
                {
                    txt += "\ra剪应力不满足！！！\r";
                }
                else
                {
                    txt += "\r5剪应力满足！\r";
                }
                txt += "\r\r4二、计算受弯有效截面特性:";
                // Under suction the sign of the wind moment flips, so corners 3 and 4 now carry
                // the wind compression.
                sig1 = -gyx * h / 2 / Ix + qxzq / Iy * b / 2;
                sig2 = -gyx * h / 2 / Ix - qxzq / Iy * b / 2;
                sig3 = gyx * h / 2 / Ix + qxzq / Iy * b / 2;
                sig4 = gyx * h / 2 / Ix - qxzq / Iy * b / 2;
                txt += "\r4按毛截面计算四角点应力如下(压应力为正):";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,1)#=#" + ftostr(-1.0 * gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                txt += "\r4外上点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,2)#=#" + ftostr(-1.0 * gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                txt += "\r4外下点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,3)#=#" + ftostr(gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                txt += "\r4内上点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,4)#=#" + ftostr(gyx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(qxzq) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                txt += "\r4内下点应力:" + sig4.ToString("f3") + "Mpa";
                //计算翼缘和腹板的有效宽度
                txt += seceF(sig1, sig2, sig3, sig4, fy, is_simple);
                //强度计算
                txt += "\r\r4三、强度计算:";
                // The second seceF call has overwritten the section fields, so this strength check
                // and the stability step after it use suction-case effective properties.
                if (allEff)
                {
                    q_pkr = 1 + (12 * e2 - 10) * t / area * t;
                    fy = fy * q_pkr;
                    txt += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + q_pkr.ToString("f3") + "倍，设计值为:" + fy.ToString("f3") + "Mpa";
                }
                sigm = 0;
                txt += "\r4对垂直轴弯矩Mx:" + (gyx / 1000000).ToString("f3") + "kN.m,对水平轴弯矩My:" + (qxzq / 1000000).ToString("f3") + "kN.m";
                //计算左上内点
                sig1 = -gyx * System.Math.Abs(h / 2 - yn) / (Ixn * se) + qxzq / (Iyn * se) * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig1) > System.Math.Abs(sigm))
                {
                    sigm = sig1;
                }
                //计算左上外角点
                sig2 = -gyx * System.Math.Abs(h / 2 - yn) / (Ixn * se) - qxzq / (Iyn * se) * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig2) > System.Math.Abs(sigm))
                {
                    sigm = sig2;
                }
                //计算左下内角点
                sig3 = gyx * System.Math.Abs(h / 2 + yn) / (Ixn * se) + qxzq / (Iyn * se) * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig3) > System.Math.Abs(sigm))
                {
                    sigm = sig3;
                }
                //计算左下外角点
                sig4 = gyx * System.Math.Abs(h / 2 + yn) / (Ixn * se) - qxzq / (Iyn * se) * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig4) > System.Math.Abs(sigm))
                {
                    sigm = sig4;
                }
                txt += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
                txt += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny);5.3.3-1";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,1)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                txt += "\r4外上点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,2)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                txt += "\r4外下点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,3)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                txt += "\r4内上点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,4)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                txt += "\r4内下点应力:" + sig4.ToString("f3") + "Mpa";
                txt += "\r5风吸力下强度计算最大应力:" + sigm.ToString("f3") + "Mpa,应力比:" + System.Math.Abs(sigm / fy).ToString("f3");
                if (System.Math.Abs(sigm) > fy)
                {
                    txt += "\ra风吸力下强度不满足！！！\r";
                }
                else
                {
                    txt += "\r5风吸力下强度满足！\r";
                }
                txt += "\r\r4四、按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定:";
                txt += "\r41、求受弯构件整体稳定系数：";
                // refb must run before the stresses below because they divide by the fb it stores;
                // it works from the gross properties that seccale left.
                txt += refb(is_simple);
                txt += "\r\r42、稳定计算:";
                sigm = 0;
                // The stability stresses divide the wind-moment term by fb, which enlarges it when
                // fb is below 1, and the dead-load term divides by Iyn alone.
                sig1 = -gyx * System.Math.Abs(h / 2 - yn) / Ixn / fb + qxzq / Iyn * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig1) > System.Math.Abs(sigm))
                {
                    sigm = sig1;
                }
                sig2 = -gyx * System.Math.Abs(h / 2 - yn) / Ixn / fb - qxzq / Iyn * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig2) > System.Math.Abs(sigm))
                {
                    sigm = sig2;
                }
                sig3 = gyx * System.Math.Abs(h / 2 + yn) / Ixn / fb + qxzq / Iyn * System.Math.Abs(b / 2 + xn);
                if (System.Math.Abs(sig3) > System.Math.Abs(sigm))
                {
                    sigm = sig3;
                }
                sig4 = gyx * System.Math.Abs(h / 2 + yn) / Ixn / fb - qxzq / Iyn * System.Math.Abs(b / 2 - xn);
                if (System.Math.Abs(sig4) > System.Math.Abs(sigm))
                {
                    sigm = sig4;
                }
                txt += "\r4计算四角点应力得(压应力为正):";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,1)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                txt += "\r4外上点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,2)#=#" + ftostr(-gyx) + "*" + ftostr(System.Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                txt += "\r4外下点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,3)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(qxzq) + "*" + ftostr(System.Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                txt += "\r4内上点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    txt += "\r8SUB(σ,4)#=#" + ftostr(gyx) + "*" + ftostr(System.Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-qxzq) + "*" + ftostr(System.Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                txt += "\r4内下点应力:" + sig4.ToString("f3") + "Mpa";
                // The ratio compares against the design strength fy without the cold-forming
                // increase, which applies only to the strength checks.
                fy = (tmp.Mat_name == "Q345") ? 300.0 : 205.0;
                // sigm is the largest-magnitude value of the four corners above; a value equal to
                // fy passes here too.
                txt += "\r5按薄壁型钢规范稳定最大应力:" + sigm.ToString("f3") + "Mpa,应力比为" + System.Math.Abs(sigm / fy).ToString("f3");
                if (System.Math.Abs(sigm) > fy)
                {
                    txt += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
                }
                else
                {
                    txt += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";
                }
                // The report always ends with this closing line, whether or not any check failed.
                txt += "\r4计算结束！";
                return txt;
            }
        }
    }
}
