/*
 * Reads the inputs for a steel support on a circular base plate from an XML string, then builds a
 * text calculation report. The report checks anchor bolt tension, concrete bearing, base-plate
 * thickness and stiffener fillet welds. The constructor stores dimensions, loads and zero-based
 * material and bolt-size indices in public fields. OutText adds 1 back to those indices to rebuild
 * the material, concrete and bolt objects, then runs the same chain of checks twice: first with
 * two bolts in tension, then with three. Each chain takes the compression zone, peak pressure Pc
 * and bolt tension T from CirlceSolePlate and feeds the resulting plate thickness into the
 * stiffener thickness, which then sets the weld strength and the starting weld size. ftostr turns
 * numbers into terms of the report's formula markup, whose lines begin with "\r" and a
 * one-character code.
 */
using System;
using System.Data.OleDb;
using System.Xml;
using System.IO;
namespace Commond.MajorClass
{
    /// <summary>
    /// All inputs are public fields assigned by the constructor; OutText reads them and does not
    /// assign any of them.
    /// </summary>
    public class tensupCData
    {
        /// <summary>
        /// Base-plate diameter in mm, read from D_board; OutText uses L/2 as the plate radius and L
        /// for the bearing area, the thickness spans and the weld lengths.
        /// </summary>
        public double L;
        /// <summary>
        /// Support height in mm; multiplied by the shear it gives the overturning moment, and it
        /// starts the vertical weld length H - D/2 - th.
        /// </summary>
        public double H;
        /// <summary>
        /// Ball diameter in mm from D_bs; only half of it is subtracted from H for the vertical
        /// weld length.
        /// </summary>
        public double D;
        /// <summary>
        /// Axial tension in N, printed divided by 1000 as kN; it is also the divisor of the
        /// eccentricity Vx*H/N given to CirlceSolePlate.
        /// </summary>
        public double N;
        /// <summary>
        /// Horizontal shear in N, read from the V element.
        /// </summary>
        public double Vx;
        /// <summary>
        /// Bolt-to-edge distance in mm; each bolt case shifts it inward by a fraction of the radius
        /// before solving, and the plate and weld checks use the lever arm L/2 - Lt.
        /// </summary>
        public double Lt;
        /// <summary>
        /// Support steel index stored zero-based (mat_No - 1) and turned back by adding 1 in
        /// OutText; a missing mat_No attribute converts to 0 and leaves -1 here.
        /// </summary>
        public int sMat;
        /// <summary>
        /// Concrete material index under the plate, zero-based like sMat.
        /// </summary>
        public int cMat;
        /// <summary>
        /// Bolt material and bolt size indices, both zero-based; bD + 1 selects the size in
        /// steelStruc.anchor_bolt.
        /// </summary>
        public int bMat;
        public int bD;
        public tensupCData(string xmlDat)
        {
            XmlReader xmlframe;
            // The reader walks the whole string once. The element name alone decides which field
            // gets the value, so element order does not matter, and a repeated element overwrites
            // the earlier value.
            xmlframe = XmlReader.Create(new StringReader(xmlDat));

            while (xmlframe.Read())
            {
                if (xmlframe.NodeType == XmlNodeType.Element)
                {
                    switch(xmlframe.Name)
                    {
                        // The three info elements carry their data in attributes, read while the
                        // reader sits on the start tag. The other cases take the element text
                        // through ReadString, which moves the reader past it.
                        case "支座信息":
                            sMat=Convert.ToInt32(xmlframe["mat_No"])-1;
                            break;
                        case "H":
                            H=Convert.ToDouble(xmlframe.ReadString());
                            break;
                        case "D_bs":
                            D=Convert.ToDouble(xmlframe.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(xmlframe["mat_No"]) - 1;
                            break;
                        case "D_board":
                            L=Convert.ToDouble(xmlframe.ReadString());
                            break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(xmlframe["mat_No"]) - 1;
                            // Both bolt attributes are read from the same element.
                            bD = Convert.ToInt32(xmlframe["D_No"]) - 1;
                            break;
                        case "Lt":
                            Lt=Convert.ToDouble(xmlframe.ReadString());
                            break;
                        case "V":
                            Vx=Convert.ToDouble(xmlframe.ReadString());
                            break;
                        case "N":
                             N=Convert.ToDouble(xmlframe.ReadString());
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Formats an integer as plain decimal digits, e.g. 42 becomes "42".
        /// </summary>
        public static string itostr(int a)
        {
            string b;
            b = a.ToString("d");
            return b;
        }
        /// <summary>
        /// Turns a double into a term for the report's formula markup, picking the form by
        /// magnitude.
        /// </summary>
        public static string ftostr(double a)
        {
            string b;
            // Magnitudes strictly between 1e-4 and 1e4 print with three decimals, e.g. 1234.5678
            // gives "1234.568".
            if (Math.Abs(a) < 1e4 && Math.Abs(a) > 1e-4)
            {
                b = a.ToString("f3");
            }
            else
            {
                // Magnitudes below 1e-20 are written as "0" instead of in exponent form.
                if (Math.Abs(a) < 1e-20)
                {
                    b = "0";
                }
                else
                {
                    // Other values get four mantissa decimals, with the exponent rebuilt as
                    // SUP(10,n). For example, 12345.6 gives "1.2346e+004", which splits on 'e'
                    // into "1.2346" and "+004" and ends as "1.2346*SUP(10,4)".
                    b = a.ToString("e4");
                    string[] c;
                    int d;
                    c = b.Split(new char[] { 'e' });
                    // Convert.ToInt32 accepts the sign and the leading zeros, so "-005" reads as
                    // -5.
                    d = Convert.ToInt32(c[1]);
                    b = c[0] + "*SUP(10," + d.ToString() + ")";
                }
            }
            // Negative results are wrapped in brackets, e.g. -0.5 becomes "(-0.500)".
            if (a < 0)
            {
                b = "(" + b + ")";
            }
            return b;
        }
        /// <summary>
        /// Like ftostr but with a wider fixed-point range of 1e-8 to 1e8, the exponent left in the
        /// standard "e4" form, and no brackets around negatives; nothing in this class calls it.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string b;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                b = a.ToString("f3");
            }
            else
            {
                if (Math.Abs(a) < 1e-20)
                {
                    b = "0";
                }
                else
                {
                    b = a.ToString("e4");
                }
            }

            return b;
        }
        /// <summary>
        /// Builds the whole report in one pass. is_simple only drops the lines that show the
        /// formulas with numbers substituted, and it is passed on to bottomplate_Th. A solver
        /// result of 0 in either bolt case returns the text built so far.
        /// </summary>
        public string OutText(bool is_simple)
        {
            int i;
            int PR;
            double pc1;//垂直角焊缝长度
            double xOT;
            double MT, VT;
            double MrT, VrT;//由锚栓拉力引起的偏心弯矩和剪力
            double f_b2;
            double f_b3;
            int th;
            string outText;
            // CR1 is the support steel. CR2 starts as the bolt steel, whose name feeds the bolt
            // lookup, and is reassigned to the support steel at stiffener thickness before the
            // weld checks.
            steelStruc.matF CR1 = new steelStruc.matF(sMat + 1);
            steelStruc.matF CR2 = new steelStruc.matF(bMat + 1);
            matClass concreteMat = new matClass(cMat + 1);
            // A0, Nt, d, mat and M_name of this object serve both bolt cases.
            steelStruc.anchor_bolt bolt = new steelStruc.anchor_bolt(bD + 1, CR2.Mat_name, concreteMat.Mat_grade);
           
            outText = "";
            outText = outText + "\r4" + "计算依据是《钢结构连接节点设计手册》(第二版)相关章节";
            outText = outText + "\r2" + "已知参数";
            outText = outText + "\r4" + "本支座类型主要针对考虑不定方向的水平力(包括X,Y两方向具有相近水平力情况)的影响,圆形底板，8个锚栓";
            outText = outText + "\r4" + "支座所用材料: " + CR1.Mat_name;
            outText = outText + "\r4" + "底板下混凝土强度设计等级: " + concreteMat.Mat_grade;
            outText = outText + "\r4" + "底板直径: " + Convert.ToString(L) + "mm";
            outText = outText + "\r4" + "支座高度: " + Convert.ToString(H) + "mm";
            outText = outText + "\r4" + "球直径: " + Convert.ToString(D) + "mm";
            outText = outText + "\r4" + "所受拉力: " + Convert.ToString(N / 1000) + "kN";
            outText = outText + "\r4" + "所受剪力: " + Convert.ToString(Vx / 1000) + "kN";
            outText = outText + "\r4" + "锚拴材料: " + CR2.Mat_name;
            outText = outText + "\r4" + "锚拴直径: " + Convert.ToString(bolt.d) + "mm";
            outText = outText + "\r4" + "锚栓到边缘距离: " + Convert.ToString(Lt) + "mm";
            //按两个锚栓计算
            outText = outText + "\r2" + "按两个受拉锚栓验算";
            // Solver inputs, in order: tension N; eccentricity Vx*H/N; plate radius; edge distance
            // moved inward by 0.08 of the radius; 206000 over the concrete modulus; and the area
            // of two bolts. For example, Vx = 50 kN, H = 300 mm and N = 100 kN give an
            // eccentricity of 150 mm.
            CirlceSolePlate.CirlceSolePlate CSP = new CirlceSolePlate.CirlceSolePlate(N, Vx * H / N, L / 2, Lt+0.08*L/2, 206000 / concreteMat.Mat_Ec, 2 * bolt.A0);
            // PR holds the solver state here; the same variable is reused later for the stiffener
            // thickness.
            PR = CSP.Calc2();
            // Case 0 ends the report early. Case 1 reports only the bolt tension. Case 2 also
            // reports the compression length Xn and the peak pressure Pc. Any other value adds no
            // text, and the checks carry on.
            switch (PR)
            {
                case 0:
                    {
                        outText = outText + "\r4" + "方程无解！可能是锚栓太小";
                        outText = outText + "\r4" + "计算结束！";
                        return outText;
                    }
                case 1:
                    {
                        outText = outText + "\r4" + "底板下混凝土无压应力";
                        outText = outText + "\r5" + "锚栓拉力: " + (CSP.T / 1000).ToString("f3") + "kN";
                        break;
                    }
                case 2:
                    {
                        outText = outText + "\r4" + "底板下混凝土受压应力满三角形分布";
                        outText = outText + "\r4" + "受压区长度: " + CSP.Xn.ToString("f3") + "mm";
                        outText = outText + "\r5" + "底板下混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        outText = outText + "\r5" + "锚栓拉力: " + (CSP.T / 1000).ToString("f3") + "kN";
                        break;
                    }
            }
            outText = outText + "\r4" + "底板下混凝土为" + concreteMat.Mat_grade + ";f<sub>c</sub>=" + concreteMat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + concreteMat.Mat_Bc;
            // Bearing passes when Pc does not exceed fc times βc; Pc is read here whichever case
            // the solver returned.
            if (CSP.Pc > concreteMat.Mat_fc * concreteMat.Mat_Bc)
            {
                outText = outText + "\ra" + "底板下混凝土压应力不满足！！！";
            }
            else
            {
                outText = outText + "\r5" + "底板下混凝土压应力满足要求！";
            }
            outText = outText + "\r4" + bolt.M_name + "锚栓的有效面积为:" + bolt.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
            // The formula line is written only for Q235 (140) and Q345 (180) bolts. The printed
            // result comes from bolt.Nt, not from the shown product.
            if (bolt.mat == "Q235")
            {
                outText = outText + "\r8"
                    + ftostr(bolt.A0) + "*" + ftostr(1.4e2) + "*0.8#=#"
                    + ftostr(bolt.Nt * 0.8) + "N;";
            }
            if (bolt.mat == "Q345")
            {
                outText = outText + "\r8"
                    + ftostr(bolt.A0) + "*" + ftostr(18e1) + "*0.8#=#"
                    + ftostr(bolt.Nt * 0.8) + "N;";
            }
            // Each bolt is credited with 80% of Nt, the 20% reserve named in the heading; e.g. Nt
            // = 50 kN gives 40 kN per bolt and 80 kN for two.
            outText = outText + "\r4" + "即单个锚栓承载力=" + (bolt.Nt * 0.8 / 1000).ToString("f3") + "kN";
            outText = outText + "\r5" + "两个锚拴承载力=" + (bolt.Nt * 2 * 0.8 / 1000).ToString("f3") + "kN";
            // The solver's total tension T is compared with the combined capacity of the bolts
            // assumed in tension.
            if (CSP.T > bolt.Nt * 2 * 0.8)
            {
                outText = outText + "\ra" + "锚拴受拉不满足！！！";
            }
            else
            {
                outText = outText + "\r5" + "锚拴受拉满足！";
            }
            // Added whatever the results; no shear check is done in this method.
            outText = outText + "\ra" + "需要另加抗剪件！！！";
            //底板厚度
            outText = outText + "\r3" + "底板厚度计算";
            // The spans 0.383 L and L/2 and the pressure Pc go to bottomplate_Th as type 2, which
            // returns the bearing-governed thickness and writes its own text.
            f_b2 = 0.383 * L;
            f_b3 = L / 2;
            steelStruc.bottomplate_Th bp1 = new steelStruc.bottomplate_Th(CR1.Mat_name, 2, CSP.Pc, f_b2, f_b3, is_simple);
            th = bp1.Th;
            outText = outText + "\r4" + "计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
            // This lookup with the plate name and 12.0 only supplies the strength shown in the
            // report; the thickness itself is decided inside bottomplate_Th.
            steelStruc.matF opcF = new steelStruc.matF(CR1.Mat_name, 12.0);
            outText = outText + "\r4" + "底板材料为" + CR1.Mat_name + ",强度设计值取为" + opcF.Mat_f.ToString("f3") + "Mpa";
            outText = outText + bp1.outText;
            //由锚栓拉力引起的厚度计算
            if (CSP.T > 0)
            {
                double t_ly;
                // t_ly is the circumference of the bolt circle (diameter L - 2 Lt) divided by 16;
                // e.g. L = 600 and Lt = 50 give π·500/16 ≈ 98.2 mm.
                t_ly = 3.1415926 * (L - 2 * Lt) / 4 / 4;
                steelStruc.bottomplate_Th bp;
                // Bolt-governed thickness: type 0, with one bolt's share T/2 acting at L/2 - Lt
                // from the plate centre, over a width of 2·(d + 5 + 2·t_ly).
                bp = new steelStruc.bottomplate_Th(CR1.Mat_name, 0, CSP.T / 2, L / 2 - Lt, 2 * (bolt.d + 5 + 2 * t_ly), is_simple);
                // The larger thickness is kept. The final value is printed only on this path, so
                // with T = 0 the report shows just the bearing thickness.
                if (bp.Th > th)
                {
                    th = bp.Th;
                }
                outText = outText + bp.outText;
                outText = outText + "\r5" + "底板厚度最终取值: " + Convert.ToString(th) + "mm";
            }
            //肋板上段焊缝验算
            outText = outText + "\r3" + "焊缝计算";
            //垂直焊缝计算
            outText = outText + "\r4" + "1) 垂直焊缝计算:";
            outText = outText + "\r4" + "参照《手册》公式4-19,公式4-20，因有8块加劲，公式中反力考虑折减一半:";
            // Stiffener thickness is 0.7 th raised to an even millimetre value. For th = 20:
            // 15.999 rounds to 16 and stays 16. For th = 25: 19.499 rounds to 19, and the integer
            // division 19/2*2 gives 18.
            PR = Convert.ToInt32(th * 0.7 + 1.999) / 2 * 2;
            outText = outText + "\r4" + "垂直劲板厚度取底板厚度0.7倍:" + PR.ToString() + "mm";
            // R is Pc acting over the whole circular area, Pc·πL²/4 in N, printed in kN.
            outText = outText + "\r4" + "这里的R按底板下最大压应力反算取值为:" + (CSP.Pc * 3.1415926 * L * L / 4 / 1000).ToString("f3") + "kN";
            outText = outText + "\r8" + "M#=#1/8#R#SUB(l,wH);4-19";
            outText = outText + "\r8" + "V#=#R/4;4-20";
            // xOT is the horizontal weld lever L/2 here and is redefined later as the total
            // horizontal weld length.
            xOT = L / 2;
            // Vertical weld length is the height less half the ball and the plate; e.g. H = 300, D
            // = 100 and th = 20 give 230 mm.
            pc1 = H - D / 2 - th;
            // Both effects are halved for the eight stiffeners: M = R·(L/2)/8/2 and V = R/4/2.
            // With R = 400 kN and L = 600 mm this gives 7.5 kN·m and 50 kN.
            MT = CSP.Pc * 3.1415926 * L * L / 4 * xOT / 8 / 2;
            VT = CSP.Pc * 3.1415926 * L * L / 4 / 4 / 2;
            if (!is_simple)
            {
                //反算Pc
                outText = outText + "\r8" + "M#=#1/8*(" + ftostr(CSP.Pc * 3.1415926 * L * L / 4 / 1e3)
                    + "*" + ftostr(xOT / 1e3) + "/2)#=#" + ftostr(MT / 1e6) + "#kN.m;";
                outText = outText + "\r8" + "V#=#1/4*(" + ftostr(CSP.Pc * 3.1415926 * L * L / 4 / 1e3)
                    + "/2)#=#" + ftostr(VT / 1e3) + "#kN;";
            }
            outText = outText + "\r4" + "得到偏心弯矩为:" + (MT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "得到剪力为:" + (VT / 1e3).ToString("f3") + "kN";
            outText = outText + "\r4" + "其中水平角焊缝长度取为:" + xOT.ToString("0") + "mm";
            outText = outText + "\r4" + "垂直角焊缝长度取为:" + pc1.ToString("0") + "mm";
            //按锚拴受拉计算垂直焊缝承受的内力

            outText = outText + "\r4" + "根据锚栓拉力来计算:";
            // Bolt-side alternative: one bolt's T/2 at lever L/2 - Lt gives the moment, and T/2
            // itself is the shear.
            MrT = CSP.T / 2 * (L / 2 - Lt);
            VrT = CSP.T / 2;
            outText = outText + "\r4" + "得到偏心弯矩为:" + (MrT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "得到剪力为:" + (VrT / 1e3).ToString("f3") + "kN";
            //取两种内力中的偏大者来计算
            if(MrT > MT)
            {
                // Moment and shear are maximised separately, so the governing pair may come from
                // different sources.
                MT=MrT;
            }
            if(VrT>VT)
            {
                VT=VrT;
            }

            outText = outText + "\r4" + "垂直焊缝所受偏心弯矩为:" + (MT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "剪力为:" + (VT / 1e3).ToString("f3") + "kN";

            // The minimum fillet size is 1.5·√PR + 0.9 rounded, e.g. PR = 16 gives 6.9, which
            // rounds to 7 mm; the search below starts from it.
            outText = outText + "\r4" + "最小构造焊角尺寸为:" + (Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9))).ToString("0") + "mm";
            //假设肋板尺寸最小
            i = Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9));
            // The weld strength Mat_ffw is looked up for the support steel at stiffener thickness
            // PR; the bolt material held in CR2 before is no longer needed.
            CR2 = new steelStruc.matF(sMat + 1, PR);
            // Raises the fillet size 1 mm at a time until the stress fits Mat_ffw or the size
            // passes 1.2 PR. Each failed pass increments i, so the loop ends either way.
            while (true)
            {
                // Two welds with throat 0.7 i and length pc1: the bending stress 6M/(2·0.7·i·pc1²)
                // and the shear stress V/(2·0.7·i·pc1) combine as the root of the sum of squares.
                f_b2 = Math.Sqrt((6 * MT / 2 / 0.7 / i / pc1 / pc1) * (6 * MT / 2 / 0.7 / i / pc1 / pc1) + VT / 2 / 0.7 / i / pc1 * (VT / 2 / 0.7 / i / pc1));
                if (f_b2 > CR2.Mat_ffw)
                {
                    i++;
                    // Past 1.2 PR the search stops and reports the last stress computed as a
                    // failure.
                    if (i > 1.2 * PR)
                    {
                        outText = outText + "\r4" + "根据《手册》公式4-18:";
                        outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            // The substituted-number line is written only when is_simple is false.
                            outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(MT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + "*" + ftostr(pc1) + ")),2)+SUP((" + ftostr(VT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + ")),2))#=#" + ftostr(f_b2) + "#Mpa;";
                        }
                        outText = outText + "\r4" + "得到应力值为:" + f_b2.ToString("f3") + "Mpa";

                        outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                        outText = outText + "\ra" + "垂直焊缝焊角尺寸不能满足要求！！！";
                        break;
                    }
                }
                else
                {
                    // On success, i is the first size from the minimum upward whose stress fits.
                    outText = outText + "\r4" + "根据《手册》公式4-18:";
                    outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(MT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + "*" + ftostr(pc1) + ")),2)+SUP((" + ftostr(VT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + ")),2))#=#" + ftostr(f_b2) + "#Mpa;";
                    }
                    outText = outText + "\r4" + "得到应力值为:" + f_b2.ToString("f3") + "Mpa";

                    outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                    outText = outText + "\r5" + "确定垂直焊缝焊角尺寸为:" + i.ToString("0") + "mm";
                    break;
                }
            }

            //水平焊缝计算
            outText = outText + "\r" + "\r4" + "2) 水平焊缝计算:";
            // Total horizontal weld length is 8 L, e.g. 4800 mm for L = 600.
            xOT = (L + L) * 2 * 2;
            outText = outText + "\r4" + "水平角焊缝总长度取为:" + xOT.ToString("0") + "mm";
            outText = outText + "\r4" + "最小构造焊角尺寸为:" + (Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9))).ToString("0") + "mm";
            //假设肋板尺寸最小
            i = Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9));
            //先假设约束焊缝均匀分布分布网上走
            while (true)
            {
                // The design force is the larger of the full bearing resultant and 4 T, spread
                // over throat 0.7 i and length xOT. This search stops at 1.2 th, not 1.2 PR.
                f_b3 = Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T * 4) / 0.7 / i / xOT;
                if (f_b3 > CR2.Mat_ffw)
                {
                    i++;
                    if (i > 1.2 * th)
                    {
                        outText = outText + "\r4" + "根据《手册》公式4-21:";
                        outText = outText + "\r8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            outText = outText + "\r8" + "SUB(σ,f)#=#" + ftostr(Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T * 4)) + "/(0.7*" + ftostr(i) + "*" + ftostr(xOT) + ")#=#" + ftostr(f_b3) + "#Mpa;";
                        }
                        outText = outText + "\r4" + "得到应力值为:" + f_b3.ToString("f3") + "Mpa";

                        outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                        outText = outText + "\ra" + "水平焊缝焊角尺寸不能满足要求！！！";
                        break;
                    }
                }
                else
                {
                    outText = outText + "\r4" + "根据《手册》公式4-21:";
                    outText = outText + "\r8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        outText = outText + "\r8" + "SUB(σ,f)#=#" + ftostr(Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T * 4)) + "/(0.7*" + ftostr(i) + "*" + ftostr(xOT) + ")#=#" + ftostr(f_b3) + "#Mpa;";
                    }
                    outText = outText + "\r4" + "得到应力值为:" + f_b3.ToString("f3") + "Mpa";

