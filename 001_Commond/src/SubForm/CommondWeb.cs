/*
 * A form that shows a calculation report and exports it to a file and to Word. The constructor
 * keeps the incoming html, passes it through Entity.usua.res_doc.outHtml into htm, and points the
 * browser at a fixed local page. The save button wraps htm in an XHTML shell, writes it to
 * Data\1.htm and, if the user picks a target, to a .doc file, then opens Data\1.htm in Word
 * through COM. Separately, fd turns line-based tagged text into styled content in the hidden
 * richTextBox1, using CharOffset to lower text inside sub tags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Formula;

namespace Commond.SubForm
{
    public partial class CommondWeb : Form
    {
        /// <summary>
        /// Html after conversion by outHtml; btnSave_Click reads it to build the saved page.
        /// </summary>
        private string htm;
        /// <summary>
        /// The html exactly as passed to the constructor, before conversion.
        /// </summary>
        private string ss = string.Empty;

        /// <summary>
        /// InitializeComponent must run first, because the following lines use webBrowser1.
        /// </summary>
        public CommondWeb(string html)
        {
            InitializeComponent();
            ss = html;
            // The parameter is reassigned here, so only the converted text reaches htm.
            html = Entity.usua.res_doc.outHtml(html);
            // The browser loads Data\CommondHtml.htm under the application base directory, not
            // htm, so the shown page and the saved content come from different sources.
            webBrowser1.Url = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"Data\CommondHtml.htm", UriKind.Absolute);
            htm = html;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void webBrowser1_SizeChanged(object sender, EventArgs e)
        {

        }



        private void btnSave_Click(object sender, EventArgs e)
        {
            // The same file is overwritten on every click; FileInfo.Create truncates it if it
            // exists.
            string path = AppDomain.CurrentDomain.BaseDirectory + @"Data\1.htm";
            try
            {
                // htm is placed inside head, after the empty title, and the body stays empty, so
                // the saved page holds only what htm brings into the head.
                string content = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<title></title>" + htm + "</head>\r\n<body id=\"b\">\r\n\r\n</body>\r\n</html>";
                //打开一个StreamWriter来将内容写入到文件中

                FileInfo fi = new FileInfo(path);
                // Any failure here, such as the file being held open elsewhere, goes to the catch
                // below, which shows a tip and returns before Word is started.
                FileStream fs = fi.Create();
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(content);
                sw.Flush();
                //关闭此StreamWriter对象
                sw.Close();

                // This is the Microsoft.Win32 dialog, whose ShowDialog returns a nullable bool
                // instead of a DialogResult.
                Microsoft.Win32.SaveFileDialog save = new Microsoft.Win32.SaveFileDialog();
                save.FileName = "计算书输出结果";
                save.DefaultExt = ".doc";
                save.Filter = "文档格式 (.doc)|*.doc";
                // Only an explicit true writes the copy; false or null (cancelled) skips it, and
                // the flow still goes on to open Word.
                bool? result = save.ShowDialog();
                if (result == true)
                {

                    // Save document
                    string outpath = save.FileName;
                    // The .doc file gets the same HTML text as Data\1.htm; the extension only
                    // names it, and an existing file is overwritten because append is false.
                    StreamWriter outsw = new StreamWriter(outpath, false);
                    outsw.Write(content);
                    outsw.Flush();
                    outsw.Close();
                }
            }
            catch (System.Exception)
            {
                // The tip asks the user to close other generated report documents first; returning
                // here skips the Word step.
                MessageLanguage.XWShowTips("请先关闭生成的其他计算书文档");
                return;
            }

            try
            {
                object oMissing = System.Reflection.Missing.Value;

                //根据CLSID创建COMObject实例
                Type _WordType = Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                // The object comes from the CLSID and is then cast to the Word Application
                // interface; if creation or the cast fails, the catch below reports it.
                object _Word = Activator.CreateInstance(_WordType);
                Microsoft.Office.Interop.Word._Application appWord = (Microsoft.Office.Interop.Word.Application) _Word;

                appWord.Visible = true; //设置该COMObject可见
                object ofilename = path; //要打开的文件路径
                // Word opens the HTML in Data\1.htm, not the .doc the user may have saved;
                // Missing.Value fills every optional argument passed by ref.
                appWord.Documents.Open(ref ofilename, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                    ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                    ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            }
            catch (System.Exception)
            {
                // Any failure in creating Word or opening the file ends here with a tip to check
                // that Word is installed.
                MessageLanguage.XWShowTips("请确认该计算机是否安装Office Word 2003及以上版本");
            }
        }

        /// <summary>
        /// 创建拥有负值字符偏移属性的文本内容
        /// </summary>
        private void WriteOffsetTextToRichTextBox()
        {
            richTextBox1.Clear();
            richTextBox1.SelectionFont = new Font("Lucinda Console", 12);
            richTextBox1.SelectionColor = Color.Purple;
            richTextBox1.SelectedText = "10";
            // Each SelectedText assignment inserts at the caret with the formatting set just
            // before it, so "2" is raised by 10 and "3" lowered by 10, while "10" and "77" sit on
            // the baseline.
            richTextBox1.SelectionCharOffset = 10;
            richTextBox1.SelectedText = "2";
            richTextBox1.SelectionCharOffset = 0;
            richTextBox1.SelectionColor = Color.Blue;
            richTextBox1.SelectedText = "77";
            richTextBox1.SelectionCharOffset = -10;
            richTextBox1.SelectedText = "3";
            richTextBox1.SelectionCharOffset = 0;

        }


        /// <summary>
        /// Each input line is expected to look like &lt;tag&gt;text&lt;/tag&gt;. The tag picks the
        /// style, and lines that throw while parsing go to the catch, where the report header line
        /// is handled.
        /// </summary>
        public void fd(string xmlDoc)
        {
            richTextBox1.Clear();
            // Splitting on both characters turns each CRLF into an empty entry; the length check
            // below skips those entries.
            string[] arrysstr = xmlDoc.Split('\r', '\n');
            int i = 0;
            string s = "<sub>";
            string ss = "</sub>";
            for (int ii = 0; ii < arrysstr.Length; ii++)
            {
                // The tag checks below are separate ifs, not else-ifs. A Substring(1, 4) on a line
                // shorter than five characters throws, so such a line may end in the catch after
                // an earlier branch has already run.
                if (arrysstr[ii].Length > 0)
                {
                    try
                    {
                        string vname = arrysstr[ii].Trim();
                        // This takes the text between the first '>' and the first "</"; for
                        // "<正文>abc</正文>", '>' is at 3 and "</" at 7, so Substring(4, 3) gives
                        // "abc". If either mark is missing, the length is out of range and the
                        // line goes to the catch.
                        string str = vname.Substring(vname.IndexOf(">") + 1, vname.IndexOf("</") - vname.IndexOf(">") - 1);
                        str = str.Replace("&lt;", "<");
                        str = str.Replace("&gt;", ">");

                        // ff marks where this line's text starts, and the selections below use it
                        // to style only the appended part.
                        int ff = richTextBox1.Text.Length;
                        // Picture lines hold a path whose first character is dropped before it is
                        // joined to the base directory. The image is pasted through the clipboard,
                        // which replaces the clipboard's earlier contents.
                        if (vname.Substring(1, 2) == "图片")
                        {
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.AppendText("                                       ");
                            Image myImage = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + str.Substring(1));
                            System.Windows.Forms.Clipboard.SetDataObject(myImage, false);
                            richTextBox1.ReadOnly = false;
                            richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                        }
                        // The content is Base64 text that decodes to a formula. It is drawn onto a
                        // bitmap at 16 points, saved as a numbered jpg, then read back and pasted.
                        if (vname.Substring(1, 4) == "动态公式")
                        {
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.AppendText("              ");
                            string fontsize = "16.0";
                            string value = Entity.usua.Base64.DecodeBase64(str);
                            Canvas canvas = new Canvas(value, Convert.ToSingle(fontsize));
                            SizeF size = canvas.Size;

                            // The +1 before the cast keeps fractional sizes from being cut short;
                            // a width of 120.4 becomes 121 pixels.
                            Bitmap image = new Bitmap((int)(size.Width + 1), (int)(size.Height + 1));
                            Graphics graphics = Graphics.FromImage(image);


                            canvas.Draw(graphics);


                            // The jpg is saved relative to the working directory but read back
                            // from the base directory below, so both paths must point to the same
                            // Data folder. i restarts at 0 on each call, so the files are reused.
                            image.Save(("Data/" + i) + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                            string fname = i.ToString() + ".jpg";
                            graphics.Dispose();
                            image.Dispose();
                            canvas.Dispose();
                            i++;
                            Image myImage;
                            // The file is copied into a new Bitmap and disposed at once, so the
                            // jpg is not kept locked by Image.FromFile.
                            using (Image loaded = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "/Data/" + fname))
                            {
                                myImage = new Bitmap(loaded);
                            }
                            System.Windows.Forms.Clipboard.SetDataObject(myImage, false);
                            richTextBox1.ReadOnly = false;
                            richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                            richTextBox1.AppendText(Environment.NewLine);
                        }
                        // The selection starts at ff, before the leading line break, and spans the
                        // new line's length, so it is shifted by the break; the trailing space
                        // keeps the bracketed title inside the styled span.
                        if (vname.Substring(1, 3) == "大标题")
                        {
                            richTextBox1.AppendText(Environment.NewLine + "〖 " + str + " 〗 ");
                            int fj = richTextBox1.Lines.Length - 1;
                            int fjj = richTextBox1.Lines[fj].Length;
                            richTextBox1.Select(ff, fjj);
                            richTextBox1.SelectionColor = Color.CornflowerBlue;
                            richTextBox1.SelectionFont = new Font("Tahoma", 16, FontStyle.Bold);
                            richTextBox1.SelectionLength = 0;
                        }
                        if (vname.Substring(1, 3) == "小标题")
                        {
                            str = "    ※ " + str;
                            richTextBox1.AppendText(Environment.NewLine + str + " ");
                            int fg = richTextBox1.Lines.Length - 1;
                            int jj = richTextBox1.Lines[fg].Length;
                            richTextBox1.Select(ff, jj);
                            richTextBox1.SelectionColor = Color.CornflowerBlue;
                            richTextBox1.SelectionFont = new Font("Tahoma", 12, FontStyle.Bold);
                            richTextBox1.SelectionLength = 0;
                        }
                        if (vname.Substring(1, 2) == "正文")
                        {
                            // Body text with <sub> goes through CharOffset, which sets its own
                            // indent and font; plain body text gets an eight-space indent and
                            // regular 11-point Tahoma.
                            if (str.Contains(s))
                            {
                                richTextBox1.AppendText(Environment.NewLine);
                                CharOffset(Color.Black, str, s, ss, false);
                                
                            }
                            else
                            {
                                str = "        " + str;
                                richTextBox1.AppendText(Environment.NewLine + str + "  ");
                                int ll = richTextBox1.Lines.Length - 1;
                                int ww = richTextBox1.Lines[ll].Length;
                                richTextBox1.Select(ff, ww);
                                richTextBox1.SelectionColor = Color.Black;
                                richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Regular);
                            }
                        }
                        if (vname.Substring(1, 2) == "警告")
                        {
                            // Warnings append a line break here and, in the plain branch, another
                            // one, which leaves a blank line before the red bold text.
                            richTextBox1.AppendText(Environment.NewLine);
                            if (str.Contains(s))
                            {
                                CharOffset(Color.Red, str, s, ss, false);
                            }
                            else
                            {
                                str = "        " + str;
                                richTextBox1.AppendText(Environment.NewLine + str + "  ");
                                int q = richTextBox1.Lines.Length - 1;
                                int qq = richTextBox1.Lines[q].Length;
                                richTextBox1.Select(ff, qq);
                                richTextBox1.SelectionColor = Color.Red;
                                richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Bold);
                            }
                        }
                        // Over-limit and conclusion lines share one style: black italic, with bl
                        // true passed to CharOffset so subscript lines are italic too.
                        if (vname.Substring(1, 2) == "超限" || vname.Substring(1, 2) == "结论")
                        {
                            richTextBox1.AppendText(Environment.NewLine);
                            if (str.Contains(s))
                            {
                                CharOffset(Color.Black, str, s, ss, true);
                            }
                            else
                            {
                                str = "        " + str;
                                richTextBox1.AppendText(Environment.NewLine + str + "  ");
                                int w = richTextBox1.Lines.Length - 1;
                                int j = richTextBox1.Lines[w].Length;
                                richTextBox1.Select(ff, j);
                                richTextBox1.SelectionColor = Color.Black;
                                richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Italic);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // A report header line lands here when the Substring in the try throws,
                        // typically because it has a Title attribute and no "</". The length check
                        // keeps Substring(1, 4) from throwing again inside the catch.
                        if (arrysstr[ii].Trim().Length >= 5 && arrysstr[ii].Trim().Substring(1, 4) == "计算报告")
                        {
                            Image myImage = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "/img/logook3.jpg");
                            richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                            System.Windows.Forms.Clipboard.SetDataObject(myImage, false);
                            richTextBox1.ReadOnly = false;
                            richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.SelectionAlignment = HorizontalAlignment.Left;

                            string tt = arrysstr[ii].Trim();
                            // Adding 7 skips past 'Title="' and the last two characters are
                            // dropped; for <计算报告 Title="梁"> this leaves 梁.
                            string ff = tt.Substring(tt.IndexOf("Title=") + 7);
                            string fff = ff.Substring(0, ff.Length - 2);

                            int f = richTextBox1.Text.Length;
                            richTextBox1.AppendText(fff + "计算书 ");
                            int fj = richTextBox1.Lines.Length - 1;
                            int fjj = richTextBox1.Lines[fj].Length;
                            richTextBox1.Select(f, fjj);
                            richTextBox1.SelectionColor = Color.Black;
                            richTextBox1.SelectionFont = new Font("Tahoma", 18, FontStyle.Bold);
                            richTextBox1.SelectionLength = 0;
                            richTextBox1.AppendText(Environment.NewLine);
                            int d = richTextBox1.Text.Length;
                            richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                            // The current time is printed with the invariant culture, so its
                            // format does not follow the machine's regional settings.
                            richTextBox1.AppendText(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " ");
                            int ff1 = richTextBox1.Lines.Length - 1;
                            int ff2 = richTextBox1.Lines[ff1].Length;
                            richTextBox1.Select(d, ff2);
                            richTextBox1.SelectionColor = Color.Black;
                            richTextBox1.SelectionFont = new Font("Tahoma", 10, FontStyle.Regular);
                            richTextBox1.SelectionLength = 0;
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                            // This writes the signature row with spaced labels for calculation,
                            // checking and review.
                            richTextBox1.AppendText("               " + "计算：                 ");
                            richTextBox1.AppendText("校对：                 ");
                            richTextBox1.AppendText("审核：                 ");
                            richTextBox1.AppendText(Environment.NewLine);
                            richTextBox1.AppendText(Environment.NewLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 分割字符
        /// </summary>
        /// <param name="sImg"></param>
        /// <param name="cha"></param>
        private void CharOffset(Color color, string sImg, string cha, string chr, bool bl = false)
        {
            // The sub tags become markers before the split: "A<sub>s</sub>=5" becomes "A~|s~`=5"
            // and splits into "A", "|s" and "`=5", so "s" is lowered and the rest is normal.
            sImg = sImg.Replace(cha, "~|");
            sImg = sImg.Replace(chr, "~`");
            string[] ary = sImg.Split('~');
            // Only black text gets the seven-space indent and the choice between italic and
            // regular; any other color, which fd passes only as red, is bold with no indent.
            if (color == Color.Black)
            {
                richTextBox1.AppendText("       ");
                richTextBox1.SelectionFont = bl
                    ? new Font("Tahoma", 11, FontStyle.Italic)
                    : new Font("Tahoma", 11, FontStyle.Regular);
            }
            else
            {
                richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Bold);
            }
            // Segments are written with SelectedText at the caret, so each takes the font and
            // offset set just before it.
            foreach (string s in ary)
            {
                // The Contains test comes first, so an empty segment, such as the one before a
                // leading <sub>, never reaches Substring(0, 1), which would throw on it.
                if (s.Contains('|') && s.Substring(0, 1) == "|")
                {
                    // Subscript segments do not set a color, so they keep the color left by the
                    // previous segment.
                    richTextBox1.SelectionCharOffset = -8;
                    richTextBox1.SelectedText = s.Substring(1);
                    richTextBox1.SelectionCharOffset = 0;
                }
                else
                {
                    richTextBox1.SelectionColor = color;
                    // A leading backquote marks text that came right after a closing </sub>; the
                    // marker is dropped and the rest is written at normal height.
                    if (s.Contains('`') && s.Substring(0, 1) == "`")
                    {
                        richTextBox1.SelectedText = s.Substring(1);
                    }
                    else
                    {
                        richTextBox1.SelectedText = s;
                    }
                }
            }
        }
    }
}
