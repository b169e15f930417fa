/*
 * Builds the readable report for one computed section by reading fields of the enclosing SecData
 * instance. It first repeats the input held in OriData, then lists each placed sub-section from
 * sec_Sub, then prints the whole-section properties from sec_Ret and, when present, the four limb
 * results result_UL, result_UR, result_DL and result_DR. Stored values are treated as
 * millimetre-based, since the mm branch prints them unscaled, and they are rescaled to the unit
 * passed in; only "mm", "cm" and "m" produce property rows. Each record starts with a carriage
 * return and a one-character tag, and property rows separate label from value with a semicolon, so
 * whatever displays the text has to understand that layout.
 */
using Commond;
using System;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Runtime.Serialization.Formatters.Binary;

namespace Commond.MajorClass
{
    /// <summary>
    /// 截面类
    /// </summary>
    public partial class section
    {
        /// <summary>
        /// 可序列化的截面结果类
        /// </summary>
        public partial class SecData
        {
            /// <summary>
            /// 结果输出
            /// </summary>
            /// <returns>string</returns>
            public string OutText(string unit)
            {
                // The report is built by repeated concatenation into st, and every block below
                // appends in a fixed order, which is the order the reader sees; nothing is cached,
                // so each call rebuilds the text from the current field values.
                string st = "";
                // The reference note is always the first record, whatever the unit, the section
                // type or the data that follows.
                st += "\r4计算依据是《材料力学》理论；《钢结构稳定理论与设计》(科学出版社)等。";
                // Records tagged b act as block headings; this one opens the repeat of the input
                // data taken from OriData.
                st += "\rb原始参数:";

                st += "\r4截面名称:\u00A0 " + this.OriData.Sec_Name;
                // CombingMode is concatenated without a label, so its string form makes up the
                // whole record.
                st += "\r4" + this.OriData.CombingMode;
                st += "\r4类型:\u00A0 " + this.OriData.Type_Name;
                // Pare_Num gates the parameter list rather than the collection itself, so a zero
                // count hides sec_Para even if it holds entries.
                if (this.OriData.Pare_Num > 0)
                {
                    st += "\r4<b>截面参数</b>";
                    // Entries appear in the collection's own enumeration order, and each Key and
                    // Value is printed through ToString, so a null value here would throw
                    // NullReferenceException.
                    foreach (DictionaryEntry de in this.OriData.sec_Para)
                    {
                        st += "\r4" + de.Key.ToString() + ":  " + de.Value.ToString();
                    }
                }
                // Formed_Num drives the loop below instead of the length of formed_Sub, so it must
                // not exceed the number of stored entries, or the index throws.
                if (this.OriData.Formed_Num > 0)
                {
                    st += "\r4<b>所含型钢</b>";
                    // Zero-based i is used for indexing, while the printed numbering adds one.
                    for (int i = 0; i < this.OriData.Formed_Num; i++)
                    {
                        // The rule of underscores followed by i + 1 numbers the rolled shapes from
                        // 1, e.g. the third entry prints ________________3.
                        st += "\r4________________" + (i + 1);
                        // Each formed_Sub element is cast to IFormedSecData three times in this
                        // block, and an element of any other type raises InvalidCastException.
                        st += "\r4型钢类型:\u00A0 " + ((IFormedSecData)this.OriData.formed_Sub[i]).Type_Name;
                        st += "\r4型钢规格:\u00A0 " + ((IFormedSecData)this.OriData.formed_Sub[i]).Name.ToString();
                        // outOriData supplies a SecOriData whose sec_Para provides the parameter
                        // rows for this one shape, printed in the same Key:  Value form as the
                        // section parameters above.
                        SecOriData formed_subData = ((IFormedSecData)this.OriData.formed_Sub[i]).outOriData();
                        st += "\r4型钢参数";
                        foreach (DictionaryEntry de in formed_subData.sec_Para)
                        {
                            st += "\r4" + de.Key.ToString() + ":  " + de.Value.ToString();
                        }
                    }
                }
                // Extra calculation points are repeated only when AnoCal_Num is positive. The same
                // count later drives the per-point property rows, so it also has to stay within
                // the lengths of anoCal_P, Sx0, Sy0, Wx0 and Wy0.
                if (this.OriData.AnoCal_Num > 0)
                {
                    st += "\r4<b>附加计算点</b>";
                    for (int i = 0; i < this.OriData.AnoCal_Num; i++)
                    {
                        // Each anoCal_P element is cast to Point, and X and Y are concatenated
                        // with no unit conversion or fixed format, so they appear in default
                        // numeric text.
                        st += "\r4坐标X,Y="
                              + ((Point)this.OriData.anoCal_P[i]).X + "," + ((Point)this.OriData.anoCal_P[i]).Y;
                    }
                }
                // This block always appears; an empty sec_Sub yields the heading with no
                // sub-section rows under it.
                st += "\rb截面组成:";
                // Unlike the blocks above, this loop is bounded by sec_Sub.Count, so it cannot run
                // past the list.
                for (int i = 0; i < this.sec_Sub.Count; i++)
                {
                    st += "\r4________________子截面  " + (i + 1);
                    // Each sec_Sub element is cast to SubSecData, and its formedSec supplies the
                    // type name, the size name and, through outOriData, the parameter rows.
                    st += "\r4类型:\u00A0 " + ((SubSecData)this.sec_Sub[i]).formedSec.Type_Name.ToString();
                    st += "\r4规格:\u00A0 " + ((SubSecData)this.sec_Sub[i]).formedSec.Name.ToString();
                    // subData is used only for its sec_Para entries, which are printed in the
                    // order the collection enumerates them.
                    SecOriData subData = ((SubSecData)this.sec_Sub[i]).formedSec.outOriData();
                    st += "\r4参数";
                    foreach (DictionaryEntry de in subData.sec_Para)
                    {
                        st += "\r4" + de.Key.ToString() + ":  " + de.Value.ToString();
                    }
                    // P0 is the insertion point of the sub-section; its X and Y are printed as
                    // stored, without unit scaling or rounding.
                    st += "\r4插入点坐标X,Y="
                          + ((SubSecData)this.sec_Sub[i]).P0.X + "," + ((SubSecData)this.sec_Sub[i]).P0.Y;
                    // Ang0 is held in radians and turned into degrees here, e.g. Ang0 = π/2 gives
                    // 90 followed by 度; the result is not rounded, so other angles may show many
                    // digits.
                    st += "\r4插入旋转角="
                         + ((SubSecData)this.sec_Sub[i]).Ang0 * 180 / Math.PI + "度";
                }
                // From here the computed properties of the whole section in sec_Ret are printed,
                // and the limb results follow after them.
                st += "\r2截面几何特性:";
                // The unit row is written before any comparison, so an unrecognised or null unit
                // still produces this row but no property rows after it.
                st += "\r5单位:" + unit;
                // Comparisons are exact and case-sensitive, so "MM" matches nothing. Only one of
                // the three branches can run. The mm branch prints stored values unscaled with
                // three decimals (f3), using the current culture's decimal separator.
                if (unit == "mm")
                {
                    // Property rows use tag 5 and place a semicolon between label and value, so
                    // label and value can be separated at that character.
                    st += "\r5面积:;" + this.sec_Ret.o_Area.ToString("f3") + " mm²";
                    // Unit weight is o_Area × 7.85 × 0.001 and stays in kg/m in every branch; e.g.
                    // 1000 mm² gives 7.850 kg/m.
                    st += "\r5单位重:;" + (this.sec_Ret.o_Area * 7.85 * 0.001).ToString("f3") + " kg/m";
                    // o_Peri is multiplied by 1000 to turn a perimeter in mm into surface area per
                    // metre of member; a 400 mm perimeter gives 400000.000 mm²/m.
                    st += "\r5表面积:;" + (this.sec_Ret.o_Peri * 1000).ToString("f3") + " mm²/m";
                    // Second moments print as stored, e.g. 1.2e8 becomes 120000000.000 mm⁴.
                    st += "\r5惯性矩I<sub>x</sub>:;" + this.sec_Ret.o_Ix.ToString("f3") + " mm⁴";
                    st += "\r5惯性矩I<sub>y</sub>:;" + this.sec_Ret.o_Iy.ToString("f3") + " mm⁴";
                    // As the labels state, W x1 and x2 are the top and bottom elastic moduli and W
                    // y1 and y2 the left and right ones; each is read from its own sec_Ret field.
                    st += "\r5上抵抗矩W<sub>x1</sub>:;" + this.sec_Ret.o_Wx1.ToString("f3") + " mm³";
                    st += "\r5下抵抗矩W<sub>x2</sub>:;" + this.sec_Ret.o_Wx2.ToString("f3") + " mm³";
                    st += "\r5左抵抗矩W<sub>y1</sub>:;" + this.sec_Ret.o_Wy1.ToString("f3") + " mm³";
                    st += "\r5右抵抗矩W<sub>y2</sub>:;" + this.sec_Ret.o_Wy2.ToString("f3") + " mm³";
                    // Plastic moduli Wpx and Wpy come next, followed by the first moments of area
                    // Sx and Sy at the neutral axis.
                    st += "\r5塑性抵抗矩W<sub>px</sub>:;" + this.sec_Ret.o_Wpx.ToString("f3") + " mm³";
                    st += "\r5塑性抵抗矩W<sub>py</sub>:;" + this.sec_Ret.o_Wpy.ToString("f3") + " mm³";
                    st += "\r5中和轴处面积矩S<sub>x</sub>:;" + this.sec_Ret.o_Sx.ToString("f3") + " mm³";
                    st += "\r5中和轴处面积矩S<sub>y</sub>:;" + this.sec_Ret.o_Sy.ToString("f3") + " mm³";
                    // The X centroid row reads o_NeutralAxisY and the Y row reads o_NeutralAxisX.
                    // The same pairing is repeated in every unit branch and limb block, so any
                    // change to it has to be made in all of them.
                    st += "\r5形心坐标X:;" + this.sec_Ret.o_NeutralAxisY.ToString("f3") + " mm";
                    st += "\r5形心坐标Y:;" + this.sec_Ret.o_NeutralAxisX.ToString("f3") + " mm";
                    // The four optional rows are the shear areas Asx and Asy, the torsion constant
                    // Ixx and the warping constant Iw; each is left out when its value is exactly
                    // zero.
                    if (this.sec_Ret.o_Asx != 0)
                        st += "\r5有效抗剪面积A<sub>x</sub>:;" + this.sec_Ret.o_Asx.ToString("f3") + " mm²";
                    if (this.sec_Ret.o_Asy != 0)
                        st += "\r5有效抗剪面积A<sub>y</sub>:;" + this.sec_Ret.o_Asy.ToString("f3") + " mm²";
                    // Ixx is printed under the torsion label It, with the same mm⁴ dimension as Ix
                    // and Iy.
                    if (this.sec_Ret.o_Ixx != 0)
                        st += "\r5抗扭惯性矩I<sub>t</sub>:;" + this.sec_Ret.o_Ixx.ToString("f3") + " mm⁴";
                    // Iw is a length to the sixth power, so it is labelled mm⁶ and scaled by 1e-6
                    // and 1e-18 in the cm and m branches.
                    if (this.sec_Ret.o_Iw != 0)
                        st += "\r5翘曲惯性矩I<sub>w</sub>:;" + this.sec_Ret.o_Iw.ToString("f3") + " mm⁶";
                    // Per-point results are listed only for the whole section, never in the limb
                    // blocks; index i reads Sx0, Sy0, Wx0 and Wy0 in parallel.
                    if (this.OriData.AnoCal_Num > 0)
                    {
                        for (int i = 0; i < this.OriData.AnoCal_Num; i++)
                        {
                            // Points are numbered from 1, in the same order as in the input rows
                            // printed earlier.
                            st += "\r5第" + (i + 1).ToString() + "附加计算点";
                            // 1e99 is used as a marker value in these lists. In the mm branch all
                            // four values are tested, and a match replaces the number with a
                            // message, so 1e99 itself never appears.
                            if (Convert.ToDouble(this.sec_Ret.Sx0[i]) != 1e99)
                                st += "\r5  面积矩S<sub>x0</sub>:;" + Convert.ToDouble(this.sec_Ret.Sx0[i]).ToString("f3") + " mm³";
                            else
                                st += "\r5  面积矩S<sub>x0</sub>:;" + "附加计算点在截面边缘";
                            // Sy0 follows the same rule: the edge message replaces a marked value.
                            if (Convert.ToDouble(this.sec_Ret.Sy0[i]) != 1e99)
                                st += "\r5  面积矩S<sub>y0</sub>:;" + Convert.ToDouble(this.sec_Ret.Sy0[i]).ToString("f3") + " mm³";
                            else
                                st += "\r5  面积矩S<sub>y0</sub>:;" + "附加计算点在截面边缘";
                            // For W values the marker message says the point lies on the neutral
                            // axis with unbounded modulus; for S values it says the point is on
                            // the section edge.
                            if (Convert.ToDouble(this.sec_Ret.Wx0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>x0</sub>:;" + Convert.ToDouble(this.sec_Ret.Wx0[i]).ToString("f3") + " mm³";
                            else
                                st += "\r5  抵抗矩W<sub>x0</sub>:;" + "附加计算点在中和轴上，抵抗矩无穷大";
                            if (Convert.ToDouble(this.sec_Ret.Wy0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>y0</sub>:;" + Convert.ToDouble(this.sec_Ret.Wy0[i]).ToString("f3") + " mm³";
                            else
                                st += "\r5  抵抗矩W<sub>y0</sub>:" + "附加计算点在中和轴上，抵抗矩无穷大";
                        }
                    }
                }
                // cm branch: areas scale by 0.01, lengths by 0.1, moduli and first moments by
                // 0.001, second moments by 0.0001 and Iw by 0.000001, all printed with four
                // decimals.
                if (unit == "cm")
                {
                    // e.g. o_Area = 2500 mm² gives 25.0000 cm².
                    st += "\r5面积:;" + (this.sec_Ret.o_Area * (0.01)).ToString("0.0000") + " cm²";
                    // Unit weight uses the same expression as in the mm branch, so only the number
                    // of decimals changes.
                    st += "\r5单位重:;" + (this.sec_Ret.o_Area * 7.85 * 0.001).ToString("0.0000") + " kg/m";
                    // Multiplying by 10 joins mm to cm (÷10) with a per-metre length of 100 cm
                    // (×100): a 400 mm perimeter gives 4000.0000 cm²/m.
                    st += "\r5表面积:;" + (this.sec_Ret.o_Peri * 10).ToString("0.0000") + " cm²/m";
                    // e.g. o_Ix = 1.2e8 mm⁴ gives 12000.0000 cm⁴.
                    st += "\r5惯性矩I<sub>x</sub>:;" + (this.sec_Ret.o_Ix * 0.0001).ToString("0.0000") + " cm⁴";
                    st += "\r5惯性矩I<sub>y</sub>:;" + (this.sec_Ret.o_Iy * 0.0001).ToString("0.0000") + " cm⁴";
                    // e.g. o_Wx1 = 5e5 mm³ gives 500.0000 cm³.
                    st += "\r5上抵抗矩W<sub>x1</sub>:;" + (this.sec_Ret.o_Wx1 * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5下抵抗矩W<sub>x2</sub>:;" + (this.sec_Ret.o_Wx2 * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5左抵抗矩W<sub>y1</sub>:;" + (this.sec_Ret.o_Wy1 * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5右抵抗矩W<sub>y2</sub>:;" + (this.sec_Ret.o_Wy2 * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (this.sec_Ret.o_Wpx * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (this.sec_Ret.o_Wpy * 0.001).ToString("0.0000") + " cm³";
                    // First moments are volumes like the moduli, so they also scale by 0.001; 3e5
                    // mm³ gives 300.0000 cm³.
                    st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (this.sec_Ret.o_Sx * 0.001).ToString("0.0000") + " cm³";
                    st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (this.sec_Ret.o_Sy * 0.001).ToString("0.0000") + " cm³";
                    // Centroid values scale by 0.1, e.g. 125 mm prints 12.5000 cm.
                    st += "\r5形心坐标X:;" + (this.sec_Ret.o_NeutralAxisY * 0.1).ToString("0.0000") + " cm";
                    st += "\r5形心坐标Y:;" + (this.sec_Ret.o_NeutralAxisX * 0.1).ToString("0.0000") + " cm";
                    // Shear areas scale like o_Area, e.g. 1800 mm² gives 18.0000 cm².
                    if (this.sec_Ret.o_Asx != 0)
                        st += "\r5有效抗剪面积A<sub>x</sub>:;" + (this.sec_Ret.o_Asx * 0.01).ToString("0.0000") + " cm²";
                    if (this.sec_Ret.o_Asy != 0)
                        st += "\r5有效抗剪面积A<sub>y</sub>:;" + (this.sec_Ret.o_Asy * 0.01).ToString("0.0000") + " cm²";
                    if (this.sec_Ret.o_Ixx != 0)
                        st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (this.sec_Ret.o_Ixx * 0.0001).ToString("0.0000") + " cm⁴";
                    // e.g. o_Iw = 2e12 mm⁶ gives 2000000.0000 cm⁶.
                    if (this.sec_Ret.o_Iw != 0)
                        st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (this.sec_Ret.o_Iw * 0.000001).ToString("0.0000") + " cm⁶";
                    if (this.OriData.AnoCal_Num > 0)
                    {
                        for (int i = 0; i < this.OriData.AnoCal_Num; i++)
                        {
                            st += "\r5第" + (i + 1).ToString() + "附加计算点";
                            // In this branch only Wx0 and Wy0 are tested against 1e99; Sx0 and Sy0
                            // are scaled and printed whatever they hold.
                            st += "\r5  面积矩S<sub>x0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Sx0[i]) * 0.001).ToString("0.0000") + " cm³";
                            st += "\r5  面积矩S<sub>y0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Sy0[i]) * 0.001).ToString("0.0000") + " cm³";
                            // A marked W value prints the neutral-axis message in place of a
                            // number.
                            if (Convert.ToDouble(this.sec_Ret.Wx0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>x0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Wx0[i]) * 0.001).ToString("0.0000") + " cm³";
                            else
                                st += "\r5  抵抗矩W<sub>x0</sub>:;" + "附加计算点在中和轴上，抵抗矩无穷大";
                            if (Convert.ToDouble(this.sec_Ret.Wy0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>y0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Wy0[i]) * 0.001).ToString("0.0000") + " cm³";
                            else
                                st += "\r5  抵抗矩W<sub>y0</sub>:附加计算点在中和轴上，抵抗矩无穷大";
                        }
                    }
                }
                // m branch: areas ×1e-6, lengths ×0.001, moduli and first moments ×1e-9, second
                // moments ×1e-12 and Iw ×1e-18, printed with six decimals; results below 5e-7
                // round to 0.000000.
                if (unit == "m")
                {
                    // e.g. 2500 mm² gives 0.002500 m².
                    st += "\r5面积:;" + (this.sec_Ret.o_Area * (1e-6)).ToString("0.000000") + " m²";
                    // The kg/m value again uses the unscaled area, so 1000 mm² still gives
                    // 7.850000.
                    st += "\r5单位重:;" + (this.sec_Ret.o_Area * 7.85 * 0.001).ToString("0.000000") + " kg/m";
                    // A 400 mm perimeter gives 0.400000 m²/m.
                    st += "\r5表面积:;" + (this.sec_Ret.o_Peri * 0.001).ToString("0.000000") + " m²/m";
                    // e.g. 1.2e8 mm⁴ gives 0.000120 m⁴, while a second moment below 5e5 mm⁴ shows
                    // as 0.000000.
                    st += "\r5惯性矩I<sub>x</sub>:;" + (this.sec_Ret.o_Ix * 1e-12).ToString("0.000000") + " m⁴";
                    st += "\r5惯性矩I<sub>y</sub>:;" + (this.sec_Ret.o_Iy * 1e-12).ToString("0.000000") + " m⁴";
                    // e.g. 5e5 mm³ gives 0.000500 m³.
                    st += "\r5上抵抗矩W<sub>x1</sub>:;" + (this.sec_Ret.o_Wx1 * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5下抵抗矩W<sub>x2</sub>:;" + (this.sec_Ret.o_Wx2 * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5左抵抗矩W<sub>y1</sub>:;" + (this.sec_Ret.o_Wy1 * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5右抵抗矩W<sub>y2</sub>:;" + (this.sec_Ret.o_Wy2 * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (this.sec_Ret.o_Wpx * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (this.sec_Ret.o_Wpy * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (this.sec_Ret.o_Sx * 1e-9).ToString("0.000000") + " m³";
                    st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (this.sec_Ret.o_Sy * 1e-9).ToString("0.000000") + " m³";
                    // Centroid values scale by 0.001, e.g. 125 mm prints 0.125000 m.
                    st += "\r5形心坐标X:;" + (this.sec_Ret.o_NeutralAxisY * 0.001).ToString("0.000000") + " m";
                    st += "\r5形心坐标Y:;" + (this.sec_Ret.o_NeutralAxisX * 0.001).ToString("0.000000") + " m";
                    if (this.sec_Ret.o_Asx != 0)
                        st += "\r5有效抗剪面积A<sub>x</sub>:;" + (this.sec_Ret.o_Asx * 1e-6).ToString("0.000000") + " m²";
                    if (this.sec_Ret.o_Asy != 0)
                        st += "\r5有效抗剪面积A<sub>y</sub>:;" + (this.sec_Ret.o_Asy * 1e-6).ToString("0.000000") + " m²";
                    if (this.sec_Ret.o_Ixx != 0)
                        st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (this.sec_Ret.o_Ixx * 1e-12).ToString("0.000000") + " m⁴";
                    // e.g. o_Iw = 2e12 mm⁶ becomes 2e-6 and prints 0.000002 m⁶.
                    if (this.sec_Ret.o_Iw != 0)
                        st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (this.sec_Ret.o_Iw * 1e-18).ToString("0.000000") + " m⁶";
                    // Point rows follow the same per-index pattern as the cm branch, with metre
                    // factors.
                    if (this.OriData.AnoCal_Num > 0)
                    {
                        for (int i = 0; i < this.OriData.AnoCal_Num; i++)
                        {
                            st += "\r5第" + (i + 1).ToString() + "附加计算点";
                            // As in the cm branch, only the W values are checked for the 1e99
                            // marker here.
                            st += "\r5  面积矩S<sub>x0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Sx0[i]) * 1e-9).ToString("0.000000") + " m³";
                            st += "\r5  面积矩S<sub>y0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Sy0[i]) * 1e-9).ToString("0.000000") + " m³";
                            if (Convert.ToDouble(this.sec_Ret.Wx0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>x0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Wx0[i]) * 1e-9).ToString("0.000000") + " m³";
                            else
                                st += "\r5  抵抗矩W<sub>x0</sub>:附加计算点在中和轴上，抵抗矩无穷大";
                            if (Convert.ToDouble(this.sec_Ret.Wy0[i]) != 1e99)
                                st += "\r5  抵抗矩W<sub>y0</sub>:;" + (Convert.ToDouble(this.sec_Ret.Wy0[i]) * 1e-9).ToString("0.000000") + " m³";
                            else
                                st += "\r5  抵抗矩W<sub>y0</sub>:附加计算点在中和轴上，抵抗矩无穷大";
                        }
                    }
                }
                // Each limb block is printed only when its result object exists and has non-zero
                // area; the null test comes first, so a missing result is never dereferenced.
                if (this.result_UL != null && this.result_UL.o_Area != 0)
                {
                    // The heading depends on the partner limb: with no usable result_UR, this
                    // result is titled as the single upper limb, and otherwise as the upper-left
                    // limb.
                    if (this.result_UR == null || this.result_UR.o_Area == 0)
                        st += "\r3上分肢几何特性:";
                    else
                        st += "\r3左上分肢几何特性:";
                    // The limb blocks repeat the whole-section unit branches with the same factors
                    // and formats, drop the per-point rows, and keep the zero-suppression of the
                    // optional rows.
                    if (unit == "mm")
                    {
                        // The mm rows read result_UL directly and print its stored values with f3.
                        st += "\r5面积:;" + result_UL.o_Area.ToString("f3") + " mm²";
                        st += "\r5单位重:;" + (result_UL.o_Area * 7.85 * 0.001).ToString("f3") + " kg/m";
                        st += "\r5表面积:;" + (result_UL.o_Peri * 1000).ToString("f3") + " mm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + result_UL.o_Ix.ToString("f3") + " mm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + result_UL.o_Iy.ToString("f3") + " mm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + result_UL.o_Wx1.ToString("f3") + " mm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + result_UL.o_Wx2.ToString("f3") + " mm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + result_UL.o_Wy1.ToString("f3") + " mm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + result_UL.o_Wy2.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + result_UL.o_Wpx.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + result_UL.o_Wpy.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + result_UL.o_Sx.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + result_UL.o_Sy.ToString("f3") + " mm³";
                        st += "\r5形心坐标X:;" + result_UL.o_NeutralAxisY.ToString("f3") + " mm";
                        st += "\r5形心坐标Y:;" + result_UL.o_NeutralAxisX.ToString("f3") + " mm";
                        if (result_UL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + result_UL.o_Asx.ToString("f3") + " mm²";
                        if (result_UL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + result_UL.o_Asy.ToString("f3") + " mm²";
                        if (result_UL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + result_UL.o_Ixx.ToString("f3") + " mm⁴";
                        if (result_UL.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + result_UL.o_Iw.ToString("f3") + " mm⁶";
                    }
                    // cm rows for the upper-left limb, e.g. an area of 2500 mm² prints 25.0000
                    // cm².
                    if (unit == "cm")
                    {
                        st += "\r5面积:;" + (result_UL.o_Area * (0.01)).ToString("0.0000") + " cm²";
                        st += "\r5单位重:;" + (result_UL.o_Area * 7.85 * 0.001).ToString("0.0000") + " kg/m";
                        st += "\r5表面积:;" + (result_UL.o_Peri * 10).ToString("0.0000") + " cm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_UL.o_Ix * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_UL.o_Iy * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_UL.o_Wx1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_UL.o_Wx2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_UL.o_Wy1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_UL.o_Wy2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_UL.o_Wpx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_UL.o_Wpy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_UL.o_Sx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_UL.o_Sy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5形心坐标X:;" + (result_UL.o_NeutralAxisY * 0.1).ToString("0.0000") + " cm";
                        st += "\r5形心坐标Y:;" + (result_UL.o_NeutralAxisX * 0.1).ToString("0.0000") + " cm";
                        if (result_UL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_UL.o_Asx * 0.01).ToString("0.0000") + " cm²";
                        if (result_UL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_UL.o_Asy * 0.01).ToString("0.0000") + " cm²";
                        if (result_UL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩It:;" + (result_UL.o_Ixx * 0.0001).ToString("0.0000") + " cm⁴";
                        if (result_UL.o_Iw != 0)
                            st += "\r5翘曲惯性矩Iw:;" + (result_UL.o_Iw * 0.000001).ToString("0.0000") + " cm⁶";
                    }
                    // m rows for the upper-left limb, using the same factors as the whole-section
                    // m branch.
                    if (unit == "m")
                    {
                        st += "\r5面积:;" + (result_UL.o_Area * (1e-6)).ToString("0.000000") + " m²";
                        st += "\r5单位重:;" + (result_UL.o_Area * 7.85 * 0.001).ToString("0.000000") + " kg/m";
                        st += "\r5表面积:;" + (result_UL.o_Peri * 0.001).ToString("0.000000") + " m²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_UL.o_Ix * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_UL.o_Iy * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_UL.o_Wx1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_UL.o_Wx2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_UL.o_Wy1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_UL.o_Wy2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_UL.o_Wpx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_UL.o_Wpy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_UL.o_Sx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_UL.o_Sy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5形心坐标X:;" + (result_UL.o_NeutralAxisY * 0.001).ToString("0.000000") + " m";
                        st += "\r5形心坐标Y:;" + (result_UL.o_NeutralAxisX * 0.001).ToString("0.000000") + " m";
                        if (result_UL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_UL.o_Asx * 1e-6).ToString("0.000000") + " m²";
                        if (result_UL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_UL.o_Asy * 1e-6).ToString("0.000000") + " m²";
                        if (result_UL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_UL.o_Ixx * 1e-12).ToString("0.000000") + " m⁴";
                        if (result_UL.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_UL.o_Iw * 1e-18).ToString("0.000000") + " m⁶";
                    }
                }
                // result_UR is tested separately from result_UL, so it prints under the
                // upper-right heading even when the left result is absent.
                if (this.result_UR != null && this.result_UR.o_Area != 0)
                {
                    st += "\r3右上分肢几何特性:";

                    // The mm, cm and m branches below read result_UR with the same factors as
                    // every other block.
                    if (unit == "mm")
                    {
                        st += "\r5面积:;" + result_UR.o_Area.ToString("f3") + " mm²";
                        st += "\r5单位重:;" + (result_UR.o_Area * 7.85 * 0.001).ToString("f3") + " kg/m";
                        st += "\r5表面积:;" + (result_UR.o_Peri * 1000).ToString("f3") + " mm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + result_UR.o_Ix.ToString("f3") + " mm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + result_UR.o_Iy.ToString("f3") + " mm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + result_UR.o_Wx1.ToString("f3") + " mm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + result_UR.o_Wx2.ToString("f3") + " mm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + result_UR.o_Wy1.ToString("f3") + " mm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + result_UR.o_Wy2.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + result_UR.o_Wpx.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + result_UR.o_Wpy.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + result_UR.o_Sx.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + result_UR.o_Sy.ToString("f3") + " mm³";
                        st += "\r5形心坐标X:;" + result_UR.o_NeutralAxisY.ToString("f3") + " mm";
                        st += "\r5形心坐标Y:;" + result_UR.o_NeutralAxisX.ToString("f3") + " mm";
                        if (result_UR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + result_UR.o_Asx.ToString("f3") + " mm²";
                        if (result_UR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + result_UR.o_Asy.ToString("f3") + " mm²";
                        if (result_UR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + result_UR.o_Ixx.ToString("f3") + " mm⁴";
                        if (result_UR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + result_UR.o_Iw.ToString("f3") + " mm⁶";
                    }
                    // e.g. o_Ix = 1.2e8 mm⁴ for this limb gives 12000.0000 cm⁴.
                    if (unit == "cm")
                    {
                        st += "\r5面积:;" + (result_UR.o_Area * (0.01)).ToString("0.0000") + " cm²";
                        st += "\r5单位重:;" + (result_UR.o_Area * 7.85 * 0.001).ToString("0.0000") + " kg/m";
                        st += "\r5表面积:;" + (result_UR.o_Peri * 10).ToString("0.0000") + " cm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_UR.o_Ix * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_UR.o_Iy * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_UR.o_Wx1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_UR.o_Wx2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_UR.o_Wy1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_UR.o_Wy2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_UR.o_Wpx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_UR.o_Wpy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_UR.o_Sx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_UR.o_Sy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5形心坐标X:;" + (result_UR.o_NeutralAxisY * 0.1).ToString("0.0000") + " cm";
                        st += "\r5形心坐标Y:;" + (result_UR.o_NeutralAxisX * 0.1).ToString("0.0000") + " cm";
                        if (result_UR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_UR.o_Asx * 0.01).ToString("0.0000") + " cm²";
                        if (result_UR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_UR.o_Asy * 0.01).ToString("0.0000") + " cm²";
                        if (result_UR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_UR.o_Ixx * 0.0001).ToString("0.0000") + " cm⁴";
                        if (result_UR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_UR.o_Iw * 0.000001).ToString("0.0000") + " cm⁶";
                    }
                    // e.g. o_Wx1 = 5e5 mm³ for this limb gives 0.000500 m³.
                    if (unit == "m")
                    {
                        st += "\r5面积:;" + (result_UR.o_Area * (1e-6)).ToString("0.000000") + " m²";
                        st += "\r5单位重:;" + (result_UR.o_Area * 7.85 * 0.001).ToString("0.000000") + " kg/m";
                        st += "\r5表面积:;" + (result_UR.o_Peri * 0.001).ToString("0.000000") + " m²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_UR.o_Ix * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_UR.o_Iy * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_UR.o_Wx1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_UR.o_Wx2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_UR.o_Wy1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_UR.o_Wy2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_UR.o_Wpx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_UR.o_Wpy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_UR.o_Sx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_UR.o_Sy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5形心坐标X:;" + (result_UR.o_NeutralAxisY * 0.001).ToString("0.000000") + " m";
                        st += "\r5形心坐标Y:;" + (result_UR.o_NeutralAxisX * 0.001).ToString("0.000000") + " m";
                        if (result_UR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_UR.o_Asx * 1e-6).ToString("0.000000") + " m²";
                        if (result_UR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_UR.o_Asy * 1e-6).ToString("0.000000") + " m²";
                        if (result_UR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_UR.o_Ixx * 1e-12).ToString("0.000000") + " m⁴";
                        if (result_UR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_UR.o_Iw * 1e-18).ToString("0.000000") + " m⁶";
                    }
                }
                // Lower limbs follow the same pattern as the upper pair: result_DL is skipped when
                // it is null or has zero area.
                if (this.result_DL != null && this.result_DL.o_Area != 0)
                {
                    // With no usable result_DR, result_DL is titled as the single lower limb, and
                    // otherwise as the lower-left limb.
                    if (this.result_DR == null || this.result_DR.o_Area == 0)
                        st += "\r3下分肢几何特性:";
                    else
                        st += "\r3左下分肢几何特性:";
                    // mm rows for result_DL, unscaled with three decimals.
                    if (unit == "mm")
                    {
                        st += "\r5面积:;" + result_DL.o_Area.ToString("f3") + " mm²";
                        st += "\r5单位重:;" + (result_DL.o_Area * 7.85 * 0.001).ToString("f3") + " kg/m";
                        st += "\r5表面积:;" + (result_DL.o_Peri * 1000).ToString("f3") + " mm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + result_DL.o_Ix.ToString("f3") + " mm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + result_DL.o_Iy.ToString("f3") + " mm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + result_DL.o_Wx1.ToString("f3") + " mm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + result_DL.o_Wx2.ToString("f3") + " mm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + result_DL.o_Wy1.ToString("f3") + " mm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + result_DL.o_Wy2.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + result_DL.o_Wpx.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + result_DL.o_Wpy.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + result_DL.o_Sx.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + result_DL.o_Sy.ToString("f3") + " mm³";
                        st += "\r5形心坐标X:;" + result_DL.o_NeutralAxisY.ToString("f3") + " mm";
                        st += "\r5形心坐标Y:;" + result_DL.o_NeutralAxisX.ToString("f3") + " mm";
                        if (result_DL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + result_DL.o_Asx.ToString("f3") + " mm²";
                        if (result_DL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + result_DL.o_Asy.ToString("f3") + " mm²";
                        if (result_DL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + result_DL.o_Ixx.ToString("f3") + " mm⁴";
                        if (result_DL.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + result_DL.o_Iw.ToString("f3") + " mm⁶";
                    }
                    // cm rows for result_DL, four decimals, with the same factors as above.
                    if (unit == "cm")
                    {
                        st += "\r5面积:;" + (result_DL.o_Area * (0.01)).ToString("0.0000") + " cm²";
                        st += "\r5单位重:;" + (result_DL.o_Area * 7.85 * 0.001).ToString("0.0000") + " kg/m";
                        st += "\r5表面积:;" + (result_DL.o_Peri * 10).ToString("0.0000") + " cm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_DL.o_Ix * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_DL.o_Iy * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_DL.o_Wx1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_DL.o_Wx2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_DL.o_Wy1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_DL.o_Wy2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_DL.o_Wpx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_DL.o_Wpy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_DL.o_Sx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_DL.o_Sy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5形心坐标X:;" + (result_DL.o_NeutralAxisY * 0.1).ToString("0.0000") + " cm";
                        st += "\r5形心坐标Y:;" + (result_DL.o_NeutralAxisX * 0.1).ToString("0.0000") + " cm";
                        if (result_DL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_DL.o_Asx * 0.01).ToString("0.0000") + " cm²";
                        if (result_DL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_DL.o_Asy * 0.01).ToString("0.0000") + " cm²";
                        if (result_DL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_DL.o_Ixx * 0.0001).ToString("0.0000") + " cm⁴";
                        if (result_DL.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_DL.o_Iw * 0.000001).ToString("0.0000") + " cm⁶";
                    }
                    // m rows for result_DL, six decimals, so small limb properties may round to
                    // zero.
                    if (unit == "m")
                    {
                        st += "\r5面积:;" + (result_DL.o_Area * (1e-6)).ToString("0.000000") + " m²";
                        st += "\r5单位重:;" + (result_DL.o_Area * 7.85 * 0.001).ToString("0.000000") + " kg/m";
                        st += "\r5表面积:;" + (result_DL.o_Peri * 0.001).ToString("0.000000") + " m²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_DL.o_Ix * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_DL.o_Iy * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_DL.o_Wx1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_DL.o_Wx2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_DL.o_Wy1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_DL.o_Wy2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_DL.o_Wpx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_DL.o_Wpy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_DL.o_Sx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_DL.o_Sy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5形心坐标X:;" + (result_DL.o_NeutralAxisY * 0.001).ToString("0.000000") + " m";
                        st += "\r5形心坐标Y:;" + (result_DL.o_NeutralAxisX * 0.001).ToString("0.000000") + " m";
                        if (result_DL.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_DL.o_Asx * 1e-6).ToString("0.000000") + " m²";
                        if (result_DL.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_DL.o_Asy * 1e-6).ToString("0.000000") + " m²";
                        if (result_DL.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_DL.o_Ixx * 1e-12).ToString("0.000000") + " m⁴";
                        if (result_DL.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_DL.o_Iw * 1e-18).ToString("0.000000") + " m⁶";
                    }
                }
                // result_DR is printed last among the limbs, under a fixed lower-right heading,
                // when it is non-null with non-zero area.
                if (this.result_DR != null && this.result_DR.o_Area != 0)
                {
                    st += "\r3右下分肢几何特性:";

                    // The three unit branches for result_DR mirror those of result_UR exactly.
                    if (unit == "mm")
                    {
                        st += "\r5面积:;" + result_DR.o_Area.ToString("f3") + " mm²";
                        st += "\r5单位重:;" + (result_DR.o_Area * 7.85 * 0.001).ToString("f3") + " kg/m";
                        st += "\r5表面积:;" + (result_DR.o_Peri * 1000).ToString("f3") + " mm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + result_DR.o_Ix.ToString("f3") + " mm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + result_DR.o_Iy.ToString("f3") + " mm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + result_DR.o_Wx1.ToString("f3") + " mm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + result_DR.o_Wx2.ToString("f3") + " mm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + result_DR.o_Wy1.ToString("f3") + " mm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + result_DR.o_Wy2.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + result_DR.o_Wpx.ToString("f3") + " mm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + result_DR.o_Wpy.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + result_DR.o_Sx.ToString("f3") + " mm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + result_DR.o_Sy.ToString("f3") + " mm³";
                        st += "\r5形心坐标X:;" + result_DR.o_NeutralAxisY.ToString("f3") + " mm";
                        st += "\r5形心坐标Y:;" + result_DR.o_NeutralAxisX.ToString("f3") + " mm";
                        if (result_DR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + result_DR.o_Asx.ToString("f3") + " mm²";
                        if (result_DR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + result_DR.o_Asy.ToString("f3") + " mm²";
                        if (result_DR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + result_DR.o_Ixx.ToString("f3") + " mm⁴";
                        if (result_DR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + result_DR.o_Iw.ToString("f3") + " mm⁶";
                    }
                    if (unit == "cm")
                    {
                        st += "\r5面积:;" + (result_DR.o_Area * (0.01)).ToString("0.0000") + " cm²";
                        st += "\r5单位重:;" + (result_DR.o_Area * 7.85 * 0.001).ToString("0.0000") + " kg/m";
                        st += "\r5表面积:;" + (result_DR.o_Peri * 10).ToString("0.0000") + " cm²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_DR.o_Ix * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_DR.o_Iy * 0.0001).ToString("0.0000") + " cm⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_DR.o_Wx1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_DR.o_Wx2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_DR.o_Wy1 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_DR.o_Wy2 * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_DR.o_Wpx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_DR.o_Wpy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_DR.o_Sx * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_DR.o_Sy * 0.001).ToString("0.0000") + " cm³";
                        st += "\r5形心坐标X:;" + (result_DR.o_NeutralAxisY * 0.1).ToString("0.0000") + " cm";
                        st += "\r5形心坐标Y:;" + (result_DR.o_NeutralAxisX * 0.1).ToString("0.0000") + " cm";
                        if (result_DR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_DR.o_Asx * 0.01).ToString("0.0000") + " cm²";
                        if (result_DR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_DR.o_Asy * 0.01).ToString("0.0000") + " cm²";
                        if (result_DR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_DR.o_Ixx * 0.0001).ToString("0.0000") + " cm⁴";
                        if (result_DR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_DR.o_Iw * 0.000001).ToString("0.0000") + " cm⁶";
                    }
                    // e.g. a result_DR area of 2500 mm² gives 0.002500 m² here.
                    if (unit == "m")
                    {
                        st += "\r5面积:;" + (result_DR.o_Area * (1e-6)).ToString("0.000000") + " m²";
                        st += "\r5单位重:;" + (result_DR.o_Area * 7.85 * 0.001).ToString("0.000000") + " kg/m";
                        st += "\r5表面积:;" + (result_DR.o_Peri * 0.001).ToString("0.000000") + " m²/m";
                        st += "\r5惯性矩I<sub>x</sub>:;" + (result_DR.o_Ix * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5惯性矩I<sub>y</sub>:;" + (result_DR.o_Iy * 1e-12).ToString("0.000000") + " m⁴";
                        st += "\r5上抵抗矩W<sub>x1</sub>:;" + (result_DR.o_Wx1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5下抵抗矩W<sub>x2</sub>:;" + (result_DR.o_Wx2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5左抵抗矩W<sub>y1</sub>:;" + (result_DR.o_Wy1 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5右抵抗矩W<sub>y2</sub>:;" + (result_DR.o_Wy2 * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>px</sub>:;" + (result_DR.o_Wpx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5塑性抵抗矩W<sub>py</sub>:;" + (result_DR.o_Wpy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>x</sub>:;" + (result_DR.o_Sx * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5中和轴处面积矩S<sub>y</sub>:;" + (result_DR.o_Sy * 1e-9).ToString("0.000000") + " m³";
                        st += "\r5形心坐标X:;" + (result_DR.o_NeutralAxisY * 0.001).ToString("0.000000") + " m";
                        st += "\r5形心坐标Y:;" + (result_DR.o_NeutralAxisX * 0.001).ToString("0.000000") + " m";
                        if (result_DR.o_Asx != 0)
                            st += "\r5有效抗剪面积A<sub>x</sub>:;" + (result_DR.o_Asx * 1e-6).ToString("0.000000") + " m²";
                        if (result_DR.o_Asy != 0)
                            st += "\r5有效抗剪面积A<sub>y</sub>:;" + (result_DR.o_Asy * 1e-6).ToString("0.000000") + " m²";
                        if (result_DR.o_Ixx != 0)
                            st += "\r5抗扭惯性矩I<sub>t</sub>:;" + (result_DR.o_Ixx * 1e-12).ToString("0.000000") + " m⁴";
                        if (result_DR.o_Iw != 0)
                            st += "\r5翘曲惯性矩I<sub>w</sub>:;" + (result_DR.o_Iw * 1e-18).ToString("0.000000") + " m⁶";
                    }
                }
                // The closing note is appended unconditionally after an empty record (\r\r), so it
                // appears for single sections and for unknown units as well.
                st += "\r\r4注：组合截面的有效抗剪面积A<sub>sx</sub>,A<sub>sy</sub>的计算原则是求各子截面的A<sub>sx</sub>(i)，A<sub>sy</sub>(i)的和，如果子截面有转角，简化为分量，因此此值仅提供参考";
                // The caller receives the whole report as one string in the tagged layout
                // described above.
                return st;
            }
        }

    }
}
