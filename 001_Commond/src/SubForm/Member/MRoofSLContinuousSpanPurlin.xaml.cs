/*
 * A WPF window for entering square-tube main purlin data, running the check calculation and saving
 * and reopening cases. Window_Loaded fills the case grid, then starts a thread that sends Load
 * back to the UI dispatcher at Background priority. Load starts a BackgroundWorker to list local
 * cases, hooks the local/net buttons and shows the current data. SaveCurData copies the text boxes
 * into cur_purlinSMData and cur_purlinrData; save, calculate and the book link then serialize
 * cur_purlinSMData through xmlData. The grid4 panel turns area loads held in cur_purlinrData into
 * member loads and writes them back into cur_purlinSMData.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using Commond.Entity;
using Commond.MajorClass;

namespace Commond.SubForm.Member
{
    public partial class MRoofSLContinuousSpanPurlin : Window
    {
        /// <summary>
        /// Created in Load, so it stays null until Load has run.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Passed as the case type to the listing, local-load, save and click-handling calls on
        /// dop. Display also shows it as the default case name.
        /// </summary>
        private const string sType = "purlin_fM";//当前算例类型
        DataOperate dop = new DataOperate();//常用操作类对象
        /// <summary>
        /// Holds the data that is serialized for save, calculation and the book link. Opening a
        /// saved case replaces it with a new instance.
        /// </summary>
        public purlinfMData cur_purlinSMData = new purlinfMData();
        /// <summary>
        /// Only feeds the area-to-member load conversion in btnBack_Click. xmlData is never called
        /// on it, so it is not part of a saved case.
        /// </summary>
        public purlinrData cur_purlinrData = new purlinrData();
        /// <summary>
        /// Fires once after the grid4 fade-out to hide the panel (see myEventHandler).
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Last calculation text, passed on by llbBook_Click. It stays empty until
        /// btnSetionCal_Click succeeds.
        /// </summary>
        string result = "";
        Thickness thicknessS = new Thickness(20, 487, 21, 0);
        public MRoofSLContinuousSpanPurlin()
        {
            InitializeComponent();
        }

        //算例本地显示
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both listing buttons pass the same controls and case type to dop and differ only in
            // the method they call.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        //算例网络显示
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        //拖动窗体
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// 执行算例的加载任务
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "屋面方管主檩条";
            // Parsing the enum's own name back gives CalEnum.Component again, so Type gets that
            // member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved cases the grid is hidden. Load later changes only its margin, not its
            // visibility.
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }

            // The thread does no work of its own. Start1 queues Load on the UI dispatcher at
            // Background priority, so Load runs after higher-priority work such as rendering.
            AppContext.tt = new System.Threading.Thread(this.Start1);
            AppContext.tt.Start();
        }
        #region 使程序加载未完后界面界面可以操作
        /// <summary>
        /// 启动任务
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 加载本地数据和网络数据//页面加载任务
        /// </summary>
        private void Load()
        {
            this.dgSaveData.Margin = thicknessS;
            // DoWork fills dgSaveData through dop.LoadLocalData, and the completed handler does
            // nothing.
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();

            // The listing buttons get their Click handlers here, inside Load, not in the
            // constructor.
            this.btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // sType goes into the name box here, and that name box is what btnSetionSave_Click
            // saves under.
            Display(sType);
            AppContext.tt.Abort();
        }
        #endregion

        /// <summary>
        /// 显示算例到界面
        /// </summary>
        /// <param name="str">单规格数据的名字</param>
        protected void Display(string str)
        {

            // str is sType on load and after a load conversion, or the case name after a case is
            // opened.
            this.ucDiffsetName.tbNumber.Text = str;
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinSMData.L);
            this.uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinSMData.S);
            // The six loads of the main panel are shown with three decimals, for example 0.3 as
            // "0.300". Every other field is shown with Convert.ToString as is.
            this.uctbFoolWeight.tbNumber.Text = cur_purlinSMData.p0.ToString("F3");
            this.uctbSnowLoad.tbNumber.Text = cur_purlinSMData.p1.ToString("F3");
            this.uctbDepositionLoad.tbNumber.Text = cur_purlinSMData.p2.ToString("F3");
            this.uctbWindPow.tbNumber.Text = cur_purlinSMData.p3.ToString("F3");
            this.uctbWindPress.tbNumber.Text = cur_purlinSMData.p4.ToString("F3");
            this.uctbKN.tbNumber.Text = cur_purlinSMData.p5.ToString("F3");
            this.uctbLa.tbNumber.Text =Convert.ToString( cur_purlinSMData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(cur_purlinSMData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(cur_purlinSMData.t);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinSMData.se);
            // sMat is stored as the combo box index; SaveCurData reads it back the same way.
            this.cbSupOrder.SelectedIndex = cur_purlinSMData.sMat;

            // The conversion panel's fields come from cur_purlinrData. Opening a case does not
            // replace this object, so these boxes keep their earlier values.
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
        }

        /// <summary>
        /// 保存算例数据到指数据结构
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If any box fails to parse, a tip is shown and nothing is saved. Fields already
                // assigned before the bad box keep their new values.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Only the main panel's data is serialized. The conversion panel's inputs are lost
            // when the window closes.
            string _con = cur_purlinSMData.xmlData();
            dop.SaveGouJian(_con, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);

        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This try only checks that the click came from a Hyperlink with a NavigateUri.
                // Any other source throws inside it, and the method returns silently.
                string name = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected; the catch below shows the
                // data-error tip.
                CommondEntity _comondEntity = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (_comondEntity != null)
                {
                    string _action = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the case is fetched again by ID and rebuilt
                    // from its stored content string, then shown under its own name.
                    if (dop.ClickEvent(dgSaveData, _action, sType, _comondEntity, this.rtbResult))
                    {
                        CalculateData data = AppContext.GetListX(_comondEntity.ID);
                        cur_purlinSMData = new purlinfMData(data.Conetnts);
                        Display(_comondEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The checkbox reads "detailed report", so checked passes false (is_simple) to
                // calResult and unchecked passes true.
                bool res = !cbDetail.IsChecked.Value;
                Member_purlin_fM calResult = new Member_purlin_fM();
                // The freshly read data is serialized and handed to the calculator with the
                // is_simple flag. Its text result is kept in result for the book link.
                result = calResult.calResult(cur_purlinSMData.xmlData(), res);
                // textcon turns the result text into a FlowDocument, which replaces the rich text
                // box content and is made read-only.
                System.Windows.Documents.FlowDocument _myFlowDocument = Commond.Entity.usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                this.rtbResult.Document = _myFlowDocument;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// 保存界面需要计算的数据
        /// </summary>
        protected void SaveCurData()
        {

            // Fields are assigned in order, and each parse can throw, for example a
            // FormatException on an empty box. Every caller catches this and shows the same tip.
            cur_purlinSMData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            cur_purlinSMData.S = Convert.ToDouble(uctbLinFromM.tbNumber.Text);
            cur_purlinSMData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            cur_purlinSMData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            cur_purlinSMData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            cur_purlinSMData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            cur_purlinSMData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            cur_purlinSMData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            cur_purlinSMData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            cur_purlinSMData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            cur_purlinSMData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            cur_purlinSMData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            // SelectedIndex is -1 when nothing is selected, and that value is stored unchanged.
            cur_purlinSMData.sMat = Convert.ToInt32(this.cbSupOrder.SelectedIndex);

            cur_purlinrData.L = Convert.ToDouble(this.uctbPurlineSpan2.tbNumber.Text);
            cur_purlinrData.S = Convert.ToDouble(this.uctbLinFromM2.tbNumber.Text);
            cur_purlinrData.gra = Convert.ToDouble(this.uctbGradient2.tbNumber.Text);
            cur_purlinrData.area = Convert.ToDouble(this.uctbAxialForceKN2.tbNumber.Text);

            cur_purlinrData.p0 = Convert.ToDouble(this.uctbFoolWeight2.tbNumber.Text);
            cur_purlinrData.p1 = Convert.ToDouble(this.uctbSnowLoad2.tbNumber.Text);
            cur_purlinrData.p2 = Convert.ToDouble(this.uctbDepositionLoad2.tbNumber.Text);
            cur_purlinrData.p3 = Convert.ToDouble(this.uctbWindPow2.tbNumber.Text);
            cur_purlinrData.p4 = Convert.ToDouble(this.uctbWindPress2.tbNumber.Text);
            cur_purlinrData.p5 = Convert.ToDouble(this.uctbKN2.tbNumber.Text);

        }
        /// <summary>
        /// 点击连接的事件
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes the current data through the single-argument SaveGouJian. result may
            // still be empty if no calculation has run.
            string str = dop.SaveGouJian(cur_purlinSMData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(),
            ucDiffsetName.tbNumber.Text.Trim(), str, sType);
        }

        //点击面荷载转杆件荷载
        private void btnPurlinPow_Click(object sender, RoutedEventArgs e)
        {
            // The panel is made visible before its opacity is animated from 0 to 1 over one
            // second.
            grid4.Visibility = Visibility.Visible;
            System.Windows.Media.Animation.DoubleAnimation faderInAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            faderInAnimation.From = 0;
            faderInAnimation.To = 1;
            faderInAnimation.Duration = TimeSpan.FromSeconds(1);
            grid4.BeginAnimation(Grid.OpacityProperty, faderInAnimation);
            // The purlin spacing is copied from the main panel so both panels start from the same
            // spacing.
            uctbLinFromM2.tbNumber.Text = uctbLinFromM.tbNumber.Text.Trim();

        }
        /// <summary>
        /// Runs on the first tick, one second after the fade-out began, to match the animation's
        /// length. Stopping the timer makes it act once per start.
        /// </summary>
        private void myEventHandler(Object obj, EventArgs Args)
        {
            grid4.Visibility = Visibility.Hidden;
            this.timer.Stop();
        }
        //荷载取转杆件荷载
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If a box fails to parse, the panel stays open and no loads are converted.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            System.Windows.Media.Animation.DoubleAnimation faderInAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            faderInAnimation.From = 1;
            faderInAnimation.To = 0;
            faderInAnimation.Duration = TimeSpan.FromSeconds(1);
            grid4.BeginAnimation(Grid.OpacityProperty, faderInAnimation);

            // The one-second interval matches the fade-out, so the panel is hidden once it is
            // fully transparent.
            this.timer.Interval =
                TimeSpan.FromMilliseconds(1000);
            this.timer.Tick +=
             new EventHandler(myEventHandler);
            this.timer.Start();
            // Slope angle from gra. Example: gra = 10 gives beta = atan(0.1) ≈ 0.0997 rad and cos
            // ≈ 0.995. With gra = 0, 1/0 is +Infinity, beta is π/2 and the cosine terms are about
            // 6e-17.
            double beta = Math.Atan(1 / cur_purlinrData.gra);
            // Dead load per spacing plus area × 9.8 / 1000, scaled by cos(beta) and span. Example:
            // p0 = 0.3, S = 1.5, area = 5, gra = 10, L = 6 gives (0.45 + 0.049) × 0.995 × 6 ≈
            // 2.979.
            cur_purlinrData.Pm0 = (cur_purlinrData.p0 * cur_purlinrData.S + cur_purlinrData.area * 9.8 / 1000.0) * Math.Cos(beta) * cur_purlinrData.L;
            cur_purlinrData.Pm1 = cur_purlinrData.p1 * cur_purlinrData.S * Math.Cos(beta) * Math.Cos(beta) * cur_purlinrData.L;
            cur_purlinrData.Pm2 = cur_purlinrData.p2 * cur_purlinrData.S * Math.Cos(beta) * Math.Cos(beta) * cur_purlinrData.L;
            cur_purlinrData.Pm3 = cur_purlinrData.p3 * cur_purlinrData.S * cur_purlinrData.L;
            cur_purlinrData.Pm4 = cur_purlinrData.p4 * cur_purlinrData.S * cur_purlinrData.L;
            cur_purlinrData.Pm5 = cur_purlinrData.p5;
            // The converted values overwrite the main panel's six loads. Display then shows them
            // with three decimals and also resets the name box to sType.
            cur_purlinSMData.p0 = Convert.ToDouble(cur_purlinrData.Pm0);
            cur_purlinSMData.p1 = Convert.ToDouble(cur_purlinrData.Pm1);
            cur_purlinSMData.p2 = Convert.ToDouble(cur_purlinrData.Pm2);
            cur_purlinSMData.p3 = Convert.ToDouble(cur_purlinrData.Pm3);
            cur_purlinSMData.p4 = Convert.ToDouble(cur_purlinrData.Pm4);
            cur_purlinSMData.p5 = Convert.ToDouble(cur_purlinrData.Pm5);
            Display(sType);
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The browser window is created with a title string, and nothing further is done with
            // the instance here.
            CommondWebBrowser cdd = new CommondWebBrowser("方管主檩条");
        }
    }
}
