/*
 * Hosts the editor for a double-web section with two round steel tubes (type "sec106", section
 * type 106). The section is held in curSec: H, B and T come from text boxes, each tube is a
 * Formed_O in formed_Sub[0] or [1], and extra calculation points come from ucSubjoinNode. Loading
 * happens in steps: Window_Loaded fills the saved-data grid and starts a thread, and that thread
 * runs Load on the UI dispatcher to set defaults and start the background load of local records.
 * SaveCurData copies the inputs into curSec before CommandCal, saving or handing the section back
 * through AppContext.SectionData. The two tube boxes share one pop-up editor, and IsTextBox tracks
 * which tube it is editing.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Web;
using Commond.Entity;
using System.Windows.Threading;
using static Commond.MajorClass.section;
using System.Windows.Documents;
using System.Threading;

namespace Commond
{
    namespace SubForm.Section
    {
        /// <summary>
        /// SectionForm.xaml 的交互逻辑
        /// </summary>
        public partial class DoubleBoardTwoPipe : Window
        {
            //系统计算提示
            DispatcherTimer timer = new DispatcherTimer();

            //计算结果
            string result = "";
            /// <summary>
            /// Shared helper for the saved-section grid: local or network listing, saving, and the
            /// row-click handling.
            /// </summary>
            DataOperate dop = new DataOperate();
            /// <summary>
            /// Marks which tube the pop-up editor writes to: "1" is formed_Sub[0] (tbSteelTube) and
            /// "0" is formed_Sub[1] (tbSteelTube2). btnBack_Click resets it to "1" after each edit.
            /// </summary>
            string IsTextBox = "1";

            /// <summary>
            /// Created and started in Load so that local saved records fill dgSaveData off the UI
            /// thread.
            /// </summary>
            System.ComponentModel.BackgroundWorker backgroundWorker1;
            /// <summary>
            /// Null until Load builds the default section. It is replaced wholesale when a saved
            /// row is opened in dgSaveData_Click.
            /// </summary>
            SecOriData curSec; //当前界面截面参数
            /// <summary>
            /// Set to 1 by btnSetionCal_Click, which runs whether or not the calculation succeeds.
            /// Until then a unit change does not trigger a recalculation.
            /// </summary>
            int flag; //计算判断
            /// <summary>
            /// The key for this section type, passed with every saved-data operation so that
            /// records of other section types are kept apart.
            /// </summary>
            private static string sType = "sec106"; //截面类型标识
            /// <summary>
            /// Grid margin while the node panel is shown; the 159 top offset moves the grid below
            /// the panel.
            /// </summary>
            System.Windows.Thickness thickness = new System.Windows.Thickness(18, 159, 22, 0);
            /// <summary>
            /// Grid margin while the node panel is hidden, so the grid sits near the checkbox.
            /// </summary>
            System.Windows.Thickness thicknessS = new System.Windows.Thickness(18, 2, 22, 0);
            /// <summary>
            /// Only loads the XAML; the section state is set up later in Window_Loaded and Load.
            /// </summary>
            public DoubleBoardTwoPipe()
            {
                InitializeComponent();
            }


            /// <summary>
            /// Switches the grid to the local record listing; the column objects are passed in so
            /// the helper can change them.
            /// </summary>
            private void btnLocal_Click(object sender, RoutedEventArgs e)
            {
                dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
            }

            /// <summary>
            /// Same as btnLocal_Click but for the network listing.
            /// </summary>
            private void btnNet_Click(object sender, RoutedEventArgs e)
            {
                dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
            }

            /// <summary>
            /// Runs on the BackgroundWorker thread started at the end of Load.
            /// </summary>
            private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                dop.LoadLocalData(dgSaveData, sType, this);

            }

            private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
            }

            //返回计算界面
            private void btnBack1_Click(object sender, RoutedEventArgs e)
            {
                //计算当前数据
                try
                {
                    // Input must parse before anything is handed back; on a format error the
                    // window stays open.
                    SaveCurData();
                }
                catch (Exception)
                {
                    MessageLanguage.XWShowTips("请输入正确的数据！");
                    return;
                }
                // Builds the result from a new SecOriData made from curSec, then runs sec_Comp
                // before sec_Cal, the same order CommandCal uses.
                SecData curSecData = new SecData();
                curSecData.OriData = new SecOriData(curSec); //原始数据
                curSecData.sec_Comp(); //计算截面信息
                curSecData.sec_Cal(); //定义属性过程
                // Publishes the computed section to the caller through shared application state
                // before the window closes.
                AppContext.SectionData = curSecData; //当前截面数据
                // A new subscription to the empty handler is added on every click of this button.
                AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
                AppContext.db.Name = curSec.Sec_Name;
                this.Close();
            }
            void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { }
            private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
            {
            }
            /// <summary>
            /// Also called directly by dgSaveData_Click after a saved record sets the checkbox, so
            /// the panel and the grid margin follow the loaded state.
            /// </summary>
            private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
            {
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
                // Zero means the window runs on its own as a section calculation, so the current
                // project entry is named and typed as a section calculation.
                if (AppContext.IsMember == 0)
                {
                    AppContext.CurrentproEntity.Name = "双腹板两圆管截面";
                    AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
                }
                //数据操作
                dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
                // An empty saved-data list hides the grid entirely.
                if (dgSaveData.Items.Count <= 0)
                {
                    this.dgSaveData.Visibility = Visibility.Hidden;
                }
                // The setup in Load is not called directly here; it goes through a separate thread
                // that posts it back to the UI dispatcher.
                AppContext.tt = new Thread(Start1);
                AppContext.tt.Start();
            }
            void Start1()
            {
                // Invoke blocks this thread until Load finishes on the UI thread. Background
                // priority lets higher-priority pending UI work (such as layout and rendering) run
                // first.
                System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
            }
            /// <summary>
            /// Touches controls, so it must run on the UI thread, which Start1 arranges.
            /// </summary>
            void Load()
            {
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
                //给子寄附节点添加监听
                ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
                //导出是否显示
                if (AppContext.IsMember == 0)
                {
                    this.btnSetionSave.Visibility = Visibility.Visible;
                    this.btnSetionCal.Visibility = Visibility.Visible;
                    this.btnBack1.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.btnSetionSave.Visibility = Visibility.Hidden;
                    this.btnSetionCal.Visibility = Visibility.Hidden;
                    this.btnBack1.Visibility = Visibility.Visible;
                }
                backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
                backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
                // The worker's DoWork calls dop.LoadLocalData to fill the grid.
                backgroundWorker1.RunWorkerAsync();

                btnNet.Click += new RoutedEventHandler(btnNet_Click);
                btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
                AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl,Img);
                AppContext.tt.Abort();
                //加载传递截面参数数据   
                if (this.curSec == null)
                {
                    // Default tube: diameter 102 and wall 3.5. outOriData supplies the starting
                    // curSec, whose formed_Sub[0] is read below before formed_Sub is rebuilt.
                    Formed_O form = new Formed_O(102, 3.5, "GB_DW102x3.5");
                    curSec = form.outOriData();
                    // Fills SecAll.cn_O, the tube library listed in cbLibrary.
                    SecAll.getSec();
                    cbLibrary.Items.Clear();
                    for (int i = 0; i < SecAll.cn_O.Count; i++)
                    {
                        cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                    }

                    // Selecting an item can raise cbLibrary_SelectionChanged, which fills D, T and
                    // the order box from the library. The next three lines then overwrite them
                    // with the default tube.
                    cbLibrary.SelectedIndex = 0;
                    //圆管
                    this.uctbD.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_d);
                    this.uctbT.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_t);
                    this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).Name);

                    //双腹板两圆管组合截面
                    this.ucDiffsetName.tbNumber.Text = "双腹板两圆管截面1";
                    // Default plate values: H 150, B 50, T 10. They reach curSec only when
                    // SaveCurData runs.
                    this.uctbh.tbNumber.Text = "150";
                    this.uctbb.tbNumber.Text = "50";
                    this.uctbT1.tbNumber.Text = "10";
                    this.tbSteelTube.Text = ((IFormedSecData)this.curSec.formed_Sub[0]).Name; //圆管型号

                    // Pare_Num 3 matches the three sec_Para keys H, B and T, and Formed_Num 2
                    // matches the two tube entries added below.
                    curSec.CombingMode = "实腹式";
                    curSec.Sec_Type = 106;
                    curSec.Type_Name = "双板两圆管";
                    curSec.Sec_Name = "\"双板两圆管\"";
                    curSec.Pare_Num = 3;
                    curSec.Formed_Num = 2;
                    curSec.AnoCal_Num = 0;
                    // Starts empty; SaveCurData writes H, B and T before any calculation or save.
                    curSec.sec_Para = new Hashtable();
                    curSec.formed_Sub = new ArrayList();
                    // Both slots hold the same Formed_O object until btnBack_Click puts a new one
                    // in either slot.
                    curSec.formed_Sub.Add(form);
                    curSec.formed_Sub.Add(form);
                    this.tbSteelTube2.Text = ((IFormedSecData)this.curSec.formed_Sub[1]).Name; //圆管型号
                    this.cbSubjoinNode.IsChecked = false;
                    this.ucSubjoinNode.Visibility = Visibility.Hidden;
                    this.dgSaveData.Margin = thicknessS;
                }

            }

            //保存计算当前截面数据
            private void btnSetionSave_Click(object sender, RoutedEventArgs e)
            {
                try
                {
                    // Any non-numeric H, B, T or node coordinate throws here, so nothing is saved
                    // with partial data.
                    SaveCurData(); //保存界面数据
                }
                catch (Exception)
                {
                    MessageLanguage.XWShowTips("请输入正确的数据！");
                    return;
                }
                // Saves curSec under the name typed in ucDiffsetName, then refreshes dgSaveData.
                dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
            }

            private void dgSaveData_Click(object sender, RoutedEventArgs e)
            {
                try
                {
                    // Only clicks on a Hyperlink with a NavigateUri continue. Any other source
                    // throws on the cast or property access and ends the handler quietly.
                    string tmp = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                }
                catch (Exception) { return; }
                try
                {
                    CommondEntity selectB = dgSaveData.SelectedCells[0].Item as CommondEntity;
                    if (selectB != null)
                    {
                        string NameB = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                        // The helper acts on the link's action string for the selected row. Only
                        // when it returns true is the stored record loaded back into the form.
                        if (dop.ClickEvent(dgSaveData, NameB, sType, selectB, rtbResult))
                        {
                            CalculateData cc = AppContext.GetListX(selectB.ID);
                            // Rebuilds the section from the stored text, including both tubes and
                            // the node settings.
                            curSec = new SecOriData(cc.Conetnts); //解析数据            
                            ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                            // Reads the same H, B and T keys that SaveCurData writes.
                            uctbh.tbNumber.Text = curSec.sec_Para["H"].ToString();
                            uctbb.tbNumber.Text = curSec.sec_Para["B"].ToString();
                            uctbT1.tbNumber.Text = curSec.sec_Para["T"].ToString();                        
                            this.tbSteelTube.Text = ((IFormedSecData)this.curSec.formed_Sub[0]).Name; //圆管型号
                            this.tbSteelTube2.Text = ((IFormedSecData)this.curSec.formed_Sub[1]).Name; //圆管型号
                            dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                            // Called with a null sender so the panel visibility and grid margin
                            // follow the checkbox state set by CheckBoxF.
                            cbSubjoinNode_Click(null, new RoutedEventArgs());
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading the record shows a tip, and the form may be left
                    // partly filled.
                    MessageLanguage.XWShowTips("错误");
                }
            }


            #region 双腹板两圆管数据保存计算业务

            protected void SaveCurData()
            {
                curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
                curSec.sec_Para["H"] = Convert.ToDouble(this.uctbh.tbNumber.Text);
                curSec.sec_Para["B"] = Convert.ToDouble(this.uctbb.tbNumber.Text);
                curSec.sec_Para["T"] = Convert.ToDouble(this.uctbT1.tbNumber.Text);
                if (this.ucSubjoinNode.lbData.Items.Count > 0)
                {
                    // Each node line keeps only the part after its "-----", expected as "x,y";
                    // all parts are joined with ';' for splitting below.
                    string nodesAlotStr = (from Node in this.ucSubjoinNode.lbData.Items.Cast<string>() select Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");

                    // The point list is rebuilt from scratch, so points removed from the panel do
                    // not linger.
                    this.curSec.anoCal_P = new ArrayList();
                    string[] nodesAlot = nodesAlotStr.Split(';');
                    // Only pieces containing a comma become points, which drops the empty piece
                    // left by the trailing ';'. Example: "a-----1,2" and "b-----3.5,4" give points (1,2)
                    // and (3.5,4).
                    foreach (Commond.MajorClass.section.Point curPoint in from string s in nodesAlot where s.Contains(',') select s.Split(',') into stlist select new Commond.MajorClass.section.Point(Convert.ToDouble(stlist[0]), Convert.ToDouble(stlist[1])))
                    {
                        this.curSec.anoCal_P.Add(curPoint);
                    }
                    // AnoCal_Num follows the node list; with an empty list the points are
                    // cleared and the count set to zero.
                    this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
                }
                else
                {
                    this.curSec.anoCal_P = new ArrayList();
                    this.curSec.AnoCal_Num = 0;
                }
            }

            /// <summary>
            /// Recalculates and shows the result for the unit picked in cbUnit. A null curSec
            /// leaves the output unchanged.
            /// </summary>
            private void CommandCal()
            {
                try
                {
                    if (curSec == null)
                        return;
                    //计算当前数据
                    SaveCurData();
                    SecData curSecData = new SecData();
                    curSecData.OriData = new SecOriData(curSec); //原始数据   
                    curSecData.sec_Comp(); //计算截面信息
                    curSecData.sec_Cal(); //定义属性过程       
                    // The content of the selected ComboBoxItem is passed to OutText as the unit
                    // text.
                    ComboBoxItem item = this.cbUnit.SelectedValue as ComboBoxItem;
                    // Kept in the field so that llbBook_Click can pass the last result text.
                    result = curSecData.OutText(item.Content.ToString()); //显示计算结果
                    FlowDocument fd = usua.res_doc.textcon(result, rtbResult);
                    this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                    rtbResult.Document = fd;
                    // Read-only so the shown result cannot be edited.
                    rtbResult.IsReadOnly = true;
                }
                catch (Exception)
                {
                    MessageLanguage.XWShowTips("请输入正确的数据！");
                }
            }
            #endregion

            private void llbBook_Click(object sender, RoutedEventArgs e)
            {
                // Passes the last result (empty until a calculation), the window caption, the
                // section name, the section as stored text and the type key.
                AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, dop.SaveJieMian(curSec), sType);
            }

            private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                // Recalculates on a unit change only after the calculate button has been used
                // once.
                if (this.flag == 1)
                {
                    CommandCal();
                }
            }

            private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                if (this.cbLibrary.SelectedIndex > -1)
                {
                    // Copies the chosen library tube's diameter and thickness into the pop-up
                    // editor fields; curSec is not changed until btnBack_Click.
                    this.uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_d);
                    this.uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_t);
                    string strName = this.cbLibrary.SelectedItem.ToString();
                    // The order box gets the text between the first pair of double quotes in the
                    // item name. A name with no quote throws IndexOutOfRangeException here.
                    string[] StringFirst = strName.Split('"'); //strName型号名称
                    this.uctbOrder.tbNumber.Text = StringFirst[1];
                }
            }

            private void btnSetionCal_Click(object sender, RoutedEventArgs e)
            {
                // B is checked against the smaller of the two tube diameters. Example: tubes of
                // 102 and 89 with B 95 give 95 > 89, so the calculation is refused.
                double minpipe = ((Formed_O)this.curSec.formed_Sub[0]).O_d;
                if (((Formed_O)this.curSec.formed_Sub[1]).O_d < minpipe)
                {
                    minpipe = ((Formed_O)this.curSec.formed_Sub[1]).O_d;
                }
                double bValue;
                // If B does not parse, this check is skipped and CommandCal reports the bad input
                // instead.
                if (double.TryParse(this.uctbb.tbNumber.Text, out bValue) && bValue > minpipe)
                {
                    MessageLanguage.XWShowTips("B大于圆管最小直径，请检查！");
                    return;
                }
                CommandCal();
                flag = 1;
            }

            private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
            {
                // One handler serves both tube boxes. The sender's name decides which tube the
                // editor shows and where the canvas sits (top 247 for the first box, 287 for the
                // second).
                TextBox tbsteel = sender as TextBox;
                if (tbsteel.Name != "tbSteelTube")
                {
                    this.IsTextBox = "0";
                    this.canvasSteel.Margin = new Thickness(18, 287, 0, 0);
                    this.uctbD.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[1]).O_d);
                    this.uctbT.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[1]).O_t);
                    this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[1]).Name);
                }
                else
                {
                    this.IsTextBox = "1";
                    this.canvasSteel.Margin = new Thickness(18, 247, 0, 0);
                    this.uctbD.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_d);
                    this.uctbT.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_t);
                    this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).Name);
                }
                this.canvasSteel.Visibility = Visibility.Visible;
                System.Windows.Media.Animation.DoubleAnimation animation1 = new System.Windows.Media.Animation.DoubleAnimation();
                animation1.From = 0; animation1.To = 1; animation1.Duration = TimeSpan.FromSeconds(1);
                // Fades the editor in over one second.
                this.canvasSteel.BeginAnimation(OpacityProperty, animation1);
            }

            private void btnBack_Click(object sender, RoutedEventArgs e)
            {
                double d, t;
                // Both D and T must parse before either tube is replaced; the order text is taken
                // as is.
                if (!double.TryParse(this.uctbD.tbNumber.Text, out d) || !double.TryParse(this.uctbT.tbNumber.Text, out t))
                {
                    MessageLanguage.XWShowTips("请输入正确的数据！");
                    return;
                }
                System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
                animation.From = 1; animation.To = 0; animation.Duration = TimeSpan.FromSeconds(1);
                this.canvasSteel.BeginAnimation(OpacityProperty, animation);
                // The one-second timer matches the fade-out, so myEventHandler hides the canvas
                // once it is transparent.
                timer.Interval = TimeSpan.FromMilliseconds(1000);
                // This adds another Tick subscription on every call.
                timer.Tick += myEventHandler;
                timer.Start();
                string name = Convert.ToString(this.uctbOrder.tbNumber.Text);
                if (this.IsTextBox == "1")
                {
                    // A new Formed_O goes into the slot chosen by IsTextBox, which also ends the
                    // shared object set up in Load.
                    this.curSec.formed_Sub[0] = new Formed_O(d, t, name);
                    this.tbSteelTube.Text = name;
                }
                else
                {
                    this.curSec.formed_Sub[1] = new Formed_O(d, t, name);
                    this.tbSteelTube2.Text = name;
                }

                // Defaults back to the first tube for the next edit.
                this.IsTextBox = "1";
            }
            void myEventHandler(object obj, EventArgs Args)
            {
                canvasSteel.Visibility = Visibility.Hidden;
                // Stops after the first tick so the hide runs once per edit.
                timer.Stop();
            }

            private void linkLabel1_Click(object sender, RoutedEventArgs e)
            {
                // Opens the help browser for this section type.
                new CommondWebBrowser("双腹板双圆管");
            }

            private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                // Left-clicking the window background lets the user drag the window.
                this.DragMove();
            }
        }
    }
}
