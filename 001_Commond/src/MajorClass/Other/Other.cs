/*
 * Parses an XML description of a rectangular reinforced concrete section and turns it into a
 * step-by-step text report of its bending capacity, citing the clauses of GB50010-2002.
 * Other_sqM.calResult passes the XML to the sqMData constructor. The constructor fills public
 * fields from element text and attributes and collects the bar groups as strings. OutText then
 * reads material values from matClass and stbClass and takes one of three paths: plain concrete
 * when there are no tension bars, singly reinforced when there are no compression bars, and doubly
 * reinforced otherwise. Other_sxb follows the same parse-then-render pattern with sxbData.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Xml;

namespace Commond.MajorClass.Other
{
    /// <summary>
    /// 手册M相关类
    /// </summary>
    public class Other_sqM
    {
        public Other_sqM()
        { }

        /// <summary>
        /// A new sqMData is built for every call, so no state carries over between calls; is_simple
        /// only controls whether the numeric substitution lines are added to the report.
        /// </summary>
        public string calResult(string xmlDat,bool is_simple)
        {
            
            sqMData sqmdata = new sqMData(xmlDat);
            string xmlStr = sqmdata.OutText(is_simple);
            return xmlStr;
        }
    }
    /// <summary>
    /// 手册M数据
    /// </summary>
    public class sqMData
    {
        /// <summary>
        /// 宽、高
        /// </summary>
        public double b, h;
        /// <summary>
        /// 受拉区钢筋面积
        /// </summary>
        public double area;
        /// <summary>
        /// 受压区钢筋面积
        /// </summary>
        public double area1;
        /// <summary>
        /// 混凝土等级
        /// </summary>
        public int conT;
        /// <summary>
        /// 受拉区钢筋种类
        /// </summary>
        public int stT;
        /// <summary>
        /// 受压区钢筋种类
        /// </summary>
        public int stT1;
        /// <summary>
        /// 环境类别
        /// </summary>
        public int enV;
        /// <summary>
        /// 构件类别
        /// </summary>
        public int beaM;
        /// <summary>
        /// 是否预制
        /// </summary>
        public int moD;
        /// <summary>
        /// 混凝土等级文字
        /// </summary>
        public string conT_s;
        /// <summary>
        /// 受拉区钢筋种类文字
        /// </summary>
        public string stT_s;
        /// <summary>
        /// 受压区钢筋种类文字
        /// </summary>
        public string stT1_s;
        /// <summary>
        /// 环境类别文字
        /// </summary>
        public string enV_s;
        /// <summary>
        /// 构件类别文字
        /// </summary>
        public string beaM_s;
        /// <summary>
        /// 是否预制文字
        /// </summary>
        public string moD_s;           
        /// <summary>
        /// 受拉纵筋集
        /// </summary>
        public ArrayList stB;
        /// <summary>
        /// 受压纵筋集
        /// </summary>
        public ArrayList stB1;
        /// <summary>
        /// double型格式化
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string ftostr(double a)
        {
            string b;
            // Values with magnitude strictly between 0.0001 and 10000 get three decimals, e.g.
            // 12.5 gives "12.500"; both bounds themselves fall through to the exponent branch.
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                b=a.ToString("f3");
            }
            else
                if (Math.Abs(a) < 1e-20)
            {
                // Anything below 1e-20 in magnitude is treated as zero, so tiny rounding residues
                // don't show up in the report as exponent notation.
                b = "0";
            }
            else
            {
                // Rewrites "e4" output into the report's SUP markup, e.g. 12345.6 gives
                // "1.2346e+004", the exponent part "+004" parses to 4, and the result is
                // "1.2346*SUP(10,4)".
                b = a.ToString("e4");
                string[] c = b.Split('e');
                int da = Convert.ToInt32(c[1]);
                b = c[0] + "*SUP(10," + da.ToString() + ")";
            }
            // Negative values are wrapped in parentheses so they can sit inside a printed product
            // such as "a*(-2.500)" without reading as subtraction.
            if (a < 0)
            {
                b = "(" + b + ")";
            }
            return b;
        }
        /// <summary>
        /// double型格式化 简洁
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string ftostr_s(double a)
        {
            string b;
            // Plainer variant: the wider range 1e-8..1e8 uses three decimals, larger or smaller
            // values keep the raw "e4" form with no SUP markup, and negatives get no parentheses.
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
            {
                b = a.ToString("f3");
            }
            else
                if (Math.Abs(a) < 1e-20)
            {
                b = "0";
            }
            else
            {
                b = a.ToString("e4");
            }
            return b;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="xmlDat">xml字符串</param>
        public sqMData(string xmlDat)
        {
            // Parses in two passes. The main loop copies scalar fields and attributes and captures
            // the two bar-sequence subtrees as strings. Afterwards each captured subtree is
            // re-read to collect its stb entries. Unknown elements are ignored, and a missing
            // field keeps its default of 0 or null.
            this.stB = new ArrayList();
            this.stB1 = new ArrayList();
            string xmlDat_s = "";
            string xmlDat1_s = "";
            XmlReader xmlDat_r = null;
            XmlReader xmlDat1_r = null;
            StringReader sr = new StringReader(xmlDat);
            XmlReader xmldatreader=XmlReader.Create(sr);
            bool skipRead = false;
            // ReadOuterXml already leaves the reader on the node after the subtree, so skipRead
            // lets the loop test that node without calling Read again, which would step past it.
            while (skipRead || xmldatreader.Read())
            {
                skipRead = false;
                if (xmldatreader.NodeType == XmlNodeType.Element)
                {
                    switch (xmldatreader.Name)
                    {
                        case "b":
                            this.b = Convert.ToDouble(xmldatreader.ReadString());
                            continue;
                        case "h":
                            this.h = Convert.ToDouble(xmldatreader.ReadString());
                            continue;
                        case "conT":
                            this.conT = Convert.ToInt32(xmldatreader.ReadString());
                            continue;
                        case "混凝土等级":
                            this.conT_s = xmldatreader.ReadString();
                            continue;
                        case "enV":
                            this.enV = Convert.ToInt32(xmldatreader.ReadString());
                            continue;
                        case "环境类别":
                            this.enV_s = xmldatreader.ReadString();
                            continue;
                        case "beaM":
                            this.beaM = Convert.ToInt32(xmldatreader.ReadString());
                            continue;
                        case "构件类别":
                            this.beaM_s = xmldatreader.ReadString();
                            continue;
                        case "moD":
                            this.moD = Convert.ToInt32(xmldatreader.ReadString());
                            continue;
                        case "是否预制":
                            this.moD_s = xmldatreader.ReadString();
                            continue;
                        case "受拉纵筋信息":
                            // Tension and compression summaries come from attributes, not child
                            // elements; if an attribute is absent the indexer yields null and
                            // ToString throws.
                            this.area = Convert.ToDouble(xmldatreader["area"].ToString());
                            this.stT = Convert.ToInt32(xmldatreader["stT"].ToString());
                            this.stT_s = xmldatreader["钢筋种类"].ToString();
                            Convert.ToInt32(xmldatreader["Count"].ToString());
                            continue;
                        case "受压纵筋信息":
                            this.area1 = Convert.ToDouble(xmldatreader["area"].ToString());
                            this.stT1 = Convert.ToInt32(xmldatreader["stT"].ToString());
                            this.stT1_s = xmldatreader["钢筋种类"].ToString();
                            Convert.ToInt32(xmldatreader["Count"].ToString());
                            continue;
                        case "受拉纵筋序列":
                            // The whole sequence element is copied out as text and parsed by its
                            // own reader after the main loop finishes, so the main reader is never
                            // nested.
                            xmlDat_s = xmldatreader.ReadOuterXml();
                            StringReader xmlDat_sr = new StringReader(xmlDat_s); 
                            xmlDat_r = XmlReader.Create(xmlDat_sr);
                            skipRead = true;
                            continue;
                        case "受压纵筋序列":
                            xmlDat1_s = xmldatreader.ReadOuterXml();
                            StringReader xmlDat1_sr = new StringReader(xmlDat1_s); 
                            xmlDat1_r = XmlReader.Create(xmlDat1_sr);
                            skipRead = true;
                            continue;
                        default:
                            continue;
                    }
                }
            }
            // Each stb element text is stored as-is; OutText later expects the form count, 'd',
            // diameter, such as "3d20".
            if (xmlDat_r != null)
            {
                while (xmlDat_r.Read())
                {
                    if (xmlDat_r.NodeType == XmlNodeType.Element && xmlDat_r.Name == "stb")
                    {
                        this.stB.Add(xmlDat_r.ReadString());
                    }
                }
            }
            if(xmlDat1_r!=null)
            {
                while (xmlDat1_r.Read())
                {
                    if (xmlDat1_r.NodeType == XmlNodeType.Element && xmlDat1_r.Name == "stb")
                    {
                        this.stB1.Add(xmlDat1_r.ReadString());
                    }
                }
            }
        }

        protected int fun2(double t)
        {
            // Integer division by 2 after conversion gives an even integer, e.g. t=3 gives
            // Convert.ToInt32(4.999)=5, then 5/2=2, times 2 is 4; t=5.2 gives 7, then 3, then 6.
            int teven = (Convert.ToInt32(t + 1.999) / 2) * 2;
            return teven;
        }

        protected double fun5(double x)
        {
            // Rounds to an integer, then rounds up to the next multiple of 5 using the last digit
            // r5: 23.4 becomes 23, r5=3 gives 25; 27 gives r5=7, which goes to 30; a value ending
            // in 0 stays unchanged.
            x = Math.Floor(x + 0.5);
            double r5 = x - Math.Floor(x / 10) * 10;
            if (r5 / 5 != 0)
            {
                if (r5 / 5 <= 1)
                {
                    x = Math.Floor(x / 10) * 10 + 5;
                }
                else
                {
                    x = (Math.Floor(x / 10) + 1) * 10;
                }
            }
            return x;
        }

        protected double fun10(double x)
        {
            // Rounds to an integer with Convert.ToInt32, then lifts any non-multiple of 10 to the
            // next ten, e.g. 41.2 becomes 42 and then 50; 40 stays 40.
            x = Convert.ToInt32(x + 0.5);
            double r5 = x - Math.Floor(x / 10) * 10;
            if (r5 / 10 != 0)
            {
                x = Math.Floor(x / 10) * 10 + 10;
            }
            return x;
        }

        protected double funj5(double x)
        {
            // Rounds down to a multiple of 5: subtracts 0.5 and converts, then a last digit of 1
            // to 5 drops to the ten below and 6 to 9 drops to the five below, e.g. 23.4 becomes 23
            // and then 20, and 28 becomes 28 and then 25.
            x = Convert.ToInt32(x - 0.5);
            double r5 = x - Math.Floor(x / 10) * 10;
            if (r5 / 5 != 0)
            {
                if (r5 / 5 <= 1)
                {
                    x = Math.Floor(x / 10) * 10;
                }
                else
                {
                    x = Math.Floor(x / 10) * 10 + 5;
                }
            }
            return x;
        }

        public string OutText(bool is_simple)
        {
            // The report is one string of lines, each starting with "\r" and a one-character code
            // before the text. Formula lines use # separators and SUB/SUP/SUBP markup, with the
            // clause number after the semicolon.
            string str = "";
            str += "\r4计算依据是《混凝土结构设计规范》GB50010-2002，以下简称《规范》";

            str += "\r2基本数据:";
            str += "\r4[截面]";
            str += "\r4截面宽: " + this.b + "mm";
            str += "\r4截面高: " + this.h + "mm";

            str += "\r\r4[混凝土]";
            str += "\r4混凝土强度等级: " + this.conT_s;
            str += "\r4环境类别: " + this.enV_s;
            str += "\r4构件类型: " + this.beaM_s;
            str += "\r4是否预制构件: " + this.moD_s;

            // The concrete and steel tables are indexed from one while the stored codes are passed
            // with +1; conC.Doc is appended after each property read, so the report receives its
            // text once per value.
            matClass conC = new matClass(this.conT + 1);
            double fc = conC.Mat_fc; str += conC.Doc;
            double ft = conC.Mat_ft; str += conC.Doc;
            double a1 = conC.Mat_a1; str += conC.Doc;
            double b1 = conC.Mat_b1; str += conC.Doc;
            double ecu = conC.Mat_ecu; str += conC.Doc;

            string astS = "";
            // Joins the bar groups with "+", e.g. entries "3d20" and "2d18" print as "3d20+2d18";
            // an empty result for the tension list selects the plain concrete path below.
            for (int i = 0; i < this.stB.Count; i++)
            {
                if (astS.Length != 0)
                {
                    astS = astS + "+" + stB[i].ToString();
                }
                else
                {
                    astS = astS + stB[i].ToString();
                }
            }

            string apsS = "";
            for (int i = 0; i < this.stB1.Count; i++)
            {
                if (apsS.Length != 0)
                {
                    apsS = apsS + "+" + stB1[i].ToString();
                }
                else
                {
                    apsS = apsS + stB1[i].ToString();
                }
            }

            //无钢筋
            if (astS.Length == 0)
            {
                // With no tension bars the section is checked as plain concrete, using the
                // cracking moment from ft alone; b, h and ft must be non-zero for a meaningful
                // result.
                str += "\r2构件承载力计算";
                str += "\r4按素混凝土构件计算";
                str += "\r4根据规范表8.2.4";
                str += "\r4得截面抵抗矩塑性影响系数基本值γm=1.55";
                // Example: h=500 gives (0.7+0.24)*1.55=1.457.
                double gam = (0.7 + 120 / h) * 1.55;
                str += "\r4根据规范公式8.2.4";
                str += "\r8γ#=#(0.7+120/h)#SUB(γ,m);8.2.4";
                if (!is_simple)
                    str += "\r8γ#=#(0.7+120/" + ftostr(h)
                        + ")*1.55#=#" + ftostr(gam) + ";";
                str += "\r4得截面抵抗矩塑性影响系数γ=" + gam.ToString("0.0");
                // Works in N·mm and divides by 1e6 for kN·m, e.g. γ=1.457, ft=1.43, b=200, h=500
                // gives 1.457*0.55*1.43*200*250000/6 ≈ 9.55e6 N·mm, which is 9.55 kN·m.
                double Mu = gam * 0.55 * ft * b * h * h / 6 / 1e6;
                str += "\r4根据规范公式A.3.1-2";
                str += "\r8M#≤#γ#SUB(f,ct)#b#SUP(h,2)/6;A.3.1-2";
                if (!is_simple)
                    str += "\r8SUB(M,u)#=#" + ftostr(gam) + "*0.55*" + ftostr(ft)
                        + "*" + ftostr(b) + "*SUP(" + ftostr(h) + ",2)/6#=#" + ftostr(Mu * 1e6) + "#N.mm;";
                str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                str += "\r4计算结束！";
                return str;
            }
            //单筋
            if (apsS.Length == 0)
            {
                str += "\r\r4[受拉钢筋]";
                str += "\r4受拉钢筋种类: " + this.stT_s;
                str += "\r4受拉纵筋: " + astS;
                str += "\r4受拉纵筋面积为: " + this.area + "mm²";

                // The diameter of the first tension group, "3d20" giving 20, selects the distance
                // passed to getProth; only the first group is used for this.
                string[] dst = stB[0].ToString().Split('d');
                double dd = Convert.ToDouble(dst[1]);
                // cs is the starting position of the first bar layer used by the centroid loop
                // below, and conC.Doc is appended right after the call.
                double cs = conC.getProth(this.beaM + 1, this.enV + 1, this.moD, 1, dd);
                str += conC.Doc;

                stbClass steel = new stbClass(this.stT + 1);
                double fy = steel.Stb_fy; str += steel.Doc;
                double es = steel.Stb_E; str += steel.Doc;

                str += "\r2构件承载力计算";
                str += "\r4按单筋构件计算";
                str += "\r3验算最小配筋率";
                str += "\r4最小配筋率取0.002和0.45*ft/fy中较大者";
                // ρmin is the larger of 0.002 and 0.45ft/fy, e.g. ft=1.43 and fy=300 give
                // 0.002145, which replaces 0.002.
                double rm = 0.002;
                if (0.45 * ft / fy > rm)
                {
                    rm = 0.45 * ft / fy;
                }
                str += "\r5ρmin=" + rm.ToString("0.0000");
                // The ratio uses the gross height h, not h0. Below ρmin the report ends here with
                // no capacity value.
                double r0 = this.area / b / h;
                if (r0 < rm)
                {
                    str += "\r5ρ=As/b/h=" + r0.ToString("0.0000");
                    str += "\ra不满足最小配筋率！！！";
                    str += "\r4计算结束！";
                    return str;
                }
                else
                {
                    str += "\r5ρ=As/b/h=" + r0.ToString("0.0000");
                    str += "\r5满足最小配筋率！";
                }
                str += "\r3计算承载力";
                double y = cs;//当前纵筋列y坐标为纵向钢筋合力点至近边距离
                double t = 0;//求as总面积
                double t1 = 0;//求as静矩
                // Each bar group is one layer: its area πd²/4·n acts at y+d/2, and the next layer
                // starts max(d,25)+d higher. Example with cs=25, "3d20" then "2d20": 942.5 mm² at
                // 35, y becomes 70, then 628.3 mm² at 80, giving
                // cx=(942.5*35+628.3*80)/1570.8≈53.0.
                for (int i = 0; i < this.stB.Count; i++)
                {
                    string[] dst_st = stB[i].ToString().Split('d');
                    int n = Convert.ToInt32(dst_st[0]);
                    double d = Convert.ToDouble(dst_st[1]);
                    double as0 = Math.PI * d * d / 4 * n;
                    t = t + as0;
                    t1 = t1 + as0 * (y + d / 2);
                    y = y + Math.Max(d, 25) + d;
                }
                // The effective depth uses bar areas rebuilt from the strings, while ρ, x and Mu
                // use the area field read from the XML; the two are never compared.
                double cx = t1 / t;
                str += "\r4受拉纵筋合力点至近边距离为: " + cx.ToString("0.0") + "mm";
                double h0 = this.h - cx;
                str += "\r4h0= " + h0.ToString("0.0") + "mm";
                // Force balance with the compression and prestress terms set to zero, e.g. fy=300,
                // As=942, fc=14.3, α1=1, b=200 gives x≈98.8 mm.
                double x = fy * this.area / (fc * a1 * b);
                str += "\r4根据规范公式7.2.1-2";
                str += "\r8SUB(α,1)#SUB(f,c)#bx#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,P0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.1-2";
                if (!is_simple)
                    str += "\r8x#=#(" + ftostr(fy) + "*" + ftostr(this.area)
                        + ")/(" + ftostr(fc) + "*" + ftostr(a1)
                        + "*" + ftostr(b) + ")#=#" + ftostr(x) + "#mm;";

                str += "\r4得受压区高度x=" + x.ToString("0.0") + "mm";
                // Example: β1=0.8, fy=300, Es=2e5, εcu=0.0033 gives 300/2e5/0.0033≈0.4545 and
                // ξb=0.8/1.4545≈0.550.
                double ksi_b = b1 / (1 + fy / es / ecu);
                str += "\r\r4根据规范公式7.1.4-1";
                str += "\r8SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                if (!is_simple)
                    str += "\r8SUB(ζ,b)#=#" + ftostr(b1) + "/(1+" + ftostr(fy)
                        + "/(" + ftostr(es) + "*" + ftostr(ecu) + "))#=#" + ftostr(ksi_b) + ";";

                str += "\r4得相对界限受压区高度ξb=" + ksi_b.ToString("0.000");
                // Strictly below the balanced depth the computed x is used directly; at or above
                // it, x is capped below.
                if (x < ksi_b * h0)
                {
                    double Mu = fc * a1 * b * x * (h0 - 0.5 * x) / 1e6;//7.2.1-1
                    str += "\r5x<ξb*h0";
                    str += "\r4根据规范公式7.2.1-1，并令受压钢筋及预应力钢筋项为0";
                    str += "\r8M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                    if (!is_simple)
                        str += "\r8SUB(M,u)#=#" + ftostr(fc) + "*" + ftostr(a1) + "*" + ftostr(b)
                            + "*" + ftostr(x) + "*(" + ftostr(h0) + "-" + ftostr(x) + "/2)#=#"
                            + ftostr(Mu * 1e6) + "#N.mm;";

                    str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                }
                else
                {
                    // x is overwritten with the capped value so the printed substitution shows the
                    // depth actually used in Mu.
                    x = ksi_b * h0;
                    double Mu = fc * a1 * b * x * (h0 - 0.5 * x) / 1e6;//7.2.1-1
                    str += "\r5x>ξb*h0,取x=ξb*h0";
                    str += "\r4根据规范公式7.2.1-1";
                    str += "\r8M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                    if (!is_simple)
                        str += "\r8SUB(M,u)#=#" + ftostr(fc) + "*" + ftostr(a1) + "*" + ftostr(b)
                            + "*" + ftostr(x) + "*(" + ftostr(h0) + "-" + ftostr(x) + "/2)#=#"
                            + ftostr(Mu * 1e6) + "#N.mm;";

                    str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                }
                str += "\r4计算结束！";
                return str;
            }
            //双筋
            else
            {
                str += "\r\r4[受拉钢筋]";
                str += "\r4受拉钢筋种类: " + this.stT_s;
                str += "\r4受拉纵筋: " + astS;
                str += "\r4受拉纵筋面积为: " + this.area + "mm²";

                // Tension side setup is repeated from the single reinforcement path because that
                // branch returns before reaching here.
                string[] dst_s = stB[0].ToString().Split('d');
                double dd = Convert.ToDouble(dst_s[1]);
                double cs = conC.getProth(this.beaM + 1, this.enV + 1, this.moD, 1, dd);
                str += conC.Doc;

                stbClass steel_s = new stbClass(this.stT + 1);
                double fy = steel_s.Stb_fy; str += steel_s.Doc;
                double es = steel_s.Stb_E; str += steel_s.Doc;

                str += "\r\r4[受压钢筋]";
                str += "\r4受压钢筋种类: " + this.stT1_s;
                str += "\r4受压纵筋: " + apsS;
                str += "\r4受压纵筋面积为: " + this.area1 + "mm²";

                string[] dst1_s = stB1[0].ToString().Split('d');
                double dd1 = Convert.ToDouble(dst1_s[1]);
                // The compression layer start cs1 comes from the same getProth call, but with the
                // diameter of the first compression group.
                double cs1 = conC.getProth(this.beaM + 1, this.enV + 1, this.moD, 1, dd1);
                str += conC.Doc;

                // Compression steel has its own grade, so its yield strength fpy can differ from
                // fy.
                stbClass steel1_s = new stbClass(this.stT1 + 1);
                double fpy = steel1_s.Stb_fy; str += steel1_s.Doc;
                double esp = steel1_s.Stb_E; str += steel1_s.Doc;

                str += "\r2构件承载力计算";
                str += "\r4按双筋构件计算";
                str += "\r3验算最小配筋率";
                str += "\r4最小配筋率取0.002和0.45*ft/fy中较大者";
                double rm = 0.002;
                if (0.45 * ft / fy > rm)
                {
                    rm = 0.45 * ft / fy;
                }
                str += "\r5ρmin=" + rm.ToString("0.0000");
                double r0 = this.area / b / h;
                if (r0 < rm)
                {
                    str += "\r5ρ=As/b/h=" + r0.ToString("0.0000");
                    str += "\ra不满足最小配筋率！！！";
                    str += "\r4计算结束！";
                    return str;
                }
                else
                {
                    str += "\r5ρ=As/b/h=" + r0.ToString("0.0000");
                    str += "\r5满足最小配筋率！";
                }
                str += "\r3计算承载力";
                double y = cs;//当前纵筋列y坐标为纵向钢筋合力点至近边距离
                double t = 0;//求as总面积
                double t1 = 0;//求as静矩
                for (int i = 0; i < this.stB.Count; i++)
                {
                    string[] dst = stB[i].ToString().Split('d');
                    int n = Convert.ToInt32(dst[0]);
                    double d = Convert.ToDouble(dst[1]);
                    double as0 = Math.PI * d * d / 4 * n;
                    t = t + as0;
                    t1 = t1 + as0 * (y + d / 2);
                    y = y + Math.Max(d, 25) + d;
                }
                double cx = t1 / t;
                str += "\r4受拉纵筋合力点至近边距离为: " + cx.ToString("0.0") + "mm";
                double h0 = this.h - cx;
                str += "\r4h0= " + h0.ToString("0.0") + "mm";

                // Reuses y, t and t1 to find cx1, the centroid of the compression bars measured
                // from the compression face, by the same layer rule as the tension side.
                y = cs1;//当前纵筋列y坐标为纵向钢筋合力点至近边距离
                t = 0;//求as总面积
                t1 = 0;//求as静矩
                for (int i = 0; i < this.stB1.Count; i++)
                {
                    string[] dst = stB1[i].ToString().Split('d');
                    int n = Convert.ToInt32(dst[0]);
                    double d = Convert.ToDouble(dst[1]);
                    double as0 = Math.PI * d * d / 4 * n;
                    t = t + as0;
                    t1 = t1 + as0 * (y + d / 2);
                    y = y + Math.Max(d, 25) + d;
                }

                double cx1 = t1 / t;
                str += "\r4受压纵筋合力点至近边距离为: " + cx1.ToString("0.0") + "mm";
                // ξb is taken from the tension steel's fy and Es only.
                double ksi_b = b1 / (1 + fy / es / ecu);
                str += "\r\r4根据规范公式7.1.4-1";
                str += "\r8SUB(ζ,b)#=#SUB(β,1)/(1+SUB(f,y)/(SUB(E,s)#SUB(ε,cu)));7.1.4-1";
                if (!is_simple)
                    str += "\r8SUB(ζ,b)#=#" + ftostr(b1) + "/(1+" + ftostr(fy)
                        + "/(" + ftostr(es) + "*" + ftostr(ecu) + "))#=#" + ftostr(ksi_b) + ";";

                str += "\r4得相对界限受压区高度ξb=" + ksi_b.ToString("0.000");
                // x can come out negative when fpy·As' exceeds fy·As; such a value is below 2·cx1
                // and so goes to the first case below.
                double x = (fy * this.area - fpy * this.area1) / fc / a1 / b;//7.2.1-2
                str += "\r\r4根据规范公式7.2.1-2";
                str += "\r8SUB(α,1)#SUB(f,c)#bx#=#SUB(f,y)#SUB(A,s)-SUBP(f,y,')#SUBP(A,s,')+SUB(f,py)#SUB(A,p)+(SUBP(σ,P0,')-SUBP(f,py,'))#SUBP(A,p,');7.2.1-2";
                if (!is_simple)
                    str += "\r8x#=#(" + ftostr(fy) + "*" + ftostr(this.area)
                        + "-" + ftostr(fpy) + "*" + ftostr(this.area1)
                        + ")/(" + ftostr(fc) + "*" + ftostr(a1)
                        + "*" + ftostr(b) + ")#=#" + ftostr(x) + "#mm;";
                str += "\r4得受压区高度x=" + x.ToString("0.0") + "mm";
                // When x is under 2·cx1, the moment is taken about the compression steel centroid:
                // Mu=fy·As·(h0−cx1), e.g. 300*942*(447−35)/1e6≈116.4 kN·m.
                if (x < 2 * cx1)
                {
                    double Mu = fy * this.area * (h0 - cx1) / 1e6;//7.2.5
                    str += "\r5x<2*as1";
                    str += "\r4根据规范公式7.2.5，并令预应力钢筋项为0";
                    str += "\r8M#≤#SUB(f,py)#SUB(A,p)#(h-SUB(a,p)-SUBP(a,s,'))+SUB(f,y)#SUB(A,s)#(h-SUB(a,s)-SUBP(a,s,'))+(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUBP(a,p,')-SUBP(a,s,'));7.2.5";
                    if (!is_simple)
                        str += "\r8SUB(M,u)#=#" + ftostr(fy) + "*" + ftostr(this.area) + "*(" + ftostr(h0)
                            + "-" + ftostr(cx1) + ")#=#" + ftostr(Mu * 1e6) + "#N.mm;";
                    str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                }
                else
                    if (x <= ksi_b * h0)
                    {
                        // The normal case adds the concrete block moment to the compression steel
                        // force times its lever arm h0−cx1; the bound here is ≤, unlike the strict
                        // bound in the single reinforcement path.
                        double Mu = (fc * a1 * b * x * (h0 - 0.5 * x) + fpy * this.area1 * (h0 - cx1)) / 1e6;//7.2.1-1
                        str += "\r5x>2*as1且x<ξb*h0";
                        str += "\r4根据规范公式7.2.1-1，并令预应力钢筋项为0";
                        str += "\r8M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple)
                            str += "\r8SUB(M,u)#=#" + ftostr(fc) + "*" + ftostr(a1) + "*" + ftostr(b)
                                + "*" + ftostr(x) + "*(" + ftostr(h0) + "-" + ftostr(x) + "/2)+" + ftostr(fpy) + "*" + ftostr(this.area1) + "*(" + ftostr(h0) 
                            + "-" + ftostr(cx1) + ")#=#" + ftostr(Mu * 1e6) + "#N.mm;";
                        str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                    }
                    else
                    {
                        // Above the balanced depth x is capped at ξb·h0, and the compression steel
                        // term is kept unchanged.
                        x = ksi_b * h0;
                        double Mu = (fc * a1 * b * x * (h0 - 0.5 * x) + fpy * this.area1 * (h0 - cx1)) / 1e6;//7.2.1-1
                        str += "\r5x>ξb*h0,取x=ξb*h0";
                        str += "\r4根据规范公式7.2.1-1，并令预应力钢筋项为0";
                        str += "\r8M#≤#SUB(α,1)#SUB(f,c)#bx#(SUB(h,0)-x/2)+SUBP(f,y,')#SUBP(A,s,')#(SUB(h,0)-SUBP(α,s,'))-(SUBP(σ,p0,')-SUBP(f,py,'))#SUBP(A,p,')#(SUB(h,0)-SUBP(α,p,'));7.2.1-1";
                        if (!is_simple)
                            str += "\r8SUB(M,u)#=#" + ftostr(fc) + "*" + ftostr(a1) + "*" + ftostr(b)
                                + "*" + ftostr(x) + "*(" + ftostr(h0) + "-" + ftostr(x) + "/2)+" + ftostr(fpy) + "*" + ftostr(this.area1) + "*(" + ftostr(h0)
                            + "-" + ftostr(cx1) + ")#=#" + ftostr(Mu * 1e6) + "#N.mm;";
                        str += "\r5受弯承载力Mu=" + Mu.ToString("0.0") + "kN.m";
                    }
                str += "\r4计算结束！";
                return str;
            }
        }
    }

    /// <summary>
    /// Wraps sxbData the same way Other_sqM wraps sqMData: each call builds a new data object from
    /// the string and returns its report.
    /// </summary>
    public class Other_sxb
    {
        public Other_sxb()
        { }

        /// <summary>
        /// Takes no is_simple flag; the whole result comes from sxbData.OutText().
        /// </summary>
        public string calResult(string xmlDat)
        {
            
            sxbData sxbdata = new sxbData(xmlDat);
            string xmlStr = sxbdata.OutText();
            return xmlStr;
        }
    }
}
