/*
 * A WPF window for editing one double-angle section held in curSec: Load builds a default section,
 * the user picks or types angle dimensions and extra calculation points, and the result can be
 * saved to the data grid, calculated into rtbResult, or handed back through AppContext.
 * Window_Loaded starts a thread whose only job is to marshal Load onto the dispatcher. Every
 * handler that saves, calculates or returns first calls SaveCurData, which copies the name, "A"
 * and the point list from the controls into curSec and throws on unparsable input. The flag field
 * keeps unit changes from triggering a calculation until the user has asked for one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// ShortLimbDoubleAngleSteel.xaml 的交互逻辑
    /// </summary>
    public partial class ShortLimbDoubleAngleSteel : Window
    {
        /// <summary>
        /// Shared helper that every save, list-loading and mode-switching call goes through, always
        /// with sType as the key.
        /// </summary>
        DataOperate dop = new DataOperate();
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// The section being edited; null until Load builds the default or dgSaveData_Click loads a
        /// stored one, and CommandCal returns early while it is null.
        /// </summary>
        SecOriData curSec = null;
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Text of the last calculation, kept so llbBook_Click can pass it on; empty until
        /// CommandCal has run.
        /// </summary>
        string result = "";
        private static string sType = "sec112";
        #region 窗体初始化

        /// <summary>
        /// Grid margin used while the node panel is shown: the larger top offset moves dgSaveData
        /// below ucSubjoinNode, and thicknessS is used when the panel is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(18, 167, 22, 0);
        private Thickness thicknessS=new Thickness(18,2,22,0);
        public ShortLimbDoubleAngleSteel()
        {
            InitializeComponent();
        }

        #endregion

        #region 本地网络切换控件

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion

        #region 本地模式

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region 窗体界面初始化

        /// <summary>
        /// Set to 1 by the first calculate click; until then cbUnit_SelectionChanged does nothing,
        /// so unit changes during start-up trigger no calculation.
        /// </summary>
        private int flag = 0;

        #region 返回截面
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
            // The calculation runs on a SecData built from curSec, and the finished SecData is
            // published in AppContext.SectionData for whoever opened this window.
            SecData secData = new SecData();
            secData.OriData = new SecOriData(curSec);
            secData.sec_Comp();
            secData.sec_Cal();

            AppContext.SectionData = secData;

            //监听事件
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;

            Close();
        }

        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region 相连节点
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }
        #endregion

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Both branches keep panel visibility and grid margin in step, so the grid never
            // overlaps the visible node panel.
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

        #region 窗体移动
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "短肢连不等边双角钢";
                // Parsing the number of CalEnum.Section back into the enum and converting it gives
                // that same number, so Type ends up as (int)CalEnum.Section.
                AppContext.CurrentproEntity.Type =
                    Convert.ToInt32(
                        (CalEnum)
                            Enum.Parse(typeof(CalEnum), ((int)CalEnum.Section).ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            // An empty saved-data list hides the grid entirely rather than showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }

        void Start1()
        {
            // Load touches controls, so it is marshalled to the UI thread; Background priority
            // lets higher-priority dispatcher work such as layout and rendering go first.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                                  new AppContext.DoTask(Load));
        }

        void Load()
        {
#region 初始化
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            // Both branches together mean the save and calculate buttons show only when IsMember
            // is 0, and the back button shows only otherwise.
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

            //本地网络模式
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // LoadLocalData runs on a worker thread, and the completion handler does nothing.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;

#endregion
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // Only a null curSec gets the default section, so a section set before Load runs is
            // kept.
            if (curSec == null)
            {
#region 创建界面
                Formed_BL bl = new Formed_BL(100, 63, 10, 10, "GB_L100x63x10");
                curSec = bl.outOriData();
                //截面
                SecAll.getSec();
                cbLibrary.Items.Clear();
                // The combo items follow the order of SecAll.cn_BL, which lets
                // cbLibrary_SelectionChanged use SelectedIndex directly as an index into cn_BL.
                for (int i = 0; i < SecAll.cn_BL.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_BL)(SecAll.cn_BL[i])).BL_name);
                }
                // Selecting index 0 fills the dimension boxes from cn_BL[0] through
                // SelectionChanged; the next lines then overwrite them, so the default 100, 63,
                // 10, 10 angle is what the user first sees.
                cbLibrary.SelectedIndex = 0;
                uctbB.tbNumber.Text = Convert.ToString(((Formed_BL)(curSec.formed_Sub[0])).BL_bb);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_BL)(curSec.formed_Sub[0])).BL_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_BL)(curSec.formed_Sub[0])).BL_t);
                uctbr.tbNumber.Text = Convert.ToString(((Formed_BL)(curSec.formed_Sub[0])).BL_r);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_BL)(curSec.formed_Sub[0])).Name);
                ucDiffsetName.tbNumber.Text = "短肢连不等边双角钢1";
                uctbA.tbNumber.Text = "20";

                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 112;
                curSec.Type_Name = "短肢连不等边双角钢";
                curSec.Sec_Name = "短肢连不等边双角钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;

                curSec.AnoCal_Num = 0;   //附加计算角数
                // The fresh Hashtable is given its "A" entry only when SaveCurData runs, and
                // formed_Sub is rebuilt here to hold just the default angle.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList(); //成型子截面数据
                curSec.formed_Sub.Add(bl);

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
#endregion
            }
        }
        #endregion

        #region 计算以及数据刷新
        #region 截面保存

        /// <summary>
        /// 保存数据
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
            dop.SaveJieMian(curSec,sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This cast only tests the click: anything but a Hyperlink with a NavigateUri
                // throws, and the handler then returns without touching the selected row.
                string link = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
            }
            catch (Exception)
            { return; }
            try
            {
                CommondEntity curPro = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (curPro != null)
                {
                    string txt = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored section reloaded into curSec
                    // and its name, "A" and angle name copied back into the controls.
                    if (dop.ClickEvent(dgSaveData, txt, sType, curPro, rtbResult))
                    {
                        var dd = AppContext.GetListX(curPro.ID);
                        curSec = new SecOriData(dd.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();

                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object o = null;
                        // Setting IsChecked in code does not raise Click, so calling the handler
                        // directly brings panel visibility and grid margin in line with whatever
                        // state CheckBoxF left the checkbox in.
                        cbSubjoinNode_Click(o, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");

            }
        }
        #endregion

        #region 计算
        /// <summary>
        /// 保存当前数据
        /// </summary>
        protected void SaveCurData()
        {
            // 名字
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;

            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);


            // With an empty node list, anoCal_P is emptied and AnoCal_Num is set to 0.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                //附加计算点
                string list = ucSubjoinNode.lbData.Items.Cast<string>()
                                     .Select(Node => Node.Substring(Node.IndexOf("-----") + 5))
                                     .Aggregate("", (current, str) => current + (str + ";"));
                // A new list replaces the old points rather than adding to them, so removed nodes
                // disappear from curSec.
                curSec.anoCal_P = new ArrayList();
                // If an entry has no "-----", IndexOf gives -1 and Substring starts at index 4, so
                // "abcd1,2" yields "1,2".
                string[] posstr = list.Split(';');

                // Each stored entry keeps only the text after its "-----"; entries join with ';',
                // and only pieces that contain a comma become points, read as "x,y". Example:
                // "P1-----12.5,30" gives Point(12.5, 30). The trailing empty piece after the last ';'
                // is dropped by the comma filter.
                foreach (var st in posstr.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(st);
                }
                // The count follows the points actually parsed, not the number of list entries.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        //计算
        private void CommandCal()
        {
            try
            {
                if (curSec == null)
                    return;
                SaveCurData();
                SecData secData = new SecData();
                secData.OriData = new SecOriData(curSec);
                secData.sec_Comp();
                secData.sec_Cal();
                // With no selected unit, item is null and the resulting exception is caught below
                // and reported as bad input.
                var item = cbUnit.SelectedValue as ComboBoxItem;
                result = secData.OutText(item.Content.ToString());
                FlowDocument fd = usua.res_doc.textcon(result, rtbResult);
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
            // This overload of SaveJieMian returns a file path that is passed on together with the
            // last calculation text.
            string filepath = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, filepath, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
                CommandCal();
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clearing the items raises SelectionChanged with index -1; this guard skips that
                // case.
                if(cbLibrary.SelectedIndex>-1)
                {
                uctbB.tbNumber.Text = Convert.ToString(((Lib_BL)(SecAll.cn_BL[cbLibrary.SelectedIndex])).BL_bb);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_BL)(SecAll.cn_BL[cbLibrary.SelectedIndex])).BL_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_BL)(SecAll.cn_BL[cbLibrary.SelectedIndex])).BL_t);
                uctbr.tbNumber.Text = Convert.ToString(((Lib_BL)(SecAll.cn_BL[cbLibrary.SelectedIndex])).BL_r);
                //截面名称
                string secName = cbLibrary.SelectedItem.ToString();
                // The order name is the text between the first pair of double quotes, so 'a"b"c'
                // gives "b"; a name without quotes throws and is silently ignored, leaving the
                // previous order text.
                string[] temp1 = secName.Split('"');
                uctbOrder.tbNumber.Text = temp1[1];
                }
            }
            catch(Exception)
            {
            }
        }


        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even when the calculation failed, so later unit changes always
            // recalculate.
            flag = 1;
        }
        #endregion
        #endregion

        #region 截面选择
        void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The canvas is made visible before the fade-in starts so the opacity animation from 0
            // to 1 over one second can be seen.
            canvasSteel.Visibility = Visibility.Visible;
            var db3 = new DoubleAnimation();
            db3.From = 0;
            db3.To = 1;
            db3.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, db3);

        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            var db3 = new DoubleAnimation();
            db3.From = 1;
            db3.To = 0;
            db3.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, db3);
            // The one-second timer matches the fade-out and hides the canvas in myEventHandler
            // once it has finished.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler;
            timer.Start();

            string mName = Convert.ToString(uctbOrder.tbNumber.Text);
            double mBB, mWth, mThk, mRa;
            try
            {
                mBB = Convert.ToDouble(uctbB.tbNumber.Text);
                mWth = Convert.ToDouble(uctbb.tbNumber.Text);
                mThk = Convert.ToDouble(uctbT.tbNumber.Text);
                mRa = Convert.ToDouble(uctbr.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                // A parse failure returns after the fade-out and timer have started, so the panel
                // still closes but curSec keeps its previous angle.
                return;
            }
            // The entered values are used as given.
            Formed_BL bl = new Formed_BL(mBB, mWth, mThk, mRa, mName);

            //截面形状
            curSec.formed_Sub[0] = bl;

            tbSteelTube.Text = mName;
        }
        private void myEventHandler(Object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Hidden;
            // Stopping the timer makes each start yield one hide.
            timer.Stop();
        }
        #endregion

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("短肢相连不等边双角钢");
        }
    }
}
