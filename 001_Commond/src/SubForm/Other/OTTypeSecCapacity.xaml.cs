/*
 * Runs a WPF window for a T-section bending capacity calculation, with all inputs held in one
 * tiMData object that Display copies into the controls and SaveCurData copies back. On load, a
 * helper thread sends Load back to the UI dispatcher, and Load starts a BackgroundWorker to fill
 * the saved-case grid, wires the buttons, loads ads and shows the defaults. Calculating serializes
 * TiMData with xmlData, runs Other_tiM.calResult and renders the text into rtbResult. Tension and
 * compression rebar are kept as "NdD" strings in two combo boxes, and each add or delete adjusts a
 * running area total. Clicking a link in the saved-case grid can replace TiMData with a stored
 * case and redisplay it.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Documents;
using System.Threading;
using Commond.Entity;
using Commond.UserContorl;
using Commond.MajorClass.Other;
using System.Windows.Controls;

namespace Commond.SubForm.Other
{
    public partial class OTTypeSecCapacity : Window
    {
        #region 全局变量
        /// <summary>
        /// Shared helper for saving, listing and loading stored cases; every call passes sType
        /// together with the grid and the window.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// 默认
        /// </summary>
        private static string sType = "tiM";

        /// <summary>
        /// The single model between controls and calculation: Display reads it, SaveCurData
        /// overwrites it from the controls, and dgSaveData_Click replaces the whole object with a
        /// stored case.
        /// </summary>
        public tiMData TiMData = new tiMData();

        /// <summary>
        /// Created in Load, so it stays null until Load has run.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Text of the last calculation, kept so llbBook_Click can pass it on; it stays empty until
        /// btnSetionCal_Click succeeds.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Margin that Load applies to the saved-case grid.
        /// </summary>
        Thickness thicknessS = new Thickness(22, 1, 19, 0);
        #endregion
        #region 构造函数
        public OTTypeSecCapacity()
        {
            InitializeComponent();        
        }
        #endregion
        #region 从网络或本地保存数据到数据库
        /// <summary>
        /// 本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // All button, grid and column handling for the local source is delegated to dop.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 获取网络数据并保存到数据库
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);                 
        }
        #endregion
        #region    window加载
        /// <summary>
        /// 子线程开始加载数据
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, not the UI thread.
            dop.LoadLocalData(dgSaveData, sType, this);            
        }
        /// <summary>
        /// 线程结束
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// window加载
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the shared current-project entity before the grid is filled. Parsing
            // CalEnum.Othe's own name gives back that same member, so Type is simply its integer
            // value.
            AppContext.CurrentproEntity.Name = "T形截面受弯承载力";                    
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));     
            // Binds whatever GetData(null) returns after VoluationData converts it; an empty
            // result hides the grid.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread does no work of its own and only hands Load to the UI dispatcher.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start(); 
        }
        private void Start1()
        {
            // Invoke queues Load at Background priority and blocks this thread until Load returns.
            // Load therefore runs on the UI thread after higher-priority work, such as finishing
            // the window load.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        } 
        private void Load()
        {
            // Applied here rather than in Window_Loaded, so the margin changes only once Load
            // runs.
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Starts BackgroundWorker1_DoWork; the completion handler is empty, so nothing runs on
            // the UI thread when loading finishes.
            backgroundWorker1.RunWorkerAsync(); 
            // The handlers are attached when Load runs, not in the constructor.
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            // Loads the ad content into webBrowser1 and Img from AdsUrl.
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // The first Display runs before cbbBeaM_SelectionChanged is attached, which is why
            // Display sets the flange label itself.
            Display(sType);  
            //截面类型下拉列表事件
            cbbBeaM.SelectionChanged+=new SelectionChangedEventHandler(cbbBeaM_SelectionChanged);
            // Ends the helper thread from Window_Loaded, which is still blocked inside
            // Dispatcher.Invoke waiting for this method to return.
            AppContext.tt.Abort();
        }      
        #endregion
        #region   控件显示数据
        /// <summary>
        /// 数据显示
        /// </summary>
        protected void Display(string str)
        {
            // str is either the default sType at startup or the name of a stored case being shown.
            ucDiffsetName.tbNumber.Text = str;
            //计算参数
            uctbStraddle.tbNumber.Text =Convert.ToString(TiMData.b);
            uctbNoseWidth.tbNumber.Text = Convert.ToString(TiMData.h);          
            uctbFlangeW.tbNumber.Text = Convert.ToString(TiMData.bf);
            uctbFlangeH.tbNumber.Text = Convert.ToString(TiMData.hf);
            uctbLFlangH.tbNumber.Text = Convert.ToString(TiMData.hf1);
            uctbCalSpan.tbNumber.Text = Convert.ToString(TiMData.l0);
            uctbGabarit.tbNumber.Text = Convert.ToString(TiMData.sn);
            uctbArea.Text = Convert.ToString(TiMData.area);
            tbArea2.Text = Convert.ToString(TiMData.area1);
            //计算参数选择
            cbbConT.SelectedIndex=TiMData.conT;
            cbbType.SelectedIndex=TiMData.stT;
            cbbType2.SelectedIndex=TiMData.stT1;
            cbbEnV.SelectedIndex=TiMData.enV;
            // Setting this index also raises cbbBeaM_SelectionChanged once the handler is
            // attached. Index 0 selects the first label caption and any other index selects the
            // second.
            cbbBeaM.SelectedIndex = TiMData.beaM;
            cbbMoD.SelectedIndex = TiMData.moD;
            // 净距或翼缘宽
            if(cbbBeaM.SelectedIndex==0)
            { lbCd.Content = "受压翼缘宽(mm)"; }
            else
            { lbCd.Content = "梁肋净距(mm)"; }
            //各项钢筋数据显示       
            this.cbbOrder.Items.Clear();
            // Rebuilds the tension rebar list from the model; it is cleared first so entries never
            // double up.
            foreach (var item in TiMData.stB)
            {
                this.cbbOrder.Items.Add(item.ToString());
            }
            this.cbbOrder2.Items.Clear();
            foreach (var item in TiMData.stB1)
            {
                this.cbbOrder2.Items.Add(item.ToString());
            }         
        }
        #endregion
        #region 方法
        /// <summary>
        /// 计算方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // A parse failure, a missing selection or a calculation error all land in the same
            // catch with one generic tip, and the result box is left unchanged.
            try
            {
                SaveCurData();
                bool isPrn;
                // 结果的判断 
                isPrn = (bool)!cbDetail.IsChecked;
                Other_tiM tiM = new Other_tiM();
                // The calculation sees only the XML form of TiMData, which SaveCurData has just
                // refreshed from the controls.
                result = tiM.calResult(TiMData.xmlData(), isPrn);
                //调用结果显示
                FlowDocument flowDocument = Commond.Entity.usua.res_doc.textcon(result,rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = flowDocument;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                
            }       
        }
        /// <summary>
        /// 保存当前结果
        /// </summary>
        protected void SaveCurData()
        {
            TiMData.b = Convert.ToDouble(uctbStraddle.tbNumber.Text.ToString());
            TiMData.h = Convert.ToDouble(uctbNoseWidth.tbNumber.Text.ToString());
            //截面类型
            TiMData.bf = Convert.ToDouble(uctbFlangeW.tbNumber.Text);
            TiMData.hf = Convert.ToDouble(uctbFlangeH.tbNumber.Text);
            TiMData.hf1 = Convert.ToDouble(uctbLFlangH.tbNumber.Text);
            TiMData.l0 = Convert.ToDouble(uctbCalSpan.tbNumber.Text);
            TiMData.sn = Convert.ToDouble(uctbGabarit.tbNumber.Text);
            TiMData.area = Convert.ToDouble(uctbArea.Text.ToString());
            TiMData.area1 = Convert.ToDouble(tbArea2.Text.ToString());
            TiMData.conT = cbbConT.SelectedIndex;
            // SelectedValue is cast to ComboBoxItem and its Content is read, so a combo box with
            // nothing selected throws here.
            TiMData.conT_s = ((ComboBoxItem)this.cbbConT.SelectedValue).Content.ToString();
            TiMData.enV = cbbEnV.SelectedIndex;
            TiMData.enV_s = ((ComboBoxItem)this.cbbEnV.SelectedValue).Content.ToString();
            TiMData.beaM = cbbBeaM.SelectedIndex;
            TiMData.beaM_s = ((ComboBoxItem)this.cbbBeaM.SelectedValue).Content.ToString();
            TiMData.moD = cbbMoD.SelectedIndex;
            TiMData.moD_s = ((ComboBoxItem)this.cbbMoD.SelectedValue).Content.ToString();
            TiMData.stT = cbbType.SelectedIndex;
            TiMData.stT_s = ((ComboBoxItem)this.cbbType.SelectedValue).Content.ToString();
            TiMData.stT1 = cbbType2.SelectedIndex;
            TiMData.stT1_s = ((ComboBoxItem)this.cbbType2.SelectedValue).Content.ToString();
            //将钢筋放入Li<string>中
            TiMData.stB.Clear();
            // Copies the rebar entries in display order, which is the order Display later restores
            // them in.
            for (int i = 0; i < cbbOrder.Items.Count; i++)
            {
                TiMData.stB.Add(this.cbbOrder.Items[i].ToString());
            }
            TiMData.stB1.Clear();
            for (int i = 0; i < cbbOrder2.Items.Count; i++)
            {
                TiMData.stB1.Add(this.cbbOrder2.Items[i].ToString());
            }
        }
        /// <summary>
        /// 保存构件数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // When parsing fails, nothing is saved.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The XML is stored under sType with the name typed in ucDiffsetName.
            string conData = TiMData.xmlData();
            dop.SaveGouJian(conData, sType, this.ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }        
        #endregion

        #region  数据显示
        /// <summary>
        /// 显示算例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clicks whose source is a Hyperlink with a NavigateUri get past this block;
                // any other click returns silently.
                string linkUri = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // With no selected cell, indexing throws and the stored-case tip is shown.
                CommondEntity Content = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (Content is CommondEntity)
                {
                    string sClick = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The case is reloaded only when ClickEvent returns true for this link. It is
                    // looked up by ID, its Conetnts are parsed into a new tiMData, and Display
                    // shows it under the case's name.
                    if (dop.ClickEvent(dgSaveData, sClick, sType, Content, rtbResult))
                    {
                        CalculateData UseCaseEx = AppContext.GetListX(Content.ID);
                        TiMData = new tiMData(UseCaseEx.Conetnts);
                        Display(Content.Name);
                    }
                }
            }
            catch (System.Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
                return;
            }


        }
        #endregion
        #region 计算书
        /// <summary>
        /// 计算书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        { 
            // Uses TiMData as it stands and does not call SaveCurData first, so edits made since
            // the last calculation or save are not included.
            string conData = dop.SaveGouJian(TiMData.xmlData());
            // Passes the last result, the window caption from label1 and the trimmed case name.
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), conData, sType);       
        }
        #endregion
        #region    钢筋计算
        /// <summary>
        /// 受拉钢筋添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd1_Click(object sender, RoutedEventArgs e)
        {
            //钢筋根数
            int num=1;            
            //钢筋直径
            double d = Convert.ToDouble((this.cbbDir.SelectedValue as ComboBoxItem).Content);
            // The diameter is parsed before this try block. Only the count parse is caught, so a
            // blank count returns early and the list stays unchanged.
            try
            {
                //受拉钢筋根数
                num = Convert.ToInt32(this.uctbGNumber.tbNumber.Text);
            }
            catch
            {
                MessageLanguage.XWShowTips("受拉纵筋根数填的不是整数！");   
                return;
            }            
            //将钢根数填到cbbOrder下拉框
            double are = Math.PI * d * d / 4 * num;
            // Entry format is count, then "d", then diameter. For example, count "3" and diameter
            // 20 gives "3d20" and adds π·20²/4·3 ≈ 942.48 to the area, shown as 942.5.
            this.cbbOrder.Items.Add(this.uctbGNumber.tbNumber.Text+"d"+d.ToString());
            // Always shows the first entry, not the one just added.
            this.cbbOrder.SelectedIndex=0;
            //添加钢筋显示面积
            this.uctbArea.Text = (Convert.ToDouble(this.uctbArea.Text) + are).ToString("0.0");

        }
        /// <summary>
        /// 受拉钢筋删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            //钢筋根数
            int num = 1;
            //钢筋直径
            double d = 1.00;
            // Without a selected entry, nothing changes.
            if (this.cbbOrder.SelectedIndex != -1)
            {
                //获取钢筋名称
                string name= this.cbbOrder.SelectedValue.ToString();
                //分开直径和根数
                string[] str1 = new string[2];
                // "3d20" splits into "3" and "20". The same formula is subtracted, so adding and
                // then deleting an entry restores the total, apart from the one-decimal rounding.
                str1=name.Split('d');
                num = Convert.ToInt32(str1[0]);
                d = Convert.ToDouble(str1[1]);
                //计算面积
                double are = Math.PI * d * d / 4 * num;
                //删除钢筋显示面积
                this.uctbArea.Text = (Convert.ToDouble(this.uctbArea.Text) - are).ToString("0.0");
                // Removes the selected entry and then moves the selection back to the first one.
                this.cbbOrder.Items.RemoveAt(cbbOrder.SelectedIndex);
                this.cbbOrder.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 受压钢筋添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd2_Click(object sender, RoutedEventArgs e)
        {
            //钢筋根数
            int num = 1;
            //钢筋直径
            double d = Convert.ToDouble((this.cbbDir2.SelectedValue as ComboBoxItem).Content);
            // Compression-side copy of btnAdd1_Click, writing to cbbOrder2 and tbArea2.
            try
            {
                //受压钢筋根数
                num = Convert.ToInt32(this.uctbGNumber2.tbNumber.Text);
            }
            catch
            {
                //错误提示框
                MessageLanguage.XWShowTips("受压纵筋根数填的不是整数！");
                return;
            }
            //将钢根数填到cbbOrder2下拉框
            double are = Math.PI * d * d / 4 * num;
            // Same "NdD" format that btnDel2_Click splits on 'd'.
            this.cbbOrder2.Items.Add(this.uctbGNumber2.tbNumber.Text + "d" + d.ToString());
            //cbbOrder2下拉框显示
            this.cbbOrder2.SelectedIndex = 0;
            //添加钢筋显示面积
            this.tbArea2.Text = (Convert.ToDouble(this.tbArea2.Text) + are).ToString("0.0");
        }
        /// <summary>
        /// 受压钢筋删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel2_Click(object sender, RoutedEventArgs e)
        {
            //钢筋根数
            int num = 1;
            //钢筋直径
            double d = 1.00;
            // Compression-side copy of btnDel_Click.
            if (this.cbbOrder2.SelectedIndex != -1)
            {
                //获取钢筋名称
                string name = this.cbbOrder2.SelectedValue.ToString();
                //分开直径和根数
                string[] str1 = new string[2];
                // For example, "2d16" gives 2 bars of diameter 16, and π·16²/4·2 ≈ 402.1 is
                // subtracted from tbArea2.
                str1 = name.Split('d');
                num = Convert.ToInt32(str1[0]);
                d = Convert.ToDouble(str1[1]);
                //计算面积
                double are = Math.PI * d * d / 4 * num;
                //删除钢筋显示面积
                this.tbArea2.Text = (Convert.ToDouble(this.tbArea2.Text) - are).ToString("0.0");
                // The entry is removed only after the area has been adjusted from its text.
                this.cbbOrder2.Items.RemoveAt(cbbOrder2.SelectedIndex);
                this.cbbOrder2.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 截面类型下拉事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbBeaM_SelectionChanged(object sender, SelectionChangedEventArgs e) 
        {
            // Same caption choice that Display makes, kept in step whenever the user changes the
            // section type.
            if (cbbBeaM.SelectedIndex == 0)
            { lbCd.Content = "受压翼缘宽(mm)"; }
            else
            { lbCd.Content = "梁肋净距(mm)"; }
        }
        #endregion

        /// <summary>
        /// Opens a CommondWebBrowser with a fixed argument, whatever the current inputs are.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("桁架杆");
        
        }
        /// <summary>
        /// DragMove lets the window be dragged by a left click anywhere on it.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 允许当前窗口拖动
            this.DragMove();
        }
    }
}
