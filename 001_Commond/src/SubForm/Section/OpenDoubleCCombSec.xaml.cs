/*
 * Provides the input window for a combined section built from a formed C profile (Formed_CB), held
 * in the shared curSec field. Load runs once on the UI thread through a helper thread. It fills
 * the profile library list and seeds curSec with a default profile. The user edits the dimensions
 * in a panel that fades in and out, may add extra node points, and can save records to a history
 * grid or reload them from it. Calculate copies the inputs into curSec, runs sec_Comp then
 * sec_Cal, and shows the text output. In member mode the Back button instead hands the computed
 * section to AppContext and closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Commond.Entity;
using System.Threading;
using Commond.SubForm;
using System.Data;
using System.Data.SQLite;
using static Commond.MajorClass.section;

namespace Commond.SubForm.Section
{
    public partial class OpenDoubleCCombSec : Window
    {
        /// <summary>
        /// Key passed to every DataOperate and AppContext call that stores, lists or opens records
        /// for this section type; Load also sets curSec.Sec_Type to 108.
        /// </summary>
        private static string sType = "sec108";

        #region 定义变量

        DataOperate dop = new DataOperate();               //公用类
        private BackgroundWorker backgroundWorker1;
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Filled only by a successful CommandCal; llbBook_Click passes it on, so it is still "" if
        /// Calculate has not yet succeeded.
        /// </summary>
        private string result = "";                        //返回的计算结果参数
        /// <summary>
        /// Load creates it when null, dgSaveData_Click replaces it with a record loaded from
        /// history, and the save, calculate, back and book paths all read it.
        /// </summary>
        Commond.MajorClass.section.SecOriData curSec;
        /// <summary>
        /// Stays 0 until the first Calculate click, so unit changes before then do not trigger a
        /// calculation.
        /// </summary>
        int flag;
        /// <summary>
        /// Top margin 160 pushes the history grid below the node panel when it is shown; thicknessS
        /// (top 2) is used when the panel is collapsed.
        /// </summary>
        private Thickness thickness = new Thickness(18, 160, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);
        #endregion
        #region 绑定组件方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public OpenDoubleCCombSec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 本地按钮
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // The local and net buttons make the same DataOperate call shape and differ only in
            // the method, both keyed by sType.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this,
                DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 网络按钮
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this,
                DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Started at the end of Load; its completion handler does nothing.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 返回主窗体
        /// </summary>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            //保存当前截面输入数据
            try
            {
                // Any conversion error in the area or node text aborts here, so the window stays
                // open and no section is published.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            //添加到截面计算中
            Commond.MajorClass.section.SecData secData = new Commond.MajorClass.section.SecData();
            // Same order as CommandCal: copy curSec, then sec_Comp, then sec_Cal.
            secData.OriData = new Commond.MajorClass.section.SecOriData(curSec);
            secData.sec_Comp();
            secData.sec_Cal();
            // The computed section and its name are left in AppContext for whoever opened this
            // window; the subscribed lambda does nothing.
            AppContext.SectionData = secData;
            AppContext.db.PropertyChanged += (s,e1) =>{};
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        /// <summary>
        /// 点击附加节点清除按钮
        /// </summary>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Only checks that both coordinate boxes are non-empty; no action follows.
            if (!(ucSubjoinNode.uctbX.tbNumber.Text == ""))
            {
                if (!(ucSubjoinNode.uctbY.tbNumber.Text == ""))
                {

                }
            }
        }

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the borderless window be dragged by pressing anywhere that does not handle the
            // mouse itself.
            this.DragMove();
        }

        /// <summary>
        /// 开启附加节点面板
        /// </summary>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Panel visibility and grid margin always change together, so the grid never overlaps
            // the node panel.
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

        // 窗口加载前
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {           
            // IsMember 0 is the standalone mode: the current project entity is labelled as this
            // section type, and its Type becomes the integer value of CalEnum.Section, reached by
            // parsing the member's own name.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "开口双C型组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum),
                    CalEnum.Section.ToString()));
            }

            //显示历史数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no history rows, the grid is hidden entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Collapsed;
            }
            // Start1 only queues Load on the dispatcher at Background priority, so Load runs on
            // the UI thread after work queued at higher priority.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();

        }
        //线程
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        //线程
        private void Load()
        {
            // The node panel starts collapsed, with the matching grid margin.
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            //附加节点
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // Standalone mode shows Save and Calculate; member mode shows only Back, which returns
            // the section instead of printing results.
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility = Visibility.Visible;
                this.btnSetionCal.Visibility = Visibility.Visible;
                this.btnBack1.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.btnSetionSave.Visibility = Visibility.Collapsed;
                this.btnSetionCal.Visibility = Visibility.Collapsed;
                this.btnBack1.Visibility = Visibility.Visible;
            }
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            // Load is already running on the UI thread here, and this ends the helper thread that
            // queued it.
            AppContext.tt.Abort();
            // A history record opened before this point would be kept; otherwise a default profile
            // is built with h=100, b=50, t=2.5 and a=15, the same argument order btnBack_Click
            // uses.
            if (curSec == null)
            {
                Formed_CB formedSec = new Formed_CB(100, 50, 2.5, 15, "GB_C100x50x15x2.5");
                // The text boxes below read formed_Sub[0] from this output, so it must hold a
                // Formed_CB.
                curSec = formedSec.outOriData();
                //初始化截面为GB_C100x50x15x2.5
                SecAll.getSec();
                //初始化截面库的控件数据
                this.cbLibrary.Items.Clear();
                // Item i of cbLibrary is entry i of SecAll.cn_Cb; cbLibrary_SelectionChanged
                // relies on that index match.
                for (int i = 0; i < SecAll.cn_Cb.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_Cb)SecAll.cn_Cb[i]).Cb_name);
                }
                // This fires cbLibrary_SelectionChanged, which fills the boxes from library entry
                // 0; the lines below then overwrite them with the default profile.
                this.cbLibrary.SelectedIndex = 0;
                //为各个控件赋值
                uctbh.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_h);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_t);
                uctba1.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_a);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).Name);
                ucDiffsetName.tbNumber.Text = "开口双C型截面";
                // Default area text; SaveCurData converts it into sec_Para["A"].
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                //为基本说明赋值
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 108;
                curSec.Type_Name = "开口双C形";
                curSec.Sec_Name = "开口双C形1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                // After this, sec_Para is empty until SaveCurData writes "A", and formed_Sub holds
                // only formedSec, whose index 0 btnBack_Click replaces.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                curSec.formed_Sub.Add(formedSec);
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }

        /// <summary>
        /// 保存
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
            // The record is saved under the name typed in ucDiffsetName, which SaveCurData has
            // just copied into curSec.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData,this);
        }

        /// <summary>
        /// 点击历史记录中的连接，将连接中的数据加载到所有控件中
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This block is a filter: if the click source is not a Hyperlink, or it has no
                // NavigateUri, the exception ends the handler silently.
                if (((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString != "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Uses the row of the first selected cell; ClickEvent decides from the link text
                // whether the record should be loaded into the form.
                CommondEntity com = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (com != null)
                {
                    string strNav = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, strNav, sType, com, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(com.ID);
                        // The stored record is rebuilt into a new curSec, replacing the working
                        // section.
                        curSec = new SecOriData(cd.Conetnts);

                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A record without an "A" entry throws here and shows the error tip,
                        // leaving curSec already replaced.
                        uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object obj = null;
                        // Called directly with a null sender so the panel visibility and grid
                        // margin follow whatever checkbox state CheckBoxF left.
                        cbSubjoinNode_Click(obj, new RoutedEventArgs());
                    }
                }

            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);
            // With no list entries, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after its "-----". These pieces are joined
                // as "x,y;". For example, "1-----10,20" and "2-----30,40" become "10,20;30,40;".
                string tb = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).
                   Aggregate("", (current, str) => current + (str + ";"));
                curSec.anoCal_P = new ArrayList();
                // For "10,20;30,40;" the split gives "10,20", "30,40" and a trailing "". The comma
                // filter drops the empty piece, giving Point(10,20) and Point(30,40) from the
                // first two parts.
                string[] secPointString = tb.Split(';');
                var secPoint = from s in secPointString where s.Contains(',') select s.Split(',');
                foreach (var p in from st in secPoint select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(p);

                }
                // Counts parsed points, so list entries whose text has no comma are not counted.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        private void CommandCal()
        {
            try
            {
                // A null curSec returns quietly; any other failure below, including a bad number,
                // ends in the tip.
                if (curSec == null) return;
                SaveCurData();

                //进行截面计算
                Commond.MajorClass.section.SecData secData = new Commond.MajorClass.section.SecData();
                secData.OriData = new Commond.MajorClass.section.SecOriData(curSec);

                secData.sec_Comp();

                secData.sec_Cal();
                // With no unit selected, cbbItem is null and the next line throws into the catch.
                ComboBoxItem cbbItem = cbUnit.SelectedValue as ComboBoxItem;//从下拉框中获取数据
                result = secData.OutText(cbbItem.Content.ToString());  //输出计算结果，根据已下拉框选择的单位返回单位
                // The result text is rendered into a FlowDocument for the read-only results box.
                System.Windows.Documents.FlowDocument doc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;               //显示计算结果
                rtbResult.IsReadOnly = true;            //设置成只读
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }


        /// <summary>
        /// 点击连接
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // curSec goes through the single-argument SaveJieMian overload to get the link string,
            // which is passed on with the last result text.
            string strNav = dop.SaveJieMian(curSec);//计算结果
            #region 点击计算书
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, strNav, sType);//调用public类的计算书显示的方法
            #endregion
        }


        /// <summary>
        /// 单位转换
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only after a Calculate click does changing the unit recompute with the new unit.
            if (flag == 1)
                CommandCal();
        }

        /// <summary>
        /// 下拉截面
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Only the dimension boxes change; curSec keeps its profile until btnBack_Click
                // builds a new Formed_CB.
                if (cbLibrary.SelectedIndex > -1)
                {
                    uctbh.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_h);
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_t);
                    uctba1.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_a);
                    //对截面库的控件进行赋值
                    string selStr = cbLibrary.SelectedItem.ToString();
                    // The item text is split on double quotes and the second piece is taken, so
                    // `x"y"z` gives "y". Text without a quote throws on str[1], and the empty
                    // catch leaves the order box unchanged.
                    char[] stringSeparators = new char[] { '"' };
                    string[] str = selStr.Split(stringSeparators);
                    uctbOrder.tbNumber.Text = str[1];
                    //对型号输入框进行赋值
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even when the calculation failed, so later unit changes retry it.
            flag = 1;
        }
        //展开输入型钢具体尺寸的面板
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The panel must be visible before the 0→1 opacity fade over one second can be seen.
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation animation2 = new DoubleAnimation();
            animation2.From = 0;
            animation2.To = 1;
            animation2.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animation2);
        }
        //返回按钮，弹出输入型钢具体尺寸的面板
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation2 = new DoubleAnimation();
            animation2.From = 1;
            animation2.To = 0;
            animation2.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animation2);
            //动画执行时间
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler;
            timer.Start();
            //更改型钢名称
            try
            {
                String name = Convert.ToString(uctbOrder.tbNumber.Text);    //型钢名称
                Double h = Convert.ToDouble(uctbh.tbNumber.Text);
                Double b = Convert.ToDouble(uctbb.tbNumber.Text);
                Double t = Convert.ToDouble(uctbT.tbNumber.Text);
                Double a = Convert.ToDouble(uctba1.tbNumber.Text);
                // On bad input the tip is shown and curSec keeps its previous profile, but the
                // panel still fades out.
                curSec.formed_Sub[0] = new Formed_CB(h, b, t, a, name);
                tbSteelTube.Text = name;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Stopping the timer makes the collapse happen once per Back click.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Collapsed;
            timer.Stop();
        }

        #endregion
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Only the section's type label is passed to CommondWebBrowser.
            CommondWebBrowser cw = new CommondWebBrowser("开口双C形");
        }


    }
}
