/*
 * Checks whether a rectangular roof gutter can carry the storm runoff from its catchment, and
 * picks a single downpipe size. The constructor reads location labels, return period, slope,
 * roughness and dimensions from XML. OutText takes the rainfall intensity p5 from the caller. It
 * works through flow area, wetted perimeter, hydraulic radius, Manning velocity and capacity Q,
 * then compares Q with the runoff F*p5/100. The downpipe is chosen from a fixed table by that
 * runoff.
 */
using System;
using System.Xml;
using System.IO;

namespace Commond.MajorClass.Other
{
    public class gutterData
    {
        public double L;
        public double B;
        public double A;
        public double H;
        /// <summary>
        /// Manning roughness coefficient n, read from the coa_e element.
        /// </summary>
        public double N;
        /// <summary>
        /// Gutter slope, read from the grade element; its square root enters the velocity.
        /// </summary>
        public double i;

        /// <summary>
        /// pro and cit are the province and city numbers from attributes of the rainfall element;
        /// OutText prints the text labels pro_s and cit_s instead.
        /// </summary>
        public int pro;
        public int cit;
        /// <summary>
        /// Zero-based return-period index from the year element; OutText prints per_s and uses the
        /// caller's p5 as the intensity.
        /// </summary>
        public int per;
        public string pro_s;
        public string cit_s;
        public string per_s;

