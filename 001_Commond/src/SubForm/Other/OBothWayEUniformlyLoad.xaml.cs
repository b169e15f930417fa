/*
 * A WPF window for a two-way slab equivalent uniform load calculation: it edits, checks, computes,
 * saves and reopens these load cases. Window_Loaded sets the current project entity and fills the
 * case grid, then a helper thread dispatches Load back to the UI thread to wire the handlers,
 * start loading saved cases in the background and show the defaults of sxbData. The calculate and
 * save buttons first run SaveCurData, which checks the text boxes and copies them into sxbData.
 * ssxbData.xmlData then turns that model into the XML string given to Other_sxb and DataOperate,
 * and the string constructor of ssxbData rebuilds the model when a saved case is opened.
 */
using System;
using System.Windows;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.XPath;

using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using Commond.Entity;
using Commond.MajorClass.Other;
using Commond.UserContorl;
using System.Threading;
using System.Windows.Threading;


namespace Commond.SubForm.Other
{
    /// <summary>
    /// OBothWayEUniformlyLoad.xaml 的交互逻辑
    /// </summary>
    public partial class OBothWayEUniformlyLoad : Window
    {

        DataOperate dop = new DataOperate();
        private static string sType = "sxb";//构建算例保存或打开的文件夹名字

        /// <summary>
        /// The one input model shared by Display, SaveCurData, xmlData and the book link. Opening a
        /// saved case replaces it with a new instance.
        /// </summary>
        public ssxbData sxbData = new ssxbData();
        /// <summary>
        /// Text of the last calculation. llbBook_Click reuses it, so it stays empty until Calculate
        /// has succeeded once.
        /// </summary>
        string result = "";
        /// <summary>
        /// Set only by SaveCurData. It is false from the start of every call until all checks have
        /// passed, so callers read it right after that call.
        /// </summary>
        private bool curDataValid;

        /// <summary>
        /// Margin that Load applies to the saved-case grid.
        /// </summary>
        Thickness thicknessS = new Thickness(16, 0, 25, 0);

        public OBothWayEUniformlyLoad()
        {
            this.InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a BackgroundWorker thread started in Load.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private BackgroundWorker backgroundWorker1;


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            AppContext.CurrentproEntity.Name = "双向板等效均布荷载";
            // Parsing the enum's own name back gives the same member, so this stores the integer
            // value of CalEnum.Othe.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid stays hidden when there are no saved cases.
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }

            // The thread does no work of its own. Start1 only hands Load to the UI dispatcher.
            AppContext.tt = new Thread(new ThreadStart(this.Start1));
            AppContext.tt.Start();
        }

