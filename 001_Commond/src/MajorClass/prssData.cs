/*
 * Holds every input parameter of the checked panel in public fields, filled from an XML string by
 * the constructor, plus static helpers that turn numbers into report text. The constructor makes
 * one pass over the document's elements. Each recognised block (板型信息, 板型参数, 材料信息, 荷载参数, 排水验算参数) is
 * copied out with ReadOuterXml and scanned by its own reader, which matches child element names to
 * fields. Fields set by earlier blocks steer later ones: lx chooses which load tags are read and
 * whether the drainage block is read at all, so 板型信息 must come before those blocks in the XML.
 * Fields that no block sets keep their zero, false or null defaults.
 */
using System;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    //PRSSDATA类，用于包含被验算构件的所有参数
    public partial class prssData
    {
        //板型尺寸参数
        public double bk; //板标准有效宽度
        /// <summary>
        /// Filled from the number after the '/' in the drainage block's grade text.
        /// </summary>
        public double pd; //排水坡度
        public double lb; //排水板长度
        public double h; //板高
        public double b1; //上翼缘水平长度
        public double b2; //下翼缘水平长度
        public double t; //板材厚度
        
        //材料力学性能参数
        public double f; //抗压强度
        public double fv; //抗剪强度
        public double fy; //屈服强度
        
        //荷载参数
        public double s; //跨径
        /// <summary>
        /// Read only when lx is not 1; for lx 1 this stays 0, as do ql and fc.
        /// </summary>
        public double qd; //恒载大小
        public double ql; //活载大小
        public double qwz; //正风压大小
        public double qwf; //负风压大小
        public double fc; //竖向集中力
        /// <summary>
        /// Stored in millimetres, because the supportWidth text is multiplied by 1000 wherever it
        /// is read.
        /// </summary>
        public double lc; //集中力支撑宽度
        
        //排水参数
        public double bku; //上游槽宽
        public double bkd; //下游槽宽
        public double ccxs; //溅起系数
        public double zbc; //支撑长
        
        //构件信息
        public double hu; //上翼缘高度
        public double hd; //下翼缘高度
        public int pro; //所处省份编号
        public int cit; //所处城市编号
        /// <summary>
        /// Holds the reyear value minus one, not the year count itself.
        /// </summary>
        public int per; //设计年限
        public int bx; //板型编号
        /// <summary>
        /// The constructor also assigns 2 for 楼承板. Only 1 selects the reduced load tag set, and
        /// only 0 lets the drainage block be read.
        /// </summary>
        public int lx; //板材类型 0-屋面、1-墙面
        /// <summary>
        /// Numbers up to 6 and numbers above 6 make the constructor read the yield strength from
        /// different tags.
        /// </summary>
        public int mat; //材料编号
        public int ks; //跨数
        /// <summary>
        /// Any groove text other than exactly "V型" gives 1, including an empty element.
        /// </summary>
        public int tyu; //上槽类型 V-0 圆-1
        public int tyd; //下槽类型 V-0 圆-1
        public int nu; //上筋数目
        public int nd; //下筋数目
        public bool ju;  //是否有上翼缘
        public bool jd;  //是否有下翼缘
        //附加数据
        public string name; //板型名称
        public string clxh; //材料名称
        public string pro_s; //所处省份名称
        public string cit_s; //所处城市名称
        public string per_s; //设计年限
        
        //辅助函数
        public static string itostr(int a)  //将int转为string类型
        {
            // The "d" format writes the plain integer with a minus sign when negative, e.g. -42
            // gives "-42".
            return (a.ToString("d"));
        }
        /// <summary>
        /// Formats a double for report text with fixed-point output for moderate magnitudes and a
        /// SUP(10,n) power-of-ten form for the rest, then wraps negative results in parentheses.
        /// </summary>
        public static string ftostr(double a) //将double转为string类型   
        {
            string c;
            //按照不同大小，选择不同的string输出表达形式
            if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
            {
                // The range is open at both ends, e.g. 1234.56789 gives "1234.568", while exactly
                // 10000 or 0.0001 fall through to the exponent branch.
                c = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                // Magnitudes below 1E-20, including zero, print as "0". A tiny negative value such
                // as -1E-25 still gets parentheses below and becomes "(0)".
                c = "0";
            }
            else 
            {
                // The "e4" format gives four decimals and a signed exponent of at least three
                // digits, e.g. 123456 becomes "1.2346e+005".
                c = a.ToString("e4");
                string[] sp;
                sp = c.Split('e');
                // Convert.ToInt32 accepts the sign and leading zeros, so "+005" gives 5 and "-005"
                // gives -5.
                int index = Convert.ToInt32(sp[1]);
                // 123456 ends as "1.2346*SUP(10,5)" and 0.00005 as "5.0000*SUP(10,-5)".
                c = sp[0] + "*SUP(10," + index.ToString() + ")";
            }
            //对负数加括号
            if (a < 0)
            {
                // The parentheses wrap the output of every branch, e.g. -123456 gives
                // "(-1.2346*SUP(10,5))" and -2.5 gives "(-2.500)".
                c = "(" + c + ")";
            }
            return c;
        }
        /// <summary>
        /// Makes the same three-way choice as ftostr, but with a wider fixed-point range, and it
        /// leaves the exponent form as the framework writes it.
        /// </summary>
        public static string ftostr_s(double a) //将double转为string类型   但没有负数加括号的效果
        {
            string c;
            //按照不同大小，选择不同的string输出表达形式
            if (Math.Abs(a) < 1E8 && Math.Abs(a) > 1E-8)
            {
                // Very small values inside the range round away under "f3", e.g. 5E-8 gives
                // "0.000".
                c = a.ToString("f3");
            }
            else if (Math.Abs(a) < 1E-20)
            {
                // A tiny negative value also prints as a plain "0", because this method never adds
                // parentheses.
                c = "0";
            }
            else
            {
                // No SUP rewriting is done here, so 123456789 gives "1.2346e+008".
                c = a.ToString("e4");
            }
            return c;
        }
        
        //构造函数，读取xml数据，初始化属性
        public prssData(string xmlData)
        {
            //由xml格式的数据创建XmlReader
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            // A single forward pass over the whole string. Only element nodes are examined, and
            // each block test below checks the reader's current node.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    //读取板型信息块
                    if (reader.Name == "板型信息" && reader.HasAttributes)
                    {
                        // An unknown or missing Type leaves lx unchanged, so it stays 0 unless set
                        // earlier, and the load and drainage blocks then treat the panel as type
                        // 0.
                        switch (reader["Type"])
                        {
                            case "屋面板":
                                lx = 0;
                                break;
                            case "墙面板":
                                lx = 1;
                                break;
                            case "楼承板":
                                lx = 2;
                                break;
                            default:
                                break;
                        }
                        // Convert.ToInt32 on a missing attribute (null) yields 0, and non-numeric
                        // text throws FormatException.
                        bx = Convert.ToInt32(reader["bx_No"]);
                        name = reader["Name"];
                        //是否有上翼缘
                        if (reader["upStrib"] == "否" )
                        {
                            // Only the exact text "否" clears the flag. A missing attribute or any
                            // other text sets it true, and the same rule holds for jd.
                            ju = false;
                        }
                        else
                        {
                            ju = true;
                        }
                        //是否有下翼缘
                        if (reader["downStrib"] == "否")
                        {
                            jd = false;
                        }
                        else 
                        {
                            jd = true;
                        }
                    }
                    //读取板型参数块
                    if (reader.Name == "板型参数")
                    {
                        // ReadOuterXml returns this element and its children as text and moves the
                        // outer reader past the end tag, so the block's children are parsed by a
                        // separate reader.
                        string board = reader.ReadOuterXml();
                        XmlReader reader2 = XmlReader.Create(new StringReader(board));
                        while (reader2.Read())
                        {
                            if (reader2.NodeType == XmlNodeType.Element)
                            {
                                switch (reader2.Name)
                                {
                                    case "B":
                                        bk = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "Lb":
                                        lb = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "H":
                                        h = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "B1":
                                        b1 = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "B2":
                                        b2 = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "t":
                                        t = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "typeu":
                                        // Only the exact text "V型" gives 0. Any other text gives
                                        // 1, and tyd follows the same rule.
                                        if (reader2.ReadString() == "V型")
                                        {
                                            tyu = 0;
                                        }
                                        else
                                        {
                                            tyu = 1;
                                        }
                                        break;
                                    case "bku":
                                        bku = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "hu":
                                        hu = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "nu":
                                        // The rib counts are parsed as integers, so text such as
                                        // "3.0" throws FormatException rather than being
                                        // truncated.
                                        nu = Convert.ToInt32(reader2.ReadString());
                                        break;
                                    case "typed":
                                        if (reader2.ReadString() == "V型")
                                        {
                                            tyd = 0;
                                        }
                                        else
                                        {
                                            tyd = 1;
                                        }
                                        break;
                                    case "bkd":
                                        bkd = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "hd":
                                        hd = Convert.ToDouble(reader2.ReadString());
                                        break;
                                    case "nd":
                                        nd = Convert.ToInt32(reader2.ReadString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Closing reader2 affects only this copied block. The outer reader keeps
                        // going from the position ReadOuterXml left it at.
                        reader2.Close();
                    }
                    //读取材料信息块
                    if (reader.Name == "材料信息")
                    {

                        if (reader.HasAttributes)
                        {

                            // mat and clxh are taken from the attributes before ReadOuterXml moves
                            // the reader. Without attributes both keep their prior values, so mat
                            // stays 0 by default and the first tag set below is used.
                            mat = Convert.ToInt32(reader["mat_No"]);//编号
                            clxh = reader["Name"]; //名称
                        }
                        string material = reader.ReadOuterXml();
                        XmlReader reader3 = XmlReader.Create(new StringReader(material));
                        while (reader3.Read())
                        {
                            if (reader3.NodeType == XmlNodeType.Element)
                            {
                                // mat up to 6 reads the yield strength from "fy", higher numbers
                                // read it from "f0.2", and the other tag is ignored. E.g. mat 7
                                // with both tags present sets fy from f0.2 only.
                                if (mat <= 6)
                                {
                                    switch (reader3.Name)
                                    {
                                        case "fy":
                                            fy = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        case "f":
                                            f = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        case "fv":
                                            fv = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    //铝材料强度
                                    switch (reader3.Name)
                                    {
                                        case "f0.2":
                                            fy = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        case "f":
                                            f = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        case "fv":
                                            fv = Convert.ToDouble(reader3.ReadString());
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        reader3.Close();
                    }
                    //读取荷载参数块
                    if (reader.Name == "荷载参数")
                    {

                        string load = reader.ReadOuterXml();
                        XmlReader reader4 = XmlReader.Create(new StringReader(load));
                        while (reader4.Read())
                        {
                            if (reader4.NodeType == XmlNodeType.Element)
                            {
                                // lx comes from the 板型信息 block read earlier. With lx 1 the qd, ql
                                // and fc tags are skipped even if present.
                                if (lx == 1)
                                {
                                    switch (reader4.Name)
                                    {
                                        case "nSpan":
                                            ks = Convert.ToInt32(reader4.ReadString());
                                            break;
                                        case "Span":
                                            // Span is multiplied by 1000, e.g. 1.5 becomes 1500.
                                            s = Convert.ToDouble(reader4.ReadString()) * 1000;
                                            break;
                                        case "supportWidth":
                                            // supportWidth is scaled from metres to millimetres
                                            // here. The drainage block below scales it the same
                                            // way, and whichever of the two blocks is read
                                            // last sets lc.
                                            lc = Convert.ToDouble(reader4.ReadString()) * 1000;
                                            break;
                                        case "qwz":
                                            qwz = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        case "qwf":
                                            qwf = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // Every other lx value, including 0 and 2, reads the full set
                                    // of load tags.
                                    switch (reader4.Name)
                                    {
                                        case "nSpan":
                                            ks = Convert.ToInt32(reader4.ReadString());
                                            break;
                                        case "Span":
                                            s = Convert.ToDouble(reader4.ReadString()) * 1000;
                                            break;
                                        case "supportWidth":
                                            lc = Convert.ToDouble(reader4.ReadString()) * 1000;
                                            break;
                                        case "qd":
                                            qd = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        case "ql":
                                            ql = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        case "qwz":
                                            qwz = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        case "qwf":
                                            qwf = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        case "fc":
                                            fc = Convert.ToDouble(reader4.ReadString());
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        reader4.Close();
                    }
                    //读取排水验算参数块
                    if (lx == 0 && reader.Name == "排水验算参数")
                    {
                        // This block is parsed only when lx is 0 at the moment the element is
                        // reached. For other types, pd, ccxs, zbc, pro, cit, per and the name
                        // strings keep their defaults.
                        string check = reader.ReadOuterXml();
                        XmlReader reader5 = XmlReader.Create(new StringReader(check));
                        while (reader5.Read())
                        {
                            if (reader5.NodeType == XmlNodeType.Element)
                            {
                                switch (reader5.Name)
                                {
                                    case "grade":
                                        // The grade text is split at '/', and the part after the
                                        // first slash becomes pd, e.g. "1/20" gives 20. Text
                                        // without a slash makes str[1] throw
                                        // IndexOutOfRangeException.
                                        string[] str = reader5.ReadString().Split('/');
                                        pd = Convert.ToDouble(str[1]);
                                        break;
                                    case "coacoeff":
                                        ccxs = Convert.ToDouble(reader5.ReadString());
                                        break;
                                    case "length":
                                        // zbc is stored as read, with no unit scaling, unlike
                                        // supportWidth.
                                        zbc = Convert.ToDouble(reader5.ReadString());
                                        break;
                                    case "supportWidth":
                                        // This value is scaled from metres to millimetres,
                                        // as in the load block.
                                        lc = Convert.ToDouble(reader5.ReadString()) * 1000;
                                        break;
                                    case "pro_no":
                                        // The province and city numbers are stored as integers.
                                        // Their names are read separately from the province and
                                        // city tags into pro_s and cit_s.
                                        pro = Convert.ToInt32(reader5.ReadString());
                                        break;
                                    case "city_no":
                                        cit = Convert.ToInt32(reader5.ReadString());
                                        break;
                                    case "reyear":
                                        // The stored value is one less than the reyear text, e.g.
                                        // 50 gives 49.
                                        per = Convert.ToInt32(reader5.ReadString()) - 1;
                                        break;
                                    case "city":
                                        cit_s = reader5.ReadString();
                                        break;
                                    case "province":
                                        pro_s = reader5.ReadString();
                                        break;
                                    case "per_s":
                                        // per_s keeps the raw text as written and is not linked to
                                        // the numeric per.
                                        per_s = reader5.ReadString();
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        reader5.Close();
                    }
                }
            }
        }
    }
}
