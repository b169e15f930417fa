/*
 * Edits a four-limb latticed angle-steel column section in a WPF window: the overall H and B, two
 * component angles (slots 1 and 2), each taken from an equal-leg or an unequal-leg library, and an
 * optional list of extra points. Window_Loaded fills the saved-record grid and starts a thread
 * that runs Load on the dispatcher, which builds a default curSec and fills the library panels.
 * Focusing a slot's text box or changing its type combo sets IsSection, fades the panels out, and
 * then, on the shared timer, shows and fills the panel for the chosen type; btnBack writes that
 * panel back into formed_Sub. SaveCurData copies the name, H, B and points into curSec before
 * saving, calculating or returning. A calculation builds SecData, runs sec_Comp then sec_Cal, and
 * shows the output text in rtbResult.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;


namespace Commond.SubForm.Section
{
    /// <summary>
    /// FourLimbsAngleSteel.xaml 的交互逻辑
    /// </summary>
    public partial class FourLimbsAngleSteel : System.Windows.Window
    {
        /// <summary>
        /// Key passed to every DataOperate call and to the book link, so the records this window
        /// saves and lists are grouped under it.
        /// </summary>
        private static string sType = "sec402";
        #region 窗体层数据
        BackgroundWorker backgroundWorker1 = null;
        /// <summary>
        /// Section being edited; null until Load builds defaults, and replaced when a saved record
        /// is opened from the grid. Every save, calculate and return path reads it.
        /// </summary>
        private Commond.MajorClass.section.SecOriData curSec;
        /// <summary>
        /// One timer drives both the fade-then-show and the fade-then-hide sequences; each Tick
        /// handler detaches itself and stops the timer.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Text of the last successful calculation; llbBook_Click passes it on, so it stays empty
        /// until CommandCal has run without error.
        /// </summary>
        string result = "";
        DataOperate dop = new DataOperate();

        /// <summary>
        /// Slot under edit: 1 means formed_Sub[0], tbSteelTube and cbSectionType; any other value
        /// means formed_Sub[1], tbSteelTube2 and cbSectionType2.
        /// </summary>
        int IsSection = 1;
        /// <summary>
        /// Becomes 1 after the first press of the calculate button; before that, unit changes do
        /// not recalculate.
        /// </summary>
        int flag;
        /// <summary>
        /// The 160 top margin pushes the grid below the extra-point panel while that panel is
        /// visible; thicknessS is used while it is hidden.
        /// </summary>
        System.Windows.Thickness thickness = new System.Windows.Thickness(18, 160, 22, 0);
        System.Windows.Thickness thicknessS = new System.Windows.Thickness(18, 2, 22, 0);

        #endregion

        public FourLimbsAngleSteel()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons pass the same grid, key and columns to DataOperate, which does
            // all the work.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread that Load starts.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A non-numeric H, B or point throws here; the tip is shown and the window stays
                // open.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData sc = new SecData();
            // The calculation is given a SecOriData constructed from curSec, not curSec itself.
            sc.OriData = new SecOriData(curSec);
            // sec_Comp runs before sec_Cal, in the same order as in CommandCal.
            sc.sec_Comp();
            sc.sec_Cal();
            // The result reaches the caller through AppContext.SectionData. The handler is
            // attached before Name is set, so it receives that change.
            AppContext.SectionData = sc;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #region 附加节点处理增删处理
        //点击增加按钮增加附加节点
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Both coordinate boxes must hold text; if either is empty the handler ends.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "")
            {
                return;
            }
            if (ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
        }
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Panel visibility and grid margin always change together, so the grid never sits
            // under a visible panel.
            if (cbSubjoinNode.IsChecked == true)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }

        }
        #endregion

        #region 初始方法加载
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With IsMember 0 the current project entity gets this window's name and the Section
            // calculation type; otherwise it is left unchanged.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "四肢角钢柱";
                // Parsing the name of CalEnum.Section gives back CalEnum.Section, so Type becomes
                // its integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved records the grid is hidden.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only calls Start1, which queues Load on the UI dispatcher at Background
            // priority.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks the helper thread until Load has finished on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;//初始化附加节点不可用
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // With IsMember 0 the save and calculate buttons are shown; otherwise only the Back
            // button is.
            if (AppContext.IsMember == 0)
            {
                btnSetionSave.Visibility = Visibility.Visible;
                btnSetionCal.Visibility = Visibility.Visible;
                btnBack1.Visibility = Visibility.Hidden;
            }
            else
            {
                btnSetionSave.Visibility = Visibility.Hidden;
                btnSetionCal.Visibility = Visibility.Hidden;
                btnBack1.Visibility = Visibility.Visible;
            }
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // Loads the local records into the grid without waiting in Load.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, this.Img);
            AppContext.tt.Abort();
            // Defaults are built only when no section exists yet.
            if (curSec == null)
            {
                curSec = new Commond.MajorClass.section.SecOriData();
                //窗体名称数据
                ucDiffsetName.tbNumber.Text = "四肢角钢柱1";
                uctbH.tbNumber.Text = "1000";
                uctbB.tbNumber.Text = "1000";
                curSec.CombingMode = "四肢格构式";
                curSec.Sec_Type = 401;
                curSec.Type_Name = "四肢角钢";
                curSec.Sec_Name = "四肢角钢1";
                // The counts match the two formed_Sub entries added below and an empty point list.
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                //四肢角钢柱类
                Formed_DL formeD = new Formed_DL(100, 10, 12, "GB_L100x10");
                curSec.formed_Sub.Add(formeD);
                // The same object fills both slots. A later btnBack replaces only its own slot
                // with a new object, so the slots then differ.
                curSec.formed_Sub.Add(formeD);
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
                // Fills the equal-leg panel and then the unequal-leg panel. Because IsSection is
                // 1, each call also writes its name into tbSteelTube, so both boxes are set
                // explicitly afterward.
                LoadData(0);
                LoadData(1);
                //1.加载当前界面数据
                tbSteelTube.Text = "GB_L100x10";
                tbSteelTube2.Text = "GB_L100x10";

                // The library handlers are attached after both combos were filled and their first
                // item selected.
                if (cbLibrary != null) cbLibrary.SelectionChanged +=new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                if (cbRotHLibrary != null)
                cbRotHLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
            }
        }
        /// <summary>
        /// Returns the text between the first and second double quotes; for a"b"c it gives b. With
        /// no quote in str, array1[1] throws.
        /// </summary>
        string ClearChar(string str)
        {
            string result = "";
            string[] array1 = str.Split('\"');
            result = array1[1];
            return result;
        }
        /// <summary>
        /// index 0 is the equal-leg panel (cbRotHLibrary, Formed_DL) and 1 is the unequal-leg panel
        /// (cbLibrary, Formed_BL). Without isSave it fills the panel from the library selection;
        /// with isSave it reads the panel into the slot chosen by IsSection. Either way, the name
        /// ends in that slot's text box.
        /// </summary>
        private void LoadData(int index, bool isSave = false)
        {
            string strName = "";
            //读取数据库默认角钢
            if (isSave == false)
            {
                // Library lists are loaded before cn_BL and cn_DL are read.
                SecAll.getSec();
                if (index == 1)//填板式角钢柱
                {
                    // Each combo is filled only on its first call; later calls reuse the items and
                    // keep the selection.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_BL.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_BL)SecAll.cn_BL[i]).BL_name);
                        }
                        cbLibrary.SelectedIndex = 0;
                    }
                    /*非等边数据库读取修改数据*/
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        // The name shown is the quoted part of the selected item's text.
                        strName = ClearChar(cbLibrary.SelectedItem.ToString());
                        uctbHOrder.tbNumber.Text = strName;
                        uctbNotB.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_b);
                        uctbNotb.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_bb);
                        uctbNotr.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_r);
                        uctbNotT.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_t);
                    }
                }
                else if (index == 0)//填条式角钢柱
                {
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_DL.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_DL)SecAll.cn_DL[i]).DL_name);
                        }
                        cbRotHLibrary.SelectedIndex = 0;
                        tbSteelTube.Text = "GB_L100x10";
                    }
                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbRotHLibrary.SelectedIndex]).DL_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbRotHLibrary.SelectedIndex]).DL_t);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbRotHLibrary.SelectedIndex]).DL_r);
                        strName = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = strName;
                    }
                }
            }
            /*修改值，保留到内存*/
            if (isSave == true)
            {
                if (index == 0)
                {
                    double B = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double T = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double R = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    strName = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    // Slot 1 writes formed_Sub[0]; any other IsSection writes formed_Sub[1].
                    if (IsSection == 1)
                        curSec.formed_Sub[0] = new Formed_DL(B, T, R, strName);
                    else
                        curSec.formed_Sub[1] = new Formed_DL(B, T, R, strName);
                }
                else if (index == 1)
                {
                    // Formed_BL takes bb, B, T, R and the name in that order.
                    double bb = Convert.ToDouble(uctbNotb.tbNumber.Text);
                    double B = Convert.ToDouble(uctbNotB.tbNumber.Text);
                    double T = Convert.ToDouble(uctbNotT.tbNumber.Text);
                    double R = Convert.ToDouble(uctbNotr.tbNumber.Text);
                    strName = Convert.ToString(uctbHOrder.tbNumber.Text);
                    if (IsSection == 1)
                        curSec.formed_Sub[0] = new Formed_BL(bb, B, T, R, strName);
                    else
                        curSec.formed_Sub[1] = new Formed_BL(bb, B, T, R, strName);
                }
            }
            // If index is neither 0 nor 1, or no library item is selected, strName stays empty and
            // the slot's box is cleared.
            if (IsSection == 1)
            {
                tbSteelTube.Text = strName;
            }
            else
            {
                tbSteelTube2.Text = strName;
            }
        }
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while cbLibrary does not exist yet, such as when selection events fire
            // during initialization.
            if (cbLibrary == null) return;
            ComboBox cb = sender as ComboBox;
            // The sender's name picks the slot, matching the rule used in tbSteelTube_GotFocus.
            if (cb.Name == "cbSectionType") IsSection = 1;
            else IsSection = 2;
            // Both panels fade out over one second; the timer fires after the same 1000 ms to hide
            // them and show the chosen one.
            DoubleAnimation di = new DoubleAnimation();
            di.From = 1;
            di.To = 0;
            di.Duration = TimeSpan.FromSeconds(1);
            canvasHSteel.BeginAnimation(OpacityProperty, di);
            canvasRotHSteel.BeginAnimation(OpacityProperty, di);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }
        #endregion
        #region 保存截面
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
            // The record is saved under the text in the name box.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        #endregion

        #region 数据表格处理

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks on a hyperlink get past this point; any other source fails the cast
                // and the handler returns quietly.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {

                return;
            }
            try
            {
                Commond.Entity.CommondEntity cdEntity = dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (cdEntity != null)
                {
                    string name = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // DataOperate decides from the link text; only when it returns true is the
                    // record loaded into curSec.
                    if (dop.ClickEvent(dgSaveData, name, sType, cdEntity, rtbResult)==true)
                    {
                        CalculateData conetnt = AppContext.GetListX(cdEntity.ID);
                        curSec = new SecOriData(conetnt.Conetnts);
                        //设置当前截面数据
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A record without an H or B key yields null, ToString throws, and the
                        // general error tip is shown.
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbB.tbNumber.Text = curSec.sec_Para["B"].ToString();
                        tbSteelTube.Text = ((Commond.MajorClass.section.IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((Commond.MajorClass.section.IFormedSecData)curSec.formed_Sub[1]).Name;
                        // CheckBoxF sets the checkbox and panel from curSec. Calling the click
                        // handler directly then syncs the panel visibility and grid margin.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object sender1 = null;
                        cbSubjoinNode_Click(sender1, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception ee)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }
        }

        #endregion
        #region 保存全局数据
        /// <summary>
        /// Must run before any save, calculation or return. It throws on non-numeric H, B or point
        /// text, and every caller catches this.
        /// </summary>
        protected void SaveCurData()
        {
            /*保存当前修改参数*/
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(uctbB.tbNumber.Text);
            /*保存有无附加节点*/
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry is cut after its "-----", and the pieces are joined with ';'.
                // Example: "节点1-----10,20" and "节点2-----30,40" give "10,20;30,40;".
                string subNodeTxt = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => { return Node.Substring(Node.IndexOf("-----") + 5); }).Aggregate("", (current, str) => current + (str + ';'));//提取折线数据
                curSec.anoCal_P = new ArrayList();
                string[] pointArray = subNodeTxt.Split(';');
                // Only pieces containing a comma become points, so the empty piece after the final
                // ';' is dropped. The first two comma parts become X and Y: "10,20" gives
                // Point(10, 20).
                foreach (var v in pointArray.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(v);
                }
                // AnoCal_Num is kept equal to the number of points stored.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // With no entries the list is reset, so points from a previously opened record do
                // not remain.
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        #endregion
        #region 计算处理


        //计算方法
        void CommandCal()
        {
            try
            {
                // Does nothing until Load has created a section.
                if (curSec == null) return;
                SaveCurData();
                //2.进行截面计算
                SecData sc = new SecData();
                sc.OriData = new SecOriData(curSec);
                sc.sec_Comp();
                sc.sec_Cal();
                // The unit is the content of the selected ComboBoxItem; OutText formats the result
                // in that unit, and the text is rendered read-only in rtbResult.
                ComboBoxItem unit = cbUnit.SelectedValue as ComboBoxItem;
                result = sc.OutText(unit.Content.ToString());
                FlowDocument doc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;

            }
            catch (Exception ee)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Saves the current section first and passes its path, along with the last result
            // text, to AppContext.
            string dyPath = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, dyPath, sType);
        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unit changes recalculate only once the calculate button has been pressed.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        //内置库选择联动处理
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads the panel of the slot being edited, chosen by that slot's type combo.
            LoadData(IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex);
        }
        //计算截面性质
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }
        //输入值选择
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Starts the same fade sequence as cbSectionType_SelectionChanged, with the slot
            // chosen by the text box's name.
            TextBox tb = sender as TextBox;
            if (tb.Name == "tbSteelTube") IsSection = 1;
            else IsSection = 2;
            DoubleAnimation di = new DoubleAnimation();
            di.From = 1;
            di.To = 0;
            di.Duration = TimeSpan.FromSeconds(1);
            canvasHSteel.BeginAnimation(OpacityProperty, di);
            canvasRotHSteel.BeginAnimation(OpacityProperty, di);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }
        /*调用开启代码*/
        private void show(int IsSection)
        {
            // Fades in over one second the panel for the slot's type: combo index 0 shows
            // canvasRotHSteel and 1 shows canvasHSteel.
            DoubleAnimation di = new DoubleAnimation();
            di.From = 0;
            di.To = 1;
            di.Duration = TimeSpan.FromSeconds(1);
            int sectionIndex = 0;
            if (IsSection == 1) sectionIndex = cbSectionType.SelectedIndex;
            else sectionIndex = cbSectionType2.SelectedIndex;
            //绘制角钢柱
            if (sectionIndex == 0)
            {
                canvasRotHSteel.Visibility = Visibility.Visible;
                canvasRotHSteel.BeginAnimation(OpacityProperty, di);
            }
            else if (sectionIndex == 1)//绘制填板角钢柱
            {
                canvasHSteel.Visibility = Visibility.Visible;
                canvasHSteel.BeginAnimation(OpacityProperty, di);
            }
        }
        /*返回与保存时数据刷新*/
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // The panel is written into the slot before anything fades. On a parse error the
            // message is shown and the panel stays open.
            int sectionIndex = 0;
            if (IsSection == 1) sectionIndex = cbSectionType.SelectedIndex;
            else sectionIndex = cbSectionType2.SelectedIndex;
            try
            {
                LoadData(sectionIndex, true);
            }
            catch (Exception ee)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }
            DoubleAnimation di = new DoubleAnimation();
            di.From = 1;
            di.To = 0;
            di.Duration = TimeSpan.FromSeconds(1);
            // Only the panel of the current type fades out; myEventHandler hides it when the timer
            // fires.
            if (sectionIndex == 0)
            {
                canvasRotHSteel.BeginAnimation(OpacityProperty, di);
            }
            else if (sectionIndex == 1)
            {
                canvasHSteel.BeginAnimation(OpacityProperty, di);
            }
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }
        /// <summary>
        /// Runs once per fade-out: it detaches itself, hides both panels, fades in the chosen one,
        /// and refills it from the library selection rather than from the slot's stored values.
        /// </summary>
        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            canvasHSteel.Visibility = Visibility.Hidden;
            canvasRotHSteel.Visibility = Visibility.Hidden;
            timer.Stop();
            show(IsSection);
            int sectionIndex = 0;
            if (IsSection == 1) sectionIndex = cbSectionType.SelectedIndex;
            else sectionIndex = cbSectionType2.SelectedIndex;
            LoadData(sectionIndex);//控制填充数据
        }
        /// <summary>
        /// Detaches itself, hides only the panel matching the slot's current type, and stops the
        /// timer.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            timer.Tick -= new EventHandler(myEventHandler);
            int sectionIndex = 0;
            if (IsSection == 1) sectionIndex = cbSectionType.SelectedIndex;
            else sectionIndex = cbSectionType2.SelectedIndex;
            if (sectionIndex == 0)
            {
                canvasRotHSteel.Visibility = Visibility.Hidden;
            }
            else if (sectionIndex == 1)
            {
                canvasHSteel.Visibility = Visibility.Hidden;
            }
            timer.Stop();
        }
        #endregion
        #region 添加链接跳转
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {          
            CommondWebBrowser co = new CommondWebBrowser("四肢角钢格构柱");
        }
        #endregion
    }
}
