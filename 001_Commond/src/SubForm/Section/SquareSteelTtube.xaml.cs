/*
 * Lets the user describe a section by three numbers (b, t, r) and build it with Formed_DL,
 * optionally with extra calculation points, then calculate, save or return it. Window_Loaded fills
 * the saved-data grid and starts a thread that only marshals Load onto the dispatcher. Load wires
 * handlers, starts a BackgroundWorker that loads local data, and seeds a default section and the
 * library combo. SaveCurData rebuilds curSec from the text fields and is the shared first step of
 * calculate, save and back. It throws on non-numeric input, and each caller catches that and shows
 * a tip. The flag field stops unit changes from recalculating until the first explicit
 * calculation.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using Commond.Entity;
using static Commond.MajorClass.section;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// Interaction logic for SquareSteelTtube.xaml
    /// </summary>
    //等边角钢计算器
    public partial class SquareSteelTtube : Window
    {
        #region 属性字段

        /// <summary>
        /// Shared helper through which every grid, local/net list, save and saved-record click
        /// operation goes.
        /// </summary>
        DataOperate dop = new DataOperate();

        /// <summary>
        /// Key that tags this section kind in every DataOperate call and in LlbBookClick; it is
        /// static, so all instances share it.
        /// </summary>
        private static string sType = "sec2";

        /// <summary>
        /// The background worker1.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// The cur sec.
        /// </summary>
        private SecOriData curSec;

        /// <summary>
        /// Text produced by the last CommandCal run; llbBook_Click sends it on, and it stays empty
        /// until a calculation succeeds.
        /// </summary>
        private String result = "";

        /// <summary>
        /// Stays 0 until btnSetionCal_Click runs once, so cbUnit_SelectionChanged does not
        /// calculate on earlier unit changes, including the combo's initial selection.
        /// </summary>
        private int flag = 0;

        /// <summary>
        /// Grid margin used while the extra-point panel is visible; the 165 top value leaves room
        /// for that panel above the grid.
        /// </summary>
        Thickness thickness = new Thickness(18, 165, 22, 0);

        /// <summary>
        /// Grid margin used while the extra-point panel is hidden, pulling the grid up to a 2 top
        /// offset.
        /// </summary>
        Thickness thicknessS = new Thickness(18, 2, 22, 0);

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SquareSteelTtube"/> class.
        /// </summary>
        public SquareSteelTtube()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The BTN local_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Switching between local and network lists is done entirely inside DataOperate, which
            // gets both buttons, the grid and both column objects.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// The BTN net_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// The background worker1_ do work.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load; the completed handler does nothing
            // further.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        /// <summary>
        /// The background worker1_ run worker completed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// The window_ mouse left button down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the user move the window by pressing the left button on any area that raises
            // this event.
            this.DragMove();
        }



     

        #region 事件
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Passes the typed section back through AppContext and then closes the dialog. Bad
            // numbers in the fields show an error and keep the dialog open.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Builds results from a copy of curSec, calling sec_Comp before sec_Cal in the same
            // order CommandCal uses.
            SecData secdata = new SecData();
            secdata.OriData = new SecOriData(this.curSec);
            secdata.sec_Comp();
            secdata.sec_Cal();
            // The calculated section is handed back through AppContext.SectionData rather than
            // returned, and the new name goes to AppContext.db.Name.
            AppContext.SectionData = secdata;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = this.curSec.Sec_Name;
            this.Close();
        }

        /// <summary>
        /// The db_ property changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// The UCSubjoinNode_ p btn click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Checks the extra point just entered. Both coordinates must lie in 0..B, where B is
            // the width field; for example, with B = 100, X = 120 is rejected. Empty X or Y
            // returns with nothing flagged. FlagValue = 1 marks the point as rejected, and a
            // conversion failure also sets it.
            try
            {
                if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
                {
                    return;
                }
                else
                {
                    if (Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) > Convert.ToDouble(uctbB.tbNumber.Text) ||
                    Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) < 0)
                    {
                        ucSubjoinNode.FlagValue = 1;
                        MessageLanguage.XWShowError("附加点超出截面范围！");
                    }
                    else if (Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) > Convert.ToDouble(uctbB.tbNumber.Text) ||
                Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) < 0)
                    {
                        ucSubjoinNode.FlagValue = 1;
                        MessageLanguage.XWShowError("附加点超出截面范围！");
                    }
                }
            }
            catch (Exception)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// The cb subjoin node_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Shows or hides the extra-point panel and moves the grid to match; it is also called
            // directly after loading a saved record.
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
        /// The window_ loaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With IsMember 0, the current project entity is labelled as this calculator and typed
            // as CalEnum.Section. Parsing the enum's own name gives back the value, and
            // Convert.ToInt32 turns it into its integer.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "等边角钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            // An empty saved-data list hides the grid entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only calls Dispatcher.Invoke, so Load itself runs on the UI thread at
            // Background priority, after higher-priority work such as rendering.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }



        /// <summary>
        /// The start 1.
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
            System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        /// <summary>
        /// The load.
        /// </summary>
        private void Load()
        {
            // Starts with the extra-point panel hidden and the grid at the short margin; the
            // default-section branch below repeats this for the first load.
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            // The point-validation handler is attached here, so it is live only after Load has
            // run.
            this.ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // IsMember 0 shows the save and calculate buttons and hides Back. Any other value
            // shows only Back, so the dialog can return a section but not save or calculate one.
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility = Visibility.Visible;
                this.btnSetionCal.Visibility = Visibility.Visible;
                this.btnBack.Visibility = Visibility.Hidden;


            }
            else
            {
                this.btnSetionSave.Visibility = Visibility.Hidden;
                this.btnSetionCal.Visibility = Visibility.Hidden;
                this.btnBack.Visibility = Visibility.Visible;
            }
            //加载本地数据
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            BackgroundWorker1_RunWorkerCompleted);

            // Loads local saved data in the background via BackgroundWorker1_DoWork.
            backgroundWorker1.RunWorkerAsync();


            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            //广告
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            AppContext.tt.Abort();

            // curSec is null only when no section has been set yet. The default section is b =
            // 100, t = 10, r = 12, named "GB_L100x10". SecAll.getSec fills cn_DL, and each entry's
            // DL_name goes into the library combo in list order.
            if (curSec == null)
            {
                Formed_DL _section = new Formed_DL(100.0D, 10.0D, 12.0D, "GB_L100x10");
                curSec = _section.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_DL.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_DL)SecAll.cn_DL[i]).DL_name);
                }
                cbLibrary.SelectedIndex = 0;
                // The fields are written after SelectedIndex is set, so they hold the default
                // section's values at the end of Load, even if the selection change filled them
                // from library entry 0.
                this.ucDiffsetName.tbNumber.Text = _section.Name;
                this.uctbB.tbNumber.Text = _section.DL_b.ToString();
                this.uctbT.tbNumber.Text = _section.DL_t.ToString();
                this.uctbR.tbNumber.Text = _section.DL_r.ToString();
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        #endregion

        /// <summary>
        /// The btn setion save_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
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
            // Saves the freshly rebuilt curSec under the name typed in the name field, refreshing
            // the grid through DataOperate.
            dop.SaveJieMian(this.curSec, sType, this.ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only used as a guard. If the click source is not a Hyperlink with a NavigateUri,
                // this throws and the handler returns quietly.
                bool isEmptyLink = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "";
            }
            catch (Exception) { return; }

            try
            {
                // The clicked record is taken from the first selected cell's row item; a row that
                // is not a CommondEntity is ignored.
                CommondEntity commonddData = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (commonddData != null)
                {
                    string fName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the record is fetched by ID, curSec is rebuilt
                    // from its stored contents, and the fields are refilled from the DL_B, DL_T
                    // and DL_R parameters.
                    if (dop.ClickEvent(dgSaveData, fName, sType, commonddData, rtbResult))
                    {
                        CalculateData dss = AppContext.GetListX(commonddData.ID);
                        curSec = new SecOriData(dss.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        this.uctbB.tbNumber.Text = curSec.sec_Para["DL_B"].ToString();
                        this.uctbT.tbNumber.Text = curSec.sec_Para["DL_T"].ToString();
                        this.uctbR.tbNumber.Text = curSec.sec_Para["DL_R"].ToString();
                        // CheckBoxF sets the checkbox and panel from the loaded section. The click
                        // handler is then called directly with a null sender, so the panel
                        // visibility and grid margin follow the new checkbox state.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);

                        object cc = null;
                        this.cbSubjoinNode_Click(cc, new RoutedEventArgs());

                    }
                }

            }

            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }
        #region 处理函数
        protected void SaveCurData()
        {
            string strName = ucDiffsetName.tbNumber.Text;
            double dl_b, dl_t, dl_r;
            dl_b = Convert.ToDouble(uctbB.tbNumber.Text);
            dl_t = Convert.ToDouble(uctbT.tbNumber.Text);
            dl_r = Convert.ToDouble(uctbR.tbNumber.Text);

            Formed_DL _section = new Formed_DL(dl_b, dl_t, dl_r, strName);
            curSec = _section.outOriData();
            //添加辅助计算点
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                //clbData整成一整串 121,112;131,121 去掉index
                string str = ucSubjoinNode.lbData.Items.Cast<String>().
                    Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).
                    Aggregate("", (current, str1) => current + str1 + ";");
                // Each list item keeps only the text after its "-----" marker, and the pieces are
                // joined with ';'. For example, items "1-----121,112" and "2-----131,121" become
                // "121,112;131,121;".
                curSec.anoCal_P = new ArrayList();
                //获取辅助计算点坐标
                string[] sPoints = str.Split(';');
                // The trailing empty piece from Split has no comma and is skipped; each "x,y"
                // piece becomes one Point. The example above gives (121,112) and (131,121).
                foreach (Commond.MajorClass.section.Point point in from s in sPoints
                                        where s.Contains(',')
                                        select s.Split(',')
                                            into st
                                            select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(point);
                }

                // The point count is stored alongside the list; both are set only when the panel
                // has at least one item.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }

        /// <summary>
        /// The command cal.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // curSec is null only before Load has seeded a section, in which case nothing is
                // calculated.
                if (curSec==null) { return; }
                SaveCurData();
                    SecData secdata = new SecData();
                    secdata.OriData = new SecOriData(this.curSec);
                    secdata.sec_Comp();
                    secdata.sec_Cal();
                    // The selected unit item's Content text is passed to OutText, which produces
                    // the report stored in result.
                    System.Windows.Controls.ComboBoxItem cbii = this.cbUnit.SelectedValue as System.Windows.Controls.ComboBoxItem;
                    result = secdata.OutText(cbii.Content.ToString());
                
                // The report is shown as a read-only FlowDocument with a vertical scrollbar always
                // visible.
                System.Windows.Documents.FlowDocument mcFlowDoc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = mcFlowDoc;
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
            // Saves curSec through the one-argument overload and passes the returned name, the
            // last report (empty if none was calculated) and the label text to LlbBookClick.
            String name =dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, name, sType);


        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recalculates on unit change only after the first explicit calculation.
            if (flag == 1)
            {
                CommandCal();
            } 
        }



        #region 事件
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after Items.Clear in Load,
            // and the fields are left alone.
            if (cbLibrary.SelectedIndex > -1)
            {
                // The combo items were added in cn_DL order, so the selected index points at the
                // matching library entry.
                this.uctbB.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_b);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_t);
                this.uctbR.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[this.cbLibrary.SelectedIndex]).DL_r);
                string curname = this.cbLibrary.SelectedItem.ToString();
                // The name is the text between the first two double quotes of the item; an item
                // shown as a"L100x10"b gives L100x10. An item with no quote makes index 1 fail.
                string[] arrStr = curname.Split('"');
                this.ucDiffsetName.tbNumber.Text = arrStr[1];
            }
        }
        #endregion
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set after the first calculation so later unit changes recalculate at once.
            flag = 1;//用于切换单位之后马上计算
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("等边角钢");
        }
    }
}
