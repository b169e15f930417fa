/*
 * A WPF window that edits one symmetric cross-column combined section: four top-level sizes, one
 * formed profile and an optional list of extra calculation points. The formed profile is a welded
 * H, a hot-rolled H or an I-beam, picked from a library or typed by hand. Input is copied into the
 * shared curSec by SaveCurData and LoadData(index, true). A copy is then run through
 * SecData.sec_Comp and sec_Cal and either printed into rtbResult or published through
 * AppContext.SectionData. Window_Loaded hands the rest of the setup to Load on the dispatcher, and
 * one shared DispatcherTimer finishes every one-second canvas fade.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using static Commond.MajorClass.section;
using Commond.UserContorl;
namespace Commond.SubForm.Section
{
    public partial class SymmCrossColumnComSecxaml : Window
    {
        //组合截面类型
        private static string sType = "sec121";

        /// <summary>
        /// Helper that this window passes its grid, section type key and itself to for local and
        /// network loading, saving and grid link actions.
        /// </summary>
        private DataOperate dop = new DataOperate();
        
        /// <summary>
        /// Created and started in Load; its DoWork loads the locally saved rows into dgSaveData.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// The section being edited. It stays null until Load builds the defaults or a saved entry
        /// is opened, and SaveCurData, LoadData and the calculations all read or write this one
        /// object.
        /// </summary>
        private SecOriData curSec;

        /// <summary>
        /// Shared by the type switch and the Back button. Each detaches both Tick handlers before
        /// attaching its own, so one handler runs per one-second wait and handlers never pile up.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Grid margin while the extra-point panel is shown: the top offset of 163 puts dgSaveData
        /// below the panel, while thicknessS keeps it 2 from the top when the panel is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(23,163,17,0);
        private Thickness thicknessS = new Thickness(23, 2, 17, 0);

        /// <summary>
        /// Last report text from CommandCal; llbBook_Click passes it on, so it stays empty until a
        /// calculation has succeeded.
        /// </summary>
        String result = "";
        /// <summary>
        /// Set to 1 by the first Calculate click; from then on a unit change recalculates at once.
        /// </summary>
        int flag = 0;

        public SymmCrossColumnComSecxaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both source buttons hand the same controls to dop and differ only in which of its
        /// methods runs.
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
        /// Runs on the worker's thread once Load has started it.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        /// <summary>
        /// Nothing is done after the local load finishes.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Lets the window be dragged by pressing on any part of it that does not handle the click
        /// itself.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
        /// <summary>
        /// Back button for member use (IsMember not 0). The typed values are stored, a copy is
        /// calculated and published as AppContext.SectionData, and the window closes. If any field
        /// fails to parse, a tip is shown, nothing is published and the window stays open.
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
            SecData tmp = new SecData();
            tmp.OriData = new SecOriData(curSec);
            tmp.sec_Comp();
            tmp.sec_Cal();
            AppContext.SectionData = tmp;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        /// <summary>
        /// Subscribed in btnBack1_Click; it does nothing with the change.
        /// </summary>
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Attached to ucSubjoinNode's button in Load; it has no body.
        /// </summary>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the extra-point panel to match the check box and moves dgSaveData to
        /// suit. dgSaveData_Click also calls it with a null sender to apply the state that
        /// dop.CheckBoxF set.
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
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        /// <summary>
        /// When IsMember is 0 the window is used on its own, so the current project entry is named
        /// and typed as a section calculation. The grid is hidden when AppContext yields no rows,
        /// and the remaining setup runs in Load through Start1.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "对称十字柱组合截面";
                // Parsing the member's own name gives back CalEnum.Section, so Type becomes that
                // member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            // The thread does no work of its own: Start1 queues Load on the UI dispatcher at
            // Background priority, so Load runs after the window's pending layout and render work.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        /// <summary>
        /// Runs on AppContext.tt; Invoke blocks this thread until Load has returned on the UI
        /// thread.
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                              new AppContext.DoTask(Load)); 
        }

        /// <summary>
        /// Finishes setup on the UI thread. It hides the extra-point panel, picks buttons by
        /// IsMember, starts the local load, wires the source buttons and loads the ad area. Only
        /// when no section is open yet does it fill the form with a default section and load the
        /// welded H library.
        /// </summary>
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            if (AppContext.IsMember == 0)
            {
                // Standalone use gets Save and Calculate; member use gets only the Back button
                // that returns the result.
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
            backgroundWorker1.RunWorkerAsync();
            //.................................查询数据..................................................
            btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();            

            // Defaults: H 1000, B 400, T 14, Tw 12, over one welded H of height 1000, both flanges
            // 400 by 20, web 14. Pare_Num 4 matches the four sec_Para keys and Formed_Num 1 the
            // single formed_Sub entry. sec_Para starts empty; only SaveCurData writes its keys, so
            // it must run before any calculation.
            if (curSec == null)
            {
                curSec = new SecOriData();
                ucDiffsetName.tbNumber.Text = "十字柱1";
                uctbH.tbNumber.Text = "1000";
                uctbB1.tbNumber.Text = "400";
                uctbT.tbNumber.Text = "14";
                uctbTw.tbNumber.Text = "12";
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 119;
                curSec.Type_Name = "十字柱";
                curSec.Sec_Name = "十字柱1";
                curSec.Pare_Num = 4;
                curSec.Formed_Num = 1;
                curSec.AnoCal_Num = 0;

                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                // formed_Sub must hold an item here, because LoadData assigns formed_Sub[0] and
                // ArrayList indexing does not grow the list.
                curSec.formed_Sub.Add(new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20"));

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
                // Index 0 selects the welded H family, filling its library list on this first
                // call.
                LoadData(0, false);
            }
        }

        /// <summary>
        /// Returns the text between the first and second double quote, e.g. a"b"c gives b. str must
        /// contain at least one quote, or str2 has a single element and str2[1] throws.
        /// </summary>
        private string ClearChar(string str)
        {
            string str1 = "";
            string[] str2 = str.Split('"');
            str1 = str2[1];
            return str1;
        }

        /// <summary>
        /// index selects the profile family in cbSectionType order: 0 welded H, 1 hot-rolled H,
        /// anything else I-beam. With isSave false the library fields are filled from the selected
        /// entry, which is also stored in curSec.formed_Sub[0]. With isSave true the typed fields are
        /// parsed into curSec.formed_Sub[0]. In both cases tbSteelTube ends up showing the profile
        /// name.
        /// </summary>
        private void LoadData(int index, Boolean isSave = false)
        {
            string nameOrder = "";
            if (!isSave)
            {
                SecAll.getSec();

                if (index == 0) //H型
                {
                    // The library list is filled only once, on first use. Setting SelectedIndex to
                    // 0 afterwards raises cbLibrary_SelectionChanged, which calls LoadData again;
                    // by then Items.Count is above zero, so that nested call only copies the
                    // fields and stores the entry.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                        }

                        curSec.formed_Sub[0] = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                        cbLibrary.SelectedIndex = 0;
                    }
                    // Each value is read from the list entry at the combo's index, so the combo
                    // items must stay in the same order as SecAll.cn_Hh.
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        nameOrder = ClearChar(cbLibrary.SelectedItem.ToString());
                        uctbHOrder.tbNumber.Text = nameOrder;
                        uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1) //H型
                {
                    // Hot-rolled H follows the same pattern with SecAll.cn_H and a five-value
                    // Formed_H (h, b, t, tw, r).
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                        }

                        curSec.formed_Sub[0] = new Formed_H(148, 100, 9, 6, 13, "GB_HM150x100x6x9");
                        cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);

                        nameOrder = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = nameOrder;
                    }
                }
                else //I型
                {
                    // I-beam follows the same pattern with SecAll.cn_I and six values, r1 being
                    // the extra one.
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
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

                        nameOrder = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = nameOrder;
                    }
                }
                // The shown profile is stored unless it already is, so after a type change or
                // the first fill the calculation uses the profile the name box shows.
                if (nameOrder != "" && ((IFormedSecData)curSec.formed_Sub[0]).Name != nameOrder)
                    LoadData(index, true);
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
                    nameOrder = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // The selected index of cbType becomes the seventh Formed_HH argument, the
                    // slot the defaults set to 1.
                    double type = Convert.ToDouble(cbType.SelectedIndex);
                    curSec.formed_Sub[0] = new Formed_HH(h, b1, b2, tw, tf1, tf2, type, nameOrder);
                }
                else if (index == 1)
                {
                    double h = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double b = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    nameOrder = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_H(h, b, t, tw, r, nameOrder);
                }
                else
                {
                    double h = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    nameOrder = Convert.ToString(uctbIOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_I(h, b, t, tw, r, r1, nameOrder);
                }
            }
            // With isSave false and nothing selected, nameOrder is still empty, so the name box is
            // cleared.
            tbSteelTube.Text = nameOrder;
        }

        /// <summary>
        /// cbLibrary is still null while the window is being built, so selection events from that
        /// time are ignored. Afterwards all three canvases fade out over one second, then
        /// CloseAllEventHandler hides them, shows the selected family and refills its library
        /// fields.
        /// </summary>
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary == null)
            {
                return;
            }

            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1;
            animation.To = 0;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasHSteel.BeginAnimation(OpacityProperty, animation);
            canvasRotHSteel.BeginAnimation(OpacityProperty, animation);
            canvasISteel.BeginAnimation(OpacityProperty, animation);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= CloseAllEventHandler;
            timer.Tick -= myEventHandler;
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }

        /// <summary>
        /// The typed values are stored first, and on a parse error nothing is saved. dop then saves
        /// curSec under the name in ucDiffsetName.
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
        /// Handles clicks inside the grid. The first try only checks that the click came from a
        /// Hyperlink with a URI; any other source throws and the click is ignored. The URI string
        /// is the action passed to dop.ClickEvent, and when it returns true the stored entry is
        /// read back by ID and shown in the form.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception error)
            {
                return;
            }

            try
            {
                Commond.Entity.CommondEntity objVisit = dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (objVisit != null)
                {
                    //========操作=============
                    String item = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;

                    if (dop.ClickEvent(dgSaveData, item, sType, objVisit, rtbResult))
                    {
                        CalculateData obj = AppContext.GetListX(objVisit.ID);
                        curSec = new SecOriData(obj.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // These keys must be the ones SaveCurData writes. For a missing key the
                        // Hashtable indexer returns null, ToString throws and the generic error
                        // tip is shown.
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbB1.tbNumber.Text = curSec.sec_Para["B"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["T"].ToString();
                        uctbTw.tbNumber.Text = curSec.sec_Para["T1"].ToString();
                        tbSteelTube.Text = (((IFormedSecData)curSec.formed_Sub[0]).Name);
                        
                        // CheckBoxF sets the box from the loaded entry, and the click handler is
                        // then called directly so the panel and grid margin follow it.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object a = null;
                        cbSubjoinNode_Click(a, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception error)
            {
                MessageLanguage.XWShowTips("错误");
            }

        }

        /// <summary>
        /// Copies the form into curSec, whose sec_Para must already exist. An unparsable number
        /// throws out of here and callers show a tip; values written before the failing one stay in
        /// curSec.
        /// </summary>
        protected void SaveCurData()
        {            
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(uctbB1.tbNumber.Text);
            curSec.sec_Para["T"] = Convert.ToDouble(uctbT.tbNumber.Text);
            curSec.sec_Para["T1"] = Convert.ToDouble(uctbTw.tbNumber.Text);
            // Extra points are rebuilt from the list; an empty list clears anoCal_P and AnoCal_Num.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                //去掉前面的序号和前方的逗号,格式：1111,23333
                string strPoint = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));
                // Example: list items 1-----100,200 and 2-----300,400 are cut after the marker and
                // joined into strPoint as 100,200;300,400; . Splitting on ; leaves a trailing
                // empty piece, which the Contains(',') test drops, so two points are added. A
                // piece such as 1,2,3 keeps only its first two numbers.
                curSec.anoCal_P = new ArrayList();
                //对原始的字符串分割
                var stringPoint = strPoint.Split(';');
                //各个额外节点分别保存
                //找出相应字符串，分割 分别转为double格式，加入到ArrayList里。
                foreach (var p in from s in stringPoint where s.Contains(',') select s.Split(',') into st select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(p);
                }
                //重新计算额外计算点个数
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        /// <summary>
        /// Stores the form, calculates a copy of curSec and shows the report in rtbResult in the
        /// unit chosen in cbUnit. Any failure, including a parse error or no unit item selected,
        /// ends in the same tip and leaves the previous result text and report in place.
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
                SecData tmp = new SecData();
                tmp.OriData = new SecOriData(curSec);
                tmp.sec_Comp();
                tmp.sec_Cal();
                //结果输出Start
                ComboBoxItem typeItem = cbUnit.SelectedValue as ComboBoxItem;
                result = tmp.OutText(typeItem.Content.ToString());
                FlowDocument fdocument = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fdocument; rtbResult.IsReadOnly = true;
                //结果输出End
            }
            catch (Exception error)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Calls dop.SaveJieMian to get a file name, then passes the last report text, the window
        /// label and the section name to AppContext.LlbBookClick.
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string FileN = dop.SaveJieMian(curSec); 
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, FileN, sType);
        }

        /// <summary>
        /// Before the first Calculate click flag is 0, so a unit change only shows in the next
        /// calculation.
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
                CommandCal();
        }

        /// <summary>
        /// The family index comes from cbSectionType, not from the library combo that raised the
        /// event.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadData(cbSectionType.SelectedIndex);
        }

        /// <summary>
        /// flag is set even when the calculation failed, so later unit changes keep retrying it.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }

        //Canvas visiable
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            show();
        }
        /// <summary>
        /// Makes the selected family's canvas visible and fades it in over one second: index 0
        /// welded H, 1 hot-rolled H, anything else I-beam, as in LoadData.
        /// </summary>
        private void show()
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0;
            animation.To = 1;
            animation.Duration = TimeSpan.FromSeconds(1);
            if (cbSectionType.SelectedIndex == 0)
            {
                canvasHSteel.Visibility = Visibility.Visible;
                canvasHSteel.BeginAnimation(OpacityProperty, animation);
            }
            else if (cbSectionType.SelectedIndex == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Visible;
                canvasRotHSteel.BeginAnimation(OpacityProperty, animation);
            }
            else
            {
                canvasISteel.Visibility = Visibility.Visible;
                canvasISteel.BeginAnimation(OpacityProperty, animation);
            }
        }

        /// <summary>
        /// Closes the editor canvas. The typed profile is stored first; if a field does not parse,
        /// an error is shown and the canvas stays open. Otherwise the canvas fades out over one
        /// second and myEventHandler then hides it.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            int index = cbSectionType.SelectedIndex;

            try
            {
                LoadData(index, true);
            }
            catch (Exception error)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1;
            animation.To = 0;
            animation.Duration = TimeSpan.FromSeconds(1);
            if (index == 0)
            {
                canvasHSteel.BeginAnimation(OpacityProperty, animation);
            }
            else if (index == 1)
            {
                canvasRotHSteel.BeginAnimation(OpacityProperty, animation);
            }
            else
            {
                canvasISteel.BeginAnimation(OpacityProperty, animation);
            }
            // Detaching both handlers replaces any pending type switch, so CloseAllEventHandler
            // does not run if Back is pressed within that second.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= CloseAllEventHandler;
            timer.Tick -= myEventHandler;
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }

        /// <summary>
        /// 将所有的截面都关闭，以能够显示不同截面的画面
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            canvasHSteel.Visibility = Visibility.Hidden;
            canvasRotHSteel.Visibility = Visibility.Hidden;
            canvasISteel.Visibility = Visibility.Hidden;
            // Stopping the timer makes this run once per switch. show then fades in the newly
            // selected canvas, and LoadData refills its fields, filling the library list on first
            // use.
            timer.Stop();
            show();

            LoadData(cbSectionType.SelectedIndex);
        }

        /// <summary>
        /// //对当前的截面进行关闭
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void myEventHandler(object obj, EventArgs Args)
        {
            // The family is read when the timer fires, not when Back was pressed.
            int index = cbSectionType.SelectedIndex;
            if (index == 0)
            {
                canvasHSteel.Visibility = Visibility.Hidden;
            }
            else if (index == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Hidden;
            }
            else
            {
                canvasISteel.Visibility = Visibility.Hidden;
            }
            // Stopped so the hide runs once per Back click.
            timer.Stop();
        }


        /// <summary>
        /// Creates a CommondWebBrowser for this section type and keeps no reference to it.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser objWebBrowser = new CommondWebBrowser("十字柱");
        }
    }
}
