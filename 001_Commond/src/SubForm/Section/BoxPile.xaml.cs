/*
 * A window for entering a box section (height H, widths B, B1 and B2, thicknesses T1 to T3, and
 * optional extra points), computing its properties, and saving or reloading it. Window_Loaded
 * starts a thread whose only job is to marshal Load onto the UI thread. Load arranges the buttons,
 * starts loading saved records into dgSaveData, and creates a default curSec. SaveCurData copies
 * the text boxes into curSec and runs first in save, calculate and back. In standalone use
 * (IsMember == 0) save and calculate are shown; otherwise only back is shown, and it hands the
 * computed SecData to the caller through AppContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using Commond.Entity;
using static Commond.MajorClass.section;
using System.ComponentModel;
using System.Threading;
using System.Data.SQLite;
using System.Collections;


namespace Commond.SubForm.Section
{
    /// <summary>
    /// BoxPile.xaml 的交互逻辑
    /// </summary>
    public partial class BoxPile : Window
    {
        BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// This key is passed to every DataOperate and AppContext storage call here to identify
        /// this section kind in saved data.
        /// </summary>
        private static string sType = "sec101";
        /// <summary>
        /// This is the working section: null until Load creates defaults, and replaced when a saved
        /// record is loaded.
        /// </summary>
        SecOriData curSec;
        /// <summary>
        /// flag is set to 1 by the first calculate click so that later unit changes recompute.
        /// </summary>
        int flag;
        /// <summary>
        /// result holds the last calculation text for the calculation book and stays empty until
        /// CommandCal succeeds.
        /// </summary>
        private string result = "";
        private Thread tt;
        /// <summary>
        /// The 164 top margin makes room for the extra-point panel when it is shown; thicknessS is
        /// used when the panel is hidden.
        /// </summary>
        Thickness thickness = new Thickness(18, 164, 22, 0);
        Thickness thicknessS = new Thickness(18, 0, 22, 0);
        public BoxPile()
        {
            InitializeComponent();
        }

        private void Start1()
        {
            // Dispatcher.Invoke blocks this worker thread until Load has run on the UI thread,
            // which WPF requires because Load touches controls.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(this.Load));
        }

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
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
 
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Before closing, computes the section from the current inputs and publishes it
            // through AppContext.SectionData for the window that opened this one. Inputs that do
            // not parse show a message and keep the window open.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData sd = new SecData();
            // This is the same compute sequence as in CommandCal: a new SecData gets a SecOriData
            // built from curSec, then sec_Comp and sec_Cal run in that order.
            sd.OriData = new SecOriData(curSec);
            sd.sec_Comp();
            sd.sec_Cal();
            AppContext.SectionData = sd;
            // The handler is attached before Name is assigned the section name.
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
           
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "")
            {

            }
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Showing the panel moves the grid down by the larger top margin, and hiding it
            // restores the grid.
            if (cbSubjoinNode.IsChecked.Value == true)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                dgSaveData.Margin =thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // In standalone use the current project entity is labelled as a box section; the
            // Enum.Parse round trip yields the integer value of CalEnum.Section.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "箱型截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            // The grid is hidden when there are no saved records.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly; Start1 on this thread invokes it through the dispatcher
            // at Background priority.
            tt = new Thread(new ThreadStart(Start1));
            tt.Start();
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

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

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // Saved local records load on a worker thread while the rest of Load continues.
            backgroundWorker1.RunWorkerAsync();
            
            //广告代码
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            tt.Abort();

            // A default section is created only when none exists yet; Pare_Num 7 matches the seven
            // parameters H, B, B1, B2, T1, T2 and T3, and Sec_Type 101 matches the number in
            // sType.
            if (curSec == null)
            {
                curSec = new SecOriData();
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 101;
                curSec.Type_Name = "箱形";
                curSec.Sec_Name = "箱形1";
                curSec.Pare_Num = 7;
                curSec.Formed_Num = 0;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                ucDiffsetName.tbNumber.Text = "箱形1";
                uctbH.tbNumber.Text = "400";
                uctbB.tbNumber.Text = "300";
                uctbB1.tbNumber.Text = "350";
                uctbB2.tbNumber.Text = "350";
                uctbT1.tbNumber.Text = "12";
                uctbT2.tbNumber.Text = "12";
                uctbT3.tbNumber.Text = "12";
                curSec.formed_Sub = new ArrayList();
                ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility =Visibility.Hidden; 
                dgSaveData.Margin = thicknessS;
            }
        }

        /// <summary>
        /// 保存箭面
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Invalid input stops the save with a message before anything is stored.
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
        /// 点击表格里面，加载数据
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This first block accepts only clicks on a Hyperlink that has a NavigateUri; a
                // click anywhere else fails the cast and is ignored without a message.
                if (((Hyperlink)e.OriginalSource).NavigateUri == null)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            try
                {
                    // The row comes from the first selected cell, and its record is loaded only
                    // when DataOperate.ClickEvent returns true for the link's URI.
                    CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                    if (entity != null)
                    {
                        string uriStr = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;

                        if (dop.ClickEvent(dgSaveData, uriStr, sType, entity, rtbResult))
                        {
                            CalculateData list = AppContext.GetListX(entity.ID);
                            // The stored contents rebuild curSec and its seven parameters fill the
                            // boxes; a missing key makes ToString throw, which is reported as 错误.
                            curSec = new SecOriData(list.Conetnts);
                            ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                            uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                            uctbB.tbNumber.Text = curSec.sec_Para["B"].ToString();
                            uctbB1.tbNumber.Text = curSec.sec_Para["B1"].ToString();
                            uctbB2.tbNumber.Text = curSec.sec_Para["B2"].ToString();
                            uctbT1.tbNumber.Text = curSec.sec_Para["T1"].ToString();
                            uctbT2.tbNumber.Text = curSec.sec_Para["T2"].ToString();
                            uctbT3.tbNumber.Text = curSec.sec_Para["T3"].ToString();

                            dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                            object fo = null;
                            // Called with a null sender, this reapplies the panel visibility and
                            // grid margin for the checkbox state that CheckBoxF set.
                            cbSubjoinNode_Click(fo, new RoutedEventArgs());
                        }
                    }
                }
                catch (Exception)
                {
                    MessageLanguage.XWShowTips("错误");
                    return;
                }
            
        }

        /// <summary>
        /// Copies the text boxes into curSec. Any non-numeric entry throws a FormatException.
        /// Callers catch it and show a message.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            // Values are stored as doubles in the sec_Para Hashtable under the same keys the
            // grid-click handler reads back.
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(uctbB.tbNumber.Text);
            curSec.sec_Para["B1"] = Convert.ToDouble(uctbB1.tbNumber.Text);
            curSec.sec_Para["B2"] = Convert.ToDouble(uctbB2.tbNumber.Text);
            curSec.sec_Para["T1"] = Convert.ToDouble(uctbT1.tbNumber.Text);
            curSec.sec_Para["T2"] = Convert.ToDouble(uctbT2.tbNumber.Text);
            curSec.sec_Para["T3"] = Convert.ToDouble(uctbT3.tbNumber.Text);
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example, "P1-----10,20" becomes "10,20;".
                string value = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));

                curSec.anoCal_P = new ArrayList();
                // Splitting "10,20;" gives "10,20" and a trailing empty string; the where clause
                // drops the empty one, and only the first two comma parts are used, so "1,2,3"
                // yields the point (1, 2).
                string[] subValues = value.Split(';');

                foreach (
                    Commond.MajorClass.section.Point point in
                        from s in subValues
                            where s.Contains(',')
                            select s.Split(',')
                            into st
                            select new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(point);
                }
                // AnoCal_Num always equals the number of parsed points, and it is zero when the
                // list is empty.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }
        /// <summary>
        /// 截面计算
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // Without a section nothing is computed or shown.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData sd = new SecData();
                sd.OriData = new SecOriData(curSec);
                sd.sec_Comp();
                sd.sec_Cal();
                // The item chosen in cbUnit sets the output units; with no selection typeItem is
                // null, and the resulting exception shows the input message.
                ComboBoxItem typeItem = cbUnit.SelectedValue as ComboBoxItem;
                result = sd.OutText(typeItem.Content.ToString());
                // The result text is converted to a FlowDocument and shown read-only with a scroll
                // bar.
                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// 计算书
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {

            // The section is saved through the single-argument overload, and its returned time
            // string is passed with the last result to the calculation book; result is empty if no
            // calculation has run.
            string SaveDateTime = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, SaveDateTime, sType);
        }
        /// <summary>
        /// 单位转换事件
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1) //保证单位变化是在已经计算的基础上进行的。
            {
                CommandCal();
            }
        }
        /// <summary>
        /// 截面计算
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // flag is set even if CommandCal reported an error, so later unit changes retry the
            // calculation.
            CommandCal();
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("箱型");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by pressing the left button on any part of it
            // that a control does not handle.
            this.DragMove();
        }
    }
}
