/*
 * Parses an XML description of a steel-reinforced concrete beam-column joint into public fields,
 * then builds a tagged text report that checks the joint's bending ratio, shear and stirrups.
 * NodeSectionConcreteGirderA.calResult runs the two steps in order. The jiedianData constructor
 * must fill the fields before OutText reads them, and any field whose XML is missing keeps its
 * zero default. OutText looks up steel and concrete strengths from the stored material numbers and
 * prints the inputs for the node layout in wz. It then feeds section moduli from ws and wsy
 * through the bending, shear and stirrup checks, each step reusing values from the one before.
 */
using System;
using System.IO;
using System.Xml;

namespace Commond.MajorClass
{
    public class NodeSectionConcreteGirderA
    {
        public NodeSectionConcreteGirderA()
        { 
            
        }
        /// <summary>
        /// Creates a fresh jiedianData for every call, so nothing parsed by an earlier call leaks
        /// into the next report.
        /// </summary>
        public string calResult(string xmlDat)
        {
            jiedianData aa = new jiedianData(xmlDat);
            return aa.OutText();
        }
    }
    /// <summary>
    /// Holds the joint inputs read from XML as public fields. Lengths are used in mm except cg, and
    /// the int fields are codes chosen by the parser.
    /// </summary>
    public class jiedianData
    {

        /// <summary>
        /// Storey height in metres, taken from the H attribute divided by 1000. The middle-storey
        /// shear formula multiplies it by 1000 again to get mm.
        /// </summary>
        public double cg;
        /// <summary>
        /// Yh, Yt, Yyb and Yyt hold the first beam from the *_L elements. OutText passes them to ws
        /// as height, web thickness, flange width and flange thickness.
        /// </summary>
        public double Yh;
        public double Yt;
        public double Yyb;
        public double Yyt;
        /// <summary>
        /// The second beam comes from the *_R elements, in the same order as the Y fields. These
        /// fields stay zero when the elements are absent, and layouts 2 and 5 never use the second
        /// beam's capacity.
        /// </summary>
        public double Lh;
        public double Lt;
        public double Lyb;
        public double Lyt;
        /// <summary>
        /// Upper column from the *_U elements. Szb and Szh are the concrete section width and
        /// depth; the rest describe the steel section in the same order as the beam fields.
        /// </summary>
        public double Szb;
        public double Szh;
        public double Sh;
        public double St;
        public double Syb;
        public double Syt;
        /// <summary>
        /// Lower column from the *_D elements, laid out like the upper column. Xzb and Xzh also
        /// size the joint section in the shear and stirrup checks.
        /// </summary>
        public double Xzb;
        public double Xzh;
        public double Xh;
        public double Xt;
        public double Xyb;
        public double Xyt;
        /// <summary>
        /// Beam mat_No minus 1. OutText adds the 1 back before calling matF, so matF receives the
        /// original number.
        /// </summary>
        public int cl;
        /// <summary>
        /// Column mat_No minus 4, with 4 added back for matClass. A missing mat_No converts to 0,
        /// which leaves -1 in cl and -4 here.
        /// </summary>
        public int hd;
        /// <summary>
        /// Node layout code 0–5 from the Type attribute. Codes 0–2 are middle-storey layouts with
        /// an upper column and 3–5 are top-storey layouts; 2 and 5 have a single beam. An unmatched
        /// Type leaves 0.
        /// </summary>
        public int wz;
        /// <summary>
        /// Sk and Xk give the bending axis of the upper and lower column steel. The value is 0 when
        /// the Dir text equals 强轴 and 1 for any other text; it also stays 0 when the element is
        /// missing.
        /// </summary>
        public int Sk;
        public int Xk;

        public jiedianData(string xmlData)
        {

            // A forward-only reader over the string. Each Element node is matched by name, and
            // every other node type is skipped.
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType != XmlNodeType.Element)
                    continue;

