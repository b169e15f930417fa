/*
 * Reads a support-check input from an XML string into public fields, then turns those fields into
 * a step-by-step calculation report. The report covers concrete bearing stress, base plate
 * thickness, and vertical and horizontal fillet weld sizes. When isM is 0 it uses the axial load
 * alone. Otherwise it runs a rigid column-foot analysis separately for each nonzero horizontal
 * shear. The constructor stores material and bolt indices zero-based, and OutText adds one back
 * before looking them up, so the object must be built from XML before OutText is called. Static
 * helpers format numbers for the report's formula lines.
 */
using System;
using System.Linq;
using System.Xml;


namespace Commond.MajorClass
{
    /// <summary>
    /// Holds one support's inputs as public fields: lengths in mm and forces in N, judging by the
    /// kN labels OutText prints after dividing by 1000. Any field whose XML element is absent keeps
    /// its zero default.
    /// </summary>
    public class presupData
    {
        /// <summary>
        /// 底板长
        /// </summary>
        public double L = 0;
        /// <summary>
        /// 底板宽
        /// </summary>
        public double B = 0;
        /// <summary>
        /// 支座高度
        /// </summary>
        public double H = 0;
        /// <summary>
        /// 球直径
        /// </summary>
        public double D = 0;
        /// <summary>
        /// 外荷载
        /// </summary>
        public double N = 0;
        /// <summary>
        /// 外荷载
        /// </summary>
        public double Vx = 0;
        /// <summary>
        /// 外荷载
        /// </summary>
        public double Vy = 0;
        /// <summary>
        /// 锚栓到边缘的距离
        /// </summary>
        public double Lt = 0;
        /// <summary>
        /// 支座材质等级
        /// </summary>
        public int sMat = 0;
        /// <summary>
        /// 底板材质等级
        /// </summary>
        public int cMat = 0;
        /// <summary>
        /// 锚栓栓杆材质等级
        /// </summary>
        public int bMat = 0;
        /// <summary>
        /// 锚栓栓杆直径型号
        /// </summary>
        public int bD = 0;
        /// <summary>
        /// 锚栓布置方式
        /// </summary>
        public int blayType = 0;
        /// <summary>
        /// 铸钢和焊接球
        /// </summary>
        public int isM = 0;

