/*
 * A WPF window for H-section girder splice connections. It loads earlier cases into a grid, edits
 * the current case through text boxes and combo boxes, saves it, and shows a calculation report.
 * On load, a helper thread passes Load to the UI dispatcher. Load then wires the buttons, starts a
 * background load of local records and fills the controls through Display. SaveCurData and Display
 * convert the shared cur_HSectionGSCData object to and from the on-screen values, scaling forces
 * and moments. The save, calculate and manual actions all serialize that object to XML.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Commond.MajorClass;
using Commond.Entity;
using System.ComponentModel;
using Commond.UserContorl;

namespace Commond.SubForm.Node
{
    public partial class NHSectionGirderSpliceC : System.Windows.Window
    {
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Record-type key passed to every DataOperate call and to LlbBookClick; Load also shows it
        /// as the initial case name.
        /// </summary>
        private static string sType = "pinjie";

        DataOperate dop = new DataOperate();// 操作数据库方法
        /// <summary>
        /// The case being edited. SaveCurData writes it, Display reads it, and dgSaveData_Click
        /// replaces it when a stored case is opened.
        /// </summary>
        public NHSectionGSCData cur_HSectionGSCData = new NHSectionGSCData();

        /// <summary>
        /// Text of the last successful calculation; it stays empty until one runs and is reused by
        /// llbBook_Click.
        /// </summary>
        string result = "";

        System.Windows.Thickness thicknessS = new System.Windows.Thickness(4, 1, 19, 0);

        public NHSectionGirderSpliceC()
        {
            InitializeComponent();
        }

        #region 本地数据
        //本地数据
        private void btnLocal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        #endregion

        #region 显示网络连接数据
        //显示网络连接数据
        private void btnNet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        #endregion

        /// <summary>
        /// Runs on the worker started in Load and fills dgSaveData with the local records of type
        /// sType.
        /// </summary>
        void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// DragMove lets the user move the window by dragging it with the left button held down.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        //窗体加载
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "H型截面梁的拼接连接";
            // Stores the integer value of CalEnum.Node, obtained by parsing the member's own name
            // back into the enum.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty list hides the grid rather than showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }
            // This thread only marshals Load onto the UI dispatcher, so the rest of the setup runs
            // after the window's own loading work.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke is synchronous at Background priority, so this thread waits until Load has
            // finished on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new System.Windows.RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new System.Windows.RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows sType as the case name together with the default values of
            // cur_HSectionGSCData.
            Display(sType);
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 加载显示方法
        /// </summary>
        protected void Display(string str)
        {

            ucDiffsetName.tbNumber.Text = str;
            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.h);
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.t);
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.yb);
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.yt);
            uctbFloorHeight.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.l0);
            // These divisions reverse the scaling in SaveCurData; for example, a stored v of
            // 150000 shows as 150 and a stored m of 2500000 shows as 2.5.
            uctbShearingForce.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.v / 1000f);
            uctbBendingMoment.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.m / 1000000f);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_HSectionGSCData.mh / 1000000f);
            // Combo selections are stored as raw indices and restored unchanged.
            cbOrder.SelectedIndex = cur_HSectionGSCData.cl;
            cbMontageType.SelectedIndex = cur_HSectionGSCData.yp;
            cbPropertyGrade.SelectedIndex = cur_HSectionGSCData.yx;
            cbDiameter.SelectedIndex = cur_HSectionGSCData.yd;
            cbProcessMode.SelectedIndex = cur_HSectionGSCData.ym;
            cbMontageTypeS.SelectedIndex = cur_HSectionGSCData.fp;
            cbPropertyGradeS.SelectedIndex = cur_HSectionGSCData.fx;
            cbDiameterS.SelectedIndex = cur_HSectionGSCData.fd;
            cbProcessModeS.SelectedIndex = cur_HSectionGSCData.fm;
            // Runs after all indices are set, so control enabling and the picture match the loaded
            // case.
            IsCbBending();
        }
        //保存当前数据

        private void btnSetionSave_Click(object sender, System.Windows.RoutedEventArgs e)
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
            string xml = cur_HSectionGSCData.xmlData();
            dop.SaveGouJian(xml, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }


        private void dgSaveData_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Clicks whose source is not a Hyperlink with a URI throw here, and the handler
                // returns silently. Only link clicks in the grid go further.
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString != "")
                {
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Throws when no cell is selected; the outer catch then shows the data-error tip.
                CommondEntity selectedItem = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (selectedItem != null)
                {
                    string sign = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when DataOperate accepts the link action is the stored content for this
                    // ID parsed into a fresh data object and shown under the record's name.
                    if (dop.ClickEvent(dgSaveData, sign, sType, selectedItem, rtbResult))
                    {
                        CalculateData entiy = AppContext.GetListX(selectedItem.ID);
                        cur_HSectionGSCData = new NHSectionGSCData(entiy.Conetnts);
                        Display(selectedItem.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        private void btnSetionCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                SaveCurData();

                // The flag passed to calResult is the inverse of the checkbox state. Value throws
                // if IsChecked is null.
                bool blDetail = !cbDetail.IsChecked.Value;
                NodeNHSectionGirderSpliceC nhss = new NodeNHSectionGirderSpliceC();
                // The calculator works from the XML form of the freshly read inputs. If it throws,
                // result keeps its previous text.
                result = nhss.calResult(cur_HSectionGSCData.xmlData(), blDetail);
                // Converts the result text into a FlowDocument for the read-only result box.
                FlowDocument show = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = show;
                rtbResult.IsReadOnly = true;


            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// 保存当前数据
        /// </summary>
        protected void SaveCurData()
        {
            cur_HSectionGSCData.h = Convert.ToDouble(uctbSectionHeight.tbNumber.Text);
            cur_HSectionGSCData.t = Convert.ToDouble(uctbPlateThick.tbNumber.Text);
            cur_HSectionGSCData.yb = Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);
            cur_HSectionGSCData.yt = Convert.ToDouble(uctbFlangeThick.tbNumber.Text);
            cur_HSectionGSCData.l0 = Convert.ToDouble(uctbFloorHeight.tbNumber.Text);
            cur_HSectionGSCData.cl = cbOrder.SelectedIndex;
            // Entered values are scaled by 1000 for v and by 1000000 for m and mh; for example, an
            // entry of 2.5 for m is stored as 2500000.
            cur_HSectionGSCData.v = Convert.ToDouble(uctbShearingForce.tbNumber.Text) * 1000;
            cur_HSectionGSCData.m = Convert.ToDouble(uctbBendingMoment.tbNumber.Text) * 1000000;
            cur_HSectionGSCData.mh = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000000;
            cur_HSectionGSCData.fp = cbMontageTypeS.SelectedIndex;
            cur_HSectionGSCData.fx = cbPropertyGradeS.SelectedIndex;
            cur_HSectionGSCData.fd = cbDiameterS.SelectedIndex;
            cur_HSectionGSCData.fm = cbProcessModeS.SelectedIndex;
            cur_HSectionGSCData.yp = cbMontageType.SelectedIndex;
            cur_HSectionGSCData.yx = cbPropertyGrade.SelectedIndex;
            cur_HSectionGSCData.yd = cbDiameter.SelectedIndex;
            cur_HSectionGSCData.ym = cbProcessMode.SelectedIndex;
        }
        #region 连接到设计手册

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses cur_HSectionGSCData as last read or loaded, not the text boxes' current
            // contents, together with the last calculation result.
            string xml = dop.SaveGouJian(cur_HSectionGSCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), xml, sType);
        }
        //构建图片
        private void IsCbBending()
        {
            // Guards against selection events that arrive while the named controls are not yet
            // assigned, such as those raised during InitializeComponent.
            if (cbPropertyGrade == null)
            {
                return;
            }
            // Index 2 of cbMontageType disables the grade, diameter and process combo boxes. Any
            // other index enables them again.
            if (cbMontageType.SelectedIndex == 2)
            {
                cbPropertyGrade.IsEnabled = false;
                cbDiameter.IsEnabled = false;
                cbProcessMode.IsEnabled = false;
            }
            else
            {
                cbPropertyGrade.IsEnabled = true;
                cbDiameter.IsEnabled = true;
                cbProcessMode.IsEnabled = true;
            }
            //拼接图片
            BitmapImage bm;
            // The picture comes from a 3×2 table keyed by the two montage-type indices. For
            // example, indices 1 and 0 select liangpin4 and 0 and 1 select liangpin5. Any first
            // index other than 0 or 1, including -1, falls to the last branch.
            if (cbMontageType.SelectedIndex == 0)
            {
                if (cbMontageTypeS.SelectedIndex == 0)
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin6.GIF", UriKind.Relative));
                }
                else
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin5.GIF", UriKind.Relative));
                }
            }
            else if (cbMontageType.SelectedIndex == 1)
            {
                if (cbMontageTypeS.SelectedIndex == 0)
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin4.GIF", UriKind.Relative));
                }
                else
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin3.GIF", UriKind.Relative));
                }
            }
            else
            {
                if (cbMontageTypeS.SelectedIndex == 0)
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin2.GIF", UriKind.Relative));
                }
                else
                {
                    bm = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/liangpin1.GIF", UriKind.Relative));
                }
            }
            imgPicture.Source = bm;
        }
        private void cbdia_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Shared selection handler that re-evaluates enabling and the picture after a combo
            // box change.
            IsCbBending();
        }

        private void cbMontageTypeS_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            IsCbBending();
        }

        private void linkLabel1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The browser window is created with this title, and no reference to it is kept.
            CommondWebBrowser cwb = new CommondWebBrowser("H型钢梁拼接");
        }
        #endregion

        private void grid2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }
    }
}
