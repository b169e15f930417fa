/*
 * Models a simply supported I-section crane beam: its span, additional moment and shear, steel
 * number, one or two cranes, and an optional bracing system selected by sys. xmlData serialises
 * the model to an indented UTF-8 XML string. The string constructor rebuilds the model by giving
 * each subsection's outer XML to that class's own reader. setsec sizes the beam section: it builds
 * factored wheel loads and wheel gaps, has CraneBeamNet compute M, V and D, and from them derives
 * web height, web and flange thickness and flange widths, which it writes into cSec.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using CraneDLL;

    [Serializable]
    public class dclData
    {
        /// <summary>
        /// The XML constructor does not call this one, so there any value missing from the XML
        /// keeps the C# default (0 or null), not the 6 m span and single crane set here.
        /// </summary>
        public dclData()
        {
            L = 6;
            adM = 0;
            adV = 0;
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
        /// <summary>
        /// 简支梁计算长度（m）
        /// </summary>
        public double L;
        /// <summary>
        /// 附加力矩
        /// </summary>
        public double adM;
        /// <summary>
        /// 附加剪力
        /// </summary>
        public double adV;
        /// <summary>
        /// 钢材型号
        /// </summary>
        public int mat;
        /// <summary>
        /// 吊车数量
        /// </summary>
        public int n;
        /// <summary>
        /// 支撑体系类别：0-无；1-制动梁；2-制动桁架；3-辅助桁架/制动梁；4-辅助桁架/制动桁架；
        /// </summary>
        public int sys;

        /// <summary>
        /// 吊车梁截面
        /// </summary>
        public craneSecData cSec;
        /// <summary>
        /// 吊车1信息
        /// </summary>
        public infoData cData1;
        /// <summary>
        /// 吊车2信息
        /// </summary>
        public infoData cData2;
        /// <summary>
        /// 制动梁信息
        /// </summary>
        public beData bd;
        /// <summary>
        /// 制动桁架信息
        /// </summary>
        public tuData td;
        /// <summary>
        /// 辅助桁架-制动梁信息
        /// </summary>
        public as_beData abd;
        /// <summary>
        /// 辅助桁架-制动桁架信息
        /// </summary>
        public as_tuData atd;

        /// <summary>
        /// 生成XML数据
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            string LoadXmlInfo = null;

            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.Encoding = Encoding.UTF8;

            MemoryStream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream, setting);

            matF _mat = new matF(this.mat, 2.0);

            writer.WriteStartElement("简支工字形吊车梁参数");
            // On reading, Convert.ToInt32 of this attribute restores n, and a missing attribute
            // gives 0.
            writer.WriteAttributeString("crane_Count", this.n.ToString());
            // A sys outside 0 to 4 writes no Type attribute; the labels must match the reader's
            // switch exactly for sys to round-trip.
            switch (sys)
            {
                case 0:
                    writer.WriteAttributeString("Type", "无制动");
                    break;
                case 1:
                    writer.WriteAttributeString("Type", "制动梁");
                    break;
                case 2:
                    writer.WriteAttributeString("Type", "制动桁架");
                    break;
                case 3:
                    writer.WriteAttributeString("Type", "辅助桁架/制动梁");
                    break;
                case 4:
                    writer.WriteAttributeString("Type", "辅助桁架/制动桁架");
                    break;
            }

            //写入荷载数据
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span_m", this.L.ToString());
            writer.WriteElementString("add_M", this.adM.ToString());
            writer.WriteElementString("add_V", this.adV.ToString());
            writer.WriteEndElement();

            //写入材料信息
            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            // Only mat_No is read back; the Name child is skipped by the XML constructor.
            writer.WriteAttributeString("mat_No", this.mat.ToString());
            writer.WriteElementString("Name", _mat.Mat_name);
            writer.WriteEndElement();

            //写入截面数据
            if (cSec != null)
            {
                // cSec writes its own element; when cSec is null nothing is written, and the
                // reader then leaves cSec null.
                this.cSec.writeFile(ref writer);
            }

            //写入吊车数据
            if ((cData1 != null) | (cData2 != null))
            {
                writer.WriteStartElement("吊车信息");
                writer.WriteAttributeString("lenUnit", "mm");
                writer.WriteAttributeString("forceUnit", "kN");
                writer.WriteAttributeString("weightUnit", "T");
                if (cData1 != null) { this.cData1.writeFile(ref writer, 1); }
                // cData2 is written only when n is 2, so a second crane kept while n is 1 does not
                // reach the XML.
                if (this.n == 2 & cData2 != null) { this.cData2.writeFile(ref writer, 2); }

                // After this wrapper closes, the object matching sys (bd, td, abd or atd) writes
                // its block and must be non-null for that sys; objects for other sys values are
                // not written even if set.
                writer.WriteEndElement();
            }

            //制动梁
            if (sys == 1) { bd.wri_File(ref writer); }
            //制动桁架
            if (sys == 2) { td.wri_File(ref writer); }
            //辅助桁架制动梁
            if (sys == 3) { this.abd.wri_File(ref writer); }
            //辅助桁架制动桁架
            if (sys == 4) { this.atd.wri_File(ref writer); }
            
            
            //结束
            writer.WriteEndElement();

            //缓存，刷新~
            writer.Flush();

            // Flush above moves buffered output into the stream; rewinding to 0 lets ReadToEnd
            // start at the first byte instead of returning an empty string.
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            LoadXmlInfo = sr.ReadToEnd();
            stream.Close();
            return LoadXmlInfo;
        }
        /// <summary>
        /// 读取XML数据
        /// </summary>
        /// <param name="xmlData"></param>
        public dclData(string xmlData) // 读取数据
        {
            // Scans every element in document order and fills fields by name, so sections may
            // appear in any order; unknown names are stepped into and ignored.
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "简支工字形吊车梁参数")
                    {
                        n = Convert.ToInt32(reader["crane_Count"]);
                        // A missing or unknown Type matches no case and leaves sys at 0.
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
                        }

                    }

                    if (reader.Name == "Span_m") { L = Convert.ToDouble(reader.ReadString()); }
                    if (reader.Name == "add_M") { adM = Convert.ToDouble(reader.ReadString()); }
                    if (reader.Name == "add_V") { adV = Convert.ToDouble(reader.ReadString()); }
                    if (reader.Name == "材料信息") { mat = Convert.ToInt32(reader["mat_No"]); }

                    //读取吊车梁截面信息
                    if (reader.Name == "吊车梁截面信息")
                    {
                        // Each subsection gets the element's outer XML, so its own reader sees the
                        // element itself and all children; ReadOuterXml also moves this reader
                        // past that subtree, so its inner elements are not matched here.
                        cSec = new craneSecData();
                        string cscXml = reader.ReadOuterXml();
                        cSec.readFile(cscXml);
                    }

                    //读取吊车信息
                    if (reader.Name == "吊车1信息")
                    {
                        // Both crane elements are read regardless of n, and the bracing elements
                        // below are read regardless of sys.
                        cData1 = new infoData();
                        string cd1Xml = reader.ReadOuterXml();
                        cData1.readFile(cd1Xml);
                    }
                    if (reader.Name == "吊车2信息")
                    {
                        cData2 = new infoData();
                        string cd2Xml = reader.ReadOuterXml();
                        cData2.readFile(cd2Xml);
                    }

                    //读取制动梁信息
                    if (reader.Name == "制动梁信息")
                    {
                        bd = new beData();
                        string bdXml = reader.ReadOuterXml();
                        bd.readFile(bdXml);
                    }

                    //读取制动桁架信息
                    if (reader.Name == "制动桁架信息")
                    {
                        td = new tuData();
                        string tdXml = reader.ReadOuterXml();
                        td.readFile(tdXml);
                    }

                    //读取辅助桁架制动梁信息
                    if (reader.Name == "辅助桁架制动梁信息")
                    {
                        abd = new as_beData();
                        string xXml = reader.ReadOuterXml();
                        abd.readFile(xXml);
                    }

                    //读取辅助桁架制动桁架信息
                    if (reader.Name == "辅助桁架制动桁架信息")
                    {
                        atd = new as_tuData();
                        string xXml = reader.ReadOuterXml();
                        atd.readFile(xXml);
                    }
                }
            }
        }

        /// <summary>
        /// Rounds an odd integer up to the next even one and returns an even one unchanged: 7 gives
        /// 8, 8 stays 8, and -3 gives -2 because integer division truncates toward zero.
        /// </summary>
        private int oushu(int i)
        {
            if (i - i / 2 * 2 != 0) { i = i + 1; }
            return i;
        }

        /// <summary>
        /// 设计吊车梁截面
        /// </summary>
        public void setsec()
        {
            // cData1, cData2 when n is 2, and cSec must already be set, since all are used
            // directly; matF supplies Mat_f, Mat_fv and Mat_fy for the sizing below.
            matF _mat = new matF(mat);

            double LP_max = this.cData1.Crane_Pmax;//竖向荷载标准值
            double pdtest = 1.05;
            if (this.cData1.Crane_Grade > 1) { pdtest = 1.1; }
            // Design wheel load is the maximum wheel load times 1.05, or 1.1 when Crane_Grade
            // exceeds 1, then times 1.4: Crane_Pmax 100 at grade 2 gives 100 × 1.1 × 1.4 = 154.
            double LP = LP_max * pdtest * 1.4;



            double a_L = 0;
            if ((cData1.Crane_Type > 1) & (cData1.Crane_Type < 4))
            {
                if (cData1.Crane_G <= 10) { a_L = 0.06; }
                if ((cData1.Crane_G > 10) & (cData1.Crane_G <= 50)) { a_L = 0.05; }
                if (cData1.Crane_G > 50) { a_L = 0.04; }
            }
            if (cData1.Crane_Type == 4) { a_L = 0.1; }

            double LH = a_L * (cData1.Crane_G + cData1.Crane_g0) / cData1.Crane_n * 9.8;

            double LK = 0;

            if (cData1.Crane_Grade > 1 | cData1.Crane_Type == 4)
            {
                LK = 0.1;
                //判断类型
                if (cData1.Crane_Type == 3) { LK = 0.15; }
                if (cData1.Crane_Type == 4) { LK = 0.2; }
            }

            double LP0 = 0;
            double LH0 = 0;
            double LK0 = 0;

            //第二台
            if (n == 2)
            {
                LP0 = cData2.Crane_Pmax;
                double pdtest0 = 1.05;
                if (this.cData2.Crane_Grade > 1) { pdtest0 = 1.1; }
                LP0 = LP0 * pdtest0 * 1.4;


                double a_L0 = 0;
                if ((cData2.Crane_Type > 1) & (cData2.Crane_Type < 4))
                {
                    if (cData2.Crane_G <= 10) { a_L0 = 0.06; }
                    if ((cData2.Crane_G > 10) & (cData2.Crane_G <= 50)) { a_L0 = 0.05; }
                    if (cData2.Crane_G > 50) { a_L0 = 0.04; }
                }
                if (cData2.Crane_Type == 4) { a_L0 = 0.1; }

                LH0 = a_L0 * (cData2.Crane_G + cData2.Crane_g0) / cData2.Crane_n * 9.8;


                if (cData2.Crane_Grade > 1 | cData2.Crane_Type == 4)
                {
                    LK0 = 0.1;
                    //判断类型
                    if (cData2.Crane_Type == 3) { LK0 = 0.15; }
                    if (cData2.Crane_Type == 4) { LK0 = 0.2; }
                }

            }


            //依次处理每个吊车轮压
            double[] P_1;
            double[] gap_1;
            double M = 0;
            double V = 0;
            double D = 0;
            int kj_1;

            CraneBeamNet cran;

            // Every wheel carries LP; gap_1[i] is the distance in mm from wheel i to wheel i+1,
            // and the last slot is 0 because no wheel follows.
            if (n == 1)
            {
                P_1 = new double[cData1.Crane_n];
                gap_1 = new double[cData1.Crane_n];
                //设置轮压数组
                kj_1 = 0;
                for (kj_1 = 0; kj_1 < cData1.Crane_n; kj_1 = kj_1 + 1) { P_1[kj_1] = LP; }

                if (cData1.Crane_W0 == 0 & cData1.Crane_W1 == 0)
                {
                    gap_1[0] = cData1.Crane_W;
                    gap_1[1] = 0;
                }

                // With only W0 set, the middle gap is W0 and the other n − 2 gaps share W − W0
                // equally on both sides: 4 wheels, W 4000 and W0 800 give 1600, 800, 1600, 0,
                // which adds up to W.
                if (cData1.Crane_W0 != 0 & cData1.Crane_W1 == 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2 - 1; kj_1++)
                    {
                        gap_1[kj_1] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        gap_1[cData1.Crane_n - 2 - kj_1] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    gap_1[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                    gap_1[cData1.Crane_n - 1] = 0;
                }


                // With W0 and W1 set, even slots hold W1 between paired wheels, the middle slot
                // holds W0, and the remaining odd slots share W − W0 − (n/2)·W1: 8 wheels, W
                // 10000, W0 1000 and W1 800 give Wtemp (10000 − 1000 − 3200) / 2 = 2900 and gaps
                // 800, 2900, 800, 1000, 800, 2900, 800, 0.
                if (cData1.Crane_W0 != 0 & cData1.Crane_W1 != 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2; kj_1++)
                    {
                        gap_1[2 * kj_1] = cData1.Crane_W1;
                    }
                    gap_1[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;

                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2 / 2 - 1; kj_1++)
                    {
                        double Wtemp = (cData1.Crane_W - cData1.Crane_W0 - (cData1.Crane_n / 2) * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        gap_1[2 * kj_1 + 1] = Wtemp;
                        gap_1[2 * (cData1.Crane_n / 2 - 2 - kj_1) + 1] = Wtemp;
                    }
                    gap_1[cData1.Crane_n - 1] = 0;
                }

                kj_1 = 0;
                // Converts gaps to m to match the span L; the last slot is skipped because it
                // holds 0.
                for (kj_1 = 0; kj_1 < cData1.Crane_n - 1; kj_1 = kj_1 + 1)
                {
                    gap_1[kj_1] = gap_1[kj_1] / 1000;
                }

                cran = new CraneBeamNet(this.L, P_1, gap_1);
                cran.Calc(ref M, ref V, ref D);
            }

            // P_1 holds crane 1's wheels and then crane 2's; each crane's gaps follow the
            // single-crane layout, crane 2's starting at offset cData1.Crane_n.
            if (n == 2)
            {
                P_1 = new double[cData1.Crane_n + cData2.Crane_n];
                gap_1 = new double[cData1.Crane_n + cData2.Crane_n];
                //设置轮压数组
                kj_1 = 0;
                for (kj_1 = 0; kj_1 < cData1.Crane_n; kj_1 = kj_1 + 1) { P_1[kj_1] = LP; }
                for (kj_1 = cData1.Crane_n; kj_1 < cData1.Crane_n + cData2.Crane_n; kj_1 = kj_1 + 1) { P_1[kj_1] = LP0; }

                if (cData1.Crane_W0 == 0 & cData1.Crane_W1 == 0)
                {
                    gap_1[0] = cData1.Crane_W;
                }

                if (cData1.Crane_W0 != 0 & cData1.Crane_W1 == 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2 - 1; kj_1++)
                    {
                        gap_1[kj_1] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                        gap_1[cData1.Crane_n - 2 - kj_1] = (cData1.Crane_W - cData1.Crane_W0) / (cData1.Crane_n - 2);
                    }
                    gap_1[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;
                }


                if (cData1.Crane_W0 != 0 & cData1.Crane_W1 != 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2; kj_1++)
                    {
                        gap_1[2 * kj_1] = cData1.Crane_W1;
                    }
                    gap_1[cData1.Crane_n / 2 - 1] = cData1.Crane_W0;

                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData1.Crane_n / 2 / 2 - 1; kj_1++)
                    {
                        double Wtemp = (cData1.Crane_W - cData1.Crane_W0 - (cData1.Crane_n / 2) * cData1.Crane_W1) / (cData1.Crane_n / 2 - 2);
                        gap_1[2 * kj_1 + 1] = Wtemp;
                        gap_1[2 * (cData1.Crane_n / 2 - 2 - kj_1) + 1] = Wtemp;
                    }

                }
                // The slot after crane 1's last wheel, which is 0 for a single crane, here reaches
                // crane 2's first wheel: half of Crane_BB − Crane_W from each crane, so 6000 and
                // 4000 on both cranes give 1000 + 1000 = 2000 mm.
                gap_1[cData1.Crane_n - 1] = (cData1.Crane_BB - cData1.Crane_W) / 2 + (cData2.Crane_BB - cData2.Crane_W) / 2;

                if (cData2.Crane_W0 == 0 & cData2.Crane_W1 == 0)
                {
                    gap_1[cData1.Crane_n] = cData2.Crane_W;
                    gap_1[cData1.Crane_n + 1] = 0;
                }

                if (cData2.Crane_W0 != 0 & cData2.Crane_W1 == 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData2.Crane_n / 2 - 1; kj_1++)
                    {
                        gap_1[cData1.Crane_n + kj_1] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                        gap_1[cData1.Crane_n + cData2.Crane_n - 2 - kj_1] = (cData2.Crane_W - cData2.Crane_W0) / (cData2.Crane_n - 2);
                    }
                    gap_1[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;
                    gap_1[cData1.Crane_n + cData2.Crane_n - 1] = 0;
                }


                if (cData2.Crane_W0 != 0 & cData2.Crane_W1 != 0)
                {
                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData2.Crane_n / 2; kj_1++)
                    {
                        gap_1[cData1.Crane_n + 2 * kj_1] = cData2.Crane_W1;
                    }
                    gap_1[cData1.Crane_n + cData2.Crane_n / 2 - 1] = cData2.Crane_W0;

                    kj_1 = 0;
                    for (kj_1 = 0; kj_1 < cData2.Crane_n / 2 / 2 - 1; kj_1++)
                    {
                        double Wtemp0 = (cData2.Crane_W - cData2.Crane_W0 - (cData2.Crane_n / 2) * cData2.Crane_W1) / (cData2.Crane_n / 2 - 2);
                        gap_1[cData1.Crane_n + 2 * kj_1 + 1] = Wtemp0;
                        gap_1[cData1.Crane_n + 2 * (cData2.Crane_n / 2 - 2 - kj_1) + 1] = Wtemp0;
                    }
                    gap_1[cData1.Crane_n + cData2.Crane_n - 1] = 0;
                }

                kj_1 = 0;
                // Converts every gap to m except the final slot, which crane 2's layout leaves at
                // 0.
                for (kj_1 = 0; kj_1 < cData1.Crane_n + cData2.Crane_n - 1; kj_1 = kj_1 + 1)
                {
                    gap_1[kj_1] = gap_1[kj_1] / 1000;
                }

                cran = new CraneBeamNet(this.L, P_1, gap_1);
                cran.Calc(ref M, ref V, ref D);
            }

            //动力系数
            double alpha = 1.03;
            // The factor rises with span band: up to 6 m it stays 1.03, then 1.04 to 12, 1.05 to
            // 15, 1.06 below 18 and 1.07 from 18; L 9 and a computed M of 500 give 520 + adM.
            if (this.L > 6 & this.L <= 12) { alpha = 1.04; }
            if (this.L > 12 & this.L <= 15) { alpha = 1.05; }
            if (this.L > 15 & this.L < 18) { alpha = 1.06; }
            if (this.L >= 18) { alpha = 1.07; }
            M = M * alpha + this.adM;
            V = V * alpha + this.adV;

            // After a further 1.2 on M, Wx = M × 1e6 / Mat_f; the 1e6 turns kN·m into N·mm, so
            // with Mat_f in N/mm² Wx is in mm³.
            M = M * 1.2;
            double Wx = M * 1e6 / _mat.Mat_f;
            //最优腹板高度
            double Dw = System.Math.Pow(Wx, 1.0 / 3) * 7 - 300;

            // Dw from Wx is 7·∛Wx − 300, so Wx 8e6 gives 7 × 200 − 300 = 1100 mm. Dw_2 is
            // 0.6·Mat_f·k·L·1000/1e6, with k 800, 1000 or 1200 for a highest Crane_Grade of 0, 1
            // or above 1; Mat_f 215, L 6 and grade 0 give 619.2. The larger value is kept, and
            // Dw_2 stays 0 when n is neither 1 nor 2.
            double Dw_2 = 0;
            if ((n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 0) || (cData1.Crane_Grade == 0 && n == 1))
            {
                Dw_2 = 0.6 * _mat.Mat_f * 800 * L * 1000 / 1e6;
            }
            if ((n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) == 1) || (cData1.Crane_Grade == 1 && n == 1))
            {
                Dw_2 = 0.6 * _mat.Mat_f * 1000 * L * 1000 / 1e6;
            }
            if ((n == 2 && Math.Max(cData1.Crane_Grade, cData2.Crane_Grade) > 1) || (cData1.Crane_Grade > 1 && n == 1))
            {
                Dw_2 = 0.6 * _mat.Mat_f * 1200 * L * 1000 / 1e6;
            }

            if (Dw_2 > Dw) { Dw = Dw_2; }


            // Convert.ToInt32 rounds to nearest with ties to even, so Dw goes to a multiple of 10
            // and gains 10: 1100 gives 1110, 1104 gives 1110, 1106 gives 1120.
            Dw = Convert.ToInt32(Dw / 10 + 1) * 10;

            //腹板厚度
            int Tw = Convert.ToInt32(System.Math.Sqrt(Dw) / 3.5 + 0.5);
            // Web thickness is the larger of √Dw/3.5 and 1.2·V·1000/(Dw·Mat_fv), each rounded,
            // then made even and at least 8: Dw 1110 gives 33.32/3.5 + 0.5 ≈ 10.02, so 10, while V
            // 500 and Mat_fv 125 give only 4.32.
            if (1.2 * V * 1000 / Dw / _mat.Mat_fv > Tw) { Tw = Convert.ToInt32(1.2 * V * 1000 / Dw / _mat.Mat_fv + 0.5); };

            Tw = oushu(Tw);

            if (Tw < 8) { Tw = 8; }

            // hi scales flange width with thickness, 30 for Mat_fy 235, since W_B below is hi·Tf +
            // Tw.
            double hi = 30 * System.Math.Sqrt(235 / _mat.Mat_fy);
            double a = Tw;
            // c is −1.6 times the flange area left after the web's Dw·Tw/6 share is taken off
            // Wx/Dw; when the web alone suffices c is set to 0, Tf comes out as 1, and oushu and
            // the minimum raise it to 8.
            double c = ((Dw * Tw / 6) - (Wx / Dw)) * 1.6; if (c > 0) { c = 0; };

            // Tf is the positive root of hi·Tf² + Tw·Tf + c = 0, plus 1, so Tf·W_B meets 1.6 times
            // the needed area: Wx 8e6, Dw 1110, Tw 10 and hi 30 give c ≈ −8571.5 and a root of
            // about 16.74, so Tf becomes 18, and W_B is 30 × 18 + 10 = 550.
            int Tf = Convert.ToInt32((System.Math.Sqrt(a * a - 4 * hi * c) - a) / 2 / hi + 1);
            Tf = oushu(Tf);
            if (Tf < 8) { Tf = 8; }

            double W_B = 30 * System.Math.Sqrt(235 / _mat.Mat_fy) * Tf + Tw;

            cSec.Sec_H = Dw;
            cSec.Sec_Tw = Tw;
            cSec.Sec_Tf1 = Tf;
            cSec.Sec_Tf2 = Tf;
            // B1 rounds W_B to the nearest 10, and B2 rounds 0.8·W_B/10 + 1 and multiplies by 10:
            // W_B 550 gives B1 550 and B2 ToInt32(45) × 10 = 450.
            cSec.Sec_B1 = Convert.ToInt32(W_B / 10) * 10;
            cSec.Sec_B2 = Convert.ToInt32((W_B * 0.8) / 10 + 1) * 10;


            // This is half of what B1 extends beyond the web: (550 − 10) / 2 = 270.
            double B_tw = (cSec.Sec_B1 - cSec.Sec_Tw) / 2;

            double t = cSec.Sec_Tf1;
            // Tf1 grows in steps of 2 until outstand over thickness is at most 15·√(235/Mat_fy);
            // 270/18 = 15 is not above 15, so 18 stays. Only Sec_Tf1 changes here, Sec_Tf2 keeps
            // Tf, and the widths are not recomputed.
            for (; B_tw / t > (15 * System.Math.Sqrt((235 / _mat.Mat_fy))); t = t + 2.0) { }

            cSec.Sec_Tf1 = t;
        }
    }
