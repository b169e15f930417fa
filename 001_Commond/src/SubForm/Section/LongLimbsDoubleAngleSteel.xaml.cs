/*
 * A WPF window for editing a double-angle section of type "sec113" and computing its section
 * properties. On load it binds the saved-section grid, then hands the rest of its setup (the Load
 * method) to the UI thread through a helper thread. That setup builds a default section in curSec
 * when none exists, fills the angle library list and loads local data in a BackgroundWorker.
 * SaveCurData copies the text boxes into curSec, and every save, calculation or
 * return-to-composite action calls it first. CommandCal then runs SecData.sec_Comp and sec_Cal on
 * a SecOriData built from curSec and shows the text output in rtbResult.
 */
namespace Commond.SubForm.Section
{
    using System;
    using AppContext = Commond.AppContext;
    using System.Collections;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Commond;
    using Commond.Entity;
    using static Commond.MajorClass.section;
    using Commond.UserContorl;
    using System.Windows.Threading;
    using Point = Commond.MajorClass.section.Point;

    /// <summary>
    /// LongLimbsDoubleAngleSteel.xaml 的交互逻辑
    /// </summary>
    public partial class LongLimbsDoubleAngleSteel : Window
    {
        #region 初始化
        // 断面类型
        private static string sType = "sec113";

        public LongLimbsDoubleAngleSteel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shared helper that performs the grid loading, saving and row-click handling for this
        /// window, keyed by sType.
        /// </summary>
        private DataOperate dop = new DataOperate();

        /// <summary>
        /// Created and started inside Load; it runs LoadLocalData away from the UI thread.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        // 正确数据导出
        private string result = "";

        /// <summary>
        /// 本地按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to DataOperate, passing both buttons, the grid and its download and
            // network columns, so the grid can be switched to the local source.
            dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, LongLimbsDoubleAngleSteel.sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 网络按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            // Same call shape as btnLocal_Click, but switches the grid to the network source.
            dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, LongLimbsDoubleAngleSteel.sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 线程读取当前数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread started by RunWorkerAsync in Load; the completed
            // handler does nothing afterwards.
            this.dop.LoadLocalData(dgSaveData, LongLimbsDoubleAngleSteel.sType, this);
        }
        /// <summary>
        /// 线程读取完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

#endregion

#region  返回断面
        /// <summary>
        /// 返回组合体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // Any non-numeric input makes SaveCurData throw. The tip is shown and the window stays
            // open without touching AppContext.
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Same compute sequence as CommandCal: build SecData from curSec, then sec_Comp before
            // sec_Cal.
            SecData cp = new SecData();
            cp.OriData = new SecOriData(curSec);
            cp.sec_Comp();
            cp.sec_Cal();

            // The computed section is stored before db.Name is assigned and before the window
            // closes, so it is already in place when the name changes.
            AppContext.SectionData = cp;
            //右键点击属性面板发生的行为
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }
        /// <summary>
        /// Db实例化 右键点击属性面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// 拖动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging anywhere that raises this event.
            DragMove();
        }

        /// <summary>
        /// 子节点添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "")
            {
            }
        }
        /// <summary>
        /// 子节点选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        Thickness thickness = new Thickness(18, 157, 22, 0);
        /// <summary>
        /// Grid top margins: 157 leaves room for the visible extra-node panel above the grid, and 2
        /// is used when that panel is hidden.
        /// </summary>
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Also called directly from dgSaveData_Click after a saved section is loaded, so the
            // panel and margin follow the checkbox that CheckBoxF has just set.
            if (cbSubjoinNode.IsChecked.Value)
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

