/*
 * A WPF window for editing a combined section: one H-type part in formed_Sub[0] and a channel in
 * formed_Sub[1], plus the overall H and T values and optional extra points. Window_Loaded fills
 * the saved-data grid and starts a thread that dispatches Load onto the UI thread. Load sets the
 * buttons, starts a BackgroundWorker for local data and builds a default curSec. LoadData either
 * copies a library row into the part text boxes, or (isSave) rebuilds a formed_Sub slot from those
 * boxes. The part editor canvases fade through one shared DispatcherTimer, and SaveCurData copies
 * the form into curSec before every calculation, save or return.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Linq;
using Commond.Entity;
using static Commond.MajorClass.section;
using System.Windows.Media.Animation;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// RealAbdomenChannelSteelH.xaml 的交互逻辑
    /// </summary>
    public partial class RealAbdomenChannelSteelH : Window
    {
        // 获取截面类型参数
        private static string sType = "sec120";
        /// <summary>
        /// Helper shared by all handlers for loading, saving and opening local or network records.
        /// </summary>
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// One timer serves every fade: each handler that starts it adds a Tick handler, and that
        /// handler removes itself and stops the timer on its first tick.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

        //子线程组件
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Section being edited. It stays null until Load builds the default or dgSaveData_Click
        /// replaces it from a saved record. CommandCal returns early while it is null.
        /// </summary>
        SecOriData curSec = null;

        /// <summary>
        /// Text of the last successful calculation in the chosen unit, passed on by llbBook_Click.
        /// It stays empty until CommandCal succeeds.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Grid margin while ucSubjoinNode is visible, leaving 286 units above the grid for the
        /// panel. thicknessS is the margin while the panel is collapsed.
        /// </summary>
        private Thickness thickness = new System.Windows.Thickness(18, 286, 0, 0);
        private Thickness thicknessS = new System.Windows.Thickness(18, 0, 0, 0);
        /// <summary>
        /// Only builds the XAML tree; the remaining setup waits for Window_Loaded and Load.
        /// </summary>
        public RealAbdomenChannelSteelH()
        {
            InitializeComponent();
        }

        #region 本地数据
        /// <summary>
        /// 获取本地数据按钮        
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Passes both buttons, the grid, sType, this window and the two columns to dop, which
            // does all the work.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion
        #region 网络数据
        /// <summary>
        /// 获取网络按钮        
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion
        /// <summary>
        /// Runs on the BackgroundWorker's thread once Load calls RunWorkerAsync.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Shown only when AppContext.IsMember is not 0, as set in Load.
        /// </summary>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        { //將此組件加入構件組合
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The same sequence as CommandCal: wrap curSec, call sec_Comp and then sec_Cal. The
            // result goes to AppContext.SectionData instead of being printed.
            SecData secData = new SecData();
            secData.OriData = new SecOriData(curSec);
            secData.sec_Comp();
            secData.sec_Cal();
            AppContext.SectionData = secData;
            // The handler is attached before Name is assigned, so any PropertyChanged raised by
            // that assignment already reaches db_PropertyChanged.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// DragMove needs the left button held down, so it is called from this event and lets the
        /// borderless area move the window.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Returns early when either coordinate box of the extra-point panel is empty.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
        }

        /// <summary>
        /// Also called from dgSaveData_Click with a null sender, after dop.CheckBoxF sets the
        /// checkbox for a loaded record, so the layout follows the new state.
        /// </summary>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            if (cbSubjoinNode.IsChecked.Value)
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsMember 0 means the window is used on its own. Parsing the name of CalEnum.Section
            // back into the enum and converting it stores that member's integer value as the
            // project type.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "槽钢H型钢组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is collapsed when no saved rows exist.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The new thread only calls Dispatcher.Invoke, which blocks it until Load has run on
            // the UI thread. Background priority makes Load wait behind the input and render work
            // already queued.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        /// <summary>
        /// Runs on the UI thread through Start1, after the window has loaded.
        /// </summary>
        private void Load()
        {
            ucSubjoinNode.Visibility = System.Windows.Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // Standalone use shows save and calculate. Otherwise only btnBack1 is shown, which
            // returns the section to AppContext.
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility = System.Windows.Visibility.Visible;
                this.btnSetionCal.Visibility = System.Windows.Visibility.Visible;
                this.btnBack1.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                this.btnSetionSave.Visibility = System.Windows.Visibility.Collapsed;
                this.btnSetionCal.Visibility = System.Windows.Visibility.Collapsed;
                this.btnBack1.Visibility = System.Windows.Visibility.Visible;
            }

            // Local records load on a worker thread through BackgroundWorker1_DoWork, so Load
            // returns without waiting for them.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(
            BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
            new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            // Defaults are built only when no section exists yet: name, H = 1000, T = 14, a
            // 1000x400 welded H in slot 0 and a channel in slot 1. Pare_Num and Formed_Num are 2,
            // the same as the two sec_Para keys (H, T) written by SaveCurData and the two
            // formed_Sub entries added below.
            if (curSec == null)
            {
                curSec = new SecOriData();
                ucDiffsetName.tbNumber.Text = "实腹槽钢H型1";
                uctbH.tbNumber.Text = "1000";
                uctbZT.tbNumber.Text = "14";


                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 120;
                curSec.Type_Name = "实腹槽钢H型";
                curSec.Sec_Name = "实腹槽钢H型1";
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                // Left empty here; SaveCurData fills the H and T keys before any calculation.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();

                // The slot order matters: LoadData, dgSaveData_Click and the name boxes all treat
                // index 0 as the H-type part and index 1 as the channel.
                Formed_HH hh = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                curSec.formed_Sub.Add(hh);

                Formed_C c = new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                curSec.formed_Sub.Add(c);


                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = System.Windows.Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;

                this.LoadData(0);
                this.LoadData(3);

            }
        }
        
        /// <summary>
        /// Returns the text between the first and second double quote, e.g. a"b"c gives b. With no
        /// quote the split has one element, and [1] throws IndexOutOfRangeException.
        /// </summary>
        string ClearChar(string str)
        {
            string sNumber = "";
            string[] arrString = str.Split('"');
            sNumber = arrString[1];
            return sNumber;
        }
        /// <summary>
        /// 加载相应的截面类型数据、
        /// </summary>
        /// <param name="index">表示进行加载相应的标记项</param>
        /// <param name="isSave">用于判别是否为保存状态</param>
        private void LoadData(int index, bool isSave = false)
        {
            string sOrder = "";
            if (!isSave)
            {
                int i;
                SecAll.getSec();
                if (index == 0)
                {
                    // The list is filled only the first time. Slot 0 is then reset to the default
                    // Formed_HH, so the type check below finds a Formed_HH and leaves that default
                    // in place instead of the first library row.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);                           
                        }
                        curSec.formed_Sub[0] = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                        cbLibrary.SelectedIndex = 0;
                    }
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        sOrder = ClearChar(cbLibrary.SelectedItem.ToString());
                        uctbHOrder.tbNumber.Text = sOrder;
                        uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                        // Example: after switching from welded to rolled H, index 1 finds a
                        // Formed_HH in slot 0, fills the rolled boxes and recurses with isSave to
                        // store a Formed_H built from them.
                        if (curSec.formed_Sub[0].GetType() != typeof(Formed_HH))
                            this.LoadData(index, true);
                    }
                }
                else if (index == 1)
                {
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);                            
                        }
                        curSec.formed_Sub[0] = new Formed_H(148, 100, 9, 6, 13, "GB_HM150x100x6x9");
                        cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (cbRotHLibrary.SelectedIndex>-1) 
                    {
                        uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
                        sOrder = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = sOrder;
                        if (curSec.formed_Sub[0].GetType() != typeof(Formed_H))
                            this.LoadData(index, true);
                    }
                }
                else if (index == 3)
                {
                    // No type check follows in this branch. Slot 1 receives only Formed_C values
                    // in this file, and it changes only on first fill or through the isSave path.
                    if (cbCLibrary.Items.Count <= 0)
                    {
                        for (i = 0; i < SecAll.cn_C.Count; i++)
                        {
                            cbCLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);
                        }
                        curSec.formed_Sub[1] = new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                        cbCLibrary.SelectedIndex = 0;
                    }
                    if (cbCLibrary.SelectedIndex > -1)
                    {
                        uctbCh.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_h);
                        uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_t);
                        uctbB.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_b);
                        uctbr.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_r);
                        uctbr1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_r1);
                        uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_tw);
                        uctbOrder.tbNumber.Text = ClearChar(cbCLibrary.SelectedItem.ToString());
                        // The channel name goes straight to tbChannelS. sOrder stays empty in this
                        // branch, which is why the last step skips index 3.
                        tbChannelS.Text = uctbOrder.tbNumber.Text;
                    }
                }
                else
                {
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (i = 0; i < SecAll.cn_I.Count; i++)
                        {

                            cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                        }
                        curSec.formed_Sub[0] = new Formed_I(100, 68, 7.6, 4.5, 6.5, 3.3, "GB_I10");
                        cbILibrary.SelectedIndex = 0;
                    }
                    if (cbILibrary.SelectedIndex > -1)
                    {
                        uctbIh.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_h);
                        uctbIb.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_b);
                        uctbIT.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_t);
                        uctbITw.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_tw);
                        uctbIR.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r);
                        uctbIR1.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r1);
                        sOrder = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = sOrder;
                        if (curSec.formed_Sub[0].GetType() != typeof(Formed_I))
                            this.LoadData(index, true);
                    }
                }
            }

            if (isSave)
            {
                if (index == 0)
                {//加载H型钢
                    double h = Convert.ToDouble(uctbWeldh.tbNumber.Text);
                    double b1 = Convert.ToDouble(uctbWeldB1.tbNumber.Text);
                    double b2 = Convert.ToDouble(uctbWeldB2.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbWeldTw.tbNumber.Text);
                    double tf1 = Convert.ToDouble(uctbWeldTF1.tbNumber.Text);
                    double tf2 = Convert.ToDouble(uctbWeldTF2.tbNumber.Text);
                    sOrder = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // The selected index of cbType is stored as the numeric state argument; the
                    // defaults pass 1.
                    double state = Convert.ToDouble(cbType.SelectedIndex);
                    curSec.formed_Sub[0] = new Formed_HH(h, b1, b2, tw, tf1, tf2, state, sOrder);
                }
                else if (index == 1)
                {//加载轧制H型钢
                    double h = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double b = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    sOrder = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_H(h, b, t, tw, r, sOrder);
                }
                else if (index == 3)
                {//加载槽钢
                    double h = Convert.ToDouble(uctbCh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbB.tbNumber.Text);
                    double t = Convert.ToDouble(uctbT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbr.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbr1.tbNumber.Text);
                    string order1 = Convert.ToString(uctbOrder.tbNumber.Text);
                    curSec.formed_Sub[1] = new Formed_C(h, b, t, tw, r, r1, order1);
                }
                else
                {
                    double h = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    sOrder = Convert.ToString(uctbIOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_I(h, b, t, tw, r, r1, sOrder);
                }
            }
            // For index 3, sOrder is still "" in both modes. Without this guard, editing the
            // channel would blank the H-part name in tbSteelTube.
            if (index != 3)
            {
                tbSteelTube.Text = sOrder;
            }
        }

        /// <summary>
        /// 切换截面类型
        /// </summary>
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while cbLibrary is still null, which can be the case if the event fires
            // before InitializeComponent has connected it.
            if (cbLibrary == null)
            {
                return;
            }
           
            DoubleAnimation DoubleAni = new DoubleAnimation();
            DoubleAni.From = 1.0;
            DoubleAni.To = 0.0;
            DoubleAni.Duration = TimeSpan.FromSeconds(1);

            this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty,DoubleAni);
            this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += CloseAllEventHandler;
            timer.Start();
            // Set after the timer starts but before it can tick, since the tick runs later on this
            // same UI thread.
            istbChannel = cbSectionType.SelectedIndex;
        }
        
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same validation as btnBack1: bad numbers show a tip and nothing is saved.
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);

        }

        /// <summary>
        /// 调用本地数据
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hy;
            try
            {
                // Only clicks whose source is a Hyperlink with a NavigateUri continue. Any other
                // source makes the cast throw and the method returns silently.
                hy = (Hyperlink)e.OriginalSource;
                if (hy.NavigateUri == null)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected. That exception, or a missing H
                // or T key in the loaded record, lands in the catch below.
                CommondEntity currentEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (currentEntity != null)
                {
                    string FName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, FName, sType, currentEntity, this.rtbResult))
                    {
                        CalculateData data_SaveOne = AppContext.GetListX(currentEntity.ID);
                        // curSec is replaced by the stored record. The part dimension boxes are
                        // not refilled here; only the name, H, T and the two part names are.
                        curSec = new SecOriData(data_SaveOne.Conetnts);
                        //加载截面参数
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbZT.tbNumber.Text = curSec.sec_Para["T"].ToString();

                        //加载构件名称
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbChannelS.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        //附加结点
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// 保存当前数据至curSec
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["T"] = Convert.ToDouble(uctbZT.tbNumber.Text);

           // Each list item ends in "x,y" after its "-----". For example "节点1-----10,20" becomes
           // Point(10, 20). The items are joined with ';' and split again, and any piece without a
           // comma, such as the empty piece after the trailing ';', is dropped. When the list is
           // empty, anoCal_P and AnoCal_Num are cleared.
           if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                var o = ucSubjoinNode.lbData.Items
                          .Cast<string>()
                          .Select(Node => Node.Substring(Node.IndexOf("-----") + 5))
                          .Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();
                string[] ods = o.Split(';');
                var ods2 = from s in ods
                           where s.Contains(',')
                           select s.Split(',');
                // A piece that has a comma but non-numeric halves throws FormatException here,
                // which the callers turn into the same tip.
                var ods3 = from st in ods2
                           select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]));
                foreach (Point p in ods3)
                {
                    curSec.anoCal_P.Add(p);
                }
                //截面结点个数
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }

        }

        /// <summary>
        /// 计算
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // Nothing is calculated until Load or a loaded record has provided curSec.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData secData = new SecData();
                secData.OriData = new SecOriData(curSec);
                secData.sec_Comp();
                secData.sec_Cal();
                // The unit is the text of the selected ComboBoxItem. If the selected value is not
                // one, cbi is null and the resulting exception shows the same tip.
                ComboBoxItem cbi = cbUnit.SelectedValue as ComboBoxItem;
                result = secData.OutText(cbi.Content.ToString());
                // The output is shown read-only with a vertical scrollbar. result keeps the text
                // for llbBook_Click.
                FlowDocument myFlowDocument = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = myFlowDocument;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception e)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
      
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {

            // dop.SaveJieMian(curSec) returns the detail string passed on. result is empty until a
            // calculation has run.
            string lbdetail = dop.SaveJieMian(curSec);

            AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), curSec.Sec_Name, lbdetail, sType);
          
        }
       
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // flag becomes 1 only after btnSetionCal_Click, so changing the unit before any
            // calculation does nothing.
            if (flag == 1)
            {
                this.CommandCal();
            }
        }
        
        /// <summary>
        /// Chooses which editor show() fades in: 3 channel, 0 welded H, 1 rolled H, any other value
        /// I-section. This is the same code LoadData uses.
        /// </summary>
        private int istbChannel = 0;
        private int flag = 0;//切换单位默认为0
        /// <summary>
        /// One handler serves every library combo. The channel combo maps to code 3; the others use
        /// the current section type, so the code matches the combo that changed.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            int index = 0;
            if (cb.Name == "cbCLibrary")
            {
                index = 3;
            }
            else
            {
                index = cbSectionType.SelectedIndex;
            }
            this.LoadData(index);                     
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            this.CommandCal();
            // Set even if CommandCal showed an error. After this, every unit change recalculates.
            flag = 1; //将单位标记变成1代表已经计算过
        }
        /// <summary>
        /// Shared by tbSteelTube and tbChannelS. It fades out all four editors; one second later
        /// CloseAllEventHandler shows the editor for the box that got focus (3 for the channel,
        /// otherwise the section type).
        /// </summary>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation DoubleAni = new DoubleAnimation();
            DoubleAni.From = 1.0;
            DoubleAni.To = 0.0;
            DoubleAni.Duration = TimeSpan.FromSeconds(1);

            this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            this.canvasSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            // One second, the same as the 1000 ms used by the other fades.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += CloseAllEventHandler;
            timer.Start();
            TextBox tbName = sender as TextBox;

            if (tbName.Name == "tbChannelS")
            {
                this.istbChannel = 3;
            }
            else
            {
                this.istbChannel = cbSectionType.SelectedIndex;
            }
           
        }


        /// <summary>
        /// Fades the chosen canvas from 0 to 1 over 1 s. It is made Visible first because
        /// CloseAllEventHandler has just collapsed every canvas.
        /// </summary>
        private void show()
        {
            DoubleAnimation DoubleAni = new DoubleAnimation();

            DoubleAni.From = 0.0;
            DoubleAni.To = 1.0;
            DoubleAni.Duration = TimeSpan.FromSeconds(1);

            if (istbChannel == 3)
            {
                canvasSteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else if (istbChannel == 0)
            {
                canvasHSteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else if (istbChannel == 1)
            {
                canvasRotHSteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else
            {
                canvasISteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {            
            DoubleAnimation DoubleAni = new DoubleAnimation();
            Button btnbtn = sender as Button;

            int index = 0;
            // btBackC closes the channel editor (code 3); any other back button closes the editor
            // of the current section type.
            if (btnbtn.Name == "btBackC") {
                index = 3;
            }
            else {
                index = cbSectionType.SelectedIndex;
            }           

            //大先读取数据，如果出现异常则不做任何动作
            try
            {
                // The fields are stored into curSec before the editor fades. If any value fails to
                // parse, the error is shown and the editor stays open.
                this.LoadData(index, true);
            }
            catch (Exception eex)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }

            DoubleAni.From = 1.0;
            DoubleAni.To = 0.0;
            DoubleAni.Duration = TimeSpan.FromSeconds(1);


            if (index == 0)
            {
                this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else if (index == 3)
            {
                this.canvasSteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            else
            {
                this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, DoubleAni);
            }
            

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // After 1000 ms, myEventHandler collapses the faded canvas.
            timer.Tick += myEventHandler;
            timer.Start();
            
        }

        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            // Removes itself first, so a later timer start does not run it again. Stopping the
            // timer limits it to this single tick.
            timer.Tick -= CloseAllEventHandler;
            this.canvasHSteel.Visibility = System.Windows.Visibility.Collapsed;
            this.canvasRotHSteel.Visibility = System.Windows.Visibility.Collapsed;
            this.canvasISteel.Visibility = System.Windows.Visibility.Collapsed;
            this.canvasSteel.Visibility = System.Windows.Visibility.Collapsed;
            timer.Stop();
            this.show();
            // Reloads the library row for the current section type, even when show() has just
            // opened the channel editor.
            this.LoadData(cbSectionType.SelectedIndex);
        }

        private void myEventHandler(object obj, EventArgs Args)
        {
            // Collapses the canvas of the current section type and canvasSteel every time,
            // whichever back button started the fade.
            timer.Tick -= myEventHandler;
            int index = cbSectionType.SelectedIndex;
            if (index == 0)
            {
                this.canvasHSteel.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                this.canvasISteel.Visibility = System.Windows.Visibility.Collapsed;
            }
            this.canvasSteel.Visibility = System.Windows.Visibility.Collapsed;

            timer.Stop();
        }

        #region 在线预习
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens CommondWebBrowser with this section's name; only the constructor is called.
            new CommondWebBrowser("实腹槽钢H型钢");
        }
        #endregion
    }
}
