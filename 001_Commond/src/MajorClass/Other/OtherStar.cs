using System;
using System.IO;

namespace Commond.MajorClass.Other
{
    //桁架杆计算长度系数
    public class Member_trussL
    {
        public Member_trussL() { }
        /// <summary>
        /// The trusslData constructor does all of the parsing and OutText does all of the
        /// formatting. XML that lacks the expected elements still produces a report, built from
        /// fields left at zero.
        /// </summary>
        public string calResult(string xmlDat)
        {
            trusslData Member_truss = new trusslData(xmlDat);
            return Member_truss.OutText();
        }
    }

    //桁架杆数据
    public class trusslData
    {
        //另一杆压力
        public double N1, N2;
        //杆件类型
        public int type;
        /// <summary>
        /// Direction code: 0 is in plane, 1 is out of plane, 2 is an inclined plane. OutText reads
        /// it only when type is 0.
        /// </summary>
        public int poi;
        /// <summary>
        /// Crossing case 0 to 3, taken from the trussType element. OutText reads it only when type
        /// is 2.
        /// </summary>
        public int cro;
        /// <summary>
        /// OutText's parameter section fills poi_s, and its factor section reads it back.
        /// </summary>
        public string type_s, poi_s, cro_s;
        //构造函数
        public trusslData()
        {
            N1 = 10;
            N2 = 5;
            type = 0;
            poi = 0;
            cro = 0;
        }