#region 保存当前自定义截面
        /// <summary>
        /// 加载当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsMember of 0 marks standalone use: the current project entity is named and typed
            // here, and Load shows the save and calculate buttons instead of the return button.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "长肢连不等边双角钢";
                // Parses the name of CalEnum.Section back into the enum and stores its integer
                // value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            // The grid is hidden when there are no saved entries to show.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (this.dgSaveData.Items.Count > 0)
            {
            }
            else
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly. A new thread queues it back onto the UI dispatcher,
            // because Load touches controls.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks this helper thread until Load has run on the UI thread at Background
            // priority.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            // The add-node handler is attached here, so it is active only once Load has run.
            this.ucSubjoinNode.pBtnClick += new System.EventHandler(this.ucSubjoinNode_pBtnClick);
            //保存断面、计算截面属性、返回组合体按钮是否可见
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility = Visibility.Visible;
                this.btnSetionCal.Visibility = Visibility.Visible;
                this.btnBack1.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btnSetionSave.Visibility = Visibility.Hidden;
                this.btnSetionCal.Visibility = Visibility.Hidden;
                this.btnBack1.Visibility = Visibility.Visible;
            }

            // 加载项目列表数据
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Starts loading local data for this section type in the background while the rest of
            // Load continues.
            backgroundWorker1.RunWorkerAsync();

            //绑定下载
            this.btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            //载入页面
            AppContext.tt.Abort();

            #region 创建当前截面
            // curSec starts out null, so the first load builds a default angle of 100 x 63 x 10
            // with radius 10.
            if (curSec == null)
            {
                // 实例化当前截面
                Formed_BL currSec = new Formed_BL(100.0, 63.0, 10.0, 10.0, "GB_L100x63x10");
                curSec = currSec.outOriData();


                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                // Names are added in list order, so a combo index maps straight to the same index
                // in SecAll.cn_BL, as cbLibrary_SelectionChanged relies on.
                for (int i = 0; i < SecAll.cn_BL.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_BL)SecAll.cn_BL[i]).BL_name);
                }
                // Moving from -1 to 0 raises cbLibrary_SelectionChanged, which fills the dimension
                // boxes from the first library entry. The lines below then overwrite them with the
                // default section's values.
                cbLibrary.SelectedIndex = 0;

                // These casts assume outOriData returns a formed_Sub list whose first entry is a
                // Formed_BL.
                uctbB.tbNumber.Text = Convert.ToString(((Formed_BL)curSec.formed_Sub[0]).BL_bb);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_BL)curSec.formed_Sub[0]).BL_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_BL)curSec.formed_Sub[0]).BL_t);
                uctbr.tbNumber.Text = Convert.ToString(((Formed_BL)curSec.formed_Sub[0]).BL_r);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_BL)curSec.formed_Sub[0]).Name);

                ucDiffsetName.tbNumber.Text = "长肢连不等边双角钢1";
                // Default text for the A parameter; it reaches sec_Para["A"] only when SaveCurData
                // runs.
                uctbA.tbNumber.Text = "20";
                this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                // 当前构件信息
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 113;
                curSec.Type_Name = "长肢连不等边双角钢";

                curSec.Sec_Name = "长肢连不等边双角钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;

                // 当前构件参数为空
                curSec.sec_Para = new System.Collections.Hashtable();
                // 当前构件子风格断面为空
                curSec.formed_Sub = new System.Collections.ArrayList();
                curSec.formed_Sub.Add(currSec);
                cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
            #endregion
        }
        #endregion

        #region 断面操作区域
        // 保存当前数据
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Fields are copied into curSec before saving; invalid numbers stop the save.
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Saves curSec under the name typed in ucDiffsetName and refreshes dgSaveData.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reading the hyperlink only checks that the click came from a Hyperlink with a
                // URI; any other click source returns silently.
                string unit = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                CommondEntity cent = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (cent != null)
                {
                    string clickname = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The window is reloaded from the stored record only when ClickEvent returns
                    // true for the clicked link name.
                    if (dop.ClickEvent(this.dgSaveData, clickname, LongLimbsDoubleAngleSteel.sType, cent, this.rtbResult))
                    {

                        // Fetches the stored record by the row's ID and rebuilds curSec from its
                        // contents, then refreshes the name, A, designation and extra-node
                        // controls.
                        CalculateData cd = AppContext.GetListX(cent.ID);
                        curSec = new SecOriData(cd.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        this.uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);

                        object sss = null;
                        this.cbSubjoinNode_Click(sss, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }
        /// <summary>
        /// 保存当前值
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            // Throws if the area factor is not a number. CommandCal, btnBack1_Click and
            // btnSetionSave_Click catch this and show a tip.
            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);
            string str = "";
            // With no extra points, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry contributes the text after its "-----", followed by ';'. For
                // example, the entries "1-----3,4" and "2-----5.5,6" give "3,4;5.5,6;".
                str = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str1) => current + (str1 + ";"));
                curSec.anoCal_P = new ArrayList();

                // Pieces without a comma, such as the empty one after the last ';', are dropped;
                // each remaining piece becomes (x, y). "3,4;5.5,6;" yields (3, 4) and (5.5, 6),
                // and a non-numeric part throws to the caller.
                var point = str.Split(';').Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st =>
                            new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])));
                foreach (Point p in point)
                {
                    curSec.anoCal_P.Add(p);
                }
                // The count always matches the number of points just parsed.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        // 命令计算
        private void CommandCal()
        {
            // Every failure in the steps below, including invalid input or no unit selected, ends
            // in the same tip.
            try
            {
                if (curSec == null)
                    return;
                this.SaveCurData();

                SecData cp = new SecData();
                cp.OriData = new SecOriData(curSec);
                cp.sec_Comp();
                cp.sec_Cal();

                // The unit text is passed to OutText so that the report is written in that unit.
                ComboBoxItem unitItem = cbUnit.SelectedValue as ComboBoxItem;
                // 正确数据导出
                result = cp.OutText(unitItem.Content.ToString());
                // Converts the plain result text into a FlowDocument for the read-only rich text
                // box.
                System.Windows.Documents.FlowDocument res_doc = usua.res_doc.textcon(result, rtbResult);
                // 启动垂直滚动条
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                // 将富文本附加给rtbResult
                rtbResult.Document = res_doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        // 保存至项目
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serialises curSec and passes it together with the last report text, which stays
            // empty until CommandCal has succeeded.
            string cur_inf = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(this.result, label1.Content.ToString(), curSec.Sec_Name, cur_inf, LongLimbsDoubleAngleSteel.sType);
        }

        /// <summary>
        /// Stays 0 until the calculate button is first pressed, so unit changes before that do not
        /// trigger a calculation.
        /// </summary>
        int flag = 0;
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Fills the four dimension boxes from the library entry at the same index. The
                // designation is the text between the first two double quotes of the selected
                // item, and any exception is ignored.
                if (cbLibrary.SelectedIndex > -1)
                {
                    uctbB.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_bb);
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_t);
                    uctbr.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_r);
                    string st = cbLibrary.SelectedItem.ToString();
                    string[] str = st.Split('"');
                    uctbOrder.tbNumber.Text = str[1];
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 计算断面属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // flag is set even if this calculation failed, so later unit changes recalculate.
            this.CommandCal();
            flag = 1;
        }
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Makes the steel-selection canvas visible, then fades it in over one second.
            this.canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation dAnt = new DoubleAnimation();
            dAnt.From = 0;
            dAnt.To = 1;
            dAnt.Duration = TimeSpan.FromSeconds(1);
            this.canvasSteel.BeginAnimation(Control.OpacityProperty, dAnt);
        }
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation dAnt = new DoubleAnimation();
            dAnt.From = 1;
            dAnt.To = 0;
            dAnt.Duration = TimeSpan.FromSeconds(1);
            this.canvasSteel.BeginAnimation(Control.OpacityProperty, dAnt);

            // The one-second interval matches the fade-out, so the canvas is hidden once it has
            // become transparent.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

            // The designation is read before the numeric parsing, and it is applied only if all
            // four dimensions parse.
            string Steel = Convert.ToString(uctbOrder.tbNumber.Text);
            try
            {
                double BB = Convert.ToDouble(uctbB.tbNumber.Text);
                double B = Convert.ToDouble(uctbb.tbNumber.Text);
                double T = Convert.ToDouble(uctbT.tbNumber.Text);
                double R = Convert.ToDouble(uctbr.tbNumber.Text);

                // Replaces the first sub-section with a new angle. On any parse failure curSec and
                // tbSteelTube are left unchanged.
                curSec.formed_Sub[0] = new Formed_BL(BB, B, T, R, Steel);
                this.tbSteelTube.Text = Steel;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        private void myEventHandler(object obj, EventArgs Args)
        {
            this.canvasSteel.Visibility = Visibility.Hidden;
            // Stopping the timer makes it hide the canvas once per start.
            timer.Stop();
        }
#endregion

#region 内部变量
        // 当前截面
        private SecOriData curSec;

        /// <summary>
        /// Started by btnBack_Click and stopped in its own tick handler.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
#endregion

        #region 文字说明
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help viewer with the title text for this section type.
            new CommondWebBrowser("长肢相连不等边双角钢");
        }

#endregion

    }
}
