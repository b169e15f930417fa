/*
 * Reads a T-section bending member's geometry, material grades and bar layout from an XML string,
 * then writes a step-by-step calculation report of its flexural capacity. The constructor fills
 * the public fields and two bar lists in one forward pass. OutText reads only those fields and
 * asks matClass and stbClass for strengths and cover. It then takes one of three paths depending
 * on which bar lists are non-empty: plain concrete, tension steel only, or tension and compression
 * steel. ftostr formats numbers for the formula lines, getW1 gives the section modulus for the
 * plain-concrete path, and fun2, fun5, fun10 and funj5 are standalone rounding helpers.
 */
using System;
using System.IO;
using System.Xml;

namespace Commond.MajorClass.Other
{
    /// <summary>
    /// Holds the parsed inputs as public fields. OutText works only from these fields, so a field
    /// changed after construction shows up in the next report.
    /// </summary>
    public class tiMData
    {
        public double b;		//	腹板截面宽
        public double bf;		//	受拉翼缘宽
        public double h;		//	截面高
        public double hf;		//	受拉翼缘厚
        public double hf1;		//	受压翼缘高
        /// <summary>
        /// Passed to getBf1 in every path to derive the compression flange width; otherwise it is
        /// only printed.
        /// </summary>
        public double l0;		//	计算跨度
        public double sn;		//	梁利位时为受压翼缘宽，梁肋间时为梁净距
        /// <summary>
        /// Used as As in every OutText formula exactly as given; it is never recomputed from the
        /// stB entries.
        /// </summary>
        public double area;	//	钢筋面积
        public double area1;	//	受压钢筋面积
        /// <summary>
        /// Zero-based index: OutText passes conT + 1 to matClass, and applies the same +1 shift to
        /// stT, stT1, enV and beaM.
        /// </summary>
        public int conT;		//	混凝土等级
        public int stT;		//	钢筋种类
        public int stT1;		//	受压钢筋种类
        public int enV;		//	环境类别
        public int beaM;		//	梁类型
        /// <summary>
        /// Passed to getProth unchanged, unlike the shifted indexes above.
        /// </summary>
        public int moD;		//	是否预制
        //以下变量用于输出
        public string conT_s;	//	混凝土等级
        public string stT_s;	//	钢筋种类
        public string stT1_s;	//	受压钢筋种类
        public string enV_s;	//	环境类别
        public string beaM_s;	//	梁类型
        public string moD_s;	//	是否预制
        /// <summary>
        /// Each entry is the text of one stb element. OutText splits it on 'd' into an integer
        /// count and a double diameter, so "3d20" is read as 3 bars of 20 mm. The list order is
        /// treated as layer order.
        /// </summary>
        public System.Collections.ArrayList stB;	//	受拉纵筋
        public System.Collections.ArrayList stB1;	//	受压纵筋

