/*
 * Edits one slab load case in a WPF window and keeps it in a DxbData object, whose fields the
 * window copies to and from its text boxes. Window_Loaded hands Load to the UI dispatcher through
 * a helper thread. Load fills the controls from the defaults, wires the handlers and starts a
 * background load of the saved records. Calculate and save both run SaveCurData first and go on
 * only when it leaves curDataValid true. The case then travels as the XML text built by
 * DxbData.xmlData, which the calculator, the save routine and the report all take, and clicking a
 * link in the saved-records grid rebuilds DxbData from stored XML and shows it again.
 */
using Commond.Entity;
using Commond.MajorClass.Other;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using System.ComponentModel;
using System.Windows.Threading;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// OEquivalentUniformlyLoad.xaml 的交互逻辑
    /// </summary>
    public partial class OEquivalentUniformlyLoad : Window
    {
        /// <summary>
        /// Helper for the grid, save and link operations; each of those calls on this window goes
        /// through it together with sType.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Record type key passed with every load, save and link call, and also the default case
        /// name that Load writes into the name box.
        /// </summary>
        static string sType = "dxb";
        /// <summary>
        /// Holds the current case with lengths in millimetres; the form shows spans in metres, so
        /// Display divides lx and ly by 1000 and SaveCurData multiplies them back.
        /// </summary>
        public DxbData dxbData = new DxbData();
        /// <summary>
        /// Text of the last calculation; llbBook_Click sends it on, so it stays empty until a
        /// calculation succeeds.
        /// </summary>
        string result = "";
        /// <summary>
        /// Set only by SaveCurData; calculate and save read it right after that call to decide
        /// whether to go on.
        /// </summary>
        private bool curDataValid;
        Thickness thicknessS = new Thickness(18, 0, 23, 0);
        public OEquivalentUniformlyLoad()
        {
            InitializeComponent();
            // Applies the fixed 18 and 23 side margins to the saved-records grid.
            dgSaveData.Margin = thicknessS;
        }

        BackgroundWorker backgroundWorker1;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "单向板等效均布荷载";
            // Parses the name of CalEnum.Othe back into the enum and converts it, so Type receives
            // that member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));

            // Binds whatever GetData(null) returns after VoluationData, and hides the grid when
            // that yields no rows.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly; the helper thread queues it on the UI dispatcher at
            // Background priority, so it runs after work queued at higher priority, such as
            // rendering.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this helper thread until Load has finished on the UI thread, where all
            // of Load's control access must happen.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            // Display runs before the handlers below are attached, so setting
            // cbbLoad.SelectedIndex there does not raise cbbLoad_SelectionChanged; Display sets
            // the enabled states itself for that reason.
            this.Display(OEquivalentUniformlyLoad.sType);
            this.cbbAdjacentLoad.Click += new System.Windows.RoutedEventHandler(cbbAdjacentLoad_Click);
            this.cbbLoadPosition.Click += new System.Windows.RoutedEventHandler(cbbLoadPosition_Click);
            this.cbbLoad.SelectionChanged += new SelectionChangedEventHandler(cbbLoad_SelectionChanged);

            // DoWork fills the saved-records grid through dop.LoadLocalData; the completion
            // handler does nothing.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);

            // Ends the helper thread stored in AppContext.tt, the one still waiting in Invoke for
            // this method to return.
            AppContext.tt.Abort();
        }


        /// <summary>
        /// Both list buttons pass the same buttons, grid, key, window and columns to dop; only the
        /// dop method differs.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Writes dxbData into the form and str into the name box, then sets the enabled states for
        /// the three choices. Index 0 in cbbLoad enables only the concentrated value, bl 1 disables
        /// dx and dy, and xl 1 enables the spacing box. With the defaults the span boxes show 3 and
        /// 6.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbStraddle.tbNumber.Text = Convert.ToString(dxbData.lx / 1000);
            uctbNoseWidth.tbNumber.Text = Convert.ToString(dxbData.ly / 1000);
            uctbBoardThickness.tbNumber.Text = Convert.ToString(dxbData.h);
            uctbBtx.tbNumber.Text = Convert.ToString(dxbData.btx);
            uctbBty.tbNumber.Text = Convert.ToString(dxbData.bty);
            uctbDx.tbNumber.Text = Convert.ToString(dxbData.dx);
            uctbDy.tbNumber.Text = Convert.ToString(dxbData.dy);
            uctbLoadSpace.tbNumber.Text = Convert.ToString(dxbData.e);
            uctbCLayerTh.tbNumber.Text = Convert.ToString(dxbData.s);
            uctbFocusLoad.tbNumber.Text = Convert.ToString(dxbData.pn);
            uctbAvgLoad.tbNumber.Text = Convert.ToString(dxbData.pq);
            // pnq is used directly as the list index, so 0 and 1 must match the order of the two
            // items in cbbLoad.
            cbbLoad.SelectedIndex = dxbData.pnq;
            if (cbbLoad.SelectedIndex == 0)
            {
                uctbFocusLoad.IsEnabled = true;
                uctbAvgLoad.IsEnabled = false;
            }
            else
            {
                uctbFocusLoad.IsEnabled = false;
                uctbAvgLoad.IsEnabled = true;
            }
            if (dxbData.bl == 1)
            {
                cbbLoadPosition.IsChecked = true;
                uctbDx.IsEnabled = false;
                uctbDy.IsEnabled = false;
            }
            else
            {
                cbbLoadPosition.IsChecked = false;
                uctbDx.IsEnabled = true;
                uctbDy.IsEnabled = true;
            }
            if (dxbData.xl == 1)
            {
                cbbAdjacentLoad.IsChecked = true;
                uctbLoadSpace.IsEnabled = true;
            }
            else
            {
                cbbAdjacentLoad.IsChecked = false;
                uctbLoadSpace.IsEnabled = false;
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                if (!curDataValid)
                    return;
                // The detail box is inverted: checked gives deFlag false. IsChecked.Value throws
                // if the box is indeterminate, and the catch below turns that into the input tip.
                bool deFlag = !cbDetail.IsChecked.Value;

                Other_dxb dxb = new Other_dxb();
                // The calculator receives the case only as the XML text from xmlData, not the
                // DxbData object.
                result = dxb.calResult(dxbData.xmlData(), deFlag);
                System.Windows.Documents.FlowDocument doc = Entity.usua.res_doc.textcon(result, rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                // A parse error in SaveCurData, or a failure in the calculator or the document
                // builder, ends here with the same generic tip.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Copies the form into dxbData, but only when the geometry is consistent. On any failed
        /// check it shows a tip and returns early, leaving dxbData unchanged and curDataValid
        /// false.
        /// </summary>
        protected void SaveCurData()
        {
            // Reset first so every early return below leaves the flag false.
            curDataValid = false;
            // Widths are in mm while the span boxes are in m, hence the factor 1000; with a 3 m
            // span, btx may be at most 3000.
            if ((Convert.ToDouble(uctbBtx.tbNumber.Text) > Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000) || (Convert.ToDouble(uctbBty.tbNumber.Text) > Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000))
            {
                MessageLanguage.XWShowTips("荷载作用面宽度不能大于相应方向的板宽！");
                return;
            }
            // Position checks apply only to a user-defined position; for the worst-case position,
            // dx and dy are still parsed and stored but not checked.
            if (cbbLoadPosition.IsChecked == false)
            {
                // dx may not exceed half the span. A 3 m span allows dx up to 1500, and the
                // default 1500 passes because the test is strict.
                if (Convert.ToDouble(uctbDx.tbNumber.Text) > (Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000 / 2))
                {
                    MessageLanguage.XWShowTips("dx值不应超过板跨的一半，应该填距离另一支座边的距离！");
                    return;
                }
                if (Convert.ToDouble(uctbDy.tbNumber.Text) > (Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000 / 2))
                {
                    MessageLanguage.XWShowTips("dy值不应超过板宽的一半，应该填距离另一边的距离！！");
                    return;
                }
                // The patch centre must sit at least half a patch width from the edge: with btx
                // 200, dx must be at least 100.
                if ((Convert.ToDouble(uctbDx.tbNumber.Text) < Convert.ToDouble(uctbBtx.tbNumber.Text) / 2) || (Convert.ToDouble(uctbDy.tbNumber.Text) < Convert.ToDouble(uctbBty.tbNumber.Text) / 2))
                {
                    MessageLanguage.XWShowTips("荷载作用面中心到边的距离不应小于相应作用面宽度的一半！");
                    return;
                }
            }

            // Set before the copies; a parse failure below throws to the caller, which shows its
            // tip and returns.
            curDataValid = true;
            dxbData.lx = Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000;
            dxbData.ly = Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000;
            dxbData.h = Convert.ToDouble(uctbBoardThickness.tbNumber.Text);
            dxbData.btx = Convert.ToDouble(uctbBtx.tbNumber.Text);
            dxbData.bty = Convert.ToDouble(uctbBty.tbNumber.Text);
            dxbData.dx = Convert.ToDouble(uctbDx.tbNumber.Text);
            dxbData.dy = Convert.ToDouble(uctbDy.tbNumber.Text);
            dxbData.s = Convert.ToDouble(uctbCLayerTh.tbNumber.Text);

            // e is copied even when the adjacent-load box is off; xmlData writes it only when xl
            // is 1.
            dxbData.e = Convert.ToDouble(uctbLoadSpace.tbNumber.Text);
            dxbData.pnq = cbbLoad.SelectedIndex;
            // Both load values are kept, though xmlData writes only the one that pnq selects.
            dxbData.pn = Convert.ToDouble(uctbFocusLoad.tbNumber.Text);
            dxbData.pq = Convert.ToDouble(uctbAvgLoad.tbNumber.Text);
            if (cbbAdjacentLoad.IsChecked == true)
            {
                dxbData.xl = 1;
            }
            else
            {
                dxbData.xl = 0;
            }
            if (cbbLoadPosition.IsChecked == true)
            {
                dxbData.bl = 1;
            }
            else
            {
                dxbData.bl = 0;
            }
        }
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only SaveCurData is guarded here; errors in the save call below are not caught
                // by this method.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            if (!curDataValid)
                return;
            // The record stores the case as XML text, under the name typed in the name box.
            string sGouJian = dxbData.xmlData();
            dop.SaveGouJian(sGouJian, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a hyperlink with a NavigateUri gets past this; a click elsewhere in the
                // grid makes the cast or the property read throw, and the handler returns
                // silently.
                string linkText = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected; that error, and bad stored
                // XML, end in the catch with the data-error tip.
                CommondEntity item = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (item != null)
                {
                    string downUrl = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When dop.ClickEvent returns true, the record is fetched by ID and its stored
                    // XML replaces dxbData. The record's name then goes into the name box in place
                    // of sType.
                    if (dop.ClickEvent(dgSaveData, downUrl, sType, item, rtbResult))
                    {
                        CalculateData sqlhelp = AppContext.GetListX(item.ID);
                        // The XML constructor starts from zeroed fields, not the defaults, so
                        // values absent from the stored XML come back as 0.
                        dxbData = new DxbData(sqlhelp.Conetnts);
                        Display(item.Name);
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
            // Serializes dxbData as last saved, calculated or loaded, not the current text boxes,
            // so later edits are not included.
            string goujian = dop.SaveGouJian(dxbData.xmlData());
            // result is the text of the last calculation, empty if none has run.
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), goujian, sType);
        }


        /// <summary>
        /// Same rule that Display applies for pnq: index 0 enables only the concentrated value.
        /// </summary>
        private void cbbLoad_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cbbLoad.SelectedIndex == 0)
            {
                uctbFocusLoad.IsEnabled = true;
                uctbAvgLoad.IsEnabled = false;
            }
            else
            {
                uctbFocusLoad.IsEnabled = false;
                uctbAvgLoad.IsEnabled = true;
            }
        }

        /// <summary>
        /// Checked means the worst-case position, in which dx and dy are not used, so their boxes
        /// are disabled.
        /// </summary>
        private void cbbLoadPosition_Click(object sender, RoutedEventArgs e)
        {
            if (cbbLoadPosition.IsChecked == true)
            {
                uctbDx.IsEnabled = false;
                uctbDy.IsEnabled = false;
            }
            else
            {
                uctbDx.IsEnabled = true;
                uctbDy.IsEnabled = true;
            }
        }
        /// <summary>
        /// The spacing box is only needed when an adjacent load is included.
        /// </summary>
        private void cbbAdjacentLoad_Click(object sender, RoutedEventArgs e)
        {
            if (cbbAdjacentLoad.IsChecked == true)
            {
                uctbLoadSpace.IsEnabled = true;
            }
            else
            {
                uctbLoadSpace.IsEnabled = false;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Creates the browser with that string; what it shows depends on CommondWebBrowser.
            CommondWebBrowser mwb = new CommondWebBrowser("单向板");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by pressing the left button anywhere on it
            // that doesn't handle the press itself.
            this.DragMove();
        }
    }
    /// <summary>
    /// 单向板的数据
    /// </summary>
    public class DxbData
    {
        /// <summary>
        /// lx, ly, btx, bty, dx, dy, h, s and e are in millimetres; pn and pq keep the form's units
        /// and are scaled only when written to or read from XML.
        /// </summary>
        public double lx, ly, btx, bty, dx, dy, h, s, e, pn, pq;
        /// <summary>
        /// Flags hold 0 or 1: xl for an adjacent load, bl for the worst-case position, and pnq with
        /// 0 for a concentrated load and 1 for an area load.
        /// </summary>
        public int xl, bl, pnq;

        /// <summary>
        /// The defaults describe a 3000 by 6000 slab, 100 thick, with a 200 by 200 concentrated
        /// load of 5 at the worst-case position.
        /// </summary>
        public DxbData()
        {
            lx = 3000;
            ly = 6000;
            btx = 200;
            bty = 200;
            dx = 1500;
            dy = 1500;
            h = 100;
            s = 50;
            xl = 0;
            bl = 1;
            e = 250;
            pnq = 0;
            pn = 5;
            pq = 0.5;

        }
        /// <summary>
        /// Builds the XML that the calculator, the save routine and the report take, and that the
        /// XML constructor reads back. Optional parts follow the flags: dx and dy appear only for a
        /// user-defined position, the spacing section only when xl is 1, and only one of N and q.
        /// </summary>
        public string xmlData()
        {
            string dat = null;
            XmlWriterSettings set = new XmlWriterSettings();
            set.Indent = true;
            set.Encoding = Encoding.UTF8;
            MemoryStream mem = new MemoryStream();
            // The writer puts UTF-8 text into a MemoryStream, which is rewound and read back as a
            // string after Flush.
            XmlWriter wr = XmlWriter.Create(mem, set);
            wr.WriteStartElement("单向板等效均布荷载");
            if (bl == 1)
            {
                wr.WriteAttributeString("Position", "最不利位置");
            }
            else
            {
                wr.WriteAttributeString("Position", "自定义");
            }
            if (xl == 1)
            {
                wr.WriteAttributeString("Next_load", "是");
            }
            else
            {
                wr.WriteAttributeString("Next_load", "否");
            }
            wr.WriteStartElement("单向板信息");
            wr.WriteAttributeString("lenUnit", "mm");
            wr.WriteElementString("Lx", lx.ToString());
            wr.WriteElementString("Ly", ly.ToString());
            wr.WriteElementString("T", h.ToString());
            wr.WriteEndElement();
            wr.WriteStartElement("荷载信息");
            if (pnq == 0)
            {
                wr.WriteAttributeString("Type", "集中荷载");
            }
            else
            {
                wr.WriteAttributeString("Type", "均布面荷载");
            }
            wr.WriteAttributeString("lenUnit", "mm");
            wr.WriteAttributeString("forceUnit", "N");
            if (pnq == 0)
            {
                // Scaled by 1000 on the way out and divided by 1000 when read back: pn 5 is
                // written as 5000.
                wr.WriteElementString("N", (pn * 1000).ToString());
            }
            else
            {
                // Divided by 1000 on the way out and multiplied back when read: pq 0.5 is written
                // as 0.0005.
                wr.WriteElementString("q", (pq / 1000).ToString());
            }
            wr.WriteElementString("btx", btx.ToString());
            wr.WriteElementString("bty", bty.ToString());
            wr.WriteEndElement();
            wr.WriteStartElement("荷载位置信息");
            wr.WriteAttributeString("lenUnit", "mm");
            // Omitted for the worst-case position, so a reloaded case of that kind gets dx and dy
            // of 0.
            if (bl == 0)
            {
                wr.WriteElementString("dx", dx.ToString());
                wr.WriteElementString("dy", dy.ToString());
            }
            wr.WriteElementString("s", s.ToString());
            wr.WriteEndElement();
            if (xl == 1)
            {
                wr.WriteStartElement("相邻荷载信息");
                wr.WriteAttributeString("lenUnit", "mm");
                wr.WriteElementString("e", e.ToString());
                wr.WriteEndElement();
            }
            wr.WriteEndElement();
            // Flush pushes the writer's buffered text into the stream before it is rewound;
            // without it the read could return a truncated document.
            wr.Flush();
            mem.Position = 0;
            // StreamReader detects and skips a UTF-8 byte order mark if one is present, so the
            // string starts with the XML text.
            StreamReader re = new StreamReader(mem);
            dat = re.ReadToEnd(); ;
            mem.Close();
            return dat;
        }

        /// <summary>
        /// Reads the XML from xmlData by element name alone, whatever the parent, and ignores
        /// unknown elements. Fields start at zero, not at the other constructor's defaults, so
        /// anything absent stays 0. A missing Position attribute gives bl 0, and a missing Type
        /// gives pnq 1.
        /// </summary>
        public DxbData(string xmlDat)
        {
            XmlReader wr = XmlReader.Create(new StringReader(xmlDat));
            while (wr.Read())
            {
                if (wr.NodeType == XmlNodeType.Element)
                {
                    switch (wr.Name)
                    {
                        case "单向板等效均布荷载":
                            // Only the exact strings that xmlData writes select 1; any other
                            // value, or none, selects 0.
                            if (wr["Position"] == "最不利位置")
                            {
                                bl = 1;
                            }
                            else
                            {
                                bl = 0;
                            }
                            if (wr["Next_load"] == "是")
                            {
                                xl = 1;
                            }
                            else
                            {
                                xl = 0;
                            }
                            break;
                        case "荷载信息":
                            if (wr["Type"] == "集中荷载")
                            {
                                pnq = 0;
                            }
                            else
                            {
                                pnq = 1;
                            }
                            break;
                        case "T":
                            h = Convert.ToDouble(wr.ReadString());
                            break;
                        case "Lx":
                            lx = Convert.ToDouble(wr.ReadString());
                            break;
                        case "Ly":
                            ly = Convert.ToDouble(wr.ReadString());
                            break;
                        case "N":
                            // Reverses the scaling in xmlData: N 5000 gives pn 5.
                            pn = Convert.ToDouble(wr.ReadString()) / 1000;
                            break;
                        case "q":
                            // Reverses the scaling in xmlData: q 0.0005 gives pq 0.5.
                            pq = Convert.ToDouble(wr.ReadString()) * 1000;
                            break;
                        case "btx":
                            btx = Convert.ToDouble(wr.ReadString());
                            break;
                        case "bty":
                            bty = Convert.ToDouble(wr.ReadString());
                            break;
                        case "dx":
                            dx = Convert.ToDouble(wr.ReadString());
                            break;
                        case "dy":
                            dy = Convert.ToDouble(wr.ReadString());
                            break;
                        case "s":
                            s = Convert.ToDouble(wr.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(wr.ReadString());
                            break;
                        default:
                            break;

                    }
                }
            }
        }
    }
}
