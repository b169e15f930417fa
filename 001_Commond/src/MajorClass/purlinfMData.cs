/*
 * Builds a text calculation report for a rectangular hollow-section purlin, simply supported and
 * loaded by equal point loads from secondary purlins. The constructor fills the inputs from an XML
 * string, and OutText then drives the whole check. Inside it, seccale sets the gross section
 * properties, beamcl turns a combined load into a maximum moment and deflection, seceF reduces the
 * section for plate buckling, and refb sets the overall stability coefficient. These steps pass
 * results through instance fields, not return values, so each must run after the step whose fields
 * it reads, and a later call overwrites what an earlier one stored. seccale, seceF and refb also
 * return report text that OutText appends; when is_simple is true, the lines that show substituted
 * numbers are left out.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Commond.MajorClass
{
    /// <summary>
    /// One instance holds one purlin's inputs plus every intermediate result of the last OutText
    /// run, so calling OutText again recomputes and overwrites all derived fields.
    /// </summary>
    public class purlinfMData
    {
        /// <summary>
        /// L is the span in metres and is scaled by 1000 (or 1e3) wherever millimetres are needed;
        /// S is the secondary purlin spacing in metres and is only used to count the point loads.
        /// </summary>
        public double L;
        public double S;
        /// <summary>
        /// p0 to p5 are point loads in kN, one per secondary purlin; p3 is only used for uplift,
        /// and p5 is only combined with p0.
        /// </summary>
        public double p0;
        public double p1;
        public double p2;
        public double p3;
        public double p4;
        public double p5;
        /// <summary>
        /// h, b and t are outer height, outer width and wall thickness in mm; h is read from the
        /// XML element named "a".
        /// </summary>
        public double h;
        public double b;
        public double t;
        /// <summary>
        /// se divides the strength-check stresses only; the stability stresses do not use it.
        /// </summary>
        public double se;
        /// <summary>
        /// sMat is zero-based (the constructor subtracts 1), so every steelStruc.matF construction
        /// adds 1 back.
        /// </summary>
        public int sMat;
        /// <summary>
        /// area, Ix, Iy, It and Iw are in mm units and are only valid after seccale has run.
        /// </summary>
        public double area;
        public double Ix;
        public double Iy;
        public double It;
        public double Iw;
        /// <summary>
        /// fb holds the last value computed by refb, including the adjustment above 0.7, and is
        /// read directly by the stability checks in OutText.
        /// </summary>
        public double fb;
        /// <summary>
        /// xn and yn are the shift of the effective centroid from the gross centroid; Ixn, Iyn and
        /// arean are about that shifted centroid. All five are written by seceF.
        /// </summary>
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;
        /// <summary>
        /// Mmax (N·mm) and Fmax (mm) are overwritten by every beamcl call, so callers read them
        /// immediately after each call.
        /// </summary>
        public double Mmax;
        public double Fmax;
        /// <summary>
        /// Set by seceF and read by OutText to decide whether the cold-forming strength increase
        /// applies.
        /// </summary>
        private bool allEff;

        #region 输出函数

        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for the formula lines of the report: magnitudes strictly between 0.0001
        /// and 10000 get three decimals, magnitudes below 1e-20 print as "0", and everything else
        /// uses mantissa-and-power notation.
        /// </summary>
        public static string ftostr(double a)
        {
            string result;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                result = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                result = "0";
            else
            {
                result = a.ToString("e4");
                // The "e4" string is split at 'e' and its exponent is parsed as an int. For 123456
                // the string "1.2346e+005" becomes mantissa "1.2346" and exponent 5, giving
                // "1.2346*SUP(10,5)".
                string[] temp = result.Split('e');
                int nn = Convert.ToInt32(temp[1]);
                result = temp[0] + "*SUP(10," + nn.ToString() + ")";
            }
            // Negative values are wrapped in parentheses so that they stay a single operand when
            // spliced into expressions such as "*" + ftostr(x).
            if (a < 0)
                result = "(" + result + ")";
            return result;
        }
        /// <summary>
        /// Same ranges idea as ftostr but wider (1e-8 to 1e8), and values outside it keep the plain
        /// "e4" string with no parentheses and no SUP markup.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string result;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                result = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                result = "0";
            else
                result = a.ToString("e4");
            return result;
        }
        /// <summary>
        /// Gross properties of the hollow rectangle, computed as the outer solid minus the inner
        /// void (h−2t by b−2t). For example, h=100, b=50, t=3 gives area 5000−94·44 = 864 mm².
        /// </summary>
        public string seccale()
        {
            string result = "";
            double nh, nb;
            nh = h - 2 * t;
            nb = b - 2 * t;
            area = h * b - nh * nb;
            Ix = b * h * h * h / 12 - nb * nh * nh * nh / 12;
            Iy = h * b * b * b / 12 - nh * nb * nb * nb / 12;
            // Closed-section torsion constant using centreline dimensions b−t and h−t:
            // 2·t·(b−t)²·(h−t)²/((b−t)+(h−t)).
            It = 2 * ((b - t) * (b - t) * (h - t) * (h - t)) * t / ((b - t) + (h - t));
            // Also uses centreline dimensions; the squared factor (t(b−t)−t(h−t))² is zero when b
            // equals h, so a square tube always gets Iw = 0.
            Iw = (b - t) * (b - t) * (h - t) * (h - t) * (t * (b - t) + t * (h - t)) / 24 * (t * (b - t) - t * (h - t)) * (t * (b - t) - t * (h - t)) / (t * (b - t) + t * (h - t)) / (t * (b - t) + t * (h - t));
            result += "\r4方管截面特性如下：";
            result += "\r4 A=" + area.ToString("f3") + "mm²";
            result += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            result += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            result += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            result += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            return result;
        }
        /// <summary>
        /// Stability reduction factor from slenderness lmt and yield strength fy. temp is the
        /// normalised slenderness, and the result is the smaller root of the Perry-type quadratic
        /// with imperfection eps0.
        /// </summary>
        public double refi(double lmt, double fy)
        {
            double temp = (lmt / Math.PI) * Math.Sqrt(fy / 206000);
            double result, eps0;
            // eps0 has three branches: 0.25·temp up to 0.5, 0.05+0.15·temp up to 1, and
            // 0.05+0.15·temp² above 1.
            if (temp <= 0.5)
                eps0 = 0.25 * temp;
            else if (temp > 1)
                eps0 = 0.05 + 0.15 * temp * temp;
            else
                eps0 = 0.05 + 0.15 * temp;
            // Worked example: temp=1 gives eps0=0.2, so the first term is (1+1.2)/2=1.1 and the
            // root is √(1.21−1)=0.458, returning 0.642. A temp of 0 divides by zero.
            result = ((1.0 + (1.0 + eps0) / (temp * temp)) / 2.0 - Math.Sqrt((1 + (1.0 + eps0) / (temp * temp)) * (1 + (1.0 + eps0) / (temp * temp)) / 4.0 - 1.0 / (temp * temp)));
            return result;
        }
        /// <summary>
        /// Computes the lateral-torsional stability coefficient into fb using the formulas labelled
        /// A.2.1-1 to A.2.1-4 in the report. It needs seccale to have run (area, Ix, Iy, It, Iw)
        /// and returns only report text.
        /// </summary>
        public string refb(double dir, int n, bool is_simple)
        {
            string result = "";
            double lambda, k1, k2, alfa, tempx;
            double eta;
            double L0;
            double miu;
            // A positive dir (OutText passes 1 for uplift) uses the full span with no intermediate
            // restraint. Otherwise n>1 selects the 0.33-span constants and n≤1 selects the
            // half-span constants.
            if (dir > 0)
            {   
                L0 = 1.0;
                miu = 1.35;
                alfa = 0.55;
            }
            else
            {
                if (n > 1)
                {
                    L0 = 0.33;
                    miu = 1.68;
                    alfa = 0.08;
                }
                else
                {
                    L0 = 0.5;
                    miu = 1.83;
                    alfa = 0.00;
                }
            }
            // Effective length in mm; L is in metres.
            double tempL = L0 * L * 1e3;
            // The sign of dir flips eta, which flips k1 and so raises or lowers fb through the
            // √(k1²+k2)+k1 term.
            eta = dir * h / 2;
            k2 = 4 * Iw / (h * h) / Iy + 0.156 * It / Iy * (tempL / h) * (tempL / h);
            k1 = 2 * alfa * eta / h;
            // tempx is the radius of gyration about y, so lambda is the slenderness about the weak
            // axis for the chosen length.
            tempx = Math.Sqrt(Iy / area);
            lambda = tempL / tempx;
            steelStruc.matF nMat = new steelStruc.matF(sMat + 1);
            // Ix/(h/2) is the section modulus about x, which is why the formula divides by Ix and
            // then multiplies by h/2. 235/fy scales the result by the material's yield strength.
            fb = 4320 * area * h * miu / (lambda * lambda * Ix) * (h / 2) * (Math.Sqrt(k1 * k1 + k2) + k1) * (235.0 / nMat.Mat_fy);
            result += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            result += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            result += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            result += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            if (!is_simple)
            {
                result += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(tempL) + "/" + ftostr(h) + "),2)#=#" + ftostr(k2) + ";";
                result += "\r8η#=#2*" + ftostr(alfa) + "*" + ftostr(eta) + "/(" + ftostr(h) + ")#=#" + ftostr(k1) + ";";
                result += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(miu) + "/(SUP(" + ftostr(lambda) + ",2)*" + ftostr((Ix * 2 / h)) + ")*" + "ROOT(SUP(" + ftostr(k1) + ",2)+" + ftostr(k1) + ")*(235.0/" + ftostr(nMat.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            result += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Values above 0.7 are replaced by 1.091−0.274/fb; for example, 1.0 becomes 0.817. The
            // stored fb is this adjusted value.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                result += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                result += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                result += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return result;
        }
        /// <summary>
        /// Effective-width check for the four walls under corner stresses, with compression
        /// positive: sig1 top-left, sig2 top-right, sig3 bottom-left and sig4 bottom-right. The top
        /// flange uses sig1/sig2, the left web sig1/sig3, the right web sig2/sig4 and the bottom
        /// flange sig3/sig4. It writes xn, yn, Ixn, Iyn, arean and allEff.
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3, double sig4,double f, bool is_simple)
        {
            string result = "";
            double BE1, BE2, BE3, BE4, B1, B2, B3, B4;
            //各板件有效宽度计算
            result += "\r\r42、计算各板件有效宽度:";
            steelStruc.pre_plate sup;
            // Each pre_plate is always built with the larger of its two edge stresses first,
            // whichever corner that belongs to.
            if (sig2 > sig1)
                sup = new steelStruc.pre_plate(sig2, sig1, 1, b, t);
            else
                sup = new steelStruc.pre_plate(sig1, sig2, 1, b, t);
            steelStruc.pre_plate slef;
            if (sig1 > sig3)
                slef = new steelStruc.pre_plate(sig1, sig3, 1, h, t);
            else
                slef = new steelStruc.pre_plate(sig3, sig1, 1, h, t);
            steelStruc.pre_plate sright;
            if (sig2 > sig4)
                sright = new steelStruc.pre_plate(sig2, sig4, 1, h, t);
            else
                sright = new steelStruc.pre_plate(sig4, sig2, 1, h, t);
            steelStruc.pre_plate sdown;
            if (sig4 > sig3)
                sdown = new steelStruc.pre_plate(sig4, sig3,1, b, t);
            else
                sdown = new steelStruc.pre_plate(sig3, sig4, 1, b, t);
            //上板屈曲系数
            if (sig2 > 0 || sig1 > 0)
            {
                result += "\r4◇上翼缘板件稳定系数:";
                result += sup.calc_k(is_simple);
            }
            //左侧腹板
            if (sig1 > 0 || sig3 > 0)
            {
                result += "\r4◇左腹板板件稳定系数:";
                result += slef.calc_k(is_simple);
            }
            //右侧腹板
            if (sig2 > 0 || sig4 > 0)
            {
                result += "\r4◇右腹板板件稳定系数:";
                result += sright.calc_k(is_simple);
            }
            //下板
            if (sig4 > 0 || sig3 > 0)
            {
                result += "\r4◇下翼缘板件稳定系数:";
                result += sdown.calc_k(is_simple);
            }
            //上板约束系数
            if (sig2 > 0 || sig1 > 0)
            {
                result += "\r4◇上翼缘板组约束系数:";
                if (sig1 > sig2)
                    result += sup.calc_k1(h, slef.k, is_simple);
                else
                    result += sup.calc_k1(h, sright.k, is_simple);
                result += "\r4◇上翼缘有效宽度:";
                result += sup.calc_be(Math.Max(sig2, sig1), is_simple);
            }
            //左腹板约束系数
            if (sig1 > 0 || sig3 > 0)
            {
                result += "\r4◇左腹板板组约束系数:";
                if (sig1 > sig3)
                    result += slef.calc_k1(b, sup.k, is_simple);
                else
                    result += slef.calc_k1(b, sdown.k, is_simple);
                result += "\r4◇左腹板有效宽度:";
                result += slef.calc_be(Math.Max(sig3, sig1), is_simple);
            }
            //右腹板约束系数
            if (sig2 > 0 || sig4 > 0)
            {
                result += "\r4◇右腹板板组约束系数:";
                if (sig2 > sig4)
                    result += sright.calc_k1(b, sup.k, is_simple);
                else
                    result += sright.calc_k1(b, sdown.k, is_simple);
                result += "\r4◇右腹板有效宽度:";
                result += sright.calc_be(Math.Max(sig2, sig4), is_simple);
            }
            //下板约束系数
            if (sig4 > 0 || sig3 > 0)
            {
                result += "\r4◇下翼缘板组约束系数:";
                if (sig3 > sig4)
                    result += sdown.calc_k1(h, slef.k, is_simple);
                else
                    result += sdown.calc_k1(h, sright.k, is_simple);
                result += "\r4◇下翼缘有效宽度:";
                result += sdown.calc_be(Math.Max(sig4, sig3), is_simple);
            }
            //最终板件是否有效，与应力有关
            if (sig2 > sig1)
                BE1 = b - sup.Bc + sup.Be2;
            else
                BE1 = sup.Be1;
            // B1 to B4 are the widths removed from each wall; each removed strip has area B·t in
            // the properties below.
            B1 = sup.Bc - sup.Be;
            if (sig1 > sig3)
                BE2 = slef.Be1;
            else
                BE2 = h - slef.Bc + slef.Be2;
            B2 = slef.Bc - slef.Be;
            if (sig2 > sig4)
                BE3 = sright.Be1;
            else
                BE3 = h - sright.Bc + sright.Be2;
            B3 = sright.Bc - sright.Be;
            if (sig4 > sig3)
                BE4 = b - sdown.Bc + sdown.Be2;
            else
                BE4 = sdown.Be1;
            B4 = sdown.Bc - sdown.Be;
            //不受力板件默认无效，因为前面计算都是考虑压应力的，可能拉应力时会产生较大误差。
            if (sig2 < 0 && sig1 < 0)
            {
                BE1 = 0; B1 = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                BE2 = 0; B2 = 0;
            }
            if (sig2 < 0 && sig4 < 0)
            {
                BE3 = 0; B3 = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                BE4 = 0; B4 = 0;
            }
            //有效截面特性
            result += "\r\r43、有效截面特性计算:";
            // Exact double equality on all four walls decides full effectiveness; in that case the
            // gross properties are copied and no centroid shift is applied.
            if (sup.Be == sup.Bc && sdown.Be == sdown.Bc && slef.Be == slef.Bc && sright.Be == sright.Bc)
            {
                this.xn = 0;
                this.yn = 0;
                this.Ixn = this.Ix;
                this.Iyn = this.Iy;
                this.arean = this.area;
                result += "\r4全截面有效";
                allEff = true;
            }
            else
            {
                // Removing material moves the centroid away from it. The numerator is the negated
                // first moment of the removed strips about the gross centroid, with flanges at
                // ±(h/2−t/2) and webs at ±(b/2−t/2), and it is divided by the remaining area.
                this.xn = (-B1 * t * (BE1 + B1 / 2 - b / 2) - B4 * t * (BE4 + B4 / 2 - b / 2) - B2 * t * (-b / 2 + t / 2) - B3 * t * (b / 2 - t / 2)) / (area - B1 * t - B4 * t - B2 * t - B3 * t);
                this.yn = (-B1 * t * (h / 2 - t / 2) + B4 * t * (h / 2 - t / 2) - B2 * t * (h / 2 - BE2 - B2 / 2) - B3 * t * (h / 2 - BE3 - B3 / 2)) / (area - B1 * t - B4 * t - B2 * t - B3 * t);
                result += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                result += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                result += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                result += "\r4对新轴的截面有效惯性矩:";
                // Parallel-axis transfer: Ix+area·yn² moves the gross inertia to the new axis,
                // then each removed strip subtracts its own inertia plus B·t·d², where d is its
                // distance from the new axis. Iyn follows the same pattern with xn.
                Ixn = Ix + area * yn * yn - B1 * t * t * t / 12 - B1 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - B4 * t * t * t / 12 - B4 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - t * B2 * B2 * B2 / 12 - B2 * t * (h / 2 - t / 2 - yn - BE2 - B2 / 2) * (h / 2 - t / 2 - yn - BE2 - B2 / 2) - t * B3 * B3 * B3 / 12 - B3 * t * (h / 2 - t / 2 - yn - BE3 - B3 / 2) * (h / 2 - t / 2 - yn - BE3 - B3 / 2);
                Iyn = Iy + area * xn * xn - t * B1 * B1 * B1 / 12 - B1 * t * (BE1 + B1 / 2 - b / 2 - xn) * (BE1 + B1 / 2 - b / 2 - xn) - t * B4 * B4 * B4 / 12 - B4 * t * (BE4 + B4 / 2 - b / 2 - xn) * (BE4 + B4 / 2 - b / 2 - xn) - B2 * t * t * t / 12 - B2 * t * (b / 2 - t / 2 + xn) * (b / 2 - t / 2 + xn) - B3 * t * t * t / 12 - B3 * t * (b / 2 - t / 2 - xn) * (b / 2 - t / 2 - xn);
                arean = area - B1 * t - B4 * t - B2 * t - B3 * t;
                result += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                result += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                result += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
                allEff = false;
            }
            return result;
        }
        //以xml文档初始化主要数据
        public purlinfMData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            while(reader.Read())
            {
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // mat_No is read as an attribute and is one-based; the field stores it
                        // minus 1.
                        case "材料信息": sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        // ReadString takes the element's text content, so these elements are
                        // expected to hold a single number.
                        case "Span": L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Pur_Dis": S = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Dead_L": p0 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Snow_L": p1 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ash_L": p2 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_F": p3 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_Z": p4 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "con_L": p5 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "a": h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "b": b = Convert.ToDouble(reader.ReadString());
                            break;
                        case "t": t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "se": se = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }
        //简支梁，两点对称加载
        public void beamcl(int n, double P)
        {
            // For an even count n: M = n/8·P·L and deflection = (5n²+2)/(384n·E·I)·P·L³, with P
            // converted from kN to N and L from m to mm. For example, n=4, P=2 kN and L=6 m give M
            // = 0.5·2·6·1e6 = 6e6 N·mm.
            if (n % 2 == 0)//偶数
            {
                Mmax = ((double)n / 8) * P * L*1e6;
                Fmax = ((5 * n * n + 2.0) / (384.0 * n * 206000 * Ix))*P*1000*L*1000*L*1000*L*1000;
            }
            else//奇数
            {
                // For an odd count n: M = (n²+1)/(8n)·P·L. For n=5 the factor is 26/40 = 0.65, and
                // the deflection factor is (5n⁴+2n²+1)/(384n³).
                Mmax = (((double)n * n + 1) / (n * 8)) * P * L*1e6;
                Fmax = ((5.0 * n * n * n * n + 2.0 * n * n + 1) / (384.0 * n * n * n * 206000 * Ix))*P*1000*L*1000*L*1000*L*1000;
            }
        }
        /// <summary>
        /// Runs the whole check and returns the report: deflection, then strength and stability
        /// under downward load, then the same under uplift. Because the helpers share fields, the
        /// order of calls here matters; seceF and refb are called a second time for uplift and
        /// replace the downward results.
        /// </summary>
        public string OutText(bool is_simple)
        {
            steelStruc.matF Mat = new steelStruc.matF(sMat + 1);
            string result = "";
            result += "\r4计算依据是《建筑结构静力计算手册》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            result += "\r2已知参数";
            result += "\r4材料: " + Mat.Mat_name;
            result += "\r4檩条跨度: " + Convert.ToString(L) + "m";
            result += "\r4次檩间距: " + Convert.ToString(S) + "m";
            result += "\r4每个次檩传来静载: " + Convert.ToString(p0) + "kN";
            result += "\r4每个次檩传来活(雪)荷载: " + Convert.ToString(p1) + "kN";
            result += "\r4每个次檩传来积灰荷载: " + Convert.ToString(p2) + "kN";
            result += "\r4每个次檩传来风吸力: " + Convert.ToString(p3) + "kN";
            result += "\r4每个次檩传来风压力: " + Convert.ToString(p4) + "kN";
            result += "\r4方管檩条截面: ";
            result += "\r4h: " + Convert.ToString(h) + "mm";
            result += "\r4b: " + Convert.ToString(b) + "mm";
            result += "\r4t: " + Convert.ToString(t) + "mm";
            result += "\r4净截面系数: " + Convert.ToString(se);
            result += "\r2檩条计算";
            // Number of point loads: for example, L=6 and S=1.5 give floor(4)+1 = 5. S=0 would
            // divide by zero.
            int num = Convert.ToInt32(Math.Floor(L / S)) + 1;
            result += "\r4主檩上布置次檩个数n: " + Convert.ToString(num);
            result += "\r4截面特性计算:";
            // Must come before anything below, since every later formula reads area, Ix, Iy, It or
            // Iw.
            result += seccale();
            // area in mm² times 7.85/1000 gives the kg/m printed.
            result += "\r4该截面重量: " + (area / 1000 * 7.85).ToString("f3") + "kg/m";

            //计算均布力随檩条自重 
            double s, s1, f, f1, f2, p, sigma, sigma1, sigma3, wf, tempdb, tempx;
            double Pull;//检查向上力
            //向下荷载作用
            //读取受力情况，风吸力不计入最大荷载
            result += "\r3挠度计算";
            // Four unfactored combinations are compared and the largest becomes p; p3 is excluded
            // here and handled separately through Pull.
            p = p0 + p1 + 0.9 * p2 + 0.6 * p4;
            // Self-weight deflection 5wl⁴/(384EI): area·7.85/1000·9.8/1000 gives w in N/mm, L is
            // in mm, and 206000 takes the place of E in the printed formula.
            s = 5 * area * 7.85 / 1000 * 9.8 / 1000 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix;
            f = p0 + 0.7 * p1 + p2 + 0.6 * p4;
            f1 = p0 + 0.7 * p1 + 0.9 * p2 + p4;
            f2 = p0 + p5;
            if (f > p)
                p = f;
            if (f1 > p)
                p = f1;
            if (f2 > p)
                p = f2;
            // Net uplift point load; a negative value means dead load outweighs suction.
            Pull = p3 - p0;
            result += "\r4组合后所受向下集中荷载: " + p.ToString("f3") + "kN";
            result += "\r4组合后所受向上集中荷载: " + Pull.ToString("f3") + "kN";
            result += "\r4根据建筑结构静力计算手册下列公式a计算自重下挠度: ";
            result += "\r8SUB(f,max)#=#(5#w#SUP(l,4))/(384#EI);a";
            if (!is_simple)
            {
                result += "\r8SUB(f,max)#=#(5*" + ftostr(area / 1000 * 7.85) + "*9.8*SUP(" + ftostr(L * 1000) + ",4))/(384*" + ftostr(2.06E8) + "*" + ftostr(Ix) + ")#=#" + ftostr(s) + "mm;";
            }
            result += "\r4自重下挠度为: " + s.ToString("f3") + "mm";
            beamcl(num, p);
            result += "\r4根据建筑结构静力计算手册下列公式b计算";
            if (num % 2 == 0)
            {
                result += "\r8SUB(f,max)#=#(5#SUP(n,2)+2)/(384#nEI)*P#SUP(l,3);b";
                if (!is_simple)
                {
                    result += "\r8SUB(f,max)#=#(5*" + ftostr(num) + "*" + ftostr(num) + "+2)/(384*" + ftostr(num) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                result += "\r8SUB(f,max)#=#(5#SUP(n,4)+2#SUP(n,2)+1)/(384#SUP(n,3)#EI)*P#SUP(l,3);b";
                if (!is_simple)
                {
                    result += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(num) + ",4)+2*SUP(" + ftostr(num) + ",2)+1)/(384*SUP(" + ftostr(num) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(p) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + ";";
                }
            }
            result += "\r4向下集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            // Total downward deflection is the point-load deflection plus the self-weight
            // deflection.
            s1 = Fmax + s;

            //向上力作用下的挠度
            beamcl(num, Pull);
            // beamcl has just been rerun with Pull, so Fmax here is the uplift deflection.
            if (num % 2 == 0)
            {
                if (!is_simple)
                {
                    result += "\r8SUB(f,max)#=#(5*" + ftostr(num) + "*" + ftostr(num) + "+2)/(384*" + ftostr(num) + "*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(Pull) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            else
            {
                if (!is_simple)
                {
                    result += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(num) + ",4)+2*SUP(" + ftostr(num) + ",2)+1)/(384*SUP(" + ftostr(num) + ",3)*" + ftostr(2.06e8) + "*" + ftostr(Ix) + ")*" + ftostr(Pull) + "*SUP(" + ftostr(L * 1000) + ",3)#=#" + ftostr(Fmax) + "mm;";
                }
            }
            result += "\r4向上集中荷载下挠度为: " + Fmax.ToString("f3") + "mm";
            // Self-weight opposes uplift, so the uplift deflection is reduced by s and replaces s1
            // only if it is larger.
            if (Fmax - s > s1)
                s1 = Fmax - s;
            result += "\r4最大挠度为: " + s1.ToString("f3") + "mm";
            result += "\r4挠度容许值L/150为: " + (L * 1000 / 150).ToString("f3") + "mm";
            // The limit is span/150, with span in mm.
            if (s1 > L * 1000 / 150)
                result += "\ra挠度超限，不满足！！！\r";
            else
                result += "\r5挠度满足！\r";

            //下方受荷载
            result += "\r3向下荷载作用下计算";
            // Design strength 205 unless the material name is exactly "Q345", which gives 300. wf
            // is the factor used in the cold-forming increase below.
            sigma = 205;
            wf = 1.58;
            if (Mat.Mat_name == "Q345")
            {
                sigma = 300;
                wf = 1.48;
            }
            result += "\r\r4一、计算有效截面特性:";
            result += "\r41、毛截面应力";
            // Factored combinations: 0.98 = 1.4·0.7, 1.26 = 1.4·0.9 and 0.84 = 1.4·0.6. The
            // largest of the four is used.
            p = 1.2 * p0 + 1.4 * p1 + 1.26 * p2 + 0.84 * p4;
            f = 1.2 * p0 + 0.9799999999999999 * p1 + 1.4 * p2 + 0.84 * p4;
            f1 = 1.2 * p0 + 0.9799999999999999 * p1 + 1.26 * p2 + 1.4 * p4;
            f2 = 1.2 * p0 + 1.4 * p5;
            if (f > p)
                p = f;
            if (f1 > p)
                p = f1;
            if (f2 > p)
                p = f2;
            result += "\r4组合后所受向下集中荷载: " + p.ToString("f3") + "kN";
            beamcl(num, p);
            result += "\r4根据建筑结构静力计算手册下列公式c计算";
            if (num % 2 == 0)
            {
                result += "\r8SUB(M,max)#=#n/8*Pl;c";
                if (!is_simple)
                {
                    result += "\r8SUB(M,max)#=#" + ftostr(num) + "/8*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "#N.mm;";
                }
            }
            else
            {
                result += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;c";
                if (!is_simple)
                {
                    result += "\r8SUB(M,max)#=#(SUP(" + ftostr(num) + ",2)+1)/(8*" + ftostr(num) + ")*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            result += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1e6).ToString("f3") + "kN.m";
            tempdb = Mmax;

            // Self-weight moment with the 1.2 dead-load factor already applied: 0.15 = 1.2·1/8,
            // times w (N/mm) and L² in mm².
            s = 0.15 * area * 7.85 / 1000 * 9.8 / 1000 * L * L * 1e6;
            result += "\r4自重下弯矩为: " + (s / 1e6).ToString("f3") + "kN.m";
            s += tempdb;
            result += "\r4叠加弯矩为: " + (s / 1e6).ToString("f3") + "kN.m";
            // Gross-section stresses from the total moment s: the top fibre is in compression
            // (positive) and the bottom fibre carries the same value in tension.
            sigma1 = s * h / 2 / Ix;
            sigma3 = 0 - sigma1;
            result += "\r4按毛截面计算应力如下(压应力为正):";
            result += "\r4上翼缘应力:" + sigma1.ToString("f3") + "Mpa";
            result += "\r4下翼缘应力:" + sigma3.ToString("f3") + "Mpa";
            // Both top corners get sigma1 and both bottom corners get sigma3, so the flanges are
            // uniformly stressed and the webs carry a linear gradient.
            result += seceF(sigma1, sigma1, sigma3, sigma3, sigma, is_simple);

            //计算强度,考虑双轴
            double maxd;
            result += "\r\r4二、强度计算:";
            if (allEff)
            {
                // Cold-forming increase factor 1+(12·wf−10)·t²/area. For example, wf=1.58, t=3 and
                // area=864 give 1+8.96·9/864 = 1.093.
                tempx = 1.0 + (12 * wf - 10) * t / area * t;
                sigma = sigma * tempx;
                result += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + tempx.ToString("f3") + "倍，设计值为:" + sigma.ToString("f3") + "Mpa";
            }
            
            maxd = 0;
            // Fibre distances are measured from the shifted centroid: the top fibre is h/2−yn
            // above it and the bottom fibre is h/2+yn below it.
            sigma1 = s * Math.Abs(h / 2 - yn) / (Ixn * this.se);
            if (Math.Abs(sigma1) > maxd)
                maxd = sigma1;
            sigma3 = 0 - s * Math.Abs(h / 2 + yn) / (Ixn * this.se);
            if (Math.Abs(sigma3) > maxd)
                maxd = sigma3;
            result += "\r4根据公式8.1.1-1，计算应力得(压应力为正):";
            result += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
            if (!is_simple)
            {
                result += "\r8SUB(σ,1)#=#" + ftostr(s) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(this.se) + ")#=#" + ftostr(sigma1) + "#Mpa;";
            }
            result += "\r4上翼缘应力:" + sigma1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                result += "\r8SUB(σ,3)#=#" + ftostr(0-s) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(this.se) + ")#=#" + ftostr(sigma3) + "#Mpa;";
            }
            result += "\r4下翼缘应力:" + sigma3.ToString("f3") + "Mpa";
            result += "\r5最大应力:" + maxd.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxd / sigma).ToString("f3");
            if (Math.Abs(maxd) > sigma)
                result += "\ra向下荷载下强度不满足！！！\r";
            else
                result += "\r5向下荷载下强度满足！\r";
            //计算整体稳定  
            //1.求受弯构件整体稳定系数
            result += "\r\r4三、稳定计算:";
            result += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
            // dir −1 picks the constants for lateral restraint from the secondary purlins
            // (depending on num) and overwrites fb.
            result += refb(-1.0, num, is_simple);
            //2.求稳定应力
            result += "\r42、稳定应力：";
            maxd = 0;
            // The stability check uses the design strength without the cold-forming increase.
            sigma = 205;
            if (Mat.Mat_name == "Q345")
                sigma = 300;
            // Stability stresses divide by fb instead of se and use the effective properties from
            // the downward seceF call.
            sigma1 = s * Math.Abs(h / 2 - yn) / Ixn / fb;
            if (Math.Abs(sigma1) > maxd)
                maxd = sigma1;
            sigma3 = 0 - s * Math.Abs(h / 2 + yn) / Ixn / fb;
            if (Math.Abs(sigma3) > maxd)
                maxd = sigma3;
            result += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
            result += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";
            if (!is_simple)
            {
                result += "\r8SUB(σ,1)#=#" + ftostr(s) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(sigma1) + "#Mpa;";
            }
            result += "\r4上翼缘稳定应力:" + sigma1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                result += "\r8SUB(σ,3)#=#" + ftostr(0-s) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(sigma3) + "#Mpa;";
            }
            result += "\r4下翼缘稳定应力:" + sigma3.ToString("f3") + "Mpa";
            result += "\r5最大稳定应力:" + maxd.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxd / sigma).ToString("f3");
            if (Math.Abs(maxd) > sigma)
                result += "\ra向下荷载作用的稳定不满足！！！\r";
            else
                result += "\r5向下荷载作用的稳定满足！\r";
            //检查上翼缘受风吸力作用
            result += "\r3风吸力下计算";
            result += "\r\r4一、计算有效截面特性:";
            result += "\r41、毛截面应力";
            // Uplift combination: suction factored by 1.4 against dead load taken at 1.0.
            p = 1.4 * p3 - 1.0 * p0;
            result += "\r4组合后所受向上集中荷载: " + p.ToString("f3") + "kN";
            beamcl(num, p);
            result += "\r4根据建筑结构静力计算手册下列公式c计算";
            if (num % 2 == 0)
            {
                result += "\r8SUB(M,max)#=#n/8*Pl;c";
                if (!is_simple)
                {
                    result += "\r8SUB(M,max)#=#" + ftostr(num) + "/8*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "#N.mm;";
                }
            }
            else
            {
                result += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;c";
                if (!is_simple)
                {
                    result += "\r8SUB(M,max)#=#(SUP(" + ftostr(num) + ",2)+1)/(8*" + ftostr(num) + ")*" + ftostr(p) + "*" + ftostr(L) + "#=#" + ftostr(Mmax) + "N.mm;";
                }
            }
            result += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1e6).ToString("f3") + "kN.m";
            // Here self-weight resists uplift, so it is taken at 1/8 with no load factor and
            // subtracted from Mmax.
            s = 0.125 * area * 7.85 / 1000 * 9.8 / 1000 * L * L * 1e6;
            result += "\r4自重下弯矩为: " + (s / 1e6).ToString("f3") + "kN.m";
            s = Mmax - s;
            result += "\r4叠加弯矩为: " + (s / 1e6).ToString("f3") + "kN.m";
            // If the net moment does not act upward, the rest of the uplift checks are skipped,
            // and the report text says that stability need not be checked.
            if (s <= 0)
                result += "\r5风吸力未超过静载,不需要计算稳定！";
            else
            {
                // The design strength and cold-forming factor are reset here for the uplift
                // checks.
                sigma = 205;
                wf = 1.58;
                if (Mat.Mat_name == "Q345")
                {
                    sigma = 300;
                    wf = 1.48;
                }
                // Signs are reversed from the downward case: the top fibre is now in tension
                // (negative) and the bottom fibre in compression.
                sigma1 = 0 - s * h / 2 / Ix;
                sigma3 = 0 - sigma1;
                result += "\r4按毛截面计算吸力下应力如下(压应力为正):";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,1)#=#" + ftostr(-1*s) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")#=#" + ftostr(sigma1) + "#Mpa;";
                }
                result += "\r4上翼缘应力:" + sigma1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,3)#=#" + ftostr(s) + "*" + ftostr(h) + "/(2*" + ftostr(Ix) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                result += "\r4下翼缘应力:" + sigma3.ToString("f3") + "Mpa";
                // This second seceF call replaces xn, yn, Ixn, Iyn, arean and allEff with the
                // uplift values used below.
                result += seceF(sigma1, sigma1, sigma3, sigma3, sigma, is_simple);

                //计算强度,考虑双轴
                maxd = 0;
                result += "\r\r4二、强度计算:";
                if (allEff)
                {
                    tempx = 1.0 + (12 * wf - 10) * t / area * t;
                    sigma = sigma * tempx;
                    result += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + tempx.ToString("f3") + "倍，设计值为:" + sigma.ToString("f3") + "Mpa";
                }
                sigma1 = 0 - s * Math.Abs(h / 2 - yn) / (Ixn * this.se);
                if (Math.Abs(sigma1) > maxd)
                    maxd = sigma1;
                sigma3 = s * Math.Abs(h / 2 + yn) / (Ixn * this.se);
                if (Math.Abs(sigma3) > maxd)
                    maxd = sigma3;
                result += "\r4根据公式8.1.1-1，计算应力得(压应力为正):";
                result += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,1)#=#" + ftostr(-s) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(this.se) + ")#=#" + ftostr(sigma1) + "#Mpa;";
                }
                result += "\r4上翼缘应力:" + sigma1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,3)#=#" + ftostr(s) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(this.se) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                result += "\r4下翼缘应力:" + sigma3.ToString("f3") + "Mpa";
                result += "\r5最大应力:" + maxd.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxd / sigma).ToString("f3");
                if (Math.Abs(maxd) > sigma)
                    result += "\ra风吸力下的强度不满足！！！\r";
                else
                    result += "\r5风吸力下的强度满足！\r";

                //受风稳定计算
                result += "\r\r4三、稳定计算:";
                result += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
                // A positive dir uses the full span without intermediate restraint and overwrites
                // fb for the uplift stability check.
                result += refb(1, num, is_simple);
                result += "\r42、稳定应力：";
                maxd = 0;
                sigma1 = 0 - s * Math.Abs(h / 2 - yn) / Ixn / fb;
                if (Math.Abs(sigma1) > maxd)
                    maxd = sigma1;
                sigma3 = s * Math.Abs(h / 2 + yn) / Ixn / fb;
                if (Math.Abs(sigma3) > maxd)
                    maxd = sigma3;
                result += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
                result += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,1)#=#" + ftostr(-s) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(sigma1) + "#Mpa;";
                }
                result += "\r4上翼缘稳定应力:" + sigma1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    result += "\r8SUB(σ,3)#=#" + ftostr(s) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")#=#" + ftostr(sigma3) + "#Mpa;";
                }
                result += "\r4下翼缘稳定应力:" + sigma3.ToString("f3") + "Mpa";
                result += "\r5最大稳定应力:" + maxd.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxd / sigma).ToString("f3");
                if (Math.Abs(maxd) > sigma)
                    result += "\ra风吸力下的稳定不满足！！！";
                else
                    result += "\r5风吸力下的稳定满足！";
            }
            result += "\r4计算结束！";
            return result;
        }

        #endregion
    }
}
