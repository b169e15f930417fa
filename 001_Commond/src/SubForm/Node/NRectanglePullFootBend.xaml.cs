/*
 * Drives an input and result window for one calculation case type. The shared state is
 * cur_tenPullfootData: Display copies it into the controls, and SaveCurData reads the controls
 * back into it. Save, calculate and book actions all serialize it with xmlData. Window_Loaded
 * starts a thread that queues Load on the UI dispatcher, and Load starts a BackgroundWorker to
 * fill the saved-case grid. Following a grid link replaces the current data and redisplays it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using Commond.UserContorl;
using Commond.MajorClass;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using Commond.Entity;
using System.Windows.Threading;
using System.Threading;
using System.ComponentModel;
using System.Security.Cryptography;


namespace Commond.SubForm.Node
{
    /// <summary>
    /// NRectanglePullFootBend.xaml 的交互逻辑
    /// </summary>
    public partial class NRectanglePullFootBend : Window
    {
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Key passed to every DataOperate call here, so saving, listing and loading all use the
        /// same category; being static, it is shared by all instances.
        /// </summary>
        private static string sType = "tenfoot";
        DataOperate dop = new DataOperate();

        public NRectanglePullFootBend()
        {
            InitializeComponent();
        }
        //刷新
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both list buttons hand the same controls and key to DataOperate; the two handlers
            // differ only in which DataOperate method they call.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load; the grid and window are passed so
            // DataOperate can fill dgSaveData.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Current input set. N and V are held at 1000 times the values shown in their text boxes.
        /// </summary>
        public tenPllfootData cur_tenPullfootData = new tenPllfootData();
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        //线程加载
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "矩形底板拉弯柱脚";
            // The enum value is parsed back from its own name, which yields the integer value of
            // CalEnum.Node.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            //datagrid显示数据
            if (dgSaveData.Items.Count <= 0)
            {
                // An empty list hides the grid rather than showing an empty table.
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Start1 runs on a new thread but passes Load straight back to the UI dispatcher, so
            // Load may touch controls.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks this thread until Load has run at Background priority, which is below
            // rendering, so the window can draw first.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new
AppContext.DoTask(Load));
        }
        private Thickness thicknessS = new Thickness(15, 1, 26, 0);
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            //数据控制线程
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // The worker refreshes the saved-case list off the UI thread; its completion handler
            // is empty, so no later step waits on it.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows the defaults of the newly constructed data, with the key itself as the case
            // name.
            Display(sType);
            AppContext.tt.Abort();
        }
        protected void Display(string str)
        {
            // Receives the key on first load, or the saved case's name when a grid link is
            // followed.
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_tenPullfootData.L);
            uctbFloorWeightB.tbNumber.Text = Convert.ToString(cur_tenPullfootData.B);
            // Divided by 1000 for display and multiplied back in SaveCurData, so a stored N of
            // 250000 shows as 250 and round-trips unchanged.
            uctbReactionN.tbNumber.Text = Convert.ToString((cur_tenPullfootData.N) / 1000.0);
            uctbEccentricity.tbNumber.Text = Convert.ToString((cur_tenPullfootData.e));
            uctbAndShearKN.tbNumber.Text = Convert.ToString((cur_tenPullfootData.V) / 1000.0);
            // Combo boxes are set by index, so the stored integers must match the item order of
            // each list.
            cbSupOrder.SelectedIndex = cur_tenPullfootData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_tenPullfootData.cMat;
            cbOrder.SelectedIndex = cur_tenPullfootData.bMat;
            cbdia.SelectedIndex = cur_tenPullfootData.bD;
            cbBan.SelectedIndex = cur_tenPullfootData.sT;
            uctbLa.tbNumber.Text = Convert.ToString((cur_tenPullfootData.la));
            uctbDa.tbNumber.Text = Convert.ToString((cur_tenPullfootData.Da));
            cbNumberT.tbNumber.Text = Convert.ToString((cur_tenPullfootData.nt));
            uctbMargins.tbNumber.Text = Convert.ToString((cur_tenPullfootData.Lt));
            uctbAa.tbNumber.Text = Convert.ToString((cur_tenPullfootData.aa));
            uctbBb.tbNumber.Text = Convert.ToString((cur_tenPullfootData.bb));
            // bb is editable only for plate types 1 and 2, the same rule cbBan_SelectionChanged
            // applies when the user changes the type.
            if (cur_tenPullfootData.sT == 1 || cur_tenPullfootData.sT == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else
            {
                uctbBb.IsEnabled = false;
            }
            IsCbBending();
        }
        //保存数据
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A bad entry throws inside SaveCurData; the tip is shown and nothing is saved,
                // though fields read before the bad one have already changed.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string value = cur_tenPullfootData.xmlData();
            // The case is saved under the name typed in ucDiffsetName, and the grid is passed so
            // DataOperate can update the list.
            dop.SaveGouJian(value, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast acts as a filter: clicks whose source is not a Hyperlink throw and are
                // ignored.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                //名称
                CommondEntity commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    string filterText = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when DataOperate reports the link as handled is the stored case fetched
                    // by ID, parsed into a new data object and shown under its saved name.
                    if (dop.ClickEvent(dgSaveData, filterText, sType, commondEntity, rtbResult))
                    {
                        CalculateData calc = AppContext.GetListX(commondEntity.ID);
                        cur_tenPullfootData = new tenPllfootData(calc.Conetnts);
                        Display(commondEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        /// <summary>
        /// Last calculation text, used by llbBook_Click; it stays empty until a calculation
        /// succeeds.
        /// </summary>
        string result = "";
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The value sent to calResult is the inverse of the check box, so a checked box
                // sends false.
                bool isDetail = (!cbDetail.IsChecked).Value;
                NodeRectangleFootBend tenPllfootData = new NodeRectangleFootBend();
                // The calculation gets the freshly read inputs in the same serialized form that is
                // saved.
                result = tenPllfootData.calResult(cur_tenPullfootData.xmlData(), isDetail);
                var  _doc  =  Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = _doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Reads every input back in the order Display writes them. Text that cannot be parsed
        /// throws FormatException to the caller; nt goes through Int16, so 3.5 fails as well.
        /// </summary>
        protected void SaveCurData()
        {
            cur_tenPullfootData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_tenPullfootData.B = Convert.ToDouble(uctbFloorWeightB.tbNumber.Text);
            cur_tenPullfootData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000.0;
            cur_tenPullfootData.e = Convert.ToDouble(uctbEccentricity.tbNumber.Text);
            cur_tenPullfootData.V = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000.0;
            cur_tenPullfootData.sMat = cbSupOrder.SelectedIndex;
            cur_tenPullfootData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_tenPullfootData.bMat = cbOrder.SelectedIndex;
            cur_tenPullfootData.bD = cbdia.SelectedIndex;
            cur_tenPullfootData.sT = cbBan.SelectedIndex;
            cur_tenPullfootData.la = Convert.ToDouble(uctbLa.tbNumber.Text);
            cur_tenPullfootData.Da = Convert.ToDouble(uctbDa.tbNumber.Text);
            cur_tenPullfootData.nt = Convert.ToInt16(cbNumberT.tbNumber.Text);
            cur_tenPullfootData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            cur_tenPullfootData.aa = Convert.ToDouble(uctbAa.tbNumber.Text);
            cur_tenPullfootData.bb = Convert.ToDouble(uctbBb.tbNumber.Text);
        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Saves the serialized data to obtain a path, then passes it with the last result and
            // the trimmed case name.
            string pinpath = dop.SaveGouJian(cur_tenPullfootData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), pinpath, sType);
        }
        private void IsCbBending()
        {
            BitmapImage bitmap;
            // Indexes 0 and 1 each pick their own picture; any other value, including -1 for no
            // selection, gets the third.
            if (cbBan.SelectedIndex == 0)
            {
                 bitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot3(1).GIF", UriKind.Relative));
            }
            else if (cbBan.SelectedIndex == 1)
            {
                 bitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot3(2).GIF", UriKind.Relative));
            }
            else { bitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot3(3).GIF", UriKind.Relative)); }
            imgPicture.Source = bitmap;
        }
        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler can run before uctbBb has been created, so it returns early then.
            if (uctbBb == null) { return; }
            if (cbBan.SelectedIndex == 1 || cbBan.SelectedIndex == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else { uctbBb.IsEnabled = false; }
            IsCbBending();
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens a browser window for this case type's name.
            new CommondWebBrowser("矩形底板拉弯柱脚");
        }
    }
}
