/*
 * Checks a thin-walled H-section wall girt, simply supported, under dead load and wind, and builds
 * the whole calculation report as one string. The constructor reads span, spacing, loads, section
 * sizes and a material number from XML into fields, and OutText drives everything after that.
 * OutText calls seccale for the gross properties. For the pressure case and then the suction case
 * it computes moments, shears and six gross flange-point stresses, passes them to seceF for
 * effective widths and effective properties, and checks the corner stresses against the strength.
 * Under suction it also calls refb for the stability factor. The methods share state through
 * instance fields, so seccale must run before seceF and refb, and seceF before anything reads xn,
 * yn, Ixn, Iyn or arean.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;

using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    /// <summary>
    /// Holds the inputs and computed section properties as public fields. Every report paragraph
    /// starts with "\r" and a one-character code: "\r8" lines carry formula markup such as SUB,
    /// SUP, ROOT and "#=#" followed by ";" and a clause number, "\ra" lines carry failed checks,
    /// and "\r5" lines carry results.
    /// </summary>
    public class wbeamhData
    {
        /// <summary>
        /// Inputs filled by the constructor: span L and spacing S in metres; dead load p0, suction
        /// p3 and pressure p4 in kN/m²; height h, width b, flange thickness t and web thickness tw
        /// in mm; and se, which multiplies the effective inertias in the strength check. Any
        /// element missing from the XML leaves its field at 0.
        /// </summary>
        public double L, S, p0, p3, p4, h, b, t, tw, se;
        /// <summary>
        /// Zero-based material index; the constructor subtracts 1 from mat_No, and every matF
        /// construction adds it back.
        /// </summary>
        public int sMat;
        /// <summary>
        /// Results: seccale sets area, Ix, Iy, It and Iw, refb sets fb, and seceF sets xn, yn, Ixn,
        /// Iyn and arean. They stay at 0 until those methods run and are overwritten on every call.
        /// </summary>
        public double area, z0, Ix, Iy, It, Iw, e0, d, Uy, fb, xn, yn, Ixn, Iyn, arean;
        /// <summary>
        /// Plain integer text with the "d" format, e.g. 7 gives "7".
        /// </summary>
        public static string itostr(int a) { return a.ToString("d"); }
        /// <summary>
        /// Formats a number for the formula markup. Magnitudes strictly between 1e-4 and 1e4 get
        /// three decimals, magnitudes below 1e-20 become "0", and anything else goes to scientific
        /// form rewritten as mantissa*SUP(10,exp). Negatives are then wrapped in parentheses so
        /// they can sit inside an expression.
        /// </summary>
        public static string ftostr(double a)
        {
            string strs;
            if (Math.Abs(a) < 1e4 && Math.Abs(a) > 1e-4) strs = a.ToString("f3");
            else
            {
                // Near-zero values print as 0; a tiny negative such as -1e-25 still passes the
                // sign test below and becomes "(0)".
                if (Math.Abs(a) < 1e-20) strs = "0";
                else
                {
                    // For example, 123456.0 formats as "1.2346e+005". Splitting on 'e' gives
                    // "1.2346" and "+005", Convert.ToInt32 reads the exponent as 5, and the result
                    // is "1.2346*SUP(10,5)". Small values work the same way: 0.00005 becomes
                    // "5.0000*SUP(10,-5)".
                    strs = a.ToString("e4");
                    string[] strs1 = strs.Split('e');
                    int i = Convert.ToInt32(strs1[1]);
                    strs = strs1[0] + "*SUP(10," + i.ToString() + ")";
                }
            }

            // Example: -2.5 gives "(-2.500)", and -123456 gives "(-1.2346*SUP(10,5))".
            if (a < 0) strs = "(" + strs + ")";
            return strs;
        }
        /// <summary>
        /// Follows the same idea with a wider fixed-point band, 1e-8 to 1e8, and no markup. Outside
        /// that band the raw "e4" text, such as "1.2346e+009", is returned, and negatives are not
        /// parenthesised.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string strs;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8) strs = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1e-20) strs = "0";
                else
                {
                    strs = a.ToString("e4");
                }
            }
            return strs;
        }

        /// <summary>
        /// Computes the gross section properties into the fields and returns their report lines.
        /// The section is treated as the bounding rectangle h by b minus two side voids of clear
        /// height hh and width bb.
        /// </summary>
        public string seccale()
        {
            string strs = "";
            double hh, bb;

            // hh is the web depth between the flanges and bb the total width beside the web. For
            // example, h=200, b=100, t=8, tw=6 gives hh=184, bb=94 and area 20000-17296 = 2704
            // mm², which matches two 100x8 flanges plus a 184x6 web.
            hh = h - 2 * t;
            bb = b - tw;
            area = h * b - hh * bb;
            Ix = b * h * h * h / 12 - bb * hh * hh * hh / 12;
            // Iy adds the two flanges' t·b³/12 to the web's own tw³ term; the example section
            // gives about 1.3366e6 mm⁴.
            Iy = 2 * t * b * b * b / 12 + hh * tw * tw * tw / 12;
            // Sums b·t³/3 over both flanges and the web, with the web length taken as h - t.
            It = ((h - t) * tw * tw * tw + b * t * t * t + b * t * t * t) / 3;
            // p is one flange's inertia about the weak axis. Iw is built from p squared, the
            // flange-centre spacing (h - t) squared, and Iy, so any change to Iy also changes Iw.
            double p = t * b * b * b / 12;
            Iw = p * p * (h - t) * (h - t) / Iy;

            strs += "\r4薄壁H型钢截面特性如下：";
            strs += "\r4 A=" + area.ToString("f3") + "mm²";
            strs += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            strs += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            strs += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            strs += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            return strs;
        }
        /// <summary>
        /// Computes the overall bending stability factor fb into the field and returns its
        /// derivation. It reads area, Ix, Iy, It and Iw, so seccale must already have run.
        /// is_simple drops the lines with substituted numbers and keeps only the formulas and
        /// results.
        /// </summary>
        public string refb(bool is_simple)
        {
            string strs = "";
            strs += "\r4假定下翼缘没有侧向拉条";
            double e1, c1, eta, l0, ksi, m0;
            double Omega = 1;
            double C_b = 1.13, hg = 0.46;
            // With Omega fixed at 1, the effective length is the span converted from metres to mm,
            // e.g. L=6 gives l0=6000.
            l0 = Omega * L * 1000;
            // e1 is half the section height, and c1 is the ζ term of A.2.1-3, built from Iw, It,
            // Iy and the ratio l0/h.
            e1 = h / 2; c1 = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (l0 / h) * (l0 / h); ;
            eta = 2 * hg * e1 / h;
            // m0 is the radius of gyration sqrt(Iy/area) and ksi the slenderness l0/m0. With the
            // example Iy of about 1.3366e6 and area 2704, m0 is about 22.23, and with l0=6000, ksi
            // is about 270.
            m0 = Math.Sqrt(Iy / area);
            ksi = l0 / m0;
            // matF is built with the one-based material number; its Mat_fy supplies the 235/fy
            // scaling.
            matF u = new matF(sMat + 1);
            // Dividing by Ix and then multiplying by h/2 is the same as dividing by the section
            // modulus 2·Ix/h, which is the value the detailed line prints.
            fb = 4320 * area * h * C_b / ksi / ksi / Ix * h / 2 * (Math.Sqrt(eta * eta + c1) + eta) * (235 / u.Mat_fy);
            strs += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            strs += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            strs += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            strs += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            if (!is_simple)
            {
                strs += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(l0) + "/" + ftostr(h) + "),2)#=#" + ftostr(c1) + ";";
                strs += "\r8η#=#2*" + ftostr(hg) + "*" + ftostr(e1) + "/(" + ftostr(h) + ")#=#" + ftostr(eta) + ";";
                strs += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(C_b) + "/(SUP(" + ftostr(ksi) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(eta) + ",2)+" + ftostr(eta) + ")*(235.0/" + ftostr(u.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }

            strs += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are replaced by 1.091 - 0.274/fb, so 1.0 becomes 0.817. The field
            // then holds the reduced value that the stability check in OutText divides by.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                strs += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                strs += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                strs += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return strs;
        }

        /// <summary>
        /// Works out the effective width of each compressed plate from six gross stresses
        /// (compression positive). If any part is lost, it also computes the shifted centroid xn,
        /// yn and the effective Ixn, Iyn and arean into fields. sig1 to sig3 are the top, middle
        /// and bottom of the flange at +h/2, and sig4 to sig6 the same points of the flange at
        /// -h/2, so sig2 and sig5 are the stresses where the web joins. Each flange is split at the
        /// web into two plates of width b/2, and the web is one plate of width h.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double sig5, double sig6, double f, bool is_simple)
        {
            string strs = "";
            double lb1, lb2, lb3, lb4, lb5, lw1, lw2, lw3, lw4, lw5;
            strs += "\r\r42、计算各板件有效宽度:";
            //上翼缘左半
            pre_plate up_l;
            // Each plate is built with its larger end stress first. The third argument is 4 when
            // the web-joint stress is strictly larger, and 5 when the free-edge stress is larger
            // or equal.
            if (sig2 > sig1)
            {
                up_l = new pre_plate(sig2, sig1, 4, b / 2, t);
            }
            else
            {
                up_l = new pre_plate(sig1, sig2, 5, b / 2, t);
            }
            //上翼缘右半
            pre_plate up_r;
            if (sig2 > sig3)
            {
                up_r = new pre_plate(sig2, sig3, 4, b / 2, t);
            }
            else
            {
                up_r = new pre_plate(sig3, sig2, 5, b / 2, t);
            }
            //腹板
            pre_plate wall;
            // The web always uses code 1 and is ordered by its two end stresses, sig2 and sig5.
            if (sig2 > sig5)
            {
                wall = new pre_plate(sig2, sig5, 1, h, tw);
            }
            else
            {
                wall = new pre_plate(sig5, sig2, 1, h, tw);
            }
            //下翼缘左半
            pre_plate dw_l;
            if (sig5 > sig4)
            {
                dw_l = new pre_plate(sig5, sig4, 4, b / 2, t);
            }
            else
            {
                dw_l = new pre_plate(sig4, sig5, 5, b / 2, t);
            }
            //下翼缘右半
            pre_plate dw_r;
            if (sig5 > sig6)
            {
                dw_r = new pre_plate(sig5, sig6, 4, b / 2, t);
            }
            else
            {
                dw_r = new pre_plate(sig6, sig5, 5, b / 2, t);
            }

            //上翼缘左板稳定系数
            if (sig2 > 0 || sig1 > 0)
            {

                // A plate is processed only when at least one end is in compression; plates wholly
                // in tension or at zero get neither a k nor an effective width here.
                strs += "\r4◇上翼缘左板件稳定系数:";
                strs += up_l.calc_k(is_simple);
            }
            //上翼缘右板稳定系数
            if (sig2 > 0 || sig3 > 0)
            {
                strs += "\r4◇上翼缘右板件稳定系数:";
                strs += up_r.calc_k(is_simple);
            }
            //腹板稳定系数
            if (sig2 > 0 || sig5 > 0)
            {
                strs += "\r4◇腹板板件稳定系数:";
                strs += wall.calc_k(is_simple);
            }
            //下翼缘左板件稳定系数
            if (sig4 > 0 || sig5 > 0)
            {
                strs += "\r4◇下翼缘左板件稳定系数:";
                strs += dw_l.calc_k(is_simple);
            }
            //下翼缘右板件稳定系数
            if (sig6 > 0 || sig5 > 0)
            {
                strs += "\r4◇下翼缘右板件稳定系数:";
                strs += dw_r.calc_k(is_simple);
            }

            //上翼缘左板有效宽度
            if (sig2 > 0 || sig1 > 0)
            {
                // Every calc_k call comes before these calc_k1 calls, because each calc_k1 is
                // passed the k of its adjoining plates. The flanges receive the web's wall.k with
                // h as the neighbour width, and the web receives the summed k of the two halves of
                // one flange.
                strs += "\r4◇上翼缘左板组约束系数:";
                strs += up_l.calc_k1(h, wall.k, is_simple);
                strs += "\r4◇上翼缘左板有效宽度:";
                // Each effective width is computed for the plate's largest end stress.
                strs += up_l.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            //上翼缘右板有效宽度
            if (sig2 > 0 || sig3 > 0)
            {
                strs += "\r4◇上翼缘右板组约束系数:";
                strs += up_r.calc_k1(h, wall.k, is_simple);
                strs += "\r4◇上翼缘右板有效宽度:";
                strs += up_r.calc_be(Math.Max(sig2, sig3), is_simple);
            }
            //腹板有效宽度
            if (sig2 > 0 || sig5 > 0)
            {
                strs += "\r4◇腹板板组约束系数:";
                // The flange at the more compressed web end is taken as the web's neighbour; on a
                // tie (sig2 equal to sig5), the flange at -h/2 is used.
                if (sig2 > sig5)
                {
                    strs += wall.calc_k1(b / 2, up_l.k + up_r.k, is_simple);
                }
                else
                {
                    strs += wall.calc_k1(b / 2, dw_l.k + dw_r.k, is_simple);
                }
                strs += "\r4◇腹板有效宽度:";
                strs += wall.calc_be(Math.Max(sig2, sig5), is_simple);
            }
            //下翼缘左板有效宽度
            if (sig4 > 0 || sig5 > 0)
            {
                strs += "\r4◇下翼缘左板组约束系数:";
                strs += dw_l.calc_k1(h, wall.k, is_simple);
                strs += "\r4◇下翼缘左板有效宽度:";
                strs += dw_l.calc_be(Math.Max(sig4, sig5), is_simple);
            }
            //下翼缘右板有效宽度
            if (sig6 > 0 || sig5 > 0)
            {
                strs += "\r4◇下翼缘右板组约束系数:";
                strs += dw_r.calc_k1(h, wall.k, is_simple);
                strs += "\r4◇下翼缘右板有效宽度:";
                strs += dw_r.calc_be(Math.Max(sig6, sig5), is_simple);
            }

            // lb is the distance from the web line (for the web, from the +h/2 edge) to where the
            // ineffective strip starts, and lw = Bc - Be is that strip's width. Which pre_plate
            // values build lb depends on which end of the plate is more compressed.
            if (sig2 < sig1) lb1 = b / 2 - up_l.Bc + up_l.Be2; else lb1 = up_l.Be1;
            lw1 = up_l.Bc - up_l.Be;
            if (sig2 < sig3) lb2 = b / 2 - up_r.Bc + up_r.Be2; else lb2 = up_r.Be1;
            lw2 = up_r.Bc - up_r.Be;
            if (sig2 > sig5) lb3 = wall.Be1; else lb3 = h - wall.Bc + wall.Be2;
            lw3 = wall.Bc - wall.Be;
            if (sig5 < sig4) lb4 = b / 2 - dw_l.Bc + dw_l.Be2; else lb4 = dw_l.Be1;
            lw4 = dw_l.Bc - dw_l.Be;
            if (sig5 < sig6) lb5 = b / 2 - dw_r.Bc + dw_r.Be2; else lb5 = dw_r.Be1;
            lw5 = dw_r.Bc - dw_r.Be;
            // A plate with both ends strictly in tension removes nothing, so its strip is zeroed
            // before the centroid and inertia sums.
            if (sig2 < 0 && sig1 < 0)
            {
                lb1 = 0;
                lw1 = 0;
            }
            if (sig2 < 0 && sig3 < 0)
            {
                lb2 = 0;
                lw2 = 0;
            }
            if (sig2 < 0 && sig5 < 0)
            {
                lb3 = 0;
                lw3 = 0;
            }
            if (sig4 < 0 && sig5 < 0)
            {
                lb4 = 0;
                lw4 = 0;
            }
            if (sig5 < 0 && sig6 < 0)
            {
                lb5 = 0;
                lw5 = 0;
            }

            strs += "\r\r43、有效截面特性计算:";
            // Exact equality of Be and Bc on all five plates means no strip is lost, so the gross
            // properties are copied and the centroid shift is zero.
            if (up_l.Be == up_l.Bc && up_r.Be == up_r.Bc && dw_l.Be == dw_l.Bc && dw_r.Be == dw_r.Bc && wall.Be == wall.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                strs += "\r4全截面有效";
            }
            else
            {
                //新轴位置
                xn = (-1 * lw1 * t * (-1 * lb1 - lw1 / 2) - lw2 * t * (lb2 + lw2 / 2) - lw4 * t * (-1 * lb4 - lw4 / 2) - lw5 * t * (lb5 + lw5 / 2)) / (area - lw1 * t - lw2 * t - lw4 * t - lw5 * t - lw3 * tw);
                // Each removed strip's area times its coordinate about the original centroid is
                // summed with a minus sign and divided by the remaining area. Left-half strips sit
                // at x = -(lb + lw/2) and right-half strips at +(lb + lw/2). The web strip lies on
                // x = 0, so it only changes the denominator. For y, strips sit at ±(h/2 - t/2) and
                // the web strip at h/2 - lb3 - lw3/2. Example: only lw1=20 with t=8, h=200 and
                // area 2704 gives yn = -(20·8·96)/(2704-160) ≈ -6.04 mm.
                yn = (-1 * lw1 * t * (h / 2 - t / 2) - lw2 * t * (h / 2 - t / 2) + lw4 * t * (h / 2 - t / 2) + lw5 * t * (h / 2 - t / 2) - lw3 * tw * (h / 2 - lb3 - lw3 / 2)) / (area - lw1 * t - lw2 * t - lw4 * t - lw5 * t - lw3 * tw);
                strs += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                strs += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                strs += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                //对新轴惯性矩
                strs += "\r4对新轴的截面有效惯性矩:";
                // Ix + area·yn² moves the gross inertia to the new axis. Each strip then subtracts
                // its own inertia and its area times its squared distance to that axis.
                Ixn = Ix + area * yn * yn - lw1 * t * t * t / 12 - lw1 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - lw2 * t * t * t / 12 - lw2 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - lw4 * t * t * t / 12 - lw4 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - lw5 * t * t * t / 12 - lw5 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - tw * lw3 * lw3 * lw3 / 12 - lw3 * tw * (h / 2 - tw / 2 - yn - lb3 - lw3 / 2) * (h / 2 - tw / 2 - yn - lb3 - lw3 / 2);
                // Applies the same shift for the weak axis using xn, with the strips at lb + lw/2
                // on either side of the web line.
                Iyn = Iy + area * xn * xn - t * lw1 * lw1 * lw1 / 12 - lw1 * t * (lb1 + lw1 / 2 + xn) * (lb1 + lw1 / 2 + xn) - t * lw2 * lw2 * lw2 / 12 - lw2 * t * (lb2 + lw2 / 2 - xn) * (lb2 + lw2 / 2 - xn) - t * lw4 * lw4 * lw4 / 12 - lw4 * t * (lb4 + lw4 / 2 + xn) * (lb4 + lw4 / 2 + xn) - t * lw5 * lw5 * lw5 / 12 - lw5 * t * (lb5 + lw5 / 2 - xn) * (lb5 + lw5 / 2 - xn) - lw3 * tw * tw * tw / 12 - lw3 * tw * xn * xn;
                //有效截面面积
                arean = area - lw1 * t - lw2 * t - lw4 * t - lw5 * t - lw3 * tw;
                strs += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                strs += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                strs += "\r4Arean:" + arean.ToString("f3") + "mm²";
            }

            return strs;
        }
        public wbeamhData(string xmlData)
        {
            XmlReader r = XmlReader.Create(new StringReader(xmlData));
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    switch (r.Name)
                    {
                        case "材料信息":
                            // mat_No is read as an attribute, not as text. The stored index is one
                            // less, and an absent attribute yields Convert.ToInt32(null) = 0 and
                            // so sMat = -1.
                            sMat = Convert.ToInt32(r["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the text content of the current element; the
                            // units follow the field comments above.
                            L = Convert.ToDouble(r.ReadString());
                            break;
                        case "W_Dis":
                            S = Convert.ToDouble(r.ReadString());
                            break;
                        case "Dead_L":
                            p0 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(r.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(r.ReadString());
                            break;
                        case "H":
                            h = Convert.ToDouble(r.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(r.ReadString());
                            break;
                        case "T":
                            t = Convert.ToDouble(r.ReadString());
                            break;
                        case "Tw":
                            tw = Convert.ToDouble(r.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(r.ReadString());
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the full report: inputs, gross properties, weight and deflections, then the
        /// pressure (p4) and suction (p3) cases. Each case covers shear, gross and
        /// effective-section stresses and a strength check, and the report ends with the stability
        /// check under suction. is_simple suppresses the lines that show numbers substituted into
        /// formulas.
        /// </summary>
        public string OutText(bool is_simple)
        {
            string strs = "";
            double CC, v, e, f, x, y, aa, ag, q, r, q1, r1;
            double bb, bbb, cc, ccc, sv, sm;

            // CC is the bending strength and v the shear strength used in the ratios below. They
            // start at 205 and 120 and become 300 and 175 only when the material name is exactly
            // "Q345".
            CC = 205;
            v = 120;

            matF u = new matF(sMat + 1);
            if (u.Mat_name == "Q345")
            {
                CC = 300;
                v = 175;
            }
            strs += "\r4计算依据是《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            strs += "\r2已知参数";
            strs += "\r4材料: " + u.Mat_name;
            strs += "\r4墙梁跨度: " + Convert.ToString(L) + "m";
            strs += "\r4墙梁间距: " + Convert.ToString(S) + "m";
            strs += "\r4墙面板重: " + Convert.ToString(p0) + "kN/m²";
            strs += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
            strs += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
            strs += "\r4薄壁H型墙梁截面: ";
            strs += "\r4H: " + Convert.ToString(h) + "mm";
            strs += "\r4B: " + Convert.ToString(b) + "mm";
            strs += "\r4T: " + Convert.ToString(t) + "mm";
            strs += "\r4T<sub>w</sub>: " + Convert.ToString(tw) + "mm";
            strs += "\r4净截面系数: " + Convert.ToString(se);
            strs += "\r4不考虑拉条";
            strs += "\r4计算不考虑双向力矩: ";

            strs += "\r2墙梁计算";
            strs += "\r4截面特性计算:";
            // seccale must run here, because every later step reads area, Ix and Iy.
            strs += seccale();

            strs += "\r4该截面重量: ";
            double ht;
            // Area in mm² times 7.85/1000 gives the mass per metre, e.g. 2704 mm² gives 21.226
            // kg/m.
            ht = area / 1000 * 7.85;
            strs += ht.ToString("f3") + "kg/m";

            strs += "\r3挠度计算";
            // e and f are the divisors of load·L² for the two moments, and sv and sm scale the
            // vertical shear and moment. x serves first as the deflection divisor and is later
            // reused as the factored wind load.
            e = 8.0;
            f = 8.0;
            x = 76.8;
            sv = 0.5;
            sm = 1.0;
            // Panel weight times spacing, plus self-weight, in kN/m; the 2704 mm² example adds
            // 21.226·9.8/1000 ≈ 0.208 kN/m.
            double g = p0 * S + area * 7.85 / 1000 * 9.8 / 1000;
            strs += "\r4垂直线荷载: " + g.ToString("f3") + "kN/m";
            // The larger of suction and pressure, times the spacing, is the horizontal line load
            // for the deflection check.
            double h1 = Math.Max(p3, p4) * S;
            strs += "\r4水平线荷载: " + h1.ToString("f3") + "kN/m";
            strs += "\r4挠度容许值L/150为: " + (L * 1000 / 150).ToString("f3") + "mm";
            // L·1000 converts metres to mm, and kN/m equals N/mm, so the result is in mm. 76.8
            // equals 384/5, so this has the same 5qL⁴/(384·E·I) form as k below, with 206000 in
            // the place of E. The vertical load uses Iy.
            double j = g * L * 1000 * L * 1000 * L * 1000 * L * 1000 / x / 206000 / Iy;
            strs += "\r4垂直挠度为: " + j.ToString("f3") + "mm";
            // Both deflections are compared with L/150 in mm, e.g. 40 mm for a 6 m span.
            if (j > L * 1000 / 150)
            {
                strs += "\ra垂直挠度超限，不满足！！！\r"; ;
            }
            else
            {
                strs += "\r5垂直挠度满足！\r";
            }
            double k = 5 * h1 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix;
            strs += "\r4水平位移为: " + k.ToString("f3") + "mm";
            if (k > L * 1000 / 150)
            {
                strs += "\ra水平位移太大，不满足！！！\r";
            }
            else
            {
                strs += "\r5水平位移满足！\r";
            }
            strs += "\r3迎风下计算";

            // Factored loads are 1.4 times the wind and 1.2 times the panel weight plus
            // self-weight. The moments aa = x·L²/8 and ag = y·L²/8 come out in N·mm (×1e6 from
            // kN·m), and q and q1 are the end shears x·L/2 and y·L/2 in N. For example, x=1.05
            // kN/m over 6 m gives aa = 4.725e6 N·mm and q = 3150 N.
            x = 1.4 * p4 * S;
            y = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000;
            //X向弯矩
            aa = 1.0 / e * x * L * L * 1000000;
            //Y向弯矩
            ag = sm / f * y * L * L * 1000000;
            //X方向力
            q = 0.5 * x * L * 1000;
            //Y向力
            q1 = sv * y * L * 1000;

            //计算剪应力
            strs += "\r\r4一、剪应力计算:";
            // q1 comes from the vertical load and q from the horizontal wind load; both are
            // divided by 1000 to print in kN.
            strs += "\r4两向剪力分别垂直向Vx:" + (q1 / 1000).ToString("f3") + "kN,水平向Vy:" + (q / 1000).ToString("f3") + "kN";
            //分别为垂直向水平向剪力产生的剪应力
            r = 3 * q / 2 / tw / (h - 2 * t);
            // r, set just above, is 1.5·q over the web area tw·(h-2t); for example, 3150 N with
            // tw=6 and h-2t=184 gives 4.280 MPa. r1 spreads the vertical shear over the flanges
            // with the factor 3/4 and width b-2t.
            r1 = 3 * q1 / 4 / t / (b - 2 * t);
            strs += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            strs += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            strs += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                strs += "\r8SUB(τ,x)#=#3*" + ftostr(q1) + "/(4*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(r1) + "#Mpa;";
                strs += "\r8SUB(τ,y)#=#3*" + ftostr(q) + "/(2*" + ftostr(h - 2 * t) + "*" + ftostr(tw) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4垂直向:" + r1.ToString("f3") + "Mpa,水平向:" + r.ToString("f3") + "Mpa";
            // The larger of the two shear stresses is checked against v.
            bb = Math.Max(r, r1);
            strs += "\r4最大剪应力:" + bb.ToString("f3") + "Mpa,应力比为" + (bb / v).ToString("f3");
            if (bb > v)
            {
                strs += "\ra剪应力不满足！！！\r";
            }
            else
            {
                strs += "\r5剪应力满足！\r";
            }
            //计算应力
            strs += "\r\r4二、计算受弯有效截面特性:";
            // Gross stresses at six points, compression positive: bb, cc and ccc are the top,
            // middle and bottom of the flange at +h/2, and r, r1 and q1 the same points of the
            // flange at -h/2. Under pressure, aa compresses the +h/2 flange, and ag adds at one
            // flange tip and subtracts at the other. These variables are reused from the shear
            // step.
            bb = aa * h / 2 / Ix + ag / Iy * b / 2;
            cc = aa * h / 2 / Ix;
            ccc = aa * h / 2 / Ix - ag / Iy * b / 2;
            r = -1 * aa * h / 2 / Ix + ag / Iy * b / 2;
            r1 = -1 * aa * h / 2 / Ix;
            q1 = -1 * aa * h / 2 / Ix - ag / Iy * b / 2;

            strs += "\r41、按毛截面计算六角点应力如下(压应力为正):";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,1)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(bb) + "#Mpa;";
            }
            strs += "\r4外翼缘上点应力:" + bb.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,2)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(cc) + "#Mpa;";
            }
            strs += "\r4外翼缘中点应力:" + cc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,3)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(ccc) + "#Mpa;";
            }
            strs += "\r4外翼缘下点应力:" + ccc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,4)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4内翼缘上点应力:" + r.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,5)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(r1) + "#Mpa;";
            }
            strs += "\r4内翼缘中点应力:" + r1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,6)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(q1) + "#Mpa;";
            }
            strs += "\r4内翼缘下点应力:" + q1.ToString("f3") + "Mpa";
            // The six stresses go to seceF in this order, which fills xn, yn, Ixn, Iyn and arean
            // for the strength check below.
            strs += seceF(bb, cc, ccc, r, r1, q1, CC, is_simple);

            strs += "\r\r4三、强度计算:";
            // bbb starts at 0 and keeps whichever corner stress has the largest magnitude, sign
            // included.
            bbb = 0;
            strs += "\r4对垂直轴弯矩Mx:" + (aa / 1000000).ToString("f3") + "kN.m,对水平轴弯矩My:" + (ag / 1000000).ToString("f3") + "kN.m";
            // Corner stresses use distances from the shifted centroid: |h/2 - yn| and |h/2 + yn|
            // for the two flanges and |b/2 ± xn| for the two tips, over the effective inertias
            // multiplied by se.
            bb = aa * Math.Abs(h / 2 - yn) / (Ixn * se) + ag / (Iyn * se) * Math.Abs(b / 2 + xn);
            if (Math.Abs(bb) > Math.Abs(bbb)) bbb = bb;
            cc = aa * Math.Abs(h / 2 - yn) / (Ixn * se) - ag / (Iyn * se) * Math.Abs(b / 2 - xn);
            if (Math.Abs(cc) > Math.Abs(bbb)) bbb = cc;
            ccc = -1 * aa * Math.Abs(h / 2 + yn) / (Ixn * se) + ag / (Iyn * se) * Math.Abs(b / 2 + xn);
            if (Math.Abs(ccc) > Math.Abs(bbb)) bbb = ccc;
            r = -1 * aa * Math.Abs(h / 2 + yn) / (Ixn * se) - ag / (Iyn * se) * Math.Abs(b / 2 - xn);
            if (Math.Abs(r) > Math.Abs(bbb)) bbb = r;

            strs += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            strs += "\r9./members/img/CF_5_3_3_1.GIF;5.3.3-1";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,1)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(bb) + "#Mpa;";
            }
            strs += "\r4外翼缘上角点应力:" + bb.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,2)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(cc) + "#Mpa;";
            }
            strs += "\r4外翼缘下角点应力:" + cc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,3)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(ccc) + "#Mpa;";
            }
            strs += "\r4内翼缘上角点应力:" + ccc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,4)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4内翼缘下角点应力:" + r.ToString("f3") + "Mpa";
            // The ratio uses the magnitude, so a governing tension corner is checked the same way
            // as compression.
            strs += "\r5最大应力:" + bbb.ToString("f3") + "Mpa,应力比:" + Math.Abs(bbb / CC).ToString("f3");
            if (Math.Abs(bbb) > CC)
            {
                strs += "\ra迎风下强度不满足！！！\r"; ;
            }
            else
            {
                strs += "\r5迎风下强度满足！\r";
            }

            strs += "\r3风吸力下计算";
            // The suction case repeats the same steps with p3; the dead-load line y comes out
            // unchanged.
            x = 1.4 * p3 * S;
            y = 1.2 * p0 * S + 1.2 * area * 7.85 / 1000 * 9.8 / 1000;
            //X向弯矩
            aa = 1.0 / e * x * L * L * 1000000;
            //Y向弯矩
            ag = sm / f * y * L * L * 1000000;
            //X方向力
            q = 0.5 * x * L * 1000;
            //Y向力
            q1 = sv * y * L * 1000;

            //计算剪应力
            strs += "\r\r4一、剪应力计算:";
            strs += "\r4两向剪力分别垂直向Vx:" + (q1 / 1000).ToString("f3") + "kN,水平向Vy:" + (q / 1000).ToString("f3") + "kN";
            //分别为垂直向水平向剪力产生的剪应力
            r = 3 * q / 2 / tw / (h - 2 * t);
            r1 = 3 * q1 / 4 / t / (b - 2 * t);
            strs += "\r4根据公式8.3.1-1和8.3.1-2计算得两向剪应力:";
            strs += "\r8SUB(τ,x)#=#3#SUB(V,xmax)/(4#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-1";
            strs += "\r8SUB(τ,y)#=#3#SUB(V,ymax)/(2#SUB(b,0)#t)#≤#SUB(f,v);8.3.1-2";
            if (!is_simple)
            {
                strs += "\r8SUB(τ,x)#=#3*" + ftostr(q1) + "/(4*" + ftostr(h - 2 * t) + "*" + ftostr(t) + ")#=#" + ftostr(r1) + "#Mpa;";
                strs += "\r8SUB(τ,y)#=#3*" + ftostr(q) + "/(2*" + ftostr(h - 2 * t) + "*" + ftostr(tw) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4垂直向:" + r1.ToString("f3") + "Mpa,水平向:" + r.ToString("f3") + "Mpa";
            bb = Math.Max(r, r1);
            strs += "\r5最大剪应力:" + bb.ToString("f3") + "Mpa,应力比为" + (bb / v).ToString("f3");
            if (bb > v)
            {
                strs += "\ra剪应力不满足！！！\r";
            }
            else
            {
                strs += "\r5剪应力满足！\r";
            }
            //计算应力
            strs += "\r\r4二、计算受弯有效截面特性:";
            // The signs of the aa terms are reversed relative to the pressure case, so wind now
            // compresses the flange at -h/2.
            bb = -1 * aa * h / 2 / Ix + ag / Iy * b / 2;
            cc = -1 * aa * h / 2 / Ix;
            ccc = -1 * aa * h / 2 / Ix - ag / Iy * b / 2;
            r = aa * h / 2 / Ix + ag / Iy * b / 2;
            r1 = aa * h / 2 / Ix;
            q1 = aa * h / 2 / Ix - ag / Iy * b / 2;

            strs += "\r41、按毛截面计算六角点应力如下(压应力为正):";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,1)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(bb) + "#Mpa;";
            }
            strs += "\r4外翼缘上点应力:" + bb.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,2)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(cc) + "#Mpa;";
            }
            strs += "\r4外翼缘中点应力:" + cc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,3)#=#" + ftostr(-1 * aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(ccc) + "#Mpa;";
            }
            strs += "\r4外翼缘下点应力:" + ccc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,4)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4内翼缘上点应力:" + r.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,5)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")#=#" + ftostr(r1) + "#Mpa;";
            }
            strs += "\r4内翼缘中点应力:" + r1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,6)#=#" + ftostr(aa) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(ag) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")#=#" + ftostr(q1) + "#Mpa;";
            }
            strs += "\r4内翼缘下点应力:" + q1.ToString("f3") + "Mpa";
            // This second seceF call overwrites the effective properties from the pressure case,
            // and the stability check below uses these suction values.
            strs += seceF(bb, cc, ccc, r, r1, q1, CC, is_simple);

            strs += "\r\r4三、强度计算:";
            bbb = 0;
            strs += "\r4对垂直轴弯矩Mx:" + (aa / 1000000).ToString("f3") + "kN.m,对水平轴弯矩My:" + (ag / 1000000).ToString("f3") + "kN.m";
            bb = -1 * aa * Math.Abs(h / 2 - yn) / (Ixn * se) + ag / (Iyn * se) * Math.Abs(b / 2 + xn);
            if (Math.Abs(bb) > Math.Abs(bbb)) bbb = bb;
            cc = -1 * aa * Math.Abs(h / 2 - yn) / (Ixn * se) - ag / (Iyn * se) * Math.Abs(b / 2 - xn);
            if (Math.Abs(cc) > Math.Abs(bbb)) bbb = cc;
            ccc = aa * Math.Abs(h / 2 + yn) / (Ixn * se) + ag / (Iyn * se) * Math.Abs(b / 2 + xn);
            if (Math.Abs(ccc) > Math.Abs(bbb)) bbb = ccc;
            r = aa * Math.Abs(h / 2 + yn) / (Ixn * se) - ag / (Iyn * se) * Math.Abs(b / 2 - xn);
            if (Math.Abs(r) > Math.Abs(bbb)) bbb = r;

            strs += "\r4根据公式5.3.3-1，计算四角点应力得(压应力为正):";
            strs += "\r8 σ#=#SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)+B/SUB(W,ω);5.3.3-1";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,1)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(bb) + "#Mpa;";
            }
            strs += "\r4外翼缘上角点应力:" + bb.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,2)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(cc) + "#Mpa;";
            }
            strs += "\r4外翼缘下角点应力:" + cc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,3)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(ccc) + "#Mpa;";
            }
            strs += "\r4内翼缘上角点应力:" + ccc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,4)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4内翼缘下角点应力:" + r.ToString("f3") + "Mpa";
            strs += "\r5风吸力下强度计算最大应力:" + bbb.ToString("f3") + "Mpa,应力比:" + Math.Abs(bbb / CC).ToString("f3");
            if (Math.Abs(bbb) > CC)
            {
                strs += "\ra风吸力下强度不满足！！！\r"; ;
            }
            else
            {
                strs += "\r5风吸力下强度满足！\r";
            }

            strs += "\r\r4四、按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定:";
            strs += "\r41、求受弯构件整体稳定系数：";
            // refb sets fb, which the stability stresses below divide by; it reuses the gross
            // properties from seccale.
            strs += refb(is_simple);

            strs += "\r\r42、稳定计算:";
            bbb = 0;
            // Stability stresses use the suction-case moments still held in aa and ag, divide the
            // aa term by fb, and leave out se.
            bb = -1 * aa * Math.Abs(h / 2 - yn) / Ixn / fb + ag / Iyn * Math.Abs(b / 2 + xn);
            if (Math.Abs(bb) > Math.Abs(bbb)) bbb = bb;
            cc = -1 * aa * Math.Abs(h / 2 - yn) / Ixn / fb - ag / Iyn * Math.Abs(b / 2 - xn);
            if (Math.Abs(cc) > Math.Abs(bbb)) bbb = cc;
            ccc = aa * Math.Abs(h / 2 + yn) / Ixn / fb + ag / Iyn * Math.Abs(b / 2 + xn);
            if (Math.Abs(ccc) > Math.Abs(bbb)) bbb = ccc;
            r = aa * Math.Abs(h / 2 + yn) / Ixn / fb - ag / Iyn * Math.Abs(b / 2 - xn);
            if (Math.Abs(r) > Math.Abs(bbb)) bbb = r;

            //判稳
            strs += "\r4计算四角点应力得(压应力为正):";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,1)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + ")#=#" + ftostr(bb) + "#Mpa;";
            }
            strs += "\r4外翼缘上角点应力:" + bb.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,2)#=#" + ftostr(-aa) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + ")#=#" + ftostr(cc) + "#Mpa;";
            }
            strs += "\r4外翼缘下角点应力:" + cc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,3)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(ag) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + ")#=#" + ftostr(ccc) + "#Mpa;";
            }
            strs += "\r4内翼缘上角点应力:" + ccc.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                strs += "\r8SUB(σ,4)#=#" + ftostr(aa) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(-ag) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + ")#=#" + ftostr(r) + "#Mpa;";
            }
            strs += "\r4内翼缘下角点应力:" + r.ToString("f3") + "Mpa";
            // The stability result is checked against CC, the same strength used in the strength
            // checks.
            strs += "\r5按薄壁型钢规范稳定计算最大应力:" + bbb.ToString("f3") + "Mpa,应力比为" + Math.Abs(bbb / CC).ToString("f3");
            if (Math.Abs(bbb) > CC)
            {
                strs += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
            }
            else
            {
                strs += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";
            }
            strs += "\r4计算结束！";
            return strs;
        }

    }
}
