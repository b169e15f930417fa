/*
 * Reads the inputs for a rigid joint between an H-section steel beam and a column from an XML
 * string into public fields, then turns them into a marked-up calculation report. The constructor
 * fills the geometry, load, bolt and material fields, and OutText reads only those fields plus the
 * steelStruc bolt, friction and material objects it builds from them, so construction must come
 * first. OutText checks the flange butt weld and then takes one of two branches by splice type: a
 * fillet-welded web, sized by a common formula and by an iterative precise method, or a
 * friction-bolted web splice that sizes the plate and bolt layout. Each branch ends with a seismic
 * capacity check. The private helpers supply section inertias, plate-height rounding, column
 * counts and the bolt lever-arm sum.
 */
using System;
using System.Windows.Documents;
using System.IO;
using System.Data.SQLite;
using System.Xml;

namespace Commond.MajorClass
{
    /// <summary>
    /// Holds one joint's inputs as public fields and produces the report text from them; nothing
    /// here is static except the number formatters.
    /// </summary>
    public class gangjieData
    { 
        //腹板拼接处理----------
        public double lh, lt, lyb, lyt, v, m, lm, kd;
        /// <summary>
        /// Zero-based codes read from the XML: lcl material index, fp splice type (0 single shear,
        /// 1 double shear, 2 welded), fx bolt grade (0 is 8.8, anything else 10.9), fd bolt size
        /// from M16 to M30 as 0 to 5, fm friction-surface treatment 0 to 3.
        /// </summary>
        public int lcl, fp, fx, fd, fm;

        /// <summary>
        /// Formats an integer in decimal with no separators, for example 12 gives "12".
        /// </summary>
        public static string itostr(int a)
        {
            string s;
            s = a.ToString("d");
            return s;
        }
        /// <summary>
        /// Formats a number for the formula lines of the report: plain three-decimal text in the
        /// middle range, "0" for near-zero, otherwise mantissa times a SUP(10,n) power term, with
        /// negatives wrapped in brackets so they read correctly inside an expression.
        /// </summary>
        public static string ftostr(double a)
        {
            string s;
            // Both bounds are exclusive, so exactly 10000 or 0.0001 falls through to the exponent
            // form; 1234.5 gives "1234.500".
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            { s = a.ToString("f3"); }
            else if (Math.Abs(a) < 0.00000000000000000001)
            { s = "0"; }
            else
            {
                // Example: 12345 formats as "1.2345e+004", the split on 'e' gives "1.2345" and
                // "+004", and Convert.ToInt32 turns "+004" into 4, so the result is
                // "1.2345*SUP(10,4)".
                s = a.ToString("e4");
                string[] sArry;
                sArry = s.Split('e');
                int i;
                i = Convert.ToInt32(sArry[1]);
                s = sArry[0] + "*SUP(10," + i.ToString() + ")";
            }
            // Applied after every branch, so -2.5 becomes "(-2.500)" and -12345 becomes
            // "(-1.2345*SUP(10,4))".
            if (a < 0)
            { s = "(" + s + ")"; }
            return s;
        }
        /// <summary>
        /// Same idea as ftostr but with a wider plain range and the raw "e4" text instead of SUP
        /// markup or brackets, for example 1.5E9 gives "1.5000e+009".
        /// </summary>
        public static string ftostr_s(double a)
        {
            string s;
            if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
            { s = a.ToString("f3"); }
            else if (Math.Abs(a) < 0.00000000000000000001)
            { s = "0"; }
            else
            { s = a.ToString("e4"); }
            return s;
        }

