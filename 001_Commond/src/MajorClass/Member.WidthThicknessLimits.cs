/*
 * Checks steel plate slenderness against GB50017-2003 width-to-thickness limits and writes the
 * working into report text. Four static methods cover web and flange plates, each in two cases:
 * axial compression (or a beam buckling about its weak axis) and compression with bending. Each
 * computes a limit that scales with sqrt(235/fy) and compares the given ratio against it. It
 * appends a clause line, a formula line, a line with the actual numbers and a pass or fail line to
 * doc_out. The methods share no state and can be called in any order.
 */
using System;

namespace Commond.MajorClass
{
    public partial class Member
    {
        /// <summary>
        /// 轴心受压以及梁绕弱轴失稳情况下，腹板的宽厚比限值
        /// </summary>
        public static bool axWebStb(double lmt,int secType,double fy,double h_t,out string doc_out)
        {
            // The report starts empty on each call. Each appended line begins with a carriage
            // return and one marker character: '4' for clause references and notes, '8' for
            // formula lines, '5' for a pass and 'a' for a failure. SUB, ROOT and '#' are kept as
            // formula markup.
            doc_out = "";
            // Section codes 9, 10, 101 and 103 get a fixed limit that does not depend on
            // slenderness. fy must be positive because it divides 235. For fy = 345 the factor is
            // sqrt(235/345) ≈ 0.825, so the limit is about 33.0.
            if(secType==9||secType==10||secType==101||secType==103)//圆管和薄壁箱形截面
            {
                doc_out+="\r4根据《钢结构设计规范 》GB50017-2003的公式5.4.3";//公式5.4.3
                doc_out += "\r8SUB(h,0)/SUB(t,w)#≤40#ROOT(235/SUB(f,y));5.4.3";
                if (h_t <= 40 * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤40#ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40*Math.Sqrt(235/fy)) + ";";
                    doc_out += "\r5腹板高厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>40#ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra腹板高厚比不满足要求！！！";
                }
            }
            else if(secType==8)//焊接工字形截面
            {
                // Code 8 uses a limit that grows with slenderness lmt. With lmt = 60 and fy = 235
                // the limit is (13 + 0.17*60)*1 = 23.2, and a ratio of exactly 23.2 still passes
                // because the test is inclusive.
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的5.4.4条";
                doc_out += "\r8SUB(h,0)/SUB(t,w)#≤(13+0.17λ)#ROOT(235/SUB(f,y));";
                if (h_t <= (13 + 0.17 * lmt) * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤(13+0.17*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((13 + 0.17 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5腹板高厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>(13+0.17*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((13 + 0.17 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra腹板高厚比不满足要求！！！";
                }
            }
            else
            {
                // Any other section code, including unknown ones, falls to this general rule. With
                // lmt = 60 and fy = 235 the limit is 25 + 30 = 55.
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.4.2-1";//公式5.4.2-1
                doc_out += "\r8SUB(h,0)/SUB(t,w)#≤(25+0.5λ)#ROOT(235/SUB(f,y));5.4.2-1";
                if (h_t <= (25 + 0.5 * lmt) * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤(25+0.5*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((25 + 0.5 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5腹板高厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>(25+0.5*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((25 + 0.5 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra腹板高厚比不满足要求！！！";
                }
            }
            // Returns true whether or not the ratio passed, so callers must read doc_out for the
            // outcome.
            return true;
        }
        /// <summary>
        /// 压弯构件腹板的宽厚比限值
        /// </summary>
        public static bool pbWebStb(double lmt, int secType, double a0, double fy, double h_t, out string doc_out)
        {
            // a0 selects which formula applies. Its value is used as given and is not computed
            // here.
            doc_out = "";
            if (secType == 8)//焊接工字型
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的5.4.4条";
                // For code 8 the limit does not depend on lmt. a0 up to and including 1 gives
                // 15*sqrt(235/fy), and larger a0 gives 18*sqrt(235/fy). With fy = 235, a ratio of
                // 16 fails at a0 = 0.8 but passes at a0 = 1.2.
                if (a0 <= 1)
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#≤15#ROOT(235/SUB(f,y));";
                    if (h_t <= 15 * Math.Sqrt(235 / fy))
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤15*" + ftostr(lmt) + "#ROOT(235/" + ftostr(fy) + "#=" + ftostr(15 * Math.Sqrt(235 / fy))+";";
                        doc_out += "\r5腹板高厚比满足要求。";
                    }
                    else
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>15*" + ftostr(lmt) + "#ROOT(235/" + ftostr(fy) + "#=" + ftostr(15 * Math.Sqrt(235 / fy))+";";
                        doc_out += "\ra腹板高厚比不满足要求！！！";
                    }
                }
                else
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#≤18#ROOT(235/SUB(f,y));";
                    if (h_t <= 18 * Math.Sqrt(235 / fy))
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤18" + ftostr(lmt) + "#ROOT(235/" + ftostr(fy) + "#=" + ftostr(18 * Math.Sqrt(235 / fy))+";";
                        doc_out += "\r5腹板高厚比满足要求。";
                    }
                    else
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>18*" + ftostr(lmt) + "#ROOT(235/" + ftostr(fy) + "#=" + ftostr(18 * Math.Sqrt(235 / fy))+";";
                        doc_out += "\ra腹板高厚比不满足要求！！！";
                    }
                }
            }
            else
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的5.4.2条";
                // a0 = 1.6 falls in this range, not the next one. Example with a0 = 1.0, lmt = 50,
                // fy = 235: limit = 16 + 25 + 25 = 66.
                if (a0 <= 1.6 && a0 >= 0)//公式5.4.2-2
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#≤(16#SUB(α,0)+0.5λ+25)#ROOT(235/SUB(f,y));5.4.2-2";
                    double cz = (16 * a0 + 0.5 * lmt + 25) * Math.Sqrt(235 / fy);
                    doc_out += "\r8(16.0*"+ftostr(a0)+"+0.5*"+ftostr(lmt)+"+25)#ROOT(235/"+ftostr(fy)+"#=" + ftostr(cz) + ";";
                    doc_out += "\r4右端项限值=" + ftostr_s(cz);
                    // For codes 9, 10, 101 and 103 the limit is cut to 80% but never below the
                    // axial-compression web limit of 40*sqrt(235/fy). Continuing the example,
                    // 0.8*66 = 52.8 stays above 40, while a raw 45 would give 36 and be raised to
                    // 40.
                    if(secType==9||secType==10||secType==101||secType==103)//箱形或圆管
                    {
                        cz = 0.8 * cz;
                        if (cz < 40 * Math.Sqrt(235 / fy))
                            cz = 40 * Math.Sqrt(235 / fy);
                        doc_out += "\r4对箱形截面取限值的0.8倍与按轴压考虑的较大值=" + ftostr_s(cz);
                    }
                    // The comparison uses cz after any adjustment, so the result line shows the
                    // adjusted limit rather than the one logged on the earlier note line.
                    if (h_t <= cz)
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤" + ftostr(cz) + ";";
                        doc_out += "\r5腹板高厚比满足要求。";
                    }
                    else
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>" + ftostr(cz) + ";";
                        doc_out += "\ra腹板高厚比不满足要求！！！";
                    }
                }
                // This is a separate if rather than an else, but the ranges do not overlap, so at
                // most one block runs. If a0 is negative or above 2, only the clause heading is
                // written. Example with a0 = 1.8, lmt = 50, fy = 235: 86.4 + 25 - 26.2 = 85.2.
                if (a0 <= 2 && a0 > 1.6)//公式5.4.2-3
                {
                    doc_out += "\r8SUB(h,0)/SUB(t,w)#≤(48#SUB(α,0)+0.5λ-26.2)#ROOT(235/SUB(f,y));5.4.2-3";
                    double cz = (48*a0+0.5*lmt-26.2) * Math.Sqrt(235 / fy);
                    doc_out += "\r8(48.0*" + ftostr(a0) + "+0.5*" + ftostr(lmt) + "-26.2)#ROOT(235/" + ftostr(fy) + "#=" + ftostr(cz) + ";";
                    doc_out += "\r4右端项限值=" + ftostr_s(cz);
                    if (secType == 9 || secType == 10 || secType == 101 || secType == 103)//箱形或圆管
                    {
                        cz = 0.8 * cz;
                        if (cz < 40 * Math.Sqrt(235 / fy))
                            cz = 40 * Math.Sqrt(235 / fy);
                        doc_out += "\r4对箱形截面取限值的0.8倍与按轴压考虑的较大值=" + ftostr_s(cz);
                    }
                    if (h_t <= cz)
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#≤" + ftostr(cz) + ";";
                        doc_out += "\r5腹板高厚比满足要求。";
                    }
                    else
                    {
                        doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(h_t) + "#>" + ftostr(cz) + ";";
                        doc_out += "\ra腹板高厚比不满足要求！！！";
                    }
                }
            }
            // As in axWebStb, true is returned regardless of the result.
            return true;
        }
        /// <summary>
        /// 轴心受压以及绕弱轴失稳的梁翼缘宽厚比限值
        /// </summary>
        public static bool axFlStb(double lmt,double fy,double b_t,double b0_t,out string doc_out)
        {
            doc_out = "";
            // A zero ratio skips that check entirely, so a caller can pass 0 for a plate part that
            // does not apply. Both checks may run, and both sets of lines are then appended.
            if (b_t != 0)
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.4.1-1";
                doc_out += "\r8b/t#≤(10+0.1λ)#ROOT(235/SUB(f,y));5.4.1-1";
                // The limit grows with lmt. With lmt = 50 and fy = 345: (10 + 5)*0.825 ≈ 12.4.
                if (b_t <= (10 + 0.1 * lmt) * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8b/t#=" + ftostr(b_t) + "#≤(10+0.1*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((10 + 0.1 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5翼缘自由外伸宽厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8b/t#=" + ftostr(b_t) + "#>(10+0.1*" + ftostr(lmt) + ")#ROOT(235/" + ftostr(fy) + ")#=" + ftostr((10 + 0.1 * lmt) * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra翼缘自由外伸宽厚比不满足要求！！！";
                }
            }
            // b0_t is checked against the fixed clause 4.3.8-2 limit of 40*sqrt(235/fy), which is
            // 40 at fy = 235 and does not depend on lmt.
            if (b0_t != 0)
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式4.3.8-2";
                doc_out += "\r8SUB(b,0)/t#≤40#ROOT(235/SUB(f,y));4.3.8-2";
                if (b0_t <= 40 * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8SUB(b,0)/t#=" + ftostr(b0_t) + "#≤40*ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5翼缘无支承宽厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8SUB(b,0)/t#=" + ftostr(b0_t) + "#>40*ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra翼缘无支承宽厚比不满足要求！！！";
                }
            }
            return true;
        }
        /// <summary>
        /// 压弯构件翼缘宽厚比限值
        /// </summary>
        public static bool pbFlStb(double fy, double b_t, double b0_t, out string doc_out)
        {
            // Same structure as axFlStb but without slenderness. The outstand limit is a flat
            // 13*sqrt(235/fy), so 13 at fy = 235 and about 10.7 at fy = 345.
            doc_out = "";
            if (b_t != 0)
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.4.1-2";//公式5.4.1-2
                doc_out += "\r8b/t#≤13#ROOT(235/SUB(f,y));5.4.1-2";
                if (b_t <= 13 * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8b/t#=" + ftostr(b_t) + "#≤13.0#ROOT(235/" + ftostr(fy) + ")#=" + ftostr(13 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5翼缘自由外伸宽厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8b/t#=" + ftostr(b_t) + "#>13.0#ROOT(235/" + ftostr(fy) + ")#=" + ftostr(13 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra翼缘自由外伸宽厚比不满足要求！！！";
                }
            }
            // Zero again means the check is skipped. This b0_t test and its wording match the one
            // in axFlStb.
            if (b0_t != 0)
            {
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式4.3.8-2";//公式4.3.8-2
                doc_out += "\r8SUB(b,0)/t#≤40#ROOT(235/SUB(f,y));4.3.8-2";
                if (b0_t <= 40 * Math.Sqrt(235 / fy))
                {
                    doc_out += "\r8SUB(b,0)/t#=" + ftostr(b0_t) + "#≤40*ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\r5翼缘无支承宽厚比满足要求。";
                }
                else
                {
                    doc_out += "\r8SUB(b,0)/t#=" + ftostr(b0_t) + "#>40*ROOT(235/" + ftostr(fy) + ")#=" + ftostr(40 * Math.Sqrt(235 / fy)) + ";";
                    doc_out += "\ra翼缘无支承宽厚比不满足要求！！！";
                }
            }
            // Always true; the pass or fail lines in doc_out carry the result.
            return true;
        }
    }
}
