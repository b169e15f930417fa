/*
 * Parses an XML description of a cantilever slab under a local load into public fields, then turns
 * those fields into a step-by-step report of the equivalent uniformly distributed load. The
 * constructor has to run before OutText, because OutText reads every field and never checks
 * whether it was filled. When the worst-position flag is set, OutText overwrites dx and dy, so a
 * later call sees the changed values. ftostr and ftostr_s format numbers for the lines that
 * substitute values into formulas. The report is one string; each line starts with a carriage
 * return and a digit, and formula lines use tokens such as SUB, SUP and #.
 */
using System;
using System.Xml;
using System.IO;

namespace Commond.MajorClass.Other
{
    /// <summary>
    /// 悬臂板之宝
    /// </summary>
    public class XbbData
    {
        #region 公开变量
        /// <summary>
        /// 悬臂板板长
        /// </summary>
        public double lx;

        /// <summary>
        /// 悬臂板板宽
        /// </summary>
        public double ly;

        /// <summary>
        /// 荷载作用面平行于非支承边宽度
        /// </summary>
        public double btx;

        /// <summary>
        /// 荷载作用面平行于支承边宽度
        /// </summary>
        public double bty;

        /// <summary>
        /// 荷载作用面中心至支承边距离
        /// </summary>
        public double dx;

        /// <summary>
        /// 荷载作用面中心至侧边距离
        /// </summary>
        public double dy;

        /// <summary>
        /// 板厚度
        /// </summary>
        public double h;

        /// <summary>
        /// 荷载作用面垫层厚度
        /// </summary>
        public double s;

        /// <summary>
        /// 相邻局部荷载中心距
        /// </summary>
        public double e;

        /// <summary>
        /// 集中荷载大小
        /// </summary>
        public double pn;

        /// <summary>
        /// 均布荷载大小
        /// </summary>
        public double pq;

        /// <summary>
        /// 1==有相邻局部荷载
        /// </summary>
        public int xl;

        /// <summary>
        /// 1==考虑荷载最不利位置
        /// </summary>
        public int bl;

        /// <summary>
        /// 0==荷载为集中
        /// </summary>
        public int pnq;
        #endregion

        #region 公开函数

        /// <summary>
        /// 将整数转化为字符串
        /// </summary>
        /// <param name="a">整数</param>
        /// <returns>返回于整数的字符串</returns>
        public static string itostr(int a)
        {
            // The "d" specifier gives plain digits with no group separators, so 12345 becomes
            // "12345" and -7 becomes "-7".
            return a.ToString("d");
        }

        /// <summary>
        /// 将浮点数转化为字符串
        /// </summary>
        /// <param name="a">双精度浮点数</param>
        /// <returns>返回于浮点数的字符串</returns>
        public static string ftostr(double a)
        {
            string b;
            // Only magnitudes strictly between 0.0001 and 10000 get three decimals, so 12.5 gives
            // "12.500". Exactly 10000 or 0.0001 falls through to the scientific branch.
            if (Math.Abs(a)<10000 && Math.Abs(a)>0.0001)
            {//判断数据的大小
                b=a.ToString("f3");
            }
            else if (Math.Abs(a)<1e-20)
            {
                // Magnitudes below 1e-20 are printed as a bare zero rather than as a tiny
                // exponent.
                b="0";
            }
            else
            {//将数据化为科学计数法
                // "e4" produces a mantissa and a signed, zero-padded exponent such as
                // "1.2346e+004". Converting the exponent part to int drops the plus sign and the
                // padding, so 12345.6 ends up as "1.2346*SUP(10,4)".
                b=a.ToString("e4");
                string[] c=b.Split('e');
                int d=Convert.ToInt32(c[1]);
                b=c[0]+"*SUP(10,"+d.ToString()+")";
            }
            // Negative values are wrapped in parentheses so they can follow a "+" or "*" inside a
            // formula line, so -2.5 gives "(-2.500)".
            if (a<0)
            {//是否括起来
                b="("+b+")";
            }
            return b;
        }

