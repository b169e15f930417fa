/*
 * Reads the input for a spliced H-section steel beam from an XML string into numeric fields, then
 * writes a design report for that splice as one marked-up text. The constructor reads the XML
 * once. It turns element texts into dimensions and forces, and maps the Chinese option strings for
 * splice type, bolt size, grade and friction surface onto small 0-based codes. The two
 * bolt-information subtrees are copied out and read by readers of their own. OutText is called
 * after construction: it converts the codes back into 1-based arguments for the steelStruc bolt,
 * friction and material lookups, sizes the flange and web bolts and plates, checks net areas,
 * plate rigidity and the seismic capacities, and appends each step as a report line.
 */
using System;

using System.Xml;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.XPath;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Commond.MajorClass
{
    public partial class pinjieData
    {
        /// <summary>
        /// Lengths in mm, taken from the H, Ft, B and Bt elements and printed unchanged with a mm
        /// unit.
        /// </summary>
        public double h, t, yb, yt;//高，腹板厚，翼缘宽，翼缘厚
        /// <summary>
        /// Forces are in N and N·mm: the report divides v by 1000 for kN, and m and mh by 1e6 for
        /// kN·m. mh stays 0 unless M_Sum is present, and only a positive mh replaces the stiffness
        /// split of the moment in OutText.
        /// </summary>
        public double l0, v,  m, mh;//计算跨度，剪力，弯矩，弯矩可不提供，将弯矩均摊给钢板
        /// <summary>
        /// Zero-based: the constructor stores mat_No minus 1, and OutText passes cl + 1 to every
        /// steelStruc lookup.
        /// </summary>
        public int cl;//材料牌号
        /// <summary>
        /// Each code keeps its default 0 when the XML leaves it out or holds an unlisted string.
        /// OutText uses the codes directly as indexes into its name arrays, and adds 1 to them for
        /// the lookups.
        /// </summary>
        public int fp, fx, fd, fm;//腹板：板型（0单剪，1双剪），螺栓性能等级（0为8.8级，1其他），螺栓规格（0~5：M16~M30），螺栓摩擦面（0，1，2，3）
        public int yp, yx, yd, ym;//翼缘：板型（0单剪，1双剪，2剖口焊接），其余同腹板
        public static string itostr(int a) { return a.ToString("d"); }
        /// <summary>
        /// Formats a number for the formula lines. Magnitudes strictly between 0.0001 and 10000 get
        /// three decimals, near-zero values become "0", and all others become a mantissa times a
        /// SUP(10,n) power.
        /// </summary>
        public static string ftostr(double a) 
        {
         
            string s;
            if(Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                s = a.ToString("f3");
            }
            else if(Math.Abs(a) < 1e-20)
            {
                s = "0";
            }
            else
            {
                // Example: 12345.6 gives "1.2346e+004"; after the split, "+004" parses to 4, so
                // the result is "1.2346*SUP(10,4)". Exactly 10000 and 0.0001 also take this
                // branch.
                s = a.ToString("e4");
                string[] arr = s.Split('e');
                int xishu = Convert.ToInt32(arr[1]);
                s = arr[0] + "*SUP(10," + xishu.ToString() + ")";
            }
            // Parentheses keep a negative value readable when it follows a * or - in a formula, as
            // in "2*(-5.000)".
            if (a < 0) s = "(" + s + ")";
            return s;

        }
        /// <summary>
        /// Like ftostr, but with a wider fixed-point range (1e-8 to 1e8). Outside that range it
        /// returns the raw "e4" text, with no SUP markup and no parentheses for negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string s;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                s = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                s = "0";
            }
            else
            {
                s = a.ToString("e4");
            }
            return s;

        }
        /// <summary>
        /// Any element not listed below is ignored. A repeated element overwrites the earlier
        /// value, and the last one read wins.
        /// </summary>
        public pinjieData(string xmlData)
        {
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));
            // ReadOuterXml leaves the reader already on the node after the subtree. skipRead makes
            // the loop test that node instead of calling Read again, which would skip it.
            bool skipRead = false;
            while (skipRead || xmlReader.Read())
            {
                skipRead = false;
                if (xmlReader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                switch (xmlReader.Name)
                {
                    case "H型钢梁拼接节点":
                        // An unlisted YType leaves yp at its current value. FType has no welded
                        // option, so fp is only ever 0 or 1.
                        switch (xmlReader["YType"])
                        {
                            case "单剪":
                                this.yp = 0;
                                break;
                            case "双剪":
                                this.yp = 1;
                                break;
                            case "剖口焊接":
                                this.yp = 2;
                                break;
                        }
                        switch (xmlReader["FType"])
                        {
                            case "单剪":
                                this.fp = 0;
                                break;
                            case "双剪":
                                this.fp = 1;
                                break;
                        }
                        break;
                    case "H":
                        this.h = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Ft":
                        this.t = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "B":
                        this.yb = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Bt":
                        this.yt = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "翼缘高强螺栓信息":
                        // The whole flange-bolt subtree is copied out, so its B_Name, B_Type and
                        // B_Grade do not clash with the same names under the web-bolt element.
                        string xml = xmlReader.ReadOuterXml();
                        skipRead = true;
                        XmlReader reader2 = XmlReader.Create(new StringReader(xml));
                        while (reader2.Read())
                        {
                            if (reader2.NodeType != XmlNodeType.Element)
                            {
                                continue;
                            }
                            switch (reader2.Name)
                            {
                                case "B_Name":
                                    switch (reader2.ReadString())
                                    {
                                        case "M16": this.yd = 0; break;
                                        case "M20": this.yd = 1; break;
                                        case "M22": this.yd = 2; break;
                                        case "M24": this.yd = 3; break;
                                        case "M27": this.yd = 4; break;
                                        case "M30": this.yd = 5; break;
                                    }
                                    break;
                                case "B_Type":
                                    switch (reader2.ReadString())
                                    {
                                        case "喷砂(丸)": this.ym = 0; break;
                                        case "喷砂(丸)后涂无机富锌漆": this.ym = 1; break;
                                        case "喷砂(丸)后生赤锈": this.ym = 2; break;
                                        case "钢丝刷除浮锈或干净轧制表面": this.ym = 3; break;
                                    }
                                    break;
                                case "B_Grade":
                                    // Any grade text other than "8.8" gives code 1, which OutText
                                    // prints and uses as grade 10.9.
                                    this.yx = reader2.ReadString() == "8.8" ? 0 : 1;
                                    break;
                            }
                        }
                        break;
                    case "腹板高强螺栓信息":
                        string xml2 = xmlReader.ReadOuterXml();
                        skipRead = true;
                        XmlReader reader3 = XmlReader.Create(new StringReader(xml2));
                        while (reader3.Read())
                        {
                            if (reader3.NodeType != XmlNodeType.Element)
                            {
                                continue;
                            }
                            switch (reader3.Name)
                            {
                                case "B_Name":
                                    switch (reader3.ReadString())
                                    {
                                        case "M16": this.fd = 0; break;
                                        case "M20": this.fd = 1; break;
                                        case "M22": this.fd = 2; break;
                                        case "M24": this.fd = 3; break;
                                        case "M27": this.fd = 4; break;
                                        case "M30": this.fd = 5; break;
                                    }
                                    break;
                                case "B_Type":
                                    switch (reader3.ReadString())
                                    {
                                        case "喷砂(丸)": this.fm = 0; break;
                                        case "喷砂(丸)后涂无机富锌漆": this.fm = 1; break;
                                        case "喷砂(丸)后生赤锈": this.fm = 2; break;
                                        case "钢丝刷除浮锈或干净轧制表面": this.fm = 3; break;
                                    }
                                    break;
                                case "B_Grade":
                                    this.fx = reader3.ReadString() == "8.8" ? 0 : 1;
                                    break;
                            }
                        }
                        break;
                    case "材料信息":
                        // mat_No is an attribute, not element text, and it is 1-based.
                        this.cl = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                        break;
                    case "V":
                        this.v = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "M":
                        this.m = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "Span":
                        this.l0 = Convert.ToDouble(xmlReader.ReadString());
                        break;
                    case "M_Sum":
                        this.mh = Convert.ToDouble(xmlReader.ReadString());
                        break;
                }
            }
        }

        /// <summary>
        /// 整理选择的数据，转换为输出文件格式：翼缘和腹板拼接板、摩擦型高强螺栓的计算
        /// </summary>
        /// <param name="is_simple">true：简易输出</param>
        public string OutText(bool is_simple)
        {
            // Each report line starts with \r and a one-character code. Passing checks use '5',
            // failing checks use 'a', and formula lines use '8' with SUB/SUP/ROOT markup, '#'
            // separators and a trailing ";label".
            string outText = "";
            string[] spliceType = { "单剪", "双剪", "剖口焊接" };
            string[] surface = { "喷砂(丸)", "喷砂(丸)后涂无机富锌漆", "喷砂(丸)后生赤锈", "钢丝刷除浮锈或干净轧制表面" };
            // Only code 0 means 8.8; every other code is treated as 10.9.
            double sboltG = fx == 0 ? 8.8 : 10.9;//腹板螺栓性能等级
            double sboltY = yx == 0 ? 8.8 : 10.9;//翼缘螺栓性能等级
            // The lookups take 1-based indices, hence fd + 1, yd + 1, cl + 1 and the surface codes
            // + 1.
            steelStruc.bolt boltW = new steelStruc.bolt(fd + 1, sboltG);
            steelStruc.bolt boltY = new steelStruc.bolt(yd + 1, sboltY);
            steelStruc.boltMu muW = new steelStruc.boltMu(cl + 1, fm + 1);
            steelStruc.boltMu muY = new steelStruc.boltMu(cl + 1, ym + 1);
            // The web and flange materials are built separately from their own thicknesses, t and
            // yt. Later steps take web strengths from matW and flange strengths from matY.
            steelStruc.matF matW = new steelStruc.matF(cl + 1, t, 2);//腹板材料
            steelStruc.matF matY = new steelStruc.matF(cl + 1, yt, 2);//翼缘材料

            outText += "\r2已知参数";
            outText += "\r\r4截面参数";
            outText += "\r4截面高度:" + Convert.ToString(h) + "mm";
            outText += "\r4腹板厚度:" + Convert.ToString(t) + "mm";
            outText += "\r4翼缘宽度:" + Convert.ToString(yb) + "mm";
            outText += "\r4翼缘厚度:" + Convert.ToString(yt) + "mm";
            outText += "\r4材料:" + matY.Mat_name;
            outText += "\r4梁的计算跨度:" + Convert.ToString(l0) + "mm";
            outText += "\r4\r4连接节点处的内力:";
            outText += "\r4剪力:" + Convert.ToString(v / 1000) + "kN";
            outText += "\r4弯矩:" + Convert.ToString(m / 1000000) + "kN.m";
            // The given web moment is printed only when mh is positive, the same test that later
            // makes it override the split.
            if (mh > 0) outText += "\r4腹板承担的弯矩:" + Convert.ToString(mh / 1000000) + "kN.m";
            outText += "\r4\r4腹板拼接参数:";
            outText += "\r4腹板拼接类型:" + spliceType[fp];
            outText += "\r4螺栓直径为:" + boltW.Bolt_name + ",螺栓性能等级" + Convert.ToString(sboltG) + "级";
            outText += "\r4摩擦面处理方式:" + surface[fm];
            outText += "\r4摩擦面抗滑移系数:" + Convert.ToString(muW.Bolt_mu);
            outText += "\r4\r4翼缘拼接参数:";
            outText += "\r4翼缘拼接类型:" + spliceType[yp];
            // A welded flange has no bolts, so its bolt size, grade and surface lines are left
            // out.
            if (yp != 2)
            {
                outText += "\r4螺栓直径为:" + boltY.Bolt_name + ",螺栓性能等级" + Convert.ToString(sboltY) + "级";
                outText += "\r4摩擦面处理方式:" + surface[ym];
                outText += "\r4摩擦面抗滑移系数:" + Convert.ToString(muY.Bolt_mu);
            }
            // Same sketch as the window: liangpin6..1 for flange single/double/welded, web double
            // shear taking the odd number.
            outText += "\r0./Node/img/liangpin" + itostr(6 - 2 * yp - fp) + ".GIF;一";
            outText += "\r2节点计算";
            outText += "\r31 实用设计法";

            // Clear web depth between the flanges; for example, h = 400 and yt = 20 give 360.
            double hh0 = h - 2 * yt;//腹板净高
            double A1 = yb * yt;//单侧翼缘毛截面面积
            double Aw = hh0 * t;//腹板毛截面面积
            double I0 = Ix(yb, h) - Ix(yb - t, hh0);//梁毛截面惯性矩
            double Iw = Ix(t, hh0);//腹板惯性矩
            // Elastic section modulus, with the extreme fibre at h/2 from the centroid.
            double W0 = I0 * 2 / h;
            outText += "\r\r41) 梁的截面特性";
            outText += "\r4梁单侧翼缘毛截面面积：" + A1.ToString("f3") + "mm²";
            outText += "\r4梁腹板毛截面面积：" + Aw.ToString("f3") + "mm²";
            outText += "\r4梁毛截面惯性矩：" + I0.ToString("f3") + "mm⁴";
            outText += "\r4梁腹板惯性矩：" + Iw.ToString("f3") + "mm⁴";
            outText += "\r4梁毛截面模量：" + W0.ToString("f3") + "mm³";

            // As for the column splice: forces below half the beam's design capacity are raised to
            // half of it.
            double capM = W0 * matY.Mat_f;
            double capV = Aw * matW.Mat_fv;
            // Abs drops the sign of the input forces, so hogging and sagging moments are designed
            // alike.
            double designM = Math.Abs(m);
            double designV = Math.Abs(v);
            outText += "\r\r42) 拼接处的设计内力";
            outText += "\r4弯矩，剪力承载力设计值分别由下列公式A,B计算得出:";
            outText += "\r8SUB(M,a)#=#SUB(W,x)f;A";
            outText += "\r8SUB(V,a)#=#SUB(A,w)#SUB(f,v);B";
            if (!is_simple)
            {
                outText += "\r8SUB(M,a)#=#" + ftostr(W0) + "*" + ftostr(matY.Mat_f) + "#=#" + ftostr(capM) + "#N.mm;";
                outText += "\r8SUB(V,a)#=#" + ftostr(Aw) + "*" + ftostr(matW.Mat_fv) + "#=#" + ftostr(capV) + "#N;";
            }
            outText += "\r4弯矩承载力设计值为：" + (capM / 1000000).ToString("f3") + "kN.m";
            outText += "\r4剪力承载力设计值为：" + (capV / 1000).ToString("f3") + "kN";
            // Example: capM = 200 kN·m and m = 60 kN·m give designM = 100 kN·m. A moment of 120
            // kN·m would be kept as it is.
            if (designM < capM / 2)
            {
                designM = capM / 2;
                outText += "\r4拼接处的弯矩小于梁承载力设计值的一半，按承载力设计值的一半来进行拼接连接设计。";
            }
            else
                outText += "\r4拼接处的弯矩大于梁承载力设计值的一半，可按作用的弯矩值进行拼接连接设计。";
            if (designV < capV / 2)
            {
                designV = capV / 2;
                outText += "\r4拼接处的剪力小于梁承载力设计值的一半，按承载力设计值的一半来进行拼接连接设计。";
            }
            else
                outText += "\r4拼接处的剪力大于梁承载力设计值的一半，可按作用的剪力值进行拼接连接设计。";
            outText += "\r4即设计用的弯矩值为：" + (designM / 1000000).ToString("f3") + "kN.m";
            outText += "\r4即设计用的剪力值为：" + (designV / 1000).ToString("f3") + "kN";
            // The web takes mh when given; otherwise the moment is shared by the web's part of I.
            double Mw = designM * Iw / I0;
            if (mh > 0)
            {
                Mw = mh;
                outText += "\r4腹板承担的弯矩取给定值。";
            }
            else
            {
                outText += "\r4弯矩按翼缘和腹板的惯性矩分配，腹板承担的弯矩为:";
                outText += "\r8SUB(M,w)#=#SUB(I,w)/I#M;";
                if (!is_simple)
                    outText += "\r8SUB(M,w)#=#" + ftostr(Iw) + "/(" + ftostr(I0) + ")*" + ftostr(designM) + "#=#" + ftostr(Mw) + "#N.mm;";
            }
            // The flange gets what the web does not take. This remainder is turned into the flange
            // axial force below.
            double Mf = designM - Mw;
            outText += "\r4腹板承担的弯矩为：" + (Mw / 1000000).ToString("f3") + "kN.m";
            outText += "\r4翼缘承担的弯矩为：" + (Mf / 1000000).ToString("f3") + "kN.m";

            // Hole diameter is the bolt diameter plus 2 mm. It sets every hole deduction and the
            // bolt spacing.
            double b1 = boltW.Bolt_d + 2;//腹板螺栓孔径
            double b2 = boltY.Bolt_d + 2;//翼缘螺栓孔径
            // Edge distance depends only on the beam height, and is used only for the inner plate
            // width.
            double boltPL = h < 300 ? 16.00 : 24.00;//翼缘内侧拼接板的螺栓边距
            // The lever arm is the distance between flange mid-thicknesses, h - yt. Example: Mf =
            // 150e6 N·mm, h = 400 and yt = 20 give 150e6/380 ≈ 394737 N.
            double flangeN = Mf / (h - yt);//翼缘轴向力
            // yp + 1 is the number of friction planes (1 single, 2 double). The 1000 turns Bolt_P,
            // printed in kN, into N. Example: μ = 0.45, P = 155 and double shear give
            // 0.9·2·0.45·155 = 125.55 kN.
            double flangeBoltNv = 0.9 * (yp + 1) * muY.Bolt_mu * boltY.Bolt_P * 1000;
            // All of these stay 0 for a welded flange. The seismic part then uses A1 alone, and
            // the rigidity check is skipped.
            int flangeBoltNum = 0, flangeBoltCols = 0, flangeBoltRows = 0, flangeBolts = 0;
            double outerPlateT = 0, innerPlateT = 0, innerPlateB = 0;
            double flangeNetA = A1, flangePlateNetA = 0;
            outText += "\r\r43) 翼缘拼接计算";
            if (yp == 2)
            {
                outText += "\r4(翼缘坡口焊接，翼缘处焊缝按等强设计，不需计算。)";
            }
            else
            {
                // One bolt's worth is added to the ratio before it goes to fun2.
                flangeBoltNum = fun2(flangeN / flangeBoltNv + 1);
                // Column count comes from flange width: yb = 250 gives 2, 300 gives 3, and 340
                // gives 4.
                if (yb < 260) flangeBoltCols = 2;
                else if (yb > 320) flangeBoltCols = 4;
                else flangeBoltCols = 3;
                // Three columns are staggered, two bolts to a row.
                flangeBoltRows = nn(flangeBoltNum, flangeBoltCols == 3 ? 2 : flangeBoltCols);
                // Rows are whole, so flangeBolts can exceed flangeBoltNum. This larger count is
                // the one used for the ultimate capacity.
                flangeBolts = flangeBoltRows * (flangeBoltCols == 3 ? 2 : flangeBoltCols);
                if (yp == 0)
                {
                    // Single shear has only an outer plate. innerPlateT and innerPlateB stay 0, so
                    // the inner-plate terms in the net area below add nothing.
                    outerPlateT = fun2(yt + 4);
                    if (outerPlateT < 10) outerPlateT = 10;
                }
                else
                {
                    outerPlateT = fun2(yt / 2 + 3);
                    if (outerPlateT < 8) outerPlateT = 8;
                    // Example: yb = 300, boltPL = 24 and t = 10 give (300 - 48 - 10)/2 = 121 mm
                    // for each inner plate.
                    innerPlateB = (yb - 2 * boltPL - t) / 2;
                    // The larger of two demands wins. The first is the flange area yt·yb/4 spread
                    // over innerPlateB, plus 4. The second makes the two inner plates match the
                    // outer plate area, outerPlateT·yb/2 per plate.
                    innerPlateT = Math.Max(fun2(yt * yb / 4 / innerPlateB + 4), fun2(outerPlateT * yb / 2 / innerPlateB));
                    if (innerPlateT < 10) innerPlateT = 10;
                }
                // One hole per bolt column is deducted across the flange width.
                flangeNetA = A1 - flangeBoltCols * yt * b2;
                // Each column's hole passes through both the outer and the inner plate, so both
                // thicknesses are deducted.
                flangePlateNetA = outerPlateT * yb + 2 * innerPlateT * innerPlateB - flangeBoltCols * b2 * (outerPlateT + innerPlateT);

                outText += "\r4翼缘承担的轴向力:";
                outText += "\r8SUB(N,F)#=#SUB(M,F)/(H-SUB(t,F));";
                if (!is_simple)
                    outText += "\r8SUB(N,F)#=#" + ftostr(Mf) + "/(" + ftostr(h) + "-" + ftostr(yt) + ")#=#" + ftostr(flangeN) + "#N;";
                outText += "\r4翼缘承担的轴向力为：" + (flangeN / 1000).ToString("f3") + "kN";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算翼缘连接一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText += "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(yp + 1) + "*" + ftostr(muY.Bolt_mu) + "*" + ftostr(boltY.Bolt_P) + "#=#" + ftostr(flangeBoltNv / 1000) + "kN;";
                outText += "\r4单侧翼缘连接所需的高强螺栓数目为:" + Convert.ToString(flangeBoltNum);
                if (flangeBoltCols != 3)
                    outText += "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行" + Convert.ToString(flangeBoltCols) + "列";
                else
                    outText += "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行错列";
                outText += ",数目为" + Convert.ToString(flangeBolts) + "个";
                outText += "\r4根据公式8-57计算翼缘外侧拼接连接板的厚度:";
                outText += "\r8SUB(t,1)#=#SUB(t,F)/2+2~5;8-57";
                outText += "\r5翼缘外侧拼接连接板厚度取:" + Convert.ToString(outerPlateT) + "mm";
                if (yp == 1)
                {
                    outText += "\r4翼缘内侧拼接板的宽度为：" + innerPlateB.ToString("0") + "mm";
                    outText += "\r4根据公式8-58并考虑内侧与外侧拼接连接板截面面积相等计算翼缘内侧拼接连接板的厚度:";
                    outText += "\r8t#=#SUB(t,F)#B/(4#b)+3~6;8-58";
                    outText += "\r5内侧连接板厚度取为：" + Convert.ToString(innerPlateT) + "mm";
                }
                if (!is_simple)
                {
                    outText += "\r8SUB(A,nF)#=#" + ftostr(yt) + "*" + ftostr(yb) + "-" + ftostr(flangeBoltCols) + "*" + ftostr(yt) + "*" + ftostr(b2) + "#=#" + ftostr(flangeNetA) + "#SUP(mm,2);";
                    outText += "\r8SUB(A,nFb)#=#" + ftostr(outerPlateT) + "*" + ftostr(yb) + "+2*" + ftostr(innerPlateT) + "*" + ftostr(innerPlateB) + "-" + ftostr(flangeBoltCols) + "*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT) + ")#=#" + ftostr(flangePlateNetA) + "#SUP(mm,2);";
                }
                outText += "\r4梁单侧翼缘的净截面面积:" + flangeNetA.ToString("f3") + "mm²";
                outText += "\r4单侧翼缘拼接板的净截面面积:" + flangePlateNetA.ToString("f3") + "mm²";
                // The comparison is strict: equal net areas are reported as not satisfied.
                if (flangeNetA < flangePlateNetA)
                    outText += "\r5单侧翼缘拼接板的净截面面积大于梁单侧翼缘的净截面面积,拼接板净截面面积满足要求。";
                else
                    outText += "\ra单侧翼缘拼接板的净截面面积小于梁单侧翼缘的净截面面积，拼接板净截面面积不满足要求！";
            }

            outText += "\r\r44) 腹板拼接计算";
            // 30 mm of clearance is left at each end inside the flanges, as the printed formula
            // shows.
            double webPlateH = fun5(h - 60 - 2 * yt);//腹板拼接板高度，以5为模数
            // The web area t·hh0 is shared by fp + 1 plates of height webPlateH, plus 2 before
            // fun2, with a 6 mm minimum.
            double webPlateT = fun2(t * hh0 / (fp + 1) / webPlateH + 2);//腹板拼接板厚度
            if (webPlateT < 6) webPlateT = 6;
            double webBoltNv = 0.9 * (fp + 1) * muW.Bolt_mu * boltW.Bolt_P * 1000;
            // Rows fill the plate height at no less than 3·d0, 2·d0 from each end; two columns a
            // side to begin with, one more while nsmax finds the worst bolt over its capacity.
            int webBoltCols = Convert.ToInt32(Math.Floor((webPlateH - 4 * b1) / (3 * b1))) + 1;
            if (webBoltCols < 2) webBoltCols = 2;
            // webBoltCols counts bolts along the plate height (printed as 行), and webBoltRows
            // counts them across (printed as 列). Example: webPlateH = 300 and b1 = 22 give
            // floor(212/66) + 1 = 4 bolts, at dm = 212/3 ≈ 70.667 mm.
            double dm = (webPlateH - 4 * b1) / (webBoltCols - 1);//螺栓行间距
            int webBoltRows = 2;
            // The cap of 10 ends the loop even if nsmax still reports an overload. The N1 check
            // below then prints the failure.
            while (nsmax(webBoltCols, webBoltRows, Mw, designV, b1, webBoltNv, dm) == 1 && webBoltRows < 10)
                webBoltRows++;
            int webBolts = webBoltCols * webBoltRows;
            // The shear is shared equally by every web bolt on one side.
            double NvW = designV / webBolts;
            double NMx = Mw * m1x(webBoltCols, webBoltRows, dm, b1);
            double NMy = Mw * m1y(webBoltCols, webBoltRows, dm, b1);
            // The resultant on the worst bolt: the shear share adds to the moment's y-part, and
            // the x-part stands alone, matching the printed formula.
            double N1 = Math.Sqrt(NMx * NMx + (NvW + NMy) * (NvW + NMy));
            outText += "\r4根据构造确定（考虑以5为模数）腹板拼接板的高度:";
            outText += "\r8h#=#" + ftostr(h) + "-2*30-2*" + ftostr(yt) + "#≈#" + ftostr(webPlateH) + "mm;";
            outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算腹板连接一个高强螺栓抗剪承载力:";
            outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
            outText += "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(fp + 1) + "*" + ftostr(muW.Bolt_mu) + "*" + ftostr(boltW.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
            outText += "\r4螺栓行间距:" + dm.ToString("f3") + "mm,列间距:" + (3 * b1).ToString("f3") + "mm";
            outText += "\r4在剪力和腹板弯矩共同作用下，受力最大的一个高强螺栓所受的力为:";
            outText += "\r8SUB(N,s)#=#ROOT(SUP((SUB(M,w)#SUB(x,1)/∑SUP(r,2)),2)+SUP((V/n+SUB(M,w)#SUB(y,1)/∑SUP(r,2)),2))#≤#SUBP(N,V,bH);";
            if (!is_simple)
                outText += "\r8SUB(N,s)#=#ROOT(SUP(" + ftostr(NMx) + ",2)+SUP((" + ftostr(NvW) + "+" + ftostr(NMy) + "),2))#=#" + ftostr(N1) + "#N;";
            outText += "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltCols) + "行" + Convert.ToString(webBoltRows) + "列,数目为" + Convert.ToString(webBolts) + "个";
            outText += "\r4受力最大的一个高强螺栓所受的力为:" + (N1 / 1000).ToString("f3") + "kN";
            if (N1 <= webBoltNv)
                outText += "\r5腹板高强螺栓承载力满足要求。";
            else
                outText += "\ra腹板高强螺栓承载力不满足要求！";
            outText += "\r4根据公式8-60计算腹板拼接板厚度:";
            outText += "\r8SUB(t,3)#=#SUB(t,w)#SUB(h,w)/(SUB(n,p)#h)+1~3;8-60";
            outText += "\r5腹板拼接板" + Convert.ToString(fp + 1) + "块，厚度取:" + Convert.ToString(webPlateT) + "mm";
            // One hole per bolt along the height is deducted from the gross web area.
            double webNetA = Aw - webBoltCols * t * b1;
            // All fp + 1 plates are counted, each reduced by the same holes.
            double webPlateNetA = (fp + 1) * webPlateT * (webPlateH - webBoltCols * b1);
            outText += "\r4梁腹板的净截面面积:" + webNetA.ToString("f3") + "mm²";
            outText += "\r4腹板拼接板的净截面面积:" + webPlateNetA.ToString("f3") + "mm²";
            if (webNetA < webPlateNetA)
                outText += "\r5腹板拼接板净截面积大于梁腹板净截面面积，拼接板净截面面积满足要求。";
            else
                outText += "\ra腹板拼接板净截面面积小于梁腹板净截面面积，拼接板净截面面积不满足要求！";

            if (yp != 2)
            {
                // Holes sit at mid-thickness of each plate; outer plates outside the flanges,
                // inner plates inside them, as in the column splice.
                double beamNetI = I0 - iiw0(webBoltCols, dm, t, b1) - iif0(flangeBoltCols, h, yt, b2);
                double plateNetI = (fp + 1) * (Ix(webPlateT, webPlateH) - iiw0(webBoltCols, dm, webPlateT, b1))
                    + 2 * Ixb(yb, outerPlateT, h / 2 + outerPlateT / 2) + 4 * Ixb(innerPlateB, innerPlateT, h / 2 - yt - innerPlateT / 2)
                    - iif0(flangeBoltCols, h + 2 * outerPlateT, outerPlateT, b2) - iif0(flangeBoltCols, h - 2 * yt, innerPlateT, b2);
                double beamNetW = beamNetI * 2 / h;
                // The plate's extreme fibre is the outer face of the outer plate, h/2 +
                // outerPlateT. The beam's extreme fibre is at h/2.
                double plateNetW = plateNetI / (h / 2 + outerPlateT);
                outText += "\r\r45) 拼接板刚性的校核";
                outText += "\r4扣除螺栓孔后梁的净截面惯性矩为:" + beamNetI.ToString("f3") + "mm⁴";
                outText += "\r4梁的净截面模量为:" + beamNetW.ToString("f3") + "mm³";
                outText += "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI.ToString("f3") + "mm⁴";
                outText += "\r4拼接板的净截面模量为:" + plateNetW.ToString("f3") + "mm³";
                if (beamNetW < plateNetW)
                    outText += "\r5拼接板的净截面模量大于梁的净截面模量，拼接板刚性满足要求。";
                else
                    outText += "\ra拼接板的净截面模量小于梁的净截面模量，拼接板刚性不满足要求！";
            }

            outText += "\r32 抗震校核";
            // Plastic modulus: the flange pair about the lever arm h - yt, plus the web's
            // hh0²·t/4. Example: yb = 200, yt = 20, h = 400, t = 10 give 1,520,000 + 324,000 =
            // 1,844,000 mm³.
            double Wp = yb * yt * (h - yt) + hh0 * hh0 * t / 4;
            double Mp = Wp * matW.Mat_fy;//梁的全塑性弯矩
            // Mp uses the web material's yield strength. Vp is the shear with Mp at both ends over
            // the span l0.
            double Vp = 2 * Mp / l0;
            // Flange force at ultimate: welded flange, or the least of flange net section, plates'
            // net section and bolts (0.75·n_f·A_e·f_u per bolt), times the lever arm h - yt.
            double Nu = A1 * matY.Mat_fu;
            if (yp != 2)
                Nu = Math.Min(Math.Min(flangeNetA, flangePlateNetA) * matY.Mat_fu, 0.75 * (yp + 1) * flangeBolts * boltY.Bolt_a * boltY.Bolt_fu);
            double Mu = Nu * (h - yt);
            // Web shear at ultimate is the lesser of two values. One is the smaller net area times
            // fu/√3. The other is 0.75 times the friction planes, the bolt count, A_e and the bolt
            // fu.
            double Vu = Math.Min(Math.Min(webNetA, webPlateNetA) * matW.Mat_fu / Math.Sqrt(3), 0.75 * (fp + 1) * webBolts * boltW.Bolt_a * boltW.Bolt_fu);
            outText += "\r41) 梁的全塑性弯矩由公式8-189和公式8-192得：";
            outText += "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
            outText += "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
            if (!is_simple)
            {
                outText += "\r8SUB(W,px)#=#" + ftostr(yb) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")+1/4*SUP(" + ftostr(hh0) + ",2)*" + ftostr(t) + "#=#" + ftostr(Wp) + "#SUP(mm,3);";
                outText += "\r8SUB(M,p)#=#" + ftostr(Wp) + "*" + ftostr(matW.Mat_fy) + "#=#" + ftostr(Mp) + "#N.mm;";
                outText += "\r8SUB(V,p)#=#2.0*" + ftostr(Mp) + "/(" + ftostr(l0) + ")#=#" + ftostr(Vp) + "#N;";
            }
            outText += "\r4梁的全塑性弯矩为" + (Mp / 1000000).ToString("f3") + "kN.m";
            outText += "\r4对应的剪力为：" + (Vp / 1000).ToString("f3") + "kN";
            outText += "\r42) 拼接连接节点的最大承载力的校核：";
            outText += "\r4拼接连接节点抗弯最大承载力为：" + (Mu / 1000000).ToString("f3") + "kN.m";
            // The checks pass when the capacity reaches or exceeds 1.2·Mp for moment and 1.3·Vp
            // for shear.
            if (Mu >= 1.2 * Mp)
                outText += "\r5M<sub>u</sub>>1.2M<sub>p</sub>,节点对弯矩的最大承载力满足抗震要求.";
            else
                outText += "\raM<sub>u</sub><1.2M<sub>p</sub>,节点对弯矩的最大承载力不满足抗震要求！";
            outText += "\r4拼接连接节点抗剪最大承载力为：" + (Vu / 1000).ToString("f3") + "kN";
            if (Vu >= 1.3 * Vp)
                outText += "\r5V<sub>u</sub>>1.3V<sub>p</sub>,抗剪承载力满足抗震要求.";
            else
                outText += "\raV<sub>u</sub><1.3V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！";
            return outText;
        }
    }
}
