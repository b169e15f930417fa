/*
 * Defines a three-limb lattice column section made of round steel tubes, computes its properties
 * and shows the result text. Input controls are read into the shared curSec by SaveCurData. A new
 * SecData then runs sec_Comp and sec_Cal, and the output is rendered into rtbResult or, in member
 * mode, published through AppContext.SectionData before the window closes. Saved sections appear
 * in dgSaveData through DataOperate, and clicking one replaces curSec. curSec is first filled in
 * Load, which a helper thread started in Window_Loaded marshals onto the UI dispatcher.
 */
using static Commond.MajorClass.section;
using Commond.UserContorl;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// ThreeLimbPipe.xaml 的交互逻辑
    /// </summary>
    public partial class ThreeLimbPipe : Window
    {
        /// <summary>
        /// Shared working section. Load seeds it, dgSaveData_Click replaces it, and SaveCurData and
        /// btnBack_Click write into it. CommandCal returns early while it is null.
        /// </summary>
        SecOriData curSec;  //当前截面
        BackgroundWorker backgroundWorker1;//后台作业
        DispatcherTimer timer = new DispatcherTimer();
        DataOperate dop = new DataOperate();//数据操作方法
        /// <summary>
        /// Output text of the most recent CommandCal run, later passed to llbBook_Click. It stays
        /// empty until a calculation succeeds.
        /// </summary>
        string result = "";
        /// <summary>
        /// "1" makes the tube picker write formed_Sub[0] and tbSteelTube, and "0" makes it write
        /// formed_Sub[1] and tbSteelTube2. tbSteelTube_GotFocus sets it and btnBack_Click resets
        /// it.
        /// </summary>
        string IsTextBox = "1";
        /// <summary>
        /// Stays 0 until btnSetionCal_Click has run once. From then on, changing cbUnit
        /// recalculates.
        /// </summary>
        int flag;

        /// <summary>
        /// Grid margin when ucSubjoinNode is shown: the grid moves down 165 to leave room for the
        /// node panel; thicknessS is the 2-unit margin used when it is hidden.
        /// </summary>
        Thickness thickness = new Thickness(18, 165, 22, 0);
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        /// <summary>
        /// Section-type key passed to every DataOperate call, so saves and listings stay within
        /// this section kind.
        /// </summary>
        static string sType = "sec301";
        /// <summary>
        /// Hides the node panel, picks buttons by membership, starts the background load of saved
        /// data, wires the data-source buttons and loads ads. Load later repeats these same steps
        /// on the dispatcher.
        /// </summary>
        public ThreeLimbPipe()
        {
            InitializeComponent();
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            // Non-members (IsMember == 0) get save and calculate. Members get only btnBack1, which
            // returns the section to the caller.
            if (AppContext.IsMember == 0)
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Visible;
                btnSetionCal.Visibility = System.Windows.Visibility.Visible;
                btnBack1.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Collapsed;
                btnSetionCal.Visibility = System.Windows.Visibility.Collapsed;
                btnBack1.Visibility = System.Windows.Visibility.Visible;
            }
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
        }

        #region 调取数据
        /// <summary>
        /// Both data-source buttons hand the same buttons, grid, key, window and columns to
        /// DataOperate, differing only in which method is called.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// Runs on a thread-pool thread started by RunWorkerAsync. The completion handler does
        /// nothing.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        #endregion

        /// <summary>
        /// Member path. On bad input it shows a tip and stays open. Otherwise it builds a SecData
        /// from curSec, runs sec_Comp before sec_Cal, stores it in AppContext.SectionData, sets
        /// db.Name to the section name and closes.
        /// </summary>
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
            SecData sao = new SecData();
            sao.OriData = new SecOriData(curSec);
            sao.sec_Comp();
            sao.sec_Cal();
            AppContext.SectionData = sao;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>
        /// Lets the borderless window be dragged by a left press anywhere that reaches this
        /// handler.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the extra-node panel and moves the grid to match. dgSaveData_Click also
        /// calls it with a null sender to sync the layout after CheckBoxF sets the box.
        /// </summary>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            if (cbSubjoinNode.IsChecked.Value)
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
        #region  数据逻辑、响应函数
        /// <summary>
        /// In non-member mode, names the current project and sets its Type to the integer value of
        /// CalEnum.Section. It fills the grid from AppContext, hiding it when empty, and then
        /// starts the helper thread.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "三肢钢管柱";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Collapsed;
            }

            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();

        }
        /// <summary>
        /// Invoke at Background priority runs Load on the UI thread only after higher-priority
        /// dispatcher work such as layout. It blocks this thread until Load returns.
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new  AppContext.DoTask(Load));
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            if (AppContext.IsMember == 0)
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Visible;
                btnSetionCal.Visibility = System.Windows.Visibility.Visible;
                btnBack1.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Collapsed;
                btnSetionCal.Visibility = System.Windows.Visibility.Collapsed;
                btnBack1.Visibility = System.Windows.Visibility.Visible;
            }
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Aborts the helper thread, which is still blocked inside Dispatcher.Invoke waiting
            // for this method.
            AppContext.tt.Abort();
            // Seeds defaults only when no section exists yet, so a section already in curSec is
            // not overwritten.
            if (curSec == null)
            {
                // Default tube: diameter 102, wall thickness 3.5.
                Formed_O std = new Formed_O(102, 3.5, "GB_DW102x3.5");
                curSec = std.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_O.Count; i++)//初始化钢管库 
                {
                    cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                }
                // Selecting index 0 raises cbLibrary_SelectionChanged, which fills the D, T and
                // order boxes from the first library entry. The next three lines then overwrite
                // them with formed_Sub[0] of the outOriData result.
                cbLibrary.SelectedIndex = 0;
                uctbD.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_d);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_t);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).Name);
                ucDiffsetName.tbNumber.Text = "三肢钢管柱1";
                uctbh.tbNumber.Text = "150";
                uctbb.tbNumber.Text = "150";
                tbSteelTube.Text = ((Formed_O)curSec.formed_Sub[0]).Name;


                // Metadata for a type-301 section. sec_Para is replaced by an empty table, so H
                // and B exist only after SaveCurData writes them.
                curSec.CombingMode = "三肢格构式";
                curSec.Sec_Type = 301;
                curSec.Type_Name = "三肢圆管";
                curSec.Sec_Name = "\"三肢圆管\"";
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();

                // Both slots hold the same std instance. btnBack_Click assigns a new Formed_O to a
                // slot rather than editing it, so the two limbs never change each other.
                curSec.formed_Sub.Add(std);
                curSec.formed_Sub.Add(std);

                tbSteelTube2.Text = ((Formed_O)curSec.formed_Sub[1]).Name;
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }

        }

        /// <summary>
        /// Reads the inputs first. On a parse failure it shows the tip and saves nothing; otherwise
        /// it saves under the name typed in ucDiffsetName.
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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>
        /// The first try only proves the click came from a Hyperlink with a NavigateUri. Any other
        /// source fails the cast or dereference and returns silently.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (((System.Windows.Documents.Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString != "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Uses the row of the first selected cell. The link's string decides, inside
                // ClickEvent, whether the row is loaded.
                Commond.Entity.CommondEntity entity = dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (entity != null)
                {
                    string isTrue = ((System.Windows.Documents.Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, isTrue, sType, entity, rtbResult))
                    {
                        CalculateData calData = AppContext.GetListX(entity.ID);
                        // Rebuilds curSec from the stored contents of the record with that ID,
                        // then refills the name, H, B and both tube names from it.
                        curSec = new Commond.MajorClass.section.SecOriData(calData.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A Hashtable returns null for a missing key, so a record without H or B
                        // throws here and the catch shows "错误".
                        uctbh.tbNumber.Text = curSec.sec_Para[("H")].ToString();
                        uctbb.tbNumber.Text = curSec.sec_Para[("B")].ToString();
                        tbSteelTube.Text = ((Formed_O)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((Formed_O)curSec.formed_Sub[1]).Name;

                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);

                        object sd = null;
                        cbSubjoinNode_Click(sd, new RoutedEventArgs());

                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }
        }
        /// <summary>
        /// Throws on a non-numeric H, B or point coordinate. Every caller catches the exception and
        /// shows a tip.
        /// </summary>
        protected void SaveCurData()//保存设置参数前，读取当前界面上数据
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para[("H")] = Convert.ToDouble(uctbh.tbNumber.Text);
            curSec.sec_Para[("B")] = Convert.ToDouble(uctbb.tbNumber.Text);

            //新增节点
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example, "1-----10,20" and "2-----30,40" become "10,20;30,40;".
                string getPonit = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");
                // If an entry lacks "-----", IndexOf gives -1 and the substring starts at index 4
                // (-1 + 5), dropping the first four characters.
                curSec.anoCal_P = new ArrayList();
                string[] strr = getPonit.Split(';');
                // Pieces without a comma are skipped, including the empty one after the final ';'.
                // Only the first two comma fields are parsed, so "10,20,5" gives the point (10,
                // 20).
                foreach (var point in strr.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(point);
                }
                // AnoCal_Num is kept equal to the point count. An empty list clears the points and
                // count.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        /// <summary>
        /// Returns silently with no section. It reads the inputs, computes, and formats the output
        /// in the unit chosen in cbUnit, shown read-only. Parse errors, or no unit item selected
        /// (null typeItem), end in the tip.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData sao = new SecData();
                sao.OriData = new SecOriData(curSec);
                sao.sec_Comp();
                sao.sec_Cal();
                ComboBoxItem typeItem = cbUnit.SelectedValue as ComboBoxItem;
                result = sao.OutText(typeItem.Content.ToString());
                FlowDocument f = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = f;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
        }
        /// <summary>
        /// Sends the last result text, label1's caption, the section name and the string from the
        /// one-argument SaveJieMian. result is empty if no calculation has run.
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string str = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, str, sType);

        }

        #endregion
        /// <summary>
        /// The flag keeps unit changes from computing before the user has pressed calculate once.
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }
        /// <summary>
        /// Relies on the combo items being in the same order as SecAll.cn_O. The order code is the
        /// text between the first two double quotes, so a"b"c gives b. A name with no quote has no
        /// order[1] and throws.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[cbLibrary.SelectedIndex]).O_d);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[cbLibrary.SelectedIndex]).O_t);
                string strOrder = cbLibrary.SelectedItem.ToString();
                string[] order = strOrder.Split('\"');
                uctbOrder.tbNumber.Text = order[1];
            }
        }
        /// <summary>
        /// Checks the geometry before computing. With both tubes at d = 102, B must be at least 102
        /// and H at least 51 + 51 = 102, so the default 150 × 150 passes.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            double B;
            double H;
            if (!double.TryParse(uctbb.tbNumber.Text, out B) || !double.TryParse(uctbh.tbNumber.Text, out H))
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            double d1 = ((Formed_O)curSec.formed_Sub[0]).O_d;
            double d2 = ((Formed_O)curSec.formed_Sub[1]).O_d;
            if (d1 > B)
            {
                MessageLanguage.XWShowTips("B小于钢管一直径，请检查截面数据！");
                return;
            }
            if (d1 / 2 + d2 / 2 > H)
            {
                MessageLanguage.XWShowTips("H小于钢管一半径加钢管二半径，请检查截面数据！");
                return;
            }
            CommandCal();
            // Set after CommandCal even if it showed an error, so later unit changes still
            // recalculate.
            flag = 1;
        }

        /// <summary>
        /// Shared by both tube boxes: any box not named tbSteelTube counts as the second tube. The
        /// picker canvas then fades in over one second.
        /// </summary>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Name != "tbSteelTube")
            {
                IsTextBox = "0";
            }
            else
            {
                IsTextBox = "1";
            }
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = TimeSpan.FromSeconds(1.0);
            canvasSteel.BeginAnimation(OpacityProperty, da);
        }

        /// <summary>
        /// Fades the picker out over one second and starts a 1000 ms timer that collapses it once
        /// the fade ends. If D or T is not numeric, neither slot changes and IsTextBox keeps its
        /// value.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1.0);
            canvasSteel.BeginAnimation(OpacityProperty, da);

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler;
            timer.Start();

            double D;
            double T;
            if (!double.TryParse(uctbD.tbNumber.Text, out D) || !double.TryParse(uctbT.tbNumber.Text, out T))
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string Order = Convert.ToString(uctbOrder.tbNumber.Text);
            if (IsTextBox == "1")
            {
                curSec.formed_Sub[0] = new Formed_O(D, T, Order);
                tbSteelTube.Text = Order;
            }
            else
            {
                curSec.formed_Sub[1] = new Formed_O(D, T, Order);
                tbSteelTube2.Text = Order;
            }
            // Resets so the next pick defaults to the first tube unless the second box takes focus
            // again.
            IsTextBox = "1";
        }

        /// <summary>
        /// Stopping here makes the timer fire once per start.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Collapsed;
            timer.Stop();
        }

        /// <summary>
        /// Creates a CommondWebBrowser for the three-limb round-tube lattice column topic; the
        /// instance is not stored.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser cwb = new CommondWebBrowser("三肢圆管格构柱");
        }
    }
}