        /// <summary>
        /// 将浮点数转化为字符串
        /// </summary>
        /// <param name="a">双精度浮点数</param>
        /// <returns>返回于浮点数的字符串</returns>
        public static string ftostr_s(double a)
        {
            string b;
            // Uses a wider plain-decimal window (1e-8 to 1e8) than ftostr. Outside it, the raw
            // "e4" text is returned without the SUP rewrite and without parentheses, so 1e9 gives
            // "1.0000e+009".
            if (Math.Abs(a) < 1e+8 && Math.Abs(a) > 1e-8)
            {//判断数据的大小
                b = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                b = "0";
            }
            else
            {//将数据化为科学计数法
                b = a.ToString("e4");
            }
            return b;
        }


        public XbbData(string xmlData)
        {
            XmlReader xr = XmlReader.Create(new StringReader(xmlData));

            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    switch (xr.Name)
                    {
                        case ("悬臂板等效均布荷载"):
                            // A missing attribute reads as null and fails the comparison, so the
                            // flag falls to 0.
                            if (xr["Position"] == "最不利位置")
                            {
                                bl = 1;
                            }
                            else
                            {
                                bl = 0;
                            }
                            if (xr["Next_load"] == "是")
                            {
                                xl = 1;
                            }
                            else
                            {
                                xl = 0;
                            }
                            break;
                        case ("荷载信息"):
                            // Any Type other than 集中荷载, including a missing attribute, selects the
                            // distributed-load path (pnq = 1).
                            if (xr["Type"] == "集中荷载")
                            {
                                pnq = 0;
                            }
                            else
                            {
                                pnq = 1;
                            }
                            break;
                        case ("T"):
                            h = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("Lx"):
                            lx = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("Ly"):
                            ly = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("N"):
                            // Scaled on input: N text of 20000 stores pn = 20, and q text of 0.005
                            // stores pq = 5. The report prints these stored values directly.
                            pn = Convert.ToDouble(xr.ReadString()) / 1000;
                            break;
                        case ("q"):
                            pq = Convert.ToDouble(xr.ReadString()) * 1000;
                            break;
                        case ("btx"):
                            btx = Convert.ToDouble(xr.ReadString());
                            break;                        
                        case ("bty"):
                            bty = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("dx"):
                            dx = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("dy"):
                            dy = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("s"):
                            s = Convert.ToDouble(xr.ReadString());
                            break;
                        case ("e"):
                            e = Convert.ToDouble(xr.ReadString());
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Builds the whole report in one pass and returns it. When is_simple is true, the lines
        /// that substitute numbers into each formula are left out, but the formula and result lines
        /// stay. lx and ly are shown divided by 1000 with an "m" unit; the other lengths are shown
        /// as stored, with "mm".
        /// </summary>
        public string OutText(bool is_simple)
        {
            string d = "";
            // The digit after each \r is a marker left for whatever renders the text. In this
            // method 2 and 3 precede headings, 4 and 5 precede plain and result lines, and 8
            // precedes formula lines.
            d += "\r2已知参数";
            d+="\r4悬臂板板长l<sub>x</sub>:"+Convert.ToString(lx/1000)+"m";
            d+="\r4悬臂板板宽l<sub>y</sub>:"+Convert.ToString(ly / 1000) + "m";
            d+="\r4板厚度h:"+Convert.ToString(h)+"mm";
            d+="\r4荷载作用面平行于非支承边宽度b<sub>tx</sub>:"+Convert.ToString(btx)+"mm";
            d+="\r4荷载作用面平行于支承边宽度b<sub>ty</sub>:"+Convert.ToString(bty)+"mm";
            
            if(bl==0)
            {
                d+="\r4荷载作用面中心至支承边距离d<sub>x</sub>为:"+Convert.ToString(dx)+"mm";
                d+="\r4荷载作用面中心至侧边距离d<sub>y</sub>(两值中取较小值)为:"+Convert.ToString(dy)+"mm";
            }
            else
            {
                d+="\r4考虑荷载最不利位置，荷载位于悬臂端的角部。";
                // These assignments write back into the fields, so the load centre stays moved for
                // later use. With lx 1500, btx 200 and bty 300 they give dx = 1400 and dy = 150.
                dx = lx - btx/2;
                dy = bty / 2;
            }
            
            d+="\r4荷载作用面垫层厚度s:"+Convert.ToString(s)+"mm";
            if (xl == 1)
            {
                d += "\r4有相邻局部荷载，相邻局部荷载中心距e为:" + Convert.ToString(e) + "mm";
            }
            if (pnq == 0)
            {
                d += "\r4荷载作用面上承受集中荷载N，集中荷载F大小为:" + Convert.ToString(pn) + "kN";
            }
            else
            {
                d += "\r4荷载作用面上承受均布荷载q，均布荷载q大小为:" + Convert.ToString(pq) + "kN/m²";
            }
            double b;
            d+="\r4荷载作用面计算宽度b<sub>cy</sub>:";
            // With bty 300, s 50 and h 100 this gives bcy = 500.
            b=bty+2*s+h;
            d+="\r4根据《建筑结构荷载规范》GB50009-2001附录B中公式:";
            d += "\r8SUB(b,cy)#=#SUB(b,ty)+2s+h;2";
            if (!is_simple)
            {
                d += "\r8SUB(b,cy)#=#" + ftostr(bty) + "+2*" + ftostr(s) + "+" + ftostr(h) + "#=#" + ftostr(b) + "mm;";
            }
            d += "\r4b<sub>cy</sub>="+Convert.ToString(b)+"mm";
            // When half of bcy reaches the side distance dy, bcy is cut. It becomes the whole ly
            // if half also reaches ly - dy, otherwise dy + 0.5bcy. With bcy 500, dy 150 and ly
            // 2000: 250 >= 150 but 250 < 1850, so bcy = 400.
            if (0.5*b>=dy)
            {
                d+="\r40.5b<sub>cy</sub>>d<sub>y</sub>，应取板件尺寸:";
                if (0.5*b>=ly-dy)
                {
                    b=ly;
                }
                else
                {
                    b=dy+0.5*b;
                }
                d+="\r4b<sub>cy</sub>="+Convert.ToString(b)+"mm";
            }
            d += "\r2计算等效均布荷载";
            double b_zz,b1, b2;
            d+="\r3计算荷载有效分布宽度";
            // With bcy 400 and dx 1400 this gives b = 3200.
            b_zz=b+2*dx;
            d+="\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-7:";
            d+="\r8b#=#SUB(b,cy)+2x;B.0.5-7";
            if (!is_simple)
            {
                d += "\r8b#=#" + ftostr(b) + "+2*" + ftostr(dx) + "#=#" + ftostr(b_zz) + "mm;";
            }
            d+="\r5板上荷载有效分布宽度:b="+Convert.ToString(b_zz)+"mm";
            // With b 3200, dy 150 and ly 2000: 150 < 1600 and 1850 is not below 1600, so b1 = 1600
            // + 150 = 1750.
            if(dy<b_zz/2)
            {
                if(ly-dy<b_zz/2)
                {
                    b1=ly;
                }
                else
                {            
                    b1=0.5*b_zz+dy;
                }
                d+="\r4局部荷载在板的非支座边附近,荷载有效分布宽度b要进行折减";
                d += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-5:";
                d += "\r8SUP(b,')#=#1/2#b+d;B.0.5-5";
                if (!is_simple)
                {
                    d += "\r8SUP(b,')#=#1/2*" + ftostr(b_zz) + "+" + ftostr(dy) + "#=#" + ftostr(b1) + "mm;";
                }
                d += "\r5折减后的有效分布宽度为:b=" + Convert.ToString(b1) + "mm";
            }
            else
            {
                b1=b_zz;
            }
            if(xl==1)
            {
                // The test uses the unreduced b_zz, while the reduced width averages b1 with e.
                // With b1 1750 and e 1000, this gives b2 = 1375.
                if (e < b_zz)
                {
                    b2 = 0.5 * b1 + 0.5 * e;
                    d += "\r4相邻局部荷载中心距e小于b,荷载有效分布宽度b要进行折减";
                    d += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-6:";
                    d += "\r8SUP(b,')#=#1/2#b+1/2#e;B.0.5-6";
                    if (!is_simple)
                    {
                        d += "\r8SUP(b,')#=#1/2*" + ftostr(b1) + "+1/2*" + ftostr(e) + "#=#" + ftostr(b2) + "mm;";
                    }

                    d += "\r5折减后的有效分布宽度为:b=" + Convert.ToString(b2) + "mm";
                }
                else
                {
                    b2 = b1;
                }
            }
            else
            {
                b2=b1;
            }
            
            double b3;
            // A final cap keeps the width used for the load no larger than the slab width ly.
            if(b2>ly)
            {
                b3=ly;
                d+="\r4荷载有效分布宽度大于板宽，要进行折减";
                d += "\r5折减后的有效分布宽度为:b=" + Convert.ToString(b3) + "mm";
            }
            else
            {
                b3=b2;
            }
            double m;
            d+="\r3计算悬臂板上弯矩最大值";
            if(pnq==0)
            {
                // Moment is load times lever arm dx in kN·mm; pn 20 and dx 1400 give 28000,
                // reported as 28 kN·m.
                m=pn*dx;
                d += "\r4局部荷载为集中荷载，悬臂板在集中荷载作用下的弯矩最大值M<sub>max</sub>:";
                if (!is_simple)
                {
                    d += "\r8SUB(M,max)#=#" +ftostr(pn)+ "*"+ftostr(dx)+"#=#"+ftostr(m)+"#kN.mm;";
                }
                // Formatting to three decimals and parsing back rounds the value and drops
                // trailing zeros, so 28.000 prints as "28".
                d += "\r5M<sub>max</sub>=" +Convert.ToString(double.Parse((m / 1000).ToString("f3"))) +"kN.m";
            }
            else
            {
                // The distributed load is first turned into a resultant over the btx by bty patch,
                // then multiplied by dx in the same kN·mm units as the concentrated case.
                m=pq/1000000*btx*bty*dx;
                d += "\r4局部荷载为均布荷载，先将其化为集中荷载，悬臂板在集中荷载作用下的弯矩最大值M<sub>max</sub>:";
                if (!is_simple)
                {
                    d += "\r8SUB(M,max)#=#" + ftostr(pq) + "/1000000.0*"+ftostr(btx)+"*"+ftostr(bty)+"*"+ftostr(dx)+"#=#"+ftostr(m)+"#kN.mm;";
                }

                d += "\r5M<sub>max</sub>=" + Convert.ToString(double.Parse((m / 1000).ToString("f3"))) + "kN.m";
            }
            double q1;
            // Solves M = q·b·lx²/2 for q and rescales. With M 28000, b3 1375 and lx 1500 this
            // gives about 18.101. A zero b3 or lx yields infinity or NaN instead of throwing.
            q1=m*2/b3/lx/lx*1000000;
            d+="\r3计算等效均布荷载";
            d+="\r4根据弯矩等效，即局部荷载下支座弯矩与有效分布宽度范围内满布荷载下的支座弯矩相等的原则，得:";
            if (!is_simple)
            {
                d += "\r8SUB(q,e)#=#" + ftostr(m) + "*2/(" + ftostr(b3) + "*SUP(" + ftostr(lx / 1000) + ",2))#=#" + ftostr(q1) + "Kpa;";
            }
            d+="\r5q<sub>e</sub>="+Convert.ToString(double.Parse(q1.ToString("f3")))+"Kpa";

            return d;

        }

        #endregion
    }
}
