
/*
 * A WPF window for entering, calculating and saving a closed double-channel steel section. On load
 * it fills the saved-results grid, then a helper thread hands Load to the UI dispatcher. Load sets
 * button visibility by membership, starts a background load of recent local data and, when no
 * section is current, builds a default channel and fills the inputs from it. The shared curSec
 * object holds the section being edited, and SaveCurData copies the name, the A parameter and any
 * extra points into it before each calculation or save. A calculation copies curSec into a
 * SecData, runs sec_Comp then sec_Cal, and then either shows the text report or hands the section
 * back through AppContext and closes the window.
 */
using Commond.Entity;

using static Commond.MajorClass.section;
using Commond.UserContorl;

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
using System.Windows.Media.Animation;
using System.Windows.Threading;


namespace Commond.SubForm.Section
{
    /// <summary>
    /// SilentDoubleChannelSteel.xaml 的交互逻辑
    /// </summary>
    public partial class SilentDoubleChannelSteel : Window
    {

        #region 输入数据集

        /// <summary>
        /// Every grid, save and record-click operation in this window is delegated to this helper.
        /// </summary>
        private DataOperate dop = new DataOperate();
        #endregion

        //其他变量
        static  string sType = "sec110";
        private BackgroundWorker backgroundWorker1;
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Report text from the last successful CommandCal; llbBook_Click passes it on, and it
        /// stays empty until a calculation has run.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Grid margin used while the extra-point panel is shown: a top of 166 pushes the grid
        /// below the panel, and thicknessS puts it back at 2.
        /// </summary>
        private Thickness thickness = new Thickness(18, 166, 22, 00);
        private Thickness thicknessS = new Thickness(18, 2, 22, 00);
        private SecOriData curSec;
        /// <summary>
        /// Set to 1 by the first calculate click, so a unit change recalculates only after that
        /// click.
        /// </summary>
        private int flag;

        public SilentDoubleChannelSteel()
        {
            InitializeComponent();
        }

        #region 实现本地最近

        /// <summary>
        /// 点击本地最近
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both recent-list handlers pass the same controls and columns; only the helper method
            // differs.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 点击网络最近
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }


        /// <summary>
        /// 加载本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        #endregion

        #region 公共

