/*
 * Reads one purlin's span, spacing, slope, axial force, six loads, hollow rectangular section and
 * material from an XML string, then builds a text report that checks deflection, strength and
 * stability and ends with the loads passed on at the supports. The constructor only fills fields,
 * and OutText drives everything else: it calls seccale for gross properties, seceF for the
 * effective section, refi for the axial stability factor and refb for the bending stability
 * factor. These methods share results through instance fields rather than return values. seccale
 * sets area, Ix, Iy, It and Iw; seceF sets xn, yn, Ixn, Iyn, arean and allEff; refb sets fb. Each
 * must therefore run before the stress lines that read those fields. Each report line starts with
 * \r and a one-character style code, and detailed formula lines use a SUB/SUP/ROOT markup built
 * with ftostr.
 */
using System;
using System.Linq;
using static Commond.MajorClass.steelStruc;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    public class purlinfData
    {
        /// <summary>
        /// Used in metres: every length formula multiplies it by 1000 to work in mm. It also picks
        /// the span band (up to 4, up to 6, above 6) in refb and OutText.
        /// </summary>
        public double L;//跨度
        public double S;//檩距
        /// <summary>
        /// Holds only the denominator of a slope written as 1/x in the Grade element; OutText turns
        /// it into an angle with Atan2(1, gra).
        /// </summary>
        public double gra;//坡度
        /// <summary>
        /// Positive values are reported as compression and negative values as tension. N*1000
        /// converts kN to N before it is divided by an area in mm².
        /// </summary>
        public double N;//轴力
        public double p0;//荷载
        public double p1;//荷载
        public double p2;//荷载
        public double p3;//荷载
        public double p4;//荷载
        /// <summary>
        /// p0 to p4 are area loads in kN/m² that are multiplied by S to give line loads. p5 is a
        /// single force in kN, used as a midspan point load in the deflection and as 0.7*p5*L in
        /// the moments.
        /// </summary>
        public double p5;//荷载
        
        //方管
        public double h;
        public double b;//宽
        public double t;//厚
        /// <summary>
        /// Divides Ixn, Iyn and arean only in the strength check under downward load; the stability
        /// checks use the effective properties without it.
        /// </summary>
        public double se;//截面扣除系数

        //材料
        public int sMat;

        //是否屋面次檩条
        public int roof;
        /// <summary>
        /// 0 when the Draw_Bar attribute is 是; only then do refb and OutText vary their factors
        /// with the span. Any other value uses the L ≤ 4 factors in refb and plain qL²/8 moment
        /// divisors.
        /// </summary>
        public int lt;

        //方管特征值
        public double area;//面积
        /// <summary>
        /// area, Ix, Iy, It and Iw are zero until seccale runs; refb, seceF and every stress
        /// formula in OutText read them.
        /// </summary>
        public double Ix;
        public double Iy;
        public double It;
        public double Iw;

        //方管稳定系数
        public double fb;

        /// <summary>
        /// Set by seceF on every call. They hold the centroid shift and the properties of the
        /// section left after removing the ineffective strips, or the gross values when the whole
        /// section is effective. A later seceF call overwrites them.
        /// </summary>
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;

        /// <summary>
        /// Total loads over the span, set at the end of OutText; the report prints half of each as
        /// the force at one end.
        /// </summary>
        public double Pm0;
        public double Pm1;
        public double Pm2;
        public double Pm3;
        public double Pm4;
        public double Pm5;

        //全截面有效
        bool allEff = false;

        /// <summary>
        /// Formats an integer with the d specifier, so -7 gives -7 and 42 gives 42.
        /// </summary>
        public static string itostr(int a)
        {
            string S = a.ToString("d");
            return S;
        }
        /// <summary>
        /// Formats a number for the formula markup. Magnitudes strictly between 0.0001 and 10000
        /// get three decimals, and magnitudes below 1e-20 give 0. All other values go through e4
        /// and are split on e, so 123456.7 becomes 1.2346e+005 and then 1.2346*SUP(10,5), and
        /// 0.00005 becomes 5.0000*SUP(10,-5). Negative results are wrapped in parentheses so they
        /// can follow a sign in a printed formula.
        /// </summary>
        public static string ftostr(double a)
        {
            string S;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                S = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                S = "0";
            }
            else
            {
                S = a.ToString("e4");
                string[] temp = S.Split('e');
                int power = Convert.ToInt32(temp[1]);
                S = temp[0] + "*SUP(10," + power.ToString() + ")";
            }
            if (a < 0)
                S = "(" + S + ")";
            return S;
        }
        /// <summary>
        /// Plain-text variant of ftostr with a wider fixed-point range (1e-8 to 1e8), no SUP markup
        /// and no parentheses around negatives. Outside that range it returns the raw e4 string,
        /// such as 1.2346e+008.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string S;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                S = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                S = "0";
            }
            else
            {
                S = a.ToString("e4");
            }
            return S;
        }
        /// <summary>
        /// Computes gross properties of a hollow rectangle as the outer rectangle minus the inner
        /// one, stores them in the fields and returns only the report lines. With h = 100, b = 50
        /// and t = 3 the inner size is 94 by 44, giving area = 5000 - 4136 = 864 mm², Ix ≈ 1121192
        /// mm⁴ and Iy ≈ 374392 mm⁴. It must run before refb, seceF and the stress formulas, which
        /// all read these fields.
        /// </summary>
        public string seccale()
        {
            string S = "";

            double h_n = h - 2 * t;
            double b_n = b - 2 * t;
            area = h * b - h_n * b_n;
            Ix = b * h * h * h / 12 - b_n * h_n * h_n * h_n / 12;
            Iy = h * b * b * b / 12 - h_n * b_n * b_n * b_n / 12;
            // Uses the centreline dimensions b - t and h - t. For the 100 by 50 by 3 example this
            // is 2*47²*97²*3/144 ≈ 866020 mm⁴.
            It = 2 * ((b - t) * (b - t) * (h - t) * (h - t)) * t / ((b - t) + (h - t));
            // Every term contains (t*(b - t) - t*(h - t))², which equals t²*(b - h)². Iw is
            // therefore exactly zero when h equals b and grows with the difference between them.
            Iw = (b - t) * (b - t) * (h - t) * (h - t) / 24 * (t * (b - t) + t * (h - t)) * (t * (b - t) - t * (h - t)) * (t * (b - t) - t * (h - t)) / (t * (b - t) + t * (h - t)) / (t * (b - t) + t * (h - t));

            S += "\r4方管截面特性如下：";
            S += "\r4 A=" + area.ToString("f3") + "mm²";
            S += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            S += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            S += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            S += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";

            return S;
        }
        /// <summary>
        /// Returns the axial stability factor for slenderness lmt and yield strength fy. lmd_n is
        /// lmt normalised by π and √(fy/206000). af grows with it in three pieces that meet at 0.5
        /// (af = 0.125) and at 1 (af = 0.2). fi is the smaller root of fi² - (1 + (1 +
        /// af)/lmd_n²)·fi + 1/lmd_n² = 0. For lmt = 100 and fy = 235 this gives lmd_n ≈ 1.075, af ≈
        /// 0.223 and fi ≈ 0.589.
        /// </summary>
        public double refi(double lmt, double fy)
        {
            double lmd_n = (lmt / Math.PI) * Math.Sqrt(fy / 206000);
            double fi, af;
            if (lmd_n <= 0.5)
                af = 0.25 * lmd_n;
            else if (lmd_n > 1)
                af = 0.05 + 0.15 * lmd_n * lmd_n;
            else
                af = 0.05 + 0.15 * lmd_n;
            fi = (1 + (1 + af) / lmd_n / lmd_n) / 2 - Math.Sqrt((1 + (1 + af) / lmd_n / lmd_n) * (1 + (1 + af) / lmd_n / lmd_n) / 4 - 1 / lmd_n / lmd_n);
            return fi;
        }

        /// <summary>
        /// Computes the bending stability factor into the field fb and returns its report lines.
        /// dire sets the sign of eta: OutText passes -1 for downward load and 1 for wind suction.
        /// The method needs area, Ix, Iy, It and Iw from seccale. beta scales the span to l0, while
        /// Cb and ix enter fb and eta. With lt == 0 these step down as the span passes 4 m and 6 m;
        /// otherwise the L ≤ 4 set is used. For L = 5 and lt == 0, l0 = 0.5*5*1000 = 2500 mm.
        /// </summary>
        public string refb(double dire, bool is_simple)
        {
            string TEXT = "";

            double ix, sk, eta, zeta, Cb, lol, beta, ry;
            if (lt == 0)
            {
                if (L <= 4)
                {
                    beta = 1;
                    Cb = 1.13;
                    ix = 0.46;
                }
                else if (L <= 6)
                {
                    beta = 0.5;
                    Cb = 1.35;
                    ix = 0.14;
                }
                else
                {
                    beta = 0.33;
                    Cb = 1.37;
                    ix = 0.06;
                }
            }
            else
            {
                beta = 1;
                Cb = 1.13;
                ix = 0.46;
            }
            double l0 = beta * L * 1000;
            sk = h / 2;
            zeta = 4 * Iw / (h * h * Iy) + 0.156 * It / Iy * ((l0 / h) * (l0 / h));
            // With sk = h/2 this reduces to ix*dire, so eta is +ix or -ix, for example -0.14 for a
            // 5 m span with lt == 0 under downward load.
            eta = 2 * ix * sk * dire / h;
            ry = Math.Sqrt(Iy / area);
            lol = l0 / ry;
            // sMat was stored as mat_No - 1, so adding 1 hands matF the number read from the XML.
            matF mat = new matF(sMat + 1);
            // Dividing by Ix and then multiplying by h/2 is the same as dividing by the section
            // modulus Ix*2/h, which the detailed line prints. The 235/fy factor lowers fb for
            // materials with a higher yield strength.
            fb = 4320 * area * h * Cb / (lol * lol * Ix) * h / 2 * (Math.Sqrt(eta * eta + zeta) + eta) * (235 / mat.Mat_fy);

            TEXT += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            TEXT += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            TEXT += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            TEXT += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";

            // The substituted formulas are added only when is_simple is false; the symbolic lines
            // above are always written.
            if (!is_simple)
            {
                TEXT += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(l0) + "/" + ftostr(h) + "),2)#=#" + ftostr(zeta) + ";";
                TEXT += "\r8η#=#2*" + ftostr(ix) + "*" + ftostr(sk) + "/(" + ftostr(h) + ")#=#" + ftostr(eta) + ";";
                TEXT += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(Cb) + "/(SUP(" + ftostr(lol) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(eta) + ",2)+" + ftostr(eta) + ")*(235.0/" + ftostr(mat.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            TEXT += "\r5整体稳定系数为：" + fb.ToString("f3");

            // Values above 0.7 are replaced by 1.091 - 0.274/fb, so 1.2 becomes about 0.863. The
            // field keeps the replaced value for the later stability stresses.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                TEXT += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                TEXT += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                TEXT += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return TEXT;
        }

        /// <summary>
        /// Takes the four corner stresses (compression positive) and the design strength, builds
        /// one pre_plate per side, and writes the plate factors and effective widths. It then sets
        /// xn, yn, Ixn, Iyn, arean and allEff for the effective section. As the plate pairs and
        /// centroid formulas place them, sig1 and sig3 lie on the left web and sig2 and sig4 on the
        /// right, with sig1 and sig2 at the top. It must follow seccale, because its results copy
        /// or are derived from area, Ix and Iy.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double f, bool is_simple)
        {
            string TEXT = "";

            TEXT += "\r\r42、计算各板件有效宽度:";

            double b1, b2, s1, s2, k1, k2, k3, k4;

            pre_plate a, c1, c2, d;

            // Each side plate is built with its larger corner stress first. a is the top flange
            // and d the bottom flange (both of width b); c1 is the left web and c2 the right web
            // (both of height h).
            if (sig2 > sig1)
                a = new pre_plate(sig2, sig1, 1, b, t);
            else
                a = new pre_plate(sig1, sig2, 1, b, t);

            if (sig1 > sig3)
                c1 = new pre_plate(sig1, sig3, 1, h, t);
            else
                c1 = new pre_plate(sig3, sig1, 1, h, t);

            if (sig2 > sig4)
                c2 = new pre_plate(sig2, sig4, 1, h, t);
            else
                c2 = new pre_plate(sig4, sig2, 1, h, t);

            if (sig4 > sig3)
                d = new pre_plate(sig4, sig3, 1, b, t);
            else
                d = new pre_plate(sig3, sig4, 1, b, t);

            // A plate is reported only when at least one of its corners is in compression. All
            // calc_k calls come before any calc_k1 call, and calc_k1 reads the neighbouring
            // plate's k.
            if (sig2 > 0 || sig1 > 0)
            {
                TEXT += "\r4◇上翼缘板件稳定系数:";
                TEXT += a.calc_k(is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                TEXT += "\r4◇左腹板板件稳定系数:";
                TEXT += c1.calc_k(is_simple);
            }
            if (sig2 > 0 || sig4 > 0)
            {
                TEXT += "\r4◇右腹板板件稳定系数:";
                TEXT += c2.calc_k(is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                TEXT += "\r4◇下翼缘板件稳定系数:";
                TEXT += d.calc_k(is_simple);
            }
            if (sig2 > 0 || sig1 > 0)
            {
                TEXT += "\r4◇上翼缘板组约束系数:";
                // The neighbour passed to calc_k1 is the web at the more compressed end of the
                // flange: c1 when sig1 is larger, otherwise c2. The web and bottom-flange blocks
                // below choose their neighbours in the same way.
                if (sig1 > sig2)
                {
                    TEXT += a.calc_k1(h, c1.k, is_simple);
                }
                else
                {
                    TEXT += a.calc_k1(h, c2.k, is_simple);
                }

                TEXT += "\r4◇上翼缘有效宽度:";
                // With axial compression (N > 0) every effective width is computed at the design
                // strength f; otherwise each uses the plate's larger corner stress.
                if (N > 0)
                {
                    TEXT += a.calc_be(f, is_simple);
                }
                else
                {
                    TEXT += a.calc_be(Math.Max(sig2, sig1), is_simple);
                }
            }
            if (sig1 > 0 || sig3 > 0)
            {
                TEXT += "\r4◇左腹板板组约束系数:";
                if (sig1 > sig3)
                {
                    TEXT += c1.calc_k1(b, a.k, is_simple);
                }
                else
                {
                    TEXT += c1.calc_k1(b, d.k, is_simple);
                }
                TEXT += "\r4◇左腹板有效宽度:";
                if (N > 0)
                {
                    TEXT += c1.calc_be(f, is_simple);
                }
                else
                {
                    TEXT += c1.calc_be(Math.Max(sig3, sig1), is_simple);
                }
            }

            if (sig2 > 0 || sig4 > 0)
            {
                TEXT += "\r4◇右腹板板组约束系数:";
                if (sig2 > sig4)
                {
                    TEXT += c2.calc_k1(b, a.k, is_simple);
                }
                else
                {
                    TEXT += c2.calc_k1(b, d.k, is_simple);
                }
                TEXT += "\r4◇右腹板有效宽度:";
                if (N > 0)
                {
                    TEXT += c2.calc_be(f, is_simple);
                }
                else
                {
                    TEXT += c2.calc_be(Math.Max(sig2, sig4), is_simple);
                }
            }

            if (sig4 > 0 || sig3 > 0)
            {
                TEXT += "\r4◇下翼缘板组约束系数:";
                if (sig3 > sig4)
                {
                    TEXT += d.calc_k1(h, c1.k, is_simple);
                }
                else
                {
                    TEXT += d.calc_k1(h, c2.k, is_simple);
                }
                TEXT += "\r4◇下翼缘有效宽度:";
                if (N > 0)
                {
                    TEXT += d.calc_be(f, is_simple);
                }
                else
                {
                    TEXT += d.calc_be(Math.Max(sig4, sig3), is_simple);
                }
            }

            //随意定义
            if (sig2 > sig1)
            {
                // Each plate yields a pair of lengths. The second of each pair (b2, s2, k2, k4) is
                // the strip removed from the plate. The first (b1, s1, k1, k3) is that strip's
                // distance from the plate's left or top end, which places the strip in xn and yn.
                // Which pre_plate value fills the first length depends on which corner of the
                // plate carries the larger stress.
                b1 = b - a.Bc + a.Be2;
            }
            else
            {
                b1 = a.Be1;
            }
            b2 = a.Bc - a.Be;

            if (sig1 > sig3)
            {
                s1 = c1.Be1;
            }
            else
            {
                s1 = h - c1.Bc + c1.Be2;
            }
            s2 = c1.Bc - c1.Be;

            if (sig2 > sig4)
            {
                k1 = c2.Be1;
            }
            else
            {
                k1 = h - c2.Bc + c2.Be2;
            }
            k2 = c2.Bc - c2.Be;

            if (sig4 > sig3)
            {
                k3 = b - d.Bc + d.Be2;
            }
            else
            {
                k3 = d.Be1;
            }
            k4 = d.Bc - d.Be;

            // A plate with both corners in tension loses nothing, so its strip and offset are
            // zeroed. A corner stress of exactly zero does not count as tension in these tests.
            if (sig2 < 0 && sig1 < 0)
            {
                b1 = 0;
                b2 = 0;
            }

            if (sig3 < 0 && sig1 < 0)
            {
                s1 = 0;
                s2 = 0;
            }

            if (sig2 < 0 && sig4 < 0)
            {
                k1 = 0;
                k2 = 0;
            }

            if (sig4 < 0 && sig3 < 0)
            {
                k3 = 0;
                k4 = 0;
            }

            // Exact equality of all four width pairs marks the whole section as effective. In that
            // case the gross properties are copied and xn and yn are zero.
            if (a.Be == a.Bc && d.Be == d.Bc && c1.Be == c1.Bc && c2.Be == c2.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                TEXT += "\r4全截面有效";

                allEff = true;
            }
            else
            {
                // Centroid shift of the remaining section: the negated first moment of each
                // removed strip (length × t, at its centre measured from the gross centroid)
                // divided by the remaining area. A strip removed near the top of the left web, for
                // example, moves the centroid down and to the right.
                xn = (-b2 * t * (b1 + b2 / 2 - b / 2) - k4 * t * (k3 + k4 / 2 - b / 2) - s2 * t * (-b / 2 + t / 2) - k2 * t * (b / 2 - t / 2)) / (area - b2 * t - k4 * t - s2 * t - k2 * t);
                yn = (-b2 * t * (h / 2 - t / 2) + k4 * t * (h / 2 - t / 2) - s2 * t * (h / 2 - s1 - s2 / 2) - k2 * t * (h / 2 - k1 - k2 / 2)) / (area - b2 * t - k4 * t - s2 * t - k2 * t);

                TEXT += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                TEXT += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                TEXT += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";

                TEXT += "\r4对新轴的截面有效惯性矩:";

                // Parallel-axis transfer: Ix + area*yn² moves the gross inertia to the new axis.
                // Each removed strip then subtracts its own inertia (length³·t/12 for web strips
                // in Ixn, length·t³/12 for flange strips) and its area times the squared distance
                // to the new axis.
                Ixn = Ix + area * yn * yn - b2 * t * t * t / 12 - b2 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - k4 * t * t * t / 12 - k4 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - t * s2 * s2 * s2 / 12 - s2 * t * (h / 2 - t / 2 - yn - s1 - s2 / 2) * (h / 2 - t / 2 - yn - s1 - s2 / 2) - t * k2 * k2 * k2 / 12 - k2 * t * (h / 2 - t / 2 - yn - k1 - k2 / 2) * (h / 2 - t / 2 - yn - k1 - k2 / 2);
                Iyn = Iy + area * xn * xn - t * b2 * b2 * b2 / 12 - b2 * t * (b1 + b2 / 2 - b / 2 - xn) * (b1 + b2 / 2 - b / 2 - xn) - t * k4 * k4 * k4 / 12 - k4 * t * (k3 + k4 / 2 - b / 2 - xn) * (k3 + k4 / 2 - b / 2 - xn) - s2 * t * t * t / 12 - s2 * t * (b / 2 - t / 2 + xn) * (b / 2 - t / 2 + xn) - k2 * t * t * t / 12 - k2 * t * (b / 2 - t / 2 - xn) * (b / 2 - t / 2 - xn);
                // This is the area that N*1000 is divided by in the effective stress checks of
                // OutText.
                arean = area - b2 * t - k4 * t - s2 * t - k2 * t;

                TEXT += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                TEXT += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                TEXT += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";

                allEff = false;
            }

            return TEXT;
        }
        /// <summary>
        /// Fills the input fields by scanning every element of the XML string. An element that does
        /// not appear leaves its field at zero, and text that does not convert makes Convert throw.
        /// </summary>
        public purlinfData(string xmlData)
        {
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        // Roof and Draw_Bar are attributes: the text 是 gives 0, and any other
                        // value, including a missing attribute, gives 1.
                        case "屋面方管次檩条":
                            if (xmlReader["Roof"] == "是")
                                roof = 0;
                            else
                                roof = 1;

                            if (xmlReader["Draw_Bar"] == "是")
                                lt = 0;
                            else
                                lt = 1;

                            break;

                        case "材料信息":
                            // Stored one lower than mat_No; every matF construction in this class
                            // adds the 1 back.
                            sMat = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                            break;
                        case "Span":
                            L = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Grade":
                            // Expects text such as 1/10 and keeps only the part after the slash,
                            // so gra becomes 10. Text without a slash throws
                            // IndexOutOfRangeException.
                            string[] strs = xmlReader.ReadString().Split('/');
                            gra = Convert.ToDouble(strs[1]);
                            break;
                        case "Axis_Force":
                            N = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Roof_L":
                            p0 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Snow_L":
                            p1 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Ash_L":
                            p2 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "con_L":
                            p5 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        // The element named a holds the section height h.
                        case "a":
                            h = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the whole report from the parsed fields in this order: inputs, gross section,
        /// deflection, strength under downward load, downward stability when roof == 1, stability
        /// under wind suction, and end forces. On the way it overwrites area, Ix, fb, the
        /// effective-section fields and Pm0 to Pm5, so a repeat call recomputes them from the same
        /// inputs. is_simple suppresses only the lines with substituted numbers.
        /// </summary>
        public string OutText(bool is_simple)
        {
            matF mat = new matF(sMat + 1);

            string TEXT = "";
            TEXT += "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            TEXT += "\r2已知参数";
            TEXT += "\r4材料: " + mat.Mat_name;
            TEXT += "\r4檩条跨度: " + System.Convert.ToString(L) + "m";
            TEXT += "\r4檩距: " + System.Convert.ToString(S) + "m";
            TEXT += "\r4屋面坡度: 1/" + System.Convert.ToString(gra);
            // The tie-rod advice follows the same span bands (4 m and 6 m) that refb and the
            // moment divisors use when lt == 0.
            if (lt == 0)
            {
                if (L > 4 && L <= 6)
                {
                    TEXT += "\r4建议设置一根拉条";
                }
                if (L > 6)
                {
                    TEXT += "\r4建议设置两根拉条";
                }
                if (L <= 4)
                {
                    TEXT += "\r4跨度小于4m，可不考虑拉条";
                }
            }
            else
            {
                TEXT += "\r4不考虑拉条";
            }

            if (N == 0)
                TEXT += "\r4不考虑轴向力";
            else if (N > 0)
                TEXT += "\r4轴向压力" + N.ToString("f3") + "kN";
            else
                TEXT += "\r4轴向拉力" + (-N).ToString("f3") + "kN";

            TEXT += "\r4屋面板重: " + System.Convert.ToString(p0) + "kN/m²";
            TEXT += "\r4活(雪)荷载: " + System.Convert.ToString(p1) + "kN/m²";
            TEXT += "\r4积灰荷载: " + System.Convert.ToString(p2) + "kN/m²";
            TEXT += "\r4风吸力: " + System.Convert.ToString(p3) + "kN/m²";
            TEXT += "\r4正风压: " + System.Convert.ToString(p4) + "kN/m²";
            TEXT += "\r4施工荷载: " + System.Convert.ToString(p5) + "kN";
            TEXT += "\r4方管檩条截面: ";
            TEXT += "\r4h: " + System.Convert.ToString(h) + "mm";
            TEXT += "\r4b: " + System.Convert.ToString(b) + "mm";
            TEXT += "\r4t: " + System.Convert.ToString(t) + "mm";
            TEXT += "\r4净截面系数: " + System.Convert.ToString(se);
            //截面特性
            TEXT += "\r2檩条计算";
            TEXT += "\r4截面特性计算:";
            TEXT += seccale();
            // Gross area in mm² times 7.85/1000 gives kg per metre, so 864 mm² gives 6.782 kg/m.
            TEXT += "\r4该截面重量: " + (area / 1000 * 7.85).ToString("f3") + "kg/m";
            //挠度
            TEXT += "\r3挠度计算";
            // Slope angle for a slope of 1/gra: gra = 10 gives about 0.0997 rad, with cos ≈ 0.995.
            double alpha = Math.Atan2(1, gra);

            // Three unfactored line loads normal to the roof. Each takes one of live, ash or wind
            // pressure at full value and the others reduced by 0.7, 0.9 or 0.6. Self weight is
            // area*7.85/1000*9.8/1000 kN/m, which is 0.0665 for 864 mm². Dead load uses cos once,
            // live and ash use cos twice, and wind pressure is taken as acting normal to the roof.
            // The largest of the three ends up in TEMP.
            double TEMP = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + 0.6 * p4 * S;
            double TEMP1 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (0.7 * p1 + p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + 0.6 * p4 * S;
            double TEMP2 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (0.7 * p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + p4 * S;
            if (TEMP1 > TEMP)
            {
                TEMP = TEMP1;
            }
            if (TEMP2 > TEMP)
            {
                TEMP = TEMP2;
            }
            // Net uplift: suction minus the normal component of dead load and self weight.
            double TEMP3 = (p3 * S - (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(alpha));

            TEXT += "\r4垂直指向屋面的线荷载: " + TEMP.ToString("f3") + "kN/m";
            TEXT += "\r4垂直离开屋面的线荷载: " + TEMP3.ToString("f3") + "kN/m";

            // Compares signed values, so uplift governs only when it exceeds the downward load.
            double QQQ = TEMP;
            if (TEMP3 > QQQ)
            {
                QQQ = TEMP3;
            }

            // 5qL⁴/(384EI) with q in kN/m (equal to N/mm) and L in mm. For q = 1 kN/m, L = 6 m and
            // Ix = 1121192 mm⁴ this is about 73.1 mm, against a limit of 6000/150 = 40 mm.
            double d1 = 5 * QQQ * L * 1000 * L * 1000 * L * 1000 * L * 1000 / (384 * 206000 * Ix);
            TEXT += "\r4计算简支均布荷载下垂直屋面的挠度为: " + d1.ToString("f3") + "mm";

            double P5 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(alpha);

            // Dead-load deflection plus PL³/(48EI) for p5 at midspan, with the factor 1000 turning
            // kN into N.
            double d2 = 5 * P5 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / (384 * 206000 * Ix) + p5 * 1000 * L * 1000 * L * 1000 * L * 1000 / (48 * 206000 * Ix);
            TEXT += "\r4考虑施工荷载+恒载组合下屋面的挠度为:" + d2.ToString("f3") + "mm";
            if (d2 > d1)
            {
                d1 = d2;
            }

            TEXT += "\r4取两者中较大值，即挠度为:" + d1.ToString("f3") + "mm";
            TEXT += "\r4挠度容许值L/150为: " + (L * 1000 / 150).ToString("f3") + "mm";

            if (d1 > L * 1000 / 150)
                TEXT += "\ra挠度超限，不满足！！！\r";
            else
                TEXT += "\r5挠度满足！\r";

            TEXT += "\r3向下荷载作用下强度计算";
            // Design strength and the factor used for the cold-forming increase. Only a material
            // named exactly Q345 gets 300 and 1.48; every other name keeps 205 and 1.58.
            double f = 205, lambda = 1.58;
            if (mat.Mat_name == "Q345")
            {
                f = 300;
                lambda = 1.48;
            }
            TEXT += "\r\r4一、计算有效截面特性:";

            // Factored normal line loads: 1.2 on dead load, 1.4 on the leading variable load, and
            // 0.84 (1.4 × 0.6) on wind pressure unless wind leads. The largest of the three is
            // kept in QQQ1.
            double QQQ1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + 0.84 * p4 * S;
            double QQQ2 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + 0.84 * p4 * S;
            double QQQ3 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Cos(alpha) + 1.4 * p4 * S;

            if (QQQ2 > QQQ1)
            {
                QQQ1 = QQQ2;
            }
            if (QQQ3 > QQQ1)
            {
                QQQ1 = QQQ3;
            }

            // The same three combinations resolved along the slope with sin and without the wind
            // term; the largest is kept in QQQ2_1.
            double QQQ2_1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Sin(alpha);
            double QQQ2_2 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(alpha)) * Math.Sin(alpha);
            double QQQ2_3 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(alpha)) * Math.Sin(alpha);

            if (QQQ2_2 > QQQ2_1)
            {
                QQQ2_1 = QQQ2_2;
            }
            if (QQQ2_3 > QQQ2_1)
            {
                QQQ2_1 = QQQ2_3;
            }

            // Moment divisors: Mx = QQQ1·L²/s1 and My = ss·QQQ2_1·L²/s2. Outside the lt == 0 span
            // bands both are qL²/8. For lt == 0 and 4 < L ≤ 6, My uses 32 with a negative sign.
            // Above 6 m the choice is 360 with a positive sign, or 9 and 90 with a negative sign,
            // depending on whether the normal load is at least 2.5 times the slope load.
            double s1 = 8, s2 = 8, ss = 1;
            if (lt == 0)
            {
                if (L > 4 && L <= 6)
                {
                    s1 = 8;
                    s2 = 32;
                    ss = -1;
                }
                if (L > 6)
                {
                    if (Math.Abs(QQQ1) >= 2.5 * Math.Abs(QQQ2_1))
                    {
                        s1 = 8;
                        s2 = 360;
                        ss = 1;
                    }
                    else
                    {
                        s1 = 9;
                        s2 = 90;
                        ss = -1;
                    }
                }
            }

            // kN/m times L² in m² gives kN·m, and the factor 1000000 converts this to N·mm. For
            // example, QQQ1 = 2 kN/m over 6 m gives 2·36/8·10⁶ = 9·10⁶ N·mm.
            double MMx1 = (1 / s1) * QQQ1 * L * L * 1000000;
            double MMy1 = (ss / s2) * QQQ2_1 * L * L * 1000000;

            TEXT += "\r4不考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + MMx1.ToString("0.000") + "N.mm";
            TEXT += "\r4不考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + MMy1.ToString("0.000") + "N.mm";

            double QQQ1_1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(alpha);

            // Construction case: factored dead load plus 0.7·p5·L kN·m from the point load, split
            // normal to and along the slope by cos and sin.
            double MMx2 = (1 / s1) * QQQ1_1 * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Cos(alpha);
            double MMy2 = (ss / s2) * (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Sin(alpha) * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Sin(alpha);
            TEXT += "\r4考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + MMx2.ToString("0.000") + "N.mm";
            TEXT += "\r4考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + MMy2.ToString("0.000") + "N.mm";
            // Mx keeps the larger signed value, while My keeps the value of larger magnitude
            // together with its sign.
            if (MMx2 > MMx1)
            {
                MMx1 = MMx2;
            }
            if (Math.Abs(MMy2) > Math.Abs(MMy1))
            {
                MMy1 = MMy2;
            }
            TEXT += "\r4取较大值，即Mx最大值为:" + MMx1.ToString("0.000") + "N.mm";
            TEXT += "\r4My最大值为:" + MMy1.ToString("0.000") + "N.mm";

            // Gross-section corner stresses, compression positive. Bending about x adds at the top
            // corners 1 and 2 and subtracts at the bottom corners 3 and 4. Bending about y
            // subtracts at corners 1 and 3 and adds at 2 and 4. N*1000/area adds uniformly to all
            // four.
            double sigma1 = (MMx1 * h / 2) / Ix - (MMy1 / Iy) * (b / 2) + N * 1000 / area;
            double sigma2 = (MMx1 * h / 2) / Ix + (MMy1 / Iy) * (b / 2) + N * 1000 / area;
            double sigma3 = (-MMx1 * h / 2) / Ix - (MMy1 / Iy) * (b / 2) + N * 1000 / area;
            double sigma4 = (-MMx1 * h / 2) / Ix + (MMy1 / Iy) * (b / 2) + N * 1000 / area;

            TEXT += "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,1)#=#" + ftostr(MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma1) + "#Mpa;";
            }
            TEXT += "\r4腹板上角点应力:" + sigma1.ToString("f3") + "Mpa";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,2)#=#" + ftostr(MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma2) + "#Mpa;";
            }
            TEXT += "\r4上翼缘外角点应力:" + sigma2.ToString("f3") + "Mpa";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,3)#=#" + ftostr(-1 * MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma3) + "#Mpa;";
            }
            TEXT += "\r4腹板下角点应力:" + sigma3.ToString("f3") + "Mpa;";
            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,4)#=#" + ftostr(-1 * MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma4) + "#Mpa;";
            }
            TEXT += "\r4下翼缘外角点应力:" + sigma4.ToString("f3") + "Mpa";
            // Sets xn, yn, Ixn, Iyn, arean and allEff, which every following stress formula reads.
            TEXT += seceF(sigma1, sigma2, sigma3, sigma4, f, is_simple);

            // MAXSI keeps the corner stress with the largest magnitude, sign included.
            double MAXSI = 0;
            TEXT += "\r\r4二、强度计算:";

            if (allEff == true)
            {
                double beta;
                // Cold-forming increase 1 + (12*lambda - 10)*t²/A. For example, lambda = 1.58, t =
                // 3 and A = 864 give 1.093. f is multiplied in place for the strength check below.
                beta = 1 + (12 * lambda - 10) * t / area * t;
                f *= beta;
                TEXT += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + beta.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
            }

            // Effective-section stresses. Distances are taken from the shifted centroid (xn, yn)
            // as absolute values, and every property is scaled by se, so se = 0.9 raises each term
            // by about 11 percent.
            sigma1 = (MMx1 * Math.Abs(h / 2 - yn)) / (Ixn * se) - (MMy1 / (Iyn * se)) * Math.Abs((b / 2 + xn)) + N * 1000 / (arean * se);
            if (Math.Abs(sigma1) > Math.Abs(MAXSI))
            {
                MAXSI = sigma1;
            }
            sigma2 = (MMx1 * Math.Abs(h / 2 - yn)) / (Ixn * se) + (MMy1 / (Iyn * se)) * Math.Abs(b / 2 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(sigma2) > Math.Abs(MAXSI))
            {
                MAXSI = sigma2;
            }
            sigma3 = (-MMx1 * Math.Abs(h / 2 + yn)) / (Ixn * se) - (MMy1 / (Iyn * se)) * Math.Abs(b / 2 + xn) + N * 1000 / (arean * se);
            if (Math.Abs(sigma3) > Math.Abs(MAXSI))
            {
                MAXSI = sigma3;
            }
            sigma4 = (-MMx1 * Math.Abs(h / 2 + yn)) / (Ixn * se) + (MMy1 / (Iyn * se)) * Math.Abs(b / 2 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(sigma4) > Math.Abs(MAXSI))
            {
                MAXSI = sigma4;
            }

            TEXT += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
            TEXT += "\r8SUB(M,x)/SUB(W,enx)+SUB(W,y)/SUB(W,eny)#≤#f;8.1.1-1";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,1)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sigma1) + "#Mpa;";
            }
            TEXT += "\r4腹板上角点应力:" + sigma1.ToString("f3") + "Mpa";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,2)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sigma2) + "#Mpa;";
            }
            TEXT += "\r4上翼缘外角点应力:" + sigma2.ToString("f3") + "Mpa";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,3)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sigma3) + "#Mpa;";
            }
            TEXT += "\r4腹板下角点应力:" + sigma3.ToString("f3") + "Mpa";

            if (!is_simple)
            {
                TEXT += "\r8SUB(σ,4)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sigma4) + "#Mpa;";
            }
            TEXT += "\r4下翼缘外角点应力:" + sigma4.ToString("f3") + "Mpa";
            // The stress ratio and the pass test both compare |MAXSI| with f, which may include
            // the cold-forming increase.
            TEXT += "\r5最大应力:" + MAXSI.ToString("f3") + "Mpa, 应力比=" + Math.Abs(MAXSI / f).ToString("f3");

            if (Math.Abs(MAXSI) > f)
                TEXT += "\ra强度不满足！！！\r";
            else
                TEXT += "\r5强度满足！\r";

            // roof == 1 comes from a Roof attribute other than 是; only then is the downward
            // stability check written.
            if (roof == 1)
            {
                TEXT += "\r3不考虑屋面阻止檩条的失稳，需要计算向下荷载作用下的稳定";
                double lt_y = L;
                // Slenderness about y over the full span. With L = 6, Iy = 374392 and area = 864,
                // ry ≈ 20.8 mm and lmd_y ≈ 288.
                double lmd_y = lt_y * 1000 / Math.Sqrt(Iy / area);
                // Computed whatever N is but printed only for compression; with N = 0 the axial
                // term below is zero.
                double fi_y = refi(lmd_y, mat.Mat_fy);
                if (N > 0)
                {
                    TEXT += "\r\r4==求对y轴的轴心受压稳定系数：";
                    TEXT += "\r4对y轴的长细比:" + lmd_y.ToString("0.0");
                    TEXT += "\r5对y轴轴心受压稳定系数:" + fi_y.ToString("f3");
                }
                TEXT += "\r\r4==求受弯构件整体稳定系数：";
                // Overwrites fb with the factor for downward load.
                TEXT += refb(-1, is_simple);

                MAXSI = 0;
                // The stability check uses the design strength without the cold-forming increase.
                f = 205;
                if (mat.Mat_name == "Q345")
                    f = 300;
                // Stability stresses: the Mx term is divided by fb and the axial term by fi_y, and
                // se is not applied. Distances are measured from the shifted centroid, as in the
                // strength check.
                sigma1 = (MMx1 * Math.Abs(h / 2 - yn)) / Ixn / fb - (MMy1 / Iyn) * Math.Abs(b / 2 + xn) + N * 1000 / arean / fi_y;
                if (Math.Abs(sigma1) > Math.Abs(MAXSI))
                    MAXSI = sigma1;
                sigma2 = (MMx1 * Math.Abs(h / 2 - yn)) / Ixn / fb + (MMy1 / Iyn) * Math.Abs(b / 2 - xn) + N * 1000 / arean / fi_y;
                if (Math.Abs(sigma2) > Math.Abs(MAXSI))
                    MAXSI = sigma2;
                sigma3 = (-MMx1 * Math.Abs(h / 2 + yn)) / Ixn / fb - (MMy1 / Iyn) * Math.Abs(b / 2 + xn) + N * 1000 / arean / fi_y;
                if (Math.Abs(sigma3) > Math.Abs(MAXSI))
                    MAXSI = sigma3;
                sigma4 = (-MMx1 * Math.Abs(h / 2 + yn)) / Ixn / fb + (MMy1 / Iyn) * Math.Abs(b / 2 - xn) + N * 1000 / arean / fi_y;
                if (Math.Abs(sigma4) > Math.Abs(MAXSI))
                    MAXSI = sigma4;

                TEXT += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,1)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y) + ")#=#" + ftostr(sigma1) + "#Mpa;";
                }
                TEXT += "\r4腹板上角点应力:" + sigma1.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,2)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y) + ")#=#" + ftostr(sigma2) + "#Mpa;";
                }
                TEXT += "\r4上翼缘外角点应力:" + sigma2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,3)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                TEXT += "\r4腹板下角点应力:" + sigma3.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,4)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y) + ")#=#" + ftostr(sigma4) + "#Mpa;";
                }
                TEXT += "\r4下翼缘外角点应力:" + sigma4.ToString("f3") + "Mpa";
                TEXT += "\r5最大应力:" + MAXSI.ToString("f3") + "Mpa, 应力比=" + Math.Abs(MAXSI / f).ToString("f3");

                if (Math.Abs(MAXSI) > f)
                    TEXT += "\ra按薄壁型钢规范计算稳定计算不满足！！！\r";
                else
                    TEXT += "\r5按薄壁型钢规范计算稳定计算满足！\r";
            }
            TEXT += "\r3按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定";

            // Wind suction case: 1.4 times suction, less the unfactored dead load and self weight
            // normal to the roof. QQQ3_4 holds the unfactored component along the slope.
            double QQQ3_3 = 1.4 * p3 * S - (1 * p0 * S + 1 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(alpha);
            double QQQ3_4 = (1 * p0 * S + 1 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Sin(alpha);

            // Reuses s1 and s2 from the downward case, but ss is not applied, so My keeps the sign
            // of QQQ3_4.
            MMx1 = (1 / s1) * QQQ3_3 * L * L * 1000000;
            MMy1 = (1 / s2) * QQQ3_4 * L * L * 1000000;

            // When factored suction does not exceed the dead load, nothing in this case is
            // computed, so xn, fb and the other fields keep their values from the downward checks.
            if (QQQ3_3 <= 0)
            {
                TEXT += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                // f may already carry the cold-forming increase from the strength check, so it is
                // reset before this case.
                f = 205; lambda = 1.58;
                if (mat.Mat_name == "Q345")
                {
                    f = 300;
                    lambda = 1.48;
                }
                TEXT += "\r4一、计算有效截面特性:";

                // Mx is negated relative to the downward case, so the bottom corners 3 and 4
                // receive the positive bending term.
                sigma1 = (-MMx1 * h / 2) / Ix - (MMy1 / Iy) * (b / 2) + N * 1000 / area;
                sigma2 = (-MMx1 * h / 2) / Ix + (MMy1 / Iy) * (b / 2) + N * 1000 / area;
                sigma3 = (MMx1 * h / 2) / Ix - (MMy1 / Iy) * (b / 2) + N * 1000 / area;
                sigma4 = (MMx1 * h / 2) / Ix + (MMy1 / Iy) * (b / 2) + N * 1000 / area;

                TEXT += "\r41、按毛截面强度计算吸力下四角点应力如下(压应力为正):";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,1)#=#" + ftostr(-1 * MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma1) + "#Mpa;";
                }
                TEXT += "\r4腹板上角点应力:" + sigma1.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,2)#=#" + ftostr(-1 * MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma2) + "#Mpa;";
                }
                TEXT += "\r4上翼缘外角点应力:" + sigma2.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,3)#=#" + ftostr(MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                TEXT += "\r4腹板下角点应力:" + sigma3.ToString("f3") + "Mpa;";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,4)#=#" + ftostr(MMx1) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(MMy1) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(sigma4) + "#Mpa;";
                }
                TEXT += "\r4下翼缘外角点应力:" + sigma4.ToString("f3") + "Mpa";
                // A second seceF call replaces the effective-section fields and allEff with the
                // values for this stress pattern.
                TEXT += seceF(sigma1, sigma2, sigma3, sigma4, f, is_simple);

                TEXT += "\r\r4二、稳定计算:";

                // Heading counter: the axial section takes number 1 only when N > 0, so the
                // headings run 1 to 3 with compression and 1 to 2 otherwise.
                int cs = 1;
                double lt_x, lmd_y_x, fi_y_x;
                lt_x = L;
                lmd_y_x = lt_x * 1000 / Math.Sqrt(Iy / area);

                fi_y_x = refi(lmd_y_x, mat.Mat_fy);

                if (N > 0)
                {
                    TEXT += "\r\r4" + cs.ToString("0") + "、求对y轴的轴心受压稳定系数：";
                    cs++;
                    TEXT += "\r4对y轴的长细比:" + lmd_y_x.ToString("0.0");
                    TEXT += "\r5对y轴轴心受压稳定系数:" + fi_y_x.ToString("f3");
                }

                TEXT += "\r\r4" + cs.ToString("0") + "、求受弯构件整体稳定系数：";
                cs++;

                // Overwrites fb again, this time with eta of positive sign.
                TEXT += refb(1, is_simple);
                TEXT += "\r\r4" + cs.ToString("0") + "、稳定计算:";

                TEXT += "\r4考虑到垂直屋面的荷载为绝对主要荷载，因此结合规范公式5.5.2-2和8.1.1-2";
                TEXT += "\r8N/(SUB(φ,y)#SUB(A,e))+SUB(M,x)/(SUB(φ,bx)#SUB(W,ex))#≤#f;5.5.2-2";
                TEXT += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";

                // Unlike the downward stability check, this one applies the cold-forming increase
                // to f when the section is fully effective.
                if (allEff == true)
                {
                    double beta;
                    beta = 1 + (12 * lambda - 10) * t / area * t;
                    f *= beta;

                    TEXT += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + beta.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
                }

                MAXSI = 0;

                // Same form as the downward stability stresses, with Mx negated and fi_y_x in the
                // axial term.
                sigma1 = (-MMx1 * Math.Abs(h / 2 - yn)) / Ixn / fb - (MMy1 / Iyn) * Math.Abs(b / 2 + xn) + N * 1000 / arean / fi_y_x;
                if (Math.Abs(sigma1) > Math.Abs(MAXSI))
                    MAXSI = sigma1;
                sigma2 = (-MMx1 * Math.Abs(h / 2 - yn)) / Ixn / fb + (MMy1 / Iyn) * Math.Abs(b / 2 - xn) + N * 1000 / arean / fi_y_x;
                if (Math.Abs(sigma2) > Math.Abs(MAXSI))
                    MAXSI = sigma2;
                sigma3 = (MMx1 * Math.Abs(h / 2 + yn)) / Ixn / fb - (MMy1 / Iyn) * Math.Abs(b / 2 + xn) + N * 1000 / arean / fi_y_x;
                if (Math.Abs(sigma3) > Math.Abs(MAXSI))
                    MAXSI = sigma3;
                sigma4 = (MMx1 * Math.Abs(h / 2 + yn)) / Ixn / fb + (MMy1 / Iyn) * Math.Abs(b / 2 - xn) + N * 1000 / arean / fi_y_x;
                if (Math.Abs(sigma4) > Math.Abs(MAXSI))
                    MAXSI = sigma4;

                TEXT += "\r4计算四角点应力得(压应力为正):";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,1)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y_x) + ")#=#" + ftostr(sigma1) + "Mpa;";
                }
                TEXT += "\r4腹板上角点应力:" + sigma1.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,2)#=#" + ftostr(-MMx1) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(+MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y_x) + ")#=#" + ftostr(sigma2) + "#Mpa;";
                }
                TEXT += "\r4上翼缘外角点应力:" + sigma2.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,3)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-MMy1) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y_x) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                TEXT += "\r4腹板下角点应力:" + sigma3.ToString("f3") + "Mpa";

                if (!is_simple)
                {
                    TEXT += "\r8SUB(σ,4)#=#" + ftostr(MMx1) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(+MMy1) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "))" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fi_y_x) + ")#=#" + ftostr(sigma4) + "#Mpa;";
                }
                TEXT += "\r4下翼缘外角点应力:" + sigma4.ToString("f3") + "Mpa";

                TEXT += "\r5最大应力:" + MAXSI.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(MAXSI / f).ToString("f3");

                if (Math.Abs(MAXSI) > f)
                    TEXT += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
                else
                    TEXT += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";
            }

            TEXT += "\r3传给主檩的力";
            // Line loads times L give total loads in kN. Dead load is taken normal to the roof,
            // live and ash use cos twice, wind is taken as is, and p5 is used as given. With p1 =
            // 0.5, S = 1.5, gra = 10 and L = 6, Pm1 = 0.5·1.5·0.990·6 ≈ 4.46, and 2.23 kN is
            // printed.
            Pm0 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(alpha) * L;

            Pm1 = p1 * S * Math.Cos(alpha) * Math.Cos(alpha) * L;
            Pm2 = p2 * S * Math.Cos(alpha) * Math.Cos(alpha) * L;
            Pm3 = p3 * S * L;
            Pm4 = p4 * S * L;
            Pm5 = p5;

            TEXT += "\r5静载: " + (Pm0 / 2).ToString("0.000") + "kN";
            TEXT += "\r5活(雪)载: " + (Pm1 / 2).ToString("0.000") + "kN";
            TEXT += "\r5积灰荷载: " + (Pm2 / 2).ToString("0.000") + "kN";
            TEXT += "\r5风吸力: " + (Pm3 / 2).ToString("0.000") + "kN";
            TEXT += "\r5正风压: " + (Pm4 / 2).ToString("0.000") + "kN";
            TEXT += "\r5施工荷载: " + (Pm5 / 2).ToString("0.000") + "kN";

            TEXT += "\r4计算结束！";
            return TEXT;
        }
    }
}
