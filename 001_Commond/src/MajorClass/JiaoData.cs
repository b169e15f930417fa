/*
 * Reads the geometry, shear, eccentricity, steel grade, bolt and faying-surface choices of a beam
 * web splice from XML, then designs a single-shear friction-type high-strength bolted connection
 * plate and its fillet welds. The constructor fills the public fields, and OutText reads them to
 * build one report string that mixes explanatory text with formula markup and records each step's
 * numbers as it goes. OutText first checks web shear, then sizes plate height and thickness, grows
 * the bolt grid until the combined bolt force passes, and then grows the weld leg size. fun5,
 * oushu and yii are numeric helpers for rounding and for the bolt group's sum of squared
 * distances, and ftostr renders numbers inside the markup.
 */
using System;
using System.Xml;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using static Commond.MajorClass.steelStruc;
namespace Commond.MajorClass
{
    public class JiaoData // 连接板数据
    {
        /// <summary>
        /// Lengths are in mm and v is in N, since the report prints v/1000 as kN and v*e/1000000 as
        /// kN.m; each field keeps its default of zero if its element is absent from the XML.
        /// </summary>
        public double h,    //参数：翼缘板间距
               t,           //参数：腹板厚度
               yb,          //参数：翼缘板宽度
               yt,          //参数：翼缘板厚度
               v,           //参数：剪力
               e;           //偏心

        /// <summary>
        /// These are zero-based codes: cl is mat_No minus 1, and OutText adds 1 back to cl and mcc
        /// before passing them to matF and boltMu. An unrecognized bolt name or surface text leaves
        /// d or mcc at 0.
        /// </summary>
        public int cl,      //材料类型：0:Q235; 1:Q345; 2:Q390; 3:Q420
            mcc,            //摩擦处理：0：喷砂（丸）；1: 喷砂（丸）后涂无机富锌漆 ；2: 喷砂（丸）后生赤锈 ；3:钢丝刷除浮锈或干净轧制表面
            luo,            //螺栓级别：0:8.8; 1:10.9;
            d;              //螺栓直径：0~5对应M16,...M30

