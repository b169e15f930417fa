/*
 * Lets the user define a closed section built from two C-shaped steel members, take the member
 * from a library or from typed dimensions, compute the section properties, and save, reload or
 * export the result. On load, a new thread hands Load back to the UI dispatcher. Load seeds curSec
 * with a default member and starts a background worker that lists saved sections. Every
 * calculation path first runs SaveCurData to copy the name, the A value and any extra node points
 * from the controls into curSec. It then wraps curSec in a SecData and runs sec_Comp before
 * sec_Cal. The flag field makes unit changes recalculate only after a first explicit calculation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Documents;
using static Commond.MajorClass.section;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Commond.Entity;
using Commond.UserContorl;
using System.Threading;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// SilentDoubleCCombSec.xaml 的交互逻辑
    /// </summary>
    public partial class SilentDoubleCCombSec : Window
    {
        public SilentDoubleCCombSec()
        {
            InitializeComponent();
        }

        #region 字段
        /// <summary>
        /// 当前截面数据
        /// </summary>
        SecOriData curSec = null;
        /// <summary>
        /// 是否已经计算过
        /// </summary>
        int flag;
        /// <summary>
        /// 只读方法类
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Created in Load. Its DoWork fills the grid with the locally saved sections of this kind.
        /// </summary>
        BackgroundWorker backgroundWorker1 = null;
        /// <summary>
        /// One timer is shared by every btnBack click. Its tick hides the steel panel after the
        /// one-second fade and then stops the timer.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// 定义双型钢组字符串
        /// </summary>
        const string sType = "sec107";

        /// <summary>
        /// Holds the text from the last successful CommandCal, and llbBook_Click exports it. It
        /// stays empty until a calculation succeeds.
        /// </summary>
        private string result = "";
        #endregion

        #region 按钮事件相关操作
        /// <summary>
        /// 本地截面数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both list toggles pass the same grid, columns and sType key, so the grid switches
            // between local and server lists of this section kind.
            dop.BtnLocalClick( btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 服务器截面数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 枚举本地的截面数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
           dop.LoadLocalData(dgSaveData,sType,this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        
        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
           
            try
            {
                // A non-numeric A value makes SaveCurData throw. The window then stays open and
                // nothing is handed to AppContext.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }

            // Wraps curSec in a new SecOriData and runs sec_Comp before sec_Cal, the same order
            // CommandCal uses. The result becomes the shared section data before the window
            // closes.
            SecData data = new SecData();
            data.OriData = new SecOriData(curSec);
            data.sec_Comp();
            data.sec_Cal();
            AppContext.SectionData = data;// 截面相关数据
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();

        }
        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region 设置当前点的属性
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if ((ucSubjoinNode.uctbX.tbNumber.Text == "") && (ucSubjoinNode.uctbY.tbNumber.Text == ""))
            {
                return;
            }
        }
        #endregion
        #region 窗口拖动过程中的相关事件
        /// <summary>
        /// 窗口拖动过程中的相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        #region 程序启动过程，与计算主控板绑定并读取数据
        /// <summary>
        /// A top margin of 160 makes room for the node panel while it is shown; a margin of 2 is
        /// used while the panel is hidden.
        /// </summary>
        Thickness thickness = new System.Windows.Thickness(18, 160, 22, 0);
        Thickness thicknessS = new System.Windows.Thickness(18, 2, 22, 0);
       
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // dgSaveData_Click also calls this after reloading a section, so the panel and grid
            // layout follow the reloaded checkbox state.
            if (cbSubjoinNode.IsChecked.Value == true)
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
            // When IsMember is 0, the current project is labelled, and its Type is set to the
            // integer of CalEnum.Section, found by parsing the enum's own name back.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "闭口双C型组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            //...获取数据...//
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
   
            // An empty list hides the grid instead of showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
            
        }
        private void Start1()
        {
            // Load touches controls, so this thread only marshals it onto the UI dispatcher. It
            // uses Background priority, so pending higher-priority work runs first.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));

        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // With IsMember 0, save and calculate are offered. Otherwise only the back button is
            // shown, and its handler passes the section to AppContext and closes the window.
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
            //枚举本地的截面数据
            backgroundWorker1 = new BackgroundWorker();
            // The worker's DoWork lists the locally saved sections into the grid. Its completion
            // handler does nothing.
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            //从网络上获得截面数据
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            AppContext.tt.Abort();
            // Defaults are applied only while curSec is still null, so a section already loaded is
            // left as it is.
            if (curSec == null)
            {
                // Formed_CB takes its arguments in the order (h, b, t, a), as btnBack_Click uses
                // them. The default member therefore has h 100, b 50, t 2.5 and a 15.
                Formed_CB sec = new Formed_CB(100, 50, 2.5, 15,"GB_C100x50x15x2.5");
                curSec = sec.outOriData();

                // getSec fills SecAll.cn_Cb, and cbLibrary lists its entries by Cb_name in the
                // same order. The combo index later indexes that list directly.
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_Cb.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_Cb)SecAll.cn_Cb[i]).Cb_name);

                }
                cbLibrary.SelectedIndex = 0;



                // These boxes are read from formed_Sub[0] of the data returned by outOriData,
                // before formed_Sub is replaced at the end of this block.
                uctbh.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_h);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_t);
                uctba1.tbNumber.Text = Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).CB_a);
                uctbOrder.tbNumber.Text =Convert.ToString(((Formed_CB)curSec.formed_Sub[0]).Name);

                ucDiffsetName.tbNumber.Text = "闭口双C型截面";
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 107;
                curSec.Type_Name = "闭口双C形";
                curSec.Sec_Name = "闭口双C形1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                // Both collections restart empty. sec_Para receives A in SaveCurData, and
                // formed_Sub gets sec as entry 0, the slot that btnBack_Click replaces.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();

                curSec.formed_Sub.Add(sec);

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        #endregion
        
       
        /// <summary>
        /// 用户保存的截面源数据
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
            // Saves curSec under the typed name with the sType key, passing the grid and window
            // along with it.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// 点击某行的链接，加载相关的截面信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only confirms that the click came from a Hyperlink with a NavigateUri. Any other
                // click throws here and is ignored without a message.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                CommondEntity row = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (row != null)
                {
                    string txtName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the stored record for the row's ID is reloaded
                    // into curSec, and the name, A and member boxes are refreshed from it. A
                    // record without an A entry throws, and the error tip is shown.
                    if (dop.ClickEvent(dgSaveData, txtName, sType, row, rtbResult))
                    {
                        CalculateData olddata = AppContext.GetListX(row.ID);
                        curSec = new SecOriData(olddata.Conetnts);
                        ucDiffsetName.tbNumber.Text = this.curSec.Sec_Name;             // 当前计算的名称
                        uctbA.tbNumber.Text = this.curSec.sec_Para["A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)this.curSec.formed_Sub[0]).Name;// 型钢的名称

                        // CheckBoxF sets the checkbox from the loaded data, and the click handler
                        // then lays out the panel and grid to match.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

     
        #region 保存当前的数据
        protected void SaveCurData()
        {
            this.curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            this.curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);

            //将当前只读界面的数据付给内存中的数据。
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry is expected to hold its coordinates after the "-----". For
                // example, "P1-----10,20" gives "10,20", which becomes Point(10, 20).
                List<string> s = (from Node in ucSubjoinNode.lbData.Items.Cast<string>()
                                  select Node.Substring(Node.IndexOf("-----") + 5)).ToList();
                string str = s.Aggregate("", (current, str1) => current + str1 + ";");

                this.curSec.anoCal_P = new ArrayList();
                string[] strArray = str.Split(';');
                var p = from s1 in strArray where s1.Contains(',') select s1.Split(',');
                foreach (Commond.MajorClass.section.Point p1 in from st in p select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    this.curSec.anoCal_P.Add(p1);
                }
                // The count always matches the points just added. When the list is empty, both
                // anoCal_P and AnoCal_Num are cleared.
                this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
            }
            else
            {
                this.curSec.anoCal_P = new ArrayList();
                this.curSec.AnoCal_Num = 0;
            }
        }
        #endregion


        #region 内力计算分析
        /// <summary>
        /// 放置计算方法
        /// </summary>
        void CommandCal()
        {
            try
            {
                // Without a section there is nothing to calculate, so no message is shown.
                if (this.curSec == null)
                {
                    return;
                }
                SaveCurData();

                SecData allData = new SecData();

                allData.OriData = new SecOriData(curSec);
                // 截面组合计算
                allData.sec_Comp();
                allData.sec_Cal();
                //结果提出
                ComboBoxItem reust = cbUnit.SelectedValue as ComboBoxItem;
                result = allData.OutText(reust.Content.ToString());
                FlowDocument doc = Commond.Entity.usua.res_doc.textcon(result,rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
            

          
        }
        #endregion

        #region 导出计算书设置
        /// <summary>
        /// 导出计算书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Exports the text of the last calculation, even if the fields have changed since
            // then, together with the name that SaveJieMian returns for curSec.
            string name = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, name, sType);
        }
        #endregion

        /// <summary>
        /// 单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // flag becomes 1 only in btnSetionCal_Click, so changing units before a first
            // calculation does nothing.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        #region 获取型钢库的数据
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectedIndex indexes SecAll.cn_Cb directly. This holds because Load filled the
                // combo from that list in order.
                if (cbLibrary.SelectedIndex > -1)
                {
                    uctbh.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_h);
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_t);
                    uctba1.tbNumber.Text = Convert.ToString(((Lib_Cb)SecAll.cn_Cb[cbLibrary.SelectedIndex]).Cb_a);


                    string str = cbLibrary.SelectedItem.ToString();
                    // The item text is split on double quotes and the second piece is taken. For
                    // the text X"Y"Z the pieces are X, Y and Z, so Y goes to the order box. Text
                    // without a quote throws, the empty catch ignores it, and the four dimension
                    // boxes keep their new values.
                    string[] strSt = str.Split('"');
                    uctbOrder.tbNumber.Text = strSt[1];
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion  

        
   
        /// <summary>
        /// 执行截面计算
        /// </summary>     
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // flag is set even if this calculation failed, so later unit changes always
            // recalculate.
            CommandCal();
            this.flag = 1;
        }

        #region 根据自定义型钢的数据来计算截面


        /// <summary>
        /// 设置计算截面的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The panel is made visible first so its one-second fade from opacity 0 to 1 can be
            // seen.
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = System.TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, da);
        }
        /// <summary>
        /// 根据自定义数据生成截面所用的型钢
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = System.TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, da);

            // The 1000 ms interval matches the fade-out length, so the panel is hidden just as it
            // becomes transparent. The fade and timer run even when the parsing below fails.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);//超时事件
            timer.Start();


            string name = Convert.ToString(uctbOrder.tbNumber.Text);
            double h, b, t, a;
            try
            {
                // If any box fails to parse, a tip is shown and curSec keeps its current member.
                h = Convert.ToDouble(uctbh.tbNumber.Text);
                b = Convert.ToDouble(uctbb.tbNumber.Text);
                t = Convert.ToDouble(uctbT.tbNumber.Text);
                a = Convert.ToDouble(uctba1.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
     
            // The custom member replaces entry 0, so the next calculation, save or hand-back uses
            // these dimensions.
            curSec.formed_Sub[0] = new Formed_CB(h,b,t,a,name);
            tbSteelTube.Text = name;

        }
        private void myEventHandler(object obj, EventArgs Args)
        {
            // Hiding the panel and stopping the timer makes the tick act once per start.
            canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();
        }
        #endregion

        #region 设计安全系数
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser frm =new CommondWebBrowser("闭口双C型");
        }
        #endregion
        
    }
}