                    outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                    outText = outText + "\r5" + "确定水平焊缝焊角尺寸为:" + i.ToString("0") + "mm";
                    break;
                }
            }
            outText = outText + "\r2" + "按三个受拉锚栓验算";
            // The three-bolt case reruns the solver with the edge distance moved inward by 0.19 of
            // the radius and three bolt areas. CSP and every later result are replaced, so this
            // half shares only the inputs with the first.
            CSP = new CirlceSolePlate.CirlceSolePlate(N, Vx * H / N, L / 2, Lt + 0.19 * L / 2, 206000 / concreteMat.Mat_Ec, 3 * bolt.A0);
            PR = CSP.Calc2();
            switch (PR)
            {
                case 0:
                    {
                        outText = outText + "\r4" + "方程无解！可能是锚栓太小";
                        outText = outText + "\r4" + "计算结束！";
                        return outText;
                    }
                case 1:
                    {
                        outText = outText + "\r4" + "底板下混凝土无压应力";
                        outText = outText + "\r5" + "锚栓拉力: " + (CSP.T / 1000).ToString("f3") + "kN";
                        break;
                    }
                case 2:
                    {
                        outText = outText + "\r4" + "底板下混凝土受压应力满三角形分布";
                        outText = outText + "\r4" + "受压区长度: " + CSP.Xn.ToString("f3") + "mm";
                        outText = outText + "\r5" + "混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        outText = outText + "\r5" + "锚栓拉力: " + (CSP.T / 1000).ToString("f3") + "kN";
                        break;
                    }
            }
            outText = outText + "\r4" + "底板下混凝土为" + concreteMat.Mat_grade + ";f<sub>c</sub>=" + concreteMat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + concreteMat.Mat_Bc;
            if (CSP.Pc > concreteMat.Mat_fc * concreteMat.Mat_Bc)
            {
                outText = outText + "\ra" + "底板下混凝土压应力不满足！！！";
            }
            else
            {
                outText = outText + "\r5" + "底板下混凝土压应力满足要求！";
            }
            outText = outText + "\r4" + bolt.M_name + "锚栓的有效面积为:" + bolt.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
            if (bolt.mat == "Q235")
            {
                outText = outText + "\r8"
                    + ftostr(bolt.A0) + "*" + ftostr(1.4e2) + "*0.8#=#"
                    + ftostr(bolt.Nt * 0.8) + "N;";
            }
            if (bolt.mat == "Q345")
            {
                outText = outText + "\r8"
                    + ftostr(bolt.A0) + "*" + ftostr(18e1) + "*0.8#=#"
                    + ftostr(bolt.Nt * 0.8) + "N;";
            }
            outText = outText + "\r4" + "即单个锚栓承载力=" + (bolt.Nt * 0.8 / 1000).ToString("f3") + "kN";
            outText = outText + "\r5" + "三个锚拴承载力=" + (bolt.Nt * 3 * 0.8 / 1000).ToString("f3") + "kN";
            // Capacity now counts three bolts, 3·0.8·Nt.
            if (CSP.T > bolt.Nt * 3 * 0.8)
            {
                outText = outText + "\ra" + "锚拴受拉不满足！！！";
            }
            else
            {
                outText = outText + "\r5" + "锚拴受拉满足！";
            }
            // Friction under the plate, 0.4·(N + T), is printed for information; no check compares
            // it.
            outText = outText + "\r5" + "底板底面的摩擦力=" + (0.4 * (N + CSP.T) / 1000).ToString("f3") + "kN";
            outText = outText + "\ra" + "需要另加抗剪件！！！";
            //底板厚度
            outText = outText + "\r3" + "底板厚度计算";
            f_b2 = 0.383 * L;
            f_b3 = L / 2;
            bp1 = new steelStruc.bottomplate_Th(CR1.Mat_name, 2, CSP.Pc, f_b2, f_b3, is_simple);
            th = bp1.Th;
            outText = outText + "\r4" + "计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
            opcF = new steelStruc.matF(CR1.Mat_name, 12.0);
            outText = outText + "\r4" + "底板材料为" + CR1.Mat_name + ",强度设计值取为" + opcF.Mat_f.ToString("f3") + "Mpa";
            outText = outText + bp1.outText;
            //由锚栓拉力引起的厚度计算
            if (CSP.T > 0)
            {
                double t_ly;
                t_ly = 3.1415926 * (L - 2 * Lt) / 4 / 4;
                steelStruc.bottomplate_Th bp;
                // Each bolt's share is now T/3.
                bp = new steelStruc.bottomplate_Th(CR1.Mat_name, 0, CSP.T / 3, L / 2 - Lt, 2 * (bolt.d + 5 + 2 * t_ly), is_simple);
                if (bp.Th > th)
                {
                    th = bp.Th;
                }
                outText = outText + bp.outText;
                outText = outText + "\r5" + "底板厚度最终取值: " + Convert.ToString(th) + "mm";
            }
            //肋板上段焊缝验算
            outText = outText + "\r3" + "焊缝计算";
            //垂直焊缝计算
            outText = outText + "\r4" + "1) 垂直焊缝计算:";
            outText = outText + "\r4" + "参照《手册》公式4-19,公式4-20，因有8块加劲，公式中反力考虑折减一半:";
            // th now comes from this case's plate, so PR, the weld strength and the minimum size
            // below follow the three-bolt thickness.
            PR = Convert.ToInt32(th * 0.7 + 1.999) / 2 * 2;
            outText = outText + "\r4" + "垂直劲板厚度取底板厚度0.7倍:" + PR.ToString() + "mm";
            outText = outText + "\r4" + "这里的R按底板下最大压应力反算取值为:" + (CSP.Pc * 3.1415926 * L * L / 4 / 1000).ToString("f3") + "kN";
            outText = outText + "\r8" + "M#=#1/8#R#SUB(l,wH);4-19";
            outText = outText + "\r8" + "V#=#R/4;4-20";
            xOT = L / 2;
            pc1 = H - D / 2 - th;
            MT = CSP.Pc * 3.1415926 * L * L / 4 * xOT / 8 / 2;
            VT = CSP.Pc * 3.1415926 * L * L / 4 / 4 / 2;
            if (!is_simple)
            {
                //反算Pc
                outText = outText + "\r8" + "M#=#1/8*(" + ftostr(CSP.Pc * 3.1415926 * L * L / 4 / 1e3)
                    + "*" + ftostr(xOT / 1e3) + "/2)#=#" + ftostr(MT / 1e6) + "#kN.m;";
                outText = outText + "\r8" + "V#=#1/4*(" + ftostr(CSP.Pc * 3.1415926 * L * L / 4 / 1e3)
                    + "/2)#=#" + ftostr(VT / 1e3) + "#kN;";
            }
            outText = outText + "\r4" + "得到偏心弯矩为:" + (MT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "得到剪力为:" + (VT / 1e3).ToString("f3") + "kN";
            outText = outText + "\r4" + "其中水平角焊缝长度取为:" + xOT.ToString("0") + "mm";
            outText = outText + "\r4" + "垂直角焊缝长度取为:" + pc1.ToString("0") + "mm";
            //按锚拴受拉计算垂直焊缝承受的内力

            outText = outText + "\r4" + "根据锚栓拉力来计算:";
            // Bolt-side moment and shear use one third of T.
            MrT = CSP.T / 3 * (L / 2 - Lt);
            VrT = CSP.T / 3;
            outText = outText + "\r4" + "得到偏心弯矩为:" + (MrT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "得到剪力为:" + (VrT / 1e3).ToString("f3") + "kN";
            //取两种内力中的偏大者来计算
            if (MrT > MT)
            {
                MT = MrT;
            }
            if (VrT > VT)
            {
                VT = VrT;
            }

            outText = outText + "\r4" + "垂直焊缝所受偏心弯矩为:" + (MT / 1e6).ToString("f3") + "kN.m";
            outText = outText + "\r4" + "剪力为:" + (VT / 1e3).ToString("f3") + "kN";

            outText = outText + "\r4" + "最小构造焊角尺寸为:" + (Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9))).ToString("0") + "mm";
            //假设肋板尺寸最小
            i = Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9));
            // The weld strength is looked up again, because PR may differ from the two-bolt case.
            CR2 = new steelStruc.matF(sMat + 1, PR);
            while (true)
            {
                f_b2 = Math.Sqrt((6 * MT / 2 / 0.7 / i / pc1 / pc1) * (6 * MT / 2 / 0.7 / i / pc1 / pc1) + VT / 2 / 0.7 / i / pc1 * (VT / 2 / 0.7 / i / pc1));
                if (f_b2 > CR2.Mat_ffw)
                {
                    i++;
                    if (i > 1.2 * PR)
                    {
                        outText = outText + "\r4" + "根据《手册》公式4-18:";
                        outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                        if (!is_simple)
                        {
                            outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(MT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + "*" + ftostr(pc1) + ")),2)+SUP((" + ftostr(VT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + ")),2))#=#" + ftostr(f_b2) + "#Mpa;";
                        }
                        outText = outText + "\r4" + "得到应力值为:" + f_b2.ToString("f3") + "Mpa";

                        outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                        outText = outText + "\ra" + "垂直焊缝焊角尺寸不能满足要求！！！";
                        break;
                    }
                }
                else
                {
                    outText = outText + "\r4" + "根据《手册》公式4-18:";
                    outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
                    if (!is_simple)
                    {
                        outText = outText + "\r8" + "SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(MT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + "*" + ftostr(pc1) + ")),2)+SUP((" + ftostr(VT) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(pc1) + ")),2))#=#" + ftostr(f_b2) + "#Mpa;";
                    }
                    outText = outText + "\r4" + "得到应力值为:" + f_b2.ToString("f3") + "Mpa";

                    outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                    outText = outText + "\r5" + "确定垂直焊缝焊角尺寸为:" + i.ToString("0") + "mm";
                    break;
                }
            }

            //水平焊缝计算
            outText = outText + "\r" + "\r4" + "2) 水平焊缝计算:";
            xOT = (L + L) * 2 * 2;
            outText = outText + "\r4" + "水平角焊缝总长度取为:" + xOT.ToString("0") + "mm";
            outText = outText + "\r4" + "最小构造焊角尺寸为:" + (Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9))).ToString("0") + "mm";
            //假设肋板尺寸最小
            i = Convert.ToInt32((1.5 * Math.Sqrt(PR) + 0.9));
            //先假设约束焊缝均匀分布分布网上走
            while (true)
            {
                // The bolt-side force becomes (T/3)·8 in place of the two-bolt case's 4 T.
                f_b3 = Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T / 3 * 8) / 0.7 / i / xOT;
                if (f_b3 > CR2.Mat_ffw)
                {
                    i++;
                    if (i > 1.2 * th)
                    {
                        outText = outText + "\r4" + "根据《手册》公式4-21:";
                        outText = outText + "\r8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                        if (!is_simple)
                        {
                            outText = outText + "\r8" + "SUB(σ,f)#=#" + ftostr(Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T / 3 * 8)) + "/(0.7*" + ftostr(i) + "*" + ftostr(xOT) + ")#=#" + ftostr(f_b3) + "#Mpa;";
                        }
                        outText = outText + "\r4" + "得到应力值为:" + f_b3.ToString("f3") + "Mpa";

                        outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                        outText = outText + "\ra" + "水平焊缝焊角尺寸不能满足要求！！！";
                        break;
                    }
                }
                else
                {
                    outText = outText + "\r4" + "根据《手册》公式4-21:";
                    outText = outText + "\r8" + "SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
                    if (!is_simple)
                    {
                        outText = outText + "\r8" + "SUB(σ,f)#=#" + ftostr(Math.Max(CSP.Pc * 3.1415926 * L * L / 4, CSP.T / 3 * 8)) + "/(0.7*" + ftostr(i) + "*" + ftostr(xOT) + ")#=#" + ftostr(f_b3) + "#Mpa;";
                    }
                    outText = outText + "\r4" + "得到应力值为:" + f_b3.ToString("f3") + "Mpa";

                    outText = outText + "\r4" + "焊缝设计值为:" + CR2.Mat_ffw.ToString("f3") + "Mpa";
                    outText = outText + "\r5" + "确定水平焊缝焊角尺寸为:" + i.ToString("0") + "mm";
                    break;
                }
            }
            // The closing line is reached only when neither solver run returned 0.
            outText = outText + "\r4" + "计算结束！";
            return outText;

        }
    }
}
