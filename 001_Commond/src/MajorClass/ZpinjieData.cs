/*
 * Reads an XML description of an H-section column splice into public fields and turns them into a
 * calculation report with line codes and formula markup. The constructor walks the XML once and
 * stores dimensions in mm, forces in N and N·mm and storey height in metres; each text option
 * becomes a zero-based index. OutText only reads these fields, so a caller may edit them and call
 * it again. OutText first runs a practical design pass that fixes the web plate height, the plate
 * thicknesses, the maximum bolt pitch and the first bolt layouts. It then runs an equal-strength
 * and seismic pass that keeps those plate sizes but recounts the bolts. The splice type yp picks
 * one of three matching branches in each pass, and the private helpers supply rectangle inertias,
 * bolt-hole inertias, ceiling division and rounding to even counts or to 5 mm.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Web;


namespace Commond.MajorClass
{
    /// <summary>
    /// The public fields are the input record: the constructor fills them, and OutText reads them.
    /// Most option indices keep their default 0 when the text is not one of the listed choices. The
    /// two grade fields are the exception, because any text other than 8.8 sets them to 1.
    /// </summary>
    public class ZpinjieData
    {
        /// <summary>
        /// Overall depth in mm. It is the lever-arm base for W0 = 2·I0/h, it sets the web plate
        /// height through h − 60 − 2·yt, and h &lt; 300 picks the 16 mm edge allowance instead of
        /// 24 mm.
        /// </summary>
        public double h;//截面高度mm
        /// <summary>
        /// Web thickness in mm. Besides the web area, it sets maxPitch when it exceeds the web
        /// plate thickness, and it is subtracted from the flange width when the inner flange plates
        /// are sized.
        /// </summary>
        public double t;//腹板厚度mm
        /// <summary>
        /// Flange width in mm. Below 260 it gives two flange bolt lines, above 320 four lines, and
        /// from 260 to 320 three lines in a staggered layout.
        /// </summary>
        public double yb;//翼缘宽度mm
        /// <summary>
        /// Flange thickness in mm. The clear web height is h − 2·yt, and the flange force lever arm
        /// is h − yt.
        /// </summary>
        public double yt;//翼缘厚度mm
        /// <summary>
        /// Shear in N. The report divides by 1000 to print kN, and its size against half the shear
        /// capacity decides the design shear.
        /// </summary>
        public double v;//剪力
        /// <summary>
        /// Bending moment in N·mm. The report divides by 1,000,000 to print kN.m.
        /// </summary>
        public double m;//弯矩
        /// <summary>
        /// Storey height in metres, because the constructor divides the XML value by 1000. OutText
        /// divides by 1000 again when it forms Vp = 2·Mp/hc/1000, which puts hc back in mm.
        /// </summary>
        public double hc;//层高
        /// <summary>
        /// Axial force in N, with compression positive as the report text states.
        /// </summary>
        public double zn;//轴压力
        /// <summary>
        /// Zero-based material number taken from mat_No − 1. OutText adds 1 back before passing it
        /// to every steelStruc constructor.
        /// </summary>
        public int cl;//材料选择
        /// <summary>
        /// Web bolt grade index: 0 for 8.8 and 1 for any other grade text. OutText turns it back
        /// into 8.8 or 10.9.
        /// </summary>
        public int fx;//腹板螺栓强度
        /// <summary>
        /// Web bolt size index 0–5 for M16, M20, M22, M24, M27 and M30. OutText passes fd + 1 to
        /// steelStruc.bolt.
        /// </summary>
        public int fd;//腹板螺栓直径
        /// <summary>
        /// Web friction-surface treatment index 0–3, in the order of the four treatment texts in
        /// the constructor.
        /// </summary>
        public int fm;//腹板螺栓抗滑移系数
        /// <summary>
        /// Flange splice type: 0 single shear, 1 double shear, 2 groove welded. Every calculation
        /// branch in OutText switches on this value.
        /// </summary>
        public int yp;//翼缘拼接方式
        /// <summary>
        /// Flange bolt grade index, following the same rule as fx.
        /// </summary>
        public int yx;//翼缘螺栓强度
        /// <summary>
        /// Flange bolt size index, following the same mapping as fd.
        /// </summary>
        public int yd;//翼缘螺栓直径
        /// <summary>
        /// Flange friction-surface treatment index, following the same mapping as fm.
        /// </summary>
        public int ym;//翼缘螺栓系数

        /// <summary>
        /// Formats an integer with the d format, which writes plain digits with no group
        /// separators.
        /// </summary>
        public static string itostr(int a)
        {
            string b = a.ToString("d");
            return b;
        }
        /// <summary>
        /// Formats a number for the substituted formula lines. Values in the middle range get 3
        /// decimals, near-zero values print as 0, and the rest get a 4-decimal mantissa times
        /// SUP(10,k). Negatives are wrapped in parentheses.
        /// </summary>
        public static string ftostr(double a)
        {
            string b;
            // Both bounds are open, so exactly 10000 or 0.0001 falls through to the exponent form.
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                b = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
            {
                // Only magnitudes under 1e-20 print as 0. Values between 1e-20 and 1e-4 still use
                // the exponent form.
                b = "0";
            }
            else
            {
                b = a.ToString("e4");
                string[] s = b.Split('e');
                // The e4 format writes a signed exponent with at least three digits, so 123456.7
                // gives 1.2346e+005. Convert.ToInt32 reads +005 as 5, and the result is
                // 1.2346*SUP(10,5).
                int k = Convert.ToInt32(s[1]);//k是指数
                b = s[0] + "*SUP(10," + k.ToString() + ")";
            }
            // Parentheses keep a substituted negative readable after an operator, as in
            // 2*(-3.500). A tiny negative value prints as (0).
            if (a < 0)
            {
                b = "(" + b + ")";
            }
            return b;
        }
        /// <summary>
        /// Plain variant of ftostr. It uses a wider fixed range (1e-8 to 1e8), returns the raw e4
        /// text outside it and adds no parentheses for negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string b;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            {
                b = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1e-20)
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
        /// H型钢柱拼接节点类
        /// </summary>
        /// <param name="xmlData"></param>
        public ZpinjieData(string xmlData)
        {
            //主要用来逐行读取xml
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));

            // ReadOuterXml leaves the reader already on the node after the element it consumed.
            // Setting skipRead makes the next pass examine that node instead of calling Read()
            // again, which would skip a sibling.
            bool skipRead = false;
            // Elements are matched by name wherever they appear, so nesting depth does not matter,
            // and a repeated element overwrites the earlier value.
            while (skipRead || reader.Read())
            {
                skipRead = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "H型钢柱拼接节点":
                            // The splice type comes from the YType attribute. A missing or
                            // unlisted value leaves yp at 0, the single-shear case.
                            switch (reader["YType"])
                            {
                                case "单剪":
                                    yp = 0;
                                    break;
                                case "双剪":
                                    yp = 1;
                                    break;
                                case "剖口焊接":
                                    yp = 2;
                                    break;
                            }
                            break;
                        case "H":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ft":
                            t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B":
                            yb = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Bt":
                            yt = Convert.ToDouble(reader.ReadString());
                            break;
                        case "翼缘高强螺栓信息":
                            // ReadOuterXml copies the whole bolt subtree as a string, so a
                            // separate reader can scan its children. The children use the same
                            // names (B_Name, B_Type, B_Grade) as the web bolt block.
                            String YBoltData = reader.ReadOuterXml();
                            skipRead = true;
                            XmlReader reader_YBolt = XmlReader.Create(new StringReader(YBoltData));
                            while (reader_YBolt.Read())
                            {
                                if (reader_YBolt.NodeType == XmlNodeType.Element)
                                {
                                    switch (reader_YBolt.Name)
                                    {
                                        case "B_Name":
                                            // Names outside M16–M30 leave yd unchanged, which is 0
                                            // (M16) unless set earlier.
                                            string BName = reader_YBolt.ReadString();
                                            switch (BName)
                                            {
                                                case "M16":
                                                    yd = 0;
                                                    break;
                                                case "M20":
                                                    yd = 1;
                                                    break;
                                                case "M22":
                                                    yd = 2;
                                                    break;
                                                case "M24":
                                                    yd = 3;
                                                    break;
                                                case "M27":
                                                    yd = 4;
                                                    break;
                                                case "M30":
                                                    yd = 5;
                                                    break;
                                            }
                                            break;
                                        case "B_Type":
                                            // Each treatment text maps to 0–3. OutText later
                                            // passes ym + 1, together with the material, to
                                            // steelStruc.boltMu.
                                            switch (reader_YBolt.ReadString())
                                            {
                                                case "喷砂(丸)":
                                                    ym = 0;
                                                    break;
                                                case "喷砂(丸)后涂无机富锌漆":
                                                    ym = 1;
                                                    break;
                                                case "喷砂(丸)后生赤锈":
                                                    ym = 2;
                                                    break;
                                                case "钢丝刷除浮锈或干净轧制表面":
                                                    ym = 3;
                                                    break;
                                            }
                                            break;
                                        case "B_Grade":
                                            // Only the exact text 8.8 gives index 0. Any other
                                            // grade text, including an empty one, gives 1.
                                            if (reader_YBolt.ReadString() == "8.8")
                                            {
                                                yx = 0;
                                            }
                                            else
                                            {
                                                yx = 1;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case "腹板高强螺栓信息":
                            String WBoltData = reader.ReadOuterXml();
                            skipRead = true;
                            // Same parsing as the flange block, writing fd, fm and fx instead of
                            // yd, ym and yx.
                            XmlReader reader_WBolt = XmlReader.Create(new StringReader(WBoltData));
                            while (reader_WBolt.Read())
                            {
                                if (reader_WBolt.NodeType == XmlNodeType.Element)
                                {
                                    switch (reader_WBolt.Name)
                                    {
                                        case "B_Name":
                                            switch (reader_WBolt.ReadString())
                                            {
                                                case "M16":
                                                    fd = 0;
                                                    break;
                                                case "M20":
                                                    fd = 1;
                                                    break;
                                                case "M22":
                                                    fd = 2;
                                                    break;
                                                case "M24":
                                                    fd = 3;
                                                    break;
                                                case "M27":
                                                    fd = 4;
                                                    break;
                                                case "M30":
                                                    fd = 5;
                                                    break;
                                            }
                                            break;
                                        case "B_Type":
                                            switch (reader_WBolt.ReadString())
                                            {
                                                case "喷砂(丸)":
                                                    fm = 0;
                                                    break;
                                                case "喷砂(丸)后涂无机富锌漆":
                                                    fm = 1;
                                                    break;
                                                case "喷砂(丸)后生赤锈":
                                                    fm = 2;
                                                    break;
                                                case "钢丝刷除浮锈或干净轧制表面":
                                                    fm = 3;
                                                    break;
                                            }
                                            break;
                                        case "B_Grade":
                                            if (reader_WBolt.ReadString() == "8.8")
                                            {
                                                fx = 0;
                                            }
                                            else
                                            {
                                                fx = 1;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case "材料信息":
                            // mat_No is one-based in the XML. A missing attribute gives
                            // Convert.ToInt32(null) = 0 and so cl = −1, which OutText turns back
                            // into 0.
                            cl = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "V":
                            v = Convert.ToDouble(reader.ReadString());
                            break;
                        case "M":
                            m = Convert.ToDouble(reader.ReadString());
                            break;
                        case "H_C":
                            // The storey height arrives in mm and is stored in m.
                            hc = Convert.ToDouble(reader.ReadString()) / 1000;
                            break;
                        case "N":
                            zn = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 整理选择的数据，转换为输出文件格式
        /// </summary>
        /// <param name="is_simple">true：简易输出</param>
        /// <returns></returns>
        public string OutText(bool is_simple)
        {
            // The report grows by concatenation in print order. Nothing reaches the caller until
            // the whole string is returned.
            string outText = "";

            double sboltG, sboltY;//螺栓性能等级用8.8级或10.9级
            string sboltD, sboltZ;//用M16 M18等
            double boltPL;

            // These defaults hold when fx or yx lies outside 0–1, giving grade 8.8. The bolt names
            // are replaced from the bolt objects below.
            sboltD = "M16"; sboltG = 8.8; sboltZ = "M16"; sboltY = 8.8;
            // boltPL is the allowance on each side of the web that is taken off the flange width
            // when sizing the inner plates: 16 mm when h < 300, otherwise 24 mm.
            if (h < 300)
            { boltPL = 16.00; }
            else
            { boltPL = 24.00; }
            // Grade indices become the numeric grade passed to steelStruc.bolt; any other value
            // keeps the 8.8 default.
            switch (fx)
            {
                case 0:
                    sboltG = 8.8;
                    break;
                case 1:
                    sboltG = 10.9;
                    break;
            }
            switch (yx)
            {
                case 0:
                    sboltY = 8.8;
                    break;
                case 1:
                    sboltY = 10.9;
                    break;
            }
            //设置好螺栓参数对象
            steelStruc.bolt ZpinjieBolt = new steelStruc.bolt(this.fd + 1, sboltG);//螺栓型号，性能等
            sboltD = ZpinjieBolt.Bolt_name;

            // The slip-coefficient object takes the one-based material and treatment numbers. Only
            // its Bolt_mu is read.
            steelStruc.boltMu ZpinjieMu = new steelStruc.boltMu(this.cl + 1, this.fm + 1);//材料类型,材料处理
            // The flange bolt and slip objects repeat the web pair with yd, yx and ym.
            steelStruc.bolt ZpinjieBolt_Y = new steelStruc.bolt(this.yd + 1, sboltY);
            sboltZ = ZpinjieBolt_Y.Bolt_name;
            steelStruc.boltMu ZpinjieMu_Y = new steelStruc.boltMu(this.cl + 1, this.ym + 1);
            // Web strengths (Mat_f, Mat_fv, Mat_fy, Mat_fu) come from this object, built with the
            // web thickness t. capN, capM, capV and Mp all use it, while the flange object below
            // uses yt.
            steelStruc.matF ZpinjieF = new steelStruc.matF(this.cl + 1, this.t, 2);//腹板材料
            steelStruc.matF ZpinjieF_Y = new steelStruc.matF(this.cl + 1, this.yt, 2);//翼缘材料

            // Each report line starts with \r and a one-character code. In this method, 2 and 3
            // precede headings, 4 plain text, 5 passed checks, a failed checks, 0 an image path,
            // and 8 most formula lines written with SUB/SUP/ROOT markup and # spacing.
            outText += "\r2已知参数";
            outText += "\r\r4截面参数";
            outText = outText + "\r4截面高度:" + Convert.ToString(this.h) + "mm";
            outText = outText + "\r4腹板厚度:" + Convert.ToString(this.t) + "mm";
            outText = outText + "\r4翼缘宽度" + Convert.ToString(this.yb) + "mm";
            outText = outText + "\r4层高：" + this.hc.ToString("f3") + "m";
            outText = outText + "\r4翼缘厚度:" + Convert.ToString(this.yt) + "mm";
            // The printed material name is taken from the flange material object.
            outText = outText + "\r4材料:" + ZpinjieF_Y.Mat_name;
            outText += "\r4";
            outText += "\r4连接节点处的内力:";
            // Forces are stored in N and N·mm and printed in kN and kN.m by dividing by 1000 and
            // 1,000,000.
            outText = outText + "\r4轴心压力:" + Convert.ToString(this.zn / 1000) + "kN";
            outText = outText + "\r4剪力:" + Convert.ToString(this.v / 1000) + "kN";
            outText = outText + "\r4弯矩:" + Convert.ToString(this.m / 1000000) + "kN.m";
            outText += "\r4";
            outText += "\r4腹板拼接参数:";
            outText = outText + "\r4螺栓直径为:" + sboltD + ",螺栓性能等级" + Convert.ToString(sboltG) + "级";
            // An fm outside 0–3 prints no treatment line, but the slip coefficient line still
            // follows.
            switch (fm)
            {
                case 0:
                    outText += "\r4摩擦面处理方式:喷砂(丸)";
                    break;
                case 1:
                    outText += "\r4摩擦面处理方式:喷砂(丸)后涂无机富锌漆";
                    break;
                case 2:
                    outText += "\r4摩擦面处理方式:喷砂(丸)后生赤锈";
                    break;
                case 3:
                    outText += "\r4摩擦面处理方式:钢丝刷除浮锈或干净轧制表面";
                    break;
            }
            outText = outText + "\r4摩擦面抗滑移系数:" + Convert.ToString(ZpinjieMu.Bolt_mu);
            outText += "\r4";
            outText += "\r4翼缘拼接参数:";
            switch (yp)
            {
                case 0:
                    outText += "\r4翼缘拼接类型:单剪";
                    break;
                case 1:
                    outText += "\r4翼缘拼接类型:双剪";
                    break;
                case 2:
                    outText += "\r4翼缘拼接类型:剖口焊接";
                    break;
            }
            // A groove-welded flange (yp == 2) has no flange bolts, so the flange bolt size, grade
            // and friction data are printed only for the two bolted types.
            if (yp != 2)
            {
                outText = outText + "\r4螺栓直径为:" + sboltZ + ",螺栓性能等级" + Convert.ToString(sboltY) + "级";
                switch (ym)
                {
                    case 0:
                        outText += "\r4摩擦面处理方式:喷砂(丸)";
                        break;
                    case 1:
                        outText += "\r4摩擦面处理方式:喷砂(丸)后涂无机富锌漆";
                        break;
                    case 2:
                        outText += "\r4摩擦面处理方式:喷砂(丸)后生赤锈";
                        break;
                    case 3:
                        outText += "\r4摩擦面处理方式:钢丝刷除浮锈或干净轧制表面";
                        break;
                }
                outText = outText + "\r4摩擦面抗滑移系数:" + Convert.ToString(ZpinjieMu_Y.Bolt_mu);
            }
            // One figure per splice type: yp 0, yp 1, and any other value, which includes yp 2.
            if (yp == 0)
            {
                outText += "\r0./Node/img/zhupin5.GIF;一";
            }
            else if (yp == 1)
            {
                outText += "\r0./Node/img/zhupin3.GIF;一";
            }
            else
            {
                outText += "\r0./Node/img/zhupin1.GIF;一";
            }
            outText += "\r2节点计算";
            outText += "\r31 实用设计法";

            // The yp branch that runs fills these counts, sizes and section properties. For a yp
            // outside 0–2 no branch runs and they stay 0.
            int webBoltNum = 0;//腹板一侧螺栓数
            int webBoltCols = 0;//腹板螺栓列数
            int webBoltRows = 0;//腹板螺栓行数
            int flangeBoltRows = 0;//翼缘螺栓行数
            int flangeBoltCols = 0;//翼缘螺栓列数
            double designN = 0;//设计用轴心压力
            double designM = 0;//设计用弯矩
            double designV = 0;//设计用剪力
            double webBoltNv = 0;//腹板一个螺栓抗剪承载力
            double flangeBoltNv = 0;//翼缘一个螺栓抗剪承载力
            // maxPitch, webPlateT, outerPlateT, innerPlateT and innerPlateB are assigned only in
            // the practical pass. The equal-strength pass reads them again, so both passes must
            // keep the same yp branches.
            double maxPitch = 0;//螺栓最大间距
            double outerPlateT = 0;//翼缘外侧拼接板厚度
            double innerPlateT1 = 0;
            double innerPlateT2 = 0;
            double innerPlateT = 0;//翼缘内侧拼接板厚度
            double innerPlateB = 0;//翼缘内侧拼接板宽度
            double webPlateT = 0;//腹板拼接板厚度
            double webNetA = 0;
            double webPlateNetA = 0;
            double flangeNetA = 0;
            double flangePlateNetA = 0;
            double colHoleI = 0;
            double colNetI = 0;
            double colNetW = 0;
            double plateI = 0;
            double plateHoleI = 0;
            double plateNetI = 0;
            double plateNetW = 0;

            //计算初始设定值
            double b2 = ZpinjieBolt_Y.Bolt_d + 2;
            // Clear web height between the flanges: for example, 400 − 2·10 = 380 mm.
            double hh0 = h - 2 * yt;
            double b1 = ZpinjieBolt.Bolt_d + 2;
            // The plate keeps 30 mm from each flange, then fun5 rounds it up to a multiple of 5.
            // With h = 400 and yt = 10 this gives 320 mm, while a raw 313 would give 315.
            double webPlateH = fun5(h - 60 - 2 * yt);//腹板拼接板高度，以5为模数

            // Worked section used below: h = 400, t = 8, yb = 200, yt = 10. This gives A1 = 2000,
            // Aw = 380·8 = 3040 and A = 2·2000 + 3040 = 7040 mm².
            double A1 = this.yt * this.yb;
            double Aw = hh0 * this.t;//腹板毛截面面积
            double A = this.yt * this.yb * 2 + hh0 * this.t;//柱的截面面积（柱的毛截面面积）

            //计算柱的惯性矩
            double I0 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
            // Elastic modulus at the extreme fibre: 2·188,714,667/400 ≈ 943,573 mm³.
            double W0 = I0 * 2 / h;
            double sigmaC = zn / A;
            double sigmaB = m / W0;
            // Shear stress spreads v over 85% of the web area, as in printed formula C.
            double tau = v / 0.85 / Aw;

            outText += "\r\r41) 柱的截面特性";
            outText = outText + "\r4柱毛截面面积：" + A.ToString("f3") + "mm²";
            outText = outText + "\r4柱单侧翼缘毛截面面积：" + A1.ToString("f3") + "mm²";
            outText = outText + "\r4腹板柱毛截面面积：" + Aw.ToString("f3") + "mm²";
            outText = outText + "\r4柱毛截面惯性矩：" + I0.ToString("f3") + "mm⁴";
            outText = outText + "\r4柱毛截面模量：" + W0.ToString("f3") + "mm³";
            outText += "\r\r42) 柱截面的初始应力状态";
            outText += "\r4受压应力，弯曲应力，剪应力分别由下列公式A,B,C计算得出:";
            outText += "\r8SUB(σ,c)#=#N/A;A";
            outText += "\r8SUB(σ,b)#=#SUB(M,x)/SUB(W,ox);B";
            outText += "\r8τ#=#V/(0.85#SUB(A,w));C";
            // When is_simple is true, the lines with substituted numbers are left out and only the
            // symbolic formulas and results remain. The same test gates every such line below.
            if (!is_simple)
            {
                outText = outText + "\r8SUB(σ,c)#=#" + ftostr(zn) + "/(" + ftostr(A) + ")#=#" + ftostr(sigmaC) + "#Mpa;";
                outText = outText + "\r8SUB(σ,b)#=#" + ftostr(m) + "/(" + ftostr(W0) + ")#=#" + ftostr(sigmaB) + "#Mpa;";
                outText = outText + "\r8τ#=#" + ftostr(v) + "/(0.85*" + ftostr(Aw) + ")#=#" + ftostr(tau) + "#Mpa;";
            }
            outText = outText + "\r4受压应力：" + sigmaC.ToString("f3") + "Mpa,(压应力为正，拉应力为负)";
            outText = outText + "\r4弯曲应力：" + sigmaB.ToString("f3") + "Mpa";
            outText = outText + "\r4剪应力：" + tau.ToString("f3") + "Mpa";
            // The normal-stress check compares |σc + σb| with the flange object's f using a strict
            // <, so equality is reported as failing. The shear check uses the web object's fv.
            if (Math.Abs(sigmaC + sigmaB) < ZpinjieF_Y.Mat_f)
            {
                outText += "\r5柱的母材强度正应力验算满足要求。";
            }
            else
            {
                outText += "\ra柱的母材强度正应力不满足要求！";
            }
            if (Math.Abs(tau) < ZpinjieF.Mat_fv)
            {
                outText += "\r5柱的母材强度剪应力验算满足要求。";
            }
            else
            {
                outText += "\ra柱的母材强度剪应力不满足要求！";
            }

            //柱的承载力设计值
            double capN = A * ZpinjieF.Mat_f;
            double capM = W0 * ZpinjieF.Mat_f;
            double capV = Aw * ZpinjieF.Mat_fv;
            outText += "\r4 最小连接校核：";
            outText += "\r4弯矩，轴心压力，剪力承载力设计值分别由下列公式D,E,F计算得出:";
            outText += "\r8SUB(M,a)#=#SUB(W,ox)f;D";
            outText += "\r8SUB(N,a)#=#Af;E";
            outText += "\r8SUB(V,a)#=#SUB(A,w)#SUB(f,v);F";
            if (!is_simple)
            {
                outText = outText + "\r8SUB(M,a)#=#" + ftostr(W0) + "*" + ftostr(ZpinjieF.Mat_f) + "#=#" + ftostr(capM) + "#Mpa;";
                outText = outText + "\r8SUB(N,a)#=#" + ftostr(A) + "*" + ftostr(ZpinjieF.Mat_f) + "#=#" + ftostr(capN) + "#Mpa;";
                outText = outText + "\r8SUB(V,a)#=#" + ftostr(Aw) + "*" + ftostr(ZpinjieF.Mat_fv) + "#=#" + ftostr(capV) + "#Mpa;";
            }
            outText = outText + "\r4弯矩承载力设计值为：" + (capM / 1000000).ToString("f3") + "kN.m";
            outText = outText + "\r4轴心压力承载力设计值为：" + (capN / 1000).ToString("f3") + "kN";
            outText = outText + "\r4剪力承载力设计值为：" + (capV / 1000).ToString("f3") + "kN";
            outText += "\r4比较承载力设计值与作用的内力值有：";
            // The sum m/capM + zn/capN picks the design pair. For m = 100e6 and zn = 500e3 against
            // those capacities it is 0.49 + 0.33 = 0.82 > 0.5, so the actual forces are used. At
            // or below 0.5, both forces become half their capacities, which acts as a minimum
            // connection strength.
            if (Math.Abs(m / capM + zn / capN) > 0.5)
            {
                designN = zn;
                designM = m;
                outText += "\r4拼接处的轴心压力和弯矩大于柱承载力设计值的一半，可按作用的轴心压力，弯矩值进行拼接连接设计。";
                outText = outText + "\r4即设计用的轴心压力值为：" + (designN / 1000).ToString("f3") + "kN";
                outText = outText + "\r4即设计用的弯矩值为：" + (designM / 1000000).ToString("f3") + "kN.m";
            }
            else
            {
                // Half capacities replace small forces, so designN and designM are never below
                // capN/2 and capM/2 in this branch.
                designN = capN / 2;
                designM = capM / 2;
                outText += "\r4拼接处的轴心压力和弯矩小于柱承载力设计值的一半，按承载力设计值的一半来进行拼接连接设计。";
                outText = outText + "\r4即设计用的轴心压力值为：" + (designN / 1000).ToString("f3") + "kN";
                outText = outText + "\r4即设计用的弯矩值为：" + (designM / 1000000).ToString("f3") + "kN.m";
            }
            // Shear is chosen on its own: the actual v when |v/capV| > 0.5, otherwise capV/2.
            if (Math.Abs(v / capV) > 0.5)
            {
                designV = v;
                outText += "\r4拼接处的剪力大于柱承载力设计值的一半，可按作用的剪力值进行拼接连接设计。";
                outText = outText + "\r4即设计用的剪力值为：" + (designV / 1000).ToString("f3") + "kN";
            }
            else
            {
                designV = capV / 2;
                outText += "\r4拼接处的剪力小于柱承载力设计值的一半，按承载力设计值的一半来进行拼接连接设计。";
                outText = outText + "\r4即设计用的剪力值为：" + (designV / 1000).ToString("f3") + "kN";
            }

            // With yp == 2 only the web is bolted, in double shear. The flange groove weld is
            // taken as full strength and is not calculated.
            if (yp == 2)
            {
                outText += "\r4(翼缘坡口焊接，腹板双剪连接，翼缘处焊缝按等强设计，不需计算。)";
                // One web bolt's slip resistance in N. 1.8 is 0.9 × 2 friction planes for the two
                // web plates, times the slip coefficient and Bolt_P. The ×1000 pairs with the
                // /1000 applied when the value is printed in kN.
                webBoltNv = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                // Web bolts per side come from the web's share of axial force, Aw/A·N, combined as
                // a vector with V, over one bolt's resistance, plus 1, then made even by fun2.
                // Example: 500e3·3040/7040 ≈ 215,909 N with V = 100e3 gives 237,943 N. Against Nv
                // = 100,000 that is 2.38 + 1 = 3.38, and fun2 returns 4.
                webBoltNum = fun2(Math.Sqrt(designN * Aw / A * (designN * Aw / A) + designV * designV) / webBoltNv + 1);
                // The two web plates together match half the web area spread over the plate
                // height, plus 2 mm, rounded by fun2, with at least 6 mm. Example: 8·380/2/320 =
                // 4.75, plus 2 gives 6.75, and fun2 gives 8.
                webPlateT = fun2(t * hh0 / 2 / webPlateH + 2);
                if (webPlateT < 6) webPlateT = 6;
                // Maximum bolt spacing is the larger of 12 × the thicker of web and web plate and
                // 8 × the hole diameter. With t = webPlateT = 8 and b1 = 22 it is max(96, 176) =
                // 176 mm.
                if (t > webPlateT)
                {
                    maxPitch = 12 * t > 8 * b1 ? 12 * t : 8 * b1;
                }
                else
                {
                    maxPitch = 12 * webPlateT > 8 * b1 ? 12 * webPlateT : 8 * b1;
                }
                //布置腹板螺栓
                webBoltCols = webBoltNum;
                // The layout starts with every required bolt in one line along the plate height.
                webBoltRows = 1;
                // Line length uses a pitch of 3·b1 between bolts and 2·b1 beyond the end bolts at
                // each end.
                double boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                // Bolts are removed from the line until it fits the plate. With 6 bolts, b1 = 22
                // and webPlateH = 320, the lengths are 418, 352 and then 286, so 4 bolts remain.
                while (boltLen > webPlateH)
                {
                    webBoltCols--;
                    boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                }
                // Bolts are then added while the spacing webPlateH/(cols − 1) exceeds maxPitch;
                // 320/3 ≈ 107 ≤ 176 keeps 4. A line of one bolt divides by a zero double, which
                // gives infinity, so the loop raises it to 2.
                for (; webPlateH / (webBoltCols - 1) > maxPitch; webBoltCols++) { }
                // Rows are the ceiling of required bolts over bolts per line: nn(6, 4) = 2, so 8
                // bolts are placed, which can be more than required.
                webBoltRows = nn(webBoltNum, webBoltCols);

                outText += "\r\r43) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-53计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#ROOT(SUP((SUB(A,w)/A#N),2)+SUP(V,2))/SUBP(N,V,bH);8-53";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*2.0*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#ROOT(" + ftostr(designN * Aw / A * (designN * Aw / A)) + "+" + ftostr(designV * designV) + ")/(" + ftostr(webBoltNv) + ");";
                }
                outText = outText + "\r5腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum);
                outText = outText + "\r4根据构造取腹板连接板高度为:" + Convert.ToString(Convert.ToInt32(webPlateH)) + "mm";
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows) + "行" + Convert.ToString(webBoltCols) + "列";
                outText = outText + "\r5数目为" + Convert.ToString(webBoltCols * webBoltRows) + "个";
                outText += "\r4根据构造确定（考虑以5为模数）连接板的高度:";
                outText = outText + "\r8h#=#" + ftostr(h) + "-2*30-2*" + ftostr(yt) + "#≈#" + ftostr(webPlateH) + "mm;";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                // Net web area deducts one hole per line position, b1 wide through thickness t:
                // 3040 − 4·8·22 = 2336 mm² for the example.
                webNetA = hh0 * t - webBoltCols * t * b1;
                // Both web plates together, each webPlateT thick, lose the same holes: 8·2·(320 −
                // 88) = 3712 mm².
                webPlateNetA = webPlateT * 2 * (webPlateH - webBoltCols * b1);
                I0 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                // Hole inertia spreads the line's bolts evenly between the 2·b1 end allowances, at
                // a spacing of (webPlateH − 4·b1)/(cols − 1).
                colHoleI = iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), t, b1);
                colNetI = I0 - colHoleI;
                colNetW = colNetI * 2 / h;
                // Two web plates, each a webPlateT × webPlateH rectangle whose centroid lies on
                // the column axis.
                plateI = Ix(webPlateT, webPlateH) * 2;
                plateHoleI = 2 * iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), webPlateT, b1);
                plateNetI = plateI - plateHoleI;
                // Without flange plates, the plate modulus is measured at the plate edge,
                // webPlateH/2 from the axis.
                plateNetW = plateNetI * 2 / webPlateH;

                outText += "\r44) 拼接板的校核";
                outText += "\r4(1)净截面积的校核";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nw)#=#" + ftostr(hh0) + "*" + ftostr(t) + "-" + ftostr(webBoltCols) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA) + ";";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA) + ";";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA.ToString("f3") + "mm²";
                // The pass test is strict, so equal net areas count as failing.
                if (webNetA < webPlateNetA)
                {
                    outText += "\r5腹板拼接板净截面积大于柱腹板净截面面积，拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板净截面面积小于柱腹板净截面面积，拼接板净截面面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + I0.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW.ToString("f3") + "mm³";
                // The stiffness test compares net moduli, column against plates, again with a
                // strict <.
                if (colNetW < plateNetW)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量，拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！";
                }
            }
            else if (yp == 1)
            {
                // Inner plate width on each side of the web is (yb − 2·boltPL − t)/2, for example
                // (200 − 48 − 8)/2 = 72 mm.
                innerPlateB = (yb - 2 * boltPL - t) / 2;
                // yp + 1 is the number of friction planes per bolt, so the double-shear flange
                // gets 2.
                flangeBoltNv = 0.9 * Convert.ToDouble(yp + 1) * ZpinjieMu_Y.Bolt_mu * ZpinjieBolt_Y.Bolt_P * 1000;
                // Flange bolts per flange carry the flange's share of axial force, A1/A·N, plus
                // the moment couple M/(h − yt), over one bolt's resistance, plus 1, made even by
                // fun2. Example: 142,045 + 256,410 = 398,455 N over 100,000 gives 4.98, and fun2
                // returns 6.
                int flangeBoltNum = fun2(Math.Abs((designN * A1 / A + designM / (h - yt)) / flangeBoltNv + 1));
                // Outer plate thickness is yt/2 + 3, made even by fun2, with at least 8 mm: yt =
                // 10 gives fun2(8) = 10.
                outerPlateT = fun2(yt / 2 + 3);
                if (outerPlateT < 8) outerPlateT = 8;
                // There are two candidates for the inner plates. The first is yt·yb/(4·b) + 4; the
                // second gives the two inner plates together the outer plate's area. Example:
                // 10.94 gives 12, and 10·200/(2·72) = 13.89 gives 16.
                innerPlateT1 = fun2(yt * yb / 4 / innerPlateB + 4);
                innerPlateT2 = fun2(outerPlateT * yb / 2 / innerPlateB);
                innerPlateT = innerPlateT1;
                // The larger candidate wins, with at least 10 mm, so the example takes 16 mm.
                if (innerPlateT2 > innerPlateT1) innerPlateT = innerPlateT2;
                if (innerPlateT < 10) innerPlateT = 10;
                // The number of flange bolt lines depends on yb. Three lines are treated as a
                // staggered layout, so rows are counted against 2 bolts per row instead of 3.
                if (yb < 260) flangeBoltCols = 2;
                else if (yb > 320) flangeBoltCols = 4;
                else flangeBoltCols = 3;
                // Rows are the ceiling of bolts over lines: 6 bolts in 2 lines give 3 rows.
                if (flangeBoltCols != 3)
                {
                    flangeBoltRows = nn(flangeBoltNum, flangeBoltCols); //翼缘螺栓正方形布置
                }
                else flangeBoltRows = nn(flangeBoltNum, 2); //翼缘螺栓错列布置
                // Web bolts, web plate thickness, pitch and layout repeat the yp == 2 sizing.
                webBoltNv = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                webBoltNum = fun2(Math.Sqrt(Math.Abs(designN * Aw / A * (designN * Aw / A) + designV * designV)) / webBoltNv + 1);
                webPlateT = fun2(t * hh0 / 2 / webPlateH + 2);
                if (webPlateT < 6) webPlateT = 6;
                if (t > webPlateT)
                {
                    maxPitch = 12 * t > 8 * b1 ? 12 * t : 8 * b1;
                }
                else
                {
                    maxPitch = 12 * webPlateT > 8 * b1 ? 12 * webPlateT : 8 * b1;
                }
                webBoltCols = webBoltNum;
                webBoltRows = 1;
                double boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                while (boltLen > webPlateH)
                {
                    webBoltCols--;
                    boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                }
                for (; webPlateH / (webBoltCols - 1) > maxPitch; webBoltCols++) { }
                webBoltRows = nn(webBoltNum, webBoltCols);

                outText += "\r\r43) 翼缘连接板及螺栓计算";
                outText += "\r4根据公式8-52计算单侧翼缘连接所需的高强螺栓数目:";
                outText += "\r8SUB(n,Fc)#=#(SUB(A,F)/A#N+M/(SUB(H,c)-SUB(t,Fc)))/SUBP(N,V,bH);8-52";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算翼缘连接一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(yp + 1) + "*" + ftostr(ZpinjieMu_Y.Bolt_mu) + "*" + ftostr(ZpinjieBolt_Y.Bolt_P) + "#=#" + ftostr(flangeBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,Fc)#=#(" + ftostr(designN * A1 / A / 1000) + "+" + ftostr(designM / (h - yt) / 1000) + ")/(" + ftostr(flangeBoltNv / 1000) + ");";
                }
                outText = outText + "\r4单侧翼缘连接所需的高强螺栓数目为:" + Convert.ToString(flangeBoltNum);
                if (flangeBoltCols != 3)
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行" + Convert.ToString(flangeBoltCols) + "列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows * flangeBoltCols) + "个";
                }
                else
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行错列";
                    outText = outText + ",5数目为" + Convert.ToString(flangeBoltRows * 2) + "个";
                }
                outText += "\r4根据公式8-57计算翼缘外侧拼接连接板的厚度:";
                outText += "\r8SUB(t,1)#=#SUB(t,Fc)/2+2~5;8-57";
                outText = outText + "\r5翼缘外侧拼接连接板厚度取:" + Convert.ToString(Convert.ToInt32(outerPlateT)) + "mm";
                if (!is_simple)
                {
                    outText = outText + "\r8b#=#(" + ftostr(yb) + "-2*" + ftostr(boltPL) + "-" + ftostr(t) + ")/2#=#" + ftostr(innerPlateB) + "mm;";
                }
                outText = outText + "\r4翼缘内侧拼接板的宽度为：" + innerPlateB.ToString("0") + "mm";
                outText += "\r4根据公式8-58计算翼缘内侧拼接连接板的厚度:";
                outText += "\r8t#=#SUB(t,Fc)#SUB(B,c)/(4#b)+3~6;8-58";
                outText = outText + "\r4由公式计算得厚度为:" + Convert.ToString(Convert.ToInt32(innerPlateT1)) + "mm";
                outText = outText + "\r4考虑内侧与外侧拼接连接板截面面积相等取内侧连接板厚度为：" + Convert.ToString(Convert.ToInt32(innerPlateT2)) + "mm";
                outText = outText + "\r5内侧连接板厚度最终取为：" + Convert.ToString(Convert.ToInt32(innerPlateT)) + "mm";
                outText += "\r\r44) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-53计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#ROOT(SUP((SUB(A,w)/A#N),2)+SUP(V,2))/SUBP(N,V,bH);8-53";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算腹板连接处一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(2) + "*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#ROOT(" + ftostr(designN * Aw / A * (designN * Aw / A)) + "+" + ftostr(designV * designV) + ")/(" + ftostr(webBoltNv) + ");";
                }
                outText = outText + "\r5腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum);
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows) + "行" + Convert.ToString(webBoltCols) + "列";
                outText = outText + ",数目为" + Convert.ToString(webBoltCols * webBoltRows) + "个";
                outText += "\r4根据构造确定（考虑以5为模数）连接板的高度:";
                outText = outText + "\r8h#=#" + ftostr(h) + "-2*30-2*" + ftostr(yt) + "#≈#" + ftostr(webPlateH) + "mm;";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                // Net flange area deducts flangeBoltCols holes of diameter b2 across the flange:
                // 2000 − 2·10·24 = 1520 mm² with two lines and b2 = 24.
                flangeNetA = yt * yb - flangeBoltCols * yt * b2;
                // Net area of the flange plates is the outer plate over the full width plus the
                // two inner plates, minus the same hole count through both thicknesses.
                flangePlateNetA = outerPlateT * yb + innerPlateT * innerPlateB * 2 - flangeBoltCols * b2 * (outerPlateT + innerPlateT);
                webNetA = hh0 * t - webBoltCols * t * b1;
                webPlateNetA = webPlateT * 2 * (webPlateH - webBoltCols * b1);
                I0 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                // Column hole inertia adds the flange holes of both flanges, from iif0, to the web
                // holes.
                colHoleI = iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), t, b1) + iif0(flangeBoltCols, h, yt, b2);
                colNetI = I0 - colHoleI;
                colNetW = colNetI * 2 / h;
                // Plate inertia has three parts: two web plates, two outer plates centred at h/2 +
                // outerPlateT/2, and four inner plates centred at h/2 − yt − innerPlateT/2. Ixb
                // adds each plate's parallel-axis term.
                plateI = Ix(webPlateT, webPlateH) * 2 + 2 * Ixb(yb, outerPlateT, h / 2 + outerPlateT / 2) + 4 * Ixb(innerPlateB, innerPlateT, h / 2 - yt - innerPlateT / 2);
                // iif0 places each hole at half the given depth minus half the plate thickness.
                // Passing 2·outerPlateT + h for the outer plates and h − 2·yt for the inner plates
                // puts the holes on each plate's centroid.
                plateHoleI = 2 * iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), webPlateT, b1) + iif0(flangeBoltCols, 2 * outerPlateT + h, outerPlateT, b2) + iif0(flangeBoltCols, h - 2 * yt, innerPlateT, b2);
                plateNetI = plateI - plateHoleI;
                // The plate modulus is measured at the outer face of the outer plates, h/2 +
                // outerPlateT from the axis.
                plateNetW = plateNetI / (h / 2 + outerPlateT);

                outText += "\r\r45)拼接板的校核";
                outText += "\r4(1)净截面积的校核";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,ny)#=#" + ftostr(yb) + "*" + ftostr(yt) + "-" + ftostr(flangeBoltCols) + "*" + ftostr(yt) + "*" + ftostr(b1) + "#=#" + ftostr(flangeNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱单侧翼缘的净截面面积:" + flangeNetA.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nyb)#=#" + ftostr(outerPlateT) + "*" + ftostr(yb) + "+" + ftostr(innerPlateT) + "*" + ftostr(innerPlateB) + "*2-" + ftostr(flangeBoltCols) + "*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT) + ")#=#" + ftostr(flangePlateNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4单侧翼缘拼接板的净截面面积:" + flangePlateNetA.ToString("f3") + "mm²";
                if (flangeNetA < flangePlateNetA)
                {
                    outText += "\r5单侧翼缘拼接板的净截面面积大于柱单侧翼缘的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra单侧翼缘拼接板的净截面面积小于柱单侧翼缘的净截面面积，拼接板净截面面积不满足要求！";
                }
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nw)#=#" + ftostr(hh0) + "*" + ftostr(t) + "-" + ftostr(webBoltCols) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA.ToString("f3") + "mm²";
                if (webNetA < webPlateNetA)
                {
                    outText += "\r5腹板拼接板净截面积大于柱腹板净截面面积，拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板净截面面积小于柱腹板净截面面积，拼接板净截面面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + I0.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW.ToString("f3") + "mm³";
                if (colNetW < plateNetW)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量，拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！";
                }
            }
            else if (yp == 0)
            {
                // The single-shear flange has one friction plane per bolt, half the resistance of
                // the yp == 1 case, so the same forces need more bolts.
                flangeBoltNv = 0.9 * Convert.ToDouble(yp + 1) * ZpinjieMu_Y.Bolt_mu * ZpinjieBolt_Y.Bolt_P * 1000;
                int flangeBoltNum = fun2(Math.Abs((designN * A1 / A + designM / (h - yt)) / flangeBoltNv) + 1);
                // There is only an outer plate, yt + 4 thick, made even, with at least 10 mm: yt =
                // 10 gives fun2(14) = 16.
                outerPlateT = fun2(yt + 4);
                if (outerPlateT < 10) outerPlateT = 10;
                // Bolt lines and rows follow the same yb rule as the double-shear branch.
                if (yb < 260) flangeBoltCols = 2;
                else if (yb > 320) flangeBoltCols = 4;
                else flangeBoltCols = 3;
                if (flangeBoltCols != 3)
                {
                    flangeBoltRows = nn(flangeBoltNum, flangeBoltCols); //翼缘螺栓正方形布置
                }
                else flangeBoltRows = nn(flangeBoltNum, 2); //翼缘螺栓错列布置
                // Web bolts, web plate and pitch repeat the sizing of the other two branches.
                webBoltNv = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                webBoltNum = fun2(Math.Sqrt(Math.Abs(designN * Aw / A * (designN * Aw / A) + designV * designV)) / webBoltNv + 1);
                webPlateT = fun2(t * hh0 / 2 / webPlateH + 2);
                if (webPlateT < 6) webPlateT = 6;
                if (t > webPlateT)
                {
                    maxPitch = 12 * t > 8 * b1 ? 12 * t : 8 * b1;
                }
                else
                {
                    maxPitch = 12 * webPlateT > 8 * b1 ? 12 * webPlateT : 8 * b1;
                }
                webBoltCols = webBoltNum;
                webBoltRows = 1;
                double boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                while (boltLen > webPlateH)
                {
                    webBoltCols--;
                    boltLen = (webBoltCols - 1) * 3 * b1 + 4 * b1;
                }
                for (; webPlateH / (webBoltCols - 1) > maxPitch; webBoltCols++) { }
                webBoltRows = nn(webBoltNum, webBoltCols);

                outText += "\r\r43) 翼缘连接板及螺栓计算";
                outText += "\r4根据公式8-52计算单侧翼缘连接所需的高强螺栓数目:";
                outText += "\r8SUB(n,Fc)#=#(SUB(A,F)/A#N+M/(SUB(H,c)-SUB(t,Fc)))/SUBP(N,V,bH);8-52";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算翼缘连接一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(yp + 1) + "*" + ftostr(ZpinjieMu_Y.Bolt_mu) + "*" + ftostr(ZpinjieBolt_Y.Bolt_P) + "#=#" + ftostr(flangeBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,Fc)#=#(" + ftostr(designN * A1 / A / 1000) + "+" + ftostr(designM / (h - yt) / 1000) + ")/(" + ftostr(flangeBoltNv / 1000) + ");";
                }
                outText = outText + "\r4单侧翼缘连接所需的高强螺栓数目为:" + Convert.ToString(flangeBoltNum);
                if (flangeBoltCols != 3)
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行" + Convert.ToString(flangeBoltCols) + "列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows * flangeBoltCols) + "个";
                }
                else
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows) + "行错列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows * 2) + "个";
                }
                outText += "\r4根据公式8-57计算翼缘外侧拼接连接板的厚度:";
                outText += "\r8SUB(t,1)#=#SUB(t,Fc)/2+2~5;8-57";
                outText = outText + "\r5翼缘外侧拼接连接板厚度取:" + Convert.ToString(Convert.ToInt32(outerPlateT)) + "mm";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";
                outText += "\r\r44) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-53计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#ROOT(SUP((SUB(A,w)/A#N),2)+SUP(V,2))/SUBP(N,V,bH);8-53";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*2.0*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#ROOT(" + ftostr(designN * Aw / A / 1000 * (designN * Aw / A / 1000)) + "+" + ftostr(designV / 1000 * designV / 1000) + ")/(" + ftostr(webBoltNv / 1000) + ");";
                }
                outText = outText + "\r5腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum);
                outText = outText + "\r4根据构造取腹板连接板高度为:" + Convert.ToString(Convert.ToInt32(webPlateH)) + "mm";
                outText += "\r4根据构造确定（考虑以5为模数）连接板的高度:";
                outText = outText + "\r8h#=#" + ftostr(h) + "-2*30-2*" + ftostr(yt) + "#≈#" + ftostr(webPlateH) + "mm;";
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows) + "行" + Convert.ToString(webBoltCols) + "列";
                outText = outText + ",数目为" + Convert.ToString(webBoltCols * webBoltRows) + "个";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                flangeNetA = yt * yb - flangeBoltCols * yt * b2;
                // The outer plate alone carries the flange, so its net area is outerPlateT·yb less
                // the hole strips.
                flangePlateNetA = outerPlateT * yb - flangeBoltCols * b2 * outerPlateT;
                webNetA = hh0 * t - webBoltCols * t * b1;
                webPlateNetA = webPlateT * 2 * (webPlateH - webBoltCols * b1);
                I0 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                colHoleI = iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), t, b1) + iif0(flangeBoltCols, h, yt, b2);
                colNetI = I0 - colHoleI;
                colNetW = colNetI * 2 / h;
                // Without inner plates, the plate inertia is the web pair plus the two outer
                // plates.
                plateI = Ix(webPlateT, webPlateH) * 2 + 2 * Ixb(yb, outerPlateT, h / 2 + outerPlateT / 2);
                plateHoleI = 2 * iiw0(webBoltCols, (webPlateH - 4 * b1) / (webBoltCols - 1), webPlateT, b1) + iif0(flangeBoltCols, 2 * outerPlateT + h, outerPlateT, b2);
                plateNetI = plateI - plateHoleI;
                // The modulus is taken at the outer face of the outer plate, as in the
                // double-shear branch.
                plateNetW = plateNetI / (h / 2 + outerPlateT);

                outText += "\r\r45) 拼接板的校核";
                outText += "\r4(1)净截面积的校核";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,ny)#=#" + ftostr(yt) + "*" + ftostr(yb) + "-" + ftostr(flangeBoltCols) + "*" + ftostr(yt) + "*" + ftostr(b2) + "#=#" + ftostr(flangeNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱单侧翼缘的净截面面积:" + flangeNetA.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nyb)#=#" + ftostr(outerPlateT) + "*" + ftostr(yb) + "-" + ftostr(flangeBoltCols) + "*" + ftostr(outerPlateT) + "*" + ftostr(b2) + "#=#" + ftostr(flangePlateNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4单侧翼缘拼接板的净截面面积:" + flangePlateNetA.ToString("f3") + "mm²";
                if (flangeNetA < flangePlateNetA)
                {
                    outText += "\r5单侧翼缘拼接板的净截面面积大于柱单侧翼缘的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra单侧翼缘拼接板的净截面面积小于柱单侧翼缘的净截面面积，拼接板净截面面积不满足要求！";
                }
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nw)#=#" + ftostr(t) + "*" + ftostr(hh0) + "-" + ftostr(webBoltCols) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA.ToString("f3") + "mm²";
                if (webNetA < webPlateNetA)
                {
                    outText += "\r5腹板拼接板的净截面面积大于柱腹板的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板的净截面面积小于柱腹板的净截面面积，拼接板净截面面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + I0.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW.ToString("f3") + "mm³";
                if (colNetW < plateNetW)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量，拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！";
                }
            }

            #region 等强度设计法(包括抗震设计)

            // In the equal-strength pass, bolt counts come from net-section capacities instead of
            // applied forces, and seismic ultimate-strength checks follow.
            outText += "\r32 等强度设计法(包括抗震设计)";
            int webBoltNum2 = 0;
            int webBoltCols2 = 0;
            int webBoltRows2 = 0;
            int flangeBoltRows2 = 0;
            int flangeBoltCols2 = 0;
            int flangeBoltNum2 = 0;
            double webBoltNv2 = 0;
            double flangeBoltNv2 = 0;
            double webNetA2 = 0;
            double webPlateNetA2 = 0;
            double flangeNetA2 = 0;
            double flangePlateNetA2 = 0;
            double colI2 = 0;
            double colHoleI2 = 0;
            double colNetI2 = 0;
            double colNetW2 = 0;
            double plateI2 = 0;
            double plateHoleI2 = 0;
            double plateNetI2 = 0;
            double plateNetW2 = 0;
            double Mp = 0;//柱的全塑性弯矩
            double Mu1 = 0;
            double Mu2 = 0;
            double Mu3 = 0;
            double Mu4 = 0;
            double Mu = 0;//节点抗弯最大承载力
            double Vu1 = 0;
            double Vu2 = 0;
            double Vu3 = 0;
            double Vu = 0;//节点抗剪最大承载力
            double Vp = 0;
            double holeA = 0;//螺栓孔的削弱面积
            double holeRate = 0;//螺栓孔的削弱率

            // The starting values are the practical pass's net web area and net column modulus.
            // For yp == 2 colNetW reflects only web holes; for the bolted types it also reflects
            // flange holes.
            webNetA2 = webNetA;
            colNetW2 = colNetW;
            outText += "\r41) 先根据实用设计法估算：";
            outText = outText + "\r4柱腹板净截面面积为：" + webNetA2.ToString("f3") + "mm²";
            outText = outText + "\r4柱净截面模量为：" + colNetW2.ToString("f3") + "mm³";

            if (yp == 2)
            {
                outText += "\r4(翼缘坡口焊接，腹板双剪连接，翼缘处焊缝按等强设计，不需计算。)";
                webBoltNv2 = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                // Web bolts are counted so that the net web area at design strength is carried in
                // slip. With 2336 mm², a hypothetical f = 215 and Nv = 100,000 N, this is 5.02 + 1
                // = 6.02, and fun2 gives 8.
                webBoltNum2 = fun2(webNetA2 * ZpinjieF.Mat_f / webBoltNv2 + 1);
                webBoltCols2 = webBoltNum2;
                webBoltRows2 = 1;
                // The layout reuses webPlateH and maxPitch from the practical pass, so the plate
                // size stays fixed and only the bolt arrangement changes.
                double boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                while (boltLen > webPlateH)
                {
                    webBoltCols2--;
                    boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                }
                for (; webPlateH / (webBoltCols2 - 1) > maxPitch; webBoltCols2++) { }
                webBoltRows2 = nn(webBoltNum2, webBoltCols2);

                outText += "\r\r42) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-51计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#SUBP(A,nw,c)#f/SUBP(N,V,bH);8-51";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*2.0*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#" + ftostr(webNetA2 / 1000) + "*" + ftostr(ZpinjieF.Mat_f) + "/(" + ftostr(webBoltNv2 / 1000) + ");";
                }
                outText = outText + "\r4腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum2);
                outText = outText + "\r4根据构造取腹板连接板高度为:" + Convert.ToString(Convert.ToInt32(webPlateH)) + "mm";
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows2) + "行" + Convert.ToString(webBoltCols2) + "列";
                outText = outText + ",,数目为" + Convert.ToString(webBoltCols2 * webBoltRows2) + "个";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                // Net areas and inertias are recomputed with the new layout, replacing the
                // estimates copied in at the start of this pass.
                webNetA2 = hh0 * t - webBoltCols2 * t * b1;
                webPlateNetA2 = webPlateT * 2 * (webPlateH - webBoltCols2 * b1);
                colI2 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                colHoleI2 = iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), t, b1);
                colNetI2 = colI2 - colHoleI2;
                colNetW2 = colNetI2 * 2 / h;
                plateI2 = Ix(webPlateT, webPlateH) * 2;
                plateHoleI2 = 2 * iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), webPlateT, b1);
                plateNetI2 = plateI2 - plateHoleI2;
                plateNetW2 = plateNetI2 * 2 / webPlateH;

                outText += "\r\r43) 拼接板的校核";
                outText += "\r4(1)净截面积的校核";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nw)#=#" + ftostr(t) + "*" + ftostr(hh0) + "-" + ftostr(webBoltCols) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA2.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA) + "#SUP(mm,2);";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA2.ToString("f3") + "mm²";
                if (webNetA2 < webPlateNetA2)
                {
                    outText += "\r5腹板拼接板净截面面积大于柱腹板净截面面积,拼接板净截面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板净截面面积小于柱腹板净截面面积，拼接板净截面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + colI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW2.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW2.ToString("f3") + "mm³";
                if (colNetW2 < plateNetW2)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量，拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！！！";
                }

                // Plastic modulus of the H-section is the flange couple plus the web rectangle:
                // 200·10·390 + 380²·8/4 = 780,000 + 288,800 = 1,068,800 mm³.
                double Wp = yb * yt * (h - yt) + hh0 * hh0 * t / 4;
                Mp = (yb * yt * (h - yt) + hh0 * hh0 * t / 4) * ZpinjieF.Mat_fy;
                // With welded flanges, the ultimate moment is the full flange area at the flange
                // fu times the lever arm h − yt.
                Mu3 = yt * yb * (h - yt) * ZpinjieF_Y.Mat_fu;
                // Vu1 and Vu2 are the ultimate shear of the net web and of the net web plates at
                // fu/√3. Vu3 is the bolt shear over every placed web bolt, where 1.5 = 0.75 × 2
                // shear planes.
                Vu1 = webNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu2 = webPlateNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu3 = 1.5 * webBoltCols2 * webBoltRows2 * ZpinjieBolt.Bolt_a * ZpinjieBolt.Bolt_fu;
                // Vu is the smallest of the three shear values.
                Vu = Vu1;
                if (Vu2 < Vu) Vu = Vu2;
                if (Vu3 < Vu) Vu = Vu3;
                // Shear matching the plastic moment over the storey is 2·Mp/hc with hc back in mm.
                // With a hypothetical fy = 235, Mp = 251,168,000 N·mm, and hc = 3.6 m gives
                // 139,538 N.
                Vp = 2 * Mp / hc / 1000;
                // Hole loss uses the required bolt count webBoltNum2 times b1·t. Example: 6 holes
                // of 22·8 over 7040 mm² gives a ratio of 0.15.
                holeA = b1 * t * webBoltNum2;
                holeRate = holeA / (hh0 * t + 2 * yt * yb);

                outText += "\r44) 抗震设计";
                outText += "\r4(1)柱的全塑性弯矩由公式8-189和公式8-192得：";
                outText += "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
                outText += "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(W,px)#=#" + ftostr(yb) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")+1/4*SUP(" + ftostr(hh0) + ",2)*" + ftostr(t) + "#=#" + ftostr(Wp) + "#SUP(mm,3);";
                    outText = outText + "\r8SUB(M,p)#=#" + ftostr(Wp) + "*" + ftostr(ZpinjieF.Mat_fy) + "#=#" + ftostr(Mp) + "#N.mm;";
                    outText = outText + "\r8SUB(V,p)#=#2.0*" + ftostr(Mp) + "/(" + ftostr(hc) + ")#=#" + ftostr(Vp) + "#N;";
                }
                outText = outText + "\r4柱的全塑性弯矩为" + (Mp / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4对应的抗剪承载力为：" + (Vp / 1000).ToString("f3") + "kN";
                outText += "\r4(2)拼接连接节点的最大承载力的校核：";
                outText += "\r4对弯矩：";
                outText = outText + "\r8SUB(M,u)#=#" + ftostr(yt) + "*" + ftostr(yb) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu3) + "#N.mm;";
                outText = outText + "\r4柱翼缘板的抗拉最大承载力的相应最大弯矩为：" + (Mu3 / 1000000).ToString("f3") + "kN.m";
                // The seismic moment test needs the ultimate moment to be at least 1.2·Mp.
                // Equality passes here (>=), unlike the strict tests of the practical pass.
                if (Mu3 >= 1.2 * Mp)
                {
                    outText += "\r5M<sub>u</sub>>1.2M<sub>p</sub>,节点对弯矩的最大承载力满足抗震要求.";
                }
                else
                {
                    outText += "\raM<sub>u</sub><1.2M<sub>p</sub>,节点对弯矩的最大承载力不满足抗震要求！";
                }
                outText += "\r\r4对剪力：";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(V,u1)#=#(" + ftostr(webNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu1) + "#N;";
                    outText = outText + "\r8SUB(V,u2)#=#(" + ftostr(webPlateNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu2) + "#N;";
                    outText = outText + "\r8SUB(V,u3)#=#0.75*" + ftostr(2) + "*" + ftostr(webBoltCols2) + "*" + ftostr(ZpinjieBolt.Bolt_a) + "*" + ftostr(ZpinjieBolt.Bolt_fu) + "#=#" + ftostr(Vu3) + "#N;";
                }
                outText = outText + "\r4柱腹板净截面面积的抗剪最大承载力为：" + (Vu1 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板拼接板净截面面积的抗剪最大承载力为：" + (Vu2 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板连接高强度螺栓的抗剪最大承载力为：" + (Vu3 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4取三者最小值，得到拼接连接节点抗剪最大承载力为：" + (Vu / 1000).ToString("f3") + "kN";
                // The seismic shear test needs Vu ≥ 1.3·Vp, so the least of the three shear
                // strengths governs.
                if (Vu >= 1.3 * Vp)
                {
                    outText += "\r5V<sub>u</sub>>1.3V<sub>p</sub>,抗剪承载力满足抗震要求.";
                }
                else
                {
                    outText += "\raV<sub>u</sub><1.3V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！";
                }
                outText += "\r\r4(3)螺栓孔对柱截面的削弱率校核";
                outText = outText + "\r4柱的毛截面面积为" + (hh0 * t + 2 * yt * yb).ToString("f3") + "mm²";
                outText = outText + "\r4螺栓孔的削弱面积为：" + holeA.ToString("f3") + "mm²";
                // The hole-loss limit below is strict, so a ratio of exactly 0.25 fails.
                outText = outText + "\r4螺栓孔对柱截面的削弱率为：" + holeRate.ToString("f3");
                //规定螺栓孔削弱面积不容许超过1/4的构件毛截面积。
                if (holeRate < 0.25)
                {
                    outText += "\r5螺栓孔对柱截面的削弱率小于25%，满足要求。";
                }
                else
                {
                    outText += "\ra螺栓孔对柱截面的削弱率大于25%，不满足要求！";
                }
            }
            else if (yp == 1)
            {
                // In this pass the flange bolts carry the flange force from the net modulus at the
                // flange design strength, colNetW2·f/(h − yt), at one or two planes per bolt.
                flangeBoltNv2 = 0.9 * Convert.ToDouble(yp + 1) * ZpinjieMu_Y.Bolt_mu * ZpinjieBolt_Y.Bolt_P * 1000;
                // colNetW2 is still the practical-pass value copied in above, so the flange count
                // depends on that pass's bolt holes, not on this pass's layout.
                flangeBoltNum2 = fun2(colNetW2 * ZpinjieF_Y.Mat_f / (h - yt) / flangeBoltNv2 + 1);
                // Flange bolt lines and rows follow the same yb rule as the practical pass, so
                // they match its flangeBoltCols.
                if (yb < 260) flangeBoltCols2 = 2;
                else if (yb > 320) flangeBoltCols2 = 4;
                else flangeBoltCols2 = 3;
                if (flangeBoltCols2 != 3)
                {
                    flangeBoltRows2 = nn(flangeBoltNum2, flangeBoltCols2);
                }
                else flangeBoltRows2 = nn(flangeBoltNum2, 2);
                webBoltNv2 = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                // Web bolts are counted from the net web area at f, exactly as in the welded
                // branch.
                webBoltNum2 = fun2(webNetA2 * ZpinjieF.Mat_f / webBoltNv2 + 1);
                webBoltCols2 = webBoltNum2;
                webBoltRows2 = 1;
                double boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                while (boltLen > webPlateH)
                {
                    webBoltCols2--;
                    boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                }
                for (; webPlateH / (webBoltCols2 - 1) > maxPitch; webBoltCols2++) { }
                webBoltRows2 = nn(webBoltNum2, webBoltCols2);

                outText += "\r\r42) 翼缘连接板及螺栓计算";
                outText += "\r4根据公式8-50计算单侧翼缘连接所需的高强螺栓数目:";
                outText += "\r8SUB(n,fc)#=#SUBP(W,n,c)#f/((SUB(H,c)-SUB(t,Fc))*SUBP(N,V,bH));8-50";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算翼缘连接一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(yp + 1) + "*" + ftostr(ZpinjieMu_Y.Bolt_mu) + "*" + ftostr(ZpinjieBolt_Y.Bolt_P) + "#=#" + ftostr(flangeBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,fc)#=#" + ftostr(colNetW2 / 1000) + "*" + ftostr(ZpinjieF_Y.Mat_f) + "/((" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(flangeBoltNv2 / 1000) + ");";
                }
                outText = outText + "\r4单侧翼缘连接所需的高强螺栓数目为:" + Convert.ToString(flangeBoltNum2);
                if (flangeBoltCols != 3)
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows2) + "行" + Convert.ToString(flangeBoltCols2) + "列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows2 * flangeBoltCols2) + "个";
                }
                else
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows2) + "行错列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows2 * 2) + "个";
                }
                outText += "\r\r43) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-57计算翼缘外侧拼接连接板的厚度:";
                outText += "\r8SUB(t,1)#=#SUB(t,Fc)/2+2~5;8-57";
                outText = outText + "\r5翼缘外侧拼接连接板厚度取:" + Convert.ToString(Convert.ToInt32(outerPlateT)) + "mm";
                if (!is_simple)
                {
                    outText = outText + "\r8b#=#(" + ftostr(yb) + "-2*" + ftostr(boltPL) + "-" + ftostr(t) + ")/2#=#" + ftostr(innerPlateB) + "MM;";
                }
                outText = outText + "\r4翼缘内侧拼接板的宽度为：" + innerPlateB.ToString("0") + "mm";
                outText += "\r4 根据公式8-58计算翼缘内侧拼接连接板的厚度:";
                outText += "\r8t#=#SUB(t,Fc)#SUB(B,c)/(4#b)+3~6;8-58";
                outText = outText + "\r4由公式计算得厚度为:" + Convert.ToString(Convert.ToInt32(innerPlateT1)) + "mm";
                outText = outText + "\r4考虑内侧与外侧拼接连接板截面面积相等取内侧连接板厚度为：" + Convert.ToString(Convert.ToInt32(innerPlateT2)) + "mm";
                outText = outText + "\r5内侧连接板厚度最终取为：" + Convert.ToString(Convert.ToInt32(innerPlateT)) + "mm";
                outText += "\r4根据公式8-51计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#(SUBP(A,nw,c)#f)/SUBP(N,V,bH);8-51";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*2.0*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#" + ftostr(webNetA2 / 1000) + "*" + ftostr(ZpinjieF.Mat_f) + "/(" + ftostr(webBoltNv2 / 1000) + ");";
                }
                outText = outText + "\r4腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum2);
                outText = outText + "\r4根据构造取腹板连接板高度为:" + Convert.ToString(Convert.ToInt32(webPlateH)) + "mm";
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows2) + "行" + Convert.ToString(webBoltCols2) + "列";
                outText = outText + ",数目为" + Convert.ToString(webBoltCols2 * webBoltRows2) + "个";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                // Recomputed with this pass's bolt counts but with the practical pass's outer and
                // inner plate sizes.
                flangeNetA2 = yt * yb - flangeBoltCols2 * yt * b2;
                flangePlateNetA2 = outerPlateT * yb + innerPlateT * innerPlateB * 2 - flangeBoltCols2 * b2 * (outerPlateT + innerPlateT);
                webNetA2 = hh0 * t - webBoltCols2 * t * b1;
                webPlateNetA2 = webPlateT * 2 * (webPlateH - webBoltCols2 * b1);
                colI2 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                colHoleI2 = iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), t, b1) + iif0(flangeBoltCols2, h, yt, b2);
                colNetI2 = colI2 - colHoleI2;
                colNetW2 = colNetI2 * 2 / h;
                plateI2 = Ix(webPlateT, webPlateH) * 2 + 2 * Ixb(yb, outerPlateT, h / 2 + outerPlateT / 2) + 4 * Ixb(innerPlateB, innerPlateT, h / 2 - yt - innerPlateT / 2);
                plateHoleI2 = 2 * iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), webPlateT, b1) + iif0(flangeBoltCols2, 2 * outerPlateT + h, outerPlateT, b2) + iif0(flangeBoltCols2, h - 2 * yt, innerPlateT, b2);
                plateNetI2 = plateI2 - plateHoleI2;
                plateNetW2 = plateNetI2 / (h / 2 + outerPlateT);

                outText += "\r\r44) 拼接板的校核";
                outText += "\r4(1)净截面积的校核";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,ny)#=#" + ftostr(yt) + "*" + ftostr(yb) + "-" + ftostr(flangeBoltCols2) + "*" + ftostr(yt) + "*" + ftostr(b2) + "#=#" + ftostr(flangeNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱单侧翼缘的净截面面积:" + flangeNetA2.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\rSUB(A,nyb)#=#" + ftostr(outerPlateT) + "*" + ftostr(yb) + "+" + ftostr(innerPlateT) + "*2*" + ftostr(innerPlateB) + "-" + ftostr(flangeBoltCols2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT) + ")*" + ftostr(b2) + "#=#" + ftostr(flangeNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4单侧翼缘拼接板的净截面面积:" + flangePlateNetA2.ToString("f3") + "mm²";
                if (flangeNetA2 < flangePlateNetA2)
                {
                    outText += "\r5单侧翼缘拼接板的净截面面积大于柱单侧翼缘的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra单侧翼缘拼接板的净截面面积小于柱单侧翼缘的净截面面积，拼接板净截面面积不满足要求！";
                }
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nw)#=#" + ftostr(hh0) + "*" + ftostr(t) + "-" + ftostr(webBoltCols2) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA2.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols2) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA2.ToString("f3") + "mm²";
                if (webNetA2 < webPlateNetA2)
                {
                    outText += "\r5腹板拼接板的净截面面积大柱腹板的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板的净截面面积小于柱腹板的净截面面积，拼接板净截面面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + colI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW2.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW2.ToString("f3") + "mm³";
                if (colNetW2 < plateNetW2)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量，拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！";
                }

                double Wp = yb * yt * (h - yt) + hh0 * hh0 * t / 4;
                Mp = (yb * yt * (h - yt) + hh0 * hh0 * t / 4) * ZpinjieF.Mat_fy;
                // Mu1 covers the net outer and inner plates at the flange fu. Each is multiplied
                // by an arm between plate centroids: h + outerPlateT for the outer plates and h −
                // 2·yt − innerPlateT for the inner plates.
                Mu1 = outerPlateT * (yb - flangeBoltCols2 * b2) * ZpinjieF_Y.Mat_fu * (h + outerPlateT) + innerPlateT * (yb - flangeBoltCols2 * b2) * ZpinjieF_Y.Mat_fu * (h - 2 * yt - innerPlateT);
                // The three-line staggered layout counts 2 bolts per row; other layouts count rows
                // × lines.
                if (flangeBoltCols != 3)
                {
                    // Mu2 is the flange bolt shear over all flange bolts times the lever arm h −
                    // yt, where 1.5 = 0.75 × 2 planes.
                    Mu2 = 1.5 * flangeBoltRows2 * flangeBoltCols2 * ZpinjieBolt_Y.Bolt_a * ZpinjieBolt_Y.Bolt_fu * (h - yt);
                    // Mu3 is assigned and also seeds Mu, so the minimum search below starts from
                    // it. It uses 2·b2 per bolt through the flange thickness at fu.
                    Mu = Mu3 = flangeBoltRows2 * flangeBoltCols2 * 2 * b2 * yt * (h - yt) * ZpinjieF_Y.Mat_fu;
                    // Mu4 has the same form as Mu3 but uses the combined thickness of the outer
                    // and inner plates.
                    Mu4 = flangeBoltRows2 * flangeBoltCols2 * 2 * b2 * (outerPlateT + innerPlateT) * (h - yt) * ZpinjieF_Y.Mat_fu;
                }
                else
                {
                    Mu2 = 1.5 * flangeBoltRows2 * 2 * ZpinjieBolt_Y.Bolt_a * ZpinjieBolt_Y.Bolt_fu * (h - yt);
                    Mu = Mu3 = flangeBoltRows2 * 2 * 2 * b2 * yt * (h - yt) * ZpinjieF_Y.Mat_fu;
                    Mu4 = flangeBoltRows2 * 2 * 2 * b2 * (outerPlateT + innerPlateT) * (h - yt) * ZpinjieF_Y.Mat_fu;
                }
                // Mu ends as the least of Mu1 to Mu4.
                if (Mu2 < Mu) Mu = Mu2;
                if (Mu1 < Mu) Mu = Mu1;
                if (Mu4 < Mu) Mu = Mu4;
                Vu1 = webNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu2 = webPlateNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu3 = 1.5 * webBoltCols2 * webBoltRows2 * ZpinjieBolt.Bolt_a * ZpinjieBolt.Bolt_fu;
                Vu = Vu1;
                if (Vu2 < Vu) Vu = Vu2;
                if (Vu3 < Vu) Vu = Vu3;
                Vp = 2 * Mp / hc / 1000;
                holeA = b1 * t * webBoltNum2;
                holeRate = holeA / (hh0 * t + 2 * yt * yb);

                outText += "\r\r45) 抗震设计";
                outText += "\r4(1)柱的全塑性弯矩由公式8-189和公式8-192得：";
                outText += "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
                outText += "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(W,px)#=#" + ftostr(yb) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")+1/4*SUP(" + ftostr(hh0) + ",2)*" + ftostr(t) + "#=#" + ftostr(Wp) + "#SUP(mm,3);";
                    outText = outText + "\r8SUB(M,p)#=#" + ftostr(Wp) + "*" + ftostr(ZpinjieF.Mat_fy) + "#=#" + ftostr(Mp) + "#N.mm;";
                    outText = outText + "\r8SUB(V,p)#=#2.0*" + ftostr(Mp) + "/(" + ftostr(hc) + ")#=#" + ftostr(Vp) + "#N;";
                }
                outText = outText + "\r4柱的全塑性弯矩为" + (Mp / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4对应的抗剪承载力为：" + (Vp / 1000).ToString("f3") + "kN";
                outText += "\r\r4(2)拼接连接节点的最大承载力的校核：";
                outText += "\r4对弯矩：";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(M,u1)#=#" + ftostr(outerPlateT) + "*" + ftostr(yb - flangeBoltCols2 * b2) + "*" + ftostr(ZpinjieF.Mat_fu) + "*" + ftostr(h + outerPlateT) + "+" + ftostr(innerPlateT) + "*" + ftostr(yb - flangeBoltCols2 * b2) + "*" + ftostr(ZpinjieF_Y.Mat_fu) + "* " + ftostr(h - 2 * yt - innerPlateT) + " #=#" + ftostr(Mu1) + "#N.mm;";
                    if (flangeBoltCols != 3)
                    {
                        outText = outText + "\r8SUB(M,u2)#=#0.75*" + ftostr(yp + 1) + "*" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*" + ftostr(ZpinjieBolt_Y.Bolt_a) + "*" + ftostr(ZpinjieF_Y.Mat_fu) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")#=#" + ftostr(Mu2) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u3)#=#" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*2.0*" + ftostr(b2) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu3) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u4)#=#" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*2.0*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT) + ")*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu4) + "#N.mm;";
                    }
                    else
                    {
                        outText = outText + "\r8SUB(M,u2)#=#0.75*" + ftostr(yp + 1) + "*" + ftostr(flangeBoltRows2) + "*2.0*" + ftostr(ZpinjieBolt_Y.Bolt_a) + "*" + ftostr(ZpinjieF_Y.Mat_fu) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")#=#" + ftostr(Mu2) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u3)#=#" + ftostr(flangeBoltRows2) + "*2.0*2.0*" + ftostr(b2) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu3) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u4)#=#" + ftostr(flangeBoltRows2) + "*2.0*2.0*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT) + ")*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu4) + "#N.mm;";
                    }
                }
                outText = outText + "\r4柱翼缘板的边端截面抗拉最大承载力的相应最大弯矩为：" + (Mu3 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘拼接板的净截面抗拉最大承载力的相应最大弯矩为：" + (Mu1 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘连接高强度螺栓的抗剪最大承载力的相应最大弯矩为：" + (Mu2 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘拼接板的边端截面抗拉最大承载力的相应最大弯矩为：" + (Mu4 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4取四者最小值，得到拼接连接节点抗弯最大承载力为：" + (Mu / 1000000).ToString("f3") + "kN.m";
                // The same 1.2·Mp test as the welded branch, now against the least of the four
                // ultimate moments.
                if (Mu >= 1.2 * Mp)
                {
                    outText += "\r5M<sub>u</sub>>1.2M<sub>p</sub>,节点对弯矩的最大承载力满足抗震要求.";
                }
                else
                {
                    outText += "\raM<sub>u</sub><1.2M<sub>p</sub>,节点对弯矩的最大承载力不满足抗震要求！";
                }
                outText += "\r4对剪力：";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(V,u1)#=#(" + ftostr(webNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu1) + "#N;";
                    outText = outText + "\r8SUB(V,u2)#=#(" + ftostr(webPlateNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu2) + "#N;";
                    outText = outText + "\r8SUB(V,u3)#=#0.75*2.0*" + ftostr(webBoltCols2) + "*" + ftostr(ZpinjieBolt.Bolt_a) + "*" + ftostr(ZpinjieBolt.Bolt_fu) + "#=#" + ftostr(Vu3) + "#N;";
                }
                outText = outText + "\r4柱腹板净截面面积的抗剪最大承载力为：" + (Vu1 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板拼接板净截面面积的抗剪最大承载力为：" + (Vu2 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板连接高强度螺栓的抗剪最大承载力为：" + (Vu3 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4取三者最小值，得到拼接连接节点抗剪最大承载力为：" + (Vu / 1000).ToString("f3") + "kN";
                if (Vu >= 1.3 * Vp)
                {
                    outText += "\r5V<sub>u</sub>>1.3V<sub>p</sub>,抗剪承载力满足抗震要求.";
                }
                else
                {
                    outText += "\raV<sub>u</sub><1.3V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！";
                }
                outText += "\r\r4(3)螺栓孔对柱截面的削弱率校核";
                outText = outText + "\r4柱的毛截面面积为" + (hh0 * t + 2 * yt * yb).ToString("f3") + "mm²";
                outText = outText + "\r4螺栓孔的削弱面积为：" + holeA.ToString("f3") + "mm²";
                outText = outText + "\r4螺栓孔对柱截面的削弱率为：" + holeRate.ToString("f3");
                //规定螺栓孔削弱面积不容许超过1/4的构件毛截面积。
                if (holeRate < 0.25)
                {
                    outText += "\r5螺栓孔对柱截面的削弱率小于25%，满足要求。";
                }
                else
                {
                    outText += "\ra螺栓孔对柱截面的削弱率大于25%，不满足要求！！！";
                }
            }
            else if (yp == 0)
            {
                // The single-shear equal-strength branch repeats the yp == 1 steps without inner
                // plates and with one friction plane.
                flangeBoltNv2 = 0.9 * Convert.ToDouble(yp + 1) * ZpinjieMu_Y.Bolt_mu * ZpinjieBolt_Y.Bolt_P * 1000;
                flangeBoltNum2 = fun2(colNetW2 * ZpinjieF_Y.Mat_f / (h - yt) / flangeBoltNv2 + 1);
                if (yb < 260) flangeBoltCols2 = 2;
                else if (yb > 320) flangeBoltCols2 = 4;
                else flangeBoltCols2 = 3;
                if (flangeBoltCols2 != 3)
                {
                    flangeBoltRows2 = nn(flangeBoltNum2, flangeBoltCols2);
                }
                else flangeBoltRows2 = nn(flangeBoltNum2, 2);
                // Web bolts are counted from the net web area at f, as in the other branches of
                // this pass.
                webBoltNv2 = 1.8 * ZpinjieMu.Bolt_mu * ZpinjieBolt.Bolt_P * 1000;
                webBoltNum2 = fun2(webNetA2 * ZpinjieF.Mat_f / webBoltNv2 + 1);
                webBoltCols2 = webBoltNum2;
                webBoltRows2 = 1;
                double boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                while (boltLen > webPlateH)
                {
                    webBoltCols2--;
                    boltLen = (webBoltCols2 - 1) * 3 * b1 + 4 * b1;
                }
                for (; webPlateH / (webBoltCols2 - 1) > maxPitch; webBoltCols2++) { }
                webBoltRows2 = nn(webBoltNum2, webBoltCols2);

                outText += "\r\r42) 翼缘连接板及螺栓计算";
                outText += "\r4根据公式8-50计算单侧翼缘连接所需的高强螺栓数目:";
                outText += "\r8SUB(n,fc)#=#SUBP(W,n,c)#f/((SUB(H,c)-SUB(t,Fc))*SUBP(N,V,bH));8-50";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算翼缘连接一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(yp + 1) + "*" + ftostr(ZpinjieMu_Y.Bolt_mu) + "*" + ftostr(ZpinjieBolt_Y.Bolt_P) + "#=#" + ftostr(flangeBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,fc)#=#" + ftostr(colNetW2 / 1000) + "*" + ftostr(ZpinjieF_Y.Mat_f) + "/((" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(flangeBoltNv2 / 1000) + ");";
                }
                outText = outText + "\r4单侧翼缘连接所需的高强螺栓数目为:" + Convert.ToString(flangeBoltNum2);
                if (flangeBoltCols != 3)
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows2) + "行" + Convert.ToString(flangeBoltCols2) + "列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows2 * flangeBoltCols2) + "个";
                }
                else
                {
                    outText = outText + "\r5通过计算，单侧翼缘螺栓排列为" + Convert.ToString(flangeBoltRows2) + "行错列";
                    outText = outText + ",数目为" + Convert.ToString(flangeBoltRows2 * 2) + "个";
                }
                outText += "\r4根据公式8-57计算翼缘外侧拼接连接板的厚度:";
                outText += "\r8SUB(t,1)#=#SUB(t,Fc)/2+2~5;8-57";
                outText = outText + "\r5翼缘外侧拼接连接板厚度取:" + Convert.ToString(Convert.ToInt32(outerPlateT)) + "mm";
                outText += "\r\r43) 腹板连接板及螺栓计算";
                outText += "\r4根据公式8-51计算腹板一侧所需的高强螺栓数目:";
                outText += "\r8SUB(n,wc)#=#(SUBP(A,nw,c)#f)/SUBP(N,V,bH);8-51";
                outText += "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                outText += "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                outText = outText + "\r8SUBP(N,V,bH)#=#0.9*2.0*" + ftostr(ZpinjieMu.Bolt_mu) + "*" + ftostr(ZpinjieBolt.Bolt_P) + "#=#" + ftostr(webBoltNv / 1000) + "kN;";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(n,wc)#=#" + ftostr(webNetA2) + "*" + ftostr(ZpinjieF.Mat_f) + "/(" + ftostr(webBoltNv2) + ");";
                }
                outText = outText + "\r4腹板一侧所需的高强螺栓数目为:" + Convert.ToString(webBoltNum2);
                outText = outText + "\r4根据构造取腹板连接板高度为:" + Convert.ToString(Convert.ToInt32(webPlateH)) + "mm";
                outText = outText + "\r5通过计算，腹板一侧螺栓排列为" + Convert.ToString(webBoltRows2) + "行" + Convert.ToString(webBoltCols2) + "列";
                outText = outText + ",数目为" + Convert.ToString(webBoltCols2 * webBoltRows2) + "个";
                outText += "\r4根据公式8-60计算腹板拼接板厚度:";
                outText += "\r8SUB(t,3)#=#SUB(t,wc)#SUB(h,wc)/2h+1~3;8-60";
                outText = outText + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(webPlateT)) + "mm";

                flangeNetA2 = yt * yb - flangeBoltCols2 * yt * b2;
                // In single shear the outer plate alone carries the flange, with flangeBoltCols2
                // holes deducted.
                flangePlateNetA2 = outerPlateT * yb - flangeBoltCols2 * b2 * outerPlateT;
                webNetA2 = hh0 * t - webBoltCols2 * t * b1;
                webPlateNetA2 = webPlateT * 2 * (webPlateH - webBoltCols2 * b1);
                colI2 = Ix(yb, h) - Ix(yb - t, h - 2 * yt);
                colHoleI2 = iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), t, b1) + iif0(flangeBoltCols2, h, yt, b2);
                colNetI2 = colI2 - colHoleI2;
                colNetW2 = colNetI2 * 2 / h;
                // Plate inertia without inner plates, as in the practical single-shear branch.
                plateI2 = Ix(webPlateT, webPlateH) * 2 + 2 * Ixb(yb, outerPlateT, h / 2 + outerPlateT / 2);
                plateHoleI2 = 2 * iiw0(webBoltCols2, (webPlateH - 4 * b1) / (webBoltCols2 - 1), webPlateT, b1) + iif0(flangeBoltCols2, 2 * outerPlateT + h, outerPlateT, b2);
                plateNetI2 = plateI2 - plateHoleI2;
                plateNetW2 = plateNetI2 / (h / 2 + outerPlateT);

                outText += "\r\r44) 拼接板的校核";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,ny)#=#" + ftostr(yt) + "*" + ftostr(yb) + "-" + ftostr(flangeBoltCols2) + "*" + ftostr(yt) + "*" + ftostr(b2) + "#=#" + ftostr(flangeNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱单侧翼缘的净截面面积:" + flangeNetA2.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nyb)#=#" + ftostr(outerPlateT) + "*-" + ftostr(flangeBoltCols2) + "*" + ftostr(outerPlateT) + "*" + ftostr(b2) + "#=#" + ftostr(flangeNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4单侧翼缘拼接板的净截面面积:" + flangePlateNetA2.ToString("f3") + "mm²";
                if (flangeNetA2 < flangePlateNetA2)
                {
                    outText += "\r5单侧翼缘拼接板的净截面面积大于柱单侧翼缘的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra单侧翼缘拼接板的净截面面积小于柱单侧翼缘的净截面面积，拼接板净截面面积不满足要求！";
                }
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nw)#=#" + ftostr(hh0) + "*" + ftostr(t) + "-" + ftostr(webBoltCols2) + "*" + ftostr(t) + "*" + ftostr(b1) + "#=#" + ftostr(webNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4柱腹板的净截面面积:" + webNetA2.ToString("f3") + "mm²";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(A,nwb)#=#" + ftostr(webPlateT) + "*2*(" + ftostr(webPlateH) + "-" + ftostr(webBoltCols2) + "*" + ftostr(b1) + ")#=#" + ftostr(webPlateNetA2) + "#SUP(mm,2);";
                }
                outText = outText + "\r4腹板拼接板的净截面面积:" + webPlateNetA2.ToString("f3") + "mm²";
                if (webNetA2 < webPlateNetA2)
                {
                    outText += "\r5腹板拼接板的净截面面积大柱腹板的净截面面积,拼接板净截面面积满足要求。";
                }
                else
                {
                    outText += "\ra腹板拼接板的净截面面积小于柱腹板的净截面面积，拼接板净截面面积不满足要求！";
                }
                outText += "\r\r4(2)拼接板刚性的校核";
                outText = outText + "\r4柱的毛截面惯性矩为:" + colI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱上的螺栓孔截面惯性矩为:" + colHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后柱的净截面惯性矩为:" + colNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4柱的净截面模量为:" + colNetW2.ToString("f3") + "mm³";
                outText = outText + "\r4拼接板的毛截面惯性矩为:" + plateI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板上的螺栓孔截面惯性矩为:" + plateHoleI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4扣除螺栓孔后拼接板的净截面惯性矩为:" + plateNetI2.ToString("f3") + "mm⁴";
                outText = outText + "\r4拼接板的净截面模量为:" + plateNetW2.ToString("f3") + "mm³";
                if (colNetW2 < plateNetW2)
                {
                    outText += "\r5拼接板的净截面模量大于柱的净截面模量,拼接板刚性满足要求。";
                }
                else
                {
                    outText += "\ra拼接板的净截面模量小于柱的净截面模量，拼接板刚性不满足要求！";
                }

                double Wp = yb * yt * (h - yt) + hh0 * hh0 * t / 4;
                Mp = (yb * yt * (h - yt) + hh0 * hh0 * t / 4) * ZpinjieF.Mat_fy;
                // Only the outer plate contributes to Mu1, with the arm h + outerPlateT.
                Mu1 = outerPlateT * (yb - flangeBoltCols2 * b2) * ZpinjieF_Y.Mat_fu * (h + outerPlateT);
                if (flangeBoltCols != 3)
                {
                    // 0.75 × one plane gives half the bolt shear of the double-shear case for the
                    // same bolt count.
                    Mu2 = 0.75 * flangeBoltRows2 * flangeBoltCols2 * ZpinjieBolt_Y.Bolt_a * ZpinjieBolt_Y.Bolt_fu * (h - yt);
                    Mu = Mu3 = flangeBoltRows2 * flangeBoltCols2 * 2 * b2 * yt * (h - yt) * ZpinjieF_Y.Mat_fu;
                    // Mu4 here uses the outer plate thickness alone.
                    Mu4 = flangeBoltRows2 * flangeBoltCols2 * 2 * b2 * outerPlateT * (h - yt) * ZpinjieF_Y.Mat_fu;
                }
                else
                {
                    Mu2 = 0.75 * flangeBoltRows2 * 2 * ZpinjieBolt_Y.Bolt_a * ZpinjieBolt_Y.Bolt_fu * (h - yt);
                    Mu = Mu3 = flangeBoltRows2 * 2 * 2 * b2 * yt * (h - yt) * ZpinjieF_Y.Mat_fu;
                    Mu4 = flangeBoltRows2 * 2 * 2 * b2 * outerPlateT * (h - yt) * ZpinjieF_Y.Mat_fu;
                }
                // Mu becomes the minimum of the four moments, as in the double-shear branch.
                if (Mu2 < Mu) Mu = Mu2;
                if (Mu1 < Mu) Mu = Mu1;
                if (Mu4 < Mu) Mu = Mu4;
                Vu1 = webNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu2 = webPlateNetA2 * ZpinjieF.Mat_fu / Math.Sqrt(3);
                Vu3 = 1.5 * webBoltCols2 * webBoltRows2 * ZpinjieBolt.Bolt_a * ZpinjieBolt.Bolt_fu;
                Vu = Vu1;
                if (Vu2 < Vu) Vu = Vu2;
                if (Vu3 < Vu) Vu = Vu3;
                Vp = 2 * Mp / hc / 1000;
                holeA = b1 * t * webBoltNum2;
                holeRate = holeA / (hh0 * t + 2 * yt * yb);

                outText += "\r\r45) 抗震设计";
                outText += "\r4(1)柱的全塑性弯矩由公式8-189和公式8-192得：";
                outText += "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
                outText += "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(W,px)#=#" + ftostr(yb) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")+1/4*SUP(" + ftostr(hh0) + ",2)*" + ftostr(t) + "#=#" + ftostr(Wp) + "#SUP(mm,3);";
                    outText = outText + "\r8SUB(M,p)#=#" + ftostr(Wp) + "*" + ftostr(ZpinjieF.Mat_fy) + "#=#" + ftostr(Mp) + "#N.mm;";
                    outText = outText + "\r8SUB(V,p)#=#2.0*" + ftostr(Mp) + "/(" + ftostr(hc) + ")#=#" + ftostr(Vp) + "#N;";
                }
                outText = outText + "\r4柱的全塑性弯矩为" + (Mp / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4对应的抗剪承载力为：" + (Vp / 1000).ToString("f3") + "kN";
                outText += "\r\r4(2)拼接连接节点的最大承载力的校核：";
                outText += "\r4对弯矩：";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(M,u1)#=#" + ftostr(outerPlateT) + "*(" + ftostr(yb) + "-" + ftostr(flangeBoltCols2) + "*" + ftostr(b2) + ")*" + ftostr(ZpinjieF.Mat_fu) + "*(" + ftostr(h) + "+" + ftostr(outerPlateT) + ")#=#" + ftostr(Mu1) + "#N.mm;";
                    if (flangeBoltCols2 != 3)
                    {
                        outText = outText + "\r8SUB(M,u2)#=#0.75*" + ftostr(yp + 1) + "*" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*" + ftostr(ZpinjieBolt_Y.Bolt_a) + "*" + ftostr(ZpinjieF_Y.Mat_fu) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")#=#" + ftostr(Mu2) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u3)#=#" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*2.0*" + ftostr(b2) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu3) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u4)#=#" + ftostr(flangeBoltRows2) + "*" + ftostr(flangeBoltCols2) + "*2.0*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT1) + ")*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu4) + "#N.mm;";
                    }
                    else
                    {
                        outText = outText + "\r8SUB(M,u2)#=#0.75*" + ftostr(yp + 1) + "*" + ftostr(flangeBoltRows2) + "*2.0*" + ftostr(ZpinjieBolt_Y.Bolt_a) + "*" + ftostr(ZpinjieF_Y.Mat_fu) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")#=#" + ftostr(Mu2) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u3)#=#" + ftostr(flangeBoltRows2) + "*2.0*2.0*" + ftostr(b2) + "*" + ftostr(yt) + "*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu3) + "#N.mm;";
                        outText = outText + "\r8SUB(M,u4)#=#" + ftostr(flangeBoltRows2) + "*2.0*2.0*" + ftostr(b2) + "*(" + ftostr(outerPlateT) + "+" + ftostr(innerPlateT1) + ")*(" + ftostr(h) + "-" + ftostr(yt) + ")*" + ftostr(ZpinjieF_Y.Mat_fu) + "#=#" + ftostr(Mu4) + "#N.mm;";
                    }
                }
                outText = outText + "\r4柱翼缘板的边端截面抗拉最大承载力的相应最大弯矩为：" + (Mu3 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘拼接板的边端截面抗拉最大承载力的相应最大弯矩为：" + (Mu4 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘拼接板的净截面抗拉最大承载力的相应最大弯矩为：" + (Mu1 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4柱翼缘连接高强度螺栓的抗剪最大承载力的相应最大弯矩为：" + (Mu2 / 1000000).ToString("f3") + "kN.m";
                outText = outText + "\r4取四者最小值，得到拼接连接节点抗弯最大承载力为：" + (Mu / 1000000).ToString("f3") + "kN.m";
                // Ultimate moment at least 1.2·Mp passes, with equality allowed.
                if (Mu >= 1.2 * Mp)
                {
                    outText += "\r5对弯矩的最大承载力满足要求。";
                }
                else
                {
                    outText += "\ra拼接连接节点对弯矩的最大承载力不满足抗震要求！！！";
                }
                outText += "\r4对剪力：";
                if (!is_simple)
                {
                    outText = outText + "\r8SUB(V,u1)#=#(" + ftostr(webNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu1) + "#N;";
                    outText = outText + "\r8SUB(V,u2)#=#(" + ftostr(webPlateNetA2) + "*" + ftostr(ZpinjieF.Mat_fu) + ")/ROOT(3)#=#" + ftostr(Vu2) + "#N;";
                    outText = outText + "\r8SUB(V,u3)#=#0.75*2.0*" + ftostr(webBoltCols2) + "*" + ftostr(ZpinjieBolt.Bolt_a) + "*" + ftostr(ZpinjieBolt.Bolt_fu) + "#=#" + ftostr(Vu3) + "#N;";
                }
                outText = outText + "\r4柱腹板净截面面积的抗剪最大承载力为：" + (Vu1 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板拼接板净截面面积的抗剪最大承载力为：" + (Vu2 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4柱腹板连接高强度螺栓的抗剪最大承载力为：" + (Vu3 / 1000).ToString("f3") + "kN";
                outText = outText + "\r4取三者最小值，得到拼接连接节点抗剪最大承载力为：" + (Vu / 1000).ToString("f3") + "kN";
                if (Vu >= 1.3 * Vp)
                {
                    outText += "\r5V<sub>u</sub>>1.3V<sub>p</sub>,抗剪承载力满足抗震要求.";
                }
                else
                {
                    outText += "\raV<sub>u</sub><1.3V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！";
                }
                outText += "\r\r4(3)螺栓孔对柱截面的削弱率校核";
                outText = outText + "\r4柱的毛截面面积为" + (hh0 * t + 2 * yt * yb).ToString("f3") + "mm²";
                outText = outText + "\r4螺栓孔的削弱面积为：" + holeA.ToString("f3") + "mm²";
                outText = outText + "\r4螺栓孔对柱截面的削弱率为：" + holeRate.ToString("f3");
                //规定螺栓孔削弱面积不容许超过1/4的构件毛截面积。
                if (holeRate < 0.25)
                {
                    outText += "\r5螺栓孔对柱截面的削弱率小于25%，满足要求。";
                }
                else
                {
                    outText += "\ra螺栓孔对柱截面的削弱率大于25%，不满足要求！";
                }
            }
            #endregion

            // The whole report is one string whose lines are separated by \r alone.
            return outText;
        }
        /// <summary>
        /// Second moment of a t-wide, h-deep rectangle about its own centroid, t·h³/12. Ix(200,
        /// 400) = 1,066,666,667 mm⁴.
        /// </summary>
        private double Ix(double t, double h)
        {
            double Ix = t * h * h * h / 12;
            return Ix;
        }
        /// <summary>
        /// Adds the parallel-axis term t·h·x² for a rectangle whose centroid lies x from the axis.
        /// OutText uses it for flange plates outside and inside the column flanges.
        /// </summary>
        private double Ixb(double t, double h, double x)
        {
            double Ix = t * h * h * h / 12 + t * h * x * x;
            return Ix;
        }
        /// <summary>
        /// Rounds a length to whole millimetres and then up to the next multiple of 5, so the
        /// result is never below the rounded input. OutText uses it only for the web plate height.
        /// </summary>
        private double fun5(double x)
        {
            // Rounds to the nearest whole millimetre first (an exact .5 goes up).
            x =Math.Floor(x + 0.5);
            // y is the last digit: 312 gives y = 2 and 315, 317 gives y = 7 and 320. A value
            // already on a multiple of ten, such as 310, gives y = 0 and is returned unchanged.
            double y = x - Math.Floor(x / 10) * 10;
            // y/5 is zero only when the last digit y is 0, so any other digit enters this block.
            if (y / 5 != 0)
            {
                // Digits 1 to 5 go to the decade plus 5, so 312 and 315 both give 315. Digits 6 to
                // 9 go to the next decade.
                if (y / 5 <= 1) x = Math.Floor(x / 10) * 10 + 5;
                else x = (Math.Floor(x / 10) + 1) * 10;
            }
           return x;
        }
        /// <summary>
        /// Ceiling division with a minimum of 1: it counts up to the smallest i ≥ 1 with i·mm ≥ nw.
        /// nn(6, 4) = 2, nn(7, 3) = 3 and nn(0, 4) = 1. mm must be positive whenever nw ≥ 1, or the
        /// loop never ends.
        /// </summary>
        private int nn(int nw, int mm)
        {
            int i = 1;
            while (i * mm < nw)
            {
                i++;
            }
            return i;
        }
        /// <summary>
        /// Second moment of one line of mm holes, each a t × d0 strip, at spacing dm, placed
        /// symmetrically about the axis. Callers double it for two web plates.
        /// </summary>
        private double iiw0(int mm, double dm, double t, double d0)//腹板上螺栓孔的截面惯性矩
        {
            double a;
            // mm / 2 == mm / 2.0 is true only for even mm, because integer division drops the
            // half: 5 / 2 = 2 against 2.5.
            if (mm / 2 == mm / 2.0)
            {
                // For an even count the innermost pair sits at ±dm/2. This term covers one of
                // them, the loop adds the rest of that side at dm/2 + j·dm, and the doubling adds
                // the mirror side.
                a = t * d0 * d0 * d0 / 12 + t * d0 * (dm / 2) * (dm / 2);
                for (int j = 1; j < mm / 2; j++)
                {
                    a = a + t * d0 * d0 * d0 / 12 + t * d0 * (dm / 2 + j * dm) * (dm / 2 + j * dm);
                }
                a = 2 * a;
            }
            else
            {
                // For an odd count there is one hole on the axis and pairs at ±j·dm. Example with
                // mm = 3 and dm = 116: 2·(t·d0³/12 + t·d0·116²) + t·d0³/12.
                a = 0;
                for (int j = 1; j <= mm / 2; j++)
                {
                    a = a + t * d0 * d0 * d0 / 12 + t * d0 * (j * dm) * (j * dm);
                }
                a = 2 * a;
                a += t * d0 * d0 * d0 / 12;
            }

            return a;
        }
        /// <summary>
        /// Turns a real value into an even integer by rounding t + 1.999 to the nearest integer and
        /// dropping any odd remainder. Examples: 3.38 → 5.379 → 5 → 4; 6.75 → 8.749 → 9 → 8; 6.0 →
        /// 7.999 → 8; 4.98 → 6.979 → 7 → 6.
        /// </summary>
        public int fun2(double t)
        {
            // Convert.ToInt32 rounds to the nearest integer, not down, and throws
            // OverflowException for infinity or NaN, such as a ratio after a zero divisor.
            int y = System.Convert.ToInt32(t + 1.999) / 2 * 2;
            return y;
        }
        /// <summary>
        /// Second moment of hole strips in flange-type plates. Each hole is d0 wide and t thick,
        /// centred h/2 − t/2 from the axis, and counted mm times per flange and twice for the two
        /// flanges; h is the depth to the plate's outer face.
        /// </summary>
        private double iif0(int mm, double h, double t, double d0)//翼缘上螺栓孔的截面惯性矩
        {
            double a = d0 * t * t * t / 12 + t * d0 * (h / 2 - t / 2) * (h / 2 - t / 2);
            a = a * 2 * mm;
            return a;
        }
        //n列 mm行
        private double m1x(int mm, int n, double dm, double d0)
        {
            double sum1 = 0, sum3 = 0, sum4 = 0, a;
            // A single row (mm == 1) returns 0 before any sum is formed.
            if (mm == 1) a = 0;
            else
            {
                // Integer versus double halves separate even mm from odd mm, as in iiw0.
                if (mm / 2 == mm / 2.0)
                {
                    // For even mm the rows sit at ±(dm/2 + dm·j). With mm = 4 and dm = 80 the
                    // squared distances summed are 40² and 120², and they are doubled for both
                    // sides.
                    for (int j = 0; j < mm / 2; j++)
                    {
                        sum3 = sum3 + (dm / 2 + dm * j) * (dm / 2 + dm * j);
                    }
                    sum3 = 2 * sum3;
                }
                else//mm除以2的余数为1
                {
                    for (int j = 0; j < mm / 2; j++)
                    {
                        sum3 = sum3 + dm * j * dm * j;
                    }
                    sum3 = 2 * sum3;
                }
                sum3 = sum3 * n;
                if (n / 2 == n / 2.0)
                {
                    for (int j = 0; j < n / 2; j++)
                    {
                        sum4 = sum4 + (3 * d0 / 2 + 3 * d0 * j) * (3 * d0 / 2 + 3 * d0 * j);
                        sum1 = sum1 + 3 * d0 / 2 + 3 * d0 * j;
                    }
                    sum4 = 2 * sum4;
                }
                else//n除以2的余数为1
                {
                    for (int j = 0; j <= n / 2; j++)
                    {
                        sum3 = sum3 + 3 * d0 * j * 3 * d0 * j;
                        sum1 = sum1 + 3 * d0 * j;
                    }
                    sum4 = 2 * sum4;
                }
                sum4 = m * sum4;
                a = sum1 / (sum3 + sum4);

            }
            return a;
        }
        private double m1y(int mm, int n, double dm, double d0)
        {
            double sum1 = 0, sum3 = 0, sum4 = 0, a;
            // A single column (n == 1) returns 0. Otherwise sum1 collects the plain row distances
            // alongside their squares.
            if (n == 1)
            {
                a = 0;
            }
            else
            {
                if (mm / 2 == mm / 2.0)
                {
                    for (int j = 0; j < mm / 2; j++)
                    {
                        sum3 = sum3 + (dm / 2 + dm * j) * (dm / 2 + dm * j);
                        sum1 = sum1 + dm / 2 + dm * j;
                    }
                    sum3 = 2 * sum3;
                }
                else//mm除以2的余数为1
                {
                    for (int j = 0; j < mm / 2; j++)
                    {
                        sum3 = sum3 + dm * j * dm * j;
                        sum1 = sum1 + dm * j;
                    }
                    sum3 = 2 * sum3;
                }
                sum3 = sum3 * n;
                if (n / 2 == n / 2.0)
                {
                    for (int j = 0; j < n / 2; j++)
                    {
                        sum4 = sum4 + (3 * d0 / 2 + 3 * d0 * j) * (3 * d0 / 2 + 3 * d0 * j);
                    }
                    sum4 = 2 * sum4;
                }
                else//n除以2的余数为1
                {
                    for (int j = 0; j <= n / 2; j++)
                    {
                        sum3 = sum3 + 3 * d0 * j * 3 * d0 * j;
                    }
                    sum4 = 2 * sum4;
                }
                sum4 = m * sum4;
                a = sum1 / (sum3 + sum4);
            }
            return a;
        }
        /// <summary>
        /// Returns 1 when the resultant of a horizontal component Mw·m1x and a vertical component
        /// v/(nm·nn) + Mw·m1y exceeds Nvbh, and 0 otherwise.
        /// </summary>
        private int nsmax(int nm, int nn, double Mw, double v, double d0, double Nvbh, double dm)
        {
            int a;
            // Both components are squared and summed, so the test compares squares with Nvbh² and
            // needs no root.
            double sum1 = Mw * m1x(nm, nn, dm, d0) * Mw * m1x(nm, nn, dm, d0) + ((v / nm / nn) + Mw * m1y(nm, nn, dm, d0)) * ((v / nm / nn) + Mw * m1y(nm, nn, dm, d0));
            double sum2 = Nvbh * Nvbh;
            // Equality with the capacity counts as within it and returns 0.
            if (sum1 <= sum2) a = 0;
            else a = 1;
            return a;
        }
    }
}
