/*
 * A WPF window for defining a welded H-shaped steel section from its height, two flange widths,
 * web thickness and two flange thicknesses, plus optional extra output points. It can then
 * calculate, save or return the section. On load, a helper thread posts Load back onto the UI
 * dispatcher. Load picks the visible buttons by membership status, starts a BackgroundWorker that
 * fills the saved-records grid, and fills a default section and the library list. Save, calculate
 * and return all call SaveCurData first; it parses the input boxes into curSec, the state every
 * handler shares. Picking a saved record rebuilds curSec and the inputs from stored contents.
 */
using Commond.Entity;
using Commond.MajorClass;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using Point = Commond.MajorClass.section.Point;


namespace Commond.SubForm.Section
{
    public partial class WeldHSteelSection : Window
    {
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Section type key, passed with the grid and window to the DataOperate calls for listing,
        /// loading, opening and saving records.
        /// </summary>
        private static string sType = "sec13";

        /// <summary>
        /// Becomes 1 after the first explicit calculation. Until then, changing the unit does not
        /// trigger a recalculation.
        /// </summary>
        private int flag;
        /// <summary>
        /// Text of the last calculation. It stays empty until CommandCal succeeds, and
        /// llbBook_Click passes it on as is.
        /// </summary>
        private string result = "";
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Grid margins. The 164 top offset leaves room for the visible extra-node list; thicknessS
        /// is used when that list is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(18, 164, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);
        /// <summary>
        /// Null until Load or a chosen saved record fills it. SaveCurData replaces it with a fresh
        /// object on every save, calculate or return.
        /// </summary>
        private SecOriData curSec;

        public WeldHSteelSection()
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

        //加载本地数据
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread started at the end of Load, so the grid is
            // filled after the window appears.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }





