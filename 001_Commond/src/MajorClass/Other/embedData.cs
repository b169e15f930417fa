/*
 * Checks a steel plate embedded with a grid of anchor bars and builds the result as one tagged
 * report string. The constructor reads loads, plate size, bar grid and material choices from XML.
 * OutText then derives a plate thickness and branches on the sign of N. Negative N uses the
 * compression formulas; zero or positive N uses the tension formulas. Each branch compares the
 * required bar area and the edge distances against limits, and the compression branch also checks
 * plate area. Each report line starts with a carriage return and a one-character tag: tag a
 * carries failed checks, tag 5 passed ones, and tag 8 formula markup built with ftostr.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace Commond.MajorClass.Other
{
    public class embedData       //预埋件计算class
    {
        /// <summary>
        /// Axial force in N, since the report divides it by 1000 to print kN; positive is tension
        /// and negative compression, and OutText picks its formula branch from this sign.
        /// </summary>
        public double N;
        public double V;
        /// <summary>
        /// In N·mm, since the report divides it by 1e6 to print kN.m.
        /// </summary>
        public double M; //弯矩
        /// <summary>
        /// Plate length in mm along the shear direction; with j and h1 it sets the edge distance s.
        /// </summary>
        public double h; //板长
        public double b; //板宽
        public double h1;//行间距
        public double b1;//列间距
        /// <summary>
        /// Row count: it selects the layer factor and sets the lever arm h1*(j-1), so it must be at
        /// least 2 for the moment terms to stay finite.
        /// </summary>
        public int j;//锚筋行数
        public int i;//锚筋列数
        /// <summary>
        /// Zero-based index from the D_No attribute; OutText takes the diameter for all arithmetic
        /// from D_s instead.
        /// </summary>
        public int Dia;
        /// <summary>
        /// Zero-based concrete grade index from cmat_No; OutText adds 1 back before building
        /// matClass.
        /// </summary>
        public int Cmat;
        /// <summary>
        /// Bar diameter text in mm; it must parse as a number because OutText converts it for every
        /// calculation.
        /// </summary>
        public string D_s;
        public string C_s;
        /// <summary>
        /// Formats an integer as plain decimal digits.
        /// </summary>
        public static string itostr(int a)
        {
            string A;
            A = a.ToString("d");
            return A;
        }
        /// <summary>
        /// Formats a value for formula lines: magnitudes between 1e-4 and 1e4 get three decimals,
        /// near-zero values print as 0, and the rest become mantissa*SUP(10,exponent). Negatives
        /// are wrapped in parentheses so they read correctly after an operator. Example: 12345.6
        /// formats as 1.2346e+004, which becomes 1.2346*SUP(10,4).
        /// </summary>
        public static string ftostr(double a)
        {
            string A;
            if (Math.Abs(a) < 1e4 && Math.Abs(a) > 1e-4)
                A = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                A = "0";
            else
            {
                A = a.ToString("e4");
                string[] s = A.Split('e');
                // Convert.ToInt32 accepts the signed, zero-padded exponent, so +004 becomes 4 and
                // -005 becomes -5.
                int b = System.Convert.ToInt32(s[1]);
                A = s[0] + "*SUP(10," + b.ToString() + ")";
            }
            if (a < 0)
                A = "(" + A + ")";
            return A;
        }
        /// <summary>
        /// Like ftostr but with a wider fixed-point range (1e-8 to 1e8), plain e4 output outside
        /// it, and no parentheses around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string A;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                A = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                A = "0";
            else
            {
                A = a.ToString("e4");
            }
            return A;
        }
        /// <summary>
        /// Reads the XML forward and fills fields by element name; unknown elements are skipped,
        /// and a field whose element is absent keeps its default of zero or null.
        /// </summary>
        public embedData(string xmlData)
        {
            XmlReader r = XmlReader.Create(new StringReader(xmlData));
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    switch (r.Name)
                    {

                        // The material numbers come from attributes of this element rather than
                        // from its text.
                        case "材料信息":
                            Cmat = System.Convert.ToInt32(r["cmat_No"]) - 1;
                            Dia = System.Convert.ToInt32(r["D_No"]) - 1;
                            break;

                        case "V":
                            V = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "M":
                            M = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "N":
                            N = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "H":
                            h = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "B":
                            b = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "R_Count":
                            j = System.Convert.ToInt32(r.ReadString());
                            break;
                        case "C_Count":
                            i = System.Convert.ToInt32(r.ReadString());
                            break;
                        case "R_Dis":
                            h1 = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "C_Dis":
                            b1 = System.Convert.ToDouble(r.ReadString());
                            break;
                        case "D":
                            D_s = r.ReadString();
                            break;
                        case "Grade":
                            C_s = r.ReadString();
                            break;
                    }

                }
            }
        }
        public string OutText(bool is_simple)
        {
            // The grade number is turned back to one-based before building matClass; ftd holds its
            // Mat_fc, used as f_c in every formula below.
            matClass mat = new Commond.MajorClass.matClass(Cmat + 1);
            double ftd = mat.Mat_fc; //混凝土fc
            string result = "";
            result += "\r4计算依据是《预埋件设计手册》";
            result += "\r4说明：1.适用于非地震区建筑及设防烈度为6-9度地震区的中小型单层和多层建筑";
            result += "\r4  2.本计算中未考虑温度、轻质混凝土、特种混凝土、侵蚀性环境、振动要求的影响，需要注意的是，当结构表面温度高于100℃，等于或小于200℃时，预埋件的锚筋强度设计值应乘以折减系数，具体请参考设计手册.";
            result += "\r2已知参数";
            result += "\r4锚筋直径: " + D_s + "mm";
            result += "\r4混凝土标号: " + C_s;
            // The label follows the sign of N; N = 0 takes the compressive label here but the
            // second, tension branch of the check below.
            if (N > 0)
                result += "\r4埋件受拉力 " + (N / 1000).ToString("f3") + "kN";
            else
                result += "\r4埋件受压力 " + (-N / 1000).ToString("f3") + "kN";
            result += "\r4埋件受剪力 " + (V / 1000).ToString("f3") + "kN";
            result += "\r4埋件受弯矩 " + (M / 1e6).ToString("f3") + "kN.m";
            result += "\r4剪力方向板长: " + h.ToString("f3") + "mm";
            result += "\r4锚筋行数: " + j.ToString("0") + "行";
            result += "\r4行间距: " + h1.ToString("f3") + "mm";
            result += "\r4板宽: " + b.ToString("f3") + "mm";
            result += "\r4锚筋列数: " + i.ToString("0") + "列";
            result += "\r4列间距: " + b1.ToString("f3") + "mm";
            // Fewer than four bars only adds a warning line; the checks still run.
            if (j * i < 4)
            {
                result += "\ra计算出的锚筋数小于4！";
            }
            result += "\r2埋件验算";
            double dia = Convert.ToDouble(D_s);
            // The integer division rounds 0.6d up to an even number of millimetres. For d = 20,
            // 13.999 truncates to 13, which halves to 6 and doubles to 12. For d = 14, 8.4 becomes
            // 10.
            double t = (int)(0.6 * dia + 1.999) / 2 * 2;
            // The 6 mm floor is applied first, so the spacing rules that follow can only raise t
            // further.
            if (t < 6)
                t = 6;
            // Under tension or bending the thickness is raised to at least max spacing/8; in every
            // case it is at least max spacing/16.
            if ((N > 0 || M != 0) && (t < Math.Max(h1, b1) / 8))
            {
                t = Math.Max(h1, b1) / 8;
            }
            if (t < Math.Max(h1, b1) / 16)
            {
                t = Math.Max(h1, b1) / 16;
            }
            result += "\r4板厚: " + t.ToString("f3") + "mm";
            result += "\r4注：预埋板板厚一般>=0.6d，且>=6mm,d为锚筋直径；同时在一般情况下应>=b/16,对受拉和受弯预埋件厚度尚应>=b/8,b为锚筋间距。";
            // In the tension branch, r and s first hold the two required bar areas and are later
            // overwritten with the edge distances.
            double f1, f2, y, a, bv, c, d, e, p, q, z, zmin, sumza, r, s, hs, sumAs;

            // f1 serves as f_y, the bar design strength, in every formula: 210 for bars up to 10
            // mm and 310 for thicker ones.
            if (dia <= 10)
                f1 = 210;
            else f1 = 310;
            if (N < 0)
            {
                result += "\r3锚筋验算";
                // Layer factor: 0.9 for three rows, 0.85 for four, and 1 for any other row count,
                // including more than four.
                a = 1;
                if (j == 2)
                    a = 1;
                if (j == 3)
                    a = 0.9;
                if (j == 4)
                    a = 0.85;
                result += "\r4锚筋层数影响系数: " + a.ToString("f3");
                // Shear factor (4 - 0.08d)*sqrt(f_c/f_y), capped at 0.7 below. For example, d =
                // 20, f_c = 15.5 and f_y = 310 give 2.4*0.224 = 0.537, which stays uncapped.
                bv = (4 - 0.08 * dia) * Math.Sqrt(ftd / f1);
                result += "\r4根据《手册》公式3-4得:";
                result += "\r8SUB(α,v)#=#(4-0.008d)#ROOT(SUB(f,c)/SUB(f,y));3-4";
                if (!is_simple)
                    result += "\r8SUB(α,v)#=#(4-0.008*" + ftostr(dia) + ")*ROOT(" + ftostr(ftd) + "/" + ftostr(f1) + ")#=#" + ftostr(bv) + ";";
                result += "\r4锚筋受剪承载力系数: " + bv.ToString("f3");
                if (bv > 0.7)
                {
                    bv = 0.7;
                    result += "\r4>0.7取0.7 ";
                }
                // The bending factor is 0.6 + 0.25t/d while the row spacing is at most 8t, and is
                // divided by 1 + 0.055(h1/t - 8) beyond that. For example, t = 12 and d = 20 give
                // 0.75; h1 = 120 makes h1/t = 10, so the factor becomes 0.75/1.11 = 0.676.
                if ((h1 / t) <= 8)
                {
                    c = 0.6 + 0.25 * t / dia;
                    result += "\r4根据《手册》公式3-2a得:";
                    result += "\r8SUB(α,b)#=#0.6+0.25#t/d;3-2a";
                    if (!is_simple)
                        result += "\r8SUB(α,b)#=#0.6+0.25*" + ftostr(t) + "/" + ftostr(dia) + "#=#" + ftostr(c) + ";";
                    result += "\r4锚板弯曲变形折减系数: " + c.ToString("f3");
                }
                else
                {
                    c = (0.6 + 0.25 * t / dia) / (1 + 0.055 * (h1 / t - 8));
                    result += "\r4根据《手册》公式3-2b得:";
                    result += "\r8SUB(α,b)#=#(0.6+0.25#t/d)/(1+0.055#(b/t-8));3-2a";
                    if (!is_simple)
                        result += "\r8SUB(α,b)#=#(0.6+0.25*" + ftostr(t) + "/" + ftostr(dia) + ")/(1+0.055*(" + ftostr(h1) + "/" + ftostr(t) + "-8))#=#" + ftostr(c) + ";";
                    result += "\r4锚板弯曲变形折减系数: " + c.ToString("f3");

                }
                // Moment left after the compressive force's share, 0.4|N| times the outer-row
                // distance h1*(j-1); it is clamped at zero so e and z are never negative.
                y = M - 0.4 * (-N) * h1 * (j - 1);
                if (y <= 0)
                {
                    y = 0;
                }
                // Shear is reduced by 0.3|N| from the compression. If that exceeds V, d is
                // negative, but z is at least 0, so the Math.Max keeps zmin from going negative.
                d = (V - 0.3 * (-N)) / (a * bv * f1);
                // e and z both divide by the lever arm h1*(j-1), so a single row makes them
                // non-finite.
                e = y / (1.3 * a * c * f1 * h1 * (j - 1));
                z = y / (0.4 * a * c * f1 * h1 * (j - 1));
                zmin = Math.Max((d + e), z);
                result += "\r4根据《手册》公式3-19,3-20得:";
                result += "\r8SUB(A,s)#=#(V-0.3N)/(SUB(α,r)#SUB(α,v)#SUB(f,y))+(M-0.4Nz)/(1.3#SUB(α,r)#SUB(α,b)#SUB(f,y)#z);3-19";
                result += "\r8SUB(A,s)#=#(M-0.4Nz)/(0.4#SUB(α,r)#SUB(α,b)#SUB(f,y)#z);3-19";
                // Substituted formulas are printed only when the remaining moment is positive,
                // matching the clamp on y.
                if ((!is_simple) && ((M - 0.4 * (-N) * h1 * (j - 1)) > 0))
                {
                    result += "\r8SUB(A,s)#=#(" + ftostr(V) + "-0.3*" + ftostr(-N) + ")/(" + ftostr(a) + "*" + ftostr(bv) + "*" + ftostr(f1) + ")+(" + ftostr(M) + "-0.4*" + ftostr(-N) + ")/(1.3*" + ftostr(a) + "*" + ftostr(c) + "*" + ftostr(f1) + ")#=#" + ftostr((d + e)) + "#SUP(mm,2);";
                    result += "\r8SUB(A,s)#=#(" + ftostr(M) + "-0.4*" + ftostr(-N) + ")/(0.4*" + ftostr(a) + "*" + ftostr(c) + "*" + ftostr(f1) + ")#=#" + ftostr(z) + "#SUP(mm,2);";
                }
                result += "\r4需要锚筋截面面积不得小于: " + zmin.ToString("f3") + "mm²";
                // Provided area i*j*πd²/4; for example, 4 bars of 20 mm give 4*314.16 = 1256.6
                // mm².
                sumza = i * j * 3.1415926 * dia * dia / 4;
                result += "\r4采用的锚筋为:" + (i * j).ToString("0") + "根φ" + D_s + "截面面积为: " + sumza.ToString("f3") + "mm²";
                if (zmin > sumza)
                {
                    result += "\ra锚筋截面积不满足！！！\r";
                }
                else
                {
                    result += "\r5锚筋截面积满足！\r";
                }
                result += "\r3锚板面积验算";
                result += "\r4根据《手册》公式3-11得:";
                result += "\r8N#≤#0.5#SUB(f,c)#A;3-11";
                if (!is_simple)
                    result += "\r80.5#SUB(f,c)#A#=#0.5*" + ftostr(ftd) + "*" + ftostr(h) + "*" + ftostr(b) + "#=#" + ftostr(0.5 * ftd * h * b) + "#N;";
                result += "\r4公式左边为" + Math.Abs(N).ToString("f3") + "N";
                result += "\r4公式右边为" + (0.5 * ftd * h * b).ToString("f3") + "N";
                // The compressive force |N| must not exceed 0.5 f_c h b; this plate-area check
                // runs only in the compression branch.
                if (-N > 0.5 * ftd * h * b)
                {
                    result += "\ra锚板面积不满足！！！\r";
                }
                else
                {
                    result += "\r5锚板面积满足！\r";
                }

                // Distance from the outer bars to the plate edge in each direction, for a grid
                // centred on the plate: b = 300, i = 2 and b1 = 200 give r = 50.
                r = (b - (i - 1) * b1) / 2;
                s = (h - (j - 1) * h1) / 2;
                result += "\r3锚板边距构造要求验算";
                result += "\r4锚板边距最大值: " + Math.Max(s, r).ToString("f3") + "mm";
                // The largest edge distance may not exceed 12t.
                if (Math.Max(s, r) > 12 * t)
                {
                    result += "\ra锚板边距大于12倍板厚，不满足！！！\r";
                }
                else
                {
                    result += "\r5锚板边距满足不大于12倍板厚要求。\r";
                }
                result += "\r4锚板边距最小值: " + Math.Min(s, r).ToString("f3") + "mm";
                // Under compression the smallest edge distance must reach both 2d and 20 mm; the
                // tension branch raises these to 3d and 45 mm.
                if (Math.Min(s, r) < 2 * dia || Math.Min(s, r) < 20)
                {
                    result += "\ra锚板边距小于2倍锚筋直径或20mm，不满足！！！\r";
                }
                else
                {
                    result += "\r5锚板边距满足不小于2倍锚筋直径或20mm要求。\r";
                }
            }
            else
            {
                result += "\r3锚筋验算";
                // Same layer factor as the compression branch: 0.9, 0.85 or else 1.
                q = 1;
                if (j == 2)
                    q = 1;
                if (j == 3)
                    q = 0.9;
                if (j == 4)
                    q = 0.85;
                result += "\r4锚筋层数影响系数: " + q.ToString("f3");
                // Same capped shear factor as bv in the compression branch.
                hs = (4 - 0.08 * dia) * Math.Sqrt(ftd / f1);
                result += "\r4根据《手册》公式3-4得:";
                result += "\r8SUB(α,v)#=#(4-0.008d)#ROOT(SUB(f,c)/SUB(f,y));3-4";
                if (!is_simple)
                    result += "\r8SUB(α,v)#=#(4-0.008*" + ftostr(dia) + ")*ROOT(" + ftostr(ftd) + "/" + ftostr(f1) + ")#=#" + ftostr(hs) + ";";
                result += "\r4锚筋受剪承载力系数: " + hs.ToString("f3");
                if (hs > 0.7)
                {
                    hs = 0.7;
                    result += "\r4>0.7取0.7 ";
                }
                if ((h1 / t) <= 8)
                {
                    p = 0.6 + 0.25 * t / dia;
                    result += "\r4根据《手册》公式3-2a得:";
                    result += "\r8SUB(α,b)#=#0.6+0.25#t/d;3-2a";
                    if (!is_simple)
                        result += "\r8SUB(α,b)#=#0.6+0.25*" + ftostr(t) + "/" + ftostr(dia) + ";";
                    result += "\r4锚板弯曲变形折减系数: " + p.ToString("f3");
                }
                else
                {
                    p = (0.6 + 0.25 * t / dia) / (1 + 0.055 * (h1 / t - 8));
                    result += "\r4根据《手册》公式3-2b得:";
                    result += "\r8SUB(α,b)#=#(0.6+0.25#t/d)/(1+0.055#(b/t-8));3-2a";
                    if (!is_simple)
                        result += "\r8SUB(α,b)#=#(0.6+0.25*" + ftostr(t) + "/" + ftostr(dia) + ")/(1+0.055*(" + ftostr(h1) + "/" + ftostr(t) + "-8))#=#" + ftostr(p) + ";";
                    result += "\r4锚板弯曲变形折减系数: " + p.ToString("f3");

                }
                // r is formula 3-17 (shear, tension and moment terms added) and s is 3-18 (tension
                // and moment, with 0.4 on the moment); the larger is required. With V = 0 and M =
                // 0 both reduce to N/(0.8 p f_y): N = 100000, p = 0.75 and f_y = 310 give 537.6
                // mm².
                r = V / (q * hs * f1) + N / (0.8 * p * f1) + M / (1.3 * q * p * f1 * (j - 1) * h1);
                s = N / (0.8 * p * f1) + M / (0.4 * q * p * f1 * (j - 1) * h1);
                sumAs = Math.Max(r, s);
                result += "\r4根据《手册》公式3-17,3-18得:";
                result += "\r8SUB(A,s)#=#V/(SUB(α,r)#SUB(α,v)#SUB(f,y))+N/(0.8#SUB(α,b)#SUB(f,y))+M/(1.3#SUB(α,r)#SUB(α,b)#SUB(f,y)#z);3-17";
                result += "\r8SUB(A,s)#=#N/(0.8#SUB(α,b)#SUB(f,y))+M/(0.4#SUB(α,r)#SUB(α,b)#SUB(f,y)#z);3-18";
                if (!is_simple)
                {
                    result += "\r8SUB(A,s)#=#" + ftostr(V) + "/(" + ftostr(q) + "*" + ftostr(hs) + "*" + ftostr(f1) + ")+" + ftostr(N) + "/(0.8*" + ftostr(p) + "*" + ftostr(f1) + ")+" + ftostr(M) + "/(1.3*" + ftostr(q) + "*" + ftostr(p) + "*" + ftostr(f1) + ")#=#" + ftostr(r) + "#SUP(mm,2);";
                    result += "\r8SUB(A,s)#=#" + ftostr(N) + "/(0.8*" + ftostr(p) + "*" + ftostr(f1) + ")+" + ftostr(M) + "/(0.4*" + ftostr(q) + "*" + ftostr(p) + "*" + ftostr(f1) + ")#=#" + ftostr(s) + "#SUP(mm,2);";
                }
                result += "\r4需要锚筋截面面积不得小于: " + sumAs.ToString("f3") + "mm²";
                sumza = i * j * 3.1415926 * dia * dia / 4;
                result += "\r4采用的锚筋为:" + (i * j).ToString("0") + "根φ" + D_s + "截面面积为: " + sumza.ToString("f3") + "mm²";
                if (sumAs > sumza)
                {
                    result += "\ra锚筋截面积不满足！！！\r";
                }
                else
                {
                    result += "\r5锚筋截面积满足！\r";
                }
                // From here r and s hold edge distances, computed as in the compression branch.
                r = (b - b1 * (i - 1)) / 2;
                s = (h - h1 * (j - 1)) / 2;
                result += "\r3锚板边距构造要求验算";
                result += "\r4锚板边距最大值: " + Math.Max(s, r).ToString("f3") + "mm";
                if (Math.Max(s, r) > 12 * t)
                {
                    result += "\ra锚板边距大于12倍板厚，不满足！！！\r";
                }
                else
                {
                    result += "\r5锚板边距满足不大于12倍板厚要求。\r";
                }
                result += "\r4锚板边距最小值: " + Math.Min(s, r).ToString("f3") + "mm";
                // Tension needs the larger minimum edge distance, at least 3d and at least 45 mm,
                // so d = 20 needs 60 mm.
                if (Math.Min(s, r) < 3 * dia || Math.Min(s, r) < 45)
                {
                    result += "\ra锚板边距小于3倍锚筋直径或45mm，不满足！！！\r";
                }
                else
                {
                    result += "\r5锚板边距满足不小于3倍锚筋直径或45mm要求。\r";
                }

            }

            // The report ends with this line whatever the checks found.
            result += "\r4计算结束！";
            return result;
        }

    }
}
