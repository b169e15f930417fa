/*
 * Edits a hot-rolled H steel section: default or library dimensions are put into text boxes,
 * rebuilt into a section object, and either computed into a text report, saved to the local or
 * network list, or handed back through AppContext. Window_Loaded starts a thread that only
 * dispatches Load back to the UI thread, and Load fills the controls and the library list.
 * SaveCurData must run before curSec is used, because it rebuilds curSec from the current box
 * texts. The flag field stays 0 until the calculate button is pressed, and only after that does a
 * unit change recompute the report.
 */
using System;
using System.Linq;
using System.Windows;
using System.Data.Common;
using System.Data.OleDb;
using System.ComponentModel;
using Commond.Entity;
using Commond.UserContorl;
using static Commond.MajorClass.section;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// HSteelRolling.xaml 的交互逻辑
    /// </summary>
    public partial class HSteelRolling : Window
    {

        #region 全局变量
        /// <summary>
        /// Shared helper that handles list switching, saving, loading and grid-link clicks for this
        /// window.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Passed as the section-type key to every dop call and to LlbBookClick.
        /// </summary>
        static string sType = "sec7";
        string result="";
        /// <summary>
        /// Grid margin while the additional-node panel is shown, pushing the grid 161 down below
        /// the panel.
        /// </summary>
        Thickness thickness = new Thickness(18, 161, 22, 0);
        /// <summary>
        /// Grid margin while the additional-node panel is hidden.
        /// </summary>
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Current section; null until Load or a grid pick sets it, and replaced by each
        /// SaveCurData call.
        /// </summary>
        SecOriData curSec;
        /// <summary>
        /// Set to 1 by the first calculate click, which enables recalculation on unit changes.
        /// </summary>
        int flag = 0;
        #endregion




        public HSteelRolling()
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
            // Runs on the worker thread that Load starts, filling the grid from local data.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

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
            // Computes a copy of curSec and publishes it as the shared section result before the
            // window closes.
            SecData tmpSec = new SecData();
            tmpSec.OriData=new SecOriData(curSec);
            tmpSec.sec_Comp();
            tmpSec.sec_Cal();
            AppContext.SectionData = tmpSec;
            // The handler is attached before Name is set, so any change notification from the
            // assignment reaches it.
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name =curSec.Sec_Name;
            this.Close();
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }


        #region  自由设置各部件
        /// <summary>
        /// Checks a new additional point against the current width and height boxes. An empty X or
        /// Y returns without a message. Each other rejected case sets FlagValue to 1. X is compared
        /// with half the width, so with b = 100 an x of 60 is rejected, and y must not exceed h.
        /// </summary>
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
            {
                return;
            }

            double x, y, bv, hv;
            if (!double.TryParse(ucSubjoinNode.uctbX.tbNumber.Text, out x) || !double.TryParse(ucSubjoinNode.uctbY.tbNumber.Text, out y)
                || !double.TryParse(uctbb.tbNumber.Text, out bv) || !double.TryParse(uctbh.tbNumber.Text, out hv))
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            if (x > bv / 2)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowError("附加点超出截面范围！");
                return;
            }

            if (y > hv)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowError("附加点超出截面范围！");
            }
        }
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Shows the point panel and moves the grid down, or hides it and moves the grid up.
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
        #endregion


        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo items were added from SecAll.cn_H in the same order, so SelectedIndex also
            // indexes cn_H.
            if (cbLibrary.SelectedIndex >-1)
            {
                uctbh.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbLibrary.SelectedIndex]).H_h);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbLibrary.SelectedIndex]).H_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbLibrary.SelectedIndex]).H_t);
                uctbTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbLibrary.SelectedIndex]).H_tw);
                uctbR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbLibrary.SelectedIndex]).H_r);
                // The name is the text after the first double quote in the item's string, so an
                // item text with no double quote makes st[1] throw.
                string str = cbLibrary.SelectedItem.ToString();
                string[] st = str.Split(new char[] { '"' });
                ucDiffsetName.tbNumber.Text = st[1];
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only in non-member mode is the current project entry named and typed as a section
            // calculation.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "热轧H型钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                // An empty saved list hides the grid.
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread's only job is to run Load on the UI dispatcher.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();

        }
        private void Start1()
        {

            // Invoke blocks this thread until Load finishes, and Background priority lets pending
            // higher-priority UI work run first.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // Non-members get save and calculate buttons, and members get only the back button.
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

            // Local records are loaded by the worker while the UI stays responsive.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click+=new RoutedEventHandler(btnNet_Click);
            btnLocal.Click+=new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl,Img);
            AppContext.tt.Abort();
            // Defaults are only set the first time, when no section has been chosen yet.
            if (curSec == null)
            {

                // Arguments follow the order used in SaveCurData: h = 148, b = 100, t = 9, tw = 6,
                // r = 8, then the name.
                Formed_H tmpS = new Formed_H(148, 100, 9, 6, 8, "GB_HM150x100x6x9");
                curSec = tmpS.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_H.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_H)SecAll.cn_H[i]).H_name);
                }
                // Selecting index 0 raises SelectionChanged, which fills the boxes from library
                // entry 0, and the lines below then overwrite them with the defaults above.
                cbLibrary.SelectedIndex = 0;
                ucDiffsetName.tbNumber.Text = tmpS.Name;
                uctbh.tbNumber.Text = tmpS.H_h.ToString();
                uctbb.tbNumber.Text = tmpS.H_b.ToString();
                uctbT.tbNumber.Text = tmpS.H_t.ToString();
                uctbTw.tbNumber.Text = tmpS.H_tw.ToString();
                uctbR.tbNumber.Text = tmpS.H_r.ToString();
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }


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
            // Saves only after SaveCurData succeeded, so the stored section matches the boxes.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks on a hyperlink get past this block. Any other source fails the cast or
            // has no NavigateUri, and the method returns.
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

                // With no selected cell this indexing throws and the catch shows a generic error.
                CommondEntity Cord = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (Cord != null)
                {
                    string Index = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When the helper accepts the link, the stored record is loaded by ID and its
                    // parameters are copied back into the boxes.
                    if (dop.ClickEvent(dgSaveData, Index, sType, Cord, rtbResult))
                    {
                        CalculateData m = AppContext.GetListX(Cord.ID);
                        curSec = new SecOriData(m.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["H_H"].ToString();
                        uctbb.tbNumber.Text = curSec.sec_Para["H_B"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["H_T"].ToString();
                        uctbTw.tbNumber.Text = curSec.sec_Para["H_TW"].ToString();
                        uctbR.tbNumber.Text = curSec.sec_Para["H_R"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        // Calling the checkbox handler directly applies panel visibility and grid
                        // margin for the state CheckBoxF set.
                        object sender2 = null;
                        cbSubjoinNode_Click(sender2, new RoutedEventArgs());
                        
                    }
                   
                }

            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }

        #region  拼装工字钢
        /// <summary>
        /// Builds a new section from the box texts, so any invalid number throws to the caller.
        /// Points from the additional-node list are attached only when the list has entries.
        /// </summary>
        protected void SaveCurData()
        {
            string Name = ucDiffsetName.tbNumber.Text;
            double H_h, H_t, H_b, H_tw, H_r;
            H_h = Convert.ToDouble(uctbh.tbNumber.Text);
            H_b = Convert.ToDouble(uctbb.tbNumber.Text);
            H_t = Convert.ToDouble(uctbT.tbNumber.Text);
            H_tw = Convert.ToDouble(uctbTw.tbNumber.Text);
            H_r = Convert.ToDouble(uctbR.tbNumber.Text);
            Formed_H tmpSec = new Formed_H(H_h, H_b, H_t, H_tw, H_r, Name);
            curSec = tmpSec.outOriData();
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", so an entry such as
                // "P1-----10,20" contributes "10,20".
                var lb = from Node in ucSubjoinNode.lbData.Items.Cast<string>()
                    select Node.Substring(Node.IndexOf("-----") + 5);
                // Entries are joined as "10,20;30,40;", and the trailing empty piece is dropped by
                // the comma filter below.
                string strItems = lb.Aggregate("", (current, str) => current + str + ";");
                curSec.anoCal_P = new System.Collections.ArrayList();
                // Only the first two comma-separated values of each piece become x and y.
                var s = from p in strItems.Split(new char[] { ';' })
                    where p.Contains(',')
                    select new Commond.MajorClass.section.Point(Convert.ToDouble(p.Split(new char[] { ',' })[0]),
                        Convert.ToDouble(p.Split(new char[] { ',' })[1]));
                foreach (Commond.MajorClass.section.Point point in s)
                {
                    curSec.anoCal_P.Add(point);
                }
                // The count field is kept equal to the number of points added.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }

        /// <summary>
        /// Returns silently before Load has created curSec. Any exception, including no selected
        /// unit leaving cbitem null, shows the input tip.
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
                SecData tmpSec = new SecData();
                tmpSec.OriData=new SecOriData(curSec);
                tmpSec.sec_Comp();
                tmpSec.sec_Cal();
                ComboBoxItem cbitem = cbUnit.SelectedValue as ComboBoxItem;
                // The report is kept in result for the book link.
                result = tmpSec.OutText(cbitem.Content.ToString());
                FlowDocument docu = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = docu;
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
            // Uses curSec and result as they stood after the last save or calculation; the boxes
            // are not reread here.
            string strExtDat = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, strExtDat, sType);
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("热轧H型钢");
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unit changes before the first calculate click do nothing.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even when CommandCal failed, so later unit changes still try to
            // recompute.
            flag = 1;
        }
      
    }
}