        //读取XML数据构造
        public trusslData(string xmlData)
        {
            System.IO.StringReader sr = new System.IO.StringReader(xmlData);
            System.Xml.XmlReader r = System.Xml.XmlReader.Create(sr);
            while (r.Read())
            {
                switch (r.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        switch (r.Name)
                        {
                            case "桁架杆计算长度系数":
                                // If the Type attribute is missing, the indexer returns null, no
                                // case matches, and type stays 0.
                                switch (r["Type"])
                                {
                                    case "单系非支座腹杆":
                                        type = 0;
                                        break;
                                    case "K型杆件平面外":
                                        type = 1;
                                        break;
                                    case "交叉腹杆":
                                        type = 2;
                                        break;
                                }
                                break;
                            case "N1":
                                N1 = Convert.ToDouble(r.ReadString());
                                break;
                            case "N2":
                                N2 = Convert.ToDouble(r.ReadString());
                                break;
                            case "Dir":
                                switch (r.ReadString())
                                {
                                    case "桁架平面内":
                                        poi = 0;
                                        break;
                                    case "桁架平面外":
                                        poi = 1;
                                        break;
                                    case "斜平面":
                                        poi = 2;
                                        break;
                                }
                                break;
                            case "trussType":
                                switch (r.ReadString())
                                {
                                    case "另一杆受压,相同截面,都不中断":
                                        cro = 0;
                                        break;
                                    case "另一杆受压,并中断":
                                        cro = 1;
                                        break;
                                    case "另一杆受拉,相同截面,都不中断":
                                        cro = 2;
                                        break;
                                    case "另一杆受拉,并中断":
                                        cro = 3;
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
        }

        //数字转文本
        public static string ftostr(double a)
        {
            string A;
            // Both bounds are strict, so exactly 0.0001 or 10000 takes the exponent path.
            // Magnitudes below 1e-20 print as "0".
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                A = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                A = "0";
            }
            else
            {
                A = a.ToString("e4");
                string[] ArrayA = A.Split('e');
                int intA = Convert.ToInt32(ArrayA[1]);
                A = ArrayA[0] + "*SUP(10," + intA.ToString() + ")";
            }
            // Negative values are wrapped so they can follow an operator safely; -0.5 becomes
            // "(-0.500)".
            if (a < 0) A = "(" + A + ")";
            return A;
        }
        /// <summary>
        /// Formats a value for plain display. The fixed-point range is wider (1e-8 to 1e8), there
        /// are no parentheses, and the exponent stays in raw form, so 1e9 becomes "1.0000e+009".
        /// </summary>
        public static string ftostr_s(double a)
        {
            string A;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                A = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                A = "0";
            }
            else
            {
                A = a.ToString("e4");
            }
            return A;
        }

        //输出计算书
        public string OutText()
        {
            string outStr;
            double L = 1;
            //计算依据
            outStr = "\r4计算依据为《钢结构设计规范GB50017-2003》5.3节";
            outStr += "\r2已知参数";
            if (type == 0)
            {
                outStr += "\r4杆件类型:单系非支座腹杆 ";
                if (poi == 0)
                {
                    outStr += "\r4计算方向：桁架平面内";
                    // poi_s has to be set here, because the factor section further down reads it
                    // when type is 0.
                    poi_s = "桁架平面内";
                }
                else if (poi == 1)
                {
                    outStr += "\r4计算方向：桁架平面外";
                    poi_s = "桁架平面外";
                }
                else
                {
                    outStr += "\r4计算方向：斜平面";
                    poi_s = "斜平面";
                }
            }
            else if (type == 1)
            {
                outStr += "\r4杆件类型:K型杆件平面外 ";
                outStr += "\r4较大内力为:" + ftostr_s(N1) + "N";if(N1<0)outStr+="(负值表示内力为拉力)";
                outStr += "\r4较小内力为:" + ftostr_s(N2) + "N";if(N2<0)outStr+="(负值表示内力为拉力)";
            }
            else
            {
                outStr += "\r4杆件类型:交叉腹杆 ";
                // A cro value outside 0 to 3 prints no member-type line here, and no formula later
                // either.
                switch (cro)
                {
                    case 0:
                        outStr += "\r4腹杆类型:另一杆受压,相同截面,都不中断";
                        cro = 0;
                        break;
                    case 1:
                        outStr += "\r4腹杆类型:另一杆受压,并中断";
                        break;
                    case 2:
                        outStr += "\r4腹杆类型:另一杆受拉,相同截面,都不中断";
                        break;
                    case 3:
                        outStr += "\r4腹杆类型:另一杆受拉，并中断";
                        break;
                }
                outStr += "\r4其中一杆压力为:" + ftostr_s(N1) + "N"; if (N1 < 0) outStr += "(负值表示内力为拉力)";
                outStr += "\r4另一杆压力为:" + ftostr_s(N2) + "N"; if (N2 < 0) outStr += "(负值表示内力为拉力)";
            }
            //L计算
            outStr += "\r2长度系数计算";
            // The type 0 branch prints fixed table values (0.8, 1.0, 0.9) and never uses L.
            L = 1;
            if (type == 0)
            {
                outStr += "\r4根据表5.3.1";
                if (poi == 0) outStr += "\r5非支座腹杆在:" + poi_s + "的计算长度系数为:0.8";
                if (poi == 1) outStr += "\r5非支座腹杆在:" + poi_s + "的计算长度系数为:1.0";
                if (poi == 2) outStr += "\r5非支座腹杆在:" + poi_s + "的计算长度系数为:0.9";
            }
            if (type == 1)
            {
                outStr += "\r4K型杆件平面外计算长度系数依据规范公式5.3.1计算:";
                // The checks run in order, and N1 == 0 comes first so the division in the formula
                // below never sees a zero N1. After that, a compressive N1 smaller than N2 is
                // rejected, and so is a tensile N1 paired with a compressive N2.
                if (N1 == 0) outStr += "\ra较小压力不能为0！请重新输入！";
                else if (N1 > 0 && N2 > 0 && N1 < N2) outStr += "\ra轴力输入有误！较小压力不能大于较大压力！";
                else if (N1 < 0 && N2 > 0) outStr += "\ra轴力输入有误！较大压力不能小于较小压力！";
                else 
                {
                    // When both forces are tensile, the formula is skipped and the factor is 1.
                    if (N1 < 0 && N2 < 0)
                    {
                        L = 1;
                        outStr += "\r5两杆件均为拉力，计算长度系数取1";
                    }
                    else
                    {
                        outStr += "\r8SUB(l,0)#=#SUB(l,1)#(0.75+0.25*SUB(N,2)/SUB(N,1));5.3.1";
                        // For example, N1 = 10 and N2 = 5 give 0.875. N1 = 10 and N2 = -5 give
                        // 0.625. N1 = 10 and N2 = -30 give 0, which the clamp below raises to 0.5.
                        L = 0.75 + 0.25 * N2 / N1;
                        outStr += "\r8SUB(l,0)#=#l*(0.75+0.25*" + ftostr(N2) + "/(" + ftostr(N1) + "))#=#" + ftostr(L) + "*l;";
                    }
                    // The lower bound of 0.5 applies to every K-type result, including the tension
                    // case, which is already 1.
                    if (L < 0.5)
                    {
                        L = 0.5;
                        outStr += "\r4计算长度计算小于0.5，应调整为0.5";
                    }
                    outStr += "\r5K型杆件平面外计算长度系数:" + L.ToString("f3");
                }
            }
            if (type == 2)
            {
                // This sentinel stays at 1000000 when an input error is reported or when cro
                // matches no case, and the final factor line is then skipped.
                L = 1000000;
                switch (cro)
                {
                    case 0:
                        // For example, N1 = 10 and N2 = 5 give sqrt(0.5*(1+0.5)) = sqrt(0.75) ≈
                        // 0.866.
                        outStr += "\r4依据规范5.3.2条公式:";
                        outStr += "\r8SUB(l,0)#=#l#ROOT(1/2*(1+SUB(N,0)/N));5.3.2a";
                        if (N1 > 0 && N2 > 0 && N1 < N2) outStr += "\ra轴力输入有误！两杆受压时，此杆压力应取较小值!";
                        else if (N1 == 0) outStr += "\ra此杆压力不能为0！请重新输入！";
                        else if (N1 < 0 && N2 < 0) 
                        {
                            L = 1;
                            outStr += "\r5两杆件均为拉力，计算长度系数取1";
                        }
                        else
                        {
                            // Absolute values are used, so a tensile N2 gives the same result as a
                            // compressive one. Only the case where both members are in tension is
                            // handled on its own. A zero N1 is reported as an input error above.
                            L = Math.Sqrt(0.5 * (1 + Math.Abs(N2) / Math.Abs(N1)));
                            outStr += "\r8SUB(l,0)#=#l*ROOT(0.5*(1.0+" + ftostr(Math.Abs(N2)) + "/(" + ftostr(Math.Abs(N1)) + ")))#=#" + ftostr(L) + "*l;";
                        }
                        break;
                    case 1:
                        outStr += "\r4依据规范5.3.2条公式:";
                        outStr += "\r8SUB(l,0)#=#l#ROOT(1+SUP(π,2)/12*SUB(N,0)/N);5.3.2b";
                        if (N1 > 0 && N2 > 0 && N1 < N2) outStr += "\ra轴力输入有误！两杆均受压时，此杆压力应取较小值!";
                        else if (N1 == 0) outStr += "\ra此杆压力不能为0！请重新输入！";
                        else if (N1 < 0 && N2 < 0)
                        {
                            L = 1;
                            outStr += "\r5两杆件均为拉力，计算长度系数取1";
                        }
                        else
                        {
                            // For example, N1 = 10 and N2 = 5 give sqrt(1 + 9.8696/12*0.5) =
                            // sqrt(1.4112) ≈ 1.188. Absolute values make the sign of N2 irrelevant
                            // here.
                            L = Math.Sqrt(1 + Math.PI * Math.PI / 12 * Math.Abs(N2) / Math.Abs(N1));
                            outStr += "\r8SUB(l,0)#=#l*ROOT(0.25*1.0+3.14*3.14/12*(" + ftostr(Math.Abs(N2)) + "/(" + ftostr(Math.Abs(N1)) + ")))#=#" + ftostr(L) + "*l;";
                        }
                        break;
                    case 2:
                        outStr += "\r4依据规范5.3.2条公式:";
                        outStr += "\r8SUB(l,0)#=#l#ROOT(1/2*(1-3*SUB(N,0)/(4*N)))≥0.5*l;5.3.2c";
                        // Cases 2 and 3 require the other member to be in tension. N2 = 0 passes,
                        // and in case 2 it gives sqrt(0.5) ≈ 0.707.
                        if (N2 > 0) outStr += "\ra轴力输入有误！另一杆内力应为拉力！";
                        else if (N1 == 0) outStr += "\ra此杆压力不能为0！请重新输入！";
                        else if (N1 < 0 && N2 < 0)
                        {
                            L = 1;
                            outStr += "\r5两杆件均为拉力，计算长度系数取1";
                        }
                        else
                        {
                            // If 0.75*|N2|/|N1| is greater than 1, the negative argument is taken
                            // as 0, so the clamp below sets the factor to 0.5.
                            L = Math.Sqrt(Math.Max(0, 0.5 * (1 - 0.75 * Math.Abs(N2) / Math.Abs(N1))));
                            // For example, N1 = 10 and N2 = -4 give sqrt(0.5*(1-0.3)) = sqrt(0.35)
                            // ≈ 0.592. With N2 = -10 the result is sqrt(0.125) ≈ 0.354, which is
                            // clamped to 0.5.
                            outStr += "\r8SUB(l,0)#=#l*ROOT(0.5*(1.0-3.0*" + ftostr(Math.Abs(N2)) + "/(4*" + ftostr(Math.Abs(N1)) + ")))#=#" + ftostr(L) + "*l;";
                        }
                        // The clamp runs after the error branch too, but it leaves the 1000000
                        // sentinel untouched because that value is not below 0.5.
                        if (L < 0.5)
                        {
                            L = 0.5;
                            outStr += "\r4计算长度计算小于0.5，应调整为0.5";
                        }
                        break;
                    case 3:
                        outStr += "\r4依据规范5.3.2条公式:";
                        outStr += "\r8SUB(l,0)#=#l#ROOT( (1-3/4*SUB(N,0)/N)≥0.5*l;5.3.2d";
                        if (N2 > 0) outStr += "\ra轴力输入有误！另一杆内力应为拉力！";
                        else if (N1 == 0) outStr += "\ra此杆压力不能为0！请重新输入！";
                        else if (N1 < 0 && N2 < 0)
                        {
                            L = 1;
                            outStr += "\r5两杆件均为拉力，计算长度系数取1";
                        }
                        else
                        {
                            // For example, N1 = 10 and N2 = -4 give sqrt(1-0.3) ≈ 0.837. With N2 =
                            // -10 the result is sqrt(0.25) = 0.5, which already meets the lower
                            // bound.
                            L = Math.Sqrt(Math.Max(0, 1 - 0.75 * Math.Abs(N2) / Math.Abs(N1)));
                            outStr += "\r8SUB(l,0)#=#l*ROOT(1.0-3.0*" + ftostr(Math.Abs(N2)) + "/(4*" + ftostr(Math.Abs(N1)) + "))#=#" + ftostr(L) + "*l;";
                        }
                        if (L < 0.5)
                        {
                            L = 0.5;
                            outStr += "\r4计算长度计算小于0.5，应调整为0.5";
                        }
                        break;
                }
                // Prints the factor only when one of the cases above actually computed it.
                if (L != 1000000)
                {
                    outStr += "\r5交叉腹杆平面外计算长度系数:" + L.ToString("f3");
                }
            }
            outStr += "\r4计算结束！";
            return outStr;
        }
    }

    //单向板局部荷载
    public class Other_dxb
    {
        public Other_dxb() { }
        /// <summary>
        /// When is_simple is true, the report shows only rounded results. When it is false, it also
        /// shows each formula with the values substituted in.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            DxbData dat = new DxbData(xmlDat);
            return dat.OutText(is_simple);
        }
    }

