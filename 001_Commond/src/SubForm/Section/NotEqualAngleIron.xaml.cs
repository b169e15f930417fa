/*
 * Provides the input and result window for one unequal-leg angle steel section. The section comes
 * from typed dimensions, a library entry or a saved record, and optional extra points can be
 * added. SaveCurData turns the text boxes into curSec through Formed_BL. CommandCal then runs
 * SecData on a copy of curSec and writes the formatted result into rtbResult, while btnBack_Click
 * hands the computed SecData back through AppContext instead. After the window loads, a
 * short-lived thread marshals Load onto the UI dispatcher, and Load sets up the buttons, the
 * background loading of saved records and the default section. The flag field lets a unit change
 * recalculate only after the first explicit calculation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Effects;
using static Commond.MajorClass.section;
using Commond.Entity;
using Commond.UserContorl;
namespace Commond.SubForm.Section
{
    /// <summary>
    /// NotEqualAngleIron.xaml 的交互逻辑
    /// </summary>
    public partial class NotEqualAngleIron : Window
    {
        #region layz
        /// <summary>
        /// Shared helper that does the saving, list loading and grid-link handling for this window;
        /// each of its calls also receives sType.
        /// </summary>
        DataOperate dop = new DataOperate();//得到DataOperate类的引用,每个不同的截面都要改的
        /// <summary>
        /// Key passed to every dop call and to the calculation book so those calls know which
        /// section kind this window handles.
        /// </summary>
        static string sType = "sec3";//每个不同的截面都要改的
        private BackgroundWorker backgroundWorker1;
        private SecOriData curSec;//当前的原始数据类
        string result = "";
        /// <summary>
        /// Stays 0 until btnSetionCal_Click runs once; after that, cbUnit_SelectionChanged
        /// recalculates on each unit change.
        /// </summary>
        private int flag;//参数未修改时，不重新计算
        /// <summary>
        /// Grid margin used while the extra-point panel is visible; the top of 164 leaves room for
        /// that panel above the grid.
        /// </summary>
        private System.Windows.Thickness thickness = new Thickness(18, 164, 22, 0);
        /// <summary>
        /// Grid margin used while the extra-point panel is hidden.
        /// </summary>
        private System.Windows.Thickness thicknessS = new Thickness(18, 2, 22, 0);
        #endregion
        public NotEqualAngleIron()
        {
            this.InitializeComponent();
        }
        #region local and net btn click
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion
        #region BackgroundWorker
        /// <summary>
        /// Runs on the worker thread started at the end of Load, passing the grid and window to
        /// dop.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {    //新线程完成后需要执行的代码
        }
        #endregion
        #region 返回钢结构计算
        /// <summary>
        /// Parses the inputs first, so bad input shows a tip and keeps the window open. It then
        /// runs sec_Comp before sec_Cal, in the same order as CommandCal, and publishes the SecData
        /// before closing.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            ///赋值给全局变量，以刷新钢结构的计算书
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData cs = new SecData();
            cs.OriData = new SecOriData(curSec);
            cs.sec_Comp();
            cs.sec_Cal();
            AppContext.SectionData = cs;
            // The handler is attached before Name is set, so the name change below raises
            // PropertyChanged to it.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);//属性变化事件
            AppContext.db.Name = this.curSec.Sec_Name;
            this.Close();
        }
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion
        #region MouseLeftButtonDown
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the borderless window be moved by dragging anywhere with the left button.
            this.DragMove();
        }
        #endregion
        #region SubjoinNode
        /// <summary>
        /// 附加点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Checks an extra point against the section: an empty X or Y returns silently, X must
            // lie in 0..uctbb and Y in 0..uctbB. For example, with uctbb at 63, an X of 70 fails.
            // Non-numeric text throws and is caught below; each failure sets FlagValue to 1.
            try
            {
                if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
                {
                    return;
                }
                else if (Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) > Convert.ToDouble(uctbb.tbNumber.Text) || Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) < 0)
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
                else if (Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) > Convert.ToDouble(uctbB.tbNumber.Text) || Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) < 0)
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
            }
            catch (Exception)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate state is treated like unchecked.
            if (cbSubjoinNode.IsChecked == true)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                this.dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = Visibility.Hidden;
                this.dgSaveData.Margin = thicknessS;
            }
        }
        #endregion
        #region 初始化
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When IsMember is 0, the window labels the current project and sets its type to the
            // integer value of CalEnum.Section, reached by parsing the enum's own name.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "不等边角钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when there are no saved records to show.
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only posts Load to the UI dispatcher, so Load runs after the window has
            // finished loading.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }
        /// <summary>
        /// Dispatcher.Invoke blocks this thread until Load has finished on the UI thread.
        /// </summary>
        private void Start1()
        {
            //更新界面
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            //隐藏附加点界面
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            this.dgSaveData.Margin = thicknessS;
            // Load runs once per window load, so the handler is attached once.
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            //本地保存不显示
            if (AppContext.IsMember == 0)
            {
                // With IsMember at 0, the window saves and calculates itself; otherwise only the
                // back button is shown, and the section is returned to the caller.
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
            //backgroundWorker1
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            //btnNet  ,btnLocal
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // At this point tt is still waiting inside Dispatcher.Invoke in Start1.
            AppContext.tt.Abort();//释放时间         
            // On first load, curSec is built from a default 100, 63, 10, 10 section and the
            // library list is filled from SecAll.cn_BL. The text boxes are filled after
            // SelectedIndex is set, so they show the default section rather than library entry 0.
            if (curSec == null)
            {
                Formed_BL bl = new Formed_BL(100, 63, 10, 10, "GB_L100x63x10");
                this.curSec = bl.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_BL.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_BL)SecAll.cn_BL[i]).BL_name);
                }
                cbLibrary.SelectedIndex = 0;
                ucDiffsetName.tbNumber.Text = bl.Name;
                uctbB.tbNumber.Text = bl.BL_bb.ToString();
                uctbb.tbNumber.Text = bl.BL_b.ToString();
                uctbT.tbNumber.Text = bl.BL_t.ToString();
                uctbR.tbNumber.Text = bl.BL_r.ToString();
                cbSubjoinNode.IsChecked = false;              
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }
        #endregion
        #region 保存
        /// <summary>
        /// Rebuilds curSec from the boxes before saving; bad numbers stop the save with a tip.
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
            dop.SaveJieMian(curSec, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
        #endregion
        #region dataGrid单击事件
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks on a Hyperlink with a NavigateUri get past this point; any other
                // click source throws and the handler returns.
                string strHref = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {               
                // The first selected cell gives the clicked row; with no cell selected, indexing
                // throws and the general error tip is shown.
                CommondEntity cEntity = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (cEntity != null)
                {
                    //网页中跳转过来，直接加载数据
                    string strHref1 = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the record is loaded: it is fetched by ID,
                    // curSec is rebuilt from its stored contents, and the boxes are filled from
                    // the BL_BB, BL_B, BL_T and BL_R parameters.
                    if (dop.ClickEvent(dgSaveData, strHref1, sType, cEntity, rtbResult))
                    {
                        CalculateData ct1 = AppContext.GetListX(cEntity.ID);
                        curSec = new SecOriData(ct1.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        this.uctbB.tbNumber.Text = curSec.sec_Para["BL_BB"].ToString();
                        this.uctbb.tbNumber.Text = curSec.sec_Para["BL_B"].ToString();
                        this.uctbT.tbNumber.Text = curSec.sec_Para["BL_T"].ToString();
                        this.uctbR.tbNumber.Text = curSec.sec_Para["BL_R"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object sender1=null;
                        // Called directly so the panel visibility and grid margin follow the check
                        // state that CheckBoxF just set.
                        cbSubjoinNode_Click(sender1, new RoutedEventArgs());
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
        /// 保存当前数据
        /// </summary>
        protected void SaveCurData()
        {
            // Throws on any non-numeric box; every caller catches this and shows a tip. curSec is
            // replaced on each call, so extra points come only from the current list.
            double BB, BL_b, BL_t, BL_R;
            string strName = this.ucDiffsetName.tbNumber.Text;
            BB = Convert.ToDouble(this.uctbB.tbNumber.Text);
            BL_b = Convert.ToDouble(uctbb.tbNumber.Text);
            BL_t = Convert.ToDouble(uctbT.tbNumber.Text);
            BL_R = Convert.ToDouble(uctbR.tbNumber.Text);
            Formed_BL BLSection = new Formed_BL(BB, BL_b, BL_t, BL_R, strName);
            this.curSec = BLSection.outOriData();

            //附加点的计算:
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                //调用函数段为点对象赋值
                Func<string, string> selector1 = (Node) => Node.Substring(Node.IndexOf("-----") + 5);

                Func<string, string, string> func1 = (current, str) => current + str + ";";

                //把点以字符串的形式转成点对象数组并给SecOriData对象赋值
                string Pos = Enumerable.Aggregate(ucSubjoinNode.lbData.Items.Cast<string>().Select(selector1), "", func1);

                curSec.anoCal_P = new ArrayList();
                string[] strPoint = Pos.Split(';');
                // Pieces without a comma, such as the empty tail, are dropped; each remaining x,y
                // piece becomes a Point.
                Func<string, bool> selector2 = (s) => s.Contains(',');
                Func<string, string[]> selector3 = (s) => s.Split(',');
                Func<string[], Commond.MajorClass.section.Point> selector4 = (st) => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]));

                foreach (var po in strPoint.Where(selector2).Select(selector3).Select(selector4))
                {
                    curSec.anoCal_P.Add(po);
                }
                // When the list is empty, anoCal_P and AnoCal_Num stay as outOriData produced
                // them.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }
        private void CommandCal()
        {
            try
            {
                // Nothing is calculated before Load or a record load has set curSec.
                if (this.curSec == null)
                {
                    return;
                }
                SaveCurData(); //保存当前数据
                SecData cs = new SecData();
                cs.OriData = new SecOriData(curSec);

                cs.sec_Comp();
                cs.sec_Cal();
                //转换结果单位
                ComboBoxItem selectItem = cbUnit.SelectedValue as ComboBoxItem;
                // The result text is kept in the field so llbBook_Click can pass the last
                // calculation to the book. A missing unit selection throws and is reported as bad
                // input.
                result = cs.OutText(selectItem.Content.ToString());

                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
        }
        #region 计算书
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Passes the parameters of the last built curSec and the last result text; result is
            // empty until a calculation has succeeded.
            string parameter = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.curSec.Sec_Name, parameter, sType);
        }
        /// <summary>
        /// 选择单位转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }
        #endregion
        #region 选择型钢库
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                // Combo indexes match SecAll.cn_BL because Load adds the names in the list's
                // order.
                uctbB.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_bb);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_t);
                uctbR.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbLibrary.SelectedIndex]).BL_r);
                string oriText = cbLibrary.SelectedItem.ToString();
                // The name is the text between the first two double quotes, so the item text a"b"c
                // gives b. The item text must contain a double quote.
                string[] str1 = oriText.Split('"');
                this.ucDiffsetName.tbNumber.Text = str1[1];
            }
        }
        #endregion
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();     
            // Set even when CommandCal failed, so later unit changes retry the calculation.
            flag = 1;
        }
      
        #region 帮助区
        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Constructed with the section name; the object is not used further here.
            CommondWebBrowser cweb = new CommondWebBrowser("不等边角钢");          
        }
        #endregion
    }
}
