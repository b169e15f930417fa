/*
 * Runs a draggable WPF window that defines a rectangular steel tube section from three dimensions
 * (A, B, T), a name and optional extra calculation points. Edited values are read back into a
 * Formed_J and turned into curSec by SaveCurData. That data is copied into SecData, which runs
 * sec_Comp then sec_Cal. Non-members (IsMember == 0) get Save and Calculate buttons: results go to
 * rtbResult, and records are saved and opened through DataOperate. Members get a Back button that
 * hands the computed SecData to AppContext.SectionData and closes. Most setup runs in Load, which
 * is queued to the dispatcher from a helper thread started in Window_Loaded.
 */
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// RectangPipeTube.xaml 的交互逻辑
    /// </summary>
    public partial class RectangPipeTube : Window
    {
        /// <summary>
        /// Key for this section type, passed to the DataOperate and AppContext calls that list,
        /// load, save and open records.
        /// </summary>
        private static string sType = "sec10";
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Current section data. Load builds a default, SaveCurData rebuilds it from the text
        /// boxes, and dgSaveData_Click rebuilds it from a stored record.
        /// </summary>
        private SecOriData curSec;
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Text of the last successful calculation, used by llbBook_Click; it stays empty until
        /// CommandCal succeeds.
        /// </summary>
        string result = "";
        /// <summary>
        /// The grid's top margin is 163 while the extra-node panel is visible and 2 while it is
        /// hidden, so the grid sits below the panel only when it is shown.
        /// </summary>
        Thickness thickness = new Thickness(20, 163, 20, 0);
        Thickness thicknessS = new Thickness(20, 2, 20, 0);
        public RectangPipeTube()
        {
            InitializeComponent();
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

        /// <summary>
        /// Member path: if any dimension fails to parse, the tip is shown and the window stays
        /// open. Otherwise a copy of curSec is computed and published.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData M_SecData = new SecData();
            M_SecData.OriData = new SecOriData(curSec);
            M_SecData.sec_Comp();
            M_SecData.sec_Cal();

            //给截面界面传值
            AppContext.SectionData = M_SecData;

            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;

            this.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text == "")
            {
                return;
            }
            if (ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
        }
        /// <summary>
        /// Also called directly from dgSaveData_Click with a null sender, so the layout follows the
        /// checkbox state that CheckBoxF restores.
        /// </summary>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            if (cbSubjoinNode.IsChecked.Value)
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Visible;
                dgSaveData.Margin = thickness;
            }
            else
            {
                ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "矩形钢管";
                // Parsing the enum's own name gives back CalEnum.Section, so Type becomes that
                // member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));//加载数据
            // An empty record list hides the grid.
            if (dgSaveData.Items.Count <= 0)
            { dgSaveData.Visibility = Visibility.Hidden; }

            // The thread does nothing but queue Load to the UI dispatcher at Background priority,
            // so Load runs after higher-priority pending work such as layout and rendering.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
            new AppContext.DoTask(Load));
        }

        private void Load()
        {
            ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            //判断是否登录显示不同按钮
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
            // Local records are loaded into dgSaveData by DataOperate.LoadLocalData on a worker
            // thread.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            //广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // Runs only when no section exists yet, which sets up the 100 x 40 x 2 default.
            if (curSec == null)
            {
                Formed_J m1 = new Formed_J(100, 40, 2, "GB_J100x40x2");
                this.curSec = m1.outOriData();

                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_J.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_J)SecAll.cn_J[i]).J_name);
                }
                // Selecting index 0 fires cbLibrary_SelectionChanged at once, filling the boxes
                // from the first library entry. The following lines then overwrite them with the
                // default's values.
                cbLibrary.SelectedIndex = 0;

                this.ucDiffsetName.tbNumber.Text = m1.Name;
                this.uctbA.tbNumber.Text = m1.J_a.ToString();
                this.uctbB.tbNumber.Text = m1.J_b.ToString();
                this.uctbT.tbNumber.Text = m1.J_t.ToString();
                //SubjoinNode
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = System.Windows.Visibility.Hidden;
                this.dgSaveData.Margin = thicknessS;
            }
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>
        /// Only clicks on a hyperlink in the grid go further: any other source, or a missing
        /// NavigateUri, throws here and returns quietly.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "")
                { }
            }
            catch (Exception)
            {
                //加载点击下面id为0的行会报错
                return;
            }
            try
            {
                // Throws when no cell is selected; the catch below then shows the error tip.
                var a = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (a != null)
                {
                    var id = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when DataOperate.ClickEvent returns true is the stored record (found by
                    // the row's ID) loaded into curSec and the inputs.
                    if (dop.ClickEvent(dgSaveData, id, sType, a, rtbResult))
                    {

                        CalculateData cd = AppContext.GetListX(a.ID);
                        this.curSec = new SecOriData(cd.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // Stored sections keep their dimensions in sec_Para under the keys J_A,
                        // J_B and J_T.
                        this.uctbA.tbNumber.Text = curSec.sec_Para["J_A"].ToString();
                        this.uctbB.tbNumber.Text = curSec.sec_Para["J_B"].ToString();
                        this.uctbT.tbNumber.Text = curSec.sec_Para["J_T"].ToString();

                        //SubjoinNode
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);//附加节点
                        Object obj = null;
                        this.cbSubjoinNode_Click(obj, new RoutedEventArgs());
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


            string Name = this.ucDiffsetName.tbNumber.Text;
            double J_b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            double J_t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            double J_a = Convert.ToDouble(this.uctbA.tbNumber.Text);

            Formed_J ii = new Formed_J(J_a, J_b, J_t, Name);
            this.curSec = ii.outOriData();

            // With no list entries, curSec keeps whatever anoCal_P Formed_J.outOriData produced.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {

                // Each list entry is cut after its "-----", so an entry like "P1-----10,20" keeps
                // only "10,20". The pieces are then joined with ';' into one string.
                string _curSubjoinNodes = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));
                this.curSec.anoCal_P = new System.Collections.ArrayList();

                string[] strs = _curSubjoinNodes.Split(';');
                // The trailing ';' leaves an empty last piece, and the comma filter drops it. For
                // example, "10,20;30,40;" yields the points (10,20) and (30,40). Anything after a
                // second comma in a piece is ignored.
                foreach (Commond.MajorClass.section.Point pt in strs.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select((Func<string[], Commond.MajorClass.section.Point>)(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))))
                {
                    this.curSec.anoCal_P.Add(pt);

                }
                // AnoCal_Num must match the number of parsed points.
                this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;

            }
        }
        /// <summary>
        /// Rebuilds curSec from the inputs and computes a copy of it. The output text is formatted
        /// in the unit chosen in cbUnit and shown read-only in rtbResult. Any failure, including a
        /// parse error or no unit being selected, ends in the same tip and leaves the previous
        /// result in place.
        /// </summary>
        private void CommandCal()
        {

            try
            {
                if (this.curSec == null)
                {
                    return;
                }
                this.SaveCurData();
                SecData M_SecData = new SecData();
                M_SecData.OriData = new SecOriData(this.curSec);
                M_SecData.sec_Comp();
                M_SecData.sec_Cal();
                ComboBoxItem my = cbUnit.SelectedValue as ComboBoxItem;
                // result is set before display, so llbBook_Click sees the text even if formatting
                // fails afterwards.
                result = M_SecData.OutText(my.Content.ToString());
                FlowDocument mFlowDoc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = mFlowDoc;
                rtbResult.IsReadOnly = true;

            }
            catch (Exception)
            {


                MessageLanguage.XWShowTips("请输入正确的数据！");


            }

        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // This overload of SaveJieMian returns a path, which is passed on together with the
            // last result text, the label text, the section name and sType.
            string secpath = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, secpath, sType);
        }
        /// <summary>
        /// Stays 0 until Calculate is first clicked. Until then, unit changes (including any raised
        /// while the window is built) do not trigger a calculation.
        /// </summary>
        int flag = 0;
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }

        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbLibrary.SelectedIndex > -1)
            {
                // Copies the selected library entry's dimensions into the input boxes.
                this.uctbB.tbNumber.Text = Convert.ToString(((Lib_J)SecAll.cn_J[cbLibrary.SelectedIndex]).J_b);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_J)SecAll.cn_J[cbLibrary.SelectedIndex]).J_t);
                this.uctbA.tbNumber.Text = Convert.ToString(((Lib_J)SecAll.cn_J[cbLibrary.SelectedIndex]).J_a);
                string Name = cbLibrary.SelectedItem.ToString();
                // The name is the text after the item's first double quote, up to the next one.
                // For example, a"XY"b gives XY; an item with no quote makes full[1] throw.
                string[] full = Name.Split('"');
                this.ucDiffsetName.tbNumber.Text = full[1];
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even when the calculation fails, so later unit changes still
            // recalculate.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Constructing the browser window is the whole action; the instance is not kept.
            CommondWebBrowser single = new CommondWebBrowser("矩形管");
        }

    }
}
