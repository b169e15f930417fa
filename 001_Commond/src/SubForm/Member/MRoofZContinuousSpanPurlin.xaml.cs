/*
 * Runs the WPF window where the user edits a roof Z-purlin case, saves it, lists saved cases and
 * calculates it. The window-wide `cur_purlinZData` object is the hub: `Display` copies it into the
 * input boxes and combo boxes, and `SaveCurData` copies the boxes back into it. Both Save and
 * Calculate call `SaveCurData` first. On load, `Window_Loaded` starts a helper thread that queues
 * `Load` on the UI dispatcher. `Load` then starts a background worker for the local list, hooks up
 * the Local/Net buttons and shows the defaults. The report link reuses `result`, which holds the
 * text from the last Calculate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using Commond.MajorClass;
using Commond.Entity;
using Commond.UserContorl;
using Commond.SubForm;
using static Commond.MajorClass.steelStruc;
using System.ComponentModel;
using System.Windows.Documents;
using System.Threading;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// [屋面Z型次檩条]主页面
    /// </summary>
    public partial class MRoofZContinuousSpanPurlin : Window
    {
        /// <summary>
        /// Key passed to every DataOperate call for this member type; `Load` also shows it in the
        /// name box as the first case name.
        /// </summary>
        private static string sType = "purlin_z";

        /// <summary>
        /// Handles the local/network lists and saving for this window; all of its calls here take
        /// the grid, `sType` and the window.
        /// </summary>
        private DataOperate dop = new DataOperate();//文件读写类

        /// <summary>
        /// 当前檩条数据
        /// </summary>
        public purlinzData cur_purlinZData = new purlinzData();

        /// <summary>
        /// 输入结果
        /// </summary>
        private string result = "";

        /// <summary>
        /// Fixed margin given to the saved-data grid in `Load`.
        /// </summary>
        private Thickness thicknessS = new Thickness(18, 587, 23, 0);

        /// <summary>
        /// 屋面Z型次檩条
        /// </summary>
        public MRoofZContinuousSpanPurlin()
        {
            this.InitializeComponent();
        }

        #region 点击事件
        /// <summary>
        /// Attached to the button in `Load`, so it only responds after the dispatcher has run
        /// `Load`.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            // Same arguments as the local handler, only the DataOperate method differs.
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        #endregion


        #region 初始化加载数据--datagrid离线数据显示
        /// <summary>
        /// Created in `Load`. Its DoWork runs `LoadLocalData` for `sType` through BackgroundWorker,
        /// away from the code that called `RunWorkerAsync`.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            //线程1执行的次序
            dop.LoadLocalData(this.dgSaveData, sType, this);
        }
        /// <summary>
        /// The completion handler is wired up in `Load` but has no body.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        #endregion  BackgroundWorker

        #region 窗体事件
        //窗口拖拽
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by any left-button press that reaches this handler.
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Records the current calculation's name and type in the shared AppContext entity
            // before any data is fetched.
            AppContext.CurrentproEntity.Name = "屋面Z型次檩条";
            // Parses the enum's own name back into `CalEnum.Component` and stores it as an int.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));

            // Fills the grid from AppContext right away; the background worker started later loads
            // the local data for this type.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            // With no saved rows the grid is hidden instead of showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread is kept in `AppContext.tt` so that `Load` can reach and abort it.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();


        }
        void Start1()
        {
            // Invoke blocks this helper thread until `Load` has run on the UI thread at Background
            // priority, which comes after higher-priority dispatcher work such as layout and
            // input.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        void Load()
        {

            this.dgSaveData.Margin = this.thicknessS;
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();

            this.btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            // Aborts `AppContext.tt`, the helper thread that is still waiting in Invoke for this
            // method to return.
            AppContext.tt.Abort();
        }

        #endregion 


        #region 子Function
        /// <summary>
        /// 显示计算数据
        /// </summary>
        protected void Display(string str)
        {
            // Receives `sType` at load time, or the saved entity's name when a case is opened from
            // the grid.
            ucDiffsetName.tbNumber.Text = str;
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(this.cur_purlinZData.L);


            this.uctbLinFromM.tbNumber.Text = Convert.ToString(this.cur_purlinZData.S);
            this.uctbGradient.tbNumber.Text = Convert.ToString(this.cur_purlinZData.gra);
            this.uctbAxialForceKN.tbNumber.Text = Convert.ToString(this.cur_purlinZData.N);
            this.uctbFoolWeight.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p0);
            this.uctbSnowLoad.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p1);
            this.uctbDepositionLoad.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p2);
            this.uctbWindPow.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p3);
            this.uctbWindPress.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p4);
            this.uctbKN.tbNumber.Text = Convert.ToString(this.cur_purlinZData.p5);
            this.uctbLa.tbNumber.Text = Convert.ToString(this.cur_purlinZData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(this.cur_purlinZData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(this.cur_purlinZData.t);
            this.uctbA.tbNumber.Text = Convert.ToString(this.cur_purlinZData.a);
            this.uctbAD.tbNumber.Text = Convert.ToString(this.cur_purlinZData.ct);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(this.cur_purlinZData.se);
            this.uctbI1.tbNumber.Text = Convert.ToString(this.cur_purlinZData.I1);

            // Combo boxes store their data as plain zero-based indices, e.g. `sMat` 0 selects the
            // first material.
            cbSupOrder.SelectedIndex = cur_purlinZData.sMat;
            cbBan.SelectedIndex = cur_purlinZData.code;
            cbOrder.SelectedIndex = cur_purlinZData.lt;
            cbdia.SelectedIndex = cur_purlinZData.roof;

            // Repeats the `cbBan_SelectionChanged` rules. Setting `SelectedIndex` to the value it
            // already has raises no SelectionChanged, so the enabled states must be set here.
            // Index 0 locks I1 and frees the roof choice; index 1 frees I1 and forces the roof
            // choice to 0.
            if (cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
                cbdia.IsEnabled = true;
            }

            if (cbBan.SelectedIndex == 1)
            {

                uctbI1.IsEnabled = true;
                cbdia.SelectedIndex = 0;
                cbdia.IsEnabled = false;
            }
        }
        #endregion
        #region 按钮 保存Save 计算Calculate
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A box that does not parse throws here; the user gets a message and nothing is
                // saved.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The XML is built only after parsing succeeds and is saved under the name currently
            // in the name box.
            string s = this.cur_purlinZData.xmlData();
            dop.SaveGouJian(s, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The value is not used; the cast throws unless the click came from a Hyperlink,
                // so any other click in the grid returns quietly.
                string checkLink = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Uses the first selected cell's row item; an empty selection throws and ends in
                // the data-error message.
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (entity != null)
                {
                    string clickName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored case loaded. It is fetched
                    // by ID, rebuilt from its XML contents and displayed under its own name.
                    if (dop.ClickEvent(dgSaveData, clickName, sType, entity, this.rtbResult))
                    {
                        CalculateData P = AppContext.GetListX(entity.ID);

                        //显示计算数据
                        this.cur_purlinZData = new purlinzData(P.Conetnts);
                        Display(entity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }


        }
        #endregion 

        #region 点击计算
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();

                // The checkbox means detailed result, so it is negated to give is_simple; a
                // null IsChecked would throw on the cast and fall into the input-error message.
                bool detailResult = !(bool)this.cbDetail.IsChecked;


                // `calResult` receives the XML of the just-parsed inputs plus the simple/detailed
                // flag; its text is kept in `result` for the report link.
                Member_purlin_z p = new Member_purlin_z();
                this.result = p.calResult(cur_purlinZData.xmlData(), detailResult);
                // Builds a document from the result text for the rich text box, which is then made
                // read-only.
                var doc = usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {

                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }



        }

        protected void SaveCurData()
        {
            cur_purlinZData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            cur_purlinZData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            cur_purlinZData.gra = Convert.ToDouble(this.uctbGradient.tbNumber.Text);
            cur_purlinZData.N = Convert.ToDouble(this.uctbAxialForceKN.tbNumber.Text);
            cur_purlinZData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            cur_purlinZData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            cur_purlinZData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            cur_purlinZData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            cur_purlinZData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            cur_purlinZData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            cur_purlinZData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            cur_purlinZData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            cur_purlinZData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            cur_purlinZData.a = Convert.ToDouble(this.uctbA.tbNumber.Text);
            cur_purlinZData.ct = Convert.ToDouble(this.uctbAD.tbNumber.Text);
            cur_purlinZData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            cur_purlinZData.I1 = Convert.ToDouble(this.uctbI1.tbNumber.Text);

            cur_purlinZData.sMat = cbSupOrder.SelectedIndex;
            cur_purlinZData.code = cbBan.SelectedIndex;
            cur_purlinZData.lt = cbOrder.SelectedIndex;
            cur_purlinZData.roof = cbdia.SelectedIndex;
        }

        #endregion

        /// <summary>
        /// 生成图文书面报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes `cur_purlinZData` without reading the boxes first, so edits made since
            // the last Save, Calculate or case load are not in the report. `result` is empty until
            // a calculation has run.
            string resultXml = this.dop.SaveGouJian(cur_purlinZData.xmlData());
            AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), resultXml, sType);

        }

        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while XAML is still being loaded, before `uctbI1` exists,
            // so a null control means there is nothing to update yet.
            if (this.uctbI1 == null)
            {
                return;
            }
            // Index 0 locks the I1 box and frees the roof combo; index 1 frees I1, resets the roof
            // choice to the first item and locks it. Other indices change nothing.
            if (cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
                cbdia.IsEnabled = true;
            }

            if (cbBan.SelectedIndex == 1)
            {

                uctbI1.IsEnabled = true;
                cbdia.SelectedIndex = 0;
                cbdia.IsEnabled = false;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser wb = new CommondWebBrowser("Z型次檩条");
        }


    }
}
