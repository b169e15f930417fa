/*
 * Works out the slenderness ratios of a compression member under GB50017-2003 clauses 5.1.2 and
 * 5.1.3, and writes a step-by-step calculation report into doc_out as it goes. The first branch
 * handles rolled or solid-web sections. Angle and cross section types get dedicated torsional or
 * flexural-torsional formulas. Other solid sections are handled by their symmetry code, with an
 * amplification factor standing in for the torsion-adjusted ratio. Two-, three- and four-limb
 * built-up (lattice) sections use the equivalent-slenderness formulas, with battens described by
 * pBS and lacing by pBS1. Results are written into the LTRR out value, and each path returns as
 * soon as its section kind is handled.
 */
using System;
using System.Windows;

namespace Commond.MajorClass
{
    public partial class Member
    {
        /// <summary>
        /// 任一截面好像都适用
        /// </summary>
        public static bool GetLTRatio(double Lox, double Loy, section.SecData sec, out LTRR ltrr, double ltry_r, int useboard_strip, boardData pBS, stripData pBS1, bool is_simple, out string doc_out, out string err)
        {
            // Both out strings start empty. In the shown code err is never assigned again and
            // every return statement yields true, so a caller cannot detect a failed calculation
            // from the return value or from err.
            doc_out = "";
            err = "";
            // A fresh LTRR is made on each call. Any field that the chosen branch does not set
            // keeps its default value. For example, ltrx0 and ltry0 are written only for section
            // type 2.
            ltrr = new LTRR();

            //任一形式处理
            if (sec.OriData.CombingMode == "型钢" || sec.OriData.CombingMode == "实腹式")
            {
                // Section types named here each get their own switch case, and each case returns.
                // Solid sections of any other type are routed by the symmetry code o_sym instead.
                // Because this is an if/else-if chain, a listed type never reaches the o_sym
                // tests.
                if (sec.OriData.Sec_Type == 111 || sec.OriData.Sec_Type == 112 || sec.OriData.Sec_Type == 113 || sec.OriData.Sec_Type == 114 || sec.OriData.Sec_Type == 115 || sec.OriData.Sec_Type == 2)
                {
                    switch (sec.OriData.Sec_Type)
                    {
                        // Types 114 and 115 share one path. They use the plain l0/i ratio about
                        // both axes, raised to a lower bound that depends on the plate
                        // width-to-thickness ratio.
                        case 114:
                        case 115:
                            {
                                DAPS data = new DAPS();
                                // The radius of gyration is i = sqrt(I/A), taken from the section
                                // results. For example, Ix = 8.0e6 and A = 2000 give ix =
                                // sqrt(4000) ≈ 63.2, so Lox = 3000 gives λx ≈ 47.4.
                                data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                                data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                                data.Lox = Lox;
                                data.Loy = Loy;

                                data.bt = sec.sec_Add.o_b_t;
                                doc_out += "\r4构件截面属于双轴对称或极对称的实腹式，根据《钢结构设计规范 》GB50017-2003的公式5.1.2-2";
                                //公式5.1.2-2
                                ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                                // As for λx just above, a radius below 1e-08 produces -1 instead
                                // of a division by a near-zero value. That -1 then flows into the
                                // report and into the lower-bound check that follows.
                                ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                                // Report lines tagged 8 hold formula markup. In that markup, SUB
                                // and SUP wrap subscripts and superscripts, '#' separates tokens,
                                // and the text after the last ';' names the formula number.
                                doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                                doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                                // When is_simple is false, the report shows the substituted
                                // numbers before the result. When it is true, only the result
                                // value is written.
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                                    doc_out += "\r8SUB(λ,y)#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(ltrr.ltrx) + ";";
                                    doc_out += "\r8SUB(λ,y)#=#" + ftostr(ltrr.ltry) + ";";
                                }



                                doc_out += "\r4λ<sub>x</sub>，λ<sub>y</sub>不得小于5.07b/t，b/t为悬伸板件宽厚比";
                                // Each ratio is raised to at least 5.07·b/t, using the section's
                                // stored o_b_t. For example, b/t = 12 gives a floor of 60.84, so a
                                // computed λx of 45 becomes 60.84. A -1 sentinel is also lifted to
                                // this floor whenever o_b_t is positive.
                                if (ltrr.ltrx < 5.07 * data.bt)
                                {
                                    ltrr.ltrx = 5.07 * data.bt;
                                    doc_out += "\r4λ<sub>x</sub><5.07b/t，因此取λ<sub>x</sub>=5.07b/t=" + ftostr_s(ltrr.ltrx);
                                }
                                if (ltrr.ltry < 5.07 * data.bt)
                                {
                                    ltrr.ltry = 5.07 * data.bt;
                                    doc_out += "\r4λ<sub>y</sub><5.07b/t，因此取λ<sub>y</sub>=5.07b/t=" + ftostr_s(ltrr.ltry);
                                }
                                doc_out += "\r5十字形双轴对称或极对称截面,长细比λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx) + ",λ<sub>y</sub>=" + ftostr_s(ltrr.ltry);
                                // This case ends here and fills only ltrx and ltry.
                                return true;
                            }
                        case 111://等边双角钢
                            {
                                EDAI data = new EDAI();
                                // This case requires formed_Sub[0] to be a section.Formed_DL. With
                                // the 'as' cast, any other type yields null, and reading DL_b then
                                // throws.
                                data.b = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_b;
                                data.t = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_t;
                                data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                                data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);

                                data.Lox = Lox;
                                data.Loy = Loy;

                                data.bt = sec.sec_Add.o_b_t;
                                doc_out += "\r4等边双角钢绕主轴的长细比计算,Y轴为对称轴";


                                //公式5.1.2-6b或公式5.1.2-7b
                                ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                                // tempa is the plain Loy/iy. It is used only in formula 6a,
                                // because formula 6b builds λyz from b, t and Loy alone.
                                double tempa = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                                doc_out += "\r4绕非对称主轴X轴按GB50017-2003的公式5.1.2-2计算如下：";
                                doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(ltrr.ltrx) + ";";
                                }
                                // This threshold picks between 6a and 6b. For example, b = 100, t
                                // = 10 and Loy = 3000 give b/t = 10 against 0.58·3000/100 = 17.4,
                                // so 6a is used.
                                if (data.b / data.t <= 0.58 * data.Loy / data.b)
                                {
                                    // For the example above, 0.475·100⁴/(3000²·10²) = 4.75e7/9e8 ≈
                                    // 0.053, so λyz ≈ 1.053·λy.
                                    ltrr.ltry = tempa * (1 + 0.475 * Math.Pow(data.b, 4) / (Math.Pow(data.Loy, 2) * Math.Pow(data.t, 2)));//公式5.1.2-6a

                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b/t<=0.58L/b，根据GB50017-2003的公式5.1.2-6a";
                                    doc_out += "\r8SUB(λ,yz)#=#SUB(λ,y)#(1+(0.475#SUP(b,4))/(SUBP(l,0y,2)#SUP(t,2)));5.1.2-6a";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=" + ftostr(tempa) + "*(1+(0.475*SUP(" + ftostr(data.b) + ",4))/(SUP(" + ftostr(data.Loy) + ",2)*SUP(" + ftostr(data.t) + ",2)));";
                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                else
                                {
                                    // Here the plain λy is not used. For example, b = 100, t = 10
                                    // and Loy = 1000 give 3.9·10·(1 + (1000·10)²/(18.6·100⁴)) =
                                    // 39·(1 + 1e8/1.86e9) ≈ 41.1.
                                    ltrr.ltry = 3.9 * data.b / data.t * (1 + Math.Pow(data.Loy * data.t, 2) / (18.6 * Math.Pow(data.b, 4)));//公式5.1.2-6b


                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b/t>0.58L/b，根据GB50017-2003的公式5.1.2-6b";
                                    doc_out += "\r8SUB(λ,yz)#=3.9#b/t#(1+(SUBP(l,0y,2)#SUP(t,2))/(18.6#SUP(b,4)));5.1.2-6b";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=3.9*" + ftostr(data.b) + "/" + ftostr(data.t) + "*(1+(SUP(" + ftostr(data.Loy) + ",2)*SUP(" + ftostr(data.t) + ",2))/(18.6*SUP(" + ftostr(data.b) + ",4)));";
                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }


                                // Only ltrx, about the non-symmetric axis, and ltry, the λyz about
                                // the symmetric axis, are set for this type.
                                doc_out += "\r5等边双角钢截面绕非对称轴,长细比λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx) + ";绕对称轴λ<sub>yz</sub>=" + ftostr_s(ltrr.ltry);
                                return true;
                            }
                        case 112:
                            {
                                // Type 112 reads its legs from a section.Formed_BL. The wider leg
                                // becomes b1, because the formula below is written in terms of b1.
                                SIDAI data = new SIDAI();
                                double bb = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_bb;
                                double b = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_b;
                                // b1 takes the larger of BL_bb and BL_b. For example, legs of 100
                                // and 63 give b1 = 100.
                                data.b1 = bb > b ? bb : b;
                                data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                                data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                                data.Lox = Lox;
                                data.Loy = Loy;
                                data.bt = sec.sec_Add.o_b_t;

                                data.t = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_t;
                                doc_out += "\r4短肢相并的不等边双角钢长细比计算";
                                ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;

                                doc_out += "\r4绕非对称主轴X轴按GB50017-2003的公式5.1.2-2计算如下：";
                                doc_out += "\r8#SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(ltrr.ltrx) + ";";
                                }

                                // ltry starts as the plain Loy/iy and is replaced only when the
                                // width ratio exceeds the threshold below.
                                ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                                // For example, b1 = 100, t = 8 and Loy = 3000 give b1/t = 12.5
                                // against 0.56·3000/100 = 16.8. That is not greater, so the plain
                                // ratio is kept.
                                if (data.b1 / data.t > 0.56 * data.Loy / data.b1)
                                {
                                    // Coefficients 3.7 and 52.7 apply here. For example, b1 = 100,
                                    // t = 10 and Loy = 1000 give 37·(1 + 1e8/5.27e9) ≈ 37.7.
                                    ltrr.ltry = 3.7 * data.b1 / data.t * (1 + Math.Pow(data.Loy * data.t, 2) / (52.7 * Math.Pow(data.b1, 4)));//公式5.1.2-7b

                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b1/t>0.56L/b1，根据GB50017-2003的5.1.2条第3点第4)小点公式";
                                    doc_out += "\r8SUB(λ,yz)#=3.7#SUB(b,1)/t#(1+(SUBP(l,0y,2)#SUP(t,2))/(52.7#SUBP(b,1,4)));";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=3.7*" + ftostr(data.b1) + "/" + ftostr(data.t) + "*(1+(SUP(" + ftostr(data.Loy) + ",2)*SUP(" + ftostr(data.t) + ",2))/(52.7*SUP(" + ftostr(data.b1) + ",4)));";

                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                else
                                {
                                    // In this branch ltry remains the plain Loy/iy computed above.
                                    // The report labels it with a prime.
                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b1/t<=0.56L/b1按GB50017-2003的公式5.1.2-2计算如下：";
                                    doc_out += "\r8#SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUBP(λ,y,')#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                                    }
                                    else
                                    {
                                        doc_out += "\r8SUBP(λ,y,')#=#" + ftostr(ltrr.ltry) + ";";
                                    }
                                }
                                doc_out += "\r5短肢相并的不等边双角钢截面绕非对称轴,长细比λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx) + ";绕对称轴λ<sub>yz</sub>=" + ftostr_s(ltrr.ltry);
                                return true;
                            }
                        case 113:
                            {
                                // Type 113 also reads a section.Formed_BL. Here the narrower leg
                                // is used as b2.
                                LIDAI data = new LIDAI();
                                double bb1 = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_bb;
                                double b1 = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_b;
                                // b2 takes the smaller of BL_bb and BL_b. For example, legs of 100
                                // and 63 give b2 = 63.
                                data.b2 = bb1 > b1 ? b1 : bb1;//b2是较小边宽(改过来的参数)
                                data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                                data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                                data.Lox = Lox;
                                data.Loy = Loy;

                                data.t = (sec.OriData.formed_Sub[0] as section.Formed_BL).BL_t;


                                data.bt = sec.sec_Add.o_b_t;


                                doc_out += "\r4长肢相并的不等边双角钢长细比计算";
                                ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                                double tempa = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                                doc_out += "\r4绕非对称主轴X轴按GB50017-2003的公式5.1.2-2计算如下：";
                                doc_out += "\r8#SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(ltrr.ltrx) + ";";
                                }
                                // For example, b2 = 63, t = 8 and Loy = 3000 give 7.875 against
                                // 0.48·3000/63 ≈ 22.9, so formula 7a applies.
                                if (data.b2 / data.t <= 0.48 * data.Loy / data.b2)
                                {
                                    // For that example, 1.09·63⁴/(3000²·8²) ≈ 1.7176e7/5.76e8 ≈
                                    // 0.030, so λyz ≈ 1.030·λy.
                                    ltrr.ltry = tempa * (1 + 1.09 * Math.Pow(data.b2, 4) / (Math.Pow(data.Loy, 2) * Math.Pow(data.t, 2)));//改动b2 公式5.1.2-7a
                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b2/t<=0.48L/b2，根据GB50017-2003的公式5.1.2-7a";
                                    doc_out += "\r8SUB(λ,yz)#=#SUB(λ,y)#(1+(1.09#SUBP(b,2,4))/(SUBP(l,0y,2)#SUP(t,2)));5.1.2-7a";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=" + ftostr(tempa) + "*(1+(1.09*SUP(" + ftostr(data.b2) + ",4))/(SUP(" + ftostr(data.Loy) + ",2)*SUP(" + ftostr(data.t) + ",2)));";

                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                else
                                {
                                    // Coefficients 5.1 and 17.4 apply here, with the same b2 and t
                                    // as the threshold test.
                                    ltrr.ltry = 5.1 * data.b2 / data.t * (1 + Math.Pow(data.Loy * data.t, 2) / (17.4 * Math.Pow(data.b2, 4)));//改动b2 公式5.1.2-7b
                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b2/t>0.48L/b2，根据GB50017-2003的公式5.1.2-7b";
                                    doc_out += "\r8SUB(λ,yz)#=5.1#SUB(b,2)/t#(1+(SUBP(l,0y,2)#SUP(t,2))/(17.4#SUBP(b,2,4)));5.1.2-7b";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=5.1*" + ftostr(data.b2) + "/" + ftostr(data.t) + "*(1+(SUP(" + ftostr(data.Loy) + ",2)*SUP(" + ftostr(data.t) + ",2))/(17.4*SUP(" + ftostr(data.b2) + ",4)));";

                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                doc_out += "\r5长肢相并的不等边双角钢截面绕非对称轴,长细比λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx) + ";绕对称轴λ<sub>yz</sub>=" + ftostr_s(ltrr.ltry);
                                return true;
                            }
                        case 2:
                            {
                                // A single equal angle is evaluated in two stages. The first stage
                                // works about the principal axes and fills ltrx0 and ltry0. The
                                // second stage works about the axes parallel to the legs and fills
                                // ltrx and ltry. The report states that X' is taken as the
                                // symmetric principal axis.
                                ESAI data = new ESAI();
                                data.b = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_b;
                                data.t = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_t;
                                data.Lox = Lox;
                                data.Loy = Loy;

                                // The principal-axis radii come from o_Ix0 and o_Iy0. These are
                                // distinct from the o_Ix and o_Iy used in the second stage.
                                data.ix0 = Math.Sqrt(sec.sec_Ret.o_Ix0 / sec.sec_Ret.o_Area);
                                data.iy0 = Math.Sqrt(sec.sec_Ret.o_Iy0 / sec.sec_Ret.o_Area);

                                data.bt = sec.sec_Add.o_b_t;
                                doc_out += "\r4等边单角钢绕主轴的长细比计算(为了与截面定义一致，假定X'为对称主轴，这与《钢结构设计规范 》中图5.1.2a不同)";
                                // About the non-symmetric principal axis, the plain Loy/iy0 is
                                // final and is stored directly in ltry0.
                                ltrr.ltry0 = data.iy0 < 1e-08 ? -1 : data.Loy / data.iy0;//公式5.1.2-2

                                // tempa, the plain Lox/ix0, feeds only formula 5a. Formula 5b uses
                                // b, t and Lox alone.
                                double tempa = data.ix0 < 1e-08 ? -1 : data.Lox / data.ix0;

                                doc_out += "\r4绕非对称主轴按GB50017-2003的公式5.1.2-2计算如下：";
                                doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y0);5.1.2-2";
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUBP(λ,y,')#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy0) + ")#=" + ftostr(ltrr.ltry0) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUBP(λ,y,')#=#" + ftostr(ltrr.ltry0) + ";";
                                }
                                // For example, b = 100, t = 10 and Lox = 3000 give 10 against
                                // 0.54·3000/100 = 16.2, so formula 5a is used.
                                if (data.b / data.t <= 0.54 * data.Lox / data.b)
                                {
                                    // For that example, 0.85·1e8/(9e6·100) ≈ 0.094, so λxz' ≈
                                    // 1.094·tempa.
                                    ltrr.ltrx0 = tempa * (1 + 0.85 * Math.Pow(data.b, 4) / (Math.Pow(data.Lox, 2) * Math.Pow(data.t, 2)));//公式5.1.2-5a

                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b/t<=0.54L/b，根据GB50017-2003的公式5.1.2-5a";
                                    doc_out += "\r8SUBP(λ,xz,')#=#SUB(λ,x)#(1+(0.85#SUP(b,4))/(SUBP(l,0x,2)#SUP(t,2)));5.1.2-5a";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUBP(λ,xz,')#=" + ftostr(tempa) + "*(1+(0.85*SUP(" + ftostr(data.b) + ",4))/(SUP(" + ftostr(data.Lox) + ",2)*SUP(" + ftostr(data.t) + ",2)));";
                                    }
                                    doc_out += "\r8SUBP(λ,xz,')#=" + ftostr(ltrr.ltrx0) + ";";
                                }
                                else
                                {
                                    // For example, b = 100, t = 10 and Lox = 1000 give 47.8·(1 +
                                    // 1e8/1.35e9) ≈ 51.3.
                                    ltrr.ltrx0 = 4.78 * data.b / data.t * (1 + Math.Pow(data.Lox * data.t, 2) / (13.5 * Math.Pow(data.b, 4)));//公式5.1.2-5b

                                    doc_out += "\r4绕对称主轴长细比简化计算\r4由于b/t>0.54L/b，根据GB50017-2003的公式5.1.2-5b";
                                    doc_out += "\r8SUBP(λ,xz,')#=4.78#b/t#(1+(SUBP(l,0x,2)#SUP(t,2))/(13.5#SUP(b,4)));5.1.2-5b";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUBP(λ,xz,')#=4.78*" + ftostr(data.b) + "/" + ftostr(data.t) + "*(1+(SUP(" + ftostr(data.Lox) + ",2)*SUP(" + ftostr(data.t) + ",2))/(13.5*SUP(" + ftostr(data.b) + ",4)));";
                                    }
                                    doc_out += "\r8SUBP(λ,xz,')#=" + ftostr(ltrr.ltrx0) + ";";
                                }

                                // This line closes the principal-axis stage of the report. The
                                // parallel-axis stage that follows reuses the same b and t.
                                doc_out += "\r5等边单角钢截面绕非对称主轴,长细比λ<sub>y</sub>'=" + ftostr_s(ltrr.ltry0) + ";绕对称主轴λ<sub>xz</sub>'=" + ftostr_s(ltrr.ltrx0);




                                // The second stage uses the parallel-axis radii from o_Ix and
                                // o_Iy. Its results go to ltrx and ltry, so the principal-axis
                                // values in ltrx0 and ltry0 are kept alongside them.
                                SASI data1 = new SASI();
                                data1.b = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_b;
                                data1.t = (sec.OriData.formed_Sub[0] as section.Formed_DL).DL_t;
                                data1.Lox = Lox;
                                data1.Loy = Loy;
                                data1.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                                data1.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                                data1.bt = sec.sec_Add.o_b_t;


                                doc_out += "\r4\r4等边单角钢绕平行轴长细比计算";
                                // These plain ratios are kept in locals, because ltrx and ltry
                                // receive the torsion-adjusted values only after the threshold
                                // tests.
                                double temp_ltrx_xz_perp = data1.ix < 1e-08 ? -1 : data1.Lox / data1.ix;
                                double temp_ltry_xz_perp = data1.iy < 1e-08 ? -1 : data1.Loy / data1.iy;

                                doc_out += "\r4先按GB50017-2003的公式5.1.2-2计算如下：";
                                doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                                doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";

                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,x)#=#" + ftostr(data1.Lox) + "/(" + ftostr(data1.ix) + ")#=" + ftostr(temp_ltrx_xz_perp) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,x)#=" + ftostr(temp_ltrx_xz_perp) + ";";
                                }
                                if (!is_simple)
                                {
                                    doc_out += "\r8SUB(λ,y)#=#" + ftostr(data1.Loy) + "/(" + ftostr(data1.iy) + ")#=" + ftostr(temp_ltry_xz_perp) + ";";
                                }
                                else
                                {
                                    doc_out += "\r8SUB(λ,y)#=" + ftostr(temp_ltry_xz_perp) + ";";
                                }


