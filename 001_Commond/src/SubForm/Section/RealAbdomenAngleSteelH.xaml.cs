/*
 * Edits a composite H section made of two formed sub-parts and overall sizes. formed_Sub[0] is an
 * H-shaped part picked through cbSectionType2 (Lib_Hh, Lib_H or Lib_I). formed_Sub[1] is an angle
 * picked through cbSectionType (Lib_DL or Lib_BL). The overall sizes are H, B, B1, T and T1, plus
 * optional extra calculation points. Window_Loaded binds saved records and hands Load to the UI
 * dispatcher from a helper thread; Load sets which buttons show, starts the background load of
 * local records, and on first load fills defaults and the five library combo boxes. Library panels
 * fade out over one second, then a shared DispatcherTimer runs CloseAllEventHandler or
 * myEventHandler, with IsSection and LoadData's index 0–4 deciding which panel is active.
 * Calculate, save and return first call SaveCurData to copy the text boxes into curSec, then work
 * on that object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Data.SQLite;
using static Commond.MajorClass.section;
using Commond.Entity;
using System.Threading;
using System.Windows.Media.Animation;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    /// <summary>RealAbdomenAngleSteelH.xaml 的交互逻辑</summary>
    public partial class RealAbdomenAngleSteelH : Window
    {
        //初始化对象
        DataOperate dop = new DataOperate();
        
        /// <summary>
        /// Shared by the three panel transitions (type change, text box focus, back button); each
        /// removes both Tick handlers before adding one, so only one handler runs per start.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Type key passed to DataOperate for local and network listing, loading, saving and row
        /// clicks, and to the report call in llbBook_Click.
        /// </summary>
        private static string sType = "sec116";//计算类型
        //后台线程
        private BackgroundWorker backgroundWorker1;
        #region 截面变量
        //截面原始数据
        private SecOriData curSec;
        //计算书
        private string result = "";
        #endregion

        /// <summary>
        /// Grid margin used while the extra-point panel is shown, leaving 160 units at the top for
        /// it; thicknessS, with a top of 2, is used while the panel is collapsed.
        /// </summary>
        private Thickness thickness = new Thickness(18, 160, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);

        /// <summary>创建对象</summary>
        public RealAbdomenAngleSteelH()
        {
            InitializeComponent();
        }


        #region 截面算法事件
        /// <summary>本地数据点击事件</summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both data-source buttons pass the grid, the two source-specific columns, sType and
            // this window to DataOperate, which handles the listing.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>网络数据点击事件</summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>加载本地数据方法</summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread, started from Load; the completion handler
            // below does nothing.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        /// <summary>后台线程完成时执行的事件</summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        { }

        /// <summary>返回截面数据</summary>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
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
            //实例化一个截面
            SecData secData = new SecData();
            //保存截面属性数据
            secData.OriData = new SecOriData(curSec);
            //截面属性组装
            secData.sec_Comp();
            //截面计算
            secData.sec_Cal();
            //截面数据绑定
            AppContext.SectionData = secData;
            // Attached before Name is assigned, so the handler is in place for any change
            // notification raised by that assignment; SectionData is already set by then.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>鼠标滑动时移动窗体</summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Also called from dgSaveData_Click with a null sender after a record is loaded, so it
            // reads only the check box state, never the sender.
            if (cbSubjoinNode.IsChecked == true)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }
        #region 页面初始化
        /// <summary>加载窗体时初始化数据</summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region 判定是何页面访问，用于导向
            // When IsMember is 0 the current project entry is named and typed here; Load uses the
            // same test to show the save and calculate buttons instead of the return button.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "实腹角钢H型组合截面";
                // Parsing the enum's own name back yields CalEnum.Section, so Type receives that
                // member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            #endregion

            #region 加载数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is collapsed when no saved record is listed.
            if (dgSaveData.Items.Count <= 0)
                dgSaveData.Visibility = Visibility.Collapsed;
            #endregion

            //开启一个动画线程，当动画加载完成后，关闭当前线程
            AppContext.tt = new Thread(Start1);
            // Start1 only queues Load on the UI dispatcher, so the control access in Load happens
            // on the UI thread.
            AppContext.tt.Start();
        }

        /// <summary>执行动画线程</summary>
        void Start1()
        {
            // Invoke blocks the helper thread until Load has run; Background priority lets pending
            // higher-priority dispatcher work such as layout and rendering go first.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }



        /// <summary>线程中完成页面的加载</summary>
        void Load()
        {
            //保证离开了截面编辑
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            // Load starts with the extra-point panel hidden and the grid in its compact position.
            dgSaveData.Margin = thicknessS;

            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            //隐藏与显示按钮的显示状态
            if (AppContext.IsMember == 0)
            {
                // Save and calculate are offered only when IsMember is 0; otherwise only the
                // return button, which hands the section back through AppContext.
                btnSetionSave.Visibility = Visibility.Visible;
                btnSetionCal.Visibility = Visibility.Visible;
                btnBack1.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnSetionSave.Visibility = Visibility.Collapsed;
                btnSetionCal.Visibility = Visibility.Collapsed;
                btnBack1.Visibility = Visibility.Visible;
            }
            //第一次访问时加载数据
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // DoWork calls LoadLocalData off the UI thread.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            //加载广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            //关闭动画线程
            AppContext.tt.Abort();


            // On first load curSec is still null, so defaults, the library lists and the library
            // SelectionChanged handlers are set up here once.
            if (curSec == null)
            {
                #region 初始化界面
                curSec = new SecOriData();
                // Default overall sizes; SaveCurData reads these boxes into sec_Para under the
                // keys H, B, B1, T and T1.
                ucDiffsetName.tbNumber.Text = "实腹角钢H型1";
                uctbH.tbNumber.Text = "800";
                uctbB.tbNumber.Text = "600";
                uctbB1.tbNumber.Text = "500";
                uctbT.tbNumber.Text = "10";
                uctbT1.tbNumber.Text = "10";

                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 116;
                curSec.Type_Name = "实腹角钢H型";
                curSec.Sec_Name = "实腹角钢H型1";
                curSec.Pare_Num = 2;
                // Formed_Num is 2 and formed_Sub gets exactly two entries below; LoadData's save
                // branch and dgSaveData_Click index entries 0 and 1 directly, so both must exist.
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;        //暂无附加计算关联
                curSec.sec_Para = new Hashtable();

                curSec.formed_Sub = new ArrayList();
                // Entry 0 is the H-shaped part; its seventh argument is the type that LoadData's
                // save branch later takes from cbType.SelectedIndex.
                Formed_HH o1 = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                curSec.formed_Sub.Add(o1);
                // Entry 1 is the angle.
                Formed_DL o2 = new Formed_DL(100, 10, 12, "GB_L100x10");
                curSec.formed_Sub.Add(o2);

                //载入截面数据
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
                // Fills all five library combo boxes, each at its first item; IsSection is still
                // 1, so each of these calls writes its name into tbSteelTube.
                LoadData(0);
                LoadData(1);
                LoadData(2);
                LoadData(3);
                LoadData(4);
                // Resets both summary boxes to the names of the two default parts, overwriting
                // what the LoadData calls left there.
                tbSteelTube.Text = "GB_L100x10";
                tbSteelTube2.Text = "GB_H1000x400x14x20";
                #endregion

                // Attached after the lists are filled, so the SelectedIndex = 0 assignments above
                // do not re-enter LoadData; all five combos share one handler.
                cbLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbRotHLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbILibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbEqualAngleIronLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbNEqualAngleIronLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
            }
        }
        #endregion
        
        /// <summary>
        /// 去掉无用信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ClearChar(string str)
        {
            // Returns the text between the first and second double quote, e.g. x"abc"y gives abc;
            // with one quote it returns everything after it, and with none sArray has a single
            // element and index 1 throws.
            string temp = "";
            string[] sArray = str.Split('"');
            temp = sArray[1];
            return temp;
        }

        /// <summary>
        /// 选择配置的方法选项加载
        /// </summary>
        /// <param name="index"></param>
        private void LoadData(int index, bool isSave = false)
        {
            // Two modes. With isSave false it fills the library combo for index on first use and
            // copies the selected catalogue entry's sizes into that panel's boxes. With isSave
            // true it parses the panel's boxes into a formed part and stores it in curSec. Index
            // 0, 1 and 2 use Lib_Hh/Formed_HH, Lib_H/Formed_H and Lib_I/Formed_I (formed_Sub[0]);
            // 3 and 4 use Lib_DL/Formed_DL and Lib_BL/Formed_BL (formed_Sub[1]). The resulting
            // name, or "" if no branch set it, goes to the summary box chosen by IsSection.
            string name = "";
            if (isSave == false)
            {
                // Called before any SecAll list is read, on every non-save call.
                SecAll.getSec();
                if (index == 0)
                {
                    // Filled only while empty, so each combo is populated once; once its handler
                    // is attached, setting SelectedIndex here would fire
                    // cbLibrary_SelectionChanged.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            Lib_Hh tLib_Hh = (Lib_Hh)SecAll.cn_Hh[i];
                            cbLibrary.Items.Add(tLib_Hh.Hh_name);
                        }
                        cbLibrary.SelectedIndex = 0;
                        tbSteelTube.Text = "GB_H1000x400x14x20";
                    }
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        name = ClearChar(cbLibrary.SelectedItem.ToString());
                        uctbHOrder.tbNumber.Text = name;
                        // The combo's selected index is used directly as the index into
                        // SecAll.cn_Hh, which holds because items were added one per entry in list
                        // order; the other four lists rely on the same pairing.
                        uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1)
                {
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            Lib_H tLib_H = (Lib_H)SecAll.cn_H[i];
                            cbRotHLibrary.Items.Add(tLib_H.H_name);
                        }
                        cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
                        name = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = name;
                    }
                }
                else if (index == 2)
                {
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
                        {
                            Lib_I tLib_I = (Lib_I)SecAll.cn_I[i];
                            cbILibrary.Items.Add(tLib_I.I_name);
                        }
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
                        name = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = name;
                    }
                }
                else if (index == 3)
                {
                    if (cbEqualAngleIronLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_DL.Count; i++)
                        {
                            Lib_DL tLib_DL = (Lib_DL)SecAll.cn_DL[i];
                            cbEqualAngleIronLibrary.Items.Add(tLib_DL.DL_name);
                        }
                        cbEqualAngleIronLibrary.SelectedIndex = 0;
                        tbSteelTube.Text = "GB_L100x10";
                    }
                    if (cbEqualAngleIronLibrary.SelectedIndex > -1)
                    {
                        uctbEaiB.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_b);
                        uctbEaiT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_t);
                        uctbEaiR.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_r);
                        name = ClearChar(cbEqualAngleIronLibrary.SelectedItem.ToString());
                        uctbEaiOrder.tbNumber.Text =name;
                    }
                }
                else if (index == 4)
                {
                    if (cbNEqualAngleIronLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_BL.Count; i++)
                        {
                            Lib_BL tLib_BL = (Lib_BL)SecAll.cn_BL[i];
                            cbNEqualAngleIronLibrary.Items.Add(tLib_BL.BL_name);
                        }
                        cbNEqualAngleIronLibrary.SelectedIndex = 0;
                    }
                    if (cbNEqualAngleIronLibrary.SelectedIndex > -1)
                    {
                        name = ClearChar(cbNEqualAngleIronLibrary.SelectedItem.ToString());
                        uctbNEaiOrder.tbNumber.Text = name;
                        uctbEaiNB.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_b);
                        uctbEaiNB1.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_bb);
                        uctbEaiNR.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_r);
                        uctbEaiNT.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_t);
                    }
                }
            }
            if (isSave)
            {
                if (index == 0)
                {
                    double h = Convert.ToDouble(uctbWeldh.tbNumber.Text);
                    double b1 = Convert.ToDouble(uctbWeldB1.tbNumber.Text);
                    double b2 = Convert.ToDouble(uctbWeldB2.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbWeldTw.tbNumber.Text);
                    double tf1 = Convert.ToDouble(uctbWeldTF1.tbNumber.Text);
                    double tf2 = Convert.ToDouble(uctbWeldTF2.tbNumber.Text);
                    name = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // cbType's selected position becomes the type argument of Formed_HH; with
                    // nothing selected it is -1.
                    double type = Convert.ToDouble(cbType.SelectedIndex);
                    // Replaces entry 0 in place and leaves the angle in entry 1 untouched. Any
                    // parse failure above throws before curSec is changed, and btnBack_Click
                    // reports it.
                    curSec.formed_Sub[0] = new Formed_HH(h, b1, b2, tw, tf1, tf2, type, name);
                }
                else if (index == 1)
                {
                    double h = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double b = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    name = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_H(h, b, t, tw, r, name);
                }
                else if (index == 2)
                {
                    double h = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    name = Convert.ToString(uctbIOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_I(h, b, t, tw, r, r1, name);
                }
                else if (index == 3)
                {
                    double b = Convert.ToDouble(uctbEaiB.tbNumber.Text);
                    double t = Convert.ToDouble(uctbEaiT.tbNumber.Text);
                    double r = Convert.ToDouble(uctbEaiR.tbNumber.Text);
                    name = Convert.ToString(uctbEaiOrder.tbNumber.Text);
                    // Angles go to entry 1, leaving the H-shaped part in entry 0.
                    curSec.formed_Sub[1] = new Formed_DL(b, t, r, name);
                }
                else if (index == 4)
                {
                    double b = Convert.ToDouble(uctbEaiNB.tbNumber.Text);
                    double b1 = Convert.ToDouble(uctbEaiNB1.tbNumber.Text);
                    double t = Convert.ToDouble(uctbEaiNT.tbNumber.Text);
                    double r = Convert.ToDouble(uctbEaiNR.tbNumber.Text);
                    name = Convert.ToString(uctbNEaiOrder.tbNumber.Text);
                    curSec.formed_Sub[1] = new Formed_BL(b1, b, t, r, name);
                }
            }
            // IsSection picks the summary box: 1 writes tbSteelTube (angle group), 2 writes
            // tbSteelTube2 (H-shaped group).
            if (IsSection == 1)
                tbSteelTube.Text = name;
            else
                tbSteelTube2.Text = name;
        }
        /// <summary>
        /// 1 means the angle group (cbSectionType, LoadData index 3–4, tbSteelTube); 2 means the
        /// H-shaped group (cbSectionType2, index 0–2, tbSteelTube2). Starts at 1.
        /// </summary>
        int IsSection = 1;
      
        /// <summary>选择配置的方法</summary>
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while InitializeComponent is still creating controls;
            // until cbLibrary exists, the rest would touch null fields.
            if (cbLibrary == null)
                return;
            ComboBox cb = sender as ComboBox;
            // The handler serves both type combos, and the sender's name decides the group.
            if (cb.Name == "cbSectionType")
                IsSection = 1;
            else
                IsSection = 2;
            System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = 1.0;
            animation.To = 0.0;
            animation.Duration = TimeSpan.FromSeconds(1);
            // Only the three H-shaped panels are faded here; the timer then collapses all five and
            // fades in the one matching the new selection.
            canvasHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasISteel.BeginAnimation(UIElement.OpacityProperty, animation);
            // Matches the one-second fade, so panels are swapped once they are fully transparent.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // Removing both handlers first keeps repeated selections from stacking Tick handlers.
            timer.Tick -= CloseAllEventHandler;
            timer.Tick -= myEventHandler;
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }
        #endregion

        /// <summary>截面保存为本地数据和网络数据点击事件</summary>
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
            // Reached only when SaveCurData succeeded; the section is saved under the name typed
            // in ucDiffsetName.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>数据查询界面点击查看单条数据事件</summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        { //是位于datagrid里面的某个hyperlink
            //判断如果存在下载路径标记说明是网络查询并下载，netTip下载标记说明网络查询不下载
            try
            { string linkTip = (((Hyperlink)e.OriginalSource).NavigateUri).OriginalString; }
            catch (Exception) { return; }
            // Reaching this point means the click came from a hyperlink with a NavigateUri; clicks
            // elsewhere in the grid returned in the try above.
            try
            {
                // Throws if no cell is selected, which the catch below reports.
                object hy_Content = dgSaveData.SelectedCells[0].Item;
                //第一次点击查看
                CommondEntity table = hy_Content as CommondEntity;
                if (table != null)
                {
                    string tipString = (((Hyperlink)e.OriginalSource).NavigateUri).OriginalString;
                    // ClickEvent acts on the row according to the link's URI; only when it returns
                    // true is the record loaded into the form.
                    if (dop.ClickEvent(dgSaveData, tipString, sType, table, rtbResult))
                    {
                        CalculateData xTemp = AppContext.GetListX(table.ID);
                        // The stored contents rebuild curSec, replacing the default or previously
                        // loaded section.
                        curSec = new SecOriData(xTemp.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbB.tbNumber.Text = curSec.sec_Para["B"].ToString();
                        uctbB1.tbNumber.Text = curSec.sec_Para["B1"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["T"].ToString();
                        uctbT1.tbNumber.Text = curSec.sec_Para["T1"].ToString();
                        // Entry 1 (angle) goes to tbSteelTube and entry 0 (H-shaped part) to
                        // tbSteelTube2, matching the layout built in Load.
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object sender1 = null;
                        // Re-runs the check box handler so panel visibility and grid margin follow
                        // the state CheckBoxF just set.
                        cbSubjoinNode_Click(sender1, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>保存当前窗体数据</summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(uctbB.tbNumber.Text);
            curSec.sec_Para["B1"] = Convert.ToDouble(uctbB1.tbNumber.Text);
            curSec.sec_Para["T"] = Convert.ToDouble(uctbT.tbNumber.Text);
            curSec.sec_Para["T1"] = Convert.ToDouble(uctbT1.tbNumber.Text);
            //添加附加计算数值
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after "-----", and the pieces are joined with
                // ';'. E.g. items "A-----10,20" and "B-----30,40" give "10,20;30,40;", which
                // becomes Points (10,20) and (30,40) with AnoCal_Num 2.
                string str1 = ucSubjoinNode.lbData.Items.Cast<string>().
                    Select((Func<string, string>)
                        (Node => Node.Substring(Node.IndexOf("-----") + 5))).
                    Aggregate("", ((current, str) => current + str + ";"));
                curSec.anoCal_P = new ArrayList();
                string[] s1 = str1.Split(';');
                // Entries without a comma are dropped, which includes the empty entry after the
                // trailing ';'. An empty list clears anoCal_P and AnoCal_Num in curSec.
                foreach (Point p in s1.Where(s => s.Contains(',')).Select(s => s.Split(',')).
                    Select(st => new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                    curSec.anoCal_P.Add(p);
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // With no list items the extra points are cleared.
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        /// <summary>计算</summary>
        private void CommandCal()
        {
            try
            {
                // Nothing to calculate before Load has created curSec.
                if (curSec == null)
                    return;
                SaveCurData();
                SecData jm = new SecData();
                // Works on a new SecOriData constructed from curSec; sec_Comp runs before sec_Cal,
                // in the same order as btnBack1_Click.
                jm.OriData = new SecOriData(curSec);
                jm.sec_Comp();
                jm.sec_Cal();
                // cbUnit's selected value is read as a ComboBoxItem and its Content text passed to
                // OutText; with nothing selected this throws and the tip below is shown.
                ComboBoxItem cbi = (ComboBoxItem)cbUnit.SelectedValue;
                // Kept in the field so llbBook_Click can save the last calculation text; it stays
                // "" until a calculation succeeds.
                result = jm.OutText(cbi.Content.ToString());
                FlowDocument docText = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = docText;
                //设置计算结果只读
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string s;
            // curSec is not refreshed from the form here, so what is saved reflects the last
            // SaveCurData call.
            s = dop.SaveJieMian(curSec);
            //保存计算书
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, s, sType);
        }
        /// <summary>
        /// 0 until the first calculate click; until then, changing the unit does not recalculate.
        /// </summary>
        int flag;
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
                CommandCal();
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is ignored, and the active group and its type combo decide which library
            // reloads. E.g. IsSection 1 with cbSectionType at 1 gives index 4 (Lib_BL); IsSection
            // 2 with cbSectionType2 at 2 gives index 2 (Lib_I).
            int index = IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex + 3;
            }
            LoadData(index);
        }

        /// <summary>计算</summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even when CommandCal reported an error, so later unit changes retry the
            // calculation.
            flag = 1;
        }
        #region 截面类型
        /// <summary>点击 实腹式角钢组合H型截面 </summary>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;

            // Focusing tbSteelTube selects the angle group, and any other box using this handler
            // selects the H-shaped group; all five panels fade before the timer swaps them.
            if (tb.Name == "tbSteelTube")
                IsSection = 1;
            else
                IsSection = 2;
            System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = 1.0;
            animation.To = 0.0;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasISteel.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
            canvasNEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= CloseAllEventHandler;
            timer.Tick -= myEventHandler;
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }

        private void show(int IsSection)
        {
            System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = 0.0;
            animation.To = 1.0;
            animation.Duration = TimeSpan.FromSeconds(1);
            int thickness;
            if (IsSection == 1)
            {
                thickness = cbSectionType.SelectedIndex;
                if (thickness == 0)
                {
                    canvasEqualAngleIron.Visibility = Visibility.Visible;
                    canvasEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
                    return;
                }
                if (thickness == 1)
                {
                    canvasNEqualAngleIron.Visibility = Visibility.Visible;
                    canvasNEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
                    return;
                }
                return;
            }
            thickness = cbSectionType2.SelectedIndex;
            if (thickness == 0)
            {
                canvasHSteel.Visibility = Visibility.Visible;
                canvasHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
                return;
            }
            if (thickness == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Visible;
                canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
                return;
            }
            canvasISteel.Visibility = Visibility.Visible;
            canvasISteel.BeginAnimation(UIElement.OpacityProperty, animation);
        }
        /// <summary>
        /// Commits the open panel: LoadData in save mode writes the part into curSec, then only
        /// that panel fades and myEventHandler hides it a second later. On a parse error the
        /// message is shown, the panel stays open and curSec is unchanged.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            int index = IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex + 3;
            }
            try
            {
                LoadData(index, true);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！"); return;
            }
            System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            //延时隐藏窗体
            animation.From = 1.0;
            animation.To = 0.0;
            animation.Duration = TimeSpan.FromSeconds(1);
            if (index == 0)
            {
                canvasHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            }
            else if (index == 1)
            {
                canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, animation);
            }
            else if (index == 2)
            {
                canvasISteel.BeginAnimation(UIElement.OpacityProperty, animation);
            }
            else if (index == 3)
            {
                canvasEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
            }
            else if (index == 4)
            {
                canvasNEqualAngleIron.BeginAnimation(UIElement.OpacityProperty, animation);
            }
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= CloseAllEventHandler;
            timer.Tick -= myEventHandler;
            // Uses myEventHandler, unlike the type and focus changes, which use
            // CloseAllEventHandler.
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }

        /// <summary>
        /// Stops the timer first so this runs once, then shows the selected panel and refreshes its
        /// boxes from the library.
        /// </summary>
        void CloseAllEventHandler(object obj, EventArgs Args)
        {
            canvasHSteel.Visibility = Visibility.Collapsed;
            canvasRotHSteel.Visibility = Visibility.Collapsed;
            canvasISteel.Visibility = Visibility.Collapsed;
            canvasEqualAngleIron.Visibility = Visibility.Collapsed;
            canvasNEqualAngleIron.Visibility = Visibility.Collapsed;


            timer.Stop();
            show(IsSection);

            int index = IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex + 3;
            }
            LoadData(index);
        }
        /// <summary>
        /// Collapses only the panel that btnBack_Click faded, using the same index mapping, then
        /// stops the timer.
        /// </summary>
        void myEventHandler(object obj, EventArgs Args)
        {
            int index = IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex + 3;
            }
            if (index == 0)
            {
                canvasHSteel.Visibility = Visibility.Collapsed;
            }
            else if (index == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Collapsed;
            }
            else if (index == 2)
            {
                canvasISteel.Visibility = Visibility.Collapsed;
            }
            else if (index == 3)
            {
                canvasEqualAngleIron.Visibility = Visibility.Collapsed;
            }
            else if (index == 4)
            {
                canvasNEqualAngleIron.Visibility = Visibility.Collapsed;
            }
            timer.Stop();
        }
        #endregion


        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Constructs CommondWebBrowser with this section's type name; the instance is not
            // stored.
            new CommondWebBrowser("实腹角钢H型");
        }



    }
}