    //单向板局部数值
    public class DxbData
    {
        /// <summary>
        /// Lengths are in millimetres: lx is the span between the supported edges, ly is the slab
        /// length along them, btx and bty are the widths of the loaded patch, dx and dy are the
        /// distances from the patch centre to the supported and free edges, h is the slab
        /// thickness, s is the pad thickness, and e is the spacing of adjacent loads. pn is the
        /// point load and pq the patch load.
        /// </summary>
        public double               //已知参数
             lx, 
        ly, 
        btx, 
        bty, 
        dx, 
        dy, 
        h, 
        s, 
        e,
        pn,
        pq;
        //是否考虑相邻荷载
        public int               //0:非相邻荷载
            xl,               //1:相邻荷载
        bl,               //0:没输入位置
        //1:最不利位置
        pnq;              //0:作用集中力
        //1:作用面荷载
        //基础转换
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Uses the same formatting rules as trusslData.ftostr, so 12345.678 becomes
        /// "1.2346*SUP(10,4)" and -0.5 becomes "(-0.500)".
        /// </summary>
        public static string ftostr(double a)
        {
            string A;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                A = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                A = "0";
            }
            else
            {
                A = a.ToString("e4");
                string[] ArrayA = A.Split('e');
                int intA = Convert.ToInt32(ArrayA[1]);
                A = ArrayA[0] + "*SUP(10," + intA.ToString() + ")";
            }
            if (a < 0) A = "(" + A + ")";
            return A;
        }
        /// <summary>
        /// Uses the same rules as trusslData.ftostr_s: fixed point between 1e-8 and 1e8, otherwise
        /// raw "e4" form.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string A;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                A = a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                A = "0";
            }
            else
            {
                A = a.ToString("e4");
            }
            return A;
        }
        public DxbData(string xmlData)
        {
            System.IO.StringReader sr = new System.IO.StringReader(xmlData);
            System.Xml.XmlReader r = System.Xml.XmlReader.Create(sr);
            while (r.Read())
            {
                switch (r.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        switch (r.Name)
                        {
                            case "单向板等效均布荷载":
                                // Any other Position value, including a missing attribute, counts
                                // as a user-given position (0).
                                switch (r["Position"])
                                {
                                    case "最不利位置":
                                        bl = 1;
                                        break;
                                    default:
                                        //已输入位置
                                        bl = 0;
                                        break;
                                }
                                switch (r["Next_load"])
                                {
                                    case "是":
                                        xl = 1;
                                        break;
                                    default:
                                        xl = 0;
                                        break;
                                }
                                break;
                            case "荷载信息":
                                switch (r["Type"])
                                {
                                    case "集中荷载":
                                        pnq = 0;
                                        break;
                                    default:
                                        pnq = 1;
                                        break;
                                }
                                break;
                            case "T":
                                h = Convert.ToDouble(r.ReadString());
                                break;
                            case "Lx":
                                lx = Convert.ToDouble(r.ReadString());
                                break;
                            case "Ly":
                                ly = Convert.ToDouble(r.ReadString());
                                break;
                            case "N":
                                // The two loads are scaled as they are read, N by 1/1000 and q by
                                // 1000. The report then prints them as kN and kN/m².
                                pn = Convert.ToDouble(r.ReadString())/1000;
                                break;
                            case "q":
                                pq = Convert.ToDouble(r.ReadString())*1000;
                                break;
                            case "btx":
                                btx = Convert.ToDouble(r.ReadString());
                                break;
                            case "bty":
                                bty = Convert.ToDouble(r.ReadString());
                                break;
                            case "dx":
                                dx = Convert.ToDouble(r.ReadString());
                                break;
                            case "dy":
                                dy = Convert.ToDouble(r.ReadString());
                                break;
                            case "s":
                                s = Convert.ToDouble(r.ReadString());
                                break;
                            case "e":
                                e = Convert.ToDouble(r.ReadString());
                                break;
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Steps run in a fixed order: loaded widths bcx and bcy, clipping at the slab edges,
        /// effective width b1, edge reduction to b2, adjacent-load reduction to b, maximum moment
        /// Mmax, and finally the equivalent load. Each later step uses the values produced by the
        /// earlier ones.
        /// </summary>
        public string OutText(bool is_simple)
        {
            string outStr = "";
            double L,            //等效均布荷载
                Mmax;         //单向板弯矩最大值
            double bcx=0, bcy=0;//荷载作用面计算宽度
            //已知参数
            outStr += "\r2已知参数";
            outStr += "\r4单向板板跨l<sub>x</sub>:" + (lx / 1000).ToString() + "m";
            outStr += "\r4单向板板长l<sub>y</sub>:" + (ly / 1000).ToString() + "m";
            outStr += "\r4单向板厚度h:" + Convert.ToString(h) + "mm";
            outStr += "\r4荷载作用面平行于非支承边宽度b<sub>tx</sub>:" + btx.ToString() + "mm";
            outStr += "\r4荷载作用面平行于支承边宽度b<sub>ty</sub>:" + bty.ToString() + "mm";
            if (bl == 0)
            {
                outStr += "\r4荷载作用面中心至支承边距离d<sub>x</sub>(两值中取较小值)为:" + dx.ToString() + "mm";
                outStr += "\r4荷载作用面中心至非支承边距离d<sub>y</sub>(两值中取较小值)为:" + dy.ToString() + "mm";
            }
            else
            {
                outStr += "\r4考虑荷载最不利位置，荷载位于沿着非支座边的跨中。";
                // Overwrites the dx and dy fields themselves, so any later call on the same object
                // sees these centred values.
                dx = lx/2;
                dy = bty/2;
            }
            outStr += "\r4荷载作用面垫层厚度s:" + s.ToString() + "mm";
            if (xl == 1)
            {
                outStr += "\r4考虑有相邻局部荷载，相邻局部荷载中心距e为:" + Convert.ToString(e) + "mm";
            }
            if (pnq == 0)
            {
                outStr += "\r4荷载作用面上承受集中荷载F，集中荷载F大小为:" + Convert.ToString(pn) + "kN";
            }
            else
            {
                outStr += "\r4荷载作用面上承受局部面荷载q，荷载q大小为:" + Convert.ToString(pq) + "kN/m²";
            }
            //计算荷载有效分布宽度bcx，bcy
            outStr += "\r4荷载作用面计算宽度b<sub>cx</sub>,b<sub>cy</sub>:";
            // For example, btx = 200, s = 20 and h = 100 give bcx = 200 + 40 + 100 = 340.
            bcx = btx + 2 * s + h;
            bcy = bty + 2 * s + h;
            outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中公式:";
            outStr += "\r8SUB(b,cx)#=#SUB(b,tx)+2s+h;1";
            outStr += "\r8SUB(b,cy)#=#SUB(b,ty)+2s+h;2";
            if (is_simple == false)
            {
                outStr += "\r8SUB(b,cx)#=#" + ftostr(btx) + "+2*" + ftostr(s) + "+" + ftostr(h) + "#=#" + ftostr(bcx) + "mm;";
                outStr += "\r8SUB(b,cy)#=#" + ftostr(bty) + "+2*" + ftostr(s) + "+" + ftostr(h) + "#=#" + ftostr(bcy) + "mm;";
            }
            else
            {
                outStr += "\r4b<sub>cx</sub>=" + bcx.ToString("0") + "mm";
                outStr += "\r4b<sub>cy</sub>=" + bcy.ToString("0") + "mm";
            }
            // When the loaded width would run past the supported edge, it is clipped. For example,
            // lx = 3000, dx = 100 and bcx = 340: 170 ≥ 100 but 170 < 2900, so bcx = 100 + 170 =
            // 270. If it also reached the far edge, bcx would become lx.
            if (0.5 * bcx >= dx)
            {
                outStr += "\r40.5b<sub>cx</sub>>d<sub>x</sub>，应取板件尺寸:";
                if (0.5 * bcx >= lx - dx) bcx = lx;
                else bcx = dx + 0.5 * bcx;
                outStr += "\r4b<sub>cx</sub>=" + bcx.ToString("0") + "mm";
            }
            // Same clipping along y, using dy and the length ly.
            if (0.5 * bcy >= dy)
            {
                outStr += "\r40.5b<sub>cy</sub>>b<sub>dy</sub>，应取板件尺寸:";
                if (0.5 * bcy >= ly - dy) bcy = ly;
                else bcy = dy + 0.5 * bcy;
                outStr += "\r4b<sub>cy</sub>=" + bcy.ToString("0") + "mm";
            }
            //计算等效均布荷载
            outStr += "\r2计算等效均布荷载";
                //计算荷载有效分布宽度
            outStr += "\r3计算荷载有效分布宽度:";
            // This caveat is printed only when the user supplied the load position.
            if (bl == 0)
                outStr += "\r4以下采用的《建筑结构荷载规范》GB50009-2001附录B中给出的有效分布宽度计算公式可能是基于按不利布置考虑的，因此当荷载不在跨中区域时，该值只能参考。";
            double b1, b2, b;

            // One of four width formulas is chosen from bcx, bcy and lx. For example, bcx = bcy =
            // 340 with lx = 3000 takes the first branch (340 ≤ 1800), so b1 = 340 + 2100 = 2440.
            if (bcx >= bcy)
            {
                if (bcy <= 0.6 * lx)
                {
                    b1 = bcy + 0.7 * lx;
                    outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-1:";
                    outStr += "\r8b#=#SUB(b,cy)+0.7l;B.0.5-1";
                    if (is_simple == false)
                        outStr += "\r8b#=#" + ftostr(bcy) + "+0.7*" + ftostr(lx) + "#=#" + ftostr(b1) + "mm;";
                    outStr += "\r5板上荷载有效分布宽度:b=" + b1.ToString("0") + "mm";
                }
                else
                {
                    b1 = 0.6 * bcy + 0.94 * lx;
                    outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-2:";
                    outStr += "\r8b#=#0.6#SUB(b,cy)+0.94#l;B.0.5-2";
                    if (is_simple == false)
                        outStr += "\r8b#=#0.6*" + ftostr(bcy) + "+0.94*" + ftostr(lx) + "#=#" + ftostr(b1) + "mm;";
                    outStr += "\r5板上荷载有效分布宽度:b=" + b1.ToString("0") + "mm";
                }
            }
            else
            {
                if (bcy <= 2.2 * lx)
                {
                    b1 = bcy * 2 / 3 + 0.73 * lx;
                    outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-3:";
                    outStr += "\r8b#=#2/3#SUB(b,cy)+0.73#l;B.0.5-3";
                    if (is_simple == false)
                        outStr += "\r8b#=#2/3*" + ftostr(bcy) + "+0.73*" + ftostr(lx) + "#=#" + ftostr(b1) + "mm;";
                    outStr += "\r5板上荷载有效分布宽度:b=" + b1.ToString("0") + "mm";
                }
                else
                {
                    b1 = bcy;
                    outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-4:";
                    outStr += "\r8b#=#SUB(b,cy);B.0.5-4";
                    outStr += "\r5板上荷载有效分布宽度:b=" + b1.ToString("0") + "mm";
                }
            }
            // Near the free edge, the width is cut to half of b1 plus dy, or to ly if that would
            // pass the far edge. For example, b1 = 2440, dy = 500 and ly = 6000 give b2 = 1220 +
            // 500 = 1720.
            if (dy < 0.5 * b1)
            {
                if (ly - dy < 0.5 * b1) b2 = ly;
                else b2 = 0.5 * b1 + dy;
                outStr += "\r4局部荷载在板的非支承边附近,荷载有效分布宽度b要进行折减";
                outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-5:";
                outStr += "\r8SUP(b,')#=#1/2#b+d;B.0.5-5";
                if (is_simple == false)
                    outStr += "\r8SUP(b,')#=#1/2*" + ftostr(b1) + "+" + ftostr(dy) + "#=#" + ftostr(b2) + "mm;";
                outStr += "\r5折减后的有效分布宽度为:b=" + b2.ToString("0") + "mm";
            }
            else
            {
                b2 = b1;
            }
            // The test compares e with b1, but the reduced width is built from b2. For example, b2
            // = 1720 and e = 1000 give b = 860 + 500 = 1360.
            if (xl == 1 && e < b1)
            {
                b = 0.5 * b2 + 0.5 * e;
                outStr += "\r4相邻局部荷载中心距e小于b,荷载有效分布宽度b要进行折减";
                outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.5-6:";
                outStr += "\r8SUP(b,')#=#1/2#b+1/2#e;B.0.5-6";
                if (is_simple == false)
                    outStr += "\r8SUP(b,')#=#1/2*" + ftostr(b2) + "+1/2*" + ftostr(e) + "#=#" + ftostr(b) + "mm;";
                outStr += "\r5折减后的有效分布宽度为:b=" + b.ToString("0") + "mm";
            }
            else
            {
                b = b2;
            }
                //计算单向板弯矩最大值
            outStr += "\r3计算单向板上弯矩最大值";
            if (pnq == 0)
            {
                // This is the simply supported moment under the point load, in kN·mm. For example,
                // pn = 10, lx = 3000 and dx = 1500 give 10*1500*1500/3000 = 7500, which is printed
                // as 7.5 kN·m.
                Mmax = pn * dx * (lx - dx) / lx;
                outStr += "\r4局部荷载为集中荷载，将单向板作为简支板计算在集中荷载作用下的弯矩最大值M<sub>max</sub>:";
                if (is_simple == false)
                    outStr += "\r8SUB(M,max)#=#" + ftostr(pn) + "*" + ftostr(dx) + "*(" + ftostr(lx) + "-" + ftostr(dx) + ")/(" + ftostr(lx) + ")#=#" + ftostr(Mmax) + "kN.mm;";
                // Rounding to three decimals and parsing back to double drops trailing zeros, so
                // 7.500 prints as "7.5". Both the formatting and the parsing use the current
                // culture.
                outStr += "\r5M<sub>max</sub>=" + Convert.ToString(double.Parse((Mmax / 1000).ToString("0.000"))) + "kN.m";
            }
            else
            {
                double pReactL, pReactR, pRectL1, pRectL2;
                pReactL = 0;
                pReactR = 0;
                pRectL1 = 0;
                pRectL2 = 0;
                // The total patch load is btx*(pq/1e6*bty), and it is split between the supports
                // in proportion to the distance from the opposite support. For example, btx = bty
                // = 1000, pq = 1000, lx = 3000 and dx = 1500 give a total of 1000 and reactions of
                // 500 and 500.
                pReactL = (btx * (pq / 1000000 * bty) * (lx - dx)) / lx;
                pReactR = btx * (pq / 1000000 * bty) - pReactL;
                pRectL1 = pReactL * (dx - btx / 2);
                pRectL2 = pReactR * (lx - dx - btx / 2);
                // The two segment moments are averaged and the moment of the patch load over its
                // own width is added. Continuing the example: (500000+500000)/2 + 1000*1000/8 =
                // 625000.
                Mmax = (pRectL1 + pRectL2) / 2 + btx * (pq / 1000000 * bty) * btx / 8;
                if (is_simple == false)
                {
                    outStr += "\r4左右支座反力分别为:";
                    outStr += "\r8SUB(R,r)#=#" + ftostr(btx / 1000) + "*(" + ftostr(pq) + "*" + ftostr(bty / 1000) + ")*(" + ftostr(lx / 1000) + "-" + ftostr(dx / 1000) + ")/(" + ftostr(lx / 1000) + ")#=#" + ftostr(pReactL) + "#kN;";
                    outStr += "\r8SUB(R,l)#=#" + ftostr(btx / 1000) + "*(" + ftostr(pq) + "*" + ftostr(bty / 1000) + ")-" + ftostr(pReactL) + "#=#" + ftostr(pReactR) + "kN;";
                    outStr += "\r4分段计算的弯矩值为：";
                    outStr += "\r8SUB(M,r)#=#" + ftostr(pReactL) + "*(" + ftostr(dx) + "-1/2*" + ftostr(btx) + ")#=#" + ftostr(pRectL1) + "#kN.mm;";
                    outStr += "\r8SUB(M,L)#=#" + ftostr(pReactR) + "*(" + ftostr(lx) + "-1/2*" + ftostr(btx) + "-" + ftostr(dx) + ")#=#" + ftostr(pRectL2) + "#kN.mm;";
                    outStr += "\r4叠加分段计算的弯矩值和均布荷载最大弯矩值得到最大弯矩:";
                    outStr += "\r8SUB(M,max)#=#1/2*(" + ftostr(pRectL1) + "+" + ftostr(pRectL2) + ")+1/8*" + ftostr(btx) + "*(" + ftostr(pq / 1000000) + "*" + ftostr(bty) + ")*" + ftostr(btx) + "#=#" + ftostr(Mmax) + "#kN.mm;";
                }
                outStr += "\r4局部荷载为均布荷载，将单向板作为简支板计算在局部均布荷载作用下的弯矩最大值M<sub>max</sub>:";
                outStr += "\r5M<sub>max</sub>=" + Convert.ToString(double.Parse((Mmax / 1000).ToString("0.000"))) + "kN.m";
            }
            //计算等效均布荷载qe
            L = Mmax * 8 / b / lx / lx * 1000000;
            outStr += "\r3计算等效均布荷载";
            outStr += "\r4根据《建筑结构荷载规范》GB50009-2001附录B中式B.0.4-1:";
            outStr += "\r8SUB(q,e)#=#8#SUB(M,max)/(b#SUP(l,2));B.0.4-1";
            if (is_simple == false)
                outStr += "\r8SUB(q,e)#=#8*" + ftostr(Mmax) + "/(" + ftostr(b) + "*SUP(" + ftostr(lx / 1000) + ",2))#=#" + ftostr(L) + "Kpa;";
            outStr += "\r5q<sub>e</sub>=" + Convert.ToString(double.Parse((L).ToString("0.000"))) + "Kpa,有效分布宽度为:" + b.ToString("0") + "mm";
            return outStr;
        
        }
    }

    //预埋件
    public class Other_embed
    {
        public Other_embed() { }
        /// <summary>
        /// Builds an embedData from the XML and returns its OutText for the chosen detail level,
        /// following the same pattern as the other calculators.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            embedData dat = new embedData(xmlDat);
            return dat.OutText(is_simple);
        }
    }
}
