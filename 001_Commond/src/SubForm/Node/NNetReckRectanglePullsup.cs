/*
 * A WPF window for a rectangular plate tension support that keeps one tensupData as its working
 * state. Display fills the input controls from that object, and SaveCurData reads them back.
 * Saving and calculating both run SaveCurData first, then pass the object's XML either to
 * DataOperate or to NodeRectanglePullsup.calResult; the calculation text is shown in rtbResult and
 * kept for the report download. Clicking a link in a saved row can replace the working object with
 * one parsed from stored XML and redisplay it. The bending checkbox toggles the shear inputs and
 * the diagram, and its state is carried by isM.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Commond.Entity;
using static Commond.MajorClass.steelStruc;
using System.Data.SQLite;
using Commond.SubForm.Node;
using Commond.MajorClass;
using System.ComponentModel;


namespace Commond.SubForm.Node
{
    /// <summary>
    /// NNetReckRectanglePullsup.xaml 的交互逻辑
    /// </summary>
    public partial class NNetReckRectanglePullsup : Window
    {
        private static string sType = "tensup";//设置类型，用于保存本地和云端，本地区别工具

        /// <summary>
        /// Working input set shared by Display, SaveCurData, saving, calculation and the report
        /// download. Loading a saved case replaces this object rather than editing it. Forces are
        /// held in N while the form shows kN.
        /// </summary>
        public tensupData cur_presupData = new tensupData();
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Text of the last calculation. It stays empty until btnSetionCal_Click succeeds and is
        /// passed unchanged to the report download.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Left and right margins of 16 and 15, applied to the saved-data grid in the constructor.
        /// </summary>
        private Thickness thicknessS = new Thickness(16, 0, 15, 0);
        private BackgroundWorker backgroundWorker1;

        public NNetReckRectanglePullsup()
        {
            InitializeComponent();
            dgSaveData.Margin = thicknessS;
        }

        #region 窗体加载

        /// <summary>
        /// Loads the locally saved cases on a BackgroundWorker, hooks the local and cloud toggle
        /// buttons to their handlers, and starts the advert area in webBrowser1 and Img.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the shared current project's name and type for this calculation. Enum.Parse on
            // the name of CalEnum.Node returns Node itself, so Type is that member's integer
            // value.
            AppContext.CurrentproEntity.Name = "网架矩形平板拉力支座";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty saved list hides the grid instead of showing it with no rows.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Shows the tensupData defaults, with the type key as the case name.
            Display(sType);
        }

        #endregion

        #region 云端信息

        //鼠标左击
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging with the left button.
            this.DragMove();
        }

        //切换显示
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Hands both buttons, the grid, the type key and the download and visit columns to
            // DataOperate, which does the switching. The cloud handler below passes the same
            // arguments.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        //切换显示
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Fills the grid with the locally saved cases of this type key.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        #endregion

        #region //数据保存与判断载入
        /// <summary>
        /// Copies every field of cur_presupData into the controls and uses str as the case name. N,
        /// Vx and Vy are divided by 1000 to show kN, so N = 100000 shows as 100. The combo indexes
        /// are set straight from the 0-based material and diameter fields.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_presupData.L);
            uctbFloorWeightB.tbNumber.Text = Convert.ToString(cur_presupData.B);
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_presupData.N / 1000);
            cbSupOrder.SelectedIndex = cur_presupData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_presupData.cMat;
            cbOrder.SelectedIndex = cur_presupData.bMat;
            cbdia.SelectedIndex = cur_presupData.bD;
            uctbSupHight.tbNumber.Text = Convert.ToString(cur_presupData.H);
            uctbBallDiameter.tbNumber.Text = Convert.ToString(cur_presupData.D);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_presupData.Vx / 1000);
            uctbAndShearKNY.tbNumber.Text = Convert.ToString(cur_presupData.Vy / 1000);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_presupData.Lt);
            // Only isM == 1 enables the shear inputs; any other value is treated as
            // off.
            if (cur_presupData.isM == 1)
            {
                cbHorizontalBending.IsChecked = true;
                uctbAndShearKN.IsEnabled = true;
                uctbAndShearKNY.IsEnabled = true;
                uctbMargins.IsEnabled = true;
            }
            else
            {
                // The edge distance box is left as it is in this branch, since Lt is used with or
                // without horizontal force.
                cbHorizontalBending.IsChecked = false;
                uctbAndShearKN.IsEnabled = false;
                uctbAndShearKNY.IsEnabled = false;
            }
        }

        //当前值保存与目录列表显示

        //保存当前数据
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Reads the controls first so the XML reflects what is on screen; a non-numeric field
            // shows a tip and nothing is saved.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The XML is built only after every control has parsed, so a bad entry leaves the
            // stored case unchanged.
            string xml = cur_presupData.xmlData();
            // Stored under the type key and the name typed in ucDiffsetName.
            dop.SaveGouJian(xml, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        //选择保存的目录内容
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This cast only checks that the click came from a Hyperlink with a NavigateUri.
            // Clicks anywhere else in the grid throw here and are ignored.
            try
            {
                string clickUri = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Takes the row of the first selected cell. If no cell is selected this throws,
                // and the data tip below is shown.
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (entity != null)
                {
                    // The link's URI string names the action. When ClickEvent returns true, the
                    // stored XML of that entry is parsed into a new tensupData and shown under the
                    // entry's name.
                    string sclickType = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    if (dop.ClickEvent(dgSaveData, sclickType, sType, entity, rtbResult) == true)
                    {
                        CalculateData calData = AppContext.GetListX(entity.ID);
                        // A fresh object is built, so any field missing from the stored XML falls
                        // back to the tensupData defaults rather than keeping the previous values.
                        cur_presupData = new tensupData(calData.Conetnts);
                        Display(entity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        #endregion

        #region //计算

        //计算

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // Unchecking the detail box passes issimple = true to the calculation.
                bool issimple = !(bool)cbDetail.IsChecked;
                Commond.MajorClass.NodeRectanglePullsup nr1 = new Commond.MajorClass.NodeRectanglePullsup();
                // The calculation sees the form values only through xmlData, the same XML that is
                // saved.
                result = nr1.calResult(cur_presupData.xmlData(), issimple);
                // Formats the result text into a FlowDocument for rtbResult, and the box is then
                // made read-only.
                System.Windows.Documents.FlowDocument flowdoc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = flowdoc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Converts kN inputs to N, e.g. 100 becomes 100000. The shears are read only when bending
        /// is checked; otherwise the previous values stay in the object.
        /// </summary>
        protected void SaveCurData()
        {
            cur_presupData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_presupData.B = Convert.ToDouble(uctbFloorWeightB.tbNumber.Text);
            cur_presupData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            // SelectedIndex is stored 0-based, and xmlData adds 1 to get the material and bolt
            // numbers.
            cur_presupData.sMat = cbSupOrder.SelectedIndex;
            cur_presupData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_presupData.bMat = cbOrder.SelectedIndex;
            cur_presupData.bD = cbdia.SelectedIndex;
            // Height, ball and bolt edge distance are used with or without horizontal force.
            cur_presupData.H = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            cur_presupData.D = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            cur_presupData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);

            if (cbHorizontalBending.IsChecked.Value)
            {
                // isM is the only record of the checkbox state. Display and both XML methods
                // branch on it.
                cur_presupData.isM = 1;
                cur_presupData.Vx = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
                cur_presupData.Vy = Convert.ToDouble(uctbAndShearKNY.tbNumber.Text) * 1000;
            }
            else
            {
                cur_presupData.isM = 0;
            }
        }
        #endregion

        #region 云端计算书下载
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The controls are not read again here, so the XML comes from cur_presupData as it
            // stands. This SaveGouJian overload takes only the XML and returns the path passed on
            // below.
            string xmlPath = dop.SaveGouJian(cur_presupData.xmlData());
            // result is empty if no calculation has run since the window opened.
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), xmlPath, sType);
        }
        #endregion

        #region //只有支座

        private void cbHorizontalBending_Click(object sender, RoutedEventArgs e)
        {
            IsCbBending();
        }
        /// <summary>
        /// When checked, enables the edge distance and both shear boxes and shows tensup2. When
        /// unchecked, only the shear boxes are disabled and tensup1 is shown. The images load as
        /// resources of the Commond assembly.
        /// </summary>
        private void IsCbBending()
        {
            if (cbHorizontalBending.IsChecked.Value)
            {
                uctbMargins.IsEnabled = true;
                uctbAndShearKN.IsEnabled = true;
                uctbAndShearKNY.IsEnabled = true;
                BitmapImage img1 = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/tensup2.GIF", UriKind.Relative));
                imgPicture.Source = img1;
            }
            else
            {
                uctbAndShearKN.IsEnabled = false;
                uctbAndShearKNY.IsEnabled = false;

                BitmapImage img1 = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/tensup1.GIF", UriKind.Relative));
                imgPicture.Source = img1;
            }
        }
        #endregion

        #region 帮助文档
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Creates the help browser for the given topic; the instance is not kept.
            new CommondWebBrowser("网架矩形平板拉力");
        }
        #endregion
    }
}
