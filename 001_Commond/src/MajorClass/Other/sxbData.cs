/*
 * Reads a two-way slab load case from XML into public fields, then turns it into a calculation
 * report string. The constructor fills the fields. OutText reads them, overwrites dx and dy when
 * the worst-position option is set, and sums 50 by 50 terms of double sine series for a simply
 * supported rectangular plate. The first series gives the x and y bending moments under the
 * concentrated or patch load. The second gives the moments for a unit full uniform load, and their
 * ratio is the equivalent uniform load. The static helpers format numbers in the same report
 * markup.
 */
using System;
using System.Xml;
using System.IO;

namespace Commond.MajorClass.Other
{
    public class sxbData
    {
        /// <summary>
        /// lx and ly are the plate spans, which the report divides by 1000 to print in metres. dx
        /// and dy place the load centre, and btx and bty size the loaded patch. pn holds the
        /// concentrated load already divided by 1000, and pq the patch load already multiplied by
        /// 1000 at parse time. Fields absent from the XML stay zero.
        /// </summary>
        public double lx, ly, btx, bty, dx, dy, pn, pq;
        /// <summary>
        /// 0 selects the concentrated load series, 1 the patch load series.
        /// </summary>
        public int pnq;
        /// <summary>
        /// bl is 1 for the worst load position. cl is 1 for a steel plate and 0 for concrete, and
        /// it only sets Poisson's ratio. rule is 0, 1 or 2 and picks the moment-equivalence
        /// principle.
        /// </summary>
        public int bl, cl, rule;
        /// <summary>
        /// Uses the standard "d" specifier, so 42 gives "42" and -7 gives "-7".
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Uses fixed three decimals in a middle range and "0" near zero. Other values become a
        /// mantissa times a SUP(10,n) power markup. Negatives are wrapped in parentheses.
        /// </summary>
        public static string ftostr(double a)
        {
            string retStr;

            // Both bounds are exclusive, so exactly 10000 and exactly 0.0001 fall through to the
            // exponent branch.
            if ((Math.Abs(a) < 10000) && (Math.Abs(a) > 0.0001))
            {
                retStr = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                retStr = "0";
            }
            else
            {
                // For 12345.678 the "e4" format gives "1.2346e+004". Splitting on 'e' leaves
                // "1.2346" and "+004", Convert.ToInt32 turns the latter into 4, and the result is
                // "1.2346*SUP(10,4)".
                retStr = a.ToString("e4");
                string[] s = retStr.Split(new Char[] { 'e' });
                int x2 = Convert.ToInt32(s[1]);
                retStr = s[0] + "*SUP(10," + x2.ToString() + ")";
            }
            // The sign test runs after every branch, so -0.5 becomes "(-0.500)" and -12345.678
            // becomes "(-1.2346*SUP(10,4))".
            if (a < 0)
            {
                retStr = "(" + retStr + ")";
            }
            return retStr;
        }
        /// <summary>
        /// Same three cases with wider limits (1E8 and 1E-8) and plain "e4" output, with no SUP
        /// markup and no parentheses for negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string retStr;

