/*
 * A WPF window for a built-up section made of two channels, section type 117, saved under the key
 * "sec117". Window_Loaded fills the saved-data grid and starts a thread that marshals Load onto
 * the UI dispatcher. On first run, Load builds a default channel, fills the library combo and
 * input boxes, and sets up curSec with two channel slots. SaveCurData copies the input boxes into
 * curSec before calculating, saving or returning to a caller. The steel editor canvas writes into
 * whichever channel slot IsTextBox selects, and that field is set when one of the two steel text
 * boxes gets focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using static Commond.MajorClass.section;
using Commond.Entity;
using System.Threading;
using System.Windows.Media.Animation;
using Commond.UserContorl;
using System.Windows.Threading;
using System.ComponentModel;
using Point = Commond.MajorClass.section.Point;

namespace Commond.SubForm.Section
{
    /// <summary>
    /// RealAbdomenDoubleChannelSteel.xaml 的交互逻辑
    /// </summary>
    public partial class RealAbdomenDoubleChannelSteel : Window
    {
        /// <summary>
        /// Created and started in Load; its DoWork loads the local grid data through DataOperate.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Section being edited: null until Load builds defaults, replaced when a saved row is
        /// opened, and written by SaveCurData.
        /// </summary>
        private SecOriData curSec;
        DataOperate dop = new DataOperate();
        DispatcherTimer timer = new DispatcherTimer();
        static string sType = @"sec117";
        /// <summary>
        /// Stays 0 until the first calculate click; after that, changing the unit recalculates.
        /// </summary>
        private int flag = 0;
        /// <summary>
        /// Output text of the last OutText call, passed on by llbBook_Click; empty before any
        /// calculation.
        /// </summary>
        string result = "";//函数的输出保存
        /// <summary>
        /// "1" sends the editor's channel to formed_Sub[0] and tbSteelTube; "0" sends it to
        /// formed_Sub[1] and tbSteelTube2.
        /// </summary>
        string IsTextBox = "1";
        /// <summary>
        /// Grid top margin of 162 while the node panel is visible; thicknessS gives 2 when it is
        /// hidden.
        /// </summary>
        Thickness thickness = new Thickness(20, 162, 20, 0);
        Thickness thicknessS = new Thickness(20, 2, 20, 0);

        public RealAbdomenDoubleChannelSteel()
        {
            InitializeComponent();
        }

        //点击显示数据库的数据
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        //点击显示网络的数据
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        //如果按钮是显示数据本地数据库数据
        //线程来编写这一块儿需要访问本地数据库进行操作的内容
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            //根据按钮状态访问本地数据库             
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {  //do nothing
        }
        /// <summary>
        /// Member-mode return: commits inputs, computes a SecData in the same Comp-then-Cal order
        /// as CommandCal, publishes it through AppContext.SectionData, sets AppContext.db.Name to
        /// the section name and closes. A parse failure keeps the window open.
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
            SecData sec1 = new SecData();
            sec1.OriData = new SecOriData(curSec);
            sec1.sec_Comp();
            sec1.sec_Cal();
            AppContext.SectionData = sec1;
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

        void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
        {
            if ((ucSubjoinNode.uctbX.tbNumber.Text == "") || (ucSubjoinNode.uctbY.tbNumber.Text == ""))
            {
                return;
            }
        }

        /// <summary>
        /// Also called directly from dgSaveData_Click, so the panel and margin follow the checkbox
        /// state set there.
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
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = thicknessS;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                AppContext.CurrentproEntity.Name = "实腹双槽钢组合截面";
                // Enum.Parse turns the name of CalEnum.Section back into CalEnum.Section, so Type
                // gets that member's integer value.
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }

            //不管登陆与否事先加载本地数据库中的数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)// 如果没有任何数据时
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only calls Dispatcher.Invoke at Background priority, so Load runs on the
            // UI thread after higher-priority dispatcher work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }


        /// <summary>
        /// Shows Save and Calculate for non-members, or the Back button for members, starts the
        /// local-data worker and wires the source buttons. The default section is built only while
        /// curSec is still null.
        /// </summary>
        private void Load()
        {
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = thicknessS;
            this.ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);

            //设置面仿射曲线部分按钮是否隐藏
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
            //本地数据库
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();


            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            //广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            if (curSec == null)
            {
                // Arguments are h, b, t, tw, r, r1 and name in the order used by btnBack_Click,
                // giving h=100, b=48, t=8.5, tw=5.3, r=8.5 and r1=4.2.
                Formed_C c1 = new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10");
                curSec = c1.outOriData();

                SecAll.getSec();
                cbLibrary.Items.Clear();
                for (int i = 0; i < SecAll.cn_C.Count; i++)
                {

                    cbLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);

                }
                // The box values below are written after this selection, so they end up holding
                // the default channel's values.
                cbLibrary.SelectedIndex = 0;

                // These reads use the formed_Sub list from outOriData and must stay before the
                // list is replaced further down.
                uctbH.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_h);
                uctbT.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_t);
                uctbB.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_b);
                uctbr.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r);
                uctbr1.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_r1);
                uctbTw.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).C_tw);
                uctbOrder.tbNumber.Text = Convert.ToString(((Formed_C)curSec.formed_Sub[0]).Name);

                //输入参数
                ucDiffsetName.tbNumber.Text = "实腹双槽钢1";
                uctbh.tbNumber.Text = "150";
                uctbT1.tbNumber.Text = "8";
                tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                //输出参数***********
                curSec.CombingMode = "实腹式";
                curSec.Sec_Type = 117;
                curSec.Type_Name = "实腹双槽钢";
                curSec.Sec_Name = "\"实腹双槽钢\"";
                // Two global parameters match the "H" and "T" keys that SaveCurData writes into
                // sec_Para.
                curSec.Pare_Num = 2;//全局参数的数量；；；
                curSec.Formed_Num = 2;
                curSec.AnoCal_Num = 0;
                curSec.sec_Para = new Hashtable();
                curSec.formed_Sub = new ArrayList();
                // Both slots hold the same c1 instance until btnBack_Click replaces one slot with
                // a new Formed_C.
                curSec.formed_Sub.Add(c1);
                curSec.formed_Sub.Add(c1);
                tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;

                //提示节点线输入框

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
            dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// The first try works only as a type check. A click whose source is not a Hyperlink with a
        /// NavigateUri throws, and the handler returns silently.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isValid = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "";
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // 获得点击行数据
                CommondEntity currentEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (currentEntity != null)
                {

                    String click = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the row's stored contents are rebuilt into
                    // curSec and its fields are pushed back into the inputs. A missing "H" or "T"
                    // key throws and is caught below.
                    if (dop.ClickEvent(dgSaveData, click, sType, currentEntity, rtbResult))
                    {
                        CalculateData proInfo = AppContext.GetListX(currentEntity.ID);

                        //输入参数
                        curSec = new SecOriData(proInfo.Conetnts);


                        ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        uctbh.tbNumber.Text = curSec.sec_Para["H"].ToString();
                        uctbT1.tbNumber.Text = curSec.sec_Para["T"].ToString();
                        tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
                        tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
                        dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
                        Object o = null;
                        cbSubjoinNode_Click(o, new RoutedEventArgs());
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
            //提取输入参数到外部curSEC中
            //全部替换成自己想要的变量
            curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
            curSec.sec_Para["H"] = Convert.ToDouble(uctbh.tbNumber.Text);
            curSec.sec_Para["T"] = Convert.ToDouble(uctbT1.tbNumber.Text);

            //提取节点
            if (ucSubjoinNode.lbData.Items.Count > 0)
            {
                // Keeps the text after the "-----" of each list entry and joins the pieces with
                // ';'. For example, entries "1-----10,20" and "2-----30,40" become "10,20;30,40;".
                String subjoinStr = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");
                // anoCal_P is rebuilt on every call, so points do not pile up across saves or
                // calculations.
                curSec.anoCal_P = new ArrayList();
                // The trailing ';' leaves an empty last piece, which the Contains(',') filter
                // drops. "10,20;30,40;" gives Point(10,20) and Point(30,40), so AnoCal_Num becomes
                // 2. A bad coordinate throws into the caller's catch.
                string[] points = subjoinStr.Split(';');
                IEnumerable<Point> pts = from st in (from s in points where s.Contains(',') select s.Split(',')) select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]));
                foreach (Point pt in pts)
                {
                    curSec.anoCal_P.Add(pt);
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
        /// Returns quietly while curSec is null. The unit text of the selected cbUnit item chooses
        /// the output units for OutText. The result is kept in the result field and rendered
        /// read-only into rtbResult, and any exception, including a null unit item, shows the input
        /// tip.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (curSec == null) return;

                SaveCurData();

                SecData sec1 = new SecData();
                sec1.OriData = new SecOriData(this.curSec);
                sec1.sec_Comp();
                sec1.sec_Cal();

                ComboBoxItem item = this.cbUnit.SelectedValue as ComboBoxItem;
                result = sec1.OutText(item.Content.ToString());
                FlowDocument res_dd = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = res_dd;
                //设置只读
                rtbResult.IsReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        //点击导入条幅界面
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            #region
            //保存用的
            String strHebing = dop.SaveJieMian(curSec);
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), curSec.Sec_Name, strHebing, sType);
            #endregion

        }
        private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unit changes before the first calculation do nothing.
            if (flag == 1)
            {
                CommandCal();
            }
        }

        /// <summary>
        /// The combo index also indexes SecAll.cn_C, because Load added the items in cn_C order.
        /// The order box gets the text between the first two double quotes of the item text:
        /// 'ab"cd"ef' gives "cd". An item without a quote makes strnew[1] throw.
        /// </summary>
        private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbLibrary.SelectedIndex > -1)
            {
                this.uctbH.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_h);
                this.uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_t);
                this.uctbB.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_b);
                this.uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_tw);
                this.uctbr.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r);
                this.uctbr1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r1);
                //取字符
                string strletter = cbLibrary.SelectedItem.ToString();
                string[] strnew = strletter.Split('"');

                this.uctbOrder.tbNumber.Text = strnew[1];

            }

        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }

        private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            // Any sender not named "tbSteelTube" is treated as the second channel's box.
            if (textBox.Name != "tbSteelTube")
            {
                IsTextBox = "0";
            }
            else
            {
                IsTextBox = "1";
            }
            // The canvas is made visible before the one-second fade-in, because opacity alone does
            // not reveal a hidden element.
            canvasSteel.Visibility = Visibility.Visible;
            DoubleAnimation aniDisPlayImage = new DoubleAnimation();
            aniDisPlayImage.From = 0;
            aniDisPlayImage.To = 1;
            aniDisPlayImage.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Image.OpacityProperty, aniDisPlayImage);
        }

        /// <summary>
        /// The fade-out and the timer start before parsing, so the editor closes even when input is
        /// rejected. On a parse failure curSec stays as it was. Otherwise only the slot chosen by
        /// IsTextBox gets a new Formed_C, and IsTextBox goes back to "1".
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {

            DoubleAnimation aniDisPlayImage = new DoubleAnimation();
            aniDisPlayImage.From = 1;
            aniDisPlayImage.To = 0;
            aniDisPlayImage.Duration = TimeSpan.FromSeconds(1);
            canvasSteel.BeginAnimation(Image.OpacityProperty, aniDisPlayImage);
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

            double h, b, t, tw, r, r1;
            try
            {
                h = Convert.ToDouble(uctbH.tbNumber.Text);
                b = Convert.ToDouble(uctbB.tbNumber.Text);
                t = Convert.ToDouble(uctbT.tbNumber.Text);
                tw = Convert.ToDouble(uctbTw.tbNumber.Text);
                r = Convert.ToDouble(uctbr.tbNumber.Text);
                r1 = Convert.ToDouble(uctbr1.tbNumber.Text);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string Name = Convert.ToString(uctbOrder.tbNumber.Text);
            if (IsTextBox == "1")
            {
                curSec.formed_Sub[0] = new Formed_C(h, b, t, tw, r, r1, Name);
                tbSteelTube.Text = Name;
            }
            else
            {
                curSec.formed_Sub[1] = new Formed_C(h, b, t, tw, r, r1, Name);
                tbSteelTube2.Text = Name;
            }
            IsTextBox = "1";


        }

        /// <summary>
        /// Runs 1000 ms after the fade-out starts, matching its one-second duration. The canvas is
        /// then hidden, because a fully transparent element still takes part in layout and hit
        /// testing.
        /// </summary>
        private void myEventHandler(Object obj, EventArgs Args)
        {
            this.canvasSteel.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser wb = new CommondWebBrowser("实腹双槽钢");
        }
    }

}
