/*
 * Window that edits one case of a rectangular flat-plate compression support, saves and lists
 * cases through DataOperate, and shows calculation results. All input passes through
 * cur_presupData: SaveCurData fills it from the controls, Display copies it back, and its xmlData
 * text is both what gets saved and what NodeRectanglePresup.calResult receives. Start-up is
 * staged: Window_Loaded fills the case grid and starts a helper thread, which queues Load on the
 * UI dispatcher. Load starts a BackgroundWorker for local data, wires the list buttons and shows
 * the current values.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Data;
using Commond.Entity;
using System.Threading;
using System.Windows.Input;
using System.Windows.Documents;
using System.ComponentModel;
using Commond.MajorClass;
namespace Commond.SubForm.Node
{
    /// <summary>
    /// NNetReckRectanglePresup.xaml 的交互逻辑
    /// </summary>
    public partial class NNetReckRectanglePresup : Window
    {
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Case-kind key passed to every DataOperate call; Display also shows it as the case name
        /// at start-up.
        /// </summary>
        static String sType = "presup";
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Carries the inputs between the controls and the XML text, and is replaced by a new
        /// object when a saved case is opened.
        /// </summary>
        public presupData cur_presupData = new presupData();
        /// <summary>
        /// Text of the last calculation, used by llbBook_Click; it stays empty until
        /// btnSetionCal_Click assigns it.
        /// </summary>
        String result = "";
        private Thickness thicknessS = new Thickness(20, 467, 21, 0);
        public NNetReckRectanglePresup()
        {
            InitializeComponent();
        }

        #region 数据处理
        /// <summary>
        /// 加载本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 加载网络数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 系统加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread started by RunWorkerAsync in Load; the completion handler
            // does nothing.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        /// <summary>
        /// 退出加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion 数据处理


        /// <summary>
        /// 鼠标拖动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }


        #region 初始化
        /// <summary>
        /// 加载动态图片和默认数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Type goes through CalEnum.Node's name and back, which gives the same integer as
            // (int)CalEnum.Node.
            AppContext.CurrentproEntity.Name = "网架矩形平板压力支座";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved cases the grid is hidden, though Load still sets its margin and starts
            // the local load.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The helper thread only queues Load on the dispatcher at Background priority and
            // waits, so Load runs after the dispatcher's higher-priority work is done.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 动态加载窗体和重新绑定数据库
        /// </summary>
        private void Load()
        {
            // Load runs on the UI thread through Dispatcher.Invoke, so it may touch the controls
            // directly.
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // Local data loads on a worker thread while the rest of Load goes on.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl,Img);
            Display(sType);
            // AppContext.tt is still blocked inside Dispatcher.Invoke waiting for Load to return;
            // Abort ends that thread.
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="str"></param>
        protected void Display(String str)
        {
            // The given text becomes the case name: sType at start-up, the case's name after one
            // is opened. N, Vx and Vy are stored in N and shown divided by 1000, so N = 250000
            // appears as 250.
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_presupData.L);
            uctbFloorWeightB.tbNumber.Text = Convert.ToString(cur_presupData.B);
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_presupData.N/1000);
            cbSupOrder.SelectedIndex = cur_presupData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_presupData.cMat;
            cbOrder.SelectedIndex = cur_presupData.bMat;
            cbdia.SelectedIndex = cur_presupData.bD;
            uctbSupHight.tbNumber.Text = Convert.ToString(cur_presupData.H);
            uctbBallDiameter.tbNumber.Text = Convert.ToString(cur_presupData.D);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_presupData.Vx/1000);
            uctbAndShearKNY.tbNumber.Text = Convert.ToString(cur_presupData.Vy/1000);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_presupData.Lt);
            // isM == 1 enables the shear, margin, cbOrder and cbdia inputs and disables cbArrange;
            // any other value does the reverse and restores blayType. The diagram image is not
            // changed here, unlike in IsCbBending.
            if (cur_presupData.isM == 1)
            {
                cbHorizontalBending.IsChecked = true;

                uctbAndShearKN.IsEnabled = true;
                uctbAndShearKNY.IsEnabled = true;
                uctbMargins.IsEnabled = true;
                cbOrder.IsEnabled = true;
                cbdia.IsEnabled = true;
                cbArrange.IsEnabled = false;
            }
            else
            {
                cbHorizontalBending.IsChecked = false;
                uctbAndShearKN.IsEnabled = false;
                uctbAndShearKNY.IsEnabled = false;
                uctbMargins.IsEnabled = false;
                cbOrder.IsEnabled = false;
                cbdia.IsEnabled = false;
                cbArrange.IsEnabled = true;
                cbArrange.SelectedIndex = cur_presupData.blayType;
            }
        }

        /// <summary>
        /// 保存案例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // If an input fails to parse, a message is shown and nothing is saved, but fields
            // assigned before the failure have already changed in cur_presupData.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            String xmlData = cur_presupData.xmlData();
            dop.SaveGouJian(xmlData, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>
        /// 数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // A click whose source is not a Hyperlink with a NavigateUri throws here and is
            // ignored without a message.
            try
            {
                String str = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString ?? "";
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // With no selected cell, SelectedCells[0] throws and the generic error tip is
                // shown, as for any failure in loading or parsing the case.
                CommondEntity cEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (cEntity != null)
                {
                    String Conetnts = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The case is loaded only when ClickEvent returns true: its stored XML is
                    // fetched by ID, parsed into a new presupData and shown under the case's name.
                    if (dop.ClickEvent(dgSaveData, Conetnts, sType, cEntity, rtbResult))
                    {
                        CalculateData calculationData = AppContext.GetListX(cEntity.ID);
                        cur_presupData = new presupData(calculationData.Conetnts);
                        Display(cEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        #endregion

        #region 计算显示-操作
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // A checked cbDetail asks for the detailed form, an unchecked one for the table
                // form. IsChecked.Value throws in the indeterminate state, and the catch reports
                // that as bad input.
                Boolean isResultByTable = !cbDetail.IsChecked.Value;
                NodeRectanglePresup caler = new NodeRectanglePresup();
                // The calculator sees only the XML text, so it gets exactly what xmlData writes,
                // inactive fields included.
                result = caler.calResult(cur_presupData.xmlData(), isResultByTable);
                FlowDocument myFlowDoc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = myFlowDoc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        protected void SaveCurData()
        {
            // Fields are assigned one at a time, so a parse exception leaves earlier fields
            // updated and later ones unchanged. N, Vx and Vy are typed in kN and stored in N: 250
            // becomes 250000.
            cur_presupData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_presupData.B = Convert.ToDouble(uctbFloorWeightB.tbNumber.Text);
            cur_presupData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            cur_presupData.sMat = cbSupOrder.SelectedIndex;
            cur_presupData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_presupData.bMat = cbOrder.SelectedIndex;
            cur_presupData.bD = cbdia.SelectedIndex;
            // H and D are used by both methods. Vx, Vy and Lt are read only when horizontal force
            // is checked, and blayType only when it is not. The inactive fields keep their
            // previous values and are still serialized.
            cur_presupData.H = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            cur_presupData.D = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            if (cbHorizontalBending.IsChecked.Value)
            {
                cur_presupData.isM = 1;
                cur_presupData.Vx = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
                cur_presupData.Vy = Convert.ToDouble(uctbAndShearKNY.tbNumber.Text) * 1000;
                cur_presupData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            }
            else
            {
                cur_presupData.isM = 0;
                cur_presupData.blayType = cbArrange.SelectedIndex;
            }
        }

        /// <summary>
        /// 计算结果（手册）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // cur_presupData is serialized as it stands, without SaveCurData, so edits since the
            // last save or calculation are left out; result likewise comes from the last
            // calculation.
            String price = dop.SaveGouJian(this.cur_presupData.xmlData());
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), price, sType);
        }

        /// <summary>
        /// 是否开启水平弯选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbHorizontalBending_Click(object sender, RoutedEventArgs e)
        {
            IsCbBending();
        }
        /// <summary>
        /// 联动
        /// </summary>
        private void IsCbBending()
        {
            // Enables the same controls Display does for each state and swaps the diagram: presup1
            // with horizontal force, presup3 without. Display does not call this, so opening a
            // case leaves the diagram as it was.
            BitmapImage image;
            if (cbHorizontalBending.IsChecked.Value)
            {
                cbOrder.IsEnabled = true;
                cbdia.IsEnabled = true;
                cbArrange.IsEnabled = false;
                uctbMargins.IsEnabled = true;
                uctbAndShearKN.IsEnabled = true;
                uctbAndShearKNY.IsEnabled = true;
                image = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/presup1.GIF", UriKind.Relative));
            }
            else
            {
                cbOrder.IsEnabled = false;
                cbdia.IsEnabled = false;
                cbArrange.IsEnabled = true;
                uctbMargins.IsEnabled = false;
                uctbAndShearKN.IsEnabled = false;
                uctbAndShearKNY.IsEnabled = false;
                image = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/presup3.GIF", UriKind.Relative));
            }
            imgPicture.Source = image;
        }
        /// <summary>
        /// 网页显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("网架矩形平板压力");
        }

        #endregion
    }
}