        /// <summary>
        /// 启动线程进行窗体显示
        /// </summary>  
        private void Start1()
        {
            // Invoke blocks this helper thread until Load has run on the UI thread. Background
            // priority lets pending rendering and input go first, so the window can appear before
            // the setup work.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows the default sxbData, with the folder name as the initial case name.
            this.Display(sType);

            cbbLoadPosition.Click += new RoutedEventHandler(cbbLoadPosition_Click);
            // This handler is attached only after Display has set SelectedIndex, so Display must
            // set the enabled states itself rather than rely on this event.
            this.cbbLoad.SelectionChanged += new SelectionChangedEventHandler(cbbLoad_SelectionChanged); 
             
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 显示基本的数据
        /// </summary>
        /// <param name="str"></param>
        protected void Display(string str)
        {
            this.ucDiffsetName.tbNumber.Text = str;

            // The model keeps spans in mm, while the span boxes take the value divided by 1000.
            // For example, the default lx of 3000 shows as "3". The other length boxes show mm
            // directly.
            this.uctbStraddle.tbNumber.Text = Convert.ToString(this.sxbData.lx / 1000);
            this.uctbNoseWidth.tbNumber.Text = Convert.ToString(this.sxbData.ly / 1000);
            this.uctbBtx.tbNumber.Text = Convert.ToString(this.sxbData.btx);
            this.uctbBty.tbNumber.Text = Convert.ToString(this.sxbData.bty);
            this.uctbDx.tbNumber.Text = Convert.ToString(this.sxbData.dx);
            this.uctbDy.tbNumber.Text = Convert.ToString(this.sxbData.dy);
            this.uctbFocusLoad.tbNumber.Text = Convert.ToString(this.sxbData.pn);
            this.uctbAvgLoad.tbNumber.Text = Convert.ToString(this.sxbData.pq);
            this.cbbLoad.SelectedIndex = this.sxbData.pnq;
            this.cbbE.SelectedIndex = this.sxbData.rule;
            this.cbbMat.SelectedIndex = this.sxbData.cl;
            // Index 0 is the concentrated load, which uses only the point-load box. Any other
            // index is the uniform area load, which needs the load value and the two footprint
            // widths.
            if (cbbLoad.SelectedIndex == 0)
            {
                this.uctbFocusLoad.IsEnabled = true;
                this.uctbAvgLoad.IsEnabled = false;
                this.uctbBtx.IsEnabled = false;
                this.uctbBty.IsEnabled = false;
            }
            else
            {
                this.uctbFocusLoad.IsEnabled = false;
                this.uctbAvgLoad.IsEnabled = true;
                this.uctbBtx.IsEnabled = true;
                this.uctbBty.IsEnabled = true;
            }
            // bl 1 means the worst-case position. The offsets dx, dy and the moment rule are not
            // written to the XML in that case, so their inputs are disabled.
            if (this.sxbData.bl == 1)
            {
                cbbLoadPosition.IsChecked = true;
                this.uctbDx.IsEnabled = false;
                this.uctbDy.IsEnabled = false;
                this.cbbE.IsEnabled = false;
            }
            else
            {
                cbbLoadPosition.IsChecked = false;
                this.uctbDx.IsEnabled = true;
                this.uctbDy.IsEnabled = true;
                this.cbbE.IsEnabled = true;
            }
        }

        /// <summary>
        /// 计算按钮
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unparsable text throws inside SaveCurData and lands in the catch below. A failed
                // range check has already shown its own tip, so the method just returns.
                SaveCurData();
                if (!curDataValid)
                    return;
                Commond.MajorClass.Other.Other_sxb o = new Commond.MajorClass.Other.Other_sxb();

                // The calculation receives the model as the XML string from xmlData, not as the
                // object.
                result = o.calResult(this.sxbData.xmlData());

                FlowDocument Flow = usua.res_doc.textcon(result, rtbResult);

                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = Flow;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                // Any exception from parsing, from the calculation or from rendering the result
                // ends up in this one generic tip.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Checks the form values and copies them into sxbData. On a failed check it shows a tip
        /// and returns with sxbData unchanged and curDataValid false. Text that does not parse
        /// throws here, before any field is assigned.
        /// </summary>
        protected void SaveCurData()
        {
            curDataValid = false;
            // The span boxes hold the large unit while the widths hold mm, hence the factor 1000.
            // With a span of "3", btx may be at most 3000. The check stops the input only for the
            // uniform load (index 1), because a point load has no footprint.
            if (Convert.ToDouble(this.uctbBtx.tbNumber.Text) > Convert.ToDouble(this.uctbStraddle.tbNumber.Text) * 1000 || Convert.ToDouble(this.uctbBty.tbNumber.Text) > Convert.ToDouble(this.uctbNoseWidth.tbNumber.Text) * 1000)
            {
                if (cbbLoad.SelectedIndex == 1)
                {
                    MessageLanguage.XWShowTips("荷载作用面宽度不能大于相应方向的板宽！");
                     return;
                }
            }
            // The offsets are checked only for a user-defined position. A worst-case position
            // ignores dx and dy.
            if (!(bool)cbbLoadPosition.IsChecked)
            {
                // dx must not exceed half the span. For a span of "3", the limit is 3000 / 2 =
                // 1500 mm, and that offset is measured from the nearer edge.
                if (Convert.ToDouble(this.uctbDx.tbNumber.Text) > Convert.ToDouble(this.uctbStraddle.tbNumber.Text) * 1000 / 2)
                {
                    MessageLanguage.XWShowTips("dx值不应超过该方向板宽的一半，应该填距离另一边的距离！");
                     return;
                }
                if (Convert.ToDouble(uctbDy.tbNumber.Text) > Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000 / 2)
                {
                    MessageLanguage.XWShowTips("dy值不应超过该方向板宽的一半，应该填距离另一边的距离！");
                     return;
                }
                // For a uniform load, the footprint must stay inside the slab. With btx 200, dx
                // must be at least 100. A point load passes with any offset.
                if (Convert.ToDouble(this.uctbDx.tbNumber.Text) < Convert.ToDouble(uctbBtx.tbNumber.Text) / 2 || Convert.ToDouble(uctbDy.tbNumber.Text) < Convert.ToDouble(uctbBty.tbNumber.Text) / 2)
                {
                    if (cbbLoad.SelectedIndex == 1)
                    {
                        MessageLanguage.XWShowTips("荷载作用面中心到边的距离不应小于相应作用面宽度的一半！");
                         return;
                    }
                }
            }

            // From here on, every field is overwritten. Any text that still fails to parse throws
            // part-way and leaves sxbData partly updated.
            curDataValid = true;
            this.sxbData.lx = Convert.ToDouble(this.uctbStraddle.tbNumber.Text) * 1000;
            this.sxbData.ly = Convert.ToDouble(this.uctbNoseWidth.tbNumber.Text) * 1000;
            this.sxbData.btx = Convert.ToDouble(this.uctbBtx.tbNumber.Text);
            this.sxbData.bty = Convert.ToDouble(this.uctbBty.tbNumber.Text);
            this.sxbData.dx = Convert.ToDouble(this.uctbDx.tbNumber.Text);
            this.sxbData.dy = Convert.ToDouble(this.uctbDy.tbNumber.Text);
            this.sxbData.pnq = cbbLoad.SelectedIndex;
            this.sxbData.cl = cbbMat.SelectedIndex;
            this.sxbData.pn = Convert.ToDouble(this.uctbFocusLoad.tbNumber.Text);
            this.sxbData.pq = Convert.ToDouble(this.uctbAvgLoad.tbNumber.Text);
            if ((bool)cbbLoadPosition.IsChecked)
            {
                this.sxbData.bl = 1;
            }
            else
            {
                this.sxbData.bl = 0;
            }
            this.sxbData.rule = cbbE.SelectedIndex;
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Here parse failures are caught around SaveCurData alone, so a failed save never
                // reaches SaveGouJian.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            if (!curDataValid)
                return;

            string strxmlData = this.sxbData.xmlData();
            // The name box text becomes the stored case name.
            this.dop.SaveGouJian(strxmlData, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This filters out clicks that did not come from a hyperlink with a NavigateUri.
                // Any such click fails the cast or the property access and is ignored silently.
                string linkName = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // If no cell is selected, indexing throws and the catch reports bad case data.
                CommondEntity commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    string clickName = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored XML reloaded into a fresh
                    // model and shown under the case name.
                    if (this.dop.ClickEvent(dgSaveData, clickName, sType, commondEntity, rtbResult))
                    {
                        CalculateData data = AppContext.GetListX(commondEntity.ID);
                        this.sxbData = new ssxbData(data.Conetnts);
                        Display(commondEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This uses sxbData as last filled by SaveCurData or by opening a case, so edits that
            // have not been saved or calculated are not included. It also passes the result of the
            // last calculation.
            string analysisFileName = this.dop.SaveGouJian(this.sxbData.xmlData());

            AppContext.LlbBookClick(result, label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), analysisFileName, sType);
        }

        private void cbbLoad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the same enabled-state rules as Display when the user changes the load type.
            if (cbbLoad.SelectedIndex == 0)
            {
                this.uctbFocusLoad.IsEnabled = true;
                this.uctbAvgLoad.IsEnabled = false;
                this.uctbBtx.IsEnabled = false;
                this.uctbBty.IsEnabled = false;
            }
            else
            {
                this.uctbFocusLoad.IsEnabled = false;
                this.uctbAvgLoad.IsEnabled = true;
                this.uctbBtx.IsEnabled = true;
                this.uctbBty.IsEnabled = true;
            }
        }

        private void cbbLoadPosition_Click(object sender, RoutedEventArgs e)
        {
            // Checked means worst-case position, which maps to bl 1 in SaveCurData. In that case
            // the offsets and the moment rule are not used.
            if ((bool)cbbLoadPosition.IsChecked)
            {
                this.uctbDx.IsEnabled = false;
                this.uctbDy.IsEnabled = false;
                this.cbbE.IsEnabled = false;
            }
            else
            {
                this.uctbDx.IsEnabled = true;
                this.uctbDy.IsEnabled = true;
                this.cbbE.IsEnabled = true;
            }
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("双向板");
        }
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }

    /// <summary>
    /// Plain input model. Lengths are in mm, pn is in the point-load box's unit, pq is in the
    /// area-load box's unit, and the integers are combo-box indexes or 0/1 flags. The parameterless
    /// constructor sets the defaults the form shows first; the string constructor rebuilds the
    /// model from the XML written by xmlData.
    /// </summary>
    public class ssxbData
    {
        public double lx;
        public double ly;
        public double btx;
        public double bty;
        public double dx;
        public double dy;

        public double pn;
        public double pq;

        public int pnq;
        public int bl;
        public int cl;
        public int rule;

        public ssxbData()
        {
            this.lx = 3000;
            this.ly = 3000;
            this.btx = 200;
            this.bty = 200;
            this.dx = 1500;
            this.dy = 1500;
            this.pnq = 0;
            this.pn = 5;
            this.pq = 0.5;
            this.bl = 1;
            this.rule = 0;
            this.cl = 0;
        }
        /// <summary>
        /// Writes the model as an indented UTF-8 XML document and returns it as a string. The
        /// choices are written as fixed Chinese texts that the string constructor matches exactly.
        /// </summary>
        public string xmlData()
        {
            string strRes = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            MemoryStream ms = new MemoryStream();

            XmlWriter writer = XmlWriter.Create(ms, settings);
            writer.WriteStartElement("双向板等效均布荷载");
            if (bl == 1)
            {
                writer.WriteAttributeString("Position", "最不利位置");
            }
            else
            {
                writer.WriteAttributeString("Position", "自定义");
            }
            // The moment rule is written only for a user-defined position. A rule value other than
            // 0 or 1 falls to the third text.
            if (bl == 0)
            {
                if (rule == 0)
                {
                    writer.WriteAttributeString("Rule", "绝对最大弯矩");
                }
                else if (rule == 1)
                {
                    writer.WriteAttributeString("Rule", "荷载作用处弯矩");
                }
                else
                {
                    writer.WriteAttributeString("Rule", "板中心处弯矩");
                }
            }
            writer.WriteStartElement("双向板信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("Lx", this.lx.ToString());
            writer.WriteElementString("Ly", this.ly.ToString());
            // cl 0 writes the first material. Every other index writes the second one.
            if (cl == 0)
            {
                writer.WriteElementString("mat", "混凝土");
            }
            else
            {
                writer.WriteElementString("mat", "钢材");
            }
            writer.WriteEndElement();
            writer.WriteStartElement("荷载信息");
            if (this.pnq == 0)
            {
                writer.WriteAttributeString("Type", "集中荷载");
            }
            else
            {
                writer.WriteAttributeString("Type", "均布面荷载");
            }
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("forceUnit", "N");
            if (this.pnq == 0)
            {
                // The XML declares force in N and length in mm. pn is multiplied by 1000, so the
                // default of 5 is written as 5000.
                writer.WriteElementString("N", (this.pn * 1000).ToString());
            }
            else
            {
                // pq is divided by 1000, so the default of 0.5 is written as 0.0005.
                writer.WriteElementString("q", (this.pq / 1000).ToString());
                writer.WriteElementString("btx", this.btx.ToString());
                writer.WriteElementString("bty", this.bty.ToString());
            }
            writer.WriteEndElement();
            // Offsets are written only for a user-defined position. This matches the reader, which
            // then leaves dx and dy at 0 for worst-case cases.
            if (this.bl == 0)
            {
                writer.WriteStartElement("荷载位置信息");
                writer.WriteAttributeString("lenUnit", "mm");
                writer.WriteElementString("dx", this.dx.ToString());
                writer.WriteElementString("dy", this.dy.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // Flush pushes the buffered output into the stream, and resetting Position lets the
            // reader start from the first byte. Without both steps, the returned string would be
            // empty or cut short.
            writer.Flush();
            ms.Position = 0;

            StreamReader sreader = new StreamReader(ms);
            strRes = sreader.ReadToEnd();
            ms.Close();

            return strRes;
        }
        /// <summary>
        /// Fields start at 0, not at the defaults of the other constructor, so any element missing
        /// from the XML leaves its field at 0. Numbers are parsed with the current culture, just as
        /// ToString wrote them.
        /// </summary>
        public ssxbData(string xmlDat)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "双向板等效均布荷载":
                            // A missing or unknown Position attribute gives bl 0, the user-defined
                            // position.
                            if (reader["Position"] == "最不利位置")
                            {
                                this.bl = 1;
                            }
                            else
                            {
                                this.bl = 0;
                            }
                            // A missing Rule attribute, as in worst-case cases, also lands on rule
                            // 2.
                            if (reader["Rule"] == "绝对最大弯矩")
                            {
                                this.rule = 0;
                            }
                            else if (reader["Rule"] == "荷载作用处弯矩")
                            {
                                this.rule = 1;
                            }
                            else
                            {
                                this.rule = 2;
                            }
                            break;
                        case "荷载信息":
                            if (reader["Type"] == "集中荷载")
                            {
                                this.pnq = 0;
                            }
                            else
                            {
                                this.pnq = 1;
                            }
                            break;

                        case "mat":
                            // ReadString consumes the element's text and leaves the reader on its
                            // end tag, so the next Read moves on to the following node.
                            if (reader.ReadString() == "钢材")
                            {
                                this.cl = 1;
                            }
                            else
                            {
                                this.cl = 0;
                            }
                            break;
                        case "Lx":
                            this.lx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ly":
                            this.ly = Convert.ToDouble(reader.ReadString());
                            break;
                        case "N":
                            // These steps undo the scaling in xmlData. For example, 5000 becomes 5
                            // and 0.0005 becomes 0.5.
                            this.pn = Convert.ToDouble(reader.ReadString())/1000;
                            break;
                        case "q":
                            this.pq = Convert.ToDouble(reader.ReadString()) * 1000;
                            break;
                        case "btx":
                            this.btx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "bty":
                            this.bty = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dx":
                            this.dx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dy":
                            this.dy = Convert.ToDouble(reader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
