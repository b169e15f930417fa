/*
 * Defines and calculates a two-limb latticed column section whose limbs are welded H, rolled H or
 * I-beam members. On load, Load builds a default section in curSec with two identical welded H
 * members and a height of 1000, fills the three library combo boxes, and starts a BackgroundWorker
 * that loads saved records into dgSaveData. IsSection picks which limb (1 or 2) the shared
 * parameter canvases edit. A one-second fade and the shared timer show the canvas for that limb's
 * member kind, and btnBack writes the edited member into formed_Sub slot 0 or 1. SaveCurData
 * copies the name, the height and the additional node points from the UI into curSec; saving,
 * calculating and returning all call it first, and then run sec_Comp before sec_Cal on a SecData
 * built from curSec.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using Commond.Entity;
using System.ComponentModel;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// DoubleHSteelColumnBothLimbs.xaml 的交互逻辑
    /// </summary>
    public partial class DoubleHSteelColumnBothLimbs : Window
    {
        /// <summary>
        /// Shared by every fade sequence; its Tick is switched between CloseAllEventHandler and
        /// myEventHandler, and both are removed before one is added so only one handler fires per
        /// tick.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Text output of the last CommandCal run; llbBook_Click passes it on, and it stays empty
        /// until a calculation has succeeded.
        /// </summary>
        string result = "";
        private BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Record-type key passed to every DataOperate call and to AppContext.LlbBookClick, so
        /// records of this section kind are listed and stored together.
        /// </summary>
        private static string sType = "sec202";
        /// <summary>
        /// Section being edited; null until Load builds the default or dgSaveData_Click rebuilds it
        /// from a saved record. formed_Sub holds limb 1 at index 0 and limb 2 at index 1.
        /// </summary>
        private SecOriData curSec = null;
        /// <summary>
        /// Becomes 1 after the first Cal click; from then on cbUnit_SelectionChanged recalculates.
        /// </summary>
        private int flag;
        /// <summary>
        /// 1 or 2: the limb that LoadData, show and the timer handlers work on; set by the
        /// section-type combo boxes or by focusing a steel name box.
        /// </summary>
        private int IsSection = 1;

        public DoubleHSteelColumnBothLimbs()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons pass the same controls and sType to DataOperate; only the method
            // called differs.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started at the end of Load, with the grid and this window
            // handed to DataOperate.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // On a parse failure the tip is shown and the window stays open; curSec may already
            // carry the new name, because SaveCurData sets the name before converting H.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData reSec = new SecData();
            reSec.OriData = new SecOriData(curSec);
            // sec_Comp runs before sec_Cal, the same order CommandCal uses.
            reSec.sec_Comp();
            reSec.sec_Cal();
            // Hands the computed section to AppContext.SectionData instead of displaying it; this
            // path is the one shown when IsMember is not 0.
            AppContext.SectionData = reSec;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }
        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Grid margin used while the additional-node control is visible; the top of 159 moves
        /// dgSaveData below that control. thicknessS (top 2) is used while the control is hidden.
        /// </summary>
        Thickness thickness = new Thickness(18, 159, 22, 0);

        Thickness thicknessS = new Thickness(18, 2, 22, 0);

        //是否有附加节点
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Also called directly from dgSaveData_Click with a null sender, to sync the layout
            // after a loaded record has set the check box.
            if (this.cbSubjoinNode.IsChecked.Value)
            {
                this.ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                this.dgSaveData.Margin = thickness;
            }
            else
            {
                this.ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                this.dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsMember 0 is the standalone mode: the project entity is named and typed here, and
            // Load shows the save and calculate buttons.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "双H型钢双肢柱";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));//保存工程时需要
            }

            // The grid is hidden when there are no records to show.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }
            // The new thread only marshals Load onto the UI dispatcher at Background priority, so
            // Load runs on the UI thread after work queued at higher priority.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }
        void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(    //跨线程传递窗体
            DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()//一起执行
        {
            this.ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
            this.dgSaveData.Margin = thicknessS;
            // Wired here rather than in the constructor, so it is attached only once Load runs.
            this.ucSubjoinNode.pBtnClick += new System.EventHandler(this.ucSubjoinNode_pBtnClick);
            
            // Standalone mode gets save and calculate; member mode gets only btnBack1, which
            // returns the section to the caller.
            if (AppContext.IsMember == 0)
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Visible;
                btnSetionCal.Visibility = System.Windows.Visibility.Visible;
                btnBack1.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                btnSetionSave.Visibility = System.Windows.Visibility.Hidden;
                btnSetionCal.Visibility = System.Windows.Visibility.Hidden;
                btnBack1.Visibility = System.Windows.Visibility.Visible;
            }
           
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();//关闭线程释放资源
            // Defaults are built only when no section exists yet.
            if (curSec == null)
            {
                curSec = new SecOriData();
                ucDiffsetName.tbNumber.Text = "双肢双H型1";
                uctbH.tbNumber.Text = "1000";
                curSec.CombingMode = "双肢格构式";
                curSec.Sec_Type = 202;
                curSec.Type_Name = "双肢双H型";
                curSec.Sec_Name = "双肢双H型1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 1;
                curSec.AnoCal_Num = 0;

                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                // Arguments follow the same order as the save branch of LoadData: h, b1, b2, tw,
                // tf1, tf2, otype, name. The same object fills both slots, so both limbs start
                // alike; btnBack later replaces a slot with a new object and does not change the
                // shared one.
                Formed_HH tempHsec = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                curSec.formed_Sub.Add(tempHsec);
                curSec.formed_Sub.Add(tempHsec);
                // formed_Sub must hold two entries, because LoadData writes index 0 or 1 and
                // dgSaveData_Click reads both.
                curSec.formed_Sub[0] = tempHsec;

                cbSubjoinNode.IsChecked = false;
               
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
                // Fills each library combo box and its parameter boxes. IsSection is 1 here, so
                // each call overwrites tbSteelTube, and both names are reset just below.
                LoadData(0);
                LoadData(1);
                LoadData(2);
                tbSteelTube.Text = "GB_H1000x400x14x20";
                tbSteelTube2.Text = "GB_H1000x400x14x20";

                // Attached after the initial fill, so setting SelectedIndex to 0 in LoadData does
                // not trigger a reload. All three boxes share one handler, which reloads by the
                // current limb's kind.
                cbLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbRotHLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                cbILibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
            }
        }
        /// <summary>
        /// Returns the text between the first two double quotes; for a"b"c the split gives a, b, c
        /// and the result is b. A string without a quote makes split[1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private string ClearChar(string str)
        {
            string a = "";
            string[] split = str.Split(new Char[] { '"' });
            a = split[1];
            return a;
        }

        /// <summary>
        /// 1、选择库中截面
        /// 2、阅读截面数据
        /// 3、保存截面数据
        /// </summary>
        /// <param name="index">0：焊接H形 格构式1 ，1：H型钢，2：工字钢</param>
        /// <param name="isSave">是否保存</param>
        private void LoadData(int index, bool isSave = false)
        {
            // Stays empty if no branch assigns it, for example when the library list is empty; the
            // limb's name box is then set to an empty string.
            string name = "";
            if (!isSave)
            {
                // Reloads the library tables before cn_Hh, cn_H or cn_I are read.
                SecAll.getSec();
                if (index == 0)
                {
                    // A combo box is filled only once, the first time its kind is loaded.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                        }
                        cbLibrary.SelectedIndex = 0;
                    }
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        name = ClearChar(cbLibrary.SelectedItem.ToString());

                        uctbHOrder.tbNumber.Text = name;
                        // Each value is read from the library entry at the combo box's selected
                        // index, so the combo items and cn_Hh must stay in the same order; the
                        // same holds for cn_H and cn_I below.
                        uctbWeldh.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = System.Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1)
                {
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                        }
                        cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotH.tbNumber.Text = System.Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = System.Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = System.Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = System.Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = System.Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
                        name = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = name;
                    }
                }
                else
                {
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
                        {
                            cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                        }
                        cbILibrary.SelectedIndex = 0;
                    }
                    if (cbILibrary.SelectedIndex > -1)
                    {
                        uctbIh.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_h);
                        uctbIb.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_b);
                        uctbIT.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_t);
                        uctbITw.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_tw);
                        uctbIR.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r);
                        uctbIR1.tbNumber.Text = System.Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r1);
                        name = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = name;
                    }
                }
            }
            if(isSave){
                if (index == 0)
                {
                    double h = Convert.ToDouble(uctbWeldh.tbNumber.Text);
                    double b1 = Convert.ToDouble(uctbWeldB1.tbNumber.Text);
                    double b2 = Convert.ToDouble(uctbWeldB2.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbWeldTw.tbNumber.Text);
                    double tf1 = Convert.ToDouble(uctbWeldTF1.tbNumber.Text);
                    double tf2 = Convert.ToDouble(uctbWeldTF2.tbNumber.Text);
                    name = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // The member type is cbType's selected index as a double; with no selection it
                    // is -1.
                    double otype = Convert.ToDouble(cbType.SelectedIndex);
                    if (IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_HH(h, b1, b2, tw, tf1, tf2, otype, name);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_HH(h, b1, b2, tw, tf1, tf2, otype, name);
                    }
                }
                else if (index == 1)
                {
                    double h = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double b = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    name = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    if (IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_H(h, b, t, tw, r, name);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_H(h, b, t, tw, r, name);
                    }

                }
                else
                {
                    double h = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    name = Convert.ToString(uctbIOrder.tbNumber.Text);
                    if (IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_I(h, b, t, tw, r, r1, name);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_I(h, b, t, tw, r, r1, name);
                    }

                }
            }
                
            // Both the load and the save paths end by showing the member name in the current
            // limb's box.
            if(IsSection==1){
                tbSteelTube.Text = name;
            } else{
                tbSteelTube2.Text = name;
            }
            
        }

        //选择截面
        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while cbLibrary is still null, as happens before InitializeComponent has
            // assigned the named fields.
            if (cbLibrary == null)
            {
                return;
            }
            ComboBox cb = sender as ComboBox;
            // cbSectionType selects limb 1; any other sender, such as cbSectionType2, selects limb
            // 2.
            if (cb.Name == "cbSectionType")
            {
                IsSection = 1;
            }
            else
            {
                IsSection = 2;
            }
            // All three canvases fade from 1 to 0 over one second. The timer then fires after 1000
            // ms into CloseAllEventHandler, which hides them and fades in the canvas for the
            // chosen kind.
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            timer.Tick -= new EventHandler(myEventHandler);
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }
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
            // Saving runs only after SaveCurData has succeeded.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks on a Hyperlink with a NavigateUri pass this check; any other source
                // throws in the cast or dereference and the handler returns quietly.
                string linkUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // With no selected cell, SelectedCells[0] throws and the general error tip is
                // shown.
                CommondEntity list = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (list != null)
                {
                    var pageUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, curSec is rebuilt from the stored record and
                    // the name, height and both limb names are shown; sec_Para must contain H and
                    // formed_Sub must hold two entries.
                    if (dop.ClickEvent(dgSaveData, pageUrl, sType, list, rtbResult))
                    {
                        CalculateData r = AppContext.GetListX(list.ID);
                        curSec = new SecOriData(r.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object nullSender = null;
                        // Applies the check box state that CheckBoxF just set, so the node control
                        // and the grid margin match the loaded record.
                        this.cbSubjoinNode_Click(nullSender, new RoutedEventArgs());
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
            // The name is written before H is converted, so a bad height throws with the new name
            // already in curSec.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", and entries are joined
                // with ';' before splitting; only pieces containing ',' become points, e.g.
                // "x-----3,4" gives Point(3, 4).
                string temp = ucSubjoinNode.lbData.Items.Cast<string>()
                          .Select(Node => Node.Substring(Node.IndexOf("-----") + 5))
                          .Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();
                string[] tempArrary = temp.Split(';');
                // Splitting on ';' leaves a trailing empty piece, which the Contains(',') test
                // drops. Only st[0] and st[1] are used, so 1,2,3 gives Point(1, 2), and
                // non-numeric text throws to the caller.
                var query = (from s in tempArrary where s.Contains(',') select s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))).ToArray();
                foreach (Commond.MajorClass.section.Point Node in query)
                {
                    curSec.anoCal_P.Add(Node);
                }
                // AnoCal_Num follows the parsed nodes; with an empty list, anoCal_P and the count
                // are cleared below.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;

            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        /// <summary>
        /// Does nothing without a section; any failure, including having no unit selected, ends in
        /// the input tip.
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
                SecData reSec = new SecData();
                reSec.OriData = new SecOriData(curSec);
                reSec.sec_Comp();
                reSec.sec_Cal();
                // The Content of the selected unit ComboBoxItem is passed to OutText as the unit
                // label for the output.
                ComboBoxItem SI_result = this.cbUnit.SelectedValue as ComboBoxItem;
                result = reSec.OutText(SI_result.Content.ToString());
                FlowDocument flowdoc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = flowdoc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses curSec as last stored, without calling SaveCurData, so edits not yet saved or
            // calculated are not included.
            string str = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, str, sType);
        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recalculates on a unit change only after the first Cal click.
            if (flag == 1)
            {
                CommandCal();
            }
        }
        //选择材料
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads the current limb's kind from the library, which overwrites its parameter
            // boxes and its name box.
            this.LoadData(IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex);
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }

        /// <summary>
        /// Focusing tbSteelTube selects limb 1 and any other sender selects limb 2; the same
        /// fade-and-open sequence as a section-type change follows.
        /// </summary>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.Name == "tbSteelTube")
            {
                IsSection = 1;
            }
            else
            {
                IsSection = 2;
            }
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            timer.Tick -= new EventHandler(myEventHandler);
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }

        /// <summary>
        /// The parameter shadows the IsSection field. Limb 1 places the canvases at top 245 and
        /// limb 2 at 280; the canvas for the selected kind is made visible and faded from 0 to 1
        /// over one second.
        /// </summary>
        private void show(int IsSection)
        {
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = TimeSpan.FromSeconds(1);
            int index = 0;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex;
                this.canvasHSteel.Margin = new Thickness(11, 245, 0, 0);
                this.canvasRotHSteel.Margin = new Thickness(11, 245, 0, 0);
                this.canvasISteel.Margin = new Thickness(11, 245, 0, 0);
            }
            else
            {
                index = cbSectionType2.SelectedIndex;
                this.canvasHSteel.Margin = new Thickness(11, 280, 0, 0);
                this.canvasRotHSteel.Margin = new Thickness(11, 280, 0, 0);
                this.canvasISteel.Margin = new Thickness(11, 280, 0, 0);
            }
            if (index == 0)
            {
                this.canvasHSteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else
            {
                this.canvasISteel.Visibility = System.Windows.Visibility.Visible;
                this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
        }

        /// <summary>
        /// Stores the edited member in the current limb's slot; if parsing fails, the error is
        /// shown and the canvas stays open.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            int index = 0;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex;
            }
            else
            {
                index = cbSectionType2.SelectedIndex;
            }
            try
            {
                this.LoadData(index, true);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }
            // Only the canvas for the current kind fades out, and myEventHandler hides it when the
            // timer fires.
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            if (index == 0)
            {
                this.canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else
            {
                this.canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            timer.Tick -= new EventHandler(myEventHandler);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }

        /// <summary>
        /// Stopping the timer makes this a one-shot tick. Calling LoadData without isSave reloads
        /// library values, so the reopened canvas shows the selected library entry rather than the
        /// member already stored in formed_Sub.
        /// </summary>
        private void CloseAllEventHandler(Object obj, EventArgs Args)
        {
            this.canvasHSteel.Visibility = System.Windows.Visibility.Hidden;
            this.canvasRotHSteel.Visibility = System.Windows.Visibility.Hidden;
            this.canvasISteel.Visibility = System.Windows.Visibility.Hidden;
            timer.Stop();
            show(IsSection);
            int index = 0;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex;
            }
            else
            {
                index = cbSectionType2.SelectedIndex;
            }
            this.LoadData(index);
        }
        /// <summary>
        /// The kind index is read at tick time, so it hides the canvas for whatever kind is
        /// selected after the one-second fade.
        /// </summary>
        private void myEventHandler(Object obj, EventArgs Args)
        {
            int index = 0;
            if (IsSection == 1)
            {
                index = cbSectionType.SelectedIndex;
            }
            else
            {
                index = cbSectionType2.SelectedIndex;
            }
            if (index == 0)
            {
                this.canvasHSteel.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.canvasISteel.Visibility = System.Windows.Visibility.Hidden;
            }
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Passes the section's type name, the same text used as Type_Name for the default
            // section.
            new CommondWebBrowser("双肢双H型");
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window with a left-button press that no child element has
            // handled.
            DragMove();
        }

      
    }
}
