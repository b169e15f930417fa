/*
 * Builds a text design report for a cold-formed C-section wall girt. The constructor fills the
 * input fields from an XML string, and OutText then runs the whole check by calling seccale, seceF
 * and refb. seccale must run first, because it writes the gross section fields that every later
 * step reads. seceF overwrites the effective-section fields for whichever load case called it, and
 * refb overwrites fb. Each method returns report text in which every line starts with \r plus a
 * style character, and formulas use SUB, SUP, ROOT and # tokens.
 */
using System;
using System.Linq;
using System.Xml;


using Commond.MajorClass;

namespace Commond.MajorClass
{
    /// <summary>
    /// 用于C墙梁数据管理的类
    /// </summary>
    public class wbeamData
    {

        //输入变量
        public double L;				        //跨度
        /// <summary>
        /// Read in metres. OutText multiplies it by the area loads p0, p3 and p4 (kN/m²) to get
        /// line loads in kN/m.
        /// </summary>
        public double S;				        //间距
        /// <summary>
        /// Used unfactored for the deflection load qv, and multiplied by 1.2 for the design
        /// vertical load qy in both load cases.
        /// </summary>
        public double p0;				        //墙板重
        /// <summary>
        /// Used as the horizontal load only in the suction case. Deflection takes the larger of p3
        /// and p4.
        /// </summary>
        public double p3;				        //风吸力
        /// <summary>
        /// Used as the horizontal load only in the wind-pressure case, factored by 1.4.
        /// </summary>
        public double p4;				        //正风压

        /// <summary>
        /// Section dimensions are in millimetres, while L is in metres, so OutText and refb
        /// multiply L by 1000 wherever it meets these values.
        /// </summary>
        public double h;					    //截面高度
        public double b;					    //截面翼缘宽度
        /// <summary>
        /// t is a divisor in the shear stress, the cold-forming factor and the spring stiffness K,
        /// so a zero wall thickness makes those results infinite or NaN.
        /// </summary>
        public double t;					    //壁厚
        public double a;					    //翼缘卷边宽度

        /// <summary>
        /// Divides Ixn and Iyn only in the two strength checks. The stability checks use the
        /// effective inertias without it.
        /// </summary>
        public double se;				        //净截面面积系数
        /// <summary>
        /// Read by OutText only when code is 1, to form the spring stiffness Ct2.
        /// </summary>
        public double I1;				        //墙面板每米宽的有效截面惯性矩

        /// <summary>
        /// Stored zero-based because the constructor subtracts 1 from mat_No. Every matF is
        /// therefore built with sMat + 1.
        /// </summary>
        public int sMat;		                //材料号
        /// <summary>
        /// When 1, OutText computes a nonzero mmx term for each load case. Any other value leaves
        /// mmx at 0.
        /// </summary>
        public int BB;							//考虑双力矩标志
        /// <summary>
        /// 0 only when the Code attribute equals the exact string tested in the constructor. Any
        /// other value, or a missing attribute, gives 1, which prints I1 and adds the final
        /// stability check.
        /// </summary>
        public int code;

        //截面特性变量
        public double area;		    //毛截面面积
        /// <summary>
        /// seccale first computes this from the centreline formula and then adds t/2. All code that
        /// runs after seccale sees the shifted value.
        /// </summary>
        public double z0;		    //原点（腹板中线）到截面形心的距离
        public double Ix;		    //截面对强轴的毛截面惯性矩
        public double Iy;		    //截面对弱轴的毛截面惯性矩
        public double It;		    //毛截面自由扭转常数
        public double Iw;		    //扇性惯性矩
        /// <summary>
        /// Set as d + z0 while z0 is still unshifted, so it keeps its value when seccale later
        /// shifts z0.
        /// </summary>
        public double e0;		    //弯心到截面形心的距离
        /// <summary>
        /// After seccale it holds e0 minus the shifted z0, which is t/2 less than the value used to
        /// build Ix-based Iw. OutText uses it for be_d.
        /// </summary>
        public double d;       	    //主极点到弯心的距离
        public double Uy;       	//计算系数
        /// <summary>
        /// Written only by refb. Values above 0.7 are replaced there by the reduced factor before
        /// OutText divides by it.
        /// </summary>
        public double fb;		    //受弯构件整体稳定系数
        /// <summary>
        /// Offsets of the effective centroid from the gross centroid, written by seceF. Both are 0
        /// when the whole section is effective.
        /// </summary>
        public double xn;               //有效截面形心偏移量
        public double yn;
        /// <summary>
        /// Effective inertias written by seceF. When the section is fully effective they are copies
        /// of Ix and Iy.
        /// </summary>
        public double Ixn;              //有效截面惯性矩
        public double Iyn;
        public double arean;
        /// <summary>
        /// Set by seceF and read immediately after each call. It decides whether OutText raises f_d
        /// by the cold-forming factor, so it is meaningful only after seceF has run.
        /// </summary>
        private bool allEff;

        /// <summary>
        /// Formats with the "d" specifier, which gives plain decimal digits and a leading minus
        /// sign for negatives.
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }

