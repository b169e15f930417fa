namespace Commond.SubForm.Member
{
    using System;
    using AppContext = Commond.AppContext;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Input;
    using System.Threading;
    using System.Windows.Shapes;
    using System.Windows.Media.Animation;
    using Commond.MajorClass;
    using System.ComponentModel;

    public class MRoofCLContinuousSpanPurlin : Window, IComponentConnector
    {
        private BackgroundWorker backgroundWorker1;
        internal Commond.UserContorl.UCRectangle uCRectangle2;
        internal Grid grid1;
        internal Grid grid2;
        internal Label label1;
        internal Line line1;
        internal LinkLabel linkLabel1;
        internal Label label2;
        internal Label label6;
        internal ComboBox cbSupOrder;
        internal Label label10;
        internal Commond.UserContorl.UCTextboxNumber uctbPurlineSpan;
        internal Image imgPicture;
        internal Button btnSetionCal;
        internal Button btnSetionSave;
        internal DataGrid dgSaveData;
        internal DataGridHyperlinkColumn FName;
        internal DataGridTextColumn FirstNameColumn;
        internal DataGridHyperlinkColumn DownNameColumn;
        internal DataGridHyperlinkColumn VisitNetColumn;
        internal Commond.UserContorl.UCTextboxNumber ucDiffsetName;
        internal GroupBox gox11;
        internal Label label11;
        internal Commond.UserContorl.UCTextboxNumber uctbFoolWeight;
        internal Label label13;
        internal Commond.UserContorl.UCTextboxNumber uctbSnowLoad;
        internal Label label3;
        internal Commond.UserContorl.UCTextboxNumber uctbDepositionLoad;
        internal Label label18;
        internal Commond.UserContorl.UCTextboxNumber uctbLinFromM;
        internal GroupBox gox11121;
        internal Label label5;
        internal Label label8;
        internal Commond.UserContorl.UCTextboxNumber uctbKN;
        internal Commond.UserContorl.UCTextboxNumber uctbLa;
        internal Label label20;
        internal Commond.UserContorl.UCTextboxNumber uctbWindPress;
        internal Label label21;
        internal Commond.UserContorl.UCTextboxNumber uctbWindPow;
        internal Label label9;
        internal Commond.UserContorl.UCTextboxNumber uctbB;
        internal Label label16;
        internal Commond.UserContorl.UCTextboxNumber uctbSectionNumber;
        internal Label label22;
        internal Commond.UserContorl.UCTextboxNumber uctbA;
        internal Label label23;
        internal Commond.UserContorl.UCTextboxNumber uctbT;
        internal Button btnPurlinPow;
        internal Button btnNet;
        internal Button btnLocal;
        internal Commond.UserContorl.UCRectangle uCRectangle1;
        internal Grid grid4;
        internal Label label4;
        internal Commond.UserContorl.UCTextboxNumber uctbPurlineSpan2;
        internal Label label15;
        internal Commond.UserContorl.UCTextboxNumber uctbAxialForceKN2;
        internal Label label12;
        internal Label label14;
        internal Commond.UserContorl.UCTextboxNumber uctbLinFromM2;
        internal Commond.UserContorl.UCTextboxNumber uctbGradient2;
        internal Label label24;
        internal Label label25;
        internal Commond.UserContorl.UCTextboxNumber uctbFoolWeight2;
        internal Label label26;
        internal Commond.UserContorl.UCTextboxNumber uctbSnowLoad2;
        internal Label label27;
        internal Commond.UserContorl.UCTextboxNumber uctbDepositionLoad2;
        internal Label label28;
        internal Commond.UserContorl.UCTextboxNumber uctbKN2;
        internal Label label29;
        internal Commond.UserContorl.UCTextboxNumber uctbWindPress2;
        internal Label label30;
        internal Commond.UserContorl.UCTextboxNumber uctbWindPow2;
        internal Label label31;
        internal Button btnBack;
        internal Label label32;
        internal Grid grid3;
        internal Label label7;
        internal CheckBox cbDetail;
        internal LinkLabel llbBook;
        internal RichTextBox rtbResult;
        internal System.Windows.Controls.WebBrowser webBrowser1;
        internal System.Windows.Controls.Image Img;
        private bool _contentLoaded;
        /// <summary>
        /// 数据操作类
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// 构件类型
        /// </summary>
        static string sType = "purlinM";
        /// <summary>
        /// 钢檩条计算书实体
        /// </summary>
        public purlinMData cur_purlinMData = new purlinMData();
        /// <summary>
        /// 风吸力的值
        /// </summary>
        public purlinrData cur_purlinrData = new purlinrData();
        /// <summary>
        /// DispatcherTimer
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// 结果
        /// </summary>
        string result = "";
        /// <summary>
        /// 对象位置
        /// </summary>
        private Thickness thicknessS = new Thickness(17, 473, 24, 0);
        /// <summary>
        /// 构造函数
        /// </summary>
        public MRoofCLContinuousSpanPurlin() { this.InitializeComponent(); }
        /// <summary>
        /// 验算点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            this.dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        /// <summary>
        /// 云保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            this.dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        /// <summary>
        /// DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            this.dop.LoadLocalData(this.dgSaveData, "purlinM", this);
        }
        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        { }
        /// <summary>
        /// 移动界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { base.DragMove(); }
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();

        }
        /// <summary>
        /// 线程开始
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 加载线程
        /// </summary>
        private void Load()
        {
            this.dgSaveData.Margin = this.thicknessS;
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            //云保存
            this.btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            //验算
            this.btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);
            //广告链接
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.CurrentproEntity.Name = "屋面C型主檩条";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0) { dgSaveData.Visibility = Visibility.Hidden; }
            Display("purlin1");
        }

        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinMData.L);//檩条跨度
            uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinMData.S);//檩条间距
            uctbFoolWeight.tbNumber.Text = cur_purlinMData.p0.ToString("F3");//屋面恒载 
            uctbSnowLoad.tbNumber.Text = cur_purlinMData.p1.ToString("F3");//屋面活载
            uctbDepositionLoad.tbNumber.Text = cur_purlinMData.p2.ToString("F3");//檩条,拉条及支撑自重		
            uctbWindPow.tbNumber.Text = cur_purlinMData.p3.ToString("F3");//基本风压
            uctbWindPress.tbNumber.Text = cur_purlinMData.p4.ToString("F3");
            uctbKN.tbNumber.Text = cur_purlinMData.p5.ToString("F3");//系数
            uctbLa.tbNumber.Text = Convert.ToString(cur_purlinMData.h);//檩条高度
            uctbB.tbNumber.Text = Convert.ToString(cur_purlinMData.b);//檩条宽度
            uctbT.tbNumber.Text = Convert.ToString(cur_purlinMData.t);//檩条厚度
            uctbA.tbNumber.Text = Convert.ToString(cur_purlinMData.a);//卷边宽度
            uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinMData.se);//截面个数
            cbSupOrder.SelectedIndex = cur_purlinMData.sMat;//檩条布置

            uctbPurlineSpan2.tbNumber.Text = Convert.ToString(cur_purlinrData.L);//檩条跨度
            uctbLinFromM2.tbNumber.Text = Convert.ToString(cur_purlinrData.S);//檩条间距
            uctbGradient2.tbNumber.Text = Convert.ToString(cur_purlinrData.gra);//坡度
            uctbAxialForceKN2.tbNumber.Text = Convert.ToString(cur_purlinrData.area);//与屋面构件正投影的面积
            uctbFoolWeight2.tbNumber.Text = Convert.ToString(cur_purlinrData.p0);//屋面恒载
            uctbSnowLoad2.tbNumber.Text = Convert.ToString(cur_purlinrData.p1);//屋面活载
            uctbDepositionLoad2.tbNumber.Text = Convert.ToString(cur_purlinrData.p2);//檩条，拉条及支撑自重
            uctbWindPow2.tbNumber.Text = Convert.ToString(cur_purlinrData.p3);//基本风压
            uctbWindPress2.tbNumber.Text = Convert.ToString(cur_purlinrData.p4);//风吸力
            uctbKN2.tbNumber.Text = Convert.ToString(cur_purlinrData.p5);//风吸力-系数

            AppContext.tt.Abort();
        }

        /// <summary>
        /// 保存截面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try { this.SaveCurData(); }
            catch (Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); return; }
            string sXmlData = this.cur_purlinMData.xmlData();
            //保存
            this.dop.SaveGouJian(sXmlData, "purlinM", this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
        /// <summary>
        /// 查看左键切换的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string sCheck = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception) { return; }
            try
            {
                Commond.Entity.CommondEntity jIndex = this.dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (jIndex != null)
                {
                    string sDownLoadFile = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, sDownLoadFile, "purlinM", jIndex, rtbResult))
                    {
                        CalculateData calres = AppContext.GetListX(jIndex.ID);
                        cur_purlinMData = new purlinMData(calres.Conetnts);
                        Display(jIndex.Name);
                    }
                }
            }
            catch (Exception) { MessageLanguage.XWShowTips("算例数据有误!"); return; }
        }

        /// <summary>
        /// 计算截面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
                bool bSimple = !this.cbDetail.IsChecked.Value;
                Member_purlinM member_purlinM = new Member_purlinM();
                this.result = member_purlinM.calResult(this.cur_purlinMData.xmlData(), bSimple);
                FlowDocument document = Commond.Entity.usua.res_doc.textcon(this.result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                this.rtbResult.Document = document;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()
        {
            cur_purlinMData.L = Convert.ToDouble(uctbPurlineSpan.tbNumber.Text);
            cur_purlinMData.S = Convert.ToDouble(uctbLinFromM.tbNumber.Text);
            cur_purlinMData.p0 = Convert.ToDouble(uctbFoolWeight.tbNumber.Text);
            cur_purlinMData.p1 = Convert.ToDouble(uctbSnowLoad.tbNumber.Text);
            cur_purlinMData.p2 = Convert.ToDouble(uctbDepositionLoad.tbNumber.Text);
            cur_purlinMData.p3 = Convert.ToDouble(uctbWindPow.tbNumber.Text);
            cur_purlinMData.p4 = Convert.ToDouble(uctbWindPress.tbNumber.Text);
            cur_purlinMData.p5 = Convert.ToDouble(uctbKN.tbNumber.Text);
            cur_purlinMData.h = Convert.ToDouble(uctbLa.tbNumber.Text);
            cur_purlinMData.b = Convert.ToDouble(uctbB.tbNumber.Text);
            cur_purlinMData.t = Convert.ToDouble(uctbT.tbNumber.Text);
            cur_purlinMData.a = Convert.ToDouble(uctbA.tbNumber.Text);
            cur_purlinMData.se = Convert.ToDouble(uctbSectionNumber.tbNumber.Text);
            cur_purlinMData.sMat = cbSupOrder.SelectedIndex;


            cur_purlinrData.L = System.Convert.ToDouble(uctbPurlineSpan2.tbNumber.Text);//檩条跨度
            cur_purlinrData.S = System.Convert.ToDouble(uctbLinFromM2.tbNumber.Text);//檩条间距
            cur_purlinrData.gra = System.Convert.ToDouble(uctbGradient2.tbNumber.Text);//坡度
            cur_purlinrData.area = System.Convert.ToDouble(uctbAxialForceKN2.tbNumber.Text);//与屋面构件正投影的面积
            cur_purlinrData.p0 = System.Convert.ToDouble(uctbFoolWeight2.tbNumber.Text);//屋面恒载
            cur_purlinrData.p1 = System.Convert.ToDouble(uctbSnowLoad2.tbNumber.Text);//屋面活载
            cur_purlinrData.p2 = System.Convert.ToDouble(uctbDepositionLoad2.tbNumber.Text);//檩条，拉条及支撑自重
            cur_purlinrData.p3 = System.Convert.ToDouble(uctbWindPow2.tbNumber.Text);//基本风压
            cur_purlinrData.p4 = System.Convert.ToDouble(uctbWindPress2.tbNumber.Text);//风吸力
            cur_purlinrData.p5 = System.Convert.ToDouble(uctbKN2.tbNumber.Text);//风吸力-系数
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string xml = this.dop.SaveGouJian(this.cur_purlinMData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), xml, sType);
        }

        /// <summary>
        /// 转换风压
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPurlinPow_Click(object sender, RoutedEventArgs e)
        {
            this.grid4.Visibility = System.Windows.Visibility.Visible;
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = new Duration(TimeSpan.FromSeconds(1));
            this.grid4.BeginAnimation(Grid.OpacityProperty, da);
            uctbLinFromM2.tbNumber.Text = uctbLinFromM.tbNumber.Text.Trim();
        }
        private void myEventHandler(object obj, EventArgs Args)
        {
            this.grid4.Visibility = System.Windows.Visibility.Hidden;
            timer.Stop();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try { this.SaveCurData(); }
            catch (Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); return; }
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = new Duration(TimeSpan.FromSeconds(1));//动画持续时间1秒
            this.grid4.BeginAnimation(Grid.OpacityProperty, da);
            timer.Interval = TimeSpan.FromMilliseconds(1000);//动画持续时间为1秒
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
            double alp = Math.Atan(1 / cur_purlinrData.gra);
            cur_purlinrData.Pm0 = (cur_purlinrData.p0 * cur_purlinrData.S + cur_purlinrData.area * 9.8 / 1000) * Math.Cos(alp) * cur_purlinrData.L;//将用荷载
            cur_purlinrData.Pm1 = cur_purlinrData.p1 * cur_purlinrData.S * Math.Cos(alp) * Math.Cos(alp) * cur_purlinrData.L;//屋面均布荷载。
            cur_purlinrData.Pm2 = cur_purlinrData.p2 * cur_purlinrData.S * Math.Cos(alp) * Math.Cos(alp) * cur_purlinrData.L;//檩条，拉条及支撑自重
            cur_purlinrData.Pm3 = cur_purlinrData.p3 * cur_purlinrData.S * cur_purlinrData.L;//风吸力
            cur_purlinrData.Pm4 = cur_purlinrData.p4 * cur_purlinrData.S * cur_purlinrData.L;//风压
            cur_purlinrData.Pm5 = cur_purlinrData.p5;//系数
            cur_purlinMData.p0 = Convert.ToDouble(cur_purlinrData.Pm0);//屋面均布恒载标准值
            cur_purlinMData.p1 = Convert.ToDouble(cur_purlinrData.Pm1);//屋面均布活载标准值
            cur_purlinMData.p2 = Convert.ToDouble(cur_purlinrData.Pm2);//钢架横梁或吊车线承悬挂设备荷载标准值
            cur_purlinMData.p3 = Convert.ToDouble(cur_purlinrData.Pm3);//风荷载标准值
            cur_purlinMData.p4 = Convert.ToDouble(cur_purlinrData.Pm4);//风荷载标准值
            cur_purlinMData.p5 = Convert.ToDouble(cur_purlinrData.Pm5);//表M
            this.Display("purlin1");
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser wbx = new CommondWebBrowser("C型主檩条");
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Commond;component/subform/member/mroofclcontinuousspanpurlin.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((MRoofCLContinuousSpanPurlin)target).MouseLeftButtonDown += new MouseButtonEventHandler(this.Window_MouseLeftButtonDown);
                    return;

                case 2:
                    this.uCRectangle2 = (Commond.UserContorl.UCRectangle)target;
                    return;

                case 3:
                    this.grid1 = (Grid)target;
                    return;

                case 4:
                    this.grid2 = (Grid)target;
                    this.grid2.Loaded += new RoutedEventHandler(this.Window_Loaded);
                    return;

                case 5:
                    this.label1 = (Label)target;
                    return;

                case 6:
                    this.line1 = (Line)target;
                    return;

                case 7:
                    this.linkLabel1 = (LinkLabel)target;
                    return;

                case 8:
                    this.label2 = (Label)target;
                    return;

                case 9:
                    this.label6 = (Label)target;
                    return;

                case 10:
                    this.cbSupOrder = (ComboBox)target;
                    return;

                case 11:
                    this.label10 = (Label)target;
                    return;

                case 12:
                    this.uctbPurlineSpan = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 13:
                    this.imgPicture = (Image)target;
                    return;

                case 14:
                    this.btnSetionCal = (Button)target;
                    this.btnSetionCal.Click += new RoutedEventHandler(this.btnSetionCal_Click);
                    return;

                case 15:
                    this.btnSetionSave = (Button)target;
                    this.btnSetionSave.Click += new RoutedEventHandler(this.btnSetionSave_Click);
                    return;

                case 0x10:
                    this.dgSaveData = (DataGrid)target;
                    this.dgSaveData.AddHandler(Hyperlink.ClickEvent, new RoutedEventHandler(this.dgSaveData_Click));
                    return;

                case 0x11:
                    this.FName = (DataGridHyperlinkColumn)target;
                    return;

                case 0x12:
                    this.FirstNameColumn = (DataGridTextColumn)target;
                    return;

                case 0x13:
                    this.DownNameColumn = (DataGridHyperlinkColumn)target;
                    return;

                case 20:
                    this.VisitNetColumn = (DataGridHyperlinkColumn)target;
                    return;

                case 0x15:
                    this.ucDiffsetName = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x16:
                    this.gox11 = (GroupBox)target;
                    return;

                case 0x17:
                    this.label11 = (Label)target;
                    return;

                case 0x18:
                    this.uctbFoolWeight = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x19:
                    this.label13 = (Label)target;
                    return;

                case 0x1a:
                    this.uctbSnowLoad = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x1b:
                    this.label3 = (Label)target;
                    return;

                case 0x1c:
                    this.uctbDepositionLoad = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x1d:
                    this.label18 = (Label)target;
                    return;

                case 30:
                    this.uctbLinFromM = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x1f:
                    this.gox11121 = (GroupBox)target;
                    return;

                case 0x20:
                    this.label5 = (Label)target;
                    return;

                case 0x21:
                    this.label8 = (Label)target;
                    return;

                case 0x22:
                    this.uctbKN = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x23:
                    this.uctbLa = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x24:
                    this.label20 = (Label)target;
                    return;

                case 0x25:
                    this.uctbWindPress = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x26:
                    this.label21 = (Label)target;
                    return;

                case 0x27:
                    this.uctbWindPow = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 40:
                    this.label9 = (Label)target;
                    return;

                case 0x29:
                    this.uctbB = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x2a:
                    this.label16 = (Label)target;
                    return;

                case 0x2b:
                    this.uctbSectionNumber = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x2c:
                    this.label22 = (Label)target;
                    return;

                case 0x2d:
                    this.uctbA = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x2e:
                    this.label23 = (Label)target;
                    return;

                case 0x2f:
                    this.uctbT = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x30:
                    this.btnPurlinPow = (Button)target;
                    this.btnPurlinPow.Click += new RoutedEventHandler(this.btnPurlinPow_Click);
                    return;

                case 0x31:
                    this.btnNet = (Button)target;
                    return;

                case 50:
                    this.btnLocal = (Button)target;
                    return;

                case 0x33:
                    this.uCRectangle1 = (Commond.UserContorl.UCRectangle)target;
                    return;

                case 0x34:
                    this.grid4 = (Grid)target;
                    return;

                case 0x35:
                    this.label4 = (Label)target;
                    return;

                case 0x36:
                    this.uctbPurlineSpan2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x37:
                    this.label15 = (Label)target;
                    return;

                case 0x38:
                    this.uctbAxialForceKN2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x39:
                    this.label12 = (Label)target;
                    return;

                case 0x3a:
                    this.label14 = (Label)target;
                    return;

                case 0x3b:
                    this.uctbLinFromM2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 60:
                    this.uctbGradient2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x3d:
                    this.label24 = (Label)target;
                    return;

                case 0x3e:
                    this.label25 = (Label)target;
                    return;

                case 0x3f:
                    this.uctbFoolWeight2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x40:
                    this.label26 = (Label)target;
                    return;

                case 0x41:
                    this.uctbSnowLoad2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x42:
                    this.label27 = (Label)target;
                    return;

                case 0x43:
                    this.uctbDepositionLoad2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x44:
                    this.label28 = (Label)target;
                    return;

                case 0x45:
                    this.uctbKN2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 70:
                    this.label29 = (Label)target;
                    return;

                case 0x47:
                    this.uctbWindPress2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x48:
                    this.label30 = (Label)target;
                    return;

                case 0x49:
                    this.uctbWindPow2 = (Commond.UserContorl.UCTextboxNumber)target;
                    return;

                case 0x4a:
                    this.label31 = (Label)target;
                    return;

                case 0x4b:
                    this.btnBack = (Button)target;
                    this.btnBack.Click += new RoutedEventHandler(this.btnBack_Click);
                    return;

                case 0x4c:
                    this.label32 = (Label)target;
                    return;

                case 0x4d:
                    this.grid3 = (Grid)target;
                    return;

                case 0x4e:
                    this.label7 = (Label)target;
                    return;

                case 0x4f:
                    this.cbDetail = (CheckBox)target;
                    return;

                case 80:
                    this.llbBook = (LinkLabel)target;
                    return;

                case 0x51:
                    this.rtbResult = (RichTextBox)target;
                    return;

                case 0x52:
                    this.webBrowser1 = (System.Windows.Controls.WebBrowser)target;
                    return;

                case 0x53:
                    this.Img = (System.Windows.Controls.Image)target;
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
