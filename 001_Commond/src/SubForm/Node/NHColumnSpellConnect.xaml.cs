/*
 * Runs the calculation window for a spliced connection of an H-section column. Window_Loaded
 * records the project name and type in AppContext and fills the saved-case grid. It then starts a
 * short-lived thread that hands Load back to the UI dispatcher, which wires the buttons, starts
 * the background data load, loads the ad panel and shows the current values. Inputs travel from
 * the text boxes and combo boxes through SaveCurData into cur_HColumnSCData, then as XML to
 * NodeNHColumnSpellConnect.calResult, and the result is shown in rtbResult. Saving, listing and
 * picking stored cases all go through the shared DataOperate instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Threading;
using System.ComponentModel;
using Commond;
using Commond.Entity;
using Commond.MajorClass;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// NHColumnSpellConnect.xaml 的交互逻辑
    /// </summary>
    public partial class NHColumnSpellConnect : Window
    {
        /// <summary>
        /// Key passed to every DataOperate call to tell this calculation type's records apart; Load
        /// also shows it as the initial case name.
        /// </summary>
        private static string sType ="zhupinjie";

        /// <summary>
        /// One DataOperate instance serves grid switching, saving and row clicks, so they all act
        /// on the same helper.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Created in Load, not in the constructor, so it is null until Load has run.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        //算例数据对象，保存当前数据
        public HColumnSC cur_HColumnSCData = new HColumnSC();

        //计算结果
        private String result = "";

        /// <summary>
        /// Grid margin applied in Load.
        /// </summary>
        System.Windows.Thickness thicknessS = new Thickness(2, 626, 21, 0);

     

        public NHColumnSpellConnect()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // DataOperate gets both buttons and the two grid columns so it can switch the grid
            // between local and network records.
            dop.BtnLocalClick(btnLocal, btnNet,dgSaveData, sType,this,DownNameColumn,VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet,dgSaveData,sType,this,DownNameColumn,VisitNetColumn);
        }

       
        /// <summary>
        /// Runs on a worker thread and reloads the grid's local records through DataOperate.
        /// </summary>
        void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        /// <summary>
        /// Left empty: nothing happens once the background load finishes.
        /// </summary>
        void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        #region //通用
        /// <summary>
        /// 鼠标左击时，可以拖动窗口
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Name and type are set before GetData is called; if the grid ends up with no items it
            // is hidden.
            AppContext.CurrentproEntity.Name = "H型截面柱的拼接连接";
            // Parsing the name of CalEnum.Node gives back the Node value, which is stored as its
            // integer.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread is kept in AppContext.tt so that Load can reach it at the end.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke runs Load on the UI thread at Background priority, after work of higher
            // priority, and blocks this thread until Load returns.
            App.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            // Handlers are attached here, so the local and network buttons do nothing until Load
            // has run.
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 显示结果
        /// </summary>
        protected void Display(string str)
        {
            // Writes the fields back into the controls, undoing SaveCurData's scaling: v and zn
            // are divided by 1000 and m by 1,000,000, so m = 250000000 shows as 250.
            ucDiffsetName.tbNumber.Text = str;
            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_HColumnSCData.h);
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_HColumnSCData.t);
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_HColumnSCData.yb);
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_HColumnSCData.yt);

            uctbFloorHeight.tbNumber.Text = Convert.ToString(cur_HColumnSCData.hc);
            uctbShearingForce.tbNumber.Text = Convert.ToString(cur_HColumnSCData.v/1000);
            uctbBendingMoment.tbNumber.Text = Convert.ToString(cur_HColumnSCData.m/1000000);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_HColumnSCData.zn/1000);

            // Combo boxes store and restore positions, not values, so the item order of each combo
            // box must not change or saved cases will load wrong choices.
            cbOrder.SelectedIndex = cur_HColumnSCData.cl;
            cbPropertyGradeS.SelectedIndex =cur_HColumnSCData.fx;
            cbDiameterS.SelectedIndex = cur_HColumnSCData.fd;
            cbProcessModeS.SelectedIndex = cur_HColumnSCData.fm;
            cbMontageType.SelectedIndex =cur_HColumnSCData.yp;
            cbPropertyGrade.SelectedIndex = cur_HColumnSCData.yx;
            cbDiameter.SelectedIndex = cur_HColumnSCData.yd;
            cbProcessMode.SelectedIndex = cur_HColumnSCData.ym;
            // Runs last, after cbMontageType is set, so the enabled states and the picture match
            // the loaded montage type.
            IsCbBending();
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
            string xmlstr = cur_HColumnSCData.xmlData();
            // Saves the XML under the name typed in ucDiffsetName.
            dop.SaveGouJian(xmlstr, sType,ucDiffsetName.tbNumber.Text,dgSaveData,this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exits quietly unless the click came from a Hyperlink that has a NavigateUri; a
                // failed cast or a null URI throws and ends up in this catch.
                string url = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception ex)
            {
                return;
            }

           

            try
            {
                // With no selected cell, SelectedCells[0] throws and the outer catch shows the
                // data-error tip.
                CommondEntity cells = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (cells != null)
                {

                    string linkurl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the record loaded by ID and used to
                    // replace the current data; Display then shows the record's own name.
                    if (dop.ClickEvent(dgSaveData, linkurl, sType,cells,rtbResult))
                    {
                        CalculateData data = AppContext.GetListX(cells.ID);
                        cur_HColumnSCData = new HColumnSC(data.Conetnts);
                        Display(cells.Name);
                    }
                    
                }


            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the controls first so the calculation uses what is on screen; a parse
                // error or a calculation error lands in the same catch.
                SaveCurData();

                bool cutt;

                // cutt is true when the detail box is unchecked.
                cutt = !cbDetail.IsChecked.Value;

                NodeNHColumnSpellConnect cpObj = new NodeNHColumnSpellConnect();
                // Stored in the result field so that llbBook_Click can pass it on later; until a
                // calculation runs it stays "".
                result = cpObj.calResult(cur_HColumnSCData.xmlData(), cutt);



                System.Windows.Documents.FlowDocument document = Entity.usua.res_doc.textcon(result, rtbResult);

                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = document;
                rtbResult.IsReadOnly = true;


            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }


        protected void SaveCurData()
        {
            // Reads each control into the data object; forces are multiplied by 1000, or 1,000,000
            // for m, so 150 in the shear box becomes v = 150000.
            cur_HColumnSCData.h = Convert.ToDouble(uctbSectionHeight.tbNumber.Text);
            cur_HColumnSCData.t = Convert.ToDouble(uctbPlateThick.tbNumber.Text);
            cur_HColumnSCData.yb = Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);
            cur_HColumnSCData.yt = Convert.ToDouble(uctbFlangeThick.tbNumber.Text);

            cur_HColumnSCData.hc = Convert.ToDouble(uctbFloorHeight.tbNumber.Text);
            cur_HColumnSCData.v = Convert.ToDouble(uctbShearingForce.tbNumber.Text) * 1000;
            cur_HColumnSCData.m = Convert.ToDouble(uctbBendingMoment.tbNumber.Text) * 1000000;

            cur_HColumnSCData.zn = Convert.ToDouble(uctbAndShearKN.tbNumber.Text)*1000;

            // SelectedIndex is -1 when nothing is selected, and that value is stored as it is.
            cur_HColumnSCData.cl = cbOrder.SelectedIndex;
            cur_HColumnSCData.fx = cbPropertyGradeS.SelectedIndex;
            cur_HColumnSCData.fd = cbDiameterS.SelectedIndex;
            cur_HColumnSCData.fm = cbProcessModeS.SelectedIndex;

            cur_HColumnSCData.yp = cbMontageType.SelectedIndex;
            cur_HColumnSCData.yx = cbPropertyGrade.SelectedIndex;
            cur_HColumnSCData.yd = cbDiameter.SelectedIndex;
            cur_HColumnSCData.ym = cbProcessMode.SelectedIndex;
        }
        #endregion


        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses the SaveGouJian overload that takes only the XML and returns a string, and
            // passes that string on along with the last result.
            string xmlstr = dop.SaveGouJian(cur_HColumnSCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(),ucDiffsetName.tbNumber.Text.Trim(), xmlstr, sType);
        }



        private void IsCbBending()
        {
            // Returns early while cbPropertyGrade is still null, as it can be when a selection
            // event fires before all the window's controls are assigned.
            if (this.cbPropertyGrade == null)
            {
                return;
            }
            // Montage type index 2 disables the other three combo boxes; any other index turns
            // them back on.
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
            // Picks the picture by montage type: index 0 and index 1 each have their own image,
            // and any other index, including 2 and -1, gets the third.
            if (cbMontageType.SelectedIndex == 0)
            {
                System.Windows.Media.Imaging.BitmapImage steelSrc = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/zhupin5.GIF", UriKind.Relative));
                this.imgPicture.Source = steelSrc;
            }
            else if (cbMontageType.SelectedIndex == 1)
            {
                System.Windows.Media.Imaging.BitmapImage steelSrc = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/zhupin3.GIF", UriKind.Relative));
                this.imgPicture.Source = steelSrc;
            }
            else
            {
                System.Windows.Media.Imaging.BitmapImage steelSrc = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/zhupin1.GIF", UriKind.Relative));
                this.imgPicture.Source = steelSrc;
            }
        }

        private void cbdia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shared handler for selection changes; it keeps the enabled states and the picture in
            // step with the montage type.
            IsCbBending();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The handler only constructs the browser window with this title and does not keep the
            // instance.
            CommondWebBrowser cb = new CommondWebBrowser("H型钢柱拼接");
        }
    }
}
