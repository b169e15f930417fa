/*
 * Checks a steel member in bending and writes each step into res.doc_out as a text report, while
 * storing the governing numbers in res. It first echoes the inputs, then checks normal stress at
 * up to twelve points of the section, shear stress in the web, overall stability when
 * is_needed_stability is set, and the web and flange width-to-thickness ratios. Each point's
 * stress comes from CheckPullOrPressIntensity, design strengths come from matF for the material
 * code and a plate thickness, and the stability factor comes from GetQbx. A false return means a
 * helper failed and res.errorInfo holds its message; true is returned both when all checks ran and
 * when the stability factor came out negative.
 */
using System;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public partial class Member
    {
        public partial class bendForceData
        {
            /// <summary>
            /// 受弯构件计算
            /// </summary>
            public bool Main_Calc_Bend(bool is_simple)
            {
                #region 已知条件

                // Plain assignment, not +=, so the report holds only the text of this call and
                // every later step appends to it. Each entry starts with \r and a one-character
                // code, and the same kind of line reuses the same code throughout.
                res.doc_out = "\rb已知参数:";

                res.doc_out += "\r4截面规格：" + pSec.OriData.Sec_Name;
                // Sec_Type 0 is reported as a custom section. Any other type appends an image
                // reference whose file name is built from the type number.
                if (pSec.OriData.Sec_Type == 0)
                {
                    res.doc_out += "\r4截面为自定义截面";
                }
                else
                {
                    res.doc_out += "\r4截面类型如下图1";
                    res.doc_out += "\r0../SubForm/Section/img/jm" + itostr(pSec.OriData.Sec_Type) + ".gif;1";
                }
                // Material codes 1 to 4 are printed as Q235 to Q420. Any other code prints no
                // material line, but the same code is still passed unchanged to every matF call
                // below.
                switch (mat)
                {
                    case 1:
                        res.doc_out += "\r4材料：Q235";
                        break;

                    case 2:
                        res.doc_out += "\r4材料：Q345";
                        break;

                    case 3:
                        res.doc_out += "\r4材料：Q390";
                        break;

                    case 4:
                        res.doc_out += "\r4材料：Q420";
                        break;
                }
                // Moments are divided by 1,000,000 and shear by 1,000 only for display, so the
                // stored values are in N·mm and N. For example, Mx = 250000000 is shown as 250
                // kN.m. The formulas below use the raw values, so with mm-based section data the
                // stresses come out in MPa.
                res.doc_out += "\r4弯矩Mx：" + ftostr_s(Mx / 1000000) + "kN.m";
                res.doc_out += "\r4弯矩My：" + ftostr_s(My / 1000000) + "kN.m";
                res.doc_out += "\r4剪力V：" + ftostr_s(V / 1000) + "kN";


                // The bracing and load inputs are echoed only when the same flag that gates the
                // overall stability section is set. sn codes 0 to 2 and force_type codes 1 to 4
                // print text; any other code prints nothing and is still passed to GetQbx.
                if (is_needed_stability)
                {
                    // l1 is divided by 1000 for display, so it is stored in mm; 6000 is shown as 6
                    // m.
                    res.doc_out += "\r4受压翼缘侧向支承点间距：" + ftostr_s(l1 / 1000) + "m";
                    res.doc_out += "\r4侧向支撑及荷载作用情况:";
                    switch (sn)
                    {
                        case 0:
                            res.doc_out += "\r4跨中无侧向支撑";
                            break;

                        case 1:
                            res.doc_out += "\r4跨中有一个侧向支撑";
                            break;

                        case 2:
                            res.doc_out += "\r4跨中有多个侧向支撑";
                            break;
                    }
                    switch (force_type)
                    {
                        case 1:
                            res.doc_out += "\r4集中荷载于上翼缘";
                            break;

                        case 2:
                            res.doc_out += "\r4集中荷载于下翼缘";
                            break;

                        case 3:
                            res.doc_out += "\r4 均布荷载于上翼缘";
                            break;

                        case 4:
                            res.doc_out += "\r4 均布荷载于下翼缘";
                            break;
                    }
                    // The end-moment ratio M21 is printed only when haveM is set, although GetQbx
                    // receives it either way.
                    if (haveM)
                    {
                        res.doc_out += "\r4 梁端有弯矩";
                        res.doc_out += "\r4  端弯矩比值为:" + ftostr_s(M21);
                    }
                    if (bCantilever)
                    {
                        res.doc_out += "\r4 构件为悬臂梁";
                    }
                }//是否需要侧向支撑

                #endregion 已知条件

                // t1 and t2 both equal A_r and scale the x and y section moduli passed to every
                // point check, just as A_r scales the area. With A_r = 0.9, a modulus of 1.0e6
                // becomes 9.0e5.
                double t1 = A_r, t2 = A_r;//系数

                res.doc_out += "\r2受弯构件强度计算";
                // Intensity keeps the signed stress with the largest magnitude, so a compressive
                // -150 survives a later tensile 120. Intensity_r keeps the largest ratio, which
                // can come from a different point when the plate thicknesses, and so the design
                // strengths, differ. Both start at 0.
                double Intensity = 0;//最大的应力
                double Intensity_r = 0;//最大的应力比
                #region 截面上面左边应力

                // Each of the twelve point blocks runs only when that point's plate thickness is
                // positive, so a zero or negative thickness skips the point entirely. Every block
                // follows the same pattern: stress from CheckPullOrPressIntensity with zero axial
                // force, f from matF for this thickness, ratio = |stress| / f, then the two
                // running maxima are updated.
                if (pSec.sec_Add.o_Tul > 0)
                {
                    res.doc_out += "\r4-----截面上部左边点应力";
                    double Intensity1, Ir1;
                    string t = "";
                    // Arguments are axial force 0, both moments, the area reduced by A_r, the
                    // o_Rxu and o_Ryl factors, and this point's two moduli scaled by t1 and t2. On
                    // failure the partial text is still appended before returning false.
                    // res.errorInfo then carries the helper's message, and the results stored
                    // later in res keep the values they had before this call.
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Culx * t1, pSec.sec_Add.o_Culy * t2, is_simple, out Intensity1, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    // matF receives the material code together with this point's plate thickness,
                    // so points of the same grade can get different f values when their
                    // thicknesses differ.
                    matF m1 = new matF(mat, pSec.sec_Add.o_Tul);
                    double pressIntensity1 = m1.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity1) + "Mpa";
                    // The sign is dropped, so tension and compression are judged alike. For
                    // example, -180 MPa against f = 215 MPa gives 180 / 215 ≈ 0.84.
                    Ir1 = Math.Abs(Intensity1) / pressIntensity1;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir1) + "\n";
                    if (Math.Abs(Intensity1) > Math.Abs(Intensity)) Intensity = Intensity1;
                    if (Ir1 > Intensity_r) Intensity_r = Ir1;
                }

                #endregion

                #region 截面上面中间应力

                if (pSec.sec_Add.o_Tum > 0)
                {
                    res.doc_out += "\r4-----截面上部中间点应力";
                    double Intensity2, Ir2;
                    string t = "";
                    // The top-middle point passes 1 in place of a y-direction factor, where the
                    // corner points pass o_Ryl or o_Ryr.
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxu, 1,
                        pSec.sec_Add.o_Cumx * t1, pSec.sec_Add.o_Cumy * t2, is_simple, out Intensity2, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;

                    matF m2 = new matF(mat, pSec.sec_Add.o_Tum);
                    double pressIntensity2 = m2.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity2) + "Mpa";
                    Ir2 = Math.Abs(Intensity2) / pressIntensity2;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir2) + "\n";
                    if (Math.Abs(Intensity2) > Math.Abs(Intensity)) Intensity = Intensity2;
                    if (Ir2 > Intensity_r) Intensity_r = Ir2;
                }

                #endregion 截面上面中间应力

                #region 截面上面右边应力

                if (pSec.sec_Add.o_Tur > 0)
                {
                    res.doc_out += "\r4-----截面上部右边点应力";
                    double Intensity3, Ir3;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Curx * t1, pSec.sec_Add.o_Cury * t2, is_simple, out Intensity3, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m3 = new matF(mat, pSec.sec_Add.o_Tur);
                    double pressIntensity3 = m3.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity3) + "Mpa";
                    Ir3 = Math.Abs(Intensity3) / pressIntensity3;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir3) + "\n";
                    if (Math.Abs(Intensity3) > Math.Abs(Intensity)) Intensity = Intensity3;
                    if (Ir3 > Intensity_r) Intensity_r = Ir3;
                }

                #endregion

                #region 截面左边下面应力

                // The bottom points pass o_Rxd where the top points pass o_Rxu. The left/right
                // factor choice stays the same as for the top row.
                if (pSec.sec_Add.o_Tdl > 0)
                {
                    res.doc_out += "\r4-----截面下部左边点应力";
                    double Intensity4, Ir4;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Cdlx * t1, pSec.sec_Add.o_Cdly * t2, is_simple, out Intensity4, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m4 = new matF(mat, pSec.sec_Add.o_Tdl);
                    double pressIntensity4 = m4.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity4) + "Mpa";
                    Ir4 = Math.Abs(Intensity4) / pressIntensity4;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir4) + "\n";
                    if (Math.Abs(Intensity4) > Math.Abs(Intensity)) Intensity = Intensity4;
                    if (Ir4 > Intensity_r) Intensity_r = Ir4;
                }

                #endregion 截面左边下面应力

                #region 截面下部中间应力

                if (pSec.sec_Add.o_Tdm > 0)
                {
                    res.doc_out += "\r4-----截面下部中间点应力";
                    double Intensity5, Ir5;
                    string t = "";
                    // As with the top-middle point, the bottom-middle point passes 1 for the
                    // y-direction factor.
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxd, 1
                             , pSec.sec_Add.o_Cdmx * t1, pSec.sec_Add.o_Cdmy * t2, is_simple, out Intensity5, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m5 = new matF(mat, pSec.sec_Add.o_Tdm);
                    double pressIntensity5 = m5.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity5) + "Mpa";
                    Ir5 = Math.Abs(Intensity5) / pressIntensity5;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir5) + "\n";
                    // Here the ratio is updated before the stress, unlike the other blocks. The
                    // two updates are independent, so the order does not change the result.
                    if (Ir5 > Intensity_r) Intensity_r = Ir5;
                    if (Math.Abs(Intensity5) > Math.Abs(Intensity)) Intensity = Intensity5;
                }

                #endregion 截面下部中间应力

                #region 截面下部右边应力

                if (pSec.sec_Add.o_Tdr > 0)
                {
                    res.doc_out += "\r4-----截面下部右边点应力";
                    double Intensity6, Ir6;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Cdrx * t1, pSec.sec_Add.o_Cdry * t2, is_simple, out Intensity6, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m6 = new matF(mat, pSec.sec_Add.o_Tdr);
                    double pressIntensity6 = m6.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity6) + "Mpa";
                    Ir6 = Math.Abs(Intensity6) / pressIntensity6;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir6) + "\n";
                    if (Math.Abs(Intensity6) > Math.Abs(Intensity)) Intensity = Intensity6;
                    if (Ir6 > Intensity_r) Intensity_r = Ir6;
                }

                #endregion 截面下部右边应力

                #region 截面左边上面应力

                if (pSec.sec_Add.o_Tlu > 0)
                {
                    res.doc_out += "\r4-----截面左边上面点应力";
                    double Intensity7, Ir7;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Clux * t1, pSec.sec_Add.o_Cluy * t2, is_simple, out Intensity7, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m7 = new matF(mat, pSec.sec_Add.o_Tlu);
                    double pressIntensity7 = m7.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity7) + "Mpa";
                    Ir7 = Math.Abs(Intensity7) / pressIntensity7;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir7) + "\n";
                    if (Math.Abs(Intensity7) > Math.Abs(Intensity)) Intensity = Intensity7;
                    if (Ir7 > Intensity_r) Intensity_r = Ir7;
                }

                #endregion 截面左边上面应力

                #region 截面左边中间应力

                if (pSec.sec_Add.o_Tlm > 0)
                {
                    res.doc_out += "\r4-----截面左边中间点应力";
                    double Intensity8, Ir8;

                    string t = "";
                    // The left-middle point passes 1 for the x-direction factor and keeps o_Ryl
                    // for y, mirroring how the top and bottom middle points drop the y factor.
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, 1, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Clmx * t1, pSec.sec_Add.o_Clmy * t2, is_simple, out Intensity8, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m8 = new matF(mat, pSec.sec_Add.o_Tlm);
                    double pressIntensity8 = m8.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity8) + "Mpa";
                    Ir8 = Math.Abs(Intensity8) / pressIntensity8;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir8) + "\n";
                    if (Math.Abs(Intensity8) > Math.Abs(Intensity)) Intensity = Intensity8;
                    if (Ir8 > Intensity_r) Intensity_r = Ir8;
                }

                #endregion 截面左边中间应力

                #region 截面左边下面应力

                if (pSec.sec_Add.o_Tld > 0)
                {
                    res.doc_out += "\r4-----截面左边下面点应力";
                    double Intensity9, Ir9;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryl,
                        pSec.sec_Add.o_Cldx * t1, pSec.sec_Add.o_Cldy * t2, is_simple, out Intensity9, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m9 = new matF(mat, pSec.sec_Add.o_Tld);
                    double pressIntensity9 = m9.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity9) + "Mpa";
                    Ir9 = Math.Abs(Intensity9) / pressIntensity9;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir9) + "\n";
                    if (Math.Abs(Intensity9) > Math.Abs(Intensity)) Intensity = Intensity9;
                    if (Ir9 > Intensity_r) Intensity_r = Ir9;
                }

                #endregion 截面左边下面应力
                #region 截面右边上面应力

                if (pSec.sec_Add.o_Tru > 0)
                {
                    res.doc_out += "\r4-----截面右边上面点应力";
                    double Intensity10, Ir10;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxu, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crux * t1, pSec.sec_Add.o_Cruy * t2, is_simple, out Intensity10, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;

                    matF m10 = new matF(mat, pSec.sec_Add.o_Tru);
                    double pressIntensity10 = m10.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity10) + "Mpa";
                    Ir10 = Math.Abs(Intensity10) / pressIntensity10;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir10) + "\n";
                    if (Math.Abs(Intensity10) > Math.Abs(Intensity)) Intensity = Intensity10;
                    if (Ir10 > Intensity_r) Intensity_r = Ir10;
                }

                #endregion 截面右边上面应力
                #region 截面右边中间应力

                if (pSec.sec_Add.o_Trm > 0)
                {
                    res.doc_out += "\r4-----截面右边中间点应力";
                    double Intensity11, Ir11;
                    string t = "";
                    // The right-middle point also passes 1 for x, paired with o_Ryr.
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, 1, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crmx * t1, pSec.sec_Add.o_Crmy * t2, is_simple, out Intensity11, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m11 = new matF(mat, pSec.sec_Add.o_Trm);
                    double pressIntensity11 = m11.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity11) + "Mpa";
                    Ir11 = Math.Abs(Intensity11) / pressIntensity11;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir11) + "\n";
                    if (Math.Abs(Intensity11) > Math.Abs(Intensity)) Intensity = Intensity11;
                    if (Ir11 > Intensity_r) Intensity_r = Ir11;
                }

                #endregion 截面右边中间应力
                #region 截面右边下面应力

                if (pSec.sec_Add.o_Trd > 0)
                {
                    res.doc_out += "\r4-----截面右边下面点应力";
                    double Intensity12, Ir12;
                    string t = "";
                    if (!CheckPullOrPressIntensity(0, Mx, My, pSec.sec_Ret.o_Area * A_r, pSec.sec_Add.o_Rxd, pSec.sec_Add.o_Ryr,
                        pSec.sec_Add.o_Crdx * t1, pSec.sec_Add.o_Crdy * t2, is_simple, out Intensity12, out t, out res.errorInfo))
                    {
                        res.doc_out += t;
                        return false;
                    }
                    res.doc_out += t;
                    matF m12 = new matF(mat, pSec.sec_Add.o_Trd);
                    double pressIntensity12 = m12.Mat_f;
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(pressIntensity12) + "Mpa";
                    Ir12 = Math.Abs(Intensity12) / pressIntensity12;
                    res.doc_out += "\r4应力比=" + ftostr_s(Ir12) + "\n";
                    if (Math.Abs(Intensity12) > Math.Abs(Intensity)) Intensity = Intensity12;
                    if (Ir12 > Intensity_r) Intensity_r = Ir12;
                }

                #endregion 截面右边下面应力

                // If no thickness was positive, no block ran and both maxima stay 0, so the report
                // shows a stress of 0 and the strength check passes.
                res.Intensity = Intensity;
                res.doc_out += "\r5截面最大应力σ=" + ftostr_s(Intensity) + "Mpa";
                res.doc_out += "\r5最大应力比=" + ftostr_s(Intensity_r);
                res.Intensity_r = Intensity_r;
                // An overstress only adds a warning to the report. The method goes on to the
                // remaining checks and still returns true.
                if (res.Intensity_r > 1) res.doc_out += "\ra强度不满足！！！";

                res.doc_out += "\r2抗剪强度计算";

                // Shear stress is |V|·Sx / (Ix·tw), with o_xft used as the web thickness. For
                // example, V = 100000 N, Sx = 5.0e5 mm³, Ix = 2.0e8 mm⁴ and tw = 8 mm give 5.0e10
                // / 1.6e9 = 31.25 MPa. res.tao is set before the thickness test, so it is stored
                // even when no ratio is computed.
                res.tao = Math.Abs(V) * pSec.sec_Ret.o_Sx / pSec.sec_Ret.o_Ix / pSec.sec_Add.o_xft;
                // The shear design value fv is taken at the web thickness o_Tx, not at any of the
                // point thicknesses used above.
                matF m13 = new matF(mat, pSec.sec_Add.o_Tx);
                double pressIntensity13 = m13.Mat_fv;

                // Only a web thickness up to 100 mm gets a ratio. Above that, the report asks the
                // user to check the section input, and res.tao_r keeps whatever value it held
                // before this call.
                if (pSec.sec_Add.o_Tx <= 100)
                {
                    res.tao_r = res.tao / pressIntensity13;
                    res.doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式4.1.2";
                    res.doc_out += "\r8τ=#VS/(I#SUB(t,w))#≤#SUB(f,v);4.1.2";
                    // The line with substituted numbers is written only for the detailed report
                    // (is_simple false). The result line after it is written either way.
                    if (!is_simple)
                        res.doc_out += "\r8τ=#" + ftostr(Math.Abs(V)) + @"*" + ftostr(pSec.sec_Ret.o_Sx) + @"/(" + ftostr(pSec.sec_Ret.o_Ix) + @"*" + ftostr(pSec.sec_Add.o_xft) + @");";
                    res.doc_out += "\r8τ=#" + ftostr(res.tao) + "Mpa;";

                    res.doc_out += "\r5垂直X轴剪应力τ=" + ftostr_s(res.tao) + "Mpa";
                    res.doc_out += "\r4强度设计值fv=" + ftostr_s(pressIntensity13) + "Mpa";
                    res.doc_out += "\r5应力比=" + ftostr_s(res.tao_r);
                    if (res.tao_r > 1) res.doc_out += "\ra抗剪强度不满足！！！";
                }
                else if (pSec.sec_Add.o_Tx > 100)
                {
                    res.doc_out += "\r4垂直x轴抗剪腹板中和轴处的最大厚度大于100mm，请检查输入截面参数值。";
                }

                #region 整体稳定

                res.doc_out += "\r2整体稳定计算";
                if (is_needed_stability)
                {
                    double Qbx = 0;
                    // bx is l1 divided by the radius of gyration sqrt(Iy / Area). For example, l1
                    // = 6000 mm, Iy = 1.2e7 mm⁴ and Area = 8000 mm² give i ≈ 38.7 mm and bx ≈ 155.
                    // Unlike the strength checks, this uses the gross area, not the area
                    // multiplied by A_r.
                    double bx = l1 / Math.Sqrt(pSec.sec_Ret.o_Iy / pSec.sec_Ret.o_Area);
                    string strDoc = "";
                    // GetQbx appends its own working to strDoc and returns the stability factor in
                    // Qbx. On failure, its text is still added before returning false, and
                    // res.errorInfo holds the message.
                    if (!GetQbx(Mx, mat, pSec, bx, l1, force_type, sn, haveM, M21, bCantilever, is_simple, out Qbx, out strDoc, out res.errorInfo, 1))
                    {
                        res.doc_out += strDoc;
                        return false;
                    }
                    res.doc_out += strDoc;

                    // A negative factor ends the whole method with true. In that case res.fb and
                    // the stability results are not written, and the local stability section is
                    // never reached.
                    if (Qbx < 0)
                    {
                        res.doc_out += "\r6整体稳定系数失真！";
                        return true;
                    }
                    // Values above 1 are capped at 1 before use. res.fb stores the capped value,
                    // so it never exceeds 1.
                    if (Qbx > 1)
                    {
                        Qbx = 1;
                        res.doc_out += "\r5整体稳定系数不能大于1，调整为1";
                    }
                    else
                    {
                        res.doc_out += "\r5整体稳定系数为" + ftostr_s(Qbx);
                    }
                    res.fb = Qbx;
                    double Mw = 0, Mf = 0;
                    double Ww, Wf, Yf, PK;

                    res.doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式4.2.3";
                    // Moments enter as magnitudes, and their signs only choose the check point.
                    // Non-negative Mx selects a bottom point and negative Mx a top point. Within
                    // that row, non-negative My tries the right corner first and negative My the
                    // left corner first.
                    Mw = Math.Abs(Mx);
                    Mf = Math.Abs(My);
                    if (Mx >= 0)
                    {
                        if (My >= 0)
                        {
                            Ww = Math.Abs(pSec.sec_Add.o_Cdrx);
                            Wf = Math.Abs(pSec.sec_Add.o_Cdry);
                            // If the preferred corner has a zero x modulus, the middle point of
                            // the same row is tried, then the opposite corner. Both fallbacks drop
                            // the My term by setting Mf = 0 and Yf = 1, so only Mx is checked
                            // there.
                            if (Ww != 0)
                            {
                                res.doc_out += "\r4验算截面下部的右边点";
                                Yf = pSec.sec_Add.o_Ryr;
                                PK = pSec.sec_Add.o_Tdr;
                            }
                            else if ((Ww = Math.Abs(pSec.sec_Add.o_Cdmx)) != 0)
                            {
                                Wf = Math.Abs(pSec.sec_Add.o_Cdmy);
                                res.doc_out += "\r4验算截面下部的中间点,并且取My=0";
                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tdm;
                            }
                            else
                            {
                                Ww = Math.Abs(pSec.sec_Add.o_Cdlx);
                                Wf = Math.Abs(pSec.sec_Add.o_Cdly);
                                res.doc_out += "\r4验算截面下部的左边点,并且取My=0";
                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tdl;
                            }
                        }
                        else
                        {
                            // Mirror of the branch above for negative My: the left corner comes
                            // first, then the middle, then the right corner, with the same rule of
                            // dropping My on either fallback.
                            Ww = Math.Abs(pSec.sec_Add.o_Cdlx);
                            Wf = Math.Abs(pSec.sec_Add.o_Cdly);
                            if (Ww != 0)
                            {
                                res.doc_out += "\r4验算截面下部的左边点";

                                Yf = pSec.sec_Add.o_Ryl;
                                PK = pSec.sec_Add.o_Tdl;
                            }

                            else if ((Ww = Math.Abs(pSec.sec_Add.o_Cdmx)) != 0)
                            {
                                Wf = Math.Abs(pSec.sec_Add.o_Cdmy);
                                res.doc_out += "\r4验算截面下部的中间点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tdm;
                            }
                            else
                            {
                                Ww = Math.Abs(pSec.sec_Add.o_Cdrx);
                                Wf = Math.Abs(pSec.sec_Add.o_Cdry);
                                res.doc_out += "\r4验算截面下部的右边点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tdr;
                            }
                        }
                    }
                    else
                    {
                        if (My >= 0)
                        {
                            // With negative Mx the same search runs along the top row, using the
                            // o_Cu* moduli and the o_Tu* thicknesses.
                            Ww = Math.Abs(pSec.sec_Add.o_Curx);
                            Wf = Math.Abs(pSec.sec_Add.o_Cury);
                            if (Ww != 0)
                            {
                                res.doc_out += "\r4验算截面上部的右边点";

                                Yf = pSec.sec_Add.o_Ryr;
                                PK = pSec.sec_Add.o_Tur;
                            }
                            else if ((Ww = Math.Abs(pSec.sec_Add.o_Cumx)) != 0)
                            {
                                Wf = Math.Abs(pSec.sec_Add.o_Cumy);
                                res.doc_out += "\r4验算截面上部的中间点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tum;
                            }
                            else
                            {
                                Ww = Math.Abs(pSec.sec_Add.o_Culx);
                                Wf = Math.Abs(pSec.sec_Add.o_Culy);
                                res.doc_out += "\r4验算截面上部的左边点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tul;
                            }
                        }
                        else
                        {
                            Ww = Math.Abs(pSec.sec_Add.o_Culx);
                            Wf = Math.Abs(pSec.sec_Add.o_Culy);
                            if (Ww != 0)
                            {
                                res.doc_out += "\r4验算截面上部的左边点";

                                Yf = pSec.sec_Add.o_Ryl;
                                PK = pSec.sec_Add.o_Tul;
                            }
                            else if ((Ww = Math.Abs(pSec.sec_Add.o_Cumx)) != 0)
                            {
                                Wf = Math.Abs(pSec.sec_Add.o_Cumy);
                                res.doc_out += "\r4验算截面上部的中间点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tum;
                            }
                            else
                            {
                                Ww = Math.Abs(pSec.sec_Add.o_Curx);
                                Wf = Math.Abs(pSec.sec_Add.o_Cury);
                                res.doc_out += "\r4验算截面上部的右边点,并且取My=0";

                                Mf = 0; Yf = 1; PK = pSec.sec_Add.o_Tur;
                            }
                        }
                    }

                    // Stability stress is Mw / (φb·Ww) + Mf / (Yf·Wf). For example, Mw = 2.0e8, Ww
                    // = 1.0e6, φb = 0.8, Mf = 1.0e7, Wf = 2.0e5 and Yf = 1.2 give 250 + 41.7 ≈
                    // 291.7 MPa. The moduli are taken as stored, without the t1/t2 scaling used in
                    // the strength checks.
                    res.Stability = Mw / Ww / Qbx + Mf / Wf / Yf;
                   
                    res.doc_out += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,x))+SUB(M,y)/(SUB(γ,y)#SUB(W,y))#≤f;4.2.3";
                    if (!is_simple)
                    {
                        res.doc_out += "\r8σ=#" + ftostr(Mw) + @"/(" + ftostr(Ww) + "*" + ftostr(Qbx) + @")+" + ftostr(Mf) + @"/(" + ftostr(Yf) + "*" + ftostr(Wf) + @");";
                        res.doc_out += "\r8=" + ftostr(Mw / Ww / Qbx) + "+" + ftostr(Mf / Wf / Yf) + ";";
                    }
                    res.doc_out += "\r8σ=" + ftostr(res.Stability) + "#Mpa;";

                    // The design strength comes from the thickness PK of the point chosen above,
                    // so moving to a fallback point also changes f.
                    matF m14 = new matF(mat, PK);
                    res.Stability_r = res.Stability / m14.Mat_f;

                    res.doc_out += "\r5整体稳定应力σ=" + ftostr_s(res.Stability) + "Mpa";
                    res.doc_out += "\r4强度设计值f=" + ftostr_s(m14.Mat_f);
                    res.doc_out += "\r5应力比=" + ftostr_s(res.Stability_r);
                    // As with strength and shear, a failed stability check only adds a warning and
                    // the method continues.
                    if (res.Stability_r > 1) res.doc_out += "\ra整体稳定不满足！！！";
                }
                else
                {
                    // Without the stability flag, res.fb, res.Stability and res.Stability_r are
                    // not written by this call.
                    res.doc_out += "\r5无需进行整体稳定计算。";
                }

                #endregion


                #region 局部稳定

                // The heading appears only if at least one ratio is nonzero. A zero ratio value
                // means that particular check is skipped below.
                if (pSec.sec_Add.o_b_t != 0 || pSec.sec_Add.o_b_t0 != 0 || pSec.sec_Add.o_h_tx != 0)
                {
                    res.doc_out += "\r2局部稳定";
                }
                #region 腹板高厚比
                if (pSec.sec_Add.o_h_tx != 0)
                {
                    res.doc_out += "\r3腹板高厚比：";
                    // fy comes from matF at the web thickness o_Tx, and every limit scales by
                    // sqrt(235 / fy). For example, fy = 345 gives a factor of about 0.825, so the
                    // bounds 80 and 150 become about 66.0 and 123.8.
                    matF m = new matF(mat, pSec.sec_Add.o_Tx);
                    // Three bands follow: up to 80·factor, above 150·factor, and the range in
                    // between. Each band prints its comparison and the stiffener advice for that
                    // band.
                    if (pSec.sec_Add.o_h_tx <= 80 * Math.Sqrt(235.0 / m.Mat_fy))
                    {
                        res.doc_out += "\r8SUB(h,0)/SUB(t,w)#=" + ftostr(pSec.sec_Add.o_h_tx) + "#≤80#ROOT(235/SUB(f,y))#=" + ftostr(80 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                        res.doc_out += "\r5有局部压应力时腹板按构造配置横向加劲，无局部压应力时可不配置加劲。";
                    }
                    else if (pSec.sec_Add.o_h_tx > 150 * Math.Sqrt(235.0 / m.Mat_fy))
                    {
                        res.doc_out += "\r8SUB(h,0)/SUB(t,w)=" + ftostr(pSec.sec_Add.o_h_tx) + "#>150#ROOT(235/SUB(f,y))#=" + ftostr(150 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                        res.doc_out += "\r5腹板需要配置横向及纵向加劲。";
                    }
                    else
                    {
                        res.doc_out += "\r8SUB(h,0)/SUB(t,w)=" + ftostr(pSec.sec_Add.o_h_tx) + "#>80#ROOT(235/SUB(f,y))#=" + ftostr(80 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                        res.doc_out += "\r5腹板需要配置横向加劲。";
                    }
                    // The fixed limit of 250 is checked on its own, whatever fy is, and its
                    // warning follows the band message.
                    if (pSec.sec_Add.o_h_tx > 250)
                    {
                        res.doc_out += "\ra腹板高厚比不应超过250！！！";
                    }
                }
                #endregion 腹板高厚比
                #region 翼缘宽厚比
                if (pSec.sec_Add.o_b_t != 0 || pSec.sec_Add.o_b_t0 != 0)
                {
                    res.doc_out += "\r3翼缘宽厚比：";
                    // Both flange ratios use fy from matF at o_tMax, not at the thickness of any
                    // single check point.
                    matF m = new matF(mat, pSec.sec_Add.o_tMax);
                    if (pSec.sec_Add.o_b_t != 0)
                    {
                        // The free outstand limit is 13·sqrt(235 / fy); for fy = 235 this is
                        // exactly 13. Exceeding it adds a warning but does not stop the method.
                        if (pSec.sec_Add.o_b_t > 13 * Math.Sqrt(235.0 / m.Mat_fy))
                        {
                            res.doc_out += "\r8b/t#=" + ftostr(pSec.sec_Add.o_b_t) + "#>13#ROOT(235/SUB(f,y))#=" + ftostr(13 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                            res.doc_out += "\ra翼缘自由外伸宽厚比超限！！！";
                        }
                        else
                        {
                            res.doc_out += "\r8b/t#=" + ftostr(pSec.sec_Add.o_b_t) + "#≤13#ROOT(235/SUB(f,y))#=" + ftostr(13 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                            res.doc_out += "\r5翼缘自由外伸宽厚比满足";
                        }
                    }
                    if (pSec.sec_Add.o_b_t0 != 0)
                    {
                        // The ratio in o_b_t0 is checked against 40·sqrt(235 / fy), which is about
                        // 33.0 for fy = 345. It is checked independently of o_b_t.
                        if (pSec.sec_Add.o_b_t0 > 40 * Math.Sqrt(235.0 / m.Mat_fy))
                        {
                            res.doc_out += "\r8b/t#=" + ftostr(pSec.sec_Add.o_b_t0) + "#>40#ROOT(235/SUB(f,y))#=" + ftostr(40 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                            res.doc_out += "\ra翼缘无支承宽厚比超限！！！";
                        }
                        else
                        {
                            res.doc_out += "\r8b/t#=" + ftostr(pSec.sec_Add.o_b_t0) + "#≤40#ROOT(235/SUB(f,y))#=" + ftostr(40 * Math.Sqrt(235.0 / m.Mat_fy)) + ";";
                            res.doc_out += "\r5翼缘无支承宽厚比满足";
                        }
                    }
                }
                #endregion 翼缘宽厚比

                #endregion

                // Reached once every check that applies has been reported, whether or not it
                // passed. Pass or fail is carried by the ratios stored in res and the warnings in
                // the report, not by the return value.
                return true;
            }
        }
    }
}
