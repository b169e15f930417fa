/*
 * Produces a step-by-step checking report for a steel member under axial force N and bending
 * moments Mx and My, and stores the governing values in res. The text builds up in the local
 * string fin in this order: the input data, strength at up to twelve section points, slenderness,
 * then either an early exit for a member in tension or overall stability at the points picked by
 * the signs of Mx and My. For two-, three- and four-limb latticed sections, the forces are then
 * split between the limbs, each limb is checked for strength and stability, and the batten or
 * lacing check follows. When a helper reports failure, fin is copied to res.doc_out and false is
 * returned, so the caller gets the partial report and res.errorInfo. One DSPB object is reused for
 * every whole-section stability point, while each limb gets a fresh one.
 */
using System;
using System.Linq;
using System.Windows;

namespace Commond.MajorClass
{
    public partial class Member
    {
        /// <summary>
        /// 构件类型
        /// </summary>
        public partial class prebenForceData
        { 


            /// <summary>
            /// 主演算过程
            /// </summary>
            /// <returns></returns>
            public bool MainCalc(bool is_simple)
            {
                #region 初始对演算过程的定义
                // fin collects the whole report and is copied to res.doc_out on every return path.
                // Each segment opens with \r and one marker character before its text, and new
                // lines should keep that shape. Failure messages here use the marker a, and result
                // lines use the marker 5.
                string fin = "\rb已知参数";
                fin += "\r4截面规格：" + pSec.OriData.Sec_Name;
                // Sec_Type 0 only adds the custom-section line. Any other value becomes part of an
                // image file name, so type 3 gives jm3.gif, shown as figure 1 to match the text
                // just before it.
                if (pSec.OriData.Sec_Type == 0)
                    fin += "\r4截面为自定义截面";
                else
                {
                    fin += "\r4截面类型如下图1";
                    // A \r0 segment carries an image path, then ";", then the figure number that
                    // the preceding text refers to: 图1 here, and 图2 for the moment sign figure
                    // further down.
                    fin += "\r0../SubForm/Section/img/jm" + itostr(pSec.OriData.Sec_Type) + ".gif;1";
                }

                // Only codes 1 to 4 add a grade line. Any other mat value prints nothing here but
                // is still passed to every matF call, so the design values always come from matF.
                switch (mat)
                {
                    case 1:
                        fin += "\r4材料：Q235";
                        break;
                    case 2:
                        fin += "\r4材料：Q345";
                        break;
                    case 3:
                        fin += "\r4材料：Q390";
                        break;
                    case 4:
                        fin += "\r4材料：Q420";
                        break;
                }
                //--计算值定义
                steelStruc.matF mat0 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_tMax);
                // Mat_f and Mat_fy are taken once, from matF with o_tMax. They serve the
                // whole-section stability data (pinfo.f), the φ lookups, the limb ratios and the
                // minimum batten shear. The point-by-point strength and stability ratios instead
                // build a new matF from each point's own o_T value.
                double Mat_f = mat0.Mat_f;
                double Mat_fy = mat0.Mat_fy;
                // A_r, Wx_r and Wy_r scale the area and section moduli only in the whole-section
                // strength calls below. The stability data in pinfo uses the unscaled o_Area and
                // moduli.
                fin += "\r4截面抗压削弱系数：" + ftostr_s(A_r);
                fin += "\r4截面抗弯削弱系数分别为：" + ftostr_s(Wx_r) + "," + ftostr(Wy_r);

                //已知参数
                fin += "\r4对X轴的计算长度：" + ftostr_s(Lox / 1000) + "m";
                // Lox and Loy are divided by 1000 and printed with an m suffix, so they are held
                // in millimetres: 6000 prints as 6m. N is divided by 1000 for kN and the moments
                // by 1000000 for kN.m, so forces are in N and moments in N·mm throughout.
                fin += "\r4对Y轴的计算长度：" + ftostr_s(Loy / 1000) + "m";
                // la_r is printed only when it differs from 1, but it is always passed to
                // GetLTRatio below.
                if (la_r != 1)
                    fin += "\r4长细比近似计算放大系数：" + ftostr_s(la_r);
                fin += "\r4轴力：" + ftostr_s((N / 1000)) + "kN";
                // Positive N is tension. N = 0 is labelled compression here, and it also takes the
                // compression path in the stability stage, because that test is N > 0.
                if (N > 0)
                    fin += "(拉力)";
                else
                    fin += "(压力)";
                // The signs of Mx and My matter later: they choose which four section points are
                // checked as compressed and which four as tensile in the stability stage.
                fin += "\r4弯矩M<sub>x</sub>：" + ftostr_s((Mx / 1000000)) + "kN.m";
                fin += "\r4弯矩M<sub>y</sub>：" + ftostr_s((My / 1000000)) + "kN.m";
                fin += "\r4弯矩取值的正负号按下图2规定";
                fin += "\r0../SubForm/Member/Img/bend.gif;2";
                // These four factors are only printed here. They are copied unchanged into pinfo
                // for the whole-section stability checks, while the limb checks use fixed
                // constants instead.
                fin += "\r4系数β<sub>mx</sub>:" + ftostr_s(Bmx);
                fin += "\r4系数β<sub>tx</sub>:" + ftostr_s(Btx);
                fin += "\r4系数β<sub>my</sub>:" + ftostr_s(Bmy);
                fin += "\r4系数β<sub>ty</sub>:" + ftostr_s(Bty);
                #endregion
                #region 强度计算
                //--强度计算
                fin += "\r2强度计算";


