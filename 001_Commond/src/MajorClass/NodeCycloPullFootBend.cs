/*
 * Checks a circular column base plate under eccentric tension and shear and returns a text report.
 * calResult passes the XML to tenfootCData, whose constructor parses the inputs. OutText then
 * solves the plate with CirlceSolePlate.Calc2, checks concrete stress and bolt tension, prints the
 * single-bolt capacity formula using ftostr, and sizes the plate from compression and bolt pull.
 * Here the shear check is replaced by a fixed note that shear keys are needed, and no minimum
 * thickness is applied.
 */
using System;
using System.Xml;
using System.IO;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public class NodeCycloPullFootBend
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NodeCycloPullFootBend()
        {
        }

        /// <summary>
        /// Parses xmlDat and builds the report in a single call; is_simple is only passed on to the
        /// thickness calculations.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            tenfootCData footdata = new tenfootCData(xmlDat);
            return footdata.OutText(is_simple);
        }

        /// <summary>
        /// Forces are held in N and lengths in mm; N is the tensile force, printed divided by 1000
        /// as kN.
        /// </summary>
        public class tenfootCData
        {
            public double L;  //底板直径
            public double N;    //柱底拉力
            public double e;   //偏心距
            public double V;   //剪力
            public double la;
            public double Da;
            /// <summary>
            /// Lt feeds the lever term in OutText; la and Da size the plate cell loaded by one
            /// tension bolt, and aa and bb the compressed cell.
            /// </summary>
            public double Lt;
            public double aa;
            public double bb;   //加劲肋支承宽高
            public int sMat;    //柱材料
            public int cMat;    //混凝土材料
            public int bMat;    //锚栓材料
            public int bD;      //锚栓直径
            public int sT;      //底板区格类型
            /// <summary>
            /// Stores the bolt count minus 2, so every use adds 2 back.
            /// </summary>
            public int nt;      //实际排数-2

            /// <summary>
            /// Visits every element once and skips names the switch does not list. Absent elements
            /// leave fields at zero, which later means material number 1 or a count of 2.
            /// </summary>
            public tenfootCData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));
                while (reader.Read())
                { //从字符串读取计算参数
                    if (reader.NodeType == XmlNodeType.Element)
                    { //获取该节点标志
                        switch (reader.Name)
                        {
                            case "柱脚信息": //读取柱材料
                                // mat_No is one-based in the XML; OutText adds the 1 back.
                                sMat = Convert.ToInt32(reader["mat_No"]) - 1;    //柱材料
                                break;
                            case "底板信息": //读取底板区格类型及混凝土材料
                                // A Type not listed leaves sT unchanged, zero by default, which is
                                // the cantilever case.
                                switch (reader["Type"])
                                {
                                    case "悬壁板": sT = 0;
                                        break;
                                    case "三边或两邻边支承": sT = 1;
                                        break;
                                    case "四边支承": sT = 2;
                                        break;
                                    case "圆形周边支承": sT = 3;
                                        break;
                                    case "两对边支承": sT = 4;
                                        break;
                                }
                                aa = Convert.ToDouble(reader["a"]);
                                bb = Convert.ToDouble(reader["b"]);
                                cMat = Convert.ToInt32(reader["mat_No"]) - 1;  //混凝土材料
                                break;
                            case "La":
                                la = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Lt":
                                Lt = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Da":
                                Da = Convert.ToDouble(reader.ReadString());
                                break;
                            case "D_board":    //读取底板直径
                                L = Convert.ToDouble(reader.ReadString());
                                break;
                            case "锚栓信息": //读取锚栓材料及直径
                                bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                bD = Convert.ToInt32(reader["D_No"]) - 1;
                                break;
                            case "Count": //读取受拉锚栓个数
                                // Example: a Count of 4 is stored as 2.
                                nt = Convert.ToInt32(reader.ReadString()) - 2;       //实际排列数
                                break;
                            case "V":
                                V = Convert.ToDouble(reader.ReadString());
                                break;
                            case "e":
                                e = Convert.ToDouble(reader.ReadString());
                                break;
                            case "N":   //读取柱底拉力
                                N = Convert.ToDouble(reader.ReadString());
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Formats a number for the formula line. Magnitudes strictly between 0.0001 and 10000
            /// get three decimals, and below 1e-20 give "0". Everything else, including exactly
            /// 10000 and values like 0.00005, uses exponent form. Negatives are wrapped in
            /// parentheses, so -2.5 gives (-2.500).
            /// </summary>
            public static string ftostr(double a)
            {
                string r;
                if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                {
                    r = a.ToString("f3");
                }
                else if (Math.Abs(a) < 1.0e-20)
                    r = "0";
                else
                {
                    // Example: 123456 formats as 1.2346e+005. The part after 'e', "+005", parses
                    // to 5, giving 1.2346*SUP(10,5).
                    r = a.ToString("e4");
                    string[] sa = r.Split('e');
                    int k = Convert.ToInt32(sa[1]);
                    r = sa[0] + "*SUP(10," + k.ToString() + ")";
                }
                if (a < 0)
                    r = "(" + r + ")";
                return r;
            }

            /// <summary>
            /// Builds the report line by line with "\r" plus a one-character code per line, 'a'
            /// marking a failed check. Returns early when the plate equations have no solution.
            /// </summary>
            public string OutText(bool is_simple)  //输出文本格式结果
            {
                // Adding 1 back gives the one-based numbers the lookup classes are built from.
                steelStruc.matF J_Mat = new steelStruc.matF(sMat + 1);
                steelStruc.matF A_Mat = new steelStruc.matF(bMat + 1);
                matClass C_Mat = new matClass(cMat + 1);

                steelStruc.anchor_bolt A_Mod = new steelStruc.anchor_bolt(bD + 1, A_Mat.Mat_name, C_Mat.Mat_grade);
                int ThA;   //厚度计算结果

                string text = "";
                text += "\r4计算依据是《钢结构连接节点设计手册》(第二版)相关章节";
                text += "\r2已知参数";
                text += "\r4柱脚所用材料: " + J_Mat.Mat_name;
                text += "\r4底板下混凝土强度设计等级: " + C_Mat.Mat_grade;
                text += "\r4底板直径: " + Convert.ToString(this.L) + "mm";
                text += "\r4所受拉力: " + Convert.ToString(this.N / 1000) + "kN";
                text += "\r4所受拉力偏心距: " + Convert.ToString(this.e) + "mm";
                text += "\r4所受剪力V: " + Convert.ToString(this.V / 1000) + "kN";
                text += "\r4锚拴材料: " + A_Mat.Mat_name;
                text += "\r4锚拴直径: " + Convert.ToString(A_Mod.d) + "mm";
                text += "\r4考虑受拉锚拴个数: " + Convert.ToString(this.nt + 2);
                text += "\r4锚栓到边缘距离: " + Convert.ToString(this.Lt) + "mm";
                text += "\r4受拉锚栓到支承边的距离: " + Convert.ToString(this.la) + "mm";
                text += "\r4受拉锚栓支承边长度: " + Convert.ToString(this.Da) + "mm";

                text += "\r2底板验算";
                // Same lever term as for compression. Example: L = 600 and Lt = 50 give 74 with
                // two bolts, or 107 with any other count.
                double li = this.Lt;
                if (this.nt == 0)
                    li = this.Lt + 0.08 * this.L / 2;
                else
                    li = this.Lt + 0.19 * this.L / 2;


                // Arguments are force, eccentricity, plate radius, lever term, 206000 divided by
                // the concrete's Ec, and total tension bolt area.
                CirlceSolePlate.CirlceSolePlate CSP = new CirlceSolePlate.CirlceSolePlate(this.N,
                    this.e,
                    this.L / 2.0,
                    li,
                    206000.0 / C_Mat.Mat_Ec,
                    (this.nt + 2) * A_Mod.A0);
                steelStruc.bottomplate_Th board_th, board_thT;
                // Calc2 codes used here: 0 stops with no solution, 1 means no concrete
                // compression, and 2 a full triangular zone. Any other value adds no text, and the
                // checks continue.
                int calRe = CSP.Calc2();

                switch (calRe)
                {
                    case 0:
                        text += "\r4方程无解！可能是锚栓太小";
                        text += "\r4计算结束！";
                        return text;
                    case 1:
                        // Only T is printed in this case, yet Pc is still compared with the
                        // concrete limit below.
                        text += "\r4底板下混凝土无压应力";
                        text += "\r5锚栓拉力: " + (CSP.T / 1000.0).ToString("f3") + "kN";
                        break;
                    case 2:
                        text += "\r4底板下混凝土受压应力满三角形分布";
                        text += "\r4受压区长度: " + CSP.Xn.ToString("f3") + "mm";
                        text += "\r5底板下混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        text += "\r5锚栓拉力: " + (CSP.T / 1000.0).ToString("f3") + "kN";
                        break;
                }

                text += "\r4底板下混凝土为" + C_Mat.Mat_grade + ";f<sub>c</sub>=" + C_Mat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + C_Mat.Mat_Bc;
                if (CSP.Pc > C_Mat.Mat_fc * C_Mat.Mat_Bc)
                    text += "\ra底板下混凝土压应力不满足！！！";
                else
                    text += "\r5底板下混凝土压应力满足要求！";
                // The capacity formula is printed as area × allowable stress × 0.8. The 140 and
                // 180 MPa values are shown only for Q235 and Q345 bolts, and the choice depends
                // on the bolt material name.
                text += "\r4" + A_Mod.M_name + "锚栓的有效面积为:" + A_Mod.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
                // The result after "#=#" is read from A_Mod.Nt, not computed from the factors
                // printed before it.
                if (A_Mat.Mat_name == "Q235")
                    text += "\r8" + ftostr(A_Mod.A0)
                        + "*" + ftostr(140.0)
                        + "*0.8#=#" + ftostr(A_Mod.Nt * 0.8) + "N;";
                if (A_Mat.Mat_name == "Q345")
                    text += "\r8" + ftostr(A_Mod.A0)
                        + "*" + ftostr(180.0)
                        + "*0.8#=#" + ftostr(A_Mod.Nt * 0.8) + "N;";
                // Both lines print the same single-bolt value, Nt times 0.8, in kN.
                text += "\r4即单个锚栓承载力=" + (A_Mod.Nt * 0.8 / 1000).ToString("f3") + "kN";
                text += "\r4单个锚栓承载力为:" + (A_Mod.Nt * 0.8 / 1000).ToString("f3") + "kN";

                // Example: Nt = 50000 N with 4 bolts gives 160.000 kN, against which the total T
                // is compared.
                text += "\r5锚拴承载力=" + (A_Mod.Nt * (this.nt + 2) * 0.8 / 1000).ToString("f3") + "kN";
                if (CSP.T > A_Mod.Nt * (this.nt + 2) * 0.8)
                    text += "\ra锚拴受拉不满足！！！";
                else
                    text += "\r5锚拴受拉满足！";
                // Appended for every input, whatever V is; V is only printed.
                text += "\ra需要另加抗剪件！";

                text += "\r3底板厚度计算";
                switch (this.sT)
                {
                    case 0: text += "\r4底板在压应力下厚度计算区格类型: 悬壁板";
                        break;
                    case 1: text += "\r4底板在压应力下厚度计算区格类型: 三边或两邻边支承板";
                        break;
                    case 2: text += "\r4底板在压应力下厚度计算区格类型: 四边支承板";
                        break;
                    case 3: text += "\r4底板在压应力下厚度计算区格类型: 圆形周边支承板";
                        break;
                    case 4: text += "\r4底板在压应力下厚度计算区格类型: 两对边支承板";
                        break;
                }

                // The compression cell uses type sT + 1 with Pc, aa and bb; the bolt-tension cell
                // below passes type 0.
                board_th = new steelStruc.bottomplate_Th(J_Mat.Mat_name, this.sT + 1, CSP.Pc, this.aa, this.bb, is_simple);
                ThA = board_th.Th;
                text += board_th.outText;

                // Only when T is positive is the bolt-pull thickness computed, the larger
                // thickness kept and the final value printed. No minimum thickness is applied.
                if (CSP.T > 0.0)
                {   //锚栓拉力大于0,需要考虑拉锚栓
                    // Each bolt takes T divided by the count, acting on the cell sized by la and
                    // Da.
                    board_thT = new steelStruc.bottomplate_Th(J_Mat.Mat_name, 0, CSP.T / (this.nt + 2), this.la, this.Da, is_simple);
                    if (board_thT.Th > ThA)
                        ThA = board_thT.Th;
                    text += board_thT.outText;
                    text += "\r5底板厚度最终取值: " + Convert.ToString(ThA) + "mm";
                }

                text += "\r4计算结束！";
                return text;
            }
        }

    }
}
