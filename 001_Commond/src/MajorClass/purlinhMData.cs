/*
 * Checks a simply supported thin-walled H-section purlin that carries equal point loads from
 * secondary purlins, and builds the calculation report as one marked-up string. The constructor
 * reads span, spacing, loads, section sizes and a material number from XML into public fields.
 * OutText then drives the run, calling seccale for gross properties, beamcl for moment and
 * deflection, seceF for effective-width properties and refb for the lateral stability factor.
 * These helpers return report text but also write results into shared fields such as area, Ix, Iw,
 * Mmax, Fmax, yn, Ixn and fb, which later steps read, so they must run in the order OutText uses.
 * ftostr formats the numbers shown in the worked equation lines that appear when is_simple is
 * false.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public class purlinhMData
    {
        /// <summary>
        /// Span and secondary-purlin spacing in metres; OutText multiplies L by 1000 wherever it
        /// needs millimetres and prints both with an "m" unit.
        /// </summary>
        public double L, S;
        /// <summary>
        /// Point loads in kN from each secondary purlin, read from Dead_L, Snow_L, Ash_L, Wind_F,
        /// Wind_Z and con_L in that order; p3 is treated as an upward load and p0 as the permanent
        /// load that opposes it.
        /// </summary>
        public double p0, p1, p2, p3, p4, p5;
        /// <summary>
        /// Section sizes in millimetres: overall depth, flange width, flange thickness and web
        /// thickness.
        /// </summary>
        public double h, b, t, tw;
        /// <summary>
        /// Net-section factor; it scales Ixn in the strength stresses but not in the stability
        /// stresses.
        /// </summary>
        public double se;
        /// <summary>
        /// Zero-based material index: the constructor subtracts 1 from mat_No, and every matF
        /// construction adds 1 back.
        /// </summary>
        public int sMat;
        /// <summary>
        /// Written by seccale; read by seceF, refb, the weight line and the self-weight moments, so
        /// seccale must run first.
        /// </summary>
        public double area;
        public double Ix, Iy, It, Iw;
        /// <summary>
        /// Stability factor written by refb (after any A.2.1-4 reduction) and divided into the
        /// stability stresses in OutText.
        /// </summary>
        public double fb;
        /// <summary>
        /// Effective-section results written by seceF: centroid shift from the gross centroid,
        /// effective inertias and effective area; on a fully effective section they equal 0, 0, Ix,
        /// Iy and area.
        /// </summary>
        public double xn, yn, Ixn, Iyn, arean;
        /// <summary>
        /// Written by every beamcl call and overwritten by the next one, so callers read them
        /// straight after each call.
        /// </summary>
        public double Mmax, Fmax;
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a value for the equation markup: plain three-decimal text for magnitudes
        /// strictly between 0.0001 and 10000, "0" below 1e-20, otherwise a mantissa times
        /// SUP(10,exponent); negative results are wrapped in parentheses so they can sit inside a
        /// product.
        /// </summary>
        public static string ftostr(double a)
        {
            string str;
            // Both bounds are strict, so exactly 10000 or 0.0001 falls to the scientific branch.
            if ((Math.Abs(a) < 10000) && (Math.Abs(a) > 0.0001))
            {
                //如果数字在一万以内且大于万分之一则用标准字符串
                str = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                //如果小于1e-20则输出"0"
                str = "0";
            }
            else
            {
                //如果数字大于一万或小于万分之一则用科学计数法
                //注意此处科学计数法是针对Word指数组合的变体
                str = a.ToString("e4");
                // For 123456.789, "e4" gives "1.2346e+005"; splitting at 'e' leaves "+005", which
                // converts to 5 and yields "1.2346*SUP(10,5)". For 0.00005 the result is
                // "5.0000*SUP(10,-5)".
                string[] s = str.Split('e');
                int n = Convert.ToInt32(s[1]);
                str = s[0] + "*SUP(10," + n.ToString() + ")";
            }
            // Applied after either branch, so -0.5 becomes "(-0.500)" and -123456.789 becomes
            // "(-1.2346*SUP(10,5))".
            if (a < 0)
            {
                str = "(" + str + ")";
            }
            return str;
        }
        /// <summary>
        /// Like ftostr but with a wider plain range (1e-8 to 1e8, both strict), no parentheses for
        /// negatives, and the raw "e4" text such as "1.2346e+009" instead of the SUP form.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string str;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                //如果数字在一亿以内且大于一亿分之一则用标准字符串
                str = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                //如果小于1e-20则输出"0"
                str = "0";
            }
            else
            {
                //如果数字大于一亿或小于一亿分之一则用科学计数法
                str = a.ToString("e4");
            }
            return str;
        }

        /// <summary>
        /// Computes gross properties of a doubly symmetric H from h, b, t and tw, stores them in
        /// area, Ix, Iy, It and Iw, and returns report lines listing them.
        /// </summary>
        public string seccale()
        {
            string str = "";
            double hh, bb;
            // hh is the clear web height between flanges and bb is the total width of the two
            // voids beside the web, so the section is the outer rectangle minus those voids. For
            // h=200, b=100, t=8, tw=6: hh=184, bb=94, area=20000-17296=2704 mm².
            hh = h - 2.0 * t; bb = b - tw;
            area = h * b - hh * bb;
            Ix = b * h * h * h / 12.0 - bb * hh * hh * hh / 12.0;
            // Minor-axis inertia is two flange rectangles plus the web, all about the web
            // centreline.
            Iy = 2.0 * t * b * b * b / 12.0 + hh * tw * tw * tw / 12.0;
            // Torsion constant as the sum of thin rectangles, length times thickness cubed over 3,
            // with the web taken at length h - t between flange mid-lines.
            It = ((h - t) * tw * tw * tw + b * t * t * t + b * t * t * t) / 3.0;
            double bt3 = t * b * b * b / 12.0;
            // bt3 is one flange's minor-axis inertia and h - t the distance between flange
            // mid-lines; the product of the two flange inertias times that distance squared,
            // divided by Iy, gives the warping constant in mm⁶. Iy of zero would divide by zero.
            Iw = bt3*bt3 * (h - t) * (h - t) / Iy;

            str += "\r4薄壁H型钢截面特性如下：";
            str += "\r4 A=" + area.ToString("f3") + "mm²";
            str += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            str += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            str += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            str += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            return str;
        }
        /// <summary>
        /// Returns a column stability factor from slenderness lmt and yield strength fy, using E =
        /// 206000. a is the normalised slenderness; for lmt=100 and fy=235, a≈1.075, c≈0.223,
        /// eta≈1.029 and the result is about 0.589. a of zero divides by zero.
        /// </summary>
        public double refi(double lmt, double fy)
        {
            double ff;
            double a = lmt / Math.PI * Math.Sqrt(fy / 206000);
            double eta, c;
            // Imperfection term c has three pieces: 0.25a up to a=0.5, 0.05+0.15a for 0.5<a≤1, and
            // 0.05+0.15a² above 1.
            if (a <= 0.5)
            {
                c = 0.25 * a;
            }
            else if (a > 1)
            {
                c = 0.05 + 0.15 * a * a;
            }
            else
            {
                c = 0.05 + 0.15 * a;
            }
            eta = (1 + a * a + c) / 2 / a / a;
            // Smaller root of the Perry-type quadratic, so the factor stays at or below 1 while
            // eta² ≥ 1/a².
            ff = eta - Math.Sqrt(eta * eta - 1 / a / a);
            return ff;
        }
        /// <summary>
        /// Computes the lateral-torsional stability factor per GB50018 A.2.1, stores it in the fb
        /// field and returns report text. dir sets the load side: OutText passes -1.0 for downward
        /// loads and 1.0 for wind suction; n is the number of secondary purlins.
        /// </summary>
        public string refb(double dir, int n, bool is_simple)
        {
            string str = "";
            str += "\r4假定下翼缘没有侧向拉条";
            double lj, ic, zeta, eta, zaigemaMax;
            double framel, alpha4, alpha2, tpt;
            // dir > 0 uses the full span with alpha4 1.35 and alpha2 0.55. Otherwise n > 1 gives a
            // 0.33 span factor with 1.68 and 0.08, and n ≤ 1 gives 0.5 with 1.83 and 0.
            if (dir > 0)
            {
                framel = 1.0;
                alpha4 = 1.35;
                alpha2 = 0.55;	
            }
            else if (n > 1)
            {
                framel = 0.33;
                alpha4 = 1.68;
                alpha2 = 0.08;
            }
            else
            {
                framel = 0.5;
                alpha4 = 1.83;
                alpha2 = 0;
            }
			
            // Converts the factored span from metres to millimetres so it matches h and the
            // section properties.
            lj = framel * L * 1000;
            // Load eccentricity of half the depth, signed by dir. With dir = -1 and n > 1, eta
            // below is 2*0.08*(-h/2)/h = -0.08; with dir = 1 it is +0.55.
            zaigemaMax = dir * h * 0.5;
            zeta = 4 * Iw / (h * h * Iy) + 0.156 * It / Iy * (lj / h) * (lj / h);
            eta = 2 * alpha2 * zaigemaMax / h;

            // Minor-axis radius of gyration; ic is the minor-axis slenderness lj/iy.
            tpt = Math.Sqrt(Iy / area);
            ic = lj / tpt;
			
            // Adds 1 back to the zero-based sMat to get the material whose yield strength scales
            // the result.
            matF matF1 = new matF(sMat + 1);
            // Multiplying by h/2 after dividing by Ix is the same as dividing by the section
            // modulus 2Ix/h, so this is 4320*A*h*alpha4/(λy²*Wx) times (√(η²+ζ)+η) times 235/fy.
            fb = 4320.0 * area * h * alpha4/(ic*ic*Ix)*h /2.0*(Math.Sqrt(eta * eta + zeta) + eta)*(235.0/matF1.Mat_fy);
   
            //公式A.2.1-1
            str += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            str += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            str += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            str += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            // Substituted equation lines are emitted only in detailed mode; the Wx printed there
            // is computed as Ix*2/h.
            if (is_simple == false)
            {
                str += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(lj) + "/" + ftostr(h) + "),2)#=#" + ftostr(zeta) + ";";
                str += "\r8η#=#2*" + ftostr(alpha2) + "*" + ftostr(zaigemaMax) + "/(" + ftostr(h) + ")#=#" + ftostr(eta) + ";";
                str += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(alpha4) + "/(SUP(" + ftostr(ic) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(eta) + ",2)+" + ftostr(zeta) + ")*(235.0/" + ftostr(matF1.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            str += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are reduced by A.2.1-4, and the field keeps the reduced value: 1.0
            // becomes 1.091-0.274=0.817, and 0.8 becomes about 0.749.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                str += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                str += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                str += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return str;
        }
        /// <summary>
        /// Computes effective widths of five plate elements from six stresses (compression
        /// positive), then the effective centroid shift, inertias and area, and stores them in xn,
        /// yn, Ixn, Iyn and arean. sig1-3 are the top flange left, middle and right points and
        /// sig4-6 the bottom flange; f is not used in the body.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4,double sig5,double sig6,double f, bool is_simple)
        {
            string str = "";
            str += "\r\r42、计算各板件有效宽度:";
            // The local fb here is a plate object and hides the class's fb stability-factor field
            // for the whole method.
            pre_plate bj, bc, fb, bjx, bcx;
            // Each flange half is built with the larger of its two point stresses first; the type
            // code is 4 when the middle point governs and 5 when the tip does. Each half is b/2
            // wide and t thick.
            if (sig2 > sig1)
            {
                bj = new pre_plate(sig2, sig1, 4, b / 2, t);
            }
            else
            {
                bj = new pre_plate(sig1, sig2, 5, b / 2, t);
            }
            if (sig2 > sig3)
            {
                bc = new pre_plate(sig2, sig3, 4, b / 2, t);
            }
            else
            {
                bc = new pre_plate(sig3, sig2, 5, b / 2, t);
            }
            if (sig2 > sig5)
            {
                // The web spans the full depth h at thickness tw, always with code 1, again with
                // the larger stress first.
                fb = new pre_plate(sig2, sig5, 1, h, tw);
            }
            else
            {
                fb = new pre_plate(sig5, sig2, 1, h, tw);
            }
            if (sig5 > sig4)
            {
                bjx = new pre_plate(sig5, sig4, 4, b / 2, t);
            }
            else
            {
                bjx = new pre_plate(sig4, sig5, 5, b / 2, t);
            }
            if (sig5 > sig6)
            {
                bcx = new pre_plate(sig5, sig6, 4, b / 2, t);
            }
            else
            {
                bcx = new pre_plate(sig6, sig5, 5, b / 2, t);
            }
            // A plate is processed only if at least one of its edge stresses is positive. All
            // calc_k calls come before any calc_k1, because calc_k1 reads the k of neighbouring
            // plates.
            if (sig2 > 0 || sig1 > 0)
                str += "\r4◇上翼缘左板件稳定系数:"+bj.calc_k(is_simple);
            if (sig2 > 0 || sig3 > 0)
                str += "\r4◇上翼缘右板件稳定系数:"+bc.calc_k(is_simple);
            if (sig2 > 0 || sig5 > 0)
                str += "\r4◇腹板板件稳定系数:"+fb.calc_k(is_simple);
            if (sig4 > 0 || sig5 > 0)
                str += "\r4◇下翼缘左板件稳定系数:"+bjx.calc_k(is_simple);
            if (sig6 > 0 || sig5 > 0)
                str += "\r4◇下翼缘右板件稳定系数:"+bcx.calc_k(is_simple);
            if (sig2 > 0 || sig1 > 0)
            {
                str += "\r4◇上翼缘左板组约束系数:";
                // Each flange half's calc_k1 uses the web's k and the depth h; calc_be then takes
                // the larger edge stress of that plate.
                str += bj.calc_k1(h, fb.k, is_simple);
                str += "\r4◇上翼缘左板有效宽度:";
                str +=bj.calc_be(Math.Max(sig2,sig1), is_simple);
            }
            if (sig2 > 0 || sig3 > 0)
            {
                str += "\r4◇上翼缘右板组约束系数:";
                str += bc.calc_k1(h, fb.k, is_simple);
                str+= "\r4◇上翼缘右板有效宽度:";
                str+=bc.calc_be(Math.Max(sig2,sig3), is_simple);
            }
            if (sig2 > 0 || sig5 > 0)
            {
                str += "\r4◇腹板板组约束系数:";
                // The web draws on the more compressed flange: the top pair's k sum when sig2 >
                // sig5, otherwise the bottom pair's.
                if(sig2>sig5)
                    str += fb.calc_k1(b / 2,bj.k+bc.k, is_simple);
                else
                    str += fb.calc_k1(b / 2,bjx.k+bcx.k, is_simple);
                str+="\r4◇腹板有效宽度:";
                str+=fb.calc_be(Math.Max(sig2,sig5), is_simple);
            }
            if (sig4 > 0 || sig5 > 0)
            {
                str += "\r4◇下翼缘左板组约束系数:";
                str += bjx.calc_k1(h, fb.k, is_simple);
                str+="\r4◇下翼缘左板有效宽度:";
                str +=bjx.calc_be(Math.Max(sig4,sig5), is_simple);
            }
            if (sig6 > 0 || sig5 > 0)
            {
                str += "\r4◇下翼缘右板组约束系数:";
                str += bcx.calc_k1(h, fb.k, is_simple);
                str+="\r4◇下翼缘右板有效宽度:";
                str +=bcx.calc_be(Math.Max(sig6,sig5), is_simple); 
            }
            //算出有效截面特性
            double BJzjj, BJdjj, BCzjj, BCdjj, FBzjj, FBdjj;
            double BJzjjx, BJdjjx, BCzjjx, BCdjjx;
            BJzjj = 0; BJdjj = 0; BCzjj = 0; BCdjj = 0; FBzjj = 0; FBdjj = 0;
            BJzjjx = 0; BJdjjx = 0; BCzjjx = 0; BCdjjx = 0;
            // For each flange half, zjj is the offset from the web line to the start of the
            // removed strip and djj (Bc - Be) is its width; the strip starts at Be1 when the
            // middle point governs, or is measured from the tip side when the tip stress is
            // larger.
            if (sig2 < sig1)
            {
                BJzjj = b / 2.0 - bj.Bc + bj.Be2;
            }
            else
            {
                BJzjj = bj.Be1;
            }
            BJdjj = bj.Bc - bj.Be;
            if (sig2 < sig3)
            {
                BCzjj = b / 2.0 - bc.Bc + bc.Be2;
            }
            else
            {
                BCzjj = bc.Be1;
            }
            BCdjj = bc.Bc - bc.Be;

            if (sig2 > sig5)
            {
                FBzjj = fb.Be1;
            }
            else
            {
                // The web's removed strip is positioned from the top edge; when the bottom is more
                // compressed it is taken as h - Bc + Be2.
                FBzjj = h - fb.Bc + fb.Be2;
            }
            FBdjj = fb.Bc - fb.Be;

            if (sig5 < sig4)
            {
                BJzjjx = b / 2.0 - bjx.Bc + bjx.Be2;
            }
            else
            {
                BJzjjx = bjx.Be1;
            }
            BJdjjx = bjx.Bc - bjx.Be;

            if (sig5 < sig6)
            {
                BCzjjx = b / 2.0 - bcx.Bc + bcx.Be2;
            }
            else
            {
                BCzjjx = bcx.Be1;
            }
            BCdjjx = bcx.Bc - bcx.Be;

            // A plate whose two edge stresses are both negative (tension) loses no width, so its
            // strip is cleared.
            if (sig2 < 0 && sig1 < 0)
            {
                BJzjj = 0;
                BJdjj = 0;
            }
            if (sig2 < 0 && sig3 < 0)
            {
                BCzjj = 0;
                BCdjj = 0;
            }
            if (sig2 < 0 && sig5 < 0)
            {
                FBzjj = 0;
                FBdjj = 0;
            }
            if (sig4 < 0 && sig5 < 0)
            {
                BJzjjx = 0;
                BJdjjx = 0;
            }
            if (sig5 < 0 && sig6 < 0)
            {
                BCzjjx = 0;
                BCdjjx = 0;
            }
            str += "\r\r43、有效截面特性计算:";
            // The section counts as fully effective only when Be equals Bc exactly on all five
            // plates; gross properties are then copied and the centroid shift is reset to zero.
            if (bj.Be == bj.Bc && bc.Be == bc.Bc && bjx.Be == bjx.Bc && bcx.Be == bcx.Bc && fb.Be == fb.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                str += "\r4全截面有效";
            }
            else
            {
            // First moment of the removed strips about the gross centroid, divided by the
            // remaining area. Left-half strips sit at negative x and right-half strips at positive
            // x; the web strip, on the centreline, adds no x moment.
            xn = ((0 - BJdjj * t) * (0 - BJzjj - BJdjj / 2.0) - (BCdjj * t) * (BCzjj + BCdjj / 2.0) - (BJdjjx * t) * (0 - BJzjjx - BJdjjx / 2.0) - (BCdjjx * t) * (BCzjjx + BCdjjx / 2.0)) / (area - BJdjj * t - BCdjj * t - 0 - BJdjjx * t - 0 - BCdjjx*t-FBdjj*tw);
            // Top-flange strips sit at y = +(h/2 - t/2) and bottom ones at -(h/2 - t/2); the web
            // strip's centre is at h/2 - FBzjj - FBdjj/2. Removing area above the centroid gives
            // negative yn.
            yn = ((0 - BJdjj * t) * (h / 2.0 - t / 2.0) - (BCdjj * t) * (h / 2.0 - t / 2.0) + (BJdjjx * t) * (h / 2.0 - t / 2.0) + (BCdjjx * t) * (h / 2.0 - t / 2.0) - FBdjj*tw* (h / 2.0-FBzjj-FBdjj/2)) / (area - BJdjj * t - BCdjj * t - 0 - BJdjjx * t - 0 - BCdjjx * t - FBdjj * tw);
            str += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
            str += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
            str += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
            str += "\r4对新轴的截面有效惯性矩:";
            // Moves gross Ix to the shifted axis with the parallel-axis term area*yn², then
            // subtracts each removed strip's own inertia and its parallel-axis term about the new
            // axis.
            Ixn = Ix + area * yn * yn - BJdjj*t*t*t/12-BJdjj*t*(h/2-t/2-yn)*(h/2-t/2-yn)
                                      - BCdjj*t*t*t/12-BCdjj*t*(h/2-t/2-yn)*(h/2-t/2-yn)
                                      - BJdjjx*t*t*t/12-BJdjjx*t*(h/2-t/2+yn)*(h/2-t/2+yn)
                                      - BCdjjx*t*t*t/12-BCdjjx*t*(h/2-t/2+yn)*(h/2-t/2+yn)
                                      - tw*FBdjj*FBdjj*FBdjj/12-FBdjj*tw*(h/2-tw/2-yn-FBzjj-FBdjj/2.0)*(h/2-tw/2-yn-FBzjj-FBdjj/2.0);
            // Same approach for the minor axis: flange strip centres are at zjj + djj/2 from the
            // web line, corrected by xn, and the web strip lies at distance xn.
            Iyn = Iy + area * xn * xn - t * BJdjj * BJdjj * BJdjj / 12 - BJdjj * t * (BJzjj + BJdjj / 2 + xn) * (BJzjj + BJdjj / 2 + xn)
                                      - t * BCdjj * BCdjj * BCdjj / 12 - BCdjj * t * (BCzjj + BCdjj / 2 - xn) * (BCzjj + BCdjj / 2 - xn)
                                      - t * BJdjjx * BJdjjx * BJdjjx / 12 - BJdjjx * t * (BJzjjx + BJdjjx / 2 + xn) * (BJzjjx + BJdjjx / 2 + xn)
                                      - t * BCdjjx * BCdjjx * BCdjjx / 12 - BCdjjx * t * (BCzjjx + BCdjjx / 2 - xn) * (BCzjjx + BCdjjx / 2 - xn)
                                      - FBdjj * tw * tw * tw / 12 - FBdjj * tw * xn * xn;
            // Effective area is gross area minus every removed strip (width times its plate
            // thickness).
            arean = area - BJdjj * t - BCdjj * t - BJdjjx * t - BCdjjx * t - FBdjj * tw;
            str += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3")+"mm⁴";
            str += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3")+"mm⁴";
            str += "\r4A<sub>n</sub>:" + arean.ToString("f3")+"mm²";
            }
            return str;
        }
        public purlinhMData(string xmlData)
        {
            XmlReader xr = XmlReader.Create(new StringReader(xmlData));
            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    switch (xr.Name)
                    {
                        case "材料信息":
                            // The material number comes from the mat_No attribute and is stored
                            // zero-based.
                            sMat = Convert.ToInt32(xr["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString takes the element's text content; the remaining cases
                            // follow the same pattern.
                            L = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Dead_L":
                            p0 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Snow_L":
                            p1 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Ash_L":
                            p2 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "con_L":
                            p5 = Convert.ToDouble(xr.ReadString());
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
                        case "tw":
                            tw = Convert.ToDouble(xr.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(xr.ReadString());
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// Computes maximum moment (N·mm) and midspan deflection (mm) of a simply supported span L
        /// in metres under n equal point loads P in kN, with E = 206000 N/mm², and stores them in
        /// Mmax and Fmax.
        /// </summary>
        public void beamcl(int n, double P)
        {
            // Even and odd n use different coefficients. For P=10 and L=6, n=2 gives 2/8*60 = 15
            // kN·m (15e6 N·mm), and n=3 gives 10/24*60 = 25 kN·m.
            if (n % 2 == 0)
            {
                Mmax = n / 8.0 * P * L * 1000000;
                // P*1000 turns kN into N and each L*1000 turns metres into millimetres, so
                // P·l³/(E·Ix) comes out in mm.
                Fmax = (5.0 * n * n + 2.0) / 384.0 / (double)n / 206000.0 / Ix * P * 1000 * L * 1000 * L * 1000 * L * 1000;
            }
            else
            {
                Mmax = (n * n + 1.0) / (double)n / 8.0 * P * L * 1000000;
                Fmax = (5.0 * n * n * n * n + 2.0 * n * n + 1.0) / 384.0 / (double)n / (double)n / (double)n / 206000.0 / Ix * P * 1000 * L * 1000 * L * 1000 * L * 1000;
            }

        }
        /// <summary>
        /// Builds the full report: inputs, section properties and weight, deflection check, then
        /// strength and stability under factored downward loads, then the same under wind suction.
        /// is_simple suppresses the substituted equation lines.
        /// </summary>
        public string OutText(bool is_simple)
        {
            // Material is looked up once and used for the printed name and for choosing the design
            // strength below.
            matF matF1 = new matF(sMat + 1);
            string str = "";
            str += "\r4计算依据是《建筑结构静力计算手册》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            str += "\r2已知参数";
            str += "\r4材料: "+matF1.Mat_name;
            str += "\r4檩条跨度: " + System.Convert.ToString(L) + "m";
            str += "\r4次檩间距: " + System.Convert.ToString(S) + "m";
            str += "\r4每个次檩传来静载: " + System.Convert.ToString(p0) + "kN";
            str += "\r4每个次檩传来活(雪)荷载: " + System.Convert.ToString(p1) + "kN";
            str += "\r4每个次檩传来积灰荷载: " + System.Convert.ToString(p2) + "kN";
            str += "\r4每个次檩传来风吸力: " + System.Convert.ToString(p3) + "kN";
            str += "\r4每个次檩传来风压力: " + System.Convert.ToString(p4) + "kN";
            str += "\r4每个次檩传来施工荷载: " + System.Convert.ToString(p5) + "kN";
            str += "\r4薄壁H型檩条截面: ";
            str += "\r4H: " + System.Convert.ToString(h) + "mm";
            str += "\r4B: " + System.Convert.ToString(b) + "mm";
            str += "\r4T: " + System.Convert.ToString(t) + "mm";
            str += "\r4Tw: " + System.Convert.ToString(tw) + "mm";
            str += "\r4净截面系数: " + System.Convert.ToString(se);
            str += "\r2檩条计算";

            int n;
            // Number of secondary purlins on the span: floor(L/S)+1, so L=6 and S=1.5 give 5. S of
            // zero makes the quotient infinite and the Int32 conversion throw.
            n = Convert.ToInt32(Math.Floor(L / S)) + 1;
            str += "\r4主檩上布置次檩个数n: " + System.Convert.ToString(n);
            str += "\r4截面特性计算:";

            // seccale must run here, since every later step reads area and the inertias it sets.
            str += seccale();

            str += "\r4该截面重量: ";
            // Mass per metre: area in mm² times 7.85 g/cm³ gives kg/m via area/1000*7.85, so 2704
            // mm² is about 21.226 kg/m.
            double sf = area / 1000.0 * 7.85;
            str += sf.ToString("f3") + "kg/m";
            double p = 0, maxf, pj, pf;
            double ptg;
            double pfxj, pfj;

            str += "\r3挠度计算";
            // Characteristic combinations for deflection: each takes dead load, one leading
            // variable load at full value and the others reduced, plus dead plus construction; the
            // largest downward total is kept.
            p = p0 + p1 + 0.9 * p2 + 0.6 * p4;
            pf = p0 + 0.7 * p1 + p2 + 0.6 * p4;
            pj = p0 + 0.7 * p1 + 0.9 * p2 + p4;
            ptg = p0 + p5;
            if (pf > p)
            {
                p = pf;
            }
            if (pj > p)
            {
                p = pj;
            }
            if (ptg > p)
            {
                p = ptg;
            }
            // Net upward point load for deflection is suction minus dead load.
            pfxj = p3-p0;
            str += "\r4组合后所受向下集中荷载: " + p.ToString("f3") + "kN";
            str += "\r4组合后所受向上集中荷载: " + pfxj.ToString("f3") + "kN";
            // Self-weight deflection 5wl⁴/(384EI): area*7.85/1000*9.8/1000 is the weight in N/mm
            // and the span is in mm, so the result is in mm.
            pfj = (5 * area * 7.85 / 1000 * 9.8 / 1000 * (L * 1000) * (L * 1000) * (L * 1000) * (L * 1000) / 384 / 206000 / Ix);
            str += "\r4根据建筑结构静力计算手册下列公式a计算自重下挠度: ";
            str += "\r8SUB(f,max)#=#(5#w#SUP(l,4))/(384#EI);a";
            if (is_simple == false)
            {
                str += "\r8SUB(f,max)#=#(5*" + ftostr(area / 1000 * 7.85) + "*9.8*SUP(" + ftostr(L*1000) + ",4))/(384*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")#=#" + ftostr(pfj) + "mm;";
            }
            str += "\r4自重下挠度为: " + pfj.ToString("f3") + "mm";
            // This beamcl call sets Fmax for the downward case; the next call overwrites it with
            // the upward value, so the downward figure must be printed and saved in maxf before
            // that.
            beamcl(n, p);
            str += "\r4根据建筑结构静力计算手册下列公式b计算";
            if (n % 2 == 0)
            {
                str += "\r8SUB(f,max)#=#(5#SUP(n,2)+2)/(384#nEI)*P#SUP(l,3);b";
                if (is_simple == false)
                {
                    str += "\r8SUB(f,max)#=#(5*" + ftostr(n) + "*" + ftostr(n) + "+2)/(384*" + ftostr(n) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                str += "\r8SUB(f,max)#=#(5#SUP(n,4)+2#SUP(n,2)+1)/(384#SUP(n,3)#EI)*P#SUP(l,3);b";
                if (is_simple == false)
                {
                    str += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + ",4)+2*SUP(" + ftostr(n) + ",2)+1)/(384*SUP(" + ftostr(n) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }

            str += "\r4向下集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            // Downward deflection adds the self-weight sag.
            maxf = Fmax + pfj;
            beamcl(n, pfxj);
            if (n % 2 == 0)
            {
                if (is_simple == false)
                {
                    str += "\r8SUB(f,max)#=#(5*" + ftostr(n) + "*" + ftostr(n) + "+2)/(384*" + ftostr(n) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(pfxj) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                if (is_simple == false)
                {
                    str += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + ",4)+2*SUP(" + ftostr(n) + ",2)+1)/(384*SUP(" + ftostr(n) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(pfxj) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            str += "\r4向上集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            // Upward deflection is reduced by the self-weight sag, and the larger of the two cases
            // is checked.
            if ((Fmax - pfj) > maxf) maxf = Fmax-pfj;
            str += "\r4最大挠度为: " + (maxf).ToString("f3") + "mm";
            str += "\r4挠度容许值L/150为: " + ((L * 1000) / 150.0).ToString("f3") + "mm";
            // Allowable deflection is span/150 in mm; L=6 gives 40 mm.
            if (maxf > (L * 1000) / 150.0)
            {
                str += "\ra挠度超限，不满足！！！\r";
            }
            else
                str += "\r5挠度满足！\r";

            str += "\r3向下荷载作用下计算";
            // Design strength is 205 unless the material name is exactly "Q345", which gives 300.
            double f = 205;
            if (matF1.Mat_name == "Q345")
            {
                f = 300.0;
            }
            //有效截面计算
            str += "\r\r4一、计算有效截面特性:";
            str += "\r41、毛截面应力";
            // Factored combinations use 1.2 on dead load and 1.4 on variable loads with the same
            // reduction pattern as the deflection combinations, and the largest is kept.
            p = 1.2*p0+1.4*p1+1.4*0.9*p2+1.4*p4*0.6;
            pf = 1.2 * p0 + 1.4 * 0.7 * p1 + 1.4 * p2 + 1.4 * p4 * 0.6;
            pj = 1.2 * p0 + 1.4 * 0.7 * p1 + 1.4 * p2 * 0.9 + 1.4 * p4;
            ptg = 1.2 * p0 + 1.4 * p5;
            if (pf > p)
            {
                p = pf;
            }
            if (pj > p)
            {
                p = pj;
            }
            if (ptg > p)
            {
                p = ptg;
            }
            str += "\r4组合后所受向下集中荷载: " + p.ToString("f3") + "kN";
            beamcl(n, p);
            double M, S1, S2, S3, S4, S5, S6;
            str += "\r4根据建筑结构静力计算手册下列公式c计算";
            if (n % 2 == 0)
            {
                str += "\r8SUB(M,max)#=#n/8*Pl;c";
                if (is_simple == false)
                {
                    str += "\r8SUB(M,max)#=#" + ftostr(n) + "/8*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "#N.mm;";
                }
            }
            else
            {
                str += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;c";
                if (is_simple == false)
                {
                    str += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + ",2)+1)/(8*" + ftostr(n) + ")*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            str += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1000000.0).ToString("f3") + "kN.m";

            // Self-weight moment uses a 0.15 coefficient on wL² here, while the wind case below
            // uses 0.125; w is in N/mm and L*L*1e6 is in mm², giving N·mm.
            M = 0.15 * area * 7.85 / 1000.0 * 9.8 / 1000.0 * L * L * 1000000.0;
            str += "\r4自重下弯矩为: " + (M / 1000000.0).ToString("f3") + "kN.m";
            M += Mmax;
            str += "\r4叠加弯矩为: " + (M / 1000000.0).ToString("f3") + "kN.m";
            // Bending about x alone gives the three points of a flange the same stress: +M·h/(2Ix)
            // in the top flange (compression) and the negative in the bottom flange.
            S1 = M * h/2.0 / Ix;
            S2 = M * h / 2.0 / Ix;
            S3 = M * h / 2.0 / Ix;
            S4 = -M * h / 2.0 / Ix;
            S5 = -M * h / 2.0 / Ix;
            S6 = -M * h / 2.0 / Ix;
            str += "\r4按毛截面计算六点应力如下(压应力为正):";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,1)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S1) + "#Mpa;";
            }
            str += "\r4上翼缘左点应力:" + S1.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,2)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S2) + "#Mpa;";
            }
            str += "\r4上翼缘中点应力:" + S2.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,3)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S3) + "#Mpa;";
            }
            str += "\r4上翼缘右点应力:" + S3.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,4)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S4) + "#Mpa;";
            }
            str += "\r4下翼缘左点应力:" + S4.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,5)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S5) + "#Mpa;";
            }
            str += "\r4下翼缘中点应力:" + S5.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,6)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S6) + "#Mpa;";
            }
            str += "\r4下翼缘右点应力:" + S6.ToString("f3") + "Mpa";
            // seceF overwrites xn, yn, Ixn, Iyn and arean, which the strength and stability checks
            // below read.
            str += seceF(S1, S2, S3, S4,S5,S6,f,is_simple);
            
            //强度计算
            str += "\r\r4二、强度计算:";
            double strengthMax = 0;
            // Strength stresses use the effective inertia reduced by the net factor and the
            // extreme-fibre distances from the shifted axis, |h/2 - yn| at the top and |h/2 + yn|
            // at the bottom.
            S1 = M * System.Math.Abs(h / 2.0 - yn) / (Ixn * se);
            // strengthMax keeps the signed stress with the largest magnitude; on equal magnitudes
            // the earlier value stays.
            if (System.Math.Abs(S1) > System.Math.Abs(strengthMax)) strengthMax = S1;
            S2 = M * System.Math.Abs(h / 2.0 - yn) / (Ixn * se);
            if (System.Math.Abs(S2) > System.Math.Abs(strengthMax)) strengthMax = S2;
            S3 = -M * System.Math.Abs(h / 2.0 + yn) / (Ixn * se);
            if (System.Math.Abs(S3) > System.Math.Abs(strengthMax)) strengthMax = S3;
            S4 = -M * System.Math.Abs(h / 2.0 + yn) / (Ixn * se);
            if (System.Math.Abs(S4) > System.Math.Abs(strengthMax)) strengthMax = S4;
            str += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
            str += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,1)#=#" + ftostr(M) + "*" + ftostr(System.Math.Abs(h / 2.0 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S1) + "#Mpa;";
            }
            str += "\r4腹板上角点应力:" + S1.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,2)#=#" + ftostr(M) + "*" + ftostr(System.Math.Abs(h / 2.0 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S2) + "#Mpa;";
            }
            str += "\r4上翼缘外角点应力:" + S2.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,3)#=#" + ftostr(-M) + "*" + ftostr(System.Math.Abs(h / 2.0 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S3) + "#Mpa;";
            }
            str += "\r4腹板下角点应力:" + S3.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,4)#=#" + ftostr(-M) + "*" + ftostr(System.Math.Abs(h / 2.0 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S4) + "#Mpa;";
            }
            str += "\r4下翼缘外角点应力:" + S4.ToString("f3") + "Mpa";
            str += "\r5最大应力:" + strengthMax.ToString("f3") + "Mpa, 应力比为:" + System.Math.Abs(strengthMax / f).ToString("f3");
            if (System.Math.Abs(strengthMax) > f)
            {
                str += "\ra向下荷载作用下强度不满足！！！\r";
            }
            else
                str += "\r5向下荷载作用下强度满足！\r";

            //稳定计算
            str += "\r\r4三、稳定计算:";
            str += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
            // refb must run before the next stresses, because it sets the fb field they divide by.
            str+=refb(-1.0,n,is_simple);

            str += "\r42、稳定应力：";
            double stabilityMax = 0;
            // Only the top (S1) and bottom (S3) values are recomputed for stability; S2 and S4
            // still hold the strength values but are not used.
            S1 = M * System.Math.Abs(h / 2.0 - yn) / Ixn / fb;
            if (System.Math.Abs(S1) > System.Math.Abs(stabilityMax)) stabilityMax = S1;
            S3 = -M * System.Math.Abs(h / 2.0 + yn) / Ixn / fb;
            if (System.Math.Abs(S3) > System.Math.Abs(stabilityMax)) stabilityMax = S3;
            str += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
            str += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,1)#=#" + ftostr(M) + "*" + ftostr(System.Math.Abs(h / 2.0 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(S1) + "#Mpa;";
            }
            str += "\r4上翼缘稳定应力:" + S1.ToString("f3") + "Mpa";
            if (is_simple == false)
            {
                str += "\r8SUB(σ,3)#=#" + ftostr(-M) + "*" + ftostr(System.Math.Abs(h / 2.0 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(S3) + "#Mpa;";
            }
            str += "\r4下翼缘稳定应力:" + S3.ToString("f3") + "Mpa";
            str += "\r5最大稳定应力:" + stabilityMax.ToString("f3") + "Mpa, 应力比为:" + System.Math.Abs(stabilityMax / f).ToString("f3");
            if (System.Math.Abs(stabilityMax) > f)
            {
                str += "\ra向下荷载作用的稳定不满足！！！\r";
            }
            else
                str += "\r5向下荷载作用的稳定满足！\r";

            //风吸力下的计算
            str += "\r3风吸力下计算";
            str += "\r\r4一、计算有效截面特性:";
            str += "\r41、毛截面应力";
            // Factored net upward load is 1.4 times suction minus the unfactored dead load.
            p = p3 * 1.4 - 1.0 * p0;
            str += "\r4组合后所受向上集中荷载: " + p.ToString("f3") + "kN";
            beamcl(n, p);
            str += "\r4根据建筑结构静力计算手册下列公式c计算";
            if (n % 2 == 0)
            {
                str += "\r8SUB(M,max)#=#n/8*Pl;c";
                if (is_simple == false)
                {
                    str += "\r8SUB(M,max)#=#" + ftostr(n) + "/8*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "#N.mm;";
                }
            }
            else
            {
                str += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;c";
                if (is_simple == false)
                {
                    str += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + ",2)+1)/(8*" + ftostr(n) + ")*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            str += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1000000.0).ToString("f3") + "kN.m";
            // Self-weight moment with coefficient 0.125 opposes the suction moment, so it is
            // subtracted to give the net upward moment.
            M = 0.125 * area * 7.85 / 1000.0 * 9.8 / 1000.0 * (L) * (L) * 1000000.0;
            str += "\r4自重下弯矩为: " + (M / 1000000.0).ToString("f3") + "kN.m";
            M = Mmax - M;
            str += "\r4叠加弯矩为: " + (M / 1000000.0).ToString("f3") + "kN.m";
            // When the net moment is zero or negative, dead load governs and the suction strength
            // and stability checks are skipped.
            if (M <= 0)
            {
                str += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                // Signs flip relative to the downward case: the top flange is in tension
                // (negative) and the bottom flange in compression.
                S1 = -M * h / 2.0 / Ix; S2 = -M * h / 2.0 / Ix; S3 = -M * h / 2.0 / Ix; S4 = M * h / 2.0 / Ix; S5 = M * h / 2.0 / Ix; S6 = M * h / 2.0 / Ix;
                str += "\r4按毛截面强度计算吸力下应力如下(压应力为正):";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,1)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S1) + "#Mpa;";
                }
                str += "\r4上翼缘左点应力:" + S1.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,2)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S2) + "#Mpa;";
                }
                str += "\r4上翼缘中点应力:" + S2.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,3)#=#" + ftostr(-1 * M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S3) + "#Mpa;";
                }
                str += "\r4上翼缘右点应力:" + S3.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,4)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S4) + "#Mpa;";
                }
                str += "\r4下翼缘左点应力:" + S4.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,5)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S5) + "#Mpa;";
                }
                str += "\r4下翼缘中点应力:" + S5.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,6)#=#" + ftostr(M) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(S6) + "#Mpa;";
                }
                str += "\r4下翼缘右点应力:" + S6.ToString("f3") + "Mpa";
                // seceF recomputes the effective section for the reversed stresses, replacing the
                // downward-case values in the shared fields.
                str += seceF(S1, S2, S3, S4,S5,S6,f,is_simple);

                //强度计算
                str += "\r\r4二、强度计算:";
                strengthMax = 0;
                S1 = -M * System.Math.Abs(h / 2.0 - yn) / (Ixn * se);
                if (System.Math.Abs(S1) > System.Math.Abs(strengthMax)) strengthMax = S1;
                
                S3 = M * System.Math.Abs(h / 2.0 + yn) / (Ixn * se);
                if (System.Math.Abs(S3) > System.Math.Abs(strengthMax)) strengthMax = S3;
                
                str += "\r4根据公式8.1.1-1，计算应力得(压应力为正):";
                str += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,1)#=#" + ftostr(-M) + "*" + ftostr(System.Math.Abs(h / 2.0 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S1) + "#Mpa;";
                }
                str += "\r4上翼缘应力:" + S1.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,3)#=#" + ftostr(M) + "*" + ftostr(System.Math.Abs(h / 2.0 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")#=#" + ftostr(S3) + "#Mpa;";
                }
                str += "\r4下翼缘应力:" + S3.ToString("f3") + "Mpa";
                
                str += "\r5最大应力:" + strengthMax.ToString("f3") + "Mpa, 应力比为:" + System.Math.Abs(strengthMax / f).ToString("f3");
                if (System.Math.Abs(strengthMax) > f)
                {
                    str += "\ra风吸力下的强度不满足！！！\r";
                }
                else
                    str += "\r5风吸力下的强度满足！\r";
                //稳定计算
                str += "\r\r4三、稳定计算:";
                str += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
                // dir = 1.0 selects the full-span, alpha2 = 0.55 branch in refb and overwrites the
                // fb field used by the stresses below.
                str += refb(1.0,n,is_simple);
                

                str += "\r42、稳定应力：";
                stabilityMax = 0;
                S1 = -M * System.Math.Abs(h / 2.0 - yn) / Ixn / fb;
                if (System.Math.Abs(S1) > System.Math.Abs(stabilityMax)) stabilityMax = S1;
                S3 = M * System.Math.Abs(h / 2.0 + yn) / Ixn / fb;
                if (System.Math.Abs(S3) > System.Math.Abs(stabilityMax)) stabilityMax = S3;
                str += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
                str += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,1)#=#" + ftostr(-M) + "*" + ftostr(System.Math.Abs(h / 2.0 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(S1) + "#Mpa;";
                }
                str += "\r4上翼缘稳定应力:" + S1.ToString("f3") + "Mpa";
                if (is_simple == false)
                {
                    str += "\r8SUB(σ,3)#=#" + ftostr(M) + "*" + ftostr(System.Math.Abs(h / 2.0 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(S3) + "#Mpa;";
                }
                str += "\r4下翼缘稳定应力:" + S3.ToString("f3") + "Mpa";
                str += "\r5最大稳定应力:" + stabilityMax.ToString("f3") + "Mpa, 应力比为:" + System.Math.Abs(stabilityMax / f).ToString("f3");
                if (System.Math.Abs(stabilityMax) > f)
                {
                    str += "\ra风吸力下的稳定不满足！！！";
                }
                else
                    str += "\r5风吸力下的稳定满足！";
            }
            // Runs on every path, including when the suction checks are skipped.
            str += "\r4计算结束！";
            return str;
        }
    }
}
