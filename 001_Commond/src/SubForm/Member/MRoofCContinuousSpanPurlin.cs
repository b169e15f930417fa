/*
 * Provides a WPF window where a roof purlin case is entered, calculated, saved and reloaded.
 * SaveCurData copies the text and combo boxes into the shared cur_purlinData, and the calculate,
 * save and book handlers read from it. Data flows back into the controls in Display and when a
 * history link is clicked. Grid, local/network and save work is handed to the DataOperate instance
 * dop along with the sType key. On load, a BackgroundWorker fills the history grid while a
 * separate thread schedules Display to fill the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.UserContorl;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 屋面檩条连续梁
    /// </summary>
    public partial class MRoofCContinuousSpanPurlin : Window
    {
        /// <summary>
        /// Helper that the history grid, the local/network buttons and both save actions go
        /// through.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// 档号  purlin
        /// </summary>
        static string sType = "purlin";
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Working copy of the inputs. It starts with purlinData's defaults, is overwritten field
        /// by field from the controls by SaveCurData, and is replaced wholesale when a history case
        /// loads.
        /// </summary>
        public purlinData cur_purlinData = new purlinData();
        /// <summary>
        /// Text of the last calculation. It stays empty until btnSetionCal_Click succeeds, and
        /// llbBook_Click passes it on.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Margin for the history grid (left 18, top 587, right 23, bottom 0), applied in the
        /// constructor.
        /// </summary>
        private Thickness thicknessS = new Thickness(18, 587, 23, 0);

        public MRoofCContinuousSpanPurlin()
        {
            InitializeComponent();

            dgSaveData.Margin = thicknessS;
        }

        #region 页面控件监听事件

        /// <summary>
        /// Lets the window be dragged from any point pressed with the left button.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "屋面C型次檩条";
            // Parsing the name of CalEnum.Component back into CalEnum gives the same member, so
            // Type ends up as that member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32((CalEnum)Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));

            //绑定本地历史数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // Hide the history grid when there are no local records to show.
            if (dgSaveData.Items.Count <= 0) { dgSaveData.Visibility = Visibility.Collapsed; }
            //绑定事件
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // LoadLocalData runs on the worker thread; the completed handler does nothing.
            this.backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // This thread only marshals Display onto the UI dispatcher; Display aborts it once the
            // form is filled.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks this thread until Display has run. Background priority lets pending UI
            // work go first.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Display));
        }
        /// <summary>
        /// 本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 网络数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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

        protected void Display()
        {
            // Copies cur_purlinData into the controls; the case name is always reset to purlin1
            // here.
            ucDiffsetName.tbNumber.Text = "purlin1";
            uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinData.L);
            uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinData.S);
            uctbGradient.tbNumber.Text = Convert.ToString(cur_purlinData.gra);
            uctbAxialForceKN.tbNumber.Text = Convert.ToString(cur_purlinData.N);
            uctbFoolWeight.tbNumber.Text = Convert.ToString(cur_purlinData.p0);
            uctbSnowLoad.tbNumber.Text = Convert.ToString(cur_purlinData.p1);
            uctbDepositionLoad.tbNumber.Text = Convert.ToString(cur_purlinData.p2);
            uctbWindPow.tbNumber.Text = Convert.ToString(cur_purlinData.p3);
            uctbWindPress.tbNumber.Text = Convert.ToString(cur_purlinData.p4);
            uctbKN.tbNumber.Text = Convert.ToString(cur_purlinData.p5);
            uctbLa.tbNumber.Text = Convert.ToString(cur_purlinData.h);
            uctbB.tbNumber.Text = Convert.ToString(cur_purlinData.b);
            uctbT.tbNumber.Text = Convert.ToString(cur_purlinData.t);
            uctbA.tbNumber.Text = Convert.ToString(cur_purlinData.a);
            uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinData.se);
            uctbI1.tbNumber.Text = Convert.ToString(cur_purlinData.I1);

            // Combo choices are stored as zero-based integers and written straight back as
            // SelectedIndex.
            cbSupOrder.SelectedIndex = cur_purlinData.sMat;
            cbBan.SelectedIndex = cur_purlinData.code;
            cbOrder.SelectedIndex = cur_purlinData.lt;
            cbdia.SelectedIndex = cur_purlinData.roof;
            // Same enabling rule as cbBan_SelectionChanged, applied here as well because setting
            // SelectedIndex raises SelectionChanged only when the index actually changes.
            if(cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
                cbdia.IsEnabled = true;
            }
            if (cbBan.SelectedIndex == 1)
            {
                uctbI1.IsEnabled = true;
                cbdia.SelectedIndex = 0;
                cbdia.IsEnabled = false;
            }

            // Ends the AppContext.tt thread, which is the one still waiting inside Invoke in
            // Start1.
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 构件保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Any non-numeric field makes SaveCurData throw; the tip is shown and nothing is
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
            // The inputs are serialized to XML and stored under the name typed in ucDiffsetName,
            // with dgSaveData and the window handed to dop as well.
            string dat = cur_purlinData.xmlData();
            dop.SaveGouJian(dat, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);

        }

        /// <summary>
        /// DataGrid click 加载历史数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            #region 页面设计

            // Clicks that are not on a Hyperlink with a NavigateUri throw here and are ignored, so
            // only link cells in the grid go further.
            try
            {
                string UrlString = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;//OriginalString属性获得未更改形式的URI
            }
            catch (Exception)
            {
                return;
            }
            #endregion

            try
            {
                // SelectedCells[0] throws when nothing is selected, which lands in the catch
                // below.
                Entity.CommondEntity curEntity = dgSaveData.SelectedCells[0].Item as Entity.CommondEntity;

                if (curEntity != null)
                {
                    string UrlString = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;//OriginalString属性获得未更改形式的URI
                    // The form is refilled only when dop.ClickEvent returns true for this link and
                    // record.
                    if (dop.ClickEvent(dgSaveData, UrlString, sType, curEntity, rtbResult))
                    {
                        #region 加载历史数据

                        // The stored XML for this record ID is parsed into a fresh purlinData that
                        // replaces the working copy.
                        CalculateData cal = AppContext.GetListX(curEntity.ID);
                        cur_purlinData = new purlinData(cal.Conetnts);
                        ucDiffsetName.tbNumber.Text = curEntity.Name;
                        uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinData.L);
                        uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinData.S);
                        uctbGradient.tbNumber.Text = Convert.ToString(cur_purlinData.gra);
                        uctbAxialForceKN.tbNumber.Text = Convert.ToString(cur_purlinData.N);
                        uctbFoolWeight.tbNumber.Text = Convert.ToString(cur_purlinData.p0);
                        uctbSnowLoad.tbNumber.Text = Convert.ToString(cur_purlinData.p1);
                        uctbDepositionLoad.tbNumber.Text = Convert.ToString(cur_purlinData.p2);
                        uctbWindPow.tbNumber.Text = Convert.ToString(cur_purlinData.p3);
                        uctbWindPress.tbNumber.Text = Convert.ToString(cur_purlinData.p4);
                        uctbKN.tbNumber.Text = Convert.ToString(cur_purlinData.p5);
                        uctbLa.tbNumber.Text = Convert.ToString(cur_purlinData.h);
                        uctbB.tbNumber.Text = Convert.ToString(cur_purlinData.b);
                        uctbT.tbNumber.Text = Convert.ToString(cur_purlinData.t);
                        uctbA.tbNumber.Text = Convert.ToString(cur_purlinData.a);
                        uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinData.se);
                        uctbI1.tbNumber.Text = Convert.ToString(cur_purlinData.I1);
                        cbSupOrder.SelectedIndex = cur_purlinData.sMat;
                        // Setting cbBan raises cbBan_SelectionChanged when the index changes, so
                        // uctbI1 and cbdia are updated before cbdia's own value is set on the next
                        // line.
                        cbBan.SelectedIndex = cur_purlinData.code;
                        cbOrder.SelectedIndex = cur_purlinData.lt;
                        cbdia.SelectedIndex = cur_purlinData.roof;

                        #endregion
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while fetching or parsing the stored case ends here.
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }


        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SaveCurData();
                bool isorginal;
                // isorginal is true unless cbDetail is checked, so an unchecked box and an
                // indeterminate box both count as true.
                if (cbDetail.IsChecked != true)
                    isorginal = true;
                else
                    isorginal = false;
                Member_purlin m_purlin = new Member_purlin();
                // The calculation works from the XML of the inputs just copied by SaveCurData; its
                // text is kept in result for the book action.
                result = m_purlin.calResult(cur_purlinData.xmlData(), isorginal);
                // The result text is turned into a FlowDocument for rtbResult and shown read-only
                // with a visible scroll bar.
                FlowDocument fd = Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = fd;
                this.rtbResult.IsReadOnly = true;   //只读
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()
        {
            cur_purlinData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            cur_purlinData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            cur_purlinData.gra = Convert.ToDouble(this.uctbGradient.tbNumber.Text);
            cur_purlinData.N = Convert.ToDouble(this.uctbAxialForceKN.tbNumber.Text);
            cur_purlinData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            cur_purlinData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            cur_purlinData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            cur_purlinData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            cur_purlinData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            cur_purlinData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            cur_purlinData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            cur_purlinData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            cur_purlinData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            cur_purlinData.a = Convert.ToDouble(this.uctbA.tbNumber.Text);
            cur_purlinData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            cur_purlinData.I1 = Convert.ToDouble(this.uctbI1.tbNumber.Text);
            // Combo boxes store their SelectedIndex, which is -1 when nothing is selected.
            cur_purlinData.sMat = this.cbSupOrder.SelectedIndex;
            cur_purlinData.code = this.cbBan.SelectedIndex;
            cur_purlinData.lt = this.cbOrder.SelectedIndex;
            cur_purlinData.roof = this.cbdia.SelectedIndex;
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {

            
             // Uses cur_purlinData as last saved, calculated or loaded, without rereading the
             // controls; result is empty if no calculation has run.
             string str = dop.SaveGouJian(cur_purlinData.xmlData());                
             AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), str, sType);
        }

        /// <summary>
        /// 规范选择时联动启用相关控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before uctbI1 exists, so
            // nothing is done until then.
            if (uctbI1 == null)
            {
                return;
            }
            // Index 0 disables the I1 box and frees cbdia. Index 1 enables I1, forces cbdia to its
            // first entry and locks it. Any other index leaves both unchanged.
            if(cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
                cbdia.IsEnabled = true;
            }
            if (cbBan.SelectedIndex == 1)
            {
                uctbI1.IsEnabled = true;
                cbdia.SelectedIndex = 0;
                cbdia.IsEnabled = false;
            }
        }
        #endregion

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Creating the CommondWebBrowser with this topic text is the whole action; the
            // instance is not kept.
            CommondWebBrowser web = new CommondWebBrowser("次檩条");
        }
    }

}
