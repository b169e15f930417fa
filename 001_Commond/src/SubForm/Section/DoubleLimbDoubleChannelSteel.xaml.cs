/*
 * A WPF window for a double-limb lattice column built from two channel sections: it gathers the
 * input, computes section properties and saves or reloads records. On load it fills default
 * channel sizes and the channel library, shows buttons by membership and starts a background
 * worker to fill the saved-data grid. The shared field curSec holds the section being edited.
 * SaveCurData writes the form into it. CommandCal and btnBack1_Click then build a SecData from it
 * and run sec_Comp before sec_Cal. The channel panel writes a Formed_C into slot 0 or 1 of
 * curSec.formed_Sub, chosen by IsTextBox.
 */
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using System;
using System.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Linq;
using System.Collections;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// DoubleLimbDoubleChannelSteel.xaml 的交互逻辑
    /// </summary>
    public partial class DoubleLimbDoubleChannelSteel : Window
    {        
        /// <summary>
        /// Section-type key passed to the DataOperate calls that list, load, save and open records,
        /// and to the report call.
        /// </summary>
        private static string sType = "sec201";
        private BackgroundWorker backgroundWorker1 = null;
        /// <summary>
        /// Section being edited; null until Load fills defaults or a grid row replaces it.
        /// </summary>
        SecOriData curSec;
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Stays 0 until the first Calculate click; after that a unit change recalculates.
        /// </summary>
        int flag = 0;
        /// <summary>
        /// Text from the last OutText call, handed to the report generator.
        /// </summary>
        string result = "";
        DataOperate dop = new DataOperate();
        /// <summary>
        /// "1" means the channel panel edits the first limb, "0" the second.
        /// </summary>
        string IsTextBox = "1";
        /// <summary>
        /// Grid margin with a 158 top offset while the node panel is shown; thicknessS uses 2 while
        /// it is hidden.
        /// </summary>
        System.Windows.Thickness thickness = new System.Windows.Thickness(18, 158, 22, 0);
        System.Windows.Thickness thicknessS = new System.Windows.Thickness(18, 2, 22, 0);
        public DoubleLimbDoubleChannelSteel()
        {
            InitializeComponent();
        }

        #region 本地和网络数据

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread once Load calls RunWorkerAsync.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region 保存钢筋和砼数据
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            //保存数据
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData mysection = new SecData();
            // The analysis works on a new SecOriData built from curSec, in the same order of steps
            // as CommandCal.
            mysection.OriData = new SecOriData(curSec);
            //进行截面分析
            mysection.sec_Comp();
            mysection.sec_Cal();
            // Members get the computed section through AppContext.SectionData after this window
            // closes.
            AppContext.SectionData = mysection;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = this.curSec.Sec_Name;           
            this.Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        } 

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (!(this.ucSubjoinNode.uctbX.tbNumber.Text == "" || this.ucSubjoinNode.uctbY.tbNumber.Text == ""))
            {

            }
        }
        //添加附加节点       
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Shows the node panel and moves the grid down to make room; unchecking reverses both.
            if (cbSubjoinNode.IsChecked.Value == true)
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                this.dgSaveData.Margin = this.thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                this.dgSaveData.Margin = this.thicknessS;
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // For guests (IsMember 0) the current project entity is named and typed as a section
            // calculation.
            if (AppContext.IsMember == 0)//如果是游客
            {
                AppContext.CurrentproEntity.Name = "双肢双槽钢";
                // Parsing the enum name turns CalEnum.Section into its integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum),
                          CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            // An empty grid is hidden instead of shown with no rows.
            if (this.dgSaveData.Items.Count == 0) { dgSaveData.Visibility = System.Windows.Visibility.Hidden; }
            // The thread only hands Load to the UI dispatcher; Load aborts it through
            // AppContext.tt.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));//创建一个线程
            AppContext.tt.Start();//启动线程
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load has run on the UI thread at Background
            // priority.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
            this.dgSaveData.Margin = this.thicknessS;
            ucSubjoinNode.pBtnClick += new System.EventHandler(this.ucSubjoinNode_pBtnClick);
            // Guests get Save and Calculate; members get only the button that returns the section
            // to the caller.
            if (AppContext.IsMember == 0)//如果是游客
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
            //后台异步加载数据
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // The grid fills on the worker thread while the rest of Load continues.
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();//关闭扫描

            if (curSec == null)//只有当为空时赋值默认值,否则赋值传过来的值，为以后编辑界面用
            {
                // Arguments follow the order used in btnBack_Click: H 100, B 48, T 8.5, Tw 5.3, R
                // 8.5, R1 4.2, then the name.
                Formed_C formedsec = new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                curSec = formedsec.outOriData();
                // getSec fills SecAll.cn_C, whose entries become the library list below.
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_C.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);
                }
                // The index is -1 after Clear, so this selects the first library entry; the lines
                // after it set the boxes from the default channel.
                cbLibrary.SelectedIndex = 0;
                this.uctbH.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_h);
                this.uctbT.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_t);
                this.uctbB.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_b);
                this.uctbr.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r);
                this.uctbr1.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r1);
                this.uctbTw.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_tw);
                this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).Name);
                this.ucDiffsetName.tbNumber.Text = "双槽钢双肢柱1";
                this.uctbh.tbNumber.Text = "200";
                this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                curSec.CombingMode = "双肢格构式"; curSec.Sec_Type = FunctionClass.sec201; curSec.Type_Name = "双槽钢双肢柱"; curSec.Sec_Name = "\"双槽钢双肢柱\"";
                // Formed_Num 2 matches the two limbs added to formed_Sub below.
                curSec.Pare_Num = 1; curSec.Formed_Num = 2; curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                // Both slots start as the same Formed_C object; the channel panel later puts a new
                // object in one slot, and the limbs then differ.
                curSec.formed_Sub = new ArrayList(); curSec.formed_Sub.Add(formedsec); curSec.formed_Sub.Add(formedsec);
                this.tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                this.dgSaveData.Margin = this.thicknessS;
            }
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
            // Stores curSec under the name typed in ucDiffsetName.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        #endregion

        /// <summary>
        /// 读取DATAGRID数据库内容
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a click on a Hyperlink with a NavigateUri gets past here; any other click
                // throws on the cast or the null Uri and returns silently.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception ex)
            {
                return;
            }
            try
            {
                // The clicked row's entity; rows of other types give null and are ignored.
                Commond.Entity.CommondEntity proEnt = this.dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (proEnt != null)
                {
                    string first = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent gets the link text and returns true only when the row's section
                    // should be loaded into the form.
                    if (dop.ClickEvent(dgSaveData, first, sType, proEnt, rtbResult))
                    {
                        //执行发生在表格单击数据
                        CalculateData vis = AppContext.GetListX(proEnt.ID);
                        // curSec is rebuilt from the stored contents of the record found by ID.
                        curSec = new SecOriData(vis.Conetnts);

                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A record without an "H" entry throws here; the outer catch shows "错误".
                        this.uctbh.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        this.tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;

                        // CheckBoxF sets the checkbox from curSec, and the direct call applies the
                        // matching visibility and margin, because setting IsChecked from code does
                        // not raise Click.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }
        }


        //保存变更的节点
        protected void SaveCurData()
        {
            // Copies name, limb spacing H and extra nodes from the form into curSec; a non-numeric
            // H throws FormatException to the caller.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(this.uctbh.tbNumber.Text);
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item is cut after its "-----" and the pieces are joined with ';'. For
                // example, "1-----10,20" and "2-----30,40" become "10,20;30,40;".
                string node = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new System.Collections.ArrayList();
                // The trailing ';' leaves an empty last piece; the comma filter below drops it and
                // any piece without a comma.
                string[] nodes = node.Split(';');
                // Only the first two comma parts are used: "10,20,30" gives the point (10,20); an
                // empty or non-numeric part throws FormatException.
                foreach (Commond.MajorClass.section.Point np in nodes.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(np);
                }
                // AnoCal_Num must match anoCal_P.Count.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // With no nodes listed, earlier nodes are cleared and the count reset.
                curSec.anoCal_P = new System.Collections.ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }


        private void CommandCal()
        {
            try
            {
                // Nothing is calculated before Load or a grid row has set curSec.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData mysection = new SecData();
                mysection.OriData = new SecOriData(curSec);
                //进行截面分析                              
                mysection.sec_Comp();
                mysection.sec_Cal();
                // The chosen unit item's text sets the units that OutText writes; no selection
                // makes allowItem null and ends in the catch below.
                System.Windows.Controls.ComboBoxItem allowItem = this.cbUnit.SelectedValue as System.Windows.Controls.ComboBoxItem;
                // Kept in result so llbBook_Click can put the same text in the report.
                result = mysection.OutText(allowItem.Content.ToString());
                FlowDocument doc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception ex)
            {
                // Every failure, from parsing or from analysis, shows this one message.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        //计算报告书
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serialized form of curSec passed with result to the report.
            string secdata = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, secdata, sType);//生成报告书
        }

        private void cbUnit_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Before the first Calculate there is no result to refresh.
            if (flag == 1)
            {
                CommandCal();
            }
        }
        private void cbLibrary_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips the -1 index seen while the list is cleared.
            if (cbLibrary.SelectedIndex > -1)
            {
                this.uctbH.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_h);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_t);
                this.uctbB.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_b);
                this.uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_tw);
                this.uctbr.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r);
                this.uctbr1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r1);
                string sec = cbLibrary.SelectedItem.ToString();
                // The order name is the text between the first pair of double quotes: a library
                // name a "b" c splits into ["a ", "b", " c"], giving b; a name without a quote
                // makes n[1] out of range.
                string[] n = sec.Split('"');
                this.uctbOrder.tbNumber.Text = n[1];
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set after the calculation, so later unit changes recalculate.
            flag = 1;
        }

        #region 槽钢窗口设置

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox tb = sender as System.Windows.Controls.TextBox;
            // Any text box other than tbSteelTube selects the second limb.
            if (tb.Name.CompareTo("tbSteelTube") != 0)
            {
                IsTextBox = "0";
            }
            else
            {
                IsTextBox = "1";
            }
            // Shown first, because an element with Visibility Hidden shows nothing even while its
            // opacity animates.
            canvasSteel.Visibility = System.Windows.Visibility.Visible;

            DoubleAnimation myDoubleAnimation = new DoubleAnimation();
            myDoubleAnimation.From = 0;
            myDoubleAnimation.To = 1;
            myDoubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(1));
            canvasSteel.BeginAnimation(UIElement.OpacityProperty, myDoubleAnimation);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation myDoubleAnimation = new DoubleAnimation();
            myDoubleAnimation.From = 1;
            myDoubleAnimation.To = 0;
            myDoubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(1));
            canvasSteel.BeginAnimation(UIElement.OpacityProperty, myDoubleAnimation);
            // The timer hides the panel once the one-second fade is done.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
            // All six values are parsed before any change, so bad input leaves curSec as it was,
            // though the panel still fades out.
            double vH, vB, vT, vTw, vR, vR1;
            try
            {
                vH = Convert.ToDouble(this.uctbH.tbNumber.Text);
                vB = Convert.ToDouble(this.uctbB.tbNumber.Text);
                vT = Convert.ToDouble(this.uctbT.tbNumber.Text);
                vTw = Convert.ToDouble(this.uctbTw.tbNumber.Text);
                vR = Convert.ToDouble(this.uctbr.tbNumber.Text);
                vR1 = Convert.ToDouble(this.uctbr1.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string orderName = Convert.ToString(this.uctbOrder.tbNumber.Text);
            // Writes the new channel into the limb picked when the panel opened.
            if (IsTextBox == "1")
            {
                curSec.formed_Sub[0] = new Formed_C(vH, vB, vT, vTw, vR, vR1, orderName);
                this.tbSteelTube.Text = orderName;
            }
            else
            {
                curSec.formed_Sub[1] = new Formed_C(vH, vB, vT, vTw, vR, vR1, orderName);
                this.tbSteelTube2.Text = orderName;
            }
            // Resets to the first limb for the next time the panel opens.
            this.IsTextBox = "1";
        }
        void myEventHandler(object obj, EventArgs Args)
        {
            // Hidden after the fade so the transparent panel takes no more clicks; stopping the
            // timer makes this run once per apply.
            canvasSteel.Visibility = System.Windows.Visibility.Hidden;
            timer.Stop();
        }


        #endregion

        /// <summary>
        /// 帮助网页
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help page for the double-channel lattice column.
            new CommondWebBrowser("双槽钢双肢格构柱");
        }
        //拖动窗口
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window by pressing the left button on any part that does not
            // handle the press itself.
            this.DragMove();
        } 
    }
}