        /*读参数*/
        public gangjieData(string xmlData)
        {
            // Streams the XML and reacts only to element nodes by name, so element order and
            // nesting do not matter; any element that is missing leaves its field at the default
            // 0.
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    string s1 = xmlReader.Name;
                    switch (s1)
                    {
                        case "H型钢梁柱刚接节点":
                            // The splice type comes from the Type attribute of the root element;
                            // an unknown value leaves fp unchanged, which is 0 (single shear) on a
                            // fresh object.
                            switch (xmlReader["Type"])
                            {
                                case "单剪":
                                    fp = 0; break;
                                case "双剪":
                                    fp = 1; break;
                                case "双面角焊缝":
                                    fp = 2; break;
                            }
                            break;
                        case "H":
                            lh = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "Ft":
                            lt = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "B":
                            lyb = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "Bt":
                            lyt = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "B_Name":
                            // ReadString takes the element's text content; a size outside the six
                            // listed leaves fd at its default 0, which is then reported as the
                            // first bolt size.
                            switch (xmlReader.ReadString())
                            {
                                case "M16":
                                    fd = 0; break;
                                case "M20":
                                    fd = 1; break;
                                case "M22":
                                    fd = 2; break;
                                case "M24":
                                    fd = 3; break;
                                case "M27":
                                    fd = 4; break;
                                case "M30":
                                    fd = 5; break;
                                default:
                                    break;
                            }
                            break;
                        case "B_Type":
                            switch (xmlReader.ReadString())
                            {
                                case "喷砂(丸)":
                                    fm = 0; break;
                                case "喷砂(丸)后涂无机富锌漆":
                                    fm = 1; break;
                                case "喷砂(丸)后生赤锈":
                                    fm = 2; break;
                                case "钢丝刷除浮锈或干净轧制表面":
                                    fm = 3; break;
                                default:
                                    break;
                            }
                            break;
                        case "B_Grade":
                            // Only the exact text "8.8" selects grade 8.8; any other text,
                            // including an empty one, selects 10.9.
                            if (xmlReader.ReadString() == "8.8") { fx = 0; }
                            else { fx = 1; }
                            break;
                        case "材料信息":
                            // mat_No in the XML is one-based, so 1 is stored as 0; OutText adds
                            // the 1 back before passing it to steelStruc.
                            lcl = Convert.ToInt32(xmlReader["mat_No"]) - 1; break;
                        case "V":
                            v = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "M":
                            m = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "M2":
                            lm = Convert.ToDouble(xmlReader.ReadString()); break;
                        case "Span":
                            kd = Convert.ToDouble(xmlReader.ReadString()); break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the whole report as one string in which each line starts with "\r" and a
        /// one-character style code; as used here 2 marks headings, 4 body text, 5 results, 8
        /// formula lines and a failed checks. Formula lines use '#' for spacing, SUB/SUBP/SUP/ROOT
        /// markup and end with ";" plus the equation number. When is_simple is true the
        /// substituted-number lines are left out, but every check and all sizing still run.
        /// </summary>
        public string OutText(bool is_simple)//计算结果输出
        {
            string ls = "";
            ls = ls + "\r4计算依据是《钢结构连接节点设计手册(第二版)》以及《钢结构设计规范  GB50017-2003》";
            string bm = "M16";
            double bg = 8.8;
            // fx is mapped back to the grade number that is passed to steelStruc.bolt and printed;
            // any code other than 0 or 1 keeps 8.8.
            switch (fx)
            {
                case 0:
                    bg = 8.8; break;
                case 1:
                    bg = 10.9; break;
            }
            // steelStruc takes one-based indices, hence fd+1, lcl+1 and fm+1; the bolt object
            // supplies the name, diameter, pretension, effective area and ultimate strength used
            // below.
            steelStruc.bolt bo = new steelStruc.bolt(fd + 1, bg);
            bm = bo.Bolt_name;
            steelStruc.boltMu bm1 = new steelStruc.boltMu(lcl + 1, fm + 1);
            // m1 and m2 use the same material and differ only in the thickness passed: web
            // thickness for m1 and flange thickness for m2. m1 supplies the fillet-weld, shear,
            // yield and ultimate values; m2 supplies the butt-weld value and the material name
            // that is printed.
            steelStruc.matF m1 = new steelStruc.matF(lcl + 1, lt, 2);//钢梁腹板牌号
            steelStruc.matF m2 = new steelStruc.matF(lcl + 1, lyt, 2);//钢梁翼缘牌号
            //已知参数部分
            ls = ls + "\r2已知参数";
            ls = ls + "\r4\r4钢梁截面参数:";
            ls = ls + "\r4截面高度:" + Convert.ToString(lh) + "mm";
            ls = ls + "\r4腹板厚度:" + Convert.ToString(lt) + "mm";
            ls = ls + "\r4翼缘宽度" + Convert.ToString(lyb) + "mm";
            ls = ls + "\r4翼缘厚度:" + Convert.ToString(lyt) + "mm";
            ls = ls + "\r4材料:" + m2.Mat_name;
            ls = ls + "\r4\r4连接节点处的内力:";
            ls = ls + "\r4剪力:" + Convert.ToString(v) + "kN";
            ls = ls + "\r4另端弯矩:" + Convert.ToString(lm) + "kN.m";
            ls = ls + "\r4弯矩:" + Convert.ToString(m) + "kN.m";
            ls = ls + "\r4\r4钢梁腹板拼接参数:";
            switch (fp)
            {
                case 0:
                    ls = ls + "\r4腹板拼接类型:单剪"; break;
                case 1:
                    ls = ls + "\r4腹板拼接类型:双剪"; break;
                case 2:
                    ls = ls + "\r4腹板拼接类型:双面角焊缝连接"; break;
            }
            // The bolt size, grade and friction lines apply only to the two bolted splice types.
            if (fp != 2)
            {
                ls = ls + "\r4螺栓直径为:" + bm + ",螺栓性能等级" + Convert.ToString(bg) + "级";
                switch (fm)
                {
                    case 0:
                        ls = ls + "\r4摩擦面处理方式:喷砂(丸)"; break;
                    case 1:
                        ls = ls + "\r4摩擦面处理方式:喷砂(丸)后涂无机富锌漆"; break;
                    case 2:
                        ls = ls + "\r4摩擦面处理方式:喷砂(丸)后生赤锈"; break;
                    case 3:
                        ls = ls + "\r4摩擦面处理方式:钢丝刷除浮锈或干净轧制表面"; break;
                }
                ls = ls + "\r4摩擦面抗滑移系数:" + Convert.ToString(bm1.Bolt_mu);
            }
            ls = ls + "\r4\r4钢梁翼缘坡口焊接(使用引弧板)";
            ls = ls + "\r4\r4其他信息:";
            ls = ls + "\r4梁净跨长度(一般指为梁两端所连接的柱内缘间的净长度):" + kd.ToString("f3") + "m";
            //输出计算结果
            ls = ls + "\r2节点计算";
            // fp 2 is the fillet-welded web; single and double shear both go to the bolted branch
            // below.
            if (fp == 2)
            {
                //H型钢梁柱刚接节点1
                int nwf = 0;
                double ff1;
                double zm1 = 0;
                double jz1 = 0;
                double jxu1 = 0;
                double hw1 = 0;
                // Clear span converted from m to mm, used as l0 in the end-moment formulas and for
                // the plastic shear Vp.
                double ll1 = kd * 1000;

                double tw1 = lt;
                // The thickness used for the 1.5·√t minimum weld size is the web thickness, the
                // same value as tw1.
                double tfg = lt;
                double phm1 = 0;

                ls = ls + "\r41 常用设计法:";
                ls = ls + "\r\r41)梁翼缘焊缝强度";
                ls = ls + "\r4梁翼缘与柱相连的完全焊透的坡口对接焊缝的强度，当采用引弧板施焊时，采用公式8-67计算:";
                ls = ls + "\r8σ#=#M/(SUB(h,0b)#SUB(b,Fb)#SUB(t,Fb))#≤#SUBP(f,t,w)#(or#SUBP(f,c,w));8-67";
                // Flange butt-weld stress in N/mm², with M turned to N·mm and lever arm h−tf.
                // Example: M=200, h=400, tf=16, b=200 gives 200e6/(384·200·16) ≈ 162.76 MPa.
                ff1 = m * 1000000.0 / (lh - lyt) / lyb / lyt;
                if (!is_simple) { ls = ls + "\r8σ#=#" + ftostr(m) + "*" + ftostr(1000000) + "/((" + ftostr(lh) + "-" + ftostr(lyt) + ")*" + ftostr(lyb) + "*" + ftostr(lyt) + ")#=#" + ftostr(ff1) + "#Mpa;"; }
                ls = ls + "\r5梁翼缘对接焊缝的强度σ=" + ff1.ToString("f3") + "Mpa";
                ls = ls + "\r4梁翼缘对接焊缝的强度设计值f=" + m2.Mat_ftw.ToString("f3") + "Mpa";
                if (Math.Abs(ff1) > m2.Mat_ftw)
                {ls = ls + "\raσ>f,梁翼缘对接焊缝强度不够！";}
                else{ls = ls + "\r5σ≤f,梁翼缘对接焊缝强度满足。";}
                ls = ls + "\r\r42)梁腹板或连接板与柱连接焊缝强度";
                // Weld length is the web height less two 30 mm corner allowances and two assumed
                // 10 mm weld sizes; for h=400 and tf=16 this gives 400−32−60−20 = 288 mm.
                hw1 = lh - 2 * lyt - 2 * 30 - 2 * 10;
                ls = ls + "\r4角焊缝的计算长度可取腹板高度减去两倍倒角再减去两倍的焊缝尺寸，其中倒角值取30mm，焊缝高度暂取10mm。";
                if (!is_simple) {ls = ls + "\r8SUB(l,w)#=#" + ftostr(lh) + "-2*" + ftostr(lyt) + "-2*30-2*10#=#" + ftostr(hw1) + "#mm;"; }
                ls = ls + "\r4因此，角焊缝计算长度为:" + hw1.ToString("0") + "mm";
                ls = ls + "\r4梁腹板或连接板与柱连接的双面角焊缝的焊脚尺寸分别根据下列三个公式计算,最后取较大值";
                // Web area hw·tw; formula 8-68b sizes the weld so that it carries a quarter of the
                // web's shear capacity per throat, giving hw·tw·fv/(4·0.7·hw·ffw).
                phm1 = hw1 * lt;
                zm1 = v * 1000.0 / 2 / 0.7 / hw1 / m1.Mat_ffw;
                jxu1 = phm1 * m1.Mat_fv / 4 / 0.7 / hw1 / m1.Mat_ffw;
                jz1 = (m + lm) * 1000000.0 / 2 / 0.7 / hw1 / m1.Mat_ffw / ll1;
                double ym1 = zm1;
                if (jxu1 > ym1) ym1 = jxu1;
                if (jz1 > ym1) ym1 = jz1;
                // Convert.ToInt32 rounds to the nearest integer (ties to even), so adding 1 before
                // converting gives the next size up in most cases: a maximum of 5.3 gives 6, 5.6
                // gives 7 and 5.5 gives 6.
                nwf = Convert.ToInt32(ym1 + 1);
                ls = ls + "\r8SUB(h,f)#=#V/(2*0.7#SUB(l,w)#SUBP(f,f,w));8-68a";
                ls = ls + "\r8SUB(h,f)#=#SUB(A,n)#w#SUB(f,v)/(4*0.7#SUB(l,w)#SUBP(f,f,w));8-68b";
                ls = ls + "\r8SUB(h,f)#=#(SUBP(M,L,b)+SUBP(M,R,b))/(2*0.7#SUB(l,w)#SUBP(f,f,w)#SUB(l,0));8-68c";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(h,fa)#=#(" + ftostr(v * 1000) + ")/(2*0.7*" + ftostr(hw1) + "*" + ftostr(m1.Mat_ffw) + ")#=#" + ftostr(zm1) + "#mm;";
                    ls = ls + "\r8SUB(h,fb)#=#(" + ftostr(phm1) + "*" + ftostr(m1.Mat_fv) + ")/(4*0.7*" + ftostr(hw1) + "*" + ftostr(m1.Mat_ffw) + ")#=#" + ftostr(jxu1) + "mm;";
                    ls = ls + "\r8SUB(h,fc)#=#(" + ftostr(m * 1000000) + "+" + ftostr(lm * 1000000) + ")/(2*0.7*" + ftostr(hw1) + "*" + ftostr(m1.Mat_ffw) + "*" + ftostr(ll1) + ")#=#" + ftostr(jz1) + "mm;";
                }
                ls = ls + "\r4根据公式8-68a计算出的焊脚尺寸为:" + zm1.ToString("0") + "mm";
                ls = ls + "\r4根据公式8-68b计算出的焊脚尺寸为:" + jxu1.ToString("0") + "mm";
                ls = ls + "\r4根据公式8-683计算出的焊脚尺寸为:" + jz1.ToString("0") + "mm";
                ls = ls + "\r5梁腹板或连接板与柱相连的双面角焊缝的焊脚尺寸取为:" + nwf.ToString("0") + "mm";
                // The minimum size 1.5·√t is enforced by raising nwf; for t=10 this is 4.74, so
                // any nwf of 4 or less becomes Convert.ToInt32(5.74) = 6.
                if (nwf < 1.5 * Math.Sqrt(tfg))
                {
                    nwf = Convert.ToInt32(1.5 * Math.Sqrt(tfg) + 1);
                    ls = ls + "\r5焊脚尺寸小于较厚焊件厚度平方根的1.5倍，考虑构造要求，取为:" + nwf.ToString("0") + "mm";
                }
                // The upper limit 1.2·tw only prints a warning; nwf is not reduced and is still
                // used in the seismic check.
                if (nwf > 1.2 * tw1)
                {
                    ls = ls + "\ra焊脚尺寸大于较薄焊件厚度的1.2倍，不满足构造要求！需要调整截面。";
                }
                double tzz = 0;
                double mf1 = 0;
                double mf1ww = 0;
                double mf1ff = 0;
                double mbb = 0;
                double mfff = 0;
                double pm1 = 0;
                double pm1ww = 0;
                double tf = 0;
                double bta1 = 0;
                double beta1 = 0;
                double eeff = 0;
                int durw = 0;
                ls = ls + "\r4\r42 精确设计法";
                ls = ls + "\r4将翼缘的对接焊缝的长度换算成等效的角焊缝长度，采用公式8-69计算:";
                // Converts the flange butt weld into an equivalent fillet width by the ratio of
                // the two weld strengths, so flange and web welds can be treated as one
                // fillet-weld group.
                tzz = lyb * m2.Mat_ftw / m1.Mat_ffw;
                ls = ls + "\r8SUBP(b,we,c)#=#SUB(b,Fb)#(SUBP(f,t,w)/SUBP(f,f,w));8-69";
                if (!is_simple) { ls = ls + "\r8SUBP(b,we,c)#=#" + ftostr(lyb) + "*(" + ftostr(m2.Mat_ftw) + "/" + ftostr(m1.Mat_ffw) + ")#=#" + ftostr(tzz) + "mm;"; }
                ls = ls + "\r4梁翼缘和腹板各自的截面惯性矩分配作用于梁端的弯矩，根据公式8-70和8-74计算:";
                ls = ls + "\r8SUBP(M,we,c)#=#(SUBP(I,wF,w)/SUBP(I,w,c))#M;8-70";
                ls = ls + "\r8SUBP(M,ww,c)#=#(SUB(I,ww)/SUBP(I,w,c))#M;8-74";
                ls = ls + "\r4先根据梁柱板件厚度初步确定腹板连接处角焊缝的焊脚尺寸：";
                // Starting weld size 1.5·√t + 2 rounded to an integer; t=10 gives 6.74 and so 7
                // mm.
                durw = Convert.ToInt32(1.5 * Math.Sqrt(tfg) + 2);
                ls = ls + "\r8SUB(h,f)#=#1.5*ROOT(" + ftostr(tfg) + ")+2#=#" + ftostr(durw) + "mm;";
                ls = ls + "\r4根据这个初步确定的焊脚尺寸计算焊缝强度，若不够则增加焊脚尺寸，迭代计算至满足强度条件或构造条件。";
                // Inertia of the two equivalent flange welds: each is a tzz-wide, tf-deep
                // rectangle whose centre lies (h−tf)/2 from the neutral axis, with the
                // parallel-axis term added by Ixb.
                pm1ww = 2 * Ixb(tzz, lyt, (lh - lyt) / 2);
                // Section modulus of the flange welds, taken at the beam's extreme fibre h/2.
                pm1 = pm1ww / lh * 2;

                int flag = 0;
                do
                {
                    // The web welds are two throat-thickness rectangles (0.7·hf wide) spanning the
                    // web less 30 mm at each end; their modulus is taken at the weld ends
                    // h/2−tf−30.
                    mbb = 2 * Ix(0.7 * durw, lh - 2 * lyt - 2 * 30);
                    mf1 = mbb / (lh / 2 - lyt - 30);
                    mf1ww = pm1ww + mbb;
                    // M is shared between flange welds and web welds in proportion to their
                    // inertias, which changes on every pass as the web weld grows.
                    mf1ff = pm1ww / mf1ww * m * 1000000;
                    mfff = mbb / mf1ww * m * 1000000;
                    tf = mf1ff / pm1;
                    beta1 = mfff / mf1;
                    // The shear stress uses the weld length hw1 from the common method, not the
                    // length used for the web-weld inertia above.
                    bta1 = v * 1000 / 2 / 0.7 / durw / hw1;
                    // Combined stress with the 1.22 strength factor dividing the normal stress;
                    // only this value decides the loop, while the flange-weld stress is only
                    // reported.
                    eeff = Math.Sqrt((beta1 / 1.22) * (beta1 / 1.22) + bta1 * bta1);
                    ls = ls + "\r\r4====令腹板连接处的角焊缝尺寸为" + durw.ToString("0") + "mm====";
                    ls = ls + "\r4梁翼缘等效角焊缝的截面惯性矩为:" + pm1ww.ToString("f3") + "mm⁴";
                    ls = ls + "\r4梁腹板角焊缝的截面惯性矩为:" + mbb.ToString("f3") + "mm⁴";
                    ls = ls + "\r4梁翼缘等效角焊缝分担的弯矩为:" + (mf1ff / 1000000).ToString("f3") + "kN.m";
                    ls = ls + "\r4梁腹板角焊缝分担的弯矩为:" + (mfff / 1000000).ToString("f3") + "kN.m";
                    if (!is_simple)
                    {
                        ls = ls + "\r\r41)梁翼缘等效角焊缝的强度";
                        ls = ls + "\r4根据公式8-71计算:";
                        ls = ls + "\r8SUB(σ,M)#=#SUBP(M,wF,c)/SUBP(W,wF,c)#≤#SUB(β,f)#SUBP(f,f,w);8-71";
                        ls = ls + "\r8SUB(σ,M)#=#" + ftostr(mf1ff) + "/(" + ftostr(pm1) + ")#=#" + ftostr(tf) + "#Mpa;";
                        ls = ls + "\r4梁翼缘等效角焊缝的强度为:" + tf.ToString("f3") + "Mpa";
                        ls = ls + "\r4梁翼缘角焊缝的强度设计值为(考虑正面角焊缝强度增强系数1.22):" + (1.22 * m1.Mat_ffw).ToString("f3") + "Mpa";
                        if (Math.Abs(tf) > 1.22 * m1.Mat_ffw)
                        { ls = ls + "\r4σ>f，梁翼缘等效角焊缝强度不够！"; }
                        else
                        { ls = ls + "\r4σ≤f,梁翼缘等效角焊缝强度满足。"; }

                        ls = ls + "\r\r42)梁腹板角焊缝的强度";
                        ls = ls + "\r4梁腹板角焊缝的强度可按下列公式计算：";
                        ls = ls + "\r8SUB(σ,M)#=#SUBP(M,ww,c)/SUBP(W,ww,c)#≤#SUB(β,f)#SUBP(f,f,w);8-75";
                        ls = ls + "\r8SUB(τ,V)#=#V/(2*0.7#SUB(h,f)#SUB(l,w))#≤#SUBP(f,f,w);8-76";
                        ls = ls + "\r8SUB(σ,fs)#=#ROOT(SUB(SUP(σ,M)/SUP(β,f),2)+SUP(τ,2))#≤#SUBP(f,f,w);8-77";
                        ls = ls + "\r8SUB(σ,M)#=#" + ftostr(mfff) + "/(" + ftostr(mf1) + ")#=#" + ftostr(beta1) + "#Mpa;";
                        ls = ls + "\r8SUB(τ,V)#=#" + ftostr(v * 1000) + "/(2*0.7*" + ftostr(durw) + "*" + ftostr(hw1) + ")#=#" + ftostr(bta1) + "#Mpa;";
                        ls = ls + "\r8SUB(σ,fs)#=#ROOT(SUP(" + ftostr(beta1) + "/1.2,2)+SUP(" + ftostr(bta1) + ",2))#=#" + ftostr(eeff) + "#Mpa;";
                        ls = ls + "\r4梁腹板角焊缝的正应力为:" + beta1.ToString("f3") + "Mpa";
                        ls = ls + "\r4梁腹板角焊缝的切应力为:" + bta1.ToString("f3") + "Mpa";
                        ls = ls + "\r4两者综合作用的强度为:" + eeff.ToString("f3") + "Mpa";
                        ls = ls + "\r4梁腹板角焊缝强度设计值为:" + m1.Mat_ffw.ToString("f3") + "Mpa";
                    }
                    // On failure the size grows by 1 mm, and the loop continues only while the new
                    // size stays below 1.2·tw. For tw=10 this tries 7 up to 11 mm: after 11 fails,
                    // 12 is not below 12, so the loop ends with flag still 0.
                    if (Math.Abs(eeff) > m1.Mat_ffw)
                    {
                        ls = ls + "\r4计算发现焊缝强度不够，需要增加角焊缝尺寸再计算。";
                        durw += 1;
                    }
                    else
                    { ls = ls + "\r4梁腹板角焊缝应力小于抗拉强度设计值，强度满足。取角焊缝焊脚尺寸为" + durw.ToString("0") + "mm"; flag = 1; break; }

                } while (eeff > m1.Mat_ffw && durw < 1.2 * tw1);
                // flag is set only when a size passed, so 0 means every size tried was too weak.
                if (flag == 0)
                { ls = ls + "\ra满足构造条件情况下的角焊缝焊脚尺寸不能满足要求强度要求！"; }
                else
                {
                    ls = ls + "\r5腹板连接处最终角焊缝尺寸确定为" + durw.ToString("0") + "mm";
                    ls = ls + "\r5焊缝应力为:" + eeff.ToString("f3") + "Mpa";
                }

                //H型钢梁柱刚接节点2
                ls = ls + "\r2抗震校核";
                double ax2_mp = 0;
                double jlp_u = 0;
                double hl2_vp = 0;
                double mp11_u = 0;
                double mp12_u = 0;
                double mp_u = 0;
                double vu2 = 0;

                // Plastic section modulus: the flanges' b·tf·(h−tf) plus a quarter of the web's
                // (h−2tf)²·tw.
                jlp_u = lyb * lyt * (lh - lyt) + 0.25 * (lh - 2 * lyt) * (lh - 2 * lyt) * lt;
                ax2_mp = jlp_u * m1.Mat_fy;
                // Plastic shear 2·Mp/l0, the shear produced when both beam ends reach Mp over the
                // clear span.
                hl2_vp = 2 * ax2_mp / ll1;
                ls = ls + "\r\r41)梁的全塑性弯矩";
                ls = ls + "\r4根据公式8-189和公式8-192计算梁的全塑性弯矩:";
                ls = ls + "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
                ls = ls + "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
                if (!is_simple) {
                    ls = ls + "\r8SUB(W,px)#=#" + ftostr(lyb) + "*" + ftostr(lyt) + "*(" + ftostr(lh) + "-" + ftostr(lyt) + ")+1/4*SUP((" + ftostr(lh) + "-2*" + ftostr(lyt) + "),2)*" + ftostr(lt) + "#=#" + ftostr(jlp_u) + "#SUP(mm,3);";
                    ls = ls + "\r8SUB(M,p)#=#" + ftostr(jlp_u) + "*" + ftostr(m1.Mat_fy) + "#=#" + ftostr(ax2_mp) + "N.mm;";
                    ls = ls + "\r8SUB(V,p)#=#2.0*" + ftostr(ax2_mp) + "/(" + ftostr(ll1) + ")#=#" + ftostr(hl2_vp) + "N;";
                }
                ls = ls + "\r4梁的全塑性弯矩为" + (ax2_mp / 1000000.0).ToString("f3") + "kN.m";
                ls = ls + "\r4对应的抗剪承载力为：" + (hl2_vp / 1000.0).ToString("f3") + "kN";
                ls = ls + "\r\r42)节点最大承载力校核：";

                // Ultimate moment of the beam end section using fu, with the web height reduced by
                // the two 30 mm corner allowances.
                mp11_u = lyt * lyb * m1.Mat_fu * (lh - lyt) + 0.25 * (lh - 2 * lyt - 2 * 30) * lt * m1.Mat_fu * (lh - 2 * lyt - 2 * 30);
                // Ultimate moment of the welds, using the weld size nwf from the common method,
                // not the size found by the iterative method.
                mp12_u = lyt * lyb * m1.Mat_fu * (lh - lyt) + 0.175 * (nwf - 1) * hw1 * hw1 * m1.Mat_fu * 2 / Math.Sqrt(3);
                // The joint's ultimate moment is the smaller of the section and weld values, and
                // it must reach at least 1.2·Mp.
                mp_u = mp11_u < mp12_u ? mp11_u : mp12_u;
                ls = ls + "\r4根据截面计算抗弯最大承载力和翼缘完全焊透的坡口对接焊缝和腹板双面角焊缝的抗弯最大承载力:";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(M,u1)#=#" + ftostr(lyt) + "*" + ftostr(lyb) + "*" + ftostr(m1.Mat_fu) + "*(" + ftostr(lh) + "-" + ftostr(lyt) + ")+1/4*SUP((" + ftostr(lh) + "-2*" + ftostr(lyt) + "-2*30),2)*" + ftostr(lt) + "*" + ftostr(m1.Mat_fu) + "#=#" + ftostr(mp11_u) + "N.mm;";
                    ls = ls + "\r8SUB(M,u2)#=#" + ftostr(lyt) + "*" + ftostr(lyb) + "*" + ftostr(m1.Mat_fu) + "*(" + ftostr(lh) + "-" + ftostr(lyt) + ")+1/4*0.7*SUP(" + ftostr(hw1) + ",2)*(" + ftostr(nwf) + "-10)*" + ftostr(m1.Mat_fu) + "*2.0/ROOT(3)#=#" + ftostr(mp12_u) + "N.mm;";
                }
                ls = ls + "\r4梁端截面的抗弯最大承载力为：" + (mp11_u / 1000000.0).ToString("f3") + "kN.m";
                ls = ls + "\r4翼缘完全焊透的坡口对接焊缝和腹板双面角焊缝的抗弯最大承载力为：" + (mp12_u / 1000000.0).ToString("f3") + "kN.m";
                ls = ls + "\r4取较小值，得到连接节点抗弯最大承载力为：" + (mp_u / 1000000.0).ToString("f3") + "kN.m";
                if (mp_u >= 1.2 * ax2_mp)
                {
                    ls = ls + "\r5M<sub>u</sub>>1.2M<sub>p</sub>,节点对弯矩的最大承载力满足抗震要求！";
                }
                else
                {
                    ls = ls + "\raM<sub>u</sub><1.2M<sub>p</sub>,节点对弯矩的最大承载力不满足抗震要求！";
                }
                // Ultimate shear of the two web fillet welds (2·0.7 = 1.4 throats) at fu/√3, which
                // must reach at least 1.4·Vp.
                vu2 = 1.4 * nwf * hw1 * m1.Mat_fu / Math.Sqrt(3);
                ls = ls + "\r4根据截面计算最大抗剪承载力:";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(V,u)#=#2*0.7* " + ftostr(hw1) + "*" + ftostr(nwf) + "*" + ftostr(m1.Mat_fu) + "/ROOT(3)#=#" + ftostr(vu2) + "#N;";
                }
                ls = ls + "\r4抗剪最大承载力为：" + (vu2 / 1000.0).ToString("f3") + "kN";
                if (vu2 >= 1.4 * hl2_vp)
                {
                    ls = ls + "\r5V<sub>u</sub>>1.4V<sub>p</sub>,抗剪承载力满足抗震要求！";
                }
                else
                {
                    ls = ls + "\raV<sub>u</sub><1.4V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！！！";
                }
            }
            else//螺栓拼接
            {
                int a1m = 0;
                int a1n = 0;
                int a1v = 0;
                int am = 0;
                int av = 0;
                double a1hl = 0;
                double hl1_v0 = kd * 1000;
                double fv = 0;
                // Bolt hole diameter taken as bolt diameter plus 2 mm; all pitch, edge and
                // net-section values below are multiples of it.
                double h4_t = bo.Bolt_d + 2;
                double a3_9 = lh - 2 * lyt;
                double a13_b = 0;
                double a18_R = 0;
                // Splice plate height: the web clear height less two 30 mm allowances, rounded up
                // to a multiple of 5 by fun5.
                double b2_5 = fun5(lh - 2 * 30 - 2 * lyt);
                double bzo = 0;
                a1hl = m * 1000000 / (lh - lyt) / lyb / lyt;
                ls = ls + "\r4采用常用设计法，计算过程如下:";
                ls = ls + "\r\r41)梁翼缘焊缝强度";
                ls = ls + "\r4梁翼缘与柱相连的完全焊透的坡口对接焊缝的强度，当采用引弧板施焊时，采用公式8-67计算:";
                ls = ls + "\r8σ#=#M/(SUB(h,0b)#SUB(b,Fb)#SUB(t,Fb))#≤#SUBP(f,t,w)#(or#SUBP(f,c,w));8-67";
                if (!is_simple) { ls = ls + "\r8σ#=#" + ftostr(m) + "*" + ftostr(1000000) + "/((" + ftostr(lh) + "-" + ftostr(lyt) + ")*" + ftostr(lyb) + "*" + ftostr(lyt) + ")#=#" + ftostr(a1hl) + "#Mpa;"; }
                ls = ls + "\r5梁翼缘对接焊缝强度为:" + a1hl.ToString("f3") + "Mpa";
                if (Math.Abs(a1hl) > m2.Mat_ftw) { ls = ls + "\raσ>f,梁翼缘对接焊缝强度不够！"; }
                else { ls = ls + "\r5σ≤f,梁翼缘对接焊缝强度满足。"; }
                ls = ls + "\r\r42)腹板拼接处高强螺栓计算";
                ls = ls + "\r4根据构造确定（考虑以5为模数）连接板的高度:";
                ls = ls + "\r8h#=#" + ftostr(lh) + "-2*30-2*" + ftostr(lyt) + "#≈#" + ftostr(b2_5) + "mm;";
                if (fp == 0)
                {
                    // Single-shear plate thickness tw·h1/h2 + 3, with at least 8 mm. Example:
                    // tw=10, h1=368, h2=310 gives 11.87+3 = 14.87, stored as 15.
                    a18_R = lt * a3_9 / b2_5 + 3;
                    ls = ls + "\r4根据公式8-36计算腹板拼接板厚度:";
                    ls = ls + "\r8t#=#SUB(t,w)#SUB(h,1)/SUB(h,2)+2~4;8-36";
                    if (!is_simple) { ls = ls + "\r8t#=#" + ftostr(lt) + "*" + ftostr(a3_9) + "/(" + ftostr(b2_5) + ")+3.0#=#" + ftostr(a18_R) + "mm;"; }
                    if (a18_R < 8) { a18_R = 8; ls = ls + "\r4连接板厚度不宜小于8mm。"; }
                    ls = ls + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(a18_R)) + "mm";
                    // The value is truncated to a whole mm by rounding to nearest, so later
                    // net-section and spacing values use the printed integer thickness.
                    a18_R = Convert.ToInt32(a18_R);
                }
                else
                {
                    // Double-shear plates come in pairs, so each one takes half the web:
                    // tw·h1/(2·h2) + 2, with at least 6 mm.
                    a18_R = lt * a3_9 / (2 * b2_5) + 2;
                    ls = ls + "\r4根据公式8-35计算腹板拼接板厚度:";
                    ls = ls + "\r8t#=#SUB(t,w)#SUB(h,1)/(2#SUB(h,2))+1~3;8-35";
                    if (!is_simple) { ls = ls + "\r8t#=#" + ftostr(lt) + "*" + ftostr(a3_9) + "/(" + ftostr(b2_5) + ")+2.0#=#" + ftostr(a18_R) + "mm;"; }
                    if (a18_R < 6) { a18_R = 6; ls = ls + "\r4连接板厚度不宜小于6mm。"; }
                    ls = ls + "\r5腹板拼接板厚度取:" + Convert.ToString(Convert.ToInt32(a18_R)) + "mm";
                    a18_R = Convert.ToInt32(a18_R);
                }
                // Maximum bolt pitch is the smaller of 12 times the thinner plate and 8 hole
                // diameters; the thinner plate is chosen by comparing tw with the plate thickness.
                if (lt < a18_R) { a13_b = 12 * lt <= 8 * h4_t ? 12 * lt : 8 * h4_t; ls = ls + "\r4腹板厚度小于连接板厚度，因此高强螺栓最大间距取12倍腹板厚度和8倍螺栓孔径中的较小值:" + a13_b.ToString() + "mm"; }
                else { a13_b = 12 * a18_R <= 8 * h4_t ? 12 * a18_R : 8 * h4_t; ls = ls + "\r4连接板厚度小于腹板厚度，因此高强螺栓最大间距取12倍连接板厚度和8倍螺栓孔径中的较小值:" + a13_b.ToString() + "mm"; }
                //求fv
                fv = 0.9 * Convert.ToDouble(fp + 1) * bm1.Bolt_mu * bo.Bolt_P * 1000;
                bzo = a3_9 * lt * 0.85;
                // Bolt counts for shear alone and for half the estimated net web shear capacity
                // (0.85 of the gross web area); the +1 before Convert.ToInt32 rounds up in most
                // cases.
                a1v = Convert.ToInt32(v * 1000 / fv + 1);
                a1n = Convert.ToInt32(bzo * m1.Mat_fv / 2 / fv + 1);
                av = a1n > a1v ? a1n : a1v;
                // Count for the end moments over the clear span, with an exact ceiling; av ends as
                // the largest of the three counts.
                a1m = Convert.ToInt32(Math.Ceiling((m + lm) * 1000000 / hl1_v0 / fv));
                av = av > a1m ? av : a1m;
                ls = ls + "\r4分别根据公式8-8a,8-8b,8-8c计算腹板连接一侧所需的高强度螺栓数目:";
                ls = ls + "\r8SUB(n,wb)#=#V/SUBP(N,V,bH);8-8(a)";
                ls = ls + "\r8SUB(n,wb)#=#SUB(A,nw)#SUB(f,v)/(2#SUBP(N,V,bH));8-8(b)";
                ls = ls + "\r8SUB(n,wb)#=#(SUBP(M,L,b)+SUBP(M,R,b))/(SUB(l,0)#SUBP(N,V,bH));8-8(c)";
                ls = ls + "\r4根据《钢结构连接节点设计手册》表3-16中式3-68计算一个高强螺栓抗剪承载力:";
                ls = ls + "\r8SUBP(N,V,bH)#=#0.9#SUB(n,f)#μ#P;3-68";
                ls = ls + "\r8SUBP(N,V,bH)#=#0.9*" + ftostr(fp + 1) + "*" + ftostr(bm1.Bolt_mu) + "*" + ftostr(bo.Bolt_P) + "#=#" + ftostr(fv / 1000.0) + "kN;";
                ls = ls + "\r4螺栓数未知，腹板净截面面积按下式估算:";
                ls = ls + "\r8SUB(A,nw)#=#0.85*" + ftostr(a3_9) + "*" + ftostr(lt) + "#=#" + ftostr(0.85 * a3_9 * lt) + "#SUP(mm,2);";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(n,wb)#=#" + ftostr(v * 1000) + "/(" + ftostr(fv) + ")#=#" + ftostr(a1v) + ";";
                    ls = ls + "\r8SUB(n,wb)#=#" + ftostr(bzo) + "*" + ftostr(m1.Mat_fv) + "/(2*" + ftostr(fv) + ")#=#" + ftostr(a1n) + ";";
                    ls = ls + "\r8SUB(n,wb)#=#(" + ftostr(m * 1000000) + "+" + ftostr(lm * 1000000) + ")/(" + ftostr(hl1_v0) + "*" + ftostr(fv) + ")#=#" + ftostr(a1m) + ";";
                }
                ls = ls + "\r4根据公式8-8a计算的螺栓数目为：" + Convert.ToString(a1v);
                ls = ls + "\r4根据公式8-8b计算的螺栓数目为：" + Convert.ToString(a1n);
                ls = ls + "\r4根据公式8-8c计算的螺栓数目为：" + Convert.ToString(a1m);
                ls = ls + "\r4取它们的最大值得腹板一侧所需的高强螺栓数目为:" + Convert.ToString(av);
                am = av;
                // a1hl is reused here as the height a column of am bolts needs: pitch 3 holes
                // between bolts plus 2 holes of edge distance at each end, that is (am−1)·3d0 +
                // 4d0.
                a1hl = (am - 1) * 3 * h4_t + 4 * h4_t;

