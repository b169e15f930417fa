/*
 * A WPF window for one node-region calculation case that moves data between its input controls and
 * the shared object cur_sectionCGAData. Display copies that object into the controls and
 * SaveCurData copies it back. The xmlData text built from it is either saved through dop or passed
 * to NodeSectionConcreteGirderA.calResult. The result text is shown in rtbResult and kept in
 * result for llbBook_Click. On load, a helper thread hands Load to the UI dispatcher, which starts
 * the background worker, wires the two data buttons and shows the defaults. Shield enables or
 * disables control groups according to the node position index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.Entity;
using Commond.UserContorl;

using Commond.MajorClass;
using System.Data;
using System.ComponentModel;
using System.Threading;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace Commond.SubForm.Node

{
    public partial class NSectionConcreteGirderArea : Window

    {
		
		 #region 全局定义
        /// <summary>
        /// Created and started in Load. Its DoWork fills dgSaveData through dop.LoadLocalData.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Shared helper for switching data views, saving and grid clicks. Every call here passes
        /// sType together with this window and its grid.
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// The single source that Display reads and that xmlData serializes. A case opened from the
        /// grid replaces it with a new instance.
        /// </summary>
        public SectionConcreteGirderArea cur_sectionCGAData = new SectionConcreteGirderArea();
        /// <summary>
        /// Text of the last successful calculation, empty until btnSetionCal_Click succeeds.
        /// llbBook_Click passes whatever it holds at that moment.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Category key passed to every dop call. Load also passes it to Display, so it appears as
        /// the initial case name.
        /// </summary>
        static string sType = "xinggangjiedian";
        /// <summary>
        /// Margin applied to dgSaveData in Load.
        /// </summary>
        private System.Windows.Thickness thicknessS = new System.Windows.Thickness(3, 0, 18, 0);

        public NSectionConcreteGirderArea()
        {
            InitializeComponent();
        }

        //点击个人数据
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Hands both buttons, the grid and the two columns to dop, which decides what each
            // shows after the switch.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType ,this ,DownNameColumn,VisitNetColumn);
        }

        //点击公共数据
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
           

            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType , this , DownNameColumn,VisitNetColumn);
        }

        //获取本地数据
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread started by RunWorkerAsync in Load.
            dop.LoadLocalData(dgSaveData,sType,this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// DragMove needs the left button held down, which this handler guarantees, so the window
        /// can be dragged from any unhandled left press.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion

        #region 构建方法

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The shared project entity gets this window's name and type before any of the
            // AppContext data calls below run.
            AppContext.CurrentproEntity.Name = "型钢混凝土柱钢梁框架节点区";
            // Parsing CalEnum.Node's own name gives back CalEnum.Node, so Type receives that
            // member's underlying integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));

            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty grid is hidden rather than shown with no rows.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread does no work of its own. It only queues Load on the UI dispatcher, so
            // Load runs after the window's higher-priority loading work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks this helper thread until Load has finished on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            this.dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // Starts DoWork, so local data loading begins only after Load has run.
            backgroundWorker1.RunWorkerAsync();
            // The click handlers are attached here in code, so the buttons do nothing until Load
            // has run.
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);


            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
			
			// At this point cur_sectionCGAData is still the default instance, so the controls show
			// its default field values with sType as the name.
			Display(sType);
            AppContext.tt.Abort();
        }

        /// <summary>
        /// Writes every field into its control: combo box fields as SelectedIndex, numbers through
        /// Convert.ToString. It then calls Shield, so enabled states match the node position even
        /// when setting cbNodePositon.SelectedIndex did not change it and no SelectionChanged
        /// fired.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str; //方案名
            cbHSteelMaterial.SelectedIndex = cur_sectionCGAData.cl; //型钢强度
            cbSupConcreteLevel.SelectedIndex = cur_sectionCGAData.hd;//混凝土强度等级
            cbNodePositon.SelectedIndex = cur_sectionCGAData.wz;//节点区位置 kk
            uctbFloorHeight.tbNumber.Text = Convert.ToString(cur_sectionCGAData.cg);//层高 kk    

            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Yh); //梁截面高度h(mm) kk
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Yt);  //腹板厚度t kk
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Yyb);//yyb翼缘宽度bf(mm)
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Yyt);//翼缘厚度tf kk
            //梁截面高度hb2(mm) kk 左梁
            uctbSectionHeightL.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Lh);
            uctbPlateThickL.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Lt);//腹板厚度tb2 kk
            uctbFlangeWeightL.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Lyb);//b2bf2 kk
            uctbFlangeThickL.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Lyt);//翼缘厚度tf2kk 

            uctBtruncatedCylinderW.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Szb);
            uctBtruncatedCylinderH.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Szh);

            cutbSteelSectionH.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Sh);//型钢截面高度hs
            cutbSteelPlateTick.tbNumber.Text = Convert.ToString(cur_sectionCGAData.St);//腹板厚度ts
            cutbSteelFlangeW.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Syb);//型钢翼缘宽度
            cutbSteelFlangeT.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Syt);//型钢翼缘厚度

            // Sk and Xk are the direction indexes for the left and right steel groups; SaveCurData
            // reads them back the same way.
            cbBendDirection.SelectedIndex = cur_sectionCGAData.Sk; //型钢左方向
            //右边
            uctBtruncatedCylinderWX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xzb);
            uctBtruncatedCylinderHX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xzh);

            cutbSteelSectionHX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xh);//型钢截面高度hs
            cutbSteelPlateTickX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xt);//腹板厚度ts
            cutbSteelFlangeWX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xyb);//型钢翼缘宽度
            cutbSteelFlangeTX.tbNumber.Text = Convert.ToString(cur_sectionCGAData.Xyt);//型钢翼缘厚度
            cbBendDirectionX.SelectedIndex = cur_sectionCGAData.Xk; //型钢右方向

            Shield();

        }
		
		 /// <summary>
		 /// Maps the node position index to enabled states. Indexes 0 and 1 enable both the left
		 /// beam (…L) group and the truncated/steel (uctBtruncated…, cutbSteel…, cbBendDirection)
		 /// group. Index 2 disables only the left beam group, 3 and 4 disable only the steel group,
		 /// and 5 disables both. Any other index, such as -1, leaves states unchanged. Example:
		 /// index 3 enables uctbSectionHeightL and disables cutbSteelSectionH. Right-side X
		 /// controls and the main beam controls are never touched.
		 /// </summary>
		 private void Shield()
        {

            if (cbNodePositon.SelectedIndex == 0 || cbNodePositon.SelectedIndex == 1)
            {

                uctbSectionHeightL.IsEnabled = true;
                uctbPlateThickL.IsEnabled = true;
                uctbFlangeWeightL.IsEnabled = true;
                uctbFlangeThickL.IsEnabled = true;

                uctBtruncatedCylinderW.IsEnabled = true;
                uctBtruncatedCylinderH.IsEnabled = true;

                cutbSteelSectionH.IsEnabled = true;
                cutbSteelPlateTick.IsEnabled = true;
                cutbSteelFlangeW.IsEnabled = true;
                cutbSteelFlangeT.IsEnabled = true;
                cbBendDirection.IsEnabled = true;


            }
            if (cbNodePositon.SelectedIndex == 2)
            {
                uctbSectionHeightL.IsEnabled = false;
                uctbPlateThickL.IsEnabled = false;
                uctbFlangeWeightL.IsEnabled = false;
                uctbFlangeThickL.IsEnabled = false;

                uctBtruncatedCylinderW.IsEnabled = true;
                uctBtruncatedCylinderH.IsEnabled = true;

                cutbSteelSectionH.IsEnabled = true;
                cutbSteelPlateTick.IsEnabled = true;
                cutbSteelFlangeW.IsEnabled = true;
                cutbSteelFlangeT.IsEnabled = true;
                cbBendDirection.IsEnabled = true;



            }
            if (cbNodePositon.SelectedIndex == 3)
            {
                uctbSectionHeightL.IsEnabled = true;
                uctbPlateThickL.IsEnabled = true;
                uctbFlangeWeightL.IsEnabled = true;
                uctbFlangeThickL.IsEnabled = true;

                uctBtruncatedCylinderW.IsEnabled = false;
                uctBtruncatedCylinderH.IsEnabled = false;

                cutbSteelSectionH.IsEnabled = false;
                cutbSteelPlateTick.IsEnabled = false;
                cutbSteelFlangeW.IsEnabled = false;
                cutbSteelFlangeT.IsEnabled = false;
                cbBendDirection.IsEnabled = false;



            }

            if (cbNodePositon.SelectedIndex == 4)
            {
                uctbSectionHeightL.IsEnabled = true;
                uctbPlateThickL.IsEnabled = true;
                uctbFlangeWeightL.IsEnabled = true;
                uctbFlangeThickL.IsEnabled = true;

                uctBtruncatedCylinderW.IsEnabled = false;
                uctBtruncatedCylinderH.IsEnabled = false;

                cutbSteelSectionH.IsEnabled = false;
                cutbSteelPlateTick.IsEnabled = false;
                cutbSteelFlangeW.IsEnabled = false;
                cutbSteelFlangeT.IsEnabled = false;
                cbBendDirection.IsEnabled = false;


            }

            if (cbNodePositon.SelectedIndex == 5)
            {
                
                uctbSectionHeightL.IsEnabled = false;
                uctbPlateThickL.IsEnabled = false;
                uctbFlangeWeightL.IsEnabled = false;
                uctbFlangeThickL.IsEnabled = false;

                uctBtruncatedCylinderW.IsEnabled = false;
                uctBtruncatedCylinderH.IsEnabled = false;
                
                cutbSteelSectionH.IsEnabled = false;
                cutbSteelPlateTick.IsEnabled = false;
                cutbSteelFlangeW.IsEnabled = false;
                cutbSteelFlangeT.IsEnabled = false;
                cbBendDirection.IsEnabled = false;

            }
            

        }
		
		/// <summary>
		/// The controls are captured into the data object first, so the saved XML matches what the
		/// user sees. A parse failure in SaveCurData shows a tip and nothing is saved.
		/// </summary>
		private void btnSetionSave_Click(object sender, RoutedEventArgs e) {
            // SaveCurData assigns fields in order. If one conversion fails, the fields before it
            // already hold the new values, but nothing is serialized or saved.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string calData = cur_sectionCGAData.xmlData();
            // Saves the serialized case under the name typed in ucDiffsetName. dop receives the
            // grid so it can refresh the listed cases.
            dop.SaveGouJian(calData, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
		
		/// <summary>
		/// Handles hyperlink clicks inside the grid rows.
		/// </summary>
		private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // A probe only: the comparison has an empty body. Any click whose source is not a
            // Hyperlink with a NavigateUri throws here and leaves silently.
            try
            {
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "")
                { }
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // SelectedCells[0] throws when no cell is selected. The catch below then shows the
                // data-error tip.
                CommondEntity curEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (curEntity != null)
                {
                    // The link's URI text names the action that dop.ClickEvent performs.
                    string name = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;

                    // The stored case is reloaded only when ClickEvent returns true.
                    if (dop.ClickEvent(dgSaveData, name, sType, curEntity, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(curEntity.ID);
                        // The stored contents for this ID are parsed into a fresh object. Display
                        // then shows it under the entity's name and reapplies Shield.
                        cur_sectionCGAData = new SectionConcreteGirderArea(cd.Conetnts);
                        Display(curEntity.Name);
                    }

                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }

        }

        /// <summary>
        /// Any exception, whether from parsing, the calculation or building the document, shows the
        /// same tip. Then result and rtbResult keep their previous contents.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the controls first, so the calculation uses exactly what is on screen,
                // including disabled controls, whose text must still parse.
                SaveCurData();
                NodeSectionConcreteGirderA gjCG = new NodeSectionConcreteGirderA();
                result = gjCG.calResult(cur_sectionCGAData.xmlData());
                // textcon turns the plain result text into a FlowDocument for rtbResult.
                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()//保存界面数据
        {
            cur_sectionCGAData.cl = cbHSteelMaterial.SelectedIndex; //型钢强度
            cur_sectionCGAData.hd = cbSupConcreteLevel.SelectedIndex;//混凝土强度等级
            cur_sectionCGAData.wz = cbNodePositon.SelectedIndex;//节点区位置 kk
            cur_sectionCGAData.cg = Convert.ToDouble(uctbFloorHeight.tbNumber.Text);//层高 kk    

            cur_sectionCGAData.Yh = Convert.ToDouble(uctbSectionHeight.tbNumber.Text); //梁截面高度h(mm) kk
            cur_sectionCGAData.Yt = Convert.ToDouble(uctbPlateThick.tbNumber.Text);  //腹板厚度t kk
            cur_sectionCGAData.Yyb = Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);//yyb翼缘宽度bf(mm)
            cur_sectionCGAData.Yyt = Convert.ToDouble(uctbFlangeThick.tbNumber.Text);//翼缘厚度tf kk
            //梁截面高度hb2(mm) kk 左梁
            cur_sectionCGAData.Lh = Convert.ToDouble(uctbSectionHeightL.tbNumber.Text);
            cur_sectionCGAData.Lt = Convert.ToDouble(uctbPlateThickL.tbNumber.Text);//腹板厚度tb2 kk
            cur_sectionCGAData.Lyb = Convert.ToDouble(uctbFlangeWeightL.tbNumber.Text);//b2bf2 kk
            cur_sectionCGAData.Lyt = Convert.ToDouble(uctbFlangeThickL.tbNumber.Text);//翼缘厚度tf2kk 

            cur_sectionCGAData.Szb = Convert.ToDouble(uctBtruncatedCylinderW.tbNumber.Text);
            cur_sectionCGAData.Szh = Convert.ToDouble(uctBtruncatedCylinderH.tbNumber.Text);

            cur_sectionCGAData.Sh = Convert.ToDouble(cutbSteelSectionH.tbNumber.Text);//型钢截面高度hs
            cur_sectionCGAData.St = Convert.ToDouble(cutbSteelPlateTick.tbNumber.Text);//腹板厚度ts
            cur_sectionCGAData.Syb = Convert.ToDouble(cutbSteelFlangeW.tbNumber.Text);//型钢翼缘宽度
            cur_sectionCGAData.Syt = Convert.ToDouble(cutbSteelFlangeT.tbNumber.Text);//型钢翼缘厚度

            cur_sectionCGAData.Sk = cbBendDirection.SelectedIndex; //型钢左方向
            //右边
            cur_sectionCGAData.Xzb = Convert.ToDouble(uctBtruncatedCylinderWX.tbNumber.Text);
            cur_sectionCGAData.Xzh = Convert.ToDouble(uctBtruncatedCylinderHX.tbNumber.Text);

            cur_sectionCGAData.Xh = Convert.ToDouble(cutbSteelSectionHX.tbNumber.Text);//型钢截面高度hs
            cur_sectionCGAData.Xt = Convert.ToDouble(cutbSteelPlateTickX.tbNumber.Text);//腹板厚度ts
            cur_sectionCGAData.Xyb = Convert.ToDouble(cutbSteelFlangeWX.tbNumber.Text);//型钢翼缘宽度
            cur_sectionCGAData.Xyt = Convert.ToDouble(cutbSteelFlangeTX.tbNumber.Text);//型钢翼缘厚度
            cur_sectionCGAData.Xk = cbBendDirectionX.SelectedIndex; //型钢右方向


        }
        /// <summary>
        /// 执行计算书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes cur_sectionCGAData as it stands without reading the controls. Edits made
            // since the last save, calculation or case load are not included.
            string dataSave = dop.SaveGouJian(cur_sectionCGAData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), dataSave,sType);
        }
     

       
        private void cbNodePositon_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire during InitializeComponent before later controls exist.
            // While uctbSectionHeightL is still null, Shield is skipped.
            if (uctbSectionHeightL == null) return;
            this.Shield();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("型钢混凝土柱钢梁框架");
        }
		
		  #endregion
    }
}
