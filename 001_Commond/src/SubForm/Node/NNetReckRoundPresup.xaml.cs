/*
 * Edits one support-node case held in a presupCData. The case's values appear in text boxes and
 * combo boxes and are copied back into it before use, and its XML goes either to NodeRoundPresup
 * for calculation or to DataOperate for saving. Window_Loaded starts a thread that only queues
 * Load on the UI dispatcher. Load then starts a BackgroundWorker to fill dgSaveData with local
 * cases, hooks the Local and Net buttons, loads ads and shows the defaults. Forces are shown in kN
 * but held in N, so Display divides by 1000 and SaveCurData multiplies by 1000.
 */
using System;
using System.Windows;
using Commond.Entity;
using System.Data;
using Commond.MajorClass;
using System.Windows.Controls;
using System.Windows.Documents;
using static Commond.MajorClass.steelStruc;
using System.Threading;
using Commond.UserContorl;
using System.ComponentModel;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// NNetReckRoundPresup.xaml 的交互逻辑
    /// </summary>
    public partial class NNetReckRoundPresup : Window
    {
        /// <summary>
        /// Key for this kind of case, passed to the DataOperate calls that list, open and save
        /// cases; Load also shows it as the initial case name.
        /// </summary>
        private static string sType = "presupC";
        private BackgroundWorker backgroundWorker1;
        private DataOperate dop = new DataOperate();
        #region Public Method

        /// <summary>
        /// Current case in N and mm. SaveCurData fills it in place, and opening a stored case from
        /// dgSaveData replaces it with a new instance.
        /// </summary>
        public presupCData cur_presupCData = new presupCData();
        /// <summary>
        /// Text of the last calculation, kept for llbBook_Click; it stays empty until
        /// btnSetionCal_Click succeeds.
        /// </summary>
        private string result = "";
        System.Windows.Thickness thicknessS = new System.Windows.Thickness(18, 0, 23, 0);
        public NNetReckRoundPresup()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }


        /// <summary>
        /// Runs on a pool thread once Load calls RunWorkerAsync, filling dgSaveData with locally
        /// stored cases of type sType.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }


        #endregion


        #region Event
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "网架圆形平板压力支座";
            // Parsing the name of CalEnum.Node back into the enum just yields Node, so Type gets
            // Node's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // Hide the grid when no stored cases were found.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }

            // The thread only queues Load on the UI dispatcher at Background priority, so the
            // controls are touched from the UI thread after the window's higher-priority work.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();

            //Choose the method used to load data.
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);

            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows the default presupCData values with sType as the case name.
            Display(sType);
            AppContext.tt.Abort();
        }
        /// <summary>
        /// Copies cur_presupCData into the controls and turns N into kN, so the default N = 400000
        /// shows as 400 and Vx = 50000 as 50. Combo boxes take the zero-based material and diameter
        /// indices directly.
        /// </summary>
        protected void Display(String str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_presupCData.L);
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_presupCData.N / 1000);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_presupCData.Lt);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_presupCData.Vx / 1000);
            uctbSupHight.tbNumber.Text = Convert.ToString(cur_presupCData.H);
            uctbBallDiameter.tbNumber.Text = Convert.ToString(cur_presupCData.D);
            cbSupOrder.SelectedIndex = cur_presupCData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_presupCData.cMat;
            cbOrder.SelectedIndex = cur_presupCData.bMat;
            cbdia.SelectedIndex = cur_presupCData.bD;
        }

        /// <summary>
        /// The form is read first; if any number fails to parse, a tip is shown and nothing is
        /// saved. Otherwise the case is serialized and stored under the name in ucDiffsetName.
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string chltd = cur_presupCData.xmlData();   //获取下次打开，需要的数据
            dop.SaveGouJian(chltd, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// The first block only checks that the click came from a Hyperlink with a NavigateUri; any
        /// other click throws there and is ignored without a message.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var selectUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                var CEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (CEntity != null)
                {
                    var downUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The stored case is reloaded only when ClickEvent returns true: its XML
                    // rebuilds cur_presupCData, and the form shows it under the row's name.
                    if (dop.ClickEvent(dgSaveData, downUrl, sType, CEntity, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(CEntity.ID);
                        cur_presupCData = new presupCData(cd.Conetnts);
                        Display(CEntity.Name);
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
                // The checkbox is inverted: a checked cbDetail passes false to calResult.
                bool isResultSee = !cbDetail.IsChecked.Value;
                NodeRoundPresup bp = new NodeRoundPresup();
                // The calculation works from the XML of the values just read from the form, and
                // its text is kept in result for llbBook_Click.
                result = bp.calResult(cur_presupCData.xmlData(), isResultSee);
                FlowDocument fd = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// 保存当前算例数据到变量
        /// </summary>
        protected void SaveCurData()
        {
            // Fields are assigned in order, so a bad entry in a later box throws after earlier
            // fields are already updated. Forces entered in kN become N, e.g. 400 becomes 400000.
            cur_presupCData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_presupCData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            cur_presupCData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            cur_presupCData.Vx = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
            cur_presupCData.H = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            cur_presupCData.D = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            // Combo indices are stored zero-based; xmlData adds 1 to turn them into material and
            // size numbers.
            cur_presupCData.sMat = cbSupOrder.SelectedIndex;
            cur_presupCData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_presupCData.bMat = cbOrder.SelectedIndex;
            cur_presupCData.bD = cbdia.SelectedIndex;
        }


        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses cur_presupCData as last copied from the form, not the boxes' present text,
            // together with the last result, which is still empty if no calculation has run.
            var xmlSave = dop.SaveGouJian(cur_presupCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), xmlSave, sType);
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("网架圆形平板压力");
        }
        #endregion
    }
}
