/*
 * A WPF window for a circular steel tube section: the user enters a name, an outer diameter, a
 * wall thickness and optional extra nodes, then calculates, saves or returns the section.
 * Window_Loaded fills the saved-data grid and starts a helper thread that hands Load to the UI
 * dispatcher. Load sets up the buttons, the background loader and, when there is no section yet, a
 * default section and the library list. SaveCurData rebuilds curSec from the text boxes and must
 * run before any calculation, save or return. It throws on non-numeric input, and each caller
 * catches that and shows a tip.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Commond.MajorClass.section;
using Commond.Entity;
using System.Windows.Documents;
using System.Windows.Threading;
using System.ComponentModel;
using System.Threading;
using System.Data;
using SysComboBox = System.Windows.Controls.ComboBox;
using Point = Commond.MajorClass.section.Point;
namespace Commond.SubForm
{
    /// <summary>
    /// CircularTube.xaml 的交互逻辑
    /// </summary>
    public partial class CircularTube : Window
    {
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Key passed to the DataOperate and AppContext calls so they work on this kind of
        /// section's records.
        /// </summary>
        private static string sType = "sec6";
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Null until Load seeds a default. SaveCurData and a grid load then replace it as a whole,
        /// not field by field.
        /// </summary>
        SecOriData curSec = null;//存储当前输入数据和截面数据
        String result = "";
        /// <summary>
        /// Stays 0 until the calculate button has been clicked once. From then on, changing the
        /// unit recalculates.
        /// </summary>
        int flag = 0;
        /// <summary>
        /// Grid margin used while the node panel is shown: the larger top value of 160 moves the
        /// grid below the panel. The second margin, with a top of 2, is used when the panel is
        /// hidden.
        /// </summary>
        Thickness thickness = new Thickness(18, 160, 22, 0);
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        public CircularTube()
        {
            InitializeComponent();
        }

        /* DataGrid点击加载*/
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /* DataGrid点击加载*/
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);

        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread started in Load and fills dgSaveData from local storage.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }
        /* 返回按钮处理函数 */
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If a box holds text that is not a number, the window shows a tip and stays open,
                // and nothing is published.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData currentSec = new SecData();
            // The section is copied, then sec_Comp and sec_Cal run in that order, as in
            // CommandCal.
            currentSec.OriData = new SecOriData(curSec);
            currentSec.sec_Comp();
            currentSec.sec_Cal();

            // The computed section is handed back through AppContext. The handler is attached
            // before Name is set, so any notification raised by that assignment reaches
            // db_PropertyChanged.
            AppContext.SectionData = currentSec;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = this.curSec.Sec_Name;
            this.Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        { 
            // Returns early if either node coordinate is empty. A filled pair needs no further
            // work here.
            if (this.ucSubjoinNode.uctbX.tbNumber.Text == "" || this.ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
            

            
        }
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {

            // Checked shows the node panel and moves the grid down. Unchecked hides the panel and
            // restores the small margin.
            if ((bool)cbSubjoinNode.IsChecked)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                dgSaveData.Margin = thickness;
                return;
            }
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
        }
       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                // Enum.Parse on CalEnum.Section's own name gives back that member, so Type gets
                // CalEnum.Section's integer value.
                AppContext.CurrentproEntity.Name = "圆钢管";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved records the grid is hidden, not left empty.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread's only job is to run Load on the UI thread at Background priority. Load
            // then runs after the window's higher-priority loading work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
           
        }
        void Start1()
        {
            // Invoke is synchronous, so this thread waits here until Load returns.
            System.Windows.Application.Current.Dispatcher.Invoke(
           System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        void Load() {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            this.ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // When IsMember is 0, the save and calculate buttons are shown and Back is hidden.
            // Otherwise only Back is shown, and it hands the section to AppContext.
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

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Load runs inside the Invoke made by tt, so this aborts the thread while it is still
            // waiting for Load to finish.
            AppContext.tt.Abort();
            if (curSec == null)
            {
                // Default section used when nothing was loaded: diameter 102 and thickness 3.5.
                Formed_O ODetail = new Formed_O(102, 3.5, "GB_DW102x3.5");
                curSec = ODetail.outOriData();

                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_O.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                }
                // If cbLibrary_SelectionChanged is attached, selecting index 0 fills the boxes
                // from the first library entry. The assignments below then set them back to the
                // default section.
                this.cbLibrary.SelectedIndex = 0;

                this.ucDiffsetName.tbNumber.Text = ODetail.Name;
                this.uctbT.tbNumber.Text = ODetail.O_t.ToString();
                this.uctbD.tbNumber.Text = ODetail.O_d.ToString();
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;


            }
        }
        /* 保存按钮处理函数 */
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
            // SaveCurData runs first, so the stored record matches what the boxes show.
            dop.SaveJieMian(curSec,sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
            
        }
        /* Dategrid事件控制处理函数 */
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A click that is not on a Hyperlink fails the cast, and one with no URI fails the
                // property access. Both end up in the catch and are ignored, as is an empty URI.
                String AppString = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                if (AppString == "")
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
                // With no selected cell, indexing throws and the catch shows a tip.
                CommondEntity proEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (proEntity != null)
                {
                    String AppString = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // If ClickEvent returns true, the record is fetched by ID, rebuilt into
                    // curSec, and its "O_D" and "O_T" parameters are copied back into the boxes.
                    if (dop.ClickEvent(dgSaveData, AppString, sType, proEntity, rtbResult)) { 
                        CalculateData resultCalculateData = AppContext.GetListX(proEntity.ID);
                        curSec = new SecOriData(resultCalculateData.Conetnts);
                        ucDiffsetName.tbNumber.Text = this.curSec.Sec_Name;
                        uctbD.tbNumber.Text = this.curSec.sec_Para["O_D"].ToString();
                        uctbT.tbNumber.Text = this.curSec.sec_Para["O_T"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);

                        // Called directly so the panel visibility and grid margin match the state
                        // CheckBoxF set on the checkbox.
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                    
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }
       
        protected void SaveCurData()
        {

            string  Sec_Name = ucDiffsetName.tbNumber.Text;


            double  O_D = Convert.ToDouble(uctbD.tbNumber.Text);
            double O_T = Convert.ToDouble(uctbT.tbNumber.Text);

            Formed_O ODetail = new Formed_O(O_D, O_T, Sec_Name);
            // curSec is rebuilt from scratch, so nodes from an earlier section are not kept unless
            // the list below holds some.
            curSec = ODetail.outOriData();
            //截面辅助节点

            if (ucSubjoinNode.lbData.Items.Count > 0) {
                // Each list entry keeps only the text after its "-----", and the pieces are
                // joined with ';' as separators. Entries without a ',' are dropped by the filter
                // below. For "1-----12.5,30", "12.5,30" is kept.
                string nodes = (from Node in ucSubjoinNode.lbData.Items.Cast<string>()
                                select Node.Substring(Node.IndexOf("-----") + 5))
                           .Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();
                // For the entries "1-----12.5,30" and "2-----4,5", nodes is "12.5,30;4,5;".
                // Splitting gives a trailing empty piece, which the ',' filter drops, so two
                // points are added and AnoCal_Num becomes 2.
                string[] arrayPoints = nodes.Split(';');
                foreach (Point point in arrayPoints.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st=>new Point(Convert.ToDouble(st[0]),Convert.ToDouble(st[1])) ))
                {
                    curSec.anoCal_P.Add(point);
                }
                curSec.AnoCal_Num = curSec.anoCal_P.Count;

            
            }
            
        }
        /* 截面计算按钮处理函数 */
        private void CommandCal()
        {
            try
            {
                // Returns without a message if no section exists yet.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData currentSec = new SecData();
                currentSec.OriData = new SecOriData(curSec);
                currentSec.sec_Comp();
                currentSec.sec_Cal();

                // The selected unit item's text picks the units of the output. With nothing
                // selected, comboxItem is null and the catch shows a tip.
                System.Windows.Controls.ComboBoxItem comboxItem = cbUnit.SelectedValue as System.Windows.Controls.ComboBoxItem;
                // Kept in a field so llbBook_Click can reuse the last result. It stays empty until
                // a calculation succeeds.
                this.result = currentSec.OutText(comboxItem.Content.ToString());

                System.Windows.Documents.FlowDocument flowdoc_result = usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;

                this.rtbResult.Document = flowdoc_result;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }


        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            String AppTitle = dop.SaveJieMian(curSec);
            // Sends the last calculated text, the label text and the section name to AppContext.
            AppContext.LlbBookClick(result, label1.Content.ToString(), this.curSec.Sec_Name, AppTitle, sType);
        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores unit changes until flag has been set by the calculate button.
            if (flag == 1)
                CommandCal();
        }
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbLibrary.SelectedIndex > -1)
            {
                // The combo items were added in the same order as SecAll.cn_O, so the selected
                // index finds the matching library entry.
                uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_d);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_t);
                String AppTitle = this.cbLibrary.SelectedItem.ToString();
                // The name is the text between the first two double quotes. For A"B"C the name box
                // gets B. Text without a quote has no second piece, so the indexing fails.
                string[] newAppTitle = AppTitle.Split('"');
                this.ucDiffsetName.tbNumber.Text = newAppTitle[1];
            }
        }
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set after the call, even when that calculation failed.
            flag = 1;
        }
       /* 显示web网页处理函数 */
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {

            // Only constructs the browser window with a label; nothing else is called on it here.
            CommondWebBrowser cmdbrowser = new CommondWebBrowser("圆管");

        }
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            // Called from the left-button-down handler, so pressing anywhere on the window's
            // surface drags the window.
            this.DragMove();

        }

    }
}
