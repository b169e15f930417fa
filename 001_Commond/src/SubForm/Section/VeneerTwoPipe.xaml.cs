/*
 * Edits a bending section made of one web plate and two round steel tubes, then saves, calculates
 * or returns it. Window_Loaded fills the saved-data grid and starts a thread whose only job is to
 * run Load on the UI dispatcher. Load shows the buttons for the current mode, starts loading local
 * data, and builds a default section when none is set. The same curSec object is shared by every
 * handler: SaveCurData copies the text boxes into it, and save, calculate and back each call
 * SaveCurData first. The tube overlay writes the chosen tube into slot 0 or 1 of formed_Sub.
 */
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using Forms = System.Windows.Forms;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;

namespace Commond.SubForm.Section
{
    public partial class VeneerTwoPipe : Window
    {
        /// <summary>
        /// Hides canvasSteel once the one-second fade-out in btnBack_Click has finished;
        /// myEventHandler stops it again after the first tick.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Section being edited; it stays null until Load builds the default or a saved record is
        /// opened in dgSaveData_Click. formed_Sub holds the two tubes at indexes 0 and 1.
        /// </summary>
        Commond.MajorClass.section.SecOriData curSec;
        /// <summary>
        /// Output text of the last calculation, which llbBook_Click passes on; it is empty until
        /// CommandCal has run.
        /// </summary>
        string result = "";
        /// <summary>
        /// Stays 0 until the first click on the calculate button; after that a change of unit
        /// reruns the calculation.
        /// </summary>
        int flag;

        DataOperate dop = new DataOperate();
        /// <summary>
        /// Key passed to every DataOperate call for this window; its number is the same as the
        /// Sec_Type value given to the default section.
        /// </summary>
        static string sType = "sec105";
        public VeneerTwoPipe()
        {
            InitializeComponent();
        }

        #region 本地数据与网络数据

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons pass the same grid, columns and type key, and differ only in the
            // DataOperate method they call.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 导入保存的数据
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started by RunWorkerAsync in Load, not on the UI thread.
            dop.LoadLocalData(dgSaveData, sType,this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //加载数据完成是触发事件
        }