        public static string itostr(int a)
        {
            string A;
            A = a.ToString("d");
            return A;
        }
        /// <summary>
        /// Same formatting as embedData.ftostr: 0.00005 prints as 5.0000*SUP(10,-5) and -0.5 as
        /// (-0.500).
        /// </summary>
        public static string ftostr(double a)
        {
            string A;
            if (Math.Abs(a) < 1e4 && Math.Abs(a) > 1e-4)
                A = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                A = "0";
            else
            {
                A = a.ToString("e4");
                string[] s = A.Split('e');
                int b = System.Convert.ToInt32(s[1]);
                A = s[0] + "*SUP(10," + b.ToString() + ")";
            }
            if (a < 0)
                A = "(" + A + ")";
            return A;
        }
        /// <summary>
        /// Wider fixed-point range than ftostr, plain e4 notation outside it, and no parentheses
        /// around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            string A;
            if (Math.Abs(a) < 1e8 && Math.Abs(a) > 1e-8)
                A = a.ToString("f3");
            else if (Math.Abs(a) < 1e-20)
                A = "0";
            else
            {
                A = a.ToString("e4");
            }
            return A;
        }
        /// <summary>
        /// Fills fields by element name as it reads forward; a field whose element is absent stays
        /// zero or null, and non-numeric text makes Convert throw.
        /// </summary>
        public gutterData(string xmlData)
        {
            XmlReader r = XmlReader.Create(new StringReader(xmlData));
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element)
                {
                    switch (r.Name)
                    {
                        case "降雨强度":
                            pro = Convert.ToInt32(r["pro_No"]);
                            cit = Convert.ToInt32(r["city_No"]);
                            break;
                        case "pro":
                            pro_s = r.ReadString();
                            break;
                        case "city":
                            cit_s = r.ReadString();
                            break;
                        case "per":
                            per_s = r.ReadString();
                            break;
                        case "year":
                            // year is one-based in the XML and stored zero-based.
                            per = Convert.ToInt32(r.ReadString())-1;
                            break;
                        case "grade":
                            i = Convert.ToDouble(r.ReadString());
                            break;
                        case "coa_e":
                            N = Convert.ToDouble(r.ReadString());
                            break;
                        case "H":
                            H = Convert.ToDouble(r.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(r.ReadString());
                            break;
                        case "L":
                            L = Convert.ToDouble(r.ReadString());
                            break;
                        case "A":
                            A = Convert.ToDouble(r.ReadString());
                            break;
                    }

                }
            }
        }
        /// <summary>
        /// p5 is the rainfall intensity in L/s per 100 m². A and the wetted depth H are in metres.
        /// </summary>
        public string OutText(double p5,bool is_simple)
        {
            string result = "";
            result += "\r4计算主要遵循《给水排水设计手册》第二册《建筑给水排水》（第二版）中的相关条文及规定";
            result += "\r2已知参数";
            result += "\r4计算所在省(直辖市): " + pro_s;
            result += "\r4计算所在城市: " + cit_s;
            result += "\r4计算暴雨量重现期: " + per_s;
            result += "\r4天沟长度: " + Convert.ToString(L) + "m";
            result += "\r4计算坡长: " + Convert.ToString(B) + "m";
            result += "\r4天沟槽宽: " + Convert.ToString(A) + "m";
            result += "\r4积水深度: " + Convert.ToString(H) + "m";
            result += "\r4天沟表面粗糙系数: " + Convert.ToString(N);
            result += "\r4天沟坡度: " + Convert.ToString(i);
            result += "\r2天沟排水计算";
            result += "\r4根据《手册》表5-7查得该地区降雨强度:" + p5.ToString("f3")+"升/秒*100平方米"; 
            result += "\r3天沟过水断面积";
            result += "\r4根据下面公式a得:";
            // Flow area of a rectangular channel: width times water depth.
            double w=H*A;
            result += "\r8w#=#aH;a";
            if (!is_simple)
                result += "\r8w#=#"+ftostr(H)+"*"+ftostr(A)+"#=#"+ftostr(w)+"#SUP(m,2);";
            result += "\r5天沟过水断面积为:" + w.ToString("f3")+"平方米";
            result += "\r3湿周";
            result += "\r4根据下面公式b得:";
            result += "\r8x#=#a+2H;b";
            // Wetted perimeter is the bottom plus both sides.
            double x = A + 2.0 * H;
            if (!is_simple)
                result += "\r8x#=#"+ftostr(A)+"+2.0*"+ftostr(H)+"#=#"+ftostr(x)+"#m;";
            result += "\r5湿周为:" + x.ToString("f3")+"m";
            result += "\r3水力半径";
            result += "\r4根据下面公式c得:";
            result += "\r8R#=#w/x;c";
            // Example: A = 0.4 and H = 0.1 give w = 0.04, x = 0.6 and R = 0.0667.
            double R = w / x;
            if (!is_simple)
                result += "\r8R#=#"+ftostr(w)+"/("+ftostr(x)+")#=#"+ftostr(R)+"m;";
            result += "\r5水力半径为:" + R.ToString("f3")+"m";
            result += "\r3水流速度";
            result += "\r4根据《手册》公式8-4得:";
            result += "\r8v#=#1/n*(SUP(R,2/3)*SUP(i,1/2));8-4";
            // Manning velocity R^(2/3)*sqrt(i)/n: with R = 0.0667, i = 0.005 and n = 0.013, v =
            // 0.1644*0.0707/0.013 = 0.894 m/s.
            double v = Math.Pow(R, 2.0 / 3.0) * Math.Sqrt(i) / N;
            if (!is_simple)
                result += "\r8v#=#1/("+ftostr(N)+")*SUP("+ftostr(R)+",2/3)*SUP("+ftostr(i)+",1/2)#=#"+ftostr(v)+";";
            result += "\r5水流速度:" + v.ToString("f3")+"m/s";
            result += "\r3天沟排水量";
            result += "\r4根据下面公式d得:";
            result += "\r8Q#=#wv;d";
            // The factor 1000 turns m³/s into L/s so Q matches the runoff units; the example gives
            // 0.04*0.894*1000 = 35.8 L/s.
            double Q = w * v * 1000;
            if (!is_simple)
                result += "\r8Q#=#"+ftostr(w)+"*"+ftostr(v)+"#=#"+ftostr(Q)+";";
            result += "\r5天沟排水量:" + Q.ToString("f3")+"升/秒";
            result += "\r3天沟汇水面积";
            result += "\r4根据《手册》公式8-6得:";
            result += "\r8F#=#LB;8-6";
            // Catchment area is gutter length times slope length.
            double F = L * B;
            if(!is_simple)
                result += "\r8F#=#"+ftostr(L)+"*"+ftostr(B)+"#=#"+ftostr(F)+"#SUP(m,2);";
            result += "\r5天沟汇水面积:" + F.ToString("f3")+"平方米";
            result += "\r3暴雨量计算";
            result += "\r4根据下面公式e得:";
            result += "\r8SUB(Q,r)#=#F#SUB(q,r)/100;e";
            // p5 is per 100 m², hence the 0.01: L = 60 and B = 15 give F = 900, and p5 = 3 then
            // gives Qr = 27 L/s, below the example's 35.8.
            double Qr = F * p5 * 0.01;
            if (!is_simple)
                result += "\r8SUB(Q,r)#=#"+ftostr(F)+"*"+ftostr(p5)+"/100#=#"+ftostr(Qr)+";";
            result += "\r5暴雨量计算:" + Qr.ToString("f3")+"升/秒";
            // Runoff equal to capacity counts as passing.
            if(Qr > Q)
                result += "\raQ<sub>r</sub>大于Q,暴雨量不能排除，天沟大小不满足！！！";
            else
                result += "\r5Q<sub>r</sub>小于Q,暴雨量能排除，天沟大小满足！";
            result += "\r3落水管选择(只考虑单落水管的情况)";
            // Paired downpipe diameters and their allowed flows in L/s, read by the same index;
            // both arrays must keep the 6 entries the loop expects.
            double[] d = { 75, 100, 150, 200, 250, 300 };
            double[] q = { 10, 19, 42, 75, 120, 170 };
            double dd = 0;
            double qq = 0;
            // The first pipe whose allowed flow strictly exceeds Qr is taken, so Qr = 27 picks 150
            // and Qr = 42 moves on to 200; sizing uses the runoff, not the gutter capacity.
            for (int n = 0; n < 6; n++)
            {
                if (Qr < q[n])
                {
                    dd = d[n];
                    qq = q[n];
                    break;
                }
            }
            result += "\r4根据《手册》表5-3:";
            // dd still 0 means no table entry exceeded Qr, that is Qr of 170 L/s or more.
            if (dd == 0)
                result += "\ra300直径的立管都不能满足暴雨量！！！\r";
            else
            {
                result += "\r5直径为" + dd.ToString("0") + "的立管允许排水量为" + qq.ToString("0.0") + "升/秒";
                result += "\r5满足排水要求。\r";
            }
            result += "\r4计算结束！";
            return result;
        }

    }
}
