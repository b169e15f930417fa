/*
 * Runs a borderless WPF window that edits, computes and stores one composite steel section of kind
 * "sec114", built from a single formed angle component (b, t, r and an order string) plus a
 * parameter A and optional extra control points. On opening, stored records are bound to
 * dgSaveData; then a helper thread hands Load back to the UI thread. Load sets up the buttons for
 * member mode, starts a background load of local data and, while curSec is still null, seeds a
 * default section. SaveCurData copies the form into curSec and runs before every compute, save or
 * return. Picking a saved record through a grid hyperlink replaces curSec.
 */
using static Commond.MajorClass.section;
using Commond.Entity;
using Commond.UserContorl;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
namespace Commond.SubForm.Section
{
    /// <summary>
    /// TenSidesTwoAngleSteel.xaml 的交互逻辑
    /// </summary>
    public partial class TenSidesTwoAngleSteel : Window
    {
        /// <summary>
        /// Key passed to the DataOperate load, save and click calls and to LlbBookClick to mark
        /// records of this section kind; it matches the Sec_Type 114 set in Load.
        /// </summary>
        static string sType = "sec114";
        private DataOperate dop = new DataOperate();
        BackgroundWorker backgroundWorker1;
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Section being edited; stays null until Load seeds a default or a grid pick loads a saved
        /// one, and SaveCurData writes the form into it in place.
        /// </summary>
        SecOriData curSec;
        /// <summary>
        /// Text of the last successful computation, kept for llbBook_Click; stays empty until
        /// CommandCal gets as far as OutText.
        /// </summary>
        private string result = "";
        public TenSidesTwoAngleSteel()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, TenSidesTwoAngleSteel.sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, TenSidesTwoAngleSteel.sType, this, DownNameColumn, VisitNetColumn);
        }


        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load and fills dgSaveData with the locally
            // stored records of this kind; the completion handler is empty.
            dop.LoadLocalData(this.dgSaveData, TenSidesTwoAngleSteel.sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {

            // A parse failure in SaveCurData shows a tip and leaves the window open without
            // publishing anything.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Builds computed section data from curSec and publishes it through
            // AppContext.SectionData before the window closes.
            SecData temS = new SecData();
            temS.OriData = new SecOriData(curSec);
            temS.sec_Comp();
            temS.sec_Cal();
            AppContext.SectionData = temS;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();

        }
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #region 无边框窗口移动

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the borderless window be dragged from any point whose left-button press reaches
            // the window.
            this.DragMove();
        }
        #endregion
        /// <summary>
        /// Grid margins for the two states of the extra-point panel: top 169 leaves room for the
        /// visible ucSubjoinNode, and top 2 moves the grid up when the panel is hidden.
        /// </summary>
        Thickness thickness = new Thickness(24, 169, 16, 0);
        Thickness thicknessS = new Thickness(24, 2, 16, 0);
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "") { }
        }
        //是否启用附加控制点
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Also called directly after a grid pick, with a null sender, to bring the panel and
            // grid layout in line with the checkbox state set by CheckBoxF.
            if (cbSubjoinNode.IsChecked.Value)
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                dgSaveData.Margin = thicknessS; ;
            }
        }
        #region 加载窗口（并为其他控件赋值）
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region 加载数据库的设置
            // In non-member mode (IsMember 0) the current project is labelled with this section's
            // name and the integer value of CalEnum.Section; parsing the member's own name gives
            // back that same member.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "十字等边双角钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            #endregion
            // The grid is hidden when the stored-data query returns no rows.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called here: a new thread hands it to the dispatcher, so it runs on the
            // UI thread only after this Loaded handler has returned.
            AppContext.tt = new System.Threading.Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load has run; Background priority queues Load behind
            // pending input and rendering work.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));

        }
        private void Load()
        {
            #region 面附加节点
            this.ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            this.ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            #endregion
            #region 窗口初始化和网络本地数据
            // Non-member mode saves and computes locally; member mode hides those buttons and
            // offers only btnBack1, which hands the computed section back through AppContext.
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
                btnBack1.Visibility = Visibility.Visible;
            }
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();//backgroundWorker1启动异步操作 
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            #endregion
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            if (curSec == null)
            {
                // Default component: a formed angle with b 100, t 10, r 12 and order string
                // GB_L100x10, whose original data becomes the starting curSec.
                Formed_DL d1 = new Formed_DL(100, 10, 12, "GB_L100x10");
                curSec = d1.outOriData();
                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_DL.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_DL)SecAll.cn_DL[i]).DL_name);
                }
                // Setting index 0 raises cbLibrary_SelectionChanged, which fills b, t, r and order
                // from library entry 0; the next lines then overwrite those boxes with the default
                // component's values.
                this.cbLibrary.SelectedIndex = 0;

                this.uctbb.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_b);
                this.uctbT.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_t);
                this.uctbr.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_r);
                this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).Name);
                this.ucDiffsetName.tbNumber.Text = "十字等边双角钢1";
                this.uctbA.tbNumber.Text = "20";

                // formed_Sub is still the list from outOriData here; at the end of this block it
                // is replaced with a fresh list holding only d1.
                this.tbSteelTube.Text = (curSec.formed_Sub[0] as IFormedSecData).Name;

                curSec.CombingMode = "实腹式";  //截面类型
                curSec.Sec_Type = 114;
                curSec.Type_Name = "十字等边双角钢";
                curSec.Sec_Name = "十字等边双角钢1";
                curSec.Pare_Num = 1;            //截面描述参数的个数
                curSec.Formed_Num = 2;          //组成截面构件的个数
                curSec.AnoCal_Num = 0;

                // sec_Para is recreated empty, so A has no stored value until SaveCurData writes
                // the text box value into it.
                curSec.sec_Para = new Hashtable();  //截面主尺寸
                curSec.formed_Sub = new ArrayList();//组成截面的构件
                curSec.formed_Sub.Add(d1);

                cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        #endregion
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Saving stops with a tip if the form does not parse; otherwise curSec is stored under
            // the name typed in ucDiffsetName.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            dop.SaveJieMian(curSec, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This first try only checks that the click came from a hyperlink with a URI; clicks
            // on any other part of the grid return here silently.
            try
            {
                string link = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // The row comes from the first selected cell; a row that is not a CommondEntity is
                // ignored, and an empty selection throws and ends in the error tip.
                CommondEntity c = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (c != null)
                {
                    string Capacity = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent acts on the link text for this row; only a true result reloads
                    // the section, by reading the stored record with the row's ID and rebuilding
                    // curSec from its contents.
                    if (dop.ClickEvent(dgSaveData, Capacity, sType, c, this.rtbResult))
                    {
                        CalculateData timber = AppContext.GetListX(c.ID);
                        this.curSec = new SecOriData(timber.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A is read back from sec_Para, so a stored record without an A entry
                        // throws and ends in the error tip.
                        this.uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        this.tbSteelTube.Text = (curSec.formed_Sub[0] as IFormedSecData).Name;
                        dop.CheckBoxF(curSec, this.cbSubjoinNode, ucSubjoinNode);
                        object s = null;
                        cbSubjoinNode_Click(s, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }
        }
        protected void SaveCurData()
        {
            // Name and A are written first, so a bad A string throws a FormatException after
            // Sec_Name has already changed; every caller catches it and shows a tip.
            this.curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
            this.curSec.sec_Para["A"] = Convert.ToDouble(this.uctbA.tbNumber.Text);
            // With no list entries, anoCal_P is emptied and AnoCal_Num is set to 0.
            if (this.ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each entry's text after its "-----" is taken and the pieces are joined with
                // ';'. For example, "1-----12.5,30" and "2-----0,40" become "12.5,30;0,40;".
                string point = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate
                 ("", (current, str) => current + str + ";");
                // The list is replaced before parsing, and Points is a deferred query, so a bad
                // number throws inside the foreach, leaving anoCal_P partly filled and AnoCal_Num
                // at its old value.
                curSec.anoCal_P = new ArrayList();
                string[] s = point.Split(';');
                // Pieces without a comma, such as the empty piece after the last ';', are dropped,
                // and only the first two comma parts are used: "3,4,5" gives the point (3, 4).
                var Points = from t in s
                             where t.Contains(',')
                             select t.Split(',') into o
                             select new Commond.MajorClass.section.Point(Convert.ToDouble(o[0]), Convert.ToDouble(o[1]));
                foreach (var item in Points)
                {
                    curSec.anoCal_P.Add(item);
                }
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        #region "计算"按钮事件处理程序
        private void CommandCal()
        {
            try
            {
                // Returns quietly if no section exists; any later failure, such as an unparsable
                // field, no selected unit or a compute error, ends in the same tip.
                if (curSec == null) return;
                SaveCurData();
                SecData secS = new SecData();
                secS.OriData = new SecOriData(curSec);
                secS.sec_Comp();
                secS.sec_Cal();

                // The unit is the text of the selected ComboBoxItem and decides how OutText
                // formats the result.
                ComboBoxItem cbi = this.cbUnit.SelectedValue as ComboBoxItem;
                result = secS.OutText(cbi.Content.ToString());
                // The result text is turned into a FlowDocument and shown read-only with a
                // vertical scroll bar.
                System.Windows.Documents.FlowDocument flowDoc = usua.res_doc.textcon(result, this.rtbResult);
                (this.rtbResult).VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = flowDoc;
                (this.rtbResult).IsReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        #endregion
        #region 备注保存参数
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses curSec as last written by SaveCurData, not the current form, together with the
            // last computed text, which is empty if nothing has been computed.
            string t = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.curSec.Sec_Name, t, TenSidesTwoAngleSteel.sType);
        }
        #endregion
        #region cb事件控制
        /// <summary>
        /// Set to 1 by the compute button; until then unit changes do not compute, and afterwards
        /// each change recomputes with the new unit.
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
                // b, t and r come from the library entry at the same index as the combo item. The
                // order string is the text between the first two double quotes of the item, e.g.
                // a"b"c gives b; an item with no quote throws after b, t and r are set, and the
                // order box keeps its old text.
                if (cbLibrary.SelectedIndex > -1)
                {
                    this.uctbb.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_b);
                    this.uctbT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_t);
                    this.uctbr.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_r);
                    string strName = this.cbLibrary.SelectedItem.ToString();
                    var str = strName.Split('"');
                    this.uctbOrder.tbNumber.Text = str[1];
                }
            }
            catch (Exception)
            { }
        }
        #endregion
        #region "计算"按钮事件处理程序
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // flag is set even when CommandCal failed, so later unit changes retry the
            // computation.
            flag = 1;
        }
        #endregion
        #region 设置界面数据
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows the angle picker canvas with a one-second fade-in whenever the steel text box
            // gets focus.
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = 0;
            animation.To = 1;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animation);
        }
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = 1;
            animation.To = 0;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animation);
            // The canvas is hidden only after the one-second fade-out, when the timer ticks and
            // myEventHandler hides it and stops the timer.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
            string numbering = Convert.ToString(this.uctbOrder.tbNumber.Text);
            double b, t, r;
            // The fade-out and timer start before parsing, so a bad b, t or r still closes the
            // picker but keeps the previous component in curSec.
            try
            {
                b = Convert.ToDouble(this.uctbb.tbNumber.Text);
                t = Convert.ToDouble(this.uctbT.tbNumber.Text);
                r = Convert.ToDouble(this.uctbr.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Only the first component of curSec is replaced, built from the picker's b, t, r and
            // order text; the steel text box then shows that order string.
            curSec.formed_Sub[0] = new Formed_DL(b, t, r, numbering);
            this.tbSteelTube.Text = numbering;
        }
        void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();

        }
        #endregion

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("十字等边双角钢");
        }
    }
}
