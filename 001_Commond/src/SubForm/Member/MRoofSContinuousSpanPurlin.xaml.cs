/*
 * Window for the square-tube roof secondary purlin. It copies a purlinfData record into numeric
 * text boxes and three combo boxes, reads them back, and turns them into XML. That XML goes either
 * to DataOperate for saving or to Member_purlin_f for calculation. Display and SaveCurData mirror
 * each other and must map each control to the same field. On load, a helper thread sends Load back
 * to the UI dispatcher, which fills the saved-record grid through a BackgroundWorker, wires the
 * local and network buttons, and shows the default inputs.
 */
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.UserContorl;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Commond.Entity;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Threading;
using Commond.SubForm;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 屋面方管次檩条
    /// </summary>
    public partial class MRoofSContinuousSpanPurlin : Window
    {
       /// <summary>
       /// Record type key passed to the DataOperate and AppContext calls in this window; Display
       /// also writes it into the name box on load.
       /// </summary>
       private static string sType = "purlin_f";
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// 操作数据
        /// </summary>
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// 程序填充数据
        /// </summary>
        public purlinfData cur_purlinFData = new purlinfData();
        /// <summary>
        /// Text of the last calculation. It stays empty until btnSetionCal_Click succeeds, and
        /// llbBook_Click passes whatever is here.
        /// </summary>
        string result = "";
        /// <summary>
        /// Margin given to dgSaveData in Load, after Window_Loaded has already set the grid's
        /// ItemsSource.
        /// </summary>
        System.Windows.Thickness thicknessS = new System.Windows.Thickness(26, 535, 15, 0);


        /// <summary>
        /// 构造函数
        /// </summary>
        public MRoofSContinuousSpanPurlin()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // The local and network buttons differ only in which DataOperate method receives the
            // same controls and sType.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread started in Load, and hands the grid and this
            // window to DataOperate.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "屋面方管次檩条";
            // Parsing the name of CalEnum.Component back to the enum and converting it yields the
            // enum's underlying integer, which becomes the project entity's type.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                // Hidden rather than Collapsed, so the grid keeps its layout space.
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only posts Load to the dispatcher, so the rest of the setup runs after
            // Window_Loaded returns and after higher-priority UI work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        void Start1()
        {
            // Invoke is synchronous, so the helper thread stays blocked here until Load has
            // finished on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
            BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, this.Img);
            // At this point cur_purlinFData still holds the defaults from the purlinfData
            // constructor, so the form opens with the default case and sType in the name box.
            Display(sType);
            // Load runs on the UI thread, so this targets the helper thread stored in
            // AppContext.tt, which is still waiting inside Start1's Invoke call.
            AppContext.tt.Abort();
        }


        #region 展示
        /// <summary>
        /// 展示数据
        /// </summary>
        /// <param name="str"></param>
        protected void Display(string str)
        {
            // str only feeds the name box; every other value comes from cur_purlinFData, so
            // callers replace that object before calling Display.
            ucDiffsetName.tbNumber.Text = str;
            uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinFData.L);
            uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinFData.S);
            uctbGradient.tbNumber.Text = Convert.ToString(cur_purlinFData.gra);
            uctbAxialForceKN.tbNumber.Text = Convert.ToString(cur_purlinFData.N);
            uctbFoolWeight.tbNumber.Text = Convert.ToString(cur_purlinFData.p0);
            uctbSnowLoad.tbNumber.Text = Convert.ToString(cur_purlinFData.p1);
            uctbDepositionLoad.tbNumber.Text = Convert.ToString(cur_purlinFData.p2);
            uctbWindPow.tbNumber.Text = Convert.ToString(cur_purlinFData.p3);
            uctbWindPress.tbNumber.Text = Convert.ToString(cur_purlinFData.p4);
            uctbKN.tbNumber.Text = Convert.ToString(cur_purlinFData.p5);
            // The side length h is shown in uctbLa, and SaveCurData reads it back from that same
            // box.
            uctbLa.tbNumber.Text = Convert.ToString(cur_purlinFData.h);
            uctbB.tbNumber.Text = Convert.ToString(cur_purlinFData.b);
            uctbT.tbNumber.Text = Convert.ToString(cur_purlinFData.t);
            uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinFData.se);
            // The combo indexes map straight onto sMat, lt and roof; purlinfData.xmlData writes
            // index 0 of lt and roof as 是.
            cbSupOrder.SelectedIndex = cur_purlinFData.sMat;
            cbOrder.SelectedIndex = cur_purlinFData.lt;
            cbdia.SelectedIndex = cur_purlinFData.roof;
        }


        #endregion

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Copies the inputs first so the saved XML reflects what is on screen. A non-numeric
            // entry shows a tip here, and nothing is saved.
            try
            {
                // If a value fails to parse, the fields assigned before it are already updated,
                // but no XML is built and nothing is saved.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string inputdata = cur_purlinFData.xmlData();
            dop.SaveGouJian(inputdata, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This only checks that the click came from a Hyperlink with a NavigateUri. Any
                // other source makes the cast or property access throw, and the handler returns
                // silently.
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
                // With no selected cell, SelectedCells[0] throws and the user sees the bad-record
                // tip.
                CommondEntity temp = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (temp != null)
                {
                    string name = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When DataOperate returns true, the stored XML for this record's ID is parsed
                    // into a new purlinfData that replaces the current inputs, and the record's
                    // name goes into the name box.
                    if (dop.ClickEvent(dgSaveData, name, sType, temp, rtbResult))
                    {
                        CalculateData temp1 = AppContext.GetListX(temp.ID);
                        cur_purlinFData = new purlinfData(temp1.Conetnts);
                        Display(temp.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();//保存当前数据
                // Checking cbDetail passes false to calResult.
                bool ifArrow = !cbDetail.IsChecked.Value;
                Member_purlin_f tempCalculateResults = new Member_purlin_f();
                // The XML comes from fields that SaveCurData has just copied from the screen; a
                // parse failure jumps to the catch before calResult runs.
                result = tempCalculateResults.calResult(cur_purlinFData.xmlData(), ifArrow);
                var doc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        protected void SaveCurData()
        {
            cur_purlinFData.L = Convert.ToDouble(uctbPurlineSpan.tbNumber.Text);//1
            cur_purlinFData.S = Convert.ToDouble(uctbLinFromM.tbNumber.Text);//2
            cur_purlinFData.gra = Convert.ToDouble(uctbGradient.tbNumber.Text);//3
            cur_purlinFData.N = Convert.ToDouble(uctbAxialForceKN.tbNumber.Text);//4
            cur_purlinFData.p0 = Convert.ToDouble(uctbFoolWeight.tbNumber.Text);//5
            cur_purlinFData.p1 = Convert.ToDouble(uctbSnowLoad.tbNumber.Text);//6
            cur_purlinFData.p2 = Convert.ToDouble(uctbDepositionLoad.tbNumber.Text);//7
            cur_purlinFData.p3 = Convert.ToDouble(uctbWindPow.tbNumber.Text);//8
            cur_purlinFData.p4 = Convert.ToDouble(uctbWindPress.tbNumber.Text);//9
            cur_purlinFData.p5 = Convert.ToDouble(uctbKN.tbNumber.Text);//10
            cur_purlinFData.h = Convert.ToDouble(uctbLa.tbNumber.Text);//11
            cur_purlinFData.b = Convert.ToDouble(uctbB.tbNumber.Text);//12
            cur_purlinFData.t = Convert.ToDouble(uctbT.tbNumber.Text);//13
            cur_purlinFData.se = Convert.ToDouble(uctbSectionNumber.tbNumber.Text);//14
            // SelectedIndex is -1 when nothing is selected; for sMat that makes xmlData write
            // mat_No 0.
            cur_purlinFData.sMat = cbSupOrder.SelectedIndex;//15
            cur_purlinFData.lt = cbOrder.SelectedIndex;//16
            cur_purlinFData.roof = cbdia.SelectedIndex;//17
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The fields are not refreshed from the screen here, so the book uses the inputs last
            // copied in by save, calculate or record selection.
            string inputData = dop.SaveGouJian(cur_purlinFData.xmlData());
            // result is still empty if no calculation has run in this window.
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), inputData, sType);
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("方管次檩条");
        }

    }
}
