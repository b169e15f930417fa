/*
 * A WPF window for entering an I-shaped steel section and computing its properties. The dimensions
 * come from a library combo box, a saved grid record, or typed values. SaveCurData parses the
 * input boxes into curSec. CommandCal computes the section and shows the text in rtbResult,
 * btnSetionSave stores the section, and btnBack hands the computed SecData to AppContext and
 * closes the window. Window_Loaded fills the grid and starts a thread that runs Load on the UI
 * dispatcher, where handlers are wired, local data loads through a BackgroundWorker, and defaults
 * are seeded.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Commond.Entity;
using System.Data;
using System.ComponentModel;
using static Commond.MajorClass.section;
using System.Threading;
using System.Linq;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// IShapedSteel.xaml 的交互逻辑
    /// </summary>
    public partial class IShapedSteel : Window
    {
        /// <summary>
        /// Section kind key passed to most DataOperate calls here and to AppContext.LlbBookClick.
        /// </summary>
        private static string sType = "sec4";
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Text output of the last CommandCal run; llbBook_Click passes it on, and it stays empty
        /// until a calculation succeeds.
        /// </summary>
        string result = "";
        BackgroundWorker backgroundWorker1;
        public IShapedSteel()
        {
            InitializeComponent();
        }
        //离线计算
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType,this, DownNameColumn, VisitNetColumn);
        }
        //云计算
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType,this, DownNameColumn, VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker's thread, not the UI thread; RunWorkerAsync in Load starts it.
            dop.LoadLocalData(dgSaveData, sType,this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {

            }
        /// <summary>
        /// Stays null until Load seeds the default or a grid record is picked; SaveCurData replaces
        /// it on every save, calculation or back click.
        /// </summary>
        SecOriData curSec; //当前截面形式的参数数据
        /// <summary>
        /// Stays 0 until the first calculate click, so unit changes before then do not trigger a
        /// calculation.
        /// </summary>
        int flag = 0;
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // SaveCurData throws on a non-numeric box; the window then stays open and a message is
            // shown.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            //设置为当前数据
            SecData dt = new SecData();
            dt.OriData = new SecOriData(curSec);
            dt.sec_Comp();
            dt.sec_Cal();
            AppContext.SectionData =dt ;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
            // The name is set only after SectionData holds the new results.
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();
        }
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
   
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            // Empty X or Y returns quietly without setting FlagValue, while non-numeric text in
            // any of the four boxes sets FlagValue to 1 and shows a tip.
            if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "" )
            {
                return;

            }
            double x, y, bv, hv;
            if (!double.TryParse(this.ucSubjoinNode.uctbX.tbNumber.Text, out x) || !double.TryParse(this.ucSubjoinNode.uctbY.tbNumber.Text, out y)
                || !double.TryParse(this.uctbb.tbNumber.Text, out bv) || !double.TryParse(this.uctbh.tbNumber.Text, out hv))
            {
                ucSubjoinNode.FlagValue = 1;
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The limits are half the width and half the height, so with b = 68 any x up to 34
            // passes (negative values included) and 35 is rejected.
            if (x > bv / 2.0)
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
                if (y > hv / 2.0)
                {
                    ucSubjoinNode.FlagValue = 1;
                    MessageLanguage.XWShowError("附加点超出截面范围！");
                    return;
                }
            }
        
        /// <summary>
        /// Grid top margin is 160 while the extra-node panel is shown and 2 while it is hidden.
        /// </summary>
        Thickness thickness = new Thickness(20, 160, 22, 0);
        Thickness thicknessS = new Thickness(20, 2, 22, 0);
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
            if (this.cbSubjoinNode.IsChecked.Value)
            {
                this.ucSubjoinNode.Visibility = Visibility.Visible;           
                dgSaveData.Margin = this.thickness;
            }
            else
            {
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = this.thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // For IsMember 0 the project entity is named and typed as a section; parsing
            // CalEnum.Section's own name back gives its integer value.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "工字钢";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when there are no saved records.
            if(dgSaveData.Items.Count<=0){
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only dispatches Load to the UI thread at Background priority, so Load
            // runs after the pending higher-priority window work.
            AppContext.tt = new Thread(this.Start1);
            AppContext.tt.Start();  
        }
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // IsMember 0 shows the save and calculate buttons and hides Back; any other value
            // shows only Back.
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility=Visibility.Visible;
                this.btnSetionCal.Visibility = Visibility.Visible;
                this.btnBack.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btnSetionSave.Visibility = Visibility.Hidden;
                this.btnSetionCal.Visibility = Visibility.Hidden;
                this.btnBack.Visibility = Visibility.Visible;
            }

            //1）调用BackgroundWorker对象的构造函数：
            backgroundWorker1 = new BackgroundWorker();
            //为类定义的事件DoWork，绑定一个方法，这个方法将是他执行的任务。
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            //4)调用System.ComponentModel.BackgroundWorker类的RunWorkerAsync()方法，以异步方式启动后台指定执行任务，即触发了DoWork事件。
            backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // Defaults are seeded only when no section has been set yet.
            if (curSec == null)
            {

                // Default section GB_I10, with h 100, b 68, t 7.6, tw 4.5, r 6.5 and r1 3.3, in
                // the constructor order SaveCurData also uses.
                Formed_I secI = new Formed_I(100, 68, 7.6, 4.5, 6.5, 3.3, "GB_I10");
                curSec = secI.outOriData();
                // 型钢表
                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                // Combo items are added in cn_I order, so a combo index is also a cn_I index,
                // which cbLibrary_SelectionChanged relies on.
                for (int i = 0; i < SecAll.cn_I.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_I)SecAll.cn_I[i]).I_name);
                }
                // Selecting index 0 fires cbLibrary_SelectionChanged, which fills the boxes from
                // library entry 0; the lines below then overwrite them with the GB_I10 defaults.
                cbLibrary.SelectedIndex = 0;

                this.ucDiffsetName.tbNumber.Text = secI.Name;
                this.uctbh.tbNumber.Text = secI.I_h.ToString();
                this.uctbb.tbNumber.Text = secI.I_b.ToString();
                this.uctbT.tbNumber.Text = secI.I_t.ToString();
                this.uctbTw.tbNumber.Text = secI.I_tw.ToString();
                this.uctbR.tbNumber.Text = secI.I_r.ToString();
                this.uctbR1.tbNumber.Text = secI.I_r1.ToString();
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = this.thicknessS;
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
            // Saves the freshly parsed curSec under the name typed in the name box.
            dop.SaveJieMian(curSec,sType,ucDiffsetName.tbNumber.Text,this.dgSaveData,this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks whose source is not a Hyperlink with a NavigateUri throw here and are
                // ignored.
                string link = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception) { return; }
            try
            {
                // With no selected cell, SelectedCells[0] throws and the catch below shows an
                // error tip.
                CommondEntity CommEnt = dgSaveData.SelectedCells[0].Item as CommondEntity;
                 if (CommEnt != null)
                 {
                      string hyType = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                      // When ClickEvent returns true, the record is fetched by ID and its stored
                      // contents are parsed back into curSec, whose parameters, keyed I_H to I_R1,
                      // refill the boxes.
                      if (dop.ClickEvent(dgSaveData, hyType, sType,CommEnt, rtbResult))
                      {
                          CalculateData cs = AppContext.GetListX(CommEnt.ID);
                          curSec = new SecOriData(cs.Conetnts);
                          ucDiffsetName.tbNumber.Text = curSec.Sec_Name;

                          this.uctbh.tbNumber.Text = curSec.sec_Para["I_H"].ToString();
                          this.uctbb.tbNumber.Text = curSec.sec_Para["I_B"].ToString();
                          this.uctbT.tbNumber.Text = curSec.sec_Para["I_T"].ToString();
                          this.uctbTw.tbNumber.Text = curSec.sec_Para["I_TW"].ToString();
                          this.uctbR.tbNumber.Text = curSec.sec_Para["I_R"].ToString();
                          this.uctbR1.tbNumber.Text = curSec.sec_Para["I_R1"].ToString();
                          dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                          // Calling the checkbox handler directly makes the node panel and grid
                          // margin match the checkbox state that CheckBoxF set.
                          Object operat = null;
                          cbSubjoinNode_Click(operat, new RoutedEventArgs());
                
                      }
                 }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("错误");
                return;
            }

        }

        protected void SaveCurData()
        {
            string Name = this.ucDiffsetName.tbNumber.Text;
            //高度
            double I_h = Convert.ToDouble(this.uctbh.tbNumber.Text);
            //宽度
            double I_b = Convert.ToDouble(this.uctbb.tbNumber.Text);
            //翼缘厚度
            double I_t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            //腹板厚度
            double I_tw = Convert.ToDouble(this.uctbTw.tbNumber.Text);
            //内圆角半径
            double I_r = Convert.ToDouble(this.uctbR.tbNumber.Text);
            //端圆角半径
            double I_r1 = Convert.ToDouble(this.uctbR1.tbNumber.Text);

            Formed_I pre = new Formed_I(I_h, I_b, I_t, I_tw, I_r, I_r1, Name);

            //带附加点的应力计算点,作为扭转效应的附加计算点。如果没有带附加点的应力计算点，则这里省略。
            curSec = pre.outOriData();

            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Each list entry keeps only the text after its "-----", which is expected to be
                // "x,y"; the pieces are joined as "x1,y1;x2,y2;" so the trailing ';' yields an
                // empty last piece.
                string str = ucSubjoinNode.lbData.Items.Cast<string>().Select((Node) =>
                {
                    // IndexOf gives -1 when "-----" is missing, so Substring(4) then drops the
                    // first four characters; "1-----10,20" becomes "10,20".
                    return Node.Substring((Node.IndexOf("-----") + 5));

                }).Aggregate("", (current, str1) =>
                {
                    return current + str1 + ";";
                });

                curSec.anoCal_P = new ArrayList();
                // "10,20;5,-3;" splits into "10,20", "5,-3" and an empty piece, and the
                // Contains(',') filter drops the empty one.
                var rESs = str.Split(';');
                // Only the first two comma fields are used, giving Point(10, 20) and Point(5, -3);
                // non-numeric text throws to the caller.
                foreach (Commond.MajorClass.section.Point res in rESs.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    curSec.anoCal_P.Add(res);
                }
                
                // The count matches the parsed points and is set only when the list has entries;
                // otherwise the value from outOriData stays.
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
            }
        }
        /// <summary>
        /// 开始计算
        /// </summary>
        private  void CommandCal()
        {
            try
            {
                // With no section set, nothing is computed and no message is shown.
                if (curSec == null)
                {
                    return;
                }

                SaveCurData();

                //输出计算结果，基本的计算在进行内力运算，钢筋混凝土结构计算中已经实现，这里可以直接使用
                //合并一个计算
                SecData dt = new SecData();
                dt.OriData = new SecOriData(curSec);
                dt.sec_Comp();
                dt.sec_Cal();

                // The selected unit item's text picks the output units; a non-ComboBoxItem
                // selection gives null here, and the resulting exception lands in the catch below.
                System.Windows.Controls.ComboBoxItem cmb = cbUnit.SelectedValue as ComboBoxItem;
                //创建输出计算结果
                result = dt.OutText(cmb.Content.ToString());

                // The result text becomes a read-only FlowDocument in rtbResult.
                FlowDocument aFlowDocument = usua.res_doc.textcon(result,rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = aFlowDocument;
                rtbResult.IsReadOnly = true;
            }
            catch(Exception)
            {
                 MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }


        //计算书显示
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {

            // The section is saved first, and its returned file name goes with the last result
            // text, which is empty if no calculation has run.
            string bookFilename = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, bookFilename, sType);
        }

        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recomputes on unit change only after a calculate click has set flag.
            if(flag==1)
            {
                CommandCal();
            }
        }

        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                // The combo index selects the matching cn_I entry, because Load adds the items in
                // cn_I order.
                this.uctbh.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_h);
                this.uctbb.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_b);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_t);
                this.uctbTw.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_tw);
                this.uctbR.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_r);
                this.uctbR1.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbLibrary.SelectedIndex]).I_r1);

                string str1 = cbLibrary.SelectedItem.ToString();
                // The name is the text between the first and second double quote in the item's
                // text; an item without a quote makes arrString[1] throw.
                string[] arrString = str1.Split('\"');
                this.ucDiffsetName.tbNumber.Text = arrString[1];
            }
        }
        //截面计算按钮
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            // The flag is set even when CommandCal reported bad input.
            flag = 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser a = new CommondWebBrowser("工字钢");
        }
    }
}
