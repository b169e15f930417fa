/*
 * A WPF window for editing a strengthened H section: a base profile (welded H, rolled H or I-beam,
 * picked from a library or typed in) plus four plate values B3, B4, T3, T4 and an optional list of
 * checkpoints, all gathered into curSec. Window_Loaded fills the saved-data grid and starts a
 * thread whose only job is to dispatch Load onto the UI thread. Load sets up buttons, starts the
 * background load of local data and, if no section is loaded yet, fills curSec and the boxes with
 * defaults. LoadData moves profile values between the library, the boxes and curSec.formed_Sub[0],
 * and SaveCurData copies the plates and checkpoints into curSec. CommandCal then computes and
 * shows the text result; in member mode the back button instead hands the computed SecData to
 * AppContext.SectionData and closes the window.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Commond.Entity;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Commond.MajorClass;
using System.Linq;
using System.Threading;
using static Commond.MajorClass.section;
using System.Windows.Threading;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// StrengthenHSection.xaml 的交互逻辑
    /// </summary>
    public partial class StrengthenHSection : Window
    {
        /// <summary>
        /// Created and started in Load; its DoWork handler loads the local saved data off the UI
        /// thread.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Last output text from CommandCal; llbBook_Click passes it on, so it stays empty until a
        /// calculation has succeeded.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Section being edited. Load gives it defaults when it is null, dgSaveData_Click replaces
        /// it with a saved one, and SaveCurData and LoadData write the typed values into it.
        /// </summary>
        private SecOriData curSec;
        /// <summary>
        /// Identifies this section type in the DataOperate and AppContext calls that list, load,
        /// save and publish data.
        /// </summary>
        private static string sType = "sec102";
        /// <summary>
        /// Stays 0 until the Calculate button has been clicked once; after that, a unit change
        /// recalculates.
        /// </summary>
        int flag;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Shared by the type-change fade and the picker's back button; each adds its own Tick
        /// handler, and that handler removes itself and stops the timer after one tick.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Grid margin while the checkpoint panel is shown: the grid is pushed 165 down to make
        /// room for it.
        /// </summary>
        private Thickness thickness = new Thickness(16, 165, 22, 0);
        /// <summary>
        /// Grid margin while the checkpoint panel is collapsed.
        /// </summary>
        private Thickness thicknessS = new Thickness(16, 2, 22, 0);

        #region Init
        /// <summary>
        /// 构造函数
        /// </summary>
        public StrengthenHSection()
        {
            this.InitializeComponent();

        }
        /// <summary>
        /// 从本地调取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // DataOperate gets both buttons, the grid and its two columns so it can switch the
            // grid to the local list.
            dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        /// <summary>
        /// 从网上调取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the grid and window are passed so DataOperate can fill
            // the grid.
            dop.LoadLocalData(this.dgSaveData, sType, this);
        }
        /// <summary>
        /// Nothing is done when the background load completes.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging anywhere with the left button.
            DragMove();
        }
        #endregion
        //返回按钮
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {

            // SaveCurData throws when a plate box is not a number; the tip is shown and the window
            // stays open with nothing handed back.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The same comp-then-cal order as in CommandCal, so the caller receives a fully
            // computed section.
            SecData OriData = new SecData();
            OriData.OriData = new SecOriData(curSec);
            OriData.sec_Comp();
            OriData.sec_Cal();
            AppContext.SectionData = OriData;
            // The handler is attached before Name is set, so the property change raised by that
            // assignment reaches it.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();

        }
        /// <summary>
        /// Empty handler; it only subscribes to the change of AppContext.db.
        /// </summary>
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e) { }



        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // When checked, the checkpoint panel is shown and the grid is moved down below it;
            // otherwise the panel collapses and the grid moves back up.
            if (this.cbSubjoinNode.IsChecked.Value)
            {
                this.ucSubjoinNode.Visibility = Visibility.Visible;
                this.dgSaveData.Margin = thickness;
            }
            else {
                this.ucSubjoinNode.Visibility = Visibility.Collapsed;
                this.dgSaveData.Margin = thicknessS;
            }
        }

        #region  创建或查看截面操作
        /// <summary>
        /// 加载增强截面及网加载已保存的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsMember 0 is the standalone mode: the current project entity is named after this
            // section and typed as a section calculation.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "增强H型截面";
                // Parsing the enum's own name gives back CalEnum.Section, stored as its integer
                // value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            // The grid is hidden when there are no saved items to list.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Collapsed;
            }
            // This thread does no work itself; Start1 hands Load to the UI dispatcher.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();//启动线程
        }

        private void Start1()
        {
            // Background priority runs Load only after pending higher-priority dispatcher work
            // such as layout and rendering. Invoke blocks this thread until Load returns.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            this.ucSubjoinNode.Visibility = Visibility.Collapsed;
            this.dgSaveData.Margin = thicknessS;
            // The handler attached here is empty.
            this.ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            // Standalone mode shows Save and Calculate and hides Back. Member mode does the
            // reverse, so the window is used to pick a section that btnBack1 returns to the
            // caller.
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
            #region 加载数据
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += this.BackgroundWorker1_DoWork;
            this.backgroundWorker1.RunWorkerCompleted += this.BackgroundWorker1_RunWorkerCompleted;
            this.backgroundWorker1.RunWorkerAsync();

            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            #endregion
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();//终止上一个线程
            // Defaults apply only when no section has been loaded. Sec_Type 102 matches "sec102"
            // in sType, and Pare_Num 4 matches the four sec_Para keys B3, B4, T3 and T4 that
            // SaveCurData writes.
            if (curSec == null)
            {
                curSec = new SecOriData();
                this.ucDiffsetName.tbNumber.Text = ("增强H型截面1");
                this.uctbB3.tbNumber.Text = ("300");
                this.uctbB4.tbNumber.Text = ("200");
                this.uctbT3.tbNumber.Text = ("12");
                this.uctbT4.tbNumber.Text = ("12");
                curSec.CombingMode = ("实腹式");
                curSec.Sec_Type = 102;
                curSec.Type_Name = ("增强H型");
                curSec.Sec_Name = ("增强H型1");
                curSec.Pare_Num = 4;
                curSec.Formed_Num = 0;
                curSec.AnoCal_Num = 0;
                // Left empty here; SaveCurData adds the four plate entries, and dgSaveData_Click
                // reads them from loaded sections.
                curSec.sec_Para = new System.Collections.Hashtable();
                curSec.formed_Sub = new System.Collections.ArrayList();
                // formed_Sub needs an element at index 0 before LoadData can assign formed_Sub[0];
                // the ArrayList indexer cannot set an index that does not exist yet.
                Formed_HH nd = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                curSec.formed_Sub.Add(nd);
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Collapsed;
                this.dgSaveData.Margin = thicknessS;
                // Fills the welded H library list and boxes, and stores the selected profile.
                this.LoadData(0);

            }
        }
        #endregion
        /// <summary>
        /// Returns the text between the first and second double quote; for example
        /// "\"GB_H1000x400x14x20\"" gives GB_H1000x400x14x20. A string with no quote throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string ClearChar(string str)
        {
            string str1 = "";
            string[] temp;
            temp = str.Split('\"');
            str1 = temp[1];
            return str1;
        }
        /// <summary>
        /// With isSave false, fills the boxes for the section type at index from the library (0
        /// welded H, 1 rolled H, any other I-beam) and stores that profile in formed_Sub[0]. With
        /// isSave true, builds formed_Sub[0] from the typed values; a non-numeric box throws
        /// FormatException for the caller to handle.
        /// </summary>
        private void LoadData(int index, bool isSave = false)
        {
            // Stays "" when the library list has no selection, so nothing is stored and
            // tbSteelTube is cleared.
            string str = "";
            if (!isSave)
            {
                // Called on every non-save call before any list is read.
                SecAll.getSec();
                if (index == 0)
                {
                    // Each library list is filled only once. On that first fill a default profile
                    // is also stored in formed_Sub[0] and the first entry is selected.
                    if (this.cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            this.cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                        }
                        ((SecOriData)curSec).formed_Sub[0] = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                        this.cbLibrary.SelectedIndex = 0;
                    }
                    // The boxes are filled from the library entry with the same index as the list
                    // selection, since the list items were added in library order.
                    if (this.cbLibrary.SelectedIndex > -1)
                    {
                        str = ClearChar(this.cbLibrary.SelectedItem.ToString());//去掉明细库单元名称左右两边的“”
                        this.uctbHOrder.tbNumber.Text = str;
                        this.uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_h);
                        this.uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b1);
                        this.uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b2);
                        this.uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tw);
                        this.uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf1);
                        this.uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1)
                {
                    // Same pattern for rolled H: fill once, store a default profile, select the
                    // first entry, then copy the entry's values.
                    if (this.cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            this.cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                        }
                        ((SecOriData)curSec).formed_Sub[0] = new Formed_H(148, 100, 9, 6, 13, "GB_HM150x100x6x9");
                        this.cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (this.cbRotHLibrary.SelectedIndex > -1)
                    {
                        this.uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_h);
                        this.uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_b);
                        this.uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_t);
                        this.uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_tw);
                        this.uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_r);
                        str = ClearChar(this.cbRotHLibrary.SelectedItem.ToString());//去掉明细库单元名称左右两边的“”
                        this.uctbRotHOrder.tbNumber.Text = str;
                    }
                }
                else
                {
                    // Any index other than 0 or 1 is treated as an I-beam.
                    if (this.cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
                        {
                            this.cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                        }
                        ((SecOriData)curSec).formed_Sub[0] = new Formed_I(100, 68, 7.6, 4.5, 6.5, 3.3, "GB_I10");
                        this.cbILibrary.SelectedIndex = 0;
                    }
                       
                    if (this.cbILibrary.SelectedIndex > -1)
                    {
                        this.uctbIh.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_h);
                        this.uctbIb.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_b);
                        this.uctbIT.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_t);
                        this.uctbITw.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_tw);
                        this.uctbIR.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_r);
                        this.uctbIR1.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[this.cbILibrary.SelectedIndex]).I_r1);
                        str = ClearChar(this.cbILibrary.SelectedItem.ToString());//去掉明细库单元名称左右两边的“”
                        this.uctbIOrder.tbNumber.Text = str;
                    }
                }

                // The shown profile is stored unless it already is, so after a type change or
                // the first fill the calculation uses the profile the name box shows.
                if (str != "" && ((IFormedSecData)curSec.formed_Sub[0]).Name != str)
                    this.LoadData(index, true);
            }
            if (isSave)
            {
                if (index == 0)
                {
                    double h = Convert.ToDouble(this.uctbWeldh.tbNumber.Text);
                    double B1 = Convert.ToDouble(this.uctbWeldB1.tbNumber.Text);
                    double B2 = Convert.ToDouble(this.uctbWeldB2.tbNumber.Text);
                    double Tw = Convert.ToDouble(this.uctbWeldTw.tbNumber.Text);
                    double Tf1 = Convert.ToDouble(this.uctbWeldTF1.tbNumber.Text);
                    double Tf2 = Convert.ToDouble(this.uctbWeldTF2.tbNumber.Text);
                    str = (this.uctbHOrder.tbNumber.Text).ToString();
                    // The selected index of cbType becomes the seventh constructor argument; it is
                    // -1 when nothing is selected.
                    double type = Convert.ToDouble(this.cbType.SelectedIndex);
                    ((SecOriData)curSec).formed_Sub[0] = new Formed_HH(h, B1, B2, Tw, Tf1, Tf2, type, str);
                }
                else if (index == 1)
                {
                    double h = Convert.ToDouble(this.uctbRotH.tbNumber.Text);
                    double B = Convert.ToDouble(this.uctbRotb.tbNumber.Text);
                    double T = Convert.ToDouble(this.uctbRotT.tbNumber.Text);
                    double Tw = Convert.ToDouble(this.uctbRotTw.tbNumber.Text);
                    double R = Convert.ToDouble(this.uctbRotR.tbNumber.Text);
                    str = (this.uctbRotHOrder.tbNumber.Text).ToString();
                    ((SecOriData)curSec).formed_Sub[0] = new Formed_H(h, B, T, Tw, R, str);
                }
                else
                {
                    double h = Convert.ToDouble(this.uctbIh.tbNumber.Text);
                    double B = Convert.ToDouble(this.uctbIb.tbNumber.Text);
                    double T = Convert.ToDouble(this.uctbIT.tbNumber.Text);
                    double Tw = Convert.ToDouble(this.uctbITw.tbNumber.Text);
                    double R = Convert.ToDouble(this.uctbIR.tbNumber.Text);
                    double R1 = Convert.ToDouble(this.uctbIR1.tbNumber.Text);
                    str = (this.uctbIOrder.tbNumber.Text).ToString();
                    ((SecOriData)curSec).formed_Sub[0] = new Formed_I(h, B, T, Tw, R, R1, str);
                }
            }
            // Shows the name of the profile just filled or saved (or "" as above) in the box that
            // opens the picker.
            this.tbSteelTube.Text = str;
        }
        #region 选择类型
        /// <summary>
        /// Returns early while cbLibrary is still unassigned, as when the event fires during
        /// InitializeComponent.
        /// </summary>
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbLibrary == null)
            {
                return;
            }

            // All three picker canvases fade out over one second; the timer's single tick at 1000
            // ms then runs CloseAllEventHandler, which opens the canvas for the new type.
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1.0);
            this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, da);
            this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, da);
            this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, da);


            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // A new handler is added on each change and removed inside the handler, so it runs
            // once per change.
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }
        #endregion

        //保存增强截面
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A non-numeric plate box aborts the save with a tip.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Saved under the name typed in ucDiffsetName.
            dop.SaveJieMian(curSec, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
        //加载保存的数据
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks whose source is a Hyperlink with a NavigateUri continue; any other
                // source throws here and the click is ignored.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }


            try
            {
                // SelectedCells[0] throws when no cell is selected; the catch below reports it as
                // an error.
                CommondEntity ce = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (ce != null)
                {
                    string name = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent decides, from the link text, whether the row should be loaded
                    // into the form.
                    if (dop.ClickEvent(this.dgSaveData, name, sType, ce,rtbResult))
                    {

                        // The stored contents rebuild curSec. A saved section without one of the
                        // four sec_Para keys gives null, and ToString then throws into the error
                        // tip.
                        CalculateData cd = AppContext.GetListX(ce.ID);
                        curSec = new SecOriData(cd.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = (curSec.Sec_Name);
                        this.uctbB3.tbNumber.Text = (curSec.sec_Para["B3"].ToString());
                        this.uctbB4.tbNumber.Text = (curSec.sec_Para["B4"].ToString());
                        this.uctbT3.tbNumber.Text = (curSec.sec_Para["T3"].ToString());
                        this.uctbT4.tbNumber.Text = (curSec.sec_Para["T4"].ToString());
                        this.tbSteelTube.Text = ((curSec.formed_Sub[0] as IFormedSecData).Name);
                        // CheckBoxF sets the checkbox and panel from the loaded section; calling
                        // the click handler then applies the matching visibility and grid margin.
                        dop.CheckBoxF(curSec, this.cbSubjoinNode, this.ucSubjoinNode);
                        object o = null;
                        cbSubjoinNode_Click(o, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        #region 计算验证本地保存功能

        /// <summary>
        /// Writes the name and then each plate value in turn. A bad box throws partway, leaving the
        /// earlier entries already updated; every caller catches this.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["B3"] = Convert.ToDouble(this.uctbB3.tbNumber.Text);
            curSec.sec_Para["B4"] = Convert.ToDouble(this.uctbB4.tbNumber.Text);
            curSec.sec_Para["T3"] = Convert.ToDouble(this.uctbT3.tbNumber.Text);
            curSec.sec_Para["T4"] = Convert.ToDouble(this.uctbT4.tbNumber.Text);

            // With no checkpoints listed, anoCal_P and AnoCal_Num are cleared.
            if (this.ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after its "-----", and the parts are joined
                // with ';'. For example "P1-----10,20" and "P2-----5,8" give "10,20;5,8;".
                string str = this.ucSubjoinNode.lbData.Items.Cast<String>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str1) => current + str1 + ";");
                curSec.anoCal_P = new System.Collections.ArrayList();
                // The trailing ';' leaves an empty last piece. The Contains(',') filter drops it
                // and any piece without a comma, so "10,20;5,8;" yields two points, and text after
                // a second comma is ignored.
                string[] b = str.Split(';');
                foreach (Commond.MajorClass.section.Point p in b.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(p);
                }
                // Kept equal to the number of points actually parsed.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new System.Collections.ArrayList();
                curSec.AnoCal_Num = 0;
            }


        }
        #endregion
        #region 截面计算
        /// <summary>
        /// 计算功能
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // Nothing is calculated until Load has created curSec.
                if (curSec == null)
                {
                    return;
                }
                else
                {
                    SaveCurData();
                    SecData OriData = new SecData();
                    OriData.OriData = new SecOriData(curSec);
                    OriData.sec_Comp();
                    OriData.sec_Cal();
                    // The unit text comes from the selected ComboBoxItem. If the selection is not
                    // a ComboBoxItem, cbi1 is null and the resulting exception ends in the input
                    // tip.
                    ComboBoxItem cbi1 = this.cbUnit.SelectedValue as ComboBoxItem;
                    result = OriData.OutText(cbi1.Content.ToString());
                    // The result text is turned into a FlowDocument for the rich text box, which
                    // is then made read-only.
                    System.Windows.Documents.FlowDocument Fd = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                    rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                    rtbResult.Document = Fd;
                    rtbResult.IsReadOnly = true;
                }

            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        #endregion
        /// <summary>
        /// 在线制表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The one-argument SaveJieMian returns the section as text for the online table, along
            // with the last result and the section name.
            string strTestData = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, strTestData, sType);
        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Before the first Calculate click, a unit change only changes the selection.
            if (flag == 1)
            {
                CommandCal();
            }
        }
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new library pick refills the boxes; LoadData then stores the new profile, since
            // its name differs from the stored one.
            this.LoadData(this.cbSectionType.SelectedIndex);
        }
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // flag is set even when CommandCal failed, so later unit changes retry the
            // calculation.
            CommandCal();
            flag = 1;
        }
        #region 片段增强截面截面
        /// <summary>
        /// 点击增强截面按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing the profile box opens the picker for the current section type.
            show();
        }

        /// <summary>
        /// 选择截面类型显示
        /// </summary>
        private void show()
        {
            // Fades in only the canvas for the selected type: 0 welded H, 1 rolled H, any other
            // I-beam.
            DoubleAnimation da1 = new DoubleAnimation();
            da1.From = 0;
            da1.To = 1;
            da1.Duration = TimeSpan.FromSeconds(1.0);
            if (cbSectionType.SelectedIndex == 0)
            {
                this.canvasHSteel.Visibility = Visibility.Visible;
                this.canvasHSteel.BeginAnimation(Grid.OpacityProperty, da1);
            }
            else if (cbSectionType.SelectedIndex == 1)
            {
                this.canvasRotHSteel.Visibility = Visibility.Visible;
                this.canvasRotHSteel.BeginAnimation(Grid.OpacityProperty, da1);
            }
            else
            {
                this.canvasISteel.Visibility = Visibility.Visible;
                canvasISteel.BeginAnimation(Grid.OpacityProperty, da1);
            }
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // The typed profile is stored first; a bad value shows the error and leaves the picker
            // open.
            int index = cbSectionType.SelectedIndex;
            try
            {
                this.LoadData(index, true);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }
            // After the fade-out, the timer's tick runs myEventHandler, which hides this canvas.
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1.0);
            if (index == 0)
            {
                canvasHSteel.BeginAnimation(Grid.OpacityProperty, da);
            }
            else if (index == 1)
            {
                canvasRotHSteel.BeginAnimation(Grid.OpacityProperty, da);
            }
            else
            {
                canvasISteel.BeginAnimation(Grid.OpacityProperty, da);
            }
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }

        /// <summary>
        /// 关闭增强截面选择定时器
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            // A new delegate to the same method on the same instance compares equal, so this
            // removes the subscription added on the type change.
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            this.canvasHSteel.Visibility = Visibility.Collapsed;
            this.canvasRotHSteel.Visibility = Visibility.Collapsed;
            this.canvasISteel.Visibility = Visibility.Collapsed;
            timer.Stop();
            // Reopens the picker for the newly selected type, and LoadData fills it from that
            // type's library.
            show();
            this.LoadData(cbSectionType.SelectedIndex);
        }
        /// <summary>
        /// 动画效果实现
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void myEventHandler(object obj, EventArgs Args)
        {
            // Only the canvas for the current type is hidden, matching the one faded out by
            // btnBack_Click.
            timer.Tick -= new EventHandler(myEventHandler);
            int index = this.cbSectionType.SelectedIndex;
            if (index == 0)
            {
                this.canvasHSteel.Visibility = Visibility.Collapsed;
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.canvasISteel.Visibility = Visibility.Collapsed;
            }
            timer.Stop();
        }
        #endregion
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Passes this section's title to CommondWebBrowser; no reference to it is kept here.
            new CommondWebBrowser("增强H型截面");
        }

    }
}
