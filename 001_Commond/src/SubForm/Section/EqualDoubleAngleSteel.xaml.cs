/*
 * Provides the input and calculation window for an equal double angle section. Load fills curSec
 * with a default Formed_DL profile and fills the library combo box from SecAll.cn_DL; the user can
 * then change the spacing A, the profile and the extra nodes. SaveCurData copies those inputs into
 * curSec. CommandCal, btnBack1_Click and btnSetionSave_Click all call it first, then either
 * calculate a SecData into rtbResult, hand it to AppContext.SectionData, or save it through
 * DataOperate. curSec, flag and result are shared by these handlers, and AppContext.IsMember
 * decides which of the save, calculate and return buttons Load shows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections;
using static Commond.MajorClass.section;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using System.Data.SqlClient;
using Commond.Entity;
using System.Data.SQLite;

namespace Commond.SubForm.Section
{
    public partial class EqualDoubleAngleSteel : Window
    {
        /// <summary>
        /// Passed to every DataOperate call and to AppContext.LlbBookClick as this window's section
        /// type key.
        /// </summary>
        private static string sType = "sec111";          //显示的类型
        /// <summary>
        /// Started by btnBack_Click; its tick in myEventHandler hides canvasSteel after the
        /// one-second fade-out and stops the timer.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Null until Load builds the default section or dgSaveData_Click loads a saved one;
        /// SaveCurData writes into it.
        /// </summary>
        SecOriData curSec;                                       //当前的截面
        /// <summary>
        /// Stays 0 until the first btnSetionCal_Click, so changing units before any calculation
        /// does not recalculate.
        /// </summary>
        int flag = 0;
        /// <summary>
        /// Output text of the last CommandCal, reused by llbBook_Click; it is empty if nothing has
        /// been calculated.
        /// </summary>
        string result = "";
        
        Thickness thickness = new Thickness(18, 163, 22, 0);      //节点下面的那些显示控件的位移
        Thickness thicknessS = new Thickness(18, 2, 22, 0);      //节点下面的那些显示控件的位移

        public EqualDoubleAngleSteel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wired in Load; DataOperate.BtnLocalClick does all the work with this window's controls
        /// and sType.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        //从本地加载截面
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread started at the end of Load's setup.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        //从本地加载截面完成后
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Only visible when IsMember is not 0. Invalid input keeps the window open with a message;
        /// otherwise the calculated section goes to AppContext.SectionData and the window closes.
        /// </summary>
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

            SecData mySec = new SecData();
            mySec.OriData = new SecOriData(curSec);
            mySec.sec_Comp();
            mySec.sec_Cal();
            AppContext.SectionData = mySec;
            // The handler is attached before Name is assigned, so that assignment can raise
            // PropertyChanged into it.
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close(); 
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Both X and Y text boxes must be filled; otherwise the click is ignored.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
                return;
            
        }

        /// <summary>
        /// Also called directly from dgSaveData_Click with a null sender, after CheckBoxF has set
        /// the checkbox, so the node panel and grid margin follow the loaded section.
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
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }
        //载入数据
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // For IsMember 0 the current project entity is named after this section, and its Type
            // is set to the integer value of CalEnum.Section. The Parse of ToString round-trips to
            // that same member.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "等边双角钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32((CalEnum)Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            //加载文件路径中的截面类型
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved entries the grid is hidden.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Collapsed;
            }
            // The thread only calls Dispatcher.Invoke, so Load itself runs on the UI thread at
            // Background priority, after higher-priority dispatcher work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // IsMember 0 gets the save and calculate buttons; any other value gets only btnBack1,
            // which returns the section to the caller.
            if (AppContext.IsMember == 0)
            {
                btnSetionSave.Visibility = Visibility.Visible;
                btnSetionCal.Visibility = Visibility.Visible;
                btnBack1.Visibility = Visibility.Collapsed;

            }
            else
            {
                btnSetionSave.Visibility = Visibility.Collapsed;
                btnSetionCal.Visibility = Visibility.Collapsed;
                btnBack1.Visibility = Visibility.Visible;
            }

            //从本地文件夹加载数据
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // DoWork runs on a thread-pool thread and RunWorkerCompleted does nothing.
            backgroundWorker1.RunWorkerAsync();

            //网络和本地的按钮
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // Runs only when no section exists yet. The default profile has b 100, t 10 and r 12.
            if (curSec == null)
            {
                Formed_DL subSection = new Formed_DL(100, 10, 12, "GB_L100x10");
                curSec = subSection.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_DL.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_DL)SecAll.cn_DL[i]).DL_name);
                }
                cbLibrary.SelectedIndex = 0;

                uctbb.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_t);
                uctbr.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).DL_r);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_DL)curSec.formed_Sub[0]).Name);
                ucDiffsetName.tbNumber.Text = "等边双角钢1";
                // Spacing A is only text here; SaveCurData parses it into sec_Para["A"].
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 111;
                curSec.Type_Name = "等边双角钢";
                curSec.Sec_Name = "等边双角钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                // sec_Para and formed_Sub are replaced only after the text boxes have been read
                // from outOriData's profile list. Afterwards formed_Sub holds only subSection.
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                curSec.formed_Sub.Add(subSection);
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }


        #region 另存为截面
        //另存为截面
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
            // The section is saved under the name in ucDiffsetName.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        //点击超链接
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This block acts as a filter. A non-Hyperlink source throws on the cast, and a null
            // NavigateUri throws on OriginalString; either way the method returns silently. The
            // empty if body means only the exception matters.
            try
            {
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString != "")
                { }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // The row comes from the first selected cell. With no selection the indexer
                // throws, and the outer catch shows an error.
                CommondEntity lid = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (lid != null)
                {
                    string key = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent decides from the link key whether a load is needed. Only when it
                    // returns true is the section rebuilt from the stored CalculateData contents.
                    if (dop.ClickEvent(dgSaveData, key, sType, lid, rtbResult))
                    {
                        CalculateData cal = AppContext.GetListX(lid.ID);

                        curSec = new SecOriData(cal.Conetnts);

                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // If the stored section has no "A" entry, this throws and the outer catch
                        // shows an error.
                        uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        //设置单选框的对应加号的显示或者隐藏
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object o = null;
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

        #region 截面计算
        /// <summary>
        /// 保存当前的数据参数
        /// </summary>
        protected void SaveCurData()
        {
            // A null curSec throws here too, and the callers report it as bad input.
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            // A blank or non-numeric spacing throws FormatException here. CommandCal,
            // btnBack1_Click and btnSetionSave_Click catch this and show a message.
            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);

            int length = ucSubjoinNode.lbData.Items.Count;
            // With no extra nodes, anoCal_P is emptied and AnoCal_Num is set to 0.
            if (length > 0)
            {
                // Each list entry keeps only the text after its "-----", and every piece gets a
                // trailing ';'. For example, "N1-----10,20" and "N2-----30,5" become "10,20;30,5;".
                string s = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));
                curSec.anoCal_P = new ArrayList();
                // The trailing ';' leaves an empty last piece, and Where drops it along with any
                // piece without a comma. For "10,20;30,5;" two Points are built: (10,20) and
                // (30,5). A piece such as "10," gives an empty Y, and the resulting
                // FormatException propagates to the caller.
                string[] ss = s.Split(';');
                foreach (Commond.MajorClass.section.Point node in ss.Where(item => item.Contains(',')).Select(item => item.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(node);
                }
                //代表附加节点数
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        private void CommandCal()
        {
            try
            {
                // Returns silently when no section exists yet.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData mySec = new SecData();
                mySec.OriData = new SecOriData(curSec);
                mySec.sec_Comp();
                mySec.sec_Cal();
                // If no unit is selected, s is null and the error is caught as bad input. The unit
                // name chosen is passed to OutText.
                ComboBoxItem s = cbUnit.SelectedValue as ComboBoxItem;
                result = mySec.OutText(s.Content.ToString());
                // The result text is turned into a FlowDocument for rtbResult, which is then made
                // read-only.
                FlowDocument flowDocument = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = flowDocument;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }

        }
        #endregion

        //计算书
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The string returned by the one-argument SaveJieMian is passed to LlbBookClick as
            // days, together with the last result text.
            string days = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, days, sType);
        }

        #region 改变计算单位
        /// <summary>
        /// 改变计算单位
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recalculates in the new unit only after a calculation has been made.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 after Items.Clear in Load, which skips the update.
                if (cbLibrary.SelectedIndex > -1)
                {
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_t);
                    uctbr.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_r);
                    string selectedName = cbLibrary.SelectedItem.ToString();
                    // The order is the second piece of the item text split on '"'. For example,
                    // A"B"C gives "B". Text without a quote yields one piece, so the index throws
                    // and the catch returns, leaving b, t and r already written.
                    string[] strStandards = selectedName.Split('"');
                    uctbOrder.tbNumber.Text = strStandards[1];
                }
            }
            catch (Exception)
            {
                return;
            }

        }
        #endregion

        //计算
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even if CommandCal failed, so later unit changes recalculate anyway.
            flag = 1;
        }

        /// <summary>
        /// Shows the profile popup and fades it in over one second.
        /// </summary>
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation cc = new DoubleAnimation();
            cc.From = 0;
            cc.To = 1;
            cc.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, cc);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            double parsed;
            // All three fields must parse as double; the parsed value itself is discarded.
            if (!double.TryParse(uctbb.tbNumber.Text, out parsed) || !double.TryParse(uctbT.tbNumber.Text, out parsed) || !double.TryParse(uctbr.tbNumber.Text, out parsed))
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            DoubleAnimation cc = new DoubleAnimation();
            cc.From = 1;
            cc.To = 0;
            cc.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, cc);

            // The 1000 ms interval matches the fade duration, so myEventHandler collapses the
            // canvas once it is fully transparent.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

            // The order text is not validated and is used as the profile name.
            string sectionType = Convert.ToString(uctbOrder.tbNumber.Text);
            double width = Convert.ToDouble(uctbb.tbNumber.Text);
            double height = Convert.ToDouble(uctbT.tbNumber.Text);
            double gap = Convert.ToDouble(uctbr.tbNumber.Text);
            // The popup's three numbers replace profile 0 as width b, thickness t and radius r, in
            // that order. Invalid text is rejected at the start, before the fade and timer
            // start.
            curSec.formed_Sub[0] = new Formed_DL(width, height, gap, sectionType);
            tbSteelTube.Text = sectionType;
        }
        void myEventHandler(Object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Collapsed;
            // Stopping here makes the timer fire only once per popup close.
            timer.Stop();
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser cc = new CommondWebBrowser("等边双角钢");
        }
    }
}