        public static string itostr(int a) { return a.ToString("d"); }
        /// <summary>
        /// Formats a number for the formula markup: magnitudes strictly between 0.0001 and 10000
        /// get three decimals, magnitudes below 1e-20 become "0", and anything else is written as a
        /// mantissa times a SUP power of ten. For example 123456 formats as "1.2346e+005", the
        /// exponent part parses to 5, and the result is "1.2346*SUP(10,5)".
        /// </summary>
        public static string ftostr(double a)
        {
            string s;
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001) s = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1e-20) s = "0";
                else
                {
                    s = a.ToString("e4");
                    string[] s0 = s.Split('e');
                    // Convert.ToInt32 accepts the sign and leading zeros of the exponent text, so
                    // "+005" gives 5 and "-007" gives -7.
                    int a1 = Convert.ToInt32(s0[1]);
                    s = s0[0] + "*SUP(10," + a1.ToString() + ")";
                }
            }
            // Negative results are wrapped in parentheses so the value reads as one term after an
            // operator, e.g. "*(-2.500)".
            if (a < 0)
                s = "(" + s + ")";
            return s;
        }
        /// <summary>
        /// Works like ftostr but over a wider fixed-point range, between 1e-8 and 1e8, and returns
        /// plain "e4" text with no SUP markup and no parentheses for negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string s;
            if (Math.Abs(a) < 1e+8 && Math.Abs(a) > 0.00000001) s = a.ToString("f3");
            else
            {
                if (Math.Abs(a) < 1e-20) s = "0";
                else s = a.ToString("e4");
            }
            return s;
        }
        /// <summary>
        /// Walks every node of the XML string and, for each element whose name matches a case,
        /// reads its text content (or, for 材料信息, its mat_No attribute) into the matching field.
        /// Elements with other names are ignored, and a repeated element overwrites the earlier
        /// value.
        /// </summary>
        public JiaoData(string xmlData) // xml数据
        {

            XmlReader myreader = XmlReader.Create(new StringReader(xmlData));
            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Element)
                {
                    switch (myreader.Name)
                    {
                        case "H":
                            h = Convert.ToDouble(myreader.ReadString());
                            break;
                        case "Ft":
                            t = Convert.ToDouble(myreader.ReadString());
                            break;
                        case "B":
                            yb = Convert.ToDouble(myreader.ReadString());
                            break;
                        case "Bt":
                            yt = Convert.ToDouble(myreader.ReadString());
                            break;
                        case "B_Name":
                            // Bolt names map to d in the order 0 to 5; any other name leaves d
                            // unchanged.
                            switch (myreader.ReadString())
                            {
                                case "M16":
                                    d = 0;
                                    break;
                                case "M20":
                                    d = 1;
                                    break;
                                case "M22":
                                    d = 2;
                                    break;
                                case "M24":
                                    d = 3;
                                    break;
                                case "M27":
                                    d = 4;
                                    break;
                                case "M30":
                                    d = 5;
                                    break;

                            }
                            break;
                        case "B_Type":
                            switch (myreader.ReadString())
                            {
                                case "喷砂(丸)":
                                    mcc = 0;
                                    break;
                                case "喷砂(丸)后涂无机富锌漆":
                                    mcc = 1;
                                    break;
                                case "喷砂(丸)后生赤锈":
                                    mcc = 2;
                                    break;
                                case "钢丝刷除浮锈或干净轧制表面":
                                    mcc = 3;
                                    break;
                            }
                            break;
                        case "B_Grade":
                            // Only the exact text "8.8" selects grade 8.8; every other value,
                            // including empty text, selects 10.9.
                            if (myreader.ReadString() == "8.8")
                                luo = 0;
                            else
                                luo = 1;
                            break;
                        case "材料信息":
                            // Reads the attribute rather than the element text; mat_No 1 becomes
                            // cl 0 (Q235), while a missing attribute gives Convert.ToInt32(null) =
                            // 0 and so cl = -1.
                            cl = Convert.ToInt32(myreader["mat_No"]) - 1;
                            break;
                        case "V":
                            v = Convert.ToDouble(myreader.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(myreader.ReadString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the whole calculation report as one string in which each entry starts with "\r"
        /// and a one-character tag. is_simple drops the intermediate substitution lines but keeps
        /// the results. No field is written, so repeated calls give the same output.
        /// </summary>
        public string OutText(bool is_simple)
        {
            string bz = "";
            // YXZ starts as v*e for a single bolt column and is recomputed whenever a column is
            // added and x_bh moves.
            double YXZ = v * e,//偏心弯矩
                ci = 0,//单个承载能力
                hw = h - 2 * yt,//腹板净高
                fbkj,//腹板抗剪承载能力
                n0,//螺栓布置高度
                i,//连接板高度
                x_bh = e,//重心偏心
                h1,//有效高度
                zuqiu,
                d0, d1, d2,
                n_min, n_max,
                dm,
                zuoshui_max,
                ffw,//焊缝强度
                zx, zy,
                N1v, N1M;
            // The bolt search starts from 2 rows (by) in 1 column (n1).
            int by = 2, bt;

            int bx,
                n1 = 1,
                buqiu = 0, zoushui_max;
            string bolt_name = "M16";
            double d_rr = 8.8;
            switch (d)
            {
                case 0:
                    bolt_name = "M16";
                    break;
                case 1:
                    bolt_name = "M20";
                    break;
                case 2:
                    bolt_name = "M22";
                    break;
                case 3:
                    bolt_name = "M24";
                    break;
                case 4:
                    bolt_name = "M27";
                    break;
                case 5:
                    bolt_name = "M30";
                    break;
            }
            switch (luo)
            {
                case 0:
                    d_rr = 8.8;
                    break;
                case 1:
                    d_rr = 10.9;
                    break;
            }

            bolt bolttt = new bolt(bolt_name, d_rr);

            boltMu d_mu = new boltMu(cl + 1, mcc + 1);

            bz += "\r2已知参数";

            bz += "\r4截面高度:" + Convert.ToString(h) + "mm";
            bz += "\r4翼缘宽度:" + Convert.ToString(yb) + "mm";
            bz += "\r4翼缘厚度:" + Convert.ToString(yt) + "mm";
            bz += "\r4腹板厚度:" + Convert.ToString(t) + "mm";
            bz += "\r4剪力:" + Convert.ToString(double.Parse((v / 1000).ToString("f3"))) + "kN";
            bz += "\r4第一列螺栓偏心:" + Convert.ToString(e) + "mm";
            switch (cl)
            {
                case 0:
                    bz += "\r4材料:Q235";
                    break;
                case 1:
                    bz += "\r4材料:Q345";
                    break;
                case 2:
                    bz += "\r4材料:Q390";
                    break;
                case 3:
                    bz += "\r4材料:Q420";
                    break;
            }
            bz += "\r4说明：连接为单剪连接，螺栓为摩擦型高强螺栓。";

            matF tym = new matF(cl + 1, t, 2);
            // Web shear capacity uses the clear web height between flanges, reduced by 0.85. If v
            // exceeds it, the else branch reports failure and no bolts or welds are designed.
            fbkj = 0.85 * (h - 2 * yt) * t * tym.Mat_fv;

            if (v <= fbkj)
            {
                // d0 is the hole diameter, 2 mm over the bolt diameter; e.g. a 20 mm bolt gives d0
                // = 22, n_min = 66 and, with t = 8, n_max = min(176, 96) = 96.
                d0 = bolttt.Bolt_d + 2;
                // Slip resistance of one bolt on one friction plane; Bolt_P is in kN, so the
                // factor 1000 gives ci in N to match v.
                ci = 0.9 * d_mu.Bolt_mu * bolttt.Bolt_P * 1000;
                n_min = 3 * d0;
                n_max = 8 * d0 <= 12 * t ? (8 * d0) : (12 * t);

                bz += "\r4高强螺栓" + Convert.ToString(bolt_name) + ",高强螺栓等级" + Convert.ToString(d_rr) + "级";
                bz += "\r4摩擦面抗滑移系数:" + Convert.ToString(d_mu.Bolt_mu);

                bz += "\r2高强螺栓计算";
                bz += "\r4根据螺栓等级以及直径查《钢结构连接节点设计手册》表3-18得:高强螺栓预拉力P=" + Convert.ToString(bolttt.Bolt_P) + "kN";
                bz += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                bz += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                if (!is_simple)
                    bz += "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(d_mu.Bolt_mu) + "*" + ftostr(bolttt.Bolt_P) + "#=#" + ftostr(ci / 1000) + "kN;";
                bz += "\r4一个高强螺栓抗剪承载力为:" + Convert.ToString(double.Parse((ci / 1000).ToString("f3"))) + "kN";


                bz += "\r3 确定高强螺栓的排列";
                bz += "\r4根据构造要求计算螺栓中心最大最小容许间距:";
                bz += "\r4螺栓孔径为：" + d0.ToString("0") + "mm";
                bz += "\r4螺栓中心最大容许间距d<sub>max</sub>取8倍螺栓孔径和12倍板厚间的较小值：" + n_max.ToString("0") + "mm";
                bz += "\r4螺栓中心最小容许间距d<sub>min</sub>取3倍螺栓孔径：" + n_min.ToString("0") + "mm";
                // Distance from the outer flange face to the outermost bolt row, rounded by fun5
                // to a multiple of 5. With yt = 10 and d0 = 22: 10 + 25 + 44 = 79, rounded to 80.
                zuqiu = fun5(yt + 25 + 2 * d0);

                bz += "\r4根据构造要求（考虑以5为模数）,确定最外行螺栓至翼缘外距离为:";
                bz += "\r8h#=#" + ftostr(yt) + "+" + ftostr(25) + "+2*" + ftostr(d0) + "#≈#" + ftostr(zuqiu) + "mm;";
                // d1 removes the flange thickness so it is measured from the web edge. Continuing
                // the example with h = 400: hw = 380, d1 = 70, n0 = 380 - 140 = 240 and the plate
                // height i = 240 + 88 = 328.
                d1 = zuqiu - yt;
                n0 = hw - 2 * d1;
                i = n0 + 4 * d0;
                bz += "\r4因此连接板的高度为:" + i.ToString("0") + "mm";

                bz += "\r4考虑连接板单剪连接，根据《钢结构连接节点设计手册》中式8-36计算连接板厚度:";
                bz += "\r8t#=#SUB(t,w)#SUB(h,1)/SUB(h,2)+2~4;8-36";
                // Convert.ToInt32 rounds to the nearest integer (ties to even) before the +2; e.g.
                // 8*380/328 + 1 = 10.27 → 10, and +2 gives 12, which oushu keeps because it is
                // already even.
                bt = Convert.ToInt32(t * hw / i + 1) + 2;
                if (!is_simple)
                    bz += "\r8t#=#" + ftostr(t) + "*" + ftostr(hw) + "/(" + ftostr(i) + ")+2.0#=#" + ftostr(bt) + "#mm;";
                bt = oushu(bt);
                // The 8 mm floor is applied after rounding to even, and 8 is even, so bt stays
                // even.
                if (bt < 8)
                {
                    bt = 8;
                    bz += "\r4连接板厚度不宜小于8mm。";
                }
                bz += "\r5腹板拼接板厚度取:" + bt.ToString() + "mm";


                bz += "\r4在梁端剪力作用下，一个高强螺栓所受的力为:";
                bz += "\r8SUB(N,V)#=#V/n;8-29";
                bz += "\r4在偏心弯矩Me作用下，边行受力最大的一个高强度螺栓所受的力为:";
                bz += "\r8SUB(N,M)#=#(SUB(M,e)#SUB(y,max))/(∑#SUBP(y,i,2));8-30";
                bz += "\r4在剪力和偏心弯矩共同作用下，边行受力最大的一个高强度螺栓所受的力为:";
                bz += "\r8SUB(N,smax)#=#ROOT(SUBP(N,V,2)+SUBP(N,M,2))#≤#SUBP(N,V,bH);8-31";
                buqiu = 0;

                // Each pass checks the current by-row, n1-column grid. On failure a row is added,
                // and if that crowds rows below n_min the bolts are redistributed into more
                // columns. The loop exits through break once the combined force passes.
                do
                {
                    d2 = 3 * d0;
                    // Rows are spread evenly over the layout height n0, so by must be at least 2
                    // to avoid dividing by zero.
                    dm = n0 / System.Convert.ToDouble(by - 1);
                    N1v = v / by / n1;
                    // zx is the distance from the bolt-group centroid to a corner bolt, the one
                    // farthest from it; e.g. 2 rows at dm = 240 in 1 column gives zx = 120.
                    zx = Math.Sqrt((by - 1) * dm / 2 * ((by - 1) * dm / 2) + (n1 - 1) * d2 / 2 * ((n1 - 1) * d2 / 2));
                    // zy is the sum of squared distances of all bolts from the centroid; for the
                    // 2x1 case yii returns 2*120² = 28800, so N1M = YXZ*120/28800.
                    zy = yii(by, n1, dm, d2);
                    N1M = YXZ * zx / zy;
                    bz += "\r4-----计算" + Convert.ToString(by) + "行" + Convert.ToString(n1) + "列";
                    bz += "\r4偏心为:" + Convert.ToString(x_bh) + "mm";
                    if (!is_simple)
                        bz += "\r8SUB(M,e)#=#" + ftostr(v) + "*" + ftostr(x_bh) + "#=#" + ftostr(YXZ) + "#N.mm;";
                    bz += "\r4即偏心引起的弯矩值为:" + Convert.ToString(YXZ / 1000000) + "kN.m";
                    if (!is_simple)
                        bz += "\r8d#=#" + ftostr(n0) + "/" + ftostr(by - 1) + "#=#" + ftostr(dm) + "#mm;";
                    bz += "\r4螺栓行间距:" + dm.ToString("0") + "mm";
                    if (!is_simple)
                    {
                        bz += "\r8SUB(N,V)#=#" + ftostr(v) + "/" + ftostr(by * n1) + "#=#" + ftostr(N1v) + "#N;";
                        bz += "\r8SUB(N,m)#=#" + ftostr(YXZ) + "*" + ftostr(zx) + "/" + ftostr(zy) + "#=#" + ftostr(N1M) + "#N;";
                        bz += "\r8ROOT(SUBP(N,V,2)+SUBP(N,M,2))#=#ROOT(SUP(" + ftostr(N1v) + ",2)+SUP(" + ftostr(N1M) + ",2))#=#" +
                            ftostr(Math.Sqrt(N1v * N1v + N1M * N1M)) + "#N;";
                    }
                    bz += "\r4(公式8-31)左边=" + Convert.ToString(double.Parse(Math.Sqrt(N1v * N1v / 1000000 + N1M * N1M / 1000000).ToString("f3"))) + "kN";
                    bz += "\r4右边=" + Convert.ToString(double.Parse(Math.Sqrt(ci * ci / 1000000).ToString("f3"))) + "kN";
                    // Compares squares to avoid a square root; a failure sets buqiu so the
                    // do-while repeats after the layout is enlarged.
                    if (N1v * N1v + N1M * N1M > ci * ci)
                    {
                        bz += "\r4公式8-31不满足！需要增加螺栓数目！\r";
                        buqiu = 1;
                    }
                    else
                    {
                        bz += "\r4满足！\r";
                        buqiu = 0;
                        break;
                    }

                    //增加螺栓
                    by++;
                    // When the rows get closer than 3·d0, a column is added instead and the bolts
                    // are spread over the columns. For example, going from 6 rows and 1 column to
                    // 2 columns gives (5*1+1)/2 = 3 rows by integer division. Rows never drop
                    // below 2, so the row spacing n0/(by - 1) stays finite.
                    while (by > 2 && n0 / System.Convert.ToDouble(by - 1) < n_min)
                    {
                        bz += "\r4螺栓行间距小于d<sub>min</sub>！需考虑增加列数重新布置\r";
                        n1++;
                        by = Math.Max(2, ((by - 1) * (n1 - 1) + 1) / n1);
                        // Columns are 3*d0 apart, so the centroid of n1 columns lies (n1 -
                        // 1)*3*d0/2 beyond the first column at e; e.g. going to 2 columns with d0
                        // = 22 adds 33 mm to the eccentricity and raises YXZ accordingly.
                        x_bh = e + (n1 - 1) * 3 * d0 / 2;
                        YXZ = v * x_bh;
                        buqiu = 1;
                    }
                }
                while (buqiu == 1);

                // 行间距过大
                if (n0 / System.Convert.ToDouble(by - 1) > n_max)
                {
                    bz += "\r4螺栓行间距大于d<sub>max</sub>！需要增加行数\r";
                    // Adds one row at a time until the spacing n0/(by - 1) is at most n_max.
                    while (n0 / System.Convert.ToDouble(by - 1) > n_max)
                    {
                        by++;
                    }
                }
                // Recomputes the forces for the final layout so the report shows the adopted grid;
                // these values are printed but are not tested against ci again.
                d2 = 3 * d0;
                dm = n0 / System.Convert.ToDouble(by - 1);
                N1v = v / by / n1;
                zx = Math.Sqrt((by - 1) * dm / 2 * ((by - 1) * dm / 2) + (n1 - 1) * d2 / 2 * ((n1 - 1) * d2 / 2));
                zy = yii(by, n1, dm, d2);
                N1M = YXZ * zx / zy;
                bz += "\r4-----计算" + Convert.ToString(by) + "行" + Convert.ToString(n1) + "列";
                bz += "\r4偏心为:" + Convert.ToString(x_bh) + "mm";
                if (!is_simple)
                    bz += "\r8SUB(M,e)#=#" + ftostr(v) + "*" + ftostr(x_bh) + "#=#" + ftostr(YXZ) + "#N.mm;";
                bz += "\r4即偏心引起的弯矩值为:" + Convert.ToString(YXZ / 1000000) + "kN.m";
                if (!is_simple)
                    bz += "\r8d#=#" + ftostr(n0) + "/" + ftostr(by - 1) + "#=#" + ftostr(dm) + "#mm;";
                bz += "\r4螺栓行间距:" + dm.ToString("0") + "mm";
                if (!is_simple)
                {
                    bz += "\r8SUB(N,V)#=#" + ftostr(v) + "/" + ftostr(by * n1) + "#=#" + ftostr(N1v) + "#N;";
                    bz += "\r8SUB(N,m)#=#" + ftostr(YXZ) + "*" + ftostr(zx) + "/" + ftostr(zy) + "#=#" + ftostr(N1M) + "#N;";
                    bz += "\r8ROOT(SUBP(N,V,2)+SUBP(N,M,2))#=#ROOT(SUP(" + ftostr(N1v) + ",2)+SUP(" + ftostr(N1M) + ",2))#=#" +
                        ftostr(Math.Sqrt(N1v * N1v + N1M * N1M)) + "#N;";
                }
                bz += "\r4(公式8-31)左边=" + Convert.ToString(double.Parse(Math.Sqrt(N1v * N1v / 1000000 + N1M * N1M / 1000000).ToString("f3"))) + "kN";
                bz += "\r4右边=" + Convert.ToString(double.Parse(Math.Sqrt(ci * ci / 1000000).ToString("f3"))) + "kN";

                bz += "\r5计算结果:" + Convert.ToString(by) + "行" + Convert.ToString(n1) + "列";
                bz += "\r5行间距为:" + dm.ToString("0") + "mm";
                if (n1 != 1) bz += "\r5列间距为:" + Convert.ToString(double.Parse(d2.ToString("f3"))) + "mm";
                bz += "\r5连接板高度为" + Convert.ToString(i) + "mm";
                bz += "\r5连接板厚度为" + Convert.ToString(bt) + "mm";
                //*************焊缝
                matF fy = new matF(cl + 1, t < bt ? t : bt, 2);
                // Weld design strength comes from matF for the thinner of web and plate.
                ffw = fy.Mat_ffw;
                // Starting leg size is 1.5*sqrt(bt) + 1, rounded to the nearest integer and then
                // up to even; bt = 12 gives 6.196 → 6.
                bx = Convert.ToInt32(1.5 * Math.Sqrt(bt) + 1);
                bx = oushu(bx);
                // Effective weld length is the plate height less 2*bx, and it stays fixed at the
                // starting leg size for the whole loop; in the example it is 328 - 12 = 316.
                h1 = i - 2 * bx;
                // Upper bound for the leg size, 1.2*bt rounded to the nearest integer; bt = 12
                // gives 14.
                zoushui_max = Convert.ToInt32(1.2 * bt);

                bz += "\r2焊缝计算";
                bz += "\r4在剪力和偏心弯矩共同作用下，可近似地按下列公式计算焊缝的强度:";
                bz += "\r8SUB(τ,V)#=#V/(2*0.7#SUB(h,f)#SUB(l,w));8-32";
                bz += "\r8SUB(σ,M)#=#SUB(M,e)/SUB(W,w);8-33";
                bz += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUBP(τ,v,2))#≤#SUBP(f,f,w);8-34";

                bz += "\r3 确定焊脚尺寸";
                // Tries leg sizes bx, bx + 1, and so on, stopping at the first size that passes or
                // after testing zoushui_max.
                do
                {

                    // Shear stress from two fillet welds with throat 0.7*bx over length h1, in
                    // N/mm² since v is in N.
                    zx = v / 2 / 0.7 / Convert.ToDouble(bx) / h1;
                    // Section modulus of the two weld throats, 2*0.7*bx*h1²/6, used with the
                    // current YXZ, which already includes any column shift.
                    zy = 1.4 * Convert.ToDouble(bx) * h1 * h1 / 6;
                    zuoshui_max = YXZ / zy;
                    bz += "\r4-----计算h<sub>f</sub>=" + Convert.ToString(bx) + "mm l<sub>w</sub>=" + Convert.ToString(h1) + "mm";
                    if (!is_simple)
                        bz += "\r8SUB(σ,M)#=#" + ftostr(v) + "/(2*0.7*" + ftostr(bx) + "*" +
                            ftostr(h1) + ")#=#" + ftostr(zx) + "#Mpa;";
                    bz += "\r4(公式8-32)计算结果为:" + Convert.ToString(double.Parse(zx.ToString("f3"))) + "MPa";

                    if (!is_simple)
                    {
                        bz += "\r4偏心弯矩为：";
                        bz += "\r8SUB(M,e)#=#" + ftostr(v) + "*" + ftostr(x_bh) + "#=#" + ftostr(YXZ) + ";";

                        bz += "\r4截面模量为：";
                        bz += "\r8SUB(W,w)#=#2.0*0.7*" + ftostr(bx) + "*" + ftostr(h1) + "*" + ftostr(h1) + "/6#=#" + ftostr(zy) + ";";

                        bz += "\r8SUB(σ,M)#=#" + ftostr(YXZ) + "/(" + ftostr(zy) + ")#=#" + ftostr(zuoshui_max) + "#Mpa;";
                    }
                    bz += "\r4(公式8-33)计算结果为:" + Convert.ToString(double.Parse(zuoshui_max.ToString("f3"))) + "MPa";
                    if (!is_simple)
                        bz += "\r8SUB(σ,fs)#=#ROOT(SUP(" + ftostr(zuoshui_max) + ",2)+SUP(" + ftostr(zx) + ",2))#=#" +
                            ftostr(Math.Sqrt(zx * zx + zuoshui_max * zuoshui_max)) + ";";
                    bz += "\r4(公式8-34)左边=" + Convert.ToString(double.Parse(Math.Sqrt(zx * zx + zuoshui_max * zuoshui_max).ToString("f3"))) + "MPa";
                    bz += ",右边=" + Convert.ToString(double.Parse(ffw.ToString("f3"))) + "MPa,";
                    if (zx * zx + zuoshui_max * zuoshui_max > ffw * ffw)
                        bz += "不满足！需要增加焊脚尺寸！\r";
                    else bz += "满足！\r";
                    // bx is incremented even after a passing size, so after the loop the last
                    // tested size is bx - 1, as printed below.
                    bx++;
                }
                while (bx <= zoushui_max && zx * zx + zuoshui_max * zuoshui_max > ffw * ffw);
                // If the largest size still fails, only a failure line is added and no leg size is
                // reported.
                if (zx * zx + zuoshui_max * zuoshui_max > ffw * ffw)
                    bz += "\ra焊缝不满足！！！";
                else
                    bz += "\r5计算结果:焊脚尺寸 h<sub>f</sub>=" + Convert.ToString(bx - 1) + "mm";
            }
            else//腹板剪力大
            {
                bz += "\r4腹板净截面面积抗剪承载能力为:" + Convert.ToString(double.Parse((fbkj / 1000).ToString("f3"))) + "kN";
                bz += "\r4剪力为:" + Convert.ToString(v / 1000) + "kN";
                bz += "\ra腹板抗剪承载能力不满足！！！";
            }
            bz += "\r\r4计算结束！";

            return bz;
        }

        /// <summary>
        /// Rounds x to the nearest integer, then up to the next multiple of 5 unless the last digit
        /// is 0: 72 → 75, 75 → 75, 79 → 80, 80 → 80.
        /// </summary>
        public double fun5(double x)
        {
            x = Math.Floor(x + 0.5);
            double i = x - Math.Floor(x / 10) * 10;
            // i is a double, so i / 5 is zero only when the last digit is 0; digits 1 to 5 go to
            // the 5 of the same ten, and 6 to 9 go to the next ten.
            if (i / 5 != 0)
            {
                if (i / 5 <= 1)
                    x = Math.Floor(x / 10) * 10 + 5;
                else
                    x = (Math.Floor(x / 10) + 1) * 10;
            }
            return x;
        }
        /// <summary>
        /// Rounds an int up to the next even number; odd negatives also move up, e.g. -3 → -2.
        /// </summary>
        private int oushu(int i)
        {
            if (i - i / 2 * 2 != 0)
                i++;
            return i;
        }

        /// <summary>
        /// Sums x² + y² over an m1-row by n1-column bolt grid with row spacing dm and column
        /// spacing dn, measured from the grid centre. It walks one quadrant outward from the centre
        /// and weights each point by how many symmetric bolts it stands for.
        /// </summary>
        private double yii(int m1, int n1, double dm, double dn)
        {
            double s = 0;
            // Odd counts have a bolt line through the centre (offset 0), while even counts start
            // half a spacing out; e.g. m1 = 2 gives x = dm/2 and m1 = 3 gives x = 0.
            double x = ((m1 - 1) - (m1 - 1) / 2 * 2) * dm / 2,
                y = ((n1 - 1) - (n1 - 1) / 2 * 2) * dn / 2;
            int index = 4;
            // A point off both axes stands for 4 bolts, a point on one axis for 2; the centre
            // point gets 4 but adds nothing since its distance is 0.
            if (y != 0 && x == 0 || x != 0 && y == 0) index = 2;
            s = s + index * (y * y + x * x);
            // Steps outward along the first row line, then the outer loop moves x out by dm and
            // repeats the column walk from the starting y; e.g. m1 = 3, n1 = 1 adds only 2*dm²
            // from the outer rows.
            for (int j = 0; j < (n1 - 1) / 2; j++)
            {
                y = y + dn;
                index = 4;
                if (y != 0 && x == 0 || x != 0 && y == 0) index = 2;
                s = s + index * (y * y + x * x);
            }
            for (int i = 0; i < (m1 - 1) / 2; i++)
            {
                x = x + dm;
                y = ((n1 - 1) - (n1 - 1) / 2 * 2) * dn / 2;
                index = 4;
                if (y != 0 && x == 0 || x != 0 && y == 0) index = 2;
                s = s + index * (y * y + x * x);
                for (int j = 0; j < (n1 - 1) / 2; j++)
                {
                    y = y + dn;
                    index = 4;
                    if (y != 0 && x == 0 || x != 0 && y == 0) index = 2;
                    s = s + index * (y * y + x * x);
                }
            }
            return s;
        }
    }
}
