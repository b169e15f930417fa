/*
 * Edits one steel section: a name, the values H, B1, T and T1, one formed sub-section drawn from
 * one of three shape libraries, and optional extra points. Window_Loaded fills the saved-item
 * grid, then a short-lived thread queues Load on the dispatcher, which seeds curSec with defaults
 * and starts loading local data in the background. Save, calculate and back buttons all call
 * SaveCurData first, which parses the text boxes into curSec. Calculating builds a SecData from
 * curSec and runs sec_Comp then sec_Cal, then shows OutText in rtbResult or, when
 * AppContext.IsMember is not 0, stores it in AppContext.SectionData and closes. The three shape
 * canvases share one DispatcherTimer that runs one of two one-shot handlers a second after a fade
 * animation.
 */
namespace Commond.SubForm.Section
{
    using System;
    using AppContext = Commond.AppContext;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Commond.Entity;
    using Commond.UserContorl;
    using static Commond.MajorClass.section;
    using Point = Commond.MajorClass.section.Point;
    
    
    /// <summary>
    /// THCombinationSection
    /// </summary>
    public partial class THCombinationSection : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Key passed to every DataOperate call and to AppContext.LlbBookClick, so saved items and
        /// grid data are kept separate per section kind.
        /// </summary>
        private static string sType = "sec119";

        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Section being edited. It stays null until Load seeds defaults or a grid link loads a
        /// stored record. CommandCal returns early while it is null, and the other handlers assume
        /// it is set.
        /// </summary>
        private SecOriData curSec;

        /// <summary>
        /// One timer shared by both shape panels. Each wiring removes both Tick handlers before
        /// adding one, and each handler stops the timer, so it fires once per wiring.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Set to 1 after the first press of btnSetionCal. After that, changing the unit
        /// recalculates at once.
        /// </summary>
        private int flag;

        private DataOperate dop = new DataOperate();

        /// <summary>
        /// Text of the last successful calculation. llbBook_Click sends it on, and it is empty
        /// until CommandCal succeeds.
        /// </summary>
        private string result = "";

        /// <summary>
        /// Top margin used when the extra-node panel is shown, so the grid sits 164 units lower;
        /// thicknessS is used when the panel is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(16, 164, 24, 0);

        private Thickness thicknessS = new Thickness(16, 2, 24, 0);

