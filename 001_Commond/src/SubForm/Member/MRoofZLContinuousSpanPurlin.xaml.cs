/*
 * Handles the form for a Z-section main roof purlin case. It moves values between text boxes and
 * two data objects, saves and reloads cases through DataOperate, and runs Member_purlin_zM on the
 * main data. On load, a helper thread queues Load onto the UI dispatcher; Load starts a
 * BackgroundWorker to fill the saved-case grid and wires the local and online buttons. SaveCurData
 * must run before any save, calculation or load conversion, because those steps read
 * cur_purlinZMData rather than the text boxes. A second panel (grid4) takes area loads into
 * cur_purlinrData and, on Back, converts them into the line loads p0 to p5 of the main data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.Entity;
using Commond.MajorClass;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MRoofZLContinuousSpanPurlin.xaml 的交互逻辑
    /// </summary>
    public partial class MRoofZLContinuousSpanPurlin
    {
       

        /// <summary>
        /// Type key passed to every DataOperate call, and also written into the case-name box
        /// whenever Display is called with it.
        /// </summary>
        private static string sType = "purlin_zM";//文件类型standard
        private DataOperate dop = new DataOperate();
        public purlinzMData cur_purlinZMData = new purlinzMData();//定义当前获取的purlinzMData
        /// <summary>
        /// Input of the area-load panel; it is not serialized by the save buttons and not restored
        /// when a saved case is loaded, so its values live only while this window is open.
        /// </summary>
        public purlinrData cur_purlinrData = new purlinrData();

        /// <summary>
        /// Hides grid4 once the one-second fade-out started in btnBack_Click has finished.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Text of the last successful calculation; it stays empty until btnSetionCal_Click
        /// succeeds, and llbBook_Click puts it into the book.
        /// </summary>
        private string result = "";

    

        public MRoofZLContinuousSpanPurlin()
        {
            InitializeComponent();
        }

        #region 本地部分
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // DataOperate receives both buttons, the grid and its download and online columns, and
            // handles the switch to locally stored cases of type sType itself.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion
        #region 联网部分
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion
        #region 加载数据
        void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker's thread after RunWorkerAsync in Load; the completion handler
            // adds nothing further.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        #endregion
        #region 窗体拖放、加载

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging wherever the left button goes down on it.
            this.DragMove();
        }

        /// <summary>
        /// Margin given to dgSaveData in Load, in the order left, top, right, bottom.
        /// </summary>
        private System.Windows.Thickness thicknessS = new Thickness(17, 461, 24, 0);

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "屋面Z型主檩条";
            // Parsing the name of CalEnum.Component yields that same member, so Type receives its
            // integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(System.Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            #region  显示界面上的工况总数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty grid is hidden rather than shown blank.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            #endregion
            // The thread only queues Load on the UI dispatcher, so Load itself runs on the UI
            // thread once higher-priority dispatcher work has been handled.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this helper thread until Load has finished on the UI thread.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // The grid is filled asynchronously, so it may still be empty while the rest of Load
            // runs.
            backgroundWorker1.RunWorkerAsync();
            #region 联网版时，自动选择联网 按钮事件
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            #endregion
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            this.Display(sType);

            // Load runs inside the Invoke made from AppContext.tt, so this ends that helper thread
            // after all loading steps are done.
            AppContext.tt.Abort();
        }
        /// <summary>
        /// Copies both data objects into their text boxes and sets the case-name box to str.
        /// Main-panel loads p0 to p5 are shown with three decimals (2.5 shows as 2.500); all other
        /// numbers use default formatting. Because every box is overwritten, any unsaved typing is
        /// lost.
        /// </summary>
        protected void Display(string str)
        {
            #region
            ucDiffsetName.tbNumber.Text = str;
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinZMData.L);
            this.uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinZMData.S);
            this.uctbFoolWeight.tbNumber.Text = cur_purlinZMData.p0.ToString("F3");
            this.uctbSnowLoad.tbNumber.Text = cur_purlinZMData.p1.ToString("F3");
            this.uctbDepositionLoad.tbNumber.Text = cur_purlinZMData.p2.ToString("F3");
            this.uctbWindPow.tbNumber.Text = cur_purlinZMData.p3.ToString("F3");
            this.uctbWindPress.tbNumber.Text = cur_purlinZMData.p4.ToString("F3");
            this.uctbKN.tbNumber.Text = cur_purlinZMData.p5.ToString("F3");
            this.uctbLa.tbNumber.Text = Convert.ToString(cur_purlinZMData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(cur_purlinZMData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(cur_purlinZMData.t);
            this.uctbA.tbNumber.Text = Convert.ToString(cur_purlinZMData.a);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinZMData.se);
            // sMat is used directly as a combo index, so its stored value must match the item
            // order of cbSupOrder.
            this.cbSupOrder.SelectedIndex = cur_purlinZMData.sMat;

            this.uctbPurlineSpan2.tbNumber.Text = Convert.ToString(cur_purlinrData.L);
            this.uctbLinFromM2.tbNumber.Text = Convert.ToString(cur_purlinrData.S);
            this.uctbGradient2.tbNumber.Text = Convert.ToString(cur_purlinrData.gra);
            this.uctbAxialForceKN2.tbNumber.Text = Convert.ToString(cur_purlinrData.area);
            this.uctbFoolWeight2.tbNumber.Text = Convert.ToString(cur_purlinrData.p0);
            this.uctbSnowLoad2.tbNumber.Text = Convert.ToString(cur_purlinrData.p1);
            this.uctbDepositionLoad2.tbNumber.Text = Convert.ToString(cur_purlinrData.p2);
            this.uctbWindPow2.tbNumber.Text = Convert.ToString(cur_purlinrData.p3);
            this.uctbWindPress2.tbNumber.Text = Convert.ToString(cur_purlinrData.p4);
            this.uctbKN2.tbNumber.Text = Convert.ToString(cur_purlinrData.p5);
            #endregion
        }
        /// <summary>
        /// 保存算例总数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SaveCurData throws on the first box that does not parse, and then the case is
                // not saved; fields parsed before that point already hold their new values.
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Only the main data is serialized, so the area-load panel is not part of the saved
            // case.
            string strxml = cur_purlinZMData.xmlData();
            dop.SaveGouJian(strxml, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        //算例管理
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This block acts as a filter: a click whose source is not a Hyperlink, or whose link
            // has no NavigateUri, throws and ends the handler silently.
            try
            {
                string texts = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                //选中的CommondEntity对象
                CommondEntity commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                // The row item of the first selected cell must be a CommondEntity; anything else
                // is ignored.
                if (commondEntity != null)
                {
                    string s = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;//下载或者加载的类型 1标识加载，2标识下载
                    // When ClickEvent returns true, the stored case is read back by ID, its XML
                    // becomes a new purlinzMData, and Display shows it under the case name;
                    // cur_purlinrData keeps its previous values.
                    if (dop.ClickEvent(dgSaveData, s, sType, commondEntity, rtbResult))
                    {
                        CalculateData cal_data = AppContext.GetListX(commondEntity.ID);
                        string xmldata = cal_data.Conetnts;
                        cur_purlinZMData = new purlinzMData(xmldata);
                        this.Display(commondEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in the selection, the lookup or the XML parse ends here with one
                // message.
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        /// <summary>
        /// 调用计算接口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
                #region
                // IsChecked is a nullable bool: a checked box gives false here and an unchecked
                // one gives true. An indeterminate box makes the cast throw, which lands in the
                // catch below.
                bool isChecked = (bool)!cbDetail.IsChecked;
                Member_purlin_zM purlinZ = new Member_purlin_zM();
                // The result is kept in the field so the book link can reuse it later.
                result = purlinZ.calResult(this.cur_purlinZMData.xmlData(), isChecked);
                // The result text becomes a FlowDocument for rtbResult, and the box is set
                // read-only so the output cannot be edited.
                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
                #endregion
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// 保存当前已选算例数据
        /// </summary>
        protected void SaveCurData()
        {
            #region
            this.cur_purlinZMData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            this.cur_purlinZMData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            this.cur_purlinZMData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            this.cur_purlinZMData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            this.cur_purlinZMData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            this.cur_purlinZMData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            this.cur_purlinZMData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            this.cur_purlinZMData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            this.cur_purlinZMData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            this.cur_purlinZMData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            this.cur_purlinZMData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            this.cur_purlinZMData.a = Convert.ToDouble(this.uctbA.tbNumber.Text);
            this.cur_purlinZMData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            this.cur_purlinZMData.sMat = cbSupOrder.SelectedIndex;

            #region linpurlinMPData
            // Values of the area-load panel; btnBack_Click later uses gra through tan(b) = 1/gra.
            this.cur_purlinrData.L = Convert.ToDouble(this.uctbPurlineSpan2.tbNumber.Text);
            this.cur_purlinrData.S = Convert.ToDouble(this.uctbLinFromM2.tbNumber.Text);
            this.cur_purlinrData.gra = Convert.ToDouble(this.uctbGradient2.tbNumber.Text);
            this.cur_purlinrData.area = Convert.ToDouble(this.uctbAxialForceKN2.tbNumber.Text);
            this.cur_purlinrData.p0 = Convert.ToDouble(this.uctbFoolWeight2.tbNumber.Text);
            this.cur_purlinrData.p1 = Convert.ToDouble(this.uctbSnowLoad2.tbNumber.Text);
            this.cur_purlinrData.p2 = Convert.ToDouble(this.uctbDepositionLoad2.tbNumber.Text);
            this.cur_purlinrData.p3 = Convert.ToDouble(this.uctbWindPow2.tbNumber.Text);
            this.cur_purlinrData.p4 = Convert.ToDouble(this.uctbWindPress2.tbNumber.Text);
            this.cur_purlinrData.p5 = Convert.ToDouble(this.uctbKN2.tbNumber.Text);
            #endregion
            #endregion
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes the main data as it stands, without reading the text boxes first, so
            // edits made since the last save or calculation are not included.
            string strGJData = dop.SaveGouJian(cur_purlinZMData.xmlData());
            // result is empty if no calculation has run since the window opened.
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), strGJData, sType);
        }
        private void btnPurlinPow_Click(object sender, RoutedEventArgs e)
        {
            // The panel is made visible before the fade-in so that the opacity animation from 0 to
            // 1 over one second can be seen.
            grid4.Visibility = Visibility.Visible;
            System.Windows.Media.Animation.DoubleAnimation doubleA = new System.Windows.Media.Animation.DoubleAnimation();
            doubleA.From = 0.0;
            doubleA.To = 1.0;
            doubleA.Duration = new Duration(TimeSpan.FromSeconds(1));
            grid4.BeginAnimation(Grid.OpacityProperty, doubleA);
            // The spacing typed in the main panel is carried over to the area-load panel, so both
            // start with the same S.
            this.uctbLinFromM2.tbNumber.Text = this.uctbLinFromM.tbNumber.Text.Trim();
        }
        private void myEventHandler(object obj, System.EventArgs Args)
        {
            // Runs on the first tick after the fade-out; stopping the timer keeps it from hiding
            // the panel again on later ticks.
            grid4.Visibility = Visibility.Hidden;
            timer.Stop();
        }
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Invalid input keeps the panel open, since nothing below runs.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            System.Windows.Media.Animation.DoubleAnimation doubleA = new System.Windows.Media.Animation.DoubleAnimation();
            doubleA.From = 1.0;
            doubleA.To = 0.0;
            doubleA.Duration = new Duration(TimeSpan.FromSeconds(1));
            grid4.BeginAnimation(Grid.OpacityProperty, doubleA);
            // The one-second interval matches the animation length, so the panel is hidden as it
            // reaches zero opacity; without this it would stay Visible while transparent.
            timer.Interval = (TimeSpan.FromMilliseconds(1000));
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
            double b = 0;
            // b is the roof angle, with tan(b) = 1/gra. For example, gra = 10 gives b = atan(0.1)
            // ≈ 0.0997 rad and cos(b) ≈ 0.995. gra = 0 gives 1/0 = infinity in double, so b = π/2,
            // cos(b) ≈ 0, and the first three loads become almost zero.
            b = 1 / cur_purlinrData.gra;
            b = Math.Atan(b);
            // Area load times spacing, plus area × 9.8 / 1000, projected once by cos(b) and
            // multiplied by the span. For example, p0 = 0.3, S = 1.5, area = 10, cos(b) = 0.995
            // and L = 6 give (0.45 + 0.098) × 0.995 × 6 ≈ 3.27.
            cur_purlinrData.Pm0 = ((cur_purlinrData.p0) * cur_purlinrData.S + (cur_purlinrData.area) * 9.8 / 1000) * Math.Cos(b) * (cur_purlinrData.L);
            // Pm1 and Pm2 are projected by cos(b) twice, Pm3 and Pm4 not at all, and p5 passes
            // through unchanged.
            cur_purlinrData.Pm1 = (cur_purlinrData.p1) * (cur_purlinrData.S) * Math.Cos(b) * Math.Cos(b) * cur_purlinrData.L;
            cur_purlinrData.Pm2 = (cur_purlinrData.p2) * (cur_purlinrData.S) * Math.Cos(b) * Math.Cos(b) * cur_purlinrData.L;
            cur_purlinrData.Pm3 = (cur_purlinrData.p3) * (cur_purlinrData.S) * (cur_purlinrData.L);
            cur_purlinrData.Pm4 = (cur_purlinrData.p4) * (cur_purlinrData.S) * (cur_purlinrData.L);
            cur_purlinrData.Pm5 = (cur_purlinrData.p5);
            // The converted values replace the main panel's p0 to p5, so anything typed there
            // earlier is overwritten.
            cur_purlinZMData.p0 = Convert.ToDouble(cur_purlinrData.Pm0);
            cur_purlinZMData.p1 = Convert.ToDouble(cur_purlinrData.Pm1);
            cur_purlinZMData.p2 = Convert.ToDouble(cur_purlinrData.Pm2);
            cur_purlinZMData.p3 = Convert.ToDouble(cur_purlinrData.Pm3);
            cur_purlinZMData.p4 = Convert.ToDouble(cur_purlinrData.Pm4);
            cur_purlinZMData.p5 = Convert.ToDouble(cur_purlinrData.Pm5);
            // Display also resets the case-name box to sType.
            Display(sType);
        }

        #endregion

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is done with the created instance, so the effect of this click rests on the
            // CommondWebBrowser constructor.
            CommondWebBrowser wb = new CommondWebBrowser("Z型主檩条");
        }
    }
}
