/*
 * A WPF window for entering, saving and calculating a reinforced box section, identified to shared
 * helpers by the key "sec103". On load, a separate thread dispatches Load back to the UI thread.
 * Load sets which buttons show based on membership, starts a BackgroundWorker that fills the
 * saved-data grid, and seeds curSec and the text boxes with default dimensions. SaveCurData copies
 * the eleven dimension boxes and the extra point list into curSec, and the save, back and
 * calculate paths each call it first. Calculation builds SecData from curSec, runs sec_Comp and
 * then sec_Cal, and renders OutText in rtbResult. Clicking a link in the grid reloads a stored
 * section into the boxes.
 */
using static Commond.MajorClass.section;
using Commond.SubForm;
using Commond.UserContorl;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using Commond.Entity;
using Commond.MajorClass;
using System.Collections;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// 增强箱型桩
    /// </summary>
    public partial class EnhanceBoxPile : Window
    {
        /// <summary>
        /// Helper that every list, save and load operation goes through, always together with
        /// sType.
        /// </summary>
        private DataOperate dop = new DataOperate();

        /// <summary>
        /// Created and started in Load; its DoWork loads the local saved entries into dgSaveData.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Text from the last successful CommandCal, handed on by llbBook_Click; it stays empty
        /// until a calculation succeeds.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Grid margins: thickness (top 159) makes room for ucSubjoinNode when it is shown, and
        /// thicknessS (top 2) is used while it is hidden.
        /// </summary>
        private Thickness thickness = new Thickness(18, 159, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);

        /// <summary>
        /// Section being edited; it is null until Load seeds it or a saved entry is loaded. If it
        /// is still null, SaveCurData throws and the callers show the input tip.
        /// </summary>
        private SecOriData curSec;
        private static string sType = "sec103";

        /// <summary>
        /// Set to 1 by the first calculate click and never reset, so later unit changes
        /// recalculate.
        /// </summary>
        private int  flag=0;//是否已经单击了计算按钮
        public EnhanceBoxPile()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both list-source buttons hand the grid, its columns and sType to dop, which decides
            // what the grid shows.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started in Load.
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
            // The section is computed here, sec_Comp before sec_Cal, and left in
            // AppContext.SectionData for the code that opened this window.
            SecData MajorData = new SecData();
            MajorData.OriData = new SecOriData(curSec);
            MajorData.sec_Comp();
            MajorData.sec_Cal();
            AppContext.SectionData = MajorData;

            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;

            this.Close();
        }

        private void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
 

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if (ucSubjoinNode.uctbX.tbNumber.Text.Equals("") && ucSubjoinNode.uctbY.tbNumber.Text.Equals(""))
            {
            }
        }
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            // Shared by the checkbox and dgSaveData_Click, so the panel's visibility and the
            // grid's margin follow the current IsChecked state.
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
            // With IsMember equal to 0, the current project is labelled as a section calculation;
            // Enum.Parse of CalEnum.Section's own name returns that member, which is then stored
            // as its integer.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "增强箱型截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));//截面计算
            } 
            // An empty grid is hidden rather than shown blank.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly but through this thread. Its Dispatcher.Invoke at
            // Background priority runs Load on the UI thread after higher-priority work.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load returns.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        { 
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick; 

            // Stand-alone use shows Save and Calculate; otherwise only Back is shown, which hands
            // the section back through AppContext.SectionData.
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
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Aborts the thread from Window_Loaded, which is still waiting inside
            // Dispatcher.Invoke for this method.
            AppContext.tt.Abort();
           

            //初始化数据
            if (curSec == null)
            {
                curSec = new SecOriData();
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 103;
                curSec.Type_Name = "增强箱形";
                curSec.Sec_Name = "增强箱形1";
                curSec.Pare_Num = 11;
                curSec.Formed_Num = 0;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();

                ucDiffsetName.tbNumber.Text = "增强箱形1";
                uctbH.tbNumber.Text = "500";
                uctbB.tbNumber.Text = "300";
                uctbB1.tbNumber.Text = "350";
                uctbB2.tbNumber.Text = "350";
                uctbB3.tbNumber.Text = "300";
                uctbB4.tbNumber.Text = "300";
                uctbT.tbNumber.Text="10";
                uctbT1.tbNumber.Text = "10";
                uctbT2.tbNumber.Text = "10";
                uctbT3.tbNumber.Text = "10";
                uctbT4.tbNumber.Text = "10";
            
                curSec.formed_Sub = new ArrayList();

           

               
               

                ucDiffsetName.tbNumber.Text = curSec.Sec_Name;

                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.Visibility =Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }


        /// <summary>
        /// The entry is saved under the name in ucDiffsetName, not necessarily curSec's earlier
        /// name.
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


        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only tests that the click came from a Hyperlink with a URI. A click elsewhere in
                // the grid fails the cast or hits a null NavigateUri, and the handler returns
                // silently.
                string name = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // With no selected cell, SelectedCells[0] throws and the outer catch shows "错误".
                CommondEntity CommondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (CommondEntity != null)
                {
                    string _ID = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    bool result = dop.ClickEvent(dgSaveData, _ID, sType, CommondEntity, rtbResult);
                    
                    // The boxes are refilled only when ClickEvent reports success for the linked
                    // ID.
                    if(result)
                    {
                        CalculateData calMassage = AppContext.GetListX(CommondEntity.ID);
                        curSec = new SecOriData(calMassage.Conetnts);
                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A key missing from sec_Para gives null from the Hashtable, so ToString
                        // throws and the load stops with the error tip.
                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbB.tbNumber.Text = curSec.sec_Para["B"].ToString();
                        uctbB1.tbNumber.Text = curSec.sec_Para["B1"].ToString(); 
                        uctbB2.tbNumber.Text = curSec.sec_Para["B2"].ToString();
                        uctbB3.tbNumber.Text = curSec.sec_Para["B3"].ToString();
                        uctbB4.tbNumber.Text = curSec.sec_Para["B4"].ToString();

                        uctbT.tbNumber.Text = curSec.sec_Para["T"].ToString();
                        uctbT1.tbNumber.Text = curSec.sec_Para["T1"].ToString();
                        uctbT2.tbNumber.Text = curSec.sec_Para["T2"].ToString();
                        uctbT3.tbNumber.Text = curSec.sec_Para["T3"].ToString();
                        uctbT4.tbNumber.Text = curSec.sec_Para["T4"].ToString();

                        uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
 
                        // Changing IsChecked from code does not raise Click, so the handler is
                        // called by hand to apply the restored state to the panel and margin.
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode); 
                        object x = null;
                        cbSubjoinNode_Click(x, new RoutedEventArgs());

                       
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
            }
        }
       
        /// <summary>
        /// Fields are written in order, so a parse failure part-way leaves earlier keys updated and
        /// later ones unchanged. Parsing uses the current culture's number format.
        /// </summary>
        protected void SaveCurData()
        {
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbH.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(uctbB.tbNumber.Text);
            curSec.sec_Para["B1"] = Convert.ToDouble(uctbB1.tbNumber.Text);
            curSec.sec_Para["B2"] = Convert.ToDouble(uctbB2.tbNumber.Text);
            curSec.sec_Para["B3"] = Convert.ToDouble(uctbB3.tbNumber.Text);
            curSec.sec_Para["B4"] = Convert.ToDouble(uctbB4.tbNumber.Text);


            curSec.sec_Para["T"] = Convert.ToDouble(uctbT.tbNumber.Text);
            curSec.sec_Para["T1"] = Convert.ToDouble(uctbT1.tbNumber.Text);
            curSec.sec_Para["T2"] = Convert.ToDouble(uctbT2.tbNumber.Text);
            curSec.sec_Para["T3"] = Convert.ToDouble(uctbT3.tbNumber.Text);
            curSec.sec_Para["T4"] = Convert.ToDouble(uctbT4.tbNumber.Text);
         
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {

                // Each list entry keeps only the text after its "-----", and the pieces are
                // joined with ';'. For example "P1-----12,30" and "P2-----5,8" give "12,30;5,8;".
                string Node = (from item in ucSubjoinNode.lbData.Items.Cast<string>()
                               select item.Substring(item.IndexOf("-----") + 5)).Aggregate("",
                               (current, str) => current + str + ";"); 
                curSec.anoCal_P = new ArrayList();

                // The trailing ';' leaves an empty last piece, which the comma filter drops. For
                // example, "12,30;5,8;" gives points (12,30) and (5,8), so AnoCal_Num is 2. A
                // piece such as "12," throws on the empty second number, and values after a second
                // comma are ignored.
                string[] str_p = Node.Split(';'); 
                var points = from s in str_p.Where(s => s.Contains(','))
                             let t = s.Split(',')
                             select new Point(Convert.ToDouble(t[0]), Convert.ToDouble(t[1])); 
                foreach (Point p in points)
                    curSec.anoCal_P.Add(p);
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
            else
            {
                // With an empty list, any earlier points are replaced by none.
                curSec.anoCal_P = new ArrayList();
                curSec.AnoCal_Num = 0;
            }
        }

        /// <summary>
        /// 计算按钮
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
                SecData MajorData = new SecData();
                // sec_Comp must run before sec_Cal, as in btnBack_Click.
                MajorData.OriData = new SecOriData(curSec);
                MajorData.sec_Comp();
                MajorData.sec_Cal();


                // With no unit selected, UintType is null and the catch shows the input tip.
                ComboBoxItem UintType = cbUnit.SelectedValue as ComboBoxItem;
                result = MajorData.OutText(UintType.Content.ToString());
                // The output text becomes a read-only FlowDocument with a visible scrollbar.
                System.Windows.Documents.FlowDocument r_doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = r_doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The section is saved through dop before the last result text, label1's title and the
            // saved name are passed on; result is empty if no calculation has succeeded.
            String name = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, name, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (flag == 1)
            {
                CommandCal();
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // Set even when CommandCal caught an error.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser web = new CommondWebBrowser("增强箱型截面");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any left-button press that reaches the window lets the user drag it.
            this.DragMove();
        }
    }
}