        /// <summary>
        /// Formats a value for the formula lines. Magnitudes strictly between 0.0001 and 10000 get
        /// three decimals, magnitudes below 1e-20 become "0", and the rest, including exactly 10000
        /// or 0.0001, go to exponent form. Negatives are wrapped in parentheses so they can follow
        /// an operator, e.g. -2.5 gives "(-2.500)".
        /// </summary>
        public static String ftostr(double a)
        {
            String ts;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                ts = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                ts = "0";
            }
            else
            {
                // The "e4" form puts the signed exponent after 'e'; splitting there and parsing it
                // rewrites the value as SUP markup. For example, 12345.6 gives "1.2346e+004", the
                // exponent parses to 4, and the result is "1.2346*SUP(10,4)".
                ts = a.ToString("e4");
                String[] ss = ts.Split('e');
                int i = Convert.ToInt32(ss[1]);
                ts = ss[0] + "*SUP(10," + i.ToString() + ")";
            }
            if (a < 0)
            {
                ts = "(" + ts + ")";
            }
            return ts;
        }
        /// <summary>
        /// Plain-text counterpart of ftostr with a wider fixed-point window, strictly between 1e-8
        /// and 1e8. It adds no SUP markup and no parentheses around negatives, so 123456789 comes
        /// back in raw "e4" form such as "1.2346e+008".
        /// </summary>
        public static String ftostr_s(double a)
        {
            String ts;
            if (Math.Abs(a) < 1e+8 && Math.Abs(a) > 1e-8)
            {
                ts = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                ts = "0";
            }
            else
            {
                ts = a.ToString("e4");
            }
            return ts;
        }
        /// <summary>
        /// Fills the fields in one forward pass over xmlDat. Missing elements leave their fields at
        /// 0 or null, and the bar lists stay empty, which later picks the OutText path. A missing
        /// attribute makes its ToString call throw, and non-numeric text makes the Convert calls
        /// throw; numbers are parsed with the current culture.
        /// </summary>
        public tiMData(String xmlDat)
        {
            // The lists are created before parsing so they exist, possibly empty, even when no
            // sequence element is present; OutText tests their joined text for emptiness.
            stB = new System.Collections.ArrayList();
            stB1 = new System.Collections.ArrayList();
            string xmlstb = "";
            string xmlstb1 = "";
            XmlReader reader1 = null;
            XmlReader reader2 = null;
            // Matching below is by element name only, so a name occurring anywhere in the tree is
            // picked up, and a later occurrence overwrites an earlier one.
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // The root-level element carries its data as attributes rather than text,
                        // so reader[...] reads them without moving the reader.
                        case "T形截面受弯承载力计算":
                            beaM = Convert.ToInt32(reader["beaM"].ToString());
                            beaM_s = reader["构件类型"].ToString();
                            break;
                        // ReadString reads the element's text and leaves the reader at its end
                        // tag, so the loop resumes after the element.
                        case "b":
                            b = Convert.ToDouble(reader.ReadString());
                            break;
                        case "h":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "bf":
                            bf = Convert.ToDouble(reader.ReadString());
                            break;
                        case "hf":
                            hf = Convert.ToDouble(reader.ReadString());
                            break;
                        case "hf1":
                            hf1 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "sn":
                            sn = Convert.ToDouble(reader.ReadString());
                            break;
                        case "l0":
                            l0 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "conT":
                            conT = Convert.ToInt32(reader.ReadString());
                            break;
                        case "混凝土等级":
                            conT_s = reader.ReadString();
                            break;
                        case "enV":
                            enV = Convert.ToInt32(reader.ReadString());
                            break;
                        case "环境类别":
                            enV_s = reader.ReadString();
                            break;
                        case "moD":
                            moD = Convert.ToInt32(reader.ReadString());
                            break;
                        case "是否预制":
                            moD_s = reader.ReadString();
                            break;
                        // Bar-info elements also hold their data only in attributes: area becomes
                        // As and stT the steel grade index.
                        case "受拉纵筋信息":
                            area = Convert.ToDouble(reader["area"].ToString());
                            stT = Convert.ToInt32(reader["stT"].ToString());
                            stT_s = reader["钢筋种类"].ToString();
                            Convert.ToInt32(reader["Count"].ToString());
                            break;
                        case "受压纵筋信息":
                            area1 = Convert.ToDouble(reader["area"].ToString());
                            stT1 = Convert.ToInt32(reader["stT"].ToString());
                            stT1_s = reader["钢筋种类"].ToString();
                            Convert.ToInt32(reader["Count"].ToString());
                            break;
                        // ReadOuterXml copies the whole sequence element and moves the main reader
                        // past it, so its stb children are not visited by this loop. A second
                        // reader over the copy is walked after the main loop ends.
                        case "受拉纵筋序列":
                            xmlstb = reader.ReadOuterXml();
                            reader1 = XmlReader.Create(new System.IO.StringReader(xmlstb));
                            break;
                        case "受压纵筋序列":
                            xmlstb1 = reader.ReadOuterXml();
                            reader2 = XmlReader.Create(new System.IO.StringReader(xmlstb1));
                            break;
                    }
                }
            }
            // Each stb element's text is stored unchanged, in document order.
            if (reader1 != null)
            {
                while (reader1.Read())
                {
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name == "stb")
                        {
                            stB.Add(reader1.ReadString());
                        }
                    }
                }
            }
            // Same extraction for the compression bars, filling stB1.
            if (reader2 != null)
            {
                while (reader2.Read())
                {
                    if (reader2.NodeType == XmlNodeType.Element)
                    {
                        if (reader2.Name == "stb")
                        {
                            stB1.Add(reader2.ReadString());
                        }
                    }
                }
            }
        }
        //四舍五入向上取偶
        protected int fun2(double t)
        {
            // Adds 1.999, rounds to the nearest integer with Convert.ToInt32, then drops to an
            // even number by integer division. For example, t = 3.2 gives 5.199, then 5, then 5 /
            // 2 * 2 = 4.
            int ip = (Convert.ToInt32(t + 1.999)) / 2 * 2;
            return ip;
        }
        //四舍五入向上取偶5
        protected double fun5(double x)
        {
            // Rounds to the nearest integer, then lifts any value whose last digit is non-zero to
            // the next multiple of 5. For example, 42.3 becomes 42 and then 45, 47.6 becomes 48
            // and then 50, and 50 stays 50. The test xu / 5.0 != 0.0 holds exactly when the last
            // digit is non-zero.
            x = Math.Floor(x + 0.5);
            double xu = x - Math.Floor(x / 10.0) * 10;
            if (xu / 5.0 != 0.0)
            {
                if (xu / 5.0 <= 1.0) x = Math.Floor(x / 10.0) * 10 + 5;
                else x = (Math.Floor(x / 10.0) + 1) * 10;
            }
            return x;
        }
        //四舍五入向上取偶10
        protected double fun10(double x)
        {
            // Convert.ToInt32 rounds halves to even. Any non-zero last digit then lifts x to the
            // next multiple of 10: 42.3 gives 42.8, then 43, then 50, while 39.6 gives 40 and
            // stays 40.
            x = Convert.ToInt32(x + 0.5);
            double xu = x - Math.Floor(x / 10.0) * 10;
            if (xu / 10.0 != 0.0)
            {
                x = Math.Floor(x / 10.0) * 10 + 10;
            }
            return x;
        }
        //四舍五入向下取奇5
        protected double funj5(double x)
        {
            // Subtracts 0.5 before rounding, then drops a non-zero last digit to the multiple of 5
            // at or below. For example, 47.2 gives 46.7, then 47, then 45, and 52.8 gives 52 and
            // then 50.
            x = Convert.ToInt32(x - 0.5);
            double xu = x - Math.Floor(x / 10.0) * 10;
            if (xu / 5.0 != 0.0)
            {
                if (xu / 5.0 <= 1.0) x = Math.Floor(x / 10.0) * 10;
                else x = Math.Floor(x / 10.0) * 10 + 5;
            }
            return x;
        }

        public double getW1(double b, double h, double bf, double hf, double bf1, double hf1)
        {
            double W1;
            double y = (b * h * h * 0.5 + (bf - b) * hf * (h - hf * 0.5) + (bf1 - b) * hf1 * hf1 * 0.5) / (b * h + (bf - b) * hf + (bf1 - b) * hf1);
            double I = (b * h * h * h / 12.0) + (b * h * (h / 2.0 - y) * (h / 2.0 - y)) + ((bf - b) * hf * hf * hf / 12.0) + ((bf - b) * hf * (h - hf / 2.0 - y) * (h - hf / 2.0 - y)) + ((bf1 - b) * hf1 * hf1 * hf1 / 12.0) + ((bf1 - b) * hf1 * (hf1 / 2.0 - y) * (hf1 / 2.0 - y));
            // Dividing by h - y gives the modulus at the far-edge fiber, i.e. the bf/hf side.
            W1 = I / (h - y);
            return W1;
        }
        /// <summary>
        /// Builds the report as one string. Each line starts with "\r" plus a one-character code,
        /// and formula lines use '#', SUB, SUBP and SUP markup ending in ";" and an equation label.
        /// When is_simple is true, the lines substituting numbers into formulas are omitted;
        /// headings, symbolic formulas and results are always written.
        /// </summary>
        public String OutText(bool is_simple)
        {
            string outstring = "";
            outstring = outstring + "\r4" + "计算依据是《混凝土结构设计规范》GB50010-2002，以下简称《规范》";
            outstring = outstring + "\r2" + "基本数据:";
            matClass mat = new matClass(this.conT + 1);//混凝土强度种类
            outstring = outstring + "\r4" + "构件类型: " + this.beaM_s;
            outstring = outstring + "\r4" + "[截面]";
            outstring = outstring + "\r4" + "腹板截面宽: " + this.b + "mm";
            outstring = outstring + "\r4" + "截面高: " + this.h + "mm";
            outstring = outstring + "\r4" + "受压翼缘高: " + this.hf1 + "mm";
            // Tension-flange lines are printed only when hf is non-zero. bf still enters the
            // reinforcement-ratio denominator, where hf = 0 cancels the flange term.
            if (this.hf != 0.0)
            {
                outstring = outstring + "\r4" + "受拉翼缘宽: " + this.bf + "mm";
                outstring = outstring + "\r4" + "受拉翼缘高: " + this.hf + "mm";
            }
            outstring = outstring + "\r4" + "计算跨度: " + this.l0 + "mm";
            // beaM = 0 labels sn as the compression flange width, and any other value labels it as
            // the clear rib spacing. The same sn goes to getBf1 in every path.
            if (this.beaM == 0)
            {
                outstring = outstring + "\r4" + "梁受压翼缘宽: " + this.sn + "mm";
            }
            else
            {
                outstring = outstring + "\r4" + "梁肋净距: " + this.sn + "mm";
            }
            outstring = outstring + "\r" + "\r4" + "[混凝土]";
            outstring = outstring + "\r4" + "混凝土强度等级: " + this.conT_s;
            outstring = outstring + "\r4" + "环境类别: " + this.enV_s;
            outstring = outstring + "\r4" + "是否预制构件: " + this.moD_s;
            // Each material property read is followed by appending mat.Doc, and these pairs are
            // kept in this order. fc, ft, a1, be and ecu are reused by every branch below.
            double fc = mat.Mat_fc;
            outstring = outstring + mat.Doc;
            double ft = mat.Mat_ft;
            outstring = outstring + mat.Doc;
            double a1 = mat.Mat_a1;
            outstring = outstring + mat.Doc;
            double be = mat.Mat_b1;
            outstring = outstring + mat.Doc;
            double ecu = mat.Mat_ecu;
            outstring = outstring + mat.Doc;
            string stbGroup = "";
            // Joins the entries with "+", so "3d20" and "2d18" become "3d20+2d18". Whether these
            // joined strings are empty decides the branch below.
            for (int i = 0; i < stB.Count; i++)
            {
                if (stbGroup.Length != 0) stbGroup = stbGroup + "+" + (stB[i].ToString());
                else stbGroup = stbGroup + stB[i].ToString();
            }
            string stbGroup1 = "";
            for (int i = 0; i < stB1.Count; i++)
            {
                if (stbGroup1.Length != 0) stbGroup1 = stbGroup1 + "+" + (stB1[i].ToString());
                else stbGroup1 = stbGroup1 + stB1[i].ToString();
            }
            if (stbGroup.Length == 0)
            {
                outstring = outstring + "\r2" + "构件承载力计算";
                outstring = outstring + "\r4" + "按素混凝土构件计算";
                // Here the flange width is derived with the full height h, whereas the reinforced
                // branches pass h0.
                double bhf1 = mat.getBf1((this.beaM + 1), this.l0, this.sn, this.hf1, this.h, this.b);
                outstring = outstring + mat.Doc;
                outstring = outstring + "\r4" + "根据规范表8.2.4";
                outstring = outstring + "\r4" + "得截面抵抗矩塑性影响系数基本值γm=1.55";
                // Plastic factor: the printed basic value 1.55 scaled by 0.7 + 120/h. For example,
                // h = 500 mm gives (0.7 + 0.24) × 1.55 = 1.457.
                double rdm = (0.7 + 120 / this.h) * 1.55;
                outstring = outstring + "\r4" + "根据规范公式8.2.4";
                outstring = outstring + "\r8" + "γ#=#(0.7+120/h)#SUB(γ,m);8.2.4";
                if (!is_simple) outstring = outstring + "\r8" + "γ#=#(0.7+120/" + tiMData.ftostr(this.h) + ")*1.55#=#" + tiMData.ftostr(rdm) + ";";
                outstring = outstring + "\r4" + "得截面抵抗矩塑性影响系数γ=" + rdm.ToString("0.0");
                // The getBf1 width goes in as bf1 with hf1, so W is taken at the fiber on the hf
                // side.
                double dW = this.getW1(this.b, this.h, this.bf, this.hf, bhf1, this.hf1);
                outstring = outstring + "\r4" + "截面抵抗矩W=" + dW.ToString("0.0") + "mm³";
                // Dividing by 1e6 converts N·mm to kN·m. With rdm = 1.457, ft = 1.43 and W =
                // 8.333e6 mm³, the product is about 9.55e6 N·mm, printed as 9.5 kN·m.
                double MU = rdm * 0.55 * ft * dW / 1e6;
                outstring = outstring + "\r4" + "根据规范公式A.3.1-1";
                outstring = outstring + "\r8" + "M#≤#γ#SUB(f,ct)W;A.3.1-1";
                if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(rdm) + "*0.55*" + tiMData.ftostr(ft) + "*" + tiMData.ftostr(dW) + "#=#" + tiMData.ftostr(MU * 1e6) + "#N.mm;";
                outstring = outstring + "\r5" + "受弯承载力Mu=" + MU.ToString("0.0") + "kN.m";
                outstring = outstring + "\r4" + "计算结束！";
            }
            else if (stbGroup1.Length == 0)
            {
                outstring = outstring + "\r" + "\r4" + "[受拉钢筋]";
                outstring = outstring + "\r4" + "受拉钢筋种类: " + this.stT_s;
                outstring = outstring + "\r4" + "受拉纵筋: " + stbGroup;
                outstring = outstring + "\r4" + "受拉纵筋面积为: " + this.area + "mm²";
                // Cover is looked up with the diameter of the first entry only. "3d20" split on
                // 'd' gives "3" and "20", and 20 is passed to getProth.
                string sx = stB[0].ToString();
                string[] sxs = sx.Split('d');
                double dax = Convert.ToDouble(sxs[1]);
                double as0 = mat.getProth(2, (this.enV + 1), this.moD, 1, dax);
                outstring = outstring + mat.Doc;
                stbClass stb = new stbClass(this.stT + 1);
                double stb_fy = stb.Stb_fy;
                outstring = outstring + stb.Doc;
                double stb_E = stb.Stb_E;
                outstring = outstring + stb.Doc;
                outstring = outstring + "\r2" + "构件承载力计算";
                outstring = outstring + "\r4" + "按单筋构件计算";
                outstring = outstring + "\r3" + "验算最小配筋率";
                outstring = outstring + "\r4" + "最小配筋率取0.002和0.45*ft/fy中较大者";
                // Minimum ratio is the larger of 0.002 and 0.45·ft/fy; for example, ft = 1.43 and
                // fy = 300 give 0.002145. The actual ratio divides As by the web area plus the
                // tension-flange overhang, so the compression flange never enters it.
                double ro = 0.002;
                if (0.45 * ft / stb_fy > ro) ro = 0.45 * ft / stb_fy;
                outstring = outstring + "\r5" + "ρmin=" + ro.ToString("0.0000");
                double roAc = this.area / ((this.b * this.h) + (this.bf - this.b) * (this.hf));
                // Below the minimum, the report is closed with its finishing line and returned
                // early, with no capacity computed.
                if (roAc < ro)
                {
                    outstring = outstring + "\r5" + "ρ=As/(b*h+(bf-b)*hf)=" + roAc.ToString("0.0000");
                    outstring = outstring + "\ra" + "不满足最小配筋率！！！";
                    outstring = outstring + "\r4" + "计算结束！";
                    return outstring;
                }
                outstring = outstring + "\r5" + "ρ=As/(b*h+(bf-b)*hf)=" + roAc.ToString("0.0000");
                outstring = outstring + "\r5" + "满足最小配筋率！";
                outstring = outstring + "\r3" + "计算承载力";
                // Centroid of the tension bars, treating each entry as one layer. Its bars sit g/2
                // inside the current layer start, and the next layer starts max(g, 25) + g further
                // in. For cover 25 with "3d20" then "2d20", areas 942.5 and 628.3 sit at 35 and
                // 80, giving 53.0 mm.
                double aas0 = as0;
                double ccg1 = 0.0, ccg2 = 0.0;
                for (int i = 0; i < stB.Count; i++)
                {
                    string sx1 = stB[i].ToString();
                    string[] sxs1 = sx1.Split('d');
                    int n = Convert.ToInt32(sxs1[0]);
                    double g = Convert.ToDouble(sxs1[1]);
                    double as00 = Math.PI * g * g / 4 * n;
                    ccg1 = ccg1 + as00;
                    ccg2 = ccg2 + as00 * (aas0 + (g / 2));
                    aas0 = aas0 + Math.Max(g, 25) + g;
                }
                double aas = ccg2 / ccg1;
                outstring = outstring + "\r4" + "受拉纵筋合力点至近边距离为: " + aas.ToString("0.0") + "mm";
                // h0 runs from the compression edge to the tension-bar centroid and feeds getBf1
                // and every capacity formula.
                double h0 = this.h - aas;
                outstring = outstring + "\r4" + "h0= " + h0.ToString("0.0") + "mm";
                double bf1 = mat.getBf1((this.beaM + 1), this.l0, this.sn, this.hf1, h0, this.b);
                outstring = outstring + mat.Doc;
                // If the steel force fits within the compression flange alone, the section is
                // treated as rectangular with width bf1; otherwise the web carries the remainder.
                if (stb_fy * this.area <= a1 * fc * bf1 * this.hf1)
                {
                    outstring = outstring + "\r5" + "属于第一类T形截面";
                    double x = stb_fy * this.area / a1 / fc / bf1;
                    outstring = outstring + "\r4" + "根据规范公式7.2.1-2,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                    outstring = outstring + "\r8" + "SUB(α,1)#SUB(f,c)#bx#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,P0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.1-2";
                    if (!is_simple) outstring = outstring + "\r8" + "x#=#(" + tiMData.ftostr(stb_fy) + "*" + tiMData.ftostr(this.area) + ")/(" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + ")#=#" + tiMData.ftostr(x) + "#mm;";
                    outstring = outstring + "\r4" + "得受压区高度x=" + x.ToString("0.0") + "mm";
                    // Relative balanced depth from β1, fy, Es and εcu. With β1 = 0.8, fy = 300, Es
                    // = 2e5 and εcu = 0.0033, fy/(Es·εcu) = 0.4545, so ξb = 0.550.
                    double ksbzj1 = be / (1 + stb_fy / stb_E / ecu);
                    outstring = outstring + "\r" + "\r4" + "根据规范公式7.1.4-1";
                    outstring = outstring + "\r8" + "SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                    if (!is_simple) outstring = outstring + "\r8" + "SUB(ζ,b)#=#" + tiMData.ftostr(be) + "/(1+" + tiMData.ftostr(stb_fy) + "/(" + tiMData.ftostr(stb_E) + "*" + tiMData.ftostr(ecu) + "))#=#" + tiMData.ftostr(ksbzj1) + ";";
                    outstring = outstring + "\r4" + "得相对界限受压区高度ξb=" + ksbzj1.ToString("0.000");
                    // Below ξb·h0, x is used as computed. At or above it, x is capped at ξb·h0
                    // before the moment is taken, and both branches print the same formula.
                    if (x < ksbzj1 * h0)
                    {
                        // Moment of the compression block of width bf1 about the tension steel,
                        // converted to kN·m.
                        double mu = a1 * fc * bf1 * x * (h0 - 0.5 * x) / 1e6;
                        outstring = outstring + "\r5" + "x<ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.1-1,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(x) + "/2)#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                    else
                    {
                        x = ksbzj1 * h0;
                        double mu = a1 * fc * bf1 * x * (h0 - 0.5 * x) / 1e6;
                        outstring = outstring + "\r5" + "x>ξb*h0,取x=ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.1-1,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(x) + "/2)#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                }
                else
                {
                    outstring = outstring + "\r5" + "属于第二类T形截面";
                    // Web compression depth after subtracting the force carried by the flange
                    // overhang (bf1 - b)·hf1.
                    double x = (stb_fy * this.area - a1 * fc * (bf1 - this.b) * this.hf1) / a1 / fc / this.b;
                    outstring = outstring + "\r4" + "根据规范公式7.2.2-3,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                    outstring = outstring + "\r8" + "SUB(α,1)#SUB(f,c)[bx+(SUbP(b,f,')-b)#SUBP(h,f,')]#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.2-3";
                    if (!is_simple) outstring = outstring + "\r8" + "x#=#(" + tiMData.ftostr(stb_fy) + "*" + tiMData.ftostr(this.area) + "-" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + ")/(" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + ")#=#" + tiMData.ftostr(x) + "#mm;";
                    outstring = outstring + "\r4" + "得受压区高度x=" + x.ToString("0.0") + "mm";
                    double ksbzj1 = be / (1 + stb_fy / stb_E / ecu);
                    outstring = outstring + "\r" + "\r4" + "根据规范公式7.1.4-1";
                    outstring = outstring + "\r8" + "SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                    if (!is_simple) outstring = outstring + "\r8" + "SUB(ζ,b)#=#" + tiMData.ftostr(be) + "/(1+" + tiMData.ftostr(stb_fy) + "/(" + tiMData.ftostr(stb_E) + "*" + tiMData.ftostr(ecu) + "))#=#" + tiMData.ftostr(ksbzj1) + ";";
                    outstring = outstring + "\r4" + "得相对界限受压区高度ξb=" + ksbzj1.ToString("0.000");
                    if (x < ksbzj1 * h0)
                    {
                        // Web block about the steel plus the flange-overhang block, which acts
                        // hf1/2 below the compression edge.
                        double mu = (a1 * fc * this.b * x * (h0 - 0.5 * x) + a1 * fc * (bf1 - this.b) * this.hf1 * (h0 - this.hf1 / 2.0)) / 1e6;
                        outstring = outstring + "\r5" + "x<ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.2-2,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)bx#(SUB(h,0)-x/2)+SUB(α,1)#SUB(f,c)#(SUBP(b,f,')-b)#SUBP(h,f,')#(SUB(h,0)-SUBP(h,f,')/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'));7.2.2-2";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(x) + ")+" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(this.hf1) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                    else
                    {
                        x = ksbzj1 * h0;
                        double mu = (a1 * fc * this.b * x * (h0 - 0.5 * x) + a1 * fc * (bf1 - this.b) * this.hf1 * (h0 - this.hf1 / 2.0)) / 1e6;
                        outstring = outstring + "\r5" + "x>ξb*h0,取x=ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.2-2,以bf1代b,并令受压钢筋及预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)bx#(SUB(h,0)-x/2)+SUB(α,1)#SUB(f,c)#(SUBP(b,f,')-b)#SUBP(h,f,')#(SUB(h,0)-SUBP(h,f,')/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'));7.2.2-2";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(x) + ")+" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(this.hf1) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                }
                outstring = outstring + "\r4" + "计算结束！";
            }
            else
            {
                // The tension-side setup repeats the singly reinforced path. The compression bars
                // then get their own cover, grade, strength and modulus from stB1 and stT1.
                outstring = outstring + "\r" + "\r4" + "[受拉钢筋]";
                outstring = outstring + "\r4" + "受拉钢筋种类: " + this.stT_s;
                outstring = outstring + "\r4" + "受拉纵筋: " + stbGroup;
                outstring = outstring + "\r4" + "受拉纵筋面积为: " + this.area + "mm²";
                string sx = stB[0].ToString();
                string[] sxs = sx.Split('d');
                double dax = Convert.ToDouble(sxs[1]);
                double as0 = mat.getProth(2, (this.enV + 1), this.moD, 1, dax);
                outstring = outstring + mat.Doc;
                stbClass stb = new stbClass(this.stT + 1);
                double stb_fy = stb.Stb_fy;
                outstring = outstring + stb.Doc;
                double stb_E = stb.Stb_E;
                outstring = outstring + stb.Doc;
                outstring = outstring + "\r" + "\r4" + "[受压钢筋]";
                outstring = outstring + "\r4" + "受压钢筋种类: " + this.stT1_s;
                outstring = outstring + "\r4" + "受压纵筋: " + stbGroup1;
                outstring = outstring + "\r4" + "受压纵筋面积为: " + this.area1 + "mm²";
                // Compression-bar cover uses the diameter of the first compression entry, split on
                // 'd' the same way.
                string sx1 = stB1[0].ToString();
                string[] sxs1 = sx1.Split('d');
                double dax1 = Convert.ToDouble(sxs1[1]);
                double as01 = mat.getProth(2, (this.enV + 1), this.moD, 1, dax1);
                outstring = outstring + mat.Doc;
                stbClass stb1 = new stbClass(this.stT1 + 1);
                double stb_fy1 = stb1.Stb_fy;
                outstring = outstring + stb1.Doc;
                double stb_E1 = stb1.Stb_E;
                outstring = outstring + stb1.Doc;
                outstring = outstring + "\r2" + "构件承载力计算";
                outstring = outstring + "\r4" + "按双筋构件计算";
                outstring = outstring + "\r3" + "验算最小配筋率";
                outstring = outstring + "\r4" + "最小配筋率取0.002和0.45*ft/fy中较大者";
                // The minimum-ratio check looks at the tension area only; area1 does not enter it.
                double ro = 0.002;
                if (0.45 * ft / stb_fy > ro) ro = 0.45 * ft / stb_fy;
                outstring = outstring + "\r5" + "ρmin=" + ro.ToString("0.0000");
                double roAc = this.area / ((this.b * this.h) + (this.bf - this.b) * (this.hf));
                if (roAc < ro)
                {
                    outstring = outstring + "\r5" + "ρ=As/(b*h+(bf-b)*hf)=" + roAc.ToString("0.0000");
                    outstring = outstring + "\ra" + "不满足最小配筋率！！！";
                    outstring = outstring + "\r4" + "计算结束！";
                    return outstring;
                }
                outstring = outstring + "\r5" + "ρ=As/(b*h+(bf-b)*hf)=" + roAc.ToString("0.0000");
                outstring = outstring + "\r5" + "满足最小配筋率！";
                outstring = outstring + "\r3" + "计算承载力";
                // Same layer-by-layer centroid as the singly reinforced path. aas and both sums
                // are reset below before being reused for the compression bars.
                double aas = as0;
                double ccg1 = 0.0, ccg2 = 0.0;
                for (int i = 0; i < stB.Count; i++)
                {
                    string sx2 = stB[i].ToString();
                    string[] sxs2 = sx2.Split('d');
                    int n = Convert.ToInt32(sxs2[0]);
                    double g = Convert.ToDouble(sxs2[1]);
                    double as00 = Math.PI * g * g / 4 * n;
                    ccg1 = ccg1 + as00;
                    ccg2 = ccg2 + as00 * (aas + (g / 2));
                    aas = aas + Math.Max(g, 25) + g;
                }
                double aa1 = ccg2 / ccg1;
                outstring = outstring + "\r4" + "受拉纵筋合力点至近边距离为: " + aa1.ToString("0.0") + "mm";
                double h0 = this.h - aa1;
                outstring = outstring + "\r4" + "h0= " + h0.ToString("0.0") + "mm";
                aas = as01;
                ccg1 = 0.0;
                ccg2 = 0.0;
                for (int i = 0; i < stB1.Count; i++)
                {
                    string sx2 = stB1[i].ToString();
                    string[] sxs2 = sx2.Split('d');
                    int n = Convert.ToInt32(sxs2[0]);
                    double g = Convert.ToDouble(sxs2[1]);
                    double as00 = Math.PI * g * g / 4 * n;
                    ccg1 = ccg1 + as00;
                    ccg2 = ccg2 + as00 * (aas + (g / 2));
                    aas = aas + Math.Max(g, 25) + g;
                }
                // aa11 is the compression-bar centroid distance from the compression edge. It
                // serves as the lever offset h0 - aa11 and in the 2·aa11 test.
                double aa11 = ccg2 / ccg1;
                outstring = outstring + "\r4" + "受压纵筋合力点至近边距离为: " + aa11.ToString("0.0") + "mm";
                double bf1 = mat.getBf1((this.beaM + 1), this.l0, this.sn, this.hf1, h0, this.b);
                outstring = outstring + mat.Doc;
                // The flange-type test adds the compression steel force to the flange capacity.
                // First-type x then nets that force out of the tension force.
                if (stb_fy * this.area <= a1 * fc * bf1 * this.hf1 + stb_fy1 * this.area1)
                {
                    outstring = outstring + "\r5" + "属于第一类T形截面";
                    double x = (stb_fy * this.area - stb_fy1 * this.area1) / a1 / fc / bf1;
                    outstring = outstring + "\r4" + "根据规范公式7.2.1-2,以bf1代b";
                    outstring = outstring + "\r8" + "SUB(α,1)#SUB(f,c)#bx#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,P0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.1-2";
                    if (!is_simple) outstring = outstring + "\r8" + "x#=#(" + tiMData.ftostr(stb_fy) + "*" + tiMData.ftostr(this.area) + "-" + tiMData.ftostr(stb_fy1) + "*" + tiMData.ftostr(this.area1) + ")/(" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + ")#=#" + tiMData.ftostr(x) + "#mm;";
                    outstring = outstring + "\r4" + "得受压区高度x=" + x.ToString("0.0") + "mm";
                    double ksbzj1 = be / (1 + stb_fy / stb_E / ecu);
                    outstring = outstring + "\r" + "\r4" + "根据规范公式7.1.4-1";
                    outstring = outstring + "\r8" + "SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                    if (!is_simple) outstring = outstring + "\r8" + "SUB(ζ,b)#=#" + tiMData.ftostr(be) + "/(1+" + tiMData.ftostr(stb_fy) + "/(" + tiMData.ftostr(stb_E) + "*" + tiMData.ftostr(ecu) + "))#=#" + tiMData.ftostr(ksbzj1) + ";";
                    outstring = outstring + "\r4" + "得相对界限受压区高度ξb=" + ksbzj1.ToString("0.000");
                    // ξb here uses only the tension steel's fy and Es. If x < 2·aa11, the tension
                    // force is taken about the compression bars alone. For example, fy = 300, As =
                    // 1570.8, h0 = 447 and aa11 = 35 give 300 × 1570.8 × 412 / 1e6 = 194.2 kN·m.
                    if (x < 2 * aa11)
                    {
                        double mu = stb_fy * this.area * (h0 - aa11) / 1e6;
                        outstring = outstring + "\r5" + "x<2*as1";
                        outstring = outstring + "\r4" + "根据规范公式7.2.5,并令预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(f,py)#SUB(A,p)#(h-SUB(a,p)-SUBP(a,s,'))+SUB(f,y)#SUB(A,s)#(h-SUB(a,s)-SUBP(a,s,'))+(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUBP(a,p,')-SUBP(a,s,'));7.2.5";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(stb_fy) + "*" + tiMData.ftostr(this.area) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(aa11) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                    else if (x <= ksbzj1 * h0)
                    {
                        double mu = (a1 * fc * bf1 * x * (h0 - 0.5 * x) + stb_fy1 * this.area1 * (h0 - aa11)) / 1e6;
                        outstring = outstring + "\r5" + "x>2*as1且x<ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.1-1,以bf1代b,并令预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(x) + "/2)+" + tiMData.ftostr(stb_fy1) + "*" + tiMData.ftostr(this.area1) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(aa11) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                    else
                    {
                        x = ksbzj1 * h0;
                        double mu = (a1 * fc * bf1 * x * (h0 - 0.5 * x) + stb_fy1 * this.area1 * (h0 - aa11)) / 1e6;
                        outstring = outstring + "\r5" + "x>ξb*h0,取x=ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.1-1,以bf1代b,并令预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(bf1) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(x) + "/2)+" + tiMData.ftostr(stb_fy1) + "*" + tiMData.ftostr(this.area1) + "*(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(aa11) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                }
                else
                {
                    outstring = outstring + "\r5" + "属于第二类T形截面";
                    // Second-type depth subtracts both the flange-overhang force and the
                    // compression steel force before dividing by the web width b.
                    double x = (stb_fy * this.area - a1 * fc * (bf1 - this.b) * this.hf1 - stb_fy1 * this.area1) / a1 / fc / this.b;
                    outstring = outstring + "\r4" + "根据规范公式7.2.2-3";
                    outstring = outstring + "\r8" + "SUB(α,1)#SUB(f,c)[bx+(SUbP(b,f,')-b)#SUBP(h,f,')]#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.2-3";
                    if (!is_simple) outstring = outstring + "\r8" + "x#=#(" + tiMData.ftostr(stb_fy) + "*" + tiMData.ftostr(this.area) + "-" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + "-" + tiMData.ftostr(stb_fy1) + "*" + tiMData.ftostr(this.area1) + ")/(" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + ")#=#" + tiMData.ftostr(x) + "#mm;";
                    outstring = outstring + "\r4" + "得受压区高度x=" + x.ToString("0.0") + "mm";
                    double ksbzj1 = be / (1 + stb_fy / stb_E / ecu);
                    outstring = outstring + "\r" + "\r4" + "根据规范公式7.1.4-1";
                    outstring = outstring + "\r8" + "SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                    if (!is_simple) outstring = outstring + "\r8" + "SUB(ζ,b)#=#" + tiMData.ftostr(be) + "/(1+" + tiMData.ftostr(stb_fy) + "/(" + tiMData.ftostr(stb_E) + "*" + tiMData.ftostr(ecu) + "))#=#" + tiMData.ftostr(ksbzj1) + ";";
                    outstring = outstring + "\r4" + "得相对界限受压区高度ξb=" + ksbzj1.ToString("0.000");
                    if (x < ksbzj1 * h0)
                    {
                        // Sums the web block, the flange-overhang block at hf1/2 and the
                        // compression steel at h0 - aa11.
                        double mu = (a1 * fc * this.b * x * (h0 - 0.5 * x) + a1 * fc * (bf1 - this.b) * this.hf1 * (h0 - this.hf1 / 2.0) + stb_fy1 * this.area1 * (h0 - aa11)) / 1e6;
                        outstring = outstring + "\r5" + "x<ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.2-2,并令预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)bx#(SUB(h,0)-x/2)+SUB(α,1)#SUB(f,c)#(SUBP(b,f,')-b)#SUBP(h,f,')#(SUB(h,0)-SUBP(h,f,')/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'));7.2.2-2";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(x) + ")+" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(this.hf1) + ")+" + tiMData.ftostr(stb_fy1) + " *" + tiMData.ftostr(this.area1) + " *(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(aa11) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                    else
                    {
                        x = ksbzj1 * h0;
                        double mu = (a1 * fc * this.b * x * (h0 - 0.5 * x) + a1 * fc * (bf1 - this.b) * this.hf1 * (h0 - this.hf1 / 2.0) + stb_fy1 * this.area1 * (h0 - aa11)) / 1e6;
                        outstring = outstring + "\r5" + "x>ξb*h0,取x=ξb*h0";
                        outstring = outstring + "\r4" + "根据规范公式7.2.2-2,并令预应力钢筋项为0";
                        outstring = outstring + "\r8" + "M#≤#SUB(α,1)#SUB(f,c)bx#(SUB(h,0)-x/2)+SUB(α,1)#SUB(f,c)#(SUBP(b,f,')-b)#SUBP(h,f,')#(SUB(h,0)-SUBP(h,f,')/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'));7.2.2-2";
                        if (!is_simple) outstring = outstring + "\r8" + "SUB(M,u)#=#" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*" + tiMData.ftostr(this.b) + "*" + tiMData.ftostr(x) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(x) + ")+" + tiMData.ftostr(a1) + "*" + tiMData.ftostr(fc) + "*(" + tiMData.ftostr(bf1) + "-" + tiMData.ftostr(this.b) + ")*" + tiMData.ftostr(this.hf1) + "*(" + tiMData.ftostr(h0) + "-0.5*" + tiMData.ftostr(this.hf1) + ")+" + tiMData.ftostr(stb_fy1) + " *" + tiMData.ftostr(this.area1) + " *(" + tiMData.ftostr(h0) + "-" + tiMData.ftostr(aa11) + ")#=#" + tiMData.ftostr(mu * 1e6) + "#N.mm;";
                        outstring = outstring + "\r5" + "受弯承载力Mu=" + mu.ToString("0.0") + "kN.m";
                    }
                }
                // Every path that reaches this point closes with the same finishing line; the
                // early returns above append it themselves.
                outstring = outstring + "\r4" + "计算结束！";
            }
            return outstring;
        }
    }
}
