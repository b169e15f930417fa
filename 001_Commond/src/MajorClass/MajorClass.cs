/*
 * Computes section and bolt-group properties for steel connection checks, and builds
 * Chinese-language design reports for rectangular column-foot base plates from XML input. Each
 * calResult parses the XML into a nested data object and returns that object's OutText report.
 * OutText builds the material and anchor-bolt objects from 1-based indices and runs a rig_Foot
 * check. Its sigc and Ta results then feed one or two bottomplate_Th thickness checks, whose
 * outText is appended in a fixed order. The pinjieData helpers are private arithmetic routines,
 * apart from fun2, and keep no state between calls.
 */
using System;

using System;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    public partial class pinjieData
    {
        /// <summary>
        /// Returns t*h³/12, the inertia of a t-by-h rectangle about its own centroid; for t=10,
        /// h=120 it gives 10*1728000/12 = 1,440,000.
        /// </summary>
        private double Ix(double t,double h)
        {
            double Ix;

            Ix = t * h * h * h/12;

            return Ix;
        }
        /// <summary>
        /// Adds the parallel-axis term t*h*x² to the rectangle's own inertia; for t=10, h=100, x=50
        /// it gives 833,333.3 + 2,500,000 = 3,333,333.3.
        /// </summary>
        private double Ixb(double t,double h,double x)
	    {
            double Ix;

            Ix = t * h * h * h / 12 + t*h*x*x;

            return Ix;
	    }
        /// <summary>
        /// Rounds x to the nearest integer and then up to the next multiple of 5, leaving exact
        /// multiples of 10 alone: 123.4 becomes 123 and then 125, 127 becomes 130, 125 stays 125
        /// and 120 stays 120.
        /// </summary>
        private double fun5(double x)
        {
            double i;

            x = Math.Floor(x+0.5);

            // Remainder of the rounded value modulo 10.
            i = x - Math.Floor(x/10)*10;

            // The unit digit i is always between 0 and 9 here, so i/5 != 0 just means i is not
            // zero, and i/5 <= 1 picks digits 1 to 5.
            if(i/5 != 0)
                if(i/5 <=1)
                    x = Math.Floor(x/10)*10 + 5;
                else
                    x = (Math.Floor(x/10)+1)*10;

            return x;
        }

        /// <summary>
        /// Returns the smallest n of at least 1 with n*mm &gt;= nw, i.e. the ceiling of nw/mm; for
        /// nw=7, mm=3 the loop tries 3 and 6 and stops at n=3. mm must be positive whenever nw &gt;
        /// 1, or the loop does not end.
        /// </summary>
        private int nn(int nw, int mm)/*箍筋肢数*/
        {
            int n;

            n = 1;

            while(n*mm <nw)
             ++n;

            return n;
        }

        /// <summary>
        /// Sums the inertia of mm horizontal strips, each t wide and d0 thick, spaced dm apart and
        /// centred on the axis, with each strip's own t*d0³/12 plus its area times its distance
        /// squared.
        /// </summary>
        private double iiw0(int mm,double dm,double t,double d0)/*水平箍筋对截面重心距离的惯性矩*/
        {
            double iiw0;int i;

            // Integer mm/2 equals mm/2.0 only when mm is even, so this branch handles an even
            // count with no strip on the axis.
            if(mm/2 == mm/2.0)
            {
                // For even mm the strips sit at ±(dm/2 + i*dm); one side is summed from i=0 to
                // mm/2-1 and then doubled, e.g. mm=2, dm=100 gives strips at ±50.
                iiw0 = t*d0*d0*d0/12 + t*d0*(dm/2)*(dm/2);

                for(i = 1;i < mm/2;i ++)
                    iiw0 = iiw0 + t*d0*d0*d0/12 +t*d0*(dm/2+i*dm)*(dm/2+i*dm);

                iiw0 = iiw0 *2.0;
            }
            else
            {
                // For odd mm the strips sit at ±i*dm for i=1..mm/2, plus one strip on the axis,
                // e.g. mm=3, dm=100 gives -100, 0 and 100.
                iiw0 = 0;

                for(i = 1;i <=mm/2 ;i ++)
                    iiw0 = iiw0 +t*d0*d0*d0/12 + t*d0*(i*dm)*(i*dm);

                iiw0 = iiw0*2;
                // The axis strip is added after doubling because it has only its own-inertia term
                // and must be counted once.
                iiw0 += t*d0*d0*d0/12;
            }

            return iiw0;
        }

        /// <summary>
        /// Rounds t+1.999 to the nearest integer and then truncates to an even number: 15.2 gives
        /// 17.199, then 17, then 16; 13.9 gives 15.899, then 16, then 16; 16 gives 17.999, then 18,
        /// then 18.
        /// </summary>
        public int fun2(double t)/*选择钢筋直径*/
        {
            int im;

            im = Convert.ToInt32(t + 1.999)/2 *2;

            return im;
        }

        /// <summary>
        /// Treats the vertical members as strips t thick and d0 tall whose centres sit at h/2 - t/2
        /// from the centroid, e.g. 195 for h=400, t=10. It takes each strip's own d0*t³/12 plus its
        /// area times that distance squared, and multiplies by 2*mm for mm strips on each of the
        /// two sides.
        /// </summary>
        private double iif0(int mm,double h,double t,double d0)/*垂直箍筋对截面重心距离的惯性矩*/
        {
            double iif0;

            iif0 = d0*t*t*t/12 + t*d0*(h/2-t/2)*(h/2-t/2);

            iif0 = iif0*2*mm;
            return iif0;
        }

        /// <summary>
        /// For a grid of mm rows spaced dm and n columns spaced 3*d0, ix is n times the sum of
        /// squared row offsets and S1x is mm times the sum of squared column offsets. The result is
        /// Sx, the sum of the column offsets on one side, divided by ix+S1x. For mm=2, n=2, dm=100,
        /// d0=20: ix=10000, S1x=3600, Sx=30, result ≈ 0.002206.
        /// </summary>
        private double m1x(int mm,int n,double dm,double d0)
        {
            double m1x;

            double ix;
            ix = 0;

            double Sx;
            Sx = 0;

            double t1;
            t1=0;

            double S1x;
            S1x=0;

            // A single row gives 0 directly, without evaluating the sums.
            if(mm == 1)
                m1x = 0;
            else
            {
                 int i;

                // Even row counts use offsets ±(dm/2 + dm*i); odd counts use ±dm*i, with the
                // centre row adding nothing.
                if(mm/2 == mm/2.0)
                {
                    for(i = 0;i < mm/2;i ++)
                        t1 = t1 + (dm/2 +dm*i)*(dm/2+dm*i);

                    ix = 2*t1;
                }
                else
                {
                    for(i = 1;i <= mm/2;i ++)
                        t1 = t1+dm*i*dm*i;

                    ix = t1*2;
                }

                ix = ix*n;

                // Even column counts use offsets ±(1.5*d0 + 3*d0*i). The odd branch starts at i=0,
                // but that centre column adds zero both to S1x and to Sx.
                if(n/2 == n/2.0)
                {
                    for(i = 0;i < n/2;i ++)
                    {
                        S1x = S1x +(3*d0/2+3*d0*i)*(3*d0/2+3*d0*i);
                        Sx = Sx + 3*d0/2+3*d0*i;
                    }

                    S1x = 2*S1x;
                }
                else
                {
                    for(i = 0;i <= n/2;i ++)
                    {
                        S1x = S1x + 3*d0*i*3*d0*i;
                        Sx = Sx + 3*d0*i;
                    }

                    S1x = S1x*2;
                }

                S1x = mm*S1x;

                // Sx comes only from the column loops and is not doubled, so it covers one side of
                // the grid.
                m1x = Sx/(ix +S1x);
            }

            return m1x;
        }

        /// <summary>
        /// Same polar sum ix+S1x as m1x, but the numerator Sx sums the row offsets on one side, and
        /// a single column (n == 1) gives 0. With mm=2, n=2, dm=100, d0=20: Sx=50 over 13600,
        /// result ≈ 0.003676.
        /// </summary>
        private double m1y(int mm,int n, double dm,double d0)
        {
            double m1y, ix, Sx, t1, S1x;

            t1 =ix= 0;

            Sx =S1x= 0;

            if(n== 1)
                m1y = 0;
            else
            {
                int i;

                if(mm/2 == mm/2.0)
                {
                    for(i = 0;i < mm/2;i ++)
                    {
                        t1 = t1 + (dm/2 +dm*i)*(dm/2+dm*i);
                        Sx = Sx + dm/2 +dm*i;
                    }

                    ix = 2*t1;
                }
                else
                {
                    for(i = 1;i <= mm/2;i ++)
                    {
                        t1 = t1+dm*i*dm*i;
                        Sx = Sx + dm*i;
                    }

                    ix = t1*2;
                }

                ix = ix*n;

                if(n/2 == n/2.0)
                {
                    for(i = 0;i < n/2;i ++)
                        S1x = S1x +(3*d0/2+3*d0*i)*(3*d0/2+3*d0*i);

                    S1x = 2*S1x;
                }
                else
                {
                    for(i = 0;i <= n/2;i ++)
                        S1x = S1x + 3*d0*i*3*d0*i;

                    S1x = 2*S1x;
                }

                S1x = mm*S1x;

                m1y = Sx/(ix +S1x);
            }

            return m1y;
        }

        /// <summary>
        /// Returns 0 when the resultant force is within Nvbh and 1 when it exceeds it. The
        /// resultant combines the component Mw*m1x with the shear share v/(nm*nn) plus Mw*m1y. Both
        /// sides are compared squared, so no square root is taken.
        /// </summary>
        private int nsmax(int nm,int nn, double Mw,double v,double d0,double Nvbh,double dm)
        {
            double s1;
            double S2;
            int i;

            i = 0;
            // m1x and m1y are each evaluated twice here with the same arguments; nm is passed as
            // their row count and nn as their column count.
            s1 = Mw*m1x(nm,nn,dm,d0)*Mw*m1x(nm,nn,dm,d0) + (v/nm/nn + Mw*m1y(nm,nn,dm,d0))*(v/nm/nn + Mw*m1y(nm,nn,dm,d0));
            S2 =Nvbh*Nvbh;

            if(s1 <= S2)
                i= 0;
            else
                i = 1;

            return i;
        }
    }

    /// <summary>
    /// 柱脚设计矩形脚底截面受弯情形
    /// </summary>
    /// 

    public class NodeRectangleFootBend //柱脚设计矩形脚底截面受弯情形 
    {
        public NodeRectangleFootBend()
        {

        }
        /// <summary>
        /// is_simple is passed unchanged into rig_Foot and both bottomplate_Th checks in OutText.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            tenfootData data = new tenfootData(xmlDat);
            return data.OutText(is_simple);
        }

        /// <summary>
        /// Holds the parsed inputs for a plate under tension with eccentricity. Material and
        /// diameter numbers are stored 0-based and turned back to 1-based when OutText looks them
        /// up.
        /// </summary>
        public class tenfootData
        {
            public double L;
            public double B;
            public double N;
            public double e;
            public double V;
            public double la;
            public double Da;
            public double Lt;
            public double aa;
            public double bb;
            public int sMat;
            public int cMat;
            public int bMat;
            public int bD;
            public int sT;
            public int nt;

            public tenfootData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "柱脚信息":
                                sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;
                            case "底板信息":
                                // An unrecognised Type leaves sT unchanged, which is 0 unless an
                                // earlier element set it.
                                switch (reader["Type"])
                                {
                                    case "悬壁板":
                                        sT = 0;
                                        break;
                                    case "三边或两邻边支承":
                                        sT = 1;
                                        break;
                                    case "四边支承":
                                        sT = 2;
                                        break;
                                    case "圆形周边支承":
                                        sT = 3;
                                        break;
                                    case "两对边支承":
                                        sT = 4;
                                        break;
                                }
                                aa = Convert.ToDouble(reader["a"]);
                                bb = Convert.ToDouble(reader["b"]);
                                // The mat_No on this plate element is the one OutText uses for the
                                // concrete (matClass), not for steel.
                                cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;
                            case "La":
                                // ReadString reads the element's text content, so these values
                                // come from element text while the material numbers come from
                                // attributes.
                                la = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Lt":
                                Lt = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Da":
                                Da = Convert.ToDouble(reader.ReadString());
                                break;
                            case "L":
                                L = Convert.ToDouble(reader.ReadString());
                                break;
                            case "B":
                                B = Convert.ToDouble(reader.ReadString());
                                break;
                            case "锚栓信息":
                                bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                bD = Convert.ToInt32(reader["D_No"]) - 1;
                                break;
                            case "Count":
                                nt = Convert.ToInt32(reader.ReadString());
                                break;
                            case "V":
                                V = Convert.ToDouble(reader.ReadString());
                                break;
                            case "e":
                                e = Convert.ToDouble(reader.ReadString());
                                break;
                            case "N":
                                N = Convert.ToDouble(reader.ReadString());
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Values whose magnitude lies strictly between 0.0001 and 10000 get three decimals,
            /// and values below 1e-20 print as "0". All others use "e4" and are rewritten as
            /// mantissa*SUP(10,power): 123456.7 formats as "1.2346e+005", splits at 'e', and "+005"
            /// converts to 5, giving "1.2346*SUP(10,5)".
            /// </summary>
            public static string ftostr(double value)
            {
                string s;

                if (Math.Abs(value) < 10000 && Math.Abs(value) > 0.0001)
                    s = value.ToString("f3");
                else if (Math.Abs(value) < 1e-20)
                    s = "0";
                else
                {
                    s = value.ToString("e4");
                    string[] parts = s.Split('e');
                    int power = Convert.ToInt32(parts[1]);
                    s = parts[0] + "*SUP(10," + power.ToString() + ")";
                }

                // Negative results are wrapped in parentheses, e.g. -0.5 becomes "(-0.500)"; zero
                // never is.
                if (value < 0)
                    s = "(" + s + ")";

                return s;
            }

            /// <summary>
            /// Keeps fixed three-decimal output over the wider range 1e-8 to 1e8 and otherwise
            /// returns the raw "e4" string, e.g. 1.5e9 gives "1.5000e+009", with no SUP rewrite and
            /// no parentheses.
            /// </summary>
            public static string ftostr_s(double value)
            {
                string s;

                if (Math.Abs(value) < 1e+08 && Math.Abs(value) > 1e-08)
                    s = value.ToString("f3");
                else if (Math.Abs(value) < 1e-20)
                    s = "0";
                else
                    s = value.ToString("e4");

                return s;
            }

            /// <summary>
            /// Lines are joined with "\r", and each starts with a digit: 2 on the section headings,
            /// 3 on the thickness heading, 4 on ordinary lines and 5 on the final-thickness lines.
            /// The order matters because rig_Foot must run before the thickness checks that read
            /// its sigc and Ta.
            /// </summary>
            public string OutText(bool is_simple)
            {
                // The stored 0-based indices get 1 added back here; the bolt lookup also takes the
                // bolt material name and the concrete grade.
                steelStruc.matF footMat = new steelStruc.matF(sMat + 1);
                steelStruc.matF boltMat = new steelStruc.matF(bMat + 1);
                matClass concrete = new matClass(cMat + 1);
                steelStruc.anchor_bolt bolt = new steelStruc.anchor_bolt(bD + 1, boltMat.Mat_name, concrete.Mat_grade);
                int thick;
                string text = "";

                text += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第八章第八节";
                text += "\r2已知参数";
                text += "\r4柱脚所用材料: " + footMat.Mat_name;
                text += "\r4底板下混凝土强度设计等级: " + concrete.Mat_grade;
                text += "\r4底板长度: " + Convert.ToString(L) + "mm";
                text += "\r4底板宽度: " + Convert.ToString(B) + "mm";
                // N and V are divided by 1000 for display in kN, so the inputs are in newtons.
                text += "\r4所受拉力: " + Convert.ToString(N / 1000) + "kN";
                text += "\r4所受拉力偏心距: " + Convert.ToString(e) + "mm";
                text += "\r4所受剪力V: " + Convert.ToString(V / 1000) + "kN";
                text += "\r4锚拴材料: " + boltMat.Mat_name;
                text += "\r4锚拴直径: " + Convert.ToString(bolt.d) + "mm";
                text += "\r4受拉锚栓个数: " + Convert.ToString(nt);
                text += "\r4锚栓到边缘距离: " + Convert.ToString(Lt) + "mm";
                text += "\r4受拉锚栓到支承边的距离: " + Convert.ToString(la) + "mm";
                text += "\r4受拉锚栓支承边长度: " + Convert.ToString(Da) + "mm";
                text += "\r2底板验算";

                // The tension is passed as -N, so a positive input tension reaches rig_Foot
                // negated; prefootData passes N unchanged.
                steelStruc.rig_Foot foot = new steelStruc.rig_Foot(L, B, Lt, -N, V, e, concrete.Mat_grade, nt, bolt.M_no, boltMat.Mat_name, is_simple);
                text += foot.outText;
                text += "\r3底板厚度计算";

                switch (sT)
                {
                    case 0:
                        text += "\r4底板在压应力下厚度计算区格类型: 悬壁板";
                        break;
                    case 1:
                        text += "\r4底板在压应力下厚度计算区格类型: 三边或两邻边支承板";
                        break;
                    case 2:
                        text += "\r4底板在压应力下厚度计算区格类型: 四边支承板";
                        break;
                    case 3:
                        text += "\r4底板在压应力下厚度计算区格类型: 圆形周边支承板";
                        break;
                    case 4:
                        text += "\r4底板在压应力下厚度计算区格类型: 两对边支承板";
                        break;
                }

                // The compression check uses plate type sT+1, so the five XML types map to codes 1
                // to 5, with the bearing stress foot.sigc and the panel sizes aa and bb.
                steelStruc.bottomplate_Th pressTh = new steelStruc.bottomplate_Th(footMat.Mat_name, sT + 1, foot.sigc, aa, bb, is_simple);
                thick = pressTh.Th;
                text += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";

                // The printed plate strength comes from a separate matF built from the material
                // name and 12, shown to three decimals.
                steelStruc.matF plateMat = new steelStruc.matF(footMat.Mat_name, 12);
                text += "\r4底板材料为" + footMat.Mat_name + ",强度设计值取为" + plateMat.Mat_f.ToString("f3") + "Mpa";
                text += pressTh.outText;

                // The tension-side check, the final thickness line and the 30 mm minimum appear
                // only when rig_Foot reports Ta > 0; otherwise the text has only the compression
                // result.
                if (foot.Ta > 0)
                {
                    // Code 0 selects the tension case, which loads the plate with the per-bolt
                    // force Ta/nt over the distance la and the edge length Da.
                    steelStruc.bottomplate_Th tensionTh = new steelStruc.bottomplate_Th(footMat.Mat_name, 0, foot.Ta / nt, la, Da, is_simple);

                    // The governing thickness is the larger of the compression and tension
                    // results.
                    if (tensionTh.Th > thick)
                        thick = tensionTh.Th;

                    text += tensionTh.outText;
                    text += "\r5底板厚度最终取值: " + Convert.ToString(thick) + "mm";

                    // The final-thickness line is written before this adjustment, so text for a
                    // result below 30 shows the raw value followed by the note raising it to 30.
                    // thick is not returned, so only the text reflects it.
                    if (thick < 30)
                    {
                        thick = 30;
                        text += "\r5底板厚度不宜小于30mm,调整为30mm。";
                    }
                }

                text += "\r4计算结束！";

                return text;
            }
        }
    }

    /// <summary>
    /// 预埋件设计 矩形截面钢脚底受弯且受拉情形；
    /// </summary>
    /// 
    public class NodeRectanglePreFootBend
    {
        public NodeRectanglePreFootBend()
        {

        }

        /// <summary>
        /// Same flow as the tension case: parse the XML into prefootData and return its report.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            prefootData data = new prefootData(xmlDat);
            return data.OutText(is_simple);
        }

        /// <summary>
        /// Parses the same XML layout as tenfootData, with the same 0-based material indices and
        /// the same Type codes. Its report labels N and e as compression and its eccentricity.
        /// </summary>
        public class prefootData
        {
            public double L;
            public double B;
            public double N;
            public double e;
            public double V;
            public double la;
            public double Da;
            public double Lt;
            public double aa;
            public double bb;
            public int sMat;
            public int cMat;
            public int bMat;
            public int bD;
            public int sT;
            public int nt;

            /// <summary>
            /// Read and mapped element for element like the tension parser: missing attributes
            /// become 0 before the -1 shift, and an unknown Type leaves sT at its previous value.
            /// </summary>
            public prefootData(string xmlDat)
            {
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "柱脚信息":
                                sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                break;
                            case "底板信息":
                                switch (reader["Type"])
                                {
                                    case "悬壁板":
                                        sT = 0;
                                        break;
                                    case "三边或两邻边支承":
                                        sT = 1;
                                        break;
                                    case "四边支承":
                                        sT = 2;
                                        break;
                                    case "圆形周边支承":
                                        sT = 3;
                                        break;
                                    case "两对边支承":
                                        sT = 4;
                                        break;
                                }
                                aa = Convert.ToDouble(reader["a"]);
                                bb = Convert.ToDouble(reader["b"]);
                                cMat = Convert.ToInt32(reader["mat_No"]) - 1;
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
                            case "L":
                                L = Convert.ToDouble(reader.ReadString());
                                break;
                            case "B":
                                B = Convert.ToDouble(reader.ReadString());
                                break;
                            case "锚栓信息":
                                bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                                bD = Convert.ToInt32(reader["D_No"]) - 1;
                                break;
                            case "Count":
                                nt = Convert.ToInt32(reader.ReadString());
                                break;
                            case "V":
                                V = Convert.ToDouble(reader.ReadString());
                                break;
                            case "e":
                                e = Convert.ToDouble(reader.ReadString());
                                break;
                            case "N":
                                N = Convert.ToDouble(reader.ReadString());
                                break;
                        }
                    }
                }
            }

            public string OutText(bool is_simple)
            {
                steelStruc.matF footMat = new steelStruc.matF(sMat + 1);
                steelStruc.matF boltMat = new steelStruc.matF(bMat + 1);
                matClass concrete = new matClass(cMat + 1);
                steelStruc.anchor_bolt bolt = new steelStruc.anchor_bolt(bD + 1, boltMat.Mat_name, concrete.Mat_grade);
                int thick;
                string text = "";

                text += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第八章第八节";
                text += "\r2已知参数";
                text += "\r4柱脚所用材料: " + footMat.Mat_name;
                text += "\r4底板下混凝土强度设计等级: " + concrete.Mat_grade;
                text += "\r4底板长度: " + Convert.ToString(L) + "mm";
                text += "\r4底板宽度: " + Convert.ToString(B) + "mm";
                text += "\r4所受压力: " + Convert.ToString(N / 1000) + "kN";
                text += "\r4所受压力偏心距: " + Convert.ToString(e) + "mm";
                text += "\r4所受剪力V: " + Convert.ToString(V / 1000) + "kN";
                text += "\r4锚拴材料: " + boltMat.Mat_name;
                text += "\r4锚拴直径: " + Convert.ToString(bolt.d) + "mm";
                text += "\r4受拉锚拴个数: " + Convert.ToString(nt);
                text += "\r4锚栓到边缘距离: " + Convert.ToString(Lt) + "mm";
                text += "\r4受拉锚栓到支承边的距离: " + Convert.ToString(la) + "mm";
                text += "\r4受拉锚栓支承边长度: " + Convert.ToString(Da) + "mm";
                text += "\r2底板验算";

                // Unlike the tension case, N is passed with its input sign.
                steelStruc.rig_Foot foot = new steelStruc.rig_Foot(L, B, Lt, N, V, e, concrete.Mat_grade, nt, bolt.M_no, boltMat.Mat_name, is_simple);
                text += foot.outText;
                text += "\r3底板厚度计算";

                switch (sT)
                {
                    case 0:
                        text += "\r4底板在压应力下厚度计算区格类型: 悬壁板";
                        break;
                    case 1:
                        text += "\r4底板在压应力下厚度计算区格类型: 三边或两邻边支承板";
                        break;
                    case 2:
                        text += "\r4底板在压应力下厚度计算区格类型: 四边支承板";
                        break;
                    case 3:
                        text += "\r4底板在压应力下厚度计算区格类型: 圆形周边支承板";
                        break;
                    case 4:
                        text += "\r4底板在压应力下厚度计算区格类型: 两对边支承板";
                        break;
                }

                steelStruc.bottomplate_Th pressTh = new steelStruc.bottomplate_Th(footMat.Mat_name, sT + 1, foot.sigc, aa, bb, is_simple);
                thick = pressTh.Th;
                text += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";

                steelStruc.matF plateMat = new steelStruc.matF(footMat.Mat_name, 12);
                text += "\r4底板材料为" + footMat.Mat_name + ",强度设计值取为" + plateMat.Mat_f.ToString("f3") + "Mpa";
                text += pressTh.outText;

                // As in the tension case, the tension check and the 30 mm minimum run only when
                // foot.Ta > 0, using the per-bolt force Ta/nt.
                if (foot.Ta > 0)
                {
                    steelStruc.bottomplate_Th tensionTh = new steelStruc.bottomplate_Th(footMat.Mat_name, 0, foot.Ta / nt, la, Da, is_simple);

                    if (tensionTh.Th > thick)
                        thick = tensionTh.Th;

                    text += tensionTh.outText;
                    text += "\r5底板厚度最终取值: " + Convert.ToString(thick) + "mm";

                    if (thick < 30)
                    {
                        thick = 30;
                        text += "\r5底板厚度不宜小于30mm,调整为30mm。";
                    }
                }

                text += "\r4计算结束！";

                return text;
            }
        }
    }


    /// <summary>
    /// 预埋件设计 矩形截面钢脚底受剪且受压情形
    /// </summary>
    /// 
    public class NodeRectanglePresup
    {
        public NodeRectanglePresup()
        {

        }

        /// <summary>
        /// Parses the XML into a presupData and returns its OutText, passing is_simple through.
        /// </summary>
        public string calResult(string xmlDat, bool is_simple)
        {
            presupData data = new presupData(xmlDat);
            return data.OutText(is_simple);
        }
    }
}