        /// <summary>
        /// Formats a number for substitution into report formulas. Magnitudes strictly between
        /// 0.0001 and 10000 get three decimals, and magnitudes below 1e-20 become "0". Everything
        /// else, including exactly 10000 and values between 1e-20 and 0.0001, uses exponent form
        /// rewritten as SUP markup.
        /// </summary>
        public static string ftostr(double a)
        {
            string s;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                s = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                s = "0";
            }
            else
            {
                // "e4" gives text such as 12345.678 -> "1.2346e+004". Splitting at the lowercase e
                // gives "1.2346" and "+004", and Convert.ToInt32 turns the second part into 4, so
                // the result is "1.2346*SUP(10,4)".
                s = a.ToString("e4");
                var ss = s.Split('e');
                var e = Convert.ToInt32(ss[1]);
                s = ss[0] + "*SUP(10," + e.ToString() + ")";
            }
            // Negative results are wrapped after formatting, for example -2.5 -> "(-2.500)", so
            // they can be placed after a * or + in a formula string without a double sign.
            if (a < 0)
            {
                s = "(" + s + ")";
            }
            return s;
        }

        /// <summary>
        /// Same three-way split as ftostr but with a wider fixed-point band (1e-8 to 1e8). It
        /// returns plain "e4" text with no SUP markup and no parentheses.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string s;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 1e-8)
            {
                s = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                s = "0";
            }
            else
            {
                s = a.ToString("e4");
            }
            return s;
        }

        /// <summary>
        /// Computes the gross section properties from h, b, t and a, using centreline lengths. It
        /// writes area, z0, Ix, Iy, It, d, Iw, e0 and Uy to the fields and returns their report
        /// lines. For h=160, b=60, t=2.5, a=20, area = (157.5 + 2*57.5 + 2*19.25)*2.5 = 777.5 mm².
        /// </summary>
        public string seccale()
        {
            string s = "";
            double hH, bb, aa;
            // Centreline lengths: the web loses one full thickness, the flange one full thickness,
            // and the lip half a thickness.
            hH = h - t;
            bb = b - t;
            aa = a - t / 2;
            //计算截面特性
            area = (hH + 2.0 * bb + 2.0 * aa) * t;	//原公式没有减去t
            // Centreline distance from the web to the centroid. With the example above, z0 =
            // 57.5*(57.5 + 38.5)/311 = 17.749 mm.
            z0 = bb * (bb + 2.0 * aa) / (hH + 2.0 * bb + 2.0 * aa);
            Ix = hH * hH * hH * t / 12.0 + hH * hH *
                bb * t / 2.0 + aa * aa * aa * t / 6.0 + aa *
                (hH - aa) * (hH - aa) * t / 2.0;
            Iy = hH * z0 * z0 * t + bb * bb * bb * t / 6.0 + 2.0 * bb * t *
                (bb / 2.0 - z0) * (bb / 2.0 - z0) + 2.0 * aa * t *
                (bb - z0) * (bb - z0);
            // St Venant constant, equal to the total centreline length times t³/3. With the
            // example, 311*15.625/3 = 1619.8 mm⁴.
            It = (hH + 2.0 * bb + 2.0 * aa) * t * t * t / 3.0;
            // Reads Ix, so it must follow the Ix line.
            d = bb / Ix * t * (bb * hH * hH / 4.0 + aa * hH * hH / 2.0 - 2.0 *
                aa * aa * aa / 3.0);
            // Iw is built from d, so d has to be computed first.
            Iw = d * d * hH * hH * hH * t / 12.0 + hH * hH * t / 6.0 *
                (d * d * d + (bb - d) * (bb - d) * (bb - d)) + aa / 6.0 *
                t * (3.0 * hH * hH * (d - bb) * (d - bb) - 6.0 * hH * aa *
                (d * d - bb * bb) + 4.0 * aa * aa * (d + bb) * (d + bb));
            // Must use z0 before the shift at the t/2 line, as must Uy below. Moving the shift
            // earlier would change both values.
            e0 = d + z0;
            Uy = t * (0.5 * (bb - z0) * (bb - z0) * (bb - z0) *
                     (bb - z0) - z0 * z0 * z0 * z0 / 2.0 - z0 * z0 * z0 * hH +
                     (bb - z0) * (bb - z0) * hH * hH / 4.0 - z0 * z0 * hH * hH / 4.0 -
                     z0 * hH * hH * hH / 12.0 + 2.0 * aa * (bb - z0) * (bb - z0) * (bb - z0) +
                     2.0 * aa * (bb - z0) * (aa * aa / 3.0 - hH * aa / 2.0 + hH * hH / 4.0));
            // Shifts z0 by half a thickness, for example 17.749 -> 18.999 mm. refb does not read
            // z0, but seceF and OutText use this shifted value.
            z0 = z0 + t / 2; //原公式没有
            // Re-derives d from the unchanged e0 and the shifted z0, so the reported d is t/2
            // smaller than the one used in Iw.
            d = e0 - z0;			//原离心距d=e0-z0计算
            // Values are printed with three decimals rather than through ftostr, since these lines
            // are plain text rather than formula markup.
            s += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.6截面特性近似计算公式，得C型截面特性如下：";
            s = s + "\r4 A=" + area.ToString("f3") + "mm²";
            s = s + "\r4 z<sub>0</sub>=" + z0.ToString("f3") + "mm";
            s = s + "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            s = s + "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            s = s + "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            s = s + "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            s = s + "\r4 d=" + d.ToString("f3") + "mm";
            s = s + "\r4 e<sub>0</sub>=" + e0.ToString("f3") + "mm";
            s = s + "\r4 U<sub>y</sub>=" + Uy.ToString("f3") + "mm^5";
            return s;
        }

        /// <summary>
        /// Computes the overall stability factor fb from L and the gross section fields, so seccale
        /// must have run. L picks one of three bands, and nn scales the effective length. For L=6,
        /// nn=0.5 and lwx=3000 mm; for L=7.5, nn=0.33 and lwx=2475 mm. When is_simple is false, the
        /// substituted formulas are added to the report.
        /// </summary>
        public string refb(bool is_simple)
        {
            var s = "";
            double csai, lygg, ll0, xxx, hh0;
            double nn, xi1, xi2;
            if (L <= 4)
            {
                nn = 1.0;
                xi1 = 1.13;
                xi2 = 0.46;
            }
            else if (L <= 6)
            {
                nn = 0.5;
                xi1 = 1.35;
                xi2 = 0.14;
            }
            else
            {
                nn = 0.33;
                xi1 = 1.37;
                xi2 = 0.06;
            }
            double lwx = nn * L * 1000.0;	//计算长度 (mm)
            // Because hh0 is h/2, ll0 = 2*xi2*(h/2)/h reduces to xi2 itself, so for L ≤ 4 it is
            // 0.46.
            hh0 = h / 2.0;
            csai = 4.0 * Iw / h / h / Iy + 0.156 * It / Iy * (lwx / h) * (lwx / h);
            ll0 = 2.0 * xi2 * hh0 / h;
            // Radius of gyration about the weak axis. Iy or area of zero gives an infinite or NaN
            // slenderness, and fb follows.
            lygg = Math.Sqrt(Iy / area);	//回转半径
            xxx = lwx / lygg;			//计算长细比
            // Only Mat_fy is used here, for the 235/fy scaling.
            steelStruc.matF fyy = new steelStruc.matF(sMat + 1);
            // The division /Ix*h/2 equals dividing by 2*Ix/h, which is why the detailed report
            // line prints Ix*2.0/h as the modulus.
            fb = 4320 * area * h * xi1 / xxx / xxx / Ix * h / 2.0 * 
                        (Math.Sqrt(ll0 * ll0 + csai) + ll0) * (235 / fyy.Mat_fy);
            s += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            s += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            s += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            s += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            if (!is_simple)
            {
                s = s + "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) +
                    ")*SUP((" + ftostr(lwx) + "/"+ ftostr(h) + "),2)#=#" + ftostr(csai) + ";";
                s = s + "\r8η#=#2*" + ftostr(xi2) + "*" + ftostr(hh0) + "/(" + ftostr(h) + ")#=#" + ftostr(ll0) + ";";
                s = s + "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(xi1) + "/(SUP(" + ftostr(xxx) +
                    ",2)*" + ftostr(Ix * 2.0 / h) + ")*ROOT(SUP(" + ftostr(ll0) + ",2)+" + ftostr(ll0) + ")*(235.0/" + ftostr(fyy.Mat_fy) + 
                    ")#=#" + ftostr(fb) + ";";
            }
            s += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are reduced. For example, fb=1.0 becomes 1.091 - 0.274 = 0.817, and
            // fb=0.8 becomes 0.749. The reported unadjusted value stays in the text above.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                s += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                s += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                s += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return s;
        }

        /// <summary>
        /// Works out the effective section for one load case from the four gross corner stresses,
        /// where compression is positive. It builds one pre_plate for each of the outer flange
        /// (sig1, sig2, width b), the web (sig1, sig3, depth h) and the inner flange (sig3, sig4,
        /// width b), with the larger edge stress first. From the resulting widths it derives a
        /// removed strip per plate, then writes xn, yn, Ixn, Iyn, arean and allEff.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double f, bool is_simple)
        {
            var s = "";

            s += "\r\r42、计算各板件有效宽度:";
            //外翼缘
            steelStruc.pre_plate ff1;
            double bb1, bb2;
            // The integer argument switches between 3 and 2 depending on which flange edge carries
            // the larger stress. The web always uses 1 and only swaps the stress order.
            if (sig2 > sig1)
            {
                ff1 = new steelStruc.pre_plate(sig2, sig1, 3, b, t);
            }
            else
            {
                ff1 = new steelStruc.pre_plate(sig1, sig2, 2, b, t);
            }

            steelStruc.pre_plate ff2;
            double hh1, hh2;
            if (sig1 > sig3)
            {
                ff2 = new steelStruc.pre_plate(sig1, sig3, 1, h, t);
            }
            else
            {
                ff2 = new steelStruc.pre_plate(sig3, sig1, 1, h, t);
            }

            steelStruc.pre_plate ff3;
            double cc1, cc2;
            if (sig4 > sig3)
            {
                ff3 = new steelStruc.pre_plate(sig4, sig3, 3, b, t);
            }
            else
            {
                ff3 = new steelStruc.pre_plate(sig3, sig4, 2, b, t);
            }

            // A plate is analysed only when at least one of its edges is in compression. calc_k
            // runs for every such plate before any calc_k1, because each calc_k1 call reads a
            // neighbour's k.
            if (sig2 > 0 || sig1 > 0)
            {
                s += "\r4◇外翼缘板件稳定系数:";
                s += ff1.calc_k(is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                s += "\r4◇腹板板件稳定系数:";
                s += ff2.calc_k(is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                s += "\r4◇内翼缘板件稳定系数:";
                s += ff3.calc_k(is_simple);
            }
            //板组约束系数
            if (sig2 > 0 || sig1 > 0)
            {
                s += "\r4◇外翼缘板组约束系数:";
                // A flange is paired with the web (depth h, web k), while the web is paired with
                // whichever flange meets its more compressed edge (width b).
                s += ff1.calc_k1(h, ff2.k, is_simple);
                s += "\r4◇外翼缘有效宽度:";
                // Each plate's effective width is computed from its larger edge stress.
                s += ff1.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                s += "\r4◇腹板板组约束系数:";
                if (sig1 > sig3)
                {
                    s += ff2.calc_k1(b, ff1.k, is_simple);
                }
                else
                {
                    s += ff2.calc_k1(b, ff3.k, is_simple);
                }
                s += "\r4◇腹板有效宽度:";
                s += ff2.calc_be(Math.Max(sig3, sig1), is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                s += "\r4◇内翼缘板组约束系数:";
                s += ff3.calc_k1(h, ff2.k, is_simple);
                s += "\r4◇内翼缘有效宽度:";
                s += ff3.calc_be(Math.Max(sig4, sig3), is_simple);
            }

            //失效部分的位置与宽度
            if (sig2 > sig1)
            {
                bb1 = b - ff1.Bc + ff1.Be2;
            }
            else
            {
                bb1 = ff1.Be1;
            }
            bb2 = ff1.Bc - ff1.Be;
            if (sig1 > sig3)
            {
                hh1 = ff2.Be1;
            }
            else
            {
                hh1 = h - ff2.Bc + ff2.Be2;
            }
            hh2 = ff2.Bc - ff2.Be;
            if (sig4 > sig3)
            {
                cc1 = b - ff3.Bc + ff3.Be2;
            }
            else
            {
                cc1 = ff3.Be1;
            }
            cc2 = ff3.Bc - ff3.Be;
            // A plate with both edges in tension has its removed strip zeroed here, whatever its
            // width values, so it keeps its full area in the sums below.
            if (sig2 < 0 && sig1 < 0)
            {
                bb1 = 0;
                bb2 = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                hh1 = 0;
                hh2 = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                cc1 = 0;
                cc2 = 0;
            }

            //截面特性
            s += "\r\r43、有效截面特性计算:";
            // When no plate lost width, the gross properties are copied and the centroid offsets
            // are zero. The cold-forming increase in OutText depends on this branch setting
            // allEff.
            if (ff1.Be == ff1.Bc && ff3.Be == ff3.Bc && ff2.Be == ff2.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                s += "\r4全截面有效";
                allEff = true;
            }
            else
            {
                // First moment of the removed strips about the gross centroid, divided by the
                // remaining area, gives the centroid shift. For example, removing only a 20 mm web
                // strip at t=2.5 from 777.5 mm² leaves 727.5 mm² as the divisor.
                xn = (-bb2 * t * (bb1 + bb2 / 2 - z0) - cc2 * t * (cc1 + cc2 / 2 - z0) + 
                    hh2 * t * (z0 - t / 2)) / (area - bb2 * t - cc2 * t - hh2 * t);
                yn = (-bb2 * t * (h / 2 - t / 2) + cc2 * t * (h / 2 - t / 2) - 
                    hh2 * t * (h / 2 - hh1 - hh2 / 2)) / (area - bb2 * t - cc2 * t - hh2 * t);
                s += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                s = s + "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                s = s + "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                s += "\r4对新轴的截面有效惯性矩:";
                // Parallel-axis transfer of Ix to the shifted axis, minus each removed strip's own
                // inertia and its transfer term. The flanges sit at ±(h/2 - t/2) and the web strip
                // at its own height.
                Ixn = Ix + area * yn * yn - bb2 * t * t * t / 12 - bb2 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - cc2 * t * t * t / 12 - cc2 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) -
                    t * hh2 * hh2 * hh2 / 12 - hh2 * t * (h / 2 - t / 2 - yn - hh1 - hh2 / 2) * (h / 2 - t / 2 - yn - hh1 - hh2 / 2);
                // Same transfer for the weak axis. Flange strips are positioned along the flange,
                // and the web strip is at z0 - t/2 from the gross centroid.
                Iyn = Iy + area * xn * xn - t * bb2 * bb2 * bb2 / 12 - bb2 * t * (bb1 + bb2 / 2 - z0 - xn) * (bb1 + bb2 / 2 - z0 - xn) -
                    t * cc2 * cc2 * cc2 / 12 - cc2 * t * (cc1 + cc2 / 2 - z0 - xn) * (cc1 + cc2 / 2 - z0 - xn) -
                    hh2 * t * t * t / 12 - hh2 * t * (z0 - t / 2 + xn) * (z0 - t / 2 + xn);
                arean = area - bb2 * t - cc2 * t - hh2 * t;
                s = s + "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                s = s + "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                s = s + "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
                allEff = false;
            }
            return s;
        }

        public wbeamData(string xmlData)
        {
            XmlReader xmlDoc = XmlReader.Create(new System.IO.StringReader(xmlData));
            while (xmlDoc.Read())
            {
                if (xmlDoc.NodeType == XmlNodeType.Element)
                {
                    switch (xmlDoc.Name)
                    {
                        case "C型墙梁":
                            // The indexer returns the attribute value, or null when the attribute
                            // is absent; null falls into the else branch and sets code to 1.
                            if(xmlDoc["Code"]== "冷弯薄壁型钢结构技术规范")
                            {
                                code = 0;
                            }
                            else
                            {
                                code = 1;
                            }
                            if (xmlDoc["Double"] == "是")
                            {
                                BB = 1;
                            }
                            else
                            {
                                BB = 0;
                            }
                            break;
                        case "材料信息":
                            // A missing mat_No attribute gives Convert.ToInt32(null) = 0, so sMat
                            // becomes -1 and matF is built with 0.
                            sMat = Convert.ToInt32(xmlDoc["mat_No"]) - 1;
                            break;
                        case "Span":					//跨度
                            // ReadString returns the element's text content, which is parsed as a
                            // number.
                            L = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "W_Dis":						//间距
                            S = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "Dead_L":				//墙板重
                            p0 = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "Wind_F":					//风吸力
                            p3 = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "Wind_Z":					//正风压
                            p4 = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "h":						//截面高度
                            h = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "b":						//截面翼缘宽度
                            b = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "t":						//壁厚
                            t = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "a":						//翼缘卷边宽度
                            a = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "se":						//净截面面积系数
                            se = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                        case "I1":						//墙面板每米宽的有效截面惯性矩
                            I1 = Convert.ToDouble(xmlDoc.ReadString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Drives the whole report. It prints the inputs, runs seccale, and checks deflection. It
        /// then repeats shear, gross-corner-stress, seceF and strength steps for wind pressure and
        /// then suction. Suction stability follows with refb, and when code is 1 a second stability
        /// check uses a spring-stiffness chain. Moments are in N·mm: qx in kN/m equals N/mm, and L
        /// in metres times 1000 gives mm. For example, qx = 1.05 kN/m and L = 6 give Mx =
        /// 1.05*36e6/8 = 4.725e6 N·mm.
        /// </summary>
        public string OutText(bool is_simple)
        {
            double mxCoef, myCoef, defCoef, shearCoef, mySign;	//弯矩、挠度、剪力计算系数
            double qv, qh;						//垂直、水平线荷载
            double defV, defH;					//垂直挠度、水平位移
            double f_d, f_v, k_c;				//强度设计值、抗剪强度设计值、冷弯效应系数
            double qx, qy;						//水平、垂直设计线荷载
            double Mx, My, mmx;
            double V1, V2;
            double txy, tyx, ple;
            double sig1, sig2, sig3, sig4;
            double mu;
            double Max_sigfm;
            double be_d, be_b_d;
            double I00y;						//求扭转弹簧刚度时I3-I3轴对主轴Y-Y轴的惯性矩I0y
            double Ct1, Ct2, Ct;				//求扭转弹簧刚度时中间变量
            double K;							//内翼缘受压时的弯曲弹簧刚度
            double R;
            double Myy;
            double Lf;
            double Wfwx1, Wfwx2, Wfwx3, Wfwx4;
            double R0, rr, lamda1, lamda, lamda0, lamdap;
            double fai, xxx0;
            double teta;
            double tq;
            // Provides Mat_name, which selects the design strengths, and Mat_fy, which is used in
            // the slenderness of the code 1 check.
            steelStruc.matF fyy = new steelStruc.matF(sMat + 1);
            string s = "";
            if(code == 1)
            {
                s += "\r4计算依据是《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            }
            else
            {
                s += "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》";
            }
            s += "\r2已知参数";
            s = s + "\r4材料: " + fyy.Mat_name;
            s = s + "\r4墙梁跨度: " + System.Convert.ToString(L) + "m";
            s = s + "\r4墙梁间距: " + System.Convert.ToString(S) + "m";
            s = s + "\r4墙面板重: " + System.Convert.ToString(p0) + "kN/m²";
            s = s + "\r4风吸力: " + System.Convert.ToString(p3) + "kN/m²";
            s = s + "\r4正风压: " + System.Convert.ToString(p4) + "kN/m²";
            s += "\r4C型墙梁截面:(外翼缘指向下) ";
            s = s + "\r4h: " + System.Convert.ToString(h) + "mm";
            s = s + "\r4b: " + System.Convert.ToString(b) + "mm";
            s = s + "\r4t: " + System.Convert.ToString(t) + "mm";
            s = s + "\r4a: " + System.Convert.ToString(a) + "mm";
            s = s + "\r4净截面系数: " + System.Convert.ToString(se);
            if(code==1)
            {
                s = s + "\r4墙面板每米宽的有效截面惯性矩: " + System.Convert.ToString(I1) + "mm⁴";
            }

            // The same L thresholds (4 and 6 m) also select the deflection divisor, the moment
            // coefficients, Lf and the refb band.
            if (L > 4.0 && L <= 6.0)
                s += "\r4考虑一根拉条";
            if (L > 6.0)
                s += "\r4考虑两根拉条";
            if (L <= 4.0)
                s += "\r4不考虑拉条";
            if (BB == 0) //不考虑双力矩
                s += "\r4计算不考虑双向力矩: ";
            else //考虑双力矩
                s += "\r4计算考虑双向力矩: ";

            s += "\r2墙梁计算";
            s += "\r4截面特性计算:";
            // Must come before everything below, since the deflection, stress and stability steps
            // all read the fields seccale writes.
            s += seccale();
            // Area in mm² divided by 1000 and multiplied by 7.85 is printed as kg/m. For example,
            // 777.5 mm² gives 6.103 kg/m.
            s = s + "\r4该截面重量: " + (area / 1000.0 * 7.85).ToString("f3") + "kg/m";

            //挠度计算
            s += "\r3挠度计算";
            // Defaults for L ≤ 4. The bands below change them, and the variables are shared by
            // both load cases.
            mxCoef = 8.0;
            myCoef = 8.0;
            defCoef = 76.8;
            shearCoef = 0.5;
            mySign = 1.0;
            if (L > 4.0 && L <= 6.0)
                defCoef = 3071.0;
            if (L > 6.0)
                defCoef = 11965.0;
            // Unfactored vertical line load. The self-weight term turns the kg/m figure into kN/m
            // with 9.8/1000; for example, 6.103 kg/m adds 0.0598 kN/m.
            qv = p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0;
            qh = Math.Max(p3, p4) * S;
            s = s + "\r4垂直线荷载: " + qv.ToString("f3") + "kN/m";
            s = s + "\r4水平线荷载: " + qh.ToString("f3") + "kN/m";
            // For L = 6 the limit is 40 mm.
            s = s + "\r4挠度容许值L/150为: " + (L * 1000.0 / 150.0).ToString("f3") + "mm";
            // Vertical load bends about the weak axis, so Iy is used. With defCoef 76.8 this is
            // qL⁴/76.8EI, which equals 5qL⁴/384EI. The larger divisors for the braced bands reduce
            // the result.
            defV = qv * L * 1000.0 * L * 1000.0 * L * 1000.0 * L * 1000.0 / defCoef / 206000.0 / Iy;
            s = s + "\r4垂直挠度为: " + defV.ToString("f3") + "mm";
            if (defV > L * 1000.0 / 150.0)
            {
                s += "\ra垂直挠度超限，不满足！！！\r";
            }
            else
            {
                s += "\r5垂直挠度满足！\r";
            }
            // Horizontal deflection uses the strong axis Ix and the 5/384 form for every span,
            // with no brace divisor.
            defH = 5.0 * qh * L * 1000.0 * L * 1000.0 * L * 1000.0 * L * 1000.0 / 384.0 / 206000.0 / Ix;
            s = s + "\r4水平位移为: " + defH.ToString("f3") + "mm";
            if (defH > L * 1000.0 / 150.0)
            {
                s += "\ra水平位移太大，不满足！！！\r";
            }
            else
            {
                s += "\r5水平位移满足！\r";
            }

            //迎风下计算
            s += "\r3迎风下计算";
            // Defaults apply to any material whose name is not exactly "Q345".
            f_d = 205.0;
            f_v = 120.0;
            k_c = 1.58;
            if (fyy.Mat_name == "Q345")
            {
                f_d = 300.0;
                f_v = 175.0;
                k_c = 1.48;
            }
            // Factored loads: 1.4 on the wind term, and 1.2 on both the wall weight and the
            // self-weight.
            qx = 1.4 * p4 * S;
            qy = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0;
            // For 4 < L ≤ 6, My becomes -qy·L²/32 and the vertical shear coefficient becomes
            // 0.625. For L > 6, the choice depends on whether qx is at least 2.5 times qy.
            if (L > 4.0 && L <= 6.0)
            {
                mxCoef = 8.0;
                myCoef = 32.0;
                mySign = -1.0;
                shearCoef = 0.625;
            }
            if (L > 6.0)
            {
                shearCoef = 0.367;
                if (Math.Abs(qx) >= 2.5 * Math.Abs(qy))
                {
                    mxCoef = 8.0;
                    myCoef = 360.0;
                    mySign = 1.0;
                }
                else
                {
                    mxCoef = 9.0;
                    myCoef = 90.0;
                    mySign = -1.0;
                }
            }
            // Both moments are in N·mm, since kN/m times m² times 1e6 gives N·mm.
            Mx = 1.0 / mxCoef * qx * L * L * 1e6;
            My = mySign / myCoef * qy * L * L * 1e6;
            // V1 is the horizontal-load shear and V2 the vertical-load shear, both in N.
            V1 = 0.5 * qx * L * 1000.0;
            V2 = shearCoef * qy * L * 1000.0;
            mmx = 0.0;
            // With BB = 1, mmx = bbb/k1²·(1 - 1/cosh(k1·L·1000/2)), because cosh(0) is 1. It is
            // printed divided by 1e9 as kN·m². The qx term is negative in this case and positive
            // in the suction case.
            if (BB == 1)
            {
                double k1, bbb;
                k1 = Math.Sqrt(79000.0 * It / 206000.0 / Iw);
                bbb = -qx * e0 - qy * (h / 2.0 + 15.0);
                mmx = bbb / k1 / k1 * (1.0 - Math.Cosh(0.0) / Math.Cosh(k1 * L * 1000.0 / 2.0));
            }

            s += "\r\r4一、剪应力计算:";
            s = s + "\r4两向剪力分别垂直向V<sub>x</sub>:" + (V2 / 1000.0).ToString("f3") + "kN,水平向Vy:" + (V1 / 1000.0).ToString("f3") + "kN";
            // txy = 1.5·V1/(t·(h-2t)). For example, V1 = 3150 N, h = 160 and t = 2.5 give
            // 4725/387.5 = 12.19 MPa. tyx uses 0.75·V2 over the same area, and ple takes the
            // larger of the two.
            txy = 3.0 * V1 / 2.0 / t / (h - 2.0 * t);
            tyx = 3.0 * V2 / 4.0 / t / (h - 2.0 * t);
            ple = Math.Max(txy, tyx);
            s += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            s += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            s += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                s = s + "\r8SUB(τ,x)#=#3*" + ftostr(V2) + "/(4*" + ftostr(h - 2.0 * t) + "*" + ftostr(t) + ")#=#" + ftostr(tyx) + "#Mpa;";
                s = s + "\r8SUB(τ,y)#=#3*" + ftostr(V1) + "/(2*" + ftostr(h - 2.0 * t) + "*" + ftostr(t) + ")#=#" + ftostr(txy) + "#Mpa;";
            }
            s = s + "\r4垂直向:" + tyx.ToString("f3") + "Mpa,水平向:" + txy.ToString("f3") + "Mpa";
            s += "\r4最大剪应力:" + ple.ToString("f3") + "Mpa,应力比为" + (ple / f_v).ToString("f3");
            if (ple > f_v)
            {
                s += "\ra剪应力不满足！！！\r";
            }
            else
            {
                s += "\r5剪应力满足！\r";
            }

            s += "\r\r4二、计算受弯有效截面特性:";
            //计算四角点应力
            sig1 = Mx * h / 2.0 / Ix + My / Iy * z0;
            sig2 = Mx * h / 2.0 / Ix - My / Iy * (b - z0);
            sig3 = -Mx * h / 2.0 / Ix + My / Iy * z0;
            sig4 = -Mx * h / 2.0 / Ix - My / Iy * (b - z0);
            s += "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,1)#=#" + ftostr(Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My) + "*" + ftostr(z0) +
                    "/(" + ftostr(Iy) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            s = s + "\r4腹板外角点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,2)#=#" + ftostr(Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My) + "*" + ftostr(b - z0) +
                    "/(" + ftostr(Iy) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,3)#=#" + ftostr(-1.0 * Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My) + "*" + ftostr(z0) +
                    "/(" + ftostr(Iy) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,4)#=#" + ftostr(-1.0 * Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My) + "*" + ftostr(b - z0) +
                    "/(" + ftostr(Iy) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // Overwrites the effective-section fields and allEff for this load case, and must run
            // before the allEff test and the effective stresses below.
            s += seceF(sig1, sig2, sig3, sig4, f_d, is_simple);
            s += "\r\r4三、强度计算:";
            if (allEff)
            {
                // mu = 1 + (12·k_c - 10)·t²/area. For k_c = 1.58, t = 2.5 and area = 777.5, mu = 1
                // + 8.96·6.25/777.5 = 1.072, raising 205 to 219.8 MPa.
                mu = 1.0 + (12.0 * k_c - 10.0) * t / area * t;
                f_d = f_d * mu;
                s = s + "\r4全截面有效，考虑冷弯效应，强度设计值提高" + mu.ToString("f3") +
                    "倍，设计值为:" + f_d.ToString("f3") + "Mpa";
            }
            // Keeps the signed corner stress with the largest magnitude, so the reported maximum
            // can be negative.
            Max_sigfm = 0;
            // Both are multiplied by mmx/Iw in the corner stresses. They are computed only here
            // and reused in the suction and stability sections, since d, b and h do not change.
            be_d = d * h / 2.0 / 1.07;
            be_b_d = Math.Abs(d - b) * h / 2.0 / 1.1;
            s = s + "\r4对垂直轴弯矩Mx:" + (Mx / 1.0e6).ToString("f3") + "kN.m,对水平轴弯矩My:" + (My / 1.0e6).ToString("f3") + "kN.m";
            s = s + "\r4双力矩B:" + (mmx / 1.0e9).ToString("f3") + "kN.m²";
            // Effective-section stresses use distances from the shifted centroid (yn, xn), and
            // both moduli are reduced by se. The bimoment term is added or subtracted per corner.
            sig1 = Mx * Math.Abs(h / 2 - yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(z0 + xn) - mmx / Iw * be_d;
            if (Math.Abs(sig1) > Math.Abs(Max_sigfm))
                Max_sigfm = sig1;
            sig2 = Mx * Math.Abs(h / 2 - yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b - z0 - xn) + mmx / Iw * be_b_d;
            if (Math.Abs(sig2) > Math.Abs(Max_sigfm))
                Max_sigfm = sig2;
            sig3 = -Mx * Math.Abs(h / 2 + yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(z0 + xn) + mmx / Iw * be_d;
            if (Math.Abs(sig3) > Math.Abs(Max_sigfm))
                Max_sigfm = sig3;
            sig4 = -Mx * Math.Abs(h / 2 + yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b - z0 - xn) - mmx / Iw * be_b_d;
            if (Math.Abs(sig4) > Math.Abs(Max_sigfm))
                Max_sigfm = sig4;

            s += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            s += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)+B/SUB(W,ω);5.3.3-1";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,1)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            s = s + "\r4腹板外角点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,2)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,3)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,4)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // The ratio compares against f_d, which includes mu when the section was fully
            // effective.
            s += "\r5最大应力:" + Max_sigfm.ToString("f3") + "Mpa,应力比:" + Math.Abs(Max_sigfm / f_d).ToString("f3");
            if (Math.Abs(Max_sigfm) > f_d)
            {
                s += "\ra迎风下强度不满足！！！\r";
            }
            else
            {
                s += "\r5迎风下强度满足！\r";
            }

            //风吸力下计算
            s += "\r3风吸力下计算";
            // Reset because the wind-pressure strength check may have multiplied f_d by mu.
            f_d = 205.0;
            f_v = 120.0;
            k_c = 1.58;
            if (fyy.Mat_name == "Q345")
            {
                f_d = 300.0;
                f_v = 175.0;
                k_c = 1.48;
            }
            // Same coefficient selection as the wind-pressure case, but qx now comes from the
            // suction p3.
            qx = 1.4 * p3 * S;
            qy = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0;
            if (L > 4.0 && L <= 6.0)
            {
                mxCoef = 8.0;
                myCoef = 32.0;
                mySign = -1.0;
                shearCoef = 0.625;
            }
            if (L > 6.0)
            {
                shearCoef = 0.367;
                if (Math.Abs(qx) >= 2.5 * Math.Abs(qy))
                {
                    mxCoef = 8.0;
                    myCoef = 360.0;
                    mySign = 1.0;
                }
                else
                {
                    mxCoef = 9.0;
                    myCoef = 90.0;
                    mySign = -1.0;
                }
            }
            // These values of Mx, My and mmx are also the ones used by the stability checks
            // further down.
            Mx = 1.0 / mxCoef * qx * L * L * 1e6;
            My = mySign / myCoef * qy * L * L * 1e6;
            V1 = 0.5 * qx * L * 1000.0;
            V2 = shearCoef * qy * L * 1000.0;
            mmx = 0.0;
            if (BB == 1)
            {
                double k1, bbb;
                k1 = Math.Sqrt(79000.0 * It / 206000.0 / Iw);
                bbb = qx * e0 - qy * (h / 2.0 + 15.0);
                mmx = bbb / k1 / k1 * (1.0 - Math.Cosh(0.0) / Math.Cosh(k1 * L * 1000.0 / 2.0));
            }

            s += "\r\r4一、剪应力计算:";
            s += "\r4两向剪力分别垂直向Vx:" + (V2 / 1000.0).ToString("f3") + "kN,水平向Vy:" + (V1 / 1000.0).ToString("f3") + "kN";
            txy = 3.0 * V1 / 2.0 / t / (h - 2.0 * t);
            tyx = 3.0 * V2 / 4.0 / t / (b - 2.0 * t);
            ple = Math.Max(txy, tyx);
            s += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            s += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            s += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                s = s + "\r8SUB(τ,x)#=#3*" + ftostr(V2) + "/(4*" + ftostr(h - 2.0 * t) + "*" + ftostr(t) + ")#=#" + ftostr(tyx) + "Mpa;";
                s = s + "\r8SUB(τ,y)#=#3*" + ftostr(V1) + "/(2*" + ftostr(h - 2.0 * t) + "*" + ftostr(t) + ")#=#" + ftostr(txy) + "Mpa;";
            }
            s = s + "\r4垂直向:" + tyx.ToString("f3") + "Mpa,水平向:" + txy.ToString("f3") + "Mpa";
            s += "\r5最大剪应力:" + ple.ToString("f3") + "Mpa,应力比为" + (ple / f_v).ToString("f3");
            if (ple > f_v)
            {
                s += "\ra剪应力不满足！！！\r";
            }
            else
            {
                s += "\r5剪应力满足！\r";
            }

            s += "\r\r4二、计算受弯有效截面特性:";
            //计算四角点应力
            sig1 = -Mx * h / 2.0 / Ix + My / Iy * z0;
            sig2 = -Mx * h / 2.0 / Ix - My / Iy * (b - z0);
            sig3 = Mx * h / 2.0 / Ix + My / Iy * z0;
            sig4 = Mx * h / 2.0 / Ix - My / Iy * (b - z0);
            s += "\r41、按毛截面计算四角点应力如下(压应力为正):";
            s = s + "\r4腹板外角点应力:" + sig1.ToString("f3") + "Mpa";
            s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
            s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // Recomputes the effective section for the suction stresses. The stability checks
            // below therefore use the suction values of xn, yn, Ixn and Iyn.
            s += seceF(sig1, sig2, sig3, sig4, f_d, is_simple);
            s += "\r\r4三、强度计算:";
            if (allEff)
            {
                mu = 1.0 + (12.0 * k_c - 10.0) * t / area * t;
                f_d = f_d * mu;
                s = s + "\r4全截面有效，考虑冷弯效应，强度设计值提高" + mu.ToString("f3") +
                    "倍，设计值为:" + f_d.ToString("f3") + "Mpa";
            }

            // Restarts the running maximum so the suction result does not include wind-pressure
            // stresses.
            Max_sigfm = 0;

            s = s + "\r4对垂直轴弯矩M<sub>x</sub>:" + (Mx / 1.0e6).ToString("f3") + "kN.m,对水平轴弯矩My:" + (My / 1.0e6).ToString("f3") + "kN.m";
            s = s + "\r4双力矩B:" + (mmx / 1.0e9).ToString("f3") + "kN.m²";
            // Same pattern as the wind-pressure strength stresses, with the Mx terms' signs
            // swapped.
            sig1 = -Mx * Math.Abs(h / 2 - yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(z0 + xn) - mmx / Iw * be_d;
            if (Math.Abs(sig1) > Math.Abs(Max_sigfm))
                Max_sigfm = sig1;
            sig2 = -Mx * Math.Abs(h / 2 - yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b - z0 - xn) + mmx / Iw * be_b_d;
            if (Math.Abs(sig2) > Math.Abs(Max_sigfm))
                Max_sigfm = sig2;
            sig3 = Mx * Math.Abs(h / 2 + yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(z0 + xn) + mmx / Iw * be_d;
            if (Math.Abs(sig3) > Math.Abs(Max_sigfm))
                Max_sigfm = sig3;
            sig4 = Mx * Math.Abs(h / 2 + yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b - z0 - xn) - mmx / Iw * be_b_d;
            if (Math.Abs(sig4) > Math.Abs(Max_sigfm))
                Max_sigfm = sig4;

            s += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            s += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            s += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)+B/SUB(W,ω);5.3.3-1";
            
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,1)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se)
                    + ")+" + ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" +
                    ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            s = s + "\r4腹板外角点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,2)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(mmx) +
                    "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,3)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(mmx) +
                    "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,4)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) +
                    ")+" + ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // Passes or fails against f_d, which includes mu only if this suction seceF call found
            // the section fully effective.
            s += "\r5风吸力下强度计算最大应力:" + Max_sigfm.ToString("f3") + "Mpa,应力比:" + Math.Abs(Max_sigfm / f_d).ToString("f3");
            if (Math.Abs(Max_sigfm) > f_d)
            {
                s += "\ra风吸力下强度不满足！！！\r";
            }
            else
            {
                s += "\r5风吸力下强度满足！\r";
            }
            // The stability checks compare against f_d without the cold-forming increase, which
            // applies only to the strength checks.
            f_d = (fyy.Mat_name == "Q345") ? 300.0 : 205.0;
            // Suction stability check: refb supplies fb, which divides the Mx term, and se does
            // not reduce the inertias.
            s += "\r\r4四、按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定:";
            s += "\r41、求受弯构件整体稳定系数：";
            // Length between braces, used only in the code 1 branch for R and tq. For example, L =
            // 7.5 gives 2.5 and L = 5 gives 2.5.
            Lf = L;
            if (L > 6)
                Lf = L / 3.0;
            else if (L > 4)
                Lf = L / 2.0;

            // Must run after seccale and before the stresses below, which divide by the fb it
            // sets.
            s += refb(is_simple);

            s += "\r\r42、稳定计算:";
            Max_sigfm = 0.0;
            // Stability corner stresses: Mx through Ixn divided by fb, My through Iyn, plus the
            // same bimoment terms as the strength check.
            sig1 = -Mx * Math.Abs(h / 2 - yn) / Ixn / fb + My / Iyn * Math.Abs(z0 + xn) - mmx / Iw * be_d;
            if (Math.Abs(sig1) > Math.Abs(Max_sigfm))
                Max_sigfm = sig1;
            sig2 = -Mx * Math.Abs(h / 2 - yn) / Ixn / fb - My / Iyn * Math.Abs(b - z0 - xn) + mmx / Iw * be_b_d;
            if (Math.Abs(sig2) > Math.Abs(Max_sigfm))
                Max_sigfm = sig2;
            sig3 = Mx * Math.Abs(h / 2 + yn) / Ixn / fb + My / Iyn * Math.Abs(z0 + xn) + mmx / Iw * be_d;
            if (Math.Abs(sig3) > Math.Abs(Max_sigfm))
                Max_sigfm = sig3;
            sig4 = Mx * Math.Abs(h / 2 + yn) / Ixn / fb - My / Iyn * Math.Abs(b - z0 - xn) - mmx / Iw * be_b_d;
            if (Math.Abs(sig4) > Math.Abs(Max_sigfm))
                Max_sigfm = sig4;
            s += "\r4计算四角点应力得(压应力为正):";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,1)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" +
                   ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + ")+" + ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            s = s + "\r4腹板外角点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,2)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" +
                ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + ")+" + ftostr(mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,3)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" +
                    ftostr(My) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + ")+" + ftostr(mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8SUB(σ,4)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" +
                ftostr(-My) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + ")+" + ftostr(-mmx) + "/(" + ftostr(Iw) + "*" + ftostr(be_d) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            s += "\r5按薄壁型钢规范稳定最大应力:" + Max_sigfm.ToString("f3") + "Mpa,应力比为" + Math.Abs(Max_sigfm / f_d).ToString("f3");
            if (Math.Abs(Max_sigfm) > f_d)
            {
                s += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
            }
            else
            {
                s += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";
            }
            // Runs only when code is 1. It builds a rotational spring Ct, a lateral spring K and
            // the ratio R, then uses them for the free-flange moment Myy and the reduction factor
            // fai.
            if (code == 1)      //门式刚架规范
            {
                s += "\r\r4五、按《门式刚架轻型房屋钢结构技术规程 CECS102：2002》附录E";
                s += "\r41、计算抗扭弹簧刚度:";
                // For b = 60 mm, Ct1 = 1700·0.36 = 612.
                Ct1 = 1700 * ((b / 100) * (b / 100));
                // 824000 is 4·206000, matching the k·E factor in the printed formula.
                Ct2 = 824000 * I1 / S / 1000;
                // Series combination, so Ct is below the smaller of the two. If I1 or S makes Ct2
                // zero, 1/Ct2 is infinite and Ct becomes 0, which in turn makes K zero.
                Ct = 1 / (1 / Ct1 + 1 / Ct2);
                s += "\r4根据公式E.0.4-2得(假定面板与檩条隔一个波连接)";
                s += "\r8SUB(C,t1)#=#SUB(C,100)#SUP(b/100,2);E.0.4-2";
                if (!is_simple)
                {
                    s = s + "\r8SUB(C,t1)#=#" + ftostr(1700) + "*SUP(" + ftostr(b) + "/100,2)#=#" + ftostr(Ct1) + ";";
                }
                s = s + "\r4C<sub>t1</sub>:" + Ct1.ToString("f3") + "Nm/m/rad";

                s += "\r4根据公式E.0.4-4得(假定面板为双跨以上)";
                s += "\r8SUB(C,t2)#=#k#E#SUB(I,1)/s;E.0.4-4";
                if (!is_simple)
                {
                    s = s + "\r8SUB(C,t2)#=#" + ftostr(4.0) + "*" + ftostr(206000.0) + "*" + ftostr(I1) + "/(" + ftostr(S)
                        + "*" + ftostr(1000.0) + ")#=#" + ftostr(Ct2) + ";";
                }
                s = s + "\r4C<sub>t2</sub>:" + Ct2.ToString("f3") + "Nm/m/rad";


                s += "\r4根据公式E.0.4-1得";
                s += "\r8SUB(C,t)#=#1/(1/SUB(C,t1)+1/SUB(C,t2));E.0.4-1";
                if (!is_simple)
                {
                    s = s + "\r8SUB(C,t)#=#1/(1/(" + ftostr(Ct1) + ")+1/(" + ftostr(Ct2) + "))#=#" + ftostr(Ct) + ";";
                }
                s = s + "\r4檩条抗扭弹簧刚度Ct:" + Ct.ToString("f3") + "Nm/m/rad";

                s += "\r\r42、计算自由翼缘弹性约束修正系数:";
                // 3.64 equals 4·(1 - 0.3²), the factor shown in the printed formula. K is the
                // reciprocal of the sum of a section-bending term and h²/Ct.
                K = 1 / (3.64 * h * h * (h + e0) / 206000 / t / t / t + h * h / Ct);
                s += "\r4根据公式E.0.3-1得";
                s += "\r81/K#=#4*(1-SUP(ν,2))*SUP(h,2)*(SUB(h,d)+e)/(E#SUP(t,3))+SUP(h,2)/SUB(C,t);E.0.3-1";
                if (!is_simple)
                {
                    s = s + "\r8K#=#1/((4.0*SUP(0.3,2))*SUP(" + ftostr(h) + ",2)*(" + ftostr(h) + "+" + ftostr(b) + "/2)/(" + ftostr(206000) + "*SUP(" + ftostr(t) + ",3))+SUP(" + ftostr(h) + ",2)/("
                        + ftostr(Ct) + "))#=#" + ftostr(K) + ";";
                }
                s = s + "\r4檩条内翼缘受压时侧向弹簧刚度K=" + K.ToString("f3");

                // Takes two thirds of the web's own inertia and two thirds of its parallel-axis
                // term, with the web at z0 - t/2, away from Iy, then halves the rest.
                I00y = (Iy - 0.6666666666666666 * h * t * t * t / 12.0 -
                     0.6666666666666666 * h * t * (z0 - t / 2) * (z0 - t / 2)) / 2.0;

                s = s + "\r4自由翼缘对主轴惯性矩I<sub>fly</sub>=:" + I00y.ToString("f3") + "mm⁴";
                // R = K·(Lf·1000)⁴/(π⁴·206000·I00y), using the brace spacing Lf.
                R = K * Lf * 1000 * Lf * 1000 * Lf * 1000 * Lf * 1000 / 3.1415926 / 3.1415926 / 3.1415926 / 3.1415926 / 206000 / I00y;
                s += "\r4根据公式E.0.1-4得";
                s += "\r8R#=#(K#SUBP(l,y,4))/(SUP(π,4)#E#SUB(I,fly));E.0.1-4";
                if (!is_simple)
                {
                    s = s + "\r8R#=#( " + ftostr(K) + "*SUBP((" + ftostr(Lf) + "*" + ftostr(1000.0) + "),4) /(SUP(π,4)*" +
                        ftostr(206000) + "*" + ftostr(I00y) + ")#=#" + ftostr(R) + ";";
                }
                s = s + "\r4R=" + R.ToString("f3");
                s += "\r\r43、求对主轴y-y的弯矩:";
                // Defaults for L ≤ 4: teta = 1 and a qx·e0/h·Lf²/8 moment. The two braced bands
                // change both the factor and the moment divisor and sign.
                teta = 1;
                tq = qx * e0 / h * Lf * 1000 * Lf * 1000 / 8;
                if (L > 4 && L <= 6)
                {
                    teta = (1 + 0.0314 * R) / (1 + 0.396 * R);
                    tq = -qx * e0 / h * Lf * 1000 * Lf * 1000 / 8;
                }
                else if (L > 6)
                {
                    teta = (1 - 0.0125 * R) / (1 + 0.198 * R);
                    tq = qx * e0 / h * Lf * 1000 * Lf * 1000 / 24;
                }
                s += "\r4根据表E.0.1-2得自由翼缘弹性约束修正系数η=" + teta.ToString("f3");
                s += "\r4忽略弹性约束影响的自由翼缘侧向弯矩:" + tq.ToString("f3") + "N.mm";
                Myy = teta * tq;
                s += "\r4根据公式E.0.1-2得";
                s += "\r8SUBP(M,y,')#=#η#SUBP(M,y0,');E.0.1-2";
                if (!is_simple)
                {
                    s = s + "\r8SUB(M,y,')#=#" + ftostr(teta) + "*" + ftostr(tq) + "#=#" + ftostr(Myy) + "N.mm;";
                }
                s = s + "\r4垂直墙面荷载引起自由翼缘侧向弯矩" + Myy.ToString("f3") + "N.mm";
                s += "\r\r44、求自由翼缘对主轴截面模量Wfly:";
                // Corners 1 and 3 share a modulus, as do corners 2 and 4. The stress lines below
                // divide Myy by I00y and multiply by the same distances, which gives the same
                // result.
                Wfwx1 = I00y / z0;
                Wfwx2 = I00y / (b - z0);
                Wfwx3 = I00y / z0;
                Wfwx4 = I00y / (b - z0);
                s = s + "\r4腹板外角点W<sub>fly1</sub>=" + Wfwx1.ToString("f3") + "mm³";
                s = s + "\r4外翼缘外角点W<sub>fly2</sub>=" + Wfwx2.ToString("f3") + "mm³";
                s = s + "\r4腹板内角点W<sub>fly3</sub>=" + Wfwx3.ToString("f3") + "mm³";
                s = s + "\r4内翼缘外角点W<sub>fly4</sub>=" + Wfwx4.ToString("f3") + "mm³";
                s += "\r\r45、求内翼缘压弯屈曲时承载力降低系数:";
                // Radius of gyration of the free flange, with an area of t·(h/6 + b + a).
                lamda1 = Math.Sqrt(I00y / t / (h / 6 + b + a));
                // Unlike R, this uses the full span L rather than Lf.
                R0 = K * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 3.1415926 / 3.1415926 / 3.1415926 / 3.1415926 / 206000 / I00y;
                s += "\r4根据公式E.0.2-6得";
                s += "\r8SUB(R,0)#=#(K#SUBP(l,0,4))/(SUP(π,4)#E#SUB(I,fly));E.0.2-6";
                if (!is_simple)
                {
                    s = s + "\r8SUB(R,0)#=#( " + ftostr(K) + "*SUP((" + ftostr(L) + "*" + ftostr(1000.0) + "),4))/(SUP(π,4)*" + ftostr(206000) +
                        "*" + ftostr(I00y) + ");";
                }
                s = s + "\r4R<sub>0</sub>=" + R0.ToString("f3");
                // When R0 = 0 the factor is 1, so the length is 0.7·L·1000. A larger R0 shortens
                // it.
                rr = 0.7 * L * 1000 * Math.Pow(1 + 13.1 * Math.Pow(R0, 1.6), -0.125);
                s += "\r4根据公式E.0.2-5得";
                s += "\r8SUB(l,fly)#=#0.7#SUB(l,0)#SUP((1+13.1#SUBP(R,0,1.6)),-0.125),(0#≤#SUB(R,0)≤200);E.0.2-5";
                if (!is_simple)
                {
                    s = s + "\r8SUB(l,fly)#=#0.7*" + ftostr(L) + "*" + ftostr(1000.0) + "*SUP((1+13.1*SUP(" + ftostr(R0) + ",1.6)),-0.125)#=#" + ftostr(rr) + "mm;";
                }
                s = s + "\r4自由翼缘的计算长度:" + rr.ToString("f3") + "mm";
                s += "\r4根据公式E.0.2-7得";
                s += "\r8SUB(i,fly)#=#ROOT(SUB(I,fly)/SUB(A,f1));E.0.2-7";
                if (!is_simple)
                {
                    s = s + "\r8SUB(i,fly)#=#ROOT(" + ftostr(I00y) + "/(" + ftostr(t) + "*(" + ftostr(h) + "/6.0+" + ftostr(b) + "+"
                        + ftostr(a) + ")))#=#" + ftostr(lamda1) + "mm;";
                }
                s = s + "\r4自由翼缘对y回转半径:" + lamda1.ToString("f3") + "mm";
                // With fy = 235, this gives π·√876.6 ≈ 93.0.
                lamda0 = 3.1415926 * Math.Sqrt(206000 / fyy.Mat_fy);
                s += "\r4根据公式E.0.2-8得";
                s += "\r8SUB(λ,1)#=#π#ROOT(E/SUB(f,y));E.0.2-8";
                if (!is_simple)
                {
                    s = s + "\r8SUB(λ,1)#=#π*ROOT(" + ftostr(206000.0) + "/" + ftostr(fyy.Mat_fy) + ")#=#" + ftostr(lamda0) + "mm;";
                }
                s = s + "\r4λ<sub>1</sub>:" + lamda0.ToString("f3") + "mm";
                lamdap = rr / lamda1;
                s += "\r4根据公式E.0.2-4得";
                s += "\r8SUB(λ,fly)#=#SUB(l,fly)/SUB(i,fly);E.0.2-4";
                if (!is_simple)
                {
                    s = s + "\r8SUB(λ,fly)#=#" + ftostr(rr) + "/(" + ftostr(lamda1) + ");";
                }
                s = s + "\r4自由翼缘绕y-y轴长细比:" + lamdap.ToString("f3");
                lamda = lamdap / lamda0;
                s += "\r4根据公式E.0.2-3得";
                s += "\r8SUB(λ,n)#=#SUB(λ,fly)/SUB(λ,1);E.0.2-3";
                if (!is_simple)
                {
                    s = s + "\r8SUB(λ,n)#=#" + ftostr(lamdap) + "/(" + ftostr(lamda0) + ");";
                }
                s = s + "\r4自由翼缘相对长细比:" + lamda.ToString("f3");
                // For a relative slenderness of 1, xxx0 = 0.5·(1 + 0.168 + 1) = 1.084 and fai =
                // 1/(1.084 + √0.175) ≈ 0.666.
                xxx0 = 0.5 * (1 + 0.21 * (lamda - 0.2) + lamda * lamda);
                s += "\r4根据公式E.0.2-2得";
                s += "\r8φ#=#0.5#[1+α#(SUB(λ,n)-0.2)+SUBP(λ,n,2)#];E.0.2-2";
                if (!is_simple)
                {
                    s = s + "\r8φ#=#0.5#[1+0.21*(" + ftostr(lamda) + "-0.2)+SUP(" + ftostr(lamda) + ",2)#]#=#" + ftostr(xxx0) + ";";
                }
                s = s + "\r4φ:" + xxx0.ToString("f3");
                fai = 1 / (xxx0 + Math.Sqrt(xxx0 * xxx0 - lamda * lamda));
                s += "\r4根据公式E.0.2-1得";
                s += "\r8χ#=#1/(φ+ROOT(SUB(φ,2)-SUBP(λ,n,2)));E.0.2-1";
                if (!is_simple)
                {
                    s = s + "\r8χ#=#1/(" + ftostr(xxx0) + "+ROOT(SUB(" + ftostr(xxx0) + ",2)-SUP(" + ftostr(lamda) + ",2)))#=#" + ftostr(fai) + ";";
                }
                s = s + "\r4内翼缘压弯屈曲时承载力降低系数:" + fai.ToString("f3");

                s += "\r\r46、稳定应力:";
                Max_sigfm = 0.0;
                // Mx is divided by fai, and the free-flange moment Myy acts through I00y at z0 or
                // b - z0. This check has no bimoment or se term.
                sig1 = -Mx * Math.Abs(h / 2 - yn) / Ixn / fai + Myy / I00y * z0;
                if (Math.Abs(sig1) > Math.Abs(Max_sigfm))
                    Max_sigfm = sig1;
                sig2 = -Mx * Math.Abs(h / 2 - yn) / Ixn / fai - Myy / I00y * (b - z0);
                if (Math.Abs(sig2) > Math.Abs(Max_sigfm))
                    Max_sigfm = sig2;
                sig3 = Mx * Math.Abs(h / 2 + yn) / Ixn / fai + Myy / I00y * z0;
                if (Math.Abs(sig3) > Math.Abs(Max_sigfm))
                    Max_sigfm = sig3;
                sig4 = Mx * Math.Abs(h / 2 + yn) / Ixn / fai - Myy / I00y * (b - z0);
                if (Math.Abs(sig4) > Math.Abs(Max_sigfm))
                    Max_sigfm = sig4;



                s += "\r4根据公式E.0.1-1计算四角点应力得(压应力为正):";
                s += "\r8 1/χ*(SUB(M,x)/SUB(W,ex)+N/SUB(A,e))+SUBP(W,y,')/SUB(W,fly)#≤#f;E.0.1-1";
                if (!is_simple)
                {
                    s = s + "\r8SUB(σ,1)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fai) + ")+" +
                        ftostr(Myy) + "*" + ftostr(Math.Abs(z0)) + "/(" + ftostr(I00y) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                s = s + "\r4外翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8SUB(σ,2)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fai) + ")+" +
                    ftostr(-Myy) + "*" + ftostr(Math.Abs(b - z0)) + "/(" + ftostr(I00y) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                s = s + "\r4腹板内角点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8SUB(σ,3)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fai) + ")+" +
                        ftostr(Myy) + "*" + ftostr(Math.Abs(z0)) + "/(" + ftostr(I00y) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                s = s + "\r4内翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8SUB(σ,4)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fai) + ")+" +
                        ftostr(-Myy) + "*" + ftostr(Math.Abs(b - z0)) + "/(" + ftostr(I00y) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                // Compared with the unincreased f_d that was restored before the suction stability
                // section.
                s += "\r5按门式刚架规程附录E最大应力:" + Max_sigfm.ToString("f3") + "Mpa,应力比为" + Math.Abs(Max_sigfm / f_d).ToString("f3");
                if (Math.Abs(Max_sigfm) > f_d)
                {
                    s += "\ra按门式刚架规程附录E计算风吸力下稳定计算不满足！！！";
                }
                else
                {
                    s += "\r5按门式刚架规程附录E计算风吸力下稳定计算满足！";
                }
            }
            // Closing line, appended whichever checks ran, so callers receive a complete report
            // string.
            s += "\r4计算结束！";
            return s;
        }
    }
}
