/*
 * Window for the inputs of a stepped column, with an upper segment, a lower segment and, when the
 * type is not index 0, a middle segment: it computes a result, shows it, and saves or reopens
 * named cases. Window_Loaded fills the saved-case grid and starts a thread that hands Load to the
 * dispatcher; Load creates the default stepC and shows it. The stepC record is the shared state:
 * Display copies it into the controls, and save_cur_Data copies the controls back into it.
 * Choosing a section in the picker raises db.PropertyChanged, which gives that section to the
 * segment whose text box last had focus. Calculating and saving both start with save_cur_Data and
 * then use stepC.xmlData().
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;   
using System.Windows.Threading;
using System.Threading;
using Commond.MajorClass.Other;
using System.ComponentModel;
using Commond.Entity;
using Commond.UserContorl;           
namespace Commond.SubForm.Other
{
    /// <summary>
    /// OOrderColumnLengthCal.xaml 的交互逻辑
    /// </summary>
    public partial class OOrderColumnLengthCal : Window
    {         
        /// <summary>
        /// Runs dop.LoadLocalData for this calculation type off the UI thread; it is created and
        /// started in Load.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Key passed to every dop call, so that saved and loaded cases stay with this kind of
        /// calculation.
        /// </summary>
        static string sType = "stepC";
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Margin given to the saved-case grid in Load.
        /// </summary>
        Thickness thicknessS = new Thickness(18, 0, 23, 0);
        /// <summary>
        /// The single record of all inputs. It stays null until Load runs, and opening a saved case
        /// replaces it.
        /// </summary>
        private stepCData stepC;
       /// <summary>
       /// Section text box that last got focus. db_PropertyChanged writes the picked name into it
       /// and uses its Name to choose which segment receives the section.
       /// </summary>
       private TextBox Mtb;
        /// <summary>
        /// True while Display fills the controls, so the direction handlers leave stepC alone.
        /// </summary>
        bool displaying;
        public OOrderColumnLengthCal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One-shot timer that hides the section picker once its one-second fade-out has finished.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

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
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid is hidden when no saved cases exist, so an empty table is not shown.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly. The thread below marshals it back onto the UI
            // dispatcher.
            AppContext.tt = new Thread(this.Start1);
            AppContext.tt.Start();
            // Bridge object for the section picker: a change to its Name signals that a section
            // was chosen.
            AppContext.db = new DataBind("", 1);
            AppContext.db.PropertyChanged += db_PropertyChanged;
            // These handlers are attached here, before stepC exists. Load runs later, at
            // Background priority, and only then creates stepC.
            cbbType.SelectionChanged += new SelectionChangedEventHandler(cbbType_SelectionChanged);
            cbbDirection2.SelectionChanged += new SelectionChangedEventHandler(cbbDirection2_SelectionChanged);
            cbbDirection1.SelectionChanged += new SelectionChangedEventHandler(cbbDirection1_SelectionChanged);
            cbbDirection.SelectionChanged += new SelectionChangedEventHandler(cbbDirection_SelectionChanged);
        }
        private void Start1()
        {
            // Background priority lets the dispatcher finish higher-priority work such as loading
            // and rendering before Load runs.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// The chosen section is read from AppContext.SectionData. For each segment, direction
        /// index 0 takes o_Ix and any other index takes o_Iy. Example: with the lower box focused
        /// and dirD = 1, i_D becomes o_Iy and is shown with three decimals, so 1234.5 appears as
        /// "1234.500".
        /// </summary>
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Mtb.Text = AppContext.db.Name;
            if (Mtb.Name == "gridSectionName")
            {
                stepC.secU = AppContext.SectionData;
                if (stepC.dirU == 0)
                {
                    stepC.iU = stepC.secU.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.iU = stepC.secU.sec_Ret.o_Iy;
                }
                uctbI.tbNumber.Text = stepC.iU.ToString("f3");
            }
            if (Mtb.Name == "gridSectionName1")
            {
                stepC.secD = AppContext.SectionData;
                if (stepC.dirD == 0)
                {
                    stepC.i_D = stepC.secD.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.i_D = stepC.secD.sec_Ret.o_Iy;
                }
                uctbI1.tbNumber.Text = stepC.i_D.ToString("f3");
            }
            if (Mtb.Name == "gridSectionName2")
            {
                stepC.secM = AppContext.SectionData;
                if (stepC.dirM == 0)
                {
                    stepC.iM = stepC.secM.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.iM = stepC.secM.sec_Ret.o_Iy;
                }
                uctbI2.tbNumber.Text = stepC.iM.ToString("f3");
            }
        }
        void Load()
        {
            // Marks that a member window is open. Window_Closed sets it back to 0.
            AppContext.IsMember = 1;
            dgSaveData.Margin = thicknessS;

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // The local saved-case list loads in the background, while the rest of Load continues
            // on the UI thread.
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
            // Only the first load creates default inputs. A stepC that already exists is left as
            // it is.
            if (stepC == null)
            {
                stepC = new stepCData();
                Display(sType);
            }
        }

        private void Display(string str)
        {
            // While this flag is set, the direction handlers return early. Otherwise each
            // SelectedIndex set below would run save_cur_Data on controls that are only half
            // filled and overwrite stepC.
            displaying = true;
            ucDiffsetName.tbNumber.Text = str;
            // Setting the type index also raises cbbType_SelectionChanged, which fills the
            // middle-segment controls from stepC.
            cbbType.SelectedIndex = stepC.typ;
            cbbConnect.SelectedIndex = stepC.con;
            uctbLenght.tbNumber.Text = stepC.hU.ToString("f3");
            uctbPower.tbNumber.Text = stepC.nU.ToString("f3");
            uctbI.tbNumber.Text = stepC.iU.ToString("f3");
            if (stepC.secU != null)
            {
                gridSectionName.Text = stepC.secU.OriData.Sec_Name;
            }
            cbbDirection.SelectedIndex = stepC.dirU;
            uctbLenght1.tbNumber.Text = stepC.hD.ToString("f3");
            uctbPower1.tbNumber.Text = stepC.nD.ToString("f3");
            uctbI1.tbNumber.Text = stepC.i_D.ToString("f3");
            if (stepC.secD != null)
            {
                gridSectionName1.Text = stepC.secD.OriData.Sec_Name;
            }
            cbbDirection1.SelectedIndex = stepC.dirD;

            // The middle segment is only editable when the type is not index 0; its stored values
            // stay hidden until then.
            if (cbbType.SelectedIndex == 0)
            {
                gridSectionName2.IsEnabled = false;
                gbZ.IsEnabled = false;
                cbbDirection2.IsEnabled = false;
            }
            else
            {
                gridSectionName2.IsEnabled = true;
                gbZ.IsEnabled = true;
                cbbDirection2.IsEnabled = true;
                uctbLenght2.tbNumber.Text = stepC.hM.ToString("f3");
                uctbPower2.tbNumber.Text = stepC.nM.ToString("f3");
                uctbI2.tbNumber.Text = stepC.iM.ToString("f3");
                if (stepC.secM != null)
                {
                    gridSectionName2.Text = stepC.secM.OriData.Sec_Name;
                }
                cbbDirection2.SelectedIndex = stepC.dirM;
            }
            // isD = 0 means the checkbox is ticked; save_cur_Data writes the same mapping in
            // reverse.
            if (stepC.isD == 0)
            {
                cbJ.IsChecked=true;
            }
            else
            {
                cbJ.IsChecked=false;
            }
            cbbStrideN.SelectedIndex = stepC.spN;
            cbbColumnN.SelectedIndex = stepC.cN;
            cbRoof.SelectedIndex = stepC.ro;
            cbbLevel.SelectedIndex = stepC.su;
            // Setting IsChecked raises no Click, so the panel and the connection items are made to
            // follow the loaded choice here; clearing the items resets the connection, so it is
            // set again.
            cbJ_Click(cbJ, null);
            cbbConnect.SelectedIndex = stepC.con;
            displaying = false;
        }
        /// <summary>
        /// Throws a conversion exception when a number box cannot be parsed. Fields copied before
        /// the bad box have already been updated. Values that round-trip through the "f3" text lose
        /// precision: 1.23456 is stored back as 1.235.
        /// </summary>
        protected void save_cur_Data()
        {
            stepC.typ = cbbType.SelectedIndex;
            stepC.con = cbbConnect.SelectedIndex;
            stepC.hU = Convert.ToDouble(uctbLenght.tbNumber.Text);
            stepC.nU = Convert.ToDouble(uctbPower.tbNumber.Text);
            stepC.iU = Convert.ToDouble(uctbI.tbNumber.Text);
            stepC.dirU = cbbDirection.SelectedIndex;
            stepC.hD = Convert.ToDouble(uctbLenght1.tbNumber.Text);
            stepC.nD = Convert.ToDouble(uctbPower1.tbNumber.Text);
            stepC.i_D = Convert.ToDouble(uctbI1.tbNumber.Text);
            stepC.dirD = cbbDirection1.SelectedIndex;
            // Middle-segment values are read only when the type index is 1. For any other type,
            // the old hM, nM, iM and dirM are kept.
            if (cbbType.SelectedIndex == 1)
            {
                stepC.hM = Convert.ToDouble(uctbLenght2.tbNumber.Text);
                stepC.nM = Convert.ToDouble(uctbPower2.tbNumber.Text);
                stepC.iM = Convert.ToDouble(uctbI2.tbNumber.Text);
                stepC.dirM = cbbDirection2.SelectedIndex;
            }
            // When the box is ticked, only isD is stored, and the four layout choices keep their
            // earlier values.
            if (cbJ.IsChecked == false)
            {
                stepC.isD = 1;
                stepC.spN = cbbStrideN.SelectedIndex;
                stepC.cN = cbbColumnN.SelectedIndex;
                stepC.ro = cbRoof.SelectedIndex;
                stepC.su = cbbLevel.SelectedIndex;
            }
            else
            {
                stepC.isD = 0;
            }
        }
        /// <summary>
        /// Text of the last calculation. llbBook_Click reuses it and stays empty until a
        /// calculation succeeds.
        /// </summary>
        string result = "";
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A parse failure in the inputs and any exception thrown by the calculation both
                // end in the same input tip.
                save_cur_Data();
                Member_stepC mb= new Member_stepC();
                result = mb.calResult(stepC.xmlData());
                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
        }
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // The project entry is labelled as a stepped-column effective length factor
            // calculation and typed as CalEnum.Othe.
            AppContext.CurrentproEntity.Name = "阶形柱计算长度系数";
            // Parsing the enum's own name gives the same value as (int)CalEnum.Othe.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            try
            {
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The case is stored under the name typed in ucDiffsetName.
            string savedata = stepC.xmlData();
            dop.SaveGouJian(savedata, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only filters the click: if the source is not a Hyperlink with a NavigateUri, the
                // cast or the property read throws and the method returns silently.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception ex)
            {
                return;
            }
            try
            {
                CommondEntity reportData = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (reportData != null)
                {
                    string txt = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // dop.ClickEvent acts on the link text. Only when it returns true is the
                    // stored case reopened in the form.
                    bool flag = dop.ClickEvent(dgSaveData, txt, sType, reportData, rtbResult);
                    if (flag)
                    {
                        CalculateData calculateData = AppContext.GetListX(reportData.ID);
                        // The stored contents rebuild stepC, and Display then shows it under the
                        // case's name.
                        stepC = new stepCData(calculateData.Conetnts);
                        Display(reportData.Name);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
                return;
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes stepC as last stored, not the values currently in the controls.
            string strResult = dop.SaveGouJian(stepC.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), strResult, sType);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppContext.IsMember = 0;
            // Clears the shared section so a window opened later does not start with this window's
            // choice.
            AppContext.SectionData = null;
        }

        /// <summary>
        /// Has no displaying guard, because it only reads stepC and writes to controls.
        /// </summary>
        void cbbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbbType.SelectedIndex==0)
            {
                gridSectionName2.IsEnabled = false;
                gbZ.IsEnabled = false;
                cbbDirection2.IsEnabled = false;
            }
            else
            {
                gridSectionName2.IsEnabled = true;
                gbZ.IsEnabled = true;
                cbbDirection2.IsEnabled = true;
                // Turning the middle segment on restores its values from stepC instead of leaving
                // whatever was last shown.
                uctbLenght2.tbNumber.Text = stepC.hM.ToString("f3");
                uctbPower2.tbNumber.Text = stepC.nM.ToString("f3");
                uctbI2.tbNumber.Text = stepC.iM.ToString("f3");
                if (stepC.secM != null)
                {
                    gridSectionName2.Text = stepC.secM.OriData.Sec_Name;
                }
                cbbDirection2.SelectedIndex = stepC.dirM;
            }
        }

        void cbbDirection2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while Display is filling controls.
            if (displaying) return;
            try
            {
                // Saving first puts the new direction index into stepC.dirM before it is tested
                // below.
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Without a chosen section, the moment of inertia typed by the user is kept.
            if (stepC.secM != null)
            {
                if (stepC.dirM == 0)
                {
                    stepC.iM = stepC.secM.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.iM = stepC.secM.sec_Ret.o_Iy;
                }
                uctbI2.tbNumber.Text = stepC.iM.ToString("f3");
            }
        }

        void cbbDirection1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same guard as for the middle segment. After saving, dirD holds the new index.
            if (displaying) return;
            try
            {
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Only a chosen lower section overrides the typed i_D.
            if (stepC.secD != null)
            {

                if (stepC.dirD == 0)
                {
                    stepC.i_D = stepC.secD.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.i_D = stepC.secD.sec_Ret.o_Iy;
                }
                uctbI1.tbNumber.Text = stepC.i_D.ToString("f3");
            }
        }

        void cbbDirection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same guard and order as the other two direction handlers, applied to the upper
            // segment.
            if (displaying) return;
            try
            {
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }

            // Only a chosen upper section overrides the typed iU.
            if (stepC.secU != null)
            {
                if (stepC.dirU == 0)
                {
                    stepC.iU = stepC.secU.sec_Ret.o_Ix;
                }
                else
                {
                    stepC.iU = stepC.secU.sec_Ret.o_Iy;
                }
                uctbI.tbNumber.Text = stepC.iU.ToString("f3");
            }
        }

        private void cbJ_Click(object sender, RoutedEventArgs e)
        {
            // Unreadable input shows the tip; the panel still follows the checkbox.
            try
            {
                // Stores the new isD so that Display and later saves agree with the checkbox.
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
            if (cbJ.IsChecked == false)
            {                
                // Unticked: the four layout choices become visible, their selections are restored
                // from stepC, and the connection list offers hinged or rigid connection to the
                // beam.
                gridJ.Visibility = Visibility.Visible;
                cbbStrideN.IsEnabled = true;
                cbbColumnN.IsEnabled = true;
                cbRoof.IsEnabled = true;
                cbbLevel.IsEnabled = true;
                cbbStrideN.SelectedIndex = stepC.spN;
                cbbColumnN.SelectedIndex = stepC.cN;
                cbRoof.SelectedIndex = stepC.ro;
                cbbLevel.SelectedIndex = stepC.su;

                cbbConnect.Items.Clear();
                cbbConnect.Items.Add("与横梁铰接");
                cbbConnect.Items.Add("与横梁刚接");
            }
            else
            {
                // Ticked: the layout choices are hidden and disabled, and the connection list
                // offers a free top or a top that cannot rotate.
                gridJ.Visibility = Visibility.Hidden;
                cbbStrideN.IsEnabled = false;
                cbbColumnN.IsEnabled = false;
                cbRoof.IsEnabled = false;
                cbbLevel.IsEnabled = false;

                cbbConnect.Items.Clear();
                cbbConnect.Items.Add("上端自由");
                cbbConnect.Items.Add("上端不能转动");
            }
            // Clearing the items drops the selection, so the first option is selected.
            cbbConnect.SelectedIndex = 0;
        }

        /// <summary>
        /// Shared by all three section text boxes. The picker is moved next to whichever box has
        /// focus, using fixed top offsets of 164, 282 and 402, and then faded in over one second.
        /// A hide still pending from the previous box's LostFocus is stopped first.
        /// </summary>
        private void gridSectionName1_GotFocus(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            DoubleAnimation DA = new DoubleAnimation();
            DA.From = 0;
            DA.To = 1;
            DA.Duration = System.TimeSpan.FromSeconds(1);
            TextBox tb = sender as TextBox;
            // Remembered so that the next section pick goes to this box and its segment.
            Mtb = tb;
            if (tb.Name=="gridSectionName")
            {
                ucstb.Margin = new Thickness(65,164,0,0);
            }
            if (tb.Name == "gridSectionName1")
            {
                ucstb.Margin = new Thickness(65, 282, 0, 0);
            }
            if (tb.Name == "gridSectionName2")
            {
                ucstb.Margin = new Thickness(65, 402, 0, 0);
            }
            ucstb.Visibility = Visibility.Visible;
            // The picker is made visible before the fade starts, because the timer may have hidden
            // it.
            ucstb.BeginAnimation(OpacityProperty, DA);
        }

        private void gridSectionName1_LostFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation DA = new DoubleAnimation();
            DA.From = 1;
            DA.To = 0;
            DA.Duration = System.TimeSpan.FromSeconds(1);
            // Fades the picker out over one second without hiding it at once. A click inside the
            // picker can still land while it fades.
            ucstb.BeginAnimation(OpacityProperty, DA);

            // The 1000 ms interval matches the fade duration, so the picker is hidden just as it
            // reaches zero opacity.
            timer.Interval = System.TimeSpan.FromMilliseconds(1000);
            timer.Tick += myEventHandler;
            timer.Start();
        }

        /// <summary>
        /// Hides the picker and stops the timer so the hide happens once per LostFocus.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            ucstb.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the built-in browser window with the stepped-column topic label.
            new CommondWebBrowser("阶形柱");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by any left press on its surface.
            DragMove();
        }
    }
}
