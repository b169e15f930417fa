/*
 * Computes the overall stability coefficient φb of a bending member under GB50017-2003 Appendix B
 * and returns it in ret. Alongside it, doc_out collects a step-by-step calculation record. The
 * code picks a branch from sec.OriData.Sec_Type, then narrows it by the cantilever flag, the
 * lateral support count sn, the load case force_type and the end-moment ratio. Each branch
 * computes φb, appends the formula and result lines, and returns. The I, H and HH branches can end
 * with no usable value (β left at zero, or a table row not found). They then fall through to the
 * later checks and finish in the generic B.5-1 approximation. Every exit returns true.
 */
using System;
namespace Commond.MajorClass
{
    /// <summary>
    /// 构件类
    /// </summary>
    public partial class Member
    {
        /// <summary>
        /// Mx only matters through its sign, which picks the flange and the section modulus used
        /// below. lay enters every formula where the record shows λy. l1 feeds ξ, the channel
        /// formula and the table lookup. force_type selects the load case: 1 and 2 are concentrated
        /// loads on the upper and lower flange, and 3 and 4 are uniform loads on the upper and
        /// lower flange. b5 must be non-zero for the simply supported I, H and HH branches to run;
        /// otherwise those sections drop to the final approximation.
        /// </summary>
        public static bool GetQbx(double Mx, int mat, section.SecData sec, double lay, double l1, int force_type, int sn, bool haveM, double M21, bool bCantilever, bool is_simple, out double ret, out string doc_out, out string err, int b5)
        {
            /* * 输入Mx：X方向的内力；          *
         * * 输入Mat：                      *
         * * 输入sec：构件的截面                *
         * * 输入lay：非支撑段长度              *
         * * 输入l1：梁的跨度                  *
         * * 输入force_type：荷载情况           *
         * * 输入sn 侧向支撑数量                 *
         * * 输入haveM：是否有自定义弯矩        *
         * * 输入M21：自定义弯矩Mx2/Mx1
         * * 输入bCantilever 是否悬臂梁          *
         * * 输入b5 是否用回经典算法              */
            doc_out = "";
            // err is set to empty here and no path below writes it again, so callers always get an
            // empty string together with a true return.
            err = "";
            // M_fy depends on the material code and the section's o_tMax. Every formula below
            // scales by 235/M_fy or by its square root, so a higher yield strength lowers φb. With
            // M_fy = 235 that factor is exactly 1.
            steelStruc.matF mat1 = new steelStruc.matF(mat, sec.sec_Add.o_tMax);
            double M_fy = mat1.Mat_fy;
            //首先，如果截面是格构式、箱单、管单或其它特殊截面
            if (sec.OriData.Sec_Type == 1
                || sec.OriData.Sec_Type == 2
                || sec.OriData.Sec_Type == 3
                || sec.OriData.Sec_Type == 6
                || sec.OriData.Sec_Type == 9
                || sec.OriData.Sec_Type == 10
                || sec.OriData.Sec_Type == 11
                || sec.OriData.Sec_Type == 12
                || sec.OriData.Sec_Type == 101
                || sec.OriData.Sec_Type == 103
                || sec.OriData.Sec_Type == 104
                || sec.OriData.Sec_Type == 105
                || sec.OriData.Sec_Type == 106
                || sec.OriData.Sec_Type == 107
                || sec.OriData.Sec_Type == 110
                || sec.OriData.Sec_Type == 114
                || sec.OriData.Sec_Type == 115
                || sec.OriData.Sec_Type > 200
                )
            {
                // These section types leave at once with φb = 1.0. None of them can reach any
                // later branch, including every type code above 200.
                ret = 1.0;
                doc_out += "\r" + "4截面为闭合截面或格构式等不符合《钢结构设计规范 》GB50017-2003所列出的分类形式，近似取:";
                doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                return true;
            }
            //一；如果截面是普通T形，则按《钢结构设计规范 》GB50017-2003 附录B.5-2 进行验算
            if (sec.OriData.Sec_Type == 8 /*普通T截面*/)
            {
                // Plain T sections (type 8) use a straight-line reduction in λy. Worked example:
                // lay = 100 and M_fy = 345 give √(345/235) ≈ 1.2116, so ret = 1 −
                // 0.0022·100·1.2116 ≈ 0.733. No 0.6 correction is applied in this branch.
                doc_out += "\r" + "4截面近似按《钢结构设计规范 》GB50017-2003的B.5中翼缘受压的T型截面考虑";
                //计算稳定系数φb按钢结构设计规范附录B.5-2计算
                ret = 1 - (0.0022 * lay * System.Math.Sqrt(M_fy / 235));
                doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.5-4";
                doc_out += "\r" + "8SUB(φ,b)#=1-0.0022#SUB(λ,y)#ROOT(SUB(f,y)/235);B.5-4";
                // When is_simple is false, an extra line repeats the formula with the actual
                // numbers substituted in. Every branch below follows the same pattern: the
                // symbolic formula, then the substituted line only when not simple, then the
                // result.
                if (!is_simple)
                {
                    doc_out += "\r" + "8SUB(φ,b)#=1-0.0022*" + ftostr(lay) + "*ROOT(" + ftostr(M_fy) + "/235.0);";
                }
                doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                return true;
            }
            //一1：如果截面是双角钢T形，则按《钢结构设计规范 》GB50017-2003 附录B.5-2 进行验算
            if (sec.OriData.Sec_Type == 111
                || sec.OriData.Sec_Type == 112
                || sec.OriData.Sec_Type == 113)
            {
                // Types 111 to 113 use the same form as the plain T but with coefficient 0.0017.
                // With lay = 100 and M_fy = 345 this gives 1 − 0.17·1.2116 ≈ 0.794.
                doc_out += "\r" + "4截面近似按《钢结构设计规范 》GB50017-2003的B.5中翼缘受压的T型截面考虑";
                //计算稳定系数φb按钢结构设计规范附录B.5-2计算
                ret = 1 - (0.0017 * lay * System.Math.Sqrt(M_fy / 235));
                doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.5-3";
                doc_out += "\r" + "8SUB(φ,b)#=1-0.0017#SUB(λ,y)#ROOT(SUB(f,y)/235);B.5-4";
                if (!is_simple)
                {
                    doc_out += "\r" + "8SUB(φ,b)#=1-0.0017*" + ftostr(lay) + "*ROOT(" + ftostr(M_fy) + "/235.0);";
                }
                doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                return true;
            }
            //二、如果截面按表 B.3项中的第一、二项，则按《钢结构设计规范 》GB50017-2003附录B.1进行验算
            if (sec.OriData.Sec_Type == 4 || sec.OriData.Sec_Type == 7
                || sec.OriData.Sec_Type == 13
                )
            {
                // Only cantilevers of types 4, 7 and 13 enter here. If β ends up zero, the code
                // skips the return at the bottom of this block and carries on to the later
                // branches.
                if (bCantilever)
                {
                    double beta = 0,//稳定系数
                    xi = 0,
                    h = 0,
                    b = 0,
                    t = 0;
                    // The casts assume formed_Sub[0] holds the Formed_ type that matches Sec_Type.
                    // With `as`, a mismatch yields null, and the member access that follows would
                    // then throw.
                    switch (sec.OriData.Sec_Type)
                    {
                        case 4:
                            h = (sec.OriData.formed_Sub[0] as section.Formed_I).I_h;
                            t = (sec.OriData.formed_Sub[0] as section.Formed_I).I_t;
                            b = (sec.OriData.formed_Sub[0] as section.Formed_I).I_b;
                            break;
                        case 7:
                            h = (sec.OriData.formed_Sub[0] as section.Formed_H).H_h;
                            t = (sec.OriData.formed_Sub[0] as section.Formed_H).H_t;
                            b = (sec.OriData.formed_Sub[0] as section.Formed_H).H_b;
                            break;
                        case 13:
                            h = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_h;
                            // For the HH section, the sign of Mx chooses which flange supplies t
                            // and b: flange 2 when Mx ≥ 0, flange 1 otherwise. The Wx choice
                            // further down uses the same sign test, so the flange and the modulus
                            // stay paired.
                            if (Mx >= 0)
                            {
                                t = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf2;
                                b = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b2;
                            }
                            else
                            {
                                t = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf1;
                                b = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b1;
                            }
                            break;
                    }
                    // Worked example: l1 = 6000, t = 12, b = 200 and h = 400 give ξ = 72000/80000
                    // = 0.9.
                    xi = l1 * t / b / h;
                    doc_out += "\r" + "4截面符合《钢结构设计规范 》GB50017-2003附录B.4分类，构件为悬臂梁。";
                    doc_out += "\r" + "8ξ=#SUB(l,1)*SUB(t,1)/(SUB(b,1)*h);";
                    if (!is_simple)
                    {
                        doc_out += "\r" + "8ξ=#" + ftostr(l1) + "*" + ftostr(t) + "/(" + ftostr(b) + "*" + ftostr(h) + ");";
                    }
                    doc_out += "\r" + "8ξ=" + ftostr(xi) + ";";
                    // This check only adds a note. When ξ is outside 0.6–3.1, none of the three
                    // bands below matches, so β stays 0 and the β > 0.0001 guard later stops this
                    // branch from returning.
                    if ((xi < 0.6) || (xi > 3.1))
                    {
                        doc_out += "\r" + "4ξ不在表B.4的范围内。";
                    }
                    // Each case splits ξ into three bands: [0.6, 1.24], (1.24, 1.96] and (1.96,
                    // 3.1]. The boundary values belong to the lower band. With ξ = 0.9, case 1
                    // gives β = 0.21 + 0.67·0.9 = 0.813.
                    switch (force_type)
                    {
                        case 1:
                            doc_out += "\r" + "4荷载形式为：一个集中荷载作用在自由端的上翼缘";
                            if ((xi >= 0.6) & (xi <= 1.24))
                            {
                                beta = 0.21 + 0.67 * xi;
                                doc_out += "\r" + "40.60<=ξ<=1.24,按表B.4";
                                doc_out += "\r" + "8SUB(β,b)#=0.21+0.67#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=0.21+0.67*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.24) & (xi <= 1.96))
                            {
                                beta = 0.72 + 0.26 * xi;
                                doc_out += "\r" + "41.24<ξ<=1.96,按表B.4";
                                doc_out += "\r" + "8SUB(β,b)#=0.72+0.26#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=0.72+0.26*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.96) & (xi <= 3.1))
                            {
                                beta = 1.17 + 0.03 * xi;
                                doc_out += "\r" + "41.96<ξ<=3.10,按表B.4";
                                doc_out += "\r" + "8SUB(β,b)#=1.17+0.03#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=1.17+0.03*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            break;
                        // Load case 2 uses decreasing lines in ξ. With ξ = 0.9, β = 2.94 −
                        // 0.65·0.9 = 2.355.
                        case 2:
                            doc_out += "\r" + "4荷载形式为：一个集中荷载作用在自由端的下翼缘";
                            if ((xi >= 0.6) & (xi <= 1.24))
                            {
                                beta = 2.94 - 0.65 * xi;
                                doc_out += "\r" + "40.60<=ξ<=1.24,按表B.4";
                                doc_out += "\r" + "8SUB(β,b)#=2.94-0.65#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=2.94-0.65*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.24) & (xi <= 1.96))
                            {
                                doc_out += "\r" + "41.24<ξ<=1.96,按表B.4";
                                beta = 2.64 - 0.4 * xi;
                                doc_out += "\r" + "8SUB(β,b)#=2.64-0.40#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=2.64-0.40*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.96) & (xi <= 3.1))
                            {
                                doc_out += "\r" + "41.96<ξ<=3.10,按表B.4";
                                beta = 2.15 - 0.15 * xi;
                                doc_out += "\r" + "8SUB(β,b)#=2.15-0.15#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=2.15-0.15*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            break;
                        // Any force_type other than 1 or 2, including 3 and 4, is treated as a
                        // uniform load on the upper flange. With ξ = 0.9, β = 0.62 + 0.82·0.9 =
                        // 1.358.
                        default:
                            doc_out += "\r" + "4按荷载形式为均布荷载作用在上翼缘考虑";
                            if ((xi >= 0.6) & (xi <= 1.24))
                            {
                                doc_out += "\r" + "40.60<=ξ<=1.24,按表B.4";
                                beta = 0.62 + 0.82 * xi;
                                doc_out += "\r" + "8SUB(β,b)#=0.62+0.82#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=0.62+0.82*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.24) & (xi <= 1.96))
                            {
                                doc_out += "\r" + "41.24<ξ<=1.96,按表B.4";
                                beta = 1.25 + 0.31 * xi;
                                doc_out += "\r" + "8SUB(β,b)#=1.25+0.31#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=1.25+0.31*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            if ((xi > 1.96) & (xi <= 3.1))
                            {
                                doc_out += "\r" + "41.96<ξ<=3.10,按表B.4";
                                beta = 1.66 + 0.1 * xi;
                                doc_out += "\r" + "8SUB(β,b)#=1.66+0.10#ξ;";
                                if (!is_simple)
                                {
                                    doc_out += "\r" + "8SUB(β,b)#=1.66+0.10*" + ftostr(xi) + ";";
                                }
                                doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta) + ";";
                            }
                            break;
                    }
                    // β stays 0 only when ξ fell outside every band. In that case the method goes
                    // on to the later checks and, because bCantilever is true, reaches the generic
                    // formula at the end.
                    if (beta > 0.0001)
                    {
                        double Wx;
                        // The sign of Mx picks o_Wx2 or o_Wx1, matching the flange chosen above.
                        if (Mx >= 0)
                        {
                            Wx = sec.sec_Ret.o_Wx2;
                        }
                        else
                        {
                            Wx = sec.sec_Ret.o_Wx1;
                        }
                        // This is formula B.1-1 without the asymmetry term η. The record line
                        // below shows "+0" in its place. The product is
                        // β·4320/λy²·A·h/Wx·235/fy·√(1+(λy·t/(4.4h))²).
                        ret = beta * 4320 / System.Math.Pow(lay, 2) * sec.sec_Ret.o_Area * h / Wx
                                * 235 / M_fy*Math.Sqrt(1 + System.Math.Pow(lay * t / (4.4 * h), 2));
                        doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.1-1";
                        doc_out += "\r" + "8SUB(φ,b)#=#SUB(β,b)#4320/SUBP(λ,y,2)#Ah/SUB(W,x)#(ROOT(1+SUP(((SUB(λ,y)#SUB(t,1))/(4.4#h)),2))+SUB(η,b))#235/SUB(f,y);B.1-1";
                        if (!is_simple)
                        {
                            doc_out += "\r" + "8SUB(φ,b)#=#" + ftostr(beta) + "*4320/SUP(" + ftostr(lay) + ",2)#" + ftostr(sec.sec_Ret.o_Area)
                                        + "*" + ftostr(h) + "/(" + ftostr(Wx) + ")#(ROOT(1+SUP((" + ftostr(lay) + "*" + ftostr(t) + "/(4.4*" + ftostr(h) + ")),2))+0)*"
                                        + "235/" + ftostr(M_fy) + ";";
                        }
                        doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                        // Values above 0.6 are replaced by 1.07 − 0.282/φb. For example, 1.2
                        // becomes 1.07 − 0.235 = 0.835, and 0.8 becomes 0.7175. Values at or below
                        // 0.6 are kept unchanged.
                        if (ret > 0.6)
                        {
                            ret = 1.07 - 0.282 / ret;
                            doc_out += "\r" + "4φ<sub>b</sub>>0.6,根据《钢结构设计规范 》GB50017-2003的公式B.1-2修正如下:";
                            doc_out += "\r" + "8SUBP(φ,b,')#=1.07-0.282/SUB(φ,b)#≤1.0;B.1-2";
                            doc_out += "\r" + "8SUBP(φ,b,')#=" + ftostr(ret) + ";";
                        }
                        return true;
                    }
                }
            }
            //三、如果截面按表 B.3项中的第三项,且为支承在支座的梁，则按《钢结构设计规范 》GB50017-2003附录B.1进行验算
            if (sec.OriData.Sec_Type == 7
            || sec.OriData.Sec_Type == 13
                )
            {
                // Only simply supported H and HH members with b5 non-zero enter here. If β stays
                // 0, type 7 and type 13 drop through to the end, because the I-section and channel
                // checks below do not match them.
                if (!bCantilever && b5 != 0)
                {
                    // alpha_b starts at 0.5 and only the unequal-flange HH path changes it. As a
                    // result, the alpha_b > 0.8 reductions further down can only ever apply to
                    // unequal HH sections.
                    double h = 0,
                    b = 0,
                    t = 0,
                    b1 = 0,
                    t1 = 0,
                    beta = 0,
                    alpha_b = 0.5,
                    eta = 0,
                    xi = 0;
                    doc_out += "\r" + "4符合《钢结构设计规范 》GB50017-2003附录B.1分类，构件为简支梁。";
                    switch (sec.OriData.Sec_Type)
                    {
                        case 7:
                            h = (sec.OriData.formed_Sub[0] as section.Formed_H).H_h;
                            t = (sec.OriData.formed_Sub[0] as section.Formed_H).H_t;
                            b = (sec.OriData.formed_Sub[0] as section.Formed_H).H_b;
                            // An H section is symmetric, so η is 0 and alpha_b keeps its 0.5
                            // default.
                            eta = 0;
                            break;
                        case 13:
                            h = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_h;
                            // t and b come from the flange selected by the sign of Mx, and t1 and
                            // b1 from the other flange. alpha_b and η are then computed from that
                            // pairing.
                            if (Mx >= 0)
                            {
                                t = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf2;
                                b = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b2;
                                t1 = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf1;
                                b1 = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b1;
                            }
                            else
                            {
                                t = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf1;
                                b = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b1;
                                t1 = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_tf2;
                                b1 = (sec.OriData.formed_Sub[0] as section.Formed_HH).HH_b2;
                            }

                            // Flanges with equal thickness and width count as symmetric, so η = 0
                            // and alpha_b is left at 0.5.
                            if (t == t1 && b == b1)
                            {
                                eta = 0;
                            }
                            else
                            {
                                // alpha_b is the selected flange's share of the total t·b³ of both
                                // flanges. Worked example: t = 16, b = 300, t1 = 10 and b1 = 200
                                // give 432e6/(432e6 + 80e6) ≈ 0.844.
                                alpha_b = t * Math.Pow(b, 3) / (t * Math.Pow(b, 3) + t1 * Math.Pow(b1, 3));
                                // η depends on which flange has the larger area t·b. With the
                                // numbers above, 4800 > 2000, so η = 0.8·(2·0.844 − 1) ≈ 0.55. Had
                                // the other flange been larger, the 0.8 factor would be dropped.
                                if ((t * b) > (t1 * b1))
                                {
                                    eta = 0.8 * (2 * alpha_b - 1);
                                }
                                else
                                {
                                    eta = 2 * alpha_b - 1;
                                }
                            }
                            break;

                    }
                    doc_out += "\r" + "4截面不对称系数η<sub>b</sub>=" + ftostr_s(eta);
                    // ξ uses the same flange t and b that were chosen above, so an HH section
                    // gives a different ξ for each sign of Mx.
                    xi = l1 * t / (b * h);
                    doc_out += "\r" + "8ξ=#SUB(l,1)#*SUB(t,1)/(SUB(b,1)*h);";
                    if (!is_simple)
                    {
                        doc_out += "\r8ξ=#" + ftostr(l1) + "*" + ftostr(t) + "/(" + ftostr(b) + "*" + ftostr(h) + ");";
                    }
                    doc_out += "\r8ξ=" + ftostr(xi) + ";";
                    // When a custom end-moment ratio is given, it replaces the whole sn and
                    // force_type lookup.
                    if (haveM)
                    {
                        doc_out += "\r" + "4荷载形式为：梁端有弯矩，根据附表B.1可得";
                        // β is a quadratic in M21, capped at 2.3. For example, M21 = 1 gives 1.0,
                        // M21 = 0 gives 1.75, and M21 = −1 gives 3.1, which is capped to 2.3.
                        beta = 1.75 - 1.05 * M21 + 0.3 * M21 * M21;
                        doc_out += "\r" + "8SUB(β,b)#=1.75-1.05*" + ftostr(M21) + "+0.3*" + ftostr(M21) + "*" + ftostr(M21) + "=" + ftostr(beta);
                        if (beta > 2.3)
                        {
                            beta = 2.3;
                            doc_out += "\r" + "4β<sub>b</sub>不应大于2.3，因此取为2.3";
                        }
                    }
                    else
                    {

                        // The three sn tests cover 0, 1 and more than 1, so at most one of them
                        // sets β. A negative sn, or a force_type outside 1–4, leaves β at 0.
                        if (sn == 0)
                        {
                            doc_out += "\r" + "4无侧向支撑";
                            switch (force_type)
                            {
                                case 1:
                                    doc_out += "\r" + "4荷载形式为：集中荷载作用在上翼缘";
                                    // Below ξ = 2.0 the value follows a line; above it, the
                                    // constant is the line's value at ξ = 2. For example, 0.73 +
                                    // 0.18·2 = 1.09.
                                    if (xi <= 2.0)
                                    {
                                        beta = 0.73 + 0.18 * xi;
                                        doc_out += "\r" + "4ξ<=2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=0.73+0.18*" + ftostr(xi) + "=" + ftostr(beta);
                                    }
                                    else
                                    {
                                        beta = 1.09;
                                        doc_out += "\r" + "4ξ>2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    }
                                    // The two reductions use separate ξ ranges, so at most one
                                    // applies. With alpha_b = 0.844, ξ = 0.4 and β = 0.802, β
                                    // becomes 0.722.
                                    if ((alpha_b > 0.8) && (xi <= 0.5))
                                    {
                                        beta = beta * 0.9;
                                        doc_out += "\r" + "4α<sub>b</sub>>0.8，且ξ<0.5，因此βb折减为:" + beta.ToString("f3");
                                    }
                                    if ((alpha_b > 0.8) && (xi > 0.5) && (xi <= 1.0))
                                    {
                                        beta = beta * 0.95;
                                        doc_out += "\r" + "4α<sub>b</sub>>0.8，且0.5<ξ<=1，因此βb折减为:" + beta.ToString("f3");
                                    }
                                    break;
                                case 2:
                                    doc_out += "\r" + "4荷载形式为：集中荷载作用在下翼缘";
                                    if (xi <= 2.0)
                                    {
                                        beta = 2.23 - 0.28 * xi;
                                        doc_out += "\r" + "4ξ<=2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=2.23-0.28*" + ftostr(xi) + "=" + ftostr(beta);
                                    }
                                    else
                                    {
                                        beta = 1.67;
                                        doc_out += "\r" + "4ξ>2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    }
                                    break;
                                case 3:
                                    doc_out += "\r" + "4荷载形式为：均布荷载作用在上翼缘";
                                    if (xi <= 2.0)
                                    {
                                        beta = 0.69 + 0.13 * xi;
                                        doc_out += "\r" + "4ξ<=2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=0.69+0.13*" + ftostr(xi) + "=" + ftostr(beta);
                                    }
                                    else
                                    {
                                        beta = 0.95;
                                        doc_out += "\r" + "4ξ>2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    }
                                    // For the upper-flange uniform load, a single 0.95 factor
                                    // covers every ξ up to 1.0 when alpha_b > 0.8.
                                    if ((alpha_b > 0.8) && (xi <= 1.0))
                                    {
                                        beta = beta * 0.95;
                                        doc_out += "\r" + "4α<sub>b</sub>>0.8，且ξ<=1，因此βb折减为:" + beta.ToString("f3");
                                    }
                                    break;
                                case 4:
                                    doc_out += "\r" + "4荷载形式为：均布荷载作用在下翼缘";
                                    if (xi <= 2.0)
                                    {
                                        beta = 1.73 - 0.20 * xi;
                                        doc_out += "\r" + "4ξ<=2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=1.73-0.2*" + ftostr(xi) + "=" + ftostr(beta);
                                    }
                                    else
                                    {
                                        beta = 1.33;
                                        doc_out += "\r" + "4ξ>2.0，根据附表B.1可得";
                                        doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    }
                                    break;
                            }

                        }
                        // With one support at mid-span, β is a constant that depends only on the
                        // load case. Both concentrated-load cases share 1.75, and ξ is not used.
                        if (sn == 1)
                        {
                            doc_out += "\r" + "4跨中点一个侧向支撑";
                            switch (force_type)
                            {
                                case 1:
                                case 2:
                                    doc_out += "\r" + "4荷载形式为：集中荷载，根据附表B.1可得";
                                    beta = 1.75;
                                    doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    break;
                                case 3:
                                    doc_out += "\r" + "4荷载形式为：均布荷载作用在上翼缘，根据附表B.1可得";
                                    beta = 1.15;
                                    doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    break;
                                case 4:
                                    doc_out += "\r" + "4荷载形式为：均布荷载作用在下翼缘，根据附表B.1可得";
                                    beta = 1.4;
                                    doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    break;
                            }
                        }
                        // With more than one support, the load cases split only by flange: 1 and 3
                        // (upper) give 1.20, and 2 and 4 (lower) give 1.40.
                        if (sn > 1)
                        {
                            doc_out += "\r" + "4跨中多个侧向支撑";
                            switch (force_type)
                            {
                                case 1:
                                case 3:
                                    doc_out += "\r" + "4荷载作用在上翼缘，根据附表B.1可得";
                                    beta = 1.20;
                                    doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    break;
                                case 2:
                                case 4:
                                    doc_out += "\r" + "4荷载作用在下翼缘，根据附表B.1可得";
                                    beta = 1.40;
                                    doc_out += "\r" + "8SUB(β,b)#=" + ftostr(beta);
                                    break;

                            }
                        }
                    }
                    // A zero β means no case matched. The code then skips to the later checks with
                    // ret still unassigned for this branch.
                    if (beta > 0.0001)
                    {
                        double Wx;
                        if (Mx >= 0)
                        {
                            Wx = sec.sec_Ret.o_Wx2;
                        }
                        else
                        {
                            Wx = sec.sec_Ret.o_Wx1;
                        }
                        // This is B.1-1 again, now with η added inside the bracket. Worked
                        // example: β = 1.0, λy = 100, A = 8000, h = 400, Wx = 1.0e6, t = 12, η = 0
                        // and fy = 235 give 0.432·3.2·√(1 + 0.0744) ≈ 1.433.
                        ret = beta * 4320 / System.Math.Pow(lay, 2) * sec.sec_Ret.o_Area * h / Wx
                                * 235 / M_fy * (System.Math.Sqrt(1 + System.Math.Pow(lay * t / (4.4 * h), 2)) + eta);
                        doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.1-1";
                        doc_out += "\r" + "8SUB(φ,b)#=#SUB(β,b)#4320/SUBP(λ,y,2)#Ah/SUB(W,x)#(ROOT(1+SUP(((SUB(λ,y)#SUB(t,1))/(4.4#h)),2))+SUB(η,b))#235/SUB(f,y);B.1-1";
                        if (!is_simple)
                        {
                            doc_out += "\r" + "8SUB(φ,b)#=#" + ftostr(beta) + "*4320/SUP(" + ftostr(lay) + ",2)#" + ftostr(sec.sec_Ret.o_Area)
                                        + "*" + ftostr(h) + "/(" + ftostr(Wx) + ")#(ROOT(1+SUP((" + ftostr(lay) + "*" + ftostr(t) + "/(4.4*" + ftostr(h) + ")),2))+" + ftostr(eta) + ")*"
                                        + "235/" + ftostr(M_fy) + ";";
                        }
                        doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                        // The 1.433 from the example above becomes 1.07 − 0.282/1.433 ≈ 0.873.
                        if (ret > 0.6)
                        {
                            ret = 1.07 - 0.282 / ret;
                            doc_out += "\r" + "4因为φ<sub>b</sub>>0.6根据《钢结构设计规范 》GB50017-2003的公式B.1-2";
                            doc_out += "\r" + "8SUBP(φ,b,')#=1.07-0.282/SUB(φ,b)#≤1.0;B.1-2";
                            doc_out += "\r" + "8SUBP(φ,b,')#=" + ftostr(ret) + ";";
                        }
                        return true;
                    }
                }
            }
            //四、分类为工字形截面，则按《钢结构设计规范 》GB50017-2003附录B.2进行验算
            if (sec.OriData.Sec_Type == 4)
            {
                if (!bCantilever && b5 != 0)
                {
                    doc_out += "\r" + "4符合《钢结构设计规范 》GB50017-2003附录B.2分类，构件为简支梁";
                    // Each array holds 9 tabulated values, indexed as the loop comment below
                    // describes. Each load case picks three arrays, one per height band, and the
                    // branches below set that pairing, not the array names.
                    double[] T1_10 = { 2, 1.3, 0.99, 0.8, 0.68, 0.58, 0.53, 0.48, 0.43 },
                    T11_20 = { 2.4, 1.48, 1.09, 0.86, 0.72, 0.62, 0.54, 0.49, 0.45 },
                    T22_40 = { 2.8, 1.6, 1.07, 0.83, 0.68, 0.56, 0.5, 0.45, 0.4 },
                    T45_63 = { 3.1, 1.95, 1.34, 1.01, 0.82, 0.69, 0.63, 0.57, 0.52 },

                    T_22_40_1 = { 5.5, 2.8, 1.84, 1.37, 1.07, 0.86, 0.73, 0.64, 0.56 },
                    T_45_63_1 = { 7.3, 3.6, 2.3, 1.62, 1.2, 0.96, 0.8, 0.69, 0.6 },

                    T3_10 = { 1.7, 1.12, 0.84, 0.68, 0.57, 0.5, 0.45, 0.41, 0.37 },
                    T12_20 = { 2.1, 1.3, 0.93, 0.73, 0.6, 0.51, 0.45, 0.4, 0.36 },
                    T23_40 = { 2.6, 1.45, 0.97, 0.73, 0.59, 0.5, 0.44, 0.38, 0.35 },

                    T2_10_1 = { 2.5, 1.55, 1.08, 0.83, 0.68, 0.56, 0.52, 0.47, 0.42 },
                    T11_20_1 = { 4, 2.2, 1.45, 1.1, 0.85, 0.7, 0.6, 0.52, 0.46 },
                    T22_40_1 = { 5.6, 2.8, 1.8, 1.25, 0.95, 0.78, 0.65, 0.55, 0.49 },

                    T3_10_1 = { 2.2, 1.39, 1.01, 0.79, 0.66, 0.57, 0.52, 0.47, 0.42 },
                    T12_20_1 = { 3, 1.8, 1.24, 0.96, 0.76, 0.65, 0.56, 0.49, 0.43 },
                    T23_40_1 = { 4, 2.2, 1.38, 1.01, 0.8, 0.66, 0.56, 0.49, 0.43 };
                    // The band comes from I_h/10 rounded by Convert.ToInt32, which rounds halves
                    // to even. For example, 205 gives 20 and 215 gives 22. A result of 21, 41–44,
                    // below 10 or above 63 matches no band, so ret stays 0.
                    int range = System.Convert.ToInt32((sec.OriData.formed_Sub[0] as section.Formed_I).I_h / 10);
                    // ret is set to 0 so the out parameter has a value even when no table row
                    // matches. A result of 0 is also the signal for the fall-through test at the
                    // end.
                    ret = 0;
                    // Table B.2 gives the free length in m; l1 reaches here in mm.
                    l1 = l1 / 1e3;
                    if (sn == 0)
                    {
                        doc_out += "\r" + "4跨中无侧向支撑";
                        if (force_type == 3)
                        {
                            doc_out += "\r" + "4荷载形式为：均布荷载作用在上翼缘";
                            for (int i = 1; i < 9; i++)
                            {
                                // The lookup starts at i = 1, so T[i - 1] stays in range. It
                                // interpolates linearly between index i-1 and i, so index k holds
                                // the value at l1 = k + 2 (m); l1 up to 2 m takes the line through
                                // the 2 m and 3 m values.
                                // Example: l1 = 3.5 gives i = 2, ret = T[1] + (T[2] - T[1]) * 0.5.
                                // If l1 exceeds 10 no row matches and ret stays 0.
                                if (l1 - (i + 2) <= 0)
                                {
                                    if (range >= 10 && range <= 20)
                                    {
                                        ret = (T3_10[i] - T3_10[i - 1]) * (l1 - (i + 1)) + T3_10[i - 1];
                                        break;
                                    }
                                    if (range >= 22 && range <= 40)
                                    {
                                        ret = (T12_20[i] - T12_20[i - 1]) * (l1 - (i + 1)) + T12_20[i - 1];
                                        break;
                                    }
                                    if (range >= 45 && range <= 63)
                                    {
                                        ret = (T23_40[i] - T23_40[i - 1]) * (l1 - (i + 1)) + T23_40[i - 1];
                                        break;
                                    }
                                }
                            }
                        }
                        // Same lookup as the upper-flange case, using the lower-flange
                        // uniform-load arrays.
                        if (force_type == 4)
                        {
                            doc_out += "\r" + "4荷载形式为：均布荷载作用在下翼缘";
                            for (int i = 1; i < 9; i++)
                            {
                                if (l1 - (i + 2) <= 0)
                                {
                                    if (range >= 10 && range <= 20)
                                    {
                                        ret = (T2_10_1[i] - T2_10_1[i - 1]) * (l1 - (i + 1)) + T2_10_1[i - 1];
                                        break;
                                    }
                                    if (range >= 22 && range <= 40)
                                    {
                                        ret = (T11_20_1[i] - T11_20_1[i - 1]) * (l1 - (i + 1)) + T11_20_1[i - 1];
                                        break;
                                    }
                                    if (range >= 45 && range <= 63)
                                    {
                                        ret = (T22_40_1[i] - T22_40_1[i - 1]) * (l1 - (i + 1)) + T22_40_1[i - 1];
                                        break;
                                    }
                                }
                            }
                        }
                        // Concentrated load on the upper flange, using the three arrays named in
                        // this loop.
                        if (force_type == 1)
                        {
                            doc_out += "\r" + "4荷载形式为：集中荷载作用在上翼缘";
                            for (int i = 1; i < 9; i++)
                            {
                                if (l1 - (i + 2) <= 0)
                                {
                                    if (range >= 10 && range <= 20)
                                    {
                                        ret = (T1_10[i] - T1_10[i - 1]) * (l1 - (i + 1)) + T1_10[i - 1];
                                        break;
                                    }
                                    if (range >= 22 && range <= 40)
                                    {
                                        ret = (T11_20[i] - T11_20[i - 1]) * (l1 - (i + 1)) + T11_20[i - 1];
                                        break;
                                    }
                                    if (range >= 45 && range <= 63)
                                    {
                                        ret = (T22_40[i] - T22_40[i - 1]) * (l1 - (i + 1)) + T22_40[i - 1];
                                        break;
                                    }
                                }
                            }
                        }
                        // Concentrated load on the lower flange. Any force_type outside 1–4 with
                        // sn == 0 sets no value here, and ret remains 0.
                        if (force_type == 2)
                        {
                            doc_out += "\r" + "4荷载形式为：集中荷载作用在下翼缘";
                            for (int i = 1; i < 9; i++)
                            {
                                if (l1 - (i + 2) <= 0)
                                {
                                    if (range >= 10 && range <= 20)
                                    {
                                        ret = (T45_63[i] - T45_63[i - 1]) * (l1 - (i + 1)) + T45_63[i - 1];
                                        break;
                                    }
                                    if (range >= 22 && range <= 40)
                                    {
                                        ret = (T_22_40_1[i] - T_22_40_1[i - 1]) * (l1 - (i + 1)) + T_22_40_1[i - 1];
                                        break;
                                    }
                                    if (range >= 45 && range <= 63)
                                    {
                                        ret = (T_45_63_1[i] - T_45_63_1[i - 1]) * (l1 - (i + 1)) + T_45_63_1[i - 1];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // With any lateral support, one set of arrays is used whatever force_type is.
                    // A negative sn matches neither branch.
                    if (sn > 0)
                    {
                        doc_out += "\r" + "4跨中有侧向支撑";
                        for (int i = 1; i < 9; i++)
                        {
                            if (l1 - (i + 2) <= 0)
                            {
                                if (range >= 10 && range <= 20)
                                {
                                    ret = (T3_10_1[i] - T3_10_1[i - 1]) * (l1 - (i + 1)) + T3_10_1[i - 1];
                                    break;
                                }
                                if (range >= 22 && range <= 40)
                                {
                                    ret = (T12_20_1[i] - T12_20_1[i - 1]) * (l1 - (i + 1)) + T12_20_1[i - 1];
                                    break;
                                }
                                if (range >= 45 && range <= 63)
                                {
                                    ret = (T23_40_1[i] - T23_40_1[i - 1]) * (l1 - (i + 1)) + T23_40_1[i - 1];
                                    break;
                                }
                            }
                        }
                    }
                    // The table values are scaled by 235/M_fy. With M_fy = 345, a tabulated 0.9
                    // becomes about 0.613, which then gets the 0.6 correction below.
                    ret = ret * 235 / M_fy;
                    if (ret > 0)
                    {
                        doc_out += "\r" + "4按《钢结构设计规范 》GB50017-2003附录表B.2得φ<sub>b</sub>=" + ftostr_s(ret);
                    }
                    // Worked example: 0.613 becomes 1.07 − 0.282/0.613 ≈ 0.610.
                    if (ret > 0.6)
                    {
                        ret = 1.07 - 0.282 / ret;
                        doc_out += "\r" + "4φ<sub>b</sub>>0.6根据《钢结构设计规范 》GB50017-2003的公式B.1-2";
                        doc_out += "\r" + "8SUBP(φ,b,')#=1.07-0.282/SUB(φ,b)#≤1.0;B.1-2";
                        doc_out += "\r" + "8SUBP(φ,b,')#=" + ftostr(ret) + ";";
                    }
                    // Any positive table result ends the method here. A zero means the band or
                    // span was not covered.
                    if (ret > 0)
                    {
                        return true;
                    }
                    // After this note, a type 4 section skips the channel branch and takes the
                    // generic B.5-1 formula at the end.
                    doc_out += "\r" + "4由于超出了《钢结构设计规范 》GB50017-2003附录表B.2的范围";
                }
            }
            //五、热轧槽钢，则按《钢结构设计规范 》GB50017-2003附录B.3进行验算
            if (sec.OriData.Sec_Type == 5)
            {
                // Type 5 takes its channel height, thickness and width from a Formed_C section,
                // and its result does not depend on load case, lateral supports or cantilever
                // flag.
                double h = (sec.OriData.formed_Sub[0] as section.Formed_C).C_h,
                        t = (sec.OriData.formed_Sub[0] as section.Formed_C).C_t,
                        b = (sec.OriData.formed_Sub[0] as section.Formed_C).C_b;
                // Worked example: b = 70, t = 9, l1 = 4000, h = 200 and M_fy = 235 give
                // 570·630/800000 ≈ 0.449. Here l1 is used as received, without the division by
                // 1000 used for the I-section tables.
                ret = 570 * b * t / l1 / h * 235 / M_fy;
                doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.3";
                doc_out += "\r" + "8SUB(φ,b)#=#570bt/(SUB(l,1)#h)#235/SUB(f,y);B.3";
                if (!is_simple)
                {
                    doc_out += "\r" + "8SUB(φ,b)#=#570*" + ftostr(b) + "*" + ftostr(t) + "/(" + ftostr(l1) + "*" + ftostr(h) + ")*"
                                + "235/" + ftostr(M_fy) + ";";
                }
                doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
                // The 0.6 correction works the same way here as in the B.1 branches, and this
                // branch always returns afterwards.
                if (ret > 0.6)
                {
                    ret = 1.07 - 0.282 / ret;
                    doc_out += "\r" + "4φ<sub>b</sub>>0.6根据《钢结构设计规范 》GB50017-2003的公式B.1-2";
                    doc_out += "\r" + "8SUBP(φ,b,')#=1.07-0.282/SUB(φ,b)#≤1.0;B.1-2";
                    doc_out += "\r" + "8SUBP(φ,b,')#=" + ftostr(ret) + ";";
                }
                return true;
            }
            //六、其余情况
            doc_out += "\r" + "4截面近似按《钢结构设计规范 》GB50017-2003的B.5中双轴对称工字形截面考虑";
            // Everything not handled above ends here. That includes sections of other types and
            // the fall-throughs from the I, H and HH branches. Worked example: lay = 100 and M_fy
            // = 235 give 1.07 − 10000/44000 ≈ 0.843, and a higher fy lowers the result in
            // proportion.
            ret = 1.07 - System.Math.Pow(lay, 2) / 44000 * M_fy / 235;
            doc_out += "\r" + "4根据《钢结构设计规范 》GB50017-2003的公式B.5-1";
            doc_out += "\r" + "8SUB(φ,b)#=#1.07-SUBP(λ,y,2)/44000#SUB(f,y)/235;B.5-1";
            if (!is_simple)
            {
                doc_out += "\r" + "8SUB(φ,b)#=#1.07-SUP(" + ftostr(lay) + ",2)/44000*" + ftostr(M_fy / 235);
            }
            doc_out += "\r" + "8SUB(φ,b)#=" + ftostr(ret) + ";";
            return true;
        }
    }
}