        public THCombinationSection()
        {
            this.InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons and the grid columns are passed so DataOperate can switch the grid
            // between local and network saved items.
            this.dop.BtnLocalClick(btnLocal, btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            this.dop.BtnNetClick(btnLocal, btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread started in Load, loading local saved data for
            // sType into the grid.
            this.dop.LoadLocalData(this.dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData secData = new SecData();
            // The result is built from new SecOriData(curSec), not from curSec itself. sec_Comp
            // must run before sec_Cal, the same order CommandCal uses.
            secData.OriData = new SecOriData(this.curSec);
            secData.sec_Comp();
            secData.sec_Cal();
            AppContext.SectionData = secData;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(this.db_PropertyChanged);
            // Setting Name on AppContext.db after subscribing means the subscribed handler can see
            // this change.
            AppContext.db.Name = this.curSec.Sec_Name;
            base.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked.Value needs a non-null state. dgSaveData_Click calls this with a null
            // sender after syncing the box, just to apply panel visibility and grid margin.
            if (this.cbSubjoinNode.IsChecked.Value)
            {
                this.ucSubjoinNode.Visibility = Visibility.Visible;
                this.dgSaveData.Margin = this.thickness;
                return;
            }
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            this.dgSaveData.Margin = this.thicknessS;
        }

        /// <summary>
        /// Window_Loaded
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only when IsMember is 0 is the current project entity labelled. Enum.Parse on
            // CalEnum.Section's own name yields CalEnum.Section, stored as its integer value.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "TH形组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            // The grid is hidden when no saved items come back, so an empty list shows no header.
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread does no work of its own. Start1 hands Load to the UI dispatcher at
            // Background priority, so Load runs on the UI thread after higher-priority pending
            // work such as rendering.
            AppContext.tt = new Thread(new ThreadStart(this.Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load has finished on the dispatcher.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(this.Load));
        }

        private void Load()
        {
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            this.dgSaveData.Margin = this.thicknessS;
            this.ucSubjoinNode.pBtnClick += new EventHandler(this.ucSubjoinNode_pBtnClick);
            // IsMember picks the button set: 0 shows save and calculate; any other value shows
            // only btnBack1, which returns the section to the caller.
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
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Local data loading starts before the click handlers are wired and before defaults
            // are seeded, so it runs alongside the rest of Load.
            this.backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            AppContext.tt.Abort();
            // Defaults are seeded only when no section exists yet. The sub-section starts as one
            // Formed_HH, matching library index 0, and LoadData(0) then fills the library box.
            if (this.curSec == null)
            {
                this.curSec = new SecOriData();
                this.ucDiffsetName.tbNumber.Text = "TH形组合截面1";
                this.uctbH.tbNumber.Text = "1000";
                this.uctbB1.tbNumber.Text = "400";
                this.uctbT.tbNumber.Text = "14";
                this.uctbT1.tbNumber.Text = "12";
                this.curSec.CombingMode = "实腹式";
                this.curSec.Sec_Type = 119;
                this.curSec.Type_Name = "实腹TH型";
                this.curSec.Sec_Name = "实腹TH型1";
                // Pare_Num is 4, the same count as the four sec_Para keys that SaveCurData writes:
                // H, B1, T and T1.
                this.curSec.Pare_Num = 4;
                this.curSec.Formed_Num = 1;
                this.curSec.AnoCal_Num = 0;
                this.curSec.sec_Para = new Hashtable();
                this.curSec.formed_Sub = new ArrayList();
                Formed_HH item = new Formed_HH(1000.0, 400.0, 400.0, 14.0, 20.0, 20.0, 1.0, "GB_H1000x400x14x20");
                this.curSec.formed_Sub.Add(item);
                this.cbSubjoinNode.IsChecked = new bool?(false);
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                this.dgSaveData.Margin = this.thicknessS;
                this.LoadData(0, false);
            }
        }

        /// <summary>
        /// Returns the text between the first and second double quote; for a"b"c it returns b. The
        /// string must contain at least one quote, or array[1] throws IndexOutOfRangeException.
        /// </summary>
        private string ClearChar(string str)
        {
            string result = "";
            string[] array = str.Split(new char[]
            {
                '"'
            });
            result = array[1];
            return result;
        }

        /// <summary>
        /// With isSave false it moves the selected library entry into the text boxes. With isSave
        /// true it parses the text boxes into a new curSec.formed_Sub[0]. Index 0 uses Formed_HH
        /// with cn_Hh, 1 uses Formed_H with cn_H, and any other value uses Formed_I with cn_I.
        /// Either way tbSteelTube ends up with the entry name.
        /// </summary>
        private void LoadData(int index, bool isSave = false)
        {
            string text = "";
            if (!isSave)
            {
                // The library lists are refreshed through SecAll.getSec before being read by
                // index.
                SecAll.getSec();
                if (index == 0)
                {
                    // The combo box is filled only once, the first time this index is used. From
                    // then on formed_Sub[0] is reset to the default only when it holds a different
                    // shape type. Both paths select entry 0.
                    if (this.cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            this.cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                        }
                        this.curSec.formed_Sub[0] = new Formed_HH(1000.0, 400.0, 400.0, 14.0, 20.0, 20.0, 1.0, "GB_H1000x400x14x20");
                        this.cbLibrary.SelectedIndex = 0;
                    }
                    else if (this.curSec.formed_Sub[0].GetType() != typeof(Formed_HH))
                    {
                        this.curSec.formed_Sub[0] = new Formed_HH(1000.0, 400.0, 400.0, 14.0, 20.0, 20.0, 1.0, "GB_H1000x400x14x20");
                        this.cbLibrary.SelectedIndex = 0;
                    }
                    // The combo box index is used directly as an index into cn_Hh, so its item
                    // order must match the library list that filled it.
                    if (this.cbLibrary.SelectedIndex > -1)
                    {
                        text = this.ClearChar(this.cbLibrary.SelectedItem.ToString());
                        this.uctbHOrder.tbNumber.Text = text;
                        this.uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_h);
                        this.uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b1);
                        this.uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b2);
                        this.uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tw);
                        this.uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf1);
                        this.uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else
                {
                    // Same steps as index 0, using the cn_H library, Formed_H defaults and the
                    // rotated-H boxes.
                    if (index == 1)
                    {
                        if (this.cbRotHLibrary.Items.Count <= 0)
                        {
                            for (int i = 0; i < SecAll.cn_H.Count; i++)
                            {
                                this.cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                            }
                            this.curSec.formed_Sub[0] = new Formed_H(148.0, 100.0, 9.0, 6.0, 13.0, "GB_HM150x100x6x9");
                            this.cbRotHLibrary.SelectedIndex = 0;
                        }
                        else if (this.curSec.formed_Sub[0].GetType() != typeof(Formed_H))
                        {
                            this.curSec.formed_Sub[0] = new Formed_H(148.0, 100.0, 9.0, 6.0, 13.0, "GB_HM150x100x6x9");
                            this.cbRotHLibrary.SelectedIndex = 0;
                        }
                        if (this.cbRotHLibrary.SelectedIndex > -1)
                        {
                            this.uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_h);
                            this.uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_b);
                            this.uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_t);
                            this.uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_tw);
                            this.uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[this.cbRotHLibrary.SelectedIndex]).H_r);
                            text = this.ClearChar(this.cbRotHLibrary.SelectedItem.ToString());
                            this.uctbRotHOrder.tbNumber.Text = text;
                        }
                    }
                    else
                    {
                        // Fallback for any index other than 0 or 1: the cn_I library and Formed_I
                        // defaults.
                        if (this.cbILibrary.Items.Count <= 0)
                        {
                            for (int i = 0; i < SecAll.cn_I.Count; i++)
                            {
                                this.cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                            }
                            this.curSec.formed_Sub[0] = new Formed_I(100.0, 68.0, 7.6, 4.5, 6.5, 3.3, "GB_I10");
                            this.cbILibrary.SelectedIndex = 0;
                        }
                        else if (this.curSec.formed_Sub[0].GetType() != typeof(Formed_I))
                        {
                            this.curSec.formed_Sub[0] = new Formed_I(100.0, 68.0, 7.6, 4.5, 6.5, 3.3, "GB_I10");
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
                            text = this.ClearChar(this.cbILibrary.SelectedItem.ToString());
                            this.uctbIOrder.tbNumber.Text = text;
                        }
                    }
                }
            }
            if (isSave)
            {
                if (index == 0)
                {
                    double h = Convert.ToDouble(this.uctbWeldh.tbNumber.Text);
                    double b = Convert.ToDouble(this.uctbWeldB1.tbNumber.Text);
                    double b2 = Convert.ToDouble(this.uctbWeldB2.tbNumber.Text);
                    double t = Convert.ToDouble(this.uctbWeldTw.tbNumber.Text);
                    double t2 = Convert.ToDouble(this.uctbWeldTF1.tbNumber.Text);
                    double t3 = Convert.ToDouble(this.uctbWeldTF2.tbNumber.Text);
                    text = Convert.ToString(this.uctbHOrder.tbNumber.Text);
                    // The count argument is the cbType selection index as a double, so it is 0
                    // when the first entry is selected and -1 when nothing is selected.
                    double count = Convert.ToDouble(this.cbType.SelectedIndex);
                    this.curSec.formed_Sub[0] = new Formed_HH(h, b, b2, t, t2, t3, count, text);
                }
                else
                {
                    if (index == 1)
                    {
                        double h2 = Convert.ToDouble(this.uctbRotH.tbNumber.Text);
                        double b3 = Convert.ToDouble(this.uctbRotb.tbNumber.Text);
                        double t4 = Convert.ToDouble(this.uctbRotT.tbNumber.Text);
                        double t5 = Convert.ToDouble(this.uctbRotTw.tbNumber.Text);
                        double r = Convert.ToDouble(this.uctbRotR.tbNumber.Text);
                        text = Convert.ToString(this.uctbRotHOrder.tbNumber.Text);
                        this.curSec.formed_Sub[0] = new Formed_H(h2, b3, t4, t5, r, text);
                    }
                    else
                    {
                        double h3 = Convert.ToDouble(this.uctbIh.tbNumber.Text);
                        double b4 = Convert.ToDouble(this.uctbIb.tbNumber.Text);
                        double t6 = Convert.ToDouble(this.uctbIT.tbNumber.Text);
                        double t7 = Convert.ToDouble(this.uctbITw.tbNumber.Text);
                        double r2 = Convert.ToDouble(this.uctbIR.tbNumber.Text);
                        double r3 = Convert.ToDouble(this.uctbIR1.tbNumber.Text);
                        text = Convert.ToString(this.uctbIOrder.tbNumber.Text);
                        this.curSec.formed_Sub[0] = new Formed_I(h3, b4, t6, t7, r2, r3, text);
                    }
                }
            }
            // Runs in both modes. tbSteelTube stays empty if no library entry is selected when
            // loading.
            this.tbSteelTube.Text = text;
        }

        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while cbLibrary is still null, so a selection change raised before the named
            // controls are set up does nothing.
            if (this.cbLibrary == null)
            {
                return;
            }
            // One animation instance fades all three canvases from opacity 1 to 0 over one second.
            // The timer then fires after the same second.
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = new double?(1.0);
            doubleAnimation.To = new double?(0.0);
            doubleAnimation.Duration = TimeSpan.FromSeconds(1.0);
            this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            this.timer.Interval = TimeSpan.FromMilliseconds(1000.0);
            // Earlier Tick handlers are removed first, so one tick runs CloseAllEventHandler once.
            this.timer.Tick -= new EventHandler(this.CloseAllEventHandler);
            this.timer.Tick -= new EventHandler(this.myEventHandler);
            this.timer.Tick += new EventHandler(this.CloseAllEventHandler);
            this.timer.Start();
        }

        /// <summary>
        /// Parse errors from SaveCurData stop the save. Otherwise DataOperate stores curSec under
        /// the name typed in ucDiffsetName.
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            this.dop.SaveJieMian(this.curSec, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks whose source is not a Hyperlink throw on the cast and are ignored the
                // same way as links with no NavigateUri.
                if (((Hyperlink)e.OriginalSource).NavigateUri == null)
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
                // The record comes from the first selected cell's row item. Anything that is not a
                // CommondEntity is ignored.
                CommondEntity commondEntity = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    string text = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored record reloaded into the
                    // form. curSec is rebuilt from the record's Conetnts, replacing the section
                    // being edited.
                    if (this.dop.ClickEvent(this.dgSaveData, text, sType, commondEntity, this.rtbResult))
                    {
                        CalculateData listX = AppContext.GetListX(commondEntity.ID);
                        this.curSec = new SecOriData(listX.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = this.curSec.Sec_Name;
                        this.uctbH.tbNumber.Text = this.curSec.sec_Para["H"].ToString();
                        this.uctbB1.tbNumber.Text = this.curSec.sec_Para["B1"].ToString();
                        this.uctbT.tbNumber.Text = this.curSec.sec_Para["T"].ToString();
                        this.uctbT1.tbNumber.Text = this.curSec.sec_Para["T1"].ToString();
                        // The sub-section is read through Formed_O for its Name, so this works for
                        // whichever formed type was stored.
                        this.tbSteelTube.Text = ((Formed_O)this.curSec.formed_Sub[0]).Name;
                        this.dop.CheckBoxF(this.curSec, this.cbSubjoinNode, this.ucSubjoinNode);
                        this.cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while loading the record, such as a missing sec_Para key, shows one
                // generic message and leaves the fields set so far.
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// Fields are written in order, so if a later box fails to parse, the name and any earlier
        /// parameters are already updated in curSec when the exception reaches the caller.
        /// </summary>
        protected void SaveCurData()
        {
            this.curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
            this.curSec.sec_Para["H"] = Convert.ToDouble(this.uctbH.tbNumber.Text);
            this.curSec.sec_Para["B1"] = Convert.ToDouble(this.uctbB1.tbNumber.Text);
            this.curSec.sec_Para["T"] = Convert.ToDouble(this.uctbT.tbNumber.Text);
            this.curSec.sec_Para["T1"] = Convert.ToDouble(this.uctbT1.tbNumber.Text);
            // Extra points are rebuilt from the list. An empty list clears anoCal_P and
            // AnoCal_Num.
            if (this.ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example, "1-----10,20" and "2-----30,40" become "10,20;30,40;".
                string nodes = (from Node in this.ucSubjoinNode.lbData.Items.Cast<string>()
                                select Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (string current, string str) => current + str + ";");
                this.curSec.anoCal_P = new ArrayList();
                string[] array = nodes.Split(new char[]
                {
                    ';'
                });
                // Only pieces that contain a comma become points, which drops the empty piece
                // after the trailing ';'. Each piece gives Point(first, second), so "10,20"
                // becomes (10, 20), and any further comma-separated parts are ignored.
                foreach (Point current in from s in array
                                          where s.Contains(',')
                                          select s.Split(new char[]
                                          {
                                              ','
                                          }) into st
                                          select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    this.curSec.anoCal_P.Add(current);
                }
                // AnoCal_Num always equals the number of parsed points, so an entry without a
                // comma is not counted.
                this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
            }
            else
            {
                this.curSec.anoCal_P = new ArrayList();
                this.curSec.AnoCal_Num = 0;
            }
        }

        private void CommandCal()
        {
            try
            {
                // Returns quietly when curSec is null, so calculating before Load seeds it does
                // nothing.
                if (this.curSec == null)
                {
                    return;
                }
                this.SaveCurData();
                SecData secData = new SecData();
                secData.OriData = new SecOriData(this.curSec);
                secData.sec_Comp();
                secData.sec_Cal();
                // The unit label is the Content of the selected ComboBoxItem. If nothing is
                // selected, the null reference is caught below and the generic input message is
                // shown.
                ComboBoxItem comboBoxItem = this.cbUnit.SelectedValue as ComboBoxItem;
                this.result = secData.OutText(comboBoxItem.Content.ToString());
                // The output text is turned into a FlowDocument for rtbResult, which is then set
                // read-only.
                FlowDocument document = usua.res_doc.textcon(this.result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = document;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses the SaveJieMian overload that returns curSec as a string, passed on with the
            // last result text, the label text and the section name.
            string contents = this.dop.SaveJieMian(this.curSec);
            AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), this.curSec.Sec_Name, contents, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.flag == 1)
            {
                this.CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads with the current section type, not with this box's own shape, and in load
            // mode, so the text boxes follow the newly selected entry.
            this.LoadData(this.cbSectionType.SelectedIndex, false);
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            this.CommandCal();
            // flag is set even when CommandCal failed, so later unit changes still try to
            // recalculate.
            this.flag = 1;
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            this.show();
        }

        private void show()
        {
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = new double?(0.0);
            doubleAnimation.To = new double?(1.0);
            doubleAnimation.Duration = TimeSpan.FromSeconds(1.0);
            if (this.cbSectionType.SelectedIndex == 0)
            {
                this.canvasHSteel.Visibility = Visibility.Visible;
                this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                return;
            }
            if (this.cbSectionType.SelectedIndex == 1)
            {
                this.canvasRotHSteel.Visibility = Visibility.Visible;
                this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                return;
            }
            this.canvasISteel.Visibility = Visibility.Visible;
            this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            int selectedIndex = this.cbSectionType.SelectedIndex;
            try
            {
                // The edited shape values are written into curSec.formed_Sub[0] first. On a parse
                // error the panel stays open and no fade starts.
                this.LoadData(selectedIndex, true);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = new double?(1.0);
            doubleAnimation.To = new double?(0.0);
            doubleAnimation.Duration = TimeSpan.FromSeconds(1.0);
            if (selectedIndex == 0)
            {
                this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            }
            else if (selectedIndex == 1)
            {
                this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            }
            else
            {
                this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
            }
            // The timer is rewired to myEventHandler, which hides the canvas once the one-second
            // fade has ended.
            this.timer.Interval = TimeSpan.FromMilliseconds(1000.0);
            this.timer.Tick -= new EventHandler(this.CloseAllEventHandler);
            this.timer.Tick -= new EventHandler(this.myEventHandler);
            this.timer.Tick += new EventHandler(this.myEventHandler);
            this.timer.Start();
        }

        /// <summary>
        /// Tick handler after a section type change: hides all three canvases, stops the timer,
        /// fades in the canvas for the new type, then reloads the library data for that type.
        /// </summary>
        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            this.canvasHSteel.Visibility = Visibility.Hidden;
            this.canvasRotHSteel.Visibility = Visibility.Hidden;
            this.canvasISteel.Visibility = Visibility.Hidden;
            this.timer.Stop();
            this.show();
            this.LoadData(this.cbSectionType.SelectedIndex, false);
        }

        /// <summary>
        /// Tick handler after btnBack_Click: hides only the canvas for the current type and stops
        /// the timer, so this handler runs once.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            int selectedIndex = this.cbSectionType.SelectedIndex;
            if (selectedIndex == 0)
            {
                this.canvasHSteel.Visibility = Visibility.Hidden;
            }
            else if (selectedIndex == 1)
            {
                this.canvasRotHSteel.Visibility = Visibility.Hidden;
            }
            else
            {
                this.canvasISteel.Visibility = Visibility.Hidden;
            }
            this.timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The browser window is constructed with a title string, and no reference to it is
            // kept here.
            new CommondWebBrowser("实腹TH形");
        }
    }
}