        void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the borderless-style window be moved by pressing on any part that does
            // not handle the mouse itself.
            this.DragMove();
        }

        #region 返回


        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // If the inputs do not parse, the tip is shown and the window stays open with nothing
            // handed back.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The calculation works on a copy of curSec, and sec_Comp runs before sec_Cal, the
            // same order CommandCal uses.
            SecData secData = new SecData();
            secData.OriData = new SecOriData(curSec);
            secData.sec_Comp();

            secData.sec_Cal();

            // The computed section is published through AppContext before the name is set and the
            // window closes.
            AppContext.SectionData = secData;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        #endregion


        #endregion

        #region 所有触发事件

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }

        //是否加入计算点
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so the indeterminate state is treated the same as
            // unchecked.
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



        #endregion

        #region 界面加載
        //加载事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Only when IsMember is 0 does the window register itself as the current project, with
            // the section calculation type.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "闭口双槽钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }


            //1、加载本地保存的结果数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            // An empty saved list hides the grid entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            // Load touches controls, so the thread only marshals it onto the UI dispatcher at
            // background priority, after the window has finished loading.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;

            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // Save and calculate are offered for IsMember 0; otherwise only the return button
            // shows, which hands the section back through btnBack1_Click.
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


            //3、本地最近使用
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            //3.1、本地最近使用的点击
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            //2、加载广告轮播
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            AppContext.tt.Abort();
            // A section that is already set is kept; only a first load builds the default channel
            // from fixed dimensions.
            if (curSec == null)
            {
                // Arguments follow the same order btnBack_Click uses: h, b, t, tw, r, r1, then the
                // standard name.
                Formed_C C1 = new Formed_C(100, 48.0, 8.5, 5.3, 8.5, 4.2,
                             "GB_[10");
                curSec = C1.outOriData();
                SecAll.getSec();

                // The combo is filled in SecAll.cn_C order, so cbLibrary_SelectionChanged can
                // index cn_C directly by SelectedIndex.
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_C.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);
                }

                cbLibrary.SelectedIndex = 0;
                //截面模型
                uctbh.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_h);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_t);
                uctbTw.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_tw);
                uctbR.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r);
                uctbR1.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r1);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).Name);

                ucDiffsetName.tbNumber.Text = "闭口双槽钢1";
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 110;
                curSec.Type_Name = "闭口双槽钢";
                curSec.Sec_Name = "闭口双槽钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                // sec_Para and formed_Sub are replaced, so the section holds just C1 and an empty
                // parameter table until SaveCurData adds A.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                curSec.formed_Sub.Add(C1);

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }


        }
        #endregion

        #region 保存按钮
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
            // The inputs must parse before the section is saved under the name typed in the name
            // box.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }



        /// <summary>
        /// 加载双槽钢列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks on a hyperlink with a URI go further; any other click source fails
                // the cast or the null access and returns silently.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception) { return; }

            try
            {

                // The record is the item of the first selected cell; an empty selection throws and
                // shows the generic error tip.
                CommondEntity Cobj = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (Cobj != null)
                {
                    string str = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When the helper returns true for the clicked link, the stored record is
                    // reloaded by its ID and becomes the new curSec.
                    if (dop.ClickEvent(dgSaveData, str, sType, Cobj, rtbResult))
                    {
                        CalculateData caldata = AppContext.GetListX(Cobj.ID);
                        curSec = new SecOriData(caldata.Conetnts);

                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A missing "A" entry in the Hashtable yields null, so ToString throws and
                        // the error tip is shown.
                        uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object a = null;
                        // The click handler is called directly with a null sender to bring the
                        // panel visibility and grid margin in line with the restored checkbox
                        // state.
                        cbSubjoinNode_Click(a, new RoutedEventArgs());
                    }
                }

            }
            catch (Exception) { MessageLanguage.XWShowTips("错误"); }

        }
        protected void SaveCurData()
        {
            // curSec is updated in place; a non-numeric A throws to the caller, which shows the
            // input tip.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;

            //组合截面特有属性

            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);
            // When the list is empty, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after its "-----", and the pieces are joined
                // with ';'. For example "P1-----10,20" and "P2-----30,40" become "10,20;30,40;".
                var value = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));
                curSec.anoCal_P = new ArrayList();
                string[] Ss = value.Split(';');
                // Only pieces containing a comma become points, so the empty piece after the last
                // ';' is dropped; "10,20" gives Point(10, 20), and a non-number throws.
                var Pointlines = Ss.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])));
                foreach (Commond.MajorClass.section.Point Pointline in Pointlines)
                {
                    curSec.anoCal_P.Add(Pointline);
                }
                
                // AnoCal_Num follows the list size, 2 in the example above.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        #endregion

        #region 报告单
        /// <summary>
        /// 计算
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // With no section yet the call does nothing and result keeps its last value.
                if (curSec == null)
                    return;
                SaveCurData();

                SecData secData = new SecData();
                //截面轮廓、截面坐标初始化

                secData.OriData = new SecOriData(curSec);
                secData.sec_Comp();

                secData.sec_Cal();

                // The content text of the selected unit item picks the report units; the text is
                // kept in result and shown read-only.
                var selectItem = (ComboBoxItem)cbUnit.SelectedValue;
                result = secData.OutText(selectItem.Content.ToString());
                FlowDocument tc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = tc;
                rtbResult.IsReadOnly = true;

               
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }



        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
             // The section is saved first, and the returned location goes along with the last
             // report text, which is empty if no calculation has run.
             string saveUrl = dop.SaveJieMian(curSec);
             AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, saveUrl, sType);
        }
        #endregion

        #region 属性一变化，表再最新结果
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
                CommandCal();
        }
        #endregion

        #region 图片变化相应数据变化
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // An index of -1 is skipped; any other index must line up with SecAll.cn_C as
                // filled in Load.
                if (cbLibrary.SelectedIndex > -1)
                {

                    //截面模型
                    uctbh.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_h);
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_t);
                    uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_tw);
                    uctbR.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r);
                    uctbR1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r1);
                    
                    string value = cbLibrary.SelectedItem.ToString();
                    // The standard name is the text between the first two double quotes of the
                    // item, so a"b"c gives b; text with no quote throws, and the handler returns
                    // with the dimensions already filled.
                    string[] s1 = value.Split('"');
                    uctbOrder.tbNumber.Text = s1[1];
                     


                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion

        #region 执行计算
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // flag is set even when the calculation failed, so later unit changes retry it.
            flag = 1;
        }
        #endregion

        #region 双型钢替换
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The panel is made visible before the fade starts, so the one-second opacity
            // animation from 0 to 1 can be seen.
            canvasSteel.Visibility = Visibility.Visible;

            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0d;
            animation.To = 1d;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, animation);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1d;
            animation.To = 0d;
            animation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, animation);


            // The fade-out lasts one second, and the timer hides the panel after the same
            // interval; the hide happens even if the inputs below fail to parse.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler;

            timer.Start();

            try
            {
                string gbStandard = Convert.ToString(uctbOrder.tbNumber.Text);
                // Non-numeric input throws here and is reported by the catch below.
                double ch = Convert.ToDouble(uctbh.tbNumber.Text);
                double cb = Convert.ToDouble(uctbb.tbNumber.Text);
                double ct = Convert.ToDouble(uctbT.tbNumber.Text);
                double ctw = Convert.ToDouble(uctbTw.tbNumber.Text);
                double cr = Convert.ToDouble(uctbR.tbNumber.Text);
                double cr1 = Convert.ToDouble(uctbR1.tbNumber.Text);

                // Only the first sub-shape is replaced; the other section settings stay as they
                // were.
                curSec.formed_Sub[0] = new Formed_C(ch, cb, ct, ctw, cr, cr1, gbStandard);


                tbSteelTube.Text = gbStandard;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Hidden;

            // Stopping the timer makes the hide run once per start.
            timer.Stop();

        }
        #endregion

        #region 页面跳转

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("闭口双槽钢");
        }
        #endregion



    }
}
