/*
 * Designs and checks a simply supported welded I-section crane girder under one or two cranes, and
 * writes the calculation report as marked-up text. The XML constructor fills the fields and,
 * through each sub-object's readFile, the section, crane and brake-structure data. setsec sizes a
 * preliminary section into the existing cSec. OutText recomputes the loads, the moving-load maxima
 * from CraneDLL.CraneBeamNet, the section properties and the checks, calling webSt1, webSt2 and
 * Getfi. cSec, cData1, cData2 when n is 2, and the sub-object matching sys must be set first.
 * OutText overwrites some inputs, so later calls see the adjusted values.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;

namespace Commond.MajorClass
{
    // 参数数据类
    [Serializable]
    public class dclData
    {
        // ======= 数据 ============
        public double L; // 跨度
        /// <summary>
        /// Additional vertical moment in kN·m, added to the girder's moving-load moment after the
        /// span factor. setsec adds it as given, the OutText strength checks add 1.4 times it, and
        /// the deflection check adds it as given to the standard moment. The report prints it only
        /// when it is nonzero.
        /// </summary>
        public double adM; // 附加弯矩
        /// <summary>
        /// Additional vertical shear in kN, handled like adM: added after the span factor, times
        /// 1.4 in OutText, and reported only when nonzero.
        /// </summary>
        public double adV; // 附加剪力

        /// <summary>
        /// Material number. It is passed to steelStruc.matF for the strengths Mat_f, Mat_fv and
        /// Mat_fy and for the material name, and to steelStruc.boltMu for the slip coefficient of
        /// the bolted connection.
        /// </summary>
        public int mat; // 材料编号
        /// <summary>
        /// Number of cranes. Only 1 and 2 have branches, and cData2 is read only when this is 2.
        /// Any other value leaves the moving-load moment and shear at zero, so the later steps run
        /// on zero forces.
        /// </summary>
        public int n; // 吊车几台
        public int sys; // 制动材料： 0、没有制动结构 1、制动梁 2、制动桁架
        // 3、辅助桁架+制动梁 4、辅助桁架+制动桁架

        public craneSecData cSec;
        /// <summary>
        /// Data of the first crane; every calculation reads it. OutText replaces a zero Crane_g0
        /// with an estimate from Crane_G, so this object changes when a report is built.
        /// </summary>
        public infoData cData1; // 吊车1数据
        /// <summary>
        /// Data of the second crane, read only when n is 2. OutText may fill its Crane_g0 in the
        /// same way as for the first crane.
        /// </summary>
        public infoData cData2; // 吊车2数据
        /// <summary>
        /// Brake-plate data, used only when sys is 1, and OutText may raise its plate thickness T.
        /// Each of the four brake objects is read only under its own sys value, so the other three
        /// can stay null.
        /// </summary>
        public beData bd; // 边梁制动板
        /// <summary>
        /// Used only when sys is 2. OutText may widen its truss width S to at least a twentieth of
        /// the span.
        /// </summary>
        public tuData td; // 边梁制动桁架
        /// <summary>
        /// Used only when sys is 3. OutText may raise its plate thickness T in the same way as for
        /// bd.
        /// </summary>
        public as_beData abd; // 辅助桁架加制动板
        /// <summary>
        /// Used only when sys is 4. OutText may widen its S in the same way as for td.
        /// </summary>
        public as_tuData atd; // 辅助桁架加制动桁架
        // ============ 构造函数 ========
        public dclData()
        {
            // Defaults for a new design: a 6 m span, one crane and no brake structure. Every data
            // object starts null, so the caller must assign cSec, cData1 and whichever others are
            // needed before setsec or OutText, because both dereference them without checks.
            L = 6.0;
            adM = 0.0;
            adV = 0.0;

            mat = 0;
            n = 1;
            sys = 0;
            cSec = null;
            cData1 = null;
            cData2 = null;
            bd = null;
            td = null;
            abd = null;
            atd = null;
        }
        // =========转换函数
        public static string itostr(int a)
        {
            // Integer in plain decimal form. It is used to build the section-type image names in
            // the report.
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for the report formulas. Magnitudes strictly between 0.0001 and 10000
        /// get three decimals, and magnitudes below 1e-20 become 0. The rest become
        /// mantissa*SUP(10,exp): 12345.6 formats with e4 as 1.2346e+004, the split on 'e' gives
        /// 1.2346 and +004, and the result is 1.2346*SUP(10,4). Likewise 0.00001 gives
        /// 1.0000*SUP(10,-5). The bounds themselves, 0.0001 and 10000, take the exponent branch.
        /// </summary>
        public static string ftostr(double a)
        {
            string ss;
            if (Math.Abs(a) < 10000.0 && Math.Abs(a) > 0.0001)
                ss = a.ToString("f3");
            else if (Math.Abs(a) < 1.0e-20)
                ss = "0";
            else
            {
                ss = a.ToString("e4");
                string[] sp = ss.Split('e');
                // Convert.ToInt32 accepts the signed, zero-padded exponent text, such as +004 or
                // -005, and drops the padding.
                int i = Convert.ToInt32(sp[1]);
                ss = sp[0] + "*SUP(10," + i.ToString() + ")";
            }
            // A negative result is wrapped in parentheses, so -0.5 becomes (-0.500). It then stays
            // intact when pasted after an operator in formula text, as in a-(-0.500).
            if (a < 0.0)
                ss = "(" + ss + ")";
            return ss;
        }
        /// <summary>
        /// Shorter variant of ftostr. It has a wider fixed-point range, magnitudes strictly between
        /// 1e-8 and 1e8, and uses plain e4 notation outside it, with no SUP markup and no
        /// parentheses around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            if (Math.Abs(a) < 1.0e+8 && Math.Abs(a) > 1.0e-8)
                return a.ToString("f3");
            if (Math.Abs(a) < 1.0e-20)
                return "0";
            return a.ToString("e4"); ;
        }

        /// <summary>
        /// Builds the data from an XML string. This constructor does not run the parameterless one.
        /// Any field whose element is absent stays at its type default: L, adM and adV 0, n 0, sys
        /// 0 and the sub-objects null.
        /// </summary>
        public dclData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            // Each sub-object gets its whole element through ReadOuterXml. That also moves the
            // reader past the element, so its children are never matched by this switch; the
            // node it stops on is handled without another Read.
            bool skipRead = false;
            while (skipRead || reader.Read())
            {
                skipRead = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Root element: crane_Count sets n, and Type chooses sys. A missing
                        // crane_Count attribute gives a null string, which Convert.ToInt32 turns
                        // into 0. An unrecognised Type hits the default case and leaves sys
                        // unchanged.
                        case "简支工字形吊车梁参数":
                            n = Convert.ToInt32(reader["crane_Count"]);
                            // Each Type text maps to sys 0 to 4 in the order listed in the sys
                            // field comment. The two combined kinds are written with a slash
                            // between the auxiliary truss and the brake part.
                            switch (reader["Type"])
                            {
                                case "无制动":
                                    sys = 0;
                                    break;
                                case "制动梁":
                                    sys = 1;
                                    break;
                                case "制动桁架":
                                    sys = 2;
                                    break;
                                case "辅助桁架/制动梁":
                                    sys = 3;
                                    break;
                                case "辅助桁架/制动桁架":
                                    sys = 4;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "Span_m": L = Convert.ToDouble(reader.ReadString()); break;
                        case "add_M": adM = Convert.ToDouble(reader.ReadString()); break;
                        case "add_V": adV = Convert.ToDouble(reader.ReadString()); break;
                        case "材料信息":
                            // Only the mat_No attribute of this element is read here.
                            mat = Convert.ToInt32(reader["mat_No"]);
                            break;
                        case "吊车梁截面信息":
                            // Each sub-object is created before its readFile runs. The field is
                            // therefore non-null whenever the element appears, even if the
                            // element's content is empty.
                            cSec = new craneSecData();
                            // ReadOuterXml returns the element and all its children as one string,
                            // which the sub-object parses on its own.
                            string m0 = reader.ReadOuterXml();
                            cSec.readFile(m0);
                            skipRead = true;
                            break;
                        case "吊车1信息":
                            cData1 = new infoData();
                            string m1 = reader.ReadOuterXml();
                            cData1.readFile(m1);
                            skipRead = true;
                            break;
                        case "吊车2信息":
                            cData2 = new infoData();
                            string m2 = reader.ReadOuterXml();
                            cData2.readFile(m2);
                            skipRead = true;
                            break;
                        case "制动梁信息":
                            bd = new beData();
                            string m3 = reader.ReadOuterXml();
                            bd.readFile(m3);
                            skipRead = true;
                            break;
                        case "制动桁架信息":
                            td = new tuData();
                            string m4 = reader.ReadOuterXml();
                            td.readFile(m4);
                            skipRead = true;
                            break;
                        case "辅助桁架制动梁信息":
                            abd = new as_beData();
                            string m5 = reader.ReadOuterXml();
                            abd.readFile(m5);
                            skipRead = true;
                            break;
                        case "辅助桁架制动桁架信息":
                            atd = new as_tuData();
                            string m6 = reader.ReadOuterXml();
                            atd.readFile(m6);
                            skipRead = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }


        // ======== 参数设置 ========
        private int oushu(int i)
        {
            // Rounds an odd integer up to the next even one and leaves even values as they are: 7
            // gives 8 and 8 stays 8. setsec keeps its plate thicknesses even this way.
            if (i - i / 2 * 2 != 0)
                i = i + 1;
            return i;
        }
        /// <summary>
        /// Sizes a preliminary girder section and writes the height, web thickness, flange
        /// thicknesses and flange widths into cSec, which must already exist. It repeats the
        /// vertical-load part of OutText. Factored wheel loads for one or both cranes go to
        /// CraneDLL.CraneBeamNet, and the returned maxima are amplified by the span factor. The
        /// section then follows from the required section modulus, a stiffness-based minimum height
        /// and the shear demand.
        /// </summary>
        public void setsec()
        {
            // Material strengths for mat. Mat_f governs bending, Mat_fv shear, and Mat_fy the
            // flange width-to-thickness ratio.
            steelStruc.matF mm = new steelStruc.matF(mat);

            // ==== 确定作用在吊车梁的竖向荷载==========
            double qu = cData1.Crane_Pmax;
            // Design wheel load: the maximum wheel pressure times the dynamic factor (1.05, or 1.1
            // when Crane_Grade is above 1) times the 1.4 load factor. For Pmax 200 kN and grade 2
            // this gives 200*1.1*1.4 = 308 kN.
            double aa = 1.05; if (cData1.Crane_Grade > 1) aa = 1.1;
            double qu1 = qu * aa * 1.4;
            double aaa = 0.0;
            if (cData1.Crane_Type > 1 && cData1.Crane_Type < 4)
            {
                if (cData1.Crane_G <= 10.0)
                    aaa = 0.06;
                if (cData1.Crane_G > 10.0 && cData1.Crane_G <= 50.0)
                    aaa = 0.05;
                if (cData1.Crane_G > 50.0)
                    aaa = 0.04;
            }
            if (cData1.Crane_Type == 4)
                aaa = 0.1;
            double H = aaa * (cData1.Crane_G + cData1.Crane_g0) / cData1.Crane_n * 9.8;
            double hu;
            if (cData1.Crane_Grade > 1 || cData1.Crane_Type == 4)
            {
                hu = 0.1;
                if (cData1.Crane_Type == 3) hu = 0.15;
                if (cData1.Crane_Type == 4) hu = 0.2;
            }
            // ===========计算第二台吊车数据  -=======
            double qu2 = 0.0; double qu21 = 0.0;
            double H21 = 0.0;
            // The second crane's factored wheel load qu21 is needed only for the two-crane load
            // train below.
            if (n == 2)
            {
                qu2 = cData2.Crane_Pmax;
                double bb = 1.05; if (cData2.Crane_Grade > 1) bb = 1.1;
                qu21 = qu2 * bb * 1.4;
                double cc = 0.0;
                if (cData2.Crane_Type > 1 && cData2.Crane_Type < 4)
                {
                    if (cData2.Crane_G <= 10.0)
                        cc = 0.06;
                    if (cData2.Crane_G > 10.0 && cData2.Crane_G <= 50.0)
                        cc = 0.05;
                    if (cData2.Crane_G > 50.0)
                        cc = 0.04;
                }
                if (cData2.Crane_Type == 4)
                    cc = 0.1;
                H21 = cc * (cData2.Crane_G + cData2.Crane_g0) / cData2.Crane_n * 9.8;
                if (cData2.Crane_Grade > 1 || cData2.Crane_Type == 4)
                {
                    hu = 0.1;
                    if (cData2.Crane_Type == 3) hu = 0.15;
                    if (cData2.Crane_Type == 4) hu = 0.2;
                }
            }

            // ====计算吊车积影子线数据========
            double[] aA = null; double[] T = null;
            double maxM = 0.0;  double maxV = 0.0; double maxdelta = 0.0;
            // One crane: every wheel carries qu1. T holds the spacing from each wheel to the next
            // in mm, converted to metres further down. The last entry has no next wheel and is 0.
            if (n == 1)
            {
                // ==== 设置数组 ====
                aA = new double[cData1.Crane_n];
                T = new double[cData1.Crane_n];
                for (int i = 0; i < cData1.Crane_n; i++)
                    aA[i] = qu1;
                // Two wheels per side: the single spacing is the outer wheel base W. This layout
                // writes T[1], so it expects Crane_n to be at least 2.
                if (cData1.Crane_W0 == 0.0 && cData1.Crane_W1 == 0.0)
                {
                    T[0] = cData1.Crane_W;
                    T[1] = 0.0;
                }
                // Two groups of wheels separated by the middle gap W0, with the other spacings
                // sharing W - W0 equally. For Crane_n 4, W 5000 and W0 1000, the loop sets T[0]
                // and T[2] to 4000/2 = 2000 and then T[1] to 1000. The spacings add back up to W.
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2 - 1; i++)
                    {
                        T[i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        T[cData1.Crane_n - 2 - i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    T[cData1.Crane_n - 1] = 0.0;
                }
                // Wheels in pairs W1 apart, pairs separated by ddd, with W0 in the middle. For
                // Crane_n 8, W 10000, W0 2000 and W1 800, ddd is (10000-2000-4*800)/2 = 2400. T
                // becomes 800, 2400, 800, 2000, 800, 2400, 800, 0, and the first seven entries sum
                // to 10000.
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 != 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2; i++)
                        T[2 * i] = cData1.Crane_W1;
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    for (int i = 0; i < cData1.Crane_n / 2 / 2 - 1; i++)
                    {
                        double ddd = (cData1.Crane_W - cData1.Crane_W0 - cData1.Crane_n / 2 * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        T[2 * i + 1] = ddd;
                        T[2 * (cData1.Crane_n / 2 - 2 - i) + 1] = ddd;
                    }
                    T[cData1.Crane_n - 1] = 0.0;
                }
                // Converts millimetres to metres to match the span L. The last entry is skipped
                // because it is 0 anyway.
                for (int i = 0; i < cData1.Crane_n - 1; i++)
                    T[i] = T[i] / 1000.0;
                // ===== 计算 =======
                CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, aA, T);
                // Calc fills maxM, maxV and maxdelta through its ref arguments; only maxM and maxV
                // are used after this.
                beam.Calc(ref maxM, ref maxV, ref maxdelta);
            }
            if (n == 2)
            {
                // Two cranes: crane 1's wheels come first in aA and T, then crane 2's, as one
                // train moving along the span.
                aA = new double[cData1.Crane_n + cData2.Crane_n];
                T = new double[cData1.Crane_n + cData2.Crane_n];
                for (int i = 0; i < cData1.Crane_n; i++)
                    aA[i] = qu1;
                for (int i = cData1.Crane_n; i < cData1.Crane_n + cData2.Crane_n; i++)
                    aA[i] = qu21;
                if (cData1.Crane_W0 == 0.0 && cData1.Crane_W1 == 0.0)
                    T[0] = cData1.Crane_W;
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2 - 1; i++)
                    {
                        T[i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        T[cData1.Crane_n - 2 - i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                }
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 != 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2; i++)
                        T[2 * i] = cData1.Crane_W1;
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    for (int i = 0; i < cData1.Crane_n / 2 / 2 - 1; i++)
                    {
                        double ddd = (cData1.Crane_W - cData1.Crane_W0 - cData1.Crane_n / 2 * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        T[2 * i + 1] = ddd;
                        T[2 * (cData1.Crane_n / 2 - 2 - i) + 1] = ddd;
                    }
                }
                // Gap between the last wheel of crane 1 and the first wheel of crane 2: half of
                // each crane's width BB beyond its wheel base W. Two cranes with BB 6000 and W
                // 5000 give 500 + 500 = 1000 mm. It is set after crane 1's spacings and before
                // crane 2's.
                T[cData1.Crane_n - 1] = (cData1.Crane_BB - cData1.Crane_W) / 2.0 +
                    (cData2.Crane_BB - cData2.Crane_W) / 2.0;
                if (cData2.Crane_W0 == 0.0 && cData2.Crane_W1 == 0.0)
                {
                    T[cData1.Crane_n] = cData2.Crane_W;
                    T[cData1.Crane_n + 1] = 0.0;
                }
                if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData2.Crane_n / 2 - 1; i++)
                {
                    T[cData1.Crane_n + i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                    T[cData1.Crane_n + cData2.Crane_n - 2 - i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                }
                T[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                T[cData1.Crane_n + cData2.Crane_n - 1] = 0.0;
            }
            if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 != 0.0)
            {
                for (int i = 0; i < cData2.Crane_n / 2; i++)
                    T[cData1.Crane_n + 2 * i] = cData2.Crane_W1;
                T[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                for (int i = 0; i < cData2.Crane_n / 2 / 2 - 1; i++)
                {
                    double ddd = (cData2.Crane_W - cData2.Crane_W0 - cData2.Crane_n / 2 * cData2.Crane_W1) / (cData2.Crane_n / 2 - 2);
                    T[cData1.Crane_n + 2 * i + 1] = ddd;
                    T[cData1.Crane_n + 2 * (cData2.Crane_n / 2 - 2 - i) + 1] = ddd;
                }
                T[cData1.Crane_n + cData2.Crane_n - 1] = 0.0;
            }
            // Converts all spacings to metres, including the gap between the cranes. The final
            // entry after crane 2 stays 0.
            for (int i = 0; i < cData1.Crane_n + cData2.Crane_n - 1; i++)
                T[i] = T[i] / 1000.0;
            // ==== 计算 ======
            CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, aA, T);
            beam.Calc(ref maxM, ref maxV, ref maxdelta);
            }

            // Span-dependent factor applied to the crane moment and shear: 1.03 up to 6 m, 1.04 up
            // to 12 m, 1.05 up to 15 m, 1.06 below 18 m and 1.07 from 18 m. OutText's report calls
            // it an allowance for member self-weight.
            double fcoe = 1.03;
            if (L > 6.0 && L <= 12.0) fcoe = 1.04;
            if (L > 12.0 && L <= 15.0) fcoe = 1.05;
            if (L > 15.0 && L < 18.0) fcoe = 1.06;
            if (L >= 18.0) fcoe = 1.07;

            maxM = maxM * fcoe+adM;
            maxV = maxV * fcoe+adV;


            //===================计算截面的最小截面模量=============
            // ====== 确定截面高度 =============
            double s1 = 1.2 * maxM * 1000000.0 / mm.Mat_f;
            // s1 is the required section modulus in mm³ with a 1.2 margin; kN·m times 1e6 gives
            // N·mm, and N·mm over MPa gives mm³. The height starts from 7·s1^(1/3) - 300 mm. For
            // s1 of 3.0e6 mm³ the cube root is about 144.2, so hh is about 709 mm.
            double hh = 7.0 * Math.Pow(s1, 1.0 / 3.0) - 300.0;
            double hh1 = 0.0;
            // Minimum height from the allowable deflection: 0.6·f·ratio·L/1e6 with L in mm, where
            // the ratio is 800, 1000 or 1200 according to the governing crane grade. For f 215
            // MPa, grade 0 and a 6 m span this is 0.6*215*800*6000/1e6 = 619.2 mm. It replaces hh
            // when it is larger.
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 0
                || cData1.Crane_Grade == 0 && n == 1)
                hh1 = 0.6 * mm.Mat_f * 800.0 * L * 1000.0 / 1000000.0;
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 1
                || cData1.Crane_Grade == 1 && n == 1)
                hh1 = 0.6 * mm.Mat_f * 1000.0 * L * 1000.0 / 1000000.0;
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) > 1
                || cData1.Crane_Grade > 1 && n == 1)
                hh1 = 0.6 * mm.Mat_f * 1200.0 * L * 1000.0 / 1000000.0;
            if (hh1 > hh)
                hh = hh1;
            // Rounds up to a multiple of 10 mm: 619.2 becomes Convert.ToInt32(62.92)*10 = 630. An
            // exact multiple such as 620 still moves up, to 630.
            hh = Convert.ToInt32(hh / 10.0 + 1.0) * 10.0;
            //=========== 确定腹板厚度 ======
            int hw = Convert.ToInt32(Math.Sqrt(hh) / 3.5 + 0.5);
            // The web starts at round(sqrt(hh)/3.5 + 0.5) mm; 630 mm gives 7.67, which rounds to
            // 8. It is thickened when the shear demand 1.2·V/(hh·fv) asks for more.
            if (1.2 * maxV * 1000.0 / hh / mm.Mat_fv > hw)
                hw = Convert.ToInt32(1.2 * maxV * 1000.0 / hh / mm.Mat_fv + 0.5);
            // The web thickness is then made even and at least 8 mm.
            hw = oushu(hw);
            if (hw < 8.0)
                hw = 8;
            //============ 确定上翼缘大小 ========
            double a11 = 30.0 * Math.Sqrt(235.0 / mm.Mat_fy);
            double b11 = hw;
            // Solves a11·t² + tw·t = 1.6·(s1/hh - hh·tw/6) for the flange thickness t. With a
            // flange width of a11·t + tw, the left side is the flange area. The right side is the
            // flange area the modulus needs once the web's hh·tw/6 share is taken off, times 1.6.
            // c11 is clamped at 0, so a web that already suffices gives t = 0 before the +1 and
            // the minimum.
            double c11 = (hh * hw / 6.0 - s1 / hh) * 1.6;
            if (c11 > 0.0)
                c11 = 0.0;
            // The positive root of the quadratic plus one, rounded, then made even and at least 8
            // mm.
            int t1 = Convert.ToInt32((Math.Sqrt(b11 * b11 - 4.0 * a11 * c11) - b11) / 2.0 / a11 + 1);
            t1 = oushu(t1);
            if (t1 < 8.0)
                t1 = 8;

            // Top flange width from the same ratio: 30·sqrt(235/fy) times the flange thickness,
            // plus the web. For fy 235, t1 16 and a 10 mm web this is 30*16 + 10 = 490 mm.
            double ss2 = 30.0 * Math.Sqrt(235.0 / mm.Mat_fy) * t1 + hw;

            // ============确定截面尺寸===========
            cSec.Sec_H = hh;
            cSec.Sec_Tw = hw;
            cSec.Sec_Tf1 = t1;
            cSec.Sec_Tf2 = t1;
            // The top width is rounded to the nearest 10 mm; Convert.ToInt32 rounds half to even.
            // The bottom flange is 0.8 of the unrounded width, rounded up to the next 10 mm: 490
            // gives 392, which becomes 400. Both flanges keep thickness t1.
            cSec.Sec_B1 = Convert.ToInt32(ss2 / 10.0) * 10.0;
            cSec.Sec_B2 = Convert.ToInt32(ss2 * 0.8 / 10.0 + 1.0) * 10.0;

        }
        /// <summary>
        /// Rounds a size up to an even integer. 4.2 gives Convert.ToInt32(6.199) = 6, then 6/2*2 =
        /// 6. 3.5 gives 5.499, rounded to 5, then 4. An exact even value moves up: 600 gives
        /// 601.999, which rounds to 602.
        /// </summary>
        protected int  fun2(double t)
        {
            int ih = Convert.ToInt32(t + 1.999) / 2 * 2;
            return ih;
        }
        /// <summary>
        /// Rounds to the nearest integer, then up to the next multiple of 5. 73.2 becomes 73,
        /// remainder 3, so 75. 77 has remainder 7 and becomes 80. 70 and 75 stay as they are.
        /// </summary>
        protected double fun5(double x)
        {
            x =  Math.Floor(x + 0.5);
            double d = x - Math.Floor(x / 10.0) * 10.0;
            if (d / 5.0 != 0.0)
            {
                if (d / 5.0 <= 1.0)
                    x = Math.Floor(x / 10.0) * 10.0 + 5.0;
                else
                    x = (Math.Floor(x / 10.0) + 1) * 10.0;
            }
            return x;
        }


        // =========腹板局部稳定计算==========
        public string webSt1(double hc,double tw,double fy,double f,double fv,double a,double h0,double sig,double tao,double sigc,bool is_simple)
        {
            // Checks buckling of a web panel with transverse stiffeners only and returns report
            // lines with clause references, formulas and a pass or fail line. hc is the compressed
            // web height, a the stiffener spacing and h0 the panel height. sig, tao and sigc are
            // the bending, shear and local compressive stresses in MPa. Each critical stress
            // follows from a normalised slenderness through a three-range rule, and the ratios are
            // combined at the end. The result depends on the instance field sys.
            string text = "";
            double lm = 0.0;
            // sys 0 means no brake structure: the compression flange is unrestrained and the
            // divisor is 153. Any brake structure uses 177, which lowers λb. For hc 400, tw 8 and
            // fy 235, λb is 2*400/8/153 = 0.654.
            if (sys == 0)
            {
                lm = 2.0 * hc / tw / 153.0 * Math.Sqrt(fy / 235.0);
                // Each report line begins with a carriage return and a one-character code. Formula
                // lines use code 8 and end with the clause number after a semicolon. When
                // is_simple is false, an extra line repeats the formula with the numbers filled in
                // through ftostr.
                text = text + "\r" + "4依据规范公式4.3.3-2e:";
                text = text + "\r" + "8SUB(λ,b)#=#2#(SUB(h,c)/SUB(t,w))/153*ROOT(SUB(f,y)/235);4.3.3-2e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b)#=#2.0 * (" + ftostr(hc) + "/" + ftostr(tw) + ")/153*ROOT(" + ftostr(fy) + "/ 235.0)#=#" + ftostr(lm) + ";";
            }
            else
            {
                lm = 2.0 * hc / tw / 177.0 * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-2e:";
                text = text + "\r" + "8SUB(λ,b)#=#2#(SUB(h,c)/SUB(t,w))/177*ROOT(SUB(f,y)/235);4.3.3-2d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b)#=#2.0 *(" + ftostr(hc) + "/" + ftostr(tw) + ")/177*" + ftostr(Math.Sqrt(fy / 235.0)) + "#=#" + ftostr(lm) + ";";
            }
            text = text + "\r" + "4腹板受弯计算的通用高厚比为：" + lm.ToString("f3");
            double sgcr = 0.0;
            // Critical bending stress: f up to λb 0.85, a linear drop to 0.7f at 1.25, and
            // 1.1f/λb² beyond that. λb 1.0 gives f*(1-0.75*0.15) = 0.8875f.
            if (lm <= 0.85)
            {
                sgcr = f;
                text = text + "\r" + "4依据规范公式4.3.3-2a:";
                text = text + "\r" + "8SUB(σ,cr)#=#f;4.3.3-2a";
            }
            if (lm > 0.85 && lm <= 1.25)
            {
                sgcr = f * (1.0 - 0.75 * (lm - 0.85));
                text = text + "\r" + "4依据规范公式4.3.3-2b:";
                text = text + "\r" + "8SUB(σ,cr)#=#[1-0.75*(SUB(λ,b)-0.85)#]f;4.3.3-2b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#" + ftostr(f) + "*[1-0.75*(" + ftostr(lm) + "-0.85)#]#=#" + ftostr(sgcr) + "#Mpa;";
            }
            if (lm > 1.25)
            {
                sgcr = f * 1.1 / lm / lm;
                text = text + "\r" + "4依据规范公式4.3.3-2c:";
                text = text + "\r" + "8SUB(σ,cr)#=#1.1f/SUP(SUB(λ,b),2);4.3.3-2c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#1.1*" + ftostr(f) + "/SUP(" + ftostr(lm) + ",2)#=#" + ftostr(sgcr) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界弯曲压应力σ<sub>cr</sub>=" + sgcr.ToString("f3") + "Mpa";

            double lm1 = 0.0;
            // a/h0 chooses between the two panel-shape formulas for the shear slenderness. For h0
            // 800, tw 8, a 1600 and fy 235, a/h0 is 2 and the root is sqrt(5.34 + 4*0.25) = 2.518.
            // λs is then 100/41/2.518 = 0.969, which falls in the middle range below.
            if (a / h0 <= 1.0)
            {
                lm1 = h0 / tw / 41.0 / Math.Sqrt(4.0 + 5.34 * (h0 / a) * (h0 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3d:";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41#ROOT(4+5.34#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b)#=#(" + ftostr(h0) + "/" + ftostr(tw) + ")/(41#ROOT(4+5.34#SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lm1) + ";";
            }
            else
            {
                lm1 = h0 / tw / 41.0 / Math.Sqrt(5.34 + 4.0 * (h0 / a) * (h0 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3e:";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41#ROOT(5.34+4#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b)#=#(" + ftostr(h0) + "/" + ftostr(tw) + ")/(41*ROOT(5.34+4*SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)  #=#" + ftostr(lm1) + ";";
            }
            text = text + "\r" + "4腹板受剪计算的通用高厚比为：" + lm1.ToString("f3");
            double tau1 = 0.0;
            // Critical shear stress: fv up to λs 0.8, linear down to 0.764fv at 1.2, then
            // 1.1fv/λs². λs 0.969 gives fv*(1-0.59*0.169) = 0.900fv.
            if (lm1 <= 0.8)
            {
                tau1 = fv;
                text = text + "\r" + "4依据规范公式4.3.3-3a:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v);4.3.3-3a";
            }
            if (lm1 > 0.8 && lm1 <= 1.2)
            {
                tau1 = fv * (1.0 - 0.59 * (lm1 - 0.8));
                text = text + "\r" + "4依据规范公式4.3.3-3b:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)*[1-0.59*(SUB(λ,s)-0.8)];4.3.3-3b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(τ,cr)#=#" + ftostr(fv) + "*[1-0.59*(" + ftostr(lm1) + "-0.8)#]#=#" + ftostr(tau1) + "#Mpa;";
            }
            if (lm1 > 1.2)
            {
                tau1 = fv * 1.1 / lm1 / lm1;
                text = text + "\r" + "4依据规范公式4.3.3-3c:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)/(1.1*SUP(SUB(λ,b),2));4.3.3-3c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(τ,cr)#=#" + ftostr(fv) + "/(1.1*SUP(" + ftostr(lm1) + " ,2))#=#" + ftostr(tau1) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界平均剪应力τcr=" + tau1.ToString("f3") + "Mpa";

            double lc = 0.0;
            // λc is defined only for 0.5 ≤ a/h0 ≤ 2. Outside that range lc stays 0. That falls
            // into the first range below and gives the full f as the critical local compressive
            // stress.
            if (a / h0 >= 0.5 && a / h0 <= 1.5)
            {
                lc = h0 / tw / 28 / Math.Sqrt(10.9 + 13.4 * (1.83 - a / h0) * (1.83 - a / h0) * (1.83 - a / h0)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-4d:";
                text = text + "\r" + "8SUB(λ,c)#=#(SUB(h,0)/SUB(t,w))/(28#ROOT(10.9+13.4#SUP((1.83-a/SUB(h,0)),3)))*ROOT(SUB(f,y)/235);4.3.3-4d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c)#=#(" + ftostr(h0) + "/" + ftostr(tw) + ")/(28*(ROOT(10.9+13.4#SUP((1.83-" + ftostr(a) + "/" + ftostr(h0) + "),3))))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            if (a / h0 > 1.5 && a / h0 <= 2.0)
            {
                lc = h0 / tw / 28 / Math.Sqrt(18.9 - 5.0 * a / h0) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-4e:";
                text = text + "\r" + "8SUB(λ,c)#=#(SUB(h,0)/SUB(t,w))/(28#ROOT(18.9-5a/SUB(h,0)))*ROOT(SUB(f,y)/235);4.3.3-4e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c)#=#(" + ftostr(h0) + "/" + ftostr(tw) + ")/(28#ROOT(18.9-5" + ftostr(a) + "/" + ftostr(h0) + "))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            text = text + "\r" + "4腹板受局部压应力计算的通用高厚比为：" + lc.ToString("f3");
            double sigm = 0.0;
            if (lc <= 0.9)
            {
                sigm = f;
                text = text + "\r" + "4依据规范公式4.3.3-4a:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f;4.3.3-4a";
            }
            if (lc > 0.9 && lc <= 1.2)
            {
                sigm = f * (1.0 - 0.79 * (lc - 0.9));
                text = text + "\r" + "4依据规范公式4.3.3-4b:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f[1-0.79(SUB(λ,c)-0.9)#];4.3.3-4b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "*[1-0.79(" + ftostr(lc) + "-0.9)#]#=#" + ftostr(sigm) + "#Mpa;";
            }
            if (lc > 1.2)
            {
                sigm = f * 1.1 / lc / lc;
                text = text + "\r" + "4依据规范公式4.3.3-4c:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f/(1.1*SUP(SUB(λ,c),2));4.3.3-4c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "/(1.1*SUP(" + ftostr(lc) + " ,2))#=#" + ftostr(sigm) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界局部压应力σ<sub>c,cr</sub>= " + sigm.ToString("f3") + "Mpa";

            // Interaction value: the squared bending and shear ratios plus the local compression
            // ratio. A magnitude above 1 is written as a line with code a, and a pass as a line
            // with code 5.
            double r = sig * sig / sgcr / sgcr + tao * tao / tau1 / tau1 + sigc / sigm;
            text = text + "\r" + "4依据规范公式4.3.3-1:";
            text = text + "\r" + "8SUP((σ/SUB(σ,cr)),2)+SUP((τ/SUB(τ,cr)),2)+SUP((SUB(σ,c)/SUB(σ,(c,cr))),2)#≤1;4.3.3-1";
            text = text + "\r" + "5仅配置横向加劲腹板局部稳定验算值:" + r.ToString("f3");

            if (Math.Abs(r) > 1.0)
                text = text + "\r" + "a腹板局部稳定计算不满足！！！";
            else
                text = text + "\r" + "5腹板局部稳定计算满足！";

            return text;
        }

        /// <summary>
        /// Checks a web with transverse stiffeners and a longitudinal stiffener h1 below the
        /// compression flange, as two panels. The upper panel has height h1, and the lower panel,
        /// below the stiffener, has h2 = h0 - h1. Each panel gets its own slenderness values and
        /// critical stresses, using the same three ranges as webSt1, plus its own interaction value
        /// and pass or fail line. Like webSt1, it reads the field sys.
        /// </summary>
        public string webSt2(double h1,double tw,double fy,double f,double fv,double a,double h0,double sig,double sig2,double tao,double sigc,bool is_simple)
        {
            double h2 = h0 - h1;
            string text = "";
            text = text + "\r" + "41、受压翼缘与纵向加劲肋之间区格";
            double lm = 0.0;
            // In the upper panel, h1/tw is divided by 64 without a brake structure and by 75 with
            // one. λc1 further down uses 40 and 56 in the same way.
            if (sys == 0)
            {
                lm = h1 / tw / 64.0 * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.4-2b:";
                text = text + "\r" + "8SUB(λ,b1)#=#(SUB(h,1)/SUB(t,w))/64*ROOT(SUB(f,y)/235);4.3.4-2b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b1)#=#(" + ftostr(h1) + "/" + ftostr(tw) + ")/64*ROOT(" + ftostr(fy) + "/ 235.0)#=#" + ftostr(lm) + ";";
            }
            else
            {
                lm = h1 / tw / 75.0 * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.4-2a:";
                text = text + "\r" + "8SUB(λ,b1)#=#(SUB(h,1)/SUB(t,w))/75*ROOT(SUB(f,y)/235);4.3.4-2b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,b1)#=#(" + ftostr(h1) + "/" + ftostr(tw) + ")/75*ROOT(" + ftostr(fy) + "/ 235.0)#=#" + ftostr(lm) + ";";
            }
            text = text + "\r" + "4腹板受弯计算的通用高厚比为：" + lm.ToString("f3");
            double sgcr = 0.0;
            if (lm <= 0.85)
            {
                sgcr = f;
                text = text + "\r" + "4依据规范公式4.3.3-2a:";
                text = text + "\r" + "8SUB(σ,cr)#=#f;4.3.3-2a";
            }
            if (lm > 0.85 && lm <= 1.25)
            {
                sgcr = f * (1.0 - 0.75 * (lm - 0.85));
                text = text + "\r" + "4依据规范公式4.3.3-2b:";
                text = text + "\r" + "8SUB(σ,cr)#=#[1-0.75*(SUB(λ,b)-0.85)#]f;4.3.3-2b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#" + ftostr(f) + "*[1-0.75*(" + ftostr(lm) + "-0.85)#]#=#" + ftostr(sgcr) + "#Mpa;";
            }
            if (lm > 1.25)
            {
                sgcr = f * 1.1 / lm / lm;
                text = text + "\r" + "4依据规范公式4.3.3-2c:";
                text = text + "\r" + "8SUB(σ,cr)#=#1.1f/SUP(SUB(λ,b),2);4.3.3-2c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#1.1*" + ftostr(f) + "/SUP(" + ftostr(lm) + ",2)#=#" + ftostr(sgcr) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界弯曲压应力σcr=" + sgcr.ToString("f3") + "Mpa";

            double lm1 = 0.0;
            // The upper panel's shear slenderness is the webSt1 formula with h1 in place of h0, so
            // a/h1 picks the branch.
            if (a / h1 <= 1.0)
            {
                lm1 = h1 / tw / 41.0 / Math.Sqrt(4.0 + 5.34 * (h1 / a) * (h1 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3d(式中h0改为h1):";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41ROOT(4+5.34#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,s)#=#(" + ftostr(h1) + "/" + ftostr(tw) + ")/(41*ROOT(5.34+4*SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lm1) + ";";
            }
            else
            {
                lm1 = h1 / tw / 41.0 / Math.Sqrt(5.34 + 4.0 * (h1 / a) * (h1 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3e(式中h0改为h1):";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41ROOT(5.34+4#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,s)#=#(" + ftostr(h1) + "/" + ftostr(tw) + ")/(41*ROOT(5.34+4*SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lm1) + ";";
            }
            text = text + "\r" + "4腹板受剪计算的通用高厚比为：" + lm1.ToString("f3");
            double tau1 = 0.0;
            if (lm1 <= 0.8)
            {
                tau1 = fv;
                text = text + "\r" + "4依据规范公式4.3.3-3a:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v);4.3.3-3a";
            }
            if (lm1 > 0.8 && lm1 <= 1.2)
            {
                tau1 = fv * (1.0 - 0.59 * (lm1 - 0.8));
                text = text + "\r" + "4依据规范公式4.3.3-3b:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)*[1-0.59*(SUB(λ,s)-0.8)];4.3.3-3b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(τ,cr)#=#" + ftostr(fv) + "*[1-0.59*(" + ftostr(lm1) + "-0.8)#]#=#" + ftostr(tau1) + "#Mpa;";
            }
            if (lm1 > 1.2)
            {
                tau1 = fv * 1.1 / lm1 / lm1;
                text = text + "\r" + "4依据规范公式4.3.3-3c:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)/(1.1*SUP(SUB(λ,b),2));4.3.3-3c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(τ,cr)#=#" + ftostr(fv) + "/(1.1*SUP(" + ftostr(lm1) + " ,2))#=#" + ftostr(tau1) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界平均剪应力为：" + tau1.ToString("f3") + "Mpa";
            double lc = 0.0;
            if (sys == 0)
            {
                lc = h1 / tw / 40.0 * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.4-3b:";
                text = text + "\r" + "8SUB(λ,c1)#=#SUB(h,1)/(40#SUB(t,w))*ROOT(SUB(f,y)/235);4.3.4-3b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c1)#=#" + ftostr(h1) + "/(40#" + ftostr(tw) + ")*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            else
            {
                lc = h1 / tw / 56.0 * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.4-3a:";
                text = text + "\r" + "8SUB(λ,c1)#=#SUB(h,1)/(56#SUB(t,w))*ROOT(SUB(f,y)/235);4.3.4-3a";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c1)#=#" + ftostr(h1) + "/(56#" + ftostr(tw) + ")*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            text = text + "\r" + "4腹板受局部压应力计算的通用高厚比为：" + lc.ToString("f3");
            double sigm = 0.0;
            if (lc <= 0.9)
            {
                sigm = f;
                text = text + "\r" + "4依据规范公式4.3.3-4a:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f;4.3.3-4a";
            }
            if (lc > 0.9 && lc <= 1.2)
            {
                sigm = f * (1.0 - 0.79 * (lc - 0.9));
                text = text + "\r" + "4依据规范公式4.3.3-4b:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f[1-0.79(SUB(λ,c)-0.9)#];4.3.3-4b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "[1-0.79(" + ftostr(lc) + "-0.9)#]#=#" + ftostr(sigm) + "#Mpa;";
            }
            if (lc > 1.2)
            {
                sigm = f * 1.1 / lc / lc;
                text = text + "\r" + "4依据规范公式4.3.3-4c:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f/(1.1*SUP(SUB(λ,c),2));4.3.3-4c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "/(1.1*SUP(" + ftostr(lc) + " ,2));";
            }
            text = text + "\r" + "4腹板临界局部压应力σ<sub>c,cr</sub>=" + sgcr.ToString("f3") + "Mpa";

            // Upper-panel interaction: the bending ratio enters linearly, and the shear and local
            // compression ratios enter squared.
            double r = sig / sgcr + tao * tao / tau1 / tau1 + sigc * sigc / sigm / sigm;
            text = text + "\r" + "4依据规范公式4.3.3-1:";
            text = text + "\r" + "8SUP((σ/SUB(σ,cr)),2)+SUP((τ/SUB(τ,cr)),2)+SUP((SUB(σ,c)/SUB(σ,(c,cr))),2)#≤1;4.3.3-1";
            text = text + "\r" + "5受压翼缘与纵向加劲肋之间区格腹板局部稳定验算值:" + r.ToString("f3");
            if (Math.Abs(r) > 1.0)
                text = text + "\r" + "a受压翼缘与纵向加劲肋之间区格腹板局部稳定计算不满足！！！";
            else
                text = text + "\r" + "5受压翼缘与纵向加劲肋之间区格腹板局部稳定计算满足！";
            //============
            text = text + "\r" + "42、受拉翼缘与纵向加劲肋之间区格";
            lm = 0.0;
            // The lower panel's bending slenderness is h2/tw/194·sqrt(fy/235), whatever the brake
            // system.
            lm = h2 / tw / 194.0 * Math.Sqrt(fy / 235.0);
            text = text + "\r" + "4依据规范公式4.3.4-5:";
            text = text + "\r" + "8SUB(λ,b2)#=#SUB(h,2)/(194#SUB(t,w))*ROOT(SUB(f,y)/235);4.3.4-5";
            if (!is_simple)
                text = text + "\r" + "8SUB(λ,b2)#=#" + ftostr(h2) + "/(194#" + ftostr(tw) + ")*ROOT(" + ftostr(fy) + "/235);";
            text = text + "\r" + "4腹板受弯计算的通用高厚比为：" + lm.ToString("f3");
            sgcr = 0.0;
            if (lm <= 0.85)
            {
                sgcr = f;
                text = text + "\r" + "4依据规范公式4.3.3-2a:";
                text = text + "\r" + "8SUB(σ,cr)#=#f;4.3.3-2a";
            }
            if (lm > 0.85 && lm <= 1.25)
            {
                sgcr = f * (1.0 - 0.75 * (lm - 0.85));
                text = text + "\r" + "4依据规范公式4.3.3-2b:";
                text = text + "\r" + "8SUB(σ,cr)#=#[1-0.75*(SUB(λ,b)-0.85)#]f;4.3.3-2b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#" + ftostr(f) + "*[1-0.75*(" + ftostr(lm) + "-0.85)#]#=#" + ftostr(sgcr) + "#Mpa;";
            }
            if (lm > 1.25)
            {
                sgcr = f * 1.1 / lm / lm;
                text = text + "\r" + "4依据规范公式4.3.3-2c:";
                text = text + "\r" + "8SUB(σ,cr)#=#1.1f/SUP(SUB(λ,b),2);4.3.3-2c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#1.1*" + ftostr(f) + "/SUP(" + ftostr(lm) + ",2)#=#" + ftostr(sgcr) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界弯曲压应力σcr=" + sgcr.ToString("f3") + "Mpa";
            lm1 = 0.0;
            if (a / h2 <= 1.0)
            {
                lm1 = h2 / tw / 41.0 / Math.Sqrt(4.0 + 5.34 * (h2 / a) * (h2 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3d(式中h0改为h2):";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41ROOT(4+5.34#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,s)#=#(" + ftostr(h2) + "/" + ftostr(tw) + ")/(41*ROOT(5.34+4*SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lm1) + ";";
            }
            else
            {
                lm1 = h2 / tw / 41.0 / Math.Sqrt(5.34 + 4.0 * (h2 / a) * (h2 / a)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-3e(式中h0改为h2):";
                text = text + "\r" + "8SUB(λ,s)#=#(SUB(h,0)/SUB(t,w))/(41ROOT(5.34+4#SUP(SUB(h,0)/a,2)))*ROOT(SUB(f,y)/235);4.3.3-3e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,s)#=#(" + ftostr(h2) + "/" + ftostr(tw) + ")/(41*ROOT(5.34+4*SUP((" + ftostr(h0) + "/" + ftostr(a) + "),2)))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lm1) + ";";
            }
            text = text + "\r" + "4腹板受剪计算的通用高厚比为：" + lm1.ToString("f3");
            tau1 = 0.0;
            if (lm1 <= 0.8)
            {
                tau1 = fv;
                text = text + "\r" + "4依据规范公式4.3.3-3a:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v);4.3.3-3a";
            }
            if (lm1 > 0.8 && lm1 <= 1.2)
            {
                tau1 = fv * (1.0 - 0.59 * (lm1 - 0.8));
                text = text + "\r" + "4依据规范公式4.3.3-3b:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)*[1-0.59*(SUB(λ,s)-0.8)];4.3.3-3b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,cr)#=#" + ftostr(fv) + "*[1-0.59*(" + ftostr(lm1) + "-0.8)#];";
            }
            if (lm1 > 1.2)
            {
                tau1 = fv * 1.1 / lm1 / lm1;
                text = text + "\r" + "4依据规范公式4.3.3-3c:";
                text = text + "\r" + "8SUB(τ,cr)#=#SUB(f,v)/(1.1*SUP(SUB(λ,b),2));4.3.3-3c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(τ,cr)#=#" + ftostr(fv) + "/(1.1*SUP(" + ftostr(lm1) + " ,2))#=#" + ftostr(tau1) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界平均剪应力τ<sub>cr</sub>=" + tau1.ToString("f3") + "Mpa";
            lc = 0.0;
            // The ratio a/h2 is capped at 2, so a wide lower panel uses the second formula at its
            // value for a/h2 = 2. Below 0.5 neither formula applies, lc stays 0 and the critical
            // stress is f.
            double b2 = a / h2;
            if (b2 > 2.0) b2 = 2.0;
            if (b2 >= 0.5 && b2 <= 1.5)
            {
                lc = h2 / tw / 28 / Math.Sqrt(10.9 + 13.4 * (1.83 - b2) * (1.83 - b2) * (1.83 - b2)) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-4d(式中h0改为h2):";
                text = text + "\r" + "8SUB(λ,c)#=#(SUB(h,0)/SUB(t,w))/(28#ROOT(10.9+13.4#SUP((1.83-a/SUB(h,0)),3)))*ROOT(SUB(f,y)/235);4.3.3-4d";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c)#=#(" + ftostr(h2) + "/" + ftostr(tw) + ")/(28*(ROOT(10.9+13.4#SUP((1.83-" + ftostr(a) + "/(" + ftostr(h0) + ")),3))))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            if (b2 > 1.5 && b2 <= 2.0)
            {
                lc = h2 / tw / 28 / Math.Sqrt(18.9 - 5.0 * b2) * Math.Sqrt(fy / 235.0);
                text = text + "\r" + "4依据规范公式4.3.3-4e(式中h0改为h2):";
                text = text + "\r" + "8SUB(λ,c)#=#(SUB(h,0)/SUB(t,w))/(28#ROOT(18.9-5a/SUB(h,0)))*ROOT(SUB(f,y)/235);4.3.3-4e";
                if (!is_simple)
                    text = text + "\r" + "8SUB(λ,c)#=#(" + ftostr(h2) + "/" + ftostr(tw) + ")/(28#ROOT(18.9-5" + ftostr(a) + "/(" + ftostr(h0) + ")))*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(lc) + ";";
            }
            text = text + "\r" + "4腹板受局部压应力计算的通用高厚比为：" + lc.ToString("f3");
            sigm = 0.0;
            if (lc <= 0.9)
            {
                sigm = f;
                text = text + "\r" + "4依据规范公式4.3.3-4a:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f;4.3.3-4a";
            }
            if (lc > 0.9 && lc <= 1.2)
            {
                sigm = f * (1.0 - 0.79 * (lc - 0.9));
                text = text + "\r" + "4依据规范公式4.3.3-4b:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f[1-0.79(SUB(λ,c)-0.9)#];4.3.3-4b";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "[1-0.79(" + ftostr(lc) + "-0.9)#]#=#" + ftostr(sigm) + "#Mpa;";
            }
            if (lc > 1.2)
            {
                sigm = f * 1.1 / lc / lc;
                text = text + "\r" + "4依据规范公式4.3.3-4c:";
                text = text + "\r" + "8SUB(σ,(c,cr))#=#f/(1.1*SUP(SUB(λ,c),2));4.3.3-4c";
                if (!is_simple)
                    text = text + "\r" + "8SUB(σ,(c,cr))#=#" + ftostr(f) + "/(1.1*SUP(" + ftostr(lc) + " ,2))#=#" + ftostr(sigm) + "#Mpa;";
            }
            text = text + "\r" + "4腹板临界局部压应力σ<sub>c,cr<sub>=" + sgcr.ToString("f3") + "Mpa";

            // Lower-panel interaction: the squared bending and shear ratios plus 0.3 times the
            // local compression ratio.
            r = sig * sig / sgcr / sgcr + tao * tao / tau1 / tau1 + 0.3 * sigc / sigm;
            text = text + "\r" + "4依据规范公式4.3.3-1:";
            text = text + "\r" + "8SUP((σ/SUB(σ,cr)),2)+SUP((τ/SUB(τ,cr)),2)+SUP((SUB(σ,c)/SUB(σ,(c,cr))),2)#≤1;4.3.3-1";
            text = text + "\r" + "5受拉翼缘与纵向加劲肋之间区格腹板局部稳定验算值:" + r.ToString("f3");
            if (Math.Abs(r) > 1.0)
                text = text + "\r" + "a受拉翼缘与纵向加劲肋之间区格腹板局部稳定计算不满足！！！";
            else
                text = text + "\r" + "5受拉翼缘与纵向加劲肋之间区格腹板局部稳定计算满足！";
            return text;
        }

        /// <summary>
        /// Stability factor φ of an axially loaded member from its slenderness ltr, yield strength
        /// fy and section class 'a' to 'd'; any other class returns -1. gama is the normalised
        /// slenderness ltr/π·sqrt(fy/E), with E 206000 MPa.
        /// </summary>
        public double Getfi(double ltr,double fy,char type)
        {
            double gama =ltr/Math.PI* Math.Sqrt(fy / (2.06 * 100000.0));
            double NN, MM, PP, fii;
            // Classes 'c' and 'd' switch their second and third coefficients at gama 1.05.
            switch (type)
            {
                case 'a':
                    NN = 0.41;
                    MM = 0.986;
                    PP = 0.152;
                    break;
                case 'b':
                    NN = 0.65;
                    MM = 0.965;
                    PP = 0.300;
                    break;
                case 'c':
                    NN = 0.73;
                    if (gama <= 1.05)
                    {
                        MM = 0.906;
                        PP = 0.595;
                    }
                    else
                    {
                        MM = 1.216;
                        PP = 0.302;
                    }
                    break;
                case 'd':
                    NN = 1.35;
                    if (gama <= 1.05)
                    {
                        MM = 0.868;
                        PP = 0.915;
                    }
                    else
                    {
                        MM = 1.375;
                        PP = 0.432;
                    }
                    break;
                default:
                    return -1.0;
            }
            // Stocky members use 1 - α1·gama², and the rest use the closed-form curve with the
            // class coefficients. For ltr 100, fy 235 and class 'b', gama is 1.075 and φ comes out
            // at about 0.555.
            if (gama <= 0.215)
                fii = 1.0 - NN * Math.Pow(gama, 2.0);
            else
                fii = (MM + PP * gama + Math.Pow(gama, 2.0) - Math.Sqrt(Math.Pow(MM + PP * gama + Math.Pow(gama, 2.0), 2.0) - 4 * Math.Pow(gama, 2.0))) / (2.0 * Math.Pow(gama, 2.0));
            return fii;              
        }
        // =========输出计算书==========
        public string OutText(bool is_simple)
        {
            // Builds the full calculation report for the current section and returns it as one
            // string of lines, each starting with a carriage return. The sections follow a fixed
            // order: input data, crane loads, moving-load forces, section properties, strength,
            // fatigue, deflection, stability, connections, then the checks of the chosen brake
            // structure. Later sections reuse values computed in earlier ones, so the steps cannot
            // be reordered freely. is_simple true leaves out the lines that repeat formulas with
            // numbers.
            steelStruc.matF mm = new steelStruc.matF(mat);
            string text = "";
            
            text = text + "\r" + "4计算依据是《钢结构设计规范 GB50017-2003》《钢结构设计手册》(第三版)";

            // ===============数据================
            text = text + "\r" + "2已知参数";
            text = text + "\r" + "4吊车梁材料: " + mm.Mat_name;
            text = text + "\r" + "4吊车梁跨度: " + Convert.ToString(L) + "m";
            // The additional moment and shear are reported only when they are nonzero.
            if (adM != 0.0)
                text = text + "\r" + "4竖向附加弯矩: " + Convert.ToString(adM) + "kN.m";
            if (adV != 0.0)
                text = text + "\r" + "4竖向附加剪力: " + Convert.ToString(adV) + "kN";

            text = text + "\r" + "\r" + "4--------[吊车梁截面]";
            text = text + "\r" + "4截面高度: " + Convert.ToString(cSec.Sec_H) + "mm";
            text = text + "\r" + "4腹板厚度: " + Convert.ToString(cSec.Sec_Tw) + "mm";
            text = text + "\r" + "4上翼缘宽度: " + Convert.ToString(cSec.Sec_B1) + "mm";
            text = text + "\r" + "4上翼缘厚度: " + Convert.ToString(cSec.Sec_Tf1) + "mm";
            text = text + "\r" + "4下翼缘宽度: " + Convert.ToString(cSec.Sec_B2) + "mm";
            text = text + "\r" + "4下翼缘厚度: " + Convert.ToString(cSec.Sec_Tf2) + "mm";
            // Hole lines appear only for nonzero diameters. The same diameters are subtracted from
            // the top flange in the net section properties below, where a zero diameter removes
            // nothing.
            if (cSec.Sec_d1 != 0.0)
            {
                text = text + "\r" + "4上翼缘连轨道孔径: " + Convert.ToString(cSec.Sec_d1) + "mm";
                text = text + "\r" + "4上翼缘连轨道孔到中心水平距离: " + Convert.ToString(cSec.Sec_e1) + "mm";
            }
            if (cSec.Sec_d2 != 0.0)
            {
                text = text + "\r" + "4上翼缘连制动结构孔径: " + Convert.ToString(cSec.Sec_d2) + "mm";
                text = text + "\r" + "4上翼缘连制动结构孔到中心水平距离: " + Convert.ToString(cSec.Sec_e2) + "mm";
            }

            // Sec_Var 1 marks a girder whose height drops to Sec_Dh at the supports. The support
            // section properties and the deflection formula change with it.
            if (cSec.Sec_Var == 1)
            {
                text = text + "\r" + "4吊车梁变截面 ";
                text = text + "\r" + "4支座处高度: " + Convert.ToString(cSec.Sec_Dh) + "mm";
                text = text + "\r" + "4支座处水平段长度: " + Convert.ToString(cSec.Sec_Dl) + "mm";
            }
            text = text + "\r" + "4横向加劲间距: " + Convert.ToString(cSec.Sec_S) + "mm";
            text = text + "\r" + "\r" + "4计算吊车台数: " + Convert.ToString(n) + "台";
            text = text + "\r" + "4--------[吊车1资料]";
            text = text + "\r" + "4吊车名称: " + Convert.ToString(cData1.Crane_Name);
            text = text + "\r" + "4吊车跨度: " + Convert.ToString(cData1.Crane_L) + "m";
            text = text + "\r" + "4吊车起重量: " + Convert.ToString(cData1.Crane_G) + "t";
            text = text + "\r" + "4吊车小车重: " + Convert.ToString(cData1.Crane_g0) + "t";
            text = text + "\r" + "4吊车工作级别: " + Convert.ToString(cData1.Crane_Grade_Name);
            text = text + "\r" + "4吊车类型: " + Convert.ToString(cData1.Crane_Type_Name);
            text = text + "\r" + "4吊车一侧轮数: " + Convert.ToString(cData1.Crane_n) + "个";
            text = text + "\r" + "4吊车最大轮压: " + Convert.ToString(cData1.Crane_Pmax) + "kN";
            text = text + "\r" + "4吊车最小轮压: " + Convert.ToString(cData1.Crane_Pmin) + "kN";
            text = text + "\r" + "4轨道高度: " + Convert.ToString(cData1.Crane_h) + "mm";
            text = text + "\r" + "4吊车宽: " + Convert.ToString(cData1.Crane_BB) + "mm";
            text = text + "\r" + "4吊车外轮距: " + Convert.ToString(cData1.Crane_W) + "mm";
            // Middle and group wheel spacings are printed only when nonzero, matching the wheel
            // layouts that treat zero as absent.
            if (cData1.Crane_W0 != 0.0)
                text = text + "\r" + "4吊车中轮距: " + Convert.ToString(cData1.Crane_W0) + "mm";
            if (cData1.Crane_W1 != 0.0)
                text = text + "\r" + "4吊车组轮距: " + Convert.ToString(cData1.Crane_W1) + "mm";

            if (n == 2)
            {
                text = text + "\r" + "4--------[吊车2资料]";
                text = text + "\r" + "4吊车名称: " + Convert.ToString(cData2.Crane_Name);
                text = text + "\r" + "4吊车跨度: " + Convert.ToString(cData2.Crane_L) + "m";
                text = text + "\r" + "4吊车起重量: " + Convert.ToString(cData2.Crane_G) + "t";
                text = text + "\r" + "4吊车小车重: " + Convert.ToString(cData2.Crane_g0) + "t";
                text = text + "\r" + "4吊车工作级别: " + Convert.ToString(cData2.Crane_Grade_Name);
                text = text + "\r" + "4吊车类型: " + Convert.ToString(cData2.Crane_Type_Name);
                text = text + "\r" + "4吊车一侧轮数: " + Convert.ToString(cData2.Crane_n) + "个";
                text = text + "\r" + "4吊车最大轮压: " + Convert.ToString(cData2.Crane_Pmax) + "kN";
                text = text + "\r" + "4吊车最小轮压: " + Convert.ToString(cData2.Crane_Pmin) + "kN";
                text = text + "\r" + "4轨道高度: " + Convert.ToString(cData2.Crane_h) + "mm";
                text = text + "\r" + "4吊车宽: " + Convert.ToString(cData2.Crane_BB) + "mm";
                text = text + "\r" + "4吊车外轮距: " + Convert.ToString(cData2.Crane_W) + "mm";
                if (cData2.Crane_W0 != 0.0)
                    text = text + "\r" + "4吊车中轮距: " + Convert.ToString(cData2.Crane_W0) + "mm";
                if (cData2.Crane_W1 != 0.0)
                    text = text + "\r" + "4吊车组轮距: " + Convert.ToString(cData2.Crane_W1) + "mm";
            }
            // =========制动梁============
            if (sys == 1)
            {
                text = text + "\r" + "\r" + "4--------[制动梁体系]";
                text = text + "\r" + "4边梁截面: " + Convert.ToString(bd.be_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图1";
                // Image path built from the section type number. The line uses code 0 and ends
                // with the figure number after a semicolon.
                String s0 = "../SubForm/Section/img/jm" + itostr(bd.be_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";1";
                text = text + "\r" + "4制动板宽度: " + Convert.ToString(bd.B) + "mm";
                text = text + "\r" + "4制动板厚度: " + Convert.ToString(bd.T) + "mm";
                // A brake plate wider than 200 times its thickness is thickened to B/200 rounded
                // up to even, then to at least 6 mm. The new thickness is written back into bd and
                // used in the later checks. For example, B 1000 and T 4 gives fun2(5) = 6 mm.
                if (bd.B / bd.T > 200.0)
                {
                    text = text + "\r" + "4制动板宽厚比为:" + Convert.ToString(bd.B / bd.T) + ">200;不符合构造要求。";
                    bd.T = fun2(bd.B / 200.0);
                    text = text + "\r" + "4调整制动板厚度，调整后的厚度为:" + bd.T.ToString() + "mm";
                }
                // 根据规范表5.7.3的要求确定制动板的最小厚度
                if (bd.T < 6.0)
                {
                    text = text + "\r" + "4制动板厚度不宜小于6mm，因此调整为6mm。";
                    bd.T = 6.0;
                }

                // Above a ratio of 100 the plate thickness is kept, and a note about stiffening is
                // added.
                if (bd.B / bd.T > 100.0)
                    text = text + "\r" + "4说明：制动板的宽厚比大于100，板下面需要根据构造使用加劲肋加强。";
                text = text + "\r" + "4边梁与吊车梁中心距: " + Convert.ToString(bd.S) + "mm";
                text = text + "\r" + "4制动板中心到吊车梁距离: " + Convert.ToString(bd.c) + "mm";
                if (bd.v_M != 0.0)
                    text = text + "\r" + "4边梁竖向附加弯矩: " + Convert.ToString(bd.v_M) + "kN.m";
                if (bd.h_M != 0.0)
                    text = text + "\r" + "4边梁水平附加弯矩: " + Convert.ToString(bd.h_M) + "kN.m";
            }
            // ========制动桁架==============
            if (sys == 2)
            {
                text = text + "\r" + "\r" + "4--------[制动桁架体系]";
                text = text + "\r" + "4边梁截面: " + Convert.ToString(td.be_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图1";
                String s0 = "../SubForm/Section/img/jm" + itostr(td.be_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";1";
                text = text + "\r" + "4制动桁架腹杆截面: " + Convert.ToString(td.f_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图2";
                s0 = "../SubForm/Section/img/jm" + itostr(td.f_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";2";
                text = text + "\r" + "4制动桁架宽度: " + Convert.ToString(td.S) + "mm";
                // A truss narrower than a twentieth of the span is widened to L/20 in mm, passed
                // through fun2, and the new width is stored in td. For L 12 m and S 500 the ratio
                // is 24, so S becomes fun2(600) = 602.
                if (L * 1000.0 / td.S > 20.0)
                {
                    td.S = fun2(L * 1000.0 / 20.0);
                    text = text + "\r" + "4制动桁架宽度不宜小于其跨度的1/20，因此调整为：" + td.S.ToString() + "mm";
                }
                if (td.f_M != 0.0)
                    text = text + "\r" + "4制动桁架腹杆局部弯矩: " + Convert.ToString(td.f_M) + "kN.m";
                if (td.v_M != 0.0)
                    text = text + "\r" + "4边梁竖向附加弯矩: " + Convert.ToString(td.v_M) + "kN.m";
                if (td.h_M != 0.0)
                    text = text + "\r" + "4边梁水平附加弯矩: " + Convert.ToString(td.h_M) + "kN.m";
            }
            // ============辅助桁架加制动梁================
            if (sys == 3)
            {
                text = text + "\r" + "\r" + "4--------[制动梁+辅助桁架体系]";
                text = text + "\r" + "4辅助桁架上弦截面: " + Convert.ToString(abd.u_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图1";
                String s0 = "../SubForm/Section/img/jm" + itostr(abd.u_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";1";
                text = text + "\r" + "4辅助桁架腹杆截面: " + Convert.ToString(abd.m_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图2";
                s0 = "../SubForm/Section/img/jm" + itostr(abd.m_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";2";
                text = text + "\r" + "4辅助桁架下弦截面: " + Convert.ToString(abd.d_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图3";
                s0 = "../SubForm/Section/img/jm" + itostr(abd.d_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";3";
                text = text + "\r" + "4水平支撑腹杆截面: " + Convert.ToString(abd.z_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图4";
                s0 = "../SubForm/Section/img/jm" + itostr(abd.z_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";4";
                text = text + "\r" + "4辅助桁架高度: " + Convert.ToString(abd.H) + "mm";
                // ======制动梁=======
                text = text + "\r" + "4制动板宽度: " + Convert.ToString(abd.B) + "mm";
                text = text + "\r" + "4制动板厚度: " + Convert.ToString(abd.T) + "mm";
                // The same plate adjustment as for bd, written back into abd.
                if (abd.B / abd.T > 200.0)
                {
                    text = text + "\r" + "4制动板宽厚比为:" + Convert.ToString(abd.B / abd.T) + ">200;不符合构造要求。";
                    abd.T = fun2(abd.B / 200.0);
                    text = text + "\r" + "4调整制动板厚度，调整后的厚度为:" + abd.T.ToString() + "mm";
                }
                // 根据规范表5.7.3的要求确定制动板的最小厚度
                if (abd.T < 6.0)
                {
                    text = text + "\r" + "4制动板厚度不宜小于6mm，因此调整为6mm。";
                    abd.T = 6.0;
                }
                if (abd.B / abd.T > 100.0)
                    text = text + "\r" + "4说明：制动板的宽厚比大于100，板下面需要根据构造使用加劲肋加强。";
                text = text + "\r" + "4边梁与吊车梁中心距: " + Convert.ToString(abd.S) + "mm";
                text = text + "\r" + "4制动板中心到吊车梁距离: " + Convert.ToString(abd.c) + "mm";
                if (abd.v_M != 0.0)
                    text = text + "\r" + "4边梁竖向附加弯矩: " + Convert.ToString(abd.v_M) + "kN.m";
                if (abd.hu_M != 0.0)
                    text = text + "\r" + "4辅助桁架上弦水平附加弯矩: " + Convert.ToString(abd.hu_M) + "kN.m";
                if (abd.hd_M != 0.0)
                    text = text + "\r" + "4辅助桁架下弦水平附加弯矩: " + Convert.ToString(abd.hd_M) + "kN.m";
                if (abd.m_M != 0.0)
                    text = text + "\r" + "4辅助桁架上弦节间局部弯矩: " + Convert.ToString(abd.m_M) + "kN.m";
            }
            if (sys == 4)
            {
                text = text + "\r" + "\r" + "4--------[制动桁架体系]";
                text = text + "\r" + "4辅助桁架上弦截面: " + Convert.ToString(atd.u_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图1";
                String s0 = "../SubForm/Section/img/jm" + itostr(atd.u_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";1";
                text = text + "\r" + "4辅助桁架腹杆截面: " + Convert.ToString(atd.m_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图2";
                s0 = "../SubForm/Section/img/jm" + itostr(atd.m_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";2";
                text = text + "\r" + "4辅助桁架下弦截面: " + Convert.ToString(atd.d_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图3";
                s0 = "../SubForm/Section/img/jm" + itostr(atd.d_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";3";
                text = text + "\r" + "4水平支撑腹杆截面: " + Convert.ToString(atd.z_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图4";
                s0 = "../SubForm/Section/img/jm" + itostr(atd.z_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";4";
                text = text + "\r" + "4制动桁架腹杆截面: " + Convert.ToString(atd.f_sec.OriData.Sec_Name);
                text = text + "\r" + "4截面类型如下图5";
                s0 = "../SubForm/Section/img/jm" + itostr(atd.f_sec.OriData.Sec_Type) + ".gif";
                text = text + "\r" + "0" + s0 + ";5";

                text = text + "\r" + "4辅助桁架高度: " + Convert.ToString(atd.H) + "mm";
                text = text + "\r" + "4制动桁架宽度: " + Convert.ToString(atd.S) + "mm";
                // The same width adjustment as for td, written back into atd.
                if (L * 1000.0 / atd.S > 20.0)
                {
                    atd.S = fun2(L * 1000.0 / 20.0);
                    text = text + "\r" + "4制动桁架宽度不宜小于其跨度的1/20，因此调整为：" + atd.S.ToString() + "mm";
                }
                if (atd.f_M != 0.0)
                    text = text + "\r" + "4制动桁架腹杆局部弯矩: " + Convert.ToString(atd.f_M) + "kN.m";
                if (atd.v_M != 0.0)
                    text = text + "\r" + "4边梁竖向附加弯矩: " + Convert.ToString(atd.v_M) + "kN.m";
                if (atd.hu_M != 0.0)
                    text = text + "\r" + "4辅助桁架上弦水平附加弯矩: " + Convert.ToString(atd.hu_M) + "kN.m";
                if (atd.hd_M != 0.0)
                    text = text + "\r" + "4辅助桁架下弦水平附加弯矩: " + Convert.ToString(atd.hd_M) + "kN.m";
                if (atd.m_M != 0.0)
                    text = text + "\r" + "4辅助桁架上弦节间局部弯矩: " + Convert.ToString(atd.m_M) + "kN.m";

            }
            // ============内力计算===========
            text = text + "\r" + "2计算结果";
            text = text + "\r" + "3吊车荷载计算";
            text = text + "\r" + "4[吊车1]";
           
            //==== 确定作用在吊车梁的竖向荷载==========
            double qu = cData1.Crane_Pmax;
            // Design vertical wheel load, as in setsec. qu keeps the unfactored value, which is
            // used later to scale results back to standard values.
            double aa = 1.05; if (cData1.Crane_Grade > 1) aa = 1.1;
            double qu1 = qu * aa * 1.4;
            text = text + "\r" + "4竖向荷载标准值：P<sub>max</sub>=" + qu.ToString("f3") + "kN";
            text = text + "\r" + "4考虑动力系数：" + aa.ToString("f3");
            text = text + "\r" + "4考虑荷载分项系数：1.4";
            text = text + "\r" + "5吊车1竖向荷载设计值：P=" + qu1.ToString("f3") + "kN";
            // ==== 确定作用在横向水平荷载 ======
            double aaa = 0.0;
            if (cData1.Crane_Type > 1 && cData1.Crane_Type < 4)
            {
                // A zero trolley weight is replaced in cData1 itself by 0.4·G up to 50 t, or 0.3·G
                // above, so the estimate persists after the report. This happens only for crane
                // types 2 and 3.
                if (cData1.Crane_g0 == 0.0)
                {
                    if (cData1.Crane_G <= 50.0)
                        cData1.Crane_g0 = 0.4 * cData1.Crane_G;
                    else
                        cData1.Crane_g0 = 0.3 * cData1.Crane_G;
                    text = text + "\r" + "4吊车小车重为零时，软钩吊车近似按下述情况确定：当Q≤50t时，g=0.4Q；当QD＞50t时，g=0.3Q。\n因此吊车小车重近似为："
                        + cData1.Crane_g0.ToString("f3") + "t";
                }
                
                // Horizontal coefficient by lifting capacity: 0.06 up to 10 t, 0.05 up to 50 t,
                // 0.04 above. Type 4 uses 0.1, and any other type keeps 0, which gives no
                // horizontal load.
                if (cData1.Crane_G <= 10.0)
                {
                    aaa = 0.06;
                    text = text + "\r" + "4根据手册公式8-1a得:";
                    text = text + "\r" + "8H#=#0.06*(Q+g)/n;8-1a";
                }
                if (cData1.Crane_G > 10.0 && cData1.Crane_G <= 50.0)
                {
                    aaa = 0.05;
                    text = text + "\r" + "4根据手册公式8-1b得:";
                    text = text + "\r" + "8H#=#0.05*(Q+g)/n;8-1b";
                }
                if (cData1.Crane_G > 50.0)
                {
                    aaa = 0.04;
                    text = text + "\r" + "4根据手册公式8-1c得:";
                    text = text + "\r" + "8H#=#0.04*(Q+g)/n;8-1c";
                }

            }
            if (cData1.Crane_Type == 4)
            {
                aaa = 0.1;
                text = text + "\r" + "4根据手册公式8-1d得:";
                text = text + "\r" + "8H#=#0.1*(Q+g)/n;8-1d";
            }
            // Per-wheel horizontal load in kN: tonnes times 9.8, shared over Crane_n wheels. For G
            // 20, g0 8 and two wheels: 0.05*28/2*9.8 = 6.86 kN.
            double H = aaa * (cData1.Crane_G + cData1.Crane_g0) / cData1.Crane_n * 9.8;
            if(!is_simple)
                text = text + "\r" + "8H#=#" + ftostr(aaa) + "1*(" + ftostr(cData1.Crane_G) + "+" + ftostr(cData1.Crane_g0) +")*9.8 /(" + ftostr(cData1.Crane_n) + ")#=#" + ftostr(H) + "#kN;";
            text = text + "\r" + "4横向水平荷载标准值：H=" + H.ToString("f3") + "kN";
            // The design value is 1.4·H. When the grade is above 1 or the type is 4, the sway
            // force hu·1.4·Pmax replaces it, with hu 0.1, 0.15 for type 3 or 0.2 for type 4. For
            // Pmax 200 kN, type 3 and grade 2, H1 is 0.15*1.4*200 = 42 kN.
            double H1 = H * 1.4;
            double hu;
            if (cData1.Crane_Grade > 1 || cData1.Crane_Type == 4)
            {
                hu = 0.1;
                if (cData1.Crane_Type == 3) hu = 0.15;
                if (cData1.Crane_Type == 4) hu = 0.2;
                H1 = hu * 1.4 * cData1.Crane_Pmax;
                text = text + "\r" + "4对重级工作制吊车梁的非挠度计算，考虑摆动水平荷载，由手册公式8-3";
                text = text + "\r" + "8SUB(H,k)#=#σ#SUB(P,max);8-3";
                if(!is_simple)
                    text = text + "\r" + "8SUB(H,k)#=#" + ftostr(hu) + "*" + ftostr(cData1.Crane_Pmax) + "#=#" + ftostr(H1) + "#kN;";
            }
            text = text + "\r" + "5吊车1横向水平荷载设计值：H=" + H1.ToString("f3") + "kN";
            // ===========计算第二台吊车数据  -=======
            double qu2 = 0.0; double qu21 = 0.0;
            double H2 = 0.0; double H21 = 0.0;
            // The second crane's loads are derived the same way into qu2, qu21, H21 and H2. With
            // one crane, H2 stays 0.
            if (n == 2)
            {
                text = text + "\r" + "\r"  + "4[吊车2]";
                qu2 = cData2.Crane_Pmax;
                double bb = 1.05; if (cData2.Crane_Grade > 1) bb = 1.1;
                qu21 = qu2 * bb * 1.4;
                text = text + "\r" + "4竖向荷载标准值：P<sub>max</sub>=" + qu2.ToString("f3") + "kN";
                text = text + "\r" + "4考虑动力系数：" + bb.ToString("f3");
                text = text + "\r" + "4考虑荷载分项系数：1.4";
                text = text + "\r" + "5吊车2竖向荷载设计值：P=" + qu21.ToString("f3") + "kN";
                // ==== 确定作用在横向水平荷载 ======
                double cc = 0.0;
                if (cData2.Crane_Type > 1 && cData2.Crane_Type < 4)
                {
                    // A zero trolley weight of crane 2 is estimated and stored in cData2 with the
                    // same rule.
                    if (cData2.Crane_g0 == 0.0)
                    {
                        if (cData2.Crane_G <= 50.0)
                            cData2.Crane_g0 = 0.4 * cData2.Crane_G;
                        else
                            cData2.Crane_g0 = 0.3 * cData2.Crane_G;
                        text = text + "\r" + "4吊车小车重为零时，软钩吊车近似按下述情况确定：当Q≤50t时，g=0.4Q；当QD＞50t时，g=0.3Q。\n因此吊车小车重近似为："
                            + cData2.Crane_g0.ToString("f3") + "t";
                    }
                   
                    if (cData2.Crane_G <= 10.0)
                    {
                        cc = 0.06;
                        text = text + "\r" + "4根据手册公式8-1a得:";
                        text = text + "\r" + "8H#=#0.06*(Q+g)/n;8-1a";
                    }
                    if (cData2.Crane_G > 10.0 && cData2.Crane_G <= 50.0)
                    {
                        cc = 0.05;
                        text = text + "\r" + "4根据手册公式8-1b得:";
                        text = text + "\r" + "8H#=#0.05*(Q+g)/n;8-1b";
                    }
                    if (cData2.Crane_G > 50.0)
                    {
                        cc = 0.04;
                        text = text + "\r" + "4根据手册公式8-1c得:";
                        text = text + "\r" + "8H#=#0.04*(Q+g)/n;8-1c";
                    }

                }
                if (cData2.Crane_Type == 4)
                {
                    cc = 0.1;
                    text = text + "\r" + "4根据手册公式8-1d得:";
                    text = text + "\r" + "8H#=#0.1*(Q+g)/n;8-1d";
                }
                // Crane 2's horizontal standard value. Its design value H2 follows the same 1.4 or
                // sway rule as crane 1's.
                H21 = cc * (cData2.Crane_G + cData2.Crane_g0) / cData2.Crane_n * 9.8;
                if(!is_simple)
                    text = text + "\r" + "8H#=#" + ftostr(cc) + "1*(" + ftostr(cData2.Crane_G) + "+" + ftostr(cData2.Crane_g0) + ")*9.8/(" + ftostr(cData2.Crane_n) + "*9.8)#=#" + ftostr(H21) + "#kN;";
                text = text + "\r" + "4横向水平荷载标准值：H=" + H21.ToString("f3") + "kN";
                H2 = H21 * 1.4;
                if (cData2.Crane_Grade > 1 || cData2.Crane_Type == 4)
                {
                    hu = 0.1;
                    if (cData2.Crane_Type == 3) hu = 0.15;
                    if (cData2.Crane_Type == 4) hu = 0.2;
                    H2 = hu * 1.4 * cData2.Crane_Pmax;
                    text = text + "\r" + "4对重级工作制吊车梁的非挠度计算，考虑摆动水平荷载，由手册公式8-3";
                    text = text + "\r" + "8SUB(H,k)#=#σ#SUB(P,max);8-3";
                    if (!is_simple)
                        text = text + "\r" + "8SUB(H,k)#=#" + ftostr(hu) + "*" + ftostr(cData2.Crane_Pmax) + "#=#"+ftostr(H2)+"#kN;";
                }
                text = text + "\r" + "5吊车2横向水平荷载设计值：H=" + H2.ToString("f3") + "kN";
            }
            // ===========内力计算==========
            text = text + "\r" + "3内力计算";
            // maxM and maxV will hold the design moment and shear from the full load train, the k
            // values standard ones, and the H values their horizontal counterparts. maxVm is the
            // shear later used at the section of maximum moment. Moments are in kN·m and shears in
            // kN.
            double maxM = 0.0;  double maxV = 0.0; double maxVm = 0.0;
            double maxMk = 0.0; double maxVk = 0.0;   double maxdelta = 0.0;
            double maxHM = 0.0; double maxHV = 0.0;  double maxHkM = 0.0; double maxHkV = 0.0;
            double K = 0.0;
            // ====计算吊车积影子线数据========
            double[] aA = null; double[] T = null;
            double[] aAk = null; double[] Tk = null;
            double[] aH = null;
            // One crane: the same train is analysed twice, with vertical loads aA and horizontal
            // loads aH, over the same spacings T.
            if (n == 1)
            {
                text = text + "\r" + "4只有一台吊车";
                // ==== 设置数组 ====
                aA = new double[cData1.Crane_n];
                T = new double[cData1.Crane_n];
                aH = new double[cData1.Crane_n];
                string stra = "";
                string strH = "";
                string strt = "";
                for (int i = 0; i < cData1.Crane_n; i++)
                {
                    aA[i] = qu1;
                    aH[i] = H1;
                    stra = stra + aA[i].ToString("f3") + "  ";
                    strH = strH + aH[i].ToString("f3") + "  ";
                }
                // Spacing layouts as in setsec. strt records each spacing in mm before the
                // conversion to metres.
                if (cData1.Crane_W0 == 0.0 && cData1.Crane_W1 == 0.0)
                {
                    T[0] = cData1.Crane_W;
                    T[1] = 0.0;
                }
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2 - 1; i++)
                    {
                        T[i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        T[cData1.Crane_n - 2 - i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    T[cData1.Crane_n - 1] = 0.0;
                }
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 != 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2; i++)
                        T[2 * i] = cData1.Crane_W1;
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    for (int i = 0; i < cData1.Crane_n / 2 / 2 - 1; i++)
                    {
                        double ddd = (cData1.Crane_W - cData1.Crane_W0 - cData1.Crane_n / 2 * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        T[2 * i + 1] = ddd;
                        T[2 * (cData1.Crane_n / 2 - 2 - i) + 1] = ddd;
                    }
                    T[cData1.Crane_n - 1] = 0.0;
                }
                for (int i = 0; i < cData1.Crane_n - 1; i++)
                {
                    strt = strt + T[i].ToString("f3") + "  ";
                    T[i] = T[i] / 1000.0;
                }
                text = text + "\r" + "4竖向荷载序列为:" + stra;
                text = text + "\r" + "4横向向荷载序列为:" + strH;
                text = text + "\r" + "4荷载间距序列为:" + strt;
                // ===== 计算 =======
                CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, aA, T);
                beam.Calc(ref maxM, ref maxV, ref maxdelta);
                // Standard values come from scaling the design maxima by qu/qu1, which divides out
                // the dynamic and load factors. With the 1.1 dynamic factor the scale is 1/1.54 =
                // 0.649.
                maxMk = qu / qu1 * maxM;
                maxVk = qu / qu1 * maxV;
                // maxVm, used later for the shear at the maximum-moment section, comes from the
                // same analysis object after Calc.
                beam.GetMaxVatMaxM(ref maxVm);

                // Horizontal run: the same spacings with the horizontal design loads; its third
                // output goes to K.
                CraneDLL.CraneBeamNet beam1 = new CraneDLL.CraneBeamNet(L, aH, T);
                beam1.Calc(ref maxHM, ref maxHV, ref K);
                // The horizontal standard values are scaled by H/H1 in the same way.
                maxHkM = H / H1 * maxHM;
                maxHkV = H / H1 * maxHV;
                text = text + "\r" + "4按一台最大吨位吊车计算得竖向最大弯矩标准值：M<sub>max0</sub>=" + maxMk.ToString("f3") + "kN.m";
                text = text + "\r" + "4竖向最大剪力标准值：V<sub>max0</sub>=" + maxVk.ToString("f3") + "kN";
                text = text + "\r" + "4按一台最大吨位吊车计算得横向最大弯矩：M<sub>h0</sub>=" + maxHkM.ToString("f3") + "kN.m";
                text = text + "\r" + "4横向最大剪力：V<sub>h0</sub>=" + maxHkV.ToString("f3") + "kN";
                text = text + "\r" + "\r" + "4按移动荷载序列计算得竖向最大弯矩：M<sub>max</sub>=" + maxM.ToString("f3") + "kN.m";
                text = text + "\r" + "4竖向最大剪力：V<sub>max</sub>=" + maxV.ToString("f3") + "kN";
                text = text + "\r" + "4按移动荷载序列计算得横向最大弯矩：Mh=" + maxHM.ToString("f3") + "kN.m";
                text = text + "\r" + "4横向最大剪力：V<sub>h</sub>=" + maxHV.ToString("f3") + "kN";

            }
            // Two cranes: a run with the heavier crane alone at standard loads gives the k values
            // used for fatigue and deflection. A second run with both cranes at design loads then
            // gives maxM, maxV, maxVm and the horizontal design values.
            if (n == 2)
            {
                text = text + "\r" + "4取两台吊车中吨位大的一台计算(按标准值，为疲劳计算和挠度计算所用)";
                // Heavier is decided by lifting capacity Crane_G; equal capacities pick crane 1.
                if (cData1.Crane_G >= cData2.Crane_G)
                {
                    aAk = new double[cData1.Crane_n];
                    Tk = new double[cData1.Crane_n];
                    aH = new double[cData1.Crane_n];
                    string strak = "";
                    string strHk = "";
                    string strtk = "";
                    for (int i = 0; i < cData1.Crane_n; i++)
                    {
                        // Standard loads: the unfactored wheel load qu and the horizontal standard
                        // value H.
                        aAk[i] = qu;
                        aH[i] = H;
                        strak = strak + aAk[i].ToString("f3") + "  ";
                        strHk = strHk + aH[i].ToString("f3") + "  ";
                    }
                    if (cData1.Crane_W0 == 0.0 && cData1.Crane_W1 == 0.0)
                    {
                        Tk[0] = cData1.Crane_W;
                        Tk[1] = 0.0;
                    }
                    if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 == 0.0)
                    {
                        for (int i = 0; i < cData1.Crane_n / 2 - 1; i++)
                        {
                            Tk[i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                            Tk[cData1.Crane_n - 2 - i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        }
                        Tk[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                        Tk[cData1.Crane_n - 1] = 0.0;
                    }
                    if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 != 0.0)
                    {
                        for (int i = 0; i < cData1.Crane_n / 2; i++)
                            Tk[2 * i] = cData1.Crane_W1;
                        Tk[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                        for (int i = 0; i < cData1.Crane_n / 2 / 2 - 1; i++)
                        {
                            double ddd = (cData1.Crane_W - cData1.Crane_W0 - cData1.Crane_n / 2 * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                            Tk[2 * i + 1] = ddd;
                            Tk[2 * (cData1.Crane_n / 2 - 2 - i) + 1] = ddd;
                        }
                        Tk[cData1.Crane_n - 1] = 0.0;
                    }
                    for (int i = 0; i < cData1.Crane_n - 1; i++)
                    {
                        strtk = strtk + Tk[i].ToString("f3") + "  ";
                        Tk[i] = Tk[i] / 1000.0;
                    }
                    text = text + "\r" + "4竖向荷载序列为:" + strak;
                    text = text + "\r" + "4横向向荷载序列为:" + strHk;
                    text = text + "\r" + "4荷载间距序列为:" + strtk;
                    // Here the analysis writes the standard values directly into maxMk and maxVk,
                    // with no scaling as in the one-crane case.
                    CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, aAk, Tk);
                    beam.Calc(ref maxMk, ref maxVk, ref maxdelta);
                    CraneDLL.CraneBeamNet beam1 = new CraneDLL.CraneBeamNet(L, aH, Tk);
                    beam1.Calc(ref maxHkM, ref maxHkV, ref K);
                    text = text + "\r" + "4按一台最大吨位吊车计算得竖向最大弯矩：M<sub>max0</sub>=" + maxMk.ToString("f3") + "kN.m";
                    text = text + "\r" + "4竖向最大剪力：V<sub>max0</sub>=" + maxVk.ToString("f3") + "kN";
                    text = text + "\r" + "4按一台最大吨位吊车计算得横向最大弯矩：M<sub>h0</sub>=" + maxHkM.ToString("f3") + "kN.m";
                    text = text + "\r" + "4横向最大剪力：V<sub>h0</sub>=" + maxHkV.ToString("f3") + "kN";
                }
                else
                {
                    aAk = new double[cData2.Crane_n];
                    Tk = new double[cData2.Crane_n];
                    aH = new double[cData2.Crane_n];
                    string strak = "";
                    string strHk = "";
                    string strtk = "";
                    for (int i = 0; i < cData2.Crane_n; i++)
                    {
                        aAk[i] = qu2;
                        aH[i] = H21;
                        strak = strak + aAk[i].ToString("f3") + "  ";
                        strHk = strHk + aH[i].ToString("f3") + "  ";
                    }
                    if (cData2.Crane_W0 == 0.0 && cData2.Crane_W1 == 0.0)
                    {
                        Tk[0] = cData2.Crane_W;
                        Tk[1] = 0.0;
                    }
                    if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 == 0.0)
                    {
                        for (int i = 0; i < cData2.Crane_n / 2 - 1; i++)
                        {
                            Tk[i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                            Tk[cData2.Crane_n - 2 - i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                        }
                        Tk[cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                        Tk[cData2.Crane_n - 1] = 0.0;
                    }
                    if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 != 0.0)
                    {
                        for (int i = 0; i < cData2.Crane_n / 2; i++)
                            Tk[2 * i] = cData2.Crane_W1;
                        Tk[cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                        for (int i = 0; i < cData2.Crane_n / 2 / 2 - 1; i++)
                        {
                            double ddd = (cData2.Crane_W - cData2.Crane_W0 - cData2.Crane_n / 2 * cData2.Crane_W1) / (cData2.Crane_n / 2 - 2);
                            Tk[2 * i + 1] = ddd;
                            Tk[2 * (cData2.Crane_n / 2 - 2 - i) + 1] = ddd;
                        }
                        Tk[cData2.Crane_n - 1] = 0.0;
                    }
                    for (int i = 0; i < cData2.Crane_n  - 1; i++)
                    {
                        strtk = strtk + Tk[i].ToString("f3") + "  ";
                        Tk[i] = Tk[i] / 1000.0;
                    }
                    text = text + "\r" + "4竖向荷载序列为:" + strak;
                    text = text + "\r" + "4横向向荷载序列为:" + strHk;
                    text = text + "\r" + "4荷载间距序列为:" + strtk;
                    CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, aAk, Tk);
                    beam.Calc(ref maxMk, ref maxVk, ref maxdelta);
                    CraneDLL.CraneBeamNet beam1 = new CraneDLL.CraneBeamNet(L, aH, Tk);
                    beam1.Calc(ref maxHkM, ref maxHkV, ref K);
                    text = text + "\r" + "4按一台最大吨位吊车计算得竖向最大弯矩：M<sub>max0</sub>=" + maxMk.ToString("f3") + "kN.m";
                    text = text + "\r" + "4竖向最大剪力：Vmax0=" + maxVk.ToString("f3") + "kN";
                    text = text + "\r" + "4按一台最大吨位吊车计算得横向最大弯矩：M<sub>h0</sub>=" + maxHkM.ToString("f3") + "kN.m";
                    text = text + "\r" + "4横向最大剪力：V<sub>h0</sub>=" + maxHkV.ToString("f3") + "kN";
                }
                text = text + "\r" + "4再取两台吊车计算";
                //-=======计算两台吊车时的内力===========
                aA = new double[cData1.Crane_n + cData2.Crane_n];
                // Combined train as in setsec: crane 1's wheels, the gap between the cranes, then
                // crane 2's wheels, each crane with its own design vertical and horizontal loads.
                T = new double[cData1.Crane_n + cData2.Crane_n];
                aH = new double[cData1.Crane_n + cData2.Crane_n];
                string stra1 = "";
                string strH1 = "";
                string strt1 = "";
                for (int i = 0; i < cData1.Crane_n; i++)
                {
                    aA[i] = qu1;
                    aH[i] = H1;
                    stra1 = stra1 + aA[i].ToString("f3") + "  ";
                    strH1 = strH1 + aH[i].ToString("f3") + "  ";
                }
                for (int i = cData1.Crane_n; i < cData1.Crane_n + cData2.Crane_n; i++)
                {
                    aA[i] = qu21;
                    aH[i] = H2;
                    stra1 = stra1 + aA[i].ToString("f3") + "  ";
                    strH1 = strH1 + aH[i].ToString("f3") + "  ";
                }
                if (cData1.Crane_W0 == 0.0 && cData1.Crane_W1 == 0.0)
                    T[0] = cData1.Crane_W;
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2 - 1; i++)
                    {
                        T[i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        T[cData1.Crane_n - 2 - i] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                }
                if (cData1.Crane_W0 != 0.0 && cData1.Crane_W1 != 0.0)
                {
                    for (int i = 0; i < cData1.Crane_n / 2; i++)
                        T[2 * i] = cData1.Crane_W1;
                    T[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    for (int i = 0; i < cData1.Crane_n / 2 / 2 - 1; i++)
                    {
                        double ddd = (cData1.Crane_W - cData1.Crane_W0 - cData1.Crane_n / 2 * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        T[2 * i + 1] = ddd;
                        T[2 * (cData1.Crane_n / 2 - 2 - i) + 1] = ddd;
                    }
                }
                // Gap between the cranes from their widths, as in setsec.
                T[cData1.Crane_n - 1] = (cData1.Crane_BB - cData1.Crane_W) / 2.0 +
                    (cData2.Crane_BB - cData2.Crane_W) / 2.0;
                if (cData2.Crane_W0 == 0.0 && cData2.Crane_W1 == 0.0)
                {
                    T[cData1.Crane_n] = cData2.Crane_W;
                    T[cData1.Crane_n + 1] = 0.0;
                }
                if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 == 0.0)
                {
                    for (int i = 0; i < cData2.Crane_n / 2 - 1; i++)
                    {
                        T[cData1.Crane_n + i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                        T[cData1.Crane_n + cData2.Crane_n - 2 - i] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                    }
                    T[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                    T[cData1.Crane_n + cData2.Crane_n - 1] = 0.0;
                }
                if (cData2.Crane_W0 != 0.0 && cData2.Crane_W1 != 0.0)
                {
                    for (int i = 0; i < cData2.Crane_n / 2; i++)
                        T[cData1.Crane_n + 2 * i] = cData2.Crane_W1;
                    T[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                    for (int i = 0; i < cData2.Crane_n / 2 / 2 - 1; i++)
                    {
                        double ddd = (cData2.Crane_W - cData2.Crane_W0 - cData2.Crane_n / 2 * cData2.Crane_W1) / (cData2.Crane_n / 2 - 2);
                        T[cData1.Crane_n + 2 * i + 1] = ddd;
                        T[cData1.Crane_n + 2 * (cData2.Crane_n / 2 - 2 - i) + 1] = ddd;
                    }
                    T[cData1.Crane_n + cData2.Crane_n - 1] = 0.0;
                }
                for (int i = 0; i < cData1.Crane_n + cData2.Crane_n - 1; i++)
                {
                    strt1 = strt1 + T[i].ToString("f3") + "  ";
                    T[i] = T[i] / 1000.0;
                }
                text = text + "\r" + "4竖向荷载序列为:" + stra1;
                text = text + "\r" + "4横向向荷载序列为:" + strH1;
                text = text + "\r" + "4荷载间距序列为:" + strt1;
                // ===== 计算 =======
                CraneDLL.CraneBeamNet beam01 = new CraneDLL.CraneBeamNet(L, aA, T);
                beam01.Calc(ref maxM, ref maxV, ref maxdelta);
                // maxVm comes from the two-crane design run.
                beam01.GetMaxVatMaxM(ref maxVm);
                CraneDLL.CraneBeamNet beam11 = new CraneDLL.CraneBeamNet(L, aH, T);
                beam11.Calc(ref maxHM, ref maxHV, ref K);
                text = text + "\r" + "4按移动荷载序列计算得竖向最大弯矩：M<sub>max</sub>=" + maxM.ToString("f3") + "kN.m";
                text = text + "\r" + "4竖向最大剪力：V<sub>max</sub>=" + maxV.ToString("f3") + "kN";
                text = text + "\r" + "4按移动荷载序列计算得横向最大弯矩：M<sub>h</sub>=" + maxHM.ToString("f3") + "kN.m";
                text = text + "\r" + "4横向最大剪力：V<sub>h</sub>=" + maxHV.ToString("f3") + "kN";

            }
            //  ====考虑构件自重，适当放大竖向内力====
            double fcoe = 1.03;
            // Span factor as in setsec. Here the additional moment and shear are multiplied by 1.4
            // before being added, and maxVm gets the same treatment as maxV.
            if (L > 6.0 && L <= 12.0) fcoe = 1.04;
            if (L > 12.0 && L <= 15.0) fcoe = 1.05;
            if (L > 15.0 && L < 18.0) fcoe = 1.06;
            if (L >= 18.0) fcoe = 1.07;

            maxM = maxM * fcoe+adM*1.4;
            maxV = maxV * fcoe+adV*1.4;
            maxVm = maxVm * fcoe+adV*1.4;
            text = text + "\r" + "4考虑一些构件自重，竖向内力放大，系数取为" + fcoe.ToString("f3");
            text = text + "\r" + "4放大后的弯矩叠加上附加弯矩最后为" + maxM.ToString("f3") + "kN.m";
            text = text + "\r" + "5剪力最后为：V<sub>max</sub>=" + maxV.ToString("f3") + "kN";

            double MM = 0.0; // 制动桁架在吊车梁上翼缘产生的局部弯矩
            double MM1 = 0.0;
            // With a truss brake system, the top flange spans between truss nodes and takes a
            // local horizontal moment. Node spacing is taken as the stiffener spacing Sec_S.
            // Cranes of 75 t or more, or grade 3, use H1·a/3; the others use H1·a/4. H1 20 kN and
            // Sec_S 1500 mm give 20*1.5/4 = 7.5 kN·m.
            if (sys == 2 || sys == 4)
            {
                if (cData1.Crane_G >= 75.0 || cData1.Crane_Grade == 3)
                {
                    MM = H1 * cSec.Sec_S / 1000.0 / 3.0;
                    if (cData1.Crane_Grade > 1)
                    {
                        text = text + "\r" + "4根据手册公式8-20得:";
                        text = text + "\r" + "8SUBP(M,H,')#=#SUB(H,k)*a/3;8-20";
                    }
                    else
                    {
                        text = text + "\r" + "4根据手册公式8-19得:";
                        text = text + "\r" + "8SUBP(M,H,')#=#H*a/3;8-19";
                    }
                    if (!is_simple)
                        text = text + "\r" + "8SUBP(M,H,')#=#" + ftostr(H1) + ftostr((cSec.Sec_S / 1000.0))+"/3#=#" + ftostr(MM) + "#kN;";
                }
                else
                {
                    MM = H1 * cSec.Sec_S / 1000.0 / 4.0;
                    if (cData1.Crane_Grade > 1)
                    {
                        text = text + "\r" + "4根据手册公式8-22得:";
                        text = text + "\r" + "8SUBP(M,H,')#=#SUB(H,k)*a/4;8-22";
                    }
                    else
                    {
                        text = text + "\r" + "4根据手册公式8-21得:";
                        text = text + "\r" + "8SUBP(M,H,')#=#H*a/4;8-21";
                    }
                    if (!is_simple)
                        text = text + "\r" + "8SUBP(M,H,')#=#" + ftostr(H1) + "*" + ftostr((cSec.Sec_S / 1000.0))+"/4#=#" + ftostr(MM) + "#kN;";
                }
                text = text + "\r" + "5吊车1在横向水平荷载下制动桁架在吊车梁上翼缘产生局部弯矩为：" + MM.ToString("f3") + "kN.m";
                if (n == 2)
                {
                    if (cData2.Crane_G >= 75.0 || cData2.Crane_Grade == 3)
                    {
                        MM1 = H2 * cSec.Sec_S / 1000.0 / 3.0;
                        if (cData2.Crane_Grade > 1)
                        {
                            text = text + "\r" + "4根据手册公式8-20得:";
                            text = text + "\r" + "8SUBP(M,H,')#=#SUB(H,k)*a/3;8-20";
                        }
                        else
                        {
                            text = text + "\r" + "4根据手册公式8-19得:";
                            text = text + "\r" + "8SUB(M,H)#=#H*a/3;8-19";
                            text = text + "\r" + "8SUBP(M,H,')#=#H*a/3;8-19";
                        }
                        if (!is_simple)
                            text = text + "\r" + "8SUBP(M,H,')#=#" + ftostr(H2) + ftostr((cSec.Sec_S / 1000.0))+"/3#=#" + ftostr(MM1) + "#kN;";
                    }
                    else
                    {
                        MM1 = H2 * cSec.Sec_S / 1000.0 / 4.0;
                        if (cData2.Crane_Grade > 1)
                        {
                            text = text + "\r" + "4根据手册公式8-22得:";
                            text = text + "\r" + "8SUBP(M,H,')#=#SUB(H,k)*a/4;8-22";
                        }
                        else
                        {
                            text = text + "\r" + "4根据手册公式8-21得:";
                            text = text + "\r" + "8SUB(M,H)#=#H*a/4;8-21";
                            text = text + "\r" + "8SUBP(M,H,')#=#H*a/4;8-21";
                            if (!is_simple)
                                text = text + "\r" + "8SUBP(M,H,')#=#" + ftostr(H2) + ftostr((cSec.Sec_S / 1000.0))+"/4#=#" + ftostr(MM1) + "#kN;";
                        }
                    }
                    text = text + "\r" + "5吊车2在横向水平荷载下制动桁架在吊车梁上翼缘产生局部弯矩为：" + MM1.ToString("f3") + "kN.m";
                }
                // The larger of the two cranes' local moments goes into the stress check.
                if (MM1 > MM) MM = MM1;
            }
            // ===== 截面特性计算
            text = text + "\r" + "3截面特性";
            // Section properties in mm, measured from the top edge down. B and T1 are the top
            // flange width and thickness, C and D the bottom flange's, d the web thickness and h0
            // the clear web height.
            double B = cSec.Sec_B1; double T1 =cSec.Sec_Tf1; double C = cSec.Sec_B2; double D = cSec.Sec_Tf2;
            double d = cSec.Sec_Tw; double h = cSec.Sec_H; double h0=h-T1-D;
            double A = B*T1+h0*d+C*D;
            // Mass per metre from the area in mm² and a steel density of 7.85 g/cm³: 12000 mm²
            // gives 94.2 kg/m.
            double M0 =A*7.85/1000.0;
            // y is the neutral axis's distance from the top edge: the plates' first moments
            // divided by the total area.
            double y = (B*T1*T1/2.0+h0*d*(T1+h0/2.0)+C*D*(T1+h0+D/2.0))/A;
            // Gross inertia about the horizontal axis, by the parallel-axis rule for each of the
            // three plates.
            double Ix=B*T1*T1*T1/12.0+B*T1*(y-T1/2.0)*(y-T1/2.0)+d*h0*h0*h0/12.0+h0*d*(T1+h0/2.0-y)*(T1+h0/2.0-y)+C*D*D*D/12.0+C*D*(T1+h0+D/2.0-y)*(T1+h0+D/2.0-y);
            // The net inertia removes two holes of diameter Sec_d1 and one of diameter Sec_d2
            // through the top flange, each taken at the flange's mid-thickness. Zero diameters
            // leave it equal to Ix.
            double Ix1=Ix-2*T1*cSec.Sec_d1*(y-T1/2)*(y-T1/2)-T1*cSec.Sec_d2*(y-T1/2)*(y-T1/2);
            // Net moduli for the top edge (divided by y) and the bottom edge (divided by h - y).
            double Wx=Ix/y; double Wnx1=Ix1/y; double Wnx2=Ix1/(h-y); 
            // Net area of the top flange, with the same holes removed.
            double An1 = B*T1-2*T1*cSec.Sec_d1-T1*cSec.Sec_d2;
            // Top flange inertia about the vertical axis, minus the two Sec_d1 holes at ±Sec_e1
            // and the Sec_d2 hole at Sec_e2; the holes' own inertia is neglected. Wny1 divides it
            // by half the flange width.
            double Iy1=T1*B*B*B/12.0-2*T1*cSec.Sec_d1*cSec.Sec_e1*cSec.Sec_e1-T1*cSec.Sec_d2*cSec.Sec_e2*cSec.Sec_e2;
            double Wny1=Iy1*2.0/B;
            double Ixz=Ix;
            // sx is the first moment of the area above the neutral axis, used for the support
            // shear. sx1 covers only the top flange, for the shear at the web top. sx2 is the
            // bottom flange's, for the support weld.
            double sx=B*T1*(y-T1/2.0)+d*(y-T1)*(y-T1)/2.0;
            double sx1=B*T1*(y-T1/2.0);
            double sx2= C*D*(h-y-D/2.0); 
            // b is the web height used at the support. It equals h0 unless the girder is reduced
            // there.
            double b=h0;

            // ==========变截面支座处===========
            if (cSec.Sec_Var == 1)
            {
                // With a reduced support section, b becomes the web height at the support height
                // Sec_Dh. The support inertia and first moments are recomputed about that
                // section's own neutral axis y1.
                b=cSec.Sec_Dh-T1-D;
                double Az=B*T1+b*d+C*D;
                double y1=(B*T1*T1/2.0+b*d*(T1+b/2.0)+C*D*(T1+b+D/2.0))/Az;
                Ixz=B*T1*T1*T1/12.0+B*T1*(y1-T1/2.0)*(y1-T1/2.0)+d*b*b*b/12.0+b*d*(T1+b/2.0-y1)*(T1+b/2.0-y1)+C*D*D*D/12.0+C*D*(T1+b+D/2.0-y1)*(T1+b+D/2.0-y1);
                sx=B*T1*(y1-T1/2.0)+d*(y1-T1)*(y1-T1)/2.0;
                sx2=C*D*(h-y1-D/2.0);
            }
            text = text + "\r" + "5截面积: " + A.ToString("f3") + "mm²";
            text = text + "\r" + "5重量: " + M0.ToString("f3") + "kg/m";
            text = text + "\r" + "5中性轴到上翼缘距离: " + y.ToString("f3") + "mm";
            text = text + "\r" + "5惯性矩I<sub>x</sub>: " + Ix.ToString("f3") + "mm⁴";
            text = text + "\r" + "5净截面惯性矩I<sub>xn</sub>: " + Ix1.ToString("f3") + "mm⁴";
            text = text + "\r" + "5上翼缘净截面抵抗矩W<sub>xn1</sub>: " + Wnx1.ToString("f3") + "mm³";
            text = text + "\r" + "5下翼缘净截面抵抗矩W<sub>xn2</sub>: " + Wnx2.ToString("f3") + "mm³";
            text = text + "\r" + "5上翼缘净截面积: " + An1.ToString("f3") + "mm²";
            text = text + "\r" + "5上翼缘对y轴净截面惯性矩I<sub>yn</sub>: " + Iy1.ToString("f3") + "mm⁴";
            text = text + "\r" + "5上翼缘对y轴净截面抵抗矩W<sub>yn</sub>: " + Wny1.ToString("f3") + "mm³";
            text = text + "\r" + "5支座处惯性矩: " + Ixz.ToString("f3") + "mm⁴";
            text = text + "\r" + "5支座处中性轴外面积矩: " + sx.ToString("f3") + "mm³";

            // Properties of the combined horizontal section formed by the top flange and the brake
            // structure. Wny and w are set only for sys 1 and 3, Iy0 for all four systems, and A1
            // feeds the bolt spacing.
            double Wny = 0.0;double Iy0=0.0;
            double A1 = 0.0;double w=0.0;
            if (sys == 1)
            {
                // Combined area: the net top flange, the plate B·T and the edge beam. S is the
                // centroid's distance from the girder centre, with the plate centre at c and the
                // edge beam at bd.S from the girder centre.
                A1 = An1 + bd.B * bd.T + bd.be_sec.sec_Ret.o_Area;
                double S = (bd.B*bd.T*bd.c+bd.be_sec.sec_Ret.o_Area*bd.S)/A1;
                // Parallel-axis sum about the combined centroid. Wny is taken at the girder's
                // outer flange edge, S + B/2 away, and w at the edge beam, bd.S - S away.
                Iy0= Iy1+An1*S*S+bd.T*bd.B*bd.B*bd.B/12.0+bd.T*bd.B*(bd.c-S)*(bd.c-S)+bd.be_sec.sec_Ret.o_Iy+bd.be_sec.sec_Ret.o_Area*(bd.S-S)*(bd.S-S);
                Wny=Iy0/(S+B/2.0);         
                w=Iy0/(bd.S-S);
                // A1 is reused as the first moment B·T1·S of the top flange about the combined
                // centroid, which the bolt spacing formula needs.
                A1 = B * T1 * S;
                text = text + "\r" + "4制动梁对y1轴净截面抵抗矩W<sub>yn1</sub>: " + Wny.ToString("f3") + "mm³";
            }
            if (sys == 3)
            {
                A1 = An1 + abd.B * abd.T + abd.u_sec.sec_Ret.o_Area;
                double S = (abd.B * abd.T * abd.c + abd.u_sec.sec_Ret.o_Area * abd.S) / A1;
                Iy0 = Iy1 + An1 * S * S + abd.T * abd.B * abd.B * abd.B / 12.0 + abd.T * abd.B * (abd.c - S) * (abd.c - S) + abd.u_sec.sec_Ret.o_Iy + abd.u_sec.sec_Ret.o_Area * (abd.S - S) * (abd.S - S);
                Wny = Iy0 / (S + B / 2.0);
                w = Iy0 / (abd.S - S);
                A1 = B * T1 * S;
                text = text + "\r" + "4制动梁对y1轴净截面抵抗矩<sub>Wyn1</sub>: " + Wny.ToString("f3") + "mm³";
            }
            // Truss systems: only the flange and the edge beam or chord form the horizontal
            // section, since there is no plate.
            if (sys == 2)
            {
                A1 = An1 + td.be_sec.sec_Ret.o_Area;
                // S is the centroid's offset toward the edge beam, which lies at td.S from the
                // girder centre.
                double S = td.be_sec.sec_Ret.o_Area * td.S / A1;
                Iy0=Iy1+An1*S*S+td.be_sec.sec_Ret.o_Iy+td.be_sec.sec_Ret.o_Area*(td.S-S)*(td.S-S);
            }
            if (sys == 4)
            {
                A1 = An1 + atd.u_sec.sec_Ret.o_Area;
                double S = atd.u_sec.sec_Ret.o_Area * atd.S / A1;
                Iy0 = Iy1 + An1 * S * S + atd.u_sec.sec_Ret.o_Iy + atd.u_sec.sec_Ret.o_Area * (atd.S - S) * (atd.S - S);
            }
            // ======= 进行内力验算==============
            text = text + "\r" + "3强度计算";
            double sig = 0.0;
            if (sys == 0)
            {
                text = text + "\r" + "41、上翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-28得:";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),u)+SUB(M,H)/SUB(W,ny)#≤f;8-28";
                // Without a brake structure, the horizontal moment is resisted by the top flange
                // alone (Wny1). Moments in kN·m times 1e6 over moduli in mm³ give MPa.
                sig = maxM * 1000000.0 / Wnx1 + maxHM * 1000000.0 / Wny1;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wnx1) + ")+" + ftostr(maxHM * 1000000.0) + "/(" + ftostr(Wny1) + ")#=#" + ftostr(sig) + "#Mpa;";
                text = text + "\r" + "5上翼缘正应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a上翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5上翼缘正应力计算满足！";
                text = text + "\r" + "\r" + "42、下翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-31得:";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),d)#≤f;8-31";
                double sigb = 0.0;
                sigb = maxM * 1000000.0 / Wnx2;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wnx1) + ")#=#" + ftostr(sigb) + "#Mpa;";
                text = text + "\r" + "5下翼缘正应力σ=" + sigb.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sigb / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sigb) > mm.Mat_f) 
                    text = text + "\r" + "a下翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5下翼缘正应力计算满足！";
            }
            if (sys == 1 || sys == 3)
            {
                text = text + "\r" + "41、上翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-29得:";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),u)+SUB(M,H)/SUB(W,ny)#≤f;8-29";
                // With a brake plate, the horizontal moment uses the combined modulus Wny.
                sig = maxM * 1000000.0 / Wnx1 + maxHM * 1000000.0 / Wny;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wnx1) + ")+" + ftostr(maxHM * 1000000.0) + "/(" + ftostr(Wny) + ")#=#" + ftostr(sig) + "#Mpa;";
                text = text + "\r" + "5上翼缘正应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f) 
                    text = text + "\r" + "a上翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5上翼缘正应力计算满足！";
                text = text + "\r" + "\r" + "42、下翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-31得:";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),d)#≤f;8-31";
                double sigb = 0.0;
                sigb = maxM * 1000000.0 / Wnx2;
                if (!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM * 1000000.0) + "/(" + ftostr(Wnx2) + ")#=#" + ftostr(sigb) + "#Mpa;";
                text = text + "\r" + "5下翼缘正应力σ=" + sigb.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sigb / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sigb) > mm.Mat_f) 
                    text = text + "\r" + "a下翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5下翼缘正应力计算满足！";
            }
            if (sys == 2 || sys == 4)
            {
                double dist = 0.0;
                if (sys == 2) dist = td.S;
                if (sys == 4) dist = atd.S;
                text = text + "\r" + "41、上翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-30得:";
                text = text + "\r" + "4假设制动桁架的间隔与腹板横向加劲间距相等";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),u)+SUB(M,H)/SUB(W,ny)+SUB(N,H)/SUB(A,n)#≤f;8-30";
                // With a truss, the top flange also carries the chord force maxHM·1e6/dist, in N
                // with dist in mm, over its net area, and the local moment MM over Wny1.
                sig = maxM * 1000000.0 / Wnx1 + MM * 1000000.0 / Wny1 + maxHM * 1000000.0 / An1 / dist;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wnx1) + ")+" + ftostr(maxHM * 1000000.0) + "/(" + ftostr(An1 / dist) + ")#=#" + ftostr(sig) + "#Mpa;";
                text = text + "\r" + "5上翼缘正应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f) 
                    text = text + "\r" + "a上翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5上翼缘正应力计算满足！";
                text = text + "\r" + "\r" + "42、下翼缘正应力计算:";
                text = text + "\r" + "4根据手册公式8-31得:";
                text = text + "\r" + "8σ#=#SUB(M,max)/SUP(SUB(W,nx),d)#≤f;8-31";
                sig = maxM * 1000000.0 / Wnx2;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wnx1) + ")#=#" + ftostr(sig) + "#Mpa;";
                text = text + "\r" + "5下翼缘正应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f) 
                    text = text + "\r" + "a下翼缘正应力计算不满足！！！";
                else
                    text = text + "\r" + "5下翼缘正应力计算满足！";
            }

            double taou = 0.0;
            text = text + "\r" + "\r" + "43、支座处剪应力:";
            text = text + "\r" + "4按平板式支座根据手册公式3-3得:";
            text = text + "\r" + "8τ=#SUB(V,max)S/(I#SUB(t,w))#≤#SUB(f,v);3-3";
            // Support shear for a flat bearing: V·S/(I·t), with the support section's inertia and
            // first moment.
            taou = maxV*1000.0*sx/Ixz/d;
            if(!is_simple)
                text = text + "\r" + "8SUB(σ,τ)#=#"+ftostr(maxV*1000.0)+"*"+ftostr(sx)+"/("+ftostr(Ixz)+"*"+ftostr(d)+")#=#"+ftostr(taou)+"#Mpa;";
            text = text + "\r" + "5按平板式支座处截面剪应力τ=" + taou.ToString("f3") + "Mpa,应力比为" + (Math.Abs(taou / mm.Mat_fv)).ToString("f3");
            if (Math.Abs(taou) > mm.Mat_fv) 
                text = text + "\r" + "a按平板式支座剪应力计算不满足！！！";
            else
                text = text + "\r" + "5按平板式支座剪应力计算满足！";
            text = text + "\r" + "4按突缘支座根据手册公式8-32得:";
            text = text + "\r" + "8τ=#1.2#SUB(V,max)/(SUB(h,0)#SUB(t,w))#≤#SUB(f,v);8-32";
            // Bearing-end support: 1.2·V over the support web area b·d.
            taou = 1.2 * maxV * 1000.0 / b / d;
            if(!is_simple)
                text = text + "\r" + "8τ=#1.2*" + ftostr(maxV * 1000.0) + "/(" + ftostr(b) + "*" + ftostr(d) + ")#=#" + ftostr(taou) + "#Mpa;";
            text = text + "\r" + "5按突缘支座处截面剪应力τ=" + taou.ToString("f3") + "Mpa,应力比为" + (Math.Abs(taou / mm.Mat_fv)).ToString("f3");
            if (Math.Abs(taou) > mm.Mat_fv) 
                text = text + "\r" + "a按突缘支座剪应力计算不满足！！！";
            else
                text = text + "\r" + "5按突缘支座剪应力计算满足！";

            // ================腹板局部压应力===============
            double sigm = 0.0; double sigm0 = 0.0;
            double alpha = 1.0;

             double c = 0.0;
            text = text + "\r" + "\r" + "44、腹板局部压应力:";
            alpha = 1.0;
            double beta = 0.0;
            // Local compression under one wheel, with ψ 1.35 for a grade above 1 and a spread
            // length of 50 + 5·T1 + 2·rail height. T1 20 mm and a 130 mm rail give 410 mm, so 300
            // kN on a 10 mm web with ψ 1 gives 73.2 MPa.
            if (cData1.Crane_Grade > 1) alpha = 1.35;
            c = 50.0 + 5.0 * T1 + 2.0 * cData1.Crane_h;
            text = text + "\r" + "4根据手册公式3-4得:";
            text = text + "\r" + "8SUB(σ,c)#=#SUB(φ,F)/(SUB(l,z)#SUB(t,w))#≤#SUB(f,v);3-4";
            sigm = qu1 * 1000.0 * alpha / d / c;
            // beta is the same stress without ψ. It is what the web buckling checks receive as the
            // local compressive stress.
            beta = qu1 * 1000.0  / d / c;
            if(!is_simple)
                text = text + "\r" + "8SUB(σ,c)#=#" + ftostr(qu1 * 1000.0) + "*" + ftostr(alpha) + "/(" + ftostr(d) + "*" + ftostr(c) + ")#=#" + ftostr(sigm) + "#Mpa;";
            text = text + "\r" + "5吊车1作用下腹板局部压应力σ<sub>c</sub>=" + sigm.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sigm / mm.Mat_f)).ToString("f3");
            if (n == 2)
            {
                alpha = 1.0;
                if (cData2.Crane_Grade > 1) alpha = 1.35;
                c = 50.0 + 5.0 * T1 + 2.0 * cData2.Crane_h;
                text = text + "\r" + "4根据手册公式3-4得:";
                text = text + "\r" + "8SUB(σ,c)#=#SUB(φ,F)/(SUB(l,z)#SUB(t,w))#≤#SUB(f,v);3-4";
                sigm0 = qu21 * 1000.0 * alpha / d / c;
                double beta0 = qu21 * 1000.0  / d / c;
                if(!is_simple)
                    text = text + "\r" + "8SUB(σ,c)#=#" + ftostr(qu21 * 1000.0) + "*" + ftostr(alpha) + "/(" + ftostr(d) + "*" + ftostr(c) + ")#=#" + ftostr(sigm0) + "#Mpa;";
                text = text + "\r" + "5吊车2作用下腹板局部压应力σ<sub>c</sub>=" + sigm0.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sigm0 / mm.Mat_f)).ToString("f3");
                // With two cranes, the larger stress and the larger beta govern.
                if (sigm0 > sigm) sigm = sigm0;
                if (beta0 > beta) beta = beta0;
            }
            if (Math.Abs(sigm) > mm.Mat_f)
                text = text + "\r" + "a腹板局部压应力计算不满足！！！";
            else
                text = text + "\r" + "5腹板局部压应力计算满足！";
            text = text + "\r" + "\r" + "45、腹板计算高度处折算应力:";
            text = text + "\r" + "4根据规范公式4.1.4-1,这里按最大弯矩处计算,得:";
            text = text + "\r" + "8ROOT(SUP(σ,2)+SUP(SUB(σ,c),2)-σ#SUB(σ,c)+3#SUP(τ,2))#≤#SUB(β,1)#f;4.1.4-1";
            // Reduced stress at the web top edge in the maximum-moment section. It combines the
            // bending stress at y - T1 from the axis using the net inertia, the local compression,
            // and the shear from maxVm with the top flange's first moment. The limit is 1.1f.
            double sigma1 = sigm;
            double taom = maxVm * 1000.0 * sx1 / Ix / d;
            double sigk = maxM * 1000000.0*(y-T1)/Ix1;
            double sigma = Math.Sqrt(sigk * sigk + sigma1 * sigma1-sigk*sigma1+ 3.0* taom * taom);
            if(!is_simple)
                text = text + "\r" + "8SUB(σ,f)#=#ROOT(" + ftostr(sigk) + "*" + ftostr(sigk) + "+"+ftostr(sigma1)+"*"+ftostr(sigma1)+"-"+ftostr(sigk) + "*" + ftostr(sigma1) + "+3*"+ftostr(taom)+"*"+ftostr(taom)+")#=#"+ftostr(sigma)+"#Mpa;";
            text = text + "\r" + "5腹板计算高度处折算应σ<sub>f</sub>=" + sigma.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sigma / mm.Mat_f / 1.1)).ToString("f3");
            if (Math.Abs(sigma) > mm.Mat_f * 1.1)
                text = text + "\r" + "a腹板计算高度处折算应力计算不满足！！！";
            else
                text = text + "\r" + "5腹板计算高度处折算应力计算满足！";
            // 疲劳强度验算
            if(cData1.Crane_Grade >1 || n==2 && cData2.Crane_Grade >1)
            {
                text = text + "\r" + "\r" + "46、疲劳强度验算:";
                // Fatigue is checked only if some crane's grade is above 1. The equivalent factor
                // is 0.8, or 1.0 when such a crane is type 4. Each stress range is multiplied by
                // it and compared with 118, 103 and 59 MPa.
                double tw=0.8;
                text = text + "\r" + "4依据是规范公式6.2.3:";
                text = text + "\r" + "9./members/img/GB50017_6_2_3.GIF;6.2.3";
                if ((cData1.Crane_Grade > 1 && cData1.Crane_Type == 4) || (n == 2 && cData2.Crane_Grade > 1 && cData2.Crane_Type == 4))
                    tw = 1.0;
                text = text + "\r" + "4根据规范表6.2.3-1得欠载效应的等效系数:" + tw.ToString("f3");
                text = text + "\r" + "4验算的位置有:";
                //  =========1.受拉翼缘与腹板连接处===========
                text = text + "\r" + "4  (1)受拉翼缘与腹板连接处(假定为自动焊)";
                text = text + "\r" + "4根据规范附录E查得构件及连接类别为3类";
                text = text+"\r"+"4根据规范表6.2.3-2查得循环次数n为2000000的容许应力幅为118Mpa";
                // The stress ranges use the standard moment maxMk, here at the bottom
                // flange-to-web junction, h - y - D below the axis.
                double s = maxMk /*使用标准值计算*/* 1000000.0 * (h - y - D) / Ix1;
                text = text + "\r" + "4应力幅为:" + s.ToString("f3") + "Mpa";
                s = s * tw;
                if (Math.Abs(s) > 118.0)
                    text = text + "\r" + "a受拉翼缘与腹板连接处疲劳强度验算不满足！！！";
                else
                    text = text + "\r" + "5受拉翼缘与腹板连接处疲劳强度验算满足！";
                // =============2.横向加劲下端处======
                text = text + "\r" + "4  (2)横向加劲下端处(下翼缘与腹板连接处往上50mm,假定为手工焊)";
                text = text + "\r" + "4根据规范附录E查得构件及连接类别为4类";
                text = text + "\r" + "4根据规范表6.2.3-2查得循环次数n为2000000的容许应力幅为103Mpa";
                // Checked 50 mm higher, at the lower end of the transverse stiffeners.
                s = maxMk * 1000000.0 * (h - y - D - 50.0) / Ix1;
                text = text + "\r" + "4应力幅为:" + s.ToString("f3") + "Mpa";
                s = s * tw;
                if (Math.Abs(s) > 103.0)
                    text = text + "\r" + "a横向加劲下端处疲劳强度验算不满足！！！";
                else
                    text = text + "\r" + "5横向加劲下端处疲劳强度验算满足！";
                // ======3.支座处下翼缘与腹板连接处角焊缝
                text = text + "\r" + "4  (3)支座处下翼缘与腹板连接处角焊缝";
                text = text + "\r" + "4根据规范附录E查得构件及连接类别为8类";
                text = text + "\r" + "4根据规范表6.2.3-2查得循环次数n为2000000的容许应力幅为59Mpa";
                text = text + "\r" + "4假定焊缝高与腹板厚度相同";
                // Fillet weld shear at the support from maxVk and the bottom flange's first
                // moment, shared by two welds of size d.
                s = maxVk*1000.0*sx2/2.0/d/Ixz;
                text = text + "\r" + "4应力幅为:" + s.ToString("f3") + "Mpa";
                s=s*tw;
                if (Math.Abs(s) > 59.0)
                    text = text + "\r" + "a支座处下翼缘与腹板连接处角焊缝疲劳强度验算不满足！！！";
                else
                    text = text + "\r" + "5支座处下翼缘与腹板连接处角焊缝疲劳强度验算满足！";
            }
            // ===============挠度计算=========================
            text = text + "\r" + "3挠度计算";
            double fmax=0.0;
            double w1 = 0.0;
            text = text + "\r" + "41、垂直挠度";
            // Allowable vertical deflection by the governing grade: L/800, L/1000 or L/1200. A
            // crane type up to 1 (every crane's, when there are two) overrides this with L/500.
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 0
                || n == 1 && cData1.Crane_Grade == 0)
            {
                fmax = L*1000.0/800.0;
                text = text + "\r" + "4容许垂直挠度L/800=" + fmax.ToString("f3") + "mm";
            }
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 1
                || n == 1 && cData1.Crane_Grade == 1)
            {
                fmax = L * 1000.0 / 1000.0;
                text = text + "\r" + "4容许垂直挠度L/1000=" + fmax.ToString("f3") + "mm";
            }
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) > 1
                || n == 1 && cData1.Crane_Grade > 1)
            {
                fmax = L * 1000.0 / 1200.0;
                text = text + "\r" + "4容许垂直挠度L/1200=" + fmax.ToString("f3") + "mm";
            }
            // ===== 不安排轨道的情况
            if (n == 2 && Math.Max(cData1.Crane_Type, cData2.Crane_Type) <= 1 || n == 1 && cData1.Crane_Type <= 1)
            {
                fmax = L * 1000.0 / 500.0;
                text = text + "\r" + "4容许垂直挠度L/500=" + fmax.ToString("f3") + "mm";
            }
            // Vertical deflection from the amplified standard moment plus adM: M·l²/(10·E·Ix) with
            // E 206000 MPa, in N and mm. For M 500 kN·m, L 6 m and Ix 1e10 mm⁴ this is
            // 500e6*36e6/(10*206000*1e10) = 0.874 mm.
            if (cSec.Sec_Var == 0)
            {
                text = text + "\r" + "4根据手册公式8-36得:";
                text = text + "\r" + "8ν#=#(SUB(M,x)#SUP(l,2))/(10#E#SUB(I,x))#≤#[ν#];8-36";
                w1 = (maxMk*fcoe+adM) * 1000000.0 * L * L * 1000000.0 / 10.0 / 206000.0 / Ix;
                if (!is_simple)
                    text = text + "\r" + "8ν#=#((" + ftostr(maxMk) +"*"+ftostr(fcoe)+"+"+ftostr(adM)+")*1000000.0*" + ftostr(L*1000.0) + "*" + ftostr(L*1000.0) + ")/(" + ftostr(10.0) + "*" + ftostr(206000.0) + "*" + ftostr(Ix) + ")#=#" + ftostr(w1) + "mm;";
            }
            else
            {
                text = text + "\r" + "4根据手册公式8-37得:";
                text = text + "\r" + "8ν#=#(SUB(M,x)#SUP(l,2))/(10#E#SUB(I,x))*(1+3/25*(SUB(I,x)-SUB(SUP(I,'),x))/SUB(I,x))#≤#[ν#];8-37";
                // A reduced support section raises the deflection by the factor 1 + 0.12·(Ix -
                // Ixz)/Ix, which is the 3/25 shown in the formula text.
                w1 = (maxMk * fcoe+adM) * 1000000.0 * L * L * 1000000.0 / 10.0 / 206000.0 / Ix * (1.0 + 0.12 * (Ix - Ixz) / Ix);
                if (!is_simple)
                    text = text + "\r" + "8ν#=#((" + ftostr(maxMk) + "*"+ftostr(fcoe)+"+"+ftostr(adM)+")*1000000.0*" + ftostr(L * 1000.0) + "*" + ftostr(L * 1000.0) + ")/(" + ftostr(10.0) + "*" + ftostr(206000.0) + "*" + ftostr(Ix) + ")*(1+3/25*(" + ftostr(Ix) + "-" + ftostr(Ixz) + ")/(" + ftostr(Ix) + "))#=#" + ftostr(w1) + "mm;";
            }
            text = text + "\r" + "5垂直挠度ν=" + w1.ToString("f3") + "mm,与容许挠度比为" + (Math.Abs(w1 / fmax)).ToString("f3");
            if (Math.Abs(w1) > fmax)
                text = text + "\r" + "a垂直挠度不满足！！！";
            else
                text = text + "\r" + "5垂直挠度满足！";
            // Horizontal deflection is checked only when some crane grade is above 1, against
            // L/2200, and only with a brake structure.
            if (n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) > 1
                || n == 1 && cData1.Crane_Grade > 1)
            {
                text = text + "\r" + "42、水平挠度";
                double fmax1 = 0.0;
                double w11 = 0.0;
                fmax1 = L*1000.0/2200.0;
                text = text + "\r" + "4容许水平挠度L/2200=" + fmax1.ToString("f3") + "mm(假定制动结构的跨度与吊车梁跨度相等)";
                if (sys == 0)
                    text = text + "\r" + "5应该加制动结构！";
                else
                {
                    if (sys == 1 || sys == 3)
                    {

                        // Brake-plate systems use M·l²/(10·E·Iy0) with the combined Iy0 and the
                        // standard horizontal moment; truss systems use l²/8 instead.
                        w11 = maxHkM * 1000000.0 * L * L * 1000000.0 / 10.0 / 206000.0 / Iy0;
                        if(!is_simple)
                            text = text + "\r" + "8SUB(ν,h)#=#(" + ftostr(maxHkM) + "*1000000.0*" + ftostr(L * 1000.0) + "*" + ftostr(L * 1000.0) + ")/(" + ftostr(10.0) + "*" + ftostr(206000.0) + "*" + ftostr(Iy0) + ")#=#" + ftostr(w11) + "mm;";
                    }
                    if (sys == 2 || sys == 4)
                    {

                        w11 = maxHkM*1000000.0*L*L*1000000.0/8.0/206000.0/Iy0;
                        if(!is_simple)
                            text = text + "\r" + "8SUB(ν,h)#=#("+ftostr(maxHkM)+"*1000000.0*"+ftostr(L*1000.0)+"*"+ftostr(L*1000.0)+")/("+ftostr(8.0)+"*"+ftostr(206000.0)+"*"+ftostr(Iy0)+")#=#"+ftostr(w11)+"mm;";
                    }
                    text = text + "\r" + "5水平挠度ν=" + w11.ToString("f3") + "mm,与容许挠度比为" + (Math.Abs(w11 / fmax1)).ToString("f3");
                    if (Math.Abs(w11) > fmax1)
                        text = text + "\r" + "a水平挠度不满足！！！";
                    else
                        text = text + "\r" + "5水平挠度满足！";
                }
            }
            // ====================整体稳定及腹板局部稳定计算==============
            text = text + "\r" + "3稳定计算";
            text = text + "\r" + "5一、整体稳定";
            // Overall stability is skipped when there is any brake structure, or when L·1000/B
            // does not exceed sqrt(235/fy). Otherwise the girder is treated as laterally unbraced
            // over the whole span.
            if (sys != 0 || L*1000.0/B <= Math.Sqrt(235.0 / mm.Mat_fy))
                text = text + "\r" + "5整体稳定不必计算！";
            else
            {
                text = text + "\r" + "4假定吊车梁中间没有侧向支撑点";
                // Iy2 is the whole section's inertia about the vertical axis, and Iy3 and Iy4 are
                // the two flanges'. ηb = 2·αb - 1 with αb = Iy3/(Iy3 + Iy4). It is 0 for equal
                // flanges and positive when the top flange is larger.
                double Iy2 = T1 * B * B * B / 12.0 + D * C * C * C / 12.0 + h0 * d * d * d / 12.0;
                double Iy3 = T1 * B * B * B / 12.0; ;
                double Iy4 = D * C * C * C / 12.0;
                double alpy = Iy3/(Iy3+Iy4);
                double b1=2.0*alpy-1.0;
                // Slenderness λy = l/iy with l in mm. ξ = l·t1/(b1·h) picks βb: 0.73 + 0.18ξ up to
                // 2, otherwise 1.09.
                double i1 = Math.Sqrt(Iy2 / A);
                double lem = L * 1000.0 / i1;
                double len1 = L * 1000.0 * T1/B / h;
                double eta = 1.09;
                if (len1 <= 2.0) eta = ((0.73 + 0.18 * len1));
                // φb from the formula text below. The inner root is sqrt(1 + x²) with x =
                // λy·t1/(4.4h), and the whole is scaled by 235/fy.
                double fai = eta * 4320.0 / lem / lem * A * h / Wx * (Math.Sqrt(1.0 + lem * T1/ 4.4 / h * (lem * T1/ 4.4 / h)) + b1) * (235.0 / mm.Mat_fy);
                text = text + "\r" + "4依据规范附录B公式B.1-1:";
                text = text + "\r" + "8SUB(φ,b)#=#SUB(β,b)#4320/SUBP(λ,y,2)#Ah/SUB(W,x)#(ROOT(1+SUP(((SUB(λ,y)#SUB(t,1))/(4.4#h)),2))+SUB(η,b))#235/SUB(f,y);B.1-1";
                if(!is_simple)
                    text = text + "\r" + "8SUB(φ,b)#=#" + ftostr(eta) + "*4320/SUP(" + ftostr(lem) + ",2)#"+ftostr(A)+"*"+ftostr(h)+"/("+ftostr(Wx)+")*(ROOT(1+SUP(("+ftostr(lem)+"*"+ftostr(T1)+"/(4.4*"+ftostr(h)+")),2))+"+ftostr(b1)+")*235/"+ftostr(mm.Mat_fy)+"#=#"+ftostr(fai)+";";
                // Above 0.6, the factor is replaced by 1.07 - 0.282/φb, at most 1; 0.9 becomes
                // 0.757.
                if (fai > 0.6)
                {
                    text = text + "\r" + "4整体稳定系数为：" + fai.ToString("f3");
                    fai = 1.07 - 0.282 / fai;
                    if (fai > 1.0) fai = 1.0;
                    text = text + "\r" + "4因为系数>0.6，根据规范附录B公式B.1-2得:";
                    text = text + "\r" + "8SUBP(φ,b,')#=1.07-0.282/SUB(φ,b)#≤1.0;B.1-2";
                    text = text + "\r" + "4调整后的整体稳定系数为" + fai.ToString("f3");
                }
                text = text + "\r" + "5整体稳定系数为：" + fai.ToString("f3");
                text = text + "\r" + "4根据手册公式8-33得:";
                text = text + "\r" + "8 SUB(M,x)/(SUB(φ,b)#SUB(W,x))+SUB(M,y)/SUB(W,y)#≤f;8-33";
                // Stability stress: M/(φb·Wx) plus the horizontal moment over the top flange's
                // Wny1.
                sig = maxM * 1000000.0 / Wx / fai + maxHM * 1000000.0 / Wny1;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#" + ftostr(maxM*1000000.0) + "/(" + ftostr(Wx) + "*" + ftostr(fai) + ")+" + ftostr(maxHM*1000000.0) + "/(" + ftostr(Wny1) + ")#=#" + ftostr(sig) + "#Mpa;";
                text = text + "\r" + "5整体稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a整体稳定应力计算不满足！！！";
                else
                    text = text + "\r" + "5整体稳定应力计算满足！";
            }
            text = text + "\r" + "5二、腹板局部稳定";
            // Web slenderness h0/d against 80, 150 or 170, and 250 times sqrt(235/fy). It chooses
            // between stiffeners by detailing only, transverse stiffeners, transverse plus
            // longitudinal stiffeners, or an over-limit message. For fy 235, h0 1200 and a 10 mm
            // web the ratio is 120, which needs transverse stiffeners.
            if (h0 / d <= 80.0 * Math.Sqrt(235.0 / mm.Mat_fy))
                text = text + "\r" + "5按构造配置横向加劲肋！";
            else if (h0 / d > 250.0 * Math.Sqrt(235.0 / mm.Mat_fy))
                text = text + "\r" + "a腹板高厚比超限！！！";
            else if (cData1.Crane_Grade < 2)
                text = text + "\r" + "4说明：对轻中级工作制吊车梁在计算腹板的局部稳定时，吊车轮压设计值可乘以折减系数0.9；但本计算书中没有采取折减。";
            // The upper limit for transverse stiffeners alone is 170 with a brake structure and
            // 150 without one.
            double hsdx= 170.0;
            if (sys == 0) hsdx = 150.0;
            if (h0/d >80.0*Math.Sqrt(235.0/mm.Mat_fy)&&h0/d<=hsdx* Math.Sqrt(235.0/mm.Mat_fy))
            {
                text = text + "\r" + "5配置横向加劲肋";
                text = text + "\r" + "4(I)弯矩最大的跨中腹板稳定性计算如下";
                // Mid-span panel: bending stress at the web top from maxM, average shear from
                // maxVm, and beta as the local compression. The compressed height passed on is y -
                // T1.
                sig = maxM * 1000000.0 * (y - T1) / Ix;
                double sig2 = maxVm*1000.0/h0/d ;
                text = text + webSt1(y - T1, d, mm.Mat_fy, mm.Mat_f, mm.Mat_fv, cSec.Sec_S, h0, sig, sig2, beta,is_simple);
                text = text + "\r" + "4(II)剪力最大的支座附近腹板稳定性计算如下";
                text = text + "\r" + "4弯矩用第二个加劲附近,剪力用最大剪力值,腹板高用平均高度";
                // Support panel: the moment near the second stiffener is taken as maxV times the
                // spacing Sec_S; the 1000 turns kN into N, and Sec_S is in mm. The panel height is
                // the mean of the mid-span and support web heights.
                sig = maxV*1000.0*cSec.Sec_S*(y-T1)/Ix;
                sig2 = maxV * 1000.0 / b / d;
                text = text + webSt1(y - T1, d, mm.Mat_fy, mm.Mat_f, mm.Mat_fv, cSec.Sec_S, (h0 + b) / 2.0, sig, sig2, beta,is_simple);
                text = text + "\r" + "4(III)横向加劲肋尺寸";
                // Stiffener outstand is h0/30 + 40, rounded up to 5 mm by fun5, and at least 90
                // mm. Its thickness is bs/15 rounded up to even. h0 1200 gives 80, which is raised
                // to 90, and fun2(6) = 8 mm.
                double bs=fun5(h0/30.0+40.0);
                text = text + "\r" + "4依据规范公式4.3.6-1,并取模数:";
                text = text + "\r" + "8SUB(b,s)#=#SUB(h,0)/30+40;4.3.6-1";
                if(!is_simple)
                    text = text + "\r" + "8SUB(b,s)#=#" + ftostr(h0) + "/30+40#=#" + ftostr(bs) + "mm;";
                text = text + "\r" + "4两侧成对配置,外伸：" + bs.ToString("0") + "mm";
                if (bs < 90.0)
                {
                    bs = 90.0;
                    text = text + "\r" + "4外伸宽度不宜小于90mm，因此调整为90mm。 ";
                }
                double ts = fun2(bs/15.0);
                text = text + "\r" + "4依据规范公式4.3.6-2,并取模数:";
                text = text + "\r" + "8SUB(t,s)#≥#SUB(b,s)/15;4.3.6-2";
                if(!is_simple)
                    text = text + "\r" + "8SUB(t,s)#≥#" + ftostr(bs) + "/15#=#" + ftostr(ts) + "mm;";
                text = text + "\r" + "4厚度为：" + ts.ToString("0") + "mm";
            }
            // _================
            double ifz=0.0;
            double bsz=0.0;
            double tsz=0.0;
            double bsy=0.0;
            double iy = 0.0;
            // Longitudinal stiffeners are added when h0/d lies above hsdx and up to 250 times
            // sqrt(235/fy).
            if (h0 / d > hsdx * Math.Sqrt(235.0 / mm.Mat_fy) 
                && h0 / d <= 250.0 * Math.Sqrt(235.0 / mm.Mat_fy))
            {
                text = text + "\r" + "5配置横向加劲肋和纵向加劲肋";
                text = text + "\r" + "4纵向加劲肋配置在受压区高度的一半位置";
                text = text + "\r" + "4(I)弯矩最大的跨中腹板稳定性计算如下";
                sig = maxM*1000000.0*(y-T1)/Ix;
                // The longitudinal stiffener sits at half the compressed height, so h1 = (y -
                // T1)/2, and sig1 is the bending stress there.
                double sig1 = maxM * 1000000.0 * (y - T1) / 2.0 / Ix;
                double sig2 = maxVm*1000.0/h0/d;
                // In the call, sig1 fills webSt2's sig2 parameter, the average shear fills tao,
                // and beta fills sigc.
                text = text + webSt2((y - T1) / 2.0, d, mm.Mat_fy, mm.Mat_f, mm.Mat_fv, cSec.Sec_S, h0, sig, sig1, sig2, beta,is_simple);
                text = text + "\r" + "4(II)剪力最大的支座附近腹板稳定性计算如下";
                text = text + "\r" + "4弯矩用第二个加劲附近,剪力用最大剪力值,腹板高用平均高度";
                sig = maxV * 1000.0 * cSec.Sec_S * (y - T1) / Ix;
                sig1 = maxV * 1000.0 * cSec.Sec_S * (y - T1) / 2.0 / Ix;
                sig2 = maxV * 1000.0 / b / d;
                text = text + webSt2((y - T1) / 2.0, d, mm.Mat_fy, mm.Mat_f, mm.Mat_fv, cSec.Sec_S, (h0 + b) / 2.0, sig, sig1, sig2, beta,is_simple);
                text = text + "\r" + "4(III)横向加劲肋尺寸";
                bsz=fun5(h0/30.0+40.0);
                text = text + "\r" + "4依据规范公式4.3.6-1,并取模数:";
                text = text + "\r" + "8SUB(b,s)#=#SUB(h,0)/30+40;4.3.6-1";
                if(!is_simple)
                    text = text + "\r" + "8SUB(b,s)#=#" + ftostr(h0) + "/30+40#=#" + ftostr(bsz) + "mm;";
                text = text + "\r" + "4两侧成对配置,外伸：" + bsz.ToString("0") + "mm";
                if (bsz < 90.0)
                {
                    bsz = 90.0;
                    text = text + "\r" + "4外伸宽度不宜小于90mm，因此调整为90mm。 ";
                }
                tsz = fun2(bsz / 15.0);
                text = text + "\r" + "4依据规范公式4.3.6-2,并取模数:";
                text = text + "\r" + "8SUB(t,s)#≥#SUB(b,s)/15;4.3.6-2";
                if(!is_simple)
                    text = text + "\r" + "8SUB(t,s)#≥#" + ftostr(bsz) + "/15#=#" + ftostr(tsz) + "mm;";
                text = text + "\r" + "4厚度：" + tsz.ToString("0") + "mm";
                // Inertia of the paired transverse stiffeners about the web centre line: two
                // plates of outstand bsz and thickness tsz, each offset by bsz/2 + d/2. It must
                // reach 3·h0·tw³.
                ifz = 2.0 * (tsz * bsz * bsz * bsz / 12.0 + tsz *bsz * (bsz / 2.0 + d / 2.0) * (bsz / 2.0 + d / 2.0));
                if(!is_simple)
                    text = text + "\r" + "8SUB(I,z)#=#2.0*("+ftostr(tsz)+"*SUP("+ftostr(bsz)+",3)/12.0+"+ftostr(tsz)+"*"+ftostr(bsz)+"*SUP(("+ftostr(bsz)+"/2.0+"+ftostr(d)+"/2.0),2))#=#"+ftostr(ifz)+"#SUP(mm,4);";
                text = text + "\r" + "4横向加劲肋截面惯性矩I<sub>z</sub>=：" + ifz.ToString("0") + "mm⁴";
                if (ifz >= 3.0 * h0 * d * d * d)
                {
                    text = text + "\r" + "4满足规范公式4.3.6-3";
                    text = text + "\r" + "8SUB(I,y)#≥#3#SUB(h,0)#SUBP(t,w,3);4.3.6-3";
                    if(!is_simple)
                        text = text + "\r" + "8SUB(I,z)#≥#3*"+ftostr(h0)+"* SUP("+ftostr(d)+",3)#="+ftostr(3.0*h0*d*d*d)+"#SUP(mm,4);";
                }
                else
                {
                    text = text + "\r" + "a不满足规范公式4.3.6-3!";
                    text = text + "\r" + "8SUB(I,y)#≥#3#SUB(h,0)#SUBP(t,w,3);4.3.6-3";
                    if (!is_simple)
                        text = text + "\r" + "8SUB(I,z)#<#3*" + ftostr(h0) + "* SUP(" + ftostr(d) + ",3)#=" + ftostr(3.0 * h0 * d * d * d) + "#SUP(mm,4);";
                }
                // The longitudinal stiffener outstand is 20 mm less than the transverse one, at
                // least 90 mm, with the same thickness.
                bsy = bsz - 20.0;
                text = text + "\r" + "4纵向加劲肋外伸：" + bsy.ToString("0") + "mm";
                if (bsy < 90.0)
                {
                    bsy = 90.0;
                    text = text + "\r" + "4外伸宽度不宜小于90mm，因此调整为90mm。 ";
                }
                text = text + "\r" + "4厚度：" + tsz.ToString("0") + "mm";
                iy = 2.0 * (tsz * bsy * bsy * bsy / 12.0 + tsz *bsy * (bsy / 2.0 + d / 2.0) * (bsy / 2.0 + d / 2.0));
                if(!is_simple)
                    text = text + "\r" + "8SUB(I,y)#=#2.0*("+ftostr(tsz)+"*SUP("+ftostr(bsy)+",3)/12.0+"+ftostr(tsz)+"*"+ftostr(bsy)+"*SUP(("+ftostr(bsy)+"/2.0+"+ftostr(d)+"/2.0),2))#=#"+ftostr(iy)+"#SUP(mm,4);";
                text = text + "\r" + "4纵向加劲肋截面惯性矩I<sub>y</sub>=：" + iy.ToString("0") + "mm⁴";
                // Its required inertia is 1.5·h0·tw³ when a/h0 ≤ 0.85, otherwise (2.5 -
                // 0.45a/h0)(a/h0)²·h0·tw³. For a/h0 1.25 the factor is (2.5 - 0.5625)*1.5625 =
                // 3.03.
                if (cSec.Sec_S / h0 <= 0.85)
                    if (iy >= 1.5 * h0 * d * d * d)
                    {
                        text = text + "\r" + "4满足规范公式4.3.6-4a";
                        text = text + "\r" + "8SUB(I,y)#≥#1.5#SUB(h,0)#SUBP(t,w,3);4.3.6-4a";
                        if (!is_simple)
                            text = text + "\r" + "8SUB(I,y)#≥#1.5*" + ftostr(h0) + "* SUP(" + ftostr(d) + ",3)#=" + ftostr(1.5 * h0 * d * d * d) + "#SUP(mm,4);";
                    }
                    else
                    {
                        text = text + "\r" + "a不满足规范公式4.3.6-4a!";
                        text = text + "\r" + "8SUB(I,y)#≥#1.5#SUB(h,0)#SUBP(t,w,3);4.3.6-4a";
                        if (!is_simple)
                            text = text + "\r" + "8SUB(I,y)#<#1.5*" + ftostr(h0) + "* SUP(" + ftostr(d) + ",3)#=" + ftostr(1.5 * h0 * d * d * d) + "#SUP(mm,4);";
                    }
                else
                    if (iy >= (2.5 - 0.45 * cSec.Sec_S / h0) * (cSec.Sec_S / h0) * (cSec.Sec_S / h0) * h0 * d * d * d)
                    {
                        text = text + "\r" + "4满足规范公式4.3.6-4b";
                        text = text + "\r" + "8SUB(I,y)#≥#(2.5-0.45#a/SUB(h,0))#SUP((a/SUB(h,0)),2)#SUB(h,0)#SUBP(t,w,3);4.3.6-4b";
                        if (!is_simple)
                            text = text + "\r" + "8SUB(I,y)#≥#(2.5-0.45*" + ftostr(cSec.Sec_S) + "/(" + ftostr(h0) + "))*SUP((" + ftostr(cSec.Sec_S) + "/" + ftostr(h0) + "),2)*(" + ftostr(h0) + "*SUP("+ftostr(d)+",3);";
                    }
                    else
                    {
                        text = text + "\r" + "a不满足规范公式4.3.6-4b!";
                        text = text + "\r" + "8SUB(I,y)#≥#(2.5-0.45#a/SUB(h,0))#SUP((a/SUB(h,0)),2)#SUB(h,0)#SUBP(t,w,3);4.3.6-4b";
                        if (!is_simple)
                            text = text + "\r" + "8SUB(I,y)#<#(2.5-0.45*" + ftostr(cSec.Sec_S) + "/(" + ftostr(h0) + "))*SUP((" + ftostr(cSec.Sec_S) + "/" + ftostr(h0) + "),2)*(" + ftostr(h0) + "*SUP(" + ftostr(d) + ",3);";
                    }
            }
            // =================连接计算=======================
            text = text + "\r" + "3连接计算";
            // Top flange to column connection: bolt counts for the whole support horizontal
            // reaction maxHV, and alternatively for one wheel's horizontal force.
            if (sys == 1 || sys == 3)
                text = text + "\r" + "5一、上翼缘与柱连接";
            else text = text + "\r" + "5上翼缘与柱连接";
            text = text + "\r" + "4(1)若考虑传递全部支座处横向水平力:" + maxHV.ToString("f3") + "kN";
            // Two bolt sizes, M20 and M22, both passed to steelStruc.bolt as grade 10.9.
            steelStruc.bolt sz1 = new steelStruc.bolt("M" + "20", 10.90);
            steelStruc.bolt sz2 = new steelStruc.bolt("M" + "22", 10.90);
            steelStruc.boltMu muu = new steelStruc.boltMu(mat, 1);

            // Friction bolt shear capacity 0.9·nf·μ·P with one friction face, where P is Bolt_P
            // and μ is the boltMu value for mat.
            double N1 = sz1.Bolt_P * 0.9 * 1.0 * muu.Bolt_mu;
            double N2 = sz2.Bolt_P * 0.9 * 1.0 * muu.Bolt_mu;
            text = text + "\r" + "4根据《钢结构连接节点设计手册》表3-16中式3-68:";
            text = text + "\r" + "8SUBP(N,v,bH)#=0.9#SUB(n,f)#μp;3-68";
            if(!is_simple)
                text = text + "\r" + "8SUBP(N,v,bH1)#=0.9*"+ftostr(sz1.Bolt_P)+"*"+ftostr(muu.Bolt_mu)+"#=#"+ftostr(N1)+"kN;";
            if(!is_simple)
                text = text + "\r" + "8SUBP(N,v,bH2)#=0.9*"+ftostr(sz2.Bolt_P)+"*"+ftostr(muu.Bolt_mu)+"#=#"+ftostr(N2)+"kN;";
            text = text + "\r" + "4单面连接，摩擦面喷砂处理";
            text = text + "\r" + "4一个10.9级M20高强螺栓抗剪承载力为:" + N1.ToString("f3") + "kN";
            text = text + "\r" + "4一个10.9级M22高强螺栓抗剪承载力为:" + N2.ToString("f3") + "kN";
            // Bolt count is the force over the capacity, rounded up to a whole bolt, with a
            // minimum of 2. For example, 150 kN / 50 kN gives 3, and 120 kN / 50 kN also gives 3.
            int t1 = Convert.ToInt32(Math.Ceiling(maxHV/N1));
            int t2 = Convert.ToInt32(Math.Ceiling(maxHV / N2));
            if (t1 < 2.0) t1 = 2;
            if (t2 < 2.0) t2 = 2;
            text = text + "\r" + "5采用" + t1.ToString("0") + "个10.9级M20高强螺栓";
            text = text + "\r" + "5或" + t2.ToString("0") + "个10.9级M22高强螺栓";
            // One wheel's horizontal design force is the larger of H1 and H2; with one crane H2 is
            // 0.
            double ah0 = Math.Max(H1,H2);
            text = text + "\r" + "4(2)若考虑全部支座处横向水平力由另外承担(比如制动板与柱连接)";
            text = text + "\r" + "4这里仅考虑一个吊车轮最大横向水平力:" + ah0.ToString("f3") + "kN";
            t1 = Convert.ToInt32(Math.Ceiling(ah0/ N1));
            t2 = Convert.ToInt32(Math.Ceiling(ah0/ N2));
            if (t1 < 2.0) t1 = 2;
            if (t2 < 2.0) t2 = 2;
            text = text + "\r" + "4采用" + t1.ToString("0") + "个10.9级M20高强螺栓";
            text = text + "\r" + "4或" + t2.ToString("0") + "个10.9级M22高强螺栓";
            if (sys == 1 || sys == 3)
            {
                text = text + "\r" + "\r" + "5二、制动板与上翼缘连接";
                text = text + "\r" + "4根据手册公式8-92得:";
                text = text + "\r" + "8a#=#(SUBP(N,min,br)#SUB(I,y1))/(SUB(V,x)#SUB(S,y1));8-92";
                // Bolt spacing along the plate from a = N·Iy0/(V·S), with S being A1 = B·T1·S from
                // above, rounded up to 5 mm. It is set to 250 mm when above 258 (M20) or 282
                // (M22), then limited to 18 plate thicknesses.
                double aa1 =fun5( N1*Iy0/maxHV/A1);
                double aa2 =fun5( N2*Iy0/maxHV/A1);
                if (aa1 > 258.0) aa1 = 250.0;
                if (aa2 > 282.0) aa2 = 250.0;
                if (sys == 1)
                {
                    if (aa1 > 18.0 * bd.T) aa1 = 18.0 * bd.T;
                    if (aa2 > 18.0 * bd.T) aa2 = 18.0 * bd.T;
                }
                else
                {
                    if (aa1 > 18.0 * abd.T) aa1 = 18.0 * abd.T;
                    if (aa2 > 18.0 * abd.T) aa2 = 18.0 * abd.T;
                }
                text = text + "\r" + "5采用10.9级M20高强螺栓间距:" + aa1.ToString("0") + "mm";
                text = text + "\r" + "5或采用10.9级M22高强螺栓间距:" + aa2.ToString("0") + "mm";
            }
            // ==============制动梁验算=================
            // ==================验算强度======
            if (sys == 1)
            {
                text = text + "\r" + "3制动梁计算";
                text = text + "\r" + "41、强度:";
                text = text + "\r" + "4根据手册公式8-76,8-77得:";
                text = text + "\r" + "8σ#=#SUB(M,x1)/SUP(SUB(W,nx1),u)+SUB(M,H)/SUB(W,ny1)#≤f;8-76";
                text = text + "\r" + "8σ#=#SUB(M,x1)/SUP(SUB(W,nx1),d)+SUB(M,H)/SUB(W,ny1)#≤f;8-77";
                // Edge beam stress: the vertical moment over its smaller elastic modulus, plus the
                // horizontal moments over w, the combined section's modulus at the edge beam.
                double wx = Math.Min(bd.be_sec.sec_Ret.o_Wx1, bd.be_sec.sec_Ret.o_Wx2);
                sig = bd.v_M*1000000.0/wx+(maxHM+bd.h_M)*1000000.0/w;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(bd.v_M*1000000.0)+"/("+ftostr(wx)+")+("+ftostr(maxHM*1000000.0)+"+"+ftostr(bd.h_M*1000000.0)+")/("+ftostr(w)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动梁应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动梁应力计算不满足！！！";
                else
                    text = text + "\r" + "5制动梁应力计算满足！";
                text = text + "\r" + "42、竖向挠度:";
                text = text + "\r" + "4根据手册公式8-79得:";
                text = text + "\r" + "8ν#=#(SUB(M,x1)#SUBP(l,1,2))/(10#E#SUB(I,x1))#≤#1/400;8-79";
                // Edge beam deflection: v_M divided by 1.3, times l²/(10·E·Ix) of the edge beam,
                // against L/400. fmax is reused here to hold the deflection value.
                fmax = bd.v_M/1.30*1000000.0*L*L*1000000.0/10.0/206000.0/bd.be_sec.sec_Ret.o_Ix;
                if(!is_simple)
                    text = text + "\r" + "8ν#=#("+ftostr(bd.v_M*1000000.0)+"/1.3)*SUP("+ftostr(L*1000.0)+",2)/(10.0*"+ftostr(206000.0)+"*"+ftostr(bd.be_sec.sec_Ret.o_Ix)+")#=#"+ftostr(fmax)+"mm;";
                text = text + "\r" + "5垂直挠度ν=" + fmax.ToString("f3") + "mm" + "\r" + "5容许垂直挠度L/400=" + (L*1000.0/400.0).ToString("f3") + "mm";
                if (Math.Abs(fmax) > L * 1000.0/400.0)
                    text = text + "\r" + "a制动梁竖向挠度计算不满足！！！";
                else
                    text = text + "\r" + "5制动梁竖向挠度计算满足！";
            }
            // ================制动桁架体系================
            if (sys ==2)
            {
                text = text + "\r" + "3制动桁架计算";
                text = text + "\r" + "41、边梁强度:";
                text = text + "\r" + "4根据手册公式8-87得:";
                text = text + "\r" + "8σ#=#SUB(N,H)/SUB(A,N)+SUB(M,1)/SUB(W,nx1)#≤f;8-87";
                // Edge beam as a truss chord: the chord force (maxHM + h_M)·1e6/S in N, with S in
                // mm, over its area, plus the vertical moment over its smaller modulus.
                double wz = Math.Min(td.be_sec.sec_Ret.o_Wx1,td.be_sec.sec_Ret.o_Wx2);
                sig = td.v_M*1000000.0/wz+(maxHM+td.h_M)/td.S*1000000.0/td.be_sec.sec_Ret.o_Area;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(td.v_M*1000000.0)+"/("+ftostr(wz)+")+("+ftostr(maxHM*1000000.0)+"+"+ftostr(td.h_M*1000000.0)+")/("+ftostr(td.be_sec.sec_Ret.o_Area)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架边梁应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架边梁强度计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架边梁强度计算满足！";
                text = text + "\r" + "42、边梁稳定计算:";
                text = text + "\r" + "4根据手册公式8-88得:";
                text = text + "\r" + "8σ#=#SUB(N,H)/(SUB(φ,x)#A)+SUB(M,1)/(SUB(W,nx1)#(1-0.8#N/SUB(N,Ex1)))#≤f;8-88";
                // Edge beam stability: λ = l/ix over the whole span, φ for class 'b', and NEx =
                // π²EA/(1.1λ²). The vertical moment is amplified by 1/(1 - 0.8N/NEx).
                double lam = L*1000.0/Math.Sqrt(td.be_sec.sec_Ret.o_Ix/td.be_sec.sec_Ret.o_Area);
                double yy = Getfi(lam, mm.Mat_fy, 'b');
                double NEx = Math.PI * Math.PI * 206000.0 * td.be_sec.sec_Ret.o_Area / 1.1 / lam / lam;
                wz = td.be_sec.sec_Ret.o_Wx1;
                // ye is the chord force in N, used in both the amplification and the axial term.
                double ye = (maxHM+td.h_M)/td.S*1000000.0;
                sig = td.v_M*1000000.0/wz/(1.0-0.8*ye/NEx)+ye/td.be_sec.sec_Ret.o_Area/yy;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(td.v_M*1000000.0)+"/("+ftostr(wz)+")/(1-0.8*"+ftostr(ye)+"/("+ftostr(NEx)+"))+"+ftostr(ye)+"/("+ftostr(td.be_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架边梁稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架边梁稳定计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架边梁稳定计算满足！";
                text = text + "\r" + "43、制动桁架腹杆强度计算:";
                text = text + "\r" + "4按水平最大反力来计算腹杆Rh=" + maxHV.ToString("f3") + "kN";
                text = text + "\r" + "4根据手册公式8-82得:";
                text = text + "\r" + "8σ#=#N/SUB(A,n)#±#SUB(M,x)/SUB(W,nx)#≤f;8-82";
                wz = td.f_sec.sec_Ret.o_Wx1;
                // Web member: the axial force is the support horizontal reaction maxHV, times 1000
                // for N, plus the local moment f_M over its modulus.
                sig = td.f_M*1000000.0/wz+maxHV*1000.0/td.f_sec.sec_Ret.o_Area;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(td.f_M*1000000.0)+"/("+ftostr(wz)+")+"+ftostr(maxHV*1000.0)+"/("+ftostr(td.be_sec.sec_Ret.o_Area)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架腹杆应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架腹杆强度计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架腹杆强度计算满足！";
                text = text + "\r" + "44、制动桁架腹杆稳定计算:";
                text = text + "\r" + "4根据手册公式8-83得:";
                text = text + "\r" + "8σ#=#N/(SUB(φ,x)#A)#±#SUB(M,x)/(SUB(W,nx)#(1-0.8N/SUB(N,Ex)))#≤f;8-83";
                // Web member stability uses the truss width S as the length and the radius of
                // gyration from o_Iy0.
                lam = td.S*1.0/Math.Sqrt(td.f_sec.sec_Ret.o_Iy0/td.f_sec.sec_Ret.o_Area);
                yy=Getfi(lam,mm.Mat_fy,'b');
                NEx =Math.PI*Math.PI*206000.0*td.f_sec.sec_Ret.o_Area/1.1/lam/lam;
                wz = td.f_sec.sec_Ret.o_Wx1;
                // The local moment is amplified with NEx, and the axial force is divided by φ·A.
                sig = td.f_M*1000000.0/wz/(1-0.8*maxHV*1000.0/NEx)+maxHV*1000.0/td.f_sec.sec_Ret.o_Area/yy;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(td.f_M*1000000.0)+"/("+ftostr(wz)+")/(1-0.8*"+ftostr(maxHV)+"/("+ftostr(NEx)+"))+"+ftostr(maxHV*1000.0)+"/("+ftostr(td.be_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架腹杆稳定应力:" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架腹杆稳定稳定计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架腹杆稳定计算满足！";
                text = text + "\r" + "45、制动桁架边梁竖向挠度:";
                text = text + "\r" + "4根据手册公式8-79得:";
                text = text + "\r" + "8ν#=#(SUB(M,x1)#SUBP(l,1,2))/(10#E#SUB(I,x1))#≤#l/400;8-79";
                // Edge beam vertical deflection, as for the brake beam.
                fmax = td.v_M/1.30*1000000.0*L*L*1000000.0/10.0/206000.0/td.be_sec.sec_Ret.o_Ix;
                if(!is_simple)
                    text = text + "\r" + "8ν#=#("+ftostr(td.v_M*1000000.0)+"/1.3)*SUP("+ftostr(L*1000.0)+",2)/(10.0*"+ftostr(206000.0)+"*"+ftostr(td.be_sec.sec_Ret.o_Ix)+")#=#"+ftostr(fmax)+"mm;";
                text = text + "\r" + "5垂直挠度ν=" + fmax.ToString("f3") + "mm" + "\r" + "5容许垂直挠度L/400=" + (L*1000.0/400.0).ToString("f3") + "mm";
                if (Math.Abs(fmax) > L * 1000.0/400.0)
                    text = text + "\r" + "a制动桁架边梁竖向挠度计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架边梁竖向挠度计算满足！";
            }
            // ==================辅助桁架及制动梁验算====================
            if (sys ==3)
            {
                text = text + "\r" + "3辅助桁架计算";
                text = text + "\r" + "41、辅助桁架上弦强度:";
                text = text + "\r" + "4根据手册公式8-78得:";
                text = text + "\r" + "8σ#=#(N+SUB(N,Q))/SUB(A,n)+SUB(M,H)/SUB(W,ny1)+SUB(M,x1)/SUB(W,nx1)#≤f;8-78";
                double pp=0.0;
                // Top chord force from the auxiliary truss's vertical moment, v_M·1e6/H in N. The
                // chord stress adds the horizontal moments over w and the local moment m_M over
                // the smaller modulus.
                pp = abd.v_M*1000000.0/abd.H;
                double wx=Math.Min(abd.u_sec.sec_Ret.o_Wx1,abd.u_sec.sec_Ret.o_Wx2);
                sig = pp/abd.u_sec.sec_Ret.o_Area+(maxHM+abd.hu_M)*1000000.0/w+abd.m_M*1000000.0/wx;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(abd.u_sec.sec_Ret.o_Area)+")+("+ftostr(maxHM*1000000.0)+"+"+ftostr(abd.hu_M*1000000.0)+")/("+ftostr(w)+")+"+ftostr(abd.m_M*1000000.0)+"/("+ftostr(wx)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架上弦应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架上弦应力计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架上弦应力计算满足！";
                text = text + "\r" + "42、辅助桁架下弦强度:";
                text = text + "\r" + "4根据手册公式8-96得:";
                text = text + "\r" + "8σ#=#1/SUB(A,n)#(N+SUB(N,Q)+SUB(N,W))#≤f;8-96";
                // Bottom chord: the vertical chord force plus the horizontal moment hd_M over the
                // brake width S, taken as axial force.
                pp = abd.v_M*1000000.0/abd.H+abd.hd_M*1000000.0/abd.S;
                sig=pp/abd.d_sec.sec_Ret.o_Area;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(abd.d_sec.sec_Ret.o_Area)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架下弦应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架下弦应力计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架下弦应力计算满足！";
                text = text + "\r" + "43、辅助桁架腹杆稳定:";
                text = text + "\r" + "4根据手册公式8-98得:";
                text = text + "\r" + "81/(φA)#(N+SUB(N,Q))#≤f;8-98";
                // Web member: length H, class 'b', and force 2·v_M/L. With v_M 100 kN·m and L 6 m
                // this is 100e6*2/6000 = 33.3 kN.
                double lam=abd.H/Math.Sqrt(abd.m_sec.sec_Ret.o_Iy0/abd.m_sec.sec_Ret.o_Area);
                double yy=Getfi(lam,mm.Mat_fy,'b');
                pp = abd.v_M*1000000.0*2.0/(L*1000.0);
                sig=pp/abd.m_sec.sec_Ret.o_Area/yy;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(abd.m_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架腹杆稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架腹杆稳定应力计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架腹杆稳定应力计算满足！";
                text = text + "\r" + "44、竖向挠度:";
                double A0 =abd.u_sec.sec_Ret.o_Area;
                double A2=abd.d_sec.sec_Ret.o_Area;
                // Truss inertia from the two chord areas only: y0 is the centroid's distance from
                // the top chord, and I0 = A0·y0² + A2·(H - y0)². The deflection then uses l²/8.
                double y0=A2*abd.H/(A0+A2);
                double I0=A0*y0*y0+A2*(abd.H-y0)*(abd.H-y0);
                text = text + "\r" + "4根据手册公式8-80得:";
                text = text + "\r" + "8ν#=#(M#SUP(l,2))/(8#E#I)#≤#l/400;8-80";
                fmax=abd.v_M/1.30*1000000.0*L*L*1000000.0/8.0/206000.0/I0;
                if(!is_simple)
                    text = text + "\r" + "8ν#=#("+ftostr(abd.v_M*1000000.0)+"/1.3)*SUP("+ftostr(L*1000.0)+",2)/(10.0*"+ftostr(206000.0)+"*"+ftostr(I0)+")#=#"+ftostr(fmax)+"mm;";
                text = text + "\r" + "5垂直挠度=" + fmax.ToString("f3") + "mm" + "\r" + "5容许垂直挠度L/400=" + (L*1000.0/400.0).ToString("f3") + "mm";
                if (Math.Abs(fmax) > L * 1000.0/400.0)
                    text = text + "\r" + "a辅助桁架竖向挠度计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架竖向挠度计算满足！";
            }
            // =================制动桁架及辅助桁架=======
            if (sys ==4)
            {
                text = text + "\r" + "3制动桁架,辅助桁架计算";
                text = text + "\r" + "41、辅助桁架上弦稳定:";
                text = text + "\r" + "4根据手册公式8-89得:";
                text = text + "\r" + "8σ#=#1/SUB(A,n)#(N+SUB(N,Q)+SUB(N,H)+SUB(N,W))#≤f;8-89";
                // Top chord force: the vertical moment over the truss height plus the horizontal
                // moments over the brake width. The buckling length is the stiffener spacing
                // Sec_S.
                double pp = atd.v_M*1000000.0/atd.H+(maxHM+atd.hu_M)*1000000.0/atd.S;
                double lam=cSec.Sec_S/Math.Sqrt(atd.u_sec.sec_Ret.o_Ix/atd.u_sec.sec_Ret.o_Area);
                double NEx=Math.PI*Math.PI*206000.0*atd.u_sec.sec_Ret.o_Area/1.1/lam/lam;
                double wz=atd.u_sec.sec_Ret.o_Wx1;
                double yy=Getfi(lam, mm.Mat_fy, 'b');
                // Axial term N/(φA) plus m_M amplified by 1/(1 - 0.8N/NEx).
                sig=pp/atd.u_sec.sec_Ret.o_Area/yy+atd.m_M*1000000.0/wz/(1.0-0.8*pp/NEx);
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(atd.u_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")+"+ftostr(atd.m_M*1000000.0)+"/("+ftostr(wz)+"*(1.0-0.8*"+ftostr(pp)+"/("+ftostr(NEx)+")))#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架上弦稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架上弦稳定计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架上弦稳定计算满足！";
                text = text + "\r" + "42、辅助桁架下弦强度:";
                text = text + "\r" + "4根据手册公式8-96得:";
                text = text + "\r" + "8σ#=#1/SUB(A,n)#(N+SUB(N,Q)+SUB(N,W))#≤f;8-96";
                // The bottom chord, web member and truss deflection follow the sys 3 formulas,
                // with atd's values.
                pp = atd.v_M*1000000.0/atd.H+atd.hd_M*1000000.0/atd.S;
                sig=pp/atd.d_sec.sec_Ret.o_Area;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(atd.d_sec.sec_Ret.o_Area)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架下弦应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架下弦应力计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架下弦应力计算满足！";
                text = text + "\r" + "43、辅助桁架腹杆稳定:";
                text = text + "\r" + "4根据手册公式8-98得:";
                text = text + "\r" + "81/(φA)#(N+SUB(N,Q))#≤f;8-98";
                lam=atd.H/Math.Sqrt(atd.m_sec.sec_Ret.o_Iy0/atd.m_sec.sec_Ret.o_Area);
                yy=Getfi(lam,mm.Mat_fy,'b');
                pp = atd.v_M*1000000.0*2.0/(L*1000.0);
                sig=pp/atd.m_sec.sec_Ret.o_Area/yy;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(pp)+"/("+ftostr(atd.m_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5辅助桁架腹杆稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a辅助桁架腹杆稳定应力计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架腹杆稳定应力计算满足！";
                text = text + "\r" + "44、制动桁架腹杆强度计算:";
                text = text + "\r" + "4按水平最大反力来计算腹杆Rh=" + maxHV.ToString("f3") + "kN";
                text = text + "\r" + "4根据手册公式8-82得:";
                text = text + "\r" + "8σ#=#N/SUB(A,n)#±#SUB(M,x)/SUB(W,nx)#≤f;8-82";
                wz=atd.f_sec.sec_Ret.o_Wx1;
                sig=atd.f_M*1000000.0/wz+maxHV*1000.0/atd.f_sec.sec_Ret.o_Area;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(atd.f_M*1000000.0)+"/("+ftostr(wz)+")+"+ftostr(maxHV*1000.0)+"/("+ftostr(atd.f_sec.sec_Ret.o_Area)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架腹杆应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架腹杆强度计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架腹杆强度计算满足！";
                text = text + "\r" + "45、制动桁架腹杆稳定计算:";
                text = text + "\r" + "4根据手册公式8-83得:";
                text = text + "\r" + "8σ#=#N/(SUB(φ,x)#A)#±#SUB(M,x)/(SUB(W,nx)#(1-0.8N/SUB(N,Ex)))#≤f;8-83";
                // Brake truss web member stability as for sys 2, with atd's width S as the length.
                lam=atd.S/Math.Sqrt(atd.f_sec.sec_Ret.o_Iy0/atd.f_sec.sec_Ret.o_Area);
                yy=Getfi(lam, mm.Mat_fy, 'b');
                NEx =Math.PI*Math.PI*206000.0*atd.f_sec.sec_Ret.o_Area/1.1/lam/lam;
                wz=atd.f_sec.sec_Ret.o_Wx1;
                sig=atd.f_M*1000000.0/wz/(1-0.8*maxHV*1000.0/NEx)+maxHV*1000.0/atd.f_sec.sec_Ret.o_Area/yy;
                if(!is_simple)
                    text = text + "\r" + "8σ#=#"+ftostr(atd.f_M*1000000.0)+"/("+ftostr(wz)+")/(1-0.8*"+ftostr(maxHV*1000.0)+"/("+ftostr(NEx)+"))+"+ftostr(maxHV*1000.0)+"/("+ftostr(atd.f_sec.sec_Ret.o_Area)+"*"+ftostr(yy)+")#=#"+ftostr(sig)+"#Mpa;";
                text = text + "\r" + "5制动桁架腹杆稳定应力σ=" + sig.ToString("f3") + "Mpa,应力比为" + (Math.Abs(sig / mm.Mat_f)).ToString("f3");
                if (Math.Abs(sig) > mm.Mat_f)
                    text = text + "\r" + "a制动桁架腹杆稳定稳定计算不满足！！！";
                else
                    text = text + "\r" + "5制动桁架腹杆稳定计算满足！";
                text = text + "\r" + "46、辅助桁架竖向挠度:";
                double a1=atd.u_sec.sec_Ret.o_Area;
                double a2 = atd.d_sec.sec_Ret.o_Area;
                double y00 = a2*atd.H/(a1+a2);
                double ii = a1*y00*y00+a2*(atd.H-y00)*(atd.H-y00);
                text = text + "\r" + "4根据手册公式8-80得:";
                text = text + "\r" + "8ν#=#(M#SUP(l,2))/(8#E#I)#≤#l/400;8-80";
                fmax=atd.v_M/1.30*1000000.0*L*L*1000000.0/8.0/206000.0/ii;
                if(!is_simple)
                    text = text + "\r" + "8ν#=#("+ftostr(atd.v_M*1000000.0)+"/1.3)*SUP("+ftostr(L*1000.0)+",2)/(10.0*"+ftostr(206000.0)+"*"+ftostr(ii)+")#=#"+ftostr(fmax)+"mm;";
                text = text + "\r" + "5垂直挠度=" + fmax.ToString("f3") + "mm" + "\r" + "5容许垂直挠度L/400=" + (L*1000.0/400.0).ToString("f3") + "mm";
                if (Math.Abs(fmax) > L * 1000.0/400.0)
                    text = text + "\r" + "a辅助桁架竖向挠度计算不满足！！！";
                else
                    text = text + "\r" + "5辅助桁架竖向挠度计算满足！";
            }
            // Closing line; the string is returned as built, with no trailing separator.
            text = text + "\r" + "\r" + "4计算结束！";
            return text;
        }
    }
}