            if ((Math.Abs(a) < 100000000) && (Math.Abs(a) > 0.00000001))
            {
                retStr = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                retStr = "0";
            }
            else
            {
                retStr = a.ToString("e4");
            }
            return retStr;
        }
        public sxbData(String xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "双向板等效均布荷载":
                            // Any other Position value, including a missing attribute, leaves bl
                            // at 0 so the parsed dx and dy are used.
                            if (reader["Position"] == "最不利位置")
                            {
                                bl = 1;
                            }
                            else
                            {
                                bl = 0;
                            }
                            // Every Rule value except the first two, including a missing
                            // attribute, maps to rule 2, so rule is always 0, 1 or 2 once this
                            // element is read.
                            if (reader["Rule"] == "绝对最大弯矩")
                            {
                                rule = 0;
                            }
                            else if (reader["Rule"] == "荷载作用处弯矩")
                            {
                                rule = 1;
                            }
                            else
                            {
                                rule = 2;
                            }
                            break;
                        case "荷载信息":
                            // Any other Type, or none, selects the patch load (pnq = 1).
                            if (reader["Type"] == "集中荷载")
                            {
                                pnq = 0;
                            }
                            else
                            {
                                pnq = 1;
                            }
                            break;
                        case "mat":
                            // Only this exact text gives cl = 1; every other material is treated
                            // as concrete.
                            if (reader.ReadString() == "钢材")
                            {
                                cl = 1;
                            }
                            else
                            {
                                cl = 0;
                            }
                            break;
                        case "Lx":
                            lx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ly":
                            ly = Convert.ToDouble(reader.ReadString());
                            break;
                        case "N":
                            // Stored divided by 1000; OutText prints the stored value directly.
                            pn = Convert.ToDouble(reader.ReadString()) / 1000;
                            break;
                        case "q":
                            // Stored multiplied by 1000 and printed as stored.
                            pq = Convert.ToDouble(reader.ReadString()) * 1000;
                            break;
                        case "btx":
                            btx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "bty":
                            bty = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dx":
                            dx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dy":
                            dy = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }
        public string OutText()
        {
            // The report is built by concatenation in a fixed order: given data, series formulas,
            // computed moments, then the equivalent load.
            string dat = "";
            double px, py, pl;

            // m holds Poisson's ratio, not a series index. a1 and b1 are the indices m and n of
            // the printed formulas, and k is the squared wave number. s and ss are the x and y
            // moment sums, and pp and qq are the matching sums for a unit uniform load.
            double s, m = 0, ss, pp, qq, a1, b1, k;

            double d = 0, sita;
            sita = Math.PI;
            s = 0;
            ss = 0;
            pp = 0;
            qq = 0;

            // Each report line starts with "\r" and a one-digit code before the text. Formula
            // lines use code 8 with SUP, SUB, SUBPL and '#' markup, ending in ';' and the formula
            // label.
            dat += "\r2已知参数";

            dat = dat + "\r4双向板x向宽度:" + Convert.ToString(lx / 1000) + "m";
            dat = dat + "\r4双向板y向宽度:" + Convert.ToString(ly / 1000) + "m";

            if (cl == 0)
            {
                // 0.167 is 1/6 rounded to three decimals, matching the report text.
                m = 0.167;
                dat += "\r4板为混凝土板，泊松比取1/6。";
            }
            else
            {
                m = 0.3;
                dat += "\r4板为钢板，泊松比取0.3。";
            }

            if (bl == 0)
            {
                dat = dat + "\r4荷载作用面中心至支承边距离d<sub>x</sub>(两值中取较小值)为:" + Convert.ToString(dx) + "mm";
                dat = dat + "\r4荷载作用面中心至非支承边距离d<sub>y</sub>(两值中取较小值)为:" + Convert.ToString(dy) + "mm";
                if (rule == 0)
                {
                    dat += "\r4等效原则为：绝对最大弯矩值等效，即集中荷载作用处的弯矩值与均布等效荷载下的中心处的弯矩值相等";
                }
                if (rule == 1)
                {
                    dat += "\r4等效原则为：荷载作用处弯矩值等效，即集中荷载作用处的弯矩值与均布等效荷载下的该处的弯矩值相等";
                }
                if (rule == 2)
                {
                    dat += "\r4等效原则为：板中心处弯矩值等效，即集中荷载作用下板中心处的弯矩值与均布等效荷载下的中心处的弯矩值相等";
                }
            }
            else
            {
                dat += "\r4考虑荷载最不利位置，荷载位于跨中。";
                // Overwrites the parsed fields, so the load centre moves to mid-span and every
                // sin(a1*π*dx/lx) below becomes sin(a1*π/2). A later call to OutText also sees
                // these values.
                dx = lx / 2;
                dy = ly / 2;
            }

            if (pnq == 0)
            {
                dat = dat + "\r4荷载作用面上承受集中荷载N，集中荷载F大小为:" + Convert.ToString(pn) + "kN";
            }
            else
            {
                dat = dat + "\r4荷载作用面上承受均布荷载q，均布荷载q大小为:" + Convert.ToString(pq) + "kN/m²";
                dat = dat + "\r4荷载作用面x向宽度b<sub>tx</sub>:" + Convert.ToString(btx) + "mm";
                dat = dat + "\r4荷载作用面y向宽度b<sub>ty</sub>:" + Convert.ToString(bty) + "mm";
            }
            dat += "\r2计算等效均布荷载";
            dat += "\r4(采用与四边简支板最大弯矩等值的计算方法)";

            dat += "\r3按四边简支板计算最大弯矩值";

            dat += "\r4注：均布荷载或集中荷载作用下的最大弯矩求解采用板壳理论中的四边简支矩形板的重三角级数解。";
            if (pnq == 0)
            {
                dat += "\r4针对四边简支板在集中荷载作用下的挠度方程sxb-1b:";
                dat += "\r" +
"8ω#=#" +
"4P/(SUP(π,4)#abD)#" +
"SUBPL(∑,m=1,∞)#" +
"SUBPL(∑,n=1,∞)#" +
"(sin#(mπξ/a)#sin(nπη/b))/" +
"SUP(((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2))),2)#" +
"sin#(mπx/a)#sin(nπy/b);sxb-1b";
                dat += "\r4按下式sxb-2a,sxb-2b求偏导数:";
                dat += "\r8SUB(M,x)#=#-D((SUP(∂,2)#ω)/(∂#SUP(x,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(y,2))));sxb-2a";
                dat += "\r8SUB(M,y)#=#-D((SUP(∂,2)#ω)/(∂#SUP(y,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(x,2))));sxb-2b";
                dat += "\r4得弯矩方程sxb-4a,sxb-4b:";
                dat += "\r" +
"8SUB(M,x)#=#" +
"SUBPL(∑,m=1,∞)#" +
"SUBPL(∑,n=1,∞)#" +
"(4P#" +
"(SUP(m,2)/SUP(a,2)+μ#SUP(n,2)/SUP(b,2))#" +
"sin#(mπξ/a)#sin(nπη/b)#" +
"sin#(mπx/2a)#sin(nπy/2b))/" +
"(SUP(π,2)#ab#" +
"SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-4a";
                dat += "\r" +
"8SUB(M,y)#=#" +
"SUBPL(∑,m=1,∞)#" +
"SUBPL(∑,n=1,∞)#" +
"(4P#" +
"(μ#SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2))#" +
"sin#(mπξ/a)#sin(nπη/b)#" +
"sin#(mπx/2a)#sin(nπy/2b))/" +
"(SUP(π,2)#ab#" +
"SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-4b";
            }
            else
            {
                dat += "\r4针对四边简支板在均布荷载作用下的挠度方程sxb-1a:";
                dat += "\r8ω#=#1/(SUP(π,4)#D)#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#(16P#sin#(mπξ/a)#sin(nπη/b)#sin#(mπu/2a)#sin(nπv/2b))/(SUP(π,2)#mnuv#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2))#sin#(mπx/a)#sin(nπy/b);sxb-1a";
                dat += "\r4按下式sxb-2a,sxb-2b求偏导数:";
                dat += "\r8SUB(M,x)#=#-D((SUP(∂,2)#ω)/(∂#SUP(x,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(y,2))));sxb-2a";
                dat += "\r8SUB(M,y)#=#-D((SUP(∂,2)#ω)/(∂#SUP(y,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(x,2))));sxb-2b";
                dat += "\r4得弯矩方程sxb-3a,sxb-3b:";
                dat += "\r8SUB(M,x)#=#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#(16P#(SUP(m,2)/SUP(a,2)+μ#SUP(n,2)/SUP(b,2))#sin#(mπξ/a)#sin(nπη/b)#sin#(mπu/2a)#sin(nπv/2b)#sin#(mπx/a)#sin(nπy/b))/(SUP(π,4)#mnuv#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-3a";
                dat += "\r8SUB(M,y)#=#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#(16P#(μ#SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2))#sin#(mπξ/a)#sin(nπη/b)#sin#(mπu/2a)#sin(nπv/2b))#sin#(mπx/a)#sin(nπy/b))/(SUP(π,4)#mnuv#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-3b";

            }

            /* *************************均布形式荷载作用下的最大弯矩********************** */

            for (a1 = 1; a1 <= 50; a1++)
            {
                // Each series is cut at 50 terms per direction, 2500 terms in all. a1 and b1 are
                // doubles, so all the arithmetic below stays in floating point.
                for (b1 = 1; b1 <= 50; b1++)
                {
                   // With spans in millimetres, a1*1000/lx is a1 divided by the span in metres.
                   // For lx = ly = 4000 and a1 = b1 = 1, k = 0.25² + 0.25² = 0.125.
                   k = a1 * 1000 / lx * (a1 * 1000 / lx) + b1 * 1000 / ly * (b1 * 1000 / ly);
                    /******************四边简支板在集中荷载作用下的弯矩解 ************/
                    if (pnq == 0)
                    {
                        //== 0为集中荷载作用下的最大弯矩
                        if (rule == 0)
                        {
                            // Rules 0 and 1 both evaluate the series at the load point itself, so
                            // the term carries each sine factor twice. Rule 2 replaces the second
                            // pair with sin(a1*π/2)*sin(b1*π/2), the plate centre.
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) / k / k;
                        }
                        if (rule == 1)
                        {
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) / k / k;
                        }
                        if (rule == 2)
                        {
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) / k / k;
                        }
                    }
                    /******************四边简支板在均布荷载作用下的弯矩解 ************/
                    else
                    {
                        ////== 均布荷载作用下的最大弯矩
                        if (rule == 0)
                        {
                            // Patch terms add sin(a1*π*btx/(2*lx))*sin(b1*π*bty/(2*ly)) and divide
                            // by a1*b1. With btx = lx, the x factor for a1 = 1 is sin(π/2) = 1.
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * btx / 2 / lx) * Math.Sin(b1 * sita * bty / 2 / ly) / k / k / a1 / b1;
                        }
                        if (rule == 1)
                        {
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita * btx / 2 / lx) * Math.Sin(b1 * sita * bty / 2 / ly) / k / k / a1 / b1;
                        }
                        if (rule == 2)
                        {
                            d = Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) * Math.Sin(a1 * sita * btx / 2 / lx) * Math.Sin(b1 * sita * bty / 2 / ly) / k / k / a1 / b1;
                        }
                    }
                    // Mx weights each term by α² + μβ² and My by μα² + β², where α = a1/a and β =
                    // b1/b with spans in metres. d carries over from the branch just taken.
                    s = s + d * (a1 * 1000 / lx * (a1 * 1000 / lx) + m * (b1 * 1000 / ly) * (b1 * 1000 / ly));
                    ss = ss + d * (m * (a1 * 1000 / lx) * (a1 * 1000 / lx) + b1 * 1000 / ly * (b1 * 1000 / ly));

                }
            }
            if (pnq == 0)
            {    //== 集中荷载作用下的最大弯矩
                // Concentrated-load sums are scaled by 4P/(π²ab) with a and b in metres.
                s = s * 4 * pn / sita / sita / (lx / 1000) / (ly / 1000);
                ss = ss * 4 * pn / sita / sita / (lx / 1000) / (ly / 1000);
            }
            else
            {
                //== 均布荷载作用下的最大弯矩
                s = s * 16 * pq / sita / sita / sita / sita;
                // Patch-load sums are scaled by 16q/π⁴, the same factor as s, with no division by
                // the patch size.
                ss = ss * 16 * pq / sita / sita / sita / sita;
            }

            // Rounding is done by formatting to "0.000" and parsing back, so trailing zeros drop:
            // 1.2 prints as "1.2" and 2.34567 as "2.346".
            dat = dat + "\r5计算得出的作用点或均布荷载中心点处x向单位宽度上弯矩值:M<sub>x</sub>=" + Convert.ToString(double.Parse(s.ToString("0.000"))) + "kN.m";
            dat = dat + "\r5计算得出的作用点或均布荷载中心点处y向单位宽度上弯矩值:M<sub>y</sub>=" + Convert.ToString(double.Parse(ss.ToString("0.000"))) + "kN.m";

            /* *************************按两个方向的最大弯矩反算等效均布荷载***************** */
            dat += "\r3计算等效均布荷载";
            dat += "\r4(根据与均布荷载作用下作用点处最大弯矩等值的条件)";

            dat += "\r4注：均布荷载作用下作用点处的弯矩求解采用板壳理论中的四边简支矩形板的重三角级数解。";
            dat += "\r4针对四边简支板在满布荷载作用下的挠度方程sxb-1c:";
            dat += "\r8ω#=#16#SUB(q,0)/(SUP(π,6)#D)#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#sin#(mπx/a)#sin(nπy/b)/(mn#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2));sxb-1c";
            dat += "\r4按下式sxb-2a,sxb-2b求偏导数:";
            dat += "\r8SUB(M,x)#=#-D((SUP(∂,2)#ω)/(∂#SUP(x,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(y,2))));sxb-2a";
            dat += "\r8SUB(M,y)#=#-D((SUP(∂,2)#ω)/(∂#SUP(y,2))+μ#((SUP(∂,2)#ω)/(∂#SUP(x,2))));sxb-2b";
            dat += "\r4得弯矩方程sxb-5a,sxb-5b:";
            dat += "\r8SUB(M,x)#=#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#(16#SUB(q,e)#(SUP(m,2)/SUP(a,2)+μ#SUP(n,2)/SUP(b,2))#sin#(mπx/a)#sin(nπy/b))/(SUP(π,4)#mn#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-5a";
            dat += "\r8SUB(M,y)#=#SUBPL(∑,m=1,∞)#SUBPL(∑,n=1,∞)#(16#SUB(q,e)#(μ#SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2))#sin#(mπx/a)#sin(nπy/b))/(SUP(π,4)#mn#SUP((SUP(m,2)/SUP(a,2)+SUP(n,2)/SUP(b,2)),2)));sxb-5b";

            // Second series, after sxb-5a and sxb-5b: moments at the reference point for a unit
            // full uniform load. pp pairs with s and qq with ss.
            for (a1 = 1; a1 <= 50; a1++)
            {
                for (b1 = 1; b1 <= 50; b1++)
                {
                    k = a1 * 1000 / lx * (a1 * 1000 / lx) + b1 * 1000 / ly * (b1 * 1000 / ly);
                    if (rule == 0)
                    {
                        // Rules 0 and 2 put the reference point at the plate centre. There
                        // sin(a1*π/2) is about zero for even a1 (about 1.2E-16 for a1 = 2), so
                        // even terms add almost nothing and odd terms alternate in sign.
                        pp = pp + 16 * (a1 * a1 * 1000 * 1000 / lx / lx + m * b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                        qq = qq + 16 * (m * a1 * a1 * 1000 * 1000 / lx / lx + b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                    }
                    // Rule 1 puts the reference point at the load centre and keeps only odd a1 and
                    // b1. For a central load this gives the centre sums up to rounding.
                    if (rule == 1 && a1 % 2 == 1 && b1 % 2 == 1)
                    {
                        pp = pp + 16 * (a1 * a1 * 1000 * 1000 / lx / lx + m * b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                        qq = qq + 16 * (m * a1 * a1 * 1000 * 1000 / lx / lx + b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita * dx / lx) * Math.Sin(b1 * sita * dy / ly) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                    }
                    if (rule == 2)
                    {
                        pp = pp + 16 * (a1 * a1 * 1000 * 1000 / lx / lx + m * b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                        qq = qq + 16 * (m * a1 * a1 * 1000 * 1000 / lx / lx + b1 * b1 * 1000 * 1000 / ly / ly) * Math.Sin(a1 * sita / 2) * Math.Sin(b1 * sita / 2) / a1 / b1 / k / k / sita / sita / sita / sita; ;
                    }
                }
            }

            // Each equivalent load is the computed moment divided by the moment of a unit uniform
            // load. With rule 1 and dx = 0, both s and pp are zero, so px becomes NaN.
            px = s / pp;
            py = ss / qq;
            dat = dat + "\r5由x向最大弯矩等值算出的等效均布荷载为:q<sub>e</sub>=" + Convert.ToString(double.Parse(px.ToString("0.000"))) + "Kpa";
            dat = dat + "\r5由y向最大弯矩等值算出的等效均布荷载为:q<sub>e</sub>=" + Convert.ToString(double.Parse(py.ToString("0.000"))) + "Kpa";
            // The larger of the two governs. On a tie, or when px is NaN, py is taken.
            if (px > py)
            {
                pl = px;
            }
            else
            {
                pl = py;
            }
            // The final value is rounded the same way as the moments and returned with the whole
            // report; dx and dy keep any values set above.
            dat = dat + "\r5最后取两者较大值，得:q<sub>e</sub>=" + Convert.ToString(double.Parse(pl.ToString("0.000"))) + "Kpa";
            return dat;
        }
    }
}
