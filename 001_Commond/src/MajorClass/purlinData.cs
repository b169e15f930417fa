/*
 * Reads a cold-formed C-section secondary roof purlin design from an XML string and writes a
 * design report as one string. Each report line starts with a carriage return and a one-character
 * code, and formula lines use a SUB/SUP/ROOT notation with "#" separators. The constructor only
 * fills the input fields. OutText then runs the whole calculation in a fixed order: seccale fills
 * the gross section fields, deflection and strength use them, seceF fills the effective-section
 * fields and allEff, and refb fills fb before each stability check. The helpers share state only
 * through these public fields, so calling them out of order reads zeros or stale values from an
 * earlier step. Finally OutText computes the loads passed to the main purlin.
 */
using System;

using System.Windows;
using System.IO;
using System.Xml;


namespace Commond.MajorClass
{
    /// <summary>
    /// Holds all inputs and every intermediate result as public fields, which the calculation
    /// methods overwrite as they run. A second seceF or refb call replaces the values from the
    /// first call.
    /// </summary>
    public class purlinData
    {
        /// <summary>
        /// Formats an integer with the "d" standard format, which gives plain digits with a leading
        /// minus for negatives.
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for embedding in report formula strings. Magnitudes between 0.0001 and
        /// 10000 (both exclusive) get three decimals. Magnitudes below 1e-20 print as "0".
        /// Everything else becomes mantissa*SUP(10,exp), and negatives are wrapped in parentheses
        /// so they can follow an operator. Example: 123456 gives "1.2346*SUP(10,5)", and -0.5 gives
        /// "(-0.500)".
        /// </summary>
        public static string ftostr(double a)
        {
            // Setting NaN to zero means a failed computation prints as "0" rather than "NaN".
            if (double.IsNaN(a))
                a = 0;

            string outstring;
            // Exactly 0.0001 or exactly 10000 fails both bounds and falls through to the
            // scientific branch.
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                outstring = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                // An exact zero lands here, so it prints as "0" and not as "0.000".
                outstring = "0";
            }
            else
            {
                // The "e4" format writes a lowercase 'e' and a signed three-digit exponent, for
                // example "1.2346e+005". Splitting on 'e' therefore gives exactly the mantissa and
                // the exponent.
                outstring = a.ToString("e4");
                string[] split = outstring.Split('e');
                // Convert.ToInt32 accepts the leading sign and zeros, so "+005" becomes 5 and
                // "-007" becomes -7.
                int b = Convert.ToInt32(split[1]);

                outstring = split[0] + "*SUP(10," + b.ToString() + ")";
            }

            // The sign test comes after the NaN reset, and it also parenthesises tiny negatives
            // that printed as "0".
            if (a < 0)
                outstring = "(" + outstring + ")";

            return outstring;
        }

        /// <summary>
        /// Variant of ftostr with a wider fixed-point range (1e-8 to 1e8, exclusive). Outside that
        /// range it keeps the raw "e4" text, and it adds no parentheses around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            if (double.IsNaN(a))
                a = 0;

