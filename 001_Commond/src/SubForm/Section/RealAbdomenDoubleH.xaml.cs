using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using System.Windows.Threading;
using System.ComponentModel;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    public partial class RealAbdomenDoubleH : System.Windows.Window
    {
        /// <summary>
        /// Shared helper for record listing, loading and saving; every call passes sType as the key
        /// for this kind of section.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Created in Load; its DoWork fills dgSaveData from local storage on a thread-pool thread.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Section being edited. It stays null until Load builds the default or a record is opened
        /// from the grid; formed_Sub holds the two members, which LoadData and dgSaveData_Click
        /// address directly at index 0 and 1.
        /// </summary>
        SecOriData curSec;
        /// <summary>
        /// One timer serves two fade paths: a shape change or name-box focus hooks
        /// CloseAllEventHandler, while the panel's back button hooks myEventHandler. Each path
        /// removes both handlers before adding its own, so a tick runs just one of them.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Output text of the last calculation, kept for llbBook_Click; it stays empty until
        /// CommandCal gets that far.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Set to 1 by btnSetionCal_Click; until then a unit change does not recalculate.
        /// </summary>
        private int flag;//启用计算结果单位标识
        private static string sType = "sec118";

        /// <summary>
        /// 1 selects the first member (cbSectionType, tbSteelTube, formed_Sub[0]); 2, or any value
        /// but 1, selects the second (cbSectionType2, tbSteelTube2, formed_Sub[1]).
        /// </summary>
        private int IsSection = 1;//防止用户选择不同截面控件，内容却没有变化
        /// <summary>
        /// Grid margin while the extra-point panel is shown pushes dgSaveData 162 units down;
        /// thicknessS is the 2-unit top offset used while that panel is hidden.
        /// </summary>
        Thickness thickness = new Thickness(25, 162, 15, 0);
        Thickness thicknessS = new Thickness(25, 2, 15, 0);
        public RealAbdomenDoubleH()
        {
            this.InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // All switching of the record list is done in dop; this window only passes its
            // buttons, grid, columns and key.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);

        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread started by RunWorkerAsync in Load; the completed
            // handler is empty, so nothing is done on the UI thread afterwards.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // SaveCurData throws on non-numeric H, T or point text; the window then stays open
            // with a prompt.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // A new SecOriData built from curSec feeds the calculation; sec_Comp runs before
            // sec_Cal, the same order CommandCal uses.
            SecData bb = new SecData();
            bb.OriData = new SecOriData(curSec);
            bb.sec_Comp();
            bb.sec_Cal();
            // Hands the computed section back through AppContext; this button is only visible when
            // IsMember is not 0, as Load sets.
            AppContext.SectionData = bb;
            // Attached before Name is set, so a PropertyChanged raised by that assignment reaches
            // it; each click attaches one more handler.
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this event provides, so the window
            // moves with the drag.
            this.DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Dropping the panel to Hidden keeps its layout slot, so the grid is repositioned
            // through its margin instead. dgSaveData_Click also calls this method with a null
            // sender to resync after CheckBoxF.
            if (cbSubjoinNode.IsChecked.Value == true)
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only when IsMember is 0 is the current project entry renamed and typed; Enum.Parse
            // of CalEnum.Section's own name yields Section again, whose int value is stored.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "实腹双H型组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }

            // The grid is hidden when the record list is empty.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }

            // Load reaches the UI thread through this helper thread at Background priority, so it
            // runs after higher-priority dispatcher work such as rendering the loaded window.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        void Start1()
        {
            // Invoke blocks this helper thread until Load has finished on the UI thread.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        void Load()
        {
            ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // With IsMember 0 the window offers save and calculate; otherwise only btnBack1, which
            // returns the computed section.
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

            btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Aborts the helper thread from Start1, which at this point is still blocked in Invoke
            // waiting for this method.
            AppContext.tt.Abort();
            // The defaults are built only when no section exists yet.
            if (curSec == null)
            {
                curSec = new SecOriData();
                ucDiffsetName.tbNumber.Text = "实腹双H型1";
                uctbH.tbNumber.Text = "1000";
                uctbT.tbNumber.Text = "14";
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 118;
                curSec.Type_Name = "实腹双H型";
                curSec.Sec_Name = "实腹双H型1";
                // Pare_Num and Formed_Num are 2: SaveCurData stores two values (H and T) in
                // sec_Para, and formed_Sub gets two members below.
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                // Both slots hold the same Formed_HH instance; LoadData with isSave replaces a
                // slot with a new object rather than editing it, so the members do not stay
                // linked.
                Formed_HH s_HH = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
                curSec.formed_Sub.Add(s_HH);
                curSec.formed_Sub.Add(s_HH);
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                dgSaveData.Margin = thicknessS;

                // Fills all three library combos and panels once, each with its first row
                // selected.
                LoadData(0);
                LoadData(1);
                LoadData(2);
                tbSteelTube.Text = "GB_H1000x400x14x20";
                tbSteelTube2.Text = "GB_H1000x400x14x20";
                // Handlers are attached after the combos are filled, so the initial SelectedIndex
                // = 0 does not re-enter LoadData.
                this.cbLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                this.cbRotHLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
                this.cbILibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
            }
        }

        /// <summary>
        /// Returns the text between the first and second double quote; for example ab"cd"ef gives
        /// cd. A string with a single quote returns everything after it, and one with no quote
        /// throws IndexOutOfRangeException.
        /// </summary>
        private string ClearChar(string str)
        {
            string result1 = "";
            string[] sArray = str.Split('"');
            result1 = sArray[1];
            return result1;
        }

        /// <summary>
        /// index picks the shape: 0 HH, 1 rotated H, anything else I, the same order show uses for
        /// its canvases. Without isSave it fills the panel boxes from the selected library row,
        /// filling an empty combo first; with isSave it parses those boxes into a new member stored
        /// in formed_Sub[0] or [1] by IsSection. Either way the member name ends up in tbSteelTube
        /// or tbSteelTube2.
        /// </summary>
        private void LoadData(int index, bool isSave = false)
        {
            string steelNameId = "";
            if (!isSave)
            {
                // Runs on every non-save call, so the library tables are loaded again on each
                // selection change and panel swap.
                SecAll.getSec();//加载截面表数据
                if (index == 0)
                {
                    //HH型钢
                    if (cbLibrary.Items.Count <= 0)
                    {
                        // The combo is filled only while empty, so repeated calls add no duplicate
                        // items.
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                        }
                        this.cbLibrary.SelectedIndex = 0;
                        tbSteelTube.Text = "GB_H1000x400x14x20";
                    }
                    // Combo item i is library row i because the combo was filled in table order.
                    // With no selection steelNameId stays empty and the name box is cleared at the
                    // end.
                    if (cbLibrary.SelectedIndex > -1)
                    {
                        steelNameId = ClearChar(cbLibrary.SelectedItem.ToString());
                        this.uctbHOrder.tbNumber.Text = steelNameId;
                        uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1)
                {
                    //H型钢
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                        }
                        this.cbRotHLibrary.SelectedIndex = 0;
                    }
                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
                        steelNameId = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = steelNameId;
                    }
                }
                else
                {
                    //I型钢
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
                        {
                            cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                        }
                        this.cbILibrary.SelectedIndex = 0;
                    }
                    if (cbILibrary.SelectedIndex > -1)
                    {
                        uctbIh.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_h);
                        uctbIb.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_b);
                        uctbIT.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_t);
                        uctbITw.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_tw);
                        uctbIR.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r);
                        uctbIR1.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r1);
                        steelNameId = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = steelNameId;
                    }
                }
            }
            if (isSave)//保存本地
            {
                if (index == 0)
                {
                    double a = Convert.ToDouble(uctbWeldh.tbNumber.Text);
                    double c = Convert.ToDouble(uctbWeldB1.tbNumber.Text);
                    double d = Convert.ToDouble(uctbWeldB2.tbNumber.Text);
                    double e = Convert.ToDouble(uctbWeldTw.tbNumber.Text);
                    double f = Convert.ToDouble(uctbWeldTF1.tbNumber.Text);
                    double g = Convert.ToDouble(uctbWeldTF2.tbNumber.Text);
                    steelNameId = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // The HH member also records cbType's selected index, converted to a double.
                    double ty = Convert.ToDouble(cbType.SelectedIndex);
                    if (this.IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_HH(a, c, d, e, f, g, ty, steelNameId);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_HH(a, c, d, e, f, g, ty, steelNameId);
                    }
                }
                else if (index == 1)
                {
                    double a = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double c = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double d = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double e = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double f = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    steelNameId = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    if (this.IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_H(a, c, d, e, f, steelNameId);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_H(a, c, d, e, f, steelNameId);
                    }
                }
                else
                {
                    double a = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double c = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double d = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double e = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double f = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double g = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    steelNameId = Convert.ToString(uctbIOrder.tbNumber.Text);
                    if (this.IsSection == 1)
                    {
                        curSec.formed_Sub[0] = new Formed_I(a, c, d, e, f, g, steelNameId);
                    }
                    else
                    {
                        curSec.formed_Sub[1] = new Formed_I(a, c, d, e, f, g, steelNameId);
                    }
                }
            }
            if (IsSection == 1)
            {
                tbSteelTube.Text = steelNameId;
            }
            else
            {
                tbSteelTube2.Text = steelNameId;
            }
        }

        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Does nothing while cbLibrary is still null, before InitializeComponent has connected
            // the named elements.
            if (null == this.cbLibrary)
            {
                return;
            }
            ComboBox cbo = sender as ComboBox;
            // The first shape combo drives member 1, any other sender member 2.
            if (cbo.Name == "cbSectionType")
            {
                IsSection = 1;
            }
            else
            {
                IsSection = 2;
            }
            // Fades all three panels out over 1 s; the timer's 1000 ms tick matches, so
            // CloseAllEventHandler swaps panels as the fade ends.
            DoubleAnimation a = new DoubleAnimation();
            a.From = 1;
            a.To = 0;
            a.Duration = TimeSpan.FromSeconds(1);
            this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, a);

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // Removing both handlers first leaves CloseAllEventHandler attached once, even after
            // repeated changes or an earlier back-button path; -= with a new delegate works
            // because delegates compare by target and method.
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
            dop.SaveJieMian(curSec, sType, this.ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only hyperlink clicks get past this: any other source fails the cast or lacks a
                // NavigateUri, and the method returns silently.
                string name = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // The record is the row of the first selected cell.
                Entity.CommondEntity RowsE = dgSaveData.SelectedCells[0].Item as Entity.CommondEntity;
                if (RowsE != null)
                {
                    string typecolumname = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent receives the hyperlink's URI text and the row; only when it
                    // returns true is the stored record loaded into the editor.
                    if (dop.ClickEvent(dgSaveData, typecolumname, sType, RowsE, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(RowsE.ID);
                        // Rebuilds the section from the stored contents; a record without H or T
                        // in sec_Para throws on ToString and ends in the catch below.
                        curSec = new SecOriData(cd.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["T"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object s = null;
                        // Reruns the check-box handler so the point panel's visibility and the
                        // grid margin follow the state CheckBoxF set.
                        cbSubjoinNode_Click(s, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// Copies the name, H, T and extra points from the controls into curSec. It throws on
        /// non-numeric text or a null curSec; callers catch and prompt, and fields written before
        /// the failure keep their new values.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["T"] = Convert.ToDouble(uctbT.tbNumber.Text);

            if (this.ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after its "-----". For example, "2-----150,300"
                // becomes "150,300" and yields Point(150, 300). Pieces without a comma, including
                // the empty piece after the trailing ';', are skipped.
                var convertString = from Node in this.ucSubjoinNode.lbData.Items.Cast<string>()
                                    select Node.Substring(Node.IndexOf("-----") + 5);
                // Appends ';' after each kept piece, for example "150,300;80,40;".
                string resultString = convertString.Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();
                string[] p = resultString.Split(';');
                // Only the first two comma parts are read, so "1,2,3" gives Point(1, 2); a
                // non-numeric part throws.
                foreach (Point p1 in from s in p where s.Contains(',') select s.Split(',') into st select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(p1);
                }
                // Kept equal to the number of parsed points.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // An empty list also clears any points left from a previously opened record.
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        /// <summary>
        /// Computes the section from the controls and writes the output for the chosen unit into
        /// rtbResult; any failure, including a missing unit selection, ends in one prompt.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (curSec == null)
                {
                    return;
                }
                this.SaveCurData();
                SecData bb = new SecData();
                bb.OriData = new SecOriData(curSec);
                bb.sec_Comp();
                bb.sec_Cal();
                // With no unit selected cbi is null and the next line throws into the catch.
                ComboBoxItem cbi = this.cbUnit.SelectedValue as ComboBoxItem;
                // Stored in result so llbBook_Click can use the last output.
                result = bb.OutText(cbi.Content.ToString());
                //使用文本框显示计算结果
                System.Windows.Documents.FlowDocument doc1 = Entity.usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc1;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This overload of SaveJieMian returns a string that is passed on with the last result
            // text, which is empty before any calculation.
            string resultss = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, resultss, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recalculation on unit change starts only after the first calculate click.
            if (this.flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads the panel's boxes from the newly picked library row. The index comes from
            // the library combo that raised the event.
            int index = sender == cbLibrary ? 0 : (sender == cbRotHLibrary ? 1 : 2);
            // Non-save load: the boxes are overwritten from the library row and the name goes to
            // the box of the member IsSection selects.
            LoadData(index);
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even when CommandCal failed, so later unit changes retry the calculation.
            flag = 1;//表示计算结果，可以进行单位转换了
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same effect as a shape change: the focused name box chooses the member, the panels
            // fade out and the timer swaps in that member's panel.
            TextBox txb = sender as TextBox;
            if (txb.Name == "tbSteelTube")
            {
                IsSection = 1;
            }
            else
            {
                IsSection = 2;
            }
            DoubleAnimation a = new DoubleAnimation();
            a.From = 1;
            a.To = 0;
            a.Duration = TimeSpan.FromSeconds(1);
            this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, a);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            timer.Tick -= new EventHandler(myEventHandler);
            timer.Tick += new EventHandler(CloseAllEventHandler);
            timer.Start();
        }

        /// <summary>
        /// Fades in from 0 to 1 over 1 s the panel for the member's selected shape: 0 HH, 1 rotated
        /// H, anything else, including -1, I.
        /// </summary>
        private void show(int IsSection)
        {
            DoubleAnimation a = new DoubleAnimation();
            a.From = 0;
            a.To = 1;
            a.Duration = TimeSpan.FromSeconds(1);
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
                canvasHSteel.Visibility = System.Windows.Visibility.Visible;
                canvasHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            }
            else if (index == 1)
            {
                canvasRotHSteel.Visibility = System.Windows.Visibility.Visible;
                canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            }
            else
            {
                canvasISteel.Visibility = System.Windows.Visibility.Visible;
                canvasISteel.BeginAnimation(Canvas.OpacityProperty, a);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Commits the open panel into the member's formed_Sub slot, then fades out only that
            // panel.
            int index = this.IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;

            try
            {
                LoadData(index, true);//保存点击数据到本地
            }
            catch (Exception)
            {
                // On a parse failure the panel stays visible and no fade or timer starts.
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }

            DoubleAnimation a = new DoubleAnimation();
            a.From = 1;
            a.To = 0;
            a.Duration = TimeSpan.FromSeconds(1);
            if (index == 0)
            {
                this.canvasHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            }
            else if (index == 1)
            {
                this.canvasRotHSteel.BeginAnimation(Canvas.OpacityProperty, a);
            }
            else
            {
                this.canvasISteel.BeginAnimation(Canvas.OpacityProperty, a);
            }

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick -= new EventHandler(CloseAllEventHandler);
            timer.Tick -= new EventHandler(myEventHandler);
            // myEventHandler hides the faded panel once the 1 s tick arrives.
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
        }

        /// <summary>
        /// Runs once per fade-out, since it stops the timer. It hides all panels, fades in the
        /// selected one and refreshes its boxes from the library, which replaces any values typed
        /// but not committed with the back button.
        /// </summary>
        private void CloseAllEventHandler(object obj, EventArgs Args)
        {
            canvasHSteel.Visibility = System.Windows.Visibility.Hidden;
            canvasRotHSteel.Visibility = System.Windows.Visibility.Hidden;
            canvasISteel.Visibility = System.Windows.Visibility.Hidden;
            timer.Stop();
            show(IsSection);
            int index = 0;
            index = this.IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            LoadData(index);
        }

        private void myEventHandler(object obj, EventArgs Args)//第二次调用的函数
        {
            // The panel is chosen by the current shape selection, the same one btnBack_Click faded
            // out.
            int index = this.IsSection == 1 ? cbSectionType.SelectedIndex : cbSectionType2.SelectedIndex;
            if (index == 0)
            {
                canvasHSteel.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (index == 1)
            {
                canvasRotHSteel.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                canvasISteel.Visibility = System.Windows.Visibility.Hidden;
            }

            // Stopping makes this a one-shot tick.
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Only the constructor is called; no reference to the instance is kept.
            new CommondWebBrowser("实腹双H型钢");
        }
    }
}
