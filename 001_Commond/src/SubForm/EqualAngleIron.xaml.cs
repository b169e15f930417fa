/*
 * Window for defining a steel section from two numbers, a side length (uctbA) and a thickness
 * (uctbT), optionally with extra anchor points, then computing it and showing a text report or
 * saving and reloading stored sections. Window_Loaded fills the saved-data grid and starts a
 * thread that only marshals Load back onto the UI dispatcher. Load sets the buttons for the member
 * state, starts local data loading, wires the buttons and fills default values. SaveCurData turns
 * the inputs into curSec, and the back, save and calculate actions all call it first. flag records
 * whether a calculation has been run, so that a later unit change recomputes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Input;
using Commond.UserContorl;
using System.Windows.Threading;
using static Commond.MajorClass.section;
using Commond.MajorClass;
using Commond.Entity;
using System.ComponentModel;

namespace Commond.SubForm
{
    /*等边角钢*/
    public partial class EqualAngleIron : Window
    {
        /// <summary>
        /// Created and started in Load; its DoWork runs dop.LoadLocalData off the UI thread, and
        /// its completion handler does nothing.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Last report text built by CommandCal and passed on by llbBook_Click; stays empty until a
        /// calculation succeeds.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Key passed to every DataOperate call so that stored records are tagged and filtered as
        /// this section kind.
        /// </summary>
        private readonly static string sType = "sec9";
        /// <summary>
        /// Null until Load builds the default section; afterwards replaced by SaveCurData and by
        /// picking a stored row in the grid.
        /// </summary>
        private SecOriData curSec = null;
        /// <summary>
        /// Set to 1 by btnSetionCal_Click; while it is 0, changing cbUnit does not recalculate.
        /// </summary>
        int flag = 0;
        /// <summary>
        /// Grid margins: the top margin is 159 when the anchor-point panel is shown and 2 when it
        /// is hidden, so the grid moves below the panel.
        /// </summary>
        Thickness thickness = new Thickness(18, 159, 22, 0);
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        public EqualAngleIron()
        {
            InitializeComponent();
        }
        //本地资源
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        //网络资源
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        //加载本地资源数据
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// If the inputs cannot be parsed, the tip is shown and the window stays open; otherwise
        /// the computed section is published in AppContext.SectionData before closing. The handler
        /// is attached before Name is set so that this assignment's change notification reaches it.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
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
            SecData tsec = new SecData();
            tsec.OriData = new SecOriData(curSec);
            tsec.sec_Comp();
            tsec.sec_Cal();

            AppContext.SectionData = tsec;

            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        //单击添加锚固坐标
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Returns when X or Y is blank; filled values lead to no further action here.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
        }
        //附加锚固点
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
        /// <summary>
        /// Non-members (IsMember 0) get the current project entity set up as a section calculation.
        /// The grid is hidden when no stored records come back.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                //构建辅材工程类
                AppContext.CurrentproEntity.Name = "方钢管";
                // Parsing the name of CalEnum.Section gives back CalEnum.Section, so Type receives
                // that member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum),
                    CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Start1 runs on this thread and blocks in Invoke until Load finishes on the UI thread
            // at Background priority.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // Members see only the back button; non-members get save and calculate instead.
            if (AppContext.IsMember == 0)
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

            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1,AppContext.AdsUrl,Img);
            
            AppContext.tt.Abort();

            // When no section is loaded yet, a default is built with side 100 and thickness 10.
            // Setting SelectedIndex to 0 fires cbLibrary_SelectionChanged, which fills A, T and
            // the name from the first library entry. The lines after it then overwrite those
            // fields with the default 100 and 10 and its name.
            if (curSec == null)
            {
                Formed_F Secdata = new Formed_F(100, 10, "GB_F100x10");
                curSec = Secdata.outOriData();

                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_F.Count; i++)
                    cbLibrary.Items.Add(((Lib_F)SecAll.cn_F[i]).F_name);
                cbLibrary.SelectedIndex = 0;
                //名称
                ucDiffsetName.tbNumber.Text = Secdata.Name;
                //边长
                uctbA.tbNumber.Text = Secdata.F_a.ToString();
                //边厚
                uctbT.tbNumber.Text = Secdata.F_t.ToString();
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }
        /// <summary>
        /// Saves only after SaveCurData succeeds, using the name typed in ucDiffsetName.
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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// The first try block filters clicks: anything whose source is not a Hyperlink with a
        /// NavigateUri throws and returns silently. The link's URI string is then used as the
        /// column name for dop.ClickEvent.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string link = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (entity != null)
                {
                    string columnName = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
                    //单击修改截名字
                    if (dop.ClickEvent(dgSaveData, columnName, sType, entity, rtbResult))
                    {
                        // When ClickEvent returns true, the stored record is reloaded by ID and
                        // its parameters F_A and F_T are put back into the input boxes.
                        CalculateData newData = AppContext.GetListX(entity.ID);
                        curSec = new SecOriData(newData.Conetnts);
                        //设置基本参数
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbA.tbNumber.Text = curSec.sec_Para["F_A"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["F_T"].ToString();

                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        // Calling the checkbox handler directly with a null sender makes the panel
                        // visibility and grid margin match the check state that CheckBoxF set.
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
        // 计算当前截面汇总
        protected void SaveCurData()
        {
            string ddl_Name = ucDiffsetName.tbNumber.Text;
            double a = Convert.ToDouble(uctbA.tbNumber.Text);
            double t = Convert.ToDouble(uctbT.tbNumber.Text);

            Formed_F tsec = new Formed_F(a, t, ddl_Name);

            curSec = tsec.outOriData();

            // Anchor points are added only when the list has entries; otherwise curSec keeps what
            // outOriData produced.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Keeps only the text after the "-----" of each list entry and joins them with
                // ';'. For example, entries "1-----12.5,30" and "2-----40,8" become "12.5,30;40,8;".
                string strP = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();

                // "12.5,30;40,8;" splits into "12.5,30", "40,8" and a trailing empty string, which
                // the Contains(',') filter drops. Each remaining piece gives X and Y from its
                // first two comma parts, so AnoCal_Num becomes 2.
                string[] datas = strP.Split(';');
                foreach (Commond.MajorClass.section.Point p in
                    datas.Where(s => s.Contains(','))
                        .Select(s => s.Split(','))
                        .Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(p);
                }
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }
        //生成计算书
        private void CommandCal()
        {
            // Does nothing before Load has created curSec. Any failure, including a unit item that
            // is not a ComboBoxItem, ends in the same input tip.
            try
            {
                if (curSec == null)
                    return;
                // 计算当前截面汇总
                SaveCurData();

                SecData tsec = new SecData();
                tsec.OriData = new SecOriData(curSec);
                tsec.sec_Comp();
                tsec.sec_Cal();
                ComboBoxItem cmbUnit = cbUnit.SelectedValue as ComboBoxItem;
                result = tsec.OutText(cmbUnit.Content.ToString());

                // The report text is converted into a FlowDocument and shown read-only in
                // rtbResult.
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
        //调用计算书软件
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This SaveJieMian overload returns a name, which is passed to the report tool along
            // with the last report text and the section name.
            string name = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, name, sType);
        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }
        /// <summary>
        /// A and T come from SecAll.cn_F at the same index as the combo item. The name is the
        /// second piece after splitting the item text at double quotes, so text such as a"b"c gives
        /// b. This needs at least one quote in the item text.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                uctbA.tbNumber.Text = Convert.ToString(((Lib_F)SecAll.cn_F[cbLibrary.SelectedIndex]).F_a);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_F)SecAll.cn_F[cbLibrary.SelectedIndex]).F_t);
                //名称
                string dlength = cbLibrary.SelectedItem.ToString();
                string[] data = dlength.Split('"');

                ucDiffsetName.tbNumber.Text = data[1];
            }
        }
        /// <summary>
        /// flag is set after the call, so later unit changes recompute even if this first
        /// calculation showed an error.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens a browser window with the given title text; the created object is not kept.
            new CommondWebBrowser("方管");
        }
    }
}