                // Removes rows until the bolt column fits in the plate. Example with d0=22, av=6
                // and h2=310: 6 rows need 418, 5 need 352 and 4 need 286, so am becomes 4.
                while (a1hl > b2_5) { am = am - 1; a1hl = (am - 1) * 3 * h4_t + 4 * h4_t; }
                // Adds rows while the spacing h2/(am−1) exceeds the maximum pitch; with 4 rows,
                // 310/3 = 103.3 is within a limit of 120, so nothing changes. With one row the
                // division by zero gives infinity and forces a second row.
                while (b2_5 / (am - 1) > a13_b) { am = am + 1; }
                // Number of bolt columns is av divided by rows, rounded up; 6 bolts in 4 rows
                // gives 2 columns, that is 8 bolts on one side.
                a1hl = nn(av, am);
                a3_9 = a3_9 * lt - am * lt * h4_t;
                a1n = Convert.ToInt32(a3_9 * m1.Mat_fv / 2 / fv + 1);
                ls = ls + "\r4连接板高度为:" + Convert.ToString(Convert.ToInt32(b2_5)) + "mm";
                ls = ls + "\r5综合考虑螺栓数目和构造要求，腹板一侧螺栓排列为" + Convert.ToString(am) + "行" + Convert.ToString(a1hl) + "列";
                ls = ls + "\r5数目为" + Convert.ToString(am * a1hl) + "个";

