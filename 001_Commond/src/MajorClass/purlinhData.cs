/*
 * Produces a text design report for a cold-formed thin-walled H-section purlin checked as simply
 * supported. The constructor copies span, spacing, slope, axial force, loads, section sizes and
 * flags from an XML string into public fields, and OutText runs the checks and returns the report.
 * OutText calls seccale first to fill area, Ix, Iy, It and Iw, which the later steps read. seceF
 * turns six point stresses into the effective fields xn, yn, Ixn, Iyn and arean, and refb sets fb.
 * Both are rerun for wind suction and overwrite those fields, and Pm0..Pm5 end up holding the
 * loads passed on.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using static Commond.MajorClass.steelStruc;
namespace Commond.MajorClass
{
    public class purlinhData
    {
        /// <summary>
        /// Span in metres; the code multiplies it by 1000 wherever lengths must be in millimetres,
        /// as in the deflection, slenderness and moment formulas.
        /// </summary>
        public double L;//跨度
        /// <summary>
        /// Purlin spacing in metres. Loads per square metre times S give kilonewtons per metre of
        /// purlin, which equal newtons per millimetre.
        /// </summary>
        public double S;//纵距
        /// <summary>
        /// Denominator n of a slope written 1/n. The constructor keeps the text after the slash,
        /// and OutText takes atan(1/gra) as the roof angle.
        /// </summary>
        public double gra;//屋面坡度
        /// <summary>
        /// Kilonewtons, positive for compression and negative for tension. Stress terms use
        /// N·1000/area to get MPa, and a positive N also makes seceF size the plate widths with the
        /// design strength instead of the plate stresses.
        /// </summary>
        public double N;//轴向力
        public double p0;//恒荷载
        public double p1;//活荷载
        public double p2;//积灰活荷载
        public double p3;//风吸
        public double p4;//风压
        public double p5;//施工荷载
        /// <summary>
        /// Overall depth in millimetres. The section is two flanges of width b and thickness t
        /// joined by a web of thickness tw.
        /// </summary>
        public double h;//截面参数
        public double b;//截面参数
        public double t;//截面参数
        public double tw;//截面参数
        /// <summary>
        /// Multiplies Ixn, Iyn and arean in the downward strength stresses; the computed
        /// gross-section and stability stresses do not use it.
        /// </summary>
        public double se;//截面折减系数
        /// <summary>
        /// Zero-based material index: the constructor subtracts 1 from mat_No, and each matF is
        /// built with sMat + 1.
        /// </summary>
        public int sMat;//选用钢材序号
        /// <summary>
        /// 0 when the Draw_Bar attribute is 是, otherwise 1. With 0, the span decides how many bars
        /// refb and OutText assume.
        /// </summary>
        public int lt;//拉条
        /// <summary>
        /// 0 when the Roof attribute is 是, otherwise 1; only the value 1 makes OutText run the
        /// downward stability check.
        /// </summary>
        public int roof;//屋面能否阻止受压翼缘侧向失稳
        /// <summary>
        /// area, Ix, Iy, It and Iw are filled by seccale in mm², mm⁴ and mm⁶ and read by the later
        /// calculations.
        /// </summary>
        public double area;//截面积
        public double Ix;//沿x方向惯性矩
        public double Iy;//沿y方向惯性矩
        public double It;//扭转惯性矩
        public double Iw;//翘曲惯性矩
        /// <summary>
        /// Set by refb and replaced there by a smaller value when it exceeds 0.7; the stability
        /// stresses divide their Mx terms by it.
        /// </summary>
        public double fb;//整体稳定系数
        /// <summary>
        /// Offset of the effective-section centroid from the gross centroid in millimetres, x to
        /// the right and y upward. Both are 0 when seceF finds the whole section effective.
        /// </summary>
        public double xn;//截面X形心
        public double yn;//截面y形心
        /// <summary>
        /// Effective properties written by seceF about the shifted centroid; they equal Ix, Iy and
        /// area when no width is lost.
        /// </summary>
        public double Ixn;//有效偏心惯性距
        public double Iyn;//有效偏心惯性距
        public double arean;//有效面积

        /// <summary>
        /// Whole-span loads in kilonewtons written at the end of OutText; the report prints half of
        /// each as the load at one end.
        /// </summary>
        public double Pm0;//静载
        public double Pm1;//雪载
        public double Pm2;//积灰
        public double Pm3;//风吸
        public double Pm4;//风压
        public double Pm5;//施工

        public static string itostr(int a)
        {
            // The "d" format writes the integer as plain digits, with a leading minus sign when it
            // is negative.
            return a.ToString("d");
        }

        /// <summary>
        /// Formats a number for the formula markup. Magnitudes strictly between 0.0001 and 10000
        /// get three decimals, magnitudes below 1e-20 print as 0, and all others become a
        /// four-decimal mantissa times SUP(10,exponent). Negative results are wrapped in
        /// parentheses so they can follow an operator in a printed formula; for example, -0.5 gives
        /// (-0.500).
        /// </summary>
        public static string ftostr(double a)
        {
            string temp;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                temp = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                temp = "0";
            }
            else
            {
                temp = a.ToString("e4");
                // The "e4" string looks like 1.2346e+005 for 123456.7. Splitting at e leaves +005,
                // which Convert.ToInt32 reads as 5, giving 1.2346*SUP(10,5). Values between 1e-20
                // and 0.0001, and exactly 10000, also take this path.
                string[] tails = temp.Split('e');
                int t = Convert.ToInt32(tails[1]);
                temp = tails[0] + "*SUP(10," + t.ToString() + ")";
            }
            if (a < 0)
            {
                temp = "(" + temp + ")";
            }
            return temp;
        }

        /// <summary>
        /// Plain variant of ftostr. It has a wider fixed-point band (1e-8 to 1e8), uses raw
        /// exponent notation outside that band, and puts no parentheses around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string temp;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                temp = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                temp = "0";
            }
            else
            {
                temp = a.ToString("e4");
            }
            return temp;
        }

        /// <summary>
        /// 截面特性计算
        ///溯源GB50018-2002
        /// </summary>
        public string seccale()
        {
            string tempstr = "";
            // midh is the clear web height between the flanges, and midb is the combined width of
            // the two voids beside the web, so the section is its bounding rectangle minus those
            // voids. For h=200, b=100, t=5, tw=4: midh=190, midb=96, area=20000-18240=1760 mm².
            // This matches two 100×5 flanges plus a 190×4 web.
            Double midh = h - 2 * t;
            Double midb = b - tw;
            area = h * b - midh * midb;
            // Ix follows the same rectangle-minus-voids route; for the example it is 66,666,666.7
            // - 54,872,000 = 11,794,666.7 mm⁴. Iy adds the two flanges about the web axis to the
            // web strip about its own axis.
            Ix = b * h * h * h / 12.0 - midb * midh * midh * midh / 12.0;
            Iy = 2 * t * b * b * b / 12.0 + midh * tw * tw * tw / 12.0;
            // It sums b·t³/3 for each flange and (h-t)·tw³/3 for the web, with h-t the distance
            // between the flange mid-planes.
            It = ((h - t) * tw * tw * tw + b * t * t * t + b * t * t * t) / 3.0;
            // Iw1 is one flange's moment about the web axis. With Iy close to 2·Iw1, Iw comes out
            // near Iw1·(h-t)²/2, and the web's share of Iy lowers it slightly.
            Double Iw1 = t * b * b * b / 12.0;
            Iw = Iw1 * Iw1 * (h - t) * (h - t) / Iy;
            tempstr += "\r4薄壁H型钢截面特性如下：";
            tempstr += "\r4 A=" + area.ToString("f3") + "mm²";
            tempstr += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            tempstr += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            tempstr += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            tempstr += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";
            return tempstr;
        }
        /// <summary>
        /// 计算实腹式压弯构件的稳定系数
        ///溯源GB50018-2002
        /// </summary>
        public double refi(double lmt, double fy)
        {
            // Normalized slenderness: slenderness over π, times √(fy/206000), with 206000 serving
            // as the elastic modulus in MPa. t1 then grows with λ0 in three bands split at 0.5 and
            // 1.0. For lmt=100 and fy=235: λ0≈1.075, t1≈0.223 from the λ0>1 band, and the result
            // is φ≈0.589.
            double lm0 = lmt / Math.PI * Math.Sqrt(fy / 206000.0);
            double effi;
            double t1;
            if (lm0 <= 0.5 * 1)
            {
                t1 = 0.25 * lm0;
            }
            else if (lm0 > 1.0)
            {
                t1 = 0.05 + 0.15 * lm0 * lm0;
            }
            else
            {
                t1 = 0.05 + 0.15 * lm0;
            }
            // Smaller root of φ² - (1+(1+t1)/λ0²)·φ + 1/λ0² = 0, written as B/2 minus the square
            // root of B²/4 - 1/λ0².
            effi = (1.0 + (1.0 + t1) / lm0 / lm0) / 2.0 - Math.Sqrt((1.0 + (1.0 + t1) / lm0 / lm0) * (1.0 + (1.0 + t1) / lm0 / lm0) / 4.0 - 1.0 / lm0 / lm0);
            return effi;
        }
        /// <summary>
        /// 对于对称H型截面，求荷载作用于翼缘平面内的受弯构件整体稳定系数
        /// 溯源GB50018-2002
        /// </summary>
        public string refb(double dire, bool is_simple)
        {
            string tempstr = "";
            double beta, et, yte, c1, c2;
            // Pull bars shorten the lateral span. With lt 0, a span up to 4 m keeps the full
            // length (c2 1.0), up to 6 m uses half, and beyond that uses a third, each band with
            // its own c1 and yte. Without bars, the full-length constants apply whatever the span.
            if (lt == 0)
            {
                if (L <= 4)
                {
                    c2 = 1.0;
                    c1 = 1.13;
                    yte = 0.460;
                }
                else if (L <= 6)
                {
                    c2 = 0.5;
                    c1 = 1.35;
                    yte = 0.14;
                }
                else
                {
                    c2 = 0.33;
                    c1 = 1.37;
                    yte = 0.06;
                }
            }
            else
            {
                c2 = 1.0;
                c1 = 1.13;
                yte = 0.460;
            }
            // Effective length in millimetres; for example, L=5 with bars gives 0.5·5·1000 = 2500.
            double newl = c2 * L * 1000;
            double ea = h / 2;
            // beta is ζ of the printed formula A.2.1-3, and et is η of A.2.1-2. dire is the sign
            // the caller passes, -1 for downward load and +1 for wind suction in OutText, and it
            // flips the sign of η.
            beta = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (newl / h) * (newl / h);
            et = 2 * yte * ea * dire / h;
            double i_y = Math.Sqrt(Iy / area);
            double lmy = newl / i_y;
            matF ts = new matF(sMat + 1);
            // Since Wx = 2·Ix/h, dividing by Ix and multiplying by h/2 is the same as dividing by
            // Wx in A.2.1-1. The fy ratio uses matF(sMat + 1), the same one-based material number
            // OutText uses.
            fb = 4320 * area * h * c1 / lmy / lmy / Ix * h / 2 * (Math.Sqrt(et * et + beta) + et) * (235.0 / ts.Mat_fy);

            tempstr += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            tempstr += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            tempstr += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            tempstr += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            if (!is_simple)
            {
                // Detailed mode repeats the three formulas with the numbers substituted; Ix*2/h is
                // printed in the place of Wx.
                tempstr += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(newl) + "/" + ftostr(h) + "),2)#=#" + ftostr(beta) + ";";
                tempstr += "\r8η#=#2*" + ftostr(yte) + "*" + ftostr(ea) + "/(" + ftostr(h) + ")#=#" + ftostr(et) + ";";
                tempstr += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(c1) + "/(SUP(" + ftostr(lmy) + ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(et) + ",2)+" + ftostr(et) + ")*(235.0/" + ftostr(ts.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            tempstr += "\r5整体稳定系数为：" + fb.ToString("f3");
            // A value above 0.7 is replaced by 1.091 - 0.274/fb, which overwrites the field; for
            // fb=0.9 the result is about 0.787.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                tempstr += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                tempstr += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                tempstr += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return tempstr;
        }

        /// <summary>
        /// 计算截面有效特性
        /// </summary>
        public string seceF(double sig1, double sig2, double sig3,
                double sig4, double sig5, double sig6, double f, bool is_simple
            )
        {
            // Expects six stresses in MPa, compression positive, in this order: top-flange left
            // tip, top middle, top right tip, bottom left tip, bottom middle, bottom right tip, as
            // OutText computes them. f is the design strength. The method reads the gross
            // properties from seccale and N, and writes xn, yn, Ixn, Iyn and arean.
            string tempstr = "";
            tempstr += "\r\r42、计算各板件有效宽度:";
            double Bei1, Bci, kc, Bei2, Bcj, Beffj;
            // Five plate groups: each flange half spans b/2 between a tip and the middle, and the
            // web spans h between the two middle stresses. The larger stress goes first. Flange
            // halves get 4 when the middle stress is larger and 5 otherwise, and the web gets 1 in
            // both branches.
            pre_plate plate51;
            if (sig2 > sig1)
            {
                plate51 = new pre_plate(sig2, sig1, 4, b / 2, t);
            }
            else
            {
                plate51 = new pre_plate(sig1, sig2, 5, b / 2, t);
            }
            pre_plate plate52;
            if (sig2 > sig3)
            {
                plate52 = new pre_plate(sig2, sig3, 4, b / 2, t);
            }
            else
            {
                plate52 = new pre_plate(sig3, sig2, 5, b / 2, t);
            }
            pre_plate plate6;
            if (sig2 > sig5)
            {
                plate6 = new pre_plate(sig2, sig5, 1, h, tw);
            }
            else
            {
                plate6 = new pre_plate(sig5, sig2, 1, h, tw);
            }
            pre_plate plate71;
            if (sig5 > sig4)
            {
                plate71 = new pre_plate(sig5, sig4, 4, b / 2, t);
            }
            else
            {
                plate71 = new pre_plate(sig4, sig5, 5, b / 2, t);
            }
            pre_plate plate72;
            if (sig5 > sig6)
            {
                plate72 = new pre_plate(sig5, sig6, 4, b / 2, t);
            }
            else
            {
                plate72 = new pre_plate(sig6, sig5, 5, b / 2, t);
            }
            //下面几个判断语句是对截面应力的判断
            //即是否所有截面均受压
            //若全部截面受压则k值可上升
            //根据不同的截面受拉情况计算相应的k值放到相应的对象中
            if (sig2 > 0 || sig1 > 0)
            {
                tempstr += "\r4◇上翼缘左板件稳定系数:";
                tempstr += plate51.calc_k(is_simple);
            }
            if (sig2 > 0 || sig3 > 0)
            {
                tempstr += "\r4◇上翼缘右板件稳定系数:";
                tempstr += plate52.calc_k(is_simple);
            }
            if (sig2 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇腹板板件稳定系数:";
                tempstr += plate6.calc_k(is_simple);
            }
            if (sig4 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇下翼缘左板件稳定系数:";
                tempstr += plate71.calc_k(is_simple);
            }
            if (sig6 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇下翼缘右板件稳定系数:";
                tempstr += plate72.calc_k(is_simple);
            }
            //计算约束系数及有效长度
            if (sig2 > 0 || sig1 > 0)
            {
                tempstr += "\r4◇上翼缘左板组约束系数:";
                tempstr += plate51.calc_k1(h, plate6.k, is_simple);
                tempstr += "\r4◇上翼缘左板有效宽度:";
                // Under axial compression (N>0), each plate width is found with the design
                // strength f; otherwise it uses the larger of that plate's two end stresses.
                if (N > 0)
                {
                    tempstr += plate51.calc_be(f, is_simple);
                }
                else
                {
                    tempstr += plate51.calc_be(Math.Max(sig2, sig1), is_simple);
                }
            }
            if (sig2 > 0 || sig3 > 0)
            {
                tempstr += "\r4◇上翼缘右板组约束系数:";
                tempstr += plate52.calc_k1(h, plate6.k, is_simple);
                tempstr += "\r4◇上翼缘右板有效宽度:";
                if (N > 0)
                {
                    tempstr += plate52.calc_be(f, is_simple);
                }
                else
                {
                    tempstr += plate52.calc_be(Math.Max(sig2, sig3), is_simple);
                }
            }
            if (sig2 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇腹板板组约束系数:";
                // The web takes the flange half-width and the summed k of the top halves when the
                // top middle stress is larger, otherwise of the bottom halves.
                if (sig2 > sig5)
                {
                    tempstr += plate6.calc_k1(b / 2, plate51.k + plate52.k, is_simple);
                }
                else
                {
                    tempstr += plate6.calc_k1(b / 2, plate71.k + plate72.k, is_simple);
                }
                tempstr += "\r4◇腹板有效宽度:";
                if (N > 0)
                {
                    tempstr += plate6.calc_be(f, is_simple);
                }
                else
                {
                    tempstr += plate6.calc_be(Math.Max(sig2, sig5), is_simple);
                }
            }
            if (sig4 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇下翼缘左板组约束系数:";
                tempstr += plate71.calc_k1(h, plate6.k, is_simple);
                tempstr += "\r4◇下翼缘左板有效宽度:";
                if (N > 0)
                {
                    tempstr += plate71.calc_be(f, is_simple);
                }
                else
                {
                    tempstr += plate71.calc_be(Math.Max(sig4, sig5), is_simple);
                }
            }
            if (sig6 > 0 || sig5 > 0)
            {
                tempstr += "\r4◇下翼缘右板组约束系数:";
                tempstr += plate72.calc_k1(h, plate6.k, is_simple);
                tempstr += "\r4◇下翼缘右板有效宽度:";
                if (N > 0)
                {
                    tempstr += plate72.calc_be(f, is_simple);
                }
                else
                {
                    tempstr += plate72.calc_be(Math.Max(sig6, sig5), is_simple);
                }
            }

            //若某一板件均受拉，则有效长度为0
            //计算有效长度，将失效部分以孔的方式导入
            if (sig2 < sig1)
            {
                Bei1 = b / 2 - plate51.Bc + plate51.Be2;
            }
            else
            {
                Bei1 = plate51.Be1;
            }
            Bci = plate51.Bc - plate51.Be;
            if (sig2 < sig3)
            {
                Bei2 = b / 2 - plate52.Bc + plate52.Be2;
            }
            else
            {
                Bei2 = plate52.Be1;
            }
            Bcj = plate52.Bc - plate52.Be;
            // kc is measured down from the top of the web: Be1 when the top end is more
            // compressed, otherwise h - Bc + Be2.
            if (sig2 > sig5)
            {
                kc = plate6.Be1;
            }
            else
            {
                kc = h - plate6.Bc + plate6.Be2;
            }
            Beffj = plate6.Bc - plate6.Be;
            double Bek1;
            if (sig5 < sig4)
            {
                Bek1 = b / 2 - plate71.Bc + plate71.Be2;
            }
            else
            {
                Bek1 = plate71.Be1;
            }
            double Bck1 = plate71.Bc - plate71.Be;
            double Bek2;
            if (sig5 < sig6)
            {
                Bek2 = b / 2 - plate72.Bc + plate72.Be2;
            }
            else
            {
                Bek2 = plate72.Be1;
            }
            double Bck2 = plate72.Bc - plate72.Be;
            // A plate with both end stresses negative is wholly in tension and loses no width, so
            // its offset and removed width are zeroed.
            if (sig2 < 0 && sig1 < 0)
            {
                Bei1 = 0;
                Bci = 0;
            }
            if (sig2 < 0 && sig3 < 0)
            {
                Bei2 = 0;
                Bcj = 0;
            }
            if (sig2 < 0 && sig5 < 0)
            {
                kc = 0;
                Beffj = 0;
            }
            if (sig4 < 0 && sig5 < 0)
            {
                Bek1 = 0;
                Bck1 = 0;
            }
            if (sig5 < 0 && sig6 < 0)
            {
                Bek2 = 0;
                Bck2 = 0;
            }
            tempstr += "\r\r43、有效截面特性计算:";
            // Exact equality of Be and Bc on all five plates means no width was lost, so the gross
            // properties are copied and the centroid stays put.
            if (plate51.Be == plate51.Bc && plate52.Be == plate52.Bc
                && plate71.Be == plate71.Bc && plate72.Be == plate72.Bc
                && plate6.Be == plate6.Bc)
            {
                xn = 0;
                yn = 0;
                Ixn = Ix;
                Iyn = Iy;
                arean = area;
                tempstr += "\r4全截面有效";
            }
            else
            {
                //重新计算有效截面
                xn = (-Bci * t * (-Bei1 - Bci / 2) - Bcj * t * (Bei2 + Bcj / 2) -
                     Bck1 * t * (-Bek1 - Bck1 / 2) - Bck2 * t * (Bek2 + Bck2 / 2))
                     / (area - Bci * t - Bcj * t - Bck1 * t - Bck2 * t -
                     Beffj * tw);
                yn = (-Bci * t * (h / 2 - t / 2) - Bcj * t * (h / 2 - t / 2) +
                    Bck1 * t * (h / 2 - t / 2) + Bck2 * t * (h / 2 - t / 2) -
                    Beffj * tw * (h / 2 - kc - Beffj / 2))
                    / (area - Bci * t - Bcj * t - Bck1 * t - Bck2 * t -
                    Beffj * tw);
                tempstr += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
                tempstr += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                tempstr += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                tempstr += "\r4对新轴的截面有效惯性矩:";
                // Starts from the gross moment moved to the shifted axis (Ix + area·yn²). For each
                // hole, it takes off the hole's own moment plus its area times the squared
                // distance from the shifted axis. Iyn does the same about the vertical axis, with
                // the web hole centred at x=0.
                Ixn = Ix + area * yn * yn - Bci * t * t * t / 12 - Bci * t
                    * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - Bcj * t * t * t / 12 - Bcj * t
                    * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn) - Bck1 * t * t * t / 12 - Bck1 * t
                    * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - Bck2 * t * t * t / 12 - Bck2 * t
                    * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn) - tw * Beffj * Beffj * Beffj / 12 - Beffj * tw
                    * (h / 2 - tw / 2 - yn - kc - Beffj / 2) * (h / 2 - tw / 2 - yn - kc - Beffj / 2);
                Iyn = Iy + area * xn * xn - t * Bci * Bci * Bci / 12 - Bci * t * (-Bei1 - Bci / 2 - xn)
                * (-Bei1 - Bci / 2 - xn) - t * Bcj * Bcj * Bcj / 12 - Bcj * t * (Bei2 + Bcj / 2 - xn)
                * (Bei2 + Bcj / 2 - xn) - t * Bck1 * Bck1 * Bck1 / 12 - Bck1 * t * (-Bek1 - Bck1 / 2 - xn)
                * (-Bek1 - Bck1 / 2 - xn) - t * Bck2 * Bck2 * Bck2 / 12 - Bck2 * t * (Bek2 + Bck2 / 2 - xn)
                * (Bek2 + Bck2 / 2 - xn) - Beffj * tw * tw * tw / 12 - Beffj * tw * xn * xn;
                // The net area is the gross area less the five hole areas, the same denominator
                // used for xn and yn.
                arean = area - Bci * t - Bcj * t - Bck1 * t - Bck2 * t - Beffj * tw;
                tempstr += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                tempstr += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                tempstr += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
            }
            return tempstr;
        }
        public purlinhData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case ("屋面薄壁H型次檩条"):
                            // Roof and Draw_Bar are attributes on this element. 是 maps to 0, and
                            // any other value, including a missing attribute, maps to 1.
                            if (reader["Roof"] == "是")
                            {
                                roof = 0;
                            }
                            else
                            {
                                roof = 1;
                            }
                            if (reader["Draw_Bar"] == "是")
                            {
                                lt = 0;
                            }
                            else
                            {
                                lt = 1;
                            }
                            break;
                        case ("材料信息"):
                            // mat_No is one-based in the XML and stored zero-based. A missing
                            // attribute makes Convert.ToInt32 return 0, so sMat becomes -1.
                            sMat = (Convert.ToInt32(reader["mat_No"]) - 1);
                            break;
                        case ("Span"):
                            L = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Pur_Dis"):
                            S = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Grade"):
                            // Slope text such as 1/20 keeps only the part after the slash, so gra
                            // becomes 20; text without a slash throws IndexOutOfRangeException.
                            string[] str0 = reader.ReadString().Split('/');
                            gra = Convert.ToDouble(str0[1]);
                            break;
                        case ("Axis_Force"):
                            N = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Roof_L"):
                            p0 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Snow_L"):
                            p1 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Ash_L"):
                            p2 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Wind_F"):
                            p3 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("Wind_Z"):
                            p4 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("con_L"):
                            p5 = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("h"):
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("b"):
                            b = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("t"):
                            t = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("tw"):
                            tw = Convert.ToDouble(reader.ReadString());
                            break;
                        case ("se"):
                            se = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }

        ///根据内容生成计算书
        public string OutText(bool is_simple)
        {
            // The same one-based material number refb uses. Mat_name feeds the report and the Q345
            // test, and Mat_fy feeds the slenderness factor.
            matF mat = new matF(sMat + 1);

            string outfile = "";
            //创建计算书
            outfile += "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            outfile += "\r2已知参数";
            outfile += "\r4材料: " + mat.Mat_name;
            outfile += "\r4檩条跨度: " + Convert.ToString(L) + "m";
            outfile += "\r4檩距: " + Convert.ToString(S) + "m";
            outfile += "\r4屋面坡度: 1/" + Convert.ToString(gra);
            // Pull-bar advice follows the same span bands as refb: none up to 4 m, one up to 6 m,
            // two beyond.
            if (lt == 0)
            {
                if (L > 4 && L <= 6)
                {
                    outfile += "\r4建议设置一根拉条";
                }
                if (L > 6)
                {
                    outfile += "\r4建议设置两根拉条";
                }
                if (L <= 4)
                {
                    outfile += "\r4跨度小于4m，可不考虑拉条";
                }
            }
            else
            {
                outfile += "\r4不考虑拉条";
            }
            if (N == 0)
            {
                outfile += "\r4不考虑轴向力";
            }
            else if (N > 0)
            {
                outfile += "\r4轴向压力" + N.ToString("f3") + "kN";
            }
            else
            {
                outfile += "\r4轴向拉力" + (-N).ToString("f3") + "kN";
            }
            outfile += "\r4屋面板重: " + Convert.ToString(p0) + "kN/m²";
            outfile += "\r4活(雪)荷载: " + Convert.ToString(p1) + "kN/m²";
            outfile += "\r4积灰荷载: " + Convert.ToString(p2) + "kN/m²";
            outfile += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
            outfile += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
            outfile += "\r4施工荷载: " + Convert.ToString(p5) + "kN";
            outfile += "\r4薄壁H型檩条截面: ";
            outfile += "\r4H: " + Convert.ToString(h) + "mm";
            outfile += "\r4B: " + Convert.ToString(b) + "mm";
            outfile += "\r4T: " + Convert.ToString(t) + "mm";
            outfile += "\r4Tw: " + Convert.ToString(tw) + "mm";
            outfile += "\r4净截面系数: " + Convert.ToString(se);

            outfile += "\r2檩条计算";
            outfile += "\r4截面特性计算:";
            // seccale has to run here first, because it fills area, Ix, Iy, It and Iw, which the
            // following load, deflection and stress lines read.
            outfile += seccale();
            // Area in mm² divided by 1000 and times 7.85 gives kg per metre, so 1760 mm² gives
            // 13.816 kg/m. The same product times 9.8/1000 appears below as self-weight in kN/m.
            outfile += "\r4该截面重量: " + (area / 1000.0 * 7.85).ToString("f3") + "kg/m";

            //挠度计算
            outfile += "\r3挠度计算";
            // Roof angle from a 1/gra slope; gra=10 gives about 5.71° with cos≈0.995.
            double angle = Math.Atan2(1, gra);
            //求垂直于屋面的线荷载
            double ui1 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Cos(angle) + 0.6 * p4 * S;
            double ui2 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (0.7 * p1 + p2) * S * Math.Cos(angle)) * Math.Cos(angle) + 0.6 * p4 * S;
            double ui3 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (0.7 * p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Cos(angle) + p4 * S;
            if (ui2 > ui1) ui1 = ui2;
            if (ui3 > ui1) ui1 = ui3;
            //求最大风吸
            double li = p3 * S - (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(angle);
            outfile += "\r4垂直指向屋面的线荷载: " + ui1.ToString("f3") + "kN/m";
            outfile += "\r4垂直离开屋面的线荷载: " + li.ToString("f3") + "kN/m";
            //计算标准冲挠度，不考虑施工荷载
            double li1 = ui1;
            // The deflection check uses whichever of the inward and outward loads is larger.
            if (li > li1) li1 = li;
            // 5qL⁴/(384EI) with q in kN/m (equal to N/mm), L in mm and 206000 as E. For example,
            // q=1, L=6 and Ix=11,794,666.7 give 6.48e15/9.33e14 ≈ 6.95 mm, against a limit of
            // 6000/150 = 40 mm.
            double ditao = 5 * li1 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix;
            outfile += "\r4计算简支均布荷载下垂直屋面的挠度为: " + ditao.ToString("f3") + "mm";
            //计算施工荷载下挠度
            double li2 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(angle);
            // Adds the midspan point-load term PL³/(48EI), with p5 converted to newtons, to the
            // dead-load deflection.
            double ditao1 = 5 * li2 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix +
                 p5 * 1000 * L * 1000 * L * 1000 * L * 1000 / 48 / 206000 / Ix;
            outfile += "\r4考虑施工荷载+恒载组合下屋面的挠度为:" + ditao1.ToString("f3") + "mm";
            if (ditao1 > ditao)
            {
                ditao = ditao1;
            }
            outfile += "\r4取两者中较大值，即挠度为:" + ditao.ToString("f3") + "mm";
            outfile += "\r4挠度容许值L/150为: " + (L * 1000.0 / 150.0).ToString("f3") + "mm";
            // The limit is the span over 150 in millimetres; failure messages use the \ra prefix
            // and passing ones \r5.
            if (ditao > (L * 1000.0 / 150.0))
            {
                outfile += "\ra挠度超限，不满足！！！\r";
            }
            else
            {
                outfile += "\r5挠度满足！\r";
            }
            //屋面荷载下强度计算
            outfile += "\r3向下荷载作用下强度计算";
            //板件强度
            double r = 205;//强度设计值
            if (mat.Mat_name == "Q345") r = 300;
            outfile += "\r\r4一、计算有效截面特性:";
            //无集中材或集中荷载标准组合内力值
            double q0 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Cos(angle) + 0.84 * p4 * S;
            double q2 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(angle)) * Math.Cos(angle) + 0.84 * p4 * S;
            double q3 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Cos(angle) + 1.4 * p4 * S;
            if (q2 > q0) q0 = q2;
            if (q3 > q0) q0 = q3;
            double q1 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Sin(angle);
            double q4 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(angle)) * Math.Sin(angle);
            double q5 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(angle)) * Math.Sin(angle);
            if (q4 > q1) q1 = q4;
            if (q5 > q1) q1 = q5;
            //跨中最大弯矩计算,计算跨中的弯矩值N/mm
            double ux = 8.0; double vy = 8.0;
            double lai = 1;
            if (lt == 0)
            {
                //有拉条
                if (L > 4 && L <= 6)//一道时
                {
                    ux = 8.0; vy = 32.0;
                    lai = -1;
                }
                if (L > 6)//两道时
                {
                    if (Math.Abs(q0) >= 2.5 * Math.Abs(q1))
                    {
                        ux = 8.0; vy = 360.0;
                        lai = 1;
                    }
                    else
                    {
                        ux = 9.0; vy = 90.0;
                        lai = -1;
                    }
                }
            }
            // kN/m equals N/mm, and L²·10⁶ is in mm², so the moments come out in N·mm.
            double Mx = 1.0 / ux * q0 * L * L * 1000000;
            double My = lai / vy * q1 * L * L * 1000000;

            outfile += "\r4不考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + Mx.ToString("0.000") + "N.mm";
            outfile += "\r4不考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + My.ToString("0.000") + "N.mm";
            //施工荷载+恒荷载弯矩
            double q6 = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(angle);
            // The construction point load enters as 0.7·p5·L·10⁶ N·mm, split by cosine and sine.
            // For example, p5=1 kN on a 6 m span adds 4.2e6 times the cosine to Mx1.
            double Mx1 = 1.0 / ux * q6 * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Cos(angle);
            // The in-plane part uses the permanent-only component, as Mx1 does, with the same lai
            // sign as My.
            double My1 = lai / vy * (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Sin(angle) * L * L * 1000000 + 0.7 * p5 * L * 1000000 * Math.Sin(angle);
            outfile += "\r4考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + Mx1.ToString("0.000") + "N.mm";
            outfile += "\r4考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + My1.ToString("0.000") + "N.mm";
            // My can be negative through lai, so it is compared by magnitude, while Mx is compared
            // directly.
            if (Mx1 > Mx)
            {
                Mx = Mx1;
            }
            if (Math.Abs(My1) > Math.Abs(My))
            {
                My = My1;
            }
            outfile += "\r4取较大值，即Mx最大值为:" + Mx.ToString("0.000") + "N.mm";
            outfile += "\r4My最大值为:" + My.ToString("0.000") + "N.mm";

            //屋面荷载下的截面各点应力计算
            double sig1 = Mx * h / 2 / Ix - My / Iy * b / 2 + N * 1000 / area;
            double sig2 = Mx * h / 2 / Ix + N * 1000 / area;
            double sig3 = Mx * h / 2 / Ix + My / Iy * (b / 2) + N * 1000 / area;
            double sig4 = -Mx * h / 2 / Ix - My / Iy * b / 2 + N * 1000 / area;
            double sig5 = -Mx * h / 2 / Ix + N * 1000 / area;
            double sig6 = -Mx * h / 2 / Ix + My / Iy * (b / 2) + N * 1000 / area;

            outfile += "\r41、按毛截面计算六点应力如下(压应力为正):";
            if (!is_simple)
            {
                // Detailed mode prints each point's formula with its numbers before the stress
                // value; ftostr's parentheses keep negative values readable after an operator.
                outfile += "\r8SUB(σ,1)#=#" + ftostr(Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            outfile += "\r4上翼缘左点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,2)#=#" + ftostr(Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            outfile += "\r4上翼缘中点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,3)#=#" + ftostr(Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            outfile += "\r4上翼缘右点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,4)#=#" + ftostr((-1) * Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            outfile += "\r4下翼缘左点应力:" + sig4.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,5)#=#" + ftostr((-1) * Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig5) + "#Mpa;";
            }
            outfile += "\r4下翼缘中点应力:" + sig5.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,6)#=#" + ftostr((-1) * Mx) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig6) + "#Mpa;";
            }
            outfile += "\r4下翼缘右点应力:" + sig6.ToString("f3") + "Mpa";
            //计算有效截面及有效截面特性
            outfile += seceF(sig1, sig2, sig3, sig4, sig5, sig6, r, is_simple);
            outfile += "\r\r4二、强度计算:";
            //应力计算
            double uz = 0;
            // Distances are taken from the shifted centroid: h/2 - yn to the top fibre, h/2 + yn
            // to the bottom, b/2 + xn to the left tip and b/2 - xn to the right. The effective
            // properties are scaled by se.
            sig1 = Mx * Math.Abs(h / 2 - yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b / 2 + xn) + N * 1000 / (arean * se);
            if (Math.Abs(sig1) > Math.Abs(uz))
            {
                uz = sig1;
            }
            sig2 = Mx * Math.Abs(h / 2 - yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(b / 2 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(sig2) > Math.Abs(uz))
            {
                uz = sig2;
            }
            sig3 = -Mx * Math.Abs(h / 2 + yn) / (Ixn * se) - My / (Iyn * se) * Math.Abs(b / 2 + xn) + N * 1000 / (arean * se);
            if (Math.Abs(sig3) > Math.Abs(uz))
            {
                uz = sig3;
            }
            sig4 = -Mx * Math.Abs(h / 2 + yn) / (Ixn * se) + My / (Iyn * se) * Math.Abs(b / 2 - xn) + N * 1000 / (arean * se);
            if (Math.Abs(sig4) > Math.Abs(uz))
            {
                uz = sig4;
            }
            outfile += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
            outfile += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,1)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")-" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
            }
            outfile += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,2)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
            }
            outfile += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,3)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")-" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
            }
            outfile += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
            if (!is_simple)
            {
                outfile += "\r8SUB(σ,4)#=#" + ftostr(-Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(se) + ")+" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
            }
            outfile += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // The ratio compares the magnitude with r, so a governing tensile stress counts the
            // same as a compressive one.
            outfile += "\r5最大应力:" + uz.ToString("f3") + "Mpa, 应力比=" + (Math.Abs(uz) / r).ToString("f3");
            if (Math.Abs(uz) > r)
            {
                outfile += "\ra向下荷载作用下强度不满足！！！\r";
            }
            else
            {
                outfile += "\r5向下荷载作用下强度满足！\r";
            }


            // This block runs only when roof is 1. The slenderness is the whole span in
            // millimetres over √(Iy/area). fai is used in the stresses but printed only under
            // axial compression; with N=0 its term is zero anyway.
            if (roof == 1)
            {
                outfile += "\r3不考虑屋面阻止檩条的失稳，需要计算向下荷载作用下的稳定";
                double lmd = L;//丝杆到最近的压翼缘侧面支撑点的距离
                double lm1 = lmd * 1000.0 / Math.Sqrt(Iy / area);//长细比
                double fai = this.refi(lm1, mat.Mat_fy);
                if (N > 0)
                {
                    outfile += "\r\r4==求对y轴的轴心受压稳定系数：";
                    outfile += "\r4对y轴的长细比:" + lm1.ToString("0.0");
                    outfile += "\r5对y轴轴心受压稳定系数:" + fai.ToString("f3");
                }
                outfile += "\r\r4==求受弯构件整体稳定系数：";
                // refb(-1, …) sets fb for downward load. The moment terms below are divided by it,
                // the axial term is divided by fai, and the My term uses Iyn without se.
                outfile += refb(-1, is_simple);
                //计算最大截面应力
                uz = 0;
                sig1 = Mx * Math.Abs(h / 2 - yn) / Ixn / fb - My / Iyn * Math.Abs(b / 2 + xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig1) > Math.Abs(uz))
                {
                    uz = sig1;
                }
                sig2 = Mx * Math.Abs(h / 2 - yn) / Ixn / fb + My / Iyn * Math.Abs(b / 2 - xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig2) > Math.Abs(uz))
                {
                    uz = sig2;
                }
                sig3 = -Mx * Math.Abs(h / 2 + yn) / Ixn / fb - My / Iyn * Math.Abs(b / 2 + xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig3) > Math.Abs(uz))
                {
                    uz = sig3;
                }
                sig4 = -Mx * Math.Abs(h / 2 + yn) / Ixn / fb + My / Iyn * Math.Abs(b / 2 - xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig4) > Math.Abs(uz))
                {
                    uz = sig4;
                }
                outfile += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
                outfile += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,1)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                outfile += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,2)#=#" + ftostr(Mx) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                outfile += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,3)#=#" + ftostr((-1) * Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                outfile += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,4)#=#" + ftostr((-1) * Mx) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(My) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                outfile += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";

                outfile += "\r5最大应力:" + uz.ToString("f3") + "Mpa, 应力比=" + (Math.Abs(uz) / r).ToString("f3");
                if (Math.Abs(uz) > r)
                {
                    outfile += "\ra按薄壁型钢规范计算稳定计算不满足！！！\r";
                }
                else
                {
                    outfile += "\r5按薄壁型钢规范计算稳定计算满足！\r";
                }
            }
            // The wind-suction check runs whatever the value of roof.
            outfile += "\r3按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定";
            //去掉恒荷载作用
            double q9 = (1.4 * p3 * S - (1 * p0 * S + 1 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(angle));
            double q11 = (1 * p0 * S + 1 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Sin(angle);
            double Mx3 = 1.0 / ux * q9 * L * L * 1000000;
            double My3 = 1.0 / vy * q11 * L * L * 1000000;
            // A q9 of zero or less means the dead load outweighs the factored suction, so the
            // stability check is skipped.
            if (q9 <= 0)
            {
                //不必稳定计算
                outfile += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                //上翼缘受拉,计算有效截面
                outfile += "\r4一、计算有效截面特性:";
                //正应力计算
                sig1 = -Mx3 * h / 2 / Ix - My3 / Iy * b / 2 + N * 1000 / area;
                sig2 = -Mx3 * h / 2 / Ix + N * 1000 / area;
                sig3 = -Mx3 * h / 2 / Ix + My3 / Iy * (b / 2) + N * 1000 / area;
                sig4 = Mx3 * h / 2 / Ix - My3 / Iy * b / 2 + N * 1000 / area;
                sig5 = Mx3 * h / 2 / Ix + N * 1000 / area;
                sig6 = Mx3 * h / 2 / Ix + My3 / Iy * (b / 2) + N * 1000 / area;
                //根据轴心受压稳定计算公式计算相应的稳定系数
                //根据截面特性计算有效截面及截面特性
                //获得各点应力
                outfile += "\r4按毛截面强度计算吸力下应力如下(压应力为正):";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,1)#=#" + ftostr((-1) * Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My3) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                outfile += "\r4上翼缘左点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,2)#=#" + ftostr((-1) * Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                outfile += "\r4上翼缘中点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,3)#=#" + ftostr((-1) * Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My3) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                outfile += "\r4上翼缘右点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,4)#=#" + ftostr(Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")-" + ftostr(My3) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                outfile += "\r4下翼缘左点应力:" + sig4.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,5)#=#" + ftostr(Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig5) + "#Mpa;";
                }
                outfile += "\r4下翼缘中点应力:" + sig5.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,6)#=#" + ftostr(Mx3) + "*" + ftostr(h) + "/(2.0*" + ftostr(Ix) + ")+" + ftostr(My3) + "*" + ftostr(b) + "/(2.0*" + ftostr(Iy) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(se) + ")#=#" + ftostr(sig6) + "#Mpa;";
                }
                //计算有效截面及有效截面特性
                outfile += seceF(sig1, sig2, sig3, sig4, sig5, sig6, r, is_simple);
                outfile += "\r\r4二、稳定计算:";
                // count numbers the sub-headings: with N ≤ 0 the axial step is left out, and the
                // remaining headings read 1 and 2.
                int count = 1;
                double lmd = L;//丝杆到最近的压翼缘侧面支撑点的距离
                double lm1 = lmd * 1000.0 / Math.Sqrt(Iy / area);//长细比
                double fai = this.refi(lm1, mat.Mat_fy);
                if (N > 0)
                {
                    outfile += "\r\r4" + count.ToString("0") + "、求对y轴的轴心受压稳定系数：";
                    count++;
                    outfile += "\r4对y轴的长细比:" + lm1.ToString("0.0");
                    outfile += "\r5对y轴轴心受压稳定系数:" + fai.ToString("f3");
                }
                outfile += "\r\r4" + count.ToString("0") + "、求受弯构件整体稳定系数：";
                count++;
                // refb(1, …) flips the sign of η and overwrites any fb left by the downward check.
                outfile += refb(1, is_simple);
                outfile += "\r\r4" + count.ToString("0") + "、稳定计算:";
                outfile += "\r4考虑到垂直屋面的荷载为绝对主要荷载，因此结合规范公式5.5.2-2和8.1.1-2";
                outfile += "\r8N/(SUB(φ,y)#SUB(A,e))+SUB(M,x)/(SUB(φ,bx)#SUB(W,ex))#≤#f;5.5.2-2";
                outfile += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";
                //计算最大截面应力
                uz = 0;
                // The same corner sums as the downward stability check, with Mx3 and My3 in place
                // of Mx and My; positive values are again compressive.
                sig1 = -Mx3 * Math.Abs(h / 2 - yn) / Ixn / fb - My3 / Iyn * Math.Abs(b / 2 + xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig1) > Math.Abs(uz))
                {
                    uz = sig1;
                }
                sig2 = -Mx3 * Math.Abs(h / 2 - yn) / Ixn / fb + My3 / Iyn * Math.Abs(b / 2 - xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig2) > Math.Abs(uz))
                {
                    uz = sig2;
                }
                sig3 = Mx3 * Math.Abs(h / 2 + yn) / Ixn / fb - My3 / Iyn * Math.Abs(b / 2 + xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig3) > Math.Abs(uz))
                {
                    uz = sig3;
                }
                sig4 = Mx3 * Math.Abs(h / 2 + yn) / Ixn / fb + My3 / Iyn * Math.Abs(b / 2 - xn) + N * 1000 / arean / fai;
                if (Math.Abs(sig4) > Math.Abs(uz))
                {
                    uz = sig4;
                }
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,1)#=#" + ftostr((-1) * Mx3) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(My3) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig1) + "#Mpa;";
                }
                outfile += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,2)#=#" + ftostr((-1) * Mx3) + "*" + ftostr(Math.Abs(h / 2 - yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(My3) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig2) + "#Mpa;";
                }
                outfile += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,3)#=#" + ftostr(Mx3) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")-" + ftostr(My3) + "*" + ftostr(Math.Abs(b / 2 + xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig3) + "#Mpa;";
                }
                outfile += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                if (!is_simple)
                {
                    outfile += "\r8SUB(σ,4)#=#" + ftostr(Mx3) + "*" + ftostr(Math.Abs(h / 2 + yn)) + "/(" + ftostr(Ixn) + "*" + ftostr(fb) + ")+" + ftostr(My3) + "*" + ftostr(Math.Abs(b / 2 - xn)) + "/(" + ftostr(Iyn) + "*" + ftostr(se) + ")+" + ftostr(N * 1000) + "/(" + ftostr(area) + "*" + ftostr(fai) + ")#=#" + ftostr(sig4) + "#Mpa;";
                }
                outfile += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
                outfile += "\r5最大应力:" + uz.ToString("f3") + "Mpa, 应力比为:" + (Math.Abs(uz) / r).ToString("f3");
                if (Math.Abs(uz) > r)
                {
                    outfile += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
                }
                else
                {
                    outfile += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";
                }
            }
            outfile += "\r3传给主檩的力";
            // Whole-span loads for the main purlin. Dead load plus self-weight takes one cosine,
            // snow and ash take two, wind is not reduced, and p5 is already a point load. Example:
            // p3=0.5, S=1.5 and L=6 give Pm3=4.5 kN, printed as 2.25 kN per end.
            Pm0 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(angle) * L;
            Pm1 = p1 * S * Math.Cos(angle) * Math.Cos(angle) * L;
            Pm2 = p2 * S * Math.Cos(angle) * Math.Cos(angle) * L;
            Pm3 = p3 * S * L;
            Pm4 = p4 * S * L;
            Pm5 = p5;
            // Each printed value is half the span total, the share carried at one end of a simply
            // supported span.
            outfile += "\r5静载: " + (Pm0 / 2.0).ToString("0.000") + "kN";
            outfile += "\r5活(雪)载: " + (Pm1 / 2.0).ToString("0.000") + "kN";
            outfile += "\r5积灰荷载: " + (Pm2 / 2.0).ToString("0.000") + "kN";
            outfile += "\r5风吸力: " + (Pm3 / 2.0).ToString("0.000") + "kN";
            outfile += "\r5正风压: " + (Pm4 / 2.0).ToString("0.000") + "kN";
            outfile += "\r5施工荷载: " + (Pm5 / 2.0).ToString("0.000") + "kN";
            outfile += "\r4计算结束！";
            return outfile;
        }

    }
}
