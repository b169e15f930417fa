/*
 * Drives a WPF window for checking a bending member. On load it fills the saved-record grid, binds
 * the section-name area to a shared DataBind, and then runs Load on the UI dispatcher to start
 * background loading of local records and to fill default inputs from a new bendForceData.
 * SaveCurData copies the inputs into that shared McurSec, scaling moments by 1e6 and shear and
 * length by 1e3. Calculate, save and report actions all read McurSec, and clicking a saved
 * record's link rebuilds it from stored contents and syncs the stability panel.
 * AppContext.IsMember and AppContext.SectionData are shared with other code and are reset when the
 * window closes.
 */
using Commond.Entity;
using static Commond.MajorClass.Member;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// FlexuralMember.xaml 的交互逻辑
    /// </summary>
    public partial class FlexuralMember : Window
    {
        /// <summary>
        /// Does the local, network and save work for this window; every call passes sType so
        /// records are stored and listed under the same type key.
        /// </summary>
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Grid margin used while the stability group box is visible, which pushes the saved-record
        /// grid 250 units down below it.
        /// </summary>
        System.Windows.Thickness thickness = new Thickness(13, 250, 0, 0);
        /// <summary>
        /// Grid margin used while the stability group box is collapsed, so the grid sits just under
        /// the inputs.
        /// </summary>
        System.Windows.Thickness thicknessS = new Thickness(13, 2, 0, 0);
        /// <summary>
        /// One timer shared by every LostFocus of tbSection; its Tick collapses the section picker
        /// after the fade-out ends.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Last calculation text in doc_out form, kept so llbBook_Click can pass it on after the
        /// calculation has run.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Type key for this kind of member, shared by all DataOperate calls and the report call.
        /// </summary>
        private static string sType = "bendforce";

        public FlexuralMember()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Hands the buttons, grid, type key, window and two grid columns to DataOperate, which
            // switches the grid to the local source.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            // Same arguments as the local button, but DataOperate switches the grid to the network
            // source.
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread started in Load and fills dgSaveData with local records of
            // type sType.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Created and started only in Load, so it stays null until Load has run.
        /// </summary>
        BackgroundWorker backgroundWorker1;

        private void Window_Closed(object sender, EventArgs e)
        {
            // Clears the flag that Load set to 1, and clears the chosen section so the next window
            // that uses it starts with none.
            AppContext.IsMember = 0;
            AppContext.SectionData = null;

        }
        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="sender">1</param>
        /// <param name="e">2</param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Lets the window be dragged by any area that does not handle the left button itself.
            this.DragMove();
        }
        /// <summary>
        /// Working data shared by every handler. It is created in Load or rebuilt from a saved
        /// record, and most handlers dereference it without a null check.
        /// </summary>
        Commond.MajorClass.Member.bendForceData McurSec = null;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Marks the current project entity as a bending member. The Enum.Parse of Component's
            // own name, followed by ToInt32, yields the underlying integer of CalEnum.Component.
            AppContext.CurrentproEntity.Name = "受弯构件";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            // Hides the grid when there are no saved records rather than showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Collapsed;
            }

            //使用绑定截面数据的界面
            AppContext.db = new DataBind("", 1);
            // The handler copies the bound name into tbSection whenever any property of the
            // DataBind changes.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            this.gridSectionName.DataContext = AppContext.db;

            // The thread does no work of its own. It only queues Load onto the UI dispatcher, so
            // Load runs on the UI thread at Background priority, after the window's
            // higher-priority work.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }

        /// <summary>
        /// 启动一个线程
        /// </summary>
        void Start1()
        {
            //DoTask是委托方法，关联到Load方法，指示执行Load方法
            System.Windows.Application.Current.Dispatcher.Invoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new Commond.AppContext.DoTask(Load));
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        void Load()
        {
            // Set to 1 while this window is open and reset to 0 in Window_Closed.
            AppContext.IsMember = 1;
            // The stability panel starts hidden with the compact grid margin. cbSubjoinNode_Click
            // shows it again when stability is checked.
            this.gbCal.Visibility = Visibility.Collapsed;
            this.dgSaveData.Margin = this.thicknessS;
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Starts loading local records off the UI thread; the completed handler does nothing.
            backgroundWorker1.RunWorkerAsync();
            // The button handlers are attached here, so the local and network buttons do nothing
            // until Load has run.
            this.btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            // Aborts the helper thread that queued this method, since it has no work left once
            // Load has been dispatched.
            AppContext.tt.Abort();
            //回填
            if (McurSec == null)
            {
                // First load only: a new bendForceData supplies the defaults. Stored values are
                // divided back to the input scale, so a stored Mx of 2e6 shows as 2.
                McurSec = new bendForceData();
                ucDiffsetName.tbNumber.Text = "受弯构件1";
                uctbMX.tbNumber.Text = Convert.ToString(McurSec.Mx / 1e6);
                uctbMY.tbNumber.Text = Convert.ToString(McurSec.My / 1e6);
                uctbMV.tbNumber.Text = Convert.ToString(McurSec.V / 1e3);
                uctbBallDiameter.tbNumber.Text = Convert.ToString(McurSec.A_r);
                // mat is 1-based and the combo index is 0-based, so mat 1 selects the first entry.
                cbSupOrder.SelectedIndex = McurSec.mat - 1;
                uctbBeamEnd.tbNumber.Text = "0";
                // Default unbraced length of 1 in input units, which SaveCurData turns into 1000
                // for l1.
                uctbLong.tbNumber.Text = "1";
            }

        }
        /// <summary>
        /// 截面绑定
        /// </summary>
        /// <param name="sender">1</param>
        /// <param name="e">2</param>
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           
            // Any property change on the shared DataBind refreshes the displayed section name from
            // its Name.
            this.tbSection.Text = AppContext.db.Name;
        }

        /// <summary>
        /// 保存工况
        /// </summary>
        protected void SaveCurData()
        {
            McurSec.pSec = AppContext.SectionData;
            McurSec.Mx = Convert.ToDouble(uctbMX.tbNumber.Text) * 1e6;
            McurSec.My = Convert.ToDouble(uctbMY.tbNumber.Text) * 1e6;
            McurSec.V = Convert.ToDouble(uctbMV.tbNumber.Text) * 1e3;
            McurSec.A_r = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            // Stored 1-based from the 0-based combo index, the reverse of the backfill in Load.
            McurSec.mat = cbSupOrder.SelectedIndex + 1;
            // Stability fields are written only when stability is checked. Otherwise
            // is_needed_stability is left unchanged here, and cbSubjoinNode_Click sets it to false
            // when the box is cleared.
            if ((bool)cbSubjoinNode.IsChecked)
            {
                McurSec.is_needed_stability = true;
                // Length input is scaled by 1e3, so 6 becomes 6000.
                McurSec.l1 = Convert.ToDouble(uctbLong.tbNumber.Text) * 1e3;
                if (McurSec.pSec != null)
                {
                    // For the I-section type, a cantilever stores only the load type. Otherwise it
                    // also stores sn, the raw 0-based cbNumber index. Both store force_type as
                    // 1-based.
                    if (McurSec.pSec.OriData.Type_Name == "工字钢")
                    {
                        if ((bool)chbCantilever.IsChecked)
                        {
                            McurSec.bCantilever = true;
                            McurSec.force_type = cbType.SelectedIndex + 1;
                        }
                        else
                        {
                            McurSec.bCantilever = false;
                            McurSec.sn = cbNumber.SelectedIndex;
                            McurSec.force_type = cbType.SelectedIndex + 1;
                        }
                    }
                    // For either H-section type name, a non-cantilever with end moments stores the
                    // typed end value M21 unscaled. Without end moments it stores sn and
                    // force_type in the same way as the I-section branch.
                    if (McurSec.pSec.OriData.Type_Name == "热轧H型钢" || McurSec.pSec.OriData.Type_Name == "焊接H型钢")
                    {
                        if ((bool)chbCantilever.IsChecked)
                        {
                            McurSec.bCantilever = true;
                            McurSec.force_type = cbType.SelectedIndex + 1;
                        }
                        else
                        {
                            McurSec.bCantilever = false;
                            if ((bool)chbBending.IsChecked)
                            {
                                McurSec.haveM = true;
                                McurSec.M21 = Convert.ToDouble(uctbBeamEnd.tbNumber.Text);
                            }
                            else
                            {
                                McurSec.haveM = false;
                                McurSec.sn = cbNumber.SelectedIndex;
                                McurSec.force_type = cbType.SelectedIndex + 1;
                            }

                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="sender">1</param>
        /// <param name="e">2</param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // A main section must be chosen before calculating, because SaveCurData copies it into
            // McurSec.pSec.
            if (AppContext.SectionData == null)
            {
                MessageLanguage.XWShowTips("没有定义“主截面”！");
                return;
            }
            
            try

            {
                
                SaveCurData();
                // Main_Calc_Bend receives the inverse of the detail box, so it gets false when
                // detailed output is requested.
                bool sign = !(bool)cbDetail.IsChecked;
                FlowDocument temp;
                // The result document is shown whether or not the calculation succeeds. On
                // failure, the error text is also shown in a tip.
                if (McurSec.Main_Calc_Bend(sign))
                {
                    result = McurSec.res.doc_out;
                    temp = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                }
                else
                {
                    result = McurSec.res.doc_out;
                    temp = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                    MessageLanguage.XWShowTips(McurSec.res.errorInfo);
                }
                //返回的数据绑定到rtbResult 
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = temp;
                // Read-only so the user cannot edit the output that llbBook_Click reports through
                // result.
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">1</param>
        /// <param name="e">2</param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "受弯构件";
            // Sets the same project entity name and type as Window_Loaded before saving.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                // Aborts the save so a partly filled McurSec is never serialized.
                return;
            }
            string xmlString = McurSec.xmlData();
            // Saves the serialized McurSec under sType, with the name in ucDiffsetName, and passes
            // the grid to DataOperate.
            dop.SaveGouJian(xmlString, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// 回填
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            //检查链接
            try
            {
                // Probes that the click came from a Hyperlink with a NavigateUri. Clicks on
                // anything else throw here and are ignored without a message.
                string link = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Uses the first selected cell's row; rows that are not CommondEntity give null
                // and are skipped.
                CommondEntity item = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (item != null)
                {
                    string uri = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // DataOperate handles the link action. Only a true result triggers the reload
                    // below.
                    bool sign = dop.ClickEvent(dgSaveData, uri, sType, item, rtbResult);
                    if (sign)
                    {
                        CalculateData data = AppContext.GetListX(item.ID);
                        // Replaces the working data with the stored record's contents and refills
                        // the inputs with the same scaling as Load, so a stored V of 5000 shows as
                        // 5.
                        McurSec = new bendForceData(data.Conetnts);
                        ucDiffsetName.tbNumber.Text = item.Name;
                        uctbMX.tbNumber.Text = Convert.ToString(McurSec.Mx / 1e6);
                        uctbMY.tbNumber.Text = Convert.ToString(McurSec.My / 1e6);
                        uctbMV.tbNumber.Text = Convert.ToString(McurSec.V / 1e3);
                        uctbBallDiameter.tbNumber.Text = Convert.ToString(McurSec.A_r);
                        cbSupOrder.SelectedIndex = McurSec.mat - 1;
                        if (McurSec.pSec != null)
                        {
                            tbSection.Text = Convert.ToString(McurSec.pSec.OriData.Sec_Name);
                        }
                        cbSubjoinNode.IsChecked = McurSec.is_needed_stability;
                        object objsender1 = null;
                        // Must come before the call below, because cbSubjoinNode_Click copies
                        // AppContext.SectionData into McurSec.pSec; later calculations also use
                        // this restored section.
                        AppContext.SectionData = McurSec.pSec;
                        // Called directly with a null sender to bring the stability panel and its
                        // controls in line with the restored record.
                        cbSubjoinNode_Click(objsender1, new RoutedEventArgs());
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
            // Serializes the current McurSec without running SaveCurData, so the report reflects
            // the last saved or calculated state rather than unsaved edits.
            string xmlString = dop.SaveGouJian(McurSec.xmlData());

            // Passes the last result text, the label's caption, the trimmed case name, the XML and
            // the type key to the shared report routine.
            AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), xmlString, sType);
        }

        private void OnTargetUpdated(object sender, DataTransferEventArgs e)
        {

        }


        private void tbSection_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows the section picker and fades it in over one second.
            this.ucstb.Visibility = Visibility.Visible;

            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0;
            animation.To = 1;
            animation.Duration = TimeSpan.FromSeconds(1);
            this.ucstb.BeginAnimation(TextBlock.OpacityProperty, animation);

        }

        private void tbSection_LostFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1;
            animation.To = 0;
            animation.Duration = TimeSpan.FromSeconds(1);
            // Fades the picker out over one second. The timer then collapses it after 1000 ms so
            // that it stops taking layout and clicks once invisible.
            this.ucstb.BeginAnimation(TextBlock.OpacityProperty, animation);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // A new Tick handler is attached on every focus loss; myEventHandler stops the timer,
            // so each start collapses the picker once.
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

        }

        /// <summary>
        /// 隐藏UC
        /// </summary>
        /// <param name="obj">1</param>
        /// <param name="Args">2</param>
        private void myEventHandler(Object obj, EventArgs Args)
        {
            this.ucstb.Visibility = Visibility.Collapsed;
            //停止时间间隔
            timer.Stop();
        }
        
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Shows the stability group box, and moves the grid below it, only while stability is
            // checked.
            if ((bool)cbSubjoinNode.IsChecked)
            {
                this.gbCal.Visibility = Visibility.Visible;
                this.dgSaveData.Margin = this.thickness;
            }
            else
            {
                this.gbCal.Visibility = Visibility.Collapsed;
                this.dgSaveData.Margin = this.thicknessS;
            }

            if ((bool)cbSubjoinNode.IsChecked)
            {
                McurSec.is_needed_stability = true;
                this.uctbLong.IsEnabled = true;
                McurSec.pSec = AppContext.SectionData;
                // Shows the stored l1 at input scale, so 6000 shows as 6.
                uctbLong.tbNumber.Text = Convert.ToString(McurSec.l1 / 1e3);
                // Without a chosen section, every stability option except length stays disabled,
                // because the options depend on the section type.
                if (McurSec.pSec != null)
                {
                    // I-section types enable the cantilever option and the load combos, but not
                    // the end-moment option.
                    if (McurSec.pSec.OriData.Type_Name == "工字钢")
                    {
                        chbCantilever.IsEnabled = true;
                        chbBending.IsEnabled = false;
                        uctbBeamEnd.IsEnabled = false;
                        cbNumber.IsEnabled = true;
                        cbType.IsEnabled = true;
                        if (McurSec.bCantilever)
                        {
                            chbCantilever.IsChecked = true;
                            cbNumber.IsEnabled = false;
                            cbType.SelectedIndex = McurSec.force_type - 1;
                        }
                        else
                        {
                            chbCantilever.IsChecked = false;
                            cbNumber.SelectedIndex = McurSec.sn;
                            cbType.SelectedIndex = McurSec.force_type - 1;
                        }
                    }
                    // H-section types also enable the end-moment option.
                    if (McurSec.pSec.OriData.Type_Name == "热轧H型钢" || McurSec.pSec.OriData.Type_Name == "焊接H型钢")
                    {
                        chbCantilever.IsEnabled = true;
                        chbBending.IsEnabled = true;
                        cbNumber.IsEnabled = true;
                        cbType.IsEnabled = true;
                    }
                    // Shared by every section type. A cantilever disables the section count; end
                    // moments disable both load combos and enable the end-moment input; otherwise
                    // the stored sn and force_type are selected.
                    if (McurSec.bCantilever)
                    {
                        chbCantilever.IsChecked = true;
                        chbBending.IsChecked = false;
                        uctbBeamEnd.IsEnabled = false;
                        cbNumber.IsEnabled = false;
                        cbType.SelectedIndex = McurSec.force_type - 1;

                    }
                    else
                    {
                        chbCantilever.IsChecked = false;
                        if (McurSec.haveM)
                        {
                            chbBending.IsChecked = true;
                            uctbBeamEnd.IsEnabled = true;
                            uctbBeamEnd.tbNumber.Text = Convert.ToString(McurSec.M21);
                            cbNumber.IsEnabled = false;
                            cbType.IsEnabled = false;
                        }
                        else
                        {
                            chbBending.IsChecked = false;
                            uctbBeamEnd.IsEnabled = false;
                            cbNumber.SelectedIndex = McurSec.sn;
                            cbType.SelectedIndex = McurSec.force_type - 1;
                        }
                    }

                }
                else
                {
                    chbCantilever.IsEnabled = false;
                    chbBending.IsEnabled = false;
                    uctbBeamEnd.IsEnabled = false;
                    cbNumber.IsEnabled = false;
                    cbType.IsEnabled = false;
                }
            }
            else
            {
                // Clearing stability records it as not needed and disables every stability
                // control, including the length input.
                McurSec.is_needed_stability = false;
                chbCantilever.IsEnabled = false;
                chbBending.IsEnabled = false;
                uctbLong.IsEnabled = false;
                uctbBeamEnd.IsEnabled = false;
                cbNumber.IsEnabled = false;
                cbType.IsEnabled = false;

            }

        }

        private void chbCantilever_Checked(object sender, RoutedEventArgs e)
        {
            // Cantilever and end moments exclude each other. Checking cantilever clears end
            // moments and disables cbNumber, while the load type stays editable.
            if ((bool)chbCantilever.IsChecked)
            {
                McurSec.bCantilever = true;
                McurSec.haveM = false;
                chbBending.IsChecked = false;
                uctbBeamEnd.IsEnabled = false;
                cbNumber.IsEnabled = false;
                cbType.IsEnabled = true;

            }
            else
            {
                McurSec.bCantilever = false;
                cbNumber.IsEnabled = true;
                cbType.IsEnabled = true;
            }
        }

        private void chbBending_Checked(object sender, RoutedEventArgs e)
        {
            // Checking end moments clears cantilever and disables both load combos, because M21
            // replaces them.
            if ((bool)chbBending.IsChecked)
            {
                McurSec.haveM = true;
                McurSec.bCantilever = false;
                chbCantilever.IsChecked = false;
                uctbBeamEnd.IsEnabled = true;
                cbNumber.IsEnabled = false;
                cbType.IsEnabled = false;

            }
            else
            {
                McurSec.haveM = false;
                uctbBeamEnd.IsEnabled = false;
                cbNumber.IsEnabled = true;
                cbType.IsEnabled = true;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Creates a CommondWebBrowser for this member type; no method is called on it here.
            Commond.SubForm.CommondWebBrowser commond = new Commond.SubForm.CommondWebBrowser("受弯构件");
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Empty;
            // Saves the whole result document as RTF into memory and reads the bytes back as text.
            // It then writes them to rtfsample.rtf in the working directory and reloads that file
            // into the same box.
            TextRange textRange = new TextRange(rtbResult.Document.ContentStart, rtbResult.Document.ContentEnd);
            using (MemoryStream ms = new MemoryStream())
            {
                //读取RichTextBox中的数据  
                textRange.Save(ms, System.Windows.DataFormats.Rtf);
                // The save leaves the position at the end, so it is rewound before reading.
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    //获取所需字符串  
                    text = sr.ReadToEnd();
                }
            }
            //保存到文件中  
            File.WriteAllText("rtfsample.rtf", text);

            {
                string sRtfText = "";

                using (StreamReader sr = File.OpenText("rtfsample.rtf"))
                {
                    sRtfText = sr.ReadToEnd();
                }
                LoadRTF(sRtfText, rtbResult);
            }
        }

        private void LoadTextFile(RichTextBox richTextBox, string filename)
        {
            // Replaces the box's contents with the file's full text as a single plain paragraph.
            richTextBox.Document.Blocks.Clear();
            using (StreamReader sr = File.OpenText(filename))
            {
                Paragraph p = new Paragraph();
                p.Inlines.Add(sr.ReadToEnd());
                richTextBox.Document.Blocks.Add(p);

            }
        }

        private static void LoadRTF(string rtf, RichTextBox richTextBox)
        {
            // The box is cleared before the check, so empty input leaves it empty and then throws.
            richTextBox.Document.Blocks.Clear();
            if (string.IsNullOrEmpty(rtf))
            {
                throw new ArgumentNullException();
            }
            TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    sw.Write(rtf);
                    // Flushed before the rewind so the whole RTF is in the stream when
                    // TextRange.Load reads it as RTF.
                    sw.Flush();
                    ms.Seek(0, SeekOrigin.Begin);
                    textRange.Load(ms, System.Windows.DataFormats.Rtf);
                }
            }
        }
    }
}