            string outstring;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                outstring = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                outstring = "0";
            }
            else
            {
                outstring = a.ToString("e4");
            }

            return outstring;
        }

        /// <summary>
        /// Span in metres. It is multiplied by 1000 wherever millimetres are needed.
        /// </summary>
        public double L;
        /// <summary>
        /// Purlin spacing in metres. It converts area loads in kN/m² into line loads in kN/m.
        /// </summary>
        public double S;
        /// <summary>
        /// Run of the roof slope 1/gra, taken from the text after '/' in the Grade element.
        /// </summary>
        public double gra;
        /// <summary>
        /// Axial force in kN. A positive value is reported as compression, a negative value as
        /// tension, and zero means the axial force is not considered.
        /// </summary>
        public double N;
        /// <summary>
        /// Area loads in kN/m², read from Roof_L, Snow_L, Ash_L, Wind_F, Wind_Z and Con_L
        /// respectively. p5 is instead a point load in kN.
        /// </summary>
        public double p0;
        public double p1;
        public double p2;
        public double p3;
        public double p4;
        public double p5;
        /// <summary>
        /// Section dimensions in millimetres: depth h, flange width b, thickness t, and lip a.
        /// </summary>
        public double h;
        public double b;
        public double t;
        public double a;
        /// <summary>
        /// Factor that multiplies the section properties in the strength stresses, so a value below
        /// 1 raises the stresses.
        /// </summary>
        public double se;
        /// <summary>
        /// Used only in the code == 1 check, through the Ct2 stiffness term.
        /// </summary>
        public double I1;
        /// <summary>
        /// Zero-based material index. The XML value is one-based, so steelStruc.matF is built with
        /// sMat + 1.
        /// </summary>
        public int sMat;
        /// <summary>
        /// 0 when the Code attribute equals the one literal compared in the constructor, otherwise
        /// 1. A value of 1 adds the extra wind-suction stability check near the end of OutText.
        /// </summary>
        public int code;
        public int lt;       //拉条，0为布置拉条，1为未布置
        public int roof;     //屋面，0为大于2坡，1为小于2坡
        /// <summary>
        /// The fields from area through Uy are written by seccale. z0 is measured from the outer
        /// face of the web once seccale returns.
        /// </summary>
        public double area;
        public double z0;
        public double Ix, Iy, It, Iw, e0, d, Uy;
        /// <summary>
        /// Lateral-torsional stability factor written by refb. OutText reads it after each refb
        /// call.
        /// </summary>
        public double fb;
        /// <summary>
        /// The fields from xn through arean are written by seceF. xn and yn are the centroid shift
        /// of the effective section from the gross centroid, and Ixn, Iyn and arean are the
        /// effective properties.
        /// </summary>
        public double xn, yn;
        public double Ixn, Iyn, arean;
        /// <summary>
        /// Full-span loads passed to the main purlin, set at the end of OutText. The report prints
        /// half of each.
        /// </summary>
        public double Pm0, Pm1, Pm2, Pm3, Pm4, Pm5;
        /// <summary>
        /// Set by seceF. When true, OutText raises the design strength for cold-forming.
        /// </summary>
        private bool allEff;    //全截面有效

        #region "常用计算常数"

        /// <summary>
        /// Computes the gross C-section properties on the wall centreline and stores them in the
        /// fields, then returns the report lines. Example: h=160, b=60, a=20, t=2.5 give h1=157.5,
        /// b1=57.5 and a1=18.75. The developed length is 157.5+115+37.5=310, so area=775 mm². z0 is
        /// 57.5*95/310≈17.621 before the shift.
        /// </summary>
        public string seccale()
        {
            string outstring = "";

            // Web and flanges lose a full thickness because both ends meet another wall. The lip
            // loses only half, since it has one free end.
            double h1 = h - t;
            double b1 = b - t;
            double a1 = a - t / 2;

            // The area is the developed centreline length times t. It equals the length factor
            // used for It, whose value is length*t³/3.
            area = (h1 + 2 * b1 + 2 * a1) * t;
            // At this point z0 is the centroid distance from the web centreline. Iy, d and Uy
            // below depend on it being in this frame.
            z0 = b1 * (b1 + 2 * a1) / (h1 + 2 * b1 + 2 * a1);
            Ix = h1 * h1 * h1 * t / 12 + b1 * h1 * h1 * t / 2 + a1 * a1 * a1 * t / 6 + a1 * (h1 - a1) * (h1 - a1) * t / 2;
            Iy = h1 * z0 * z0 * t + b1 * b1 * b1 * t / 6 + 2 * b1 * t * (b1 / 2 - z0) * (b1 / 2 - z0) + 2 * a1 * t * (b1 - z0) * (b1 - z0);
            It = (h1 + 2 * b1 + 2 * a1) * t * t * t / 3;

            // d, Iw and Uy all use the centreline z0. Moving the shift on the next lines above
            // them would change their values.
            d = b1 / Ix * t * (b1 * h1 * h1 / 4 + a1 * h1 * h1 / 2 - 2 * a1 * a1 * a1 / 3);
            Iw = d * d * h1 * h1 * h1 * t / 12 + h1 * h1 * t / 6 * (d * d * d + (b1 - d) * (b1 - d) * (b1 - d)) + a1 / 6 * t * (3 * h1 * h1 * (d - b1) * (d - b1) - 6 * h1 * a1 * (d * d - b1 * b1) + 4 * a1 * a1 * (d + b1) * (d + b1));

            // e0 is fixed before the shift, so it does not move when z0 does.
            e0 = d + z0;
            Uy = t * (0.5 * (b1 - z0) * (b1 - z0) * (b1 - z0) * (b1 - z0) - z0 * z0 * z0 * z0 / 2 - z0 * z0 * z0 * h1 + (b1 - z0) * (b1 - z0) * h1 * h1 / 4 - z0 * z0 * h1 * h1 / 4 - z0 * h1 * h1 * h1 / 12 + 2 * a1 * (b1 - z0) * (b1 - z0) * (b1 - z0) + 2 * a1 * (b1 - z0) * (a1 * a1 / 3 - h1 * a1 / 2 + h1 * h1 / 4));

            // Moves z0 to the outer face of the web, for example 17.621 + 1.25 = 18.871. The
            // corner-stress distances in OutText use this shifted value.
            z0 += t / 2;
            // Re-deriving d from the unchanged e0 keeps e0 = d + z0 true in the new frame, so d
            // shrinks by t/2.
            d = e0 - z0;

            // The header and property lines are built only after every value has been updated, so
            // the report prints the shifted z0 and d.
            outstring += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.6截面特性近似计算公式，得C型截面特性如下：";
            outstring += "\r4 A=" + area.ToString("f3") + "mm²";
            outstring += "\r4 z<sub>0</sub>=" + z0.ToString("f3") + "mm";
            outstring += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            outstring += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            outstring += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            outstring += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            outstring += "\r4 d=" + d.ToString("f3") + "mm";
            outstring += "\r4 e<sub>0</sub>=" + e0.ToString("f3") + "mm";
            outstring += "\r4 U<sub>y</sub>=" + Uy.ToString("f3") + "mm^5";

            return outstring;
        }

        /// <summary>
        /// Returns an axial buckling reduction factor for slenderness lmt and yield strength fy,
        /// using E = 206000 MPa. lm0 is the relative slenderness. fai is the smaller root of fai² −
        /// (1+(1+x)/lm0²)·fai + 1/lm0² = 0. Example: lmt=100 and fy=235 give lm0≈1.075 and
        /// x≈0.2234, so fai≈0.589.
        /// </summary>
        public double refi(double lmt, double fy)
        {
            double lm0 = lmt / 3.14159265359 * Math.Sqrt(fy / 206000);
            double fai, x;
            // The imperfection term x has three slenderness bands: at most 0.5, at most 1, and
            // above 1. Only the top band grows with lm0².
            if (lm0 <= 0.5)
            {
                x = 0.25 * lm0;
            }
            else
            {
                if (lm0 <= 1)
                    x = 0.05 + 0.15 * lm0;
                else
                    x = 0.05 + 0.15 * lm0 * lm0;
            }
            // lm0 is a divisor here, so a zero slenderness yields an infinite or NaN factor.
            fai = ((1 + (1 + x) / lm0 / lm0) / 2 - Math.Sqrt((1 + (1 + x) / lm0 / lm0) * (1 + (1 + x) / lm0 / lm0) / 4 - 1 / lm0 / lm0));

            return fai;
        }

        /// <summary>
        /// Computes the bending stability factor, stores it in fb, and returns the report lines.
        /// dire is -1 for the downward-load check and +1 for the wind-suction check in OutText.
        /// Since k = h/2, beta reduces to lam1*dire, so dire only flips the sign of beta. It reads
        /// Iw, Iy, It, area and Ix, so seccale must have run first.
        /// </summary>
        public string refb(double dire, bool is_simple)
        {
            string outstring = "";

            double eta, lmd, beta, k, fai, lam, lam1, ld; //拉条对弯扭影响考虑的附加系数
            // With bracing bars (lt == 0), the span sets the length factor ld and the two
            // coefficients: up to 4 m uses the full length, up to 6 m uses half, and longer spans
            // use a third. Without bars, the full-length set is always used.
            if (lt == 0)
            {
                if (L <= 4)
                {
                    ld = 1;
                    lam = 1.13;
                    lam1 = 0.46;
                }
                else if (L <= 6)
                {
                    ld = 0.5;
                    lam = 1.35;
                    lam1 = 0.14;
                }
                else
                {
                    ld = 0.33;
                    lam = 1.37;
                    lam1 = 0.06;
                }
            }
            else
            {
                ld = 1;
                lam = 1.13;
                lam1 = 0.46;
            }
            // Effective length in mm. Example: L = 5 with bars gives 0.5*5*1000 = 2500.
            double l = ld * L * 1000;

            k = h / 2;
            // eta holds the quantity printed as ζ in the formula lines, and beta below holds the
            // one printed as η.
            eta = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (l / h) * (l / h);
            beta = 2 * lam1 * k * dire / h;
            // fai here is the radius of gyration about y, sqrt(Iy/area), not a stability factor.
            // lmd is the matching slenderness.
            fai = Math.Sqrt(Iy / area);
            lmd = l / fai;
            // The material object takes the one-based material number. Only its Mat_fy is used, to
            // scale the result by 235/fy.
            steelStruc.matF mat1 = new steelStruc.matF(sMat + 1);
            // The factor h/(2·Ix) is 1/Wx, so this is
            // 4320·A·h·lam/(lmd²·Wx)·(sqrt(beta²+eta)+beta)·235/fy.
            fb = 4320 * area * h * lam / lmd / lmd / Ix * h / 2 * (Math.Sqrt(beta * beta + eta) + beta) * (235 / mat1.Mat_fy);

            outstring += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            outstring += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            outstring += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            outstring += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";

            // Detailed substitution lines are added only when is_simple is false. The symbolic
            // lines above are always written.
            if (is_simple == false)
            {
                outstring += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(l) + "/" + ftostr(h) + "),2)#=#" + ftostr(eta) + ";";
                outstring += "\r8η#=#2*" + ftostr(lam1) + "*" + ftostr(k) + "/(" + ftostr(h) + ")#=#" + ftostr(beta) + ";";
                outstring += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(lam) + "/(SUP(" + ftostr(lmd) + ",2)*" + ftostr(2 * Ix / h) + ")*ROOT(SUP(" + ftostr(beta) + ",2)+" + ftostr(beta) + ")*(235.0/" + ftostr(mat1.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }


            outstring += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are replaced in the field itself. Example: fb = 1.0 becomes 1.091 −
            // 0.274 = 0.817. Later stress checks divide by this adjusted value.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                outstring += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                outstring += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                outstring += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }

            return outstring;
        }

        /// <summary>
        /// Effective-width step. The four arguments are corner stresses, compression positive, in
        /// this order: web top corner, top flange tip, web bottom corner, bottom flange tip. Plates
        /// for the top flange (width b), web (h) and bottom flange (b) get each end's stress,
        /// larger first. From the plates' results, the method removes ineffective strips from the
        /// gross section and writes xn, yn, Ixn, Iyn, arean and allEff. A second call overwrites
        /// all of them.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double f, bool is_simple)
        {
            string outstring = "";
            outstring += "\r\r42、计算各板件有效宽度:";

            double be1, be2, be3, b1, b2, b3;

            // The larger end stress is always passed first, so the third argument records which
            // end was larger for a flange. The web always passes 1.
            steelStruc.pre_plate plate1;
            if (sig2 > sig1)
                plate1 = new steelStruc.pre_plate(sig2, sig1, 3, b, t);
            else
                plate1 = new steelStruc.pre_plate(sig1, sig2, 2, b, t);

            steelStruc.pre_plate plate2;
            if (sig1 > sig3)
                plate2 = new steelStruc.pre_plate(sig1, sig3, 1, h, t);
            else
                plate2 = new steelStruc.pre_plate(sig3, sig1, 1, h, t);

            steelStruc.pre_plate plate3;
            if (sig4 > sig3)
                plate3 = new steelStruc.pre_plate(sig4, sig3, 3, b, t);
            else
                plate3 = new steelStruc.pre_plate(sig3, sig4, 2, b, t);


            // Every plate's k is computed before any calc_k1 call, because calc_k1 reads the
            // neighbouring plate's k. A plate with no positive end stress is skipped.
            if (sig2 > 0 || sig1 > 0)
            {
                outstring += "\r4◇上翼缘板件稳定系数:";
                outstring += plate1.calc_k(is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                outstring += "\r4◇腹板板件稳定系数:";
                outstring += plate2.calc_k(is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                outstring += "\r4◇下翼缘板件稳定系数:";
                outstring += plate3.calc_k(is_simple);
            }
            // Each flange is paired with the web. The web is paired with whichever flange sits at
            // its more compressed end.
            if (sig2 > 0 || sig1 > 0)
            {
                outstring += "\r4◇上翼缘板组约束系数:";
                outstring += plate1.calc_k1(h, plate2.k, is_simple);
                outstring += "\r4◇上翼缘有效宽度:";
                // With axial compression (N > 0), the width is based on f. Otherwise it uses the
                // plate's larger end stress.
                if (N > 0)
                    outstring += plate1.calc_be(f, is_simple);
                else
                    outstring += plate1.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                outstring += "\r4◇腹板板组约束系数:";
                if (sig1 > sig3)
                    outstring += plate2.calc_k1(b, plate1.k, is_simple);
                else
                    outstring += plate2.calc_k1(b, plate3.k, is_simple);
                outstring += "\r4◇腹板有效宽度:";
                if (N > 0)
                    outstring += plate2.calc_be(f, is_simple);
                else
                    outstring += plate2.calc_be(Math.Max(sig3, sig1), is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                outstring += "\r4◇下翼缘板组约束系数:";
                outstring += plate3.calc_k1(h, plate2.k, is_simple);
                outstring += "\r4◇下翼缘有效宽度:";
                if (N > 0)
                    outstring += plate3.calc_be(f, is_simple);
                else
                    outstring += plate3.calc_be(Math.Max(sig4, sig3), is_simple);
            }

            // be1 is the distance along the flange to the start of the removed strip. It is
            // measured from the end chosen by which stress was larger, so the strip centre is at
            // be1 + b1/2.
            if (sig2 > sig1)
                be1 = b - plate1.Bc + plate1.Be2;
            else
                be1 = plate1.Be1;


            // b1, b2 and b3 are the widths removed from the section. Each is later multiplied by t
            // and subtracted from area.
            b1 = plate1.Bc - plate1.Be;
            if (sig1 > sig3)
                be2 = plate2.Be1;
            else
                be2 = h - plate2.Bc + plate2.Be2;

            b2 = plate2.Bc - plate2.Be;

            if (sig4 > sig3)
                be3 = b - plate3.Bc + plate3.Be2;
            else
                be3 = plate3.Be1;

            b3 = plate3.Bc - plate3.Be;

            // A plate in tension at both ends loses nothing. Its removed width and offset are
            // forced to zero whatever the plate object holds.
            if (sig2 < 0 && sig1 < 0)
            {
                be1 = 0;
                b1 = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                be2 = 0;
                b2 = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                be3 = 0;
                b3 = 0;
            }

            outstring += "\r\r43、有效截面特性计算:";

            // Exact double equality on every plate decides full effectiveness. The gross
            // properties are then copied unchanged, and allEff turns on the cold-forming increase
            // in OutText.
            if (plate1.Be == plate1.Bc && plate3.Be == plate3.Bc && plate2.Be == plate2.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                outstring += "\r4全截面有效";
                allEff = true;
            }
            else
            {
                // Removing a strip of area b·t at distance x from the gross centroid shifts the
                // centroid by −b·t·x/(remaining area). Example: b1=10, t=2.5, be1=20, z0=18.871,
                // area=775 give xn = −25·6.129/750 ≈ −0.204 mm. The web sits at negative x.
                xn = (-b1 * t * (be1 + b1 / 2 - z0) - b3 * t * (be3 + b3 / 2 - z0) - b2 * t * (-z0 + t / 2)) / (area - b1 * t - b3 * t - b2 * t);
                // y is positive towards the top flange. The top flange strip lies at +(h/2−t/2),
                // the bottom at −(h/2−t/2), and the web strip at h/2 − be2 − b2/2.
                yn = (-b1 * t * (h / 2 - t / 2) + b3 * t * (h / 2 - t / 2) - b2 * t * (h / 2 - be2 - b2 / 2)) / (area - b1 * t - b3 * t - b2 * t);
                outstring += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                outstring += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                outstring += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";

                outstring += "\r4对新轴的截面有效惯性矩:";
                // Parallel-axis step. The gross Ix is moved to the new axis (area·yn²), then each
                // removed strip's own inertia and transfer term about the new axis are subtracted.
                // Iyn follows the same pattern with xn.
                Ixn = Ix + area * yn * yn - b1 * t * t * t / 12 - b1 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - b3 * t * t * t / 12 - b3 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - t * b2 * b2 * b2 / 12 - b2 * t * (h / 2 - t / 2 - yn - be2 - b2 / 2) * (h / 2 - t / 2 - yn - be2 - b2 / 2);
                Iyn = Iy + area * xn * xn - t * b1 * b1 * b1 / 12 - b1 * t * (be1 + b1 / 2 - z0 - xn) * (be1 + b1 / 2 - z0 - xn) - t * b3 * b3 * b3 / 12 - b3 * t * (be3 + b3 / 2 - z0 - xn) * (be3 + b3 / 2 - z0 - xn) - b2 * t * t * t / 12 - b2 * t * (-z0 + t / 2 - xn) * (-z0 + t / 2 - xn);
                // arean is the same divisor used in the xn and yn formulas.
                arean = area - b1 * t - b3 * t - b2 * t;

                outstring += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                outstring += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                outstring += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";

                allEff = false;
            }

            return outstring;
        }

        #endregion

        public purlinData(string xmlData)
        {
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));

            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case "屋面C型次檩条":
                            // Each flag becomes 0 only on an exact match with its literal. Any
                            // other value, including a missing attribute, gives 1.
                            if (xmlReader["Code"] == "冷弯薄壁型钢结构技术规范")
                                code = 0;
                            else
                                code = 1;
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
                            // A missing mat_No converts to 0, which makes sMat −1.
                            sMat = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString consumes the element's text and moves the reader past it,
                            // and the loop continues from there.
                            L = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Grade":
                            // Takes the part after the first '/', so "1/20" gives 20. Text without
                            // a '/' throws an index exception.
                            string[] split2 = xmlReader.ReadString().Split('/');
                            gra = Convert.ToDouble(split2[1]);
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
                        case "Con_L":
                            p5 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "h":
                            h = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "a":
                            a = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "I1":
                            I1 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the whole design and returns the report. The fixed order is: inputs; seccale;
        /// deflection; strength with seceF; downward stability (only when roof == 1) with refb(-1);
        /// wind-suction stability with a second seceF and refb(1); then loads to the main purlin.
        /// Local values such as theta, mx, my, dx, dy and ky are reused across sections, and f is
        /// reset several times.
        /// </summary>
        public string OutText(bool is_simple)
        {
            // Supplies the material name and Mat_fy used throughout. The name alone decides the
            // design strength below.
            steelStruc.matF mat = new steelStruc.matF(sMat + 1);

            string outstring = "";

            // code == 1 only changes this header, the I1 line, and the extra check at the end.
            if (code == 1)
                outstring += "\r4计算依据是《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            else
                outstring += "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》";
            outstring += "\r2已知参数";
            outstring += "\r4材料: " + mat.Mat_name;
            outstring += "\r4檩条跨度: " + Convert.ToString(L) + "m";
            outstring += "\r4檩距: " + Convert.ToString(S) + "m";
            outstring += "\r4屋面坡度: 1/" + Convert.ToString(gra) + ",截面开口向坡上";
            // The bracing text follows the same span bands as refb: no bars counted up to 4 m, one
            // above 4 m up to 6 m, and two above 6 m.
            if (lt == 0)
            {
                if (L > 4 && L <= 6)
                {
                    outstring += "\r4考虑一根拉条";
                }
                if (L > 6)
                {
                    outstring += "\r4考虑两根拉条";
                }
                if (L <= 4)
                {
                    outstring += "\r4不考虑拉条";
                }
            }
            else
            {
                outstring += "\r4不考虑拉条";
            }

            // N's sign selects the wording. Tension is printed as a positive magnitude.
            if (N == 0)
                outstring += "\r4不考虑轴向力";
            else if (N > 0)
                outstring += "\r4轴向压力" + N.ToString("f3") + "kN";
            else
                outstring += "\r4轴向拉力" + (-N).ToString("f3") + "kN";
            outstring += "\r4屋面板重: " + Convert.ToString(p0) + "kN/m²";
            outstring += "\r4活(雪)荷载: " + Convert.ToString(p1) + "kN/m²";
            outstring += "\r4积灰荷载: " + Convert.ToString(p2) + "kN/m²";
            outstring += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
            outstring += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
            outstring += "\r4施工荷载: " + Convert.ToString(p5) + "kN";
            outstring += "\r4C型檩条截面: ";
            outstring += "\r4h: " + Convert.ToString(h) + "mm";
            outstring += "\r4b: " + Convert.ToString(b) + "mm";
            outstring += "\r4t: " + Convert.ToString(t) + "mm";
            outstring += "\r4a: " + Convert.ToString(a) + "mm";
            outstring += "\r4净截面系数: " + Convert.ToString(se);
            if (code == 1)
            {
                outstring += "\r4屋面板每米宽的有效截面惯性矩: " + Convert.ToString(I1) + "mm⁴";
            }

            #region "截面特性计算"
            outstring += "\r2檩条计算";
            outstring += "\r4截面特性计算:";

            // seccale must run here first, since every later formula reads area, Ix, Iy, z0 and
            // the other gross fields.
            outstring += seccale();
            // Weight per metre: area in mm² /1000 × 7.85 gives kg/m. For example, 775 mm² gives
            // 6.084 kg/m.
            outstring += "\r4该截面重量: " + (area / 1000 * 7.85).ToString("f3") + "kg/m";

            #endregion

            #region "挠度计算"

            outstring += "\r3挠度计算";

            // Slope angle for a rise of 1 over gra. For example, gra=20 gives about 2.86°, with
            // cos≈0.9988.
            double theta = Math.Atan2(1, gra);
            double txc1, txc2, txc3, txc, tyc;

            // Three service combinations of the load normal to the roof, each led by one variable
            // load: full live with 0.9 ash and 0.6 wind pressure; 0.7 live with full ash; 0.7 live
            // with 0.9 ash and full wind pressure. The self-weight term area·7.85/1000·9.8/1000 is
            // in kN/m, for example 0.0596 for 775 mm². Live and ash get cos twice, while wind
            // pressure is already normal.
            txc1 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Cos(theta) + 0.6 * p4 * S;
            txc2 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (0.7 * p1 + p2) * S * Math.Cos(theta)) * Math.Cos(theta) + 0.6 * p4 * S;
            txc3 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000 + (0.7 * p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Cos(theta) + p4 * S;
            // Keeps the largest of the three combinations in txc1.
            if (txc2 > txc1) txc1 = txc2;
            if (txc3 > txc1) txc1 = txc3;
            // Net upward load: suction minus the normal component of roof weight and self-weight.
            tyc = p3 * S - (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(theta);

            outstring += "\r4垂直指向屋面的线荷载: " + txc1.ToString("f3") + "kN/m";
            outstring += "\r4垂直离开屋面的线荷载: " + tyc.ToString("f3") + "kN/m";
            txc = txc1;
            // The deflection uses the larger of the downward and net upward loads.
            if (tyc > txc) txc = tyc;

            // 5qL⁴/(384EI), with L in mm and E = 206000 MPa. A line load in kN/m equals N/mm
            // numerically, so the result is in mm.
            double vf = 5 * txc * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix;

            outstring += "\r4计算简支均布荷载下垂直屋面的挠度为: " + vf.ToString("f3") + "mm";

            double txc4;
            txc4 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(theta);
            // Dead load deflection plus a midspan point load P·L³/(48EI), with p5 in kN converted
            // to N.
            double vf2 = 5 * txc4 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix + p5 * 1000 * L * 1000 * L * 1000 * L * 1000 / 48 / 206000 / Ix;

            outstring += "\r4考虑施工荷载+恒载组合下屋面的挠度为:" + vf2.ToString("f3") + "mm";

            if (vf2 > vf)
                vf = vf2;

            outstring += "\r4取两者中较大值，即挠度为:" + vf.ToString("f3") + "mm";
            outstring += "\r4挠度容许值L/150为: " + (L * 1000 / 150).ToString("f3") + "mm";
            // The limit is L/150. For example, L = 6 m allows 40 mm.
            if ((vf) > (L * 1000 / 150))
                outstring += "\ra挠度超限，不满足！！！\r";
            else
                outstring += "\r5挠度满足！\r";

            #endregion

            #region "强度计算"
            outstring += "\r3向下荷载作用下强度计算";

            double f, fx, s1, s2, s3;
            // Design strength and cold-forming coefficient. Only the exact name "Q345" switches to
            // 300 and 1.48. Any other material keeps 205 and 1.58.
            f = 205; fx = 1.58;
            if (mat.Mat_name == "Q345")
            {
                f = 300; fx = 1.48;
            }
            outstring += "\r\r4一、计算有效截面特性:";

            // Factored versions of the three combinations: dead ×1.2, variable ×1.4, and wind
            // pressure ×0.84 when it is the companion load. The maximum normal load ends up in s1.
            s1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Cos(theta) + 0.84 * p4 * S;
            s2 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(theta)) * Math.Cos(theta) + 0.84 * p4 * S;
            s3 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Cos(theta) + 1.4 * p4 * S;
            if (s2 > s1) s1 = s2;
            if (s3 > s1) s1 = s3;
            double mx, my, mx1, mx2, my3;

            // The same combinations resolved parallel to the roof with sin(theta). The largest
            // ends up in mx1, even though the third is named my3.
            mx1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Sin(theta);
            mx2 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(theta)) * Math.Sin(theta);
            my3 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(theta)) * Math.Sin(theta);
            if (mx2 > mx1) mx1 = mx2;
            if (my3 > mx1) mx1 = my3;
            // Default moment coefficients are M = qL²/8 about both axes. dx divides the normal
            // load, dy divides the parallel load, and ky sets the sign of My.
            double dx = 8, dy = 8, ky = 1;
            if (lt == 0)
            {
                if (L > 4 && L <= 6)
                {
                    // One bracing bar (span above 4 m up to 6 m) uses L²/32 for the parallel load
                    // with a negative sign.
                    dx = 8; dy = 32; ky = -1;
                }
                if (L > 6)
                {
                    // Two bars: the coefficients depend on whether the normal load is at least 2.5
                    // times the parallel load. The dx, dy and ky chosen here are reused in the
                    // wind-suction section.
                    if (Math.Abs(s1) >= 2.5 * Math.Abs(mx1))
                    {
                        dx = 8; dy = 360; ky = 1;
                    }
                    else
                    {
                        dx = 9; dy = 90; ky = -1;
                    }
                }
            }

            // kN/m × m² gives kN·m. The factor 1e6 converts this to N·mm. For example, s1=1.5 and
            // L=6 with dx=8 give 6.75e6 N·mm.
            mx = 1 / dx * s1 * L * L * 1000000;
            my = ky / dy * mx1 * L * L * 1000000;
            outstring += "\r4不考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + mx.ToString("0.000") + "N.mm";
            outstring += "\r4不考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + my.ToString("0.000") + "N.mm";

            double t1, t4, t5;
            // Factored dead load alone, normal to the roof, for the construction-load case.
            t1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(theta);

            // Adds 0.7·p5·L (kN·m, scaled to N·mm) resolved normal or parallel to the roof on top
            // of the dead-only moments.
            t4 = 1 / dx * t1 * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Cos(theta);
            t5 = ky / dy * (1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Sin(theta) * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Sin(theta);

            outstring += "\r4考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + t4.ToString("0.000") + "N.mm";
            outstring += "\r4考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + t5.ToString("0.000") + "N.mm";

            // Mx keeps the larger signed value.
            if (t4 > mx)
                mx = t4;
            // My keeps the value with the larger magnitude and its sign, since ky can make it
            // negative.
            if (Math.Abs(t5) > Math.Abs(my))
                my = t5;

            outstring += "\r4取较大值，即Mx最大值为:" + mx.ToString("0.000") + "N.mm";
            outstring += "\r4My最大值为:" + my.ToString("0.000") + "N.mm";

            double v1, v2, v3, v4;
            // Gross corner stresses in MPa, compression positive. Positive Mx compresses the top.
            // The My term subtracts at the web corners (distance z0) and adds at the flange tips
            // (b − z0). N·1000/area adds uniform axial stress. The order matches seceF's
            // parameters.
            v1 = mx * h / 2 / Ix - my / Iy * z0 + N * 1000 / area;
            v2 = mx * h / 2 / Ix + my / Iy * (b - z0) + N * 1000 / area;
            v3 = -mx * h / 2 / Ix - my / Iy * z0 + N * 1000 / area;
            v4 = -mx * h / 2 / Ix + my / Iy * (b - z0) + N * 1000 / area;
            outstring += "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (is_simple == false)
                outstring += "\r8SUB(σ,1)#=#" + ftostr(mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(my) + "*" + ftostr(z0) + "/(" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v1) + "#Mpa;";
            outstring += "\r4腹板上角点应力:" + v1.ToString("f3") + "Mpa";
            if (is_simple == false)
                outstring += "\r8SUB(σ,2)#=#" + ftostr(mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(my) + "*" + ftostr(b - z0) + "/(" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v2) + "#Mpa;";
            outstring += "\r4上翼缘外角点应力:" + v2.ToString("f3") + "Mpa";
            if (is_simple == false)
                outstring += "\r8SUB(σ,3)#=#" + ftostr(-1 * mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(my) + "*" + ftostr(z0) + "/(" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v3) + "#Mpa;";
            outstring += "\r4腹板下角点应力:" + v3.ToString("f3") + "Mpa;";
            if (is_simple == false)
                outstring += "\r8SUB(σ,4)#=#" + ftostr(-1 * mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(my) + "*" + ftostr(b - z0) + "/(" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v4) + "#Mpa;";
            outstring += "\r4下翼缘外角点应力:" + v4.ToString("f3") + "Mpa";

            // Fills the effective-section fields and allEff. The strength and downward-stability
            // stresses below read them.
            outstring += seceF(v1, v2, v3, v4, f, is_simple);

            #endregion

            outstring += "\r\r4二、强度计算:";

            double tv;
            if (allEff == true)
            {
                // Cold-forming uplift 1 + (12fx - 10)t²/A. Example: Q235, t=2.5, A=775 gives 1 +
                // 8.96*6.25/775 ≈ 1.072. This changes f for the strength check below.
                tv = 1 + (12 * fx - 10) * t / area * t;
                f = f * tv;
                outstring += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + tv.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
            }

            // maxs keeps the signed stress with the largest magnitude. It starts at zero, so
            // all-zero stresses give a ratio of 0.
            double maxs = 0;

            // Fibre distances are taken from the shifted centroid: the top at h/2 − yn, the bottom
            // at h/2 + yn, the web at z0 + xn, and the flange tip at b − z0 − xn. se reduces the
            // effective properties.
            v1 = mx * Math.Abs(h / 2 - yn) / (Ixn * se) - my / (Iyn * se) * Math.Abs(z0 + xn) + N * 1000 / (arean * se);
            if (Math.Abs(v1) > Math.Abs(maxs))
                maxs = v1;

            v2 = mx * Math.Abs(h / 2 - yn) / (Ixn * se) + my / (Iyn * se) * Math.Abs(b - z0 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(v2) > Math.Abs(maxs))
                maxs = v2;

            v3 = -mx * Math.Abs(h / 2 + yn) / (Ixn * se) - my / (Iyn * se) * Math.Abs(z0 + xn) + N * 1000 / (arean * se);
            if (Math.Abs(v3) > Math.Abs(maxs))
                maxs = v3;

            v4 = -mx * Math.Abs(h / 2 + yn) / (Ixn * se) + my / (Iyn * se) * Math.Abs(b - z0 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(v4) > Math.Abs(maxs))
                maxs = v4;

            outstring += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
            outstring += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";

            if (is_simple == false)
                outstring += "\r8SUB(σ,1)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(v1) + "#Mpa;";
            outstring += "\r4腹板上角点应力:" + v1.ToString("f3") + "Mpa";
            if (is_simple == false)
                outstring += "\r8SUB(σ,2)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(v2) + "#Mpa;";
            outstring += "\r4上翼缘外角点应力:" + v2.ToString("f3") + "Mpa";
            if (is_simple == false)
                outstring += "\r8SUB(σ,3)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(v3) + "#Mpa;";
            outstring += "\r4腹板下角点应力:" + v3.ToString("f3") + "Mpa;";
            if (is_simple == false)
                outstring += "\r8SUB(σ,4)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(v4) + "#Mpa;";
            outstring += "\r4下翼缘外角点应力:" + v4.ToString("f3") + "Mpa";
            // The ratio compares the magnitude with f, which may already include the cold-forming
            // increase.
            outstring += "\r5最大应力:" + maxs.ToString("f3") + "Mpa, 应力比=" + Math.Abs(maxs / f).ToString("f3");

            if (Math.Abs(maxs) > f)
                outstring += "\ra强度不满足！！！\r";
            else
                outstring += "\r5强度满足！\r";

            #region "向下荷载作用下稳定计算"
            // Runs only when roof == 1. Otherwise the downward stability check is skipped
            // entirely.
            if (roof == 1)
            {
                outstring += "\r3不考虑屋面阻止檩条的失稳，需要计算向下荷载作用下的稳定";

                double lmt;
                // The unbraced length falls to L/2 or L/3 with one or two bars, matching the bands
                // used for dx and dy. For example, L = 9 gives 3 m.
                lmt = L;
                if (lt == 0)
                {
                    if (L > 6)
                        lmt = L / 3;
                    else if (L > 4)
                        lmt = L / 2;
                }
                // The y-axis slenderness uses the gross radius of gyration, with lmt converted to
                // mm.
                double lmdy = lmt * 1000 / Math.Sqrt(Iy / area);
                // The factor is computed even without axial force. With N = 0 the axial term it
                // divides is zero anyway.
                double fy1 = refi(lmdy, mat.Mat_fy);

                if (N > 0)
                {
                    outstring += "\r\r4==求对y轴的轴心受压稳定系数：";
                    outstring += "\r4对y轴的长细比:" + lmdy.ToString("0.0");
                    outstring += "\r5对y轴轴心受压稳定系数:" + fy1.ToString("f3");
                }
                outstring += "\r\r4==求受弯构件整体稳定系数：";
                // refb(-1) sets fb, which divides the Mx term in the stresses below.
                outstring += refb(-1, is_simple);

                maxs = 0;
                // The stability check uses the design strength without the cold-forming increase.
                f = 205;
                if (mat.Mat_name == "Q345")
                    f = 300;

                // Bending stress is divided by φb and axial stress by the y-axis factor.
                v1 = mx * Math.Abs(h / 2 - yn) / (Ixn) / fb - my / (Iyn) * Math.Abs(z0 + xn) + N * 1000 / (arean) / fy1;
                if (Math.Abs(v1) > Math.Abs(maxs))
                    maxs = v1;

                v2 = mx * Math.Abs(h / 2 - yn) / (Ixn) / fb + my / (Iyn) * Math.Abs(b - z0 - xn) + N * 1000 / (arean) / fy1;
                if (Math.Abs(v2) > Math.Abs(maxs))
                    maxs = v2;

                v3 = -mx * Math.Abs(h / 2 + yn) / (Ixn) / fb - my / (Iyn) * Math.Abs(z0 + xn) + N * 1000 / (arean) / fy1;
                if (Math.Abs(v3) > Math.Abs(maxs))
                    maxs = v3;

                v4 = -mx * Math.Abs(h / 2 + yn) / (Ixn) / fb + my / (Iyn) * Math.Abs(b - z0 - xn) + N * 1000 / (arean) / fy1;
                if (Math.Abs(v4) > Math.Abs(maxs))
                    maxs = v4;

                outstring += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
                outstring += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";

                if (is_simple == false)
                    outstring += "\r8SUB(σ,1)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v1) + "#Mpa;";
                outstring += "\r4腹板上角点应力:" + v1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,2)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v2) + "#Mpa;";
                outstring += "\r4上翼缘外角点应力:" + v2.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,3)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v3) + "#Mpa;";
                outstring += "\r4腹板下角点应力:" + v3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,4)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v4) + "#Mpa;";
                outstring += "\r4下翼缘外角点应力:" + v4.ToString("f3") + "Mpa";
                outstring += "\r5最大应力:" + maxs.ToString("f3") + "Mpa, 应力比=" + Math.Abs(maxs / f).ToString("f3");

                if (Math.Abs(maxs) > f)
                    outstring += "\ra按薄壁型钢规范计算稳定计算不满足！！！\r";
                else
                    outstring += "\r5按薄壁型钢规范计算稳定计算满足！\r";
            }
            #endregion

            #region "风吸力作用下的稳定"
            outstring += "\r3按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定";

            double my1, my2;
            // Suction load normal to the roof with factor 1.4, less the unfactored dead normal
            // component. A positive value means net uplift.
            my1 = 1.4 * p3 * S - (1 * p0 * S + 1 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(theta);
            my2 = (1 * p0 * S + 1 * area * 7.85 / 1000 * 9.8 / 1000) * Math.Sin(theta);
            // Reuses dx, dy and ky from the strength section, so the bracing case and the 2.5
            // ratio test decided there also apply to suction.
            mx = 1 / dx * my1 * L * L * 1000000;
            my = ky / dy * my2 * L * L * 1000000;
            // No net uplift skips the whole suction check, including the code == 1 part.
            if (my1 <= 0)
            {
                outstring += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                // Resets f and fx, discarding any cold-forming increase applied earlier.
                f = 205; fx = 1.58;
                if (mat.Mat_name == "Q345")
                {
                    f = 300; fx = 1.48;
                }
                outstring += "\r4一、计算有效截面特性:";

                // The names are permuted so that the values passed to seceF stay in the order web
                // top, top flange tip, web bottom, bottom flange tip. Uplift puts the top in
                // tension, so v3 and v4 carry the −mx terms.
                v3 = -mx * h / 2 / Ix - my / Iy * z0 + N * 1000 / area;
                v4 = -mx * h / 2 / Ix + my / Iy * (b - z0) + N * 1000 / area;
                v1 = mx * h / 2 / Ix - my / Iy * z0 + N * 1000 / area;
                v2 = mx * h / 2 / Ix + my / Iy * (b - z0) + N * 1000 / area;
                outstring += "\r41、按毛截面强度计算吸力下四角点应力如下(压应力为正):";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,1)#=#" + ftostr(-1 * mx) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")-" + ftostr(my) + "*" + ftostr(z0) + "/(" + ftostr(Iyn) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v3) + "#Mpa;";
                outstring += "\r4腹板上角点应力:" + v3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,2)#=#" + ftostr(-1 * mx) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")+" + ftostr(my) + "*" + ftostr(b - z0) + "/(" + ftostr(Iyn) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v4) + "#Mpa;";
                outstring += "\r4上翼缘外角点应力:" + v4.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,3)#=#" + ftostr(mx) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")-" + ftostr(my) + "*" + ftostr(z0) + "/(" + ftostr(Iyn) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v1) + "#Mpa;";
                outstring += "\r4腹板下角点应力:" + v1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,4)#=#" + ftostr(mx) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")+" + ftostr(my) + "*" + ftostr(b - z0) + "/(" + ftostr(Iyn) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + ")#=#" + ftostr(v2) + "#Mpa;";
                outstring += "\r4下翼缘外角点应力:" + v2.ToString("f3") + "Mpa";

                // The second seceF call replaces xn, yn, Ixn, Iyn, arean and allEff from the
                // downward case. Everything after this reads the suction values.
                outstring += seceF(v3, v4, v1, v2, f, is_simple);

                outstring += "\r\r4二、稳定计算:";

                maxs = 0;
                // Numbers the substeps, so the axial step takes number 1 only when N > 0.
                int step = 1;
                double lmt = L;
                if (lt == 0)
                {
                    if (L > 6)
                        lmt = L / 3;
                    else if (L > 4)
                        lmt = L / 2;
                }

                // Same lmt rule as in the downward check. lmt is recomputed here because the
                // earlier one exists only inside that block.
                double lmdy = lmt * 1000 / Math.Sqrt(Iy / area);
                double fy1 = refi(lmdy, mat.Mat_fy);
                if (N > 0)
                {
                    outstring += "\r\r4" + step.ToString("0") + "、求对y轴的轴心受压稳定系数：";
                    step++;
                    outstring += "\r4对y轴的长细比:" + lmdy.ToString("0.0");
                    outstring += "\r5对y轴轴心受压稳定系数:" + fy1.ToString("f3");
                }

                outstring += "\r\r4" + step.ToString("0") + "、求受弯构件整体稳定系数：";
                step++;
                // refb(1) overwrites fb with the suction value, flipping the sign of beta.
                outstring += refb(1, is_simple);
                outstring += "\r\r4" + step.ToString("0") + "、稳定计算:";
                outstring += "\r4考虑到垂直屋面的荷载为绝对主要荷载，因此结合规范公式5.5.2-2和8.1.1-2";
                outstring += "\r8N/(SUB(φ,y)#SUB(A,e))+SUB(M,x)/(SUB(φ,bx)#SUB(W,ex))#≤#f;5.5.2-2";
                outstring += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";

                // Unlike the downward stability check, this check compares against the raised
                // strength when the section is fully effective.
                if (allEff == true)
                {
                    tv = 1 + (12 * fx - 10) * t / area * t;
                    f = f * tv;
                    outstring += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + tv.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
                }


                // Same corner pattern as the downward check, with the sign of the Mx term reversed
                // for uplift.
                v1 = -mx * Math.Abs(h / 2 - yn) / Ixn / fb - my / Iyn * Math.Abs(z0 + xn) + N * 1000 / arean / fy1;
                if (Math.Abs(v1) > Math.Abs(maxs))
                    maxs = v1;

                v2 = -mx * Math.Abs(h / 2 - yn) / Ixn / fb + my / Iyn * Math.Abs(b - z0 - xn) + N * 1000 / arean / fy1;
                if (Math.Abs(v2) > Math.Abs(maxs))
                    maxs = v2;

                v3 = mx * Math.Abs(h / 2 + yn) / Ixn / fb - my / Iyn * Math.Abs(z0 + xn) + N * 1000 / arean / fy1;
                if (Math.Abs(v3) > Math.Abs(maxs))
                    maxs = v3;

                v4 = mx * Math.Abs(h / 2 + yn) / Ixn / fb + my / Iyn * Math.Abs(b - z0 - xn) + N * 1000 / arean / fy1;
                if (Math.Abs(v4) > Math.Abs(maxs))
                    maxs = v4;

                outstring += "\r4计算四角点应力得(压应力为正):";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,1)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v1) + "#Mpa;";
                outstring += "\r4腹板上角点应力:" + v1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,2)#=#" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v2) + "#Mpa;";
                outstring += "\r4上翼缘外角点应力:" + v2.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,3)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(my) + "*" + ftostr(Math.Abs(z0 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v3) + "#Mpa;";
                outstring += "\r4腹板下角点应力:" + v3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    outstring += "\r8SUB(σ,4)#=#" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(my) + "*" + ftostr(Math.Abs(b - z0 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fy1) + ")#=#" + ftostr(v4) + "#Mpa;";
                outstring += "\r5最大应力:" + maxs.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxs / f).ToString("f3");

                if (Math.Abs(maxs) > f)
                    outstring += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
                else
                    outstring += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";

                if (code == 1)
                {
                    outstring += "\r3按《门式刚架轻型房屋钢结构技术规程 CECS102：2002》附录E计算风吸力下的稳定";
                    outstring += "\r4一、计算各参数:";
                    outstring += "\r41、计算抗扭弹簧刚度:";
                    double ct1, ct2, ct;
                    // Rotational stiffness from the connection, 1700·(b/100)². For example, b=60
                    // gives 612.
                    ct1 = 1700 * (b / 100) * (b / 100);
                    // 824000 equals 4·206000. The spacing S is converted to mm.
                    ct2 = 824000 * I1 / S / 1000;
                    // Springs in series. For example, 612 and 612 combine to 306. A zero I1 makes
                    // ct2 zero and ct zero.
                    ct = 1 / (1 / ct1 + 1 / ct2);
                    outstring += "\r4根据公式E.0.4-2得(假定面板与檩条隔一个波连接)";
                    outstring += "\r8SUB(C,t1)#=#SUB(C,100)#SUP(b/100,2);E.0.4-2";
                    if (is_simple == false)
                        outstring += "\r8SUB(C,t1)#=#" + ftostr(1700) + "*SUP(" + ftostr(b) + "/100,2)#=#" + ftostr(ct1) + ";";
                    outstring += "\r4Ct1=" + ct1.ToString("f3") + "Nm/m/rad";
                    outstring += "\r4根据公式E.0.4-4得(假定面板为双跨以上)";
                    outstring += "\r8SUB(C,t2)#=#k#E#SUB(I,1)/s;E.0.4-4";
                    if (is_simple == false)
                        outstring += "\r8SUB(C,t2)#=#" + ftostr(4) + "*" + ftostr(206000) + "*" + ftostr(I1) + "/(" + ftostr(S * 1000) + ")#=#" + ftostr(ct2) + ";";
                    outstring += "\r4Ct2=" + ct2.ToString("f3") + "Nm/m/rad";
                    outstring += "\r4根据公式E.0.4-1得";
                    outstring += "\r8SUB(C,t)#=#1/(1/SUB(C,t1)+1/SUB(C,t2));E.0.4-1";
                    if (is_simple == false)
                        outstring += "\r8SUB(C,t)#=#1/(1/(" + ftostr(ct1) + ")+1/(" + ftostr(ct2) + "))#=#" + ftostr(ct) + ";";
                    outstring += "\r4檩条抗扭弹簧刚度Ct:" + ct.ToString("f3") + "Nm/m/rad";
                    outstring += "\r4檩条抗扭弹簧刚度Ct=" + ct.ToString("f3") + "Nm/m/rad";


                    outstring += "\r\r42、计算自由翼缘弹性约束修正系数:";
                    double k;
                    // 3.64 equals 4·(1 − 0.3²). It uses e0 from seccale and the combined ct.
                    k = 1 / (3.64 * h * h * (h + e0) / 206000 / t / t / t + h * h / ct);
                    outstring += "\r4根据公式E.0.3-1得";
                    outstring += "\r81/K#=#4*(1-SUP(ν,2))*SUP(h,2)*(SUB(h,d)+e)/(E#SUP(t,3))+SUP(h,2)/SUB(C,t);E.0.3-1";
                    if (is_simple == false)
                        outstring += "\r8K#=#1/((4.0*SUP(0.3,2))*SUP(" + ftostr(h) + ",2)*(" + ftostr(h) + "+" + ftostr(b) + "/2)/(" + ftostr(206000) + "*SUP(" + ftostr(t) + ",3))+SUP(" + ftostr(h) + ",2)/(" + ftostr(ct) + "))#=#" + ftostr(k) + ";";
                    outstring += "\r4檩条下翼缘受压时侧向弹簧刚度K=" + k.ToString("f3");
                    double Ifly;
                    // Removes a web strip of height 2h/3 (own inertia plus transfer at z0 − t/2)
                    // from Iy, then halves the result. This matches the area t·(h/6 + b + a) used
                    // for the radius of gyration below.
                    Ifly = (Iy - 2.0 / 3.0 * h * t * t * t / 12 - 2.0 / 3.0 * h * t * (z0 - t / 2) * (z0 - t / 2)) / 2;
                    outstring += "\r4自由翼缘对主轴惯性矩Ifly=" + Ifly.ToString("f3") + "mm⁴";
                    double R;
                    // R uses the unbraced length lmt, in mm.
                    R = k * lmt * 1000 * lmt * 1000 * lmt * 1000 * lmt * 1000 / 3.1415926 / 3.1415926 / 3.1415926 / 3.1415926 / 206000 / Ifly;
                    outstring += "\r4根据公式E.0.1-4得";
                    outstring += "\r8R#=#(K#SUBP(l,y,4))/(SUP(π,4)#E#SUB(I,fly));E.0.1-4";
                    if (is_simple == false)
                        outstring += "\r8R#=#( " + ftostr(k) + "*SUBP((" + ftostr(lmt * 1000) + "),4) /(SUP(π,4)*" + ftostr(206000) + "*" + ftostr(Ifly) + ")#=#" + ftostr(R) + ";";
                    outstring += "\r4R=" + R.ToString("f3");

                    outstring += "\r\r43、求对主轴y-y的弯矩:";
                    double nta;
                    double my0;
                    nta = 1;
                    // my1 is still the net uplift line load here (N/mm), so my0 is in N·mm.
                    // Bracing changes both the divisor and the sign.
                    my0 = my1 * e0 / h * lmt * 1000 * lmt * 1000 / 8;
                    // Without bars, or for spans up to 4 m, nta stays 1 and the L²/8 form is used.
                    if (lt == 0 && L > 4 && L <= 6)
                    {
                        nta = (1 + 0.0314 * R) / (1 + 0.396 * R);
                        my0 = -my1 * e0 / h * lmt * 1000 * lmt * 1000 / 8;
                    }
                    if (lt == 0 && L > 6)
                    {
                        nta = (1 - 0.0125 * R) / (1 + 0.198 * R);
                        my0 = my1 * e0 / h * lmt * 1000 * lmt * 1000 / 24;
                    }

                    outstring += "\r4根据表E.0.1-2得自由翼缘弹性约束修正系数η=" + nta.ToString("f3");
                    outstring += "\r4忽略弹性约束影响的自由翼缘侧向弯矩:" + my0.ToString("f3") + "N.mm";
                    // my1 now changes from a line load to the lateral flange moment. The stresses
                    // below use this moment.
                    my1 = nta * my0;
                    outstring += "\r4根据公式E.0.1-2得";
                    outstring += "\r8SUBP(M,y,')#=#η#SUBP(M,y0,');E.0.1-2";
                    if (is_simple == false)
                        outstring += "\r8SUBP(M,y,')#=#" + ftostr(nta) + "*" + ftostr(my0) + "#=#" + ftostr(my1) + "N.mm;";
                    outstring += "\r4垂直荷载引起自由翼缘侧向弯矩" + my1.ToString("f3") + "N.mm";
                    outstring += "\r\r44、求自由翼缘对主轴截面模量W<sub>fly</sub>:";
                    double Wfly1, Wfly2, Wfly3, Wfly4;
                    // The four moduli reduce to two distinct values. They are only printed, and
                    // the stresses use Ifly with z0 and b − z0 directly.
                    Wfly1 = Ifly / z0;
                    Wfly2 = Ifly / (b - z0);
                    Wfly3 = Ifly / z0;
                    Wfly4 = Ifly / (b - z0);
                    outstring += "\r4腹板上角点W<sub>fly1</sub>=" + Wfly1.ToString("f3") + "mm³";
                    outstring += "\r4上翼缘外角点W<sub>fly2</sub>=" + Wfly2.ToString("f3") + "mm³";
                    outstring += "\r4腹板下角点W<sub>fly3</sub>=" + Wfly3.ToString("f3") + "mm³";
                    outstring += "\r4下翼缘外角点W<sub>fly4</sub>=" + Wfly4.ToString("f3") + "mm³";

                    outstring += "\r\r45、求下翼缘压弯屈曲时承载力降低系数:";
                    double loffly, Rlo, lofly, lam01, lam1, lam2, phai, xi;
                    // Despite the name, lofly is the radius of gyration of the free flange. loffly
                    // is its buckling length.
                    lofly = Math.Sqrt(Ifly / t / (h / 6.0 + b + a));
                    // R0 uses the full span L, whereas R above used lmt.
                    Rlo = k * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 3.1415926 / 3.1415926 / 3.1415926 / 3.1415926 / 206000 / Ifly;
                    outstring += "\r4根据公式E.0.2-6得";
                    outstring += "\r8SUB(R,0)#=#(K#SUBP(l,0,4))/(SUP(π,4)#E#SUB(I,fly));E.0.2-6";
                    if (is_simple == false)
                        outstring += "\r8SUB(R,0)#=#(" + ftostr(k) + "*SUP((" + ftostr(L * 1000) + "),4)) /(SUP(π,4)*" + ftostr(206000) + "*" + ftostr(Ifly) + ")#=#" + ftostr(Rlo) + ";";
                    outstring += "\r4R0=" + Rlo.ToString("f3");
                    // 0.7·L·(1 + 13.1·R0^1.6)^−0.125 in mm. For example, R0 = 0 gives 0.7·L.
                    loffly = 0.7 * L * 1000 * Math.Pow((1 + 13.1 * Math.Pow(Rlo, 1.6)), -0.125);
                    outstring += "\r4根据公式E.0.2-5得";
                    outstring += "\r8SUB(l,fly)#=#0.7#SUB(l,0)#SUP((1+13.1#SUBP(R,0,1.6)),-0.125),(0#≤#SUB(R,0)≤200);E.0.2-5";
                    if (is_simple == false)
                        outstring += "\r8SUB(l,fly)#=#0.7*" + ftostr(L * 1000) + "*SUP((1+13.1*SUP(" + ftostr(Rlo) + ",1.6)),-0.125)#=#" + ftostr(loffly) + "#mm;";
                    outstring += "\r4自由翼缘的计算长度:" + loffly.ToString("f3") + "mm";
                    outstring += "\r4根据公式E.0.2-7得";
                    outstring += "\r8SUB(i,fly)#=#ROOT(SUB(I,fly)/SUB(A,f1));E.0.2-7";
                    if (is_simple == false)
                        outstring += "\r8SUB(i,fly)#=#ROOT(" + ftostr(Ifly) + "/(" + ftostr(t) + "*(" + ftostr(h) + "/6.0+" + ftostr(b) + "+" + ftostr(a) + ")))#=#" + ftostr(lofly) + "mm;";
                    outstring += "\r4自由翼缘对y回转半径:" + lofly.ToString("f3") + "mm";
                    // Reference slenderness π·sqrt(E/fy). For example, fy=235 gives about 93.0.
                    lam01 = 3.1415926 * Math.Sqrt(206000 / mat.Mat_fy);
                    outstring += "\r4根据公式E.0.2-8得";
                    outstring += "\r8SUB(λ,1)#=#π#ROOT(E/SUB(f,y));E.0.2-8";
                    if (is_simple == false)
                        outstring += "\r8SUB(λ,1)#=#π*ROOT(" + ftostr(206000) + "/" + ftostr(mat.Mat_fy) + ")#=#" + ftostr(lam01) + "#mm;";
                    outstring += "\r4λ1=" + lam01.ToString("f3") + "mm";
                    lam1 = loffly / lofly;
                    outstring += "\r4根据公式E.0.2-4得";
                    outstring += "\r8SUB(λ,fly)#=#SUB(l,fly)/SUB(i,fly);E.0.2-4";
                    if (is_simple == false)
                        outstring += "\r8SUB(λ,fly)#=#" + ftostr(loffly) + "/(" + ftostr(lofly) + ")#=#" + ftostr(lam1) + ";";
                    outstring += "\r4自由翼缘绕y-y轴长细比:" + lam1.ToString("f3");
                    lam2 = lam1 / lam01;
                    outstring += "\r4根据公式E.0.2-3得";
                    outstring += "\r8SUB(λ,n)#=#SUB(λ,fly)/SUB(λ,1);E.0.2-3";
                    if (is_simple == false)
                        outstring += "\r8SUB(λ,n)#=#" + ftostr(lam1) + "/(" + ftostr(lam01) + ")#=#" + ftostr(lam2) + ";";
                    outstring += "\r4自由翼缘相对长细比:" + lam2.ToString("f3");
                    // Imperfection factor 0.21. For example, a relative slenderness of 1 gives
                    // phai = 0.5·(1 + 0.168 + 1) = 1.084.
                    phai = 0.5 * (1 + 0.21 * (lam2 - 0.2) + lam2 * lam2);
                    outstring += "\r4根据公式E.0.2-2得";
                    outstring += "\r8φ#=#0.5#[1+α#(SUB(λ,n)-0.2)+SUBP(λ,n,2)#];E.0.2-2";
                    if (is_simple == false)
                        outstring += "\r8φ#=#0.5#[1+0.21*(" + ftostr(lam2) + "-0.2)+SUP(" + ftostr(lam2) + ",2)#]#=#" + ftostr(phai) + ";";
                    outstring += "\r4φ=" + phai.ToString("f3");
                    // Reduction factor. Continuing the example, 1/(1.084 + sqrt(1.175 − 1)) ≈
                    // 0.666.
                    xi = 1 / (phai + Math.Sqrt(phai * phai - lam2 * lam2));
                    outstring += "\r4根据公式E.0.2-1得";
                    outstring += "\r8χ#=#1/(φ+ROOT(SUB(φ,2)-SUBP(λ,n,2)));E.0.2-1";
                    if (is_simple == false)
                        outstring += "\r8χ#=#1/(" + ftostr(phai) + "+ROOT(SUB(" + ftostr(phai) + ",2)-SUP(" + ftostr(lam2) + ",2)))#=#" + ftostr(xi) + ";";
                    outstring += "\r4下翼缘压弯屈曲时承载力降低系数:" + xi.ToString("f3");

                    outstring += "\r\r4二、计算稳定:";

                    maxs = 0;

                    // The bending and axial terms are divided by xi. The flange moment acts on the
                    // free-flange section through Ifly, with distances z0 at the web corners and b
                    // − z0 at the tips.
                    v1 = -mx * Math.Abs(h / 2 - yn) / Ixn / (xi) + my1 / Ifly * z0 + N * 1000 / arean / (xi);
                    if (Math.Abs(v1) > Math.Abs(maxs))
                        maxs = v1;

                    v2 = -mx * Math.Abs(h / 2 - yn) / Ixn / (xi) - my1 / Ifly * (b - z0) + N * 1000 / arean / (xi);
                    if (Math.Abs(v2) > Math.Abs(maxs))
                        maxs = v2;

                    v3 = mx * Math.Abs(h / 2 + yn) / Ixn / (xi) + my1 / Ifly * z0 + N * 1000 / arean / (xi);
                    if (Math.Abs(v3) > Math.Abs(maxs))
                        maxs = v3;

                    v4 = mx * Math.Abs(h / 2 + yn) / Ixn / (xi) - my1 / Ifly * (b - z0) + N * 1000 / arean / (xi);
                    if (Math.Abs(v4) > Math.Abs(maxs))
                        maxs = v4;

                    outstring += "\r4根据公式E.0.1-1计算四角点应力得(压应力为正):";
                    outstring += "\r8 1/χ*(SUB(M,x)/SUB(W,ex)+N/SUB(A,e))+SUBP(M,y,')/SUB(W,fly)#≤#f;E.0.1-1";

                    if (is_simple == false)
                        outstring += "\r8SUB(σ,1)#=#(" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(xi) + ")+" + ftostr(my1) + "*" + ftostr(z0) + "/(" + ftostr(Ifly) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(xi) + ")#=#" + ftostr(v1) + "#Mpa;";
                    outstring += "\r4腹板外角点应力:" + v1.ToString("f3") + "Mpa";
                    if (is_simple == false)
                        outstring += "\r8SUB(σ,2)#=#(" + ftostr(-mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(xi) + ")+" + ftostr(-my1) + "*" + ftostr(b - z0) + "/(" + ftostr(Ifly) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(xi) + ") #=#" + ftostr(v2) + "#Mpa;";
                    outstring += "\r4外翼缘外角点应力:" + v2.ToString("f3") + "Mpa";
                    if (is_simple == false)
                        outstring += "\r8SUB(σ,3)#=#(" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(xi) + ")+" + ftostr(my1) + "*" + ftostr(z0) + "/(" + ftostr(Ifly) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(xi) + ")#=#" + ftostr(v3) + "#Mpa;";
                    outstring += "\r4腹板内角点应力:" + v3.ToString("f3") + "Mpa";
                    if (is_simple == false)
                        outstring += "\r8SUB(σ,4)#=#(" + ftostr(mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(xi) + ")+" + ftostr(-my1) + "*" + ftostr(b - z0) + "/(" + ftostr(Ifly) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(xi) + ")#=#" + ftostr(v4) + "#Mpa;";
                    outstring += "\r4内翼缘外角点应力:" + v4.ToString("f3") + "Mpa";
                    outstring += "\r5最大应力:" + maxs.ToString("f3") + "Mpa ,应力比为" + Math.Abs(maxs / f).ToString("f3");

                    if (Math.Abs(maxs) > f)
                        outstring += "\ra按门式刚架规程附录E计算风吸力下稳定计算不满足！！！";
                    else
                        outstring += "\r5按门式刚架规程附录E计算风吸力下稳定计算满足！";
                }
            }
            #endregion

            outstring += "\r3传给主檩的力";
            // Full-span totals. Dead load uses the normal component. Live and ash use cos twice,
            // as in the combinations above. Suction and pressure are already normal, and p5 is a
            // point load.
            Pm0 = (p0 * S + area * 7.85 / 1000 * 9.8 / 1000) * Math.Cos(theta) * L;
            Pm1 = p1 * S * Math.Cos(theta) * Math.Cos(theta) * L;
            Pm2 = p2 * S * Math.Cos(theta) * Math.Cos(theta) * L;
            Pm3 = p3 * S * L;
            Pm4 = p4 * S * L;
            Pm5 = p5;
            // Each printed value is half the total. For example, p1=0.5, S=1.5, L=6 and cos≈1 give
            // Pm1≈4.5, printed as 2.25 kN.
            outstring += "\r5静载: " + (Pm0 / 2).ToString("0.000") + "kN";
            outstring += "\r5活(雪)载: " + (Pm1 / 2).ToString("0.000") + "kN";
            outstring += "\r5积灰荷载: " + (Pm2 / 2).ToString("0.000") + "kN";
            outstring += "\r5风吸力: " + (Pm3 / 2).ToString("0.000") + "kN";
            outstring += "\r5正风压: " + (Pm4 / 2).ToString("0.000") + "kN";
            outstring += "\r5施工荷载:" + (Pm5 / 2).ToString("f3") + "kN";

            outstring += "\r\r4计算结束！";

            return outstring;
        }
    }
}