                switch (xmlReader.Name)
                {
                    case "框架节点区验算":
                        // An unlisted Type value matches no case and leaves wz unchanged.
                        switch (xmlReader["Type"])
                        {
                            case "中间层中间柱双梁":
                                wz = 0;
                                break;
                            case "中间层边柱双梁":
                                wz = 1;
                                break;
                            case "中间层边柱单梁":
                                wz = 2;
                                break;
                            case "顶层中间柱双梁":
                                wz = 3;
                                break;
                            case "顶层边柱双梁":
                                wz = 4;
                                break;
                            case "顶层边柱单梁":
                                wz = 5;
                                break;
                        }

                        cg = Convert.ToDouble(xmlReader["H"]) / 1000.0;
                        break;
                    case "H型钢梁信息":
                        cl = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                        break;
                    case "柱信息":
                        hd = Convert.ToInt32(xmlReader["mat_No"]) - 4;
                        break;
                    case "H_L":
                        // ReadString returns the element's text and advances the reader. The
                        // number is parsed with the current culture, so its decimal separator must
                        // match.
                        Yh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "T_L":
                        Yt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yb_L":
                        Yyb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yt_L":
                        Yyt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "H_R":
                        Lh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "T_R":
                        Lt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yb_R":
                        Lyb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yt_R":
                        Lyt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "B_U":
                        Szb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "zH_U":
                        Szh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "H_U":
                        Sh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "T_U":
                        St = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yb_U":
                        Syb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yt_U":
                        Syt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Dir_U":
                        // Only the exact text 强轴 gives 0; any other text, including an empty one,
                        // gives 1.
                        if (xmlReader.ReadString() == "强轴")
                            Sk = 0;
                        else
                            Sk = 1;
                        break;
                    case "B_D":
                        Xzb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "zH_D":
                        Xzh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "H_D":
                        Xh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "T_D":
                        Xt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yb_D":
                        Xyb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Yt_D":
                        Xyt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Dir_D":
                    // Dir_X is accepted as a second name for the lower column direction, and both
                    // names set Xk.
                    case "Dir_X":
                        if (xmlReader.ReadString() == "强轴")
                            Xk = 0;
                        else
                            Xk = 1;
                        break;
                }

            }

        }
        /// <summary>
        /// Formats values for formula lines. Magnitudes strictly between 1e-8 and 1e8 get three
        /// decimals, so 1234.5 becomes "1234.500". Magnitudes below 1e-20 print "0". Everything
        /// else, such as 1e9 or 5e-10, uses four-digit exponent notation.
        /// </summary>
        public static string ftostr_s(double a)
        {
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                return a.ToString("f3");
            }
            else if (Math.Abs(a) < 0.00000000000000000001)
            {
                return "0";
            }
            else
            {
                return a.ToString("e4");
            }
        }
        /// <summary>
        /// Produces the whole report in a single pass. The order matters: beam capacities sx4 and
        /// sx5 from the bending check feed the shear force, and the shear force sxjdl, sxvb and
        /// sxrr feed the stirrup check.
        /// </summary>
        public string OutText()
        {
            string strext = "";
            // mat supplies the steel name and design strength f, while mat_h supplies the concrete
            // grade, fc and ft.
            steelStruc.matF mat = new steelStruc.matF(cl + 1, Yt, 2);
            matClass mat_h = new matClass(hd + 4);
            // Each line starts with \r and one tag character. Here 2 marks a section heading, 4 a
            // plain line, 5 a passing conclusion, a a failing one, and 8 a formula line using #=#.
            strext += "\r2已知参数";
            switch (wz)
            {
                case 0:
                    strext += "\r4节点位置:中间层中间柱双梁";
                    break;
                case 1:
                    strext += "\r4节点位置:中间层边柱双梁";
                    break;
                case 2:
                    strext += "\r4节点位置:中间层边柱单梁";
                    break;
                case 3:
                    strext += "\r4节点位置:顶层中间柱双梁";
                    break;
                case 4:
                    strext += "\r4节点位置:顶层边柱双梁";
                    break;
                case 5:
                    strext += "\r4节点位置:顶层边柱单梁";
                    break;
            }
            strext = strext + "\r4型钢材料:" + mat.Mat_name;
            strext = strext + "\r4型钢抗拉压强度设计值f:" + mat.Mat_f + " Mpa";
            strext = strext + "\r4混凝土:" + mat_h.Mat_grade;
            strext = strext + "\r4混凝土轴心抗压强度设计值fc:" + mat_h.Mat_fc + " Mpa";
            strext = strext + "\r4抗拉强度设计值ft:" + mat_h.Mat_ft + " Mpa";
            strext = strext + "\r4层高:" + cg.ToString() + "m";
            // Layouts 0 and 1 print both beams and both columns. Layout 2 drops the second beam, 3
            // and 4 drop the upper column, and 5 drops both.
            if (wz == 0 || wz == 1)
            {
                strext = strext + "\r\r4一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Yh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Yt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Yyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Yyt.ToString() + "mm";
                strext = strext + "\r\r4另一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Lh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Lt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Lyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Lyt.ToString() + "mm";
                strext = strext + "\r\r4上柱几何尺寸:";
                strext = strext + "\r4截面宽:" + Szb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Szh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Sh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + St.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Syb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Syt.ToString() + "mm";
                switch (Sk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
                strext = strext + "\r\r4下柱几何尺寸:";
                strext = strext + "\r4截面宽:" + Xzb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Xzh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Xh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + Xt.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Xyb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Xyt.ToString() + "mm";
                switch (Xk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
            }
            if (wz == 2)
            {
                strext = strext + "\r\r4一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Yh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Yt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Yyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Yyt.ToString() + "mm";
                strext = strext + "\r43上柱几何尺寸";
                strext = strext + "\r4截面宽:" + Szb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Szh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Sh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + St.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Syb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Syt.ToString() + "mm";
                switch (Sk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
                strext = strext + "\r\r4下柱几何尺寸:";
                strext = strext + "\r4截面宽:" + Xzb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Xzh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Xh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + Xt.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Xyb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Xyt.ToString() + "mm";
                switch (Xk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
            }
            if (wz == 3 || wz == 4)
            {
                strext = strext + "\r\r4一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Yh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Yt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Yyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Yyt.ToString() + "mm";
                strext = strext + "\r\r4另一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Lh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Lt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Lyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Lyt.ToString() + "mm";
                strext = strext + "\r\r4下柱几何尺寸:";
                strext = strext + "\r4截面宽:" + Xzb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Xzh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Xh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + Xt.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Xyb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Xyt.ToString() + "mm";
                switch (Xk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
            }
            if (wz == 5)
            {
                strext = strext + "\r\r4一端H型钢几何尺寸:";
                strext = strext + "\r4截面宽:" + Yh.ToString() + "mm";
                strext = strext + "\r4腹板厚:" + Yt.ToString() + "mm";
                strext = strext + "\r4翼缘宽:" + Yyb.ToString() + "mm";
                strext = strext + "\r4翼缘厚:" + Yyt.ToString() + "mm";
                strext = strext + "\r\r4下柱几何尺寸:";
                strext = strext + "\r4截面宽:" + Xzb.ToString() + "mm";
                strext = strext + "\r4截面高:" + Xzh.ToString() + "mm";
                strext = strext + "\r4型钢截面高:" + Xh.ToString() + "mm";
                strext = strext + "\r4型钢腹板厚:" + Xt.ToString() + "mm";
                strext = strext + "\r4型钢翼缘宽:" + Xyb.ToString() + "mm";
                strext = strext + "\r4型钢翼缘厚:" + Xyt.ToString() + "mm";
                switch (Xk)
                {
                    case 0:
                        strext = strext + "\r4抗弯方向:强轴";
                        break;
                    case 1:
                        strext = strext + "\r4抗弯方向:弱轴";
                        break;
                }
            }
            strext = strext + "\r2节点域验算";
            strext = strext + "\r\r41 抗弯验算";
            // In order these hold the upper column capacity, lower column capacity, column sum,
            // first beam, second beam, beam sum and the column-to-beam ratio.
            double sx1 = 0;
            double sx2 = 0;
            double sx3 = 0;
            double sx4 = 0;
            double sx5 = 0;
            double sx6 = 0;
            double sx7 = 0;
            //计算下柱贡献
            if (Xk == 0)
            {
                // The column modulus uses ws for a strong-axis column (Xk 0) and wsy otherwise.
                // Arguments are passed as flange width, height, flange thickness and web
                // thickness.
                sx2 = ws(Xyb, Xh, Xyt, Xt);
            }
            else
            {
                sx2 = wsy(Xyb, Xh, Xyt, Xt);
            }
            strext = strext + "\r4下柱柱端型钢的截面模量为:" + sx2.ToString("f3") + "mm⁴ ";
            // Converts the modulus in mm³ to a capacity in kN·m as W/0.85·1.05·f/1e6. For example,
            // W 943573 with f 215 gives about 250.6.
            sx2 = sx2 / 0.85 * 1.05 * mat.Mat_f / 1000000.0;
            strext = strext + "\r4下柱柱端型钢的抗弯承载能力为:" + sx2.ToString("f3") + "kN.m";
            // Only layouts 0–2 have an upper column; the top-storey layouts count zero for it.
            if (wz <= 2)
            {
                if (Sk == 0)
                {
                    sx1 = ws(Syb, Sh, Syt, St);
                }
                else
                {
                    sx1 = wsy(Syb, Sh, Syt, St);
                }
                strext = strext + "\r4上柱柱端型钢的截面模量为:" + sx1.ToString("f3") + "mm⁴ ";
                sx1 = sx1 / 0.85 * 1.05 * mat.Mat_f / 1000000.0;
                strext = strext + "\r4上柱柱端型钢的抗弯承载能力为:" + sx1.ToString("f3") + "kN.m";
            }
            else
            {
                sx1 = 0.0;
            }
            sx3 = sx2 + sx1;
            //计算梁贡献
            sx4 = ws(Yyb, Yh, Yyt, Yt);
            strext = strext + "\r4一端梁梁端型钢的截面模量为:" + sx4.ToString("f3") + "mm⁴ ";
            sx4 = sx4 / 0.85 * 1.05 * mat.Mat_f / 1000000.0;
            strext = strext + "\r4一端梁梁端型钢的抗弯承载能力为:" + sx4.ToString("f3") + "kN.m";
            // The single-beam layouts 2 and 5 contribute no second beam, so sx5 stays 0 and drops
            // out of the sum and the shear formulas.
            if (wz != 2 && wz != 5)
            {
                sx5 = ws(Lyb, Lh, Lyt, Lt);
                strext = strext + "\r4另一端梁梁端型钢的截面模量为:" + sx5.ToString("f3") + "mm⁴ ";
                sx5 = sx5 / 0.85 * 1.05 * mat.Mat_f / 1000000.0;
                strext = strext + "\r4另一端梁梁端型钢的抗弯承载能力为:" + sx5.ToString("f3") + "kN.m";
            }
            else
            {
                sx5 = 0.0;
            }
            sx6 = sx4 + sx5;
            //计算梁柱抗弯比
            sx7 = sx3 / sx6;
            strext = strext + "\r4节点柱端型钢抗弯承载能力之和为:" + sx3.ToString("f3") + "kN.m";
            strext = strext + "\r4节点梁端型钢抗弯承载能力之和为:" + sx6.ToString("f3") + "kN.m";
            strext = strext + "\r5柱梁抗弯承载能力之比:" + sx7.ToString("0.0000");
            // Both bounds are exclusive, so a ratio of exactly 0.5 or 2.0 fails.
            if (sx7 > 0.5 && sx7 < 2.0)
            {
                strext = strext + "\r5《型钢混凝土组合结构技术规程 JGJ138-2001》第7.1.4条要求节点受弯承载力之比在0.5~2.0之间,满足要求！";
            }
            else
            {
                strext = strext + "\ra《型钢混凝土组合结构技术规程 JGJ138-2001》第7.1.4条要求节点受弯承载力之比在0.5~2.0之间,不满足要求！";
            }
            strext = strext + "\r\r42 抗剪验算";
            double sxjdl = 0;
            //计算节点力
            if (wz == 3 || wz == 4)
            {
                // Shear is each beam's capacity over its height minus flange thickness, times
                // 1.05. The factor 1000 turns kN·m/mm into kN. For example,
                // 250.6/(400−10)·1000·1.05 ≈ 674.7 kN per beam.
                sxjdl = 1.05 * (sx4 / (Yh - Yyt) + sx5 / (Lh - Lyt)) * 1000.0;
                strext = strext + "\r\r41)根据梁端型钢抗弯承载力计算得节点剪力设计值";
                strext = strext + "\r8" + "1.05*(" + ftostr_s(sx4 * 1000) + "/" + ftostr_s(Yh - Yyt) + "+" + ftostr_s(sx5 * 1000) + "/" + ftostr_s(Lh - Lyt) + ")#=#" + ftostr_s(sxjdl) + "kN;";
            }
            else if (wz == 5)
            {
                sxjdl = 1.05 * (sx4 / (Yh - Yyt)) * 1000.0;
                strext = strext + "\r\r41)根据梁端型钢抗弯承载力计算得节点剪力设计值";
                strext = strext + "\r8" + "1.05*(" + ftostr_s(sx4 * 1000) + "/" + ftostr_s(Yh - Yyt) + ")#=#" + ftostr_s(sxjdl) + "kN;";
            }
            else if (wz == 2)
            {
                // The middle-storey force is reduced by 1 − (h−t)/(storey height in mm − mean beam
                // height). For example, 3600 − (400+400)/2 = 3200 gives 1 − 390/3200 ≈ 0.878. In
                // layout 2 Lh is usually 0, so the mean becomes Yh/2.
                sxjdl = 1.05 * (sx4 / (Yh - Yyt) * (1 - (Yh - Yyt) / (cg * 1000.0 - (Yh + Lh) / 2.0))) * 1000.0;
                strext = strext + "\r\r41)根据梁端型钢抗弯承载力计算得节点剪力设计值";
                strext = strext + "\r8" + "1.05*(" + ftostr_s(sx4 * 1000) + "/" + ftostr_s(Yh - Yyt) + "*" + ftostr_s((1 - (Yh - Yyt))) + "/" + ftostr_s((cg * 1000.0 - (Yh + Lh) / 2.0)) + ")#=#" + ftostr_s(sxjdl) + "kN;";
            }
            else
            {
                sxjdl = 1.05 * (sx4 / (Yh - Yyt) * (1 - (Yh - Yyt) / (cg * 1000.0 - (Yh + Lh) / 2.0)) + sx5 / (Lh - Lyt) * (1 - (Lh - Lyt) / (cg * 1000.0 - (Yh + Lh) / 2.0))) * 1000;
                strext = strext + "\r\r41)根据梁端型钢抗弯承载力计算得节点剪力设计值";
                strext = strext + "\r8" + "1.05*(" + ftostr_s(sx4 * 1000) + "/" + ftostr_s(Yh - Yyt) + "*" + ftostr_s((1 - (Yh - Yyt))) + "/" + ftostr_s((cg * 1000.0 - (Yh + Lh) / 2.0)) + "+" + ftostr_s(sx5 * 1000) + "/" + ftostr_s(Lh - Lyt) + "*" + ftostr_s((1 - (Lh - Lyt))) + "/" + ftostr_s((cg * 1000.0 - (Yh + Lh) / 2.0)) + ")#=#" + ftostr_s(sxjdl) + "kN;";
            }
            //根据下柱验算剪力
            strext = strext + "\r\r42)根据下柱验算剪力";
            // The coefficient is 1.5 for the interior-column layouts 0 and 3 and 1.0 for every
            // other layout.
            double sxvb = 1.5;
            if (wz == 0 || wz == 3)
            {
                sxvb = 1.5;
                strext = strext + "\r4中间柱，规程第7.1.2条中剪力验算值计算公式中的系数取1.5";
            }
            else
            {
                sxvb = 1.0;
                strext = strext + "\r4边柱，规程第7.1.2条中剪力验算值计算公式中的系数取1.0";
            }
            double sxdzjmb = 0;
            double sxdzjmkd = 0;
            sxdzjmb = Xzh;
            strext = strext + "\r4框架节点水平截面高度取框架柱的截面高度，即" + ftostr_s(sxdzjmb) + "mm";

            // The joint width is the narrower beam flange width. A zero Lyb, meaning no second
            // beam, is ignored so that it cannot win the minimum.
            sxdzjmkd = Yyb;
            if (Lyb < sxdzjmkd
                && Lyb != 0.0)
            {
                sxdzjmkd = Lyb;
            }
            strext = strext + "\r4框架节点截面宽度取两端梁较窄者，即" + ftostr_s(sxdzjmkd) + "mm";
            double sxrr = Xzb;
            // For example, with Xzb 600, Xzh 600 and beam width 200: 200 < 300, so the width
            // becomes min(200+300, 600) = 500. When the sum is not smaller, sxrr stays Xzb and no
            // line is printed.
            if (sxdzjmkd >= (Xzb / 2.0))
            {
                strext = strext + "\r4框架节点水平截面的宽度，当梁的截面宽度不小于柱截面宽度的一半时，可取柱的截面宽度，即" + ftostr_s(sxrr) + "mm";
            }
            else
            {
                if ((sxdzjmkd + 0.5 * Xzh) < sxrr)
                {
                    sxrr = sxdzjmkd + 0.5 * Xzh;
                    strext = strext + "\r4当梁的截面宽度小于柱截面宽度的一半时，可取梁截面宽+0.5柱截面高和柱截面宽二者的较小值，即" + ftostr_s(sxrr) + "mm";
                }
            }
            // The result is in kN. For example, 0.4·1.5·19.1·500·600/0.85/1000 ≈ 4044.7.
            double sxy = 0.4 * sxvb * mat_h.Mat_fc * sxrr * sxdzjmb / 0.85 / 1000.0;
            strext = strext + "\r4根据规程第7.1.2条计算节点剪力验算值如下:";
            strext = strext + "\r8" + "0.4*" + ftostr_s(sxvb) + "*" + ftostr_s(mat_h.Mat_fc) + "*" + ftostr_s(sxrr) + "*" + ftostr_s(sxdzjmb) + "/(0.85*1000)#=#" + ftostr_s(sxy) + "kN;";
            strext = strext + "\r5根据规程第7.1.1条，节点剪力设计值为:" + sxjdl.ToString("f3") + "kN";
            strext = strext + "\r5根据规程第7.1.2条，节点剪力设计值不应大于:" + sxy.ToString("f3") + "kN";
            // Equality passes; only a force strictly above the limit fails.
            if (sxjdl > sxy)
            {
                strext = strext + "\ra节点剪力不满足！";
            }
            else
            {
                strext = strext + "\r5节点剪力满足！";
            }
            strext = strext + "\r\r43 箍筋验算";
            // The coefficient stays 1 for layout 0. The two conditions below cover disjoint
            // layouts, so at most one of them overrides it.
            double sxxx = 1;
            if (wz == 4 || wz == 5)
            {
                sxxx = 0.4;
                strext = strext + "\r4顶层边节点，规程第7.1.3条中系数取0.4";
            }
            if (wz == 1 || wz == 2 || wz == 3)
            {
                sxxx = 0.7;
                strext = strext + "\r4边柱节点及顶层中间节点，规程第7.1.3条中系数取0.7";
            }
            if (Xk == 0)
            {
                // Computes the required area in N-based units. It starts from 0.85 times the shear
                // force in N, then subtracts the concrete term and the steel web term
                // 0.58·f·tw·(h−2t).
                double sxgj = sxjdl * 1000.0 * 0.85 - 0.25 * sxxx * sxvb * mat_h.Mat_fc * sxrr * sxdzjmb - 0.58 * mat.Mat_f * Xt * (Xh - 2 * Xyt);
                strext = strext + "\r4柱抗弯方向为强轴，所需箍筋面积计算如下:";
                strext = strext + "\r8" + "0.85*" + ftostr_s(sxjdl * 1000.0) + "-0.25*" + ftostr_s(sxxx) + "*" + ftostr_s(sxvb) + "*" + ftostr_s(mat_h.Mat_fc) + "*" + ftostr_s(sxdzjmb) + "*" + ftostr_s(sxdzjmb) + "-0.58*" + ftostr_s(mat.Mat_f) + "*"
                    + ftostr_s(Xt) + "*" + ftostr_s((Xh - 2 * Xyt)) + "#=#"
                    + ftostr_s(sxgj) + "#SUP(mm,2);";
                if (sxgj > 0.0)
                {
                    // A positive remainder is divided by 210 and by the effective depth Xzh −
                    // (Xzh−Xh)/2 − 35, giving area per spacing. For example,
                    // 100000/210/(600−100−35) ≈ 1.024.
                    sxgj = sxgj / 210.0 / (Xzh - ((Xzh - Xh) / 2.0) - 35);
                    strext = strext + "\r4箍筋间距为计算如下:";
                    strext = strext + "\r8" + "d#=#210.0/(" + ftostr_s(Xzh) + "-" + ftostr_s((Xzh - Xh) / 2.0) + "-35.0);";
                    strext = strext + "\r5根据规程第7.1.3条，箍筋面积与间距比为:" + sxgj.ToString("f3") + "mm";
                }
                else
                {
                    strext = strext + "\r5根据规程第7.1.3条，构造配箍筋!";
                    sxgj = 0.0;
                }
            }
            else
            {
                // For a weak-axis column, the steel term uses both flanges, 0.58·f·2·tf·bf,
                // instead of the web.
                double sxgj = sxjdl * 1000.0 * 0.85 - 0.25 * sxxx * sxvb * mat_h.Mat_fc * sxrr * sxdzjmb - 0.58 * mat.Mat_f * 2 * Xyt * Xyb;
                strext = strext + "\r4柱抗弯方向为弱轴，所需箍筋面积计算如下:";
                strext = strext + "\r8" + "0.85*" + ftostr_s(sxjdl * 1000.0) + "-0.25*" + ftostr_s(sxxx) + "*" + ftostr_s(sxvb) + "*" + ftostr_s(mat_h.Mat_fc) + "*" + ftostr_s(sxdzjmb) + "*" + ftostr_s(sxdzjmb) + "-0.58*" + ftostr_s(mat.Mat_f) + "*"
                    + ftostr_s(Xyb) + "*" + ftostr_s(2 * Xyt) + "#=#"
                    + ftostr_s(sxgj) + "#SUP(mm,2);";
                if (sxgj > 0.0)
                {
                    // The effective depth here is simply Xzh − 70.
                    sxgj = sxgj / 210.0 / (Xzh - 70.0);
                    strext = strext + "\r4箍筋间距为计算如下:";
                    strext = strext + "\r8" + "d#=#210.0/(" + ftostr_s(Xzh) + "-70.0;";
                    strext = strext + "\r5根据规程第7.1.3条，箍筋面积与间距比为:" + sxgj.ToString("f3") + "mm";
                }
                else
                {
                    strext = strext + "\r5根据规程第7.1.3条，构造配箍筋!";
                    sxgj = 0.0;
                }
            }
            // The stirrup result is only written into the text; nothing else is returned.
            return strext;
        }
        /// <summary>  
        /// 计算构件的抗弯模量（强轴）  
        /// </summary>  
        /// <param name="b">翼缘宽度</param>  
        /// <param name="h">型钢高</param>  
        /// <param name="t">翼缘厚度</param>  
        /// <param name="tw">腹板厚度</param>  
        /// <returns>构件抗弯模量</returns>  
        private double ws(double b, double h, double t, double tw)
        {
            // Computes the strong-axis I-section moment of inertia as the full rectangle minus the
            // two voids beside the web, then divides by h/2. For example, b 200, h 400, t 10 and
            // tw 8 give about 188.7e6 mm⁴ and 943573 mm³.
            double ret = 0.0;
            ret = (b * h * h * h) / 12.0 - (b - tw) * (h - 2.0 * t) * (h - 2.0 * t) * (h - 2.0 * t) / 12.0;
            ret = ret * 2.0 / h;
            return ret;
        }
        /// <summary>  
        /// 计算钢构件的截面模量  
        /// </summary>  
        /// <param name="b">翼缘宽度</param>  
        /// <param name="h">型钢高</param>  
        /// <param name="t">翼缘厚度</param>  
        /// <param name="tw">腹板厚度</param>  
        private double wsy(double b, double h, double t, double tw)
        {
            // Computes the weak-axis inertia of two flanges plus the web between them, then
            // divides by b/2. With the same section, b 200, h 400, t 10 and tw 8, this gives about
            // 133495 mm³.
            double ret = 0.0;
            ret = 2.0 * t * b * b * b / 12.0 + (h - 2.0 * t) * tw * tw * tw / 12.0;
            ret = ret * 2.0 / b;
            return ret;
        }
    }
}
