/*
 * Checks a cold-formed Z-section wall girt under panel weight and wind, and builds a marked-up
 * text report of the calculation. The constructor fills the input fields from an XML string, and
 * OutText then drives everything else: seccale sets the gross section properties, seceF turns four
 * corner stresses into an effective section and sets the n-suffixed fields and allEff, refb sets
 * fb, and Wfly sets the Wfly fields. Later steps of OutText read each of these results. The
 * methods pass results to each other only through these shared fields, so each must run after the
 * method that sets what it reads. seceF runs twice, and its second call, for wind suction, leaves
 * its results in the fields.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    /// <summary>
    /// All state sits in public fields with no guards, so section properties stay zero until
    /// seccale runs and the effective ones stay zero until seceF runs. Corner points 1 to 4 are
    /// used the same way throughout: (0, h/2), (b, h/2), (0, −h/2) and (−b, −h/2) about the gross
    /// centroid. Point 3 therefore mirrors point 1 through the centroid, and point 4 mirrors point
    /// 2.
    /// </summary>
    public class wbeamzData
    {
        /// <summary>
        /// Span in metres, as the report labels it. Every formula multiplies it by 1000 to work in
        /// millimetres. Its value also picks one of three cases in refb and OutText: up to 4, up to
        /// 6, or above 6.
        /// </summary>
        public double L;
        /// <summary>
        /// Girt spacing in metres. Multiplying a kN/m² pressure by it gives a line load in kN/m,
        /// which equals N/mm, the unit the moment and stress formulas assume.
        /// </summary>
        public double S;
        /// <summary>
        /// p0 is the panel weight, p3 the wind suction and p4 the positive wind pressure, all in
        /// kN/m² as the report prints them.
        /// </summary>
        public double p0;
        public double p3;
        public double p4;
        /// <summary>
        /// Section lengths in millimetres. h puts corners 1 and 3 at y = ±h/2, b puts the flange
        /// tips at x = ±b, and t multiplies every centreline length in the area. seccale works with
        /// the centreline lengths h − t, b − t and a − t/2.
        /// </summary>
        public double h;
        public double b;
        public double t;
        public double a;
        /// <summary>
        /// Lip angle in degrees. Every formula that uses it first multiplies it by π/180.
        /// </summary>
        public double ct;
        /// <summary>
        /// The strength stresses in OutText are divided by this factor, so a value below 1 raises
        /// them and zero makes them infinite.
        /// </summary>
        public double se;
        /// <summary>
        /// Read only in the code == 1 branch of OutText, where it sets the panel term cb.
        /// </summary>
        public double I1;
        /// <summary>
        /// Zero-based material index: the constructor subtracts 1 from mat_No, and every matF
        /// construction adds it back.
        /// </summary>
        public int sMat;
        /// <summary>
        /// A value of 1 turns on the bimoment term in both load cases of OutText; any other value
        /// leaves the bimoment at zero.
        /// </summary>
        public int BB;
        /// <summary>
        /// A value of 0 reports against GB50018 only; 1 also runs the CECS102 Appendix E
        /// free-flange check at the end of OutText.
        /// </summary>
        public int code;
        /// <summary>
        /// Gross properties written by seccale: area, principal moments Ix and Iy, moments and
        /// product about the x1/y1 axes, principal angle ct2 in radians, It and Iw.
        /// </summary>
        public double area;
        public double Ix;
        public double Iy;
        public double Ix1;
        public double Iy1;
        public double Ix1y1;
        public double ct2;
        public double It;
        public double Iw;
        /// <summary>
        /// Set by refb and divided into the Mx terms of the GB50018 stability stresses in OutText.
        /// </summary>
        public double fb;

        /// <summary>
        /// Set by seceF. (xn, yn) is the centroid shift from the gross centroid, followed by the
        /// effective moments, area and principal angle ct2n. In the branch where nothing is
        /// removed, all of these equal the gross values.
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
        /// Moduli at corners 1 to 4. The plain ones come from seccale for the gross section, the
        /// n-suffixed ones from seceF for the effective section. Stresses are formed as M/W, so the
        /// sign of each W records which side of the axis the corner lies on.
        /// </summary>
        public double Wx1;
        public double Wx2;
        public double Wx3;
        public double Wx4;
        public double Wy1;
        public double Wy2;
        public double Wy3;
        public double Wy4;
        public double Wx1n;
        public double Wx2n;
        public double Wx3n;
        public double Wx4n;
        public double Wy1n;
        public double Wy2n;
        public double Wy3n;
        public double Wy4n;
        /// <summary>
        /// Set by Wfly from an Ifly that OutText computes, and read by the last stability stresses.
        /// </summary>
        public double Wfly1;
        public double Wfly2;
        public double Wfly3;
        public double Wfly4;

        /// <summary>
        /// Set by seceF: true when every plate's Be equals its Bc. OutText reads it right after
        /// each seceF call to decide whether f gets the cold-forming increase f2.
        /// </summary>
        private Boolean allEff;
        /// <summary>
        /// Formats an integer with the "d" specifier: plain digits, with a leading minus for
        /// negatives.
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for the formula lines. Magnitudes strictly between 0.0001 and 10000 get
        /// three decimals, magnitudes below 1e-20 become "0", and everything else gets an exponent
        /// form rewritten as SUP(10,n). Negative results are wrapped in parentheses so they read
        /// correctly after an operator, e.g. −2.5 becomes "(-2.500)".
        /// </summary>
        public static string ftostr(double a)
        {
            string ans;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                ans = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                ans = "0";
            }
            else
            {
                // Example: 12345.678 formats as 1.2346e+004. Splitting on 'e' gives "1.2346" and
                // "+004", the exponent parses to 4, and the result is 1.2346*SUP(10,4). Exactly
                // 10000 or 0.0001 also lands here, because both bounds above are strict.
                ans = a.ToString("e4");
                string[] vs = ans.Split('e');
                int j;
                j = Convert.ToInt32(vs[1]);
                ans = vs[0] +"*SUP(10," + j.ToString() + ")";
            }
            if (a < 0) ans = "(" + ans + ")";
            return ans;
        }
        /// <summary>
        /// Works like ftostr but with a wider fixed-point band (1e-8 to 1e8), no SUP rewriting and
        /// no parentheses around negatives, so 1e9 comes out as 1.0000e+009.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string ans;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                ans = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                ans = "0";
            }
            else
            {
                ans = a.ToString("e4");
            }
            return ans;
        }
        /// <summary>
        /// Computes the gross properties, stores them in fields and returns their report text. Must
        /// run before refb, seceF and Wfly, which read Ix, Iy, It, Iw, ct2 and the moduli set here.
        /// </summary>
        public string seccale()
        {
            string s = "";
            // Centreline lengths are e1 = h − t, e2 = b − t and e3 = a − t/2. For h = 160, b = 60,
            // t = 2, a = 20 these are 158, 58 and 19. That gives area = (158 + 2·58 + 2·19)·2 =
            // 624 mm² and It = 312·2³/3 = 832 mm⁴.
            double e1 = h - t;
            double e2 = b - t;
            double e3 = a - t / 2;
            double ra = ct * Math.PI / 180;
            area = (e1 + e2 * 2 + e3 * 2) * t;
            Ix1 = e1 * e1 * e1 * t / 12 + (e2 + e3) * e1 * e1 * t / 2 - e3 * e3 * e1 * t
                     * Math.Sin(ra) + 2 * e3 * e3 * e3 * t * Math.Sin(ra) * Math.Sin(ra) / 3;
            Iy1 = 2 * e2 * e2 * e2 * t / 3 + 2 * e3 * e2 * e2 * t + 2 * e3 * e3 * e2 * t
                          * Math.Cos(ra) + 2 * e3 * e3 * e3 * t * Math.Cos(ra) * Math.Cos(ra) / 3;
            Ix1y1 = -e1 * e2 * e2 * t / 2 - e1 * e3 * e2 * t + e3 * e3 * e2
                * t * Math.Sin(ra) - e1 / 2 * e3 * e3 * t * Math.Cos(ra)
                + 2 * e3 * e3 * e3 * t * Math.Sin(ra) * Math.Cos(ra) / 3;

            // Math.Atan returns values within ±π/2, so ct2 lies within ±π/4. Equal Ix1 and Iy1
            // make the quotient infinite and ct2 exactly ±π/4. If Ix1y1 is also zero, the quotient
            // is NaN, and so is every principal value derived from it.
            ct2 = 0.5 * Math.Atan(2 * Ix1y1 / (Iy1 - Ix1));

            // Rotates the x1/y1 moments and product through ct2. Ix + Iy equals Ix1 + Iy1 for any
            // ct2, which gives a quick check after edits here.
            Ix = Ix1 * Math.Cos(ct2) * Math.Cos(ct2) + Iy1 * Math.Sin(ct2) * Math.Sin(ct2)
                - 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);
            Iy = Ix1 * Math.Sin(ct2) * Math.Sin(ct2) + Iy1 * Math.Cos(ct2) * Math.Cos(ct2)
                + 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);
            It = (e1 + e2 * 2 + e3 * 2) * t * t * t / 3;
            // df and bd feed only Iw. bd is divided by e1 and by the total centreline length, so a
            // zero web length makes Iw NaN or infinite.
            double df = 2 * e2 * Math.Sin(ra) + e1 * Math.Cos(ra);
            double bd = (e2 * e1 * (e2 + e3 * 2) + e3 * e3 * df) / (e1 + e2 * 2 + e3 * 2) / e1; 
            Iw = t / 12 * (2 * e1 *e1 *bd *bd *bd + 3 *e1 *e1 *e1 *bd *bd + 2 * e1 * e1 * (e2-bd) * (e2-bd) * (e2-bd) + 6 * e3 * e1 * e1 *(e2-bd) * (e2-bd) + 6 * e3 * e3 * e1 * (e2-bd) * df + 2 * e3 * e3 * e3 * df * df);
            // Corner 2 (b, h/2) lies h2 from the centroid, at angle2 measured from the web.
            // Corners 3 and 4 take the negated moduli of corners 1 and 2, because (0, −h/2) and
            // (−b, −h/2) mirror them through the centroid.
            double angle2 = Math.Atan2(b, h / 2);
            double h2 = Math.Sqrt(h * h / 4 + b * b);
            Wx1 = Ix / (-h / 2 * Math.Cos(ct2));
            Wx3 = -Wx1;
            Wx2 = Ix / (-h2 * Math.Cos(angle2 - ct2));
            Wx4 = -Wx2;
            Wy1 = Iy / (h / 2 * Math.Sin(ct2));
            Wy3 = -Wy1;
            Wy2 = Iy / (-h2 * Math.Sin(angle2 - ct2));
            Wy4 = -Wy2;
            // Each report line starts with "\r" and a one-character code, and values are printed
            // to three decimals with their units.
            s = s + "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.9截面特性近似计算公式，得Z型截面特性如下：" 
                + "\r4 A=" + area.ToString("f3") + "mm²"
                + "\r4 I<sub>x1</sub>=" + Ix1.ToString("f3") + "mm⁴"
                + "\r4 I<sub>y1</sub>=" + Iy1.ToString("f3") + "mm⁴"
                + "\r4 I<sub>x1y1</sub>=" + Ix1y1.ToString("f3") + "mm⁴"
                + "\r4 主轴方向角=" + (ct2 * 180 / Math.PI).ToString("f3")  + "度"
                + "\r4 主轴I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴"
                + "\r4 主轴I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴"
                + "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴"
                + "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶"
                + "\r4 外翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx1.ToString("f3") + "mm³"
                           + "   Wy=" + Wy1.ToString("f3") + "mm³"
                + "\r4 外翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx2.ToString("f3") + "mm³"
                           + "   Wy=" + Wy2.ToString("f3") + "mm³"
                + "\r4 内翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx3.ToString("f3") + "mm³"
                           + "   Wy=" + Wy3.ToString("f3") + "mm³"
                + "\r4 内翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx4.ToString("f3") + "mm³"
                           + "   Wy=" + Wy4.ToString("f3") + "mm³"
                ;
            return s;
        }
        /// <summary>
        /// Computes the GB50018 bending stability coefficient, stores it in fb and returns the
        /// formulas, the substituted values when is_simple is false, and the result. Reads Iw, Iy,
        /// It, Ix and area, so seccale must run first.
        /// </summary>
        public string refb(bool is_simple)
        {
            string s = "";
            double i0, e, h, k, a1, u, th, be;
            // The span band chooses be, u and th. be scales the span into b1, the length the
            // printed formula calls l0: for L = 6, b1 = 0.5·6·1000 = 3000 mm.
            if (L <= 4)
            {
                be = 1;
                u = 1.13;
                th = 0.46;
            }
            else if (L <= 6)
            {
                be = 0.5;
                u = 1.35;
                th = 0.14;
            }
            else
            {
                be = 0.33;
                u = 1.37;
                th = 0.06;
            }
            double b1 = be * L * 1000;
            // The local h is half of this.h, so k = 2·th·(this.h/2)/this.h reduces to th, e.g.
            // 0.14 for a 6 m span.
            h = this.h / 2;
            a1 = 4 * Iw / this.h / this.h / Iy + 0.156 * It / Iy * (b1 / this.h) * (b1 / this.h);
            k = 2 * th * h / this.h;

            // i0 comes from Iy and area, and e = b1/i0: b1 = 3000 and i0 = 20 give e = 150.
            i0 = Math.Sqrt(Iy / area);
            e = (b1 / i0);
            // sMat + 1 undoes the constructor's minus one, so this is the same material OutText
            // uses.
            matF mf = new matF(sMat + 1);
            fb = 4320 * area * this.h * u / e / e / Ix * this.h / 2 * (Math.Sqrt(k * k + a1) + k) * (235 / mf.Mat_fy);

            s += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            s += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            s += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            s += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            if (!is_simple)
            {
                s = s + "\r8" + "ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(this.h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(b1) + "/" + ftostr(this.h) + "),2)#=#" + ftostr(a1) + ";"
                    + "\r8" + "η#=#2*" + ftostr(th) + "*" + ftostr(h) + "/(" + ftostr(this.h) + ")#=#" + ftostr(k) + ";"
                    + "\r8" + "SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(this.h) + "*" + ftostr(u) + "/(SUP(" + ftostr(e) + ",2)*" + ftostr(Ix * 2 / this.h) + ")*ROOT(SUP(" + ftostr(k) + ",2)+" + ftostr(k) + ")*(235.0/" + ftostr(mf.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            s = s + "\r5整体稳定系数为：" + fb.ToString("f3");
            // Coefficients above 0.7 are reduced, e.g. fb = 0.9 becomes 1.091 − 0.274/0.9 ≈ 0.787.
            // The field keeps the reduced value, and that is what OutText divides by.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                s += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                s += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                s = s + "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return s;
        }
        /// <summary>
        /// Shifts a point by (−x0, −y0) and rotates it by ct radians, returning x' = dx·cos ct −
        /// dy·sin ct. Together with tranY it gives corner coordinates about a chosen origin and
        /// axis angle.
        /// </summary>
        public double tranX(double x, double y, double x0, double y0, double ct)
        {
            double xx = x - x0;
            double yy = y - y0;
            xx = xx * Math.Cos(ct) - yy * Math.Sin(ct);
            return xx;
        }
        /// <summary>
        /// Returns y' = dy·cos ct + dx·sin ct. With ct = 0, both methods reduce to the plain
        /// offsets.
        /// </summary>
        public double tranY(double x, double y, double x0, double y0, double ct)
        {
            double xx = x - x0;
            double yy = y - y0;
            yy = yy * Math.Cos(ct) + xx * Math.Sin(ct);
            return yy;
        }
        /// <summary>
        /// Divides Ifly by each corner's rotated x coordinate about the gross centroid, using ct2,
        /// and returns the report lines. Corners 1 and 3 get x = ∓(h/2)·sin ct2, so when ct2 is
        /// zero those divisions yield infinity.
        /// </summary>
        public string Wfly(double Ifly)
        {
            string s = "求自由翼缘及1/6腹板对主轴y的截面模量";
            double x1 = tranX(0, h / 2, 0, 0, ct2);
            double x2 = tranX(b, h / 2, 0, 0, ct2);
            double x3 = tranX(0, -h / 2, 0, 0, ct2);
            double x4 = tranX(-b, -h / 2, 0, 0, ct2);
            Wfly1 = Ifly / x1;
            Wfly2 = Ifly / x2;
            Wfly3 = Ifly / x3;
            Wfly4 = Ifly / x4;

            s = s + "\r4 外翼缘内角点截面对主轴y模量W<sub>fly1</sub>=" + Wfly1.ToString("f3") + "mm³";
            s = s + "\r4 外翼缘外角点截面对主轴y模量W<sub>fly2</sub>=" + Wfly2.ToString("f3") + "mm³";
            s = s + "\r4 内翼缘内角点截面对主轴y模量W<sub>fly3</sub>=" + Wfly3.ToString("f3") + "mm³";
            s = s + "\r4 内翼缘外角点截面对主轴y模量W<sub>fly4</sub>=" + Wfly4.ToString("f3") + "mm³";

            return s;
        }
        /// <summary>
        /// Turns the four gross corner stresses (compression positive) into an effective section.
        /// The outer flange is bounded by sig1 and sig2, the web by sig1 and sig3, and the inner
        /// flange by sig3 and sig4. Results go into the n-suffixed fields and allEff; the text is
        /// returned to the caller.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double f, bool is_simple)
        {
            string s = "";
            s += "\r\r42、计算各板件有效宽度:";
            double df, bc, adf, abc, ff, af;
            pre_plate p1, p2, p3;
            // Each plate is built with its larger end stress first. The outer flange is compu type
            // when its tip stress sig2 exceeds sig1, otherwise intern; the inner flange mirrors
            // this with sig4 and sig3. The web is always edge type.
            if (sig2 > sig1)
                p1 = new pre_plate(sig2, sig1, rectType.compu, b, t);
            else
                p1 = new pre_plate(sig1, sig2, rectType.intern, b, t);
            if (sig1 > sig3)
                p2 = new pre_plate(sig1, sig3, rectType.edge, h, t);
            else
                p2 = new pre_plate(sig3, sig1, rectType.edge, h, t);
            if (sig4 > sig3)
                p3 = new pre_plate(sig4, sig3, rectType.compu, b, t);
            else
                p3 = new pre_plate(sig3, sig4, rectType.intern, b, t);
            // Each step runs only for a plate with some compression, and all calc_k calls come
            // first. That order matters because calc_k1 takes a neighbour's k: the web's for each
            // flange, and for the web, the k of the flange meeting its larger end stress.
            if (sig2 > 0 || sig1 > 0)            
                s += "\r4◇外翼缘板件稳定系数:" + p1.calc_k(is_simple);            
            if (sig1 > 0 || sig3 > 0)
                s += "\r4◇腹板板件稳定系数:" + p2.calc_k(is_simple);            
            if (sig4 > 0 || sig3 > 0)
                s += "\r4◇内翼缘板件稳定系数:" + p3.calc_k(is_simple);
            // Each calc_be is given the larger end stress of its own plate.
            if (sig2 > 0 || sig1 > 0)
            {
                s += "\r4◇外翼缘板组约束系数:" + p1.calc_k1(h, p2.k, is_simple);
                s += "\r4◇外翼缘有效宽度:" + p1.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                s += "\r4◇腹板板组约束系数:";
                if (sig1 > sig3)
                    s += p2.calc_k1(b, p1.k, is_simple);
                else
                    s += p2.calc_k1(b, p3.k, is_simple);
                s += "\r4◇腹板有效宽度:" + p2.calc_be(Math.Max(sig3, sig1), is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                s += "\r4◇内翼缘板组约束系数:" + p3.calc_k1(h, p2.k, is_simple);
                s += "\r4◇内翼缘有效宽度:" + p3.calc_be(Math.Max(sig4, sig3), is_simple);
            }
            // df, adf and ff are the offsets that place each removed strip below, and bc, abc and
            // af are its length Bc − Be. Which pre_plate value feeds the offset depends on which
            // end stress was passed first.
            if (sig2 > sig1)
                df = b - p1.Bc + p1.Be2;
            else
                df = p1.Be1;
            bc = p1.Bc - p1.Be;
            if (sig1 > sig3)
                adf = p2.Be1;
            else
                adf = h - p2.Bc + p2.Be2;
            abc = p2.Bc - p2.Be;       
            if (sig4 > sig3)
                ff = b - p3.Bc + p3.Be2;
            else
                ff = p3.Be1;
            af = p3.Bc - p3.Be;
            // A plate with both end stresses tensile has nothing removed. The tests are strict, so
            // a zero end stress beside a tensile one keeps the lengths taken from pre_plate.
            if (sig2 < 0 && sig1 < 0)
            {
                df = 0;
                bc = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                adf = 0;
                abc = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                ff = 0;
                af = 0;
            }
            s += "\r\r43、有效截面特性计算:";
            // When Be equals Bc on all three plates, nothing is removed and the gross values are
            // copied. This includes ct2n, which OutText needs in either branch to resolve the
            // strength loads.
            if (p1.Be == p1.Bc && p3.Be == p3.Bc && p2.Be == p2.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                ct2n = ct2;

                Wx1n = Wx1; Wx2n = Wx2; Wx3n = Wx3; Wx4n = Wx4;
                Wy1n = Wy1; Wy2n = Wy2; Wy3n = Wy3; Wy4n = Wy4;
                s += "\r4全截面有效";
                allEff = true;
            }
            else
            {
                // The shift is each removed strip's area times its position about the gross
                // centroid, negated and divided by the remaining area. Example: a web strip alone
                // with abc = 20, adf = 40, h = 160, t = 2 and area = 624 has its centre at y = 30,
                // so yn = −1200/584 ≈ −2.055 mm and xn = 0.
                xn = (-bc * t * (df + bc / 2) - af * t * (-ff - af / 2)) / (area - bc * t - af * t - abc * t);
                yn = (-bc * t * (h / 2 - t / 2) - af * t * (-h / 2 + t / 2) - abc * t * (h / 2 - adf - abc / 2)) / (area - bc * t - af * t - abc * t);
                s += "\r4以原形心为原点在屋面坐标系下，扣除失效部分后的截面形心坐标:";
                s += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                s += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                s += "\r4对新轴的截面有效惯性矩:";
                // Parallel-axis step: the gross moment is moved to the new centroid (area·yn²),
                // then each removed strip's own moment and its area times its squared distance
                // from the new centroid are subtracted.
                Ix1n = Ix1 + area * yn * yn - bc * t*t * t / 12
                    - bc * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn)
                    - af * t * t * t / 12
                    - af * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 +  yn)
                    - t * abc * abc * abc / 12
                    - abc * t * (h / 2 - t / 2 - yn - adf - abc / 2) * (h / 2 - t / 2 - yn - adf - abc / 2);
                Iy1n = Iy1 + area * xn * xn
                    - t * bc * bc * bc / 12
                    - bc * t * (df + bc / 2 - xn) * (df + bc / 2 - xn)
                    - t * af * af * af / 12
                    - af * t * (ff + af / 2 + xn) * (ff + af / 2 + xn)
                    - abc * t * t * t / 12
                    - abc * t * xn * xn;
                Ix1y1n = Ix1y1 + area * (-xn) * (-yn)
                    - bc * t * (h / 2 - t / 2 - yn) * (df + bc / 2 - xn)
                    - af * t * (-(h / 2 - t / 2 + yn)) * (-(ff + af / 2 + xn))
                    - abc * t * (h / 2 - adf - abc / 2 - yn) * (-xn);
                arean = area - bc * t - af * t - abc * t;
                // Same principal rotation as seccale, now applied to the effective moments; the
                // infinite and NaN quotient cases apply here too.
                ct2n = 0.5 * Math.Atan(2 * Ix1y1n / (Iy1n - Ix1n));
                Ixn = Ix1n * Math.Cos(ct2n) * Math.Cos(ct2n) + Iy1n * Math.Sin(ct2n) * Math.Sin(ct2n)
                    - 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);
                Iyn = Ix1n * Math.Sin(ct2n) * Math.Sin(ct2n) + Iy1n * Math.Cos(ct2n) * Math.Cos(ct2n)
                    + 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);

                //W1,2,3,4计算，有效截面对心轴屋面系ws应力计算            
                double x1 = tranX(0, h / 2, xn, yn, ct2n);
                double y1 = tranY(0, h / 2, xn, yn, ct2n);
                double x2 = tranX(b, h / 2, xn, yn, ct2n);
                double y2 = tranY(b, h / 2, xn, yn, ct2n);
                double x3 = tranX(0, -h / 2, xn, yn, ct2n);
                double y3 = tranY(0, -h / 2, xn, yn, ct2n);
                double x4 = tranX(-b, -h / 2, xn, yn, ct2n);
                double y4 = tranY(-b, -h / 2, xn, yn, ct2n);
                // Each modulus is the principal moment over the corner's negated coordinate about
                // (xn, yn) at angle ct2n. The report prints absolute values, but OutText divides
                // by the signed ones.
                Wx1n = Ixn / (-y1);
                Wx2n = Ixn / (-y2);
                Wx3n = Ixn / (-y3);
                Wx4n = Ixn / (-y4);
                Wy1n = Iyn / (-x1);
                Wy2n = Iyn / (-x2);
                Wy3n = Iyn / (-x3);
                Wy4n = Iyn / (-x4);
                s = s + "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                s = s + "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                s = s + "\r4Arean:" + arean.ToString("f3") + "mm²";
                s = s + "\r4 外翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Math.Abs(Wx1n).ToString("f3") + "mm³"
                           + "   Wyn=" + Math.Abs(Wy1n).ToString("f3") + "mm³"
                + "\r4 外翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Math.Abs(Wx2n).ToString("f3") + "mm³"
                           + "   Wyn=" + Math.Abs(Wy2n).ToString("f3") + "mm³"
                + "\r4 内翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Math.Abs(Wx3n).ToString("f3") + "mm³"
                           + "   Wyn=" + Math.Abs(Wy3n).ToString("f3") + "mm³"
                + "\r4 内翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Math.Abs(Wx4n).ToString("f3") + "mm³"
                           + "   Wyn=" + Math.Abs(Wy4n).ToString("f3") + "mm³"
                ;
                allEff = false;
            }
            return s;
        }
        /// <summary>
        /// Only the element name decides which field is set. Unmatched elements are skipped,
        /// missing ones leave their field at zero, and a repeated element overwrites the earlier
        /// value.
        /// </summary>
        public wbeamzData(string xmlData)
        {
            XmlReader xr = XmlReader.Create(new StringReader(xmlData));
            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    switch (xr.Name)
                    {
                        case "Z型墙梁":
                            // A missing Code or Double attribute reads as null, which gives code =
                            // 1 and BB = 0.
                            if (xr["Code"] == "冷弯薄壁型钢结构技术规范") code = 0;
                            else code = 1;
                            if (xr["Double"] == "是") BB = 1;
                            else BB = 0;
                            break;
                        case "材料信息":
                            sMat = Convert.ToInt32(xr["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the element's text content, so each of these
                            // elements must hold a bare number.
                            L = Convert.ToDouble(xr.ReadString());
                            break;
                        case "W_Dis":
                            S = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Dead_L":
                            p0 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(xr.ReadString());
                            break;

                        case "h":
                            h = Convert.ToDouble(xr.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(xr.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(xr.ReadString());
                            break;
                        case "a":
                            a = Convert.ToDouble(xr.ReadString());
                            break;
                        case "ct":
                            ct = Convert.ToDouble(xr.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(xr.ReadString());
                            break;
                        case "I1":
                            I1 = Convert.ToDouble(xr.ReadString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report in this order: inputs, gross section, deflection, windward strength,
        /// suction strength, GB50018 suction stability and, when code is 1, the CECS102 Appendix E
        /// check. Stages reuse locals and fields set by earlier stages, so they cannot be reordered
        /// freely. When is_simple is false, a substituted-value line follows each formula.
        /// </summary>
        public string OutText(bool is_simple)
        {
            matF mat = new matF(sMat + 1);
            string s = "";
            if (code == 1)//两个规范计算
                s = s + "\r4计算依据是" + "《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》";
            else
                s = s + "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》";
            s = s + "\r2" + "已知参数" + "\r4" + "材料: " + mat.Mat_name;
            s += "\r4墙梁跨度: " + Convert.ToString(L) + "m";
            s += "\r4墙梁间距: " + Convert.ToString(S) + "m";
            s += "\r4墙面板重: " + Convert.ToString(p0) + "kN/m²";
            s += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
            s += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
            s += "\r4" + "Z型墙梁截面:(外翼缘指向下) ";
            s += "\r4h: " + Convert.ToString(h) + "mm";
            s += "\r4b: " + Convert.ToString(b) + "mm";
            s += "\r4t: " + Convert.ToString(t) + "mm";
            s += "\r4a: " + Convert.ToString(a) + "mm";
            s += "\r4卷边角: " + Convert.ToString(ct) + "度";
            s += "\r4净截面系数: " + Convert.ToString(se);
            if (code == 1)
                s = s + "\r4墙面板每米宽的有效截面惯性矩: " + Convert.ToString(I1) + "mm⁴";
            // These brace lines follow the same span bands that refb and the moment coefficients
            // below use.
            if (L > 4 && L <= 6)
                s += "\r4考虑一根拉条";
            if (L > 6)
                s += "\r4考虑两根拉条";
            if (L <= 4)
                s += "\r4不考虑拉条";
            // BB affects this line and whether the bimoment is computed in each load case.
            if (BB == 0)
                s += "\r4计算不考虑双向力矩: ";
            else
                s += "\r4计算考虑双向力矩: ";

            s = s + "\r2" + "墙梁计算";
            // seccale runs here, before anything reads the section fields.
            s = s + "\r4" + "截面特性计算:" + seccale();

            // Scales area in mm² by 7.85/1000 to the printed kg/m figure: the 624 mm² example
            // gives 4.898 kg/m.
            s = s + "\r4" + "该截面重量: " + (area / 1000 * 7.85).ToString("f3") + "kg/m";
            s = s + "\r3挠度计算";
            // Later lines use these as Mx = qxx·L²/i1, My = a1·qyy·L²/i2 and Vy = va·qyy·L. The
            // starting values serve L ≤ 4 and carry into the suction section, because only the L >
            // 4 branches reassign them. i3 divides the vertical deflection.
            double i1 = 8;
            double i2 = 8;
            double i3 = 76.8;
            double va = 0.5;
            double a1 = 1;
            // Unfactored vertical load in kN/m: panel weight times spacing plus
            // area·7.85/1000·9.8/1000. The horizontal load takes the larger of suction and
            // pressure.
            double qb = (p0) * S + (area) * 7.85 / 1000 * 9.8 / 1000;
            double qw = Math.Max(p3, p4) * S;
            if (L > 4 && L <= 6)
            {
                i3 = 3071;
            }
            if (L > 6)
            {
                i3 = 11965;
            }
            s = s + "\r4垂直线荷载: " + qb.ToString("f3") + "kN/m";
            s = s + "\r4水平线荷载: " + qw.ToString("f3") + "kN/m";
            // Results are in mm, since kN/m equals N/mm and L·1000 is in mm; 206000 is the E the
            // printed formulas substitute. Example: qb = 0.5, L = 6, i3 = 3071, Iy1 = 2e6 gives w
            // ≈ 0.512 mm against a limit of 6000/150 = 40 mm.
            double w = qb * L * 1000 * L * 1000 * L * 1000 * L * 1000 / i3 / 206000 / Iy1;
            s += "\r4挠度容许值L/150为: " + (L * 1000 / 150).ToString("f3") + "mm";
            s += "\r4垂直挠度为: " + w.ToString("f3") + "mm";
            // Failure lines use code 'a' and passes use '5'; every later check follows the same
            // pattern.
            if (w > L * 1000 / 150) s += "\ra垂直挠度超限，不满足！！！\r";
            else s += "\r5垂直挠度满足！\r";
            double u = 5 * qw * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix1;
            s += "\r4水平位移为: " + u.ToString("f3") + "mm";
            if (u > L * 1000 / 150) s += "\ra水平位移太大，不满足！！！\r";
            else s += "\r5水平位移满足！\r";
            //迎风
            s = s + "\r3迎风下计算";
            // f and fv are compared with stresses; E enters only the cold-forming factor f2. A
            // material named Q345 selects the second set and any other name the first.
            double f = 205;
            double fv = 120;
            double E = 1.58;
            if (mat.Mat_name == "Q345")
            {
                f = 300;
                fv = 175;
                E = 1.48;
            }
            // Factored loads, then their components along the principal axes through ct2. The
            // suction section flips the sign of every qx term.
            double qx = 1.4 * p4 * S;
            double qy = 1.2 * (p0) * S + 1.2 * (area) * 7.85 / 1000 * 9.8 / 1000;
            double qxx = -qx * Math.Cos(ct2) + qy * Math.Sin(ct2);
            double qyy = qy * Math.Cos(ct2) + qx * Math.Sin(ct2);
            if (L > 4 && L <= 6)
            {
                i1 = 8;
                i2 = 32;
                a1 = -1;
                va = 0.625;
            }
            // For spans above 6 m the coefficients depend on the load components. If |qxx| is at
            // least three times |qyy| (e.g. qxx = 3, qyy = 1), the first set applies; otherwise
            // the second.
            if (L > 6)
            {
                va = 0.367;
                if (Math.Abs(qxx) >= 3 * Math.Abs(qyy))
                {
                    i1 = 8;
                    i2 = 360;
                    a1 = 1;
                }
                else
                {
                    i1 = 9;
                    i2 = 90;
                    a1 = -1;
                }
            }
            // L in metres squared times 10⁶ gives mm², so moments come out in N·mm. qxx = 1.5, L =
            // 6 and i1 = 8 give Mx = 6.75·10⁶ N·mm, printed as 6.750 kN.m.
            double Mx = 1 / i1 * qxx * L * L * 1000000;
            double My = a1 / i2 * qyy * L * L * 1000000;
            double Vx = 0.5 * qxx * L * 1000;
            double Vy = va * qyy * L * 1000;
            double BBB = 0;
            double al;
            // When BB is 1, al comes from It and Iw, tt combines qx·b/2 with qy·(h/2 + 15), and
            // the cosh factor uses half the span in mm. cosh(0) is 1.
            if (BB == 1)
            {
                al = Math.Sqrt(79000 * It / 206000 / Iw);
                double tt = -qx * b / 2 - qy * (h / 2 + 15);
                BBB = tt / al / al * (1 - Math.Cosh(0) / Math.Cosh(al * L * 1000 / 2));
            }
            s += "\r\r4一、剪应力计算:";
            s += "\r4" + "两向剪力分别垂直向V<sub>x</sub>:" + (Vy / 1000).ToString("f3") + "kN,水平向V<sub>y</sub>:"
                    + (Vx / 1000).ToString("f3") + "kN";
            // The larger of the two shear stresses is compared with fv. A flange length b of 2t or
            // less makes the ty divisor zero or negative.
            double tx = 3 * Vx / 2 / t / (h - 2 * t);
            double ty = 3 * Vy / 4 / t / (b - 2 * t);
            double tt2 = Math.Max(tx, ty);
            s += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            s += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            s += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(τ,x)#=#3*" + ftostr(Vy) + "/(4*" + ftostr((h - 2 * t)) + "*" + ftostr(t) + ")#=#" + ftostr(ty) + "#Mpa;";
                s = s + "\r8" + "SUB(τ,y)#=#3*" + ftostr(Vx) + "/(2*" + ftostr((h - 2 * t)) + "*" + ftostr(t) + ")#=#" + ftostr(tx) + "#Mpa;";
            }
            s = s + "\r4垂直向:" + ty.ToString("f3") + "Mpa,水平向:" + tx.ToString("f3") + "Mpa";
            s = s + "\r4最大剪应力:" + tt2.ToString("f3") + "Mpa,应力比为" + (tt2 / fv).ToString("f3");
            if (tt2 > fv) s += "\ra剪应力不满足！！！\r";
            else s += "\r5剪应力满足！\r";
            s = s + "\r\r4" + "二、计算受弯有效截面特性:";
            // Gross-section corner stresses; seceF uses them to replace the n-suffixed fields and
            // allEff for this load case.
            double s1 = Mx / Wx1 + My / Wy1;
            double s2 = Mx / Wx2 + My / Wy2;
            double s3 = Mx / Wx3 + My / Wy3;
            double s4 = Mx / Wx4 + My / Wy4;
            s = s + "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,1)#=#" + ftostr(Mx) + "/(" + ftostr(Wx1) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy1) + ")#=#" + ftostr(s1) + "#Mpa;";
            }
            s = s + "\r4" + "腹板上角点应力:" + s1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,2)#=#" + ftostr(Mx) + "/(" + ftostr(Wx2) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy2) + ")#=#" + ftostr(s2) + "#Mpa;";
            }
            s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,3)#=#" + ftostr(Mx) + "/(" + ftostr(Wx3) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy3) + ")#=#" + ftostr(s3) + "#Mpa;";
            }
            s = s + "\r4" + "腹板下角点应力:" + s3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,4)#=#" + ftostr(Mx) + "/(" + ftostr(Wx4) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy4) + ")#=#" + ftostr(s4) + "#Mpa;";
            }
            s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";

            s += seceF(s1, s2, s3, s4, f, is_simple);

            s = s + "\r\r4" + "三、强度计算:";
            double f2;
            if (allEff)
            {
                // The increase applies only when allEff is true. The angle factor is 1 for ct =
                // 90°, so E = 1.58, t = 2 and area = 624 give f2 = 1 + 8.96·4/624 ≈ 1.057, raising
                // f from 205 to about 216.8.
                f2 = 1 + (12 * E - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2 / Math.PI) / area * t;
                f *= f2;
                s = s + "\r4" + "全截面有效，考虑冷弯效应，强度设计值提高" + f2.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
            }
            // The loads are re-resolved with ct2n, so seceF must already have run. The i1, i2 and
            // a1 chosen earlier with ct2 are kept.
            qxx = -qx * Math.Cos(ct2n) + qy * Math.Sin(ct2n);
            qyy = qy * Math.Cos(ct2n) + qx * Math.Sin(ct2n);
            Mx = 1 / i1 * qxx * L * L * 1000000;
            My = a1 / i2 * qyy * L * L * 1000000;
            // Mw multiplies BBB/Iw at corners 1 and 3, and Mn at corners 2 and 4. For h = 160 and
            // b = 60: Mw = 160·3600/560·1.25 ≈ 1285.7 and Mn = 2112000/560·0.8 ≈ 3017.1. They are
            // computed only here and reused by the suction and stability checks.
            double Mw = h * b * b / (4 * b + 2 * h);
            double Mn = (h * b * b + b * h * h) / (4 * b + 2 * h);
            if (h < 160)
            {
                Mw = Mw * 1.35;
                Mn = Mn * 0.75;
            }
            else
            {
                Mw = Mw * 1.25;
                Mn = Mn * 0.8;
            }
            s = s + "\r4对垂直轴弯矩M<sub>x</sub>:" + (Mx / 1000000).ToString("f3") + "kN.m,对水平轴弯矩M<sub>y</sub>:" + (My / 1000000).ToString("f3") + "kN.m";
            s += "\r4双力矩B:" + (BBB / 1000000000).ToString("f3") + "kN.m²";
            double ms = 0;
            // ms keeps the signed stress of largest magnitude over the four corners, and on a tie
            // the earlier corner stays. The bending part is divided by se before the bimoment term
            // is added.
            s1 = (Mx / Wx1n + My / Wy1n) / se - BBB / Iw * Mw;
            if (Math.Abs(s1) > Math.Abs(ms))
                ms = s1;
            s2 = (Mx / Wx2n + My / Wy2n) / se + BBB / Iw * Mn;
            if (Math.Abs(s2) > Math.Abs(ms))
                ms = s2;
            s3 = (Mx / Wx3n + My / Wy3n) / se - BBB / Iw * Mw;
            if (Math.Abs(s3) > Math.Abs(ms))
                ms = s3;
            s4 = (Mx / Wx4n + My / Wy4n) / se + BBB / Iw * Mn;
            if (Math.Abs(s4) > Math.Abs(ms))
                ms = s4;
            s += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            s += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)+B/SUB(W,ω);5.3.3-1";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,1)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx1n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy1n) + "))/" + ftostr(se) + "+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s1) + "#Mpa;";
            }
            s = s + "\r4" + "腹板外角点应力:" + s1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,2)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx2n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy2n) + "))/" + ftostr(se) + "+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s2) + "#Mpa;";
            }
            s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,3)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx3n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy3n) + "))/" + ftostr(se) + "+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s3) + "#Mpa;";
            }
            s = s + "\r4" + "腹板内角点应力:" + s3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,4)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx4n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy4n) + "))/" + ftostr(se) + "+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s4) + "#Mpa;";
            }
            s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";
            // f here still includes f2 whenever it applied.
            s = s + "\r5" + "最大应力:" + ms.ToString("f3") + "Mpa,应力比:" + Math.Abs(ms / f).ToString("f3");
            if (Math.Abs(ms) > f) s += "\ra迎风下强度不满足！！！\r";
            else s += "\r5迎风下强度满足！\r";

            //吸力
            s = s + "\r3风吸力下计算";
            // Resets the strengths because f was multiplied by f2 above; without this, the suction
            // check would start from an already increased value.
            f = 205;
            fv = 120;
            E = 1.58;
            if (mat.Mat_name == "Q345")
            {
                f = 300;
                fv = 175;
                E = 1.48;
            }

            // The suction load uses p3, and the qx terms change sign in both principal components
            // and in tt below.
            qx = 1.4 * p3 * S;//吸力
            qy = 1.2 * (p0) * S + 1.2 * (area) * 7.85 / 1000 * 9.8 / 1000;
            qxx = qx * Math.Cos(ct2) + qy * Math.Sin(ct2);
            qyy = qy * Math.Cos(ct2) - qx * Math.Sin(ct2);
            // Same span bands as the windward case. For spans above 6 m the |qxx| ≥ 3|qyy| choice
            // is made again with the suction components.
            if (L > 4 && L <= 6)
            {
                i1 = 8;
                i2 = 32;
                a1 = -1;
                va = 0.625;
            }
            if (L > 6)
            {
                va = 0.367;
                if (Math.Abs(qxx) >= 3 * Math.Abs(qyy))
                {
                    i1 = 8;
                    i2 = 360;
                    a1 = 1;
                }
                else
                {
                    i1 = 9;
                    i2 = 90;
                    a1 = -1;
                }
            }
            Mx = 1 / i1 * qxx * L * L * 1000000;
            My = a1 / i2 * qyy * L * L * 1000000;
            Vx = 0.5 * qxx * L * 1000;
            Vy = va * qyy * L * 1000;
            BBB = 0;
            if (BB == 1)
            {
                al = Math.Sqrt(79000 * It / 206000 / Iw);
                double tt = qx * b / 2 - qy * (h / 2 + 15);
                BBB = tt / al / al * (1 - Math.Cosh(0) / Math.Cosh(al * L * 1000 / 2));
            }
            s += "\r\r4" + "一、剪应力计算:";
            s += "\r4" + "两向剪力分别垂直向V<sub>x</sub>:" + (Vy / 1000).ToString("f3") + "kN,水平向V<sub>y</sub>:"
                    + (Vx / 1000).ToString("f3") + "kN";
            tx = 3 * Vx / 2 / t / (h - 2 * t);
            ty = 3 * Vy / 4 / t / (b - 2 * t);
            tt2 = Math.Max(tx, ty);
            s += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            s += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            s += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(τ,x)#=#3*" + ftostr(Vy) + "/(4*" + ftostr((h - 2 * t)) + "*" + ftostr(t) + ")#=#" + ftostr(ty) + "#Mpa;";
                s = s + "\r8" + "SUB(τ,y)#=#3*" + ftostr(Vx) + "/(2*" + ftostr((h - 2 * t)) + "*" + ftostr(t) + ")#=#" + ftostr(tx) + "#Mpa;";
            }
            s = s + "\r4" + "垂直向:" + ty.ToString("f3") + "Mpa,水平向:" + tx.ToString("f3") + "Mpa";
            s = s + "\r4" + "最大剪应力:" + tt2.ToString("f3") + "Mpa,应力比为" + (tt2 / fv).ToString("f3");
            if (tt2 > fv) s += "\ra剪应力不满足！！！\r";
            else s += "\r5剪应力满足！\r";
            s = s + "\r\r4" + "二、计算受弯有效截面特性:";
            s1 = Mx / Wx1 + My / Wy1;
            s2 = Mx / Wx2 + My / Wy2;
            s3 = Mx / Wx3 + My / Wy3;
            s4 = Mx / Wx4 + My / Wy4;
            s = s + "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,1)#=#" + ftostr(Mx) + "/(" + ftostr(Wx1) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy1) + ")#=#" + ftostr(s1) + "#Mpa;";
            }
            s = s + "\r4" + "腹板上角点应力:" + s1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,2)#=#" + ftostr(Mx) + "/(" + ftostr(Wx2) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy2) + ")#=#" + ftostr(s2) + "#Mpa;";
            }
            s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,3)#=#" + ftostr(Mx) + "/(" + ftostr(Wx3) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy3) + ")#=#" + ftostr(s3) + "#Mpa;";
            }
            s = s + "\r4" + "腹板下角点应力:" + s3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,4)#=#" + ftostr(Mx) + "/(" + ftostr(Wx4) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy4) + ")#=#" + ftostr(s4) + "#Mpa;";
            }
            s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";
            // This second call overwrites the n-suffixed fields and allEff. Everything after it,
            // including both stability checks, uses the suction effective section.
            s += seceF(s1, s2, s3, s4, f, is_simple);

            s = s + "\r\r4" + "三、强度计算:";
            if (allEff)
            {
                f2 = 1 + (12 * E - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2 / Math.PI) / area * t;
                f *= f2;
                s = s + "\r4" + "全截面有效，考虑冷弯效应，强度设计值提高" + f2.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
            }
            // Re-resolved with the suction ct2n. Mw and Mn are carried over from the windward
            // section, since they depend only on h and b.
            qxx = qx * Math.Cos(ct2n) + qy * Math.Sin(ct2n);
            qyy = qy * Math.Cos(ct2n) - qx * Math.Sin(ct2n);
            Mx = 1 / i1 * qxx * L * L * 1000000;
            My = a1 / i2 * qyy * L * L * 1000000;
            s = s + "\r4对垂直轴弯矩M<sub>x</sub>:" + (Mx / 1000000).ToString("f3") + "kN.m,对水平轴弯矩M<sub>y</sub>:" + (My / 1000000).ToString("f3") + "kN.m";
            s += "\r4双力矩B:" + (BBB / 1000000000).ToString("f3") + "kN.m²";
            ms = 0;
            s1 = (Mx / Wx1n + My / Wy1n) / se - BBB / Iw * Mw;
            if (Math.Abs(s1) > Math.Abs(ms))
                ms = s1;
            s2 = (Mx / Wx2n + My / Wy2n) / se + BBB / Iw * Mn;
            if (Math.Abs(s2) > Math.Abs(ms))
                ms = s2;
            s3 = (Mx / Wx3n + My / Wy3n) / se - BBB / Iw * Mw;
            if (Math.Abs(s3) > Math.Abs(ms))
                ms = s3;
            s4 = (Mx / Wx4n + My / Wy4n) / se + BBB / Iw * Mn;
            if (Math.Abs(s4) > Math.Abs(ms))
                ms = s4;
            s += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            s += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)+B/SUB(W,ω);5.3.3-1";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,1)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx1n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy1n) + "))/" + ftostr(se) + "+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s1) + "#Mpa;";
            }
            s = s + "\r4" + "腹板外角点应力:" + s1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,2)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx2n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy2n) + "))/" + ftostr(se) + "+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s2) + "#Mpa;";
            }
            s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,3)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx3n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy3n) + "))/" + ftostr(se) + "+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s3) + "#Mpa;";
            }
            s = s + "\r4" + "腹板内角点应力:" + s3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,4)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx4n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy4n) + "))/" + ftostr(se) + "+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s4) + "#Mpa;";
            }
            s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";
            s = s + "\r5" + "风吸力下强度最大应力:" + ms.ToString("f3") + "Mpa,应力比:" + Math.Abs(ms / f).ToString("f3");
            if (Math.Abs(ms) > f) s += "\ra风吸力下强度不满足！！！\r";
            else s += "\r5风吸力下强度满足！\r";

            // The stability checks compare against f without the cold-forming increase, which
            // applies only to the strength checks.
            f = (mat.Mat_name == "Q345") ? 300 : 205;
            // From here on f is the base strength without f2, as the preceding comment notes.
            s = s + "\r\r4" + "四、按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定:";
            s += "\r41、求受弯构件整体稳定系数：";
            // l0 is L, L/2 or L/3 in metres by span band. Only the CECS102 branch reads it; refb
            // builds its own length from L.
            double l0 = L;
            if (L > 6) l0 = L / 3;
            else if (L > 4) l0 = L / 2;
            // refb sets fb, which the stresses below divide into the Mx terms.
            s += refb(is_simple);


            s += "\r\r42、" + "稳定计算:";

            ms = 0;
            // Unlike the strength check, these stresses have no se division. Mx and My are the
            // suction values from the strength section, so an fb near zero makes these stresses
            // very large.
            s1 = Mx / Wx1n / fb + My / Wy1n - BBB / Iw * Mw;
            if (Math.Abs(s1) > Math.Abs(ms))
                ms = s1;
            s2 = Mx / Wx2n / fb + My / Wy2n + BBB / Iw * Mn;
            if (Math.Abs(s2) > Math.Abs(ms))
                ms = s2;
            s3 = Mx / Wx3n / fb + My / Wy3n - BBB / Iw * Mw;
            if (Math.Abs(s3) > Math.Abs(ms))
                ms = s3;
            s4 = Mx / Wx4n / fb + My / Wy4n + BBB / Iw * Mn;
            if (Math.Abs(s4) > Math.Abs(ms))
                ms = s4;
            s += "\r4计算四角点应力得(压应力为正):";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,1)#=#" + ftostr(Mx) + "/(" + ftostr(Wx1n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy1n) + ")+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s1) + "#Mpa;";
            }
            s = s + "\r4" + "腹板外角点应力:" + s1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,2)#=#" + ftostr(Mx) + "/(" + ftostr(Wx2n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy2n) + ")+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s2) + "#Mpa;";
            }
            s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,3)#=#" + ftostr(Mx) + "/(" + ftostr(Wx3n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy3n) + ")+" + ftostr(-BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s3) + "#Mpa;";
            }
            s = s + "\r4" + "腹板内角点应力:" + s3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                s = s + "\r8" + "SUB(σ,4)#=#" + ftostr(Mx) + "/(" + ftostr(Wx4n) + ")+" + ftostr(My) + "/("
                    + ftostr(Wy4n) + ")+" + ftostr(BBB) + "/(" + ftostr(Iw * Mw) + ")#=#" + ftostr(s4) + "#Mpa;";
            }
            s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";
            s = s + "\r5" + "按薄壁型钢规范稳定最大应力:" + ms.ToString("f3") + "Mpa,应力比为" + Math.Abs(ms / f).ToString("f3");
            if (Math.Abs(ms) > f) s += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
            else s += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";

            if (code == 1)
            {
                s = s + "\r\r4" + "五、按《门式刚架轻型房屋钢结构技术规程 CECS102：2002》附录E";
                s = s + "\r4计算抗扭弹簧刚度:";
                // The two stiffnesses combine in series. For b = 60, ca = 1700·0.36 = 612, and cb
                // uses 824000, which equals the 4·206000 in the substitution line. ca = 612 with
                // cb = 1000 gives ctr ≈ 379.6, below both; an I1 of zero makes cb and ctr zero.
                double ca = 1700 * (b / 100) * (b / 100);
                double cb = 824000 * I1 / S / 1000;
                double ctr = 1 / (1 / ca + 1 / cb);
                s = s + "\r4根据公式E.0.4-2得(假定面板与檩条隔一个波连接)";
                s = s + "\r8SUB(C,t1)#=#SUB(C,100)#SUP(b/100,2);E.0.4-2";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(C,t1)#=#" + ftostr(1700) + "*SUP(" + ftostr(b) + "/100,2)#=#" + ftostr(ca) + ";";
                }
                s = s + "\r4Ct1:" + ca.ToString("f3") + "Nm/m/rad";
                s = s + "\r4根据公式E.0.4-4得(假定面板为双跨以上)";
                s = s + "\r8SUB(C,t2)#=#k#E#SUB(I,1)/s;E.0.4-4";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(C,t2)#=#" + ftostr(4) + "*" + ftostr(206000) + "*" + ftostr(I1) + "/(" + ftostr(S)
                        + "*" + ftostr(1000) + ")#=#" + ftostr(cb) + ";";
                }
                s = s + "\r4Ct2:" + cb.ToString("f3") + "Nm/m/rad";
                s = s + "\r4根据公式E.0.4-1得";
                s = s + "\r8SUB(C,t)#=#1/(1/SUB(C,t1)+1/SUB(C,t2));E.0.4-1";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(C,t)#=#1/(1/(" + ftostr(ca) + ")+1/(" + ftostr(cb)
                        + "))#=#" + ftostr(ctr) + ";";
                }
                s = s + "\r4" + "檩条抗扭弹簧刚度Ct:" + ctr.ToString("f3") + "Nm/m/rad";

                s = s + "\r\r4" + "2、计算自由翼缘弹性约束修正系数:";
                // 3.64 equals 4·(1 − 0.3²). A zero ctr makes h²/ctr infinite and ik zero.
                double ik = 1 / (3.64 * h * h * (h + b / 2) / 206000 / t / t / t + h * h / ctr);
                s = s + "\r4根据公式E.0.3-1得";
                s = s + "\r81/K#=#4*(1-SUP(ν,2))*SUP(h,2)*(SUB(h,d)+e)/(E#SUP(t,3))+SUP(h,2)/SUB(C,t);E.0.3-1";
                if (!is_simple)
                {
                    s = s + "\r8" + "K#=#1/((4.0*SUP(0.3,2))*SUP(" + ftostr(h) + ",2)*(" + ftostr(h) + "+" + ftostr(b) + "/2)/(" + ftostr(206000) + "*SUP("
                        + ftostr(t) + ",3))+SUP(" + ftostr(h) + ",2)/(" + ftostr(ctr) + "))#=#" + ftostr(ik) + ";";
                }
                s = s + "\r4" + "檩条内翼缘受压时侧向弹簧刚度K=" + ik.ToString("f3");
                // This local df is the principal-y inertia of a web strip 2h/3 long. ifly removes
                // it from Iy and halves the rest, leaving one flange with h/6 of web, the same
                // part whose area t·(h/6 + b + a) enters cx below.
                double df = t / 12 * 2 * h / 3 * (2 * h / 3 * (2 * h / 3) * Math.Cos(Math.PI / 2 - ct2) * Math.Cos(Math.PI / 2 - ct2)
                    + t * t * Math.Sin(Math.PI / 2 - ct2) * Math.Sin(Math.PI / 2 - ct2));
                double ifly = (Iy - df) / 2;
                s = s + "\r4" + "自由翼缘对主轴惯性矩Ifly=:" + ifly.ToString("f3") + "mm⁴";

                // Wfly must run here, after ifly is known, because the final stresses divide my by
                // Wfly1 to Wfly4.
                s += Wfly(ifly);

                // Uses l0 converted to mm; R0 below uses the full span instead.
                double cf = ik * l0 * 1000 * l0 * 1000 * l0 * 1000 * l0 * 1000 / Math.PI / Math.PI / Math.PI / Math.PI / 206000 / ifly;
                s = s + "\r4根据公式E.0.1-4得";
                s = s + "\r8R#=#(K#SUBP(l,y,4))/(SUP(π,4)#E#SUB(I,fly));E.0.1-4";
                if (!is_simple)
                {
                    s = s + "\r8" + "R#=#( " + ftostr(ik) + "*SUBP((" + ftostr(l0) + "*" + ftostr(1000) + "),4) /(SUP(π,4)*" + ftostr(206000) + "*" + ftostr(ifly) + ")#=#" + ftostr(cf) + ";";
                }
                s = s + "\r4R=" + cf.ToString("f3");
                s = s + "\r\r4" + "3、求对主轴y-y的弯矩:";
                // Up to 4 m, b1 stays 1 with the /8 moment. Up to 6 m, b1 = (1 + 0.0314R)/(1 +
                // 0.396R) and my1 is negated. Above 6 m, b1 = (1 − 0.0125R)/(1 + 0.198R) with /24.
                // Example: R = 1 in the middle band gives b1 = 1.0314/1.396 ≈ 0.739. This local b1
                // is separate from refb's.
                double b1 = 1;
                double my1 = qxx * Math.Abs(b * b * h * t / 4 / Ix1 - b / 2 / h) * l0 * 1000 * l0 * 1000 / 8;
                if (L > 4 && L <= 6)
                {
                    b1 = (1 + 0.0314 * cf) / (1 + 0.396 * cf);
                    my1 = -qxx * Math.Abs(b * b * h * t / 4 / Ix1 - b / 2 / h) * l0 * 1000 * l0 * 1000 / 8;
                }
                if (L > 6)
                {
                    b1 = (1 - 0.0125 * cf) / (1 + 0.198 * cf);
                    my1 = qxx * Math.Abs(b * b * h * t / 4 / Ix1 - b / 2 / h) * l0 * 1000 * l0 * 1000 / 24;
                }
                s = s + "\r4" + "根据表E.0.1-2得自由翼缘弹性约束修正系数:" + b1.ToString("f3");
                s = s + "\r4" + "忽略弹性约束影响的自由翼缘侧向弯矩:" + my1.ToString("f3") + "N.mm";
                double my = b1 * my1;
                s = s + "\r4根据公式E.0.1-2得";
                s = s + "\r8SUBP(M,y,')#=#η#SUBP(M,y0,');E.0.1-2";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(M,y,')#=#" + ftostr(b1) + "*" + ftostr(my1) + "#=#" + ftostr(my) + "#N.mm;";
                }
                s = s + "\r4" + "垂直墙面荷载引起自由翼缘侧向弯矩" + my.ToString("f3") + "N.mm";
                s = s + "\r\r4" + "4、求自由翼缘对主轴截面模量W<sub>fly</sub>:";
                s = s + "\r4腹板外角点W<sub>fly1</sub>=" + Wfly1.ToString("f3") + "mm³";
                s = s + "\r4外翼缘外角点W<sub>fly2</sub>=" + Wfly2.ToString("f3") + "mm³";
                s = s + "\r4腹板内角点W<sub>fly3</sub>=" + Wfly3.ToString("f3") + "mm³";
                s = s + "\r4内翼缘外角点W<sub>fly4</sub>=" + Wfly4.ToString("f3") + "mm³";
                s = s + "\r\r4" + "5、求内翼缘压弯屈曲时承载力降低系数:";
                // Radius of gyration of the free-flange part: ifly over its area t·(h/6 + b + a).
                double cx = Math.Sqrt(ifly / t / (h / 6 + b + a));
                double R0 = ik * L * 1000 * L * 1000 * L * 1000 * L * 1000 / Math.PI / Math.PI / Math.PI / Math.PI / 206000 / ifly;
                s = s + "\r4根据公式E.0.2-6得";
                s = s + "\r8SUB(R,0)#=#(K#SUBP(l,0,4))/(SUP(π,4)#E#SUB(I,fly));E.0.2-6";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(R,0)#=#( " + ftostr(ik) + "*SUP((" + ftostr(L) + "*" + ftostr(1000) + "),4))/(SUP(π,4)*" + ftostr(206000) + "*" + ftostr(ifly) + ")#=#" + ftostr(R0) + ";";
                }
                s = s + "\r4R<sub>0</sub>:" + R0.ToString("f3");
                // Equals 0.7 of the span in mm when R0 is 0 (4200 mm for L = 6) and shrinks as R0
                // grows.
                double lfly = 0.7 * L * 1000 * Math.Pow((1 + 13.1 * Math.Pow(R0, 1.6)), -0.125);
                s = s + "\r4根据公式E.0.2-5得";
                s = s + "\r8SUB(l,fly)#=#0.7#SUB(l,0)#SUP((1+13.1#SUBP(R,0,1.6)),-0.125),(0#≤#SUB(R,0)≤200);E.0.2-5";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(l,fly)#=#0.7*" + ftostr(L) + "*" + ftostr(1000) + "*SUP((1+13.1*SUP(" + ftostr(R0) + ",1.6)),-0.125)#=#" + ftostr(lfly) + "#mm;";
                }
                s = s + "\r4" + "自由翼缘的计算长度:" + lfly.ToString("f3") + "mm";
                s = s + "\r4根据公式E.0.2-7得";
                s = s + "\r8SUB(i,fly)#=#ROOT(SUB(I,fly)/SUB(A,f1));E.0.2-7";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(i,fly)#=#ROOT(" + ftostr(ifly) + "/(" + ftostr(t) + "*(" + ftostr(h) + "/6.0+" + ftostr(b) + "+" + ftostr(a) + ")))#=#" + ftostr(cx) + "#mm;";
                }
                s = s + "\r4" + "自由翼缘对y回转半径:" + cx.ToString("f3") + "mm";

                // π·sqrt(206000/fy): fy = 235 gives about 93.0.
                double a1t = Math.PI * Math.Sqrt(206000 / mat.Mat_fy);
                s = s + "\r4根据公式E.0.2-8得";
                s = s + "\r8SUB(λ,1)#=#π#ROOT(E/SUB(f,y));E.0.2-8";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(λ,1)#=#π*ROOT(" + ftostr(206000) + "/" + ftostr(mat.Mat_fy) + ")#=#" + ftostr(a1t) + "#mm;";
                }
                s = s + "\r4λ1:" + a1t.ToString("f3") + "mm";
                double fl = lfly / cx;
                s = s + "\r4根据公式E.0.2-4得";
                s = s + "\r8SUB(λ,fly)#=#SUB(l,fly)/SUB(i,fly);E.0.2-4";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(λ,fly)#=#" + ftostr(lfly) + "/(" + ftostr(cx) + ");";
                }
                s = s + "\r4" + "自由翼缘绕y-y轴长细比:" + fl.ToString("f3");
                double ln = fl / a1t;
                s = s + "\r4根据公式E.0.2-3得";
                s = s + "\r8SUB(λ,n)#=#SUB(λ,fly)/SUB(λ,1);E.0.2-3";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(λ,n)#=#" + ftostr(fl) + "/(" + ftostr(a1t) + ");";
                }
                s = s + "\r4自由翼缘相对长细比:" + ln.ToString("f3");
                // ln = 0.2 gives fe = 0.52 and χ = 1; ln = 1 gives fe = 1.084 and χ ≈ 0.666. For
                // any ln ≥ 0, fe stays above ln, because ln² − 1.79·ln + 0.958 has no real root,
                // so the square root below is always real.
                double fe = 0.5 * (1 + 0.21 * (ln - 0.2) + ln * ln);
                s = s + "\r4根据公式E.0.2-2得";
                s = s + "\r8φ#=#0.5#[1+α#(SUB(λ,n)-0.2)+SUBP(λ,n,2)#];E.0.2-2";
                if (!is_simple)
                {
                    s = s + "\r8" + "φ#=#0.5#[1+0.21*(" + ftostr(ln) + "-0.2)+SUP(" + ftostr(ln) + ",2)#]#=#" + ftostr(fe) + ";";
                }
                s = s + "\r4" + "φ:" + fe.ToString("f3");
                double fadf = 1 / (fe + Math.Sqrt(fe * fe - ln * ln));
                s = s + "\r4根据公式E.0.2-1得";
                s = s + "\r8χ#=#1/(φ+ROOT(SUB(φ,2)-SUBP(λ,n,2)));E.0.2-1";
                if (!is_simple)
                {
                    s = s + "\r8" + "χ#=#1/(" + ftostr(fe) + "+ROOT(SUB(" + ftostr(fe) + ",2)-SUP(" + ftostr(ln) + ",2)))#=#" + ftostr(fadf) + ";";
                }
                s = s + "\r4" + "内翼缘压弯屈曲时承载力降低系数:" + fadf.ToString("f3");
                s = s + "\r\r4" + "6、稳定应力:";


                // Each corner adds the Mx term divided by χ to ±my over its Wfly, with the signs
                // fixed per corner as written. ms is compared with f without the increase.
                ms = 0;
                s1 = Mx / Wx1n / fadf + my / Wfly1;
                if (Math.Abs(s1) > Math.Abs(ms)) ms = s1;
                s2 = Mx / Wx2n / fadf - my / Wfly2;
                if (Math.Abs(s2) > Math.Abs(ms)) ms = s2;
                s3 = Mx / Wx3n / fadf - my / Wfly3;
                if (Math.Abs(s3) > Math.Abs(ms)) ms = s3;
                s4 = Mx / Wx4n / fadf + my / Wfly4;
                if (Math.Abs(s4) > Math.Abs(ms)) ms = s4;
                s += "\r4根据公式E.0.1-1计算四角点应力得(压应力为正):";
                s = s + "\r8 1/χ*(SUB(M,x)/SUB(W,ex)+N/SUB(A,e))+SUBP(W,y,')/SUB(W,fly)#≤#f;E.0.1-1";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(σ,1)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx1n) + "*" + ftostr(fadf) + ")+" + ftostr(my) + "/(" + ftostr(Wfly1) + ")#=#" + ftostr(s1) + "#Mpa;";
                }
                s = s + "\r4" + "腹板外角点应力:" + s1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(σ,2)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx2n) + "*" + ftostr(fadf) + ")-" + ftostr(my) + "/(" + ftostr(Wfly2) + ")#=#" + ftostr(s2) + "#Mpa;";
                }
                s = s + "\r4" + "外翼缘外角点应力:" + s2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(σ,3)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx3n) + "*" + ftostr(fadf) + ")-" + ftostr(my) + "/(" + ftostr(Wfly3) + ")#=#" + ftostr(s3) + "#Mpa;";
                }
                s = s + "\r4" + "腹板内角点应力:" + s3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    s = s + "\r8" + "SUB(σ,4)#=#(" + ftostr(Mx) + "/(" + ftostr(Wx4n) + "*" + ftostr(fadf) + ")+" + ftostr(my) + "/(" + ftostr(Wfly4) + ")#=#" + ftostr(s4) + "#Mpa;";
                }
                s = s + "\r4" + "内翼缘外角点应力:" + s4.ToString("f3") + "Mpa";
                s = s + "\r5" + "最大应力:" + ms.ToString("f3") + "Mpa,应力比为" + Math.Abs(ms / f).ToString("f3");
                if (Math.Abs(ms) > f) s += "\ra按门式刚架规程附录E计算风吸力下稳定计算不满足！！！";
                else s += "\r5按门式刚架规程附录E计算风吸力下稳定计算满足！";
            }
            // Appended whether or not code is 1.
            s += "\r4计算结束！";
            return s;
        }
    }
}