                //H型钢梁柱螺栓拼接节点2
                ls = ls + "\r2抗震校核";
                double ax2_mp = 0;
                double wn46_vp = 0;
                double hl2_vp = 0;
                double bm2_mu = 0;
                double bm46_v = 0;
                double bn46_v = 0;
                double hl4_v = 0;
                double hl5_v = 0;
                wn46_vp = lyb * lyt * (lh - lyt) + 0.25 * (lh - 2 * lyt) * (lh - 2 * lyt) * lt;
                ax2_mp = wn46_vp * m1.Mat_fy;
                hl2_vp = 2 * ax2_mp / hl1_v0;
                ls = ls + "\r\r41)梁的全塑性弯矩";
                ls = ls + "\r4由公式8-189和公式8-192得：";
                ls = ls + "\r8SUB(M,p)#=#SUB(W,p)#SUB(f,y);8-189";
                ls = ls + "\r8SUB(W,px)#=#B#SUB(t,F)#(H-SUB(t,F))+1/4#SUP((H-2#SUB(t,F)),2)#SUB(t,w);8-192";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(W,px)#=#" + ftostr(lyb) + "*" + ftostr(lyt) + "*(" + ftostr(lh) + "-" + ftostr(lyt) + ")+1/4*SUP((" + ftostr(lh) + "-2*" + ftostr(lyt) + "),2)*" + ftostr(lt) + "#=#" + ftostr(wn46_vp) + "#SUP(mm,3);";
                    ls = ls + "\r8SUB(M,p)#=#" + ftostr(wn46_vp) + "*" + ftostr(m1.Mat_fy) + "#=#" + ftostr(ax2_mp) + "N.mm;";
                    ls = ls + "\r8SUB(V,p)#=#2.0*" + ftostr(ax2_mp) + "/(" + ftostr(hl1_v0) + ")#=#" + ftostr(hl2_vp) + "#N;";
                }
                ls = ls + "\r4梁的全塑性弯矩为" + (ax2_mp / 1000000.0).ToString("f3") + "kN.m";
                ls = ls + "\r4对应的抗剪承载力为：" + (hl2_vp / 1000.0).ToString("f3") + "kN";
                ls = ls + "\r\r42)节点最大承载力校核：";
                // Ultimate moment of the flange welds plus the bolt group; BoltMu adds each bolt's
                // ultimate shear times its distance from the middle of the bolt column, using a
                // 3·d0 pitch.
                bm2_mu = lyt * lyb * m1.Mat_fu * (lh - lyt) + BoltMu(am, 3 * h4_t, h4_t, bo.Bolt_a, bo.Bolt_fu);
                ls = ls + "\r4翼缘完全焊透的坡口对接焊缝和腹板高强度螺栓的抗弯最大承载力为：" + (bm2_mu / 1000000.0).ToString("f3") + "kN.m";
                if (bm2_mu >= 1.2 * ax2_mp)
                {
                    ls = ls + "\r5Mu>1.2Mp,节点对弯矩的最大承载力满足抗震要求！";
                }
                else
                {
                    ls = ls + "\raMu<1.2Mp,节点对弯矩的最大承载力不满足抗震要求！";
                }

                // Ultimate shear of the beam web and of the splice plate, each on its net section
                // after removing one hole per row, at fu/√3.
                bn46_v = (lh - 2 * lyt - am * h4_t) * lt * m1.Mat_fu / Math.Sqrt(3);
                bm46_v = (b2_5 - am * h4_t) * a18_R * m1.Mat_fu / Math.Sqrt(3);
                // Ultimate shear of all the bolts, 0.75·Ae·fu per bolt per shear plane with fp+1
                // planes.
                hl4_v = 0.75 * Convert.ToDouble(fp + 1) * am * a1hl * bo.Bolt_a * bo.Bolt_fu;
                // The governing ultimate shear is the smallest of web, plate and bolts, and it
                // must reach at least 1.4·Vp.
                hl5_v = bn46_v;
                if (bm46_v < hl5_v) { hl5_v = bm46_v; }
                if (hl4_v < hl5_v) { hl5_v = hl4_v; }
                ls = ls + "\r4对剪力：";
                if (!is_simple)
                {
                    ls = ls + "\r8SUB(V,u1)#=#(" + ftostr(lh) + "-2.0*" + ftostr(lyt) + "-" + ftostr(am) + "*" + ftostr(h4_t) + ")*" + ftostr(lt) + "*" + ftostr(m1.Mat_fu) + "/ROOT(3)#=#" + ftostr(bn46_v) + "#N;";
                    ls = ls + "\r8SUB(V,u2)#=#(" + ftostr(b2_5) + "-" + ftostr(am) + "*" + ftostr(h4_t) + ")*" + ftostr(a18_R) + "*" + ftostr(m1.Mat_fu) + "/ROOT(3)#=#" + ftostr(bm46_v) + "#N;";
                    ls = ls + "\rSUB(V,u3)#=#0.75*" + ftostr(fp + 1) + "*" + ftostr(a1hl * am) + "*" + ftostr(bo.Bolt_a) + "*" + ftostr(bo.Bolt_fu) + "#=#" + ftostr(hl4_v) + "#N;";
                }
                ls = ls + "\r4梁腹板净截面面积的抗剪最大承载力为：" + (bn46_v / 1000.0).ToString("f3") + "kN";
                ls = ls + "\r4连接板净截面及的抗剪最大承载力为：" + (bm46_v / 1000.0).ToString("f3") + "kN";
                ls = ls + "\r4腹板连接中高强度螺栓的抗剪最大承载力为：" + (hl4_v / 1000.0).ToString("f3") + "kN";
                ls = ls + "\r4取较小值，抗剪最大承载力为" + (hl5_v / 1000.0).ToString("f3") + "kN";

                if (hl5_v >= 1.4 * hl2_vp)
                {
                    ls = ls + "\r5V<sub>u</sub>>1.4V<sub>p</sub>,抗剪承载力满足抗震要求！";
                }
                else
                {
                    ls = ls + "\raV<sub>u</sub><1.4V<sub>p</sub>,连接节点抗剪承载力不满足抗震要求！！！";
                }

                ls = ls + "\r\r4螺栓孔对梁截面的削弱率校核";
                // Gross area h·tw + 2·tf·b; the check below needs the area taken by all holes
                // through the web to stay under 25% of it.
                ls = ls + "\r4梁的毛截面面积为" + ((lh) * lt + 2 * (lyt) * (lyb)).ToString("f3") + "mm²";
                ls = ls + "\r4螺栓孔的削弱面积为：";
                ls = ls + "\r8SUB(A,r)#=#" + ftostr(h4_t) + "*" + ftostr(lt) + "*" + ftostr(a1hl * am) + "#=3" + ftostr(h4_t * lt * a1hl * am) + "#SUB(mm,2);";
                ls = ls + "\r4螺栓孔对梁截面的削弱率为：" + (h4_t * lt * a1hl * am / ((lh) * lt + 2 * (lyt) * (lyb))).ToString("f3");
                if (h4_t * lt * a1hl * am / ((lh) * lt + 2 * (lyt) * (lyb)) < 0.25) { ls = ls + "\r5螺栓孔对梁截面的削弱率小于25%，满足要求."; }
                else { ls = ls + "\ra螺栓孔对梁截面的削弱率大于25%，不满足要求！"; }
            }
            return ls;
        }

        /// <summary>
        /// Second moment of area of a t-wide, h-deep rectangle about its own centroid, t·h³/12.
        /// </summary>
        private double Ix(double t, double h)//矩形截面惯性矩
        {
            double x = t * h * h * h / 12;
            return x;
        }
        /// <summary>
        /// Rectangle inertia plus the parallel-axis term t·h·x², with x the distance from the
        /// rectangle's centre to the reference axis.
        /// </summary>
        private double Ixb(double t, double h, double x)//梁翼缘截面惯性矩
        {
            double a = t * h * h * h / 12 + t * h * x * x;
            return a;
        }
        /// <summary>
        /// Rounds to the nearest integer and then up to the next multiple of 5: 439.3 gives 440,
        /// 441 gives 445, and 440 or 445 stay as they are.
        /// </summary>
        private double fun5(double x)//以5为模数向上取整
        {
            x = Math.Floor(x + 0.5);
            // a is the last digit after rounding, from 0 to 9; a/5 is zero only when that digit is
            // 0.
            double a = x - Math.Floor(x / 10) * 10;
            // A digit from 1 to 5 moves to the 5 in the same tens, and a digit from 6 to 9 moves
            // to the next multiple of ten.
            if ((a / 5) != 0)
            { if (a / 5 <= 1) { x = Math.Floor(x / 10) * 10 + 5; } else { x = (Math.Floor(x / 10) + 1) * 10; } }
            return x;
        }
        /// <summary>
        /// Returns the smallest n of at least 1 with n·mm ≥ nw, a ceiling division counted up one
        /// at a time; mm must be positive for the loop to end.
        /// </summary>
        private int nn(int nw, int mm)//求除数向上取整=寻找合适的整数
        {
            int nn = 1;
            while (nn * mm < nw) { nn++; }
            return nn;
        }
        /// <summary>
        /// Sum of lever arm times bolt resistance 0.75·a·fu for a single column of m bolts at pitch
        /// Sn, measured from the column's middle; the b argument does not enter the result.
        /// </summary>
        private double BoltMu(int m, double Sn, double b, double a, double fu)//一侧螺栓净截面抗剪
        {
            double a1, a2;
            int i;
            a1 = 0;
            // A single bolt sits on the axis, so its lever arm and the sum are zero.
            if (m == 1)
            { a1 = 0; }
            else if (m / 2 == m / 2.0)
            {
                i = 0;
                while (i < m / 2)
                { a1 = a1 + (Sn / 2 + Sn * i) * 0.75 * a * fu; i = i + 1; }
                a1 = 2 * a1;
            }
            else
            {
                // Odd counts have one bolt on the axis with arm 0 and the rest at Sn, 2Sn, and so
                // on; m/2 is integer division, so m=3 sums 0 and Sn, and doubling gives 2·Sn.
                i = 0;
                while (i <= m / 2)
                { a1 = a1 + Sn * i * 0.75 * a * fu; i = i + 1; }
                a1 = 2 * a1;
            }
            a2 = a1;
            return a2;
        }

    }
}
