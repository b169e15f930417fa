/*
 * Window code for a T-shaped steel section: it fills five dimension boxes (h, b, t, tw, r) from a
 * built-in default, a library list or a saved record, and turns them into a section description
 * held in curSec. SaveCurData is the single point where the boxes and the optional extra-point
 * list become curSec, and it throws on unparsable input, so every caller wraps it and shows a tip.
 * Calculate, save, back and the report link all read curSec after that call. Window_Loaded starts
 * a thread whose only job is to queue Load on the UI dispatcher at Background priority.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.SubForm;
using Commond.UserContorl;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    public partial class TStructuralSteel
    {
        /// <summary>
        /// Section kind key passed to every DataOperate call, so saved and loaded records stay
        /// grouped with this window.
        /// </summary>
        private const string sType = "sec8";

        private DataOperate dop = new DataOperate();
        private BackgroundWorker backgroundWorker1;
        private string result = "";
        /// <summary>
        /// Current section description, built by SaveCurData, the default in Load or a saved record
        /// picked in the grid.
        /// </summary>
        private SecOriData curSec;
        /// <summary>
        /// Set to 1 once the calculate button has run, so a unit change recalculates only after a
        /// first result exists.
        /// </summary>
        private int flag = 0;
        /// <summary>
        /// Grid margin with the extra-point panel shown (top 165) and hidden (top 2).
        /// </summary>
        private Thickness thickness = new Thickness(23, 165, 17, 0);
        private Thickness thicknessS = new Thickness(23, 2, 17, 0);

        public TStructuralSteel()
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
        /// Recomputes the section and hands it to AppContext.SectionData before closing. On bad
        /// input the window stays open and nothing is handed over.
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
            SecData s = new SecData();
            s.OriData = new SecOriData(curSec);
            s.sec_Comp();
            s.sec_Cal();
            AppContext.SectionData = s;
            // The handler subscribed here has an empty body.
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Checks a new extra point against the section: X may not exceed half the width b, and Y
        /// may not exceed the height h. With b = 175 the limit is 87.5, so X = 90 is refused. Any
        /// refusal, including unparsable text, sets FlagValue to 1. Empty X or Y returns without
        /// setting it.
        /// </summary>
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }
            try
            {
                if (Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text) > Convert.ToDouble(uctbb.tbNumber.Text) / 2.0)
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
                if (Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text) > Convert.ToDouble(uctbh.tbNumber.Text))
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
            }
            catch (Exception)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {

            if ((bool)cbSubjoinNode.IsChecked)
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
        /// Copies the chosen library entry into the five boxes. The combo items were added in the
        /// same order as SecAll.cn_T, so the selected index addresses the matching entry.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                uctbh.tbNumber.Text = Convert.ToString(((Lib_T)SecAll.cn_T[cbLibrary.SelectedIndex]).T_h);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_T)SecAll.cn_T[cbLibrary.SelectedIndex]).T_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_T)SecAll.cn_T[cbLibrary.SelectedIndex]).T_t);
                uctbTw.tbNumber.Text = Convert.ToString(((Lib_T)SecAll.cn_T[cbLibrary.SelectedIndex]).T_tw);
                uctbR.tbNumber.Text = Convert.ToString(((Lib_T)SecAll.cn_T[cbLibrary.SelectedIndex]).T_r);
                string s = this.cbLibrary.SelectedItem.ToString();
                string[] words = s.Split('"');
                // The library item's text is split on '"' and the second piece becomes the section
                // name. If the text holds no double quote, the whole text is used as the name.
                ucDiffsetName.tbNumber.Text = words.Length > 1 ? words[1] : s;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With IsMember 0 the window is a standalone tool: it names the current project and
            // sets its type to the Section value, obtained by round-tripping the enum name through
            // Enum.Parse.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "T型钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty saved-data list hides the grid.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        /// <summary>
        /// Runs on the thread started in Window_Loaded. Invoke blocks that thread until Load has
        /// finished on the UI thread.
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke
            (

                System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load)
            );
        }

        /// <summary>
        /// Does the UI setup on the dispatcher: hides the extra-point panel, picks the button set,
        /// starts loading local records, wires the local and network buttons and, if no section
        /// exists yet, installs a default one.
        /// </summary>
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            // IsMember 0 shows save and calculate. Otherwise only the back button is shown, which
            // returns the section to the caller.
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

            // DoWork calls dop.LoadLocalData with the grid on the worker thread, and the
            // completion handler is empty.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();

            if (curSec == null)
            {
                // The default section's arguments are in the same order SaveCurData uses: h 122, b
                // 175, t 11, tw 7, r 13, then the name.
                Formed_T s = new Formed_T(122, 175, 11, 7, 13, "GB_TM122x175");
                curSec = s.outOriData();
                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_T.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_T)SecAll.cn_T[i]).T_name);
                }
                // After Clear the index is -1, so choosing 0 raises SelectionChanged and fills the
                // boxes from the first library entry. The lines after this then overwrite them
                // with the default section's values.
                this.cbLibrary.SelectedIndex = 0;
                ucDiffsetName.tbNumber.Text = s.Name;
                uctbh.tbNumber.Text = s.T_h.ToString();
                uctbb.tbNumber.Text = s.T_b.ToString();
                uctbT.tbNumber.Text = s.T_t.ToString();
                uctbTw.tbNumber.Text = s.T_tw.ToString();
                uctbR.tbNumber.Text = s.T_r.ToString();
                this.cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

            /// <summary>
            /// Rebuilds curSec from the boxes, then stores it through DataOperate under the name
            /// typed in the name box.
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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text,dgSaveData,this);
        }

        /// <summary>
        /// The first try only tests that the click came from a Hyperlink with a NavigateUri. Any
        /// other click in the grid returns quietly.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                CommondEntity commonContent = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commonContent != null)
                {
                    string url = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the row's stored record is read by its ID and
                    // loaded into the boxes using the T_H, T_B, T_T, T_TW and T_R parameter keys.
                    if (dop.ClickEvent(dgSaveData,url,sType,commonContent,rtbResult))
                    {
                        CalculateData ss1 = AppContext.GetListX(commonContent.ID);
                        curSec = new SecOriData(ss1.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["T_H"].ToString();
                        uctbb.tbNumber.Text = curSec.sec_Para["T_B"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["T_T"].ToString();
                        uctbTw.tbNumber.Text = curSec.sec_Para["T_TW"].ToString();
                        uctbR.tbNumber.Text = curSec.sec_Para["T_R"].ToString();
                        dop.CheckBoxF(curSec,cbSubjoinNode,ucSubjoinNode);
                        // Called by hand so the panel visibility and grid margin follow the
                        // checkbox state that CheckBoxF just set.
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        protected void SaveCurData()
        {

            string name = ucDiffsetName.tbNumber.Text;
            double T_H = Convert.ToDouble(uctbh.tbNumber.Text);
            double T_B = Convert.ToDouble(uctbb.tbNumber.Text);
            double T_T = Convert.ToDouble(uctbT.tbNumber.Text);
            double T_TW = Convert.ToDouble(uctbTw.tbNumber.Text);
            double T_R = Convert.ToDouble(uctbR.tbNumber.Text);
            
            Formed_T ss = new Formed_T(T_H, T_B, T_T, T_TW, T_R, name);
            curSec = ss.outOriData();
            // Each list entry is taken from the text after its "-----" and is expected as "x,y".
            // Entries are joined with ';' and split again, and only pieces holding a comma become
            // points. With "1-----10,20" and "2-----30,40" the result is two points, (10,20) and (30,40).
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                string rectPar = (from node in ucSubjoinNode.lbData.Items.Cast<String>() select
                    node.Substring(node.IndexOf("-----") + 5)).Aggregate("",
                    (current, str) => current + str + ";");
                curSec.anoCal_P = new ArrayList();
                string[] words = rectPar.Split(';');
                foreach (Point point in
                    words.Where(
                        s =>
                        s.Contains(','))
                         .Select(s => s.Split(','))
                         .Select(st => new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(point);
                }
                // AnoCal_Num is kept equal to the number of parsed extra points.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }


        /// <summary>
        /// Does nothing until curSec exists. It rebuilds curSec from the boxes, computes a SecData
        /// copy and renders OutText, in the unit chosen in cbUnit, into the read-only result box.
        /// The text is also kept in result for the report link.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (curSec == null)
                {
                    return;
                }
                SaveCurData();
                SecData s = new SecData();
                s.OriData = new SecOriData(curSec);
                s.sec_Comp();
                s.sec_Cal();
                ComboBoxItem cbi = this.cbUnit.SelectedValue as ComboBoxItem;
                result = s.OutText(cbi.Content.ToString());
                FlowDocument fd1 = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd1;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }      
        }

        /// <summary>
        /// Saves curSec to get a URL and passes the last calculated text with it. result stays
        /// empty until a calculation has run.
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string url = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, url, sType);
        }

        /// <summary>
        /// Before the first calculate click, changing the unit only changes the selection.
        /// </summary>
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }

        /// <summary>
        /// flag is set after the calculation, so a failed first attempt still lets later unit
        /// changes recalculate.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }



        /// <summary>
        /// Opens the help browser with the same label that Window_Loaded uses as the project name.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("T型钢");
        }



    }
}
