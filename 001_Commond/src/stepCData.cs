/*
 * Computes effective-length coefficients of stepped columns from one XML description and writes
 * the working as a marked-up text report. The constructor copies heights, axial forces, inertias,
 * bending axes, sections and reduction conditions into public fields. resMu derives the K and η
 * ratios and chooses, by column type and top restraint, either a table interpolation or a root
 * search on a stability equation. It scales that result by deco() and divides it by η for the
 * upper and middle segments. OutText prints the inputs and then calls resMu, so both need a fully
 * constructed object. Numbers enter the formula text through ftostr.
 */
using System;
using System.IO;
using System.Xml;

namespace Commond
{
    namespace MajorClass
    {
        namespace Other
        {
            /// <summary>
            /// 由于存储xml并不方便，且xml仅再计算完成后被调用，故1.其他信息以类成员保留；2.结果信息以字符串返回。
            /// </summary>
            [Serializable]
            public class stepCData
            {

                /// <summary>
                /// Heights come from the h child of each column element. resMu only uses them in
                /// ratios such as hU/hD, while OutText prints them with an m unit.
                /// </summary>
                public double hU;//上柱高度
                public double hD;//下柱高度
                public double hM;//中柱高度
                /// <summary>
                /// Axial forces reach the calculation only through |nU/nD| and |nM/nD| in resMu, so
                /// their signs never change a coefficient. OutText prints them as parsed, sign
                /// included, with a kN unit.
                /// </summary>
                public double nU;//上柱轴力
                public double nD;//下柱轴力
                public double nM;//中柱轴力
                /// <summary>
                /// Inertias feed both K (iU/i_D, iM/i_D) and η (i_D/iU, i_D/iM), so each appears
                /// once as numerator and once as divisor.
                /// </summary>
                public double iU;//上柱惯性矩
                public double i_D;//下柱惯性矩
                public double iM;//中柱惯性矩
                /// <summary>
                /// Set to 0 only when the dir text is exactly 强轴; any other text, including an
                /// empty element, gives 1. The direction fields are only printed by OutText and
                /// never enter the coefficient calculation.
                /// </summary>
                public int dirU;//上柱方向
                public int dirD;//下柱方向
                public int dirM;//中柱方向
                /// <summary>
                /// Stays 0 (single-step) when the Type attribute is missing or has another value,
                /// because the switch default leaves the field untouched.
                /// </summary>
                public int typ;//柱子类型    0：单阶柱 1：两阶柱
                /// <summary>
                /// The constructor maps both the hinged-to-beam text and the free-top text to 0,
                /// and both the rigid-joint and non-rotating-top texts to 1. OutText then uses isD
                /// to decide which wording of each pair to print.
                /// </summary>
                public int con;//柱顶受约束情况   0：柱顶与横梁铰接  1：柱顶与横梁刚接
                /// <summary>
                /// Besides switching deco() between 1 and a table value, this flag also selects the
                /// top-condition wording in OutText and whether the reduction conditions are
                /// printed.
                /// </summary>
                public int isD;//是否考虑折减值 0：不考虑 1：考虑
                public int spN;//跨度数 0:单跨 1：多跨
                /// <summary>
                /// Parsed by exact match against the text &lt;=6. deco() consults it only for the
                /// single-span case.
                /// </summary>
                public int cN;//纵向温度区段内一个柱列的柱子数 0：小于6  1：大于6
                public int ro;//屋面类型 0:轻型屋面 1：大型混凝土屋面
                /// <summary>
                /// This is filled from the support element, the last element the constructor reads,
                /// because it returns right after handling it.
                /// </summary>
                public int su;//纵向水平支撑 0：无通长屋盖纵向水平支撑 1：有通长屋盖纵向水平支撑

                /// <summary>
                /// Each section object is built from its nested section element and stays null if
                /// that element never appears. OutText reads OriData.Sec_Name from secU and secD
                /// unconditionally, and from secM when typ is 1.
                /// </summary>
                public section.SecData secU, secD, secM;
                
