/*
 * Reads an XML description of a steel frame column into public fields and turns it into a report
 * on the column's effective length factor. The constructor stores the height, the beam stiffness
 * sums, the sway type, the bending axis, the base condition, the column section and the upper and
 * lower beam lists. OutText must run after it, because it reads those fields. OutText lists the
 * given data and fixed notes, then appends resMu. resMu forms the stiffness ratios K1 and K2 and
 * solves a characteristic equation by bisection: _f2 with GetUnSecundFramePillarLenCo for a
 * no-sway frame, _f1 with GetSecundFramePillarLenCo for a sway frame.
 */
using System;
using System.IO;
using System.Xml;

namespace Commond.MajorClass.Other
{
    public class frameLData
    {
        /// <summary>
        /// Column height in metres; resMu multiplies it by 1000 to work in millimetres.
        /// </summary>
        public double H;
        /// <summary>
        /// Sum of the upper beams' line stiffnesses in mm³, used as read; resMu divides it by the
        /// column line stiffness to get K1.
        /// </summary>
        public double EIu;
        /// <summary>
        /// Lower counterpart of EIu; resMu uses it only when down is 0.
        /// </summary>
        public double EId;
        public int typ;    //柱计算长度系数计算类型\r\n ="无侧移"||"有侧移"
        public int dir; //柱受弯方向\r\n = "强轴"||"弱轴"
        public int down; //柱下端状态\r\n ="中间层柱"||"与基础铰接"||"与基础刚接"||"平板支座"
        public beamList beamU;
        public beamList beamD;
        public section.SecData sec;
        /// <summary>
        /// Visits every element once and fills fields by element name, ignoring names it does not
        /// know. A field whose element is absent keeps its default of 0 or null.
        /// </summary>
        public frameLData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            // ReadOuterXml already leaves the reader on the node after the subtree. Setting
            // skipRead makes the next pass skip Read() so that node is still examined and not
            // lost.
            bool skipRead = false;
            while (skipRead || reader.Read())
            {
                skipRead = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "框架柱计算长度系数信息":
                            // Any Type value other than exactly 无侧移, including a missing
                            // attribute, gives typ 1 (sway). col_Direction follows the same
                            // pattern, so anything other than 强轴 gives dir 1.
                            if (reader["Type"] == "无侧移")
                            {
                                typ = 0;
                            }
                            else//有侧移
                            { 
                                typ = 1;
                            }
                            if (reader["col_Direction"] == "强轴")
                            {
                                dir = 0;
                            }
                            else//弱轴
                            { 
                                dir = 1;
                            }
                            break;


                        case "col_Height":
                            H = Convert.ToDouble(reader.ReadString());
                            break;
                        case "end_Type":
                            // Text matching none of the four cases leaves down unchanged, so by
                            // default the column is treated as an interior storey column.
                            switch (reader.ReadString())
                            { 
                                case "中间层柱":
                                    down = 0;
                                    break;
                                case "与基础铰接":
                                    down = 1;
                                    break;
                                case "与基础刚接":
                                    down = 2;
                                    break;
                                case "平板支座":
                                    down = 3;
                                    break;
                            }
                            break;
                        case "EIu":
                            EIu = Convert.ToDouble(reader.ReadString());
                            break;
                        case "EId":
                            EId = Convert.ToDouble(reader.ReadString());
                            break;
                        case "框架柱截面信息":
                            // Takes the whole element, children included, as a string for SecData
                            // to parse itself.
                            string s_sec = reader.ReadOuterXml();
                            skipRead = true;
                            sec = new section.SecData(s_sec);
                            break;
                        case "柱上端梁截面库信息":
                            beamList bU = new beamList();
                            string s_bU = reader.ReadOuterXml();
                            skipRead = true;
                            // A separate reader over just this subtree means re_File sees only the
                            // beam list and not the rest of the document.
                            XmlReader readerbU = XmlReader.Create(new StringReader(s_bU));
                            bU.re_File(ref readerbU);
                            beamU = bU;
                            break;
                        case "柱下端梁截面库信息":
                            beamList bD = new beamList();
                            string s_bD = reader.ReadOuterXml();
                            skipRead = true;
                            XmlReader readerbD = XmlReader.Create(new StringReader(s_bD));
                            bD.re_File(ref readerbD);
                            beamD = bD;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Formats a number for the report. Magnitudes strictly between 1e-4 and 10000 get three
        /// decimals, magnitudes below 1e-20 become "0", and all others use power-of-ten notation.
        /// </summary>
        public static string ftostr(double a)
        {
            string ad;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 1e-4)
                ad = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1e-20)
                    ad = "0";
                else
                {
                    // For example, 12345.678 formats as "1.2346e+004". The split gives exponent 4,
                    // so the result is "1.2346*SUP(10,4)".
                    ad = a.ToString("e4");
                    string[] bdd = ad.Split('e');
                    int n = Convert.ToInt32(bdd[1]);
                    ad = bdd[0] + "*SUP(10," + n.ToString() + ")";
                }
            }
            // Negatives are parenthesised, so -2.5 gives "(-2.500)" and it can sit after an
            // operator in the report formulas.
            if (a < 0.0) { ad = "(" + ad + ")"; }
            return ad;
        }
        /// <summary>
        /// A plainer variant: three decimals inside (1e-8, 1e8), otherwise the raw "e4" form, with
        /// no SUP markup and no parentheses.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string ad;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                ad = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1e-20)
                    ad = "0";
                else
                {
                    ad = a.ToString("e4");
                }
            }
            return ad;
        }
        /// <summary>
        /// Characteristic function for a sway column: (36·K1·K2 − x²)·sin x + 6·(K1+K2)·x·cos x. A
        /// root x gives the effective length factor π/x.
        /// </summary>
        public double _f1(double K1, double K2, double x)//有侧移框架柱计算公式
        {
            return (36 * K1 * K2 - x * x) * Math.Sin(x) + 6 * (K1 + K2) * x * Math.Cos(x);
        }
        public double GetSecundFramePillarLenCo(double K1, double K2)//有侧移框架柱计算长度系数
        {
            // Bisection for the root of _f1 on [0.01, π]. Every root found there gives a factor of
            // at least 1. It returns -1 when K is negative or the ends do not differ in sign.
            double delt = 0.0001, left = 0.01, right = Math.PI, mid;
            if (K1 < 0 || K2 < 0) return -1;//K1,K2负值没有意义
            if (K1 < 1e-10 && K2 < 1e-10) return Double.MaxValue;//是两个固定端(或底端与基础刚接)
            // Ratios above 10 are capped at 10, so very stiff beams act like a fixed end and the
            // function values stay bounded.
            if (K1 > 10) K1 = 10;
            if (K2 > 10) K2 = 10;
            while (1 == 1)
            {
                if (_f1(K1, K2, left) * _f1(K1, K2, right) > 0)
                    return -1;
                // The loop ends when the function value at an end, not the interval width, is
                // within 1e-4. The answer is π divided by that end.
                if (Math.Abs(_f1(K1, K2, left)) <= delt) return Math.PI / left;
                if (Math.Abs(_f1(K1, K2, right)) <= delt) return Math.PI / right;
                mid = (left + right) / 2;
                // Keeps the half whose ends still differ in sign. Both ends are evaluated again on
                // the next pass.
                if (_f1(K1, K2, mid) * _f1(K1, K2, right) > 0)
                    right = mid;
                else
                    left = mid;
            }
        }
        /// <summary>
        /// Characteristic function for a no-sway column: (x² + 2(K1+K2) − 4K1K2)·x·sin x −
        /// 2((K1+K2)x² + 4K1K2)·cos x + 8K1K2.
        /// </summary>
        public double _f2(double K1, double K2, double x)//无侧移框架柱计算公式
        {
            double temp1 = (x * x + 2 * (K1 + K2) - 4 * K1 * K2) * x * Math.Sin(x);
            double temp2 = 2 * ((K1 + K2) * x * x + 4 * K1 * K2) * Math.Cos(x);
            return temp1 - temp2 + 8 * K1 * K2;
        }
        public double GetUnSecundFramePillarLenCo(double K1, double K2)//无侧移框架柱计算长度系数
        {
            // Searching [π, 2π] limits the factor π/x to between 0.5 and 1. For K1 = K2 = 0 the
            // function is x³·sin x, which is about 0 at π, so the first check returns 1.
            double delt = 0.0001, left = Math.PI, right = 2 * Math.PI, mid;
            if (K1 < 0 || K2 < 0) return -1;//K1,K2负值没有意义
            if (K1 > 10) K1 = 10;
            if (K2 > 10) K2 = 10;
            while (1 == 1)
            {
                if (_f2(K1, K2, left) * _f2(K1, K2, right) > 0)
                    return -1;
                if (Math.Abs(_f2(K1, K2, left)) <= delt) return Math.PI / left;
                if (Math.Abs(_f2(K1, K2, right)) <= delt) return Math.PI / right;
                mid = (left + right) / 2;
                if (_f2(K1, K2, mid) * _f2(K1, K2, right) > 0)
                    right = mid;
                else left = mid;
            }
        }
        public string resMu()
        {
            string retxt = "", st_low = "";
            double Len_Co = 0, Val_K1 = 0, Val_K2 = 0;
            // The second moment of area in mm⁴ is divided by the height in mm. For example, Ix =
            // 1e8 mm⁴ and H = 4 m give 1e8 / 4 / 1000 = 25000 mm³.
            double I = sec.sec_Ret.o_Ix / H/ 1000;
            if (dir == 1) 
                I = sec.sec_Ret.o_Iy / H/1000;
            if (dir == 1){
                retxt += "\r4柱截面的抗弯刚度为I=" + ftostr_s(sec.sec_Ret.o_Iy) + "mm⁴;";
                retxt += "\r8I/H#=#" + ftostr(sec.sec_Ret.o_Iy) + "/(" + ftostr(H*1000) + ")#=#" + ftostr(I) + ";";}
            else
            {
                retxt += "\r4柱截面的抗弯刚度为I=" + ftostr_s(sec.sec_Ret.o_Ix) + "mm⁴;";
                retxt += "\r8I/H#=#" + ftostr(sec.sec_Ret.o_Ix) + "/(" + ftostr(H*1000) + ")#=#" + ftostr(I) + ";";
            }
            retxt += "\r4即柱线刚度:" + I.ToString("f3") + "mm³";
            Val_K1 = EIu;
            retxt += "\r4上端梁线刚度和:" + Val_K1.ToString("f3") + "mm³";
            Val_K1 /= I;
            retxt += "\r4上端梁线刚度和与柱线刚度之比:" + Val_K1.ToString("f3");
            // down 0 uses the real lower beams. A pinned base uses 0, a flat-plate support 0.1,
            // and a fixed base 10, which matches the cap the solvers apply.
            if (down == 0)
            {
                Val_K2 = EId;
                retxt += "\r4下端梁线刚度和:" + Val_K2.ToString("f3") + "mm³";
                Val_K2 /= I;
            }
            if (down == 1)//铰接
            {
                Val_K2 = 0.0;
                retxt += "\r4底层柱与基础铰接，取下端梁线刚度和与柱线刚度之比为:" + Val_K2.ToString("f3");
            }
            if (down == 3)//支座
            {
                Val_K2 = 0.1;
                retxt += "\r4底层柱，基础为平板支座时，取下端梁线刚度和与柱线刚度之比为:" + Val_K2.ToString("f3");
            }
            if (down == 2)//刚接
            {
                Val_K2 = 10.0;
                retxt += "\r4底层柱与基础刚接，取下端梁线刚度和与柱线刚度之比为:" + Val_K2.ToString("f3");
            }
            retxt += "\r4下端梁线刚度和与柱线刚度之比:" + Val_K2.ToString("f3");
            if (typ == 0)//无侧移框架
            {
                Len_Co = GetUnSecundFramePillarLenCo(Val_K1, Val_K2);
                // Both solvers return -1 for negative ratios or no bracketed root, so any result
                // that is not positive is reported as out of range.
                if (Len_Co <= 0)
                    retxt += "\r5计算数据超范围！";
                else
                    retxt += "\r5根据规范附录D表D-1得计算长度系数:" + Len_Co.ToString("f3");
            }
            else//有侧移框架
            {
                Len_Co = GetSecundFramePillarLenCo(Val_K1, Val_K2);
                if (Len_Co <= 0)
                    retxt += "\r5计算数据超范围！";
                else
                    retxt += "\r5根据规范附录D表D-2得计算长度系数:" + Len_Co.ToString("f3");
            }
            return retxt; 
        }
        /// <summary>
        /// Assembles the full report. Each line begins with "\r" and a digit code, followed by the
        /// heading, the given data, the beams at each end, four fixed notes, then resMu's output.
        /// sec and beamU must be set, and beamD must be set when down is 0.
        /// </summary>
        public string OutText()
        {
            string retxt = "";
            retxt += "\r4根据《钢结构设计规范GB50017-2003》5.3节及附录D";
            retxt += "\r2已知参数";
            if (typ == 0)
            {
                retxt += "\r4框架柱类型:无侧移框架柱";
            }
            else
            {
                retxt += "\r4框架柱类型:有侧移框架柱";
            }
            retxt += "\r4柱截面:" + sec.OriData.Sec_Name;
            if (dir == 0)
            {
                retxt += ",柱受弯方向为强轴";
            }
            else
            {
                retxt += ",柱受弯方向为弱轴";
            }
            retxt += "\r4柱高:" + H.ToString("f3")+"m";
            if (down == 1)
            {
                retxt += "\r4柱下端与基础铰接";
            }
            if (down == 2)
            {
                retxt += "\r4柱下端与基础刚接";
            }
            if (down == 3)
            {
                retxt += "\r4柱下端为平板支座";
            }
            retxt += "\r\r4柱上端相交的梁有";
            // beamU is read without a null check, so input missing the upper-beam element throws
            // here.
            for (int i = 0; i < beamU.Count; i++)
            {
                retxt += "\r4------梁" + (i + 1).ToString();
                // Each list entry is wrapped in beamData to read its section, length L, axial
                // force N, bending axis, column connection and far-end condition.
                beamData be = new beamData(this.beamU[i]);
                retxt += "\r4截面:" + be.sec.OriData.Sec_Name;
                retxt += "\r4梁长:" + be.L.ToString("f3") + "m";
                retxt += "\r4受轴力:" + be.N.ToString("f3") + "kN";
                if (be.dir == 0)
                {
                    retxt += "\r4受弯方向为强轴";
                }
                else
                {
                    retxt += "\r4受弯方向为弱轴";
                }
                // con 0 is printed as rigid to the column and any other value as pinned.
                if (be.con == 0)
                {
                    retxt += "\r4与柱刚接";
                }
                else
                {
                    retxt += "\r4与柱铰接";
                }
                // Only d_con values 0, 1 and 2 print a far-end line. Any other value prints
                // nothing.
                if (be.d_con==0)//刚接
                {
                    retxt += "\r4远端刚接";
                }
                if(be.d_con==1)//铰接
                { 
                    retxt += "\r4远端铰接";
                }
                if(be.d_con==2)//支座
                { 
                    retxt += "\r4远端嵌固";
                }
                retxt += "\r";
            }
            // Lower beams are listed only for an interior column, the only case where resMu uses
            // EId, so beamD may stay null for a base column.
            if (down == 0)
            {
                retxt += "\r\r4柱下端相交的梁有";
                for (int i = 0; i < beamD.Count; i++)
                {
                    retxt += "\r4------梁" + (i + 1).ToString();
                    beamData be = new beamData(this.beamD[i]);
                    retxt += "\r4截面:" + be.sec.OriData.Sec_Name;
                    retxt += "\r4梁长:" + be.L.ToString("f3") + "m";
                    retxt += "\r4受轴力:" + be.N.ToString("f3") + "kN";
                    if (be.dir == 0)
                    {
                        retxt += "\r4受弯方向为强轴";
                    }
                    else
                    {
                        retxt += "\r4受弯方向为弱轴";
                    }
                    if (be.con == 0)
                    {
                        retxt += "\r4与柱刚接";
                    }
                    else
                    {
                        retxt += "\r4与柱铰接";
                    }
                    if (be.d_con == 0)//刚接
                    {
                        retxt += "\r4远端刚接";
                    }
                    if (be.d_con == 1)//铰接
                    {
                        retxt += "\r4远端铰接";
                    }
                    if (be.d_con == 2)//支座
                    {
                        retxt += "\r4远端嵌固";
                    }
                    retxt += "\r";
                }
            }
            retxt += "\r4说明：";
            retxt += "\r41、本计算书仅考虑与柱子直接相连的横梁的约束作用，略去不直接与该柱子连接的横梁约束影响。";
            retxt += "\r42、对带有摇摆柱的框架中的框架柱计算长度系数计算时，应考虑增大系数。";
            retxt += "\r43、与计算柱同层的其他柱或与计算柱连续的上下层柱的稳定承载力有潜力时，可利用这些柱的支持作用，对计算柱的计算长度系数进行折减。";
            retxt += "\r44、当梁与柱的连接为半刚性构造时，确定柱计算长度应考虑节点连接的特性。";
            retxt += "\r2计算结果";
            // The computed section comes last, after the given data and notes.
            retxt += resMu();
            retxt += "\r4计算结束！";
            return retxt;
        }
    }
}
