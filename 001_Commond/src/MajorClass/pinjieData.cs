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
        public double h, t, yb, yt;//高，腹板厚，翼缘宽，翼缘厚
        /// <summary>
        /// mh is optional. When M_Sum is absent it stays 0.
        /// </summary>
        public double l0, v,  m, mh;//计算跨度，剪力，弯矩，弯矩可不提供，将弯矩均摊给钢板
        public int cl;//材料牌号
        public int fp, fx, fd, fm;//腹板：板型（0单剪，1双剪），螺栓性能等级（0为8.8级，1其他），螺栓规格（0~5：M16~M30），螺栓摩擦面（0，1，2，3）
        public int yp, yx, yd, ym;//翼缘：板型（0单剪，1双剪，2剖口焊接），其余同腹板
        /// <summary>
        /// Whole-number text with no leading zeros or group separators.
        /// </summary>
        public static string itostr(int a) { return a.ToString("d"); }
        /// <summary>
        /// Formats a number for a report expression. For example, 12.5 gives "12.500" and 0 gives
        /// "0".
        /// </summary>
        public static string ftostr(double a) 
        {
         
            string s;
            // Both bounds are strict, so exactly 10000 or 0.0001 takes the exponent form. Values
            // between 1e-20 and 0.0001 also take it.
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
                // For example, 12345.6 gives "1.2346e+004". Splitting at 'e' and parsing "+004" as
                // an int gives "1.2346*SUP(10,4)".
                s = a.ToString("e4");
                string[] arr = s.Split('e');
                int xishu = Convert.ToInt32(arr[1]);
                s = arr[0] + "*SUP(10," + xishu.ToString() + ")";
            }
            // Negative values are wrapped so they can be placed after an operator. For example,
            // -2.5 gives "(-2.500)".
            if (a < 0) s = "(" + s + ")";
            return s;

        }
        /// <summary>
        /// A plain-text variant with a wider fixed range (1e-8 to 1e8). It keeps the raw "e"
        /// notation and adds no parentheses around negatives.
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
        public pinjieData(string xmlData)
        {
            // Each element sets its own field, so element order does not matter. A field whose
            // element or attribute is absent, or whose text matches no case below, keeps its
            // previous value, which is 0 for a new object.
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlData));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                switch (xmlReader.Name)
                {
                    case "H型钢梁拼接节点":
                        // Only the flange can be 剖口焊接 (2). The web switch below has no such case.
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
                        // ReadOuterXml takes the whole bolt block and moves the outer reader past
                        // it. The block is parsed again on its own, so its child names (B_Name,
                        // B_Type, B_Grade) are read only here and never reach the outer switch.
                        string xml = xmlReader.ReadOuterXml();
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
                                    // Only the exact text "8.8" gives 0. Any other grade, and an
                                    // empty element, gives 1.
                                    this.yx = reader2.ReadString() == "8.8" ? 0 : 1;
                                    break;
                            }
                        }
                        break;
                    case "腹板高强螺栓信息":
                        // Same handling as the flange bolt block, but it fills the web fields fd,
                        // fm and fx.
                        string xml2 = xmlReader.ReadOuterXml();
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
                        // mat_No counts from 1 and cl counts from 0. If the attribute is missing,
                        // Convert.ToInt32(null) returns 0, so cl becomes -1.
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
    }
}