        /// <summary>
        /// Scans every element of xmlDat once, in document order, and fills the field whose element
        /// name matches. Elements with other names are ignored, and a repeated element overwrites
        /// the earlier value. Malformed XML makes Read throw, and non-numeric text makes Convert
        /// throw FormatException.
        /// </summary>
        public presupData(string xmlDat)
        {
            // Wrapping the string in a StringReader lets XmlReader parse in-memory text instead of
            // a file or stream.
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));
            while (reader.Read())
            {
                // Only start tags are handled; end tags, text and whitespace fall through.
                // ReadString in the cases below consumes the element's text itself.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "网架平板压力支座":
                            // Any M_con value other than exactly 是, including a missing attribute
                            // (null), selects isM = 0, the axial-only calculation in OutText.
                            if (reader["M_con"] == "是")
                                isM = 1;
                            else
                                isM = 0;
                            break;
                        case "支座信息":
                            // mat_No is one-based in the XML and stored zero-based here. A missing
                            // attribute reads as null, which Convert.ToInt32 turns into 0, so the
                            // field becomes -1.
                            sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "H":
                            H = Convert.ToDouble(reader.ReadString());
                            break;
                        case "D_bs":
                            D = Convert.ToDouble(reader.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "L":
                            L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(reader.ReadString());
                            break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            // D_No is stored zero-based in the same way; OutText passes bD + 1 to
                            // the anchor bolt lookup.
                            bD = Convert.ToInt32(reader["D_No"]) - 1;
                            break;
                        case "Lt": Lt = Convert.ToDouble(reader.ReadString());
                            break;
                        case "blayType":
                            // Only the exact text 劲板正放(四个) selects layout 0. Any other text,
                            // including an empty element, selects 1, which OutText reports as the
                            // diagonal stiffener layout.
                            if (reader.ReadString() == "劲板正放(四个)")
                                blayType = 0;
                            else
                                blayType = 1;
                            break;
                        case "Vx":
                            Vx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Vy":
                            Vy = Convert.ToDouble(reader.ReadString());
                            break;
                        // N, Vx and Vy are stored as given; the report divides them by 1000 when
                        // printing kN.
                        case "N":
                            N = Convert.ToDouble(reader.ReadString());
                            break;

                    }
                }
            }
        }
        /// <summary>
        /// Formats an integer as plain decimal digits with a leading minus when negative, e.g. -42
        /// gives "-42".
        /// </summary>
        public static string itostr(int a)
        {
            return a.ToString("d");
        }
        /// <summary>
        /// Formats a number for substitution into report formulas. Magnitudes strictly between
        /// 0.0001 and 10000 get three decimals, magnitudes below 1e-20 print as "0", and everything
        /// else uses mantissa-times-power-of-ten markup. For example, 12.5 gives 12.500 and 0.0001
        /// exactly falls to the exponent form.
        /// </summary>
        public static string ftostr(double a)
        {
            string tmps = "";
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                tmps = a.ToString("f3");
            else
                if (Math.Abs(a) < 1e-20)
                    tmps = "0";
                else
                {
                    // The e4 format gives four decimals and a signed three-digit exponent, e.g.
                    // 123456.7 becomes 1.2346e+005, so splitting on 'e' leaves the mantissa and
                    // the exponent text.
                    tmps = a.ToString("e4");
                    string[] tmpss = tmps.Split('e');
                    // Parsing the exponent text drops its plus sign and leading zeros, so +005
                    // becomes 5 and -007 becomes -7. 123456.7 therefore ends as 1.2346*SUP(10,5).
                    int tmpds = Convert.ToInt32(tmpss[1]);
                    tmps = tmpss[0] + "*SUP(10," + tmpds.ToString() + ")";
                }

            // Negative results are wrapped in parentheses so a substituted value stays grouped
            // inside a formula, e.g. -0.5 gives (-0.500) and a line reads 1/8*(-0.500).
            if (a < 0) tmps = "(" + tmps + ")";
            return tmps;
        }
        /// <summary>
        /// Uses the same fixed/zero rule as ftostr but with a wider fixed range, 1e-8 to 1e8
        /// exclusive. Other values come out as raw e4 text with no SUP markup and no parentheses,
        /// e.g. 2e9 gives 2.0000e+009.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string tmps = "";
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
                tmps = a.ToString("f3");
            else
                if (Math.Abs(a) < 1e-20)
                    tmps = "0";
                else
                {
                    tmps = a.ToString("e4");
                }
            return tmps;
        }

        /// <summary>
        /// Builds the report by appending segments that each start with \r and a one-character code
        /// (2, 3, 4, 5, 8 or a); failed checks use code a and passing ones code 5. When is_simple
        /// is true, the lines that substitute numbers into each formula are left out. Results feed
        /// later steps in order: plate thickness Th sets stiffener thickness hD, which sets the
        /// starting weld size and the weld strength lookup.
        /// </summary>
        public string OutText(bool is_simple)
        {
            // The lookups take one-based indices, so each zero-based field gets 1 added back. The
            // anchor bolt depends on the bolt size, the bolt material name and the concrete grade.
            steelStruc.matF Fwmat = new steelStruc.matF(sMat+1);
            steelStruc.matF bmat = new steelStruc.matF(bMat+1);
            matClass cmat = new matClass(cMat+1);
            steelStruc.anchor_bolt abolt = new steelStruc.anchor_bolt(bD + 1, bmat.Mat_name, cmat.Mat_grade);

            int Th;//底板厚度
            int hD;//垂直劲板厚度
            string outText = "";
            double sigc;//底板下混凝土平均压应力
            double Me;//偏心弯矩
            double V;//垂直焊缝上的剪力
            double ffmax;//最大焊缝应力
            int HD;//焊缝高度

            // isM 0 checks the axial load N alone; any other value runs the rigid-foot method once
            // per nonzero shear direction.
            if (isM==0)//按《节点手册》4facm的方法计算
            {
                outText += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第六章第七节";
                outText += "\r2已知参数";
                outText += "\r4按不考虑水平力及其引起的弯矩的假定，适用较小跨度的网架";
                outText += "\r4支座所用材料: " + Fwmat.Mat_name;
                outText += "\r4底板下混凝土强度设计等级: " + cmat.Mat_grade;
                outText += "\r4底板长度: " + Convert.ToString(L) + "mm";
                outText += "\r4底板宽度: " + Convert.ToString(B) + "mm";
                outText += "\r4支座高度: " + Convert.ToString(H) + "mm";
                outText += "\r4球直径: " + Convert.ToString(D) + "mm";
                outText += "\r4所受压力: " + Convert.ToString(N / 1000) + "kN";
                if (blayType==0)
                    outText += "\r4支座劲板正放，四个锚拴(或螺栓)对称布置";
                else
                    outText += "\r4支座劲板对角斜放，两个锚拴(或螺栓)在对称轴上";
                outText += "\r2底板验算";
                outText += "\r41) 底板下混凝土抗压验算:";
                outText += "\r4根据《手册》公式4-17:";
                outText += "\r8SUB(σ,c)#=#R/SUB(A,pb)#≤#SUB(f,c);4-17";
                // Average bearing pressure is N over the plate area, e.g. N = 800000 and L = B =
                // 400 give 5 MPa. In double arithmetic, a zero L or B gives infinity rather than
                // an exception.
                sigc = N / L / B;
                if (!is_simple)
                    outText += "\r8SUB(σ,c)#=#" + ftostr(N) + "/(" + ftostr(L) + "*" + ftostr(B) + ")#=#" + ftostr(sigc) + "#Mpa;";
                
                outText += "\r5得到支座底板下混凝土分布压应力为:" + sigc.ToString("f3") + "Mpa";
                outText += "\r4已知底板下混凝土的轴心抗压强度设计值为:" + cmat.Mat_fc.ToString("f3") + "Mpa";
                // The plate-area verdict is only reported; the thickness and weld steps run either
                // way.
                if (sigc > cmat.Mat_fc)
                { outText += "\ra底板面积太小，不满足！\r"; }
                else { outText += "\r5底板面积满足！\r"; }

                outText += "\r42) 底板厚度计算:";
                if (blayType == 0)
                {
                    steelStruc.bottomplate_Th bottomTh;
                    // a1 is half the plate diagonal, and a2 is the height onto the hypotenuse of
                    // the right triangle with legs L/2 and B/2. For L = B = 400, a1 ≈ 282.8 and a2
                    // ≈ 141.4.
                    double a1 = Math.Sqrt(L * L / 4 + B * B / 4);
                    double a2 = B * L / 4 / a1;
                    bottomTh = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 2, sigc, a1, a2, is_simple);
                    Th = bottomTh.Th;
                    outText += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
                    // A second matF, built from the material name and 12, supplies only the
                    // strength printed on the next line; the thickness itself comes from bottomTh.
                    steelStruc.matF bmatf = new steelStruc.matF(Fwmat.Mat_name,12);
                    outText += "\r4底板材料为" + Fwmat.Mat_name + ",强度设计值取为" + bmatf.Mat_f.ToString("f3") + "Mpa";
                    outText += bottomTh.outText;
                }
                else
                {
                    // Both branches compute a1 = B and a2 = L/2 and differ only in argument order.
                    // L = 500, B = 400 passes (400, 250), while L = 300, B = 400 passes (150,
                    // 400).
                    if (L > B) 
                    {                        
                        steelStruc.bottomplate_Th outtext;
                        double a1 = B;
                        double a2 = L / 2;
                        outtext = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 2, sigc, a1, a2, is_simple);
                        Th = outtext.Th;
                        outText += outtext.outText;
                    }
                    else
                    {
                        steelStruc.bottomplate_Th outtext;
                        double a1 = B;
                        double a2 = L / 2;
                        outtext = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 2, sigc, a2, a1, is_simple);
                        Th = outtext.Th;
                        outText += outtext.outText;
                    }
                }

                outText += "\r2焊缝计算";
                outText += "\r41) 垂直焊缝计算:";
                outText += "\r4根据《手册》公式4-19,公式4-20:";
                // Stiffener thickness is 0.7·Th brought to an even number: Convert.ToInt32 rounds
                // to nearest, then integer /2*2 drops an odd result by one. Th = 20 gives 15.999 →
                // 16 → 16, and Th = 25 gives 19.499 → 19 → 18.
                hD = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                outText += "\r4垂直劲板厚度取底板厚度0.7倍:" + hD.ToString() + "mm";
                outText += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                outText += "\r8V#=#R/4;4-20";
                double lH;
                // The horizontal weld length is half the longer side for layout 0, and half the
                // plate diagonal for the diagonal layout.
                if (blayType == 0)
                    lH = Math.Max((L / 2), (B / 2));
                else
                    lH = Math.Sqrt( L * L + B * B )/2 ;
                // The vertical weld length is the support height less the ball radius and twice
                // the plate thickness, e.g. H = 300, D = 200, Th = 20 gives 160.
                double hH = H - D / 2 - 2 * Th;

                // Eccentric moment is N·lH/8 and shear is N/4, e.g. N = 800000 and lH = 200 give
                // 2.0e7 N·mm (20 kN·m) and 200000 N.
                Me = N * lH / 8;
                V = N / 4;
                if (!is_simple)
                {
                    outText += "\r8M#=#1/8*" + ftostr(N) + "*" + ftostr(lH) + "#=#" + ftostr(Me) + "#N.mm;";
                    outText += "\r8V#=#1/4*" + ftostr(N) + "#=#" + ftostr(V) + "#N;";
                }
                outText += "\r4得到偏心弯矩为:" + (Me/1000000).ToString("f3") + "kN.m";
                outText += "\r4得到剪力为:" + (V / 1000).ToString("f3") + "kN";
                outText += "\r4其中水平角焊缝长度取为:" + lH.ToString("0") + "mm";
                outText += "\r4垂直角焊缝长度取为:" + hH.ToString("0") + "mm";
                // The minimum fillet size grows with the square root of the stiffener thickness:
                // hD = 16 gives 6 + 0.9 = 6.9, rounded to 7.
                HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                // Weld design strength Mat_ffw is looked up from the support material and hD.
                steelStruc.matF Fwwmat = new steelStruc.matF(sMat + 1, hD);
                // Raises the fillet size one millimetre at a time until the combined stress fits
                // Mat_ffw, or until HD passes 1.2·hD. The verdict after the loop compares the last
                // computed ffmax.
                while (true)
                {
                    // σM = 6M/(2·0.7·HD·hH²) and τV = V/(2·0.7·HD·hH), combined as sqrt(σM² +
                    // τV²). Here 0.7·HD is the fillet throat and the factor 2 matches the formula
                    // text printed below.
                    ffmax = Math.Sqrt(6 * Me / 2 / 0.7 / HD / hH / hH * (6 * Me / 2 / 0.7 / HD / hH / hH) + V / 2 / 0.7 / HD / hH * (V / 2 / 0.7 / HD / hH));
                    if (ffmax <= Fwwmat.Mat_ffw)
                        break;
                    HD = HD + 1;
                    if (HD > hD * 1.2)
                        break;
                }
                outText += "\r4根据《手册》公式4-18:";
                outText += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                if (!is_simple)
                    outText += "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(Me) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + "*" + ftostr(hH) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + ")),2))#=#" + ftostr(ffmax) + "#Mpa;";
                
                outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                if (ffmax > Fwwmat.Mat_ffw)
                { 
                    outText += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                }
                else { outText += "\r5确定垂直焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

                outText += "\r\r42) 水平焊缝计算:";
                // The horizontal weld runs around the footprint: perimeter 2(L+B) for layout 0,
                // four diagonals otherwise. L = B = 400 gives 1600 or about 2263 mm.
                if (blayType == 0)
                    lH = (L + B) * 2;
                else
                    lH = Math.Sqrt(L * L + B * B) * 4;
                outText += "\r4水平角焊缝总长度取为:" + lH.ToString("0") + "mm";
                // HD restarts from the same minimum, so the vertical weld result does not carry
                // into this check.
                HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                // Stress is N/(0.7·HD·lH), and the cap is now 1.2·Th instead of 1.2·hD. For
                // example, N = 800000, HD = 7 and lH = 1600 give about 102 MPa.
                while (true)
                {
                    ffmax = N / 0.7 / HD / lH;
                    if (ffmax <= Fwwmat.Mat_ffw)
                        break;
                    HD = HD + 1;
                    if (HD > Th * 1.2)
                        break;
                }
                outText += "\r4根据《手册》公式4-21:";
                outText += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                if (!is_simple)
                    outText += "\r8SUB(σ,f)#=#" + ftostr(N) + "/(0.7*" + ftostr(HD) + "*" + ftostr(lH) + ")#=#" + ftostr(ffmax) + "#Mpa;";
                
                outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                if (ffmax > Fwwmat.Mat_ffw)
                { 
                    outText += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                }
                else { outText += "\r5确定水平焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

            }
            else//按《节点手册》4faw的方法计算
            {
                outText += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第八章第八节";
                outText += "\r2已知参数";
                outText += "\r4考虑水平力及其引起的弯矩的影响，按刚接柱脚的计算方法";
                
                outText += "\r4支座所用材料: " + Fwmat.Mat_name;
                outText += "\r4底板下混凝土强度设计等级: " + cmat.Mat_grade;
                outText += "\r4底板长度: " + Convert.ToString(L) + "mm";
                outText += "\r4底板宽度: " + Convert.ToString(B) + "mm";
                outText += "\r4支座高度: " + Convert.ToString(H) + "mm";
                outText += "\r4球直径: " + Convert.ToString(D) + "mm";
                outText += "\r4所受压力: " + Convert.ToString(N / 1000) + "kN";
                outText += "\r4所受剪力V<sub>x</sub>: " + Convert.ToString(Vx / 1000) + "kN";
                outText += "\r4所受剪力V<sub>y</sub>: " + Convert.ToString(Vy / 1000) + "kN";
                outText += "\r4锚拴材料: " + bmat.Mat_name;
                outText += "\r4锚拴直径: " + Convert.ToString(abolt.d) + "mm";
                outText += "\r4锚栓到边缘距离: " + Convert.ToString(Lt) + "mm";
                outText += "\r4支座劲板正放，四个锚栓对称布置";
                outText += "\r\r4下面的结果是按V<sub>x</sub>,V<sub>y</sub>各自独立作用分别进行计算的，当同一种工况下二者同时存在时，";
                outText += "\r4如果有主次方向之分，那么以主方向为准，结合次方向计算结果，对主方向结果适当放大，";
                outText += "\r4如果同种工况下两方向剪力接近，而且数值都很大时，建议采用圆形底板锚栓环向布置方案。";

                // Each shear direction is checked on its own and only when nonzero. With Vx and Vy
                // both zero, this branch prints only the inputs and the notes.
                if (Vx!=0)
                {
                    outText += "\r2验算Vx方向";
                    outText += "\r4根据剪力和轴力的大小计算偏心距如下：";
                    // Eccentricity is e = V·H/N, e.g. Vx = 50000, H = 200, N = 800000 gives 12.5
                    // mm. N = 0 gives infinity or NaN rather than an exception.
                    outText += "\r8e#=#SUB(V,x)#H/N#=#" + ftostr(Vx) + "*" + ftostr(H) + "/(" + ftostr(N) + ")#=#"+ftostr(Vx * H / N) + "mm;";
                    // rig_Foot produces its own report text plus sigc and Ta, which the thickness
                    // and weld steps below read.
                    steelStruc.rig_Foot rigF = new steelStruc.rig_Foot(L, B, Lt, N, Vx, Vx*H/N, cmat.Mat_grade, 2, abolt.M_no,bmat.Mat_name, is_simple);
                    outText += rigF.outText;
                    outText += "\r3底板厚度计算";
                    double a1 = Math.Sqrt(L * L / 4 + B * B / 4);
                    double a2 = B * L / 4 / a1;
                    // Uses the same a1 and a2 as the axial layout-0 case, but with rigF.sigc in
                    // place of N/(L·B).
                    steelStruc.bottomplate_Th bottomTh = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 2, rigF.sigc, a1, a2, is_simple);
                    Th = bottomTh.Th;
                    outText += bottomTh.outText;
                    // A second thickness is computed from Ta/2, the larger of L/2−Lt and B/2−Lt,
                    // and a width from the bolt diameter. For L = B = 400, Lt = 50, d = 24 those
                    // are 150 and 24+5+100+300 = 429; the larger thickness is kept.
                    if (rigF.Ta > 0)
                    { 
                        //验算对角抗拔或抗剪强度
                        steelStruc.bottomplate_Th tmpbottomTh = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 0, rigF.Ta / 2, Math.Max(L / 2 - Lt, B / 2 - Lt), abolt.d + 5 + 2 * Lt + 2 * Math.Min(L / 2 - Lt, B / 2 - Lt), is_simple);
                        if (tmpbottomTh.Th > Th)
                            Th = tmpbottomTh.Th;
                        outText += tmpbottomTh.outText;
                        outText += "\r5底板厚度最终取值: " + Convert.ToString(Th) + "mm";
                    }



                    outText += "\r3焊缝计算";
                    outText += "\r41) 垂直焊缝计算:";
                    outText += "\r4根据《手册》公式4-19,公式4-20:";
                    // Same even rounding of 0.7·Th as in the axial branch, now using the possibly
                    // enlarged Th.
                    hD = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                    outText += "\r4垂直劲板厚度取底板厚度0.7倍:" + hD.ToString() + "mm";
                    // R is taken back from the foot's maximum pressure as sigc·L·B, and the moment
                    // and shear below use it in place of N.
                    outText += "\r4这里的R按底板下最大压应力反算取值为:" + (rigF.sigc * L * B / 1000).ToString("f3") + "kN";
                    outText += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                    outText += "\r8V#=#R/4;4-20";
                    double lH = L/2;
                    // Only one Th is subtracted here, whereas the axial branch subtracts 2·Th.
                    double hH = H - D / 2 - Th;
                    Me = rigF.sigc * L * B *lH / 8;
                    V = rigF.sigc * L * B / 4;
                    if (!is_simple)
                    {
                        // The substitution lines show values in kN and m, while Me and V stay in
                        // N·mm and N for the stress formula.
                        outText += "\r8M#=#1/8*" + ftostr(rigF.sigc * L * B / 1000) + "*" + ftostr(lH / 1000) + "#=#" + ftostr(Me / 1000000) + "#kN.m;";
                        outText += "\r8V#=#1/4*" + ftostr(rigF.sigc * L * B / 1000) + "#=#" + ftostr(V / 1000) + "#kN;";
                    }
                    outText += "\r4得到偏心弯矩为:" + (Me / 1000000).ToString("f3") + "kN.m";
                    outText += "\r4得到剪力为:" + (V / 1000).ToString("f3") + "kN";
                    outText += "\r4其中水平角焊缝长度取为:" + lH.ToString("0") + "mm";
                    outText += "\r4垂直角焊缝长度取为:" + hH.ToString("0") + "mm";
                    HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                    outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                    steelStruc.matF Fwwmat = new steelStruc.matF(sMat + 1, hD);
                    // Same sizing loop as the axial branch, with the moment and shear taken from
                    // the reconstructed R.
                    while (true)
                    {
                        ffmax = Math.Sqrt(6 * Me / 2 / 0.7 / HD / hH / hH * (6 * Me / 2 / 0.7 / HD / hH / hH) + V / 2 / 0.7 / HD / hH * (V / 2 / 0.7 / HD / hH));
                        if (ffmax <= Fwwmat.Mat_ffw)
                            break;
                        HD = HD + 1;
                        if (HD > hD * 1.2)
                            break;
                    }
                    outText += "\r4根据《手册》公式4-18:";
                    outText += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                        outText += "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(Me) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + "*" + ftostr(hH) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + ")),2))#=#" + ftostr(ffmax) + "#Mpa;";
                    outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                    outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                    if (ffmax > Fwwmat.Mat_ffw)
                    {
                        outText += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                    }
                    else { outText += "\r5确定垂直焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

                    outText += "\r\r42) 水平焊缝计算:";
                    // The perimeter is 2(L+B) whatever blayType holds, matching the fixed square
                    // layout stated in this branch's inputs.
                    lH = (L + B) * 2;
                    outText += "\r4水平角焊缝总长度取为:" + lH.ToString("0") + "mm";
                    HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                    outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                    while (true)
                    {
                        // Horizontal weld stress uses the reconstructed R; for example, sigc = 6
                        // and L = B = 400 give R = 960000 N.
                        ffmax = rigF.sigc * L * B / 0.7 / HD / lH;
                        if (ffmax <= Fwwmat.Mat_ffw)
                            break;
                        HD = HD + 1;
                        if (HD > Th * 1.2)
                            break;
                    }
                    outText += "\r4根据《手册》公式4-21:";
                    outText += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                        outText += "\r8SUB(σ,f)#=#" + ftostr(rigF.sigc * L * B) + "/(0.7*" + ftostr(HD) + "*" + ftostr(lH) + ")#=#" + ftostr(ffmax) + "#Mpa;";
                    outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                    outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                    if (ffmax > Fwwmat.Mat_ffw)
                    {
                        outText += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                    }
                    else { outText += "\r5确定水平焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

                }
                
                if (Vy != 0)
                {
                    outText += "\r2验算Vy方向";
                    outText += "\r4根据剪力和轴力的大小计算偏心距如下：";
                    outText += "\r8e#=#SUB(V,y)#H/N#=#" + ftostr(Vy) + "*" + ftostr(H) + "/(" + ftostr(N) + ")#=#"+ftostr(Vy * H / N) + "mm;";
                    // L and B are passed swapped so rig_Foot analyses the y direction; the
                    // thickness and weld steps below still use L and B unswapped.
                    steelStruc.rig_Foot rigF = new steelStruc.rig_Foot(B, L, Lt, N, Vy, Vy*H/N, cmat.Mat_grade, 2, abolt.M_no, bmat.Mat_name, is_simple);
                    outText += rigF.outText;
                    outText += "\r3底板厚度计算";
                    double a1 = Math.Sqrt(L * L / 4 + B * B / 4);
                    double a2 = B * L / 4 / a1;
                    steelStruc.bottomplate_Th bottomTh = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 2, rigF.sigc, a1, a2, is_simple);
                    Th = bottomTh.Th;
                    outText += bottomTh.outText;
                    if (rigF.Ta > 0)
                    {
                        //验算对角抗拔或抗剪强度
                        steelStruc.bottomplate_Th tmpbottomTh = new steelStruc.bottomplate_Th(Fwmat.Mat_name, 0, rigF.Ta / 2, Math.Max(L / 2 - Lt, B / 2 - Lt), abolt.d + 5 + 2 * Lt + 2 * Math.Min(L / 2 - Lt, B / 2 - Lt), is_simple);
                        if (tmpbottomTh.Th > Th)
                            Th = tmpbottomTh.Th;
                        outText += tmpbottomTh.outText;
                        outText += "\r5底板厚度最终取值: " + Convert.ToString(Th) + "mm";
                    }



                    outText += "\r3焊缝计算";
                    outText += "\r41) 垂直焊缝计算:";
                    outText += "\r4根据《手册》公式4-19,公式4-20:";
                    hD = Convert.ToInt32(Th * 0.7 + 1.999) / 2 * 2;
                    outText += "\r4垂直劲板厚度取底板厚度0.7倍:" + hD.ToString() + "mm";
                    outText += "\r4这里的R按底板下最大压应力反算取值为:" + (rigF.sigc * L * B / 1000).ToString("f3") + "kN";
                    outText += "\r8M#=#1/8#R#SUB(l,wH);4-19";
                    outText += "\r8V#=#R/4;4-20";
                    // For the y direction the horizontal weld length is B/2, versus L/2 for x.
                    double lH = B/2;
                    double hH = H - D / 2 - Th;
                    Me = rigF.sigc * L * B * lH / 8;
                    V = rigF.sigc * L * B / 4;
                    if (!is_simple)
                    {
                        outText += "\r8M#=#1/8*" + ftostr(rigF.sigc * L * B / 1000) + "*" + ftostr(lH / 1000) + "#=#" + ftostr(Me / 1000000) + "#kN.m;";
                        outText += "\r8V#=#1/4*" + ftostr(rigF.sigc * L * B / 1000) + "#=#" + ftostr(V / 1000) + "#kN;";
                    }
                    outText += "\r4得到偏心弯矩为:" + (Me / 1000000).ToString("f3") + "kN.m";
                    outText += "\r4得到剪力为:" + (V / 1000).ToString("f3") + "kN";
                    outText += "\r4其中水平角焊缝长度取为:" + lH.ToString("0") + "mm";
                    outText += "\r4垂直角焊缝长度取为:" + hH.ToString("0") + "mm";
                    HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                    outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                    steelStruc.matF Fwwmat = new steelStruc.matF(sMat + 1, hD);
                    while (true)
                    {
                        ffmax = Math.Sqrt(6 * Me / 2 / 0.7 / HD / hH / hH * (6 * Me / 2 / 0.7 / HD / hH / hH) + V / 2 / 0.7 / HD / hH * (V / 2 / 0.7 / HD / hH));
                        if (ffmax <= Fwwmat.Mat_ffw)
                            break;
                        HD = HD + 1;
                        if (HD > hD * 1.2)
                            break;
                    }
                    outText += "\r4根据《手册》公式4-18:";
                    outText += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                        outText += "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(Me) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + "*" + ftostr(hH) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(HD) + "*" + ftostr(hH) + ")),2))#=#" + ftostr(ffmax) + "#Mpa;";
                    outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                    outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                    if (ffmax > Fwwmat.Mat_ffw)
                    {
                        outText += "\ra垂直焊缝焊角尺寸不能满足要求！！！";
                    }
                    else { outText += "\r5确定垂直焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

                    outText += "\r\r42) 水平焊缝计算:";
                    lH = (L + B) * 2;
                    outText += "\r4水平角焊缝总长度取为:" + lH.ToString("0") + "mm";
                    HD = Convert.ToInt32(Math.Sqrt(hD) * 1.5 + 0.9);
                    outText += "\r4最小构造焊角尺寸为:" + HD.ToString("0") + "mm";
                    // The horizontal weld check is capped at 1.2·Th, as in the x direction.
                    while (true)
                    {
                        ffmax = rigF.sigc * L * B / 0.7 / HD / lH;
                        if (ffmax <= Fwwmat.Mat_ffw)
                            break;
                        HD = HD + 1;
                        if (HD > Th * 1.2)
                            break;
                    }
                    outText += "\r4根据《手册》公式4-21:";
                    outText += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                        outText += "\r8SUB(σ,f)#=#" + ftostr(rigF.sigc * L * B) + "/(0.7*" + ftostr(HD) + "*" + ftostr(lH) + ")#=#" + ftostr(ffmax) + "#Mpa;";
                    outText += "\r4得到应力值为:" + ffmax.ToString("f3") + "Mpa";
                    outText += "\r4焊缝设计值为:" + Fwwmat.Mat_ffw.ToString("f3") + "Mpa";
                    if (ffmax > Fwwmat.Mat_ffw)
                    {
                        outText += "\ra水平焊缝焊角尺寸不能满足要求！！！";
                    }
                    else { outText += "\r5确定水平焊缝焊角尺寸为:" + HD.ToString("0") + "mm"; }

                }

            }



            // The closing line is appended in every case, including when no shear check ran.
            outText += "\r4计算结束！";

            // The caller receives the whole report as one string of coded segments.
            return outText;
        }
    }
}
