/*
 * Drives a WPF dialog that edits one cross-shaped four-angle section: it builds a default section,
 * lets the user pick or type the angle size and the value A, and either calculates and shows the
 * results or hands the section back to the caller. The shared curSec object is created in Load,
 * replaced when a saved row is opened, rewritten by SaveCurData before every save or calculation,
 * and read by the report and back actions. Saved sections are listed and reloaded through
 * DataOperate, keyed by sType. AppContext.IsMember decides which button set is shown. With
 * IsMember 0 the user gets Save and Calculate; otherwise the user gets a Back button that returns
 * the computed section.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridTextColumn = System.Windows.Controls.DataGridTextColumn;
using Grid = System.Windows.Controls.Grid;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using MessageBox = System.Windows.MessageBox;
using sys = System.Windows;
using Thickness = System.Windows.Thickness;
using TextBox = System.Windows.Controls.TextBox;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using File = System.IO.File;
using Point = Commond.MajorClass.section.Point;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Threading;

namespace Commond.SubForm.Section
{
    public partial class TenSidesFourAngleSteel : Window
    {
        /// <summary>
        /// Storage key under which DataOperate saves, lists and reloads this window's sections.
        /// </summary>
        private static String sType = "sec115";

        private BackgroundWorker backgroundWorker1;

        private DataOperate dop = new DataOperate();
        /// <summary>
        /// The section being edited; it stays null until Load builds the default or a saved row is
        /// opened.
        /// </summary>
        private SecOriData curSec;

        /// <summary>
        /// Hides the steel-picker canvas one second after btnBack_Click starts its fade-out.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Becomes 1 after the first Calculate click, so later unit changes recalculate and earlier
        /// ones do nothing.
        /// </summary>
        private int flag;

        private String result = "";

        /// <summary>
        /// Grid margin used while the extra-node panel is shown; the top offset of 167 pushes the
        /// grid below that panel.
        /// </summary>
        private Thickness thickness = new Thickness(16, 167, 24, 0);
        /// <summary>
        /// Grid margin used while the extra-node panel is hidden.
        /// </summary>
        private Thickness thicknessS = new Thickness(16, 2, 24, 0);

        public TenSidesFourAngleSteel()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons pass the same controls to DataOperate, which fills dgSaveData
            // for sType from local or online data.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        ///     在线查看
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread that Load starts, loading the locally stored rows for
            // sType into the grid.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Used when the window is opened as a picker (IsMember not 0): it computes the section and
        /// hands it to the caller instead of showing a report.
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
            var data = new SecData();
            data.OriData = new SecOriData(curSec);
            // sec_Comp runs before sec_Cal, the same order CommandCal uses.
            data.sec_Comp();
            data.sec_Cal();
            // The caller reads the finished section from AppContext.SectionData after Close.
            AppContext.SectionData = data;
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Proceeds only when both node coordinate boxes are filled in.
            if (!(ucSubjoinNode.uctbX.tbNumber.Text == "") && !(ucSubjoinNode.uctbY.tbNumber.Text == ""))
            {
            }
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the grid's margin in step with the node panel, so the panel does not cover the
            // grid.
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only in the Save and Calculate mode does this window rename the current project
            // entity and set its type to the Section value.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "十字等边四角钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty saved list hides the grid entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is posted from a separate thread at Background priority, so it runs on the UI
            // thread after the window's higher-priority loading and rendering work.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;

            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
            // IsMember 0 shows Save and Calculate and hides Back; any other value does the
            // reverse.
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
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // Local rows are loaded on the worker thread while the rest of Load goes on.
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // The default section is set up only once, while no section has been loaded.
            if (curSec == null)
            {
                // The default single angle is built from b 100, t 10, r 12, and curSec is then
                // taken from it.
                var Secsub = new Formed_DL(100, 10, 12, "GB_L100x10");
                curSec = Secsub.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_DL.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_DL) SecAll.cn_DL[i]).DL_name);
                }
                // Setting index 0 raises cbLibrary_SelectionChanged, which fills the size boxes
                // from the first library entry. The following lines then overwrite those boxes
                // with the default angle's values.
                cbLibrary.SelectedIndex = 0;
                uctbb.tbNumber.Text =
                    Convert.ToString(((Formed_DL) curSec.formed_Sub[0]).DL_b);
                uctbT.tbNumber.Text =
                    Convert.ToString(((Formed_DL) curSec.formed_Sub[0]).DL_t);
                uctbr.tbNumber.Text =
                    Convert.ToString(((Formed_DL) curSec.formed_Sub[0]).DL_r);
                uctbOrder.tbNumber.Text =
                    Convert.ToString(((Formed_DL) curSec.formed_Sub[0]).Name);
                ucDiffsetName.tbNumber.Text = "十字等边四角钢1";
                // Default for the section parameter A, which SaveCurData later reads back as a
                // number.
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData) curSec.formed_Sub[0]).Name;
                
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 115;
                curSec.Type_Name = "十字等边四角钢";
                curSec.Sec_Name = "十字等边四角钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;

                curSec.sec_Para = new Hashtable();
                // formed_Sub is replaced by a list holding only the default angle. btnBack_Click
                // later swaps its element 0, and the display code casts element 0.
                curSec.formed_Sub = new ArrayList();
                curSec.formed_Sub.Add(Secsub);
                
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
                
            }
        }


        /// <summary>
        /// Writes the form into curSec and stores it under the name typed in ucDiffsetName; bad
        /// numeric input stops at the tip and nothing is saved.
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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData,this);
        }

        /// <summary>
        ///     获取二进制数据展示十字等边四角钢
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // The first try only checks that the click came from a Hyperlink with a NavigateUri.
            // Clicks on anything else throw there and are ignored by the return.
            try
            {
                if (((System.Windows.Documents.Hyperlink) e.OriginalSource).NavigateUri.OriginalString == "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                var selentity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (selentity != null)
                {
                    String result = ((System.Windows.Documents.Hyperlink) e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent gets the link text. A true result means the row should be opened
                    // into the form, so curSec is rebuilt from the stored record with that ID.
                    if (dop.ClickEvent(dgSaveData, result, sType, selentity, rtbResult))
                    {
                        CalculateData c = AppContext.GetListX(selentity.ID);
                        curSec = new SecOriData(c.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbA.tbNumber.Text = curSec.sec_Para["A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData) curSec.formed_Sub[0]).Name;
                        // CheckBoxF sets the node checkbox from the loaded section. Calling the
                        // checkbox handler directly then matches the panel visibility and grid
                        // margin to it.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object sender1 = null;
                        cbSubjoinNode_Click(sender1, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// Copies the name and A from the form into curSec and rebuilds the extra-node point list.
        /// A non-numeric A or coordinate throws to the caller.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["A"] = Convert.ToDouble(uctbA.tbNumber.Text);
            // With an empty node list, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each node entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example "P1-----10,20" and "P2-----5,7" become "10,20;5,7;".
                var s = (from Node in from string Node in ucSubjoinNode.lbData.Items select Node
                    select Node.Substring(Node.IndexOf("-----") + 5))
                    .Aggregate("", (current, str) => current + (str + ";"));
                // The list is rebuilt on every save, so points from an earlier save never pile up.
                curSec.anoCal_P = new ArrayList();
                // The joined text ends in ';', so splitting "10,20;5,7;" gives "10,20", "5,7" and
                // an empty piece. The Contains(',') filter below drops the empty piece, which
                // leaves two points and AnoCal_Num 2.
                String[] ss = s.Split(new[] {';'});
                foreach (Point p in from String string1 in ss
                    where string1.Contains(',')
                    select string1.Split(new[] {','})
                    into st
                    select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(p);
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
        /// Recomputes from the current form and writes the unit-formatted report into rtbResult;
        /// result keeps the text for llbBook_Click.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                // Before Load has built a section there is nothing to compute, so the call does
                // nothing.
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                var data = new SecData();
                data.OriData = new SecOriData(curSec);
                data.sec_Comp();
                data.sec_Cal();
                // The unit is the text of the selected ComboBoxItem. If nothing is selected, the
                // exception lands in the catch below and shows the input tip.
                var cbi = cbUnit.SelectedValue as ComboBoxItem;
                result = data.OutText(cbi.Content.ToString());
                System.Windows.Documents.FlowDocument flowDoc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = flowDoc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The string returned by SaveJieMian(curSec) is passed on with the last calculated
            // text. That text stays "" until Calculate has run.
            String jpg = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, jpg, sType);
        }

        private void cbUnit_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Index -1, such as after Items.Clear, leaves the size boxes unchanged.
                if (cbLibrary.SelectedIndex > -1)
                {
                    uctbb.tbNumber.Text =
                        Convert.ToString(((Lib_DL) SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_b);
                    uctbT.tbNumber.Text =
                        Convert.ToString(((Lib_DL) SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_t);
                    uctbr.tbNumber.Text =
                        Convert.ToString(((Lib_DL) SecAll.cn_DL[cbLibrary.SelectedIndex]).DL_r);
                    var newValue = cbLibrary.SelectedItem.ToString();
                    // The order box gets the text between the first two double quotes of the
                    // item's display string; an item with no quote makes s[1] throw, and the empty
                    // catch leaves that box as it was.
                    var s = newValue.Split('"');
                    uctbOrder.tbNumber.Text = s[1];
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Setting flag only after the first calculation keeps cbUnit changes from computing a
            // result the user has not asked for.
            flag = 1;
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            // The canvas is made visible before the fade-in, so the opacity animation from 0 to 1
            // can be seen.
            canvasSteel.Visibility = Visibility.Visible;
            var doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = 0;
            doubleAnimation.To = 1;
            doubleAnimation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, doubleAnimation);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            var doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = 1;
            doubleAnimation.To = 0;
            doubleAnimation.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(OpacityProperty, doubleAnimation);
            // The one-second timer matches the fade duration, so myEventHandler hides the canvas
            // once it is fully transparent.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler; //要调用的方法
            timer.Start(); //启动时间
            var order = Convert.ToString(uctbOrder.tbNumber.Text);
            double b, t, r;
            // The fade and the timer are already started, so with bad input the picker still
            // closes, but element 0 of formed_Sub is left as it was.
            try
            {
                b = Convert.ToDouble(uctbb.tbNumber.Text);
                t = Convert.ToDouble(uctbT.tbNumber.Text);
                r = Convert.ToDouble(uctbr.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Replaces the single angle in the section with one built from the typed b, t, r and
            // order text.
            curSec.formed_Sub[0]=(new Formed_DL(b, t, r, order));
            tbSteelTube.Text = order;
        }

        private void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Hidden;
            // Stopping here makes the hide run once per fade.
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help browser for this section type, using the same name Window_Loaded
            // gives the project entity.
            new CommondWebBrowser("十字等边四角钢");
        }
    }
}
