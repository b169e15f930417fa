/*
 * Provides helpers for calculation reports: Base64 text encoding with '+' escaped as %2B, rounding
 * of a number to multiples of 2, 5 or 10, clamped linear interpolation in one- and two-dimensional
 * tables, and conversion of a line-coded report text. In that text the first character of each
 * line selects its kind and the rest of the line is the payload. content turns such text into HTML
 * table rows, textcon turns it into a WPF FlowDocument, and outXml turns it into an XML document
 * with one element per line. outHtml reads that XML back into a complete HTML table, opening it
 * with docHead and closing it itself, so outXml and outHtml must agree on element and attribute
 * names. Dynamic formulas pass through the XML Base64-encoded by outXml, and outHtml decodes them,
 * draws them and saves them as numbered JPEG files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace Commond.Entity
{
    /// <summary>
    /// Holds only nested helper types and has no fields or members of its own, so each nested type
    /// is used independently of the others.
    /// </summary>
    class usua
    {

        /// <summary>
        /// EncodeBase64 replaces every '+' in its output with the percent-escaped form %2B, and
        /// DecodeBase64 turns %2B back into '+' before decoding, so text should go through these
        /// two methods as a pair. '/' and '=' are left as they are in both directions.
        /// </summary>
        public sealed class Base64
        {
            /// <summary>
            /// Base64加密
            /// </summary>
            /// <param name="encode">采用何种编码方式</param>
            /// <param name="source">待加密的明文</param>
            /// <returns></returns>
            public static string EncodeBase64(Encoding encode, string source)
            {
                string a = "";
                // GetBytes runs outside the try, so a null source throws ArgumentNullException to
                // the caller instead of reaching the fallback below.
                byte[] bytes = encode.GetBytes(source);
                try
                {
                    a = Convert.ToBase64String(bytes);
                }
                catch
                {
                    // If the conversion fails, the caller gets the plain source text back, and the
                    // Replace below still escapes any '+' in it.
                    a = source;
                }
                // Only '+' is escaped. Example: a Base64 result of "ab+c/d==" is returned as
                // "ab%2Bc/d==".
                a = a.Replace("+", "%2B");
                return a;
            }

            /// <summary>
            /// Base64加密，采用utf8编码方式加密
            /// </summary>
            /// <param name="source">待加密的明文</param>
            /// <returns>加密后的字符串</returns>
            public static string EncodeBase64(string source)
            {
                // UTF8 overload. outXml uses it for the text of dynamic formulas, and outHtml
                // reads that text back through the UTF8 DecodeBase64.
                return EncodeBase64(Encoding.UTF8, source);
            }

            /// <summary>
            /// Base64解密
            /// </summary>
            /// <param name="encode">采用何种编码方式</param>
            /// <param name="result">待解密的密文</param>
            /// <returns>解密后的字符串</returns>
            public static string DecodeBase64(Encoding encode, string result)
            {
                // The escape must be undone first, because '%' is not a Base64 character and
                // FromBase64String would throw FormatException on "%2B".
                result = result.Replace("%2B", "+");
                string decode = "";
                // Decoding sits outside the try, so malformed Base64 throws FormatException to the
                // caller. Only a failure in GetString falls back to returning the unescaped input
                // text.
                byte[] bytes = Convert.FromBase64String(result);
                try
                {
                    decode = encode.GetString(bytes);
                }
                catch
                {
                    decode = result;
                }
                return decode;
            }
            /// <summary>
            /// Base64解密，采用utf8编码方式解密
            /// </summary>
            /// <param name="result">待解密的密文</param>
            /// <returns>解密后的字符串</returns>
            public static string DecodeBase64(string result)
            {
                // Counterpart of EncodeBase64(string). Text encoded with another Encoding must be
                // decoded with the overload that takes that same Encoding.
                return DecodeBase64(Encoding.UTF8, result);
            }
        }

        /// <summary>
        /// 四舍五入取整：用向上取整函数
        /// 保持是某数的倍数
        /// xx: 取整是的临界值
        /// t：与指定数字取线性插值
        /// </summary>
        public class model
        {
            /// <summary>
            /// Value rounded by fun5, fun10 and funj5. Only the double constructor sets it, so it
            /// stays 0 on an instance made with model(int).
            /// </summary>
            private Double xx;
            /// <summary>
            /// Value used only by fun2. Only the int constructor sets it, so on an instance made
            /// with model(double) fun2 works on 0 and returns 2.
            /// </summary>
            private int t;
            /// <summary>
            /// The argument's static type picks the constructor. model(15) calls the int overload
            /// and leaves xx at 0, so fun5 on that instance returns 0; the rounding methods need
            /// model(15.0).
            /// </summary>
            public model(Double x)
            {
                xx = x;
            }
            public model(int x)
            {
                t = x;
            }

            //拉筋
            public int fun2()
            {
                int y1;
                // Gives the next even number strictly above a non-negative t. Convert.ToInt32
                // rounds t + 1.999 to t + 2, and integer division by 2 then drops an odd
                // remainder. Example: 3 gives 4.999, then 5, then 5 / 2 = 2, result 4; 4 gives
                // 5.999, then 6, then 3, result 6. For t near int.MaxValue the conversion throws
                // OverflowException.
                y1 = Convert.ToInt32(t + 1.999) / 2 * 2;
                return y1;
            }


            //与5线性插值
            public Double fun5()
            {
                Double sss, yyy;
                // Rounds to the nearest integer, an exact .5 upward: 14.5 and 15.0 both give 15.
                yyy = Math.Floor(xx + 0.5);
                // Math.Floor(yyy / 10) gives the tens, so sss is the remainder 0 to 9 against the
                // lower ten. Example: 13 gives 13 - 10 = 3, and the value is raised
                // to 15.
                sss = yyy - Math.Floor(yyy / 10) * 10;

                // A remainder of 0 leaves the value unchanged, so 20 stays 20. Because sss is a
                // double, sss / 5 is zero only when sss is zero.
                if (sss / 5 != 0)
                {
                    // Remainders 1 to 5 go to the five within the same ten, and 6 to 9 go to the
                    // next ten. Example: 15 has remainder 5, 5 / 5 = 1, so it stays 15; 17 has
                    // remainder 7, 7 / 5 = 1.4, so it becomes 20. Fractions are rounded first, so
                    // 16.4 becomes 16 and then 20.
                    if ((sss / 5) <= 1)
                    {
                        yyy = Math.Floor(yyy / 10) * 10 + 5;
                    }
                    else
                    {
                        yyy = (Math.Floor(yyy / 10) + 1) * 10;
                    }
                }
                return yyy;
            }

            //与10线性插值
            public Double fun10()
            {
                Double sss, yyy;
                // Convert.ToInt32 rounds to the nearest integer and sends ties to the even one,
                // and adding 0.5 puts every whole xx exactly on a tie. So 14 gives 14.5 and then
                // 14, 15 gives 15.5 and then 16, and 21.3 gives 21.8 and then 22. Values beyond
                // the int range throw OverflowException.
                yyy = Convert.ToInt32(xx + 0.5);
                sss = yyy - Math.Floor(yyy / 10) * 10;

                // Any nonzero remainder moves the value up to the next multiple of ten: 22 has
                // remainder 2 and becomes 30, while 20 stays 20. A whole 15 therefore ends at 20,
                // by way of 16.
                if (sss / 10 != 0)
                {
                    yyy = Math.Floor(yyy / 10) * 10 + 10;
                }
                return yyy;
            }
            //与5 线性插值
            public Double funj5()
            {
                Double sss, yyy;
                // Rounds xx - 0.5 with Convert.ToInt32, which sends ties to the even integer, so a
                // whole input can drop by one. Example: 13 gives 12.5 and then 12, while 18.2
                // gives 17.7 and then 18. Values beyond the int range throw OverflowException.
                yyy = Convert.ToInt32(xx - 0.5);
                sss = yyy - Math.Floor(yyy / 10) * 10;

                // funj5 rounds down to a multiple of 5. Remainders 1 to 5 fall to the lower ten
                // and 6 to 9 fall to the five within the same ten. Example: 18 has remainder 8, 8
                // / 5 = 1.6, so it becomes 15; 25 has remainder 5 and falls to 20; 13.7 becomes
                // 13, remainder 3, and then 10. A remainder of 0 leaves the value unchanged.
                if (sss / 5 != 0)
                {
                    if ((sss / 5) <= 1)
                    {
                        yyy = Math.Floor(yyy / 10) * 10;
                    }
                    else
                    {
                        yyy = Math.Floor(yyy / 10) * 10 + 5;
                    }
                }

                return yyy;
            }
        }

        /// <summary>
        /// 一维插值
        /// 采用线性差值法
        /// </summary>
        public class inter1
        {
            /// <summary>
            /// x1 and x2 are the bracketing knots, y1 and y2 their table values, and x the abscissa
            /// to evaluate at. The constructor fills them all and value() only reads them.
            /// </summary>
            private Double x1;
            private Double x2;
            private Double y1;
            private Double y2;
            private Double x = 0;

            /// <summary>
            /// x0 holds the knots in ascending order, and xv the value at each knot with at least
            /// as many entries as x0. An empty x0 throws IndexOutOfRangeException at x0[0]. Outside
            /// the table the result is clamped to the end value rather than extrapolated.
            /// </summary>
            public inter1(Double[] x0, Double[] xv, Double xx)
            {
                int m = x0.Length;

                // Below the first knot both bounds collapse onto x0[0], so value() takes its
                // equal-bounds branch and returns xv[0]. The branch after this one does the same
                // for the last knot.
                if ((xx <= x0[0]))
                {
                    this.x = x0[0];
                    this.x1 = x0[0];
                    this.x2 = x0[0];

                    this.y1 = xv[0];
                    this.y2 = xv[0];
                }
                else if ((xx >= x0[m - 1]))
                {
                    this.x = x0[m - 1];

                    this.x1 = x0[m - 1];
                    this.x2 = x0[m - 1];

                    this.y1 = xv[m - 1];
                    this.y2 = xv[m - 1];

                }
                else
                {
                    // Because xx lies strictly between x0[0] and x0[m - 1], some adjacent pair
                    // passes the test for any xx that is not NaN. The first such pair is used, so
                    // an xx equal to an inner knot takes the interval ending at that knot, which
                    // gives the same value as the next interval would.
                    for (int i = 0; i < (m - 1); i++)
                    {
                        if ((xx >= x0[i]) && (xx <= x0[i + 1]))
                        {
                            this.x1 = x0[i];
                            this.x2 = x0[i + 1];

                            this.y1 = xv[i];
                            this.y2 = xv[i + 1];

                            this.x = xx;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Interpolates along the straight line from (x1, y1) to (x2, y2). Example: x0 = {0,
            /// 10}, xv = {100, 200} and xx = 2.5 give 100 + (100 / 10) * 2.5 = 125; xx = -4 is
            /// clamped and gives 100.
            /// </summary>
            public Double value()
            {
                // Equal bounds come from clamping or from two equal adjacent knots. Returning y1
                // avoids dividing by x2 - x1 = 0.
                if (this.x1 == this.x2)
                {
                    return this.y1;
                }
                else
                {
                    Double fc = this.y1 + ((this.y2 - this.y1) / (this.x2 - this.x1)) * (this.x - this.x1);
                    return fc;
                }
            }

        }

        /// <summary>
        /// Bilinear interpolation in a table xv whose first index follows y0 (n rows) and whose
        /// second follows x0 (m columns), clamped at every edge like inter1. The constructor picks
        /// the cell and its four corners. value() then interpolates along y in the two bracketing
        /// columns, and along x between those two results.
        /// </summary>
        public class inter2
        {
            private Double x1;
            private Double x2;
            private Double y1;
            private Double y2;
            /// <summary>
            /// In each corner name the first digit is the column side (1 for x1, 2 for x2) and the
            /// second is the row side (1 for y1, 2 for y2). So z12 is xv at row y2, column x1, and
            /// z21 is xv at row y1, column x2.
            /// </summary>
            private Double z11;
            private Double z12;
            private Double z21;
            private Double z22;
            private Double x = 0;
            private Double y = 0;

            /// <summary>
            /// Handles nine cases: xx below, above or inside x0, crossed with yy below, above or
            /// inside y0. On a clamped axis both bounds are set equal and the matching corner pairs
            /// repeat one value, so value() never divides by a zero span. x0 and y0 must be
            /// ascending and non-empty, and xv must be at least y0.Length by x0.Length.
            /// </summary>
            public inter2(Double[] x0, Double[] y0, Double[,] xv, Double xx, Double yy)
            {
                #region 处理特殊情况(历遍所有的情况)
                int m = x0.Length;
                int n = y0.Length;

                if ((xx <= x0[0]))
                {
                    x = x0[0];

                    x1 = x0[0];
                    x2 = x0[0];

                    #region yy<y0[0]
                    if (yy <= y0[0])
                    {
                        y = y0[0];
                        y1 = y0[0];
                        y2 = y0[0];

                        // Both coordinates are clamped low, so all four corners are the table's
                        // first entry.
                        z11 = xv[0, 0];
                        z12 = xv[0, 0];
                        z21 = xv[0, 0];
                        z22 = xv[0, 0];
                    }
                    #endregion
                    #region yy>y0[n-1]
                    else if (yy >= y0[n - 1])
                    {


                        y = y0[n - 1];
                        y1 = y0[n - 1];
                        y2 = y0[n - 1];

                        // Reads the last row and first column, because yy is clamped high while xx
                        // is clamped low.
                        z11 = xv[n - 1, 0];
                        z12 = xv[n - 1, 0];
                        z21 = xv[n - 1, 0];
                        z22 = xv[n - 1, 0];
                    }
                    #endregion
                    else
                    {
                        // Only yy is inside its range. Corners in the same row repeat in pairs
                        // (z11 = z21, z12 = z22), so value() interpolates in y alone, along column
                        // 0.
                        for (int i = 0; i < (n - 1); i++)
                        {
                            if ((yy >= y0[i]) && (yy <= y0[i + 1]))
                            {
                                y = yy;
                                y1 = y0[i];
                                y2 = y0[i + 1];

                                z11 = xv[i, 0];
                                z12 = xv[i + 1, 0];
                                z21 = xv[i, 0];
                                z22 = xv[i + 1, 0];
                                break;
                            }
                        }
                    }
                }
                else if ((xx >= x0[m - 1]))
                {
                    // xx at or above the last knot takes the same three y cases as above, but
                    // reads them from column m - 1.
                    x = x0[m - 1];

                    x1 = x0[m - 1];
                    x2 = x0[m - 1];

                    #region yy<y0[0]
                    if (yy <= y0[0])
                    {
                        y = y0[0];
                        y1 = y0[0];
                        y2 = y0[0];

                        z11 = xv[0, m - 1];
                        z12 = xv[0, m - 1];
                        z21 = xv[0, m - 1];
                        z22 = xv[0, m - 1];
                    }
                    #endregion
                    #region yy>y0[n-1]
                    else if (yy >= y0[n - 1])
                    {


                        y = y0[n - 1];
                        y1 = y0[n - 1];
                        y2 = y0[n - 1];

                        z11 = xv[n - 1, m - 1];
                        z12 = xv[n - 1, m - 1];
                        z21 = xv[n - 1, m - 1];
                        z22 = xv[n - 1, m - 1];
                    }
                    #endregion
                    else
                    {
                        for (int i = 0; i < (n - 1); i++)
                        {
                            if ((yy >= y0[i]) && (yy <= y0[i + 1]))
                            {
                                y = yy;
                                y1 = y0[i];
                                y2 = y0[i + 1];

                                z11 = xv[i, m - 1];
                                z12 = xv[i + 1, m - 1];
                                z21 = xv[i, m - 1];
                                z22 = xv[i + 1, m - 1];
                                break;
                            }
                        }
                    }
                }
                #endregion
                else
                {
                    // Column index of the bracketing interval. For any xx that is not NaN the
                    // search below finds one, because xx lies strictly between x0[0] and x0[m -
                    // 1].
                    int ii = 0;
                    for (int i = 0; i < (m - 1); i++)
                    {
                        if ((xx >= x0[i]) && (xx <= x0[i + 1]))
                        {
                            x = xx;
                            x1 = x0[i];
                            x2 = x0[i + 1];
                            ii = i;
                            break;
                        }
                    }
                    #region yy<y0[0]
                    if (yy <= y0[0])
                    {
                        y = y0[0];
                        y1 = y0[0];
                        y2 = y0[0];

                        // yy is clamped low. Corners that share a column are equal, so value()
                        // interpolates only along row 0, between columns ii and ii + 1.
                        z11 = xv[0, ii];
                        z12 = xv[0, ii];
                        z21 = xv[0, ii + 1];
                        z22 = xv[0, ii + 1];
                    }
                    #endregion
                    #region yy>y0[n-1]
                    else if (yy >= y0[n - 1])
                    {


                        y = y0[n - 1];
                        y1 = y0[n - 1];
                        y2 = y0[n - 1];

                        // The same as the branch above for yy clamped high, reading row n - 1.
                        z11 = xv[n - 1, ii];
                        z12 = xv[n - 1, ii];
                        z21 = xv[n - 1, ii + 1];
                        z22 = xv[n - 1, ii + 1];
                    }
                    #endregion
                    else
                    {
                        // Both coordinates are inside their ranges. The four corners are rows i
                        // and i + 1 of columns ii and ii + 1.
                        for (int i = 0; i < (n - 1); i++)
                        {
                            if ((yy >= y0[i]) && (yy <= y0[i + 1]))
                            {
                                y = yy;
                                y1 = y0[i];
                                y2 = y0[i + 1];

                                z11 = xv[i, ii];
                                z12 = xv[i + 1, ii];
                                z21 = xv[i, ii + 1];
                                z22 = xv[i + 1, ii + 1];
                                break;
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Interpolates along y in the left column (z11 to z12 gives a) and in the right column
            /// (z21 to z22 gives b), then along x from a to b. Example: x0 = y0 = {0, 10}, xv =
            /// {{0, 20}, {10, 30}}, xx = yy = 5: a = 0 + (10 / 10) * 5 = 5, b = 20 + (10 / 10) * 5
            /// = 25, result = 5 + (20 / 10) * 5 = 15.
            /// </summary>
            public Double value()
            {

                Double a, b, result = 0;
                // When y is clamped, the corners were already taken from the clamped row, so a and
                // b are used without interpolating in y.
                if (y1 == y2)
                {
                    a = z11;
                    b = z21;
                    #region y0为一个数以上
                    // When x is clamped, the constructor makes a and b equal, so a is returned
                    // directly and no zero divisor arises.
                    if (x1 == x2)
                    {
                        result = a;
                    }
                    else
                    {
                        result = a + ((b - a) / (x2 - x1)) * (x - x1);
                    }
                    #endregion
                }
                else
                {
                    a = z11 + ((z12 - z11) / (y2 - y1)) * (y - y1);
                    b = z21 + ((z22 - z21) / (y2 - y1)) * (y - y1);
                    #region y0为一个数以上
                    if (x1 == x2)
                    {
                        result = a;
                    }
                    else
                    {
                        result = a + ((b - a) / (x2 - x1)) * (x - x1);
                    }
                    #endregion
                }
                return result;


            }
        }

        /// <summary>
        /// 将Doc文档转换为html-有FormulaOne
        /// </summary>
        public class res_doc
        {

            /// <summary>
            /// Returns the opening markup of the report. It starts the table, adds a thead holding
            /// the comName, projName, Title and time values, and begins the tbody with a row of
            /// three labelled signature lines and two blank rows. The table and tbody are left
            /// open; outHtml appends rows and closes both.
            /// </summary>
            public static string docHead(string comName, string projName, string time, String Title)
            {
                string a = "<table id='Table1' align='center' style='font-size: 14px; left: 10px; width: 684px; top: 10px;' cellSpacing='0' cellPadding='0' width='684' border='0'>";
                a += "<thead style='display: table-header-group; font-weight: bold'>";
                // The logo source is a relative path one folder up, so it resolves against the
                // location of the page that shows the HTML.
                a += "<tr><td colspan='3' rowspan='2' width='37.5%'><img alt='' src='../img/logook3.jpg' style='height: 27px; width: 126px; margin-bottom: 15px;'/></td>";
                a += "<td  width='10%'align='right' style='padding-top: 5px'>公司名:</td>";
                a += "<td colspan='4' style='border-bottom-style: dashed; border-bottom-width: 1px; border-color: #C0C0C0; padding-top: 5px;'>&nbsp;" + comName + "</td>";
                a += "</tr><tr>";
                a += "<td  width='10%'align='right' style='padding-top: 5px'>项目名:</td>";
                a += "<td colspan='4' style='border-bottom-style: dashed; border-bottom-width: 1px; border-color: #C0C0C0; padding-top: 5px;'>&nbsp;" + projName + "</td></tr>";

                a += "<td colspan='5' rowspan='2' width='55%' align='center' style='font-family: 黑体; font-size: 24px;  padding-top: 15px;'>" + Title + "&nbsp;</td>";
                a += "<td width='10%'>&nbsp;</td>";
                a += "<td colspan='2'>&nbsp;</td>";

                a += "<tr><td width='10%' align='right'>时间:</td>";
                a += "<td colspan='2'>" + time + "</td>";
                a += "</tr><tr>";
                a += "<td colspan='8' style='border-color: #C0C0C0; font-size: 0px; border-bottom-style: double; border-bottom-width: 6px; line-height: 0px;'>&nbsp;</td>";
                a += "</tr><tr>";
                a += "<td colspan='8'>&nbsp;</td>";
                a += "</tr></thead>";
                a += "<tbody><tr>";
                a += "<td width='5%'>&nbsp;</td>";
                a += "<td width='10%' align='right' style='font-style: italic'>计算:</td>";
                a += "<td width='20%' style='border-bottom-style: solid; border-bottom-width: 1px; border-color: #808080'>&nbsp;</td>";
                a += "<td width='10%' align='right' style='font-style: italic'>校对:</td>";
                a += "<td width='20%' style='border-bottom-style: solid; border-bottom-width: 1px; border-color: #808080'>&nbsp;</td>";
                a += "<td width='10%' align='right' style='font-style: italic'>审核:</td>";
                a += "<td width='20%' style='border-bottom-style: solid; border-bottom-width: 1px; border-color: #808080'>&nbsp;</td>";
                a += "<td width='5%'>&nbsp;</td></tr>";
                a += "<tr><td colspan='8'>&nbsp;</td></tr>";
                a += "<tr><td colspan='8'>&nbsp;</td></tr>";
                return a;
            }
            /// <summary>
            /// Renders line-coded report text directly into HTML rows, with no table wrapper and no
            /// docHead header, so the caller supplies the surrounding table. Lines coded 6, b or c,
            /// or with any other unrecognised first character, add nothing. If no line adds
            /// anything the result is null, because a starts as null.
            /// </summary>
            public static string content(string doc)
            {
                string a = null;
                string[] _doc;
                // Splitting on CR and LF separately turns each CR LF pair into an extra empty
                // element. For example, '4a' CR LF '4b' yields '4a', '' and '4b', so a blank row
                // appears between the two text rows; an empty doc yields a single blank row.
                _doc = doc.Split(new char[] { '\r', '\n', });
                for (int i = 0; i < _doc.Length; ++i)
                {
                    if (_doc[i].Length > 0)
                    {
                        string tmpExp = _doc[i].Substring(1);
                        #region 图片
                        // The checks are separate ifs on the same first character, so at most one
                        // branch matches a line. Code 0 expects 'src;number', the image source
                        // followed by the caption number. A payload with no ';' throws
                        // IndexOutOfRangeException at strtmp[1].
                        if (_doc[i].Substring(0, 1) == "0")
                        {
                            string[] strtmp = _doc[i].Substring(1).Split(new char[] { ';' });
                            a += "<tr><td style='width: 684px; height: 17px' align='center' colSpan='8'><img alt='' src='" + strtmp[0] + "'></td></tr>";
                            a += "<tr><td style='VERTICAL-ALIGN: super;FONT-SIZE: 13px;TEXT-DECORATION: underline;LINE-HEIGHT: 18px; WIDTH: 684px; FONT-FAMILY: 宋体; HEIGHT: 18px'' align='center' colSpan='8'>[图" + strtmp[1] + "]</td></tr>";
                            a += "<tr><td style='FONT-SIZE: 8px; WIDTH: 684px; HEIGHT: 8px' align='left' colSpan='8'></td></tr>";
                        }
                        #endregion
                        #region 静态公式
                        // Code 9 uses the same 'src;number' layout as code 0, rendered as an image
                        // cell beside a cell showing the number in parentheses.
                        if (_doc[i].Substring(0, 1) == "9")
                        {
                            string[] strExp = _doc[i].Substring(1).Split(new char[] { ';' });
                            a += "<tr><td width='5%'>&nbsp;</td><td style='HEIGHT: 20px' align='center' colSpan='5'><img alt='' src='" + strExp[0] + "'></td>" +
                                "<td style='HEIGHT: 20px' align='left' colSpan='2'>(公式" + strExp[1] + ")</td></tr>";
                        }
                        #endregion
                        #region 动态公式
                        if (_doc[i].Substring(0, 1) == "8")
                        {
                            string[] strExp = _doc[i].Substring(1).Split(new char[] { ';' });
                            // Here the formula text goes into the query string URL-escaped.
                            // outXml instead Base64-encodes it for the XML path.
                            a += "<tr><td width='5%'>&nbsp;</td><td style='HEIGHT: 20px' align='center' colSpan='5'>" +
                                "<img alt='' runat='server' src='formula.aspx?formula=" + Uri.EscapeDataString(strExp[0]) + "'/></td>" +
                                "<td style='HEIGHT: 20px' align='left' colSpan='2'>(公式" + strExp[1] + ")</td></tr>";
                        }
                        #endregion
                        #region 章节
                        // Code 1 starts a section. Every such line except one at the very start of
                        // doc is preceded by a row styled to force a page break before it when
                        // printed.
                        if (_doc[i].Substring(0, 1) == "1")
                        {
                            if (i > 0)
                            { a += "<tr style='PAGE-BREAK-BEFORE: always'>"; }
                            a += "<tr><td style='FONT-SIZE: 16px;HEIGHT: 16px' colSpan='8'></td></tr>";
                            a += "<td style='FONT-SIZE: 22px;FONT-WEIGHT: bold; FONT-FAMILY: 楷体_GB2312; HEIGHT: 30px' align='center' colSpan='8'>" + _doc[i].Substring(1) + "</td></tr>";
                        }
                        #endregion
                        #region 大标题
                        // Code 2 text is wrapped in 〖 〗, with spacer rows above and below it.
                        if (_doc[i].Substring(0, 1) == "2")
                        {
                            string strTmp = "〖";
                            strTmp += _doc[i].Substring(1);
                            strTmp += "〗";
                            a += "<tr><td style='FONT-SIZE: 16px; HEIGHT: 16px' colSpan='8'></td></tr>";
                            a += "<tr><td style='FONT-SIZE: 18px;FONT-WEIGHT: bold; FONT-FAMILY: 宋体; HEIGHT: 25px' align='left' colSpan='8'>" + strTmp + "</td></tr>";
                            a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                        }
                        #endregion
                        #region 小标题
                        // Code 3 gets a '※ ' prefix and is indented by the empty 5% cell, so its
                        // text spans 7 columns instead of 8.
                        if (_doc[i].Substring(0, 1) == "3")
                        {
                            string strTmp = "※ ";
                            strTmp += _doc[i].Substring(1);
                            a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                            a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 16px;FONT-WEIGHT: bold; FONT-FAMILY: 宋体; HEIGHT: 22px' align='left' colSpan='7'>" + strTmp + "</td></tr>";
                            a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                        }
                        #endregion
                        #region 正文
                        // Codes 4, 5 and a all put the payload in a six-column cell between two 5%
                        // margin cells. They differ only in styling: code 5 is shaded and
                        // underlined, and code a is red.
                        if (_doc[i].Substring(0, 1) == "4")
                        {
                            a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 12px; TEXT-INDENT: 32px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" + _doc[i].Substring(1) + "</td><td width='5%'>&nbsp;</td></tr>";
                        }
                        #endregion
                        #region 结论
                        if (_doc[i].Substring(0, 1) == "5")
                        {
                            a += "<tr><td width='5%'>&nbsp;</td><td style='background-color: #F0F8FF;FONT-SIZE: 12px;TEXT-DECORATION: underline; TEXT-INDENT: 32px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" + _doc[i].Substring(1) + "</td><td width='5%'>&nbsp;</td></tr>";
                        }
                        #endregion
                        #region 超限
                        if (_doc[i].Substring(0, 1) == "a")
                        {
                            a += "<tr><td width='5%'>&nbsp;</td><td style='background-color: #F0F8FF;FONT-SIZE: 12px;COLOR: red; TEXT-INDENT: 32px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" + _doc[i].Substring(1) + "</td><td width='5%'>&nbsp;</td></tr>";
                        }
                        #endregion

                    }
                    else
                    {
                        a += "<tr><td style='FONT-SIZE: 13px; HEIGHT: 20px' align='left' colSpan='8'></td></tr>";
                    }
                }
                return a;
            }

            /// <summary>
            /// Pads str so that its GB2312 byte length reaches totalByteCount. Each character that
            /// takes two bytes adds one to dcount, and the character-length target is reduced by
            /// that count. Example: 'ab中' with totalByteCount 10 has dcount 1, is padded to 9
            /// characters with 6 spaces, and takes 2 + 2 + 6 = 10 bytes. A longer str is returned
            /// unchanged, and a negative target throws ArgumentOutOfRangeException.
            /// </summary>
            public static string padRightEx(string str, int totalByteCount)
            {
                Encoding encoding = Encoding.GetEncoding("gb2312");
                int dcount = 0;
                foreach (char ch in str.ToCharArray())
                {
                    if (encoding.GetByteCount(ch.ToString()) == 2)
                        dcount++;
                }
                string w = str.PadRight(totalByteCount - dcount);
                return w;
            }
            /// <summary>
            /// Works like the overload above but pads with ch0. The byte total comes out at
            /// totalByteCount only when ch0 is itself a one-byte GB2312 character.
            /// </summary>
            public static string padRightEx(string str, int totalByteCount, char ch0)
            {
                Encoding encoding = Encoding.GetEncoding("gb2312");
                int dcount = 0;
                foreach (char ch in str.ToCharArray())
                {
                    if (encoding.GetByteCount(ch.ToString()) == 2)
                        dcount++;
                }
                string w = str.PadRight(totalByteCount - dcount, ch0);
                return w;
            }

            /// <summary>
            /// 将结果文件转换保持数据格式
            /// </summary>
            /// <param name="doc"></param>
            /// <returns></returns>
            static public FlowDocument textcon(string doc, RichTextBox richTextBox)
            {
                // Builds a WPF FlowDocument from the same line-coded text that content takes, but
                // renders only codes 2, 3, 5, a and 6. Body text, chapters, pictures and formulas
                // produce nothing here.
                FlowDocument a = new FlowDocument();
                string[] _doc;
                // Split as in content, but the empty elements are skipped here rather than turned
                // into blank paragraphs.
                _doc = doc.Split(new char[] { '\r', '\n', });
                // The first code 2 heading whose lookahead qualifies sets this to 1, and nothing
                // inside the loop resets it, so every later code 2 heading is shown as well.
                int flag = 0;
                for (int i = 0; i < _doc.Length; ++i)
                {
                    if (_doc[i].Length > 0)
                    {
                        string tmpExp = _doc[i].Substring(1);
                        #region 大标题

                        // A code 2 heading is shown only if the lookahead meets a code 3, 5 or a
                        // line before the next code 2 line; empty lines and other codes are passed
                        // over. Example: '2T', '4x', '3s' shows T, while '2T', '4x', '2U' does
                        // not, unless flag is already 1.
                        if (_doc[i].Substring(0, 1) == "2")
                        {
                            for (int j = i + 1; j < _doc.Length; j++)
                            {
                                if (_doc[j].Length > 0)
                                {
                                    if (_doc[j].Substring(0, 1) == "2")
                                    {
                                        break;
                                    }
                                    else if (_doc[j].Substring(0, 1) == "3")
                                    {
                                        flag = 1;
                                        break;
                                    }
                                    else if (_doc[j].Substring(0, 1) == "5")
                                    {
                                        flag = 1;
                                        break;
                                    }
                                    else if (_doc[j].Substring(0, 1) == "a")
                                    {
                                        flag = 1;
                                        break;
                                    }
                                }
                            }

                            if (flag == 1)
                            {
                                Paragraph para = new Paragraph();
                                Run run = new Run(tmpExp);
                                para.Inlines.Add(run);
                                // The heading paragraph and the dashed rule below it share the
                                // same style: size 20, bold, Navy and LineHeight 5.
                                para.FontSize = 20;
                                para.FontWeight = FontWeights.Bold;
                                para.Foreground = Brushes.Navy;
                                para.LineHeight = 5;
                                a.Blocks.Add(para);

                                Paragraph para1 = new Paragraph();
                                Run run1 = new Run("--------------------------------");
                                para1.Inlines.Add(run1);
                                para1.FontSize = 20;
                                para1.FontWeight = FontWeights.Bold;
                                para1.Foreground = Brushes.Navy;
                                para1.LineHeight = 5;
                                a.Blocks.Add(para1);
                            }

                        }
                        #endregion
                        #region 小标题
                        // Code 3 becomes a Navy paragraph at size 15 that is not bold, with no
                        // lookahead.
                        if (_doc[i].Substring(0, 1) == "3")
                        {
                            Paragraph para = new Paragraph();
                            Run run = new Run(tmpExp);
                            para.Inlines.Add(run);
                            para.FontSize = 15;
                            para.Foreground = Brushes.Navy;
                            a.Blocks.Add(para);
                        }
                        #endregion

                        #region 结论/警告
                        if (_doc[i].Substring(0, 1) == "5")
                        {
                            Paragraph para = new Paragraph();

                            // Code 5 supports <sub> markup. Splitting on '</sub>', ignoring case,
                            // gives pieces of the form 'text<sub>sub', and each piece becomes a
                            // normal run and a subscript run; every ';' is removed. Example:
                            // 'H<sub>0</sub>=3;m' gives the runs 'H', subscript '0' and '=3m'.
                            string[] textString = Regex.Split(tmpExp, "</sub>", RegexOptions.IgnoreCase);
                            List<Run> listRun = new List<Run>();
                            foreach (string expText in textString)
                            {
                                string _text = expText.Replace(";", "");
                                Run run0 = null;
                                Run run = null;
                                if (_text.Contains("<sub>"))
                                {
                                    // Only the first '<sub>' in a piece is split off. Everything
                                    // after it, including any further '<sub>', stays in the
                                    // subscript run.
                                    string _tt = _text.Substring(0, _text.IndexOf("<sub>"));
                                    string _s = _text.Substring(_text.IndexOf("<sub>") + 5);
                                    run0 = new Run(_s);
                                    run0.BaselineAlignment = BaselineAlignment.Subscript;
                                    run = new Run(_tt);
                                }
                                else
                                {
                                    run = new Run(_text);
                                }

                                if (null != run)
                                    listRun.Add(run);
                                if (null != run0)
                                    listRun.Add(run0);
                            }

                            // The runs are gathered first and then added in order, each text run
                            // before its subscript, so the visible order matches the source.
                            foreach (Run r in listRun)
                            {
                                para.Inlines.Add(r);
                            }
                            para.Foreground = Brushes.Navy;
                            para.LineHeight = 10;
                            para.FontSize = 15;
                            a.Blocks.Add(para);
                        }
                        #endregion
                        #region 超限
                        if (_doc[i].Substring(0, 1) == "a")
                        {
                            Paragraph para = new Paragraph();
                            // Code a turns every ';' into a space, whereas code 5 drops them.
                            string _tt = tmpExp.Replace(";", " ");

                            if (_tt.Contains("<sub>") && _tt.Contains("</sub>"))
                            {
                                string[] sps = Regex.Split(_tt, "</sub>", RegexOptions.IgnoreCase);

                                // '</sub>' is 6 characters long, so the else branch runs only when
                                // there are exactly two '</sub>' and the second directly follows
                                // the first, as in nested markup. All other tagged text takes the
                                // first branch, which handles each piece the same way as code 5.
                                if ((_tt.IndexOf("</sub>") == _tt.LastIndexOf("</sub>")) || (_tt.IndexOf("</sub>") + 6 != _tt.LastIndexOf("</sub>")))
                                {
                                    foreach (string ss in sps)
                                    {
                                        Run run0 = null;
                                        Run run = null;
                                        if (ss.Contains("<sub>"))
                                        {
                                            string _tt1 = ss.Substring(0, ss.IndexOf("<sub>"));
                                            string _s1 = ss.Substring(ss.IndexOf("<sub>") + 5);
                                            run0 = new Run(_s1);
                                            run0.BaselineAlignment = BaselineAlignment.Subscript;
                                            run = new Run(_tt1);
                                        }
                                        else
                                        {
                                            run = new Run(ss);
                                        }
                                        if (null != run)
                                            para.Inlines.Add(run);
                                        if (null != run0)
                                            para.Inlines.Add(run0);
                                    }
                                }
                                else
                                {
                                    foreach (string ss in sps)
                                    {
                                        // Every '<sub>' in a piece starts another subscript run.
                                        // Example: 'x<sub>a<sub>b</sub></sub>y' splits into
                                        // 'x<sub>a<sub>b', '' and 'y', which give 'x', subscript
                                        // 'a', subscript 'b', an empty run and 'y'.
                                        string[] m = Regex.Split(ss, "<sub>", RegexOptions.IgnoreCase);
                                        Run run = null;

                                        if (m.Length > 0)
                                            run = new Run(m[0]);
                                        else
                                            run = new Run(ss);
                                        para.Inlines.Add(run);
                                        int j = 1;
                                        while (j < m.Length)
                                        {
                                            Run run1 = null;
                                            run1 = new Run(m[j]);
                                            run1.BaselineAlignment = BaselineAlignment.Subscript;
                                            para.Inlines.Add(run1);
                                            j++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without both tags the whole payload becomes a single red run,
                                // with each ';' again shown as a space.
                                Run run1 = new Run(tmpExp.Replace(";", " "));
                                para.Inlines.Add(run1);
                            }

                            para.FontSize = 15;
                            para.Foreground = Brushes.Red;
                            a.Blocks.Add(para);
                        }
                        #endregion
                        #region 警告
                        // Code 6 becomes one orange run with each ';' replaced by a space, and no
                        // subscript handling.
                        if (_doc[i].Substring(0, 1) == "6")
                        {
                            Paragraph para = new Paragraph();
                            Run run = new Run(tmpExp.Replace(";", " "));
                            para.Inlines.Add(run);
                            para.FontSize = 15;
                            para.Foreground = Brushes.Orange;
                            a.Blocks.Add(para);
                        }
                        #endregion
                    }
                }
                return a;
            }
            /// <summary>
            /// 将结果文件转换保持数据格式
            /// </summary>
            /// <param name="doc"></param>
            /// <returns></returns>
            static public string outHtml(string xmlDoc)
            {
                // Rebuilds the full HTML report from XML written by outXml. The attributes of the
                // root 计算报告 element feed docHead, each child element adds table rows, and the
                // closing tags at the end finish what docHead opened. Any exception while reading,
                // including malformed XML or a bad Base64 formula, makes the method return null
                // and discards the partial HTML.
                string a = null;
                string comName = null;
                string projName = null;
                string time = null;
                string Title = null;
                // Counts the 章节 elements, so that each one after the first is preceded by a
                // page-break row.
                int flag = 0;
                XmlReader doc = XmlReader.Create(new StringReader(xmlDoc));
                // Numbers the formula images 0.jpg, 1.jpg and so on in document order. It restarts
                // at 0 on each call, so a successful save replaces a file written under the same
                // name by an earlier call.
                int ii = 0;
                try
                {
                    while (doc.Read())
                    {
                        if (doc.NodeType == XmlNodeType.Element)
                        {
                            #region 报告头
                            // Only a root element that carries attributes produces the header.
                            // Without them, the output lacks the opening table and tbody markup
                            // that the closing tags at the end expect.
                            if (doc.Name == "计算报告" && doc.HasAttributes)
                            {
                                comName = doc["comName"];
                                projName = doc["projName"];
                                time = doc["time"];
                                Title = doc["Title"];
                                a += docHead(comName, projName, time, Title);
                            }
                            #endregion
                            #region 图片
                            if (doc.Name == "图片" && doc.HasAttributes)
                            {
                                // The attributes must be read before ReadString, which moves the
                                // reader past the element's start tag. The element text is the
                                // image source and Expr is the caption number.
                                string tmpExp = doc["Expr"];

                                a += "<tr><td style='width: 684px; height: 17px' align='center' colSpan='8'><img alt='' src='" + doc.ReadString() + "'></td></tr>";
                                a += "<tr><td style='VERTICAL-ALIGN: super;FONT-SIZE: 13px;TEXT-DECORATION: underline;LINE-HEIGHT: 18px; WIDTH: 684px; FONT-FAMILY: 宋体; HEIGHT: 18px'' align='center' colSpan='8'>[图" + tmpExp + "]</td></tr>";
                                a += "<tr><td style='FONT-SIZE: 8px; WIDTH: 684px; HEIGHT: 8px' align='left' colSpan='8'></td></tr>";
                            }
                            #endregion
                            #region 静态公式
                            if (doc.Name == "静态公式" && doc.HasAttributes)
                            {
                                string tmpExp = doc["Expr"];

                                a += "<tr><td width='5%'>&nbsp;</td><td style='HEIGHT: 20px' align='center' colSpan='5'><img alt='' src='" + doc.ReadString() + "'></td>" +
                                "<td style='HEIGHT: 20px' align='left' colSpan='2'>(公式" + tmpExp + ")</td></tr>";
                            }
                            #endregion
                            #region 动态公式
                            // A dynamic formula carries Base64 text written by outXml. The text is
                            // decoded, then measured and drawn by Formula.Canvas at size 16.0 into
                            // a bitmap, which is saved as a JPEG whose file name becomes the image
                            // source.
                            if (doc.Name == "动态公式" && doc.HasAttributes)
                            {

                                string tmpExp = doc["Expr"];
                                string tmpExpTmp = doc.ReadString();
                                string size = "16.0";
                                string decodeStr = Base64.DecodeBase64(tmpExpTmp);
                                Formula.Canvas canvas = new Formula.Canvas(decodeStr, float.Parse(size));
                                System.Drawing.SizeF field = canvas.Size;

                                System.Drawing.Image img;
                                // The bitmap is one pixel larger than the measured size before
                                // truncation. For example, a measure of 120.4 by 18.7 gives
                                // (int)121.4 = 121 by (int)19.7 = 19 pixels.
                                img = new System.Drawing.Bitmap((int)(field.Width + 1), (int)(field.Height + 1));
                                System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(img);
                                canvas.Draw(gr);
                                try
                                {
                                    // The path is relative, so Data/ is resolved against the
                                    // process's current directory and must already exist. A failed
                                    // save is ignored, and the row below still points at the file
                                    // name.
                                    img.Save("Data/" + ii.ToString() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                }
                                catch (Exception)
                                {

                                }
                                // The source holds only the file name, without the Data/ folder,
                                // so it resolves only from a page located in that folder.
                                string aurl = ii.ToString() + ".jpg";
                                // The graphics object, the bitmap and the canvas are disposed once
                                // the image has been saved, before the row is built.
                                gr.Dispose();
                                img.Dispose();
                                canvas.Dispose();
                                // An empty Expr leaves the number cell empty. A 动态公式 element that
                                // has attributes but no Expr gives null here, and the whole call
                                // then returns null.
                                if (tmpExp.Length > 0)
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='HEIGHT: 20px; TEXT-INDENT: 28px' align='left' colSpan='5'>" +
                                    "<img alt='' runat='server' src='" + aurl + "'/></td>" +
                                    "<td style='HEIGHT: 20px' align='left' colSpan='2'>(公式" + tmpExp + ")</td></tr>";
                                }
                                else
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='HEIGHT: 20px; TEXT-INDENT: 28px' align='left' colSpan='5'>" +
                                     "<img alt='' runat='server' src='" + aurl + "'/></td>" +
                                     "<td style='HEIGHT: 20px' align='left' colSpan='2'></td></tr>";
                                }
                                ii++;
                            }
                            #endregion

                            #region 章节
                            // Unlike the picture and formula elements, 章节 needs no attributes.
                            if (doc.Name == "章节")
                            {
                                if (flag > 0)
                                { a += "<tr style='PAGE-BREAK-BEFORE: always'>"; }
                                a += "<tr><td style='FONT-SIZE: 16px;HEIGHT: 16px' colSpan='8'></td></tr>";
                                a += "<td style='FONT-SIZE: 22px;FONT-WEIGHT: bold; FONT-FAMILY: 楷体_GB2312; HEIGHT: 30px' align='center' colSpan='8'>" + doc.ReadString() + "</td></tr>";
                                flag++;
                            }
                            #endregion
                            #region 大标题
                            // The Disp attribute that outXml writes ('Yes' for codes 2 and 3, 'No'
                            // for b and c) is not read here, so both kinds of heading are rendered
                            // the same way.
                            if (doc.Name == "大标题")
                            {

                                string strTmp = doc.ReadString() + "";
                                a += "<tr><td style='FONT-SIZE: 16px; HEIGHT: 16px' colSpan='8'></td></tr>";
                                a += "<tr><td style='FONT-SIZE: 18px;FONT-WEIGHT: bold; FONT-FAMILY: 宋体; HEIGHT: 25px' align='left' colSpan='8'>〖" + strTmp + "〗</td></tr>";
                                a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                            }
                            #endregion
                            #region 小标题
                            if (doc.Name == "小标题")
                            {
                                string strTmp = doc.ReadString() + "";
                                a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                                a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 16px;FONT-WEIGHT: bold; FONT-FAMILY: 宋体; HEIGHT: 22px' align='left' colSpan='7'>※ " + strTmp + "</td></tr>";
                                a += "<tr><td style='HEIGHT: 7px' colSpan='8'></td></tr>";
                            }
                            #endregion
                            #region 正文
                            if (doc.Name == "正文")
                            {
                                // Text with exactly one ';' is laid out as two three-column cells,
                                // the left part and an indented right part, so 'a;b' gives two
                                // cells. 'a' or 'a;b;c' keeps the raw text, semicolons included,
                                // in one six-column cell.
                                string expSrt = doc.ReadString();
                                string[] exp = expSrt.Split(new char[] { ';' });
                                if (exp.Length == 2)
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 14px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='3'>" +
                                        exp[0]
                                        + "</td><td style='FONT-SIZE: 14px; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='3'>" +
                                        exp[1]
                                        + "</td><td width='5%'>&nbsp;</td></tr>";
                                }
                                else
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 14px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" +
                                        expSrt + "</td><td width='5%'>&nbsp;</td></tr>";
                                }

                            }
                            #endregion
                            #region 结论
                            if (doc.Name == "结论")
                            {
                                // Follows the same two-cell rule as 正文, on a grey background with
                                // both cells indented.
                                string expTmp = doc.ReadString();
                                string[] exp = expTmp.Split(new char[] { ';' });
                                if (exp.Length == 2)
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='background-color: #E1E1E1;FONT-SIZE: 14px; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='3'>"
                                        + exp[0] + "</td><td style='background-color: #E1E1E1;FONT-SIZE: 14px; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='3'>"
                                        + exp[1] + "</td><td width='5%'>&nbsp;</td></tr>";
                                }
                                else
                                {
                                    a += "<tr><td width='5%'>&nbsp;</td><td style='background-color: #E1E1E1;FONT-SIZE: 14px; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>"
                                        + expTmp + "</td><td width='5%'>&nbsp;</td></tr>";
                                }

                            }
                            #endregion
                            #region 超限
                            if (doc.Name == "超限")
                            {
                                a += "<tr><td width='5%'>&nbsp;</td><td style='background-color: #E1E1E1;FONT-SIZE: 14px;COLOR: red; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" + doc.ReadString() + "</td><td width='5%'>&nbsp;</td></tr>";
                            }
                            #endregion
                            #region 警告
                            if (doc.Name == "警告")
                            {
                                a += "<tr><td width='5%'>&nbsp;</td><td style='FONT-SIZE: 14px;COLOR: #FF9900; TEXT-INDENT: 28px;LINE-HEIGHT: 20px; FONT-FAMILY: 宋体;' align='left' colSpan='6'>" + doc.ReadString() + "</td><td width='5%'>&nbsp;</td></tr>";
                            }
                            #endregion
                            #region 空行
                            // outXml writes this element for each empty line of its input, so
                            // blank lines survive the XML round trip as empty rows.
                            if (doc.Name == "正文空行")
                            {
                                a += "<tr><td colSpan='8'>&nbsp;</td></tr>";
                            }
                            #endregion
                        }
                    }

                    // Closes the tbody and the table that docHead opened.
                    a += "</tbody>";
                    a += "</table>";
                }
                catch (Exception)
                {
                    return null;
                }

                return a;
            }


            static public string outXml(string doc, string comName, string projName, string time, string Title)
            {
                // Writes the line-coded text as XML: a 计算报告 root holding the four header values as
                // attributes, then one child element per line in input order, named after the
                // line's code. The result is the input that outHtml expects.
                string a = null;
                XmlWriterSettings settings = new XmlWriterSettings();
                // Indent puts each element on its own line. The XML is returned as a string, and
                // nothing is written to disk.
                settings.Indent = true;
                settings.Encoding = Encoding.UTF8;
                StringWriter strWrite = new StringWriter();
                XmlWriter xmlW = XmlWriter.Create(strWrite, settings);

                #region 结果文件头
                xmlW.WriteStartElement("计算报告");
                xmlW.WriteAttributeString("comName", comName);
                xmlW.WriteAttributeString("projName", projName);
                xmlW.WriteAttributeString("time", time);
                xmlW.WriteAttributeString("Title", Title);
                #endregion

                string[] _doc;
                // Split like content, so a CR LF break yields an empty element, which becomes an
                // extra 正文空行.
                _doc = doc.Split(new char[] { '\r', '\n', });
                for (int i = 0; i < _doc.Length; ++i)
                {
                    if (_doc[i].Length > 0)
                    {
                        string tmpExp = _doc[i].Substring(1);
                        #region 图片
                        // Codes 0 and 9 need 'src;number' text: the number goes into Expr and the
                        // source becomes the element text. Without a ';', strtmp[1] throws
                        // IndexOutOfRangeException.
                        if (_doc[i].Substring(0, 1) == "0")
                        {
                            string[] strtmp = _doc[i].Substring(1).Split(new char[] { ';' });
                            xmlW.WriteStartElement("图片");
                            xmlW.WriteAttributeString("Expr", strtmp[1]);
                            xmlW.WriteString(strtmp[0]);
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 静态公式
                        if (_doc[i].Substring(0, 1) == "9")
                        {
                            string[] strExp = _doc[i].Substring(1).Split(new char[] { ';' });
                            xmlW.WriteStartElement("静态公式");
                            xmlW.WriteAttributeString("Expr", strExp[1]);
                            xmlW.WriteString(strExp[0]);
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 动态公式
                        // Only code 8 accepts a payload with no ';', writing an empty Expr in that
                        // case. The formula text is Base64-encoded with '+' written as %2B, so
                        // outHtml can decode it with DecodeBase64.
                        if (_doc[i].Substring(0, 1) == "8")
                        {
                            string[] strExp = _doc[i].Substring(1).Split(new char[] { ';' });
                            xmlW.WriteStartElement("动态公式");
                            if (strExp.Length > 1)
                                xmlW.WriteAttributeString("Expr", strExp[1]);
                            else
                                xmlW.WriteAttributeString("Expr", "");
                            xmlW.WriteString(Base64.EncodeBase64(strExp[0]));
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 章节
                        if (_doc[i].Substring(0, 1) == "1")
                        {
                            xmlW.WriteElementString("章节", _doc[i].Substring(1));
                        }
                        #endregion
                        #region 大标题
                        // Codes 2 and b both become 大标题, and codes 3 and c both become 小标题. The
                        // two kinds differ only in the Disp attribute, Yes or No.
                        if (_doc[i].Substring(0, 1) == "2")
                        {
                            xmlW.WriteStartElement("大标题");
                            xmlW.WriteAttributeString("Disp", "Yes");
                            xmlW.WriteString(_doc[i].Substring(1));
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 小标题
                        if (_doc[i].Substring(0, 1) == "3")
                        {
                            xmlW.WriteStartElement("小标题");
                            xmlW.WriteAttributeString("Disp", "Yes");
                            xmlW.WriteString(_doc[i].Substring(1));
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 大标题2
                        if (_doc[i].Substring(0, 1) == "b")
                        {
                            xmlW.WriteStartElement("大标题");
                            xmlW.WriteAttributeString("Disp", "No");
                            xmlW.WriteString(_doc[i].Substring(1));
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 小标题2
                        if (_doc[i].Substring(0, 1) == "c")
                        {
                            xmlW.WriteStartElement("小标题");
                            xmlW.WriteAttributeString("Disp", "No");
                            xmlW.WriteString(_doc[i].Substring(1));
                            xmlW.WriteEndElement();
                        }
                        #endregion
                        #region 正文
                        // Codes 4, 5, a and 6 map to 正文, 结论, 超限 and 警告, with the payload as the
                        // element text; code 1 maps to 章节 in the same way. Any other first
                        // character writes nothing for that line.
                        if (_doc[i].Substring(0, 1) == "4")
                        {
                            xmlW.WriteElementString("正文", _doc[i].Substring(1));
                        }
                        #endregion
                        #region 结论
                        if (_doc[i].Substring(0, 1) == "5")
                        {
                            xmlW.WriteElementString("结论", _doc[i].Substring(1));
                        }
                        #endregion
                        #region 超限
                        if (_doc[i].Substring(0, 1) == "a")
                        {
                            xmlW.WriteElementString("超限", _doc[i].Substring(1));
                        }
                        #endregion
                        #region 警告
                        if (_doc[i].Substring(0, 1) == "6")
                        {
                            xmlW.WriteElementString("警告", _doc[i].Substring(1));
                        }
                        #endregion

                    }
                    else
                    {
                        // A null value makes WriteElementString write an empty element, which is
                        // the marker outHtml turns into a blank row.
                        xmlW.WriteElementString("正文空行", null);
                    }
                }
                // Closes the root element. Flush must run before ToString, or text still buffered
                // in the XmlWriter would be missing from the returned string.
                xmlW.WriteEndElement();
                xmlW.Flush();

                a = strWrite.ToString();
                return a;
            }
        }
    }
}