        /// <summary>
        /// 返回上一步按钮
        /// </summary>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // SaveCurData throws when H, T1 or a point coordinate is not a number; the tip is
            // shown and the window stays open with nothing computed.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Runs sec_Comp before sec_Cal, the same order CommandCal uses, and leaves the
            // computed section in AppContext.SectionData for whoever opened this window.
            SecData cs = new SecData();
            cs.OriData = new SecOriData(curSec);
            cs.sec_Comp();
            cs.sec_Cal();
            AppContext.SectionData = cs;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = this.curSec.Sec_Name;
            this.Close();
        }
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Lets the user move the window by dragging it with the left button anywhere it reaches
        /// this handler.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// 附属节点坐标
        /// </summary>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "")
            {

            }
        }

        /// <summary>
        /// The grid sits at top 164 when the extra-point panel is shown, so it moves below the
        /// panel, and at top 2 when the panel is hidden.
        /// </summary>
        Thickness thickness = new Thickness(18, 164, 22, 0);
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        /// <summary>
        /// Uses only the checkbox state, so dgSaveData_Click can call it with a null sender to
        /// bring the panel and grid margin in line with the checkbox.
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
        #endregion
        /// <summary>
        /// 加载窗体
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When IsMember is 0 the window runs on its own and names the current project. The
            // Parse round trip gives the integer value of CalEnum.Section.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "单腹板圆管抗弯截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            // An empty grid is hidden instead of being shown with no rows.
            if (dgSaveData.Items.Count <= 0)
                dgSaveData.Visibility = Visibility.Hidden;
            // Invoke at Background priority blocks Start1 until Load has run on the UI thread, so
            // every control access in Load happens on that thread.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }

        void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        void Load()
        {
            // Starts with the extra-point panel hidden and the grid in its compact position. The
            // handler is subscribed here, so it is added once for each run of Load.
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // In standalone mode the user gets save and calculate; otherwise only the back button,
            // which hands the section over through AppContext.SectionData.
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
            //导入本地数据
            backgroundWorker1 = new BackgroundWorker();
            // RunWorkerAsync returns at once, so the rest of Load does not wait for local data to
            // finish loading.
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            //加载图片广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl,Img);
            AppContext.tt.Abort();
            //如果参数为空，则新建截面
            if (curSec == null)
            {
                //默认截面102*3.5
                Formed_O cs_o = new Formed_O(102, 3.5, "GB_DW102x3.5");
                curSec = cs_o.outOriData();

                // SecAll.getSec fills SecAll.cn_O. Clearing the combo first keeps combo index i
                // matched to cn_O[i], which cbLibrary_SelectionChanged depends on.
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_O.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                }
                // Setting the index raises cbLibrary_SelectionChanged, which fills the tube boxes
                // from library entry 0. The next three lines then put the default 102 x 3.5 values
                // back.
                cbLibrary.SelectedIndex = 0;
                uctbD.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_d);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_t);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).Name);

                ucDiffsetName.tbNumber.Text = "单腹板圆管抗弯截面1";
                // H and T1 exist only as text at this point; sec_Para is created empty below and
                // gets its values only when SaveCurData runs.
                uctbh.tbNumber.Text = "150";
                uctbT1.tbNumber.Text = "10";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 105;
                curSec.Type_Name = "单板两圆管";
                curSec.Sec_Name = "\"单板两圆管\"";
                // Two parameters match the H and T1 that SaveCurData writes; two formed parts
                // match the two tube slots.
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                // Both slots start as the same Formed_O object. btnBack_Click puts a new object
                // into a slot instead of changing it, so choosing one tube never changes the
                // other.
                curSec.formed_Sub = new ArrayList { cs_o, cs_o };
                tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                //附属节点
               
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;

            }
        }

        /// <summary>
        /// 保存按钮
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
            // The section is saved under the name typed in ucDiffsetName, with this window's type
            // key.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>
        /// 双击保存数据进行修改
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The if body is empty: the cast and dereference are the test. A click that does
                // not come from a hyperlink with a NavigateUri throws, and the handler returns
                // without a message.
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString != "") { }
            }
            catch (Exception) { return; }
            try
            {
                // With no selected cell, SelectedCells[0] throws, and the outer catch shows the
                // error tip.
                CommondEntity commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    string hyperlinkContent = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the record is read again by its ID and curSec
                    // is rebuilt from its contents. A record without H or T1 in sec_Para throws
                    // here and ends in the error tip.
                    if (dop.ClickEvent(dgSaveData, hyperlinkContent, sType, commondEntity, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(commondEntity.ID);
                        curSec = new SecOriData(cd.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbT1.tbNumber.Text = curSec.sec_Para["T1"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        // CheckBoxF sets the checkbox from the loaded section. The direct call
                        // then shows or hides the panel and moves the grid to match.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object abc = null;
                        cbSubjoinNode_Click(abc, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception) { MessageLanguage.XWShowTips("错误"); }
        }


        /// <summary>
        /// 保存当前截面设置
        /// </summary>
        protected void SaveCurData()
        {
            // The name is written before H and T1 are parsed, so a parse failure leaves the new
            // name in curSec while the old numbers stay.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbh.tbNumber.Text);
            curSec.sec_Para["T1"] = Convert.ToDouble(uctbT1.tbNumber.Text);
            // With no extra points, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item keeps only the text after its "-----", and the items are joined
                // with ';'. For example, "P1-----10,20" and "P2-----5,8" become "10,20;5,8;".
                string str = (from string Node in ucSubjoinNode.lbData.Items
                              select Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str1) => current + str1 + ";");
                // Continuing the example, "10,20;5,8;" splits into "10,20", "5,8" and "". The
                // empty piece has no comma and is skipped, which gives points (10,20) and (5,8)
                // and AnoCal_Num 2. A coordinate that is not a number throws after anoCal_P has
                // already been replaced.
                curSec.anoCal_P = new ArrayList();
                string[] arr1 = str.Split(';');
                foreach (var point in from s in arr1 where s.Contains(',') select s.Split(',') into st select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(point);
                }
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        /// <summary>
        /// 核心运算
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // Returns without a message when no section exists yet. Every other failure in
                // this block, including a parse error, ends in the tip below.
                if (curSec == null) return;
                SaveCurData();
                SecData Sd = new SecData();
                Sd.OriData = new SecOriData(curSec);
                Sd.sec_Comp();
                Sd.sec_Cal();

                // The text of the chosen unit item is passed to OutText. With nothing selected,
                // tbuc1 is null and the error tip is shown.
                var tbuc1 = cbUnit.SelectedValue as ComboBoxItem;
                result = Sd.OutText(tbuc1.Content.ToString());
                // textcon turns the output text into the document shown read-only in rtbResult.
                var myresult = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = myresult;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception ) { MessageLanguage.XWShowTips("请输入正确的数据！"); }
        }
        /// <summary>
        /// 添加计算书
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses curSec without calling SaveCurData, so unsaved text box changes are left out,
            // and result is empty if no calculation has run.
            string calculusData = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, calculusData, sType);
        }
        /// <summary>
        /// 单位选择改变
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
                CommandCal();
        }
        /// <summary>
        /// 加载钢管型号
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // After Items.Clear the index is -1, so this guard skips the lookup into cn_O.
            if (cbLibrary.SelectedIndex > -1)
            {
                uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[cbLibrary.SelectedIndex]).O_d);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[cbLibrary.SelectedIndex]).O_t);
                string str = cbLibrary.SelectedItem.ToString();
                // The tube number is the text between the first two double quotes of the item; for
                // example, a"b"c gives b.
                string[] str1 = str.Split('"');
                uctbOrder.tbNumber.Text = str1[1];
            }
        }


        /// <summary>
        /// 截面计算
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set even when CommandCal only showed an error tip, so later unit changes
            // still recalculate.
            CommandCal();
            flag = 1;
        }
        /// <summary>
        /// IsTextBox=1选择第一个钢管；IsTextBox=0选选择第二个钢管
        /// </summary>
        private string IsTextBox = "1";
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // Both tube text boxes share this handler: a box named tbSteelTube selects the first
            // slot, and any other sender selects the second.
            TextBox tb1 = sender as TextBox;
            if (tb1.Name != "tbSteelTube")
            {
                IsTextBox = "0";
            }
            else
            {
                IsTextBox = "1";
            }
            // The overlay is made visible first, so the one-second fade from opacity 0 to 1 can be
            // seen.
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation anim = new DoubleAnimation();
            anim.From = 0;
            anim.To = 1;
            anim.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, anim);
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation anim = new DoubleAnimation();
            anim.From = 1;
            anim.To = 0;
            anim.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, anim);
            // The one-second timer matches the fade duration, so the canvas is hidden only after
            // it has faded out. The values are applied at once, without waiting for the fade.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

            // Any parse error here leaves both tubes unchanged, because it is reported before
            // either index is assigned.
            double diameter;
            double thick;
            if (!double.TryParse(uctbD.tbNumber.Text, out diameter) || !double.TryParse(uctbT.tbNumber.Text, out thick))
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string name = Convert.ToString(uctbOrder.tbNumber.Text);
            if (IsTextBox == "1")
            {
                curSec.formed_Sub[0] = new Formed_O(diameter, thick, name);
                tbSteelTube.Text = name;
            }
            else
            {
                curSec.formed_Sub[1] = new Formed_O(diameter, thick, name);
                tbSteelTube2.Text = name;
            }
            // Resets to the first tube, so the next selection goes to slot 0 unless the second box
            // takes focus.
            IsTextBox = "1";
        }
        void myEventHandler(object obj, EventArgs Args)
        {
            // Stopping the timer here makes it fire only once each time it is started.
            canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();
        }
        //单腹板双圆管
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser web = new CommondWebBrowser("单腹板双圆管");
        }
    }
}