        //保存
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If any input box fails to parse, the exception lands here and nothing is
                // published or closed.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The result is built from a copy of curSec, compared and calculated in the same order
            // as CommandCal. It is then stored in AppContext.SectionData before the window closes,
            // so the caller can read it.
            SecData secData = new SecData(); secData.OriData = new SecOriData(curSec);
            secData.sec_Comp(); secData.sec_Cal();
            AppContext.SectionData = secData;
            // The handler is attached before Name is set so it is in place for that assignment;
            // the handler itself does nothing.
            AppContext.db.PropertyChanged += db_PropertyChanged;
            AppContext.db.Name = this.curSec.Sec_Name;
            this.Close(); 
 
        }
        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
        }



        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Showing the node list and moving the grid down by the larger margin always go
            // together, so the two never overlap.
            if ((bool)this.cbSubjoinNode.IsChecked)
            {
                this.ucSubjoinNode.Visibility = Visibility.Visible;
                this.dgSaveData.Margin = thickness;
            }
            else
            {
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                this.dgSaveData.Margin = thicknessS;
            }
        }



        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbLibrary.SelectedIndex > -1)
            {
                // The combo index maps straight onto SecAll.cn_Hh because Load adds the items in
                // that list's order.
                this.uctbh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_h);
                this.uctbB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b1);
                this.uctbB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_b2);
                this.uctbTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tw);
                this.uctbTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf1);
                this.uctbTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[this.cbLibrary.SelectedIndex]).Hh_tf2);

                string stLib = this.cbLibrary.SelectedItem.ToString();
                // The name box gets the text between the first two double quotes of the item; for
                // an item a"b"c it gets b.
                string[] stLibMat = stLib.Split('"');
                this.ucDiffsetName.tbNumber.Text = stLibMat[1];
            }
        }


       /// <summary>
        /// 加载数据
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
           //如果为会员
            if (AppContext.IsMember == 0)
            {
                // Enum.Parse of CalEnum.Section's own name gives back that member, so Type becomes
                // its integer value.
                AppContext.CurrentproEntity.Name = "焊接H型钢截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty record list hides the grid entirely.
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // This thread only posts Load to the UI dispatcher at Background priority, so Load
            // runs after higher-priority UI work such as rendering.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();

        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            this.ucSubjoinNode.Visibility = Visibility.Hidden;
            this.dgSaveData.Margin = thicknessS;
            // Load is the only place this subscription is made, and the handler is empty.
            this.ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            //如果为会员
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

            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // Both handlers are attached before the worker starts, so the completion handler
            // cannot be missed.
            backgroundWorker1.RunWorkerAsync();

            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();

            // Defaults and the library list are set only when curSec is still null, so a section
            // that was already set is not overwritten.
            if (curSec == null)//判断是否打开文件
            {
                // Argument order is h, b1, b2, tw, tf1, tf2, output type, name, the same order
                // SaveCurData uses.
                Formed_HH hh_HeightBeams = new Formed_HH(1000, 400, 400, 14, 20, 20, 0, "GB_H1000x400x14x20");
                curSec = hh_HeightBeams.outOriData();

                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_Hh.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[i]).Hh_name);
                }
                // Any values that a selection handler writes for entry 0 are overwritten by the
                // lines below with the default section.
                this.cbLibrary.SelectedIndex = 0;

                this.ucDiffsetName.tbNumber.Text = hh_HeightBeams.Name;
                this.uctbh.tbNumber.Text = hh_HeightBeams.HH_h.ToString();
                this.uctbB1.tbNumber.Text = hh_HeightBeams.HH_b1.ToString();
                this.uctbB2.tbNumber.Text = hh_HeightBeams.HH_b2.ToString();
                this.uctbTw.tbNumber.Text = hh_HeightBeams.HH_tw.ToString();
                this.uctbTF1.tbNumber.Text = hh_HeightBeams.HH_tf1.ToString();
                this.uctbTF2.tbNumber.Text = hh_HeightBeams.HH_tf2.ToString();
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                this.dgSaveData.Margin = thicknessS;
            }



        }

        //保存截面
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
            // The record is saved under the name currently in the name box, not necessarily
            // curSec's name.
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);  

        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This acts as a filter: a click whose source is not a Hyperlink with a
                // NavigateUri throws here and returns quietly.
                var visitname = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;

            }
            catch (Exception)
            {
                     return;
            }

            try
            { 
                // The row is taken from the first selected cell; if it is not a CommondEntity,
                // nothing happens.
                var selected = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (selected != null)
                {
                    var visitname = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;

                    // Only when ClickEvent returns true is the stored section loaded back into the
                    // form.
                    if (dop.ClickEvent(dgSaveData, visitname, sType, selected, this.rtbResult))
                    {
                        CalculateData cal = AppContext.GetListX(selected.ID);

                        this.curSec = new SecOriData(cal.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // Stored sections keep their dimensions in sec_Para under these HH_ keys,
                        // which map one-to-one onto the six input boxes.
                        this.uctbh.tbNumber.Text = curSec.sec_Para["HH_H"].ToString();
                        this.uctbB1.tbNumber.Text = curSec.sec_Para["HH_B1"].ToString();
                        this.uctbB2.tbNumber.Text = curSec.sec_Para["HH_B2"].ToString();
                        this.uctbTw.tbNumber.Text = curSec.sec_Para["HH_TW"].ToString();
                        this.uctbTF1.tbNumber.Text = curSec.sec_Para["HH_TF1"].ToString();
                        this.uctbTF2.tbNumber.Text = curSec.sec_Para["HH_TF2"].ToString();
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        // The click handler is called directly so node-list visibility and grid
                        // margin follow the checkbox state CheckBoxF just set.
                        this.cbSubjoinNode_Click(null, new RoutedEventArgs());

                    }

                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
                
                return;
            }
        }
        //从界面读取数据到curSec
        protected void SaveCurData()
        {
            double SecHh_h, SecHh_B1, SecHh_B2, SecHh_TW, SecHh_TF1, SecHh_TF2, SecOutType;
            // The output-type combo index is passed as a double to Formed_HH.
            SecOutType = Convert.ToDouble(this.cbType.SelectedIndex);
            string SecName = this.ucDiffsetName.tbNumber.Text;
            SecHh_h = Convert.ToDouble(this.uctbh.tbNumber.Text);
            SecHh_B1 = Convert.ToDouble(this.uctbB1.tbNumber.Text);
            SecHh_B2 = Convert.ToDouble(this.uctbB2.tbNumber.Text);
            SecHh_TW = Convert.ToDouble(this.uctbTw.tbNumber.Text);
            SecHh_TF1 = Convert.ToDouble(this.uctbTF1.tbNumber.Text);
            SecHh_TF2 = Convert.ToDouble(this.uctbTF2.tbNumber.Text);

            Formed_HH hot_hh = new Formed_HH(SecHh_h, SecHh_B1, SecHh_B2, SecHh_TW, SecHh_TF1, SecHh_TF2, SecOutType, SecName);
            curSec = hot_hh.outOriData();

            // With an empty node list, the extra points stay as outOriData produced them.
            if (ucSubjoinNode.lbData.Items.Count > 0)//并输出节点
            {
                // Each node entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example, "A-----10,20" and "B-----5,7.5" become "10,20;5,7.5;".
                string event_node = (from Node in (from string Node in this.ucSubjoinNode.lbData.Items select Node)
                                     select Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));

                curSec.anoCal_P = new ArrayList();
                // Pieces without a comma are dropped, such as the empty one after the last ';'.
                // The first two fields become x and y, so "10,20;5,7.5;" gives points (10,20) and
                // (5,7.5).
                IEnumerable<string[]> stringses = from s in event_node.Split(';') where s.Contains(',') select s.Split(',');
                foreach (Point m in from st in stringses select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
                {
                    curSec.anoCal_P.Add(m);
                }
                // The count is kept equal to the list length.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }


        }

        //计算
        private void CommandCal()
        {
            try
            {
                // Returns silently while curSec is null, which after Load happens only if Load has
                // not run yet.
                if (curSec == null) return;
                SaveCurData();
                SecData secData = new SecData();
                secData.OriData = new SecOriData(curSec);
                secData.sec_Comp();
                secData.sec_Cal();
                // The unit text of the selected ComboBoxItem selects the units that OutText writes
                // in.
                var unit = cbUnit.SelectedValue as ComboBoxItem;
                result = secData.OutText(unit.Content.ToString());
                // The result text becomes a document that is shown read-only with a vertical
                // scrollbar.
                var dd = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = dd;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The section is exported to a path first; then the last result is handed on, empty if
            // no calculation has succeeded.
            var txtPath = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, (label1.Content).ToString(), curSec.Sec_Name, txtPath, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Once a calculation has been requested, each unit change redoes it so the output
            // matches the new unit.
            if (flag == 1)
            {
                this.CommandCal();
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            this.CommandCal();
            // The flag is set even when CommandCal failed, so later unit changes will retry the
            // calculation.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {

            // Opens the help browser with this section's title. Only the constructor is called
            // here.
            new CommondWebBrowser("焊接H型钢");

         }

    }

}
