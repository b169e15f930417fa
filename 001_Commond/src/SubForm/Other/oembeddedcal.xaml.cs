/*
 * Runs an embedded-part calculation window. Inputs typed in kN and kN·m go into an embedData
 * object in N and N·mm. That object is serialized to XML, both for the Other_embed calculation and
 * for saving cases through DataOperate, and saved cases are parsed back from XML and shown again.
 * Window_Loaded starts a thread that marshals Load onto the dispatcher; Load fills the inputs from
 * the default embedData, loads local data on a BackgroundWorker and wires the local and network
 * buttons. The size button searches anchor-bar counts and spacings with ymj or lmj and writes the
 * first layout that passes back into the text boxes.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Threading;
using Commond.Entity;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.MajorClass.Other;
using System.Windows.Threading;
using System.Xml;
using System.IO;
using System.ComponentModel;


namespace Commond.SubForm.Other
{
    /// <summary>
    /// OEmbeddedCal.xaml 的交互逻辑
    /// </summary>
    public partial class OEmbeddedCal : Window
    {
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Passed as the type key to every DataOperate and AppContext call, and used by Load as the
        /// initial case name shown in ucDiffsetName.
        /// </summary>
        static private string sType = "embed";
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Holds forces in N and the moment in N·mm; savecurData and Display convert to and from
        /// the kN and kN·m shown in the text boxes. It is replaced whenever a saved case is opened
        /// from the grid.
        /// </summary>
        public embedData embedData = new embedData();
        /// <summary>
        /// Last calculation text; llbBook_Click passes it on, so it stays empty until
        /// btnSetionCal_Click succeeds at least once.
        /// </summary>
        string result = "";


        public OEmbeddedCal()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //加载单位
            AppContext.CurrentproEntity.Name = "预埋件计算";
            // Parsing the enum member's own name yields that member, so Type ends up as the
            // integer value of CalEnum.Othe.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved or downloaded cases the grid is hidden rather than shown empty.
            if (dgSaveData.Items.Count <= 0) { dgSaveData.Visibility = System.Windows.Visibility.Hidden; }
            // The new thread only dispatches Load back to the UI thread, so Load's control access
            // happens on the thread that owns the controls.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();

            
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load has finished; Background priority lets
            // higher-priority dispatcher work queued for the window run first.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            // On first load embedData still holds the parameterless-constructor defaults, and the
            // case name box is set to "embed".
            Display(sType);
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork +=new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted+=new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // DoWork runs on a thread-pool thread; the completion handler does nothing, so no
            // follow-up runs when local loading ends.
            backgroundWorker1.RunWorkerAsync();
            // Because these handlers are attached here, clicks on the two buttons have no effect
            // until Load has run.
            btnNet.Click +=new RoutedEventHandler(btnNet_Click);
            btnLocal.Click +=new RoutedEventHandler(btnLocal_Click);
            //加载广告栏
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, Img);
            AppContext.tt.Abort();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
           dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this,DownNameColumn,VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this,DownNameColumn,VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes embedData as it stands after the last calculation, save or opened case;
            // text-box edits made since then are not included because savecurData is not called
            // here.
            string Names = dop.SaveGouJian(this.embedData.xmlData());
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(),Names,sType);
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Copying the boxes first makes the XML match what is on screen. A parse failure
                // throws before any calculation, so the previous result stays visible.
                savecurData();
                Other_embed pob = new Other_embed();
                // The checkbox means "detailed process", so its negation is passed as the brief
                // flag. A conversion failure in the inputs leaves the previous result shown.
                result = pob.calResult(embedData.xmlData(), (bool)!cbDetail.IsChecked); FlowDocument fd = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd; rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                // Any exception, whether from parsing the inputs or from the calculation itself,
                // ends up in this one generic message.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Copies the text boxes into embedData, multiplying forces by 1000 and the moment by
        /// 1,000,000: N of -80 becomes -80000 and M of 60 becomes 60000000. Fields are assigned in
        /// order, so a FormatException partway through leaves the earlier fields already updated.
        /// The two counts go through Convert.ToInt32, so text such as "3.5" throws. An empty combo
        /// selection throws when its item is cast; callers catch this.
        /// </summary>
        protected void savecurData()
        {
            this.embedData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            this.embedData.V = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
            this.embedData.M = Convert.ToDouble(uctbAndShearKNY.tbNumber.Text) * 1000000;
            this.embedData.h = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            this.embedData.b = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            this.embedData.h1 = Convert.ToDouble(uctbMargins.tbNumber.Text);
            this.embedData.b1 = Convert.ToDouble(uctbColumnsD.tbNumber.Text);
            this.embedData.j = Convert.ToInt32(uctbBallDiameter.tbNumber.Text);
            this.embedData.i = Convert.ToInt32(uctbFloorWeightB.tbNumber.Text);
            this.embedData.Dia = cbdia.SelectedIndex;
            this.embedData.Cmat = cbSupConcreteOrder.SelectedIndex;
            this.embedData.D_s = ((ComboBoxItem)cbdia.SelectedValue).Content.ToString();
            this.embedData.C_s = ((ComboBoxItem)cbSupConcreteOrder.SelectedValue).Content.ToString();
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                savecurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Reached only when every input parsed, so a save never stores a half-updated case.
            string data = this.embedData.xmlData();
            dop.SaveGouJian(data, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
            
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only checks that the click came from a Hyperlink with a NavigateUri; clicks
                // anywhere else in the grid return here silently.
                string uri = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                CommondEntity a = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (a != null)
                {
                    string Clic = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // When DataOperate handles the link and returns true, the case is fetched by
                    // ID, its XML is parsed into a fresh embedData, and the inputs are shown under
                    // the case's name.
                    if( dop.ClickEvent(dgSaveData, Clic, sType, a,rtbResult))
                    {
                        CalculateData t = AppContext.GetListX(a.ID);
                        // The XML constructor sets no defaults, so any element missing from the
                        // stored XML leaves that field at 0. D_s and C_s stay null until
                        // savecurData runs again.
                        this.embedData = new embedData(t.Conetnts);
                        Display(a.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        /// <summary>
        /// Reverses savecurData's scaling, so M = 60000000 shows as 60. The combo boxes are set by
        /// index from Dia and Cmat.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
	        uctbReactionN.tbNumber.Text =Convert.ToString(this.embedData.N / 1000);
	        uctbAndShearKN.tbNumber.Text =Convert.ToString( this.embedData.V / 1000);
	        uctbAndShearKNY.tbNumber.Text =Convert.ToString( this.embedData.M / 1000000);
	        uctbSupHight.tbNumber.Text =Convert.ToString(this.embedData.h);
	        uctbFloorLongL.tbNumber.Text =Convert.ToString(this.embedData.b);
	        uctbBallDiameter.tbNumber.Text =Convert.ToString(this.embedData.j);
	        uctbFloorWeightB.tbNumber.Text =Convert.ToString(this.embedData.i);
	        uctbMargins.tbNumber.Text =Convert.ToString(this.embedData.h1);
	        uctbColumnsD.tbNumber.Text =Convert.ToString(this.embedData.b1);
            cbdia.SelectedIndex = this.embedData.Dia;
            cbSupConcreteOrder.SelectedIndex = this.embedData.Cmat;

        }

        /// <summary>
        /// A negative entered N sends its magnitude in N to ymj; a zero or positive N goes to lmj
        /// unchanged. Both get M in N·mm and V in N. A successful search only rewrites the text
        /// boxes; embedData changes after savecurData runs through a later calculate or save.
        /// </summary>
        private void btnAdEmbSize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Convert.ToDouble(uctbReactionN.tbNumber.Text) < 0)
                {
                    if (ymj(Convert.ToDouble(uctbAndShearKNY.tbNumber.Text) * 1000000, -Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000, Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000, this.cbSupConcreteOrder.SelectedIndex) == 0)
                    {
                        MessageLanguage.XWShowError("锚筋不满足！");
                        return;
                    }

                }
                else
                {
                    if (lmj(Convert.ToDouble(uctbAndShearKNY.tbNumber.Text) * 1000000, Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000, Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000, this.cbSupConcreteOrder.SelectedIndex) == 0)
                    {
                        MessageLanguage.XWShowError("锚筋不满足！");
                        return;
                    }

                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Callers apply the minimum of 6 afterwards.
        /// </summary>
        protected int fun2(double t)
        {
            // Rounds up to an even step (for example 0.6 * 14 = 8.4 gives 10, and 0.6 * 16 = 9.6
            // gives 10). Callers use it for the anchor plate thickness term.
            int dIs = (int)(t + 1.999) / 2 * 2;
            return dIs;
        }

        /// <summary>
        /// Rounds to the nearest integer and then up to the next multiple of 5. For example, 28 has
        /// remainder 8 and becomes 30, 22 becomes 25, and 20 and 25 stay as they are. ymj and lmj
        /// use it for their starting edge distances and spacings.
        /// </summary>
        protected double fun5(double x)
        {
            x = Math.Floor(x + 0.5);
            double yu = x - Math.Floor(x / 10) * 10;
            if (yu / 5 != 0)
            {
                if (yu / 5 <= 1)
                {
                    x = Math.Floor(x / 10) * 10 + 5;
                }
                else
                {
                    x = (Math.Floor(x / 10) + 1) * 10;
                }
            }
            return x;
        }

        /// <summary>
        /// Convert.ToInt32 rounds halves to even, so 12.3 becomes 13 and 12.0 stays 12. The value
        /// is then rounded up to a multiple of 10: 13 becomes 20 and 20 stays.
        /// </summary>
        protected double fun10(double x)
        { 
	    x= Convert.ToInt32(x + 0.5);
        double yu=x- Math.Floor(x / 10)*10;
	    if(yu/10!=0)
	    {
		    x= Math.Floor(x / 10)*10+10;
	    }
	    return x;
        }

        /// <summary>
        /// Rounds to an integer after subtracting 0.5, then down to a multiple of 5. A remainder of
        /// 1 to 5 drops to the lower ten and 6 to 9 drops to the five: 27.2 becomes 27 and then 25,
        /// and 33 becomes 30.
        /// </summary>
        protected double funj5(double x)
        {
            x = Convert.ToInt32(x - 0.5);
            double yu = x - Math.Floor(x / 10) * 10;
            if (yu / 5 != 0)
            {
                if (yu / 5 <= 1)
                {
                    x = Math.Floor(x / 10) * 10;
                }
                else
                {
                    x = Math.Floor(x / 10) * 10 + 5;
                };
            }
            return x;
        }

        /// <summary>
        /// Tries i = 2..6 bars along the plate dimension hi and j = 2..4 rows along y, in that
        /// order (i outer). It returns 1 at the first pair whose total bar area exceeds the
        /// required area ab1 while both edge distances stay under 12 * c10, and it returns 0 only
        /// when the last pair, 6 by 4, lacks area. The spacings k and cb and the edges u and w
        /// carry over from one pair to the next. If the loop ends without a return, the result is 1
        /// but no box is written.
        /// </summary>
        protected int ymj(double m,double n,double v,int c)
        {
            int i, j;
            double k;
            double cb, cb1;
            double aa, a, ab, ab1, ru, u0,  u, mr, tu;
            double u1, w, d8, fc, s, c10, hi, y;
            double fa, hs, ys;
            double khn = 1.0;
            // Reads the concrete grade and bar diameter straight from the combo boxes, not from
            // embedData or the c argument.
            Commond.MajorClass.matClass matclass = new matClass(this.cbSupConcreteOrder.SelectedIndex + 1);
            fc = matclass.Mat_fc;

            d8 = Convert.ToDouble(((ComboBoxItem)cbdia.SelectedValue).Content);
            // The plate thickness term, for example d8 = 14 gives fun2(8.4) = 10, which feeds ab
            // below and the 12 * c10 edge limit.
            c10 = fun2(0.6 * d8);
            if (c10 < 6)
                c10 = 6;

            if (d8 <= 10)
            {
                aa = 210;
            }
            else
            {
                aa = 310;
            }
            // Capped at 0.7 whatever the concrete strength.
            a = (4 - 0.08 * d8) * Math.Sqrt(fc / aa);
            if (a > 0.7)
            {
                a = 0.7;
            }
            // For d8 = 14 and c10 = 10: 0.6 + 0.25 * 10 / 14 ≈ 0.779.
            ab = 0.6 + 0.25 * c10 / d8;
            // Starting sizes for d8 = 14: edges w and u are max(28, 20) = 28, rounded to 30.
            // Spacing k is max(42, 45) = 45. Row spacing cb is max(84, 70) = 84, rounded to 85.
            ru = Math.Max(2 * d8, 20);
            w = fun5(ru);
            u0 = Math.Max(2 * d8, 20);
            u = fun5(u0);
            s = Math.Max(3 * d8, 45);
            k = fun5(s);
            tu = Math.Max(6 * d8, 70);
            cb = fun5(tu);

            for (i = 2; i < 7; i++)
            {
                for (j = 2; j < 5; j++)
                {
                    // The coefficient falls with more rows: 1.0 for 2 rows, 0.9 for 3, 0.85 for 4.
                    if (j == 2)
                        khn = 1.0;
                    if (j == 3)
                        khn = 0.9;
                    if (j == 4)
                        khn = 0.85;
                    // The moment is reduced by 0.4 * n times the distance between the outer rows,
                    // cb * (j - 1), and is never taken below 0.
                    mr = m - 0.4 * n * cb * (j - 1);
                    if (mr <= 0)
                        mr = 0;
                    u1 = (v - 0.3 * n) / (khn * a * aa) ;
                    ab1 = mr / (1.3 * khn * ab * aa * cb * (j - 1)) ;
                    cb1 = mr / (0.4 * khn * ab * aa * cb * (j - 1));
                    // The required area is the larger of the combined shear-plus-moment demand and
                    // the moment-only demand.
                    ab1 = Math.Max(u1 + ab1, cb1);
                    hi = 2 * u + k * (i - 1);
                    y = cb * (j - 1) + 2 * w;

                    // fa is the plate area needed for n at 0.5 * fc. When the current plate hi * y
                    // is smaller, hs and ys scale both sides so that hs * ys = fa while keeping
                    // the ratio hi / y.
                    fa = n / (0.5 * fc);
                    if (fa >= hi * y)
                    {
                        // With no remaining moment, the spacings themselves are spread over the
                        // enlarged plate. Edges wider than 12 * c10 are pulled back into the
                        // spacing. When v exceeds 0.3 * n, spacings are capped at 300 and edges
                        // are held to at least 2 * d8.
                        if (mr == 0)
                        {
                            hs = Math.Sqrt(fa * hi / y);
                            ys = Math.Sqrt(fa * y / hi);
                            k = fun10((hs - (i - 1) * k) * 1.0 / 5 / (i - 1) + k);
                            cb = fun10((ys - (j - 1) * cb) * 1.0 / 5 / (j - 1) + cb);
                            hi = fun5((hs - (i - 1) * k) / 2) * 2 + fun5((i - 1) * k);
                            y = fun5((ys - (j - 1) * cb) / 2) * 2 + fun5((j - 1) * cb);
                            if ((hi - (i - 1) * k) / 2 > 12 * c10)
                            {
                                k = fun10((hi - 2 * fun10(11 * c10)) / (i - 1)); hi = k * (i - 1) + 2 * fun10(12 * c10);
                            }
                            if ((y - (j - 1) * cb) / 2 > 12 * c10)
                            {
                                cb = fun10((y - 2 * fun10(11 * c10)) / (j - 1)); y = cb * (j - 1) + 2 * fun10(12 * c10);
                            }
                            if (v > 0.3 * n)
                            {
                                if (k > 300)
                                {
                                    k = 300;
                                }
                                if (cb > 300)
                                {
                                    cb = 300;
                                }
                                u = (hi - k * (i - 1)) / 2;
                                w = (y - cb * (j - 1)) / 2;
                                if (u < 2 * d8)
                                {
                                    hi = k * (i - 1) + 2 * fun10(2 * d8);
                                }
                                if (w < 2 * d8)
                                {
                                    y = cb * (j - 1) + 2 * fun10(2 * d8);
                                }
                            }
                        }
                        else
                        {
                            // With a remaining moment the spacings are kept and only the edges
                            // grow to reach hs and ys; each edge is then held to at least 2 * d8,
                            // rounded up to a multiple of 10.
                            hs = Math.Sqrt(fa * hi / y);
                            ys = Math.Sqrt(fa * y / hi);
                            hi = fun5((hs - (i - 1) * k) / 2) * 2 + (i - 1) * k;

                            y = fun5((ys - (j - 1) * cb) / 2) * 2 + (j - 1) * cb;
                            u = (hi - k * (i - 1)) / 2;
                            w = (y - cb * (j - 1)) / 2;
                            if (u < 2 * d8)
                            {
                                hi = k * (i - 1) + 2 * fun10(2 * d8);
                            }
                            if (w < 2 * d8)
                            {
                                y = cb * (j - 1) + 2 * fun10(2 * d8);

                            }
                        }
                    }
                    // The area of one bar is π d² / 4: d8 = 14 gives about 153.9 mm², so 2 by 2
                    // bars give about 615.8 mm².
                    if (i * j * 3.1415926 * d8 * d8 / 4 <= ab1)
                    {
                        if (i == 6 && j == 4)
                        {
                            return 0;
                        }
                    }
                    else
                    { 
                        // Edges at or above 12 * c10 skip this pair without returning, so the
                        // search moves on to the next j or i.
                        if (u < 12 * c10 && w < 12 * c10)
                        {
                            // The box pairing matches savecurData: i and j become the two counts,
                            // y becomes h, cb becomes h1, hi becomes b and k becomes b1.
                            uctbFloorWeightB.tbNumber.Text = Convert.ToString(i);
                            uctbBallDiameter.tbNumber.Text = Convert.ToString(j);
                            uctbSupHight.tbNumber.Text = Convert.ToString(y);
                            uctbMargins.tbNumber.Text = Convert.ToString(cb);
                            uctbFloorLongL.tbNumber.Text = Convert.ToString(hi);
                            uctbColumnsD.tbNumber.Text=Convert.ToString(k);
                            return 1;
                        }
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Same search as ymj without plate enlargement. Here ru is the 210/310 strength, cu the
        /// coefficient capped at 0.7, ab1 the plate-thickness factor, kk the spacing along hi, u
        /// the row spacing, and s and cb the edges. Sizes never change between pairs and edges are
        /// not checked, so the first pair with enough area is written out. The result is 0 only
        /// when 6 by 4 bars still fall short.
        /// </summary>
        protected int lmj(double m,double n,double v,int c)
        {
            int i, j;
            double k;
            double khn =1.0;
            double fc, s, d8, kk, kl, aa, kt,  a, ab, ab1, ru, u0, cu, ru0,   u, cb, w, hi, y;
            Commond.MajorClass.matClass matclass = new matClass(this.cbSupConcreteOrder.SelectedIndex + 1);
            fc = matclass.Mat_fc;
            d8 = Convert.ToDouble(((ComboBoxItem)cbdia.SelectedValue).Content);
            kt = fun2(0.6*d8);
            if (kt < 6)
                kt = 6;
            if (d8 <= 10)
            {
                ru = 210;
            }
            else
            {
                ru = 310;
            }
            cu = (4 - 0.08 * d8) * Math.Sqrt(fc / ru);
            if (cu > 0.7)
            {
                cu = 0.7;
            }
            ab1 = 0.6 + 0.25 * kt / d8;
            u0 = Math.Max(2 * d8, 20);
            cb = fun5(u0);
            kl = Math.Max(2 * d8, 20);
            s = fun5(kl);
            k = Math.Max(3 * d8, 45);
            kk = fun5(k);
            ru0 = Math.Max(6 * d8, 70);
            u = fun5(ru0);
            for (i = 2; i < 7; i++)
            {
                for (j = 2; j < 5; j++)
                {
                    if (j == 2)
                        khn = 1.0;
                    if (j == 3)
                        khn = 0.9;
                    if (j == 4)
                        khn = 0.85;
                    // The required area is the larger of a shear + axial + moment term and an
                    // axial + moment term. The lever arm is (j - 1) * u, the distance between the
                    // outer rows.
                    a = v / (khn * cu * ru) + n / (0.8 * ab1 * ru) + m / (1.3 * khn * ab1 * ru * (j - 1) * u);
                    ab = n / (0.8 * ab1 * ru) + m / (0.4 * khn * ab1 * ru * (j - 1) * u);
                    aa = Math.Max(a, ab);
                    // For d8 = 14 and i = j = 2: hi = 2 * 30 + 45 = 105 and y = 85 + 2 * 30 = 145.
                    hi = 2 * s + kk * (i - 1);
                    y = u * (j - 1) + 2 * cb;
                    if (i * j * 3.1415926 * d8 * d8 / 4 <= aa)
                    {
                        if (i == 6 && j == 4)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        uctbFloorWeightB.tbNumber.Text = Convert.ToString(i);
                        uctbBallDiameter.tbNumber.Text = Convert.ToString(j);
                        uctbSupHight.tbNumber.Text = Convert.ToString(y);
                        uctbMargins.tbNumber.Text = Convert.ToString(u);
                        uctbFloorLongL.tbNumber.Text = Convert.ToString(hi);
                        uctbColumnsD.tbNumber.Text =Convert.ToString( kk);
                        return 1;
                    }
                }
            }
            return 1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("预埋件");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by a left-button press on any area whose controls do not
            // handle the press themselves.
            this.DragMove();
        }
    }

    /// <summary>
    /// One embedded-part case. Forces are in N, the moment in N·mm and lengths in mm, matching the
    /// unit attributes xmlData writes. Dia and Cmat are zero-based combo indices, and D_s and C_s
    /// are the combo texts.
    /// </summary>
    public class embedData
    {
        public double N;
        public double V;
        public double M;
        public double h;
        public double b;
        public double h1;
        public double b1;
        public Int32 j;
        public Int32 i;
        public int Dia;
        public int Cmat;
        public string D_s;
        public string C_s;

        public embedData()
        {
            //默认设置
            N = -80000;
            V = 20000;
            M = 60000000;
            h = 350;
            b = 350;
            h1 = 100;
            b1 = 100;
            j = 3;
            i = 3;
            Dia =3;
            Cmat = 1;
            D_s = "14";
            C_s = "C20";
        }

        /// <summary>
        /// Builds the case XML in memory: root 预埋件 with material, load and part sections. Inside
        /// each section the attributes are written before the child elements, which XmlWriter
        /// requires. The material numbers come from matClass and anchor_bolt built with the indices
        /// plus one; the XML constructor subtracts one again.
        /// </summary>
        public string xmlData()
        {
            string xml = null;
            //创建字符编码设置对象
            XmlWriterSettings mySetting = new XmlWriterSettings();
            //是否换行缩进
            mySetting.Indent = true;
            //编码格式、中文处理
            mySetting.Encoding = Encoding.UTF8;
            //创建内存流
            MemoryStream stream = new MemoryStream();
            //创建写对象
            XmlWriter writer = XmlWriter.Create(stream, mySetting);
            matClass matR = new matClass(Cmat + 1);
            anchor_bolt an=new anchor_bolt(Dia+1,"Q235", matR.Mat_grade);
           
            #region 写入

            //写开始元素
            writer.WriteStartElement("预埋件");
            {
                writer.WriteStartElement("材料信息");
                {
                    writer.WriteAttributeString("cmat_No", matR.Mat_no.ToString());
                    writer.WriteAttributeString("D_No",Convert.ToString(an.M_no));
                    writer.WriteElementString("Grade", C_s);
                    writer.WriteElementString("D", D_s);

                }
                writer.WriteEndElement();

                writer.WriteStartElement("荷载信息");
                {
                    writer.WriteAttributeString("lenUnit", "mm");
                    writer.WriteAttributeString("forceUnit", "N");
                    writer.WriteElementString("N", N.ToString());
                    writer.WriteElementString("V", V.ToString());
                    writer.WriteElementString("M", M.ToString());
                }
                writer.WriteEndElement();

                writer.WriteStartElement("预埋件信息");
                {
                    writer.WriteAttributeString("lenUnit", "mm");
                    writer.WriteElementString("H", h.ToString());
                    writer.WriteElementString("B", b.ToString());
                    writer.WriteElementString("R_Count",j.ToString());
                    writer.WriteElementString("C_Count", i.ToString());
                    writer.WriteElementString("R_Dis", h1.ToString());
                    writer.WriteElementString("C_Dis", b1.ToString());
                    
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // Flushing pushes the buffered output into the stream; rewinding to position 0 lets
            // the reader return the whole document.
            writer.Flush();
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            xml = reader.ReadToEnd();
            stream.Close();
            #endregion

            return xml;
        }

        /// <summary>
        /// Reads every element by name regardless of its parent. Grade, D and the section elements
        /// other than 材料信息 are skipped, and no defaults are set first, so missing elements leave 0.
        /// Numbers are parsed with the current culture, the same one ToString used when writing.
        /// </summary>
        public embedData(string xmlDat)
        {
            XmlReader xmlr = XmlReader.Create(new StringReader(xmlDat));
            while (xmlr.Read())
            {
                if (xmlr.NodeType == XmlNodeType.Element)
                {
                    switch (xmlr.Name)
                    {
                        case "材料信息":
                            // The stored numbers are one-based, so subtracting one restores the
                            // combo indices, as long as Mat_no and M_no equal the numbers passed
                            // into matClass and anchor_bolt.
                            this.Cmat = Convert.ToInt32(xmlr["cmat_No"]) - 1;
                            this.Dia = Convert.ToInt32(xmlr["D_No"]) - 1;
                            break;
                       
                        case "V":
                            // ReadString returns the element's text content and leaves the reader
                            // positioned for the following loop iterations.
                            this.V = Convert.ToDouble(xmlr.ReadString());
                            break;
                        
                        case "M":
                            this.M = Convert.ToDouble(xmlr.ReadString());
                            break;
                       
                        case "N":
                            this.N = Convert.ToDouble(xmlr.ReadString());
                            break;
                        
                        case "H":
                            this.h = Convert.ToDouble(xmlr.ReadString());
                            break;

                        case "B":
                            this.b = Convert.ToDouble(xmlr.ReadString());
                            break;

                        case "R_Count":
                            this.j = Convert.ToInt32(xmlr.ReadString());
                            break;

                        case "C_Count":
                            this.i = Convert.ToInt32(xmlr.ReadString());
                            break;

                        case "R_Dis":
                            this.h1 = Convert.ToDouble(xmlr.ReadString());
                            break;
                        
                        case "C_Dis":
                            this.b1 = Convert.ToDouble(xmlr.ReadString());
                            break;

                    }
                }
            }
        }
    }
}