                                // The same 0.69 threshold is tested separately for each axis with
                                // its own effective length. For example, b = 100, t = 10 and Lox =
                                // 3000 give 10 against 20.7, so formula 8a is used.
                                if (data1.b / data1.t <= 0.69 * data1.Lox / data1.b)
                                {
                                    // Formula 8a has the form (Lox·t)² in its denominator. For the
                                    // example above, 0.25·1e8/9e8 ≈ 0.028, so λxz ≈ 1.028·λx.
                                    ltrr.ltrx = temp_ltrx_xz_perp * (1 + 0.25 * Math.Pow(data1.b, 4) / Math.Pow(data1.Lox * data1.t, 2));//公式5.1.2-8a
                                    doc_out += "\r4考虑弯扭屈曲，由于b/t<=0.69L/b，根据GB50017-2003的公式5.1.2-8a";
                                    doc_out += "\r8SUB(λ,xz)#=#SUB(λ,x)#(1+(0.25#SUP(b,4))/(SUBP(l,0x,2)#SUP(t,2)));5.1.2-8a";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,xz)#=" + ftostr(temp_ltrx_xz_perp) + "*(1+(0.25*SUP(" + ftostr(data1.b) + ",4))/(SUP(" + ftostr(data1.Lox) + ",2)*SUP(" + ftostr(data1.t) + ",2)));";
                                    }
                                    doc_out += "\r8SUB(λ,xz)#=" + ftostr(ltrr.ltrx) + ";";
                                }
                                else
                                {
                                    // Formula 8b depends only on b/t. For example, b = 100 and t =
                                    // 10 give 54, whatever the length.
                                    ltrr.ltrx = 5.4 * data1.b / data1.t;//公式5.1.2-8b
                                    doc_out += "\r4考虑弯扭屈曲，由于b/t>0.69L/b，根据GB50017-2003的公式5.1.2-8b";
                                    doc_out += "\r8SUB(λ,xz)#=5.4#b/t;5.1.2-8b";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,xz)#=5.4*" + ftostr(data1.b) + "/" + ftostr(data1.t) + ";";

                                    }
                                    doc_out += "\r8SUB(λ,xz)#=" + ftostr(ltrr.ltrx) + ";";
                                }
                                // This is the Y-axis counterpart of the test above, using Loy
                                // instead of Lox.
                                if (data1.b / data1.t <= 0.69 * data1.Loy / data1.b)
                                {
                                    ltrr.ltry = temp_ltry_xz_perp * (1 + 0.25 * Math.Pow(data1.b, 4) / Math.Pow(data1.Loy * data1.t, 2));//公式5.1.2-8a

                                    doc_out += "\r4考虑弯扭屈曲，由于b/t<=0.69L/b，根据GB50017-2003的公式5.1.2-8a";
                                    doc_out += "\r8SUB(λ,yz)#=#SUB(λ,y)#(1+(0.25#SUP(b,4))/(SUBP(l,0y,2)#SUP(t,2)));5.1.2-8a";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=" + ftostr(temp_ltry_xz_perp) + "*(1+(0.25*SUP(" + ftostr(data1.b) + ",4))/(SUP(" + ftostr(data1.Loy) + ",2)*SUP(" + ftostr(data1.t) + ",2)));";
                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                else
                                {
                                    ltrr.ltry = 5.4 * data1.b / data1.t;//公式5.1.2-8b
                                    doc_out += "\r4考虑弯扭屈曲，由于b/t>0.69L/b，根据GB50017-2003的公式5.1.2-8b";
                                    doc_out += "\r8SUB(λ,yz)#=5.4#b/t;5.1.2-8b";
                                    if (!is_simple)
                                    {
                                        doc_out += "\r8SUB(λ,yz)#=5.4*" + ftostr(data1.b) + "/" + ftostr(data1.t) + ";";
                                    }
                                    doc_out += "\r8SUB(λ,yz)#=" + ftostr(ltrr.ltry) + ";";
                                }
                                doc_out += "\r5等边单角钢绕平行轴,长细比λ<sub>xz</sub>=" + ftostr_s(ltrr.ltrx) + ",λ<sub>yz</sub>=" + ftostr_s(ltrr.ltry);
                                // Type 2 is the only path that fills all four of ltrx, ltry, ltrx0
                                // and ltry0.
                                return true;
                            }
                        // Every type admitted by the enclosing test has its own case, so none of
                        // them reaches default. If default were reached, control would skip the
                        // o_sym chain and continue to the lattice checks.
                        default:
                            break;
                    }
                }
                else if (sec.sec_Add.o_sym == 0)
                {
                    // Symmetry code 0 uses the plain l0/i about both axes, with no amplification
                    // and no width-to-thickness floor.
                    DAPS data = new DAPS();
                    data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    data.Lox = Lox;
                    data.Loy = Loy;

                    data.bt = sec.sec_Add.o_b_t;
                    doc_out += "\r4构件截面属于双轴对称或极对称的实腹式，根据《钢结构设计规范 》GB50017-2003的公式5.1.2-2";
                    ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                    ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                    doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                    doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                    // Unlike the other branches, there is no else here. With is_simple set, the
                    // report gives the formulas and the summary line but no numeric λ lines.
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                    }
                    doc_out += "\r5双轴对称或极对称截面,长细比λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx) + ",λ<sub>y</sub>=" + ftostr_s(ltrr.ltry);

                    return true;
                }
                else if (sec.sec_Add.o_sym == 3)
                {
                    // Symmetry code 3 multiplies both plain ratios by ltry_r to approximate
                    // torsional effects. The report states that such sections are not recommended
                    // for compression.
                    DAPS data = new DAPS();

                    data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    data.Lox = Lox;
                    data.Loy = Loy;
                    data.L_r = ltry_r;

                    data.bt = sec.sec_Add.o_b_t;
                    doc_out += "\r4构件截面属于无对称轴的实腹式，因为《钢结构设计规范 》GB50017-2003建议不宜做受压构件，本计算书中采用放大长细比来近似考虑扭转影响。";
                    doc_out += "\r4因此先按GB50017-2003的公式5.1.2-2计算如下：";
                    ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                    ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;

                    doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                    doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                    }
                    else
                    {
                        doc_out += "\r8SUB(λ,x)#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=" + ftostr(ltrr.ltry) + ";";
                    }

                    // The report shows the ratios before amplification, and the stored values are
                    // the amplified ones. For example, λx = 80 with ltry_r = 1.2 stores 96.
                    ltrr.ltrx = ltrr.ltrx * data.L_r;
                    ltrr.ltry = ltrr.ltry * data.L_r;
                    doc_out += "\r4长细比近似放大系数取为：" + ftostr_s(data.L_r);
                    doc_out += "\r5无对称的实腹式截面,绕X轴长细比λ<sub>xz</sub>结果为：" + ftostr_s(ltrr.ltrx) + ";绕Y轴长细比λ<sub>yz</sub>结果为：" + ftostr_s(ltrr.ltry);
                    return true;
                }
                else if (sec.sec_Add.o_sym == 2)
                {
                    // Symmetry code 2 amplifies only ltrx, the axis the report treats as
                    // symmetric. ltry keeps the plain ratio.
                    DAPS data = new DAPS();
                    data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    data.Lox = Lox;
                    data.Loy = Loy;

                    data.L_r = ltry_r;

                    data.bt = sec.sec_Add.o_b_t;
                    doc_out += "\r4构件截面属于关于X轴单轴对称的实腹式，因为《钢结构设计规范 》GB50017-2003的公式5.1.2-3中涉及的截面参数过于复杂，所以对于绕对称轴X，我们用近似放大长细比来代替换算长细比。而绕非对称轴Y的长细比，采用公式5.1.2-2";
                    doc_out += "\r4因此先按GB50017-2003的公式5.1.2-2计算如下：";
                    ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                    ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                    doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                    doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                    }
                    else
                    {
                        doc_out += "\r8SUB(λ,x)#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=" + ftostr(ltrr.ltry) + ";";
                    }

                    // For example, λx = 70 with ltry_r = 1.15 gives 80.5, while λy is left
                    // unchanged.
                    ltrr.ltrx = ltrr.ltrx * data.L_r;
                    doc_out += "\r4绕X轴长细比近似放大系数取为：" + ftostr_s(data.L_r);
                    doc_out += "\r5单轴对称的实腹式截面，绕X轴长细比λ<sub>xz</sub>结果为：" + ftostr_s(ltrr.ltrx) + ",λ<sub>y</sub>=" + ftostr_s(ltrr.ltry);

                    return true;

                }
                else if (sec.sec_Add.o_sym == 1)
                {
                    // Symmetry code 1 mirrors code 2, but amplifies only ltry.
                    DAPS data = new DAPS();
                    data.ix = Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    data.iy = Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    data.Lox = Lox;
                    data.Loy = Loy;

                    data.L_r = ltry_r;

                    data.bt = sec.sec_Add.o_b_t;
                    doc_out += "\r4构件截面属于关于Y轴单轴对称的实腹式，因为《钢结构设计规范 》GB50017-2003的公式5.1.2-3中涉及的截面参数过于复杂，所以对于绕对称轴Y，我们用近似放大长细比来代替换算长细比。而绕非对称轴X的长细比，采用公式5.1.2-2";
                    doc_out += "\r4因此先按GB50017-2003的公式5.1.2-2计算如下：";
                    ltrr.ltrx = data.ix < 1e-08 ? -1 : data.Lox / data.ix;
                    ltrr.ltry = data.iy < 1e-08 ? -1 : data.Loy / data.iy;
                    doc_out += "\r8SUB(λ,x)#=#SUB(l,0x)/SUB(i,x);5.1.2-2";
                    doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,x)#=#" + ftostr(data.Lox) + "/(" + ftostr(data.ix) + ")#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=#" + ftostr(data.Loy) + "/(" + ftostr(data.iy) + ")#=" + ftostr(ltrr.ltry) + ";";
                    }
                    else
                    {
                        doc_out += "\r8SUB(λ,x)#=" + ftostr(ltrr.ltrx) + ";";
                        doc_out += "\r8SUB(λ,y)#=" + ftostr(ltrr.ltry) + ";";
                    }
                    // For example, λy = 90 with ltry_r = 1.1 gives 99.
                    ltrr.ltry = ltrr.ltry * data.L_r;
                    doc_out += "\r4绕Y轴长细比近似放大系数取为：" + ftostr_s(data.L_r);
                    doc_out += "\r5单轴对称的实腹式截面，绕Y轴长细比λ<sub>yz</sub>结果为：" + ftostr_s(ltrr.ltry) + ",λ<sub>x</sub>=" + ftostr_s(ltrr.ltrx);

                    return true;
                }
            }
            // The lattice tests are separate if statements. They are reached only when the
            // solid-section branch did not return, which covers the same fall-through cases.
            if (sec.OriData.CombingMode == "双肢格构式")
            {
                // o_i0 is divided into a limb length to give the limb slenderness λ1.
                double temp_Single_Iso_X = sec.sec_Add.o_i0;
                doc_out += "\r4格构式截面,先计算对虚轴的换算长细比:";
                // Only the value 1 selects battens, read from pBS. Any other value of
                // useboard_strip takes the lacing path below, read from pBS1.
                if (useboard_strip == 1)//缀板
                {
                    // λ1 = pBS.lx/o_i0. For example, 900/30 gives λ1 = 30.
                    double lamda_1 = pBS.lx / temp_Single_Iso_X;//分肢长细比
                    double lamda_xz = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    doc_out += "\r4分肢对弱轴的长细比λ1为:" + ftostr_s(lamda_1);
                    doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz);

                    //lamda_0x换算长细比
                    ltrr.la1 = lamda_1;
                    // For example, λx = 60 and λ1 = 30 give sqrt(3600 + 900) ≈ 67.1.
                    ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_1, 2) + Math.Pow(lamda_xz, 2));//注意该LTRX与公式5.1.3-1中的lambda_x不一样，该公式据规范已经被修改成绕对称轴y的换算长细比

                    doc_out += "\r4构件截面属于采用缀板的双肢格构式截面\r4对虚轴的换算长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.3-1";
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+SUBP(λ,1,2));5.1.3-1";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz) + ",2)+SUP(" + ftostr(lamda_1) + ",2));";
                    }
                    doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                    doc_out += "\r5缀板双肢格构式截面,对虚轴长细比λ<sub>x0</sub>=" + ftostr_s(ltrr.ltrx);

                    // About the solid Y axis, the plain ratio is used without any batten term.
                    ltrr.ltry = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);//对实轴的长细比

                    doc_out += "\r4构件对实轴Y轴的长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.2-2";
                    doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,y)#=#" + ftostr(Loy) + "/(" + ftostr(Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area)) + ")#=" + ftostr(ltrr.ltry) + ";";
                    }
                    doc_out += "\r5构件对实轴Y轴的长细比λ<sub>y</sub>=" + ftostr_s(ltrr.ltry);
                    return true;
                }
                //缀条
                double A = sec.sec_Ret.o_Area;
                // A1 is taken from pBS1.A1x. The lacing formula divides by it, and it scales the
                // added term.
                double A1 = pBS1.A1x;
                double lamda_xz1 = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                doc_out += "\r4截面面积为:" + ftostr_s(A);
                doc_out += "\r4斜缀条的毛截面面积为:" + ftostr_s(A1);
                doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz1);

                // la1 is filled from the lacing limb length pBS1.lx. It is stored but not used in
                // the lacing formula.
                ltrr.la1 = pBS1.lx / temp_Single_Iso_X;
                // For example, λx = 60, A = 5000 and A1 = 500 give 27·10 = 270, so sqrt(3600 +
                // 270) ≈ 62.2.
                ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_xz1, 2) + 27 * A / A1);
                doc_out += "\r4构件截面属于采用缀条的双肢格构式截面,对虚轴的换算长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.3-2";
                doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+27#A/SUB(A,1x));5.1.3-2";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz1) + ",2)+27*" + ftostr(A) + "/(" + ftostr(A1) + "));";
                }
                doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                doc_out += "\r5缀条双肢格构式截面,对虚轴长细比λ<sub>x0</sub>=" + ftostr_s(ltrr.ltrx);

                ltrr.ltry = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);//对实轴的长细比

                doc_out += "\r4构件对实轴Y轴的长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.2-2";
                doc_out += "\r8SUB(λ,y)#=#SUB(l,0y)/SUB(i,y);5.1.2-2";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,y)#=#" + ftostr(Loy) + "/(" + ftostr(Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area)) + ")#=" + ftostr(ltrr.ltry) + ";";
                }
                doc_out += "\r5构件对实轴Y轴的长细比λ<sub>y</sub>=" + ftostr_s(ltrr.ltry);
                return true;
            }
            // A three-limb lattice applies the equivalent formula about both axes, so ltrx and
            // ltry are both derived values.
            if (sec.OriData.CombingMode == "三肢格构式")
            {
                double temp_Single_Iso_X = sec.sec_Add.o_i0;
                doc_out += "\r4格构式截面,先计算对虚轴的换算长细比:";
                if (useboard_strip == 1)//缀板
                {
                    double lamda_1 = pBS.lx / temp_Single_Iso_X;//分肢长细比
                    double lamda_xz = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    double lamda_yz = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    doc_out += "\r4分肢对弱轴的长细比λ1为:" + ftostr_s(lamda_1);
                    doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz);
                    doc_out += "\r4截面对Y轴长细比λ<sub>y</sub>为:" + ftostr_s(lamda_yz);

                    //lamda_0x换算长细比
                    ltrr.la1 = pBS.lx / temp_Single_Iso_X;
                    // The two-limb batten formula is reused for three limbs. λ1 is applied to X
                    // here and again to Y on the next line.
                    ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_1, 2) + Math.Pow(lamda_xz, 2));//注意该LTRX与公式5.1.3-1中的lambda_x不一样，该公式据规范已经被修改成绕对称轴y的换算长细比
                    // For example, λy = 50 and λ1 = 30 give sqrt(2500 + 900) ≈ 58.3.
                    ltrr.ltry = Math.Sqrt(Math.Pow(lamda_1, 2) + Math.Pow(lamda_yz, 2));//注意该LTRX与公式5.1.3-1中的lambda_y不一样，该公式据规范已经被修改成绕对称轴y的换算长细比
                    doc_out += "\r4构件截面属于采用缀板的三肢格构式截面,换算长细比，由于规范未给出关于缀件为缀板的三肢格构式截面的换算长细比的计算公式，我们按双肢格构式截面公式计算\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.3-1\r4注意：由于要与截面保持一致，因此XY轴与规范中图5.1.3c相反";
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+SUBP(λ,1,2));5.1.3-1";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz) + ",2)+SUP(" + ftostr(lamda_1) + ",2));";
                    }
                    doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                    doc_out += "\r8SUB(λ,0y)#=#ROOT(SUBP(λ,y,2)+SUBP(λ,1,2));5.1.3-1";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,0y)#=#ROOT(SUP(" + ftostr(lamda_yz) + ",2)+SUP(" + ftostr(lamda_1) + ",2));";
                    }
                    doc_out += "\r8SUB(λ,0y)#=" + ftostr(ltrr.ltry) + ";";
                    doc_out += "\r5缀板三肢格构式截面,长细比λ<sub>x0</sub>=" + ftostr_s(ltrr.ltrx) + ",λ<sub>y0</sub>=" + ftostr_s(ltrr.ltry);

                    return true;
                }
                //缀条
                double A = sec.sec_Ret.o_Area;
                double A1 = pBS1.A1x;
                // angel is read in radians. The report converts it to degrees by multiplying by
                // 180/π, and Math.Cos receives it unconverted.
                double angel = pBS1.angel;
                double lamda_xz1 = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                double lamda_xz2 = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                doc_out += "\r4截面面积为:" + ftostr_s(A);
                doc_out += "\r4缀条面与Y轴夹角为:" + ftostr_s(angel * 180 / Math.PI) + "度";
                doc_out += "\r4与X轴垂直的斜缀条毛截面面积为:" + ftostr_s(A1);
                doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz1);
                doc_out += "\r4截面对Y轴长细比λ<sub>y</sub>为:" + ftostr_s(lamda_xz2);

                ltrr.la1 = pBS1.lx / temp_Single_Iso_X;
                // For example, θ = 45° gives cos²θ = 0.5. The X term is then 42A/(0.5·A1) =
                // 84·A/A1, and the Y term on the next line is 42A/(1.0·A1). With A/A1 = 10, λ0x =
                // sqrt(λx² + 840).
                ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_xz1, 2) + 42 * A / (A1 * Math.Pow(Math.Cos(angel), 2)));
                ltrr.ltry = Math.Sqrt(Math.Pow(lamda_xz2, 2) + 42 * A / (A1 * (1.5 - Math.Pow(Math.Cos(angel), 2))));//注意该LTRX与公式5.1.3-1中的lambda_y不一样，该公式据规范已经被修改成绕对称轴y的换算长细比
                doc_out += "\r4构件截面属于采用缀条的三肢格构式截面,换算长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.3-7，5.1.3-8\r4(注意：由于要与截面保持一致，因此XY轴与规范中图5.1.3c相反)";
                doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+42A/(SUB(A,1)#(SUP((cosθ),2))));5.1.3-8";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz1) + ",2)+42*" + ftostr(A) + "/(" + ftostr(A1) + "*SUP((cos" + ftostr(angel) + "),2)));";
                }
                doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                doc_out += "\r8SUB(λ,0y)#=#ROOT(SUBP(λ,y,2)+42A/(SUB(A,1)#(1.5-SUP((cosθ),2))));5.1.3-7";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,0y)#=#ROOT(SUP(" + ftostr(lamda_xz2) + ",2)+42*" + ftostr(A) + "/(" + ftostr(A1) + "*(1.5-SUP((cos" + ftostr(angel) + "),2))));";
                }
                doc_out += "\r8SUB(λ,0y)#=" + ftostr(ltrr.ltry) + ";";
                doc_out += "\r5缀条三肢格构式截面,长细比λ<sub>x0</sub>=" + ftostr_s(ltrr.ltrx) + ",λ<sub>y0</sub>=" + ftostr_s(ltrr.ltry);

                return true;
            }
            // A four-limb lattice also derives both axes, using separate lacing areas for X and Y.
            if (sec.OriData.CombingMode == "四肢格构式")
            {
                double temp_Single_Iso_X = sec.sec_Add.o_i0;
                doc_out += "\r4格构式截面,先计算对虚轴的换算长细比:";
                if (useboard_strip == 1)//缀板
                {
                    double lamda_1 = pBS.lx / temp_Single_Iso_X;//分肢长细比
                    double lamda_xz = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                    double lamda_yz = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                    doc_out += "\r4分肢对弱轴的长细比λ1为:" + ftostr_s(lamda_1);
                    doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz);
                    doc_out += "\r4截面对Y轴长细比λ<sub>y</sub>为:" + ftostr_s(lamda_yz);

                    //lamda_0x换算长细比
                    ltrr.la1 = pBS.lx / temp_Single_Iso_X;
                    // With battens, the same λ1 is combined with λx and with λy. For example, λx =
                    // 40, λy = 50 and λ1 = 30 give 50.0 and 58.3.
                    ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_1, 2) + Math.Pow(lamda_xz, 2));//注意该LTRX与公式5.1.3-3中的lambda_x不一样，该公式据规范已经被修改成绕对称轴y的换算长细比
                    ltrr.ltry = Math.Sqrt(Math.Pow(lamda_1, 2) + Math.Pow(lamda_yz, 2));
                    doc_out += "\r4构件截面属于采用缀板的四肢格构式截面,换算长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.3-3，5.1.3-4";
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+SUBP(λ,1,2));5.1.3-3";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz) + ",2)+SUP(" + ftostr(lamda_1) + ",2));";
                    }
                    doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                    doc_out += "\r8SUB(λ,0y)#=#ROOT(SUBP(λ,y,2)+SUBP(λ,1,2));5.1.3-4";
                    if (!is_simple)
                    {
                        doc_out += "\r8SUB(λ,0y)#=#ROOT(SUP(" + ftostr(lamda_yz) + ",2)+SUP(" + ftostr(lamda_1) + ",2));";
                    }
                    doc_out += "\r8SUB(λ,0y)#=" + ftostr(ltrr.ltry) + ";";

                    doc_out += "\r5缀板四肢格构式截面,长细比λ<sub>x0</sub>=" + ftostr(ltrr.ltrx) + ",λ<sub>y0</sub>=" + ftostr(ltrr.ltry);
                    return true;
                }
                //缀条
                double A = sec.sec_Ret.o_Area;
                // A1x and A1y each scale their own axis term, so the two axes can differ even when
                // λx equals λy.
                double A1x = pBS1.A1x;
                double A1y = pBS1.A1y;
                double lamda_xz1 = Lox / Math.Sqrt(sec.sec_Ret.o_Ix / sec.sec_Ret.o_Area);
                double lamda_xz2 = Loy / Math.Sqrt(sec.sec_Ret.o_Iy / sec.sec_Ret.o_Area);
                doc_out += "\r4截面面积为:" + ftostr_s(A);
                doc_out += "\r4与X轴垂直的斜缀条毛截面面积为:" + ftostr_s(A1x);
                doc_out += "\r4截面对X轴长细比λ<sub>x</sub>为:" + ftostr_s(lamda_xz1);
                doc_out += "\r4与Y轴垂直的斜缀条的毛截面面积为:" + ftostr_s(A1y);
                doc_out += "\r4截面对Y轴长细比λ<sub>y</sub>为:" + ftostr_s(lamda_xz2);


                ltrr.la1 = pBS1.lx / temp_Single_Iso_X;
                // For example, λx = 60, A = 8000 and A1x = 400 give 40·20 = 800, so sqrt(3600 +
                // 800) ≈ 66.3.
                ltrr.ltrx = Math.Sqrt(Math.Pow(lamda_xz1, 2) + 40 * A / A1x);
                ltrr.ltry = Math.Sqrt(Math.Pow(lamda_xz2, 2) + 40 * A / A1y);
                doc_out += "\r4构件截面属于采用缀条的四肢格构式截面\r4换算长细比，根据《钢结构设计规范 》GB50017-2003的公式5.1.3-5，5.1.3-6";
                doc_out += "\r8SUB(λ,0x)#=#ROOT(SUBP(λ,x,2)+40#A/SUB(A,1x));5.1.3-5";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,0x)#=#ROOT(SUP(" + ftostr(lamda_xz1) + ",2)+40*#" + ftostr(A) + "/(" + ftostr(A1x) + "));";
                }
                doc_out += "\r8SUB(λ,0x)#=" + ftostr(ltrr.ltrx) + ";";
                doc_out += "\r8SUB(λ,0y)#=#ROOT(SUBP(λ,y,2)+40#A/SUB(A,1y));5.1.3-6";
                if (!is_simple)
                {
                    doc_out += "\r8SUB(λ,0y)#=#ROOT(SUP(" + ftostr(lamda_xz2) + ",2)+40*#" + ftostr(A) + "/(" + ftostr(A1y) + "));";
                }
                doc_out += "\r8SUB(λ,0y)#=" + ftostr(ltrr.ltry) + ";";

                doc_out += "\r5缀条四肢格构式截面,长细比λ<sub>x0</sub>=" + ftostr(ltrr.ltrx) + ",λ<sub>y0</sub>=" + ftostr(ltrr.ltry);
                return true;
            }
            // This line is reached for any combing mode not tested above, or for a solid section
            // whose type and symmetry code match none of the branches. In that case ltrr keeps its
            // defaults and doc_out stays empty.
            return true;
        }

    }
}
