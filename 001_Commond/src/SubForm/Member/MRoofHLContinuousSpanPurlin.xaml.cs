/*
 * Runs the input and result window for a thin-walled H-section roof purlin, keyed by the type
 * string sType in every call to DataOperate. Window_Loaded binds the saved-case grid and starts a
 * helper thread. That thread's Start1 sends Load back to the UI thread, where saved local data
 * loads on a BackgroundWorker and the default values are shown. Display and SaveCurData copy
 * values between the text boxes and two data objects. cur_purlinHMData is the one that is
 * calculated, saved and sent to the book. cur_purlinrData backs the secondary panel in grid4,
 * whose loads btnBack_Click converts and copies into the first object.
 */
namespace Commond.SubForm.Member
{
    using Commond;
    using Commond.Entity;
    using Commond.MajorClass;
    using Commond.UserContorl;
    using System;
    using AppContext = Commond.AppContext;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    public partial class MRoofHLContinuousSpanPurlin : Window
    {
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Type key passed to every DataOperate call and shown as the default case name by Display.
        /// It is static, so every instance of this window shares it.
        /// </summary>
        private static string sType = "purlin_hM";
        /// <summary>
        /// Fixed margin given to dgSaveData in Window_Loaded.
        /// </summary>
        private Thickness thicknessS = new Thickness(0x13, 0x1d0, 0x16, 0);
        /// <summary>
        /// Drives the hide step after the grid4 fade-out in btnBack_Click. myEventHandler stops it
        /// on its first tick, about one second later.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// Main panel values. SaveCurData fills it from the text boxes, and its xmlData() output is
        /// what gets calculated, saved and passed to the book.
        /// </summary>
        public purlinhMData cur_purlinHMData = new purlinhMData();
        /// <summary>
        /// Secondary panel values. They are never serialized here and only feed the load conversion
        /// in btnBack_Click.
        /// </summary>
        public purlinrData cur_purlinrData = new purlinrData();
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Text of the last calculation. It stays empty until btnSetionCal_Click succeeds, and
        /// llbBook_Click sends whatever it holds at that moment.
        /// </summary>
        private string result = "";

        public MRoofHLContinuousSpanPurlin()
        {
            this.InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons hand DataOperate the same controls, grid columns and type key;
            // only the called method differs.
            this.dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            this.dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread started by RunWorkerAsync in Load, not on the UI
            // thread.
            this.dop.LoadLocalData(this.dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Load()
        {
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Nothing here waits for the worker, and its completed handler is empty, so the rest
            // of Load runs while local data is still loading.
            this.backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            this.Display(sType);
            // AppContext.tt is the thread that ran Start1 and is still blocked in
            // Dispatcher.Invoke waiting for this method; it is aborted here as the last step.
            AppContext.tt.Abort();
        }

        /// <summary>
        /// Pushes both data objects into their text boxes and sets the case name box to str.
        /// Callers pass sType for the default name or a saved case's name after loading.
        /// </summary>
        protected void Display(string str)
        {
            this.ucDiffsetName.tbNumber.Text = str;
            this.uctbPurlineSpan.tbNumber.Text = this.cur_purlinHMData.L.ToString();
            this.uctbLinFromM.tbNumber.Text = this.cur_purlinHMData.S.ToString();
            // The six main-panel loads use three decimals, so 3.85684 shows as 3.857. The
            // secondary panel below uses default formatting.
            this.uctbFoolWeight.tbNumber.Text = this.cur_purlinHMData.p0.ToString("F3");
            this.uctbSnowLoad.tbNumber.Text = this.cur_purlinHMData.p1.ToString("F3");
            this.uctbDepositionLoad.tbNumber.Text = this.cur_purlinHMData.p2.ToString("F3");
            this.uctbWindPow.tbNumber.Text = this.cur_purlinHMData.p3.ToString("F3");
            this.uctbWindPress.tbNumber.Text = this.cur_purlinHMData.p4.ToString("F3");
            this.uctbKN.tbNumber.Text = this.cur_purlinHMData.p5.ToString("F3");
            this.uctbLa.tbNumber.Text = this.cur_purlinHMData.h.ToString();
            this.uctbB.tbNumber.Text = this.cur_purlinHMData.b.ToString();
            this.uctbT.tbNumber.Text = this.cur_purlinHMData.t.ToString();
            this.uctbA.tbNumber.Text = this.cur_purlinHMData.tw.ToString();
            this.uctbSectionNumber.tbNumber.Text = this.cur_purlinHMData.se.ToString();
            this.cbSupOrder.SelectedIndex = this.cur_purlinHMData.sMat;
            this.uctbPurlineSpan2.tbNumber.Text = this.cur_purlinrData.L.ToString();
            this.uctbLinFromM2.tbNumber.Text = this.cur_purlinrData.S.ToString();
            this.uctbGradient2.tbNumber.Text = this.cur_purlinrData.gra.ToString();
            this.uctbAxialForceKN2.tbNumber.Text = this.cur_purlinrData.area.ToString();
            this.uctbFoolWeight2.tbNumber.Text = this.cur_purlinrData.p0.ToString();
            this.uctbSnowLoad2.tbNumber.Text = this.cur_purlinrData.p1.ToString();
            this.uctbDepositionLoad2.tbNumber.Text = this.cur_purlinrData.p2.ToString();
            this.uctbWindPow2.tbNumber.Text = this.cur_purlinrData.p3.ToString();
            this.uctbWindPress2.tbNumber.Text = this.cur_purlinrData.p4.ToString();
            this.uctbKN2.tbNumber.Text = this.cur_purlinrData.p5.ToString();
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If a box does not parse, the method stops here with a tip and nothing is saved.
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Only the main-panel data is serialized; the secondary panel's values are not part of
            // the saved case.
            string xml = this.cur_purlinHMData.xmlData();
            this.dop.SaveGouJian(xml, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A click that is not on a Hyperlink, or a link with no NavigateUri, throws here
                // and is ignored by the early return.
                Uri navigateUri = ((Hyperlink) e.OriginalSource).NavigateUri;
                if (navigateUri.OriginalString == "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // With no selected cell, SelectedCells[0] throws and the catch below shows the
                // bad-case-data tip.
                CommondEntity selectedItem = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (selectedItem != null)
                {
                    string lableStr = ((Hyperlink) e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored case read back by ID and
                    // displayed.
                    if (this.dop.ClickEvent(this.dgSaveData, lableStr, sType, selectedItem, this.rtbResult))
                    {
                        CalculateData listX = AppContext.GetListX(selectedItem.ID);
                        // Only cur_purlinHMData is rebuilt from the stored contents;
                        // cur_purlinrData keeps its previous values.
                        this.cur_purlinHMData = new purlinhMData(listX.Conetnts);
                        this.Display(selectedItem.Name);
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
                this.SaveCurData();
                // An unchecked detail box gives brief output. A null IsChecked throws on .Value
                // and lands in the catch.
                bool isBrief = !this.cbDetail.IsChecked.Value;
                Member_purlin_hM purlin = new Member_purlin_hM();
                // The text is kept in result so llbBook_Click can send it later.
                this.result = purlin.calResult(this.cur_purlinHMData.xmlData(), isBrief);
                FlowDocument document = usua.res_doc.textcon(this.result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = document;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()
        {
            this.cur_purlinHMData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            this.cur_purlinHMData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            this.cur_purlinHMData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            this.cur_purlinHMData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            this.cur_purlinHMData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            this.cur_purlinHMData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            this.cur_purlinHMData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            this.cur_purlinHMData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            this.cur_purlinHMData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            this.cur_purlinHMData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            this.cur_purlinHMData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            this.cur_purlinHMData.tw = Convert.ToDouble(this.uctbA.tbNumber.Text);
            this.cur_purlinHMData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            this.cur_purlinHMData.sMat = this.cbSupOrder.SelectedIndex;
            this.cur_purlinrData.L = Convert.ToDouble(this.uctbPurlineSpan2.tbNumber.Text);
            this.cur_purlinrData.S = Convert.ToDouble(this.uctbLinFromM2.tbNumber.Text);
            this.cur_purlinrData.gra = Convert.ToDouble(this.uctbGradient2.tbNumber.Text);
            this.cur_purlinrData.area = Convert.ToDouble(this.uctbAxialForceKN2.tbNumber.Text);
            this.cur_purlinrData.p0 = Convert.ToDouble(this.uctbFoolWeight2.tbNumber.Text);
            this.cur_purlinrData.p1 = Convert.ToDouble(this.uctbSnowLoad2.tbNumber.Text);
            this.cur_purlinrData.p2 = Convert.ToDouble(this.uctbDepositionLoad2.tbNumber.Text);
            this.cur_purlinrData.p3 = Convert.ToDouble(this.uctbWindPow2.tbNumber.Text);
            this.cur_purlinrData.p4 = Convert.ToDouble(this.uctbWindPress2.tbNumber.Text);
            this.cur_purlinrData.p5 = Convert.ToDouble(this.uctbKN2.tbNumber.Text);
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("H型钢主檩条");
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes cur_purlinHMData as it stands in memory, without re-reading the text
            // boxes. Edits made since the last save, calculation or back action are therefore not
            // included.
            string gOUJIANStr = this.dop.SaveGouJian(this.cur_purlinHMData.xmlData());
            AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), gOUJIANStr, sType);
        }

        private void btnPurlinPow_Click(object sender, RoutedEventArgs e)
        {
            this.grid4.Visibility = Visibility.Visible;
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0.0;
            animation.To = 1.0;
            animation.Duration = TimeSpan.FromSeconds(1.0);
            this.grid4.BeginAnimation(UIElement.OpacityProperty, animation);
            // The secondary panel starts from the main panel's spacing, but only when the panel is
            // opened.
            this.uctbLinFromM2.tbNumber.Text = this.uctbLinFromM.tbNumber.Text.Trim();
        }

        private void myEventHandler(object obj, EventArgs Args)
        {
            // Runs when the timer ticks after the one-second fade-out, so grid4 is hidden only
            // once it is fully transparent.
            this.grid4.Visibility = Visibility.Hidden;
            this.timer.Stop();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // This reads both panels first, so the conversion uses what is on screen. Text that
            // does not parse shows a tip here, before any load is recomputed.
            try
            {
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1.0;
            animation.To = 0.0;
            animation.Duration = TimeSpan.FromSeconds(1.0);
            this.grid4.BeginAnimation(UIElement.OpacityProperty, animation);
            this.timer.Interval = TimeSpan.FromMilliseconds(1000.0);
            this.timer.Tick += new EventHandler(this.myEventHandler);
            this.timer.Start();
            // The gradient is taken as a run of gra per unit rise. For example, gra = 10 gives
            // atan(0.1) ≈ 0.0997 rad and cos ≈ 0.99504. gra = 0 gives 1/0 = infinity and an angle
            // of π/2, so the cosine-scaled loads become practically zero.
            double angle = Math.Atan(1.0 / this.cur_purlinrData.gra);
            // Adds area × 9.8 / 1000 to p0 × S before the cosine and span factors. Example: p0 =
            // 0.3, S = 1.5, area = 20, L = 6, gra = 10 gives (0.45 + 0.196) × 0.99504 × 6 ≈ 3.857.
            this.cur_purlinrData.Pm0 = ((this.cur_purlinrData.p0 * this.cur_purlinrData.S) + ((this.cur_purlinrData.area * 9.8) / 1000.0)) * Math.Cos(angle) * this.cur_purlinrData.L;
            // Uses the cosine twice. With p1 = 0.5, S = 1.5, L = 6 and gra = 10, cos² = 1/1.01, so
            // Pm1 ≈ 0.5 × 1.5 × 0.9901 × 6 ≈ 4.455. Pm2 follows the same formula with p2.
            this.cur_purlinrData.Pm1 = this.cur_purlinrData.p1 * this.cur_purlinrData.S * Math.Cos(angle) * Math.Cos(angle) * this.cur_purlinrData.L;
            this.cur_purlinrData.Pm2 = this.cur_purlinrData.p2 * this.cur_purlinrData.S * Math.Cos(angle) * Math.Cos(angle) * this.cur_purlinrData.L;
            // p3 and p4 are scaled only by spacing and span, with no angle factor.
            this.cur_purlinrData.Pm3 = this.cur_purlinrData.p3 * this.cur_purlinrData.S * this.cur_purlinrData.L;
            this.cur_purlinrData.Pm4 = this.cur_purlinrData.p4 * this.cur_purlinrData.S * this.cur_purlinrData.L;
            // p5 passes through unchanged.
            this.cur_purlinrData.Pm5 = this.cur_purlinrData.p5;
            // The converted values overwrite the main panel's six loads, replacing whatever was
            // typed there.
            this.cur_purlinHMData.p0 = Convert.ToDouble(this.cur_purlinrData.Pm0);
            this.cur_purlinHMData.p1 = Convert.ToDouble(this.cur_purlinrData.Pm1);
            this.cur_purlinHMData.p2 = Convert.ToDouble(this.cur_purlinrData.Pm2);
            this.cur_purlinHMData.p3 = Convert.ToDouble(this.cur_purlinrData.Pm3);
            this.cur_purlinHMData.p4 = Convert.ToDouble(this.cur_purlinrData.Pm4);
            this.cur_purlinHMData.p5 = Convert.ToDouble(this.cur_purlinrData.Pm5);
            // Passing sType also resets the case name box to the type key.
            this.Display(sType);
        }

        private void Start1()
        {
            // Invoke blocks this helper thread until Load has run on the UI thread. Background
            // priority queues Load behind higher-priority dispatcher work.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(this.Load));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "屋面薄壁H型主檩条";
            // The round trip through the name string still yields the integer value of
            // CalEnum.Component.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            this.dgSaveData.ItemsSource = (IEnumerable) AppContext.VoluationData(AppContext.GetData(null));
            if (this.dgSaveData.Items.Count <= 0)
            {
                // The grid is hidden when there are no saved cases to list.
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            this.dgSaveData.Margin = this.thicknessS;
            // AppContext.tt is assigned before Start, so Load can abort this same thread when it
            // finishes.
            AppContext.tt = new Thread(new ThreadStart(this.Start1));
            AppContext.tt.Start();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by a left-button press anywhere on its surface. DragMove
            // needs the left button down, which holds inside this handler.
            base.DragMove();
        }
    }
}
