/*
 * Checks a circular column base plate under eccentric compression and shear, and returns the
 * result as a text report. calResult hands the XML input to prefootCData. Its constructor fills
 * the public fields, and OutText then runs the checks in order: concrete bearing stress and anchor
 * bolt tension from a CirlceSolePlate solution, base friction against shear, and plate thickness
 * from compressive stress and, when bolts are in tension, from bolt pull. Material and bolt
 * numbers are stored zero-based and turned back to one-based before each lookup.
 */
using System;
using System.Xml;
using System.IO;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public class NodeCycloFootBend
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NodeCycloFootBend()
        {
        }

        /// <summary>
        /// Parses xmlDat and builds the report in a single call; is_simple is only passed on to the
        /// thickness calculations.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            prefootCData footdata = new prefootCData(xmlDat);
            return footdata.OutText(is_simple);
        }

        /// <summary>
        /// Forces are held in N and lengths in mm, since the report divides forces by 1000 to print
        /// kN and prints lengths with mm.
        /// </summary>
        public class prefootCData
        {
            public double L;  //底板直径
            public double N;    //柱底压力
            public double e;   //偏心距
            public double V;   //剪力
            /// <summary>
            /// Lt is the bolt edge distance that feeds the lever term in OutText; la and Da size
            /// the plate cell loaded by one tension bolt.
            /// </summary>
            public double la;
            public double Da;
            public double Lt;
            /// <summary>
            /// aa and bb come from the a and b attributes of 底板信息 and size the compressed plate
            /// cell.
            /// </summary>
            public double aa;
            public double bb;   //加劲肋支承宽高
            public int sMat;    //柱材料
            public int cMat;    //混凝土材料
            public int bMat;    //锚栓材料
            public int bD;      //锚栓直径
            public int sT;      //底板区格类型
            /// <summary>
            /// Stores the bolt count minus 2, so a count of 2 is stored as 0; every use adds the 2
            /// back.
            /// </summary>
            public int nt;      //实际排数-2

            /// <summary>
            /// Visits every element once and skips names the switch does not list. A field whose
            /// element is absent keeps zero, so a missing mat_No ends up as material number 1 and a
            /// missing Count as 2 bolts.
            /// </summary>
            public prefootCData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));
                while (reader.Read())
                { //从字符串读取计算参数
                    if (reader.NodeType == XmlNodeType.Element)
                    { //获取该节点标志
                        switch (reader.Name)
                        {
                            case "柱脚信息": //读取柱材料
                                // mat_No is one-based in the XML; the -1 here is undone by the +1
                                // in OutText.
                                sMat = Convert.ToInt32(reader["mat_No"]) - 1;    //柱材料
                                break;
                            case "底板信息": //读取底板区格类型及混凝土材料
                                // A Type not listed leaves sT unchanged, which is zero and so the
                                // cantilever case unless it was set earlier.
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
                            case "N":   //读取柱底压力
                                N = Convert.ToDouble(reader.ReadString());
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Builds the report line by line. Each line starts with "\r" and a one-character code,
            /// and 'a' marks a failed check. Returns early when the plate equations have no
            /// solution.
            /// </summary>
            public string OutText(bool is_simple)  //输出文本格式结果
            {
                // Adding 1 back gives the one-based numbers the lookup classes are built from.
                steelStruc.matF J_Mat = new steelStruc.matF(sMat + 1);
                steelStruc.matF A_Mat = new steelStruc.matF(bMat + 1);
                matClass C_Mat = new matClass(cMat + 1);

                // The bolt is chosen by diameter number, bolt steel and concrete grade; d, A0 and
                // Nt are read from it below.
                steelStruc.anchor_bolt A_Mod = new steelStruc.anchor_bolt(bD + 1, A_Mat.Mat_name, C_Mat.Mat_grade);
                int ThA;   //厚度计算结果

                string text = "";
                text += "\r4计算依据是《钢结构连接节点设计手册》(第二版)相关章节";
                text += "\r2已知参数";
                text += "\r4柱脚所用材料: " + J_Mat.Mat_name;
                text += "\r4底板下混凝土强度设计等级: " + C_Mat.Mat_grade;
                text += "\r4底板直径: " + Convert.ToString(this.L) + "mm";
                text += "\r4所受压力: " + Convert.ToString(this.N / 1000) + "kN";
                text += "\r4所受压力偏心距: " + Convert.ToString(this.e) + "mm";
                text += "\r4所受剪力V: " + Convert.ToString(this.V / 1000) + "kN";
                text += "\r4锚拴材料: " + A_Mat.Mat_name;
                text += "\r4锚拴直径: " + Convert.ToString(A_Mod.d) + "mm";
                text += "\r4考虑受拉锚拴个数: " + Convert.ToString(this.nt + 2);
                text += "\r4锚栓到边缘距离: " + Convert.ToString(this.Lt) + "mm";
                text += "\r4受拉锚栓到支承边的距离: " + Convert.ToString(this.la) + "mm";
                text += "\r4受拉锚栓支承边长度: " + Convert.ToString(this.Da) + "mm";

                text += "\r2底板验算";
                // Lever term for the plate solution: edge distance plus 0.08 of the radius when nt
                // is 0, or 0.19 of it for any other count. Example: L = 600 and Lt = 50 give 50 +
                // 0.08*300 = 74 with two bolts, or 50 + 0.19*300 = 107 with three. The first
                // assignment is always overwritten.
                double li = this.Lt;
                if (this.nt == 0)
                    li = this.Lt + 0.08 * this.L / 2;
                else
                    li = this.Lt + 0.19 * this.L / 2;


                // Arguments are force, eccentricity, plate radius, the lever term, 206000 divided
                // by the concrete's Ec, and the total tension bolt area (count times A0).
                CirlceSolePlate.CirlceSolePlate CSP = new CirlceSolePlate.CirlceSolePlate(this.N,
                    this.e,
                    this.L / 2.0,
                    li,
                    206000.0 / C_Mat.Mat_Ec,
                    (this.nt + 2) * A_Mod.A0);

                // A result other than 0 to 3 adds no distribution text, but the checks below still
                // run.
                int calRe = CSP.Calc();

                // Calc returns 0 when no solution is found, so Pc and T are not printed. The
                // report then ends without the concrete and bolt checks below.
                switch (calRe)
                {
                    case 0:
                        text += "\r4方程无解！可能是锚栓太小";
                        text += "\r4计算结束！";
                        return text;
                    case 1:
                        text += "\r4底板下混凝土受压应力梯形分布";
                        text += "\r5底板下混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        text += "\r5锚栓拉力: " + (CSP.T / 1000.0).ToString("f3") + "kN";
                        break;
                    case 2:
                        text += "\r4底板下混凝土受压应力满三角形分布";
                        text += "\r4受压区长度: " + CSP.Xn.ToString("f3") + "mm";
                        text += "\r5底板下混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        text += "\r5锚栓拉力: " + (CSP.T / 1000.0).ToString("f3") + "kN";
                        break;
                    case 3:
                        text += "\r4底板下混凝土受压应力小三角形分布";
                        text += "\r4受压区长度: " + CSP.Xn.ToString("f3") + "mm";
                        text += "\r5底板下混凝土最大压应力: " + CSP.Pc.ToString("f3") + "Mpa";
                        text += "\r5锚栓拉力: " + (CSP.T / 1000.0).ToString("f3") + "kN";
                        break;
                }

                text += "\r4底板下混凝土为" + C_Mat.Mat_grade + ";f<sub>c</sub>=" + C_Mat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + C_Mat.Mat_Bc;
                // The concrete check passes when Pc does not exceed fc times βc; equality passes.
                if (CSP.Pc > C_Mat.Mat_fc * C_Mat.Mat_Bc)
                    text += "\ra底板下混凝土压应力不满足！！！";
                else
                    text += "\r5底板下混凝土压应力满足要求！";
                // Group capacity is single-bolt Nt times the count times 0.8. Example: Nt = 50000
                // N with 4 bolts gives 160.000 kN.
                text += "\r5锚拴承载力=" + (A_Mod.Nt * (this.nt + 2) * 0.8 / 1000).ToString("f3") + "kN";
                if (CSP.T > A_Mod.Nt * (this.nt + 2) * 0.8)
                    text += "\ra锚拴受拉不满足！！！";
                else
                    text += "\r5锚拴受拉满足！";

                // Friction is 0.4 times (N + T). Example: N = 500 kN and T = 100 kN give 240 kN,
                // so any V up to and including 240 kN needs no shear key.
                text += "\r5底板底面的摩擦力=" + (0.4 * (this.N + CSP.T) / 1000).ToString("f3") + "kN,V=" + (this.V / 1000).ToString("f3") + "kN";
                if (0.4 * (this.N + CSP.T) >= this.V)
                    text += "\r5摩擦力大于剪力，无需另加抗剪件！";
                else
                    text += "\ra摩擦力小于剪力，需要另加抗剪件！";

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

                // The compression cell uses type sT + 1, while the bolt-tension cell below passes
                // 0. Pc, aa and bb are its loads and sizes.
                steelStruc.bottomplate_Th board_th = new steelStruc.bottomplate_Th(J_Mat.Mat_name, this.sT + 1, CSP.Pc, this.aa, this.bb, is_simple);
                ThA = board_th.Th;
                text += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";

                // A second lookup of the column steel with 12.0 supplies the design strength
                // printed on the next line.
                steelStruc.matF J_MatN = new steelStruc.matF(J_Mat.Mat_name, 12.0);
                text += "\r4底板材料为" + J_Mat.Mat_name + ",强度设计值取为" + J_MatN.Mat_f.ToString("f3") + "Mpa";
                text += board_th.outText;

                // Only when T is positive is the bolt-pull thickness computed, the larger
                // thickness kept, the 30 mm minimum applied and a final thickness printed. With T
                // of zero or less, the report ends after the compression cell result.
                if (CSP.T > 0.0)
                {   //锚栓拉力大于0,需要考虑拉锚栓
                    // Each bolt takes an equal share, T divided by the count, acting on the cell
                    // sized by la and Da.
                    steelStruc.bottomplate_Th board_thT = new steelStruc.bottomplate_Th(J_Mat.Mat_name, 0, CSP.T / (this.nt + 2), this.la, this.Da, is_simple);
                    if (board_thT.Th > ThA)
                        ThA = board_thT.Th;
                    text += board_thT.outText;

                    if (ThA < 30)
                    {
                        text += "\r4计算得底板厚度为" + Convert.ToString(ThA) + "mm";
                        text += "\r4规范上建议不宜小于30mm,因此调整底板厚度为30mm";
                        ThA = 30;
                    }
                    text += "\r5底板厚度最终取值: " + Convert.ToString(ThA) + "mm";
                }

                text += "\r4计算结束！";
                return text;
            }
        }
    }
}
