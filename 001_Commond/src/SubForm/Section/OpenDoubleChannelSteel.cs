/*
 * Lets the user define a section built from two identical channel-steel profiles, save it to a
 * list of stored sections, reload saved entries and calculate its properties in a chosen unit.
 * Window_Loaded fills the saved-data grid, then hands Load to the UI dispatcher. Load wires the
 * buttons, starts the background load of local data and builds a default section when none exists.
 * Edits flow into the shared curSec: btnBack_Click writes the profile dimensions, and SaveCurData
 * writes the name, the value A and the extra nodes. CommandCal and btnBack1_Click then feed curSec
 * into a SecData for calculation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;

namespace Commond.SubForm.Section
{
    public partial class OpenDoubleChannelSteel : Window
    {
        /// <summary>
        /// Section kind key passed to every DataOperate call and to LlbBookClick, so saved records
        /// and reports are tied to this section type; it pairs with Sec_Type 109 set in Load.
        /// </summary>
        private static string sType = "sec109";

        private BackgroundWorker backgroundWorker1;
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Section being edited; stays null until Load builds the default or a saved row is
        /// reloaded in dgSaveData_Click.
        /// </summary>
        private SecOriData curSec;
        /// <summary>
        /// Stays 0 until the first explicit calculation; after that a unit change triggers a
        /// recalculation.
        /// </summary>
        private int flag;
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Text from the last successful calculation; still empty if nothing has been calculated
        /// yet.
        /// </summary>
        private string result = "";

        /// <summary>
        /// Grid margins: with the extra-node panel shown, the grid is pushed 164 down below it,
        /// otherwise only 2.
        /// </summary>
        private Thickness thickness = new Thickness(18.0, 164.0, 22.0, 0.0);
        private Thickness thicknessS = new Thickness(18.0, 2.0, 22.0, 0.0);

        public OpenDoubleChannelSteel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both list buttons delegate to dop with the same controls and differ only in which source
        /// is chosen.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// Runs on the worker thread started at the end of Load's setup.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Shown only when IsMember is not 0; the calculated section is handed back through
        /// AppContext.SectionData instead of being displayed. On bad input the tip is shown and the
        /// window stays open.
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
            SecData a = new SecData();
            a.OriData = new SecOriData(curSec);
            a.sec_Comp();
            a.sec_Cal();
            AppContext.SectionData = a;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (!(ucSubjoinNode.uctbX.tbNumber.Text == ""))
            {
                if (ucSubjoinNode.uctbY.tbNumber.Text == "")
                {
                }
            }
        }

        /// <summary>
        /// Reads only the checkbox state, so dgSaveData_Click can call it with a null sender after
        /// CheckBoxF has set the box.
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "开口双槽钢";
                // Parsing the enum's own name gives back CalEnum.Section, so Type becomes that
                // member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty store hides the grid entirely.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Collapsed;
            }

            // The new thread only marshals Load back onto the UI thread at Background priority, so
            // Load runs after higher-priority work such as layout, and Invoke blocks this thread
            // until Load returns.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Collapsed;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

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

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            AppContext.tt.Abort();

            // The default holds two Formed_C entries with the same dimensions. Setting
            // SelectedIndex to 0 fires cbLibrary_SelectionChanged, which fills the dimension boxes
            // from library entry 0. The lines after it then overwrite those boxes with the default
            // profile's values.
            if (curSec == null)
            {
                curSec = new SecOriData();
                Formed_C a = new Formed_C(100.0, 48.0, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                curSec.formed_Sub = new ArrayList();
                curSec.formed_Sub.Add(a);
                Formed_C b = new Formed_C(100.0, 48.0, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_C.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);
                }
                cbLibrary.SelectedIndex = 0;
                uctbh.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_h);
                uctbb.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_b);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_t);
                uctbTw.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_tw);
                uctbR.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r);
                uctbR1.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r1);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).Name);
                ucDiffsetName.tbNumber.Text = "开口双槽钢1";
                uctbA.tbNumber.Text = "20";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                curSec.CombingMode = "实腹式";
                // Formed_Num 2 matches the two entries in formed_Sub. sec_Para starts empty and
                // gets its "A" key from SaveCurData before any calculation.
                curSec.Sec_Type = 109;
                curSec.Type_Name = "开口双槽钢";
                curSec.Sec_Name = "开口双槽钢1";
                curSec.Pare_Num = 1;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub.Add(b);
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Collapsed;
                dgSaveData.Margin = thicknessS;
            }
        }

        /// <summary>
        /// The record is saved only after SaveCurData succeeds, under the name typed in
        /// ucDiffsetName.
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
        /// The first try only filters: a click whose source is not a Hyperlink, or one with no
        /// NavigateUri, throws and returns silently, so only link clicks reach the second block.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                CommondEntity a = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (a != null)
                {
                    string b = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the stored contents of that record are
                    // reloaded into curSec. Its name, A and profile name are shown, and the node
                    // checkbox and grid margin are set to match.
                    if (dop.ClickEvent(dgSaveData, b, sType, a, rtbResult))
                    {
                        CalculateData c = AppContext.GetListX(a.ID);
                        curSec = new SecOriData(c.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbA.tbNumber.Text = curSec.sec_Para[(object)"A"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        object d = null;
                        cbSubjoinNode_Click(d, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        /// <summary>
        /// Profile dimensions are not read here, because btnBack_Click writes them into formed_Sub
        /// directly. Any conversion failure propagates to the caller.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            // Non-numeric spacing throws FormatException; the callers catch it and show a tip.
            curSec.sec_Para[(object)"A"] = Convert.ToDouble(uctbA.tbNumber.Text);

            // With an empty list, anoCal_P and AnoCal_Num are cleared.
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list item carries its coordinates after the "-----". For example,
                // "P1-----10,20" becomes "10,20;", which is then split into Point(10, 20). Pieces
                // without a comma, such as the trailing empty one, are dropped.
                string a = ucSubjoinNode.lbData.Items.Cast<string>()
                    .Select((Node) => Node.Substring(Node.IndexOf("-----") + 5))
                    .Aggregate("", (current, str) => current + str + ";");

                curSec.anoCal_P = new ArrayList();
                string[] b = a.Split(new char[] { ';' });
                foreach (Commond.MajorClass.section.Point c in b.Where(s => s.Contains(',')).Select(s => s.Split(new char[] { ',' })).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(c);
                }
                // Counts parsed points, which can be fewer than list items, since pieces without a
                // comma are dropped.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        /// <summary>
        /// Quietly does nothing when no section exists; any other failure shows the input-error
        /// tip.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (curSec == null)
                    return;

                SaveCurData();

                SecData a = new SecData();
                a.OriData = new SecOriData(curSec);
                a.sec_Comp();
                a.sec_Cal();

                // If the selected value is not a ComboBoxItem, b is null and the next line throws
                // into the catch.
                ComboBoxItem b = cbUnit.SelectedValue as ComboBoxItem;
                result = a.OutText(b.Content.ToString());

                FlowDocument c = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = c;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses the last calculated text, so a report made before any calculation carries an
            // empty result.
            string a = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, a, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards against SelectionChanged firing before the user has calculated once.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cbLibrary.SelectedIndex > -1)
                {
                    // Index lookups rely on cbLibrary having been filled from SecAll.cn_C in the
                    // same order.
                    uctbh.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_h);
                    uctbb.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_b);
                    uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_t);
                    uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_tw);
                    uctbR.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r);
                    uctbR1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r1);
                    string a = cbLibrary.SelectedItem.ToString();
                    // The order text is the second piece between double quotes, e.g. an item a"b"c
                    // gives b. An item with no quote throws and is swallowed, but the six
                    // dimension boxes have already been set.
                    string[] b = a.Split(new char[] { '"' });
                    uctbOrder.tbNumber.Text = b[1];
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even if the calculation failed, so later unit changes still retry.
            flag = 1;
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            canvasSteel.Visibility = Visibility.Visible;
            // Fades the profile panel in from transparent to opaque over one second.
            DoubleAnimation a = new DoubleAnimation();
            a.From = 0.0;
            a.To = 1.0;
            a.Duration = TimeSpan.FromSeconds(1.0);
            canvasSteel.BeginAnimation(OpacityProperty, a);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            DoubleAnimation a = new DoubleAnimation();
            a.From = 1.0;
            a.To = 0.0;
            a.Duration = TimeSpan.FromSeconds(1.0);
            canvasSteel.BeginAnimation(OpacityProperty, a);
            // The timer fires after the same one second as the fade-out and then collapses the
            // canvas.
            timer.Interval = TimeSpan.FromMilliseconds(1000.0);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

            try
            {
                string b = Convert.ToString(uctbOrder.tbNumber.Text);
                double c = Convert.ToDouble(uctbh.tbNumber.Text);
                double d = Convert.ToDouble(uctbb.tbNumber.Text);
                double f = Convert.ToDouble(uctbT.tbNumber.Text);
                double h = Convert.ToDouble(uctbTw.tbNumber.Text);
                double i = Convert.ToDouble(uctbR.tbNumber.Text);
                double j = Convert.ToDouble(uctbR1.tbNumber.Text);
                // Both sub-profiles get the same values, so the two channels stay identical. A
                // parse failure, or a null curSec, shows the tip and leaves formed_Sub unchanged.
                curSec.formed_Sub[0] = new Formed_C(c, d, f, h, i, j, b);
                curSec.formed_Sub[1] = new Formed_C(c, d, f, h, i, j, b);
                tbSteelTube.Text = b;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void myEventHandler(object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Collapsed;
            // Stopping here makes the tick act once per start.
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help browser for this section type; the instance is not kept.
            new CommondWebBrowser("开口双槽钢");
        }
    }
}