                /// <summary>
                /// Walks the XML once with a forward-only reader, filling fields by element name.
                /// Any field whose element or attribute is absent keeps its default of 0 or null.
                /// Each column-info element is copied out whole and re-parsed by a second reader,
                /// so its h, n, i and dir children are matched only inside that column. Reading
                /// stops at the support element, and anything after it is ignored.
                /// </summary>
                public stepCData(string xmlData)
                {
                    #region 读取xml数据

                    // Malformed XML makes Read throw XmlException, which aborts construction with
                    // no fields partly rolled back.
                    XmlReader read = XmlReader.Create(new StringReader(xmlData));
                    while (read.Read())
                    {
                        if (read.NodeType == XmlNodeType.Element && read.IsStartElement())
                        {
                            
                            // Attributes on this element choose the column type, whether reduction
                            // applies and the top restraint. An attribute that is missing or has
                            // an unlisted value leaves its field unchanged.
                            if (read.Name == "阶形柱计算长度系数")
                            {
                                switch (read["Type"])
                                {
                                    case "单阶柱":
                                        typ = 0;
                                        break;
                                    case "两阶柱":
                                        typ = 1;
                                        break;
                                    default:
                                        break;
                                }
                                switch (read["Deduction"])
                                {
                                    case "是":
                                        isD = 1;
                                        break;
                                    case "否":
                                        isD = 0;
                                        break;
                                    default:
                                        break;
                                }
                                // The attribute is looked up under the exact name Conection. Two
                                // wordings map to each con value, and OutText later tells them
                                // apart through isD.
                                switch (read["Conection"])
                                {
                                    case "与横梁铰接":
                                        con = 0;
                                        break;
                                    case "与横梁刚接":
                                        con = 1;
                                        break;
                                    case "上端自由":
                                        con = 0;
                                        break;
                                    case "上端不能转动":
                                        con = 1;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // ReadOuterXml returns this element with all its children as text and
                            // moves the outer reader past its end tag. The tests further down this
                            // same pass therefore look at the node that follows, not at this one.
                            if (read.Name == "上柱信息")
                            {
                                string temp = read.ReadOuterXml();
                                
                                // The copied fragment gets its own reader, so names such as h, n
                                // or i cannot be picked up from another column's element.
                                XmlReader read_Sub = XmlReader.Create(new StringReader(temp));
                                while (read_Sub.Read())
                                {
                                    if (read_Sub.NodeType == XmlNodeType.Element)
                                    {
                                        switch (read_Sub.Name)
                                        {
                                            case "h":
                                                hU = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "n":
                                                nU = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "i":
                                                iU = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "dir":
                                                if (read_Sub.ReadString() == "强轴") dirU = 0; else dirU = 1;
                                                break;
                                            // The section element is serialised again and handed
                                            // whole to the section.SecData constructor. Like the
                                            // outer reader, this sub-reader then sits past that
                                            // element.
                                            case "上柱截面信息":
                                                string tem = read_Sub.ReadOuterXml();
                                                secU = new section.SecData(tem);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }

                            }

                            // The lower column supplies the reference values i_D, hD and nD. Every
                            // K and η in resMu divides by or multiplies with them.
                            if (read.Name=="下柱信息")
                            {
                                string temp = read.ReadOuterXml();

                                XmlReader read_Sub = XmlReader.Create(new StringReader(temp));
                                while (read_Sub.Read())
                                {
                                    if (read_Sub.NodeType == XmlNodeType.Element)
                                    {
                                        switch (read_Sub.Name)
                                        {
                                            case "h":
                                                hD = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "n":
                                                // nD is the divisor inside the square root of every
                                                // η ratio.
                                                nD = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "i":
                                                i_D = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "dir":
                                                if (read_Sub.ReadString() == "强轴") dirD = 0; else dirD = 1;
                                                break;
                                            case "下柱截面信息":
                                                string tem2 = read_Sub.ReadOuterXml();
                                                secD = new section.SecData(tem2);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }

                            // resMu and OutText read the middle-column fields only when typ is 1,
                            // so a single-step description can leave this element out.
                            if (read.Name == "中柱信息")
                            {
                                string temp = read.ReadOuterXml();

                                XmlReader read_Sub = XmlReader.Create(new StringReader(temp));
                                while (read_Sub.Read())
                                {
                                    if (read_Sub.NodeType == XmlNodeType.Element)
                                    {
                                        switch (read_Sub.Name)
                                        {
                                            case "h":
                                                hM = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "n":
                                                nM = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "i":
                                                iM = Convert.ToDouble(read_Sub.ReadString());
                                                break;
                                            case "dir":
                                                if (read_Sub.ReadString() == "强轴") dirM = 0; else dirM = 1;
                                                break;
                                            case "中柱截面信息":
                                                string tem2 = read_Sub.ReadOuterXml();
                                                secM = new section.SecData(tem2);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }


                            // The remaining flags are read as element text with ReadString, which
                            // also advances the reader. Each compares against one exact string and
                            // treats every other text as the second option.
                            if (read.Name == "span_Count")
                            {
                                if (read.ReadString() == "单跨") spN = 0; else spN = 1;
                            }

                            if (read.Name == "colum_Count")
                            {
                                // In the XML this text must be escaped as &lt;=6. ReadString
                                // returns it unescaped, which is what the comparison expects.
                                if (read.ReadString() == "<=6") cN = 0; else cN = 1;
                            }

                            if (read.Name == "roof_Type")
                            {
                                // Only 轻型屋面 gives 0. Any other text counts as the heavy roof that
                                // lowers deco() to 0.8 or 0.7.
                                if (read.ReadString() == "轻型屋面") ro = 0; else ro = 1;
                            }

                            if (read.Name == "support")
                            {
                                if (read.ReadString() == "无") su = 0; else su = 1;
                                // Returning here ends construction, so support must come after
                                // every other element the object needs.
                                return;
                            }
                        }
                    }
                    #endregion
                }

                #region 获得计算长度系数

                //弱轴或强轴 根据不同情况 返回 计算长度系数
                /// <summary>
                ///顶端自由且下端固定、上下阶等截面柱在弱轴平面内的计算长度系数(查建筑结构静力计算手册,11.2.1)
                /// </summary>
                /// <param name="n1">阶梯轴力比</param>
                /// <param name="K1">相对惯性矩</param>
                /// <param name="type">返回+1 可能会有部分信息丢失</param>
                public double GetTopFreeSingleStepPillarLenCo(double n1, double K1, ref int type)
                {
                    // Rows 0–8 hold n1 = 0.2 to 1.0 in steps of 0.1, and rows 9–18 hold n1 = 1.2
                    // to 3.0 in steps of 0.2. Columns 0–12 hold K1 = 0.06 to 0.30 in steps of
                    // 0.02, and columns 13–17 hold K1 = 0.4 to 0.8 in steps of 0.1. These are
                    // exactly the mappings the index arithmetic in the branches below inverts.
                    double[,] arrData = new double[,]
                    {
                        { 2.00, 2.01 , 2.01 , 2.01, 2.01, 2.01, 2.01, 2.02, 2.02, 2.02, 2.02, 2.02, 2.02, 2.03, 2.04, 2.05, 2.06, 2.07 },
                        { 2.01, 2.02 , 2.02 , 2.02, 2.03, 2.03, 2.03, 2.04, 2.04, 2.05, 2.05, 2.05, 2.06, 2.08, 2.10, 2.12, 2.13, 2.15 },
                        { 2.02, 2.03 , 2.04 , 2.04, 2.05, 2.06, 2.07, 2.07, 2.08, 2.09, 2.09, 2.10, 2.11, 2.14, 2.18, 2.21, 2.25, 2.28 },
                        { 2.04, 2.05 , 2.06 , 2.07, 2.09, 2.10, 2.11, 2.12, 2.13, 2.15, 2.16, 2.17, 2.18, 2.24, 2.29, 2.35, 2.40, 2.45 },
                        { 2.06, 2.08 , 2.10 , 2.12, 2.14, 2.16, 2.18, 2.19, 2.21, 2.23, 2.25, 2.26, 2.28, 2.36, 2.44, 2.52, 2.59, 2.66 },
                        { 2.10, 2.13 , 2.16 , 2.18, 2.21, 2.24, 2.26, 2.29, 2.31, 2.34, 2.36, 2.38, 2.41, 2.52, 2.62, 2.72, 2.81, 2.90 },
                        { 2.15, 2.20 , 2.24 , 2.27, 2.31, 2.34, 2.38, 2.42, 2.44, 2.47, 2.50, 2.53, 2.56, 2.70, 2.82, 2.94, 3.06, 3.16 },
                        { 2.24, 2.29 , 2.35 , 2.39, 2.44, 2.48, 2.52, 2.56, 2.60, 2.63, 2.67, 2.71, 2.74, 2.90, 3.05, 3.19, 3.32, 3.44 },
                        { 2.36, 2.43 , 2.48 , 2.54, 2.59, 2.64, 2.69, 2.73, 2.77, 2.82, 2.86, 2.90, 2.94, 3.12, 3.29, 3.45, 3.59, 3.74 },
                        { 2.69, 2.76 , 2.83 , 2.89, 2.95, 3.01, 3.07, 3.12, 3.17, 3.22, 3.27, 3.32, 3.37, 3.59, 3.80, 3.99, 4.17, 4.34 },
                        { 3.07, 3.14 , 3.22 , 3.29, 3.36, 3.42, 3.48, 3.55, 3.61, 3.66, 3.72, 3.78, 3.83, 4.09, 4.33, 4.56, 4.77, 4.97 },
                        { 3.47, 3.55 , 3.63 , 3.71, 3.78, 3.85, 3.92, 3.99, 4.07, 4.12, 4.18, 4.25, 4.31, 4.61, 4.88, 5.14, 5.38, 5.62 },
                        { 3.88, 3.97 , 4.05 , 4.13, 4.21, 4.29, 4.37, 4.44, 4.52, 4.59, 4.66, 4.73, 4.80, 5.13, 5.44, 5.73, 6.00, 6.26 },
                        { 4.29, 4.39 , 4.48 , 4.57, 4.65, 4.74, 4.82, 4.90, 4.99, 5.07, 5.14, 5.22, 5.30, 5.66, 6.00, 6.32, 6.63, 6.92 },
                        { 4.71, 4.81 , 4.91 , 5.00, 5.10, 5.19, 5.28, 5.37, 5.46, 5.54, 5.63, 5.71, 5.80, 6.19, 6.57, 6.92, 7.26, 7.58 },
                        { 5.13, 5.24 , 5.34 , 5.44, 5.54, 5.64, 5.74, 5.84, 5.93, 6.03, 6.12, 6.21, 6.30, 6.73, 7.14, 7.52, 7.89, 8.24 },
                        { 5.55, 5.66 , 5.77 , 5.88, 5.99, 6.10, 6.20, 6.31, 6.41, 6.51, 6.61, 6.71, 6.80, 7.27, 7.71, 8.13, 8.52, 8.90 },
                        { 5.97, 6.09 , 6.21 , 6.33, 6.44, 6.55, 6.67, 6.78, 6.89, 6.99, 7.10, 7.21, 7.31, 7.81, 8.28, 8.73, 9.16, 9.57 },
                        { 6.39, 6.52 , 6.64 , 6.77, 6.89, 7.01, 7.13, 7.25, 7.37, 7.48, 7.59, 7.71, 7.82, 8.35, 8.86, 9.34, 9.80, 10.24 }
                    };
                    // type becomes 1 only when K1 or n1 lay above the table's upper edge and was
                    // cut down; resMu then prints the result as a lower bound. Values below the
                    // lower edges are raised without setting type.
                    type = 0;
                    #region 整理数据49
                    // After these four clamps n1 lies in [0.2, 3] and K1 in [0.06, 0.8]. A NaN
                    // passes all of them unchanged because every comparison with NaN is false.
                    if (K1 < 0.06)
                    {
                        K1 = 0.06;
                    }
                    if (K1 > 0.8)
                    {
                        K1 = 0.8;
                        type = 1;
                    }

                    if (n1 < 0.2)
                    {
                        n1 = 0.2;
                    }
                    if (n1 > 3)
                    {
                        n1 = 3;
                        type = 1;
                    }
                    #endregion
                    //n1 0.2-1, K1 0.06-0.3 
                    #region 51
                    if (n1 >= 0.2 && n1 <= 1.0 && K1 >= 0.06 && K1 <= 0.3)
                    {
                        //n1 序号
                        int n11 = 2;
                        // The loop slides the unit-wide bracket [n11, n11_2] along n1·10 until it
                        // contains the value. A grid value such as n1 = 0.5 stops in [4,5], the
                        // first bracket holding it, so ratio1 is 1 and the upper row is read
                        // exactly.
                        int n11_2 = 3;
                        for (; n11_2 <= 10; n11_2++)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11++;
                            }
                        }
                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;
                        // Same search on the fine K1 grid, with brackets two units wide on K1·100:
                        // [6,8], [8,10] … [28,30].
                        for (; K11_2 <= 30; K11_2 += 2)
                        {
                            if (K1 * 100 >= K11 && K1 * 100 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 2;
                            }
                        }

                        // The ratios are the fractional positions inside the brackets, 0 at the
                        // lower grid value and 1 at the upper. They must be taken before the
                        // bracket ends are overwritten with array indices on the next lines.
                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        // Turns grid values into array indices: rows are n1·10 − 2 (2 → 0, 10 → 8)
                        // and columns are K1·100/2 − 3 (6 → 0, 30 → 12).
                        n11 -= 2; n11_2 -= 2;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        // Bilinear interpolation: _v5 and _v6 interpolate along n1 in the two K1
                        // columns, then _v7 interpolates between them along K1. For n1 = 0.45 and
                        // K1 = 0.11 the brackets are [4,5] and [10,12] with both ratios 0.5. The
                        // corners are rows 2–3 and columns 2–3, with values 2.04, 2.04, 2.06 and
                        // 2.07. That gives _v5 = 2.05, _v6 = 2.055 and _v7 ≈ 2.0525.
                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7;
                    }
                    #endregion

                    #region 52 n1<=0.2 时
                    if (n1 < 0.2 && K1 < 0.06)
                    {
                        //取 n1 =0.2 K1 = 0.06
                        return 2.0;
                    }
                    #endregion
                    #region 53
                    if (n1 < 0.2 && K1 >= 0.06 && K1 <= 0.3)
                    {
                        int n11 = 2;
                        int n11_2 = 3;

                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;
                        for (; K11_2 <= 30; K11_2 += 2)
                        {
                            if (K1 * 100 >= K11 && K1 * 100 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 2;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;
                    }
                    #endregion
                    #region 54 n1<=0.2  K1 > 0.3 - 0.8
                    if (n1 < 0.2 && K1 > 0.3 && K1 <= 0.8)
                    {
                        int n11 = 2;
                        int n11_2 = 3;

                        //K1 序号
                        int K11 = 3;
                        int K11_2 = 4;
                        for (; K11_2 <= 8; K11_2++)
                        {
                            if (K1 * 10 >= K11 && K1 * 10 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 1;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;
                    }
                    #endregion

                    #region 55 n1<=0.2  K1 >= 0.8
                    if (n1<0.2 && K1>=0.8)
                    {
                        int n11 = 2;
                        int n11_2 = 3;

                        //K1 序号
                        int K11 = 7;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;

                    }
                    #endregion

                    #region 56
                    if (n1 >= 0.2 && n1 <= 1.0 && K1<0.06)
                    {
                        //n1 序号
                        int n11 = 2;
                        int n11_2 = 3;
                        for (; n11_2 <= 10; n11_2++)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11++;
                            }
                        }
                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;
                    }
                    #endregion
                    #region 57
                    if (n1 > 1 && n1 <= 3 && K1 < 0.06)
                    {
                        //n1 序号
                        int n11 = 10;
                        int n11_2 = 12;
                        for (; n11_2 <= 30; n11_2 += 2)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11 += 2;
                            }
                        }
                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 = (n11 / 2) + 3; n11_2 = (n11_2 / 2) + 3;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;
                    }
                    #endregion

                    #region 58
                    if (n1 > 3 && K1 < 0.06)
                    {
                        //n1 序号
                        int n11 = 28;
                        int n11_2 = 30;
                        
                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 = (n11 / 2) + 3; n11_2 = (n11_2 / 2) + 3;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 < 2.0 ? 2.0 : _v7;
                    }
                    #endregion

                    #region 59
                    if (n1 > 3 && K1 >= 0.06 && K1 <= 0.30)
                    {
                        //n1 序号
                        int n11 = 28;
                        int n11_2 = 30;

                        //K1 序号
                        int K11 = 6;
                        int K11_2 = 8;
                        for (; K11_2 <= 30; K11_2 += 2)
                        {
                            if (K1 * 100 >= K11 && K1 * 100 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 2;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 = (n11 / 2) + 3; n11_2 = (n11_2 / 2) + 3;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 ;
                    }
                    #endregion

                    #region 510 n1 > 3 K1=0.3-0.8
                    if (n1 > 3 && K1 > 0.3 && K1 <= 0.8)
                    {
                        int n11 = 28;
                        int n11_2 = 30;

                        //K1 序号
                        int K11 = 3;
                        int K11_2 = 4;
                        for (; K11_2 <= 8; K11_2++)
                        {
                            if (K1 * 10 >= K11 && K1 * 10 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 1;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 ;
                    }
                    #endregion

                    #region 511 n>3 k>0.8
                    if (n1 > 3 && K1 > 0.8)
                    {
                        int n11 = 28;
                        int n11_2 = 30;

                        //K1 序号
                        int K11 = 7;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7;
                    }
                    #endregion

                    #region 512 K1>0.8 n1最小
                    if (K1 > 0.8 && n1>=0.2 && n1<=1)
                    {
                        int n11 = 2;
                        int n11_2 = 3;
                        for (; n11_2 <= 10; n11_2++)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11++;
                            }
                        }

                        int K11 = 7;
                        int K11_2 = 8;
                       

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;

                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7;
                    }
                    #endregion

                    #region 513
                    if (K1> 0.8 && n1 > 1 && n1<=3)
                    {
                        //n1 序号
                        int n11 = 10;
                        int n11_2 = 12;
                        for (; n11_2 <= 30; n11_2 += 2)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11 += 2;
                            }
                        }

                        int K11 = 7;
                        int K11_2 = 8;

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;

                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7;
                    }
                    #endregion

                    #region 514
                    // For n1 in [0.2, 1.0] with K1 above 0.3, rows are found as in the fine-grid
                    // branch. K1 is bracketed on the coarse grid of K1·10, and column = K1·10 + 9
                    // reaches columns 12–17, where column 12 (K1 = 0.30) is shared with the fine
                    // grid. Example: n1 = 0.4, K1 = 0.5 bracket as [3,4] and [4,5], both ratios
                    // are 1, and the result is arrData[2,14] = 2.18.
                    if (n1>=0.2 && n1<=1.0 && K1 > 0.3 && K1 <= 0.8)
                    {
                        int n11 = 2;
                        int n11_2 = 3;
                        for (; n11_2 <= 10; n11_2++)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11++;
                            }
                        }
                        int K11 = 3;
                        int K11_2 = 4;
                        for (; K11_2 <= 8; K11_2++)
                        {
                            if (K1 * 10 >= K11 && K1 * 10 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 1;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 -= 2; n11_2 -= 2;
                        K11 = K11 + 9;
                        K11_2 = K11_2 + 9;

                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7;
                    }
                    #endregion

                    #region 515
                    // n1 above 1.0 uses the coarse grid: the bracket on n1·10 moves in steps of 2
                    // from [10,12]. Row = value/2 + 3 maps 10 to row 8 (n1 = 1.0) and 12 to row 9.
                    // For n1 = 1.5, the value 15 lands in [14,16], giving rows 10–11 and ratio1 =
                    // 0.5.
                    if (n1 > 1 && n1 <= 3 && K1 >= 0.06 && K1 <= 0.3)
                    {
                        //n1 序号
                        int n11 = 10;
                        int n11_2 = 12;
                        for (; n11_2 <= 30; n11_2 += 2)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11 += 2;
                            }
                        }

                        int K11 = 6;
                        int K11_2 = 8;
                        for (; K11_2 <= 30; K11_2 += 2)
                        {
                            if (K1 * 100 >= K11 && K1 * 100 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 2;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 100 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 = (n11 / 2) + 3; n11_2 = (n11_2 / 2) + 3;
                        K11 = (K11 / 2) - 3;
                        K11_2 = (K11_2 / 2) - 3;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 ;
                    }
                    #endregion

                    #region 516
                    // Coarse grids on both axes use rows n1·10/2 + 3 and columns K1·10 + 9. The
                    // clamped corner n1 = 3, K1 = 0.8 brackets as [28,30] and [7,8] with both
                    // ratios 1, so it returns arrData[18,17] = 10.24.
                    if (n1 > 1 && n1 <= 3 && K1 >  0.3 && K1 <= 0.8)
                    {
                        //n1 序号
                        int n11 = 10;
                        int n11_2 = 12;
                        for (; n11_2 <= 30; n11_2 += 2)
                        {
                            if (n1 * 10 >= n11 && n1 * 10 <= n11_2)
                            {
                                break;
                            }
                            else
                            {
                                n11 += 2;
                            }
                        }

                        int K11 = 3;
                        int K11_2 = 4;
                        for (; K11_2 <= 8; K11_2++)
                        {
                            if (K1 * 10 >= K11 && K1 * 10 <= K11_2)
                            {
                                break;
                            }
                            else
                            {
                                K11 += 1;
                            }
                        }

                        double _ratio1 = (n1 * 10 - Convert.ToDouble(n11)) / Convert.ToDouble(n11_2 - n11);
                        double _ratio2 = (K1 * 10 - Convert.ToDouble(K11)) / Convert.ToDouble(K11_2 - K11);
                        n11 = (n11 / 2) + 3; n11_2 = (n11_2 / 2) + 3;
                        K11 = K11 +9;
                        K11_2 = K11_2 + 9;
                        double _v1 = arrData[n11, K11];
                        double _v2 = arrData[n11, K11_2];
                        double _v3 = arrData[n11_2, K11];
                        double _v4 = arrData[n11_2, K11_2];

                        double _v5 = _v1 + _ratio1 * (_v3 - _v1);
                        double _v6 = _v2 + _ratio1 * (_v4 - _v2);
                        double _v7 = _v5 + _ratio2 * (_v6 - _v5);

                        return _v7 ;
                    }
                    #endregion
                    // Reached when no branch above matched, for example with a NaN argument. resMu
                    // reports any negative result as outside the table range.
                    return -1;
                }


                /// <summary>
                /// 下端至少固定在抗弯刚度为 EI 的刚性横梁（或无横梁的刚性地坪）上，且横梁上作用与柱子变形同向的水平力，
                /// 在无吊车阶形柱绕弱轴方向的计算长度系数（查建筑结构静力计算手册,11.2.2)
                /// </summary>
                /// <param name="n1">阶梯轴力比</param>
                /// <param name="K1">相对惯性矩</param>
                public double _ff1(double n1, double K1, double x)
                {
                    // Residual of the stability equation η1·K1·tg(π/μ) + tg(π·η1/μ) = 0 that resMu
                    // prints for table D-4, with n1 as η1 and x as μ; the coefficient is the x
                    // where this is zero. Its tangents have poles at x = 2·n1/(2k+1) and at x =
                    // 2/(2k+1), where the residual jumps sign without passing through zero.
                    return Math.Tan(Math.PI * n1 / x) + n1*K1* Math.Tan(Math.PI / x);
                }
                /// <summary>
                /// 在此数据收集区间内 必然会出现f(x)*f(x+1)<0 即在此区间内一定存在根
                /// </summary>
                public double GetIt1(double n1, double K1)
                {
                     // Bisection on [1.62, 1.98]. From GetTopFixedSingleStepPillarLenCo it is
                     // reached only for n1 < 0.8, so 2·n1 < 1.62 and no pole lies inside the
                     // interval. Example: n1 = 0.5, K1 = 0.1 gives f(1.62) ≈ 1.33 and f(1.98) ≈
                     // −2.13, so a root is bracketed.
                     double i11, i12;
                    i11 = 1.62;
                    i12 = 1.98;

                    while (true)
                    {
                        // Same-signed residuals at both ends mean no bracketed root, and −1 is
                        // returned at once. resMu turns that into its out-of-range message.
                        if (_ff1(n1, K1, i11) * _ff1(n1, K1, i12) > 0)
                        {
                            return -1;
                        }
                        else
                        {
                            // The loop ends only when one end's residual is within 1e-4, and that
                            // end is returned as the coefficient.
                            if (Math.Abs(_ff1(n1, K1, i11))<=0.0001)
                            {
                                return i11;
                            }

                            if (Math.Abs(_ff1(n1, K1, i12))<=0.0001)
                            {
                                return i12;
                            }

                            double _tempValue = (i11 + i12) / 2;

                            // If the midpoint and the right end share a sign, the sign change lies
                            // in the left half, so the right end moves in; otherwise the left end
                            // moves to the midpoint.
                            if (_ff1(n1, K1, _tempValue) * _ff1(n1, K1, i12) > 0)
                            {
                                i12 = _tempValue;
                            }
                            else
                            {
                                i11 = _tempValue;
                            }
                        }
                    }

                }

                /// <summary>
                /// x [2.01 - 4.61] 
                /// </summary>
                public double GetIt2(double n1, double K1)
                {
                    // Finds the x with the smallest |f| among x = 2.00 (the starting best) and
                    // 2.01 to 4.61 in steps of 0.01. The answer is therefore on that grid and a
                    // value is always returned, never −1, whether or not a true root lies in
                    // range. Near a pole the residual is large, so the scan passes over it.
                    double _mi, _ki;
                    double _v = Math.Abs(_ff1(n1, K1, 2));
                    _ki = 2.0;
                    for (_mi = 2.01; _mi <= 4.61; _mi += 0.01)
                    {
                        if (Math.Abs(_ff1(n1, K1, _mi)) < _v)
                        {
                            _v = Math.Abs(_ff1(n1, K1, _mi));
                            _ki = _mi;
                        }
                    }
                    return _ki;
                }

                /// <summary>
                /// x [1.8,2] k=1.9 n1<=0.8
                /// </summary>
                public double GetIt3(double n1, double K1)
                {
                    // Same minimum search on [1.8, 2] with 1.9 as the starting best; the caller
                    // uses it for 0.8 < n1 < 1.
                    double _mi, _ki;
                    double _v = Math.Abs(_ff1(n1, K1, 1.9));
                    _ki = 1.9;
                    for (_mi = 1.8; _mi <= 2; _mi += 0.01)
                    {
                        if (Math.Abs(_ff1(n1, K1, _mi)) < _v)
                        {
                            _v = Math.Abs(_ff1(n1, K1, _mi));
                            _ki = _mi;
                        }
                    }
                    return _ki;
                }

                /// <summary>
                /// x [2,2.2] k=1.9 n1>1.2
                /// </summary>
                public double GetIt4(double n1, double K1)
                {
                    // Scans [2, 2.2] but seeds the best with x = 1.9, which lies outside that
                    // range. So 1.9 is returned when no scanned point has a smaller |f| than
                    // f(1.9).
                    double _mi, _ki;
                    double _v = Math.Abs(_ff1(n1, K1, 1.9));
                    _ki = 1.9;
                    for (_mi = 2; _mi <= 2.2; _mi += 0.01)
                    {
                        if (Math.Abs(_ff1(n1, K1, _mi)) < _v)
                        {
                            _v = Math.Abs(_ff1(n1, K1, _mi));
                            _ki = _mi;
                        }
                    }
                    return _ki;
                }

                /// <summary>
                /// 上端至少固定在抗弯刚度为 EI 的刚性横梁（或无横梁的刚性地坪）上，且横梁无侧移在无吊车阶形柱绕弱轴方向的计算长度系数
                /// （查建筑结构静力计算手册,11.2.2)
                /// </summary>
                /// <param name="type">即不稳定，不满足规范要求</param>
                public double GetTopFixedSingleStepPillarLenCo(double n1, double K1, ref int type)
                {
                    // Same clamps and type meaning as the table method above, so both single-step
                    // solvers accept and flag the same input ranges.
                    type = 0;
                    #region 整理数据
                    if (K1 < 0.06)
                    {
                        K1 = 0.06;
                    }
                    if (K1 > 0.8)
                    {
                        K1 = 0.8;
                        type = 1;
                    }

                    if (n1 < 0.2)
                    {
                        n1 = 0.2;
                    }
                    if (n1 > 3)
                    {
                        n1 = 3;
                        type = 1;
                    }
                    #endregion
                    // n1 within 0.01 of 1 returns 2.0 without solving, so the range tests below
                    // never see n1 in [0.99, 1.01].
                    if (Math.Abs(n1 - 1) < 0.01)
                    {
                        return 2.0;
                    }
                    // Dispatch by n1: (0.8, 1) goes to the scan on [1.8, 2], (1, 1.2) to the scan
                    // on [2, 2.2], and below 0.8 to bisection. Everything left, including n1
                    // exactly 0.8 and 1.2 up to the clamp at 3, goes to the scan on [2, 4.61].
                    if (n1 > 0.8 && n1 < 1)
                    {
                        return GetIt3(n1, K1);
                    }
                    if (n1 > 1 && n1 < 1.2)
                    {
                        return GetIt4(n1, K1);
                    }
                    if (n1 < 0.8)
                    {
                        return GetIt1(n1, K1);
                    }

                    return GetIt2(n1, K1);
                }

                //双阶柱
                #region  2阶柱 计算长度系数

                /// <summary>
                /// 双阶柱(柱杆)上段(柱上柱)在弱轴平面内的计算长度系数
                /// </summary>
                public double _ff(double n1, double K1, double n2, double K2, double x)
                {
                    // Residual of the two-step free-top equation in n1, K1 (upper segment) and n2,
                    // K2 (middle segment), zero at the sought μ. It divides by n2·K2, which the
                    // caller's clamps keep at least 0.2·0.2 = 0.04.
                    return n1 * K1 * Math.Tan(Math.PI * n1 / x) * Math.Tan(Math.PI * n2 / x) / n2 / K2 +
                        n1 * K1 * Math.Tan(Math.PI * n1 / x) * Math.Tan(Math.PI / x) + n2 * K2 * Math.Tan(Math.PI * n2 / x) * Math.Tan(Math.PI / x) - 1;
                }

                /// <summary>
                /// 双阶柱(柱身)上段(柱上柱)在弱轴平面内的计算长度系数，其中柱顶自由
                /// </summary>
                public double GetTopFreeDoubleStepPillarLenCo(double n1, double K1, double n2, double K2, ref int type)
                {
                    // K1 is limited to [0.05, 0.3], n1 to [0.2, 1.4] and n2 to [0.2, 1.2]. Only
                    // cutting one of them down from above sets type.
                    type = 0;
                    if (K1 < 0.05)
                    {
                        K1 = 0.05;
                    }
                    if (K1 > 0.3)
                    {
                        K1 = 0.3;
                        type = 1;
                    }
                    if (n1 < 0.2)
                    {
                        n1 = 0.2;
                    }
                    if (n1 > 1.4)
                    {
                        n1 = 1.4;
                        type = 1;
                    }
                    if (n2 < 0.2)
                    {
                        n2 = 0.2;
                    }
                    if (n2 > 1.2)
                    {
                        n2 = 1.2;
                        type = 1;
                    }
                    // Which K2 limit counts as lossy depends on the already clamped upper segment.
                    // For n1 ≤ 0.8, or n1 ≤ 1 with K1 ≤ 0.1, cutting K2 down from above 1.2 sets
                    // type. Otherwise raising K2 from below 0.2 sets it, and the other bound is
                    // applied silently.
                    if ((n1 <= 1 && K1 <= 0.1) || n1 <= 0.8)
                    {
                        if (K2 < 0.2)
                        {
                            K2 = 0.2;
                        }
                        if (K2 > 1.2)
                        {
                            K2 = 1.2;
                            type = 1;
                        }
                    }
                    else
                    {
                        if (K2 > 1.2)
                        {
                            K2 = 1.2;
                        }
                        if (K2 < 0.2)
                        {
                            K2 = 0.2;
                            type = 1;
                        }
                    }

                    // The search runs on [x1, 6.94]. x1 rises with n1: 2.02 up to 1.0, 2.44 for
                    // (1, 1.2], 2.77 for (1.2, 1.35] and 3.06 above. It is lifted to 2.75 when n2
                    // > 1. Example: n1 = 1.1, n2 = 1.1 first gets 2.44 and is then raised to 2.75.
                    double x1 = 2.02, x2 = 6.94;
                    if (n1 > 1 && n1 <= 1.2)
                    {
                        x1 = 2.44;
                    }
                    if (n1 > 1.2 && n1 <= 1.35)
                    {
                        x1 = 2.77;
                    }
                    if (n1 > 1.35 && n1 <= 1.4001)
                    {
                        x1 = 3.06;
                    }
                    if (n2 > 1.0 && x1 < 2.75)
                    {
                        x1 = 2.75;
                    }
                    // Same bisection scheme as GetIt1: −1 when the ends share a sign, otherwise
                    // halve until an end's residual is within 1e-4. The returned x is μ3 of the
                    // lower segment before reduction.
                    while (true)
                    {
                        if (_ff(n1, K1, n2, K2, x1) * _ff(n1, K1, n2, K2, x2) > 0)
                        {
                            return -1;
                        }
                        else
                        {
                            if (Math.Abs(_ff(n1, K1, n2, K2, x1)) <= 0.0001)
                            {
                                return x1;
                            }

                            if (Math.Abs(_ff(n1, K1, n2, K2, x2)) <= 0.0001)
                            {
                                return x2;
                            }

                            double _tempValue = (x1 + x2) / 2;

                            if (_ff(n1, K1, n2, K2, _tempValue) * _ff(n1, K1, n2, K2, x2) > 0)
                            {
                                x2 = _tempValue;
                            }
                            else
                            {
                                x1 = _tempValue;
                            }
                        }
                    }


                }
                #endregion


                #region 两阶柱 上端固定下端有刚性梁

                /// <summary>
                /// 双阶柱(柱杆)上段(柱上柱)在弱轴平面内的计算长度系数
                /// </summary>
                public double _f(double n1, double K1, double n2, double K2, double x)
                {
                    // Residual of the fixed-top two-step equation, written with reciprocals of the
                    // tangents of π·n1/x, π·n2/x and π/x. It divides by n2·K2 and by (n2·K2)²,
                    // both kept positive by the caller's clamps.
                    return n1 * K1 / Math.Tan(Math.PI * n1 / x) / Math.Tan(Math.PI * n2 / x) / n2 / K2 + n1 * K1 / Math.Pow(n2 * K2, 2) / Math.Tan(Math.PI * n1 / x) / Math.Tan(Math.PI / x) + 1.0 / n2 / K2 / Math.Tan(Math.PI * n2 / x) / Math.Tan(Math.PI / x) - 1;
                }

                /// <summary>
                /// 双阶柱(柱身)上段(柱上柱)在弱轴平面内的计算长度系数，其中柱顶固定
                /// </summary>
                public double GetTopFixedDoubleStepPillarLenCo(double n1, double K1, double n2, double K2, ref int type)
                {
                    // Unlike the free-top version, K2 is always limited to [0.2, 1.2]. Each upper
                    // clamp sets type and each lower clamp is silent.
                    type = 0;
                    if (K1 < 0.05)
                    {
                        K1 = 0.05;
                    }
                    if (K1 > 0.3)
                    {
                        K1 = 0.3;
                        type = 1;
                    }
                    if (n1 < 0.2)
                    {
                        n1 = 0.2;
                    }
                    if (n1 > 1.4)
                    {
                        n1 = 1.4;
                        type = 1;
                    }
                    if (n2 < 0.2)
                    {
                        n2 = 0.2;
                    }
                    if (n2 > 1.2)
                    {
                        n2 = 1.2;
                        type = 1;
                    }
                    if (K2 < 0.2)
                    {
                        K2 = 0.2;
                    }
                    if (K2 > 1.2)
                    {
                        K2 = 1.2;
                        type = 1;
                    }

                    // The search runs on [1.88, 4.85], narrowed to [2.1, 4.73] when n1 > 1.25 and
                    // K1 ≥ 0.17. After clamping K1 is at most 0.3, so the 0.3010 bound admits
                    // every K1 from 0.17 up.
                    double x1 = 1.88, x2 = 4.85;

                    if (n1 > 1.25 && K1 <= 0.3010 && K1 >= 0.17)
                    {
                        x1 = 2.1;
                        x2 = 4.73;
                    }

                    // Bisection as in the free-top solver, with −1 for an unbracketed root and an
                    // end returned once its residual is within 1e-4.
                    while (true)
                    {
                        if (_f(n1, K1, n2, K2, x1) * _f(n1, K1, n2, K2, x2) > 0)
                        {
                            return -1;
                        }
                        else
                        {
                            if (Math.Abs(_f(n1, K1, n2, K2, x1)) <= 0.0001)
                            {
                                return x1;
                            }

                            if (Math.Abs(_f(n1, K1, n2, K2, x2)) <= 0.0001)
                            {
                                return x2;
                            }

                            double _tempValue = (x1 + x2) / 2;

                            if (_f(n1, K1, n2, K2, _tempValue) * _f(n1, K1, n2, K2, x2) > 0)
                            {
                                x2 = _tempValue;
                            }
                            else
                            {
                                x1 = _tempValue;
                            }
                        }
                    }

                }
                #endregion
                #endregion


                /// <summary>
                /// 计算折减值
                /// </summary>
                public double deco()
                {
                    // Returns 1 when isD is 0. Single-span with at most 6 columns gives 0.9, and
                    // with more columns gives 0.8 if the roof is heavy (ro 1) or through bracing
                    // exists (su 1), else 0.9. Multi-span gives 0.7 if either holds, else 0.8, and
                    // cN is not consulted there. Example: isD 1, spN 1, ro 0, su 0 gives 0.8.
                    double res = 1;
                    if (isD==0)
                    {
                        return res;
                    }
                    if (spN==0)
                    {
                        if (cN==0)
                        {
                            res = 0.9;
                        }
                        else
                        {
                            if (ro==1)
                            {
                                res = 0.8;
                            }
                            else
                            {
                                if (su==1)
                                {
                                    res = 0.8;
                                }
                                else
                                {
                                    res = 0.9;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (ro==1)
                        {
                            res = 0.7;
                        }
                        else
                        {
                            if (su == 1)
                            {
                                res = 0.7;
                            }
                            else
                            {
                                res = 0.8;
                            }
                        }
                    }
                    return res;
                }


                /// <summary>
                /// 将double转为科学记数法时候下标无法显示“^”,只能用html让数字显示为上标，而将8.8E-10 变成了8.8<sup>-10</sup>后，数学计算无法进行，
                /// 因此将8.8FE-10变成了8.8*SUP(10,-10)就可以进行数学计算了，图色脚本和pdf脚本会进行后续检测并 SUP(10,-10)转换为 "- 上标10
                /// </summary>
                public static String ftostr(double a)
                {
                    string res;
                    // Values with 0.0001 < |a| < 10000 get three fixed decimals, e.g. 12.3456 →
                    // 12.346. The bounds themselves go to the exponent branch, so 10000 becomes
                    // 1.0000*SUP(10,4). ToString uses the current culture, so the decimal
                    // separator follows it.
                    if (Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
                    {
                        res = a.ToString("f3");
                    }
                    else
                    {
                        // Magnitudes below 1e-20, zero included, print as a plain 0 instead of a
                        // power of ten.
                        if (Math.Abs(a) < 0.00000000000000000001)
                        {
                            res = "0";
                        }
                        else
                        {
                            // The e4 specifier writes a lowercase e and a signed exponent of at
                            // least three digits: 123456 → 1.2346e+005. Splitting at e and parsing
                            // +005 gives 5, so the text becomes 1.2346*SUP(10,5). NaN and infinity
                            // also land here, and their text holds no e, so s[1] throws
                            // IndexOutOfRangeException.
                            res = a.ToString("e4");
                            string[] s = res.Split('e');
                            int j = Convert.ToInt32(s[1]);
                            res = s[0] + "*SUP(10," + j.ToString() + ")";
                        }

                    }

                    // Negative results are wrapped, e.g. −2.5 → (-2.500), so a negative value
                    // stays one operand where resMu splices it after / or *.
                    if (a < 0)
                    {
                        res = "(" + res + ")";
                    }


                    return res;
                }

                /// <summary>
                /// Builds the calculation part of the report. It starts with the reduction factor,
                /// then writes the K and η ratios and the solved lower-segment coefficient. For a
                /// single-step column (typ 0) it adds the upper coefficient, and for a two-step
                /// column the upper and middle coefficients, each obtained by dividing by η. Lines
                /// are separated by \r, and the character after each \r is passed through for the
                /// consumer. Formula lines use tokens such as SUB(,), ROOT(), #=# and the SUP form
                /// from ftostr.
                /// </summary>
                public string resMu()
                {

                    String res = "";

                    // _deco multiplies every solved coefficient below before it is printed and
                    // before it is divided by η. So the upper and middle coefficients carry the
                    // same reduction.
                    double _deco = deco();

                    res = res + "\r5根据表5.3.4，折减系数为:" + _deco.ToString("0.0");
                    //计算详细数据，并输出相关内容
                    if (typ==0)
                    {

                        // Example: hU = 4, hD = 10, iU = 1e8, i_D = 5e8, nU = 200 and nD = 1000
                        // give K1 = 0.2·10/4 = 0.5 and η1 = 0.4·√(0.2·5) = 0.4.
                        double _iba = (iU / i_D) * hD / hU;
                        // nD = 0 makes η1 infinite, and the solvers then clamp it to their upper η
                        // limit with type 1.
                        double _betab = (hU / hD) * Math.Sqrt(Math.Abs(nU / nD) * i_D / iU);
                        // con 0 (free or hinged top) uses the interpolated table; con 1 uses the
                        // equation solver for a top that cannot rotate.
                        if (con==0)
                        {
                            int _type = 0;
                            // The solver's value is reduced here, so the printed lower-segment
                            // coefficient already includes _deco. With the example K1 = 0.5, η1 =
                            // 0.4 the table gives 2.18. A −1 from a solver stays negative because
                            // _deco is positive.
                            double b1 = GetTopFreeSingleStepPillarLenCo(_betab, _iba, ref _type) * _deco;
                            //对应计算过程内容
                            res = res + "\r5根据规范附录D表D-3";
                            res = res + "\r8SUB(K,1)#=#SUB(I,1)/SUB(I,2)*(SUB(H,2)/SUB(H,1))#=#"+ ftostr(iU)+"/("+ ftostr(i_D)+")*("+ ftostr(hD) +"/("+ ftostr(hU)+"))#=#"+ ftostr(_iba)+";";
                            res = res + "\r8SUB(η,1)#=#SUB(H,1)/SUB(H,2)#ROOT(SUB(N,1)/SUB(N,2)*(SUB(I,2)/SUB(I,1)))#=#"+ ftostr(hU)+"/("+ ftostr(hD)+")#ROOT("+ftostr(Math.Abs(nU))+"/("+ ftostr(Math.Abs(nD))+")*("+ftostr(i_D)+"/("+ftostr( iU)+")))#=#"+ ftostr(_betab)+";";
                            res = res + "\r4K<sub>1</sub>=" + _iba.ToString("f3");
                            res = res + "\r4η<sub>1</sub>=" + _betab.ToString("f3");

                            // A negative b1 only comes from a solver's −1. In that case no
                            // coefficient is printed and the upper-segment division is skipped.
                            if (b1<0)
                            {
                                res += "\ra超出规范表范围！";
                            }
                            else
                            {
                                // _type 1 means an input was cut down to a range edge, so the text
                                // states the coefficient is greater than the printed value.
                                if (_type==0)
                                {
                                    res = res + "\r5下柱计算长度系数:" + b1.ToString("f3");
                                }
                                else
                                {
                                    res = res + "\r5下柱计算长度系数大于" + b1.ToString("f3");
                                }
                                // μ1 = μ2/η1. In the example with _deco = 1 this is 2.18/0.4 =
                                // 5.45.
                                double _lu = b1 / _betab;

                                res += "\r4根据表D-3方程计算μ<sub>2</sub>:";
                                res += "\r8SUB(η,1)#SUB(K,1)*tg(π/SUB(μ,2))*tg(π*SUB(η,1)/SUB(μ,2))-1#=#0;";
                                res = res + "\r4μ<SUB>2</SUB>=" + b1.ToString("f3");
                                res += "\r4依据规范公式5.3.4-1:";
                                res += "\r8SUB(μ,1)#=#SUB(μ,2)/SUB(η,1);5.3.4-1";
                                res = res + "\r8SUB(μ,1)#=#"+ftostr(b1)+"/"+ftostr(_betab)+"#=#"+ftostr(_lu)+";";
                                res = res + "\r5上柱计算长度系数:" + _lu.ToString("f3");
                            }
                        }
                        else
                        {
                            int _type = 0;
                            // η1 is passed as the solver's n1 and K1 as its K1, the same order as
                            // the free-top call.
                            double b1 = GetTopFixedSingleStepPillarLenCo(_betab, _iba, ref _type) * _deco;
                            //对应计算过程内容
                            res = res + "\r5根据规范附录D表D-4";
                            res = res + "\r8SUB(K,1)#=#SUB(I,1)/SUB(I,2)*(SUB(H,2)/SUB(H,1))#=#" + ftostr(iU) + "/(" + ftostr(i_D) + ")*(" + ftostr(hD) + "/(" + ftostr(hU) + "))#=#" + ftostr(_iba) + ";";
                            res = res + "\r8SUB(η,1)#=#SUB(H,1)/SUB(H,2)#ROOT(SUB(N,1)/SUB(N,2)*(SUB(I,2)/SUB(I,1)))#=#" + ftostr(hU) + "/(" + ftostr(hD) + ")#ROOT(" + ftostr(Math.Abs(nU)) + "/(" + ftostr(Math.Abs(nD)) + ")*(" + ftostr(i_D) + "/(" + ftostr(iU) + ")))#=#" + ftostr(_betab) + ";";
                            res = res + "\r4K<sub>1</sub>=" + _iba.ToString("f3");
                            res = res + "\r4η<sub>1</sub>=" + _betab.ToString("f3");

                            if (b1 < 0)
                            {
                                res += "\ra超出规范表范围！";
                            }
                            else
                            {
                                if (_type == 0)
                                {
                                    res = res + "\r5下柱计算长度系数:" + b1.ToString("f3");
                                }
                                else
                                {
                                    res = res + "\r5下柱计算长度系数大于" + b1.ToString("f3");
                                }
                                double _lu = b1 / _betab;

                                res += "\r4根据表D-4方程计算μ<sub>2</sub>:";
                                res += "\r8SUB(η,1)#SUB(K,1)*tg(π/SUB(μ,2))+tg(π*SUB(η,1)/SUB(μ,2))#=#0;";
                                res = res + "\r4μ<SUB>2</SUB>=" + b1.ToString("f3");
                                res += "\r4依据规范公式5.3.4-1:";
                                res += "\r8SUB(μ,1)#=#SUB(μ,2)/SUB(η,1);5.3.4-1";
                                res = res + "\r8SUB(μ,1)#=#" + ftostr(b1) + "/("+ftostr(_betab)+")#=#" + ftostr(_lu) + ";";
                                res = res + "\r5上柱计算长度系数:" + _lu.ToString("f3");
                            }
                        }
                    }
                    else
                    {
                        // K1 and η1 relate the upper segment to the lower exactly as in the
                        // single-step case. K2 and η2 below do the same for the middle segment
                        // using hM, nM and iM.
                        double _iba = (iU / i_D) * hD / hU;
                        double _betab = (hU / hD) * Math.Sqrt(Math.Abs(nU / nD) * i_D / iU);


                        // Example: hM = 6, iM = 2e8 and nM = 500 with the lower values above give
                        // K2 = 0.4·10/6 ≈ 0.667 and η2 = 0.6·√(0.5·2.5) ≈ 0.671.
                        double _ibt = (iM / i_D) * hD / hM;
                        double _betat = (hM / hD) * Math.Sqrt(Math.Abs(nM / nD) * i_D / iM);
                        if (con==0)
                        {
                            int _type = 0;
                            // Arguments map to the solver as (η1, K1, η2, K2) → (n1, K1, n2, K2),
                            // and the solved x is μ3 of the lower segment.
                            double b1 = GetTopFreeDoubleStepPillarLenCo(_betab, _iba,_betat,_ibt, ref _type) * _deco;
                            //对应计算过程内容
                            res = res+ "\r5根据规范附录D表D-5";
                            res = res + "\r8SUB(K,1)#=#SUB(I,1)/SUB(I,3)*(SUB(H,3)/SUB(H,1))#=#" + ftostr(iU) + "/(" + ftostr(i_D) + ")*(" + ftostr(hD) + "/(" + ftostr(hU) + "))#=#" + ftostr(_iba) + ";";
                            res = res + "\r8SUB(K,2)#=#SUB(I,2)/SUB(I,3)*(SUB(H,3)/SUB(H,2))#=#" + ftostr(iM) + "/(" + ftostr(i_D) + ")*(" + ftostr(hD) + "/(" + ftostr(hM) + "))#=#" + ftostr(_ibt) + ";";
                            res = res + "\r8SUB(η,1)#=#SUB(H,1)/SUB(H,3)#ROOT(SUB(N,1)/SUB(N,3)*(SUB(I,3)/SUB(I,1)))#=#" + ftostr(hU) + "/(" + ftostr(hD) + ")#ROOT(" + ftostr(Math.Abs(nU)) + "/(" + ftostr(Math.Abs(nD)) + ")*(" + ftostr(i_D) + "/(" + ftostr(iU) + ")))#=#" + ftostr(_betab) + ";";
                            res = res + "\r8SUB(η,2)#=#SUB(H,2)/SUB(H,3)#ROOT(SUB(N,2)/SUB(N,3)*(SUB(I,3)/SUB(I,2)))#=#" + ftostr(hM) + "/(" + ftostr(hD) + ")#ROOT(" + ftostr(Math.Abs(nM)) + "/(" + ftostr(Math.Abs(nD)) + ")*(" + ftostr(i_D) + "/(" + ftostr(iM) + ")))#=#"+ ftostr(_betat) + ";";
                            res = res + "\r4K<sub>1</sub>=" + _iba.ToString("f3");
                            res = res + "\r4K<sub>2</sub>=" + _ibt.ToString("f3");
                            res = res + "\r4η<sub>1</sub>=" + _betab.ToString("f3");
                            res = res + "\r4η<sub>2</sub>=" + _betat.ToString("f3");

                            if (b1 < 0)
                            {
                                res += "\ra超出规范表范围！";
                            }
                            else
                            {
                                if (_type == 0)
                                {
                                    res = res + "\r5下柱计算长度系数:" + b1.ToString("f3");
                                }
                                else
                                {
                                    res = res + "\r5下柱计算长度系数大于" + b1.ToString("f3");
                                }
                                // The upper and middle coefficients divide the same reduced μ3, by
                                // η1 and by η2 respectively.
                                double _lu=b1/_betab;
                                double _lc = b1 / _betat;

                                res += "\r4根据表D-5方程计算μ<sub>3</sub>:";
                                res = res + "\r4μ<SUB>3</SUB>=" + b1.ToString("f3");
                                res += "\r4依据规范公式5.3.4-2,5.3.4-3:";
                                res += "\r8SUB(μ,1)#=#SUB(μ,3)/SUB(η,1);5.3.4-2";
                                res += "\r8SUB(μ,2)#=#SUB(μ,3)/SUB(η,1);5.3.4-2";
                                res = res + "\r8SUB(μ,1)#=#" + ftostr(b1) + "/("+ftostr(_betab)+")#=#" + ftostr(_lu) + ";";
                                res = res + "\r8SUB(μ,2)#=#" + ftostr(b1) + "/(" + ftostr(_betat) + ")#=#" + ftostr(_lc) + ";";
                                res = res + "\r5上柱计算长度系数:" + _lu.ToString("f3");
                                res = res + "\r5中柱计算长度系数:" + _lc.ToString("f3");
                            }
                        }
                        else
                        {
                            int _type = 0;
                            // Fixed-top two-step column, with the same argument mapping and the
                            // same negative-result handling as the free-top branch.
                            double b1 = GetTopFixedDoubleStepPillarLenCo(_betab, _iba, _betat, _ibt, ref _type) * _deco;
                            //对应计算过程内容
                            res = res + "\r5根据规范附录D表D-6";
                            res = res + "\r8SUB(K,1)#=#SUB(I,1)/SUB(I,3)*(SUB(H,3)/SUB(H,1))#=#" + ftostr(iU) + "/(" + ftostr(i_D) + ")*(" + ftostr(hD) + "/(" + ftostr(hU) + "))#=#" + ftostr(_iba) + ";";
                            res = res + "\r8SUB(K,2)#=#SUB(I,2)/SUB(I,3)*(SUB(H,3)/SUB(H,2))#=#" + ftostr(iM) + "/(" + ftostr(i_D) + ")*(" + ftostr(hD) + "/(" + ftostr(hM) + "))#=#" + ftostr(_ibt) + ";";
                            res = res + "\r8SUB(η,1)#=#SUB(H,1)/SUB(H,3)#ROOT(SUB(N,1)/SUB(N,3)*(SUB(I,3)/SUB(I,1)))#=#" + ftostr(hU) + "/(" + ftostr(hD) + ")#ROOT(" + ftostr(Math.Abs(nU)) + "/(" + ftostr(Math.Abs(nD)) + ")*(" + ftostr(i_D) + "/(" + ftostr(iU) + ")))#=#" + ftostr(_betab) + ";";
                            res = res + "\r8SUB(η,2)#=#SUB(H,2)/SUB(H,3)#ROOT(SUB(N,2)/SUB(N,3)*(SUB(I,3)/SUB(I,2)))#=#" + ftostr(hM) + "/(" + ftostr(hD) + ")#ROOT(" + ftostr(Math.Abs(nM)) + "/(" + ftostr(Math.Abs(nD)) + ")*(" + ftostr(i_D) + "/(" + ftostr(iM) + ")))#=#" + ftostr(_betat) + ";";
                            res = res + "\r4K<sub>1</sub>=" + _iba.ToString("f3");
                            res = res + "\r4K<sub>2</sub>=" + _ibt.ToString("f3");
                            res = res + "\r4η<sub>1</sub>=" + _betab.ToString("f3");
                            res = res + "\r4η<sub>2</sub>=" + _betat.ToString("f3");

                            if (b1 < 0)
                            {
                                res += "\ra超出规范表范围！";
                            }
                            else
                            {
                                if (_type == 0)
                                {
                                    res = res + "\r5下柱计算长度系数:" + b1.ToString("f3");
                                }
                                else
                                {
                                    res = res + "\r5下柱计算长度系数大于" + b1.ToString("f3");
                                }
                                double _lu = b1 / _betab;
                                double _lc = b1 / _betat;

                                res += "\r4根据表D-6方程计算μ<sub>3</sub>:";
                                res = res + "\r4μ<SUB>3</SUB>=" + b1.ToString("f3");
                                res += "\r4依据规范公式5.3.4-2,5.3.4-3:";
                                res += "\r8SUB(μ,1)#=#SUB(μ,3)/SUB(η,1);5.3.4-2";
                                res += "\r8SUB(μ,2)#=#SUB(μ,3)/SUB(η,1);5.3.4-2";
                                res = res + "\r8SUB(μ,1)#=#" + ftostr(b1) + "/(" + ftostr(_betab) + ")#=#" + ftostr(_lu) + ";";
                                res = res + "\r8SUB(μ,2)#=#" + ftostr(b1) + "/(" + ftostr(_betat) + ")#=#" + ftostr(_lc) + ";";
                                res = res + "\r5上柱计算长度系数:" + _lu.ToString("f3");
                                res = res + "\r5中柱计算长度系数:" + _lc.ToString("f3");
                            }
                        }
                    }

                    return res;
                }

                /// <summary>
                /// Assembles the full report: a heading, the known parameters, the reduction
                /// conditions when isD is 1, then the text from resMu and a closing line. Because
                /// resMu runs inside, building the report also performs the whole calculation each
                /// time it is called.
                /// </summary>
                public string OutText()
                {
                    string resStr = "";
                    resStr += "\r4计算依据为《钢结构设计规范GB50017-2003》5.3节及附录D";
                    resStr += "\r2已知参数";
                    if (typ==0)
                    {
                        resStr += "\r4柱类型:单阶柱";
                    }
                    else
                    {
                        resStr += "\r4柱类型:两阶柱";
                    }
                    // The top condition is printed from con and isD together. con 0 reads as a
                    // free top without reduction and as hinged to a beam with it. con 1 reads as
                    // sliding-but-not-rotating without reduction and as rigidly joined with it.
                    if (con==0)
                    {
                        if (isD==0)
                        {
                            resStr += "\r4柱顶自由";
                        }
                        else
                        {
                            resStr += "\r4柱顶与横梁铰接";
                        }
                    }
                    else
                    {
                        if (isD == 0)
                        {
                            resStr += "\r4柱顶可移动不能转动";
                        }
                        else
                        {
                            resStr += "\r4柱顶与横梁刚接";
                        }
                    }

                    // secU is dereferenced here, so a description with no upper-section element
                    // throws NullReferenceException; the same holds for secD below.
                    resStr = resStr + "\r\r4上柱截面:" + this.secU.OriData.Sec_Name;
                    if (this.dirU==0)
                    {
                        resStr += "\r4上柱受弯方向为强轴";
                    }
                    else
                    {
                        resStr += "\r4上柱受弯方向为弱轴";
                    }
                    resStr = resStr + "\r4上柱高:" + hU.ToString("f3") + "m";
                    resStr = resStr + "\r4上柱轴力:" + this.nU.ToString("f3") + "kN";
                    resStr = resStr + "\r4上柱惯性矩:" + this.iU.ToString("f3") + "mm⁴";

                    resStr = resStr + "\r\r4下柱截面:" + this.secD.OriData.Sec_Name;
                    if (this.dirD == 0)
                    {
                        resStr += "\r4下柱受弯方向为强轴";
                    }
                    else
                    {
                        resStr += "\r4下柱受弯方向为弱轴";
                    }
                    resStr = resStr + "\r4下柱高:" + hD.ToString("f3") + "m";
                    resStr = resStr + "\r4下柱轴力:" + this.nD.ToString("f3") + "kN";
                    resStr = resStr + "\r4下柱惯性矩:" + this.i_D.ToString("f3") + "mm⁴";


                    // Middle-column lines appear only for two-step columns, which is the only case
                    // where secM is dereferenced.
                    if (this.typ==1)
                    {
                        resStr = resStr + "\r\r4中柱截面:" + this.secM.OriData.Sec_Name;
                        if (this.dirM == 0)
                        {
                            resStr += "\r4中柱受弯方向为强轴";
                        }
                        else
                        {
                            resStr += "\r4中柱受弯方向为弱轴";
                        }
                        resStr = resStr + "\r4中柱高:" + hM.ToString("f3") + "m";
                        resStr = resStr + "\r4中柱轴力:" + this.nM.ToString("f3") + "kN";
                        resStr = resStr + "\r4中柱惯性矩:" + this.iM.ToString("f3") + "mm⁴";

                    }

                    // The conditions printed here are the same four fields deco() reads. cN is
                    // printed even for multi-span frames, although deco() ignores it there.
                    if (this.isD == 1)
                    {
                        resStr += "\r\r4考虑折减的情况";
                        if (this.spN == 0)
                        {
                            resStr += "\r4单跨";
                        }
                        else
                        {
                            resStr += "\r4多跨";
                        }

                        if (this.cN == 0)
                        {
                            resStr += "\r4纵向温度区段内一个柱列的柱子数不超过6";
                        }
                        else
                        {
                            resStr += "\r4纵向温度区段内一个柱列的柱子数多于6";
                        }

                        if (this.ro == 0)
                        {
                            resStr += "\r4非大型混凝土屋面板屋面";
                        }
                        else
                        {
                            resStr += "\r4大型混凝土屋面板屋面";
                        }

                        if (this.su == 0)
                        {
                            resStr += "\r4无通长屋盖纵向水平支撑";
                        }
                        else
                        {
                            resStr += "\r4有通长屋盖纵向水平支撑";
                        }
                    }

                    resStr += "\r2计算结果";
                    // The calculation text follows the inputs directly, so its first line is the
                    // reduction factor from deco().
                    resStr += resMu();
                    

                    resStr += "\r4计算结束！";

                    return resStr;
                }


            }


        }


    }
}
