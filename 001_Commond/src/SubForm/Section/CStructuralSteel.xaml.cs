/*
 * Edits a cold-formed C-section (height h, width b, thickness t, lip a, plus optional extra
 * points), computes its properties and shows them as text, saves and reloads entries in a data
 * grid, or, in member mode, hands the computed section back through AppContext and closes. The
 * editor's state lives in curSec, a SecOriData that SaveCurData rebuilds from the text boxes
 * before every save, calculation or return. Load seeds a default section and the library list when
 * the window opens. flag stays 0 until the first calculation, after which a change of unit
 * recomputes the result.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Commond.UserContorl;
using System.Windows;
using System.Windows.Documents;
using Commond.Entity;
using static Commond.MajorClass.section;
using System.Windows.Controls;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// CStructuralSteel.xaml 的交互逻辑
    /// </summary>
    public partial class CStructuralSteel : Window
    {
        /// <summary>
        /// Shared helper for the list, save and load operations. sType is the category key handed
        /// to most of its calls and to the book export.
        /// </summary>
        DataOperate dop = new DataOperate();
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Stays null until Load seeds it. Load only fills defaults while it is null, and it is
        /// later replaced by SaveCurData or by loading a saved record.
        /// </summary>
        private SecOriData curSec = null;
        private static string sType = "sec11";
        /// <summary>
        /// Text from the last successful calculation, which llbBook_Click reads. It is empty until
        /// the user calculates.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Two grid margins: the first pushes the grid 156 units down to make room for the
        /// extra-point panel, the second is used while that panel is hidden.
        /// </summary>
        Thickness thickness = new Thickness(16, 156, 22, 0);
        Thickness thicknessS = new Thickness(18, 2, 22, 0);
        private int flag = 0;

        public CStructuralSteel()
        {
            InitializeComponent();
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new System.EventHandler(ucSubjoinNode_pBtnClick);

            // IsMember 0 means the window works on its own, with save and calculate shown.
            // Otherwise only the back button is shown, and it returns the section to the caller.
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

            // The saved-data list starts loading in the background from the constructor, before
            // Window_Loaded runs.
            backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
        }

        #region 事件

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
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData secData = new SecData();
            secData.OriData = new SecOriData(curSec);
            secData.sec_Comp();
            secData.sec_Cal();
            AppContext.SectionData = secData;
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Checks an extra point against the section's size. If X or Y is empty it returns silently
        /// without setting FlagValue. On a parse failure or an out-of-range value it sets FlagValue
        /// to 1 and shows a message. Only upper bounds are checked: with b=50 and h=100, x=60 fails
        /// (60&gt;50), y=51 fails (51&gt;0.5*100), and x=50, y=50 pass.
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
            if (x > bv)
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowError("附加点超出截面范围！");
                return;
            }
            if (y > (0.5*hv))
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowError("附加点超出截面范围！");
                return;
            }
        }

        /// <summary>
        /// 附加点是否选中
        /// </summary>
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the panel's visibility and the grid margin in step with the checkbox.
            // dgSaveData_Click also calls this with a null sender after loading a record.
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
            // In standalone mode it records the current project as the C-section with the Section
            // calculation type.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "C型钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            // The grid is filled here as well, and it is hidden when no saved entries exist.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            Load();
        }
        private void Load()
        {
            if (curSec == null)
            {
                // Default section: h=100, b=50, t=2.5, a=15, matching the constructor order used
                // in SaveCurData (h, b, t, a, name).
                Formed_CB curConc = new Formed_CB(100, 50, 2.50, 15, "GB_C100x50x15x2.5");
                curSec = curConc.outOriData();
                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_Cb.Count; i++)
                {
                    cbLibrary.Items.Add(((Lib_Cb)(SecAll.cn_Cb[i])).Cb_name);
                }
                // The text box assignments that follow run after this selection, so the default
                // values above are what the boxes end up showing.
                cbLibrary.SelectedIndex = 0;
                ucDiffsetName.tbNumber.Text = curConc.Name;
                uctbh.tbNumber.Text = curConc.CB_h.ToString();
                uctbb.tbNumber.Text = curConc.CB_b.ToString();
                uctbT.tbNumber.Text = curConc.CB_t.ToString();
                uctba.tbNumber.Text = curConc.CB_a.ToString();
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility = Visibility.Hidden;//所有节点不可用
                dgSaveData.Margin = thicknessS;
            }
        }
        /// <summary>
        /// 保存计算截面数据
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Bad numeric input makes SaveCurData throw. The message is shown and nothing is
            // saved.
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
        #endregion

        /// <summary>
        /// 点击链接载入保存的数据
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Continues only when the click came from a Hyperlink that has a NavigateUri. Clicks
            // anywhere else fail the cast or the null access and return quietly.
            try
            {
                if (((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString == "")
                { }
            }
            catch (Exception ex)
            {
                return;
            }
            try
            {
                // The row comes from the first selected cell. The record is copied into the editor
                // only when ClickEvent returns true, and its parameters are read under the keys
                // CB_H, CB_B, CB_T and CB_A.
                CommondEntity comEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (comEntity != null)
                {
                    string key = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, key, sType, comEntity, rtbResult))
                    {
                        CalculateData cal_data = AppContext.GetListX(comEntity.ID);
                        curSec = new SecOriData(cal_data.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["CB_H"].ToString();
                        uctbb.tbNumber.Text = curSec.sec_Para["CB_B"].ToString();
                        uctbT.tbNumber.Text = curSec.sec_Para["CB_T"].ToString();
                        uctba.tbNumber.Text = curSec.sec_Para["CB_A"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }
        }
        protected void SaveCurData()
        {
            double h; double b; double t; double a;
            string Name = ucDiffsetName.tbNumber.Text;
            h = Convert.ToDouble(uctbh.tbNumber.Text);
            b = Convert.ToDouble(uctbb.tbNumber.Text);
            t = Convert.ToDouble(uctbT.tbNumber.Text);
            a = Convert.ToDouble(uctba.tbNumber.Text);

            Formed_CB curSecc = new Formed_CB(h, b, t, a, Name);
            curSec = curSecc.outOriData();
            #region  添加所有节点
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Takes the text after "-----" in each list entry and joins the pieces with ';'.
                // For example, entries ending in "-----10,20" and "-----5,8" give "10,20;5,8;",
                // which the next lines turn into Point(10,20) and Point(5,8), skipping pieces
                // without a comma.
                string names = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));
                curSec.anoCal_P = new System.Collections.ArrayList();
                string[] tokens = names.Split(';');
                foreach (Commond.MajorClass.section.Point ap in tokens.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(ap);
                }
                // The count has to match the list so the calculation sees every extra point.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            #endregion
        }
        /// <summary>
        /// Rebuilds curSec from the inputs, runs sec_Comp and then sec_Cal (the same order
        /// btnBack_Click uses), formats the output for the selected unit and shows it read-only.
        /// Any failure, including an empty unit selection, shows a message and leaves the previous
        /// output in place.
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
                SecData curSecData = new SecData();
                curSecData.OriData = new SecOriData(curSec);
                curSecData.sec_Comp();
                curSecData.sec_Cal();
                ComboBoxItem cbi = this.cbUnit.SelectedValue as ComboBoxItem;
                result = curSecData.OutText(cbi.Content.ToString());
                System.Windows.Documents.FlowDocument fd = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                rtbResult.Document = fd;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Exports the last result text along with the current section. If no calculation has
            // run yet, result is still empty.
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, dop.SaveJieMian(curSec), sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stops the first unit selection, or any change before a calculation, from calculating
            // on its own.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the selected library entry's h, b, t and a into the boxes. The name is the
            // text between the first two double quotes of the item's string, so that string must
            // contain a quote or indexing test[1] throws.
            if (cbLibrary.SelectedIndex > -1)
            {
                uctbh.tbNumber.Text = Convert.ToString(((Lib_Cb)(SecAll.cn_Cb[cbLibrary.SelectedIndex])).Cb_h);
                uctbb.tbNumber.Text = Convert.ToString(((Lib_Cb)(SecAll.cn_Cb[cbLibrary.SelectedIndex])).Cb_b);
                uctbT.tbNumber.Text = Convert.ToString(((Lib_Cb)(SecAll.cn_Cb[cbLibrary.SelectedIndex])).Cb_t);
                uctba.tbNumber.Text = Convert.ToString(((Lib_Cb)(SecAll.cn_Cb[cbLibrary.SelectedIndex])).Cb_a);
                string sec = cbLibrary.SelectedItem.ToString();
                string[] test = sec.Split('"');
                ucDiffsetName.tbNumber.Text = test[1];
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even when CommandCal showed an error, so later unit changes try to
            // calculate again.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser item = new CommondWebBrowser("C型钢");
        }
    }
}
