/*
 * Drives a window where a section is built from two sub-sections, a main limb picked by
 * cbSectionType (Formed_HH, Formed_H or Formed_I) and a channel (Formed_C), and is then saved,
 * reloaded or calculated. On load, Load is queued on the dispatcher; it sets up the controls,
 * starts a BackgroundWorker that fills the saved-record grid, and seeds curSec with default
 * sub-sections. LoadData then fills the library combo boxes and parameter text boxes. Every
 * handler shares curSec: SaveCurData writes the name, H and extra node points into it, and
 * CommandCal or btnBack1_Click build a SecData from it and run sec_Comp and then sec_Cal.
 * Parameter panels fade out over one second, and the shared DispatcherTimer's Tick then hides
 * them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Commond.Entity;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using static Commond.MajorClass.section;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// 双肢格构式槽钢H，工字钢柱（绕虚轴）窗口交互逻辑
    /// </summary>
    public partial class DoubleLimbChannelSteelH : Window
    {
        #region 私有成员
        /// <summary>
        /// One timer is shared by every panel animation. Its Tick handler hides canvases once the
        /// one-second fade is over, then stops the timer.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Holds the text of the last calculation so llbBook_Click can pass it on. It stays empty
        /// until CommandCal succeeds.
        /// </summary>
        private string result = "";
        private BackgroundWorker backgroundWorker1;

        DataOperate dop = new DataOperate();
        /// <summary>
        /// The single working copy of the form's data. LoadData and SaveCurData write into it,
        /// dgSaveData_Click replaces it, and the calculation and save paths read it.
        /// </summary>
        SecOriData curSec;//保存当前界面输入数据对象
        /// <summary>
        /// This margin is used while the extra-node panel is shown and pushes the grid down by 157
        /// below it. thicknessS is used while the panel is hidden.
        /// </summary>
        Thickness thickness = new System.Windows.Thickness(18, 157, 22, 0);
        Thickness thicknessS = new System.Windows.Thickness(18, 0, 22, 0);
        /// <summary>
        /// Set to 1 by the first successful press of the calculate button. After that, changing the
        /// unit recalculates straight away.
        /// </summary>
        private int flag = 0;
        /// <summary>
        /// Passed to every dop and AppContext call so stored and loaded records belong to this
        /// section form. It matches Sec_Type 204 set in Load.
        /// </summary>
        private static string sType = "sec204";
        #endregion

        #region 构造函数
        public DoubleLimbChannelSteelH()
        {
            InitializeComponent();
        }
        #endregion
        #region 保存计算相关事件

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Loading, listing and display of local versus network records are all delegated to
            // DataOperate with this window's grid and columns.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load and fills dgSaveData with the locally
            // stored records for sType.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If a text box does not parse, the tip is shown and the window stays open, so
                // nothing is stored in AppContext.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The calculation order, building from curSec and then sec_Comp followed by sec_Cal,
            // is the same as in CommandCal.
            SecData curData = new SecData();
            curData.OriData = new SecOriData(curSec);
            curData.sec_Comp();
            curData.sec_Cal();

            // The result is passed to the caller through AppContext.SectionData, and
            // AppContext.db.Name takes the section name before the window closes.
            AppContext.SectionData = curData;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text == "") return;
            if (ucSubjoinNode.uctbY.tbNumber.Text == "") return;
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Showing the node panel moves dgSaveData below it. Hiding the panel moves the grid
            // back to the top.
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With IsMember 0 the window runs on its own, so the current project entry is named
            // and typed as a section calculation. The type is the integer value of
            // CalEnum.Section.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "槽钢H型钢双肢柱";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(
                    Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString())
                    );
            }

            // 数据表
            dgSaveData.ItemsSource = (IEnumerable)AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when no saved records exist.
            if (dgSaveData.Items.Count <= 0) dgSaveData.Visibility = Visibility.Hidden;
            // 多线程
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }


        void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        void Load()
        {
            #region 初始化Control
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;

            // 获取保存数据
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
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted +=
                BackgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync(); //运行backgroundWorker组件

            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            #endregion

            //加载广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();

            // Defaults are seeded only on the first Load. formed_Sub slot 0 holds the main limb
            // and slot 1 holds the channel, which matches Formed_Num 2.
            if (curSec == null)
            {
                curSec = new SecOriData();
                //初始化界面数据
                ucDiffsetName.tbNumber.Text = "双肢槽钢H1";
                uctbH.tbNumber.Text = "1000";

                curSec.CombingMode="双肢格构式";
                curSec.Sec_Type = 204;
                curSec.Type_Name = "双肢槽钢H";
                curSec.Sec_Name = "双肢槽钢H1";

                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;

                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
               //HH1000*400*14*20
                var s = new Formed_HH(1000,
                    400, 400, 14,
                    20, 20,1,"GB_H1000x400x14x20");
                curSec.formed_Sub.Add(s);
                var t = new Formed_C(100, 48, 8.5, 5.3, 8.5,4.2, "GB_[10");
                curSec.formed_Sub.Add(t);

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;

                // Index 0 fills the welded-H library and text boxes, and index 3 fills the channel
                // ones. Both slots of formed_Sub are reset while their combo boxes are still
                // empty.
                LoadData(0);
                LoadData(3);
            }
        }

        /// <summary>
        /// Returns the text between the first and second double quote. For example, a"b"c gives b.
        /// The input must contain at least one quote, or strings[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string ClearChar(string str)
        {
            string strg = "";
            string[] strings = str.Split('\"');
            strg = strings[1];
            return strg;
        }

        /// <summary>
        /// With isSave false, fills the library combo box for the given index once and copies the
        /// selected library entry into the text boxes. With isSave true, parses those text boxes
        /// into a new formed_Sub element instead. Indices 0, 1 and 2 all write slot 0, through
        /// index, index-1 and the literal 0, and index 3 writes slot 1 through index-2.
        /// </summary>
        private void LoadData(int index, bool isSave = false)
        {
            string curName = "";
            if (isSave == false)
            {
                // The library lists cn_Hh, cn_H, cn_C and cn_I are read through SecAll after
                // getSec. Combo box positions line up with list positions because the items are
                // added in list order.
                SecAll.getSec();
                if (index == 0)
                {
                    // The combo box is filled only when empty, so later calls only refresh the
                    // text boxes from the current selection.
                    if (cbLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                        {
                            cbLibrary.Items.Add(((Lib_Hh)(SecAll.cn_Hh[i])).Hh_name);
                        }
                        curSec.formed_Sub[index] = new Formed_HH(1000,
                            400, 400, 14,
                            20, 20,1,"GB_H1000x400x14x20");
                        cbLibrary.SelectedIndex = 0;
                    }

                    if (cbLibrary.SelectedIndex > -1)
                    {
                        curName = ClearChar(cbLibrary.SelectedItem.ToString());
                        uctbHOrder.tbNumber.Text = curName;
                        uctbWeldh.tbNumber.Text =Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
                        uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
                        uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
                        uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
                        uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
                        uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);
                    }
                }
                else if (index == 1)
                {
                    // Index 1 fills the rolled-H library, and the result replaces the main limb in
                    // slot 0, since index-1 is 0.
                    if (cbRotHLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_H.Count; i++)
                        {
                            cbRotHLibrary.Items.Add(((Lib_H)(SecAll.cn_H[i])).H_name);
                        }
                        curSec.formed_Sub[index - 1] = new Formed_H(148, 100, 9, 6, 13, "GB_HM150x100x6x9");
                        cbRotHLibrary.SelectedIndex = 0;
                    }

                    if (cbRotHLibrary.SelectedIndex > -1)
                    {
                        uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
                        uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
                        uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
                        uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
                        uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
                        curName = ClearChar(cbRotHLibrary.SelectedItem.ToString());
                        uctbRotHOrder.tbNumber.Text = curName;
                    }
                }
                else if (index == 3)
                {
                    // Index 3 is the channel. Its designation goes to tbChannelS rather than
                    // tbSteelTube, and curName stays empty on this path.
                    if (cbCLibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_C.Count; i++)
                        {
                            cbCLibrary.Items.Add(((Lib_C)(SecAll.cn_C[i])).C_name);
                        }
                        curSec.formed_Sub[index - 2] = new Formed_C(100, 48, 8.5, 5.3, 8.5,4.2, "GB_[10");
                        cbCLibrary.SelectedIndex = 0;
                    }

                    if (cbCLibrary.SelectedIndex > -1)
                    {
                        uctbCh.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_h);
                        uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_t);
                        uctbB.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_b);
                        uctbr.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_r);
                        uctbr1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_r1);
                        uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbCLibrary.SelectedIndex]).C_tw);
                        uctbOrder.tbNumber.Text = ClearChar(cbCLibrary.SelectedItem.ToString());
                        tbChannelS.Text = uctbOrder.tbNumber.Text;
                    }
                }
                else
                {
                    // Every index other than 0, 1 and 3 falls through to the I-section library,
                    // which also fills slot 0.
                    if (cbILibrary.Items.Count <= 0)
                    {
                        for (int i = 0; i < SecAll.cn_I.Count; i++)
                        {
                            cbILibrary.Items.Add(((Lib_I)(SecAll.cn_I[i])).I_name);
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
                        curName = ClearChar(cbILibrary.SelectedItem.ToString());
                        uctbIOrder.tbNumber.Text = curName;
                    }
                }
            }
            else
            {
                //UCHH2001--工字钢焊接组合截面
                if (index == 0)
                {
                    double h = Convert.ToDouble(uctbWeldh.tbNumber.Text);
                    double b1 = Convert.ToDouble(uctbWeldB1.tbNumber.Text);
                    double b2 = Convert.ToDouble(uctbWeldB2.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbWeldTw.tbNumber.Text);
                    double tf1 = Convert.ToDouble(uctbWeldTF1.tbNumber.Text);
                    double tf2 = Convert.ToDouble(uctbWeldTF2.tbNumber.Text);
                    curName = Convert.ToString(uctbHOrder.tbNumber.Text);
                    // The selected position in cbType is stored as a double in the last numeric
                    // argument of Formed_HH.
                    double type = Convert.ToDouble(cbType.SelectedIndex);
                   
                    curSec.formed_Sub[index] = new Formed_HH(h, b1, b2, tw, tf1, tf2, type, curName);
                }
                //UCH2001--等截面工字钢
                else if (index == 1)
                {
                    double h = Convert.ToDouble(uctbRotH.tbNumber.Text);
                    double b = Convert.ToDouble(uctbRotb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbRotT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbRotTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbRotR.tbNumber.Text);
                    curName = Convert.ToString(uctbRotHOrder.tbNumber.Text);
                    curSec.formed_Sub[index - 1] = new Formed_H(h, b, t, tw, r, curName);
                }
                //UCC2001--槽钢
                else if (index == 3)
                {
                    double h = Convert.ToDouble(uctbCh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbB.tbNumber.Text);
                    double t = Convert.ToDouble(uctbT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbTw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbr.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbr1.tbNumber.Text);
                    string name = Convert.ToString(uctbOrder.tbNumber.Text);
                    curSec.formed_Sub[index - 2] = new Formed_C(h, b, t, tw, r, r1, name);
                }
                //UCI2001--工字钢
                else
                {
                    double h = Convert.ToDouble(uctbIh.tbNumber.Text);
                    double b = Convert.ToDouble(uctbIb.tbNumber.Text);
                    double t = Convert.ToDouble(uctbIT.tbNumber.Text);
                    double tw = Convert.ToDouble(uctbITw.tbNumber.Text);
                    double r = Convert.ToDouble(uctbIR.tbNumber.Text);
                    double r1 = Convert.ToDouble(uctbIR1.tbNumber.Text);
                    curName = Convert.ToString(uctbIOrder.tbNumber.Text);
                    curSec.formed_Sub[0] = new Formed_I(h, b, t, tw, r, r1, curName);
                }
            }
            // tbSteelTube shows the main-limb designation. It is skipped for the channel because
            // curName is empty there.
            if (index != 3)
            {
                tbSteelTube.Text = curName;
            }
        }

        private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler can fire while XAML is still building the window; the null check
            // returns before the named controls exist.
            if (cbLibrary == null) return;

            var da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            // All three limb panels fade out, because any of them may be showing.
            // CloseAllEventHandler then hides them one second later and fades in the panel for the
            // new type.
            canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += CloseAllEventHandler;
            timer.Start();
            // The new type is stored for show(), which reads it when the timer fires.
            istbChannel = cbSectionType.SelectedIndex;
        }

        private int istbChannel;//为哪种截面0-焊接H型钢1-H型钢2-I型钢3-槽钢

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData(); //保存文本框数据
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The current form data is handed to DataOperate under the name typed in
            // ucDiffsetName, together with the grid, so the saved list can be refreshed.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This check only makes the handler return quietly unless the click came from a
                // Hyperlink with a NavigateUri. Clicks on plain cells throw here and are ignored.
                var gg = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString == "";
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // The record comes from the first selected cell's row. ClickEvent decides from the
                // link text whether the record should be loaded into the form.
                var d = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (d != null)
                {
                    string s = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, s, sType, d, rtbResult))
                    {
                        CalculateData data = AppContext.GetListX(d.ID);
                        // The stored record replaces curSec entirely. The name, H and the slot-0
                        // designation are then copied back into the visible controls.
                        curSec = new SecOriData(data.Conetnts);

                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object o = null;
                        // The click handler is called directly, with a null sender, so the node
                        // panel's visibility and the grid margin follow the checkbox state that
                        // CheckBoxF just set.
                        cbSubjoinNode_Click(o, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// 保存计算相关事件
        /// </summary>
        protected void SaveCurData()
        {
            // Throws if H does not parse. Callers catch this and show a tip before doing anything
            // else with curSec.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;            
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);

            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each node entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example, "N1-----10,20" and "N2-----5,7" become "10,20;5,7;".
                // Pieces without a comma, such as the trailing empty one, are dropped. Each
                // remaining "x,y" pair becomes one Point.
                string nodes = ucSubjoinNode.lbData.Items.Cast<string>()
                    .Select(Node =>
                    {
                        // The text after the five dashes is kept. If an entry has no "-----",
                        // IndexOf returns -1 and the substring starts at position 4 instead.
                        int i = Node.IndexOf("-----") + 4;
                        string g = Node.Substring((i + 1));
                        return g;
                    }).Aggregate("", (current, str) => current + (str + ";"));
                curSec.anoCal_P = new ArrayList();

                string[] p = nodes.Split(';');//用分号分割，并循环给表赋值
                var xp = p.Where(s => s.Contains(",")) // 只处理包含逗号的字符串
                         .Select(s => s.Split(','));
                var tt = xp.Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])));
                foreach (var s in tt)
                {
                    curSec.anoCal_P.Add(s);
                }
                // AnoCal_Num always equals the number of parsed points.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // With no entries, the point list is reset so no points from an earlier record
                // stay in curSec.
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        private void CommandCal()
        {
            try
            {
                // Returns quietly if Load has not created curSec yet.
                if (curSec == null) return;
                SaveCurData();
                //计算面积矩、面积积
                SecData curData = new SecData();
                curData.OriData = new SecOriData(curSec);
                curData.sec_Comp();
                curData.sec_Cal();


                // The unit text of the selected ComboBoxItem chooses the output units in OutText.
                // If nothing is selected, the null reference is caught and shown as the input tip.
                ComboBoxItem cbi = cbUnit.SelectedValue as ComboBoxItem;
                this.result = curData.OutText(cbi.Content.ToString());

                // The result text is turned into a FlowDocument and shown read-only with a visible
                // scroll bar.
                FlowDocument doc = usua.res_doc.textcon(this.result, rtbResult);

                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This overload returns the serialized curSec text. It is passed on with the last
            // result and the label text; result is empty if no calculation has run yet.
            string text = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, text, sType);
        }
        #endregion

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1) CommandCal();
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            int index = 0;
            // One handler serves every library combo box. cbCLibrary always maps to the channel
            // index 3, and the others map to the current section type.
            if (cb.Name == "cbCLibrary") index = 3;
            else index = cbSectionType.SelectedIndex;
            LoadData(index);
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The same fade-out as cbSectionType_SelectionChanged, but canvasSteel is included
            // because the channel box can open its panel too.
            var da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            canvasSteel.BeginAnimation(UIElement.OpacityProperty, da);

            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += CloseAllEventHandler;
            timer.Start();

            TextBox t = sender as TextBox;
            // Focusing tbChannelS chooses the channel panel. Focusing any other box chooses the
            // panel of the current section type, and show() opens it when the timer fires.
            if (t.Name == "tbChannelS") istbChannel = 3;
            else istbChannel = cbSectionType.SelectedIndex;
        }

        private void show()
        {
            var da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = TimeSpan.FromSeconds(1);
            if (istbChannel == 3)
            {
                canvasSteel.Visibility = Visibility.Visible;
                canvasSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (istbChannel == 0)
            {
                canvasHSteel.Visibility = Visibility.Visible;
                canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (istbChannel == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Visible;
                canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else
            {
                canvasISteel.Visibility = Visibility.Visible;
                canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Button a = sender as Button;
            int index;
            // btBackC confirms the channel panel. Every other back button confirms the panel of
            // the current section type.
            if (a.Name == "btBackC") index = 3; else index = cbSectionType.SelectedIndex;
            try
            {
                // The parameters are parsed into curSec before the panel closes. A parse failure
                // shows the error and leaves the panel open for correction.
                LoadData(index, true);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
                return;
            }

            var da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            if (index == 0)
            {
                canvasHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (index == 1)
            {
                canvasRotHSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else if (index == 3)
            {
                canvasSteel.BeginAnimation(UIElement.OpacityProperty, da);
            }
            else
            {
                canvasISteel.BeginAnimation(UIElement.OpacityProperty, da);
            }

            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // When this timer fires, myEventHandler hides the faded panel. Unlike
            // CloseAllEventHandler, it opens no new panel.
            timer.Tick += myEventHandler;
            timer.Start();
        }

        private void CloseAllEventHandler(object obj, System.EventArgs Args)
        {
            canvasHSteel.Visibility = Visibility.Hidden;
            canvasRotHSteel.Visibility = Visibility.Hidden;
            canvasISteel.Visibility = Visibility.Hidden;
            canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();
            show();
            // After the panels swap, the library values for the selected type are reloaded into
            // the text boxes.
            LoadData(cbSectionType.SelectedIndex);
        }

        private void myEventHandler(object obj, System.EventArgs Args)
        {
            int i = cbSectionType.SelectedIndex;
            if (i == 0)
            {
                canvasHSteel.Visibility = Visibility.Hidden;
            }
            else if (i == 1)
            {
                canvasRotHSteel.Visibility = Visibility.Hidden;
            }
            else
            {
                canvasISteel.Visibility = Visibility.Hidden;
            }
            // canvasSteel is hidden whichever type is selected, which also covers the channel
            // panel closed from btnBack_Click.
            canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("槽钢H型钢双肢格构柱");
        }

        /// <summary>
        /// 拖动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove lets the user drag the window from any point pressed with the left mouse
            // button.
            this.DragMove();
        }

    }

}
