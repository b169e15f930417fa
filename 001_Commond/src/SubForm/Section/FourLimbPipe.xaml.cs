/*
 * Edits a four-limb tubular lattice column section (type 402) and computes its section properties.
 * On load the window fills the record grid, then Load runs on the UI dispatcher to set button
 * visibility by member mode, start the background record load and, if no section is held yet,
 * build a default section with two 102x3.5 tubes. Edits stay in the text boxes until SaveCurData
 * copies them into curSec, which happens just before each save, calculation or return. Calculation
 * copies curSec into a SecData, runs sec_Comp and then sec_Cal, and renders OutText into
 * rtbResult, while result keeps that text for the report link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.ComponentModel;
using System.Threading;
using System.Data;
using Forms = System.Windows.Forms;
using System.Timers;
using System.Windows.Threading;
using Commond.Entity;
using static Commond.MajorClass.section;
using System.Data.SQLite;
using Point = Commond.MajorClass.section.Point;
namespace Commond.SubForm.Section
{
    /// <summary>
    /// FourLimbPipe.xaml 的交互逻辑
    /// </summary>
    public partial class FourLimbPipe : Window
    {
        /// <summary>
        /// Section-type key passed to every DataOperate call and to the report link, so records
        /// saved here are kept apart from those of other section types.
        /// </summary>
        private static string sType = "sec402";
         
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Section being edited. It is null until Load builds the default or a grid record replaces
        /// it. Other handlers read it directly, so its fields only match the screen after
        /// SaveCurData has run.
        /// </summary>
        private SecOriData curSec;
        private DispatcherTimer timer = new DispatcherTimer();
        //计算书数据
        private string result = "";
        private DataOperate dop = new DataOperate();
        #region 窗体加载
        public FourLimbPipe()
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

        #endregion
        #region 窗体关闭按钮

        /// <summary>
        /// Runs on the worker thread started in Load and reloads the saved records of sType into
        /// the grid.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);

        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 主界面按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack1_Click(object sender, RoutedEventArgs e)
        {
            // Any bad number in the inputs makes SaveCurData throw. The handler then shows a tip
            // and returns, leaving the window open and AppContext unchanged.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            SecData Data = new SecData();
            // The calculation works on a new SecOriData built from curSec instead of on curSec
            // itself, and sec_Comp must run before sec_Cal.
            Data.OriData = new SecOriData(curSec);
            Data.sec_Comp();
            Data.sec_Cal();
            AppContext.SectionData = Data;
            // The handler is attached before Name is set, so the change raised by the next line
            // reaches it.
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            AppContext.db.Name = curSec.Sec_Name;
            this.Close();

        }

        private void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }
        
        /// <summary>
        /// 窗体移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
          
        }
      //附加节点显示
        private Thickness thickness = new Thickness(18, 163, 22, 0);
        /// <summary>
        /// The node panel's height is made room for by moving the grid's top margin to 163 while
        /// the panel shows, and back to 2 while it is hidden.
        /// </summary>
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);
        private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
        {
           
            // Also called directly with a null sender after a record is loaded, so that the panel
            // follows whatever checkbox state CheckBoxF set.
            if (cbSubjoinNode.IsChecked.Value == true)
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
        /// 窗体加载时，根据不同Member值判断为新建和编辑状态，分别生成不同的状态对象。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsMember 0 means the window was opened on its own, not to pick a section for a
            // member. Only then is the current project entry relabelled, and its Type gets the
            // integer value of CalEnum.Section.
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "四肢钢管柱";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            //加载数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when no records come back, so the area stays empty instead of
            // showing a blank table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Load touches controls, so it is marshalled back onto the UI dispatcher at Background
            // priority. This lets it run after the window's pending layout and render work.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 计算结果
        /// </summary>
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
            // Standalone mode shows save and calculate. Member mode shows only the return button,
            // whose handler computes the section and closes the window.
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
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
           AppContext.tt.Abort();            
            // The default section is built only on first load. A section already held, for example
            // one read from a grid record, is left untouched.
            if (curSec == null)
            {
                Formed_O formed_O = new Formed_O(102, 3.5, "GB_DW102x3.5");
                curSec = formed_O.outOriData();
                
                //初始化型材库
                SecAll.getSec();
                cbLibrary.Items.Clear();
               
                for (int i = 0; i < SecAll.cn_O.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                }
                cbLibrary.SelectedIndex = 0;
                #region 右侧textbox赋值
                // These boxes describe the tube picker panel and start from the default tube taken
                // from formed_Sub[0] of the freshly built section.
                this.uctbD.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_d);
                this.uctbT.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).O_t);
                this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)curSec.formed_Sub[0]).Name);
                #endregion
                #region 非记录集状态默认值
                this.ucDiffsetName.tbNumber.Text = "四肢钢管柱1";
                this.uctbh.tbNumber.Text = "150";
                this.uctbb.tbNumber.Text = "150";
            
                this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;

                curSec.CombingMode = "四肢格构式";
                curSec.Sec_Type = 402;
                curSec.Type_Name = "四肢圆管";
                curSec.Sec_Name = "\"四肢圆管\"";
                // Both slots of formed_Sub hold the same Formed_O instance at first. They only
                // diverge when btnBack_Click puts a new Formed_O into one slot.
                curSec.Pare_Num = 2;
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;

                // The parameter table is replaced with an empty one, so H and B do not exist until
                // SaveCurData writes them from uctbh and uctbb.
                curSec.sec_Para = new System.Collections.Hashtable();
                curSec.formed_Sub = new System.Collections.ArrayList();
                curSec.formed_Sub.Add(formed_O);
                curSec.formed_Sub.Add(formed_O);
                this.tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                #endregion
                #region 非记录集状态附加节点赋值
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;

                #endregion







            }
        }
        #endregion
    
        #region 数据保存
        /// <summary>
        /// 保存截面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text,dgSaveData, this);

        
          

        }
        #endregion
        #region 记录集
        /// <summary>
        /// 记录集的按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The first probe sends clicks that do not come from a Hyperlink with a
                // NavigateUri to the catch, which returns without a message.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                string n = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                CommondEntity x = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (x != null)
                {

                    // ClickEvent acts on the link text n for record x. Only when it returns true
                    // is the record reloaded into the form through its ID.
                    if (dop.ClickEvent(dgSaveData,n, sType, x, rtbResult))
                    {
                        CalculateData calData = (CalculateData)AppContext.GetListX(x.ID);
                        //节点数据
                        this.curSec = new SecOriData(calData.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // Reads the H and B keys that SaveCurData wrote when the record was saved.
                        // A record without them throws, and the catch shows the generic error.
                        this.uctbh.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        this.uctbb.tbNumber.Text = curSec.sec_Para["B"].ToString();

                        this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        this.tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        cbSubjoinNode_Click(null, new RoutedEventArgs());
                  
                    }

                }
            }
            catch (Exception)
            {

                MessageLanguage.XWShowTips("错误");

            }
        }

        #endregion
        #region 截面计算



        /// <summary>
        /// 保存当前界面，赋值给curSec
        /// </summary>
        protected void SaveCurData()
        {
            //批量赋值
            curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(this.uctbh.tbNumber.Text);
            curSec.sec_Para["B"] = Convert.ToDouble(this.uctbb.tbNumber.Text);

            // Each node entry ends in "-----x,y", and the text after the "-----" is kept. For
            // example, "P1-----10,20" gives "10,20". When the list is empty, anoCal_P is emptied
            // and AnoCal_Num is set to 0.
            if (this.ucSubjoinNode.lbData.Items.Count > 0)//不等于空进行如下操作
            {
                //Point为两个数
                string tbouno = this.ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + (str + ";"));

                curSec.anoCal_P = new System.Collections.ArrayList();

                string[] reu = tbouno.Split(';');

                // Splitting on ';' leaves an empty last element, which the comma test drops. For
                // "10,20;30,40;" this yields points (10,20) and (30,40), so AnoCal_Num is 2.
                IEnumerable<Point> Points = reu.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])));
                foreach (var point in Points)
                {
                    curSec.anoCal_P.Add(point);
                }
                curSec.AnoCal_Num = curSec.anoCal_P.Count;




            }
            else
            {
                curSec.anoCal_P = new System.Collections.ArrayList();
                curSec.AnoCal_Num = 0;
            }



        }

        /// <summary>
        /// 强制截面重算
        /// </summary>
        private void CommandCal()
        {


            try
            {
                if (curSec == null)  //判断截面参数
                {
                    return;
                }
                SaveCurData();
                SecData Data = new SecData();
                Data.OriData = new SecOriData(curSec);
                Data.sec_Comp();
                Data.sec_Cal();
                // The unit box item's text is passed on, so switching units re-renders the report
                // without any change to the section.
                ComboBoxItem cmb = this.cbUnit.SelectedValue as ComboBoxItem;
                // The item text (mm or cm) is passed as the unit of the report text.
                result = Data.OutText(cmb.Content.ToString());
                // The report text is formatted into a FlowDocument bound to rtbResult, then shown
                // read-only with a vertical scroll bar.
                FlowDocument flowDocument = Commond.Entity.usua.res_doc.textcon(result, this.rtbResult);//调用文档格式化函数
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible; //加载垂直滚动条
                this.rtbResult.Document = flowDocument;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {

                MessageLanguage.XWShowTips("请输入正确的数据！");
            }




        }


        /// <summary>
        /// 链接至计算书；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The one-argument SaveJieMian returns a string that is passed on with the report
            // text, the label caption and the section name.
            string p = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(this.result, label1.Content.ToString(), this.curSec.Sec_Name,p,  sType);
        }
        #endregion

        /// <summary>
        /// Set to 1 by the first calculation that passes validation. After that, changing the unit
        /// recalculates straight away. Before it, a unit change does nothing.
        /// </summary>
        private int flag = 0;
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
                this.uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_d);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_t);
                String p = this.cbLibrary.SelectedItem.ToString();
                // The tube order is the text between the first pair of double quotes in the
                // library item. For an item like A"B"C, reu[1] is B. An item without a quote
                // throws here.
                String[] reu = p.Split('\"');
                this.uctbOrder.tbNumber.Text = reu[1];

            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            double h;
            double hValue;
            try
            {
                // The local h holds B, the spacing checked against each tube diameter, and hValue
                // holds H.
                h = Convert.ToDouble(this.uctbb.tbNumber.Text);//h=B
                hValue = Convert.ToDouble(this.uctbh.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            double h1= ((Formed_O)this.curSec.formed_Sub[0]).O_d;
            double h2 = ((Formed_O)this.curSec.formed_Sub[1]).O_d;
            // Example with B = 150, H = 150 and both tubes 102 in diameter: each 102 is no more
            // than 150, and 51 + 51 = 102 is no more than 150, so the calculation runs. With H =
            // 100 the second check fails.
            if (h1 > h || h2 > h)
            {
                MessageLanguage.XWShowTips("B小于钢管直径，请检查截面数据！");
                return;
            }
            if (h1 / 2 + h2 / 2 > hValue)
            {
                MessageLanguage.XWShowTips("H小于钢管一半径加钢管二半径，请检查截面数据！");
                return;
            }
            CommandCal();
            // The flag is set only after validation has passed, so an early return above leaves
            // unit changes inert.
            this.flag = 1;
        }
        /// <summary>
        /// Records which tube box opened the picker: "1" for tbSteelTube (slot 0) and "0" for
        /// tbSteelTube2 (slot 1). btnBack_Click reads it and then sets it back to "1".
        /// </summary>
        private string IsTextBox = "1";
        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb.Name != "tbSteelTube")
            {
            IsTextBox = "0";
            }
            else
            {
                IsTextBox = "1";
            }
            // The picker canvas is made visible first and then faded in from opacity 0 to 1 over
            // one second.
            this.canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation animationIn = new DoubleAnimation();
            animationIn.From = 0;
            animationIn.To = 1;
            animationIn.Duration = TimeSpan.FromSeconds(1);  //延时 s秒
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animationIn);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {

            DoubleAnimation animationOut = new DoubleAnimation();
            animationOut.From = 1;
            animationOut.To = 0;
            animationOut.Duration = TimeSpan.FromSeconds(1);  //延时 s秒
            canvasSteel.BeginAnimation(Canvas.OpacityProperty, animationOut);
            // The one-second timer matches the fade-out, so the canvas is hidden only once it is
            // fully transparent.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();  //开始计时
            double d;
            double t;
            // Bad diameter or thickness text returns before any slot changes. The fade and timer
            // are already running, so the panel still closes.
            try
            {
                d=Convert.ToDouble(this.uctbD.tbNumber.Text);
                t =Convert.ToDouble( this.uctbT.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            String Order = Convert.ToString(this.uctbOrder.tbNumber.Text);

            if (IsTextBox == "1")
            {
                // A new Formed_O goes into the chosen slot, which separates it from the instance
                // the two slots may share after the default setup.
                this.curSec.formed_Sub[0] = new Formed_O(d, t, Order);
                this.tbSteelTube.Text = Order;
            }
            else
            {
                this.curSec.formed_Sub[1] = new Formed_O(d, t, Order);
                this.tbSteelTube2.Text = Order;
            }
            IsTextBox = "1";
        }
        void myEventHandler(Object obj, EventArgs Args)
        {
            canvasSteel.Visibility = Visibility.Hidden;  //进入主界面
            // A DispatcherTimer repeats until stopped, so it is stopped here after the first tick.
            timer.Stop();  //每次定时器执行完毕之后需要手动关闭执行，否自会循环执行
        }

        /// <summary>
        /// 链接至帮助页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
           // Opens the help browser window on the topic for the four-limb tubular lattice column.
           new CommondWebBrowser("四肢圆管格构柱");
        }

    }
}
