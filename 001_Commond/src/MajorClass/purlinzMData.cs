/*
 * Checks a Z-section purlin that carries point loads from secondary purlins, and returns the whole
 * calculation as one marked-up report string. The constructor fills the input fields from XML.
 * OutText then drives the work: seccale sets the gross section fields, beamcl sets Mmax and Fmax
 * for one load value, seceF rewrites the effective-section fields and allEff from four corner
 * stresses, and refb sets fb from the gross fields. These methods pass results through shared
 * public fields, and their returned strings are only report text. So seccale must run before seceF
 * or refb, and each result must be read before the next call overwrites it. Deflection is checked
 * first, then strength and stability under factored downward load, then the same under wind
 * suction when the net uplift moment is positive.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    /// <summary>
    /// Lengths are in mm except L and S, which are in metres. Loads p0 to p5 are in kN per
    /// secondary purlin. Stresses are in MPa, printed with compression positive.
    /// </summary>
    public class purlinzMData
    {
        /// <summary>
        /// Span in metres; every formula multiplies it by 1000 to work in mm.
        /// </summary>
        public double L;
        /// <summary>
        /// Spacing of secondary purlins in metres; OutText derives their count as floor(L / S) + 1.
        /// </summary>
        public double S;
        /// <summary>
        /// p0 to p5 are the point loads each secondary purlin passes on, in kN, in the order the
        /// report lists them: dead, live or snow, ash, wind suction, wind pressure and construction
        /// load.
        /// </summary>
        public double p0;
        public double p1;
        public double p2;
        public double p3;
        public double p4;
        public double p5;
        /// <summary>
        /// Section size in mm: depth h, flange width b, thickness t and lip length a. ct is the lip
        /// angle in degrees.
        /// </summary>
        public double h;
        public double b;
        public double t;
        public double a;
        public double ct;
        /// <summary>
        /// Net section coefficient; the strength-check stresses are divided by it.
        /// </summary>
        public double se;
        /// <summary>
        /// Zero-based material index. The constructor stores mat_No minus 1, and every
        /// steelStruc.matF here is built from sMat + 1.
        /// </summary>
        public int sMat;
        /// <summary>
        /// Gross values from seccale. The x1/y1 values are about centroidal axes along the flanges
        /// and the web, and Ix/Iy are about the principal axes turned by ct2.
        /// </summary>
        public double area;
        public double Ix;
        public double Iy;
        public double Ix1;
        public double Iy1;
        public double Ix1y1;
        /// <summary>
        /// Principal-axis angle in radians; the 0.5 * Math.Atan form keeps it within -pi/4 to pi/4.
        /// </summary>
        public double ct2;
        public double It;
        public double Iw;
        /// <summary>
        /// Overall stability coefficient. refb writes it, and the stability stresses read it right
        /// after that call.
        /// </summary>
        public double fb;
        /// <summary>
        /// Effective section, all set by seceF: centroid shift (xn, yn) from the gross centroid,
        /// inertias, area and principal angle. When every plate is fully effective these equal the
        /// gross values with zero shift.
        /// </summary>
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;
        public double Ix1n;
        public double Iy1n;
        public double Ix1y1n;
        public double ct2n;
        /// <summary>
        /// Results of the most recent beamcl call: moment in N·mm and mid-span deflection in mm.
        /// </summary>
        public double Mmax;
        public double Fmax;
        /// <summary>
        /// Signed moduli at four corners: 1 top web corner, 2 top flange outer corner, 3 bottom web
        /// corner, 4 bottom flange outer corner. Each sign comes from the corner's coordinate, so
        /// Mx/Wx + My/Wy keeps the sign the report labels compression positive.
        /// </summary>
        public double Wx1;
        public double Wx2;
        public double Wx3;
        public double Wx4;
        public double Wy1;
        public double Wy2;
        public double Wy3;
        public double Wy4;
        /// <summary>
        /// Effective-section counterparts of Wx1 to Wy4, set by seceF.
        /// </summary>
        public double Wx1n;
        public double Wx2n;
        public double Wx3n;
        public double Wx4n;
        public double Wy1n;
        public double Wy2n;
        public double Wy3n;
        public double Wy4n;
        /// <summary>
        /// Set by seceF: true when all three plates kept their full width. OutText applies the
        /// cold-forming strength increase only in that case.
        /// </summary>
        private bool allEff;

        /// <summary>
        /// 整数转字符串
        /// </summary>
        public static string itostr(int a) {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for the report's formula lines. Magnitudes strictly between 0.0001 and
        /// 10000 get three decimals, and magnitudes below 1E-20 give "0". Everything else,
        /// including small values such as 1E-6, goes to exponent form with a SUP(10,exp) term.
        /// </summary>
        public static string ftostr(double a)
        {
            string b;
            if (Math.Abs(a) < 10000&&Math.Abs(a)>0.0001)
            {
                b = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                b = "0";
            }
            else
            {
                // Example: 123456.7 formats as "1.2346e+005". Splitting at 'e' gives "+005", which
                // Convert.ToInt32 reads as 5, so the text becomes "1.2346*SUP(10,5)".
                b = a.ToString("e4");
                string[] c = b.Split('e');
                int num = Convert.ToInt32(c[1]);
                b = c[0] + "*SUP(10," + num.ToString() + ")";
            }
            // The sign test is on the input, so -12.5 becomes "(-12.500)", which can stand after
            // an operator in a formula line.
            if (a < 0)
            {
                b = "(" + b + ")";
            }
            return b;
        }
        
        //数值转x.xxxe+xxx格式
        public static String ftostr_s(double a)
        {
            String b;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                b = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                b = "0";
            }
            else
            {
                b = a.ToString("e4");
            }
            return (b);
        }

        //截面特性
        public string seccale() {
            string r = "";
            double ltx, bty, atx;
            ltx = h - t;
            bty = b - t;
            atx = a - t/2;
            // Lip angle in radians; the sin and cos terms below tilt each lip's share. At ct = 90
            // the cos factor is near zero, so the cos-weighted lip terms nearly vanish.
            double click = ct * 3.1415926 / 180;

            // Centre-line area. For h = 200, b = 70, t = 2 and a = 20 the lengths are 198 + 2*68 +
            // 2*19 = 372 mm, so area = 744 mm².
            area = (ltx + 2 * bty + 2 * atx) * t;
            Ix1 = ltx * ltx * ltx * t / 12 + (bty + atx) * ltx * ltx * t / 2 - atx * atx * ltx * t * Math.Sin(click) + 2 * atx * atx * atx * t * Math.Sin(click) * Math.Sin(click) / 3;
            Iy1 = (0.66666666666666666666666666666666666) * bty * bty * bty * t + 2 * atx * bty * bty * t + 2 * atx * atx * bty * t * Math.Cos(click) + (0.66666666666666666666666666666666666) * atx * atx * atx * t * Math.Cos(click) * Math.Cos(click);
            Ix1y1 = -0.5 * ltx * bty * bty * t - ltx * atx * bty * t + atx * atx * bty * t * Math.Sin(click) - 0.5 * ltx * atx * atx * t * Math.Cos(click) + (0.66666666666666666666666666666666666) * atx * atx * atx * t * Math.Sin(click) * Math.Cos(click);
            // Principal angle from tan 2θ = 2Ixy / (Iy - Ix). If Iy1 equals Ix1 the division gives
            // an infinity and ct2 becomes ±pi/4; if Ix1y1 is also zero the result is NaN.
            ct2 = 0.5 * Math.Atan(2 * Ix1y1 / (Iy1 - Ix1));
            // Rotates the inertia tensor by ct2. For any angle, Ix + Iy equals Ix1 + Iy1.
            Ix = Ix1 * Math.Cos(ct2) * Math.Cos(ct2) + Iy1 * Math.Sin(ct2) * Math.Sin(ct2) - 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);
            Iy = Ix1 * Math.Sin(ct2) * Math.Sin(ct2) + Iy1 * Math.Cos(ct2) * Math.Cos(ct2) + 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);

            // Torsion constant: total centre-line length times t cubed over three. With the 372 mm
            // and t = 2 example this is 992 mm⁴.
            It = (ltx + 2 * bty + 2 * atx) * t * t * t / 3;

            // seg and zo are intermediate lengths used only by the warping constant Iw.
            double seg = 2 * bty * Math.Sin(click) + ltx * Math.Cos(click);
            double zo = (bty * ltx * (bty + 2 * atx) + atx * atx * seg) / (ltx + 2 * bty + 2 * atx) / ltx;
            Iw = t / 12 * (2 * ltx * ltx * zo * zo * zo + 3 * ltx * ltx * ltx * zo * zo + 2 * ltx * ltx * (bty - zo) * (bty - zo) * (bty - zo) + 6 * atx * ltx * ltx * (bty - zo) * (bty - zo) + 6 * atx * atx * ltx * (bty - zo) * seg + 2 * atx * atx * atx * seg * seg);

            // The moduli use outer dimensions h and b, not centre-line ones. ang is the angle of
            // the outer top flange corner (b, h/2) from the y1 axis and ljx is its distance from
            // the centroid. So ljx*cos(ang - ct2) equals h/2*cos ct2 + b*sin ct2, the value tranY
            // gives for that point at zero shift.
            double ang = Math.Atan2(b, h / 2);
            double ljx = Math.Sqrt(h * h / 4 + b * b);

            // Each modulus is the inertia divided by the corner's principal-axis coordinate,
            // keeping its sign. The bottom corners are the top corners reflected through the
            // centroid, so moduli 3 and 4 are the negatives of 1 and 2.
            Wx1 = Ix / (h / 2 * Math.Cos(ct2));
            Wx3 = -Wx1;

            Wx2 = Ix / (ljx * Math.Cos(ang - ct2));
            Wx4 = -Wx2;

            // Divides by -h/2*sin ct2, the principal x coordinate of (0, h/2). When ct2 is zero
            // this coordinate is zero and Wy1 becomes an infinity.
            Wy1 = Iy / (-h / 2 * Math.Sin(ct2));
            Wy3 = -Wy1;

            Wy2 = Iy / (ljx * Math.Sin(ang - ct2));
            Wy4 = -Wy2;

            // Every report piece starts with \r followed by one code character; the same layout
            // codes recur in all the report-building methods.
            r += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.9截面特性近似计算公式，得Z型截面特性如下：";
            r += "\r4 A=" + area.ToString("f3") + "mm²";
            r += "\r4 I<sub>x1</sub>=" + Ix1.ToString("f3") + "mm⁴";
            r += "\r4 I<sub>y1</sub>=" + Iy1.ToString("f3") + "mm⁴";
            r += "\r4 I<sub>x1y1</sub>=" + Ix1y1.ToString("f3") + "mm⁴";
            // ct2 is turned back into degrees only for display.
            r += "\r4 主轴方向角=" + (ct2 * 180 / 3.1415926).ToString("f3")+"度";
            r += "\r4 主轴I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            r += "\r4 主轴I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            r += "\r4 I<sub>t=</sub>" + It.ToString("f3") + "mm⁴";
            r += "\r4 I<sub>w=</sub>" + Iw.ToString("f3") + "mm⁶";
            r += "\r4 上翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx1.ToString("f3") + "mm³   Wy=" + Wy1.ToString("f3") + "mm³";
            r += "\r4 上翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx2.ToString("f3") + "mm³   Wy=" + Wy2.ToString("f3") + "mm³";
            r += "\r4 下翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx3.ToString("f3") + "mm³   Wy=" + Wy3.ToString("f3") + "mm³";
            r += "\r4 下翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx4.ToString("f3") + "mm³   Wy=" + Wy4.ToString("f3") + "mm³";
            return r;
        }

        //求整体稳定系数
        public double refi(double lmt, double fy)
        {
            double l = lmt / 3.14159265359 * (Math.Sqrt(fy / 206000));
            double rt;
            double e0;
            // The three e0 formulas meet at both range bounds: 0.125 at l = 0.5 and 0.2 at l = 1,
            // so e0 has no jump.
            if (l <= 0.5) e0 = 0.25 * l;
            else if (l > 1) e0 = 0.05 + 0.15 * l * l;
            else e0 = 0.05 + 0.15 * l;

            // The minus sign before the square root selects the smaller of the two roots.
            rt = ((1 + (1 + e0) / l / l) / 2 - Math.Sqrt((1 + (1 + e0) / l / l) * (1 + (1 + e0) / l / l) / 4 - (1 / l / l)));
            return rt;
        }

        /// <summary>
        /// Computes the overall stability coefficient fb for bending about the principal x axis,
        /// stores it in fb and returns the report text. dir sets the sign of the eccentricity ylt =
        /// dir*h/2; OutText passes -1 for downward load and 1 for suction. n is the secondary
        /// purlin count. It reads gross fields only, so seccale must have run first.
        /// </summary>
        public string refb(double dir, int n, bool is_simple)
        {
            string rt = "";
            double nb;
            double alB, alE, alP;//阿尔法
            double yb;
            double ylt;
            double ylm;
            double xib;
            double lw;
            double ie;
            double l0;

            // Three cases set the effective-length factor yb and the coefficients xib and alP.
            // Positive dir uses the full span; otherwise more than one secondary purlin gives 0.33
            // of the span, and one or none gives half.
            if (dir > 0) 
            {
                yb = 1;
                xib = 1.35;
                alP = 0.55;
            } 
            else if (n > 1)
            {
                yb = 0.33;
                xib = 1.68;
                alP = 0.08;
            }
            else 
            {
                yb = 0.5;
                xib = 1.83;
                alP = 0;
            }

            // Effective length in mm; for example L = 6 with yb = 0.33 gives 1980 mm.
            lw = yb * L * 1000;
            ylt = dir * h / 2;
            // The torsion term grows with the square of lw/h, so longer unbraced lengths raise ylm
            // quickly.
            ylm = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (lw / h) * (lw / h);
            // Because ylt is ±h/2, nb reduces to alP*dir. That gives -0.08 for downward load with
            // n > 1, 0 with n ≤ 1, and 0.55 for suction.
            nb = 2 * alP * ylt / h;
            // Slenderness about the minor principal axis: radius of gyration sqrt(Iy/area), then
            // l0 = lw/ie.
            ie = Math.Sqrt(Iy / area);
            l0 = lw / ie;
            steelStruc.matF matt;
            // matF takes the one-based material number, hence sMat + 1; only its Mat_fy is used
            // here.
            matt= new steelStruc.matF (sMat + 1);
            // Dividing by Ix and multiplying by h/2 equals dividing by the modulus 2*Ix/h, which
            // is the W the detailed lines print. The root term is sqrt(nb² + ylm) + nb, and 235/fy
            // scales the result for the material.
            fb = 4320 * area * h * xib / l0 / l0 / Ix * h / 2 * (Math.Sqrt(nb * nb + ylm) + nb) * (235 / matt.Mat_fy);

            rt += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            rt += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            rt += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            rt += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            // Substituted-number lines are added only when is_simple is false; the symbolic
            // formulas above are added either way.
            if (is_simple == false)
            {
                rt += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(lw) + "/" + ftostr(h) + "),2)#=#" + ftostr(ylm) + ";";
                rt += "\r8η#=#2*" + ftostr(alP) + "*" + ftostr(ylt) + "/(" + ftostr(h) + ")#=#" + ftostr(nb) + ";";
                rt += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(xib) + "/(SUP(" + ftostr(l0) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(nb) + ",2)+" + ftostr(ylm) + ")*(235.0/" + ftostr(matt.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            rt += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are replaced in fb itself, so callers read the adjusted value; for
            // example 1.0 becomes 1.091 - 0.274 = 0.817. The raw value has already been printed
            // above.
            if (fb > 0.7) {
                fb = 1.091 - 0.274 / fb;
                rt += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                rt += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                rt += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }

            return rt;
        }

        /// <summary>
        /// tranX and tranY move the origin to (x0, y0) and then rotate the axes by ct radians;
        /// tranX returns the new x. Example: point (0, 100) with no shift and ct = 0.1 gives x ≈
        /// -9.983 and y ≈ 99.500.
        /// </summary>
        public double tranX(double x,double y ,double x0,double y0,double ct)
        {
            double xx, yy;
            xx = x - x0;
            yy = y - y0;
            xx = xx * Math.Cos(ct) - yy * Math.Sin(ct);
            return (xx);
        }

        /// <summary>
        /// Gives the rotated y for the same shift and angle. seceF uses this pair at the effective
        /// centroid with ct2n.
        /// </summary>
        public double tranY(double x, double y, double x0, double y0, double ct)
        {
            double xx, yy;
            xx = x - x0;
            yy = y - y0;
            yy = yy * Math.Cos(ct) + xx * Math.Sin(ct);
            return (yy);
        }

        /// <summary>
        /// Finds effective widths of the top flange, web and bottom flange from the four gross
        /// corner stresses, removes the ineffective strips, and stores the effective section fields
        /// and allEff. Each plate is a steelStruc.pre_plate built with its larger end stress first.
        /// Code 1 is used for the web; a flange gets 3 when its outer end carries the larger stress
        /// and 2 otherwise.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4,double f, bool is_simple) {
            string rr = "";
            rr += "\r\r42、计算各板件有效宽度:";
            steelStruc.pre_plate shangbc;
            steelStruc.pre_plate fuBc;
            steelStruc.pre_plate xiabc;
            double bu, bd, fu, fd, xu, xd;
            if (sig2 > sig1)
            {
                shangbc = new steelStruc.pre_plate(sig2, sig1, 3, b, t);
            }
            else
            {
                shangbc = new steelStruc.pre_plate(sig1, sig2, 2, b, t);
            }

            if (sig1 > sig3)
            {
                fuBc = new steelStruc.pre_plate(sig1, sig3, 1, h, t);
            }
            else
            {
                fuBc = new steelStruc.pre_plate(sig3, sig1, 1, h, t);
            }

            if (sig4 > sig3)
            {
                xiabc = new steelStruc.pre_plate(sig4, sig3, 3, b, t);
            }
            else
            {
                xiabc = new steelStruc.pre_plate(sig3, sig4, 2, b, t);
            }

            // A plate is analysed only when at least one end is in compression. All k values are
            // computed in this first pass because calc_k1 in the second pass reads the
            // neighbouring plate's k.
            if (sig2 > 0 || sig1 > 0)
            {
                rr += "\r4◇上翼缘板件稳定系数:";
                rr += shangbc.calc_k(is_simple);

            }
            if (sig1 > 0 || sig3 > 0)
            {
                rr += "\r4◇腹板板件稳定系数:";
                rr += fuBc.calc_k(is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                rr += "\r4◇下翼缘板件稳定系数:";
                rr += xiabc.calc_k(is_simple);
            }

            //计算各板件有效宽度
            if (sig2 > 0 || sig1 > 0)
            {
                // Each flange is restrained by the web (width h and fuBc.k), and calc_be gets the
                // larger of the flange's end stresses.
                rr += "\r4◇上翼缘板组约束系数:";
                rr += shangbc.calc_k1(h, fuBc.k, is_simple);

                rr += "\r4◇上翼缘有效宽度:";
                rr += shangbc.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                rr += "\r4◇腹板板组约束系数:";
                // The web takes its restraint from the flange at its more compressed end: the top
                // flange when sig1 > sig3, otherwise the bottom one.
                if (sig1 > sig3) rr += fuBc.calc_k1(b, shangbc.k, is_simple);
                else rr += fuBc.calc_k1(b, xiabc.k, is_simple);

                rr += "\r4◇腹板有效宽度:";
                rr += fuBc.calc_be(Math.Max(sig3, sig1), is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                rr += "\r4◇下翼缘板组约束系数:";
                rr += xiabc.calc_k1(h, fuBc.k, is_simple);

                rr += "\r4◇下翼缘有效宽度:";
                rr += xiabc.calc_be(Math.Max(sig4, sig3), is_simple);
            }

            // Turns each plate's widths into one removed strip of length Bc - Be (fu, xd, fd). bu,
            // xu and bd give where the strip starts: from the web line for flanges and from the
            // top for the web. The strip starts at b - Bc + Be2 when the far end is more
            // compressed, otherwise after Be1.
            if (sig2 > sig1)
            {
                bu = b - shangbc.Bc + shangbc.Be2;
            }
            else
            {
                bu = shangbc.Be1;
            }
            fu = shangbc.Bc - shangbc.Be;
            if (sig1 > sig3)
            {
                xu = fuBc.Be1;
            }
            else
            {
                xu = h - fuBc.Bc + fuBc.Be2;
            }
            xd = fuBc.Bc - fuBc.Be;
            if (sig4 > sig3)
            {
                bd = b - xiabc.Bc + xiabc.Be2;
            }
            else
            {
                bd = xiabc.Be1;
            }
            fd = xiabc.Bc - xiabc.Be;

            //有效截面特性计算，单调受弯G-1-2.2.3条
            if (sig2 < 0 && sig1 < 0)
            {
                // A plate with both ends in tension loses nothing, so its strip is zeroed; such
                // plates were never passed through calc_be above.
                bu = 0;
                fu = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                xu = 0;
                xd = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                bd = 0;
                fd = 0;
            }

            rr += "\r\r43、有效截面特性计算:";

            // Exact equality of Be and Bc on all three plates means nothing was removed. The gross
            // values are copied, including ct2 and the gross moduli, with zero centroid shift.
            if (shangbc.Be == shangbc.Bc && xiabc.Be == xiabc.Bc && fuBc.Be == fuBc.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                ct2n = ct2;

                Wx1n = Wx1;
                Wx2n = Wx2;
                Wx3n = Wx3;
                Wx4n = Wx4;
                Wy1n = Wy1;
                Wy2n = Wy2;
                Wy3n = Wy3;
                Wy4n = Wy4;


                rr += "\r4全截面有效";
                allEff = true;
            }
            else
            {
                // New centroid after removing strips t thick: top flange strip centred at (bu +
                // fu/2, h/2 - t/2), bottom one at (-(bd + fd/2), -h/2 + t/2), web strip at (0, h/2
                // - xu - xd/2). Example: only a top strip with fu = 20, bu = 30, t = 2 and area
                // 744 gives xn = -1600/704 ≈ -2.27 mm.
                xn = (-fu * t * (bu + fu / 2) - fd * t * (-bd - fd / 2)) / (area - fu * t - fd * t - xd * t);
                yn = (-fu * t * (h / 2 - t / 2) - fd * t * (-h / 2 + t / 2) - xd * t * (h / 2 - xu - xd / 2)) / (area - fu * t - fd * t - xd * t);

                rr += "\r4以原形心为原点在屋面坐标系下，扣除失效部分后的截面形心坐标:";
                rr += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                rr += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";

                rr += "\r4对新轴的截面有效惯性矩:";

                // Parallel-axis steps. Ix1 + area*yn² moves the gross inertia to the new axis,
                // then each strip's own inertia and transfer term about the new centroid are
                // subtracted. Strips are rectangles t thick, so a flange strip subtracts fu*t³/12
                // about x and t*fu³/12 about y.
                Ix1n = Ix1 + area * yn * yn - fu * t * t * t / 12 - fu * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - fd * t * t * t / 12 - fd * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - t * xd * xd * xd / 12 - xd * t * (h / 2 - t / 2 - yn - xu - xd / 2) * (h / 2 - t / 2 - yn - xu - xd / 2);
                Iy1n = Iy1 + area * xn * xn - t * fu * fu * fu / 12 - fu * t * (bu + fu / 2 - xn) * (bu + fu / 2 - xn) - t * fd * fd * fd / 12 - fd * t * (bd + fd / 2 + xn) * (bd + fd / 2 + xn) - xd * t * t * t / 12 - xd * t * xn * xn;
                Ix1y1n = Ix1y1 + area * -xn * -yn - fu * t * (h / 2 - t / 2 - yn) * (bu + fu / 2 - xn) - fd * t * -(h / 2 - t / 2 + yn) * -(bd + fd / 2 + xn) - xd * t * (h / 2 - xu - xd / 2 - yn) * -xn;
                arean = area - fu * t - fd * t - xd * t;

                // Principal angle and inertias of the effective section, found the same way as the
                // gross ones in seccale.
                ct2n = 0.5 * Math.Atan(2 * Ix1y1n / (Iy1n - Ix1n));
                Ixn = Ix1n * Math.Cos(ct2n) * Math.Cos(ct2n) + Iy1n * Math.Sin(ct2n) * Math.Sin(ct2n) - 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);
                Iyn = Ix1n * Math.Sin(ct2n) * Math.Sin(ct2n) + Iy1n * Math.Cos(ct2n) * Math.Cos(ct2n) + 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);

                double Ax,Ay,Bx,By,Cx,Cy,Dx,Dy;

                // These are the same four outer corners seccale uses, so with zero shift and ct2n
                // equal to ct2 these moduli would equal the gross ones.
                Ax = tranX(0,h/2,xn,yn,ct2n);
                Ay = tranY(0, h / 2, xn, yn, ct2n);

                Bx = tranX(b, h / 2, xn, yn,ct2n);
                By = tranY(b, h / 2, xn, yn, ct2n);

                Cx = tranX(0, -h / 2, xn, yn, ct2n);
                Cy = tranY(0, -h / 2, xn, yn, ct2n);

                Dx = tranX(-b, -h / 2, xn, yn, ct2n);
                Dy = tranY(-b, -h / 2, xn, yn, ct2n);

                // A corner coordinate of zero gives an infinite modulus, so that moment component
                // adds no stress at that corner.
                Wx1n = Ixn / Ay;
                Wx2n = Ixn / By;
                Wx3n = Ixn / Cy;
                Wx4n = Ixn / Dy;
                Wy1n = Iyn / Ax;
                Wy2n = Iyn / Bx;
                Wy3n = Iyn / Cx;
                Wy4n = Iyn / Dx;

                rr += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                rr += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                rr += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
                rr += "\r4 上翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Wx1n.ToString("f3") + "mm³   Wyn=" + Wy1n.ToString("f3") + "mm³";
                rr += "\r4 上翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Wx2n.ToString("f3") + "mm³   Wyn=" + Wy2n.ToString("f3") + "mm³";
                rr += "\r4 下翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Wx3n.ToString("f3") + "mm³   Wyn=" + Wy3n.ToString("f3") + "mm³";
                rr += "\r4 下翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Wx4n.ToString("f3") + "mm³   Wyn=" + Wy4n.ToString("f3") + "mm³";
                allEff = false;
            }

            return rr;
        }
        public purlinzMData(string xmlData)
        {
            XmlReader r = XmlReader.Create(new StringReader(xmlData));
            r.Read();
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    string key = r.Name;
                    switch (key)
                    {
                        case "材料信息":
                            sMat = Convert.ToInt32(r["mat_No"]) - 1;
                            break;
                        case "Span":
                            L = Convert.ToDouble(r.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(r.ReadString());
                            break;
                        case "Dead_L":
                            p0 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Snow_L":
                            p1 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Ash_L":
                            p2 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(r.ReadString());
                            break;
                        case "con_L":
                            p5 = Convert.ToDouble(r.ReadString());
                            break;
                        case "h":
                            h = Convert.ToDouble(r.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(r.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(r.ReadString());
                            break;
                        case "a":
                            a = Convert.ToDouble(r.ReadString());
                            break;
                        case "ct":
                            ct = Convert.ToDouble(r.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(r.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Moment and deflection of a simply supported span of L metres under n equal point loads
        /// of P kN, written to Mmax in N·mm and Fmax in mm. Even n gives M = n/8*P*L; n = 4, P = 2
        /// and L = 6 give 6 kN·m. Odd n gives (n² + 1)/(8n)*P*L, so n = 3 with the same P and L
        /// gives 5 kN·m. Deflection uses E = 206000 MPa and Ix1.
        /// </summary>
        public void beamcl(int n, double P)
        {
            if (n % 2 == 0)
            {
                // The cast makes n / 8 a real division; integer division would give 0 for any n
                // below 8.
                Mmax = (double)n / 8 * P * L * 1000000;
                // P*1000 turns kN into N and each L*1000 turns metres into mm, so the result is in
                // mm.
                Fmax = (5.0 * n * n + 2) / 384 / n / 206000 / Ix1 * P * 1000 * L * 1000 * L * 1000 * L * 1000;
            }
            else
            {
                // Casting n keeps (n² + 1)/n from being an integer division.
                Mmax = ((n * n + 1) / (double)n / 8) * P * L * 1000000;
                Fmax = (5.0 * n * n * n * n + 2.0 * n * n + 1) / 384 / n / n / n / 206000 / Ix1 * P * 1000 * L * 1000 * L * 1000 * L * 1000;
            }
        }

        //生成结果
        public string OutText(bool is_simple)
        {

            // Material record from the one-based number; its Mat_name selects the design strength
            // and coefficient below.
            steelStruc.matF m_mat = new steelStruc.matF(sMat + 1);

            string text = "";
            text += "\r4计算依据是《建筑结构静力计算手册》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》，按简支计算";

            text += "\r2已知参数";
            text += "\r4材料: " + m_mat.Mat_name;
            text += "\r4檩条跨度: " + Convert.ToString(L) + "m";
            text += "\r4次檩间距: " + Convert.ToString(S) + "m";
            text += "\r4每个次檩传来静载: " + Convert.ToString(p0) + "kN";
            text += "\r4每个次檩传来活(雪)荷载: " + Convert.ToString(p1) + "kN";
            text += "\r4每个次檩传来积灰荷载: " + Convert.ToString(p2) + "kN";
            text += "\r4每个次檩传来风吸力: " + Convert.ToString(p3) + "kN";
            text += "\r4每个次檩传来风压力: " + Convert.ToString(p4) + "kN";
            text += "\r4每个次檩传来施工荷载: " + Convert.ToString(p5) + "kN";
            text += "\r4Z型檩条截面: ";
            text += "\r4h: " + Convert.ToString(h) + "mm";
            text += "\r4b: " + Convert.ToString(b) + "mm";
            text += "\r4t: " + Convert.ToString(t) + "mm";
            text += "\r4a: " + Convert.ToString(a) + "mm";
            text += "\r4卷边角: " + Convert.ToString(ct) + "度";
            text += "\r4净截面系数: " + Convert.ToString(se);

            text += "\r2檩条计算";
            // Secondary purlin count: L = 6 and S = 1.5 give floor(4) + 1 = 5. An S of zero makes
            // L/S infinite, and Convert.ToInt32 then throws OverflowException.
            int n = Convert.ToInt32(Math.Floor(L / S)) + 1;

            text += "\r4主檩上布置次檩个数n: " + Convert.ToString(n);
            //截面特性
            text += "\r4截面特性计算:";
            // Must come first: it sets area, the inertias, ct2 and the moduli used by everything
            // below.
            text += seccale();
            // Steel weight in kg/m from the area in mm² and 7.85; an area of 744 mm² gives 5.840
            // kg/m.
            text += "\r4该截面重量: " + (area / 1000 * 7.85).ToString("f3") + "kg/m";
            double cp, p1x, p2x, p3x, p4x, p5x;
            //挠度计算
            text += "\r3挠度计算";
            // Service combinations: each takes one variable load at full value and the others
            // reduced, and cp keeps the largest of the four totals.
            cp = p0 + p1 + 0.9 * p2 + 0.6 * p4;
            p1x = p0 + 0.7 * p1 + p2 + 0.6 * p4;
            p2x = p0 + 0.7 * p1 + 0.9 * p2 + p4;
            p5x = p0 + p5;
            if (p1x > cp) cp = p1x;
            if (p2x > cp) cp = p2x;
            if (p5x > cp) cp = p5x;

            double p3y;
            // Net upward load is suction minus dead load; a negative value means dead load
            // outweighs suction.
            p3y = p3 - p0;

            text += "\r4组合后所受向下集中荷载: " + cp.ToString("f3") + "kN";
            text += "\r4组合后所受向上集中荷载: " + p3y.ToString("f3") + "kN";

            double wlum;

            // Self-weight deflection 5wl⁴/(384EI). area*7.85/1000*9.8/1000 is the weight in N/mm
            // and L*1000 the span in mm.
            wlum = 5 * area * 7.85 / 1000* 9.8 / 1000 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix1;

            text += "\r4根据建筑结构静力计算手册下列公式a计算自重下挠度: ";
            text += "\r8SUB(f,max)#=#(5#w#SUP(l,4))/(384#EI);a";
            if (is_simple == false)
            {
                text += "\r8SUB(f,max)#=#(5*" + ftostr(area / 1000 * 7.85) + "*9.8*SUP(" + ftostr(L * 1000) + ",4))/(384*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")#=#" + ftostr(wlum) + "mm;";
            }
            text += "\r4自重下挠度为: " + wlum.ToString("f3") + "mm";
            // beamcl overwrites Fmax, so the downward result is kept in fmax before the second
            // call for the upward load.
            beamcl(n, cp);
            text += "\r4根据建筑结构静力计算手册下列公式b计算";
            if (n % 2 == 0)
            {
                text += "\r8SUB(f,max)#=#(5#SUP(n,2)+2)/(384#nEI)*P#SUP(l,3);b";
                if (is_simple == false) {
                    text += "\r8SUB(f,max)#=#(5*" + ftostr(n) + "*" + ftostr(n) + "+2)/(384*" + ftostr(n) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(cp) + "*SUP(" + ftostr(L*1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                text += "\r8SUB(f,max)#=#(5#SUP(n,4)+2#SUP(n,2)+1)/(384#SUP(n,3)#EI)*P#SUP(l,3);b";
                if (is_simple == false) {
                    text += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + ",4)+2*SUP(" + ftostr(n) + ",2)+1)/(384*SUP(" + ftostr(n) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(cp) + "*SUP(" + ftostr(L*1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            text += "\r4向下集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            double fmax = Fmax + wlum;
            beamcl(n, p3y);
            if (n % 2 == 0)
            {
                if (is_simple == false) {
                    text += "\r8SUB(f,max)#=#(5*" + ftostr(n) + "*" + ftostr(n) + "+2)/(384*" + ftostr(n) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p3y) + "*SUP(" + ftostr(L*1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                if (is_simple == false) {
                    text += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + ",4)+2*SUP(" + ftostr(n) + ",2)+1)/(384*SUP(" + ftostr(n) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p3y) + "*SUP(" + ftostr(L*1000) + ",3)#=#" + ftostr(Fmax) + ";";
                }
            }
            text += "\r4向上集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            // Upward deflection is reduced by the self-weight deflection, and fmax keeps the
            // larger of the two directions.
            if (Fmax - wlum > fmax)
            {
                fmax = Fmax - wlum;
            }
            text += "\r4最大挠度为: " + fmax.ToString("f3") + "mm";
            // The limit is span/150 in mm, for example 40 mm for L = 6.
            text += "\r4挠度容许值L/150为: " + (L*1000/150).ToString("f3") + "mm";
            if (fmax > L * 1000 / 150)
            {
                text += "\ra挠度超限，不满足！！！\r";
            }
            else
            {
                text += "\r5挠度满足！\r";
            }

            text += "\r3向下荷载作用下计算";

            //承载力计算
            double sgmax = 205;
            // Design strength and cold-forming coefficient default to 205 MPa and 1.58. Only a
            // Mat_name of exactly "Q345" switches them to 300 and 1.48.
            double jk = 1.58;
            if (m_mat.Mat_name == "Q345") {
                sgmax = 300;
                jk = 1.48;
            }
            text += "\r"; 
            text += "\r4一、计算有效截面特性:";
            text += "\r41、毛截面应力";
            // Factored combinations mirror the service ones with 1.2 on dead and 1.4 on variable
            // loads: 0.98 = 0.7 × 1.4, 1.26 = 0.9 × 1.4 and 0.84 = 0.6 × 1.4.
            cp = 1.2 * p0 + 1.4 * p1 + 1.26 * p2 + 0.84 * p4;
            p1x = 1.2 * p0 + 0.9799999999999999 * p1 + 1.4 * p2 + 0.84 * p4;
            p2x = 1.2 * p0 + 0.9799999999999999 * p1 + 1.26 * p2 + 1.4 * p4;
            p5x = 1.2 * p0 + 1.4 * p5;
            if (p1x > cp) cp = p1x;
            if (p2x > cp) cp = p2x;
            if (p5x > cp) cp = p5x;
            text += "\r4组合后所受向下集中荷载: " + cp.ToString("f3") + "kN";




            // Overwrites Mmax with the moment from the factored point loads.
            beamcl(n, cp);
            text += "\r4根据建筑结构静力计算手册下列公式b计算";

            if (n % 2 == 0)
            {
                text += "\r8SUB(M,max)#=#n/8*Pl;b";
                if (is_simple == false)
                {
                    text += "\r8SUB(M,max)#=#" + ftostr(n) + "/8*" + ftostr(cp) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            else
            {
                text += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;b";
                if (is_simple == false)
                {
                    text += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + ",2)+1)/(8*" + ftostr(n) + ")*" + ftostr(cp) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            text += "\r4集中荷载下的最大弯矩为: " + (Mmax/1000000).ToString("f3") + "kN.m";
            double Mqu, Mtu;
            double xmax, ymax;
            double sg1, sg2, sg3, sg4, strre;
            // Self-weight moment taken as 0.15 times w l², in N·mm, with w in N/mm and the span in
            // mm.
            Mqu = 0.15*area * 7.85 / 1000 * 9.8/1000 * L * L * 1000000; 
            text += "\r4自重下弯矩为: " + (Mqu/1000000).ToString("f3") + "kN.m";
            Mtu = Mmax + Mqu;
            text += "\r4叠加弯矩为: " + (Mtu/1000000).ToString("f3") + "kN.m";

            // Splits the total moment along the gross principal axes; the corner stresses below
            // use the signed gross moduli.
            xmax = Mtu * Math.Cos(ct2);
            ymax = -Mtu * Math.Sin(ct2);
            text += "\r4沿主轴分解: Mx=" + (xmax / 1000000).ToString("f3") + "kN.m  My=" + (ymax / 1000000).ToString("f3") + "kN.m";

            sg1 = xmax / Wx1 + ymax / Wy1;
            sg2 = xmax / Wx2 + ymax / Wy2;
            sg3 = xmax / Wx3 + ymax / Wy3;
            sg4 = xmax / Wx4 + ymax / Wy4;

            text += "\r4按毛截面计算四角点应力如下(压应力为正):";
            if (is_simple == false) {
                text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1) + ")#=#" + ftostr(sg1) + "Mpa;";
            }
            text += "\r4腹板上角点应力:" + sg1.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2) + ")#=#" + ftostr(sg2) + "#Mpa;";
            }
            text += "\r4上翼缘外角点应力:" + sg2.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3) + ")#=#" + ftostr(sg3) + "#Mpa;";
            }
            text += "\r4腹板下角点应力:" + sg3.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4) + ")#=#" + ftostr(sg4) + "#Mpa;";
            }
            text += "\r4下翼缘外角点应力:" + sg4.ToString("f3") + "Mpa";
            // seceF needs these gross corner stresses. It rewrites the effective fields and
            // allEff, which the strength check reads next.
            text += seceF(sg1, sg2, sg3, sg4, sgmax, is_simple);

            text += "\r\r4二、强度计算:";

            if (allEff == true)
            {
                // Increase factor: 1 + (12*jk - 10) times t² times a bend-angle term, divided by
                // area; the angle term is 1 when ct is 90. Example: the default jk gives 8.96, so
                // t = 2 and area 744 give 1 + 8.96*4/744 ≈ 1.048. sgmax is multiplied in place.
                double bfa = 1 + (12 * jk - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2 / Math.PI) / area * t;//公式7.4.7-1
                sgmax *= bfa;
                text += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + bfa.ToString("f3") + "倍，设计值为:" + sgmax.ToString("f3") + "Mpa";
            }

            // Splits the moment again along the effective principal angle ct2n that seceF set.
            xmax = Mtu * Math.Cos(ct2n);
            ymax = -Mtu * Math.Sin(ct2n);
            text += "\r4弯矩重新沿主轴分解: Mx=" + (xmax / 1000000).ToString("f3") + "kN.m  My=" + (ymax / 1000000).ToString("f3") + "kN.m";

            // strre keeps the signed stress of largest magnitude, and on a tie the earlier corner
            // stays. Each stress here is divided by se.
            strre = 0;
            sg1 = (xmax / Wx1n + ymax / Wy1n) / se ;
            if (Math.Abs(sg1) > Math.Abs(strre)) strre = sg1;
            sg2 = (xmax / Wx2n + ymax / Wy2n) / se;
            if (Math.Abs(sg2) > Math.Abs(strre)) strre = sg2;
            sg3 = (xmax / Wx3n + ymax / Wy3n) / se;
            if (Math.Abs(sg3) > Math.Abs(strre)) strre = sg3;
            sg4 = (xmax / Wx4n + ymax / Wy4n) / se;
            if (Math.Abs(sg4) > Math.Abs(strre)) strre = sg4;

            text += "\r4根据公式8.1.1-1，计算四角点应力得(压应力为正):";
            text += "\r8SUB(M,x)/SUB(W,enx)+SUB(W,y)/SUB(W,eny)#≤#f;8.1.1-1";
            if (is_simple == false) {
                text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1n) + ")#=#" + ftostr(sg1) + "#Mpa;";
            }
            text += "\r4腹板上角点应力:" + sg1.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2n) + ")#=#" + ftostr(sg2) + "#Mpa;";
            }
            text += "\r4上翼缘外角点应力:" + sg2.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3n) + ")#=#" + ftostr(sg3) + "#Mpa;";
            }
            text += "\r4腹板下角点应力:" + sg3.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4n) + ")#=#" + ftostr(sg4) + "#Mpa;";
            }
            text += "\r4下翼缘外角点应力:" + sg4.ToString("f3") + "Mpa";
            text += "\r5最大应力:" + strre.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(strre / sgmax).ToString("f3");
            if (Math.Abs(strre) > sgmax)
            {
                text += "\ra向下荷载作用的强度不满足！！！\r";
            }
            else
            {
                text += "\r5向下荷载作用的强度满足！\r";
            }

            text += "\r\r4三、稳定计算:";
            text += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
            // Passing -1 selects the downward case in refb; its fb is read just below.
            text += refb(-1,n,is_simple);
            text += "\r42、稳定应力：";
            strre = 0;
            // The stability check uses the design strength without the cold-forming increase.
            sgmax = 205;
            if (m_mat.Mat_name == "Q345") {
                sgmax = 300;
            }
            // fb divides only the Mx term; the My term uses the effective modulus alone.
            sg1 = xmax / Wx1n / fb + ymax / Wy1n;
            if (Math.Abs(sg1) > Math.Abs(strre)) strre = sg1;
            sg2 = xmax / Wx2n / fb + ymax / Wy2n;
            if (Math.Abs(sg2) > Math.Abs(strre)) strre = sg2;
            sg3 = xmax / Wx3n / fb + ymax / Wy3n;
            if (Math.Abs(sg3) > Math.Abs(strre)) strre = sg3;
            sg4 = xmax / Wx4n / fb + ymax / Wy4n;
            if (Math.Abs(sg4) > Math.Abs(strre)) strre = sg4;

            text += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
            text += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";
            if (is_simple == false) {
                text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1n) + ")#=#" + ftostr(sg1) + "#Mpa;";
            }
            text += "\r4腹板上角点稳定应力:" + sg1.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2n) + ")#=#" + ftostr(sg2) + "#Mpa;";
            }
            text += "\r4上翼缘外角点稳定应力:" + sg2.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3n) + ")#=#" + ftostr(sg3) + "#Mpa;";
            }
            text += "\r4腹板下角点稳定应力:" + sg3.ToString("f3") + "Mpa";
            if (is_simple == false) {
                text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4n) + ")#=#" + ftostr(sg4) + "#Mpa;";
            }
            text += "\r4下翼缘外角点稳定应力:" + sg4.ToString("f3") + "Mpa";
            text += "\r5最大稳定应力:" + strre.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(strre / sgmax).ToString("f3");
            if (Math.Abs(strre) > sgmax)
            {
                text += "\ra向下荷载作用的稳定计算不满足！！！\r";
            }
            else
            {
                text += "\r5向下荷载作用的稳定计算满足！\r";
            }

            text += "\r3风吸力下计算";

            //承载力概述
            text += "\r";
            text += "\r4一、计算有效截面特性:";
            text += "\r41、毛截面应力";

            // Factored uplift: 1.4 times suction minus dead load at factor 1.
            cp = 1.4 * p3 - 1 * p0;
            text += "\r4组合后所受向上集中荷载: " + cp.ToString("f3") + "kN";

            beamcl(n, cp);
            text += "\r4根据建筑结构静力计算手册下列公式b计算";
            if (n % 2 == 0)
            {
                text += "\r8SUB(M,max)#=#n/8*Pl;b";
                if (is_simple == false)
                {
                    text += "\r8SUB(M,max)#=#" + ftostr(n) + "/8*" + ftostr(cp) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            else
            {
                text += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;b";
                if (is_simple == false)
                {
                    text += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + ",2)+1)/(8*" + ftostr(n) + ")*" + ftostr(cp) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            text += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1000000).ToString("f3") + "kN.m";
            // Here the self-weight moment is w l²/8 and is subtracted, because self weight acts
            // against suction.
            Mqu = 0.125 * area * 7.85 / 1000 * 9.8 / 1000 * L * L * 1000000;
            text += "\r4自重下弯矩为: " + (Mqu / 1000000).ToString("f3") + "kN.m";
            Mtu = Mmax - Mqu;
            text += "\r4叠加弯矩为: " + (Mtu / 1000000).ToString("f3") + "kN.m";
            // The signs are opposite to the downward case, so corner stresses take the opposite
            // sign.
            xmax = -Mtu * Math.Cos(ct2);
            ymax = Mtu * Math.Sin(ct2);
            text += "\r4沿主轴分解: Mx=" + (xmax / 1000000).ToString("f3") + "kN.m  My=" + (ymax / 1000000).ToString("f3") + "kN.m";

            // A zero or negative net moment skips the suction checks, and the effective and
            // stability fields keep their downward-case values.
            if (Mtu <= 0)
            {
                text += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                // Strength and coefficient are set again from the material, so this branch starts
                // from the base design strength before any increase.
                sgmax = 205;
                jk = 1.58;
                if (m_mat.Mat_name == "Q345") {
                    sgmax = 300;
                    jk = 1.48;
                }

                sg1 = xmax / Wx1 + ymax / Wy1;
                sg2 = xmax / Wx2 + ymax / Wy2;
                sg3 = xmax / Wx3 + ymax / Wy3;
                sg4 = xmax / Wx4 + ymax / Wy4;

                text += "\r4按毛截面计算四角点应力如下(压应力为正):";
                if (is_simple == false) {
                    text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1) + ")#=#" + ftostr(sg1) + "#Mpa;";
                }
                text += "\r4腹板上角点应力:" + sg1.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2) + ")#=#" + ftostr(sg2) + "#Mpa;";
                }
                text += "\r4上翼缘外角点应力:" + sg2.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3) + ")#=#" + ftostr(sg3) + "#Mpa;";
                }
                text += "\r4腹板下角点应力:" + sg3.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4) + ")#=#" + ftostr(sg4) + "#Mpa;";
                }
                text += "\r4下翼缘外角点应力:" + sg4.ToString("f3") + "Mpa";

                // A second seceF call replaces the effective fields and allEff for the uplift
                // stress pattern.
                text += seceF(sg1, sg2, sg3, sg4, sgmax, is_simple);

                text += "\r\r4二、强度计算:";

                if (allEff == true)
                {
                    double bfa = 1 + (12 * jk - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2 / Math.PI) / area * t;//公式7.4.7-1
                    sgmax *= bfa;
                    text += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + bfa.ToString("f3") + "倍，设计值为:" + sgmax.ToString("f3") + "Mpa";
                }

                xmax = -Mtu * Math.Cos(ct2n);
                ymax = Mtu * Math.Sin(ct2n);
                text += "\r4弯矩重新沿主轴分解: Mx=" + (xmax / 1000000).ToString("f3") + "kN.m  My=" + (ymax / 1000000).ToString("f3") + "kN.m";

                strre = 0;
                sg1 = (xmax / Wx1n + ymax / Wy1n) / se;
                if (Math.Abs(sg1) > Math.Abs(strre)) strre = sg1;
                sg2 = (xmax / Wx2n + ymax / Wy2n) / se;
                if (Math.Abs(sg2) > Math.Abs(strre)) strre = sg2;
                sg3 = (xmax / Wx3n + ymax / Wy3n) / se;
                if (Math.Abs(sg3) > Math.Abs(strre)) strre = sg3;
                sg4 = (xmax / Wx4n + ymax / Wy4n) / se;
                if (Math.Abs(sg4) > Math.Abs(strre)) strre = sg4;

                text += "\r4根据公式8.1.1-1，计算四角点应力得(压应力为正):";
                text += "\r8SUB(M,x)/SUB(W,enx)+SUB(W,y)/SUB(W,eny)#≤#f;8.1.1-1";
                if (is_simple == false) {
                    text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1n) + ")#=#" + ftostr(sg1) + "#Mpa;";
                }
                text += "\r4腹板上角点应力:" + sg1.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2n) + ")#=#" + ftostr(sg2) + "#Mpa;";
                }
                text += "\r4上翼缘外角点应力:" + sg2.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3n) + ")#=#" + ftostr(sg3) + "#Mpa;";
                }
                text += "\r4腹板下角点应力:" + sg3.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4n) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4n) + ")#=#" + ftostr(sg4) + "#Mpa;";
                }
                text += "\r4下翼缘外角点应力:" + sg4.ToString("f3") + "Mpa";
                text += "\r5最大应力:" + strre.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(strre / sgmax).ToString("f3");
                if (Math.Abs(strre) > sgmax)
                {
                    text += "\ra风吸力下的强度不满足！！！\r";
                }
                else
                {
                    text += "\r5风吸力下的强度满足！\r";
                }

                text += "\r\r4三、稳定计算:";
                text += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
                // Passing 1 gives the full-span effective length and nb = 0.55 in refb.
                text += refb(1, n, is_simple);
                text += "\r42、稳定应力：";
                strre = 0;
                sg1 = xmax / Wx1n / fb + ymax / Wy1n;
                if (Math.Abs(sg1) > Math.Abs(strre)) strre = sg1;
                sg2 = xmax / Wx2n / fb + ymax / Wy2n;
                if (Math.Abs(sg2) > Math.Abs(strre)) strre = sg2;
                sg3 = xmax / Wx3n / fb + ymax / Wy3n;
                if (Math.Abs(sg3) > Math.Abs(strre)) strre = sg3;
                sg4 = xmax / Wx4n / fb + ymax / Wy4n;
                if (Math.Abs(sg4) > Math.Abs(strre)) strre = sg4;

                text += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
                text += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";
                if (is_simple == false) {
                    text += "\r8SUB(σ,1)#=#" + ftostr(xmax) + "/(" + ftostr(Wx1n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy1n) + ")#=#" + ftostr(sg1) + "#Mpa;";
                }
                text += "\r4腹板上角点稳定应力:" + sg1.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,2)#=#" + ftostr(xmax) + "/(" + ftostr(Wx2n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy2n) + ")#=#" + ftostr(sg2) + "#Mpa;";
                }
                text += "\r4上翼缘外角点稳定应力:" + sg2.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,3)#=#" + ftostr(xmax) + "/(" + ftostr(Wx3n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy3n) + ")#=#" + ftostr(sg3) + "#Mpa;";
                }
                text += "\r4腹板下角点稳定应力:" + sg3.ToString("f3") + "Mpa";
                if (is_simple == false) {
                    text += "\r8SUB(σ,4)#=#" + ftostr(xmax) + "/(" + ftostr(Wx4n) + "*" + ftostr(fb) + ")+" + ftostr(ymax) + "/(" + ftostr(Wy4n) + ")#=#" + ftostr(sg4) + "#Mpa;";
                }
                text += "\r4下翼缘外角点稳定应力:" + sg4.ToString("f3") + "Mpa";
                text += "\r5最大稳定应力:" + strre.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(strre / sgmax).ToString("f3");
                if (Math.Abs(strre) > sgmax)
                {
                    text += "\ra风吸力下的稳定不满足！！！\r";
                }
                else
                {
                    text += "\r5风吸力下的稳定满足！\r";
                }
            }
            text += "\r4计算结束！";

            return text;
        }       
    }  
}
