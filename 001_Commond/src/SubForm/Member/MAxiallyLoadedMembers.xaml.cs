/*
 * Backs a WPF window for an axially loaded member calculation: it moves values between on-screen
 * text boxes and an AxleForceData model held in AcurSec, runs that model's MainCalc, and shows the
 * returned document. Window_Loaded defers Load through a helper thread onto the dispatcher; Load
 * creates a default model and fills the boxes. LoadData then shows or hides the lattice panels
 * from the main section's Sec_Type and the useboard_strip choice. SaveCurData is the reverse step,
 * scaling some values by 1000 or 1000000, and it runs before every calculation and save. A picked
 * section is applied in db_PropertyChanged through the last focused section box in Mtb and
 * AppContext.SectionData, while DataOperate handles the saved-items grid.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;
using System.Windows.Input;
using System.ComponentModel;
using static Commond.MajorClass.Member;
using Commond.Entity;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MAxiallyLoadedMembers.xaml 的交互逻辑
    /// </summary>
    public partial class MAxiallyLoadedMembers
    {
        /// <summary>
        /// Shared helper for the saved-items grid; listing, saving and reopening entries all go
        /// through it together with sType.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Default grid margin; the constructor applies it, and db_PropertyChanged restores the
        /// same 40,20 value for sections with Sec_Type of 200 or less.
        /// </summary>
        Thickness thicknessS = new Thickness(40, 20, 0, 0);//类属性
        /// <summary>
        /// One-shot delay used by tbSection_LostFocus; its tick collapses the section picker once
        /// the one-second fade-out has run.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();//类属性 
        /// <summary>
        /// Passed as the data operation type to every DataOperate call in this window.
        /// </summary>
        private static string sType = "axisforce";//数据操作类型
        /// <summary>
        /// Output string of the last calculation; it stays empty until btnSetionCal_Click runs, and
        /// llbBook_Click passes it on to LlbBookClick.
        /// </summary>
        string result = "";//计算结果
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Working model; null until Load creates a default one or dgSaveData_Click rebuilds it
        /// from a stored entry, and the handlers that read it assume one of those has run.
        /// </summary>
        private AxleForceData AcurSec;
        /// <summary>
        /// Section text box that last got focus; it tells db_PropertyChanged which slot the chosen
        /// section fills and tells myEventHandler which picker to collapse.
        /// </summary>
        private TextBox Mtb;
        /// <summary>
        /// Sets the member flag, the default grid margin and the web area before any data loads;
        /// the model itself is created later in Load.
        /// </summary>
        public MAxiallyLoadedMembers()
        {
            InitializeComponent();
            // Marks the member window as open; Window_Closed sets it back to 0.
            AppContext.IsMember = 1;
            dgSaveData.Margin = thicknessS;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
        }

        /// <summary>
        /// 加载本地数据
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Hands both source buttons and the grid to DataOperate, which lists the entries of
            // type sType.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, null, null);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            // Same as btnLocal_Click but through BtnNetClick, with the same buttons, grid and
            // type.
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, null, null);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Loads local entries of type sType into dgSaveData through DataOperate.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the window be moved by pressing the left button anywhere on it.
            this.DragMove();
        }
        /// <summary>
        /// 关闭时清空工作区保存状态
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Resets the shared state set while this window was open: the member flag and the
            // section that btnSetionCal_Click checks.
            AppContext.IsMember = 0;
            AppContext.SectionData = null;
        }
        /// <summary>
        /// 传参的线程，优先窗体的加载 
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Tags the current project entity. Enum.Parse of CalEnum.Component.ToString() returns
            // CalEnum.Component itself, so Type ends up as its integer value. The same two lines
            // run again in db_PropertyChanged and btnSetionSave_Click.
            AppContext.CurrentproEntity.Name = "轴心构件";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            // Fills the saved-items grid and collapses it when it has no rows; db_PropertyChanged
            // makes it visible again once rows exist.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0) dgSaveData.Visibility = System.Windows.Visibility.Collapsed;
            // A new DataBind is stored in AppContext.db, its PropertyChanged is wired to
            // db_PropertyChanged, and it becomes the DataContext of gridSectionName, so its
            // property changes run that handler.
            AppContext.db = new DataBind("", 1);
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            gridSectionName.DataContext = AppContext.db;

            // Load is reached through a helper thread that invokes it on the dispatcher at
            // Background priority, so it runs after the window's higher-priority work such as
            // layout and rendering.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));//创建一个线程
            AppContext.tt.Start();

        }
        /// <summary>
        /// 线程操作类
        /// </summary>
        private void Start1()
        {
            // Invoke is synchronous, so this thread waits until Load has run on the UI thread;
            // DoTask wraps Load as the delegate.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            // Aborts the helper thread that is still blocked in Invoke waiting for this method.
            AppContext.tt.Abort();//关闭线程
            // Only the first load builds a model; if one already exists, its values stay on
            // screen.
            if (AcurSec == null)
            {
                // Default model. The boxes below show its values with display scaling: N, Lox and
                // Loy are divided by 1000, so an N of 500000 shows as 500, and mat 1 selects index
                // 0.
                AcurSec = new AxleForceData();//实例化AxleForceData对象
                ucDiffsetName.tbNumber.Text = "轴心受力构件1";
                uctbAxle.tbNumber.Text = Convert.ToString(AcurSec.N / 1000);
                uctbUserR.tbNumber.Text = Convert.ToString(AcurSec.A_r);
                uctbAllowLong.tbNumber.Text = Convert.ToString(AcurSec.Llim);
                uctbXlong.tbNumber.Text = Convert.ToString(AcurSec.Lox / 1000);
                uctbY.tbNumber.Text = Convert.ToString(AcurSec.Loy / 1000);
                uctbAxialSymmetry.tbNumber.Text = Convert.ToString(AcurSec.la_r);
                cbSupOrder.SelectedIndex = AcurSec.mat - 1;
                // LoadData sets up the lattice panels; with no main section yet, it collapses them
                // and resets their boxes.
                this.LoadData();//显示数据             
            }
        }
        /// <summary>
        /// 参数更改，就改变主截面的大小
        /// </summary>
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //参数更改，就改变主截面的大小
            Mtb.Text = AppContext.db.Name;
            // Copies the chosen name into the last focused section box. When that box is the main
            // one, AppContext.SectionData becomes the main section and LoadData redraws the panels
            // for its type. This relies on tbSection_GotFocus having set Mtb.
            if (Mtb.Name == "tbSection")
            { //更改主界面
                AcurSec.pSec = AppContext.SectionData; //实例化主界面
                this.LoadData();
            }
            // Types above 200 are built-up sections, as is type 0 with a lattice type name (the
            // same test as LoadData); only they have chord, batten and lacing slots.
            string tn = Convert.ToString(AcurSec.pSec.OriData.Type_Name);
            // Sec_Type 300 and values of 500 or more also pass this test, while LoadData's two
            // lattice branches cover only 201–299 and 301–499.
            if (AcurSec.pSec.OriData.Sec_Type > 200 || (AcurSec.pSec.OriData.Sec_Type == 0 && (tn == "双肢格构式" || tn == "三肢格构式" || tn == "四肢格构式")))
            { //缀板式格构柱截面
                // Each box name maps to one slot; a name that matches none, such as the main box,
                // leaves every slot unchanged.
                if (Mtb.Name == "tbBXSection")
                {//弦杆截面
                    AcurSec.bd.x_sec = AppContext.SectionData; //实例化弦杆界面
                }
                if (Mtb.Name == "tbBYSection")
                {//弦杆截面
                    AcurSec.bd.y_sec = AppContext.SectionData; //实例化弦杆界面
                }

                if (Mtb.Name == "tbTXLevelSection")
                {//水平杆件截面
                    // sp is created on demand, so a section can be picked for one slot before
                    // LoadData has created it.
                    if (AcurSec.sp == null)
                    {
                        AcurSec.sp = new stripData();
                    }
                    AcurSec.sp.h_sec = AppContext.SectionData; //实例化水平杆件界面
                }
                if (Mtb.Name == "tbTXSlantingSection")
                {//倾斜杆件截面
                    if (AcurSec.sp == null)
                    {
                        AcurSec.sp = new stripData();
                    }
                    AcurSec.sp.s_sec = AppContext.SectionData; //实例化倾斜界面
                }
                if (Mtb.Name == "tbTYLevelSection")
                {//水平杆件截面
                    if (AcurSec.sp == null)
                    {
                        AcurSec.sp = new stripData();
                    }
                    AcurSec.sp.y_h_sec = AppContext.SectionData; //实例化水平杆件界面
                }
                if (Mtb.Name == "tbTYSlantingSection")
                {//倾斜杆件截面
                    if (AcurSec.sp == null)
                    {
                        AcurSec.sp = new stripData();
                    }
                    AcurSec.sp.y_s_sec = AppContext.SectionData; //实例化倾斜界面
                }

            }

            // Re-reads the saved-items list after every change and shows the grid once it has
            // rows.
            AppContext.CurrentproEntity.Name = "轴心构件";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count > 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Visible;
                if (AcurSec.pSec != null)
                {
                    // A Sec_Type above 200 pushes the grid down to a top margin of 510; otherwise
                    // the margin returns to 20.
                    if (AcurSec.pSec.OriData.Sec_Type > 200)
                    {
                        dgSaveData.Margin = new Thickness(40, 510, 0, 0);
                    }
                    else
                    {
                        dgSaveData.Margin = new Thickness(40, 20, 0, 0);
                    }
                }
            }
        }
        /// <summary>
        /// 加入构件形式后的添加的显示和赋值操作
        /// </summary>
        public void LoadData()
        {
            // With no main section, every lattice panel is hidden and its boxes are reset: sizes,
            // counts and loads to 0, and the two angle boxes to 60.
            if (AcurSec.pSec == null)
            {
                gridZBT.Visibility = System.Windows.Visibility.Collapsed;
                gridBXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridTXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                uctbTxAngle.tbNumber.Text = "60";
                uctbTXSlantingSum.tbNumber.Text = "0";
                uctbTXCenterD.tbNumber.Text = "0";
                uctbTXSpaceing.tbNumber.Text = "0";
                uctbTXLong.tbNumber.Text = "0";
                uctbTXLevelN.tbNumber.Text = "0";
                uctbTXSlantingN.tbNumber.Text = "0";
                uctbTXShear.tbNumber.Text = "0";

                uctbTYSlantingSum.tbNumber.Text = "0";
                uctbTYCenterD.tbNumber.Text = "0";
                uctbTYSpaceing.tbNumber.Text = "0";
                uctbTYLong.tbNumber.Text = "0";
                uctbTYLevelN.tbNumber.Text = "0";
                uctbTYSlantingN.tbNumber.Text = "0";
                uctbTYShear.tbNumber.Text = "0";

                uctbBxAngle.tbNumber.Text = "60";
                uctbBXWidth.tbNumber.Text = "0";
                uctbBXBendingMoment.tbNumber.Text = "0";
                uctbBXThickness.tbNumber.Text = "0";
                uctbBXCenterD.tbNumber.Text = "0";
                uctbBXSpaceing.tbNumber.Text = "0";
                uctbBXLong.tbNumber.Text = "0";
                uctbBXShear.tbNumber.Text = "0";

                uctbBYWidth.tbNumber.Text = "0";
                uctbBYThickness.tbNumber.Text = "0";
                uctbBYBendingMoment.tbNumber.Text = "0";
                uctbBYCenterD.tbNumber.Text = "0";
                uctbBYSpaceing.tbNumber.Text = "0";
                uctbBYLong.tbNumber.Text = "0";
                uctbBYShear.tbNumber.Text = "0";
            }
            else
            {
                // Shows the main section name, then hides all panels before the type tests reopen
                // the ones that apply, so panels from an earlier section do not stay open.
                tbSection.Text = Convert.ToString(AcurSec.pSec.OriData.Sec_Name);
                int sec_type = AcurSec.pSec.OriData.Sec_Type;
                gridZBT.Visibility = System.Windows.Visibility.Collapsed;
                gridBXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridTXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                // Sec_Type 201–299, or 0 with the two-limb lattice name, gets panels on one axis
                // only: BX for useboard_strip 1 or TX for 2. Types 200, 300 and 500 or more match
                // neither branch and keep every panel hidden.
                if (sec_type > 200 && sec_type < 300 || (sec_type == 0 && Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                {
                    gridZBT.Visibility = System.Windows.Visibility.Visible;
                    // A value of 0 is treated as 1, so the BX panel opens by default.
                    if (AcurSec.useboard_strip == 0)
                    {
                        AcurSec.useboard_strip = 1;
                    }
                    if (AcurSec.useboard_strip == 1)
                    {
                        rbtB.IsChecked = true;
                        rbtT.IsChecked = false;
                        gridBXAxia.Visibility = System.Windows.Visibility.Visible;
                        gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
                        gridTXAxia.Visibility = System.Windows.Visibility.Collapsed;
                        gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                        if (AcurSec.bd == null)
                        {
                            AcurSec.bd = new boardData();//格构柱必须实例化已有该构造函数，不然下面给出的赋值父窗体显示时会报错
                        }
                        // cbYOrder is shared: it shows bd.mat here and sp.mat in the other option,
                        // with mat 1 at index 0.
                        cbYOrder.SelectedIndex = Convert.ToInt32(AcurSec.bd.mat) - 1;
                        // The angle box and its label are hidden for this two-limb case but shown
                        // for the multi-limb case below.
                        uctbBxAngle.Visibility = System.Windows.Visibility.Collapsed;
                        label14.Visibility = System.Windows.Visibility.Collapsed;
                        uctbBXWidth.tbNumber.Text = Convert.ToString(AcurSec.bd.b);
                        // Display scaling: x_M is divided by 1000000 and x_V by 1000, the inverse
                        // of SaveCurData; for example, an x_M of 2000000 shows as 2.
                        uctbBXBendingMoment.tbNumber.Text = Convert.ToString(AcurSec.bd.x_M / 1000000);
                        uctbBXThickness.tbNumber.Text = Convert.ToString(AcurSec.bd.t);
                        uctbBXCenterD.tbNumber.Text = Convert.ToString(AcurSec.bd.m_xs);
                        uctbBXSpaceing.tbNumber.Text = Convert.ToString(AcurSec.bd.lx);
                        uctbBXLong.tbNumber.Text = Convert.ToString(AcurSec.bd.x_aa);
                        uctbBXShear.tbNumber.Text = Convert.ToString(AcurSec.bd.x_V / 1000);
                        // Slot sections are optional; when none is set, the box keeps its previous
                        // text.
                        if (AcurSec.bd.x_sec != null)
                        {
                            tbBXSection.Text = Convert.ToString(AcurSec.bd.x_sec.OriData.Sec_Name);
                        }
                    }

                    else if (AcurSec.useboard_strip == 2)
                    {
                        rbtT.IsChecked = true;
                        rbtB.IsChecked = false;
                        gridBXAxia.Visibility = System.Windows.Visibility.Collapsed;
                        gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
                        gridTXAxia.Visibility = System.Windows.Visibility.Visible;
                        gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                        if (AcurSec.sp == null)
                        {
                            AcurSec.sp = new stripData();
                        }
                        // sp.mat drives cbYOrder in this option, and SaveCurData writes the
                        // selection back to sp.mat.
                        cbYOrder.SelectedIndex = Convert.ToInt32(AcurSec.sp.mat) - 1;
                        label35.Visibility = System.Windows.Visibility.Collapsed;
                        uctbTxAngle.Visibility = System.Windows.Visibility.Collapsed;
                        uctbTXSlantingSum.tbNumber.Text = Convert.ToString(AcurSec.sp.A1x);
                        uctbTXCenterD.tbNumber.Text = Convert.ToString(AcurSec.sp.m_xs);
                        uctbTXSpaceing.tbNumber.Text = Convert.ToString(AcurSec.sp.lx);
                        uctbTXLong.tbNumber.Text = Convert.ToString(AcurSec.sp.l_h);
                        uctbTXLevelN.tbNumber.Text = Convert.ToString(AcurSec.sp.h_n);
                        uctbTXSlantingN.tbNumber.Text = Convert.ToString(AcurSec.sp.s_n);
                        uctbTXShear.tbNumber.Text = Convert.ToString(AcurSec.sp.V / 1000);
                        if (AcurSec.sp.h_sec != null)
                        {
                            tbTXLevelSection.Text = Convert.ToString(AcurSec.sp.h_sec.OriData.Sec_Name);
                        }
                        if (AcurSec.sp.s_sec != null)
                        {
                            tbTXSlantingSection.Text = Convert.ToString(AcurSec.sp.s_sec.OriData.Sec_Name);
                        }
                    }
                }
                else if (sec_type > 300 && sec_type < 500 || (sec_type == 0 && (Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                {
                    gridZBT.Visibility = System.Windows.Visibility.Visible;
                    if (AcurSec.useboard_strip == 0)
                    {
                        AcurSec.useboard_strip = 1;
                    }
                    {
                        // The extra braces only group these branches; any useboard_strip other
                        // than 1 or 2 leaves gridZBT shown and all four panels hidden.
                        if (AcurSec.useboard_strip == 1)
                        {
                            gridZBT.Visibility = System.Windows.Visibility.Visible;
                            rbtB.IsChecked = true;
                            rbtT.IsChecked = false;
                            gridBXAxia.Visibility = System.Windows.Visibility.Visible;
                            gridBYAxia.Visibility = System.Windows.Visibility.Visible;
                            gridTXAxia.Visibility = System.Windows.Visibility.Collapsed;
                            gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                            if (AcurSec.bd == null)
                            {
                                AcurSec.bd = new boardData();//格构柱必须实例化已有该构造函数，不然下面给出的赋值父窗体显示时会报错
                            }
                            cbYOrder.SelectedIndex = Convert.ToInt32(AcurSec.bd.mat) - 1;
                            // Here the angle box and its label are shown and filled from bd.angel.
                            uctbBxAngle.Visibility = System.Windows.Visibility.Visible;
                            label14.Visibility = System.Windows.Visibility.Visible;
                            uctbBxAngle.tbNumber.Text = Convert.ToString(AcurSec.bd.angel);
                            uctbBXWidth.tbNumber.Text = Convert.ToString(AcurSec.bd.b);
                            uctbBXBendingMoment.tbNumber.Text = Convert.ToString(AcurSec.bd.x_M / 1000000);
                            uctbBXThickness.tbNumber.Text = Convert.ToString(AcurSec.bd.t);
                            uctbBXCenterD.tbNumber.Text = Convert.ToString(AcurSec.bd.m_xs);
                            uctbBXSpaceing.tbNumber.Text = Convert.ToString(AcurSec.bd.lx);
                            uctbBXLong.tbNumber.Text = Convert.ToString(AcurSec.bd.x_aa);
                            uctbBXShear.tbNumber.Text = Convert.ToString(AcurSec.bd.x_V / 1000);
                            if (AcurSec.bd.x_sec != null)
                            {
                                tbBXSection.Text = Convert.ToString(AcurSec.bd.x_sec.OriData.Sec_Name);
                            }
                            // Y-axis values come from the y_ fields of the same bd, with y_M
                            // divided by 1000000 and y_V by 1000.
                            uctbBYWidth.tbNumber.Text = Convert.ToString(AcurSec.bd.y_b);
                            uctbBYThickness.tbNumber.Text = Convert.ToString(AcurSec.bd.y_t);
                            uctbBYBendingMoment.tbNumber.Text = Convert.ToString(AcurSec.bd.y_M / 1000000);
                            uctbBYCenterD.tbNumber.Text = Convert.ToString(AcurSec.bd.m_ys);
                            uctbBYSpaceing.tbNumber.Text = Convert.ToString(AcurSec.bd.ly);
                            uctbBYLong.tbNumber.Text = Convert.ToString(AcurSec.bd.y_aa);
                            uctbBYShear.tbNumber.Text = Convert.ToString(AcurSec.bd.y_V / 1000);
                            if (AcurSec.bd.y_sec != null)
                            {
                                tbBYSection.Text = Convert.ToString(AcurSec.bd.y_sec.OriData.Sec_Name);
                            }
                        }

                        else if (AcurSec.useboard_strip == 2)
                        {
                            rbtT.IsChecked = true;
                            rbtB.IsChecked = false;
                            gridBXAxia.Visibility = System.Windows.Visibility.Collapsed;
                            gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
                            gridTXAxia.Visibility = System.Windows.Visibility.Visible;
                            gridTYAxia.Visibility = System.Windows.Visibility.Visible;

                            // sp is created if missing, so the reads below have an object.
                            if (AcurSec.sp == null)
                            {
                                AcurSec.sp = new stripData();
                            }
                            uctbTxAngle.Visibility = System.Windows.Visibility.Visible;
                            label35.Visibility = System.Windows.Visibility.Visible;
                            cbYOrder.SelectedIndex = Convert.ToInt32(AcurSec.sp.mat) - 1;
                            uctbTxAngle.tbNumber.Text = Convert.ToString(AcurSec.sp.angel);
                            uctbTXSlantingSum.tbNumber.Text = Convert.ToString(AcurSec.sp.A1x);
                            uctbTXCenterD.tbNumber.Text = Convert.ToString(AcurSec.sp.m_xs);
                            uctbTXSpaceing.tbNumber.Text = Convert.ToString(AcurSec.sp.lx);
                            uctbTXLong.tbNumber.Text = Convert.ToString(AcurSec.sp.l_h);
                            uctbTXLevelN.tbNumber.Text = Convert.ToString(AcurSec.sp.h_n);
                            uctbTXSlantingN.tbNumber.Text = Convert.ToString(AcurSec.sp.s_n);
                            uctbTXShear.tbNumber.Text = Convert.ToString(AcurSec.sp.V / 1000);
                            if (AcurSec.sp.h_sec != null)
                            {
                                tbTXLevelSection.Text = Convert.ToString(AcurSec.sp.h_sec.OriData.Sec_Name);
                            }
                            if (AcurSec.sp.s_sec != null)
                            {
                                tbTXSlantingSection.Text = Convert.ToString(AcurSec.sp.s_sec.OriData.Sec_Name);
                            }
                            // The TY boxes come from the y_ fields of the same sp and mirror the
                            // TX set, with y_V divided by 1000.
                            uctbTYSlantingSum.tbNumber.Text = Convert.ToString(AcurSec.sp.A1y);
                            uctbTYCenterD.tbNumber.Text = Convert.ToString(AcurSec.sp.m_ys);
                            uctbTYSpaceing.tbNumber.Text = Convert.ToString(AcurSec.sp.ly);
                            uctbTYLong.tbNumber.Text = Convert.ToString(AcurSec.sp.y_l_h);
                            uctbTYLevelN.tbNumber.Text = Convert.ToString(AcurSec.sp.y_h_n);
                            uctbTYSlantingN.tbNumber.Text = Convert.ToString(AcurSec.sp.y_s_n);
                            uctbTYShear.tbNumber.Text = Convert.ToString(AcurSec.sp.y_V / 1000);
                            if (AcurSec.sp.y_h_sec != null)
                            {
                                tbTYLevelSection.Text = Convert.ToString(AcurSec.sp.y_h_sec.OriData.Sec_Name);
                            }
                            if (AcurSec.sp.y_s_sec != null)
                            {
                                tbTYSlantingSection.Text = Convert.ToString(AcurSec.sp.y_s_sec.OriData.Sec_Name);
                            }
                        }
                    }
                }
            }
            // Runs on every path, so the material choice follows AcurSec.mat even without a main
            // section; a mat of 0 gives index -1, which is an empty selection.
            cbSupOrder.SelectedIndex=AcurSec.mat-1;
        }
        /// <summary>
        /// 保存当前数据
        /// </summary>
        protected void SaveCurData()
        {
            AcurSec.N = Convert.ToDouble(this.uctbAxle.tbNumber.Text) * 1000;
            AcurSec.A_r = Convert.ToDouble(this.uctbUserR.tbNumber.Text) ;
            AcurSec.Llim =Convert.ToDouble(this.uctbAllowLong.tbNumber.Text) ;
            AcurSec.Lox = Convert.ToDouble(this.uctbXlong.tbNumber.Text) * 1000;
            AcurSec.Loy = Convert.ToDouble(this.uctbY.tbNumber.Text) * 1000;
            AcurSec.la_r=Convert.ToDouble(this.uctbAxialSymmetry.tbNumber.Text);
            // Index 0 becomes mat 1, the inverse of the SelectedIndex = mat - 1 used when loading.
            AcurSec.mat = Convert.ToInt32(this.cbSupOrder.SelectedIndex + 1);
            // bd exists whenever this point is reached, whether or not the section is a lattice
            // type.
            if (AcurSec.bd == null)
            {
                AcurSec.bd = new boardData();
            }
            if (AcurSec.pSec != null)
            {
                // Uses the same type ranges as LoadData to decide which boxes go back into bd or
                // sp; sections outside both ranges write only the base values above.
                int sec_type = AcurSec.pSec.OriData.Sec_Type;
                if (sec_type > 200 && sec_type < 300 || (sec_type == 0 && Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                {
                    if (AcurSec.useboard_strip == 1)
                    {
                        AcurSec.bd.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        AcurSec.bd.b = Convert.ToDouble(uctbBXWidth.tbNumber.Text);
                        AcurSec.bd.t = Convert.ToDouble(uctbBXThickness.tbNumber.Text);
                        // The angle box is read here even though LoadData hides it for two-limb
                        // sections, so bd.angel takes whatever that box last held, which is 60
                        // after a reset.
                        AcurSec.bd.angel = Convert.ToDouble(uctbBxAngle.tbNumber.Text);
                        AcurSec.bd.x_M = Convert.ToDouble(uctbBXBendingMoment.tbNumber.Text) * 1000000;
                        AcurSec.bd.m_xs = Convert.ToDouble(uctbBXCenterD.tbNumber.Text);
                        AcurSec.bd.lx = Convert.ToDouble(uctbBXSpaceing.tbNumber.Text);
                        AcurSec.bd.x_aa = Convert.ToDouble(uctbBXLong.tbNumber.Text);
                        AcurSec.bd.x_V = Convert.ToDouble(uctbBXShear.tbNumber.Text) * 1000;

                    }
                    if (AcurSec.useboard_strip == 2)
                    {
                        AcurSec.sp.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        AcurSec.sp.angel = Convert.ToDouble(uctbTxAngle.tbNumber.Text);
                        AcurSec.sp.A1x = Convert.ToDouble(uctbTXSlantingSum.tbNumber.Text);
                        AcurSec.sp.m_xs = Convert.ToDouble(uctbTXCenterD.tbNumber.Text);
                        AcurSec.sp.lx = Convert.ToDouble(uctbTXSpaceing.tbNumber.Text);
                        AcurSec.sp.l_h = Convert.ToDouble(uctbTXLong.tbNumber.Text);
                        // Counts go through Convert.ToInt32, so a decimal entry such as 2.5
                        // throws, and the caller's catch shows its tip.
                        AcurSec.sp.h_n = Convert.ToInt32(uctbTXLevelN.tbNumber.Text);
                        AcurSec.sp.s_n = Convert.ToInt32(uctbTXSlantingN.tbNumber.Text);
                        AcurSec.sp.V = Convert.ToDouble(uctbTXShear.tbNumber.Text) * 1000;

                    }
                }
                if (sec_type > 300 && sec_type < 500 || (sec_type == 0 && (Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                {
                    if (AcurSec.useboard_strip == 1)
                    {
                        AcurSec.bd.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        AcurSec.bd.b = Convert.ToDouble(uctbBXWidth.tbNumber.Text);
                        AcurSec.bd.t = Convert.ToDouble(uctbBXThickness.tbNumber.Text);
                        AcurSec.bd.angel = Convert.ToDouble(uctbBxAngle.tbNumber.Text);
                        AcurSec.bd.x_M = Convert.ToDouble(uctbBXBendingMoment.tbNumber.Text) * 1000000;
                        AcurSec.bd.m_xs = Convert.ToDouble(uctbBXCenterD.tbNumber.Text);
                        AcurSec.bd.lx = Convert.ToDouble(uctbBXSpaceing.tbNumber.Text);
                        AcurSec.bd.x_aa = Convert.ToDouble(uctbBXLong.tbNumber.Text);
                        AcurSec.bd.x_V = Convert.ToDouble(uctbBXShear.tbNumber.Text) * 1000;
                        // The multi-limb case adds the Y-axis values, using the same 1000000 and
                        // 1000 factors as the X side.
                        AcurSec.bd.y_M = Convert.ToDouble(uctbBYBendingMoment.tbNumber.Text) * 1000000;
                        AcurSec.bd.y_t = Convert.ToDouble(uctbBYThickness.tbNumber.Text);
                        AcurSec.bd.y_b = Convert.ToDouble(uctbBYWidth.tbNumber.Text);
                        AcurSec.bd.m_ys = Convert.ToDouble(uctbBYCenterD.tbNumber.Text);
                        AcurSec.bd.ly = Convert.ToDouble(uctbBYSpaceing.tbNumber.Text);
                        AcurSec.bd.y_aa = Convert.ToDouble(uctbBYLong.tbNumber.Text);
                        AcurSec.bd.y_V = Convert.ToDouble(uctbBYShear.tbNumber.Text) * 1000;
                    }
                    if (AcurSec.useboard_strip == 2)
                    {
                        AcurSec.sp.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        AcurSec.sp.angel = Convert.ToDouble(uctbTxAngle.tbNumber.Text);
                        AcurSec.sp.A1x = Convert.ToDouble(uctbTXSlantingSum.tbNumber.Text);
                        AcurSec.sp.m_xs = Convert.ToDouble(uctbTXCenterD.tbNumber.Text);
                        AcurSec.sp.lx = Convert.ToDouble(uctbTXSpaceing.tbNumber.Text);
                        AcurSec.sp.l_h = Convert.ToDouble(uctbTXLong.tbNumber.Text);
                        AcurSec.sp.h_n = Convert.ToInt32(uctbTXLevelN.tbNumber.Text);
                        AcurSec.sp.s_n = Convert.ToInt32(uctbTXSlantingN.tbNumber.Text);
                        AcurSec.sp.V = Convert.ToDouble(uctbTXShear.tbNumber.Text) * 1000;

                        // The Y-axis strip values mirror the X set into the y_ fields of sp.
                        AcurSec.sp.A1y = Convert.ToDouble(uctbTYSlantingSum.tbNumber.Text);
                        AcurSec.sp.m_ys = Convert.ToDouble(uctbTYCenterD.tbNumber.Text);
                        AcurSec.sp.ly = Convert.ToDouble(uctbTYSpaceing.tbNumber.Text);
                        AcurSec.sp.y_l_h = Convert.ToDouble(uctbTYLong.tbNumber.Text);
                        AcurSec.sp.y_h_n = Convert.ToInt32(uctbTYLevelN.tbNumber.Text);
                        AcurSec.sp.y_s_n = Convert.ToInt32(uctbTYSlantingN.tbNumber.Text);
                        AcurSec.sp.y_V = Convert.ToDouble(uctbTYShear.tbNumber.Text) * 1000;
                    }
                }
            }
        }
        /// <summary>
        /// 计算
        /// 计算选择框依附于界面，不在连接类文件中设置变量
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // A calculation needs a main section; without one, a tip is shown and nothing is saved
            // or calculated.
            if (AppContext.SectionData == null)
            {
                MessageLanguage.XWShowTips("没有定义“主截面”！");
                return;
            }
            try
            {
                // SaveCurData runs inside the try, so bad input ends in the generic tip and no
                // calculation runs.
                this.SaveCurData();//保存当前的数据

                // flag1 drops to 0 when a length box exceeds its CenterD box. The check reads the
                // boxes that were just saved: for example, a BXLong of 500 against a BXCenterD of
                // 400 shows the error and stops the calculation.
                int flag1 = 1;//flag1设置为0数据请空直接弹出错误提示
                if (AcurSec.pSec != null)
                {
                    int sec_type = AcurSec.pSec.OriData.Sec_Type;
                    if (sec_type > 200 && sec_type < 300 || (sec_type == 0 && Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                    {
                        if (AcurSec.useboard_strip == 1 && Convert.ToDouble(uctbBXLong.tbNumber.Text )> Convert.ToDouble(uctbBXCenterD.tbNumber.Text))
                        {
                            MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                            flag1 = 0;
                        }
                        else
                            if (AcurSec.useboard_strip == 2 && Convert.ToDouble(uctbTXLong.tbNumber.Text) > Convert.ToDouble(uctbTXCenterD.tbNumber.Text))
                            {
                                MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                                flag1 = 0;
                            }
                    }
                    // Multi-limb sections check both axes of the chosen option, and either axis
                    // exceeding its limit blocks the run.
                    if (sec_type > 300 && sec_type < 500 || (sec_type == 0 && (Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(AcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                    {
                        if (AcurSec.useboard_strip == 1)
                        {
                            if (Convert.ToDouble(uctbBXLong.tbNumber.Text) > Convert.ToDouble(uctbBXCenterD.tbNumber.Text) ||
                                Convert.ToDouble(uctbBYLong.tbNumber.Text) > Convert.ToDouble(uctbBYCenterD.tbNumber.Text))
                            {
                                MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                                flag1 = 0;
                            }
                        }
                        else
                            if (AcurSec.useboard_strip == 2)
                            {
                                if (Convert.ToDouble(uctbTXLong.tbNumber.Text) > Convert.ToDouble(uctbTXCenterD.tbNumber.Text) ||
                                    Convert.ToDouble(uctbTYLong.tbNumber.Text) > Convert.ToDouble(uctbTYCenterD.tbNumber.Text))
                                {
                                    MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                                    flag1 = 0;
                                }
                            }
                    }
                }
                if (flag1 == 1)
                {
                    // The detail check box is inverted: when it is checked, MainCalc receives
                    // false.
                    bool b = !cbDetail.IsChecked.Value;
                    FlowDocument document;
                    // Both outcomes render res.doc_out into rtbResult; a false return also shows
                    // res.errorInfo as a tip.
                    if (AcurSec.MainCalc(b))
                    {
                        // result keeps this output for llbBook_Click.
                        result = AcurSec.res.doc_out;

                        document = usua.res_doc.textcon(result, this.rtbResult);
                    }
                    else
                    {
                        result = AcurSec.res.doc_out;
                        document = usua.res_doc.textcon(result, this.rtbResult);
                        MessageLanguage.XWShowTips(AcurSec.res.errorInfo);
                    }
                    this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                    rtbResult.Document = document;
                    rtbResult.IsReadOnly = true;
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }//end

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Tags the project the same way Window_Loaded does before saving.
            AppContext.CurrentproEntity.Name = "轴心构件";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            try
            {
                // If any box fails to parse, the save stops here with a tip and nothing is passed
                // to SaveGouJian.
                this.SaveCurData();//保存当前的数据
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The model is serialized by xmlData and handed to DataOperate under the name typed in
            // ucDiffsetName, with dgSaveData passed along.
            string xmlData = AcurSec.xmlData();
            dop.SaveGouJian(xmlData,sType,ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// 窗口修改计算项目，根据简易信息修改项目中计算数据
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This first try only checks that the click came from a Hyperlink with a NavigateUri;
            // clicks anywhere else throw and return quietly.
            try
            {
                var raolink = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // The selected row's item is cast to CommondEntity; other item types give null and
                // nothing happens.
                CommondEntity cItem = dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (cItem != null)
                {
                    string content = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
                    // ClickEvent receives the link text along with the row; the model is rebuilt
                    // only when it returns true.
                    if (dop.ClickEvent(dgSaveData, content, sType, cItem,rtbResult))
                    {
                        // The stored calculation data is looked up by the row's ID.
                        CalculateData calData = AppContext.GetListX(cItem.ID);
                        // Rebuilds AcurSec from the stored content; its section becomes the main
                        // section and LoadData refills the lattice panels.
                        AcurSec = new AxleForceData(calData.Conetnts);//实例化AxleForceData对象
                        AppContext.SectionData = AcurSec.pSec;
                        // LoadData runs before the base boxes are filled. The row's name replaces
                        // the entry name, and values are shown with the same /1000 display scaling
                        // that Load uses.
                        this.LoadData();
                        this.ucDiffsetName.tbNumber.Text = cItem.Name;
                        uctbUserR.tbNumber.Text = Convert.ToString(AcurSec.A_r);
                        uctbAxle.tbNumber.Text = Convert.ToString(AcurSec.N / 1000);
                        uctbAllowLong.tbNumber.Text = Convert.ToString(AcurSec.Llim);
                        uctbXlong.tbNumber.Text = Convert.ToString(AcurSec.Lox / 1000);
                        uctbY.tbNumber.Text = Convert.ToString(AcurSec.Loy / 1000);
                        uctbAxialSymmetry.tbNumber.Text = Convert.ToString(AcurSec.la_r);
                        cbSupOrder.SelectedIndex = AcurSec.mat - 1;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while reopening the entry ends in this tip.
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        /// <summary>
        /// 手册点击事件
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes the current model through a SaveGouJian overload that returns a string,
            // then passes it on with the last result, the title label and the trimmed entry name;
            // AcurSec must already exist.
            string str = dop.SaveGouJian(AcurSec.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), str, sType);
        }
        private void tbSection_GotFocus(object sender, RoutedEventArgs e)
        {
            //添加TEXTBOX的焦点事件
            System.Windows.Media.Animation.DoubleAnimation doubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            // Fades the picker in from opacity 0 to 1 over one second.
            doubleAnimation.From = 0.0;
            doubleAnimation.To = 1;
            doubleAnimation.Duration = TimeSpan.FromSeconds(1);
            TextBox txt = sender as TextBox;
            // Remembers this box so db_PropertyChanged knows where the chosen section goes.
            Mtb = txt;
            // The main box uses ucstb; every other section box shares ucsbSectionZ, which is moved
            // next to the box.
            if (txt.Name == "tbSection")
            {//主截面框
                ucstb.Visibility = System.Windows.Visibility.Visible;
                ucstb.BeginAnimation(UserControl.OpacityProperty, doubleAnimation);
            }
            else
            {//构件面板
                // Margins place the shared picker: left 28 for the X boxes and right 228 for the Y
                // boxes, top 435 for the first row and 485 for the slanting row. A name outside
                // these keeps the last position.
                if (txt.Name == "tbTXLevelSection" || txt.Name == "tbBXSection")
                {//左边截面
                    ucsbSectionZ.Margin = new Thickness(28, 435, 0, 0);
                }
                if (txt.Name == "tbBYSection" || txt.Name == "tbTYLevelSection")
                {//右边截面
                    ucsbSectionZ.Margin = new Thickness(228, 435, 0, 0);
                }
                if (txt.Name == "tbTXSlantingSection")
                {//左边截面
                    ucsbSectionZ.Margin = new Thickness(28, 485, 0, 0);
                }
                if (txt.Name == "tbTYSlantingSection")
                {//右边截面
                    ucsbSectionZ.Margin = new Thickness(228, 485, 0, 0);
                }
                ucsbSectionZ.Visibility = System.Windows.Visibility.Visible;
                ucsbSectionZ.BeginAnimation(UserControl.OpacityProperty, doubleAnimation);
            }
        }

        private void tbSection_LostFocus(object sender, RoutedEventArgs e)
        {
            //添加TEXTBOX的失去焦点事件
            System.Windows.Media.Animation.DoubleAnimation doubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            // Fades out over one second; the picker stays Visible until the timer tick collapses
            // it.
            doubleAnimation.From = 1;
            doubleAnimation.To = 0.0;
            doubleAnimation.Duration = TimeSpan.FromSeconds(1);
            TextBox txt = sender as TextBox;
            if (txt.Name == "tbSection")
            {//主截面框
                ucstb.BeginAnimation(UserControl.OpacityProperty, doubleAnimation);
            }
            else
            {//构件面板
                ucsbSectionZ.BeginAnimation(UserControl.OpacityProperty, doubleAnimation);
            }
            // The 1000 ms interval matches the fade length, so the control is collapsed just as it
            // has fully faded.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }
        private void myEventHandler(object obj, EventArgs Args)
        {
            // Picks the picker from Mtb at tick time, which is the box that last got focus and not
            // necessarily the one that lost it.
            if (Mtb.Name == "tbSection")
            {
                ucstb.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                ucsbSectionZ.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Stopping here makes each start fire a single tick.
            timer.Stop();
        }

        /// <summary>
        /// Lacing choice: shows both lacing panels and makes SaveCurData read them (useboard_strip 2).
        /// </summary>
        private void rbtT_Click(object sender, RoutedEventArgs e)
        {
            // For a two-limb section, this also opens the TY panel, which LoadData keeps hidden
            // for that type and SaveCurData does not read.
            if (rbtT.IsChecked == true)
            {
                AcurSec.useboard_strip = 2;
                gridTXAxia.Visibility = System.Windows.Visibility.Visible;
                gridTYAxia.Visibility = System.Windows.Visibility.Visible;
                gridBXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridBYAxia.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Switches to useboard_strip 1 and shows both the BX and BY panels, even for a two-limb
        /// section where LoadData shows BX alone; SaveCurData then reads the BY boxes only for
        /// multi-limb sections.
        /// </summary>
        private void rbtB_Click(object sender, RoutedEventArgs e)
        {
            if (rbtB.IsChecked == true)
            {
                AcurSec.useboard_strip = 1;
                gridTXAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridTYAxia.Visibility = System.Windows.Visibility.Collapsed;
                gridBXAxia.Visibility = System.Windows.Visibility.Visible;
                gridBYAxia.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
             // Opens the help browser window for this member type; the created object is not kept.
             new CommondWebBrowser("轴心受力构件");
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
