/*
 * Edits a Z steel section in a WPF window: a name and four dimension boxes, plus optional extra
 * points, are parsed by SaveCurData into the SecOriData held in curSec. The save, calculate and
 * back actions all call SaveCurData first. On Loaded the saved-data grid is filled, and a thread
 * then queues Load on the UI dispatcher. Load wires the extra-point and local/network buttons,
 * starts a BackgroundWorker for local data and seeds a default section with the library list.
 * Calculation builds SecData from a copy of curSec, runs sec_Comp then sec_Cal and shows the text
 * in rtbResult. When IsMember is 0, save and calculate are shown; otherwise only a back button,
 * which hands the computed section to AppContext.SectionData.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using Application = System.Windows.Application;
using CheckBox = System.Windows.Controls.CheckBox;
using Label = System.Windows.Controls.Label;
using Line = System.Windows.Shapes.Line;
using Image = System.Windows.Controls.Image;

namespace Commond.SubForm.Section
{
    public partial class ZStructuralSteel
    {
        private readonly DataOperate dop = new DataOperate();
       
        /// <summary>
        /// Key passed to every dop call so saved, loaded and clicked records are tied to this
        /// section kind.
        /// </summary>
        private static string sType = "sec12";
        private BackgroundWorker backgroundWorker1;
        private SecOriData curSec;
        /// <summary>
        /// Stays 0 until the calculate button has run once; after that, unit changes trigger a
        /// recalculation.
        /// </summary>
        private int flag;
        /// <summary>
        /// Last output text of CommandCal, passed on by llbBook_Click; empty if nothing has been
        /// calculated yet.
        /// </summary>
        private string result = "";
        /// <summary>
        /// The top margin of 169 leaves room for the visible extra-point panel above the grid;
        /// thicknessS uses 2 when the panel is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(18, 169, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);

        public ZStructuralSteel()
        {
            InitializeComponent();
        }

        #region 本地，网络点击事件

        /// <summary>
        ///     本地按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        ///     网络按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        #endregion

        #region 后台线程加载本地数据

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load; the completion handler does nothing
            // further.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        ///     返回按钮绑定事件
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any parse failure in SaveCurData returns here before AppContext is touched, so
                // the window stays open with its input.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            var sd = new SecData();
            // The calculation works on a copy of curSec, and sec_Comp runs before sec_Cal, the
            // same order CommandCal uses.
            sd.OriData = new SecOriData(curSec);
            sd.sec_Comp();
            sd.sec_Cal();
            (AppContext.SectionData) = sd;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        ///     设置窗口可拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        ///     验证附加节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // An empty X or Y returns silently without setting FlagValue, unlike the rejections
            // below.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }

            try
            {
                // X may not exceed b plus t; with b=40 and t=2, X up to 42 passes. Y is checked
                // against h plus t in the same way, so h=100 gives 102. FlagValue=1 tells the node
                // control the point was rejected.
                if (Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) >
                    Convert.ToDouble(uctbb.tbNumber.Text) + Convert.ToDouble(uctbT.tbNumber.Text))
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
                if (Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) >
                    Convert.ToDouble(uctbh.tbNumber.Text) + Convert.ToDouble(uctbT.tbNumber.Text))
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                }
            }
            catch (Exception)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        ///     附加选择框勾选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Also called with a null sender from dgSaveData_Click, so the panel and grid margin
            // follow whatever state CheckBoxF left on the checkbox.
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
        ///     窗口Loaded事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When IsMember is 0, the current project entity is relabelled as a section
            // calculation before the grid is filled.
            if ((AppContext.IsMember) == 0)
            {
                AppContext.CurrentproEntity.Name = "卷边薄壁Z型钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof (CalEnum), (CalEnum.Section).ToString()));
            }

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty record list hides the grid entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only queues Load back onto the UI dispatcher at Background priority, so
            // Load runs after higher-priority UI work such as the first render. The thread object
            // is kept in AppContext.tt.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            //隐藏附加节点
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            // Handlers attached in Load are live only after Load has run.
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            if ((AppContext.IsMember) == 0)
            {
                btnSetionSave.Visibility = Visibility.Visible;
                btnSetionCal.Visibility = Visibility.Visible;
                btnBack.Visibility = Visibility.Hidden;
            }
            else
            {
                btnSetionSave.Visibility = Visibility.Hidden;
                btnSetionCal.Visibility = Visibility.Hidden;
                btnBack.Visibility = Visibility.Visible;
            }
            
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // curSec is null only on the first Load, which seeds a section of h=100, b=40, t=2,
            // a=20. SecAll.getSec must fill cn_Zb before the combo is populated from it.
            if (curSec == null)
            {
                var fz = new Formed_ZB(100, 40, 2, 20, "GB_ZZ100x40x20x2");
                curSec = fz.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < (SecAll.cn_Zb.Count); i++)
                    cbLibrary.Items.Add(((Lib_Zb) (SecAll.cn_Zb[i])).Zb_name);
                // Selecting index 0 raises cbLibrary_SelectionChanged, which fills the boxes from
                // library entry 0. The lines after it then overwrite them with the default
                // section's values and name.
                cbLibrary.SelectedIndex = 0;
                ucDiffsetName.tbNumber.Text = fz.Name;
                uctbh.tbNumber.Text = fz.ZB_h.ToString();
                uctbb.tbNumber.Text = fz.ZB_b.ToString();
                uctbT.tbNumber.Text = fz.zb_t.ToString();
                uctba.tbNumber.Text = fz.ZB_a.ToString();
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }
        #region 界面内置点击事件

        /// <summary>
        ///     保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        ///     单击超链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This first try only checks that the click came from a Hyperlink with a
                // NavigateUri; any other click in the grid returns quietly.
                string originalString = ((Hyperlink) (e.OriginalSource)).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                var st = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (st != null)
                {
                    string fn = (((Hyperlink) (e.OriginalSource)).NavigateUri.OriginalString);
                    // When ClickEvent returns true, the record is fetched by ID and curSec is
                    // rebuilt from its contents. The boxes are refilled from the sec_Para keys
                    // ZB_H, ZB_B, ZB_T and ZB_A.
                    if (dop.ClickEvent(dgSaveData, fn, sType, st, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(st.ID);
                        curSec = new SecOriData(cd.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["ZB_H"].ToString();
                        uctbb.tbNumber.Text = curSec.sec_Para["ZB_B"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["ZB_T"].ToString();
                        uctba.tbNumber.Text = curSec.sec_Para["ZB_A"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object nullSender = null;
                        cbSubjoinNode_Click(nullSender, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }
        #endregion

        /// <summary>
        ///     保存 SecOriData curSec
        /// </summary>
        protected void SaveCurData()
        {
            double zb_H;
            double zb_b;
            double zb_t;
            double zb_a;
            string zb_name = ucDiffsetName.tbNumber.Text;
            zb_H = Convert.ToDouble(uctbh.tbNumber.Text);
            zb_b = Convert.ToDouble(uctbb.tbNumber.Text);
            zb_t = Convert.ToDouble(uctbT.tbNumber.Text);
            zb_a = Convert.ToDouble(uctba.tbNumber.Text);
            // curSec is replaced on each call, so extra points come only from the node list as it
            // is now.
            var fn = new Formed_ZB(zb_H, zb_b, zb_t, zb_a, zb_name);
            curSec = fn.outOriData();
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each node item's text after its "-----" is kept and joined with ';'. For
                // example, "P1-----10,20" and "P2-----30,5" give "10,20;30,5;". The trailing ';' leaves an
                // empty piece after Split, and the comma filter below drops it.
                string node2 =
                    ucSubjoinNode.lbData.Items.Cast<string>()
                        .Select(Node => Node.Substring(Node.IndexOf("-----") + 5))
                        .Aggregate("", (current, str) => current + str + ";");
                // Pieces without a comma are dropped, and each remaining "x,y" becomes a Point;
                // "10,20" gives Point(10, 20). Parts after a second comma are ignored.
                curSec.anoCal_P = new ArrayList();
                var result = node2.Split(';');
                var coord =
                    result.Where(s => s.Contains(','))
                        .Select(s => s.Split(','))
                        .Select(st => new MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])));

                foreach (var c in coord)
                {
                    curSec.anoCal_P.Add(c);
                }
                // AnoCal_Num is kept equal to the number of points just added.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }

        /// <summary>
        ///     计算按钮
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // curSec is first set in Load, so a calculation before then does nothing.
                if ((curSec) == null)
                {
                    return;
                }
                SaveCurData();
                var sd = new SecData();
                sd.OriData = new SecOriData(curSec);
                sd.sec_Comp();
                sd.sec_Cal();
                // With no unit selected, item is null and the resulting exception ends in the same
                // "correct data" tip.
                ComboBoxItem item = cbUnit.SelectedValue as ComboBoxItem;
                result = sd.OutText(item.Content.ToString());
                var fd = usua.res_doc.textcon(result, this.rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This overload takes only curSec and returns a picture path. result is whatever the
            // last calculation produced, possibly empty.
            string picUrl = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, picUrl,sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag stops unit changes, including the initial selection, from calculating
            // before the first explicit calculation.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                // The combo was filled from SecAll.cn_Zb in the same order, so the selected index
                // addresses the matching library entry.
                uctbh.tbNumber.Text = Convert.ToString(((Lib_Zb) (SecAll.cn_Zb[cbLibrary.SelectedIndex])).Zb_h);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_Zb) (SecAll.cn_Zb[cbLibrary.SelectedIndex])).Zb_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_Zb) (SecAll.cn_Zb[cbLibrary.SelectedIndex])).Zb_t);
                uctba.tbNumber.Text = Convert.ToString(((Lib_Zb) (SecAll.cn_Zb[cbLibrary.SelectedIndex])).Zb_a);
                string n = cbLibrary.SelectedItem.ToString();
                // The name is the second piece after splitting the item text on double quotes, the
                // text between the first and second quote; for a"b"c it is b.
                string[] str = n.Split('"');
                ucDiffsetName.tbNumber.Text = str[1];
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even if CommandCal failed, so later unit changes will retry the
            // calculation.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("Z型钢");
        }
    }
}
