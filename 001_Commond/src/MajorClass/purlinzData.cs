/*
 * Checks a cold-formed Z purlin on a sloped roof and writes the whole calculation as one marked-up
 * report string. The XML constructor fills span, spacing, slope, axial force, area loads, section
 * sizes and flags for the design code, roof restraint and tie bars. OutText then runs the checks
 * in a fixed order: gross section properties, service deflection, factored downward strength,
 * optional downward stability, wind-uplift stability, an optional Appendix E uplift check and the
 * forces passed to the main purlin. The helpers share instance fields: seccale fills area,
 * inertias, principal angle ct2 and corner moduli; seceF reads them and writes the fields ending
 * in n plus allEff; refb writes fb; Wfly writes Wfly1 to Wfly4. So seccale must run before seceF,
 * refb or Wfly, and each seceF call replaces the effective properties left by the one before.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using static Commond.MajorClass.steelStruc;
namespace Commond.MajorClass
{
    /// <summary>
    /// 屋面Z形檩条类
    /// </summary>
    public class purlinzData
    {
        /// <summary>
        /// 檩条跨度
        /// </summary>
        public double L;
        /// <summary>
        /// 檩距
        /// </summary>
        public double S;
        /// <summary>
        /// 屋面坡度
        /// </summary>
        public double gra;
        /// <summary>
        /// 轴力
        /// </summary>
        public double N;
        /// <summary>
        /// 屋面板重
        /// </summary>
        public double p0;
        /// <summary>
        /// 雪载
        /// </summary>
        public double p1;
        /// <summary>
        /// 灰载
        /// </summary>
        public double p2;
        /// <summary>
        /// 风吸力
        /// </summary>
        public double p3;
        /// <summary>
        /// 正风压 
        /// </summary>
        public double p4;
        /// <summary>
        /// 施工荷载
        /// </summary>
        public double p5;
        /// <summary>
        /// 腹板高
        /// </summary>
        public double h;
        /// <summary>
        /// 翼缘宽
        /// </summary>
        public double b;
        /// <summary>
        /// t+r
        /// </summary>
        public double t;
        /// <summary>
        /// 卷边
        /// </summary>
        public double a;
        /// <summary>
        /// 卷边角
        /// </summary>
        public double ct;
        /// <summary>
        /// 净截面系数
        /// </summary>
        public double se;
        /// <summary>
        /// 屋面板每米宽的有效截面惯性矩
        /// </summary>
        public double I1;
        /// <summary>
        /// 材料信息
        /// </summary>
        public int sMat;
        /// <summary>
        /// 规范编号
        /// </summary>
        public int code;
        /// <summary>
        /// 拉条
        /// </summary>
        public int lt;
        /// <summary>
        /// 屋面
        /// </summary>
        public int roof;


        /// <summary>
        /// 截面面积
        /// </summary>
        public double area;
        /// <summary>
        /// 截面x轴惯性矩
        /// </summary>
        public double Ix;
        /// <summary>
        /// 截面y轴惯性矩
        /// </summary>
        public double Iy;
        /// <summary>
        /// 原截面x轴惯性矩
        /// </summary>
        public double Ix1;
        /// <summary>
        /// 原截面y轴惯性矩
        /// </summary>
        public double Iy1;
        /// <summary>
        /// 截面惯性积
        /// </summary>
        public double Ix1y1;
        /// <summary>
        /// 中面到主轴的方向角
        /// </summary>
        public double ct2;
        /// <summary>
        /// 自由扭转常数
        /// </summary>
        public double It;
        /// <summary>
        /// 翘曲惯性矩
        /// </summary>
        public double Iw;
        /// <summary>
        /// 绕强轴弯曲整体稳定系数
        /// </summary>
        public double fb;

        /// <summary>
        /// 屈服形心坐标
        /// </summary>
        public double xn;
        /// <summary>
        /// 屈服形心坐标            
        /// </summary>
        public double yn;
        /// <summary>
        /// 屈服截面的惯性矩
        /// </summary>
        public double Ixn;
        /// <summary>
        /// 屈服截面的惯性矩
        /// </summary>
        public double Iyn;
        /// <summary>
        /// 屈服面积
        /// </summary>
        public double arean;
        /// <summary>
        /// 屈服截面对原坐标系的惯性矩
        /// </summary>
        public double Ix1n;
        /// <summary>
        /// 屈服截面对原坐标系的惯性矩
        /// </summary>
        public double Iy1n;
        /// <summary>
        /// 屈服惯性积
        /// </summary>
        public double Ix1y1n;
        /// <summary>
        /// 屈服中面到主轴的方向角
        /// </summary>
        public double ct2n;


        /// <summary>
        /// 截面x轴模量
        /// </summary>
        public double Wx1;
        /// <summary>
        /// 截面腹板外缘x轴模量
        /// </summary>
        public double Wx2;
        /// <summary>
        /// 截面x轴模量
        /// </summary>
        public double Wx3;
        /// <summary>
        /// 截面腹板外缘x轴模量
        /// </summary>
        public double Wx4;
        /// <summary>
        /// 截面y轴模量
        /// </summary>
        public double Wy1;
        /// <summary>
        /// 截面上翼缘外缘y轴模量
        /// </summary>
        public double Wy2;
        /// <summary>
        /// 截面y轴模量
        /// </summary>
        public double Wy3;
        /// <summary>
        /// 截面上翼缘外缘y轴模量
        /// </summary>
        public double Wy4;
        /// <summary>
        /// 截面屈服形心坐标系x轴模量
        /// </summary>
        public double Wx1n;
        /// <summary>
        /// 截面腹板外缘屈服形心坐标系x轴模量
        /// </summary>
        public double Wx2n;
        /// <summary>
        /// 截面屈服形心坐标系x轴模量
        /// </summary>
        public double Wx3n;
        /// <summary>
        /// 截面腹板外缘屈服形心坐标系x轴模量
        /// </summary>
        public double Wx4n;
        /// <summary>
        /// 截面屈服形心坐标系y轴模量
        /// </summary>
        public double Wy1n;
        /// <summary>
        /// 截面上翼缘外缘屈服形心坐标系y轴模量
        /// </summary>
        public double Wy2n;
        /// <summary>
        /// 截面屈服形心坐标系y轴模量
        /// </summary>
        public double Wy3n;
        /// <summary>
        /// 截面上翼缘外缘屈服形心坐标系y轴模量
        /// </summary>
        public double Wy4n;
        /// <summary>
        /// 截面上翼缘内缘自由翼缘y轴模量
        /// </summary>
        public double Wfly1;
        /// <summary>
        /// 截面上翼缘外缘自由翼缘y轴模量
        /// </summary>
        public double Wfly2;
        /// <summary>
        /// 截面下翼缘内缘自由翼缘y轴模量
        /// </summary>
        public double Wfly3;
        /// <summary>
        /// 截面下翼缘外缘自由翼缘y轴模量
        /// </summary>
        public double Wfly4;
        /// <summary>
        /// 传给主檩的静载
        /// </summary>
        public double Pm0;
        /// <summary>
        /// 传给主檩的雪载
        /// </summary>
        public double Pm1;
        /// <summary>
        /// 传给主檩的灰载
        /// </summary>
        public double Pm2;
        /// <summary>
        /// 传给主檩的风吸力
        /// </summary>
        public double Pm3;
        /// <summary>
        /// 传给主檩的正风压 
        /// </summary>
        public double Pm4;
        /// <summary>
        /// 传给主檩的施工荷载
        /// </summary>
        public double Pm5;

        /// <summary>
        /// 各点屈服面积是否相等
        /// </summary>
        private bool allEff;

        /// <summary>
        /// Formats an integer with the "d" format and no padding, so 42 becomes "42" and -7 becomes
        /// "-7".
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Turns a number into the text used inside the "\r8" formula lines, where SUP(x,n) is the
        /// power markup the report uses.
        /// </summary>
        public static string ftostr(double a)
        {
            string s;
            // Magnitudes strictly between 0.0001 and 10000 get three decimals, so 12.5 gives
            // "12.500"; exactly 10000 or 0.0001 falls through to the exponent branch.
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                s = a.ToString("f3");
            else
                if (Math.Abs(a) < 1e-20)
                    s = "0";
                else
                {
                    // .NET "e4" gives a mantissa and an exponent of at least three digits, e.g.
                    // 123456.7 becomes "1.2346e+005"; splitting on 'e' and parsing "+005" gives 5,
                    // so the result is "1.2346*SUP(10,5)".
                    s = a.ToString("e4");
                    string[] ss = s.Split('e');
                    int i = Convert.ToInt32(ss[1]);
                    s = ss[0] + "*SUP(10," + i.ToString() + ")";
                }
            // Negatives are wrapped in parentheses, so -2.5 becomes "(-2.500)" and reads as one
            // term when placed after '+', '*' or '/' in a formula string.
            if (a < 0)
                s = "(" + s + ")";
            return s;
        }
        /// <summary>
        /// 截面特性计算
        /// </summary>
        /// <returns></returns>
        public string seccale()
        {
            // Computes the gross properties of the lipped Z section from h, b, t, a and ct, stores
            // them in fields for later steps, and returns report lines. The origin is the
            // mid-height of the web, x1 runs parallel to the flanges, the top flange points to +x
            // and the bottom flange to -x.
            string rt = "";
            // All three plate lengths are taken along the wall centreline. Example h=160, b=60,
            // t=2, a=20 gives d2=158, b2=58 and a2=19 mm.
            double d2 = h - t;//腹板中间高度
            double b2 = b - t;//翼缘中间宽度
            double a2 = a - t / 2.0;//卷边中间高度
            // The lip angle is read in degrees and converted to radians with a truncated pi.
            double ct1 = ct * 3.1415926 / 180;//卷边角度
            // Area is the centreline length times the thickness; with the numbers above,
            // (158+2·58+2·19)·2 = 624 mm².
            area = (d2 + 2 * b2 + 2 * a2) * t;
            // Thin-wall second moments and product of inertia about the original x1/y1 axes,
            // neglecting t² terms; the lips enter through sin and cos of the lip angle.
            Ix1 = d2 * d2 * d2 * t / 12 + (b2 + a2) * d2 * d2 * t / 2 - a2 * a2 * d2 * t * Math.Sin(ct1) + 2 * a2 * a2 * a2 * t * Math.Sin(ct1) * Math.Sin(ct1) / 3;
            Iy1 = 2.0 / 3.0 * b2 * b2 * b2 * t + 2 * a2 * b2 * b2 * t + 2 * a2 * a2 * b2 * t * Math.Cos(ct1) + 2.0 / 3 * a2 * a2 * a2 * t * Math.Cos(ct1) * Math.Cos(ct1);
            Ix1y1 = -0.5 * d2 * b2 * b2 * t - a2 * d2 * b2 * t + a2 * a2 * b2 * t * Math.Sin(ct1) - 0.5 * d2 * a2 * a2 * t * Math.Cos(ct1) + 2.0 / 3 * a2 * a2 * a2 * t * Math.Sin(ct1) * Math.Cos(ct1);
            // Principal-axis angle from the original axes. Math.Atan keeps ct2 between -45° and
            // +45°, and the sign of Ix1y1 decides the direction of rotation; if Iy1 equals Ix1 the
            // quotient is infinite and ct2 becomes ±45°.
            ct2 = 0.5 * Math.Atan(2 * Ix1y1 / (Iy1 - Ix1));
            // Standard rotation of the inertia tensor by ct2; Ix and Iy are the principal values
            // used for the corner moduli and the stability formulas.
            Ix = Ix1 * Math.Cos(ct2) * Math.Cos(ct2) + Iy1 * Math.Sin(ct2) * Math.Sin(ct2) - 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);
            Iy = Ix1 * Math.Sin(ct2) * Math.Sin(ct2) + Iy1 * Math.Cos(ct2) * Math.Cos(ct2) + 2 * Ix1y1 * Math.Sin(ct2) * Math.Cos(ct2);

            // St Venant torsion constant of an open thin-walled section: total centreline length
            // times t³/3.
            It = (d2 + 2 * b2 + 2 * a2) * t * t * t / 3.0;
            // a1 and x0 are intermediate quantities used only in the warping constant Iw below.
            double a1 = 2 * b2 * Math.Sin(ct1) + d2 * Math.Cos(ct1);
            double x0 = (b2 * d2 * (b2 + 2 * a2) + a2 * a2 * a1) / (d2 + 2 * b2 + 2 * a2) / d2;
            Iw = t / 12.0 * (2 * d2 * d2 * x0 * x0 * x0
                + 3 * d2 * d2 * d2 * x0 * x0
                + 2 * d2 * d2 * (b2 - x0) * (b2 - x0) * (b2 - x0)
                + 6 * a2 * d2 * d2 * (b2 - x0) * (b2 - x0)
                + 6 * a2 * a2 * d2 * (b2 - x0) * a1
                + 2 * a2 * a2 * a2 * a1 * a1);
            // ss1 is the angle of the outer top corner (b, h/2) measured from the web line, and
            // ss2 is its distance from the origin. For h=160, b=60: ss2 = √(6400+3600) = 100 mm
            // and ss1 = atan2(60, 80) ≈ 36.87°.
            double ss1 = Math.Atan2(b, h / 2.0);
            double ss2 = Math.Sqrt(h * h / 4.0 + b * b);
            // Moduli are Ix or Iy divided by a signed distance of the corner from the principal
            // axis, so M/W keeps the sign that tells which side a corner lies on. The Z section is
            // point-symmetric, so the bottom corners (0,-h/2) and (-b,-h/2) have the same
            // distances with opposite sign, and the negated moduli cover them.
            Wx1 = Ix / (h / 2 * Math.Cos(ct2));
            Wx3 = -Wx1;
            Wx2 = Ix / (ss2 * Math.Cos(ss1 - ct2));
            Wx4 = -Wx2;
            // The web top point (0, h/2) lies -(h/2)·sin ct2 from the principal y axis. Its Wy
            // therefore grows very large as ct2 approaches zero, and its sign flips with ct2.
            Wy1 = Iy / (-h / 2 * Math.Sin(ct2));
            Wy3 = -Wy1;
            Wy2 = Iy / (ss2 * Math.Sin(ss1 - ct2));
            Wy4 = -Wy2;

            // Each report line starts with a carriage return and one marker character; '4' lines
            // carry plain text here, later '8' lines carry formula markup, '5' marks passing
            // verdicts and 'a' failing ones.
            rt += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.9截面特性近似计算公式，得Z型截面特性如下：";
            rt += "\r4 A=" + area.ToString("f3") + "mm²";
            rt += "\r4 I<sub>x1</sub>=" + Ix1.ToString("f3") + "mm⁴";
            rt += "\r4 I<sub>y1</sub>=" + Iy1.ToString("f3") + "mm⁴";
            rt += "\r4 I<sub>x1y1</sub>=" + Ix1y1.ToString("f3") + "mm⁴";
            rt += "\r4 主轴方向角=" + (ct2 * 180 / 3.1415926).ToString("f3") + "度";
            rt += "\r4 主轴I<sub>x</sub>=" + Ix.ToString("f3") + "mm⁴";
            rt += "\r4 主轴I<sub>y</sub>=" + Iy.ToString("f3") + "mm⁴";
            rt += "\r4 I<sub>t</sub>=" + It.ToString("f3") + "mm⁴";
            rt += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + "mm⁶";

            rt += "\r4 上翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx1.ToString("f3") + "mm³   Wy=" + Wy1.ToString("f3") + "mm³";
            rt += "\r4 上翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx2.ToString("f3") + "mm³   Wy=" + Wy2.ToString("f3") + "mm³";
            rt += "\r4 下翼缘内角点截面对主轴模量W<sub>x</sub>=" + Wx3.ToString("f3") + "mm³   Wy=" + Wy3.ToString("f3") + "mm³";
            rt += "\r4 下翼缘外角点截面对主轴模量W<sub>x</sub>=" + Wx4.ToString("f3") + "mm³   Wy=" + Wy4.ToString("f3") + "mm³";

            return rt;
        }
        /// <summary>
        /// 查表求轴心受压稳定系数
        /// </summary>
        /// <param name="lmt"></param>
        /// <returns></returns>
        public double refi(double lmt, double fy)
        {
            double rt;
            // Normalised slenderness λ/π·√(fy/E) with E = 206000 MPa. Example: λ=100 and fy=235
            // give 31.831·0.033776 ≈ 1.075.
            double lm = lmt / 3.14159265359 * Math.Sqrt(fy / 206000.0);
            double a, fi;
            // The imperfection term a grows linearly up to a normalised slenderness of 1 and
            // quadratically beyond it; at 1.075 it is 0.05 + 0.15·1.156 ≈ 0.223.
            if (lm <= 0.5)
                a = 0.25 * lm;
            else
                if (lm > 1)
                    a = 0.05 + 0.15 * lm * lm;
                else
                    a = 0.05 + 0.15 * lm;
            // The smaller root of the Perry-type quadratic, computed in closed form rather than
            // read from a table. Continuing the example: (1+a)/λ² ≈ 1.058, half of 1+1.058 is
            // 1.029, and 1.029 − √(1.059 − 0.865) gives φ ≈ 0.589.
            fi = (1 + (1 + a) / lm / lm) / 2.0 - Math.Sqrt((1 + (1 + a) / lm / lm) * (1 + (1 + a) / lm / lm) / 4.0 - 1 / lm / lm);
            rt = fi;
            return rt;
        }
        /// <summary>
        /// 查表求受弯构件整体稳定系数
        /// </summary>
        public string refb(double dire, bool is_simple)
        {
            // Computes the lateral-torsional stability factor fb about the strong axis, stores it
            // in the field and returns report lines. dire gives the sign of the load eccentricity:
            // OutText passes -1 for downward load and +1 for wind uplift, so η changes sign
            // between the two cases.
            string rt = "";
            double f1;
            double f2;
            double f3;
            double n1;
            double uu, uu1, uu2, uu3;
            // lt is 0 when the XML Draw_Bar attribute is '是' (yes). With bars the span decides the
            // length factor uu and the coefficients uu2 and uu3; without bars the same values as a
            // span up to 4 m are used.
            if (lt == 0)
            {
                if (L <= 4)
                {
                    uu = 1;
                    uu2 = 1.13;
                    uu3 = 0.46;
                }
                else
                    if (L <= 6)
                    {
                        uu = 0.5;
                        uu2 = 1.35;
                        uu3 = 0.14;
                    }
                    else
                    {
                        uu = 0.33;
                        uu2 = 1.37;
                        uu3 = 0.06;
                    }
            }
            else
            {
                uu = 1;
                uu2 = 1.13;
                uu3 = 0.46;
            }
            // L is in metres and the section in millimetres, so the length is scaled by 1000; for
            // example L=5 with bars gives uu=0.5 and l=2500 mm.
            double l = uu * L * 1000;//计算长度

            // Because f1 is h/2, n1 reduces to uu3·dire, e.g. -0.14 for a downward load on a 5 m
            // span with bars.
            f1 = h / 2;
            // uu1 is ζ of formula A.2.1-3, combining warping and torsion relative to Iy; it grows
            // with (l/h)².
            uu1 = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (l / h) * (l / h);
            n1 = 2 * uu3 * f1 * dire / h;
            // f2 is the radius of gyration about the principal y axis and f3 the slenderness λy =
            // l/iy.
            f2 = Math.Sqrt(Iy / area);
            f3 = l / f2;
            // matF receives sMat+1, which is the mat_No value read from the XML, and supplies
            // Mat_fy for the 235/fy scaling.
            matF m = new matF(sMat + 1);
            // Dividing by Ix and multiplying by h/2 is the same as dividing by the gross modulus
            // Wx = 2·Ix/h, the value the detailed report prints as Ix·2/h.
            fb = 4320 * area * h * uu2 / f3 / f3 / Ix * h / 2 * (Math.Sqrt(n1 * n1 + uu1) + n1) * (235.0 / m.Mat_fy);
            rt += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
            rt += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
            rt += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
            rt += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
            // In detailed mode (is_simple false) the formulas are repeated with the numbers
            // substituted; the simple report shows only the symbolic forms and the results.
            if (is_simple==false)
            {
                rt += "\r8ζ#=#4*" + ftostr(Iw) + "/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + "+0.156*" + ftostr(It) + "/(" + ftostr(Iy) + ")*SUP((" + ftostr(l) + "/" + ftostr(h) + "),2)#=#" + ftostr(uu1)
                    + ";";
                rt += "\r8η#=#2*" + ftostr(uu3) + "*" + ftostr(f1) + "/(" + ftostr(h) + ")#=#" + ftostr(n1)
                    + ";";
                rt += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(uu2) + "/(SUP(" + ftostr(f3) + ",2)*" + ftostr(Ix * 2.0 / h)
                    + ")*ROOT(SUP(" + ftostr(n1) + ",2)+" + ftostr(n1) + ")*(235.0/" + ftostr(m.Mat_fy) + ")#=#" + ftostr(fb) + ";";
            }
            rt += "\r5整体稳定系数为：" + fb.ToString("f3");
            // Above 0.7 the factor is replaced by 1.091 − 0.274/fb, so 1.0 becomes 0.817 and 0.9
            // becomes about 0.787. The field fb keeps the adjusted value, and OutText reads it
            // after each call.
            if (fb > 0.7)
            {
                fb = 1.091 - 0.274 / fb;
                rt += "\r4因为系数>0.7，根据公式A.2.1-4得:";
                rt += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
                rt += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
            }
            return rt;
        }
        /// <summary>
        /// 绕X轴旋转到主轴
        /// </summary>
        public double tranX(double x, double y, double x0, double y0, double ct)
        {
            // Moves the point (x, y) to an origin at (x0, y0) and rotates it by ct, returning the
            // coordinate measured along the rotated x axis. For (0, 100) with origin 0 and ct 0 it
            // returns 0.
            double rt;
            double xd = x - x0, yd = y - y0;
            rt = xd * Math.Cos(ct) - yd * Math.Sin(ct);
            return rt;
        }
        /// <summary>
        /// Y轴旋转到主轴
        /// </summary>
        public double tranY(double x, double y, double x0, double y0, double ct)
        {
            // The matching coordinate along the rotated y axis; with the same input as tranX it
            // returns 100. Callers divide Ix-type values by this result and Iy-type values by the
            // tranX result.
            double rt;
            double xd = x - x0, yd = y - y0;
            rt = yd * Math.Cos(ct) + xd * Math.Sin(ct);
            return rt;
        }
        /// <summary>
        /// 计算自由翼缘截面模量
        /// </summary>
        public string Wfly(double Ifly)
        {
            // Fills Wfly1 to Wfly4 with the free-flange modulus at the four corners, using the
            // gross principal angle ct2, and returns report lines.
            string rt;
            rt = "求自由翼缘及1/6腹板对主轴y的截面模量";
            // The corners are placed as in seccale: web top (0, h/2), top flange tip (b, h/2), web
            // bottom (0, -h/2) and bottom flange tip (-b, -h/2). x1 and x3 depend on ct2 only
            // through sin ct2, so those two moduli become very large when ct2 is close to zero.
            double x1 = tranX(0, h / 2, 0, 0, ct2);
            double x2 = tranX(b, h / 2, 0, 0, ct2);
            double x3 = tranX(0, -h / 2, 0, 0, ct2);
            double x4 = tranX(-b, -h / 2, 0, 0, ct2);
            // Moduli keep the sign of the distance, so a positive My gives stresses of opposite
            // sign on the two sides of the axis.
            Wfly1 = Ifly / x1;
            Wfly2 = Ifly / x2;
            Wfly3 = Ifly / x3;
            Wfly4 = Ifly / x4;
            rt += "\r4 上翼缘内角点截面对主轴y模量W<sub>fly1</sub>=" + Wfly1.ToString("f3") + "mm³";
            rt += "\r4 上翼缘外角点截面对主轴y模量W<sub>fly2</sub>=" + Wfly2.ToString("f3") + "mm³";
            rt += "\r4 下翼缘内角点截面对主轴y模量W<sub>fly3</sub>=" + Wfly3.ToString("f3") + "mm³";
            rt += "\r4 下翼缘外角点截面对主轴y模量W<sub>fly4</sub>=" + Wfly4.ToString("f3") + "mm³";
            return rt;
        }
        /// <summary>
        /// 计算有效截面比
        /// </summary>
        /// <returns></returns>
        public string seceF(double sig1, double sig2, double sig3, double sig4, double f,bool is_simple)
        {
            // Finds the effective widths of the top flange, web and bottom flange from the four
            // corner stresses (compression positive), removes the ineffective strips and
            // recomputes area, centroid, principal angle and corner moduli. Results go to the
            // fields ending in n and to allEff, replacing those from any earlier call. f is used
            // as the stress for effective width when the member carries axial compression.
            string rt = "";
            rt += "\r\r42、计算各板件有效宽度:";
            pre_plate p1;
            // Each plate receives the larger of its two edge stresses first; for a flange the
            // plate type also depends on whether the free tip (sig2 or sig4) or the web corner
            // carries the larger stress.
            if (sig2 > sig1)
                p1 = new pre_plate(sig2, sig1, rectType.compu, b, t);
            else
                p1 = new pre_plate(sig1, sig2, rectType.intern, b, t);
            pre_plate p2;
            // The web runs from the top corner (sig1) to the bottom corner (sig3) over the full
            // height h and has the same type in both branches.
            if (sig1 > sig3)
                p2 = new pre_plate(sig1, sig3, rectType.edge, h, t);
            else
                p2 = new pre_plate(sig3, sig1, rectType.edge, h, t);
            pre_plate p3;
            // The bottom flange is handled like the top flange, with sig4 at its tip and sig3 at
            // the web corner.
            if (sig4 > sig3)
                p3 = new pre_plate(sig4, sig3, rectType.compu, b, t);
            else
                p3 = new pre_plate(sig3, sig4, rectType.intern, b, t);

            // For each plate, D is the distance from its reference end to the start of the
            // ineffective strip and C is the strip length. The flanges are measured from the web
            // along x, the web from its top edge downward; all six stay zero if nothing is
            // removed.
            double De = 0, Ce = 0, Dw = 0, Cw = 0, Df = 0, Cf = 0;
            // Plate coefficients are computed only for plates with compression at one end or both;
            // a plate fully in tension skips the pre_plate calculations.
            if (sig2 > 0 || sig1 > 0)
            {
                rt += "\r4◇上翼缘板件稳定系数:";
                rt += p1.calc_k(is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                rt += "\r4◇腹板板件稳定系数:";
                rt += p2.calc_k(is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                rt += "\r4◇下翼缘板件稳定系数:";
                rt += p3.calc_k(is_simple);
            }
            // Each restraint factor uses the neighbour's k: the flanges take the web's k with
            // width h, and the web takes the k of the flange at its more compressed end with width
            // b.
            if (sig2 > 0 || sig1 > 0)
            {
                rt += "\r4◇上翼缘板组约束系数:";
                rt += p1.calc_k1(h, p2.k,is_simple);
                rt += "\r4◇上翼缘有效宽度:";
                // Under axial compression (N > 0) the effective width is worked out at the design
                // strength f; otherwise it uses the larger edge stress of the plate.
                if (N > 0)
                    rt += p1.calc_be(f,is_simple);
                else
                    rt += p1.calc_be(Math.Max(sig2, sig1),is_simple);
            }
            if (sig1 > 0 || sig3 > 0)
            {
                rt += "\r4◇腹板板组约束系数:";
                if (sig1 > sig3)
                    rt += p2.calc_k1(b, p1.k,is_simple);
                else
                    rt += p2.calc_k1(b, p3.k,is_simple);
                rt += "\r4◇腹板有效宽度:";
                if (N>0)
                    rt += p2.calc_be(f,is_simple);
                else
                rt += p2.calc_be(Math.Max(sig3, sig1),is_simple);
            }
            if (sig4 > 0 || sig3 > 0)
            {
                rt += "\r4◇下翼缘板组约束系数:";
                rt += p3.calc_k1(h, p2.k,is_simple);
                rt += "\r4◇下翼缘有效宽度:";
                if (N>0)
                    rt+=p3.calc_be(f, is_simple);
                else
                    rt += p3.calc_be(Math.Max(sig4, sig3),is_simple);
            }

            // Where the ineffective strip starts depends on which end of the plate is more
            // compressed: next to the more compressed edge the offset is Be1, while from the other
            // side it is the plate width minus the compressed width plus Be2.
            if (sig2 > sig1)
                De = b - p1.Bc + p1.Be2;
            else
                De = p1.Be1;
            // The strip length is the compressed width minus the effective width, so it is zero
            // when the plate is fully effective.
            Ce = p1.Bc - p1.Be;
            if (sig1 > sig3)
                Dw = p2.Be1;
            else
                Dw = h - p2.Bc + p2.Be2;
            Cw = p2.Bc - p2.Be;
            if (sig4 > sig3)
                Df = b - p3.Bc + p3.Be2;
            else
                Df = p3.Be1;
            Cf = p3.Bc - p3.Be;
            // A plate with both edges in tension loses nothing, so its offsets and lengths are
            // reset to zero whatever the pre_plate objects hold.
            if (sig2 < 0 && sig1 < 0)
            {
                De = 0; Ce = 0;
            }
            if (sig3 < 0 && sig1 < 0)
            {
                Dw = 0; Cw = 0;
            }
            if (sig4 < 0 && sig3 < 0)
            {
                Df = 0; Cf = 0;
            }
            rt += "\r\r43、有效截面特性计算:";
            // Exact equality of the three effective and compressed widths means no strip is
            // removed; the gross properties are then copied unchanged and allEff is set, which
            // OutText uses to apply the cold-forming strength increase.
            if (p1.Be == p1.Bc && p3.Be == p3.Bc && p2.Be == p2.Bc)
            {
                xn = 0; yn = 0;
                ct2n = ct2;
                Ixn = Ix; Iyn = Iy;
                arean = area;
                Wx1n = Wx1; Wx2n = Wx2;
                Wx3n = Wx3; Wx4n = Wx4;
                Wy1n = Wy1; Wy2n = Wy2;
                Wy3n = Wy3; Wy4n = Wy4;
                rt+="\r4全截面有效";
                allEff = true;
            }
            else
            {
                // New centroid relative to the gross one: each removed strip's area times its
                // centre coordinate, negated and divided by the remaining area. Example: removing
                // only a web strip with Cw=20 and Dw=30 from h=160, t=2, area 624 gives arean =
                // 584 and yn = −(40·40)/584 ≈ −2.74 mm, so the centroid drops.
                xn = (-Ce * t * (De + Ce / 2) - Cf * t * (-Df - Cf / 2))
                    / (area - Ce * t - Cf * t - Cw * t);
                yn = (-Ce * t * (h / 2 - t / 2)
                    - Cf * t * (-h / 2 + t / 2) - Cw * t * (h / 2 - Dw - Cw / 2))
                    / (area - Ce * t - Cf * t - Cw * t);
                rt += "\r4以原形心为原点在屋面坐标系下，扣除失效部分后的截面形心坐标:";
                rt += "\r4X<sub>n</sub>:" + xn.ToString("f3") + "mm";
                rt += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + "mm";
                rt += "\r4对新轴的截面有效惯性矩:";
                // Parallel-axis shift of the gross Ix1 to the new centroid (area·yn²), then
                // subtraction of each removed strip's own inertia and its transfer term about the
                // new axis.
                Ix1n = Ix1 + area * yn * yn
                    - Ce * t * t * t / 12.0 - Ce * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn)
                    - Cf * t * t * t / 12.0 - Cf * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn)
                    - Cw * t * Cw * Cw / 12.0 - Cw * t * (h / 2 - t / 2 - yn - Dw - Cw / 2) * (h / 2 - t / 2 - yn - Dw - Cw / 2);
                // The same shift and subtraction about the y1 direction; the web strip lies on x =
                // 0, so its transfer distance is xn.
                Iy1n = Iy1 + area * xn * xn
                    - t * Ce * Ce * Ce / 12.0 - Ce * t * (De + Ce / 2 - xn) * (De + Ce / 2 - xn)
                    - t * Cf * Cf * Cf / 12.0 - Cf * t * (Df + Cf / 2 + xn) * (Df + Cf / 2 + xn)
                    - Cw * t * t * t / 12.0 - Cw * t * xn * xn;
                // The product of inertia moves with the product of both offsets, and each strip
                // takes away its area times its own pair of offsets from the new centroid.
                Ix1y1n = Ix1y1 + area * (-xn) * (-yn)
                    - Ce * t * (h / 2 - t / 2 - yn) * (De + Ce / 2 - xn)
                    - Cf * t * (-(h / 2 - t / 2 + yn)) * (-(Df + Cf / 2 + xn))
                    - Cw * t * (h / 2 - Dw - Cw / 2 - yn) * (-xn);
                // Remaining area after removing the three strips; it is the denominator used above
                // for xn and yn.
                arean = area - Ce * t - Cf * t - Cw * t;
                // Principal angle of the effective section, found the same way as ct2 in seccale
                // and also limited to ±45°.
                ct2n = 0.5 * Math.Atan(2 * Ix1y1n / (Iy1n - Ix1n));
                Ixn = Ix1n * Math.Cos(ct2n) * Math.Cos(ct2n) + Iy1n * Math.Sin(ct2n) * Math.Sin(ct2n) - 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);
                Iyn = Ix1n * Math.Sin(ct2n) * Math.Sin(ct2n) + Iy1n * Math.Cos(ct2n) * Math.Cos(ct2n) + 2 * Ix1y1n * Math.Sin(ct2n) * Math.Cos(ct2n);
                double x1, x2, x3, x4, y1, y2, y3, y4;
                // The four corners are moved to the new centroid (xn, yn) and rotated by ct2n; the
                // signed distances give Wxn = Ixn/y and Wyn = Iyn/x, as in the gross case.
                x1 = tranX(0, h / 2, xn, yn, ct2n);
                y1 = tranY(0, h / 2, xn, yn, ct2n);
                x2 = tranX(b, h / 2, xn, yn, ct2n);
                y2 = tranY(b, h / 2, xn, yn, ct2n);
                x3 = tranX(0, -h / 2, xn, yn, ct2n);
                y3 = tranY(0, -h / 2, xn, yn, ct2n);
                x4 = tranX(-b, -h / 2, xn, yn, ct2n);
                y4 = tranY(-b, -h / 2, xn, yn, ct2n);
                Wx1n = Ixn / y1;
                Wx2n = Ixn / y2;
                Wx3n = Ixn / y3;
                Wx4n = Ixn / y4;
                Wy1n = Iyn / x1;
                Wy2n = Iyn / x2;
                Wy3n = Iyn / x3;
                Wy4n = Iyn / x4;
                rt += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + "mm⁴";
                rt += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + "mm⁴";
                rt += "\r4A<sub>n</sub>:" + arean.ToString("f3") + "mm²";
                rt += "\r4 上翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Wx1n.ToString("f3") + "mm³   Wyn=" + Wy1n.ToString("f3") + "mm³";
                rt += "\r4 上翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Wx2n.ToString("f3") + "mm³   Wyn=" + Wy2n.ToString("f3") + "mm³";
                rt += "\r4 下翼缘内角点截面对新的主轴模量W<sub>xn</sub>=" + Wx3n.ToString("f3") + "mm³   Wyn=" + Wy3n.ToString("f3") + "mm³";
                rt += "\r4 下翼缘外角点截面对新的主轴模量W<sub>xn</sub>=" + Wx4n.ToString("f3") + "mm³   Wyn=" + Wy4n.ToString("f3") + "mm³";
                // A reduced section gets no cold-forming increase in OutText.
                allEff = false;
            }
            return rt;
        }
        /// <summary>
        /// 构造函数-XML
        /// </summary>
        /// <param name="xmlData"></param>
        public purlinzData(string xmlData)
        {
            // Reads the purlin input from an XML string in one forward pass, matching element
            // names; unknown elements are ignored, and a field whose element is absent keeps its
            // default of zero.
            XmlReader textXml = XmlReader.Create(new StringReader(xmlData));
            while (textXml.Read())
            {
                if (textXml.NodeType == XmlNodeType.Element)
                {
                    string stmp;
                    switch (textXml.Name)
                    {
                        // On the root element, code becomes 0 only if Code equals the GB50018
                        // title, otherwise 1; roof and lt become 0 when their attributes are '是'
                        // (yes) and 1 otherwise. code 1 enables the Appendix E check, roof 1 the
                        // downward stability check, and lt 0 the tie-bar cases.
                        case "屋面Z型次檩条":
                            if (textXml["Code"] == "冷弯薄壁型钢结构技术规范")
                                code = 0;
                            else
                                code = 1;
                            if (textXml["Roof"] == "是")
                                roof = 0;
                            else
                                roof = 1;
                            if (textXml["Draw_Bar"] == "是")
                            {
                                lt = 0;
                            }
                            else
                            {
                                lt = 1;
                            }
                            break;
                        case "材料信息":
                            // mat_No counts from 1 and sMat from 0; every matF is later built with
                            // sMat+1, the original number.
                            sMat = Convert.ToInt32(textXml["mat_No"]) - 1;
                            break;
                        case "Span":
                            L = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Pur_Dis":
                            S = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Grade":
                            // The slope is written as "1/n" and only n is kept, so "1/20" gives
                            // gra = 20 and a slope angle of atan(1/20). Text without a '/' leaves
                            // no second part and makes the indexing throw.
                            stmp = textXml.ReadString();
                            string[] s = stmp.Split('/');
                            gra = Convert.ToDouble(s[1]);//屋面坡度
                            break;
                        case "Axis_Force":
                            N = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Roof_L":
                            p0 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Snow_L":
                            p1 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Ash_L":
                            p2 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Wind_F":
                            p3 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "Wind_Z":
                            p4 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "con_L":
                            p5 = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "h":
                            h = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "b":
                            b = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "t":
                            t = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "a":
                            a = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "ct":
                            ct = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "se":
                            se = Convert.ToDouble(textXml.ReadString());
                            break;
                        case "I1":
                            I1 = Convert.ToDouble(textXml.ReadString());
                            break;
                    }   //end of switch

                }
            }
        }

        /// <summary>
        /// 输出计算过程文本
        /// </summary>
        /// <returns></returns>
        public string OutText(bool is_simple)
        {
            // Builds the full calculation report. It calls seccale first, so every later step can
            // read the gross fields, and then runs deflection, strength, optional stability,
            // uplift and end-force sections in turn, appending their text to rt.
            matF m = new matF(sMat + 1);
            string rt = "";
            // code 1 adds the CECS102 basis and later enables the Appendix E uplift check.
            if (code == 1)
                rt += "\r4计算依据是《门式刚架轻型房屋钢结构技术规程 CECS102：2002》以及《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
            else
                rt += "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》";
            rt += "\r2已知参数";
            rt += "\r4材料: " + m.Mat_name;
            rt += "\r4檩条跨度: " + Convert.ToString(L) + "m";
            rt += "\r4檩距: " + Convert.ToString(S) + "m";
            rt += "\r4屋面坡度: 1/" + Convert.ToString(gra) + ",上翼缘指向坡上";
            // With bars, the advice depends on the span: one bar for spans over 4 m up to 6 m, two
            // bars beyond 6 m, and none needed up to 4 m.
            if (lt == 0)
            {
                if (L > 4.0 && L <= 6.0)
                    rt += "\r4建议设置一根拉条";
                if (L > 6.0)
                    rt += "\r4建议设置两根拉条";
                if (L <= 4.0)
                    rt += "\r4跨度小于4m，可不考虑拉条";
            }
            else
                rt += "\r4不考虑拉条";
            // N is in kN, positive for compression and negative for tension; a negative value is
            // printed as a positive tensile force.
            if (N == 0)
                rt += "\r4不考虑轴向力";
            else
                if (N > 0)
                    rt += "\r4轴向压力" + N.ToString("f3") + "kN";
                else
                    rt += "\r4轴向拉力" + (-N).ToString("f3") + "kN";
            rt += "\r4屋面板重: " + Convert.ToString(p0) + "kN/m²";
            rt += "\r4活(雪)荷载: " + Convert.ToString(p1) + "kN/m²";
            rt += "\r4积灰荷载: " + Convert.ToString(p2) + "kN/m²";
            rt += "\r4风吸力: " + Convert.ToString(p3) + "kN/m²";
            rt += "\r4正风压: " + Convert.ToString(p4) + "kN/m²";
            rt += "\r4施工荷载: " + Convert.ToString(p5) + "kN";
            rt += "\r4Z型檩条截面: ";
            rt += "\r4h: " + Convert.ToString(h) + "mm";
            rt += "\r4b: " + Convert.ToString(b) + "mm";
            rt += "\r4t: " + Convert.ToString(t) + "mm";
            rt += "\r4a: " + Convert.ToString(a) + "mm";
            rt += "\r4卷边角: " + Convert.ToString(ct) + "度";
            rt += "\r4净截面系数: " + Convert.ToString(se);
            if (code == 1)
                rt += "\r4屋面板每米宽的有效截面惯性矩: " + Convert.ToString(I1) + "mm⁴";
            rt += "\r2檩条计算";
            rt += "\r4截面特性计算:";
            rt += seccale();
            // Weight per metre is area in mm² times a steel density of 7.85; 624 mm² gives 4.898
            // kg/m.
            rt += "\r4该截面重量: " + (area / 1000.0 * 7.85).ToString("f3") + "kg/m";
            //---挠度计算
            #region
            double t1, q1, q2, q3, fburduvertical;
            rt += "\r3挠度计算";

            // Roof slope angle; gra = 20 gives about 2.862°. The same angle splits each load into
            // components normal to and along the roof.
            t1 = Math.Atan(1.0 / gra);

            // Three unfactored combinations normal to the roof. Each has dead and self weight per
            // metre (624 mm² gives about 0.048 kN/m) plus snow and ash with different companion
            // factors, times cos twice, plus a share of the positive wind pressure.
            q1 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Cos(t1) + 0.6 * p4 * S;
            q2 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (0.7 * p1 + p2) * S * Math.Cos(t1)) * Math.Cos(t1) + 0.6 * p4 * S;
            q3 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0 + (0.7 * p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Cos(t1) + p4 * S;
            // The largest downward combination is kept in q1.
            if (q2 > q1) q1 = q2;
            if (q3 > q1) q1 = q3;
            // q2 is reused for the uplift case: full wind suction minus the normal component of
            // the unfactored dead load.
            q2 = p3 * S - (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(t1);
            rt += "\r4垂直指向屋面的线荷载: " + q1.ToString("f3") + "kN/m";
            rt += "\r4垂直离开屋面的线荷载: " + q2.ToString("f3") + "kN/m";
            // Whichever direction carries more load governs the deflection, so uplift can decide
            // it.
            if (q2 > q1) q1 = q2;//取最大的那个  单位 kN/m

            // Midspan deflection of a simply supported beam, 5qL⁴/(384EI), with q in kN/m (equal
            // to N/mm), L converted to mm and Ix1 about the flange-parallel axis. Example: q = 1,
            // L = 6 m, Ix1 = 3e6 mm⁴ gives about 27.3 mm against a limit of 40 mm.
            fburduvertical = 5 * q1 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384.0 / 206000 / Ix1;//垂直屋面的挠度为
            rt += "\r4计算简支均布荷载下垂直屋面的挠度为: " + fburduvertical.ToString("f3") + "mm";

            //---考虑施工荷载的挠度
            double qj1, qj2;
            // Construction case: the dead-load deflection plus a midspan point load p5 (kN,
            // converted to N) using PL³/(48EI).
            qj1 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(t1);
            qj2 = 5 * qj1 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384.0 / 206000 / Ix1
                + p5 * 1000 * L * 1000 * L * 1000 * L * 1000 / 48.0 / 206000 / Ix1;//垂直屋面的挠度为
            rt += "\r4考虑施工荷载+恒载组合下屋面的挠度为:" + qj2.ToString("f3") + "mm";
            // The larger of the two deflections is compared with the L/150 limit.
            if (qj2 > fburduvertical) fburduvertical = qj2;
            rt += "\r4取两者中较大值，即挠度为:" + fburduvertical.ToString("f3") + "mm";

            rt += "\r4挠度容许值L/150为: " + (L * 1000 / 150.0).ToString("f3") + "mm";
            if (fburduvertical > (L * 1000 / 150.0))
                rt += "\ra挠度超限，不满足！！！\r";
            else
                rt += "\r5挠度满足！" + "\r";
            #endregion

            //---满跨荷载向下下的强度验算
            #region

            double f = 205;//材料设计强度
            // The design strength and the factor used in the cold-forming increase change only
            // when Mat_name is exactly "Q345"; every other material keeps 205 MPa and 1.58.
            double beishu;//有效截面特性回弹效应系数
            rt += "\r3向下荷载作用下强度计算";
            beishu = 1.58;
            if (m.Mat_name == "Q345")
            {
                f = 300;
                beishu = 1.48;
            }
            //求较大y向弯矩  公式 双轴均布弯矩
            //求较大的弯矩
            rt += "\r\r4一、计算有效截面特性:";
            double qa, qb, c, ii, jj;
            double dr;
            // Factored loads normal to the roof: 1.2 times dead and self weight and 1.4 times snow
            // and ash with companion factors, plus 0.84 or 1.4 times the wind pressure; the
            // largest of the three is kept in qa.
            qa = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Cos(t1) + 0.84 * p4 * S;
            qb = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(t1)) * Math.Cos(t1) + 0.84 * p4 * S;
            c = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Cos(t1) + 1.4 * p4 * S;
            if (qb > qa) qa = qb; if (c > qa) qa = c;
            // Matching factored components along the slope, using sin of the slope angle; wind is
            // not included, since it acts normal to the roof. The largest is kept in ii.
            ii = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Sin(t1);
            jj = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + p2) * S * Math.Cos(t1)) * Math.Sin(t1);
            dr = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0 + 1.4 * (0.7 * p1 + 0.9 * p2) * S * Math.Cos(t1)) * Math.Sin(t1);
            if (jj > ii) ii = jj; if (dr > ii) ii = dr;
            //求双轴弯矩
            double temp1, temp2;
            // The normal and along-slope loads are rotated into the gross principal axes: temp1
            // bends about the strong axis and temp2 about the weak axis.
            temp1 = qa * Math.Cos(ct2) + ii * Math.Sin(ct2);
            temp2 = ii * Math.Cos(ct2) - qa * Math.Sin(ct2);
            double ku, ku2, ku4;
            // The moments are M = load·L²/ku about the strong axis and ku4·load·L²/ku2 about the
            // weak axis; without bars, or with spans up to 4 m, both use 1/8.
            ku = 8; ku2 = 8; ku4 = 1;
            if (lt == 0)
            {
                // With bars the weak-axis coefficient changes: 1/32 with a negative sign for spans
                // over 4 m up to 6 m. Beyond 6 m the choice depends on how strongly the
                // strong-axis load dominates the weak-axis load.
                if (L > 4.0 && L <= 6.0)
                {
                    ku = 8; ku2 = 32; ku4 = -1;
                }
                if (L > 6.0)
                {
                    if (Math.Abs(temp1) >= 2.5 * Math.Abs(temp2))
                    {
                        ku = 8; ku2 = 360; ku4 = 1;
                    }
                    else
                    {
                        ku = 9; ku2 = 90; ku4 = -1;
                    }
                }
            }

            double x1_bending, y1_bending;//静载垂直指向屋面的双轴弯矩
            // kN/m times m² gives kN·m, and the factor 1e6 converts that to N·mm; for example
            // temp1 = 2 kN/m on 6 m gives 2·36·1e6/8 = 9e6 N·mm.
            x1_bending = 1 / ku * temp1 * L * L * 1000000;
            y1_bending = ku4 / ku2 * temp2 * L * L * 1000000;
            rt += "\r4不考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + x1_bending.ToString("0.000") + "N.mm";
            rt += "\r4不考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + y1_bending.ToString("0.000") + "N.mm";

            //施工荷载
            //绕强轴
            double sgdl, temp11, temp22;
            // Construction combination: factored dead load with the same moment coefficients plus
            // a term in 0.70·p5·L, split by cos and sin of the slope angle.
            sgdl = (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(t1);
            temp11 = 1 / ku * sgdl * L * L * 1000000 + 0.70 * p5 * L * 1000000 * Math.Cos(t1);
            temp22 = ku4 / ku2 * (1.2 * p0 * S + 1.2 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Sin(t1) * L * L * 1000000 + 0.70 * p5 * L * 1000000 * Math.Sin(t1);
            rt += "\r4考虑施工荷载各项荷载组合的跨中弯矩Mx最大值为:" + temp11.ToString("0.000") + "N.mm";
            rt += "\r4考虑施工荷载各项荷载组合的跨中弯矩My最大值为:" + temp22.ToString("0.000") + "N.mm";

            // The larger moment by absolute value wins but keeps its sign, so the later corner
            // stresses keep their direction.
            if (Math.Abs(temp11) > Math.Abs(x1_bending)) x1_bending = temp11;
            if (Math.Abs(temp22) > Math.Abs(y1_bending)) y1_bending = temp22;

            rt += "\r4取较大值，即Mx最大值为:" + x1_bending.ToString("0.000") + "N.mm";
            rt += "\r4My最大值为:" + y1_bending.ToString("0.000") + "N.mm";
            //----计算应力---------
            double sig1, sig2, sig3, sig4;
            // Gross-section stresses at the four corners: strong-axis moment over Wx, weak-axis
            // moment over Wy, plus axial force in N over area; compression counts as positive. The
            // values are passed to seceF to find the effective section.
            sig1 = x1_bending / Wx1 + y1_bending / Wy1 + N * 1000 / area;
            sig2 = x1_bending / Wx2 + y1_bending / Wy2 + N * 1000 / area;
            sig3 = x1_bending / Wx3 + y1_bending / Wy3 + N * 1000 / area;
            sig4 = x1_bending / Wx4 + y1_bending / Wy4 + N * 1000 / area;
            rt += "\r41、按毛截面计算四角点应力如下(压应力为正):";
            if (is_simple == false)
                rt += "\r8SUB(σ,1)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx1) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy1) + ")+" + ftostr(N * 1000)
                    + "/(" + ftostr(area) + ")#=#" + ftostr(sig1) + "#Mpa;";
            rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,2)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx2) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy2) + ")+" + ftostr(N * 1000)
                    + "/(" + ftostr(area) + ")#=#" + ftostr(sig2) + "#Mpa;";
            rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,3)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx3) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy3) + ")+" + ftostr(N * 1000)
                    + "/(" + ftostr(area) + ")#=#" + ftostr(sig3) + "#Mpa;";
            rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,4)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx4) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy4) + ")+" + ftostr(N * 1000)
                    + "/(" + ftostr(area) + ")#=#" + ftostr(sig4) + "#Mpa;";
            rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";

            //计算截面特性折减系数
            rt += seceF(sig1, sig2, sig3, sig4, f, is_simple);
            //计算承载力
            rt += "\r\r4二、强度计算:";
            // allEff was just set by seceF from these downward stresses. The increase f·sigb also
            // carries into the stability check below unless f is reset there.
            if (allEff)
            {
                double sigb;
                // With a 90° lip the angle term is 1, so sigb = 1 + (12·beishu − 10)·t²/area. For
                // t = 2, area = 624 and beishu = 1.58 that is 1 + 8.96·4/624 ≈ 1.057, raising 205
                // MPa to about 216.8 MPa.
                sigb = 1 + (12 * beishu - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2.0 / Math.PI) / area * t;
                f = f * sigb;
                rt += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + sigb.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
            }

            //强轴方向角后坐标应变了，所以弯矩乘以旋转角度的余弦值
            temp1 = qa * Math.Cos(ct2n) + ii * Math.Sin(ct2n);
            // The same factored loads are resolved again with the effective principal angle ct2n,
            // because seceF may have rotated the axes.
            temp2 = ii * Math.Cos(ct2n) - qa * Math.Sin(ct2n);
            x1_bending = 1 / ku * temp1 * L * L * 1000000;
            y1_bending = ku4 / ku2 * temp2 * L * L * 1000000;


            // The construction moments computed earlier still replace these when larger in
            // magnitude.
            if (Math.Abs(temp11) > Math.Abs(x1_bending)) x1_bending = temp11;
            if (Math.Abs(temp22) > Math.Abs(y1_bending)) y1_bending = temp22;
            double maxdr;
            maxdr = 0;
            // Net-section stresses use the effective moduli and area and are divided by the net
            // section factor se; maxdr keeps the signed value with the largest magnitude over the
            // four corners.
            sig1 = (x1_bending / Wx1n + y1_bending / Wy1n + N * 1000 / arean) / se;
            if (Math.Abs(sig1) > Math.Abs(maxdr)) maxdr = sig1;
            sig2 = (x1_bending / Wx2n + y1_bending / Wy2n + N * 1000 / arean) / se;
            if (Math.Abs(sig2) > Math.Abs(maxdr)) maxdr = sig2;
            sig3 = (x1_bending / Wx3n + y1_bending / Wy3n + N * 1000 / arean) / se;
            if (Math.Abs(sig3) > Math.Abs(maxdr)) maxdr = sig3;
            sig4 = (x1_bending / Wx4n + y1_bending / Wy4n + N * 1000 / arean) / se;
            if (Math.Abs(sig4) > Math.Abs(maxdr)) maxdr = sig4;
            rt += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";
            rt += "\r4根据公式8.1.1-1，计算四角点应力得(压应力为正):";
            rt += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
            if (is_simple == false)
                rt += "\r8SUB(σ,1)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx1n)
                    + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy1n) + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "))/"
                    + ftostr(se) + "#=#" + ftostr(sig1) + "#Mpa;";
            rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,2)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx2n)
                    + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy2n) + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "))/"
                    + ftostr(se) + "#=#" + ftostr(sig2) + "#Mpa;";
            rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,3)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx3n)
                    + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy3n) + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "))/"
                    + ftostr(se) + "#=#" + ftostr(sig3) + "#Mpa;";
            rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
            if (is_simple == false)
                rt += "\r8SUB(σ,4)#=#(" + ftostr(x1_bending) + "/(" + ftostr(Wx4n)
                    + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy4n) + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "))/"
                    + ftostr(se) + "#=#" + ftostr(sig4) + "#Mpa;";
            rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
            // The stress ratio is |maxdr/f|, and the check fails when it exceeds 1.
            rt += "\r5最大应力:" + maxdr.ToString("f3") + "Mpa, 应力比=" + Math.Abs(maxdr / f).ToString("f3");
            if (Math.Abs(maxdr) > f)
                rt += "\ra强度不满足！！！\r";
            else
                rt += "\r5强度满足！\r";
            #endregion
            //---计算稳定
            #region
            if (roof == 1)
            {
                // This block runs only when roof is 1, i.e. the Roof attribute was not '是', and
                // the report states that the roof is not relied on to prevent buckling under
                // downward load.
                rt += "\r3不考虑屋面阻止檩条的失稳，需要计算向下荷载作用下的稳定";
                //求对y轴的轴心受压稳定系数
                double r1, mylanda, r;
                // Buckling length about y: the span, halved for spans over 4 m up to 6 m with
                // bars, or a third for spans over 6 m with bars.
                r1 = L;
                if (lt == 0)
                {
                    if (L > 6)
                        r1 = L / 3.0;
                    else
                        if (L > 4)
                            r1 = L / 2.0;
                }
                // Slenderness uses the gross radius of gyration √(Iy/area), with r1 converted to
                // mm.
                mylanda = r1 * 1000.0 / Math.Sqrt(Iy / area);
                r = refi(mylanda, m.Mat_fy);
                // The axial coefficient is printed only under compression, but it still divides
                // the axial term below, where a zero N contributes nothing.
                if (N > 0)
                {
                    rt += "\r\r4==求对y轴的轴心受压稳定系数：";
                    rt += "\r4对y轴的长细比:" + mylanda.ToString("0.0");
                    rt += "\r5对y轴轴心受压稳定系数:" + r.ToString("f3");
                }
                //求整体稳定系数
                rt += "\r\r4==求受弯构件整体稳定系数：";
                // refb overwrites fb, which the stresses below divide into the strong-axis term.
                rt += refb(-1, is_simple);
                double max = 0;
                // The stability check uses the design strength without the cold-forming increase.
                f = 205;
                if (m.Mat_name == "Q345")
                    f = 300;
                // Stability stresses: Mx/(Wxn·fb) + My/Wyn + N/(An·φ) at each corner, using the
                // moments kept from the strength check; max keeps the signed largest value.
                sig1 = x1_bending / Wx1n / fb + y1_bending / Wy1n + N * 1000 / arean / r;
                if (Math.Abs(sig1) > Math.Abs(max)) max = sig1;
                sig2 = x1_bending / Wx2n / fb + y1_bending / Wy2n + N * 1000 / arean / r;
                if (Math.Abs(sig2) > Math.Abs(max)) max = sig2;
                sig3 = x1_bending / Wx3n / fb + y1_bending / Wy3n + N * 1000 / arean / r;
                if (Math.Abs(sig3) > Math.Abs(max)) max = sig3;
                sig4 = x1_bending / Wx4n / fb + y1_bending / Wy4n + N * 1000 / arean / r;
                if (Math.Abs(sig4) > Math.Abs(max)) max = sig4;
                rt += "\r4根据公式8.1.1-1并考虑轴向力，计算四角点应力得(压应力为正):";

                rt += "\r8SUB(M,x)/SUB(W,enx)+SUB(M,y)/SUB(W,eny)#≤#f;8.1.1-1";
                if (is_simple == false)
                    rt += "\r8SUB(σ,1)#=#" + ftostr(x1_bending) + "/(" + ftostr(Wx1n) + "*" + ftostr(fb) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy1n)
                        + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                        + ftostr(r) + " )#=#" + ftostr(sig1) + "#Mpa;";
                rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,2)#=#" + ftostr(x1_bending) + "/(" + ftostr(Wx2n) + "*" + ftostr(fb) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy2n)
                        + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                        + ftostr(r) + " )#=#" + ftostr(sig2) + "#Mpa;";
                rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,3)#=#" + ftostr(x1_bending) + "/(" + ftostr(Wx3n) + "*" + ftostr(fb) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy3n)
                        + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                        + ftostr(r) + " )#=#" + ftostr(sig3) + "#Mpa;";
                rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,4)#=#" + ftostr(x1_bending) + "/(" + ftostr(Wx4n) + "*" + ftostr(fb) + ")+" + ftostr(y1_bending) + "/(" + ftostr(Wy4n)
                        + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                        + ftostr(r) + " )#=#" + ftostr(sig4) + "#Mpa;";
                rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";


                rt += "\r5最大应力:" + max.ToString("f3") + "Mpa, 应力比=" + Math.Abs(max / f).ToString("f3");
                if (Math.Abs(max) > f)
                    rt += "\ra按薄壁型钢规范计算稳定计算不满足！！！\r";
                else
                    rt += "\r5按薄壁型钢规范计算稳定计算满足！\r";
            }
            #endregion

            //----------------吸力计算开始---------------------------
            double xiwq;
            //计算风吸力的稳定
            rt += "\r3按《冷弯薄壁型钢结构技术规范  GB50018-2002》计算风吸力下的稳定";
            // Net uplift normal to the roof: 1.4 times the wind suction minus the unfactored dead
            // load component, in kN/m. Zero or below means dead load holds the purlin down and the
            // uplift checks are skipped.
            xiwq = 1.4 * p3 * S - (1 * p0 * S + 1 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(t1);

            double d1, d2, t1_bending, t2_bending;
            // d1 is first the along-slope dead load, then both loads are rotated into the gross
            // principal axes: d2 bends about the strong axis and d1 about the weak axis.
            d1 = (1 * p0 * S + 1 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Sin(t1);
            d2 = xiwq * Math.Cos(ct2) - d1 * Math.Sin(ct2);
            d1 = d1 * Math.Cos(ct2) + xiwq * Math.Sin(ct2);
            // The minus sign turns the upward load into moments of opposite sign to the downward
            // case; the moment coefficients from the downward check are reused.
            t1_bending = -1 / ku * d2 * L * L * 1000000;
            t2_bending = ku4 / ku2 * d1 * L * L * 1000000;
            if (xiwq <= 0)
            {
                rt += "\r5风吸力未超过静载,不需要计算稳定！";
            }
            else
            {
                // f and beishu are reset because the downward check may have raised f by the
                // cold-forming factor.
                f = 205;//材料设计强度
                beishu = 1.58;
                if (m.Mat_name == "Q345")
                {
                    f = 300;
                    beishu = 1.48;
                }
                //计算截面特性
                rt += "\r4一、计算有效截面特性:";
                //求吸力下的强轴弯矩及弱轴弯矩
                sig1 = t1_bending / Wx1 + t2_bending / Wy1 + N * 1000 / area;
                // sig1 to sig4 are the gross-section uplift stresses; passed to seceF, they
                // replace all effective properties and allEff from the downward check.
                sig2 = t1_bending / Wx2 + t2_bending / Wy2 + N * 1000 / area;
                sig3 = t1_bending / Wx3 + t2_bending / Wy3 + N * 1000 / area;
                sig4 = t1_bending / Wx4 + t2_bending / Wy4 + N * 1000 / area;
                rt += "\r41、按毛截面强度计算吸力下四角点应力如下(压应力为正):";
                if (is_simple == false)
                    rt += "\r8SUB(σ,1)#=#(" + ftostr(t1_bending) + "/(" + ftostr(Wx1) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy1) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(area) + ")#=#" + ftostr(sig1) + "#Mpa;";
                rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,2)#=#(" + ftostr(t1_bending) + "/(" + ftostr(Wx2) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy2) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(area) + ")#=#" + ftostr(sig2) + "#Mpa;";
                rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,3)#=#(" + ftostr(t1_bending) + "/(" + ftostr(Wx3) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy3) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(area) + ")#=#" + ftostr(sig3) + "#Mpa;";
                rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,4)#=#(" + ftostr(t1_bending) + "/(" + ftostr(Wx4) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy4) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(area) + ")#=#" + ftostr(sig4) + "#Mpa;";
                rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
                //计算有效截面特性
                rt += seceF(sig1, sig2, sig3, sig4, f, is_simple);
                //强度计算
                rt += "\r\r4二、稳定计算:";
                // mmm numbers the report headings, so the axial-coefficient heading appears only
                // under compression and the numbering stays continuous.
                int mmm = 1;
                double mylanda, sig;
                double r1;
                // As in the downward check, the bar-reduced length applies only when bars are specified.
                r1 = L;
                // This r1 is a new local of the uplift block, built with the same bar rules as in
                // the downward stability check; the Appendix E part below also uses it.
                if (lt == 0 && L > 6)
                    r1 = L / 3.0;
                else
                    if (lt == 0 && L > 4)
                        r1 = L / 2.0;
                mylanda = r1 * 1000.0 / Math.Sqrt(Iy / area);
                // The axial stability coefficient about y is needed here even when roof is 0,
                // since the downward block may not have run.
                sig = refi(mylanda, m.Mat_fy);
                if (N > 0)
                {
                    rt += "\r\r4" + mmm.ToString("0") + "、求对y轴的轴心受压稳定系数：";
                    mmm++;
                    rt += "\r4对y轴的长细比:" + mylanda.ToString("0.0");
                    rt += "\r5对y轴轴心受压稳定系数:" + sig.ToString("f3");
                }
                //求整体稳定系数
                rt += "\r\r4" + mmm.ToString("0") + "、求受弯构件整体稳定系数：";
                mmm++;
                // dire = +1 gives η the opposite sign of the downward case, so fb here can differ
                // from the downward value.
                rt += refb(1, is_simple);
                rt += "\r\r4" + mmm.ToString("0") + "、稳定计算:";
                //计算稳定
                rt += "\r4考虑到垂直屋面的荷载为绝对主要荷载，因此结合规范公式5.5.2-2和8.1.1-2";
                rt += "\r8N/(SUB(φ,y)#SUB(A,e))+SUB(M,x)/(SUB(φ,bx)#SUB(W,ex))#≤#f;5.5.2-2";
                rt += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(M,y)/SUB(W,ey)#≤#f;8.1.1-2";

                // The cold-forming increase depends on allEff from the uplift seceF call, not the
                // downward one.
                if (allEff)
                {
                    double sigb;
                    sigb = 1 + (12 * beishu - 10) * t * ((Math.PI + 2 * (Math.PI - ct * Math.PI / 180)) / 2.0 / Math.PI) / area * t;
                    f = f * sigb;
                    rt += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + sigb.ToString("f3") + "倍，设计值为:" + f.ToString("f3") + "Mpa";
                }

                //强轴方向角后坐标应变了，所以弯矩乘以旋转角度的余弦值
                d1 = (1 * p0 * S + 1 * area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Sin(t1);
                // The uplift loads are resolved again with the effective angle ct2n, and d2 is
                // kept for the free-flange moment in Appendix E.
                d2 = xiwq * Math.Cos(ct2n) - d1 * Math.Sin(ct2n);
                d1 = d1 * Math.Cos(ct2n) + xiwq * Math.Sin(ct2n);
                t1_bending = -1 / ku * d2 * L * L * 1000000;
                t2_bending = ku4 / ku2 * d1 * L * L * 1000000;

                maxdr = 0;
                // Same stability form as the downward case, using the uplift moments, the new fb
                // and the axial coefficient sig.
                sig1 = t1_bending / Wx1n / fb + t2_bending / Wy1n + N * 1000 / arean / sig;
                if (Math.Abs(sig1) > Math.Abs(maxdr)) maxdr = sig1;
                sig2 = t1_bending / Wx2n / fb + t2_bending / Wy2n + N * 1000 / arean / sig;
                if (Math.Abs(sig2) > Math.Abs(maxdr)) maxdr = sig2;
                sig3 = t1_bending / Wx3n / fb + t2_bending / Wy3n + N * 1000 / arean / sig;
                if (Math.Abs(sig3) > Math.Abs(maxdr)) maxdr = sig3;
                sig4 = t1_bending / Wx4n / fb + t2_bending / Wy4n + N * 1000 / arean / sig;
                if (Math.Abs(sig4) > Math.Abs(maxdr)) maxdr = sig4;
                rt += "\r4计算四角点应力得:";
                if (is_simple == false)
                    rt += "\r8SUB(σ,1)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx1n) + "*" + ftostr(fb) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy1n)
                    + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                    + ftostr(sig) + " )#=#" + ftostr(sig1) + "#Mpa;";
                rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,2)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx2n) + "*" + ftostr(fb) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy2n)
                    + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                    + ftostr(sig) + " )#=#" + ftostr(sig2) + "#Mpa;";
                rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,3)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx3n) + "*" + ftostr(fb) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy3n)
                    + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                    + ftostr(sig) + " )#=#" + ftostr(sig3) + "#Mpa;";
                rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                if (is_simple == false)
                    rt += "\r8SUB(σ,4)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx4n) + "*" + ftostr(fb) + ")+" + ftostr(t2_bending) + "/(" + ftostr(Wy4n)
                    + ")+" + ftostr(N * 1000) + "/(" + ftostr(arean) + "*"
                    + ftostr(sig) + " )#=#" + ftostr(sig4) + "#Mpa;";
                rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
                rt += "\r5最大应力:" + maxdr.ToString("f3") + "Mpa, 应力比为:" + Math.Abs(maxdr / f).ToString("f3");
                if (Math.Abs(maxdr) > f)
                    rt += "\ra按薄壁型钢规范计算风吸力下稳定计算不满足！！！";
                else
                    rt += "\r5按薄壁型钢规范计算风吸力下稳定计算满足！";

                #region 对于有拉条的附加屋面抗扭约束下的受弯构件的整体稳定系数
                // Runs only for code 1, inside the uplift branch, so it needs a positive net
                // uplift.
                if (code == 1)
                {
                    rt += "\r3按《门式刚架轻型房屋钢结构技术规程 CECS102：2002》附录E计算风吸力下的稳定";
                    rt += "\r4一、计算各参数:";
                    rt += "\r41、计算抗扭弹簧刚度:";
                    double Ct1, Ct2, Ct;
                    //屋面板刚度Ct1

                    Ct1 = 1700 * (b / 100.0) * (b / 100.0);
                    // Ct1 scales with (b/100)²; Ct2 = 824000·I1/(S·1000), the printed
                    // 4·206000·I1/(S·1000), with S in metres turned into mm.
                    Ct2 = 824000 * I1 / S / 1000;
                    // The two stiffnesses act in series; for example Ct1 = 612 (b = 60) and Ct2 =
                    // 612 give Ct = 306.
                    Ct = 1.0 / (1.0 / Ct1 + 1.0 / Ct2);
                    rt += "\r4根据公式E.0.4-2得(假定面板与檩条隔一个波连接)";
                    rt += "\r8SUB(C,t1)#=#SUB(C,100)#SUP(b/100,2);E.0.4-2";
                    if (is_simple==false)
                        rt += "\r8SUB(C,t1)#=#" + ftostr(1700.0) + "*SUP(" + ftostr(b) + "/100,2)#=#" + ftostr(Ct1) + ";";
                    rt += "\r4根据公式E.0.4-4得(假定面板为双跨以上)";
                    rt += "\r8SUB(C,t2)#=#k#E#SUB(I,1)/s;E.0.4-4";
                    if (is_simple==false)
                        rt += "\r8SUB(C,t2)#=#" + ftostr(4.0) + "*" + ftostr(206000.0) + "*" + ftostr(I1) + "/("
                            + ftostr(S) + "*" + ftostr(1000.0) + ")#=#" + ftostr(Ct2) + ";";
                    rt += "\r4C<sub>t2</sub>=" + Ct2.ToString("f3") + "Nm/m/rad";
                    rt += "\r4根据公式E.0.4-1得";
                    rt += "\r8SUB(C,t)#=#1/(1/SUB(C,t1)+1/SUB(C,t2));E.0.4-1";
                    if (is_simple==false)
                        rt += "\r8SUB(C,t)#=#1/(1/(" + ftostr(Ct1) + ")+1/(" + ftostr(Ct2) + "))#=#" + ftostr(Ct) + ";";
                    rt += "\r4檩条抗扭弹簧刚度C<sub>t</sub>=" + Ct.ToString("f3") + "Nm/m/rad";

                    //求自由翼缘侧向刚度c用2oc表示
                    double two_c;
                    // two_c is the lateral spring stiffness K from E.0.3-1; 3.64 equals
                    // 4·(1−0.3²), the printed 4(1−ν²), and a larger Ct lowers the h²/Ct term and
                    // so raises K.
                    rt += "\r\r42、计算自由翼缘弹性约束修正系数:";
                    //E.0.3-1计算c
                    two_c = 1 / (3.64 * h * h * (h + b / 2.0) / 206000.0 / t / t / t + h * h / Ct);
                    rt += "\r4根据公式E.0.3-1得";
                    rt += "\r81/K#=#4*(1-SUP(ν,2))*SUP(h,2)*(SUB(h,d)+e)/(E#SUP(t,3))+SUP(h,2)/SUB(C,t);E.0.3-1";
                    if (is_simple==false)
                        rt += "\r8K#=#1/((4.0*SUP(0.3,2))*SUP(" + ftostr(h) + ",2)*(" + ftostr(h) + "+" + ftostr(b) + "/2)/(" + ftostr(206000.0)
                            + "*SUP(" + ftostr(t) + ",3))+SUP(" + ftostr(h) + ",2)/)" + ftostr(Ct) + "))#=#" + ftostr(two_c) + ";";
                    rt += "\r4檩条下翼缘受压时侧向弹簧刚度K=" + two_c.ToString("f3");

                    //求翼缘平面性抗弯截面模量Wfly

                    double Wf, Yf1, Ifly;
                    double ky;
                    // Wf is an inertia-like term for a strip of two thirds of the web, rotated by
                    // ct2; half of Iy minus it is taken as the free-flange inertia Ifly.
                    Wf = t / 12.0 * 2 * h / 3 * (2 * h / 3 * (2 * h / 3) * Math.Cos(Math.PI / 2 - ct2) * Math.Cos(Math.PI / 2 - ct2) + t * t * Math.Sin(Math.PI / 2 - ct2) * Math.Sin(Math.PI / 2 - ct2));
                    Yf1 = (Iy - Wf) / 2.0;
                    Ifly = Yf1;
                    rt += "\r4自由翼缘对主轴惯性矩Ifly=" + Ifly.ToString("f3") + "mm⁴";
                    // Wfly fills Wfly1 to Wfly4 from Ifly with the gross angle ct2; the stresses
                    // below divide the lateral moment by them.
                    rt += Wfly(Ifly);
                    //E.0.1-4小的参数用R表示
                    double bigparaR;
                    // R uses r1 from the uplift block: the length between bars, or the span without bars.
                    bigparaR = two_c * (r1 * 1000) * ((r1) * 1000) * ((r1) * 1000) * ((r1) * 1000) / Math.PI / Math.PI / Math.PI / Math.PI / 206000.0 / Ifly;
                    // R = K·l⁴/(π⁴·E·Ifly), with l in mm; a stiffer spring or a longer bar spacing
                    // raises R, which lowers the correction factor below.
                    rt += "\r4根据公式E.0.1-4得";
                    rt += "\r8R#=#(K#SUBP(l,y,4))/(SUP(π,4)#E#SUB(I,fly));E.0.1-4";
                    if (is_simple==false)
                        rt += "\r8R#=#( " + ftostr(two_c) + "*SUBP((" + ftostr(r1) + "*" + ftostr(1000) + "),4)" + " /(SUP(π,4)*" + ftostr(206000) + "*" + ftostr(Ifly) + ")#=#" + ftostr(bigparaR) + ";";
                    rt += "\r4R=" + bigparaR.ToString("f3");
                    //求自由翼缘弯矩
                    rt += "\r\r43、求对主轴y-y的弯矩:";
                    double My0, My;
                    // Without bars the lateral moment is the load d2 times b/(2h) times l²/8 and
                    // the correction factor stays 1.
                    ky = 1;
                    My0 = d2 * b / 2.0 / h * r1 * 1000 * r1 * 1000 / 8.0;
                    // With one bar the factor falls as R grows and the moment takes a negative
                    // sign; with two bars the moment uses l²/24 and a different factor.
                    if (lt == 0 && L > 4.0 && L <= 6.0)
                    {
                        ky = (1 + 0.0314 * bigparaR) / (1 + 0.396 * bigparaR);
                        My0 = -d2 * Math.Abs(b * b * h * t / 4.0 / Ix1 - b / 2.0 / h) * r1 * 1000 * r1 * 1000 / 8.0;
                    }
                    if (lt == 0 && L > 6.0)
                    {
                        ky = (1 - 0.0125 * bigparaR) / (1 + 0.198 * bigparaR);
                        My0 = d2 * Math.Abs(b * b * h * t / 4.0 / Ix1 - b / 2.0 / h) * r1 * 1000 * r1 * 1000 / 24.0;
                    }
                    rt += "\r4根据表E.0.1-2得自由翼缘弹性约束修正系数:" + ky.ToString("f3");
                    rt += "\r4忽略弹性约束影响的自由翼缘侧向弯矩:" + My0.ToString("f3") + "N.mm";
                    // The corrected free-flange moment is the factor times the moment that ignores
                    // the elastic restraint.
                    My = ky * My0;
                    rt += "\r4根据公式E.0.1-2得";
                    rt += "\r8SUBP(M,y,')#=#η#SUBP(M,y0,');E.0.1-2";
                    if (is_simple==false)
                        rt += "\r8SUBP(M,y,')#=#" + ftostr(ky) + "*" + ftostr(My0) + "#=#" + ftostr(My) + ";";
                    rt += "\r4垂直荷载引起自由翼缘侧向弯矩" + My.ToString("f3") + "N.mm";

                    //更新WFLY
                    rt += "\r\r44、求自由翼缘对主轴截面模量W<sub>fly</sub>:";
                    rt += "\r4腹板上角点W<sub>fly1</sub>=" + Wfly1.ToString("f3") + "mm³";
                    rt += "\r4上翼缘外角点W<sub>fly2</sub>=" + Wfly2.ToString("f3") + "mm³";
                    rt += "\r4腹板下角点W<sub>fly3</sub>=" + Wfly3.ToString("f3") + "mm³";
                    rt += "\r4下翼缘外角点W<sub>fly4</sub>=" + Wfly4.ToString("f3") + "mm³";
                    //求下翼缘压弯屈曲时候的承载力降低系数
                    rt += "\r\r45、求下翼缘压弯屈曲时承载力降低系数:";
                    double rx, rx0, rx1, rx1y2, rx2, rx3;
                    // R0 uses the full span L, not the bar spacing r1, in the same
                    // K·l⁴/(π⁴·E·Ifly) form.
                    rx0 = two_c * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 3.1415926 / 3.1415926 / 3.1415926 / 3.1415926 / 206000.0 / (Ifly);
                    rt += "\r4根据公式E.0.2-6得";
                    rt += "\r8SUB(R,0)#=#(K#SUBP(l,0,4))/(SUP(π,4)#E#SUB(I,fly));E.0.2-6";
                    if (is_simple==false)
                        rt += "\r8SUB(R,0)#=#(" + ftostr(two_c) + "*SUP((" + ftostr(L) + "*" + ftostr(1000) + "),4))/(SUP(π,4)*" + ftostr(206000.0) + "*" + ftostr(Ifly) + ")#=#" + ftostr(rx0) + ";";
                    rt += "\r4R0=" + rx0.ToString("f3");
                    //计算c
                    rx1 = 0.7 * L * 1000 * Math.Pow((1 + 13.1 * (Math.Pow(rx0, 1.6))), -0.125);
                    // Free-flange buckling length 0.7·L·(1+13.1·R0^1.6)^−0.125; the printed range
                    // 0 ≤ R0 ≤ 200 is not checked in code.
                    rt += "\r4根据公式E.0.2-5得";
                    rt += "\r8SUB(l,fly)#=#0.7#SUB(l,0)#SUP((1+13.1#SUBP(R,0,1.6)),-0.125),(0#≤#SUB(R,0)≤200);E.0.2-5";
                    if (is_simple==false)
                        rt += "\r8SUB(l,fly)#=#0.7*" + ftostr(L) + "*" + ftostr(1000) + "*SUP((1+13.1*SUP(" + ftostr(rx0) + ",1.6)),-0.125)#=#" + ftostr(rx1) + "mm;";
                    rt += "\r4自由翼缘的计算长度:" + rx1.ToString("f3") + "mm";
                    rt += "\r4根据公式E.0.2-7得";
                    rt += "\r8SUB(i,fly)#=#ROOT(SUB(I,fly)/SUB(A,f1));E.0.2-7";
                    // Radius of gyration of the free flange from Ifly over the area of t times
                    // (h/6 + b + a), i.e. the flange, lip and a sixth of the web.
                    rx2 = Math.Sqrt(Ifly / t / (h / 6 + b + a));
                    if (is_simple==false)
                        rt += "\r8SUB(i,fly)#=#ROOT(" + ftostr(Ifly) + "/(" + ftostr(t) + "*(" + ftostr(h)
                            + "/6.0+" + ftostr(b) + "+" + ftostr(a) + ")))#=#" + ftostr(rx2) + "mm;";
                    rt += "\r4自由翼缘对y回转半径:" + rx2.ToString("f3") + "mm";

                    //E.0.2-8计算
                    rx3 = 3.1415926 * Math.Sqrt(206000.0 / m.Mat_fy);
                    // λ1 = π√(E/fy); for fy = 235 this is about 93.0.
                    rt += "\r4根据公式E.0.2-8得";
                    rt += "\r8SUB(λ,1)#=#π#ROOT(E/SUB(f,y));E.0.2-8";
                    if (is_simple==false)
                        rt += "\r8SUB(λ,1)#=#π*ROOT(" + ftostr(206000.0) + "/" + ftostr(m.Mat_fy) + ")#=#" + ftostr(rx3) + "mm;";
                    rt += "\r4λ1:" + rx3.ToString("f3") + "mm";
                    // The flange slenderness is the buckling length over the radius of gyration;
                    // divided by λ1 it gives the relative slenderness rx.
                    rx1y2 = rx1 / rx2;//E.0.2-4
                    rt += "\r4根据公式E.0.2-4得";
                    rt += "\r8SUB(λ,fly)#=#SUB(l,fly)/SUB(i,fly);E.0.2-4";
                    if (is_simple==false)
                        rt += "\r8SUB(λ,fly)#=#" + ftostr(rx1) + "/(" + ftostr(rx2) + ")#=#" + ftostr(rx1y2) + ";";
                    rt += "\r4自由翼缘绕y-y轴长细比:" + rx1y2.ToString("f3");
                    //计算E.0.2-3
                    rx = rx1y2 / rx3;
                    rt += "\r4根据公式E.0.2-3得";
                    rt += "\r8SUB(λ,n)#=#SUB(λ,fly)/SUB(λ,1);E.0.2-3";
                    if (is_simple==false)
                        rt += "\r8SUB(λ,n)#=#" + ftostr(rx1y2) + "/(" + ftostr(rx3) + ")#=#" + ftostr(rx) + ";";
                    rt += "\r4自由翼缘相对长细比:" + rx.ToString("f3");
                    double fa;//表E.0.2-2计算fa
                    // Curve parameter with imperfection 0.21; at rx = 1 it is 0.5·(1 + 0.168 + 1)
                    // = 1.084.
                    fa = 0.5 * (1 + 0.21 * (rx - 0.2) + rx * rx);
                    rt += "\r4根据公式E.0.2-2得";
                    rt += "\r8φ#=#0.5#[1+α#(SUB(λ,n)-0.2)+SUBP(λ,n,2)#];E.0.2-2";
                    if (is_simple==false)
                        rt += "\r8φ#=#0.5#[1+0.21*(" + ftostr(rx) + "-0.2)+SUP(" + ftostr(rx) + ",2)#]#=#" + ftostr(fa) + ";";
                    rt += "\r4φ:" + fa.ToString("f3");
                    double hx;//公式E.0.2-1计算hx
                    // Reduction factor χ; at rx = 1 it is 1/(1.084 + √(1.175 − 1)) ≈ 0.666.
                    hx = 1 / (fa + Math.Sqrt(fa * fa - rx * rx));
                    rt += "\r4根据公式E.0.2-1得";
                    rt += "\r8χ#=#1/(φ+ROOT(SUB(φ,2)-SUBP(λ,n,2)));E.0.2-1";
                    if (is_simple==false)
                        rt += "\r8χ#=#1/(" + ftostr(fa) + "+ROOT(SUB(" + ftostr(fa) + ",2)-SUP(" + ftostr(rx) + ",2)))#=#" + ftostr(hx) + ";";
                    rt += "\r4下翼缘压弯屈曲时承载力降低系数:" + hx.ToString("f3");

                    double maxstress;
                    //四个点的稳定性
                    rt += "\r\r4二、计算稳定:";
                    maxstress = 0;
                    // Appendix E stresses: strong-axis bending and axial terms divided by χ, plus
                    // the free-flange moment over each corner's Wfly; maxstress keeps the signed
                    // largest value.
                    sig1 = t1_bending / Wx1n / hx + My / Wfly1 + N * 1000 / arean / hx;
                    if (Math.Abs(sig1) > Math.Abs(maxstress)) maxstress = sig1;
                    sig2 = t1_bending / Wx2n / hx + My / Wfly2 + N * 1000 / arean / hx;
                    if (Math.Abs(sig2) > Math.Abs(maxstress)) maxstress = sig2;
                    sig3 = t1_bending / Wx3n / hx + My / Wfly3 + N * 1000 / arean / hx;
                    if (Math.Abs(sig3) > Math.Abs(maxstress)) maxstress = sig3;
                    sig4 = t1_bending / Wx4n / hx + My / Wfly4 + N * 1000 / arean / hx;
                    if (Math.Abs(sig4) > Math.Abs(maxstress)) maxstress = sig4;

                    rt += "\r4根据公式E.0.1-1计算四角点应力得:";
                    rt += "\r8 1/χ*(SUB(M,x)/SUB(W,ex)+N/SUB(A,e))+SUBP(W,y,')/SUB(W,fly)#≤#f;E.0.1-1";
                    if (is_simple==false)
                        rt += "\r8SUB(σ,1)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx1n) + "*" + ftostr(hx) + ")+" + ftostr(My) + "/(" + ftostr(Wfly1) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(arean) + "*"
                        + ftostr(hx) + " )#=#" + ftostr(sig1) + "#Mpa;";
                    rt += "\r4腹板上角点应力:" + sig1.ToString("f3") + "Mpa";
                    if (is_simple==false)
                        rt += "\r8SUB(σ,2)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx2n) + "*" + ftostr(hx) + ")+" + ftostr(My) + "/(" + ftostr(Wfly2) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(arean) + "*"
                        + ftostr(hx) + " )#=#" + ftostr(sig2) + "#Mpa;";
                    rt += "\r4上翼缘外角点应力:" + sig2.ToString("f3") + "Mpa";
                    if (is_simple==false)
                        rt += "\r8SUB(σ,3)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx3n) + "*" + ftostr(hx) + ")+" + ftostr(My) + "/(" + ftostr(Wfly3) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(arean) + "*"
                        + ftostr(hx) + " )#=#" + ftostr(sig3) + "#Mpa;";
                    rt += "\r4腹板下角点应力:" + sig3.ToString("f3") + "Mpa";
                    if (is_simple==false)
                        rt += "\r8SUB(σ,4)#=#" + ftostr(t1_bending) + "/(" + ftostr(Wx4n) + "*" + ftostr(hx) + ")+" + ftostr(My) + "/(" + ftostr(Wfly4) + ")+" + ftostr(N * 1000)
                        + "/(" + ftostr(arean) + "*"
                        + ftostr(hx) + " )#=#" + ftostr(sig4) + "#Mpa;";
                    rt += "\r4下翼缘外角点应力:" + sig4.ToString("f3") + "Mpa";
                    // Compared with f, which includes the cold-forming increase if the uplift
                    // section was fully effective.
                    rt += "\r5最大应力:" + maxstress.ToString("f3") + "Mpa ,应力比为" + Math.Abs(maxstress / f).ToString("f3");
                    if (Math.Abs(maxstress) > f)
                        rt += "\ra按门式刚架规程附录E计算风吸力下稳定计算不满足！！！";
                    else
                        rt += "\r5按门式刚架规程附录E计算风吸力下稳定计算满足！";

                }
                #endregion

            }
            #region 传给主檩的力

            rt += "\r3传给主檩的力";
            // Whole-span loads passed to the main purlins: dead and self weight times cos, snow
            // and ash times cos², wind per plan area without the cos factor, and the construction
            // point load as given.
            Pm0 = (p0 * S + area * 7.85 / 1000.0 * 9.8 / 1000.0) * Math.Cos(t1) * L;
            Pm1 = p1 * S * Math.Cos(t1) * Math.Cos(t1) * L;
            Pm2 = p2 * S * Math.Cos(t1) * Math.Cos(t1) * L;
            Pm3 = p3 * S * L;
            Pm4 = p4 * S * L;
            Pm5 = p5;
            // Each printed value is half the total, i.e. what one support receives from a simply
            // supported span.
            rt += "\r5静载: " + (Pm0 / 2.0).ToString("0.000") + "kN";
            rt += "\r5活(雪)载: " + (Pm1 / 2.0).ToString("0.000") + "kN";
            rt += "\r5积灰荷载: " + (Pm2 / 2.0).ToString("0.000") + "kN";
            rt += "\r5风吸力: " + (Pm3 / 2.0).ToString("0.000") + "kN";
            rt += "\r5正风压: " + (Pm4 / 2.0).ToString("0.000") + "kN";
            rt += "\r5施工荷载: " + (Pm5 / 2.0).ToString("0.000") + "kN";
            #endregion
            rt += "\r\r4计算结束！";
            return rt;
        }


    }//end of class
}