                // The report states that compression-side moduli are negative. The stability stage
                // below therefore strips the sign from each modulus with Math.Abs, along with N,
                // Mx and My.
                fin += "\r4下列计算中为了计算的方便，受压处截面模量值取负值";
                //上强度
                double Intensity_cur = 0, Intensity_r_cur = 0;
                // Intensity_cur keeps the signed stress with the largest magnitude, and
                // Intensity_r_cur keeps the largest ratio. They are tracked separately, so they
                // can come from different points. Example: point A has σ = -200 with f = 215,
                // giving 0.93; point B has σ = 190 with f = 180, giving 1.056. The totals become σ
                // = -200 from A and ratio 1.056 from B. Each of the twelve blocks runs only when
                // its o_T value is above zero, so a section with none leaves both totals at 0.
                if (pSec.sec_Add.o_Tul > 0)
                {
                    double Intensity = 0;
                    fin += "\r4-----截面上部左边点应力";
                    string Intensity_r_str = "";
                    // The upper-left call passes the area scaled by A_r, the factors o_Rxu and
                    // o_Ryl, and the Cul moduli scaled by Wx_r and Wy_r. If the call returns
                    // false, its text is still appended, fin is saved to res.doc_out and the
                    // method stops with false. res.errorInfo is filled by the call through its out
                    // argument.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Culx * Wx_r, pSec.sec_Add.o_Culy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    // f is looked up again from this point's own o_Tul rather than o_tMax, so two
                    // points of one section can have different design strengths.
                    steelStruc.matF mat1 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tul);
                    var Mat_f1 = mat1.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f1) + "Mpa";
                    // The helper returns a signed stress, so the ratio uses its magnitude: σ =
                    // -172 MPa with f = 215 gives 0.8.
                    double Intensity_r = Math.Abs(Intensity) / Mat_f1;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    // Magnitudes are compared but the signed value is stored, so res.Intensity
                    // keeps the sign of the governing stress.
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // The upper-middle point passes 1 in place of the y factor, where the corner
                // points pass o_Ryl or o_Ryr. It uses the Cum moduli and the same early false
                // return as the upper-left block.
                if (pSec.sec_Add.o_Tum > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面上部中间点应力";
                    string Intensity_r_str = "";
                    // If this middle point fails, the corner points after it are never checked and
                    // their text is absent from the saved report.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxu, 1,
                        pSec.sec_Add.o_Cumx * Wx_r, pSec.sec_Add.o_Cumy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat2 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tum);
                    var Mat_f2 = mat2.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f2) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f2;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Upper-right point: o_Rxu with o_Ryr, the Cur moduli, and f from o_Tur.
                if (pSec.sec_Add.o_Tur > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面上部右边点应力";
                    string Intensity_r_str = "";
                    // The right-hand corner points pass o_Ryr where the left-hand ones pass o_Ryl.
                    // The x factor depends only on upper or lower position.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Curx * Wx_r, pSec.sec_Add.o_Cury * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat3 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tur);
                    var Mat_f3 = mat3.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f3) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f3;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }

                //下强度
                if (pSec.sec_Add.o_Tdl > 0)
                {
                    // The three lower-edge points use o_Rxd instead of o_Rxu, with o_Ryl, 1 and
                    // o_Ryr for left, middle and right. This lower-left point uses the Cdl moduli
                    // and f from o_Tdl.
                    double Intensity = 0;
                    fin += "\r4\r4-----截面下部左边点应力";
                    string Intensity_r_str = "";
                    // A false return from this lower-edge call ends the method before any
                    // lower-edge result has been counted in the maxima.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Cdlx * Wx_r, pSec.sec_Add.o_Cdly * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat4 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdl);
                    var Mat_f4 = mat4.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f4) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f4;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Lower-middle point: o_Rxd with 1 in place of the y factor, the Cdm moduli, and f
                // from o_Tdm.
                if (pSec.sec_Add.o_Tdm > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面下部中间点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxd, 1,
                        pSec.sec_Add.o_Cdmx * Wx_r, pSec.sec_Add.o_Cdmy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat5 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdm);
                    var Mat_f5 = mat5.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f5) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f5;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Lower-right point: o_Rxd, o_Ryr and the Cdr moduli, with f from o_Tdr.
                if (pSec.sec_Add.o_Tdr > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面下部右边点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Cdrx * Wx_r, pSec.sec_Add.o_Cdry * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat6 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdr);
                    var Mat_f6 = mat6.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f6) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f6;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }

                //左强度
                if (pSec.sec_Add.o_Tlu > 0)
                {
                    // The left-edge points reuse the corner factors (o_Rxu with o_Ryl here) but
                    // have their own moduli, Clux and Cluy, and their own o_Tlu for f. They are
                    // tested separately from the upper-left point even where the two coincide.
                    double Intensity = 0;
                    fin += "\r4\r4-----截面左边上面点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Clux * Wx_r, pSec.sec_Add.o_Cluy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat7 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlu);
                    var Mat_f7 = mat7.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f7) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f7;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Left-middle point: the x factor is passed as 1 and o_Ryl is kept, the mirror of
                // the upper and lower middle points, which drop the y factor instead.
                if (pSec.sec_Add.o_Tlm > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面左边中间点应力";
                    string Intensity_r_str = "";
                    // Passing 1 for rx here pairs with the Clm moduli, so only this point's own
                    // moduli and o_Ryl shape its stress.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        1, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Clmx * Wx_r, pSec.sec_Add.o_Clmy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat8 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlm);
                    var Mat_f8 = mat8.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f8) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f8;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Left-lower point: o_Rxd, o_Ryl and the Cld moduli, with f from o_Tld.
                if (pSec.sec_Add.o_Tld > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面左边下面点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Cldx * Wx_r, pSec.sec_Add.o_Cldy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat9 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tld);
                    var Mat_f9 = mat9.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f9) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f9;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }

                //右强度
                if (pSec.sec_Add.o_Tru > 0)
                {
                    // The right-edge points follow the same pattern with o_Ryr. This upper one
                    // uses o_Rxu and the Cru moduli.
                    double Intensity = 0;
                    fin += "\r4\r4-----截面右边上面点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crux * Wx_r, pSec.sec_Add.o_Cruy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat10 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tru);
                    var Mat_f10 = mat10.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f10) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f10;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Right-middle point: x factor 1, y factor o_Ryr, moduli Crmx and Crmy.
                if (pSec.sec_Add.o_Trm > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面右边中间点应力";
                    string Intensity_r_str = "";
                    // As on the left edge, the middle point replaces the x factor with 1 rather
                    // than the y factor.
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        1, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crmx * Wx_r, pSec.sec_Add.o_Crmy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat11 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trm);
                    var Mat_f11 = mat11.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f11) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f11;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }
                // Right-lower point, the last of the twelve. After this block the two maxima are
                // final.
                if (pSec.sec_Add.o_Trd > 0)
                {
                    double Intensity = 0;
                    fin += "\r4\r4-----截面右边下面点应力";
                    string Intensity_r_str = "";
                    if (!CheckPullOrPressIntensity(N, Mx, My,
                        pSec.sec_Ret.o_Area * A_r,
                        pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crdx * Wx_r, pSec.sec_Add.o_Crdy * Wy_r, is_simple, out Intensity, out Intensity_r_str, out res.errorInfo))
                    {
                        fin += Intensity_r_str;
                        res.doc_out = fin;
                        return false;
                    }
                    fin += Intensity_r_str;
                    steelStruc.matF mat12 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trd);
                    var Mat_f12 = mat12.Mat_f;
                    fin += "\r4强度设计值f=" + ftostr(Mat_f12) + "Mpa";
                    double Intensity_r = Math.Abs(Intensity) / Mat_f12;
                    fin += "\r4应力比=" + ftostr(Intensity_r);
                    if (Math.Abs(Intensity) > Math.Abs(Intensity_cur))
                        Intensity_cur = Intensity;
                    if (Intensity_r > Intensity_r_cur)
                        Intensity_r_cur = Intensity_r;
                }

                //--截面最大应力
                res.Intensity = Intensity_cur;
                fin += "\r4\r5截面最大应力σ=" + ftostr_s(Intensity_cur) + "Mpa";
                fin += "\r5应力比=" + ftostr_s(Intensity_r_cur);
                res.Intensity_r = Intensity_r_cur;
                // A strength ratio above 1 only adds a failure line, and the method goes on to
                // stability. The return value does not reflect this failure; it has to be read
                // from res.Intensity_r.
                if (res.Intensity_r > 1)
                    fin += "\ra强度不满足！！！";
                #endregion
                #region 稳定计算
                //--稳定计算
                fin += "\r2稳定计算";
                // Slenderness is worked out before the tension test, so tension members also get
                // the slenderness check and its message.
                fin += "\r3计算构件长细比";
                string error;
                LTRR ltrr;
                // GetLTRatio fills ltrr from the two lengths, the section, la_r and the batten or
                // lacing data. Its text in error is appended on both outcomes. A false return
                // saves the partial report and returns false with a section-type message.
                if (!GetLTRatio(Lox, Loy, pSec, out ltrr, la_r, useboard_strip, bd, sp,is_simple, out error, out res.errorInfo))
                {
                    fin += error;
                    fin += "\ra截面类型有误，长细比计算异常退出！！！";
                    res.doc_out = fin;
                    return false;
                }
                fin += error;
                // All three slenderness values, including ltry0, are compared with Llim. Exceeding
                // the limit only adds a failure line and does not stop the run.
                if (ltrr.ltrx > Llim || ltrr.ltry > Llim || ltrr.ltry0 > Llim)
                    fin += "\ra长细比不满足！！！";
                else
                    fin += "\r5长细比满足！";

                // Only N strictly above zero counts as tension. Stability is set to 0, the batten
                // or lacing check still runs, and the method returns true without the latticed
                // limb checks, so the per-limb result fields are left untouched.
                if (N > 0)
                {
                    //--受拉构件不算稳定,ok
                    res.Stability = 0;
                    // Only this branch sets the stability values. The compression path below
                    // raises res.Stability_r only when a point's ratio is larger than the value it
                    // already holds.
                    res.Stability_r = 0;
                    fin += "\r5受拉构件不计算稳定！";
                    //--板结
                    if (useboard_strip == 1 && bd != null)
                    {
                        // The batten check runs only for useboard_strip 1 with bd present. Its
                        // report is appended after the tension note.
                        Result_Board r_board = new Result_Board();
                        string r_str = "";
                        Calc_Board(mat, pSec, bd, out r_board, is_simple);
                        r_str = r_board.doc_out;
                        fin += r_str;
                    }
                    //--缀条
                    if (useboard_strip == 2 && sp != null)
                    {
                        // The lacing check runs only for useboard_strip 2 with sp present. Any
                        // other value adds no connection check here.
                        Result_Strip r_strip = new Result_Strip();
                        string r_str = "";
                        Calc_Strip(mat, pSec, sp, out r_strip,is_simple);
                        r_str = r_strip.doc_out;
                        fin += r_str;
                    }
                    // The tension exit saves the report the same way as the normal end of the
                    // method.
                    res.doc_out = fin;
                    return true;
                }

                //对于格构式有分肢长度验算

                if (pSec.OriData.CombingMode != "型钢" && pSec.OriData.CombingMode != "实腹式")
                {
                    // Any CombingMode other than the two solid strings counts as latticed, so an
                    // unexpected string also gets this limb slenderness check.
                    fin += "\r3对于格构式截面的分肢长细比检查";
                    fin += "\r4分肢最大长细比为：" + ftostr_s(ltrr.la1);
                    fin += "\r4根据《钢结构设计规范 》GB50017-2003的第5.1.4条";
                    // useboard_strip 1 selects the batten rules. Every other value, including 0,
                    // falls through to the lacing rule in the else branch.
                    if (useboard_strip == 1)
                    {
                        fin += "\r4缀件为缀板";
                        // The batten rule puts two limits on ltrr.la1: a fixed 40, and half the
                        // larger member slenderness.
                        if (ltrr.la1 > 40)
                            fin += "\ra分肢长细比不满足<=40的规定！！！";
                        else
                            fin += "\r5分肢长细比满足<=40的规定。";

                        double ltmax = ltrr.ltrx > ltrr.ltry ? ltrr.ltrx : ltrr.ltry;
                        // λmax is raised to at least 50 before halving. For example, ltrx 38 and
                        // ltry 45 give 45, raised to 50, so la1 must be at most 25; with ltrx 80
                        // the limit becomes 40.
                        if (ltmax < 50) ltmax = 50;
                        fin += "\r4构件两方向长细比较大值λ<sub>max</sub>为：" + ftostr(ltmax);
                        if (ltrr.la1 > ltmax * 0.5)
                            fin += "\ra分肢长细比不满足<=0.5*λ<sub>max</sub>的规定！！！";
                        else
                            fin += "\r5分肢长细比满足<=0.5*λ<sub>max</sub>的规定。";
                    }
                    else
                    {
                        fin += "\r4缀件为缀条";
                        double la = ltrr.ltrx > ltrr.ltry ? ltrr.ltrx : ltrr.ltry;
                        if (la < 50) la = 50;
                        fin += "\r4构件两方向长细比较大值λ<sub>max</sub>为：" + ftostr(la);
                        // The lacing rule has only the 0.7 limit, with the same floor of 50: a
                        // larger slenderness of 60 gives a limit of 42, and 30 is raised to 50,
                        // giving 35.
                        if (ltrr.la1 > la * 0.7)
                            fin += "\ra分肢长细比不满足<=0.7*λ<sub>max</sub>的规定！！！";
                        else
                            fin += "\r5分肢长细比满足<=0.7*λ<sub>max</sub>的规定。";
                    }
                    
                }
                // These are stored for every compressed member, solid or latticed, so la1 is
                // recorded even when no limb check was printed.
                res.la1 = ltrr.la1;
                res.ltrx = ltrr.ltrx;
                res.ltry = ltrr.ltry;
                // From here on the member is compressed or has N = 0. The φ factors below feed
                // both the whole-section check and its report.
                fin += "\r3求稳定系数φ";
                fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";

                //2-两方向的稳定系数
                double x;
                // φx uses the section-wide Mat_fy and the x-axis class index. The point-specific
                // strengths play no part in φ.
                x = GetAxlespressStabCo(ltrr.ltrx, Mat_fy, pSec.sec_Add.o_cla_Axi_X);
                // The class index becomes a letter by adding it to 'a': 0 prints a, 1 prints b, 2
                // prints c.
                fin += "\r4对x轴：截面属于" + (char)('a' + pSec.sec_Add.o_cla_Axi_X) + "类";
                fin += "\r5φ<sub>x</sub>=" + ftostr(x);

                double y;
                // φy uses ltry with the y-axis class index. ltry0 only took part in the Llim test
                // above.
                y = GetAxlespressStabCo(ltrr.ltry, Mat_fy, pSec.sec_Add.o_cla_Axi_Y);
                fin += "\r4对y轴：截面属于" + (char)('a' + pSec.sec_Add.o_cla_Axi_Y) + "类";
                fin += "\r5φ<sub>y</sub>=" + ftostr(y);

                // Q1 and Q2 keep φx and φy. The same values go into pinfo.px and pinfo.py.
                res.Q1 = x;
                res.Q2 = y;

                // l_n is 0.7 when o_cyl is 0 and 1 otherwise. It is used only as pinfo.n.
                double l_n = 1;
                if (pSec.sec_Add.o_cyl == 0)
                    l_n = 0.7;
                // GetQbx returns the overall bending stability factor in res.Qb, which becomes
                // pbx. On failure, the partial report is saved and false is returned. A cantilever's
                // force_type is the window's load-case index (0..2, as in the XML); GetQbx numbers
                // the cases from 1.
                if (!GetQbx(Mx, mat, pSec, ltrr.ltry, l1, bCantilever ? force_type + 1 : force_type, 0, false, 0, bCantilever, is_simple,out res.Qb, out error, out res.errorInfo, 1))
                {
                    // The text from GetQbx is appended on both outcomes, so a failure still shows
                    // its cause in the saved report.
                    fin += error;
                    res.doc_out = fin;
                    return false;
                }
                fin += error;

                // pinfo is one object reused for every point check below. A middle point drops
                // the moment about the other axis for its own check only, and the moment is put
                // back right after it for the points that follow.
                DSPB pinfo = new DSPB();
                // The gross o_Area is used here, without the A_r scaling from the strength checks.
                pinfo.A = pSec.sec_Ret.o_Area;
                pinfo.Bmx = Bmx;
                pinfo.Bmy = Bmy;
                pinfo.Btx = Btx;
                pinfo.Bty = Bty;
                pinfo.f = Mat_f;
                // N, Mx and My are stored as magnitudes. Their signs have already chosen the
                // branch below, so the helpers only see positive values.
                pinfo.Mx = Math.Abs(Mx);
                pinfo.My = Math.Abs(My);
                pinfo.N = Math.Abs(N);
                pinfo.n = l_n;
                // Nex is π² × o_Area × 206000 / 1.1 / ltrx². For example, o_Area 10000 and ltrx
                // 100 give 9.87 × 10000 × 206000 / 1.1 / 10000 ≈ 1.85e6. A slenderness of 0 makes
                // this a double division by zero, which gives positive infinity rather than an
                // exception.
                pinfo.Nex = Math.Pow(Math.PI, 2) * pSec.sec_Ret.o_Area * 206000 / 1.1 / Math.Pow(ltrr.ltrx, 2);
                pinfo.Ney = Math.Pow(Math.PI, 2) * pSec.sec_Ret.o_Area * 206000 / 1.1 / Math.Pow(ltrr.ltry, 2);
                // pbx reads res.Qb, so this assignment depends on the GetQbx call above having run
                // first.
                pinfo.pbx = res.Qb;
                // The factor from GetQbx applies only about x. pby stays 1 for every whole-section
                // point.
                pinfo.pby = 1;
                pinfo.px = x;
                pinfo.py = y;
                pinfo.combingMode = pSec.OriData.CombingMode;

                // m receives each point's stability stress from the helper, and m1 its ratio to
                // that point's own f.
                double m, m1;
                m = 0; m1 = 0;
                //--判断弯矩的不同时按不同进行
                if (Mx >= 0)
                {//x轕弯矩受压侧是上侧
                    // With Mx ≥ 0 and My ≥ 0 (zero counts here), the compressed group is Tdr, Tdm,
                    // Trd and Trm, and the tensile group is Tul, Tum, Tlu and Tlm. Each of the
                    // other three branches uses the other diagonal pair of corner groups in the
                    // same way.
                    if (My >= 0)
                    {
                        //--此事受压点是截面的右下部,比较右边的这对受压点的
                        res.doc_out += "\r3受压点验算";
                        // Here a point is skipped only when its o_T value is exactly 0, whereas
                        // the strength stage required it to be above 0.
                        if (pSec.sec_Add.o_Tdr != 0)
                        {
                            res.doc_out += "\r4验算截面下部的右边点";

                            // rx, ry, W1x and W1y are fully rewritten before every call, so only a
                            // moment zeroed at a middle point needs restoring afterwards.
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            // The moduli are passed as magnitudes to match the magnitudes of N, Mx
                            // and My already in pinfo.
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdrx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdry);

                            //--先检验本身的压弯
                            error = "";
                            // ChecDbSymPreBen returns the point's stability stress in m and its
                            // working text in error, which goes into fin.
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            // As in the strength stage, f comes from this point's own o_Tdr, not
                            // from the section-wide Mat_f that pinfo.f carries.
                            steelStruc.matF mat1 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdr);
                            // Example: m = 190 with f = 205 gives m1 ≈ 0.93.
                            m1 = m / mat1.Mat_f;
                            // Only a larger ratio replaces the stored one, so res.Stability is the
                            // stress at the point with the highest ratio, which need not be the
                            // highest stress.
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Lower-middle compressed point: o_Rxd with the Cdm moduli. ry is passed
                        // as 1, the same value this point used in the strength stage.
                        if (pSec.sec_Add.o_Tdm != 0)
                        {
                            res.doc_out += "\r4验算截面下部的中间点";
                            pinfo.My = 0;
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = 1;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            // Restoring My here keeps the next corner point, Trd, checked with
                            // both moments. Without it, every later point in this branch would be
                            // checked without My.
                            pinfo.My = Math.Abs(My);
                            steelStruc.matF mat2 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdm);
                            m1 = m / mat2.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Right-lower compressed point: o_Rxd, o_Ryr and the Crd moduli, with f
                        // from o_Trd.
                        if (pSec.sec_Add.o_Trd != 0)
                        {
                            res.doc_out += "\r4验算截面右边的下面点";
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crdx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crdy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat3 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trd);
                            m1 = m / mat3.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Right-middle compressed point, with the Crm moduli and f from o_Trm.
                        if (pSec.sec_Add.o_Trm != 0)
                        {
                            res.doc_out += "\r4验算截面右边的中间点";
                            // For the right-middle point, Mx is zeroed and rx set to 1, the mirror
                            // of the lower-middle point.
                            pinfo.Mx = 0;
                            pinfo.rx = 1;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            // Mx is restored before the tension points, which need both moments
                            // again.
                            pinfo.Mx = Math.Abs(Mx);
                            steelStruc.matF mat4 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trm);
                            m1 = m / mat4.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        //--这时验算受拉点，仅对实腹构件或型钢构件
                        if (pSec.OriData.CombingMode == "型钢" || pSec.OriData.CombingMode == "实腹式")
                        {
                            // Tension-side points are checked only for the two solid modes.
                            // Latticed sections skip straight to the limb checks.
                            res.doc_out += "\r3受拉点验算";
                            //--注意由于对于受拉点的验算仅对实腹构件或型钢构件进行,此时的系数只能取1
                            if (pSec.sec_Add.o_Tul != 0)
                            {
                                // Upper-left tension point: o_Rxu, o_Ryl and the Cul moduli, with
                                // f from o_Tul.
                                res.doc_out += "\r4验算截面上部的左边点";
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Culx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Culy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                // Tension-side points go through ChecDbSymPreBen_Pull, but their
                                // ratios compete for the same res.Stability_r maximum as the
                                // compressed points.
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat5 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tul);
                                m1 = m / mat5.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Upper-middle tension point: My is zeroed with ry 1 and restored
                            // after the call, as for the compressed middle point.
                            if (pSec.sec_Add.o_Tum != 0)
                            {
                                res.doc_out += "\r4验算截面上部的中间点";
                                pinfo.My = 0;
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = 1;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cumx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cumy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                pinfo.My = Math.Abs(My);
                                steelStruc.matF mat6 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tum);
                                m1 = m / mat6.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Left-upper tension point, with the Clu moduli and o_Tlu for f.
                            if (pSec.sec_Add.o_Tlu != 0)
                            {
                                res.doc_out += "\r4验算截面左边的上面点";
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clux);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cluy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat7 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlu);
                                m1 = m / mat7.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Left-middle tension point, the last call in this branch: Mx is
                            // zeroed with rx 1 for this check.
                            if (pSec.sec_Add.o_Tlm != 0)
                            {
                                res.doc_out += "\r4验算截面左边的中间点";
                                pinfo.Mx = 0;
                                pinfo.rx = 1;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Clmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat8 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlm);
                                m1 = m / mat8.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                        }
                    }
                    else
                    {//--此事受压点是截面的右上部,比较右边的这对受压点的
                        // My < 0 with Mx ≥ 0: the compressed group is Tdl, Tdm, Tld and Tlm, and
                        // the tensile group is Tur, Tum, Tru and Trm.
                        res.doc_out += "\r3受压点验算";
                        // Lower-left compressed point: o_Rxd, o_Ryl and the Cdl moduli.
                        if (pSec.sec_Add.o_Tdl != 0)
                        {
                            res.doc_out += "\r4验算截面下部的左边点";
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdlx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdly);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat22 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdl);

                            m1 = m / mat22.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // The lower-middle point is compressed in both Mx ≥ 0 branches, because My
                        // is zeroed for it and only Mx's sign decides its side.
                        if (pSec.sec_Add.o_Tdm != 0)
                        {
                            res.doc_out += "\r4验算截面下部的中间点";
                            pinfo.My = 0;
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = 1;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.My = Math.Abs(My);
                            steelStruc.matF mat23 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdm);
                            m1 = m / mat23.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Left-lower compressed point: Cld moduli, with f from o_Tld.
                        if (pSec.sec_Add.o_Tld != 0)
                        {
                            res.doc_out += "\r4验算截面左边的下面点";
                            pinfo.rx = pSec.sec_Add.o_Rxd;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cldx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cldy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat24 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tld);
                            m1 = m / mat24.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Left-middle compressed point: Mx is zeroed with rx 1, then restored so
                        // that the tension points below get it back.
                        if (pSec.sec_Add.o_Tlm != 0)
                        {
                            res.doc_out += "\r4验算截面左边的中间点";
                            pinfo.Mx = 0;
                            pinfo.rx = 1;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Clmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.Mx = Math.Abs(Mx);
                            steelStruc.matF mat25 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlm);
                            m1 = m / mat25.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        //--这时验算受拉点，仅对实腹构件或型钢构件
                        if (pSec.OriData.CombingMode == "型钢" || pSec.OriData.CombingMode == "实腹式")
                        {
                            res.doc_out += "\r3受拉点验算";
                            //--注意由于对于受拉点的验算仅对实腹构件或型钢构件进行,此时的系数只能取1
                            if (pSec.sec_Add.o_Tur != 0)
                            {
                                // Upper-right tension point for this branch: o_Rxu, o_Ryr and the
                                // Cur moduli.
                                res.doc_out += "\r4验算截面上部的右边点";
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Curx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cury);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat26 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tur);
                                m1 = m / mat26.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Upper-middle tension point: My is zeroed and then restored before
                            // the right-edge points.
                            if (pSec.sec_Add.o_Tum != 0)
                            {
                                res.doc_out += "\r4验算截面上部的中间点";
                                pinfo.My = 0;
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = 1;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cumx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cumy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                pinfo.My = Math.Abs(My);
                                steelStruc.matF mat27 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tum);
                                m1 = m / mat27.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Right-upper tension point: Cru moduli, with f from o_Tru.
                            if (pSec.sec_Add.o_Tru != 0)
                            {
                                res.doc_out += "\r4验算截面右边的上面点";
                                pinfo.rx = pSec.sec_Add.o_Rxu;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crux);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cruy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat28 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tru);
                                m1 = m / mat28.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Right-middle tension point, the final call of this branch: Mx is
                            // zeroed with rx 1.
                            if (pSec.sec_Add.o_Trm != 0)
                            {
                                res.doc_out += "\r4验算截面右边的中间点";
                                pinfo.Mx = 0;
                                pinfo.rx = 1;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat29 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trm);
                                m1 = m / mat29.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                        }
                    }
                }
                else
                {//x轕弯矩受压侧是下侧
                    // Mx < 0 with My ≥ 0: the compressed group is Tur, Tum, Tru and Trm, and the
                    // tensile group is Tdl, Tdm, Tld and Tlm.
                    if (My >= 0)
                    {
                        //--此事受压点是截面的右上部,比较右边的这对受压点的
                        res.doc_out += "\r3受压点验算";
                        // Upper-right compressed point: o_Rxu, o_Ryr and the Cur moduli.
                        if (pSec.sec_Add.o_Tur != 0)
                        {
                            res.doc_out += "\r4验算截面上部的右边点";
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Curx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cury);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat30 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tur);
                            m1 = m / mat30.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Upper-middle compressed point: with Mx negative, the upper-middle point
                        // now sits on the compressed side. My is zeroed for it and restored right
                        // after.
                        if (pSec.sec_Add.o_Tum != 0)
                        {
                            res.doc_out += "\r4验算截面上部的中间点";
                            pinfo.My = 0;
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = 1;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cumx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cumy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.My = Math.Abs(My);
                            steelStruc.matF mat31 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tum);
                            m1 = m / mat31.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Right-upper compressed point: Cru moduli, with f from o_Tru.
                        if (pSec.sec_Add.o_Tru != 0)
                        {
                            res.doc_out += "\r4验算截面右边的上面点";
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crux);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cruy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat32 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tru);

                            m1 = m / mat32.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Right-middle compressed point: Mx is zeroed with rx 1 and put back
                        // afterwards for the tension points.
                        if (pSec.sec_Add.o_Trm != 0)
                        {
                            res.doc_out += "\r4验算截面右边的中间点";
                            pinfo.Mx = 0;
                            pinfo.rx = 1;
                            pinfo.ry = pSec.sec_Add.o_Ryr;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.Mx = Math.Abs(Mx);
                            steelStruc.matF mat33 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trm);
                            m1 = m / mat33.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        //--这时验算受拉点，仅对实腹构件或型钢构件
                        if (pSec.OriData.CombingMode == "型钢" || pSec.OriData.CombingMode == "实腹式")
                        {
                            // The tension points for this branch lie on the lower-left, and they
                            // are checked only for solid sections.
                            res.doc_out += "\r3受拉点验算";
                            //--注意由于对于受拉点的验算仅对实腹构件或型钢构件进行,此时的系数只能取1
                            if (pSec.sec_Add.o_Tdl != 0)
                            {
                                // Lower-left tension point: o_Rxd, o_Ryl and the Cdl moduli.
                                res.doc_out += "\r4验算截面下部的左边点";
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdlx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdly);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat34 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdl);
                                m1 = m / mat34.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Lower-middle tension point: My is zeroed with ry 1 and restored
                            // after the call.
                            if (pSec.sec_Add.o_Tdm != 0)
                            {
                                res.doc_out += "\r4验算截面下部的中间点";
                                pinfo.My = 0;
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = 1;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                pinfo.My = Math.Abs(My);
                                steelStruc.matF mat35 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdm);
                                m1 = m / mat35.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Left-lower tension point: Cld moduli, with f from o_Tld.
                            if (pSec.sec_Add.o_Tld != 0)
                            {
                                res.doc_out += "\r4验算截面左边的下面点";
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cldx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cldy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat36 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tld);
                                m1 = m / mat36.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Left-middle tension point: Mx is zeroed with rx 1 for this last call
                            // of the branch.
                            if (pSec.sec_Add.o_Tlm != 0)
                            {
                                res.doc_out += "\r4验算截面左边的中间点";
                                pinfo.Mx = 0;
                                pinfo.rx = 1;
                                pinfo.ry = pSec.sec_Add.o_Ryl;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Clmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat37 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlm);
                                m1 = m / mat37.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                        }
                    }
                    else
                    {//--此事受压点是截面的左上部,比较右边的这对受压点的
                        // Mx < 0 with My < 0: the compressed group is Tul, Tum, Tlu and Tlm, and
                        // the tensile group is Tdr, Tdm, Trd and Trm, the mirror of the first
                        // branch.
                        res.doc_out += "\r3受压点验算";
                        // Upper-left compressed point: o_Rxu, o_Ryl and the Cul moduli, with f
                        // from o_Tul.
                        if (pSec.sec_Add.o_Tul != 0)
                        {
                            res.doc_out += "\r4验算截面上部的左边点";
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Culx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Culy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat21 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tul);
                            m1 = m / mat21.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Upper-middle compressed point: My is zeroed with ry 1 and then restored.
                        if (pSec.sec_Add.o_Tum != 0)
                        {
                            res.doc_out += "\r4验算截面上部的中间点";
                            pinfo.My = 0;
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = 1;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cumx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cumy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.My = Math.Abs(My);
                            steelStruc.matF mat20 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tum);
                            m1 = m / mat20.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Left-upper compressed point: Clu moduli, with f from o_Tlu.
                        if (pSec.sec_Add.o_Tlu != 0)
                        {
                            res.doc_out += "\r4验算截面左边的上面点";
                            pinfo.rx = pSec.sec_Add.o_Rxu;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clux);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cluy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            steelStruc.matF mat19 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlu);
                            m1 = m / mat19.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        // Left-middle compressed point: Mx is zeroed with rx 1 and restored before
                        // the tension points.
                        if (pSec.sec_Add.o_Tlm != 0)
                        {
                            res.doc_out += "\r4验算截面左边的中间点";
                            pinfo.Mx = 0;
                            pinfo.rx = 1;
                            pinfo.ry = pSec.sec_Add.o_Ryl;
                            pinfo.W1x = Math.Abs(pSec.sec_Add.o_Clmx);
                            pinfo.W1y = Math.Abs(pSec.sec_Add.o_Clmy);
                            //--先检验本身的压弯
                            error = "";
                            ChecDbSymPreBen(pinfo, is_simple, out m, out error);
                            fin += error;

                            pinfo.Mx = Math.Abs(Mx);
                            steelStruc.matF mat18 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tlm);
                            m1 = m / mat18.Mat_f;
                            if (m1 > res.Stability_r)
                            {
                                res.Stability = m;
                                res.Stability_r = m1;
                            }
                        }
                        //--这时验算受拉点，仅对实腹构件或型钢构件
                        if (pSec.OriData.CombingMode == "型钢" || pSec.OriData.CombingMode == "实腹式")
                        {
                            // The tension points for this branch lie on the lower-right, and they
                            // are checked only for solid sections.
                            res.doc_out += "\r3受拉点验算";
                            //--注意由于对于受拉点的验算仅对实腹构件或型钢构件进行,此时的系数只能取1
                            if (pSec.sec_Add.o_Tdr != 0)
                            {
                                // Lower-right tension point: o_Rxd, o_Ryr and the Cdr moduli.
                                res.doc_out += "\r4验算截面下部的右边点";
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdrx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdry);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat17 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdr);
                                m1 = m / mat17.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Lower-middle tension point: My is zeroed and restored, as in every
                            // branch that visits it.
                            if (pSec.sec_Add.o_Tdm != 0)
                            {
                                res.doc_out += "\r4验算截面下部的中间点";
                                pinfo.My = 0;
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = 1;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Cdmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Cdmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                pinfo.My = Math.Abs(My);
                                steelStruc.matF mat16 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Tdm);
                                m1 = m / mat16.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Right-lower tension point: Crd moduli, with f from o_Trd.
                            if (pSec.sec_Add.o_Trd != 0)
                            {
                                res.doc_out += "\r4验算截面右边的下面点";
                                pinfo.rx = pSec.sec_Add.o_Rxd;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crdx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crdy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat15 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trd);
                                m1 = m / mat15.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                            // Right-middle tension point: Mx is zeroed with rx 1, the last
                            // whole-section stability call.
                            if (pSec.sec_Add.o_Trm != 0)
                            {
                                res.doc_out += "\r4验算截面右边的中间点";
                                pinfo.Mx = 0;
                                pinfo.rx = 1;
                                pinfo.ry = pSec.sec_Add.o_Ryr;
                                pinfo.W1x = Math.Abs(pSec.sec_Add.o_Crmx);
                                pinfo.W1y = Math.Abs(pSec.sec_Add.o_Crmy);
                                //--先检验本身的按照受拉点的压弯计算
                                error = "";
                                ChecDbSymPreBen_Pull(pinfo, is_simple, out m, out error);
                                fin += error;

                                steelStruc.matF mat14 = new Commond.MajorClass.steelStruc.matF(mat, pSec.sec_Add.o_Trm);
                                m1 = m / mat14.Mat_f;
                                if (m1 > res.Stability_r)
                                {
                                    res.Stability = m;
                                    res.Stability_r = m1;
                                }
                            }
                        }
                    }
                }

                // Two-limb sections get their member forces split between an upper and a lower
                // limb. The test is an exact string match, so a CombingMode with other wording
                // skips all three limb blocks.
                if (pSec.OriData.CombingMode == "双肢格构式")
                {// 进行分支验算
                    fin += "\r2分肢验算";

                    double lx;
                    double lx2;
                    // With battens, bd is read without a null test, so bd must be set whenever
                    // useboard_strip is 1 for this mode. The else branch reads sp in the same way
                    // for every other value.
                    if (useboard_strip == 1)
                    {
                        //--板结进行长度和挠度验算--未计及级别
                        lx = bd.lx;
                        // The batten shear is raised to at least o_Area × Mat_f / 85 × √(Mat_fy /
                        // 235). For example, o_Area 10000, f 215 and fy 235 give 10000 × 215 / 85
                        // × 1 ≈ 25294.
                        double Vpx = bd.x_V;
                        if (Vpx < pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235))
                            Vpx = pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235);
                        // The limb's secondary moment is Vpx × lx / 4 × 2. With Vpx 25294 and lx
                        // 1000 that is about 12.65e6, printed as 12.65 kN.m.
                        lx2 = Vpx * lx / 4 * 2;
                    }
                    else
                    {//--缀条

                        // With lacing, the limb length comes from sp and the secondary moment is
                        // 0, so the only limb moments below are the shares of My.
                        lx = sp.lx;
                        //--暂时没有弯矩
                        lx2 = 0;
                    }
                    fin += "\r4分肢在平面内计算长度l<sub>1</sub>：" + ftostr_s(lx / 1000) + "m";
                    fin += "\r4分肢在平面内次弯矩：" + ftostr_s(lx2 / 1000000) + "kN.m";

                    double Y0u = pSec.sec_Add.o_Y0u;
                    double Y0d = pSec.sec_Add.o_Y0d;
                    // N1 and N2 split N and Mx by the two distances and always add up to N. For
                    // example, N = -1000e3, Mx = 200e6 and Y0u = Y0d = 250 give N1 = (-250e6 +
                    // 200e6) / 500 = -100e3 and N2 = (-250e6 - 200e6) / 500 = -900e3, both
                    // compressive.
                    double N1 = (N * Y0d + Mx) / (Y0u + Y0d);
                    double N2 = (N * Y0u - Mx) / (Y0u + Y0d);
                    // |My| is shared in proportion to each limb's Iy over its distance, and Mc1 +
                    // Mc2 equals |My|. With equal Iy and equal distances, each limb takes half.
                    double Mc1 = Math.Abs(My) * pSec.result_UL.o_Iy / Y0u / (pSec.result_UL.o_Iy / Y0u + pSec.result_DL.o_Iy / Y0d);
                    double Mc2 = Math.Abs(My) * pSec.result_DL.o_Iy / Y0d / (pSec.result_UL.o_Iy / Y0u + pSec.result_DL.o_Iy / Y0d);
                    fin += "\r4上分肢形心至截面形心距离y<sub>1</sub>=" + ftostr_s(Y0u / 1000) + "m";
                    fin += "\r4下分肢形心至截面形心距离y<sub>2</sub>=" + ftostr_s(Y0d / 1000) + "m";
                    fin += "\r4上分肢所受轴力N<sub>1</sub>=" + ftostr_s(N1 / 1000) + "kN";
                    fin += "\r4下分肢所受轴力N<sub>2</sub>=" + ftostr_s(N2 / 1000) + "kN";
                    fin += "\r4上分肢所受面外弯矩M<sub>1</sub>=" + ftostr_s(Mc1 / 1000000) + "kN.m";
                    fin += "\r4下分肢所受面外弯矩<sub>M2</sub>=" + ftostr_s(Mc2 / 1000000) + "kN.m";
                    //--强度计算
                    //--上分肢N1=(N*Y0d+Mx)/(Y0u+Y0d)
                    fin += "\r4\r4[上分肢计算]";
                    // The sign of the limb force picks the path. N1 ≥ 0 is tension: strength only,
                    // with the stability fields zeroed. A negative N1 gets a strength check with
                    // |N1| and then a stability check.
                    if (N1 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // The limb strength call puts Mc1 in the Mx slot against the smaller Wy
                        // modulus, and lx2 in the My slot against the smaller Wx, with both
                        // factors 1 and the unscaled limb area. Its boolean result is not tested
                        // here, so the report always continues.
                        CheckPullOrPressIntensity(N1, Mc1, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        // Limb ratios use the section-wide Mat_f, not a per-point f as in the
                        // whole-section checks.
                        res.Intensity_r1 = Intensity / Mat_f;
                        res.Stability1 = 0;
                        res.Stability_r1 = 0;
                        fin += "\r5上分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        // A tension limb ends here. The lower limb is still checked, and the two
                        // results are independent.
                        fin += "\r4上分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件，进行压弯检验
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // For a compressive limb, the force is passed as its magnitude. The
                        // moments and moduli are the same as in the tension case.
                        CheckPullOrPressIntensity(Math.Abs(N1), Mc1, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        res.Intensity_r1 = Intensity / Mat_f;
                        fin += "\r5上分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // la1 is the member length Loy over the limb's radius of gyration about y.
                        // For example, Loy 6000 with Iy/A = 3600 gives 6000 / 60 = 100.
                        double la1 = Loy / Math.Sqrt(pSec.result_UL.o_Iy / pSec.result_UL.o_Area);
                        // la2 uses the batten or lacing length lx over the limb's radius about x,
                        // so a shorter panel lowers it directly.
                        double la2 = lx / Math.Sqrt(pSec.result_UL.o_Ix / pSec.result_UL.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la1);
                        fin += "\r4在平面内长细比=" + ftostr_s(la2);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        // Both φ values use class index 1, printed as b by the letter mapping
                        // above, whatever the section's own class.
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面外φ=" + ftostr_s(xx);
                        fin += "\r5平面内φ=" + ftostr_s(yy);


                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la1, 2);
                        // Nex is built from la1 and Ney from la2, with the same π² × A × 206000 /
                        // 1.1 / λ² form as the whole-section values.
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la2, 2);

                        // Nb = 1.07 − la2² / 44000 × Mat_fy / 235, capped at 1. For example, la2
                        // 60 with fy 235 gives 1.07 − 0.082 = 0.988, while la2 30 gives 1.05,
                        // which is cut to 1.
                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        // In the two-limb case the second factor is fixed at 1. The three- and
                        // four-limb blocks compute it from la1 instead.
                        double Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B中近似公式";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);


                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // pinfo_ is a fresh object per limb, so the whole-section pinfo is not
                        // touched.
                        pinfo_.A = pSec.result_UL.o_Area;
                        pinfo_.Bmx = 1;
                        // The limb uses fixed β-type constants, 1 about one axis and 0.3 about the
                        // other, instead of the member's Bmx to Bty.
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 1;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mc1);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N1);
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        // Both factors are 1.05 for two-limb limbs. The three-limb limbs use 1.15
                        // and the four-limb limbs 1.
                        pinfo_.rx = 1.05;//要考虑截面塑性
                        pinfo_.ry = 1.05;//要考虑截面塑性
                        // W1x takes the smaller Wy modulus and W1y the smaller Wx, the same swap
                        // as in the strength call, so Mc1 is checked against the limb's Wy.
                        pinfo_.W1x =
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2);
                        pinfo_.W1y =
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2);

                        // pbx takes the approximate Nb, and pby the 1 set above.
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;//--为压弯构件,横向的全部=1
                        // The limb is handed over as a solid section, whatever the member's own
                        // mode.
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        // Intensity is reused to receive the stability stress, overwriting the
                        // strength value already saved in res.Intensity1.
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability1 = Intensity;
                        // Stability_r1 is the limb stress over Mat_f. A value above 1 only adds
                        // the failure line.
                        res.Stability_r1 = res.Stability1 / Mat_f;
                        fin += "\r5上分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r1 > 1)
                            fin += "\ra稳定不满足！！！";
                    }
                    //--下分肢N2=(N*Y0u-Mx)/(Y0u+Y0d)
                    fin += "\r4\r4[下分肢计算]";
                    // The lower limb repeats the upper-limb steps with N2, Mc2 and the result_DL
                    // properties, writing to the fields ending in 2.
                    if (N2 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // The argument mapping matches the upper limb: Mc2 against the smaller Wy,
                        // and lx2 against the smaller Wx.
                        CheckPullOrPressIntensity(N2, Mc2, lx2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        res.Stability2 = 0;
                        res.Stability_r2 = 0;
                        fin += "\r5分肢2强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4下分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // A compressive N2 is passed as its magnitude, so the helper sees a
                        // positive force.
                        CheckPullOrPressIntensity(Math.Abs(N2), Mc2, lx2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        fin += "\r5分肢2强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // Lower-limb slenderness uses Loy and lx over the result_DL radii of
                        // gyration.
                        double la1 = Loy / Math.Sqrt(pSec.result_DL.o_Iy / pSec.result_DL.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_DL.o_Ix / pSec.result_DL.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la1);
                        fin += "\r4在平面内长细比=" + ftostr_s(la2);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面外φ=" + ftostr_s(xx);
                        fin += "\r5平面内φ=" + ftostr_s(yy);


                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la1, 2);
                        // Ney comes from the lower limb's la2, matching the upper-limb pattern.
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la2, 2);

                        // The same capped Nb formula, here from the lower limb's la2.
                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B中近似公式";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // The lower-limb data use result_DL's area and moduli but the same fixed
                        // constants as the upper limb.
                        pinfo_.A = pSec.result_DL.o_Area;
                        pinfo_.Bmx = 1;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 1;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mc2);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N2);
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx = 1.05;//要考虑截面塑性
                        pinfo_.ry = 1.05;//要考虑截面塑性
                        pinfo_.W1x =
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2);
                        pinfo_.W1y =
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2);

                        // pby is again the fixed 1 from Ny in this mode.
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;//--为压弯构件,横向的全部=1
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        // The stability stress goes to Stability2, and its ratio to Stability_r2.
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability2 = Intensity;
                        res.Stability_r2 = res.Stability2 / Mat_f;
                        fin += "\r5下分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r2 > 1)
                            fin += "\ra稳定不满足！！！";

                    }

                    //--板结
                    if (useboard_strip == 1 && bd != null)
                    {
                        // The batten check is appended after both limbs, under the same conditions
                        // as in the tension exit.
                        Result_Board r_board = new Result_Board();
                        string r_str = "";
                        Calc_Board(mat, pSec, bd, out r_board, is_simple);
                        r_str = r_board.doc_out;
                        fin += r_str;
                    }
                    //--缀条
                    if (useboard_strip == 2 && sp != null)
                    {
                        // The lacing check runs only with useboard_strip 2 and sp present.
                        Result_Strip r_strip = new Result_Strip();
                        string r_str = "";
                        Calc_Strip(mat, pSec, sp, out r_strip, is_simple);
                        r_str = r_strip.doc_out;
                        fin += r_str;
                    }
                }
                // Three-limb sections have two upper limbs and one lower limb. The upper pair
                // shares My as opposite axial forces.
                if (pSec.OriData.CombingMode == "三肢格构式")
                {// 进行分支验算
                    fin += "\r2分肢验算";
                    //--假定上肢分肢分别按图1和图2对称于所在平面
                    fin += "\r4假定上分肢两截面相同";
                    //--以下取得lx,lx2,ly,ly2四个长度和上端面面积
                    double lx, ly;
                    double lx2, ly2;
                    // Both lengths and both secondary moments come from bd, which must be set when
                    // useboard_strip is 1.
                    if (useboard_strip == 1)
                    {
                        //--板结进行长度和挠度验算--未计及级别
                        lx = bd.lx;
                        // The x shear uses the same minimum as the two-limb case, computed from
                        // the whole section's area.
                        double Vpx = bd.x_V;
                        if (Vpx < pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235))
                            Vpx = pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235);
                        // The x secondary moment here is Vpx × lx / 4, without the factor 2 used
                        // for ly2 and in the two-limb case. For example, Vpx 25294 and lx 1000
                        // give about 6.32e6.
                        lx2 = Vpx * lx / 4;
                        ly = bd.ly;
                        double Vpy = bd.y_V;
                        if (Vpy < pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235))
                            Vpy = pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235);
                        // ly2 keeps the ×2. For example, Vpy 25294 and ly 800 give 25294 × 800 / 2
                        // ≈ 10.1e6.
                        ly2 = Vpy * ly / 4 * 2;
                    }
                    else
                    {//--缀条

                        // Lacing gives zero secondary moments in both directions.
                        lx = sp.lx;
                        //--暂时没有弯矩
                        lx2 = 0;
                        ly = sp.ly;
                        //--暂时没有弯矩
                        ly2 = 0;
                    }
                    fin += "\r4对x轴分肢在平面内计算长度l<sub>1</sub>：" + ftostr_s(lx / 1000) + "m";
                    fin += "\r4对x轴分肢在平面内次弯矩：" + ftostr_s(lx2 / 1000000) + "kN.m";
                    fin += "\r4对y轴分肢在平面内计算长度l<sub>1y</sub>：" + ftostr_s(ly / 1000) + "m";
                    fin += "\r4对y轴分肢在平面内次弯矩：" + ftostr_s(ly2 / 1000000) + "kN.m";
                    // The two horizontal distances X0L and X0R are used only for the upper pair's
                    // My split.
                    double Y0u = pSec.sec_Add.o_Y0u;
                    double Y0d = pSec.sec_Add.o_Y0d;
                    double X0L = pSec.sec_Add.o_X0l;
                    double X0R = pSec.sec_Add.o_X0r;
                    // Mc1 and Mc2 hold the axial forces of the upper-left and upper-right limbs
                    // (printed as N1 and N2), and N1 holds the lower limb's force; the three add
                    // up to N. For example, N = -900e3, Mx = 0, My = 90e6, Y0u = Y0d = 300 and X0L
                    // = X0R = 200 give an upper share of -225e3 each and My / 400 = 225e3, so Mc1
                    // = 0, Mc2 = -450e3 and N1 = -450e3.
                    double Mc1 = (N * Y0d + Mx) / (Y0u + Y0d) / 2 + My / (X0L + X0R);
                    double Mc2 = (N * Y0d + Mx) / (Y0u + Y0d) / 2 - My / (X0L + X0R);
                    // The lower limb's force carries no My term, so My changes only the upper
                    // pair.
                    double N1 = (N * Y0u - Mx) / (Y0u + Y0d);
                    fin += "\r4上分肢形心至截面形心距离y<sub>1</sub>=" + ftostr_s(Y0u / 1000) + "m";
                    fin += "\r4下分肢形心至截面形心距离y<Sub>2</sub>=" + ftostr_s(Y0d / 1000) + "m";
                    fin += "\r4分肢受力分配原则是:对x轴的弯矩由3个分肢承担，且上2分肢相同,对y轴的弯矩仅由上2分肢承担。缀材引起的次弯矩的计算原则是:由于是对分肢的计算而不是缀板,因此不考虑缀材面与y轴的夹角,按公式计算的都是正交方向结果。";
                    fin += "\r4上左分肢所受轴力N<sub>1</sub>=" + ftostr_s(Mc1 / 1000) + "kN";
                    fin += "\r4上右分肢所受轴力N<sub>2</sub>=" + ftostr_s(Mc2 / 1000) + "kN";
                    fin += "\r4下分肢所受轴力N<sub>3</sub>=" + ftostr_s(N1 / 1000) + "kN";
                    fin += "\r4上分肢所受面内弯矩=" + ftostr_s(ly2 / 1000000) + "kN.m";
                    fin += "\r4上分肢所受面外弯矩=" + ftostr_s(lx2 / 1000000) + "kN.m";
                    // The lower limb gets no in-plane moment and twice lx2 out of plane, matching
                    // the arguments in its checks below.
                    fin += "\r4下分肢所受面内弯矩=" + ftostr_s(0 / 1000000) + "kN.m";
                    fin += "\r4下分肢所受面外弯矩=" + ftostr_s(2 * lx2 / 1000000) + "kN.m";
                    //--强度计算
                    fin += "\r4\r4[上左分肢计算]";
                    // An Mc1 of exactly 0, as in the example above, takes the tension path and
                    // gets no stability check.
                    if (Mc1 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // Mc1 is the axial force here. ly2 goes in the Mx slot against the smaller
                        // Wy, and lx2 in the My slot against the smaller Wx.
                        CheckPullOrPressIntensity(Mc1, ly2, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        res.Intensity_r1 = Intensity / Mat_f;
                        res.Stability1 = 0;
                        res.Stability_r1 = 0;
                        fin += "\r5分肢1强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4上左分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // A compressive Mc1 is passed as its magnitude, with the same two moments.
                        CheckPullOrPressIntensity(Math.Abs(Mc1), ly2, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        res.Intensity_r1 = Intensity / Mat_f;
                        fin += "\r5上左分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // Slenderness uses ly over the limb's y radius and lx over its x radius.
                        // The member length Loy is not used in this mode.
                        double la1 = ly / Math.Sqrt(pSec.result_UL.o_Iy / pSec.result_UL.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_UL.o_Ix / pSec.result_UL.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        // xx comes from la1 and yy from la2, both with class index 1.
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);


                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la2, 2);

                        // Nb comes from la2 through the capped 1.07 formula.
                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        // Unlike the two-limb case, Ny is computed from la1 with the same formula
                        // and cap, rather than fixed at 1.
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // The limb data use result_UL's area and moduli.
                        pinfo_.A = pSec.result_UL.o_Area;
                        // All four β-type constants are 0.3 for the three-limb limbs.
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(ly2);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(Mc1);
                        // n is 0.7 for every three-limb limb, regardless of o_cyl.
                        pinfo_.n = 0.7;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        // The factors are 1.15 on both axes for three-limb limbs.
                        pinfo_.rx =
                            1.15;//要考虑截面塑性
                        pinfo_.ry =
                            1.15;//要考虑截面塑性
                        pinfo_.W1x = 
                            //--这里的抗弯截面模量应该是上分肢的
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2);
                        pinfo_.W1y = 
                            //--这里的抗弯截面模量应该是上分肢的
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2);
                        // Both approximate factors are used: pbx from Nb and pby from Ny.
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability1 = Intensity;
                        res.Stability_r1 = res.Stability1 / Mat_f;
                        fin += "\r5上左分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r1 > 1)
                            fin += "\ra稳定不满足！！！";
                    }
                    fin += "\r4\r4[上右分肢计算]";
                    // The upper-right limb repeats the upper-left steps with Mc2 and the result_UR
                    // properties, writing to the fields ending in 2.
                    if (Mc2 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // The strength call uses the same ly2 and lx2 moments as the left limb,
                        // but result_UR's area and moduli.
                        CheckPullOrPressIntensity(Mc2, ly2, lx2,
                            pSec.result_UR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2),
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        res.Stability2 = 0;
                        res.Stability_r2 = 0;
                        fin += "\r5上右分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4上右分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // For the compressive case the force magnitude is passed, with unchanged
                        // moments.
                        CheckPullOrPressIntensity(Math.Abs(Mc2), ly2, lx2,
                            pSec.result_UR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2),
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        fin += "\r5上右分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // The result_UR radii are used here, so a right limb that differs from the
                        // left gets its own slenderness, even though the report says the two are
                        // assumed equal.
                        double la1 = ly / Math.Sqrt(pSec.result_UR.o_Iy / pSec.result_UR.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_UR.o_Ix / pSec.result_UR.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);

                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UR.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UR.o_Area / 1.1 / Math.Pow(la2, 2);

                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // result_UR's area and moduli, with the same constants as the upper-left
                        // limb.
                        pinfo_.A = pSec.result_UR.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(ly2);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(Mc2);
                        pinfo_.n = 0.7;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx =
                            1.15;//要考虑截面塑性
                        pinfo_.ry = 
                            1.15;//要考虑截面塑性
                        pinfo_.W1x =
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2);
                        pinfo_.W1y =
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability2 = Intensity;
                        res.Stability_r2 = res.Stability2 / Mat_f;
                        fin += "\r5上右分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r2 > 1)
                            fin += "\ra稳定不满足！！！";

                    }
                    //--下分肢N3=(N*Y0u-Mx)/(Y0u+Y0d)
                    fin += "\r4\r4[下分肢计算]";
                    // The lower limb's force is N1 in this mode. It has no in-plane moment and
                    // twice lx2 out of plane.
                    if (N1 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // 0 goes in the Mx slot and lx2 × 2 in the My slot, against the result_DL
                        // moduli.
                        CheckPullOrPressIntensity(N1, 0, lx2 * 2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity3 = Intensity;
                        res.Intensity_r3 = Intensity / Mat_f;
                        res.Stability3 = 0;
                        res.Stability_r3 = 0;
                        fin += "\r5分肢3强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r3 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4下分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // For a compressive lower limb, the force magnitude is passed with the
                        // same two moments.
                        CheckPullOrPressIntensity(Math.Abs(N1), 0, lx2 * 2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity3 = Intensity;
                        res.Intensity_r3 = Intensity / Mat_f;
                        fin += "\r5下分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r3 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // Lower-limb slenderness from ly and lx over the result_DL radii.
                        double la1 = ly / Math.Sqrt(pSec.result_DL.o_Iy / pSec.result_DL.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_DL.o_Ix / pSec.result_DL.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la1);
                        fin += "\r4在平面内长细比=" + ftostr_s(la2);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);

                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la2, 2);

                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // The lower-limb data use result_DL's area and moduli.
                        pinfo_.A = pSec.result_DL.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        // Mx is 0 and My is 2 × lx2, as in the lower limb's strength call.
                        pinfo_.Mx = 0;
                        pinfo_.My = lx2 * 2;
                        pinfo_.N = Math.Abs(N1);
                        // n is 0.7 here as well, the same as for the upper limbs.
                        pinfo_.n = 0.7;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx =
                            1.15;//要考虑截面塑性
                        pinfo_.ry =
                            1.15;//要考虑截面塑性
                        pinfo_.W1x =
                            //--这里的抗弯截面模量应该是下分肢的
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2);
                        pinfo_.W1y =
                            //--这里的抗弯截面模量应该是下分肢的
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability3 = Intensity;
                        res.Stability_r3 = res.Stability3 / Mat_f;
                        fin += "\r5分肢3稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);

                        if (res.Stability_r3 > 1)
                            fin += "\ra稳定不满足！！！";
                    }

                    //--板结
                    if (useboard_strip == 1 && bd != null)
                    {
                        // Batten check for the three-limb member, under the same conditions as
                        // before.
                        Result_Board r_board = new Result_Board();
                        string r_str = "";
                        Calc_Board(mat, pSec, bd, out r_board, is_simple);
                        r_str = r_board.doc_out;
                        fin += r_str;
                    }
                    //--缀条
                    if (useboard_strip == 2 && sp != null)
                    {
                        Result_Strip r_strip = new Result_Strip();
                        string r_str = "";
                        Calc_Strip(mat, pSec, sp, out r_strip, is_simple);
                        r_str = r_strip.doc_out;
                        fin += r_str;
                    }
                }
                // Four-limb sections have two upper and two lower limbs. My is first shared
                // between the upper and lower pairs, then turned into opposite axial forces within
                // each pair.
                if (pSec.OriData.CombingMode == "四肢格构式")
                {// 进行分支验算
                    fin += "\r2分肢验算";

                    //--以下取得lx,lx2,ly,ly2四个长度和上端面面积
                    double lx, ly;
                    double lx2, ly2;
                    // bd must be set for useboard_strip 1, and sp for every other value.
                    if (useboard_strip == 1)
                    {
                        //--板结进行长度和挠度验算--未计及级别
                        lx = bd.lx;
                        double Vpx = bd.x_V;
                        if (Vpx < pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235))
                            Vpx = pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235);
                        // As in the three-limb block, lx2 omits the ×2.
                        lx2 = Vpx * lx / 4;
                        ly = bd.ly;
                        double Vpy = bd.y_V;
                        if (Vpy < pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235))
                            Vpy = pSec.sec_Ret.o_Area * Mat_f / 85 * Math.Sqrt(Mat_fy / 235);
                        // ly2 keeps the ×2, the same as in the three-limb block.
                        ly2 = Vpy * ly / 4 * 2;
                    }
                    else
                    {//--缀条

                        lx = sp.lx;
                        //--暂时没有弯矩
                        lx2 = 0;
                        ly = sp.ly;
                        //--暂时没有弯矩
                        ly2 = 0;
                    }
                    fin += "\r4对x轴分肢在平面内计算长度l1：" + ftostr_s(lx / 1000) + "m";
                    fin += "\r4对x轴分肢在平面内次弯矩：" + ftostr_s(lx2 / 1000000) + "kN.m";
                    fin += "\r4对y轴分肢在平面内计算长度l1y：" + ftostr_s(ly / 1000) + "m";
                    fin += "\r4对y轴分肢在平面内次弯矩：" + ftostr_s(ly2 / 1000000) + "kN.m";
                    // The four distances set every limb's share below.
                    double Y0u = pSec.sec_Add.o_Y0u;
                    double Y0d = pSec.sec_Add.o_Y0d;
                    double X0L = pSec.sec_Add.o_X0l;
                    double X0R = pSec.sec_Add.o_X0r;
                    // c0 is the sum of the upper and lower distances printed below, and d0 is X0L
                    // + X0R.
                    double c0 = Y0u + Y0d;
                    double d0 = X0L + X0R;
                    // Ny1 and Ny2 split My in proportion to each pair's limb area over its
                    // distance, and they add up to My. With equal areas and Y0u = Y0d, each pair
                    // gets half.
                    double Ny1 = My * pSec.result_UL.o_Area / Y0u / (pSec.result_UL.o_Area / Y0u + pSec.result_DL.o_Area / Y0d);
                    double Ny2 = My * pSec.result_DL.o_Area / Y0d / (pSec.result_UL.o_Area / Y0u + pSec.result_DL.o_Area / Y0d);
                    // Each pair first takes half of its share of N and Mx, then adds ±Ny/d0, and
                    // the four forces always add up to N. For example, N = -2000e3, Mx = 0 and My
                    // = 100e6 with Y0u = Y0d, equal areas and d0 = 500 give Ny1 = 50e6, so N1 =
                    // -500e3 + 100e3 = -400e3 and N2 = -600e3.
                    double N1 = (N * Y0d + Mx) / c0 / 2 + Ny1 / d0;
                    double N2 = (N * Y0d + Mx) / c0 / 2 - Ny1 / d0;
                    // The lower pair uses Ny2 in the same way, so in the example above N3 = -400e3
                    // and N4 = -600e3.
                    double N3 = (N * Y0u - Mx) / c0 / 2 + Ny2 / d0;
                    double N4 = (N * Y0u - Mx) / c0 / 2 - Ny2 / d0;
                    // ly2 is split between upper and lower limbs by the opposite distance, so Mz2u
                    // + Mz2d = ly2. For example, Y0u = 200 and Y0d = 300 give 60% to the upper
                    // limbs.
                    double Mz2u = ly2 * Y0d / (Y0u + Y0d);
                    double Mz2d = ly2 * Y0u / (Y0u + Y0d);
                    fin += "\r4上分肢形心至截面形心距离y1=" + ftostr_s(Y0u / 1000) + "m";
                    fin += "\r4下分肢形心至截面形心距离y2=" + ftostr_s(Y0d / 1000) + "m";
                    fin += "\r4上左分肢所受轴力N1=" + ftostr_s(N1 / 1000) + "kN";
                    fin += "\r4上右分肢所受轴力N2=" + ftostr_s(N2 / 1000) + "kN";
                    fin += "\r4下左分肢所受轴力N3=" + ftostr_s(N3 / 1000) + "kN";
                    fin += "\r4下右分肢所受轴力N4=" + ftostr_s(N4 / 1000) + "kN";
                    // The upper and lower limbs both get the full lx2 out of plane here.
                    fin += "\r4上分肢所受面内弯矩=" + ftostr_s(Mz2u / 1000000) + "kN.m";
                    fin += "\r4上分肢所受面外弯矩=" + ftostr_s(lx2 / 1000000) + "kN.m";
                    fin += "\r4下分肢所受面内弯矩=" + ftostr_s(Mz2d / 1000000) + "kN.m";
                    fin += "\r4下分肢所受面外弯矩=" + ftostr_s(lx2 / 1000000) + "kN.m";

                    //--上左按第1分肢放进程序中验算
                    fin += "\r4\r4[上左分肢计算]";
                    // N1 ≥ 0 is tension with strength only. A negative N1 also gets a stability
                    // check.
                    if (N1 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // Upper-left limb strength: Mz2u against the smaller Wy, and lx2 against
                        // the smaller Wx.
                        CheckPullOrPressIntensity(N1, Mz2u, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        res.Intensity_r1 = Intensity / Mat_f;
                        res.Stability1 = 0;
                        res.Stability_r1 = 0;
                        fin += "\r5上左分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4上左分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // For a compressive limb, |N1| is passed with the same moments.
                        CheckPullOrPressIntensity(Math.Abs(N1), Mz2u, lx2,
                            pSec.result_UL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2),
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity1 = Intensity;
                        res.Intensity_r1 = Intensity / Mat_f;
                        fin += "\r5上左分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r1 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // la1 and la2 feed the φ and approximate factors. la3 uses the smaller of
                        // ly and lx over the Iy0 radius.
                        double la1 = ly / Math.Sqrt(pSec.result_UL.o_Iy / pSec.result_UL.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_UL.o_Ix / pSec.result_UL.o_Area);
                        //--斜平面长细比
                        double la3 = Math.Min(ly, lx) / Math.Sqrt(pSec.result_UL.o_Iy0 / pSec.result_UL.o_Area);
                        // la3 is printed only; it does not enter any factor or check.
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4在斜平面长细比=" + ftostr_s(la3);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        // xx comes from la1 and yy from la2 with class index 1, as in the
                        // three-limb limbs.
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);


                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UL.o_Area / 1.1 / Math.Pow(la2, 2);

                        // The same capped formula pair as the three-limb limbs: Nb from la2 and Ny
                        // from la1.
                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);


                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // The limb data take result_UL's area and moduli, with the moment Mz2u.
                        pinfo_.A = pSec.result_UL.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mz2u);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N1);
                        // Four-limb limbs use n = 1 and 0.3 for all β-type constants.
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        // The factors are 1 on both axes for four-limb limbs.
                        pinfo_.rx =
                            1;
                        pinfo_.ry =
                            1;
                        pinfo_.W1x =
                            //--这里的抗弯截面模量应该是上分肢的
                            Math.Min(pSec.result_UL.o_Wy1, pSec.result_UL.o_Wy2);
                        pinfo_.W1y =
                            //--这里的抗弯截面模量应该是上分肢的
                            Math.Min(pSec.result_UL.o_Wx1, pSec.result_UL.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability1 = Intensity;
                        res.Stability_r1 = res.Stability1 / Mat_f;
                        fin += "\r5分肢1稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r1 > 1)
                            fin += "\ra稳定不满足！！！";
                    }
                    fin += "\r4\r4[上右分肢计算]";
                    // Upper-right limb with N2, Mz2u and the result_UR properties, writing to the
                    // fields ending in 2.
                    if (N2 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // The strength call uses the same Mz2u and lx2 as the upper-left limb.
                        CheckPullOrPressIntensity(N2, Mz2u, lx2,
                            pSec.result_UR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2),
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        res.Stability2 = 0;
                        res.Stability_r2 = 0;
                        fin += "\r5分肢2强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4上右分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        CheckPullOrPressIntensity(Math.Abs(N2), Mz2u, lx2,
                            pSec.result_UR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2),
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity2 = Intensity;
                        res.Intensity_r2 = Intensity / Mat_f;
                        fin += "\r5分肢2强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r2 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // The result_UR radii give this limb its own la1, la2 and la3.
                        double la1 = ly / Math.Sqrt(pSec.result_UR.o_Iy / pSec.result_UR.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_UR.o_Ix / pSec.result_UR.o_Area);
                        //--斜平面长细比
                        double la3 = Math.Min(ly, lx) / Math.Sqrt(pSec.result_UR.o_Iy0 / pSec.result_UR.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4在斜平面长细比=" + ftostr_s(la3);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);

                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UR.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_UR.o_Area / 1.1 / Math.Pow(la2, 2);

                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // result_UR's area and moduli, with the same four-limb constants.
                        pinfo_.A = pSec.result_UR.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mz2u);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N2);
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx =
                            1;
                        pinfo_.ry =
                            1;
                        pinfo_.W1x =
                            Math.Min(pSec.result_UR.o_Wy1, pSec.result_UR.o_Wy2);
                        pinfo_.W1y =
                            Math.Min(pSec.result_UR.o_Wx1, pSec.result_UR.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability2 = Intensity;
                        res.Stability_r2 = res.Stability2 / Mat_f;
                        fin += "\r5分肢2稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Stability_r2 > 1)
                            fin += "\ra稳定不满足！！！";
                    }
                    fin += "\r4\r4[下左分肢计算]";
                    // Lower-left limb with N3, Mz2d and result_DL, writing to the fields ending in
                    // 3.
                    if (N3 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // Strength uses Mz2d, the lower limbs' share of ly2.
                        CheckPullOrPressIntensity(N3, Mz2d, lx2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity3 = Intensity;
                        res.Intensity_r3 = Intensity / Mat_f;
                        res.Stability3 = 0;
                        res.Stability_r3 = 0;
                        fin += "\r5下左分肢强度σ=" + ftostr(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr(Intensity / Mat_f);
                        if (res.Intensity_r3 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4下左分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        CheckPullOrPressIntensity(Math.Abs(N3), Mz2d, lx2,
                            pSec.result_DL.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2),
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity3 = Intensity;
                        res.Intensity_r3 = Intensity / Mat_f;
                        fin += "\r5下左分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r3 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // The result_DL radii are used for the lower-left limb.
                        double la1 = ly / Math.Sqrt(pSec.result_DL.o_Iy / pSec.result_DL.o_Area);

                        double la2 = lx / Math.Sqrt(pSec.result_DL.o_Ix / pSec.result_DL.o_Area);
                        //--斜平面长细比
                        double la3 = Math.Min(ly, lx) / Math.Sqrt(pSec.result_DL.o_Iy0 / pSec.result_DL.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4在斜平面长细比=" + ftostr_s(la3);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);

                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DL.o_Area / 1.1 / Math.Pow(la2, 2);

                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // The same constants as the other four-limb limbs, with the lower-limb
                        // moment Mz2d.
                        pinfo_.A = pSec.result_DL.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mz2d);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N3);
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx =
                            1;
                        pinfo_.ry = 
                            1;
                        pinfo_.W1x =
                            //--这里的抗弯截面模量应该是下分肢的
                            Math.Min(pSec.result_DL.o_Wy1, pSec.result_DL.o_Wy2);
                        pinfo_.W1y =
                            //--这里的抗弯截面模量应该是下分肢的
                            Math.Min(pSec.result_DL.o_Wx1, pSec.result_DL.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability3 = Intensity;
                        res.Stability_r3 = res.Stability3 / Mat_f;
                        fin += "\r5下左分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);

                        if (res.Stability_r3 > 1)
                            fin += "\ra稳定不满足！！！";
                    }
                    fin += "\r4\r4[下右分肢计算]";
                    // Lower-right limb with N4, Mz2d and result_DR, writing to the fields ending
                    // in 4. Only this mode fills those fields.
                    if (N4 >= 0)
                    {
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        // The strength call uses result_DR's area and moduli.
                        CheckPullOrPressIntensity(N4, Mz2d, lx2,
                            pSec.result_DR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DR.o_Wy1, pSec.result_DR.o_Wy2),
                            Math.Min(pSec.result_DR.o_Wx1, pSec.result_DR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity4 = Intensity;
                        res.Intensity_r4 = Intensity / Mat_f;
                        res.Stability4 = 0;
                        res.Stability_r4 = 0;
                        fin += "\r5下右分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r4 > 1)
                            fin += "\ra强度不满足！！！";
                        fin += "\r4下右分肢为拉弯构件,不作稳定验算!";
                    }
                    else
                    {
                        //--为压弯构件
                        fin += "\r4强度";
                        double Intensity = 0;
                        string Intensity_r_str = "";
                        CheckPullOrPressIntensity(Math.Abs(N4), Mz2d, lx2,
                            pSec.result_DR.o_Area,
                            1, 1,
                            Math.Min(pSec.result_DR.o_Wy1, pSec.result_DR.o_Wy2),
                            Math.Min(pSec.result_DR.o_Wx1, pSec.result_DR.o_Wx2), is_simple, out Intensity, out Intensity_r_str, out res.errorInfo);
                        fin += Intensity_r_str;
                        res.Intensity4 = Intensity;
                        res.Intensity_r4 = Intensity / Mat_f;
                        fin += "\r5下右分肢强度σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);
                        if (res.Intensity_r4 > 1)
                            fin += "\ra强度不满足！！！";
                        //--稳定
                        fin += "\r4稳定验算";
                        // The result_DR radii are used for the lower-right limb.
                        double la1 = ly / Math.Sqrt(pSec.result_DR.o_Iy / pSec.result_DR.o_Area);
                        double la2 = lx / Math.Sqrt(pSec.result_DR.o_Ix / pSec.result_DR.o_Area);
                        //--斜平面长细比
                        double la3 = Math.Min(ly, lx) / Math.Sqrt(pSec.result_DR.o_Iy0 / pSec.result_DR.o_Area);
                        fin += "\r4在平面外长细比=" + ftostr_s(la2);
                        fin += "\r4在平面内长细比=" + ftostr_s(la1);
                        fin += "\r4在斜平面长细比=" + ftostr_s(la3);
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
                        double xx = GetAxlespressStabCo(la1, Mat_fy, 1);
                        double yy = GetAxlespressStabCo(la2, Mat_fy, 1);
                        fin += "\r5得平面内φ=" + ftostr_s(xx);
                        fin += "\r5平面外φ=" + ftostr_s(yy);

                        //--根据《钢结构设计规范 》GB50017-2003的附录B近似计算的稳定系数
                        double Nex = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DR.o_Area / 1.1 / Math.Pow(la1, 2);
                        double Ney = Math.Pow(Math.PI, 2) * 206000 * pSec.result_DR.o_Area / 1.1 / Math.Pow(la2, 2);

                        double Nb = 1.07 - Math.Pow(la2, 2) / 44000 * Mat_fy / 235;
                        if (Nb > 1)
                            Nb = 1;
                        double Ny = 1.07 - Math.Pow(la1, 2) / 44000 * Mat_fy / 235;
                        if (Ny > 1)
                            Ny = 1;
                        fin += "\r4根据《钢结构设计规范 》GB50017-2003的附录B";
                        fin += "\r5得平面外φ<sub>b</sub>=" + ftostr_s(Nb);
                        fin += "\r5平面内φ<sub>b</sub>=" + ftostr_s(Ny);

                        //--这时按照压弯构件检验稳定,在格构式中由于实际轴线和计算假定角线有一定偏离,可能稳定检验时会出现些问题,在计算中可能需要选择x,y轴换算一下,以取得较好的抗弯.
                        //--换算截面特性
                        DSPB pinfo_ = new DSPB();
                        // result_DR's area and moduli; the results go to Stability4 and
                        // Stability_r4.
                        pinfo_.A = pSec.result_DR.o_Area;
                        pinfo_.Bmx = 0.3;
                        pinfo_.Bmy = 0.3;
                        pinfo_.Btx = 0.3;
                        pinfo_.Bty = 0.3;
                        pinfo_.f = Mat_f;
                        pinfo_.Mx = Math.Abs(Mz2d);
                        pinfo_.My = Math.Abs(lx2);
                        pinfo_.N = Math.Abs(N4);
                        pinfo_.n = 1;
                        pinfo_.Nex = Nex;
                        pinfo_.Ney = Ney;
                        pinfo_.px = xx;
                        pinfo_.py = yy;
                        pinfo_.rx =
                            1;
                        pinfo_.ry =
                            1;
                        pinfo_.W1x =
                            Math.Min(pSec.result_DR.o_Wy1, pSec.result_DR.o_Wy2);
                        pinfo_.W1y =
                            Math.Min(pSec.result_DR.o_Wx1, pSec.result_DR.o_Wx2);
                        pinfo_.pbx = Nb;
                        pinfo_.pby = Ny;
                        pinfo_.combingMode = "实腹式";
                        error = "";
                        ChecDbSymPreBen(pinfo_, is_simple, out Intensity, out error);   //进入压弯强度计算子过程
                        fin += error;
                        res.Stability4 = Intensity;
                        res.Stability_r4 = res.Stability4 / Mat_f;
                        fin += "\r5下右分肢稳定应力σ=" + ftostr_s(Intensity) + "Mpa";
                        fin += "\r5应力比=" + ftostr_s(Intensity / Mat_f);

                        if (res.Stability_r4 > 1)
                            fin += "\ra稳定不满足！！！";
                    }

                    //--板结
                    if (useboard_strip == 1 && bd != null)
                    {
                        // Batten check for the four-limb member.
                        Result_Board r_board = new Result_Board();
                        string r_str = "";
                        Calc_Board(mat, pSec, bd, out r_board, is_simple);
                        r_str = r_board.doc_out;
                        fin += r_str;
                    }
                    //--缀条
                    if (useboard_strip == 2 && sp != null)
                    {
                        // Lacing check, only with useboard_strip 2 and sp present.
                        Result_Strip r_strip = new Result_Strip();
                        string r_str = "";
                        Calc_Strip(mat, pSec, sp, out r_strip, is_simple);
                        r_str = r_strip.doc_out;
                        fin += r_str;
                    }
                }
                #endregion
                // Every compressed member reaches this point, whatever failure lines the report
                // contains. true only means that no helper call stopped the run; res.doc_out
                // receives the full report.
                res.doc_out = fin;
                return true;
            }
        }
    }
}
