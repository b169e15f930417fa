/*
 * Provides a WPF window for a square-tube wall beam calculation, plus two data classes that carry
 * a member's inputs to and from XML. The window copies a wbeamfData into its text boxes with
 * Display and back with SaveCurData. The XML built from that model is what gets saved through
 * DataOperate and sent to Member_wbeam_f.calResult. The same XML is parsed back from stored
 * records when a grid link is clicked. Window_Loaded fills the saved-record grid, then a helper
 * thread queues Load on the dispatcher, which starts the background load, wires the buttons and
 * shows the defaults. purlinzMData follows the same defaults, XML-writing and XML-parsing pattern
 * for a Z-section roof purlin with more load cases and lip geometry.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.MajorClass;
using Commond.UserContorl;
using Commond.Entity;
using static Commond.MajorClass.steelStruc;
using System.Windows.Controls;
using System.IO;
using System.Text;
using System.Xml;
namespace Commond.SubForm.Member
{                                                            
    public partial class MSWallBeam : Window
    {
		/// <summary>
		/// Helper that carries the grid loading, local/net switching, record saving and link
		/// handling; each call passes sType so it works on wbeamf records.
		/// </summary>
		DataOperate dop=new DataOperate();
		private BackgroundWorker backgroundWorker1;
		/// <summary>
		/// Record-type key passed to each DataOperate call and to AppContext.LlbBookClick;
		/// Display(sType) also puts it in the name box as the default record name on load.
		/// </summary>
		private static string sType = "wbeamf";
		/// <summary>
		/// Model between the text boxes and the XML: SaveCurData fills it from the boxes, Display
		/// shows it, and a grid link click replaces it with a parsed stored record.
		/// </summary>
		public wbeamfData SwbeamData = new wbeamfData();
		/// <summary>
		/// Text of the last calculation, kept for llbBook_Click; it stays empty until calResult has
		/// returned once.
		/// </summary>
		string result = "";
        /// <summary>
        /// Margin that Load applies to dgSaveData once loading starts.
        /// </summary>
        Thickness? thicknessS = new Thickness(22, 370, 19, 0);  

        public MSWallBeam()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
        	// Passes the grid, its two link columns and the record type to DataOperate, the same
        	// arguments btnNet_Click passes.
        	dop.BtnLocalClick(btnLocal,btnNet,dgSaveData,sType,this,DownNameColumn,VisitNetColumn);
        }
        
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
        	dop.BtnNetClick(btnLocal,btnNet,dgSaveData,sType,this,DownNameColumn,VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread, started by RunWorkerAsync in Load.
            dop.LoadLocalData(dgSaveData,sType,this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the borderless window from any left-button press that no child
            // control handles.
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {    
            // Marks the current project entity as this member; Enum.Parse of CalEnum.Component's
            // own name yields Component again, so Type becomes that member's underlying integer.
            AppContext.CurrentproEntity.Name = "方管墙梁";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            // GetData(null) results pass through VoluationData to become grid rows; when there are
            // none the grid is hidden instead of shown empty.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
			if (dgSaveData.Items.Count <= 0)
			{
				dgSaveData.Visibility = Visibility.Hidden;
			}
            // Load is queued from a separate thread through the dispatcher at Background priority,
            // so it runs on the UI thread only after higher-priority work such as layout and
            // rendering.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        /// <summary>
        /// Runs on the UI thread via Start1. Steps in order: apply the grid margin, start the
        /// background load of local records, wire the two source buttons, load the ads into
        /// webBrowser1 and Img, then fill the boxes with the default SwbeamData values and the type
        /// key as name.
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS.Value;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted); //当BackgroundWorker完成任务时触发的事件  
            backgroundWorker1.RunWorkerAsync(); //开始运行后台线程  

            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);            
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            AppContext.tt.Abort();
        }
      
        /// <summary>
        /// Pushes each model input into its box using Convert.ToString's current-culture format,
        /// and str into the name box. sMat becomes the combo index unchanged, so index 0
        /// corresponds to mat_No 1 in the XML.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbPurlineSpan.tbNumber.Text = Convert.ToString(SwbeamData.L);
            uctbLinFromM.tbNumber.Text = Convert.ToString(SwbeamData.S);
            uctbFoolWeight.tbNumber.Text = Convert.ToString(SwbeamData.p0);
            // p3 (wind suction) is shown in uctbWindPow and p4 (wind pressure) in uctbWindPress.
            // SaveCurData reads them back the same way, so swapping one side alone would exchange
            // the two wind values.
            uctbWindPow.tbNumber.Text = Convert.ToString(SwbeamData.p3);
            uctbWindPress.tbNumber.Text = Convert.ToString(SwbeamData.p4);
            uctbLa.tbNumber.Text = Convert.ToString(SwbeamData.h);
            uctbB.tbNumber.Text = Convert.ToString(SwbeamData.b);
            uctbT.tbNumber.Text = Convert.ToString(SwbeamData.t);
            uctbSectionNumber.tbNumber.Text = Convert.ToString(SwbeamData.se);
            cbSupOrder.SelectedIndex = SwbeamData.sMat;


        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {            
            // Runs first so the saved XML holds the boxes' current text rather than the previous
            // model; the name box text becomes the record name.
            SaveCurData();
            string data = SwbeamData.xmlData();
            dop.SaveGouJian(data,sType,ucDiffsetName.tbNumber.Text,dgSaveData,this);
        }

        /// <summary>
        /// The first try only checks that the click came from a Hyperlink with a NavigateUri;
        /// clicks anywhere else in the grid throw inside it and return silently. A missing selected
        /// cell or an unparsable stored record falls to the second catch and shows the data-error
        /// tip.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var a = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
            }
            catch
            {
                return;
            }
            try
            {
                CommondEntity dr = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (dr != null)
                {
                    string nuo = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
                    // When ClickEvent returns true, the record is fetched again by ID and its
                    // Conetnts XML parsed into a new model, which replaces SwbeamData and is shown
                    // under the record's name.
                    if(dop.ClickEvent(dgSaveData,nuo,sType,dr,rtbResult))
                    {								
						CalculateData dat = AppContext.GetListX(dr.ID);
						SwbeamData = new wbeamfData(dat.Conetnts);
						Display(dr.Name);
					}
                }
            }
            catch
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }            
        }

        /// <summary>
        /// Sequence: boxes to model, model to XML, XML and flag to calResult, then the returned
        /// text is formatted into rtbResult and made read-only. A non-numeric box throws in
        /// SaveCurData before calResult runs, and the catch shows the input tip instead.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
        	try{
        	SaveCurData();
            // The checkbox means detailed output, so the flag passed on (is_simple) is its inverse.
            // A null IsChecked would make this cast throw, which the catch turns into the input
            // tip.
            bool showDetails = (bool)!cbDetail.IsChecked;
			Member_wbeam_f Components= new Member_wbeam_f();
            result = Components.calResult(SwbeamData.xmlData(),showDetails);
            // result is assigned before formatting, so llbBook_Click still gets the new text even
            // if formatting or display then fails.
            var document = usua.res_doc.textcon(result, rtbResult);
            this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            this.rtbResult.Document = document;
            this.rtbResult.IsReadOnly = true;}
        	catch
        	{   	
	            MessageLanguage.XWShowTips("请输入正确的数据！");
        	}
        }
		protected void SaveCurData()
		{
            SwbeamData.L = Convert.ToDouble(uctbPurlineSpan.tbNumber.Text);
            SwbeamData.S = Convert.ToDouble(uctbLinFromM.tbNumber.Text);
            SwbeamData.p0 = Convert.ToDouble(uctbFoolWeight.tbNumber.Text);
            SwbeamData.p3 = Convert.ToDouble(uctbWindPow.tbNumber.Text);
            SwbeamData.p4 = Convert.ToDouble(uctbWindPress.tbNumber.Text);
            SwbeamData.h = Convert.ToDouble(uctbLa.tbNumber.Text);
            SwbeamData.b = Convert.ToDouble(uctbB.tbNumber.Text);
            SwbeamData.t = Convert.ToDouble(uctbT.tbNumber.Text);
            SwbeamData.se = Convert.ToDouble(uctbSectionNumber.tbNumber.Text);
            SwbeamData.sMat = cbSupOrder.SelectedIndex;
		}
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {	
        	// Uses SwbeamData as it stands, without calling SaveCurData, so box edits made since
        	// the last save, calculation or load are not included. The value returned by the
        	// one-argument SaveGouJian is passed on with the last result, the label text and the
        	// trimmed name.
        	string nuo = dop.SaveGouJian(SwbeamData.xmlData());
			AppContext.LlbBookClick(result,label1.Content.ToString(),ucDiffsetName.tbNumber.Text.Trim(),nuo,sType);
        }
        
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("方管墙梁");
        }
	}

    #region+++++++++方管墙梁++++
    /// <summary>
    /// Wall beam inputs with XML conversion: the parameterless constructor supplies the defaults,
    /// xmlData serialises, and the string constructor parses what xmlData writes.
    /// </summary>
    public class wbeamfData
    {
        /// <summary>
        /// 跨度 m
        /// </summary>		
        public double L;
        /// <summary>
        /// 次梁间距 m
        /// </summary>
        public double S;
        /// <summary>
        /// 自重
        /// </summary>		
        public double p0;
        /// <summary>
        /// 风面
        /// </summary>		
        public double p3;
        /// <summary>
        /// 风走
        /// </summary>		
        public double p4;
        /// <summary>
        /// 截面高度 mm
        /// </summary>
        public double h;
        /// <summary>
        /// 截面宽度 mm
        /// </summary>
        public double b;
        /// <summary>
        /// 截面厚度 mm
        /// </summary>
        public double t;
        /// <summary>
        /// 材料强度值 N/mm2
        /// </summary>
        public double se;
        /// <summary>
        /// Zero-based material index matching cbSupOrder.SelectedIndex; the XML stores it one-based
        /// as mat_No.
        /// </summary>
        public int sMat;
        /// <summary>
        /// Neither xmlData nor the parsing constructor touches area through arean, so after either
        /// constructor these fields are 0.
        /// </summary>
        public double area;
        public double z0;
        public double Ix;
        public double Iy;
        public double It;
        public double Iw;
        public double e0;
        public double d;
        public double Uy;
        public double fb;
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;
        /// <summary>
        /// Defaults shown on first load: 6 m span, 1.5 m spacing, a 200 x 80 x 2 mm section and
        /// material index 0.
        /// </summary>
        public wbeamfData()
        {
            L = 6.0;
            S = 1.50;
            p0 = 0.15;
            p3 = 0.5;
            p4 = 0.5;
            h = 200;
            b = 80;
            t = 2;
            se = 1;
            sMat = 0;
        }


        /// <summary>
        /// Writes the root with three groups: material, loads in m and kN, and section in mm, each
        /// number via double.ToString in the current culture. Section height h is written as
        /// element a, not h. With the defaults, mat_No is written as 1 and Span as 6.
        /// </summary>
        public string xmlData()
        {
            string xml = null;
            XmlWriterSettings xmlWriterSetting = new XmlWriterSettings();
            xmlWriterSetting.Indent = true;
            xmlWriterSetting.Encoding = Encoding.UTF8;
            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xw = XmlWriter.Create(memoryStream, xmlWriterSetting);
            // Built from the one-based material number only to supply the Name element; the parser
            // ignores Name and relies on mat_No alone.
            matF curmat = new matF(sMat + 1, 2.0);
            xw.WriteStartElement("方管墙梁");
            //Material information
            xw.WriteStartElement("材料信息");
            xw.WriteAttributeString("Type", "钢材");
            xw.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xw.WriteElementString("Name", curmat.Mat_name);
            xw.WriteEndElement();
            //Load case information
            xw.WriteStartElement("荷载信息");
            xw.WriteAttributeString("lenUnit", "m");
            xw.WriteAttributeString("forceUnit", "kN");
            xw.WriteElementString("Span", L.ToString()); //跨度;
            xw.WriteElementString("W_Dis", S.ToString()); //间距;
            xw.WriteElementString("Dead_L", p0.ToString()); //恒载;
            xw.WriteElementString("Wind_F", p3.ToString()); //风载;
            xw.WriteElementString("Wind_Z", p4.ToString()); //风载;
            xw.WriteEndElement();
            //section information
            xw.WriteStartElement("截面信息");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteElementString("a", h.ToString()); //高;
            xw.WriteElementString("b", b.ToString()); //宽;
            xw.WriteElementString("t", t.ToString()); //厚度;
            xw.WriteElementString("se", se.ToString()); //可靠度;
            xw.WriteEndElement();
            xw.WriteEndElement();

            // Flushes before rewinding so all buffered output is in the stream; the UTF-8 setting
            // writes a byte order mark first, which StreamReader's default detection consumes, so
            // the returned string starts at the XML declaration.
            xw.Flush();
            memoryStream.Position = 0L;
            StreamReader streamReader = new StreamReader(memoryStream);
            //***重要输出XML字符串。
            xml = streamReader.ReadToEnd();
            memoryStream.Close();
            return xml;
        }

        /// <summary>
        /// Matches elements by name anywhere in the document, without checking nesting. It does not
        /// chain to the parameterless constructor, so an absent element leaves its field at 0, not
        /// at the default. ReadString consumes the element's text. A mat_No of 1 gives sMat 0, and
        /// an a element of 200 gives h 200.
        /// </summary>
        public wbeamfData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "材料信息": this.sMat = Convert.ToInt32(reader["mat_No"]) - 1; break;
                        case "Span": this.L = Convert.ToDouble(reader.ReadString()); break;
                        case "W_Dis": this.S = Convert.ToDouble(reader.ReadString()); break;
                        case "Dead_L": this.p0 = Convert.ToDouble(reader.ReadString()); break;
                        case "Wind_F": this.p3 = Convert.ToDouble(reader.ReadString()); break;
                        case "Wind_Z": this.p4 = Convert.ToDouble(reader.ReadString()); break;
                        case "a": this.h = Convert.ToDouble(reader.ReadString()); break;
                        case "b": this.b = Convert.ToDouble(reader.ReadString()); break;
                        case "t": this.t = Convert.ToDouble(reader.ReadString()); break;
                        case "se": this.se = Convert.ToDouble(reader.ReadString()); break;
                    }
                }
            }
        }


    }

    #endregion

    #region +++++++++Z型主檩条++++
    /// <summary>
    /// Z-section roof purlin inputs, using the same defaults, XML-writing and parsing pattern as
    /// wbeamfData, with snow, roof, wind and construction loads plus the lip length a and lip angle
    /// ct.
    /// </summary>
    public class purlinzMData
    {
        /// <summary>
        /// 跨度 m
        /// </summary>		
        public double L;
        /// <summary>
        /// 次梁间距 m
        /// </summary>
        public double S;
        /// <summary>
        /// 自重
        /// </summary>		
        public double p0;
        /// <summary>
        /// 雪载
        /// </summary>		
        public double p1;
        /// <summary>
        /// 屋面荷载
        /// </summary>		
        public double p2;
        /// <summary>
        /// 风面
        /// </summary>		
        public double p3;
        /// <summary>
        /// 风走
        /// </summary>		
        public double p4;
        /// <summary>
        /// 施工荷载
        /// </summary>		
        public double p5;
        /// <summary>
        /// 截面高度 mm
        /// </summary>
        public double h;
        /// <summary>
        /// 截面宽度 mm
        /// </summary>
        public double b;
        /// <summary>
        /// 截面厚度 mm
        /// </summary>
        public double t;
        /// <summary>
        /// 截面边缘折边长度 mm
        /// </summary>
        public double a;
        /// <summary>
        /// 截面边缘折边和截面水平方向夹角 度
        /// </summary>
        public double ct;
        /// <summary>
        /// 材料强度值 N/mm2
        /// </summary>
        public double se;
        public int sMat;
        public double area;
        public double Ix;
        public double Iy;
        public double Ix1;
        public double Iy1;
        public double Ix1y1;
        /// <summary>
        /// The derived fields from area to Wy4n are neither written by xmlData nor read by the
        /// parsing constructor, so they stay 0 after either constructor.
        /// </summary>
        public double ct2;
        public double It;
        public double Iw;
        public double fb;
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;
        public double Ix1n;
        public double Iy1n;
        public double Ix1y1n;
        public double ct2n;
        public double Mmax;
        public double Fmax;
        public double Wx1;
        public double Wx2;
        public double Wx3;
        public double Wx4;
        public double Wy1;
        public double Wy2;
        public double Wy3;
        public double Wy4;
        public double Wx1n;
        public double Wx2n;
        public double Wx3n;
        public double Wx4n;
        public double Wy1n;
        public double Wy2n;
        public double Wy3n;
        public double Wy4n;
        public purlinzMData()
        {
            L = 6.0;
            S = 1.50;
            p0 = 1.3;
            p1 = 4.5;
            p2 = 0.0;
            p3 = 4.5;
            p4 = 0.0;
            p5 = 0.5;
            h = 200;
            b = 80;
            t = 2;
            a = 20;
            ct = 45;
            se = 1;
            sMat = 0;
        }


        /// <summary>
        /// Unlike wbeamfData, height goes out as element h, a carries the lip length, and spacing
        /// is Pur_Dis. Parsing this XML with wbeamfData's constructor would therefore set its h
        /// from the lip length, 20 with defaults.
        /// </summary>
        public string xmlData()
        {
            string xml = null;
            XmlWriterSettings xmlWriterSetting = new XmlWriterSettings();
            xmlWriterSetting.Indent = true;
            xmlWriterSetting.Encoding = Encoding.UTF8;
            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xw = XmlWriter.Create(memoryStream, xmlWriterSetting);
            matF curmat = new matF(sMat + 1, 2.0);
            xw.WriteStartElement("屋面Z型主檩条");
            //Material information
            xw.WriteStartElement("材料信息");
            xw.WriteAttributeString("Type", "钢材");
            xw.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xw.WriteElementString("Name", curmat.Mat_name);
            xw.WriteEndElement();
            //Load case information
            xw.WriteStartElement("荷载信息");
            xw.WriteAttributeString("lenUnit", "m");
            xw.WriteAttributeString("forceUnit", "kN");
            xw.WriteElementString("Span", L.ToString()); //跨度;
            xw.WriteElementString("Pur_Dis", S.ToString()); //间距;
            xw.WriteElementString("Dead_L", p0.ToString()); //恒载;
            xw.WriteElementString("Snow_L", p1.ToString()); //雪载;
            xw.WriteElementString("Ash_L", p2.ToString()); //屋面;
            xw.WriteElementString("Wind_F", p3.ToString()); //风载;
            xw.WriteElementString("Wind_Z", p4.ToString()); //风载;
            xw.WriteElementString("con_L", p5.ToString()); //施工载;
            xw.WriteEndElement();
            //section information
            xw.WriteStartElement("截面信息");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteElementString("h", h.ToString()); //高;
            xw.WriteElementString("b", b.ToString()); //宽;
            xw.WriteElementString("t", t.ToString()); //厚度;
            xw.WriteElementString("a", a.ToString()); //折边值;
            xw.WriteElementString("ct", ct.ToString()); //角度;
            xw.WriteElementString("se", se.ToString()); //可靠度;
            xw.WriteEndElement();
            xw.WriteEndElement();

            xw.Flush();
            memoryStream.Position = 0L;
            StreamReader streamReader = new StreamReader(memoryStream);
            //***重要输出XML字符串。
            xml = streamReader.ReadToEnd();
            memoryStream.Close();
            return xml;
        }

        /// <summary>
        /// Same name-based parsing as wbeamfData's: absent elements leave fields at 0, and mat_No
        /// is turned back into a zero-based index.
        /// </summary>
        public purlinzMData(string xmlData)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlData));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "材料信息": this.sMat = Convert.ToInt32(reader["mat_No"]) - 1; break;
                        case "Span": this.L = Convert.ToDouble(reader.ReadString()); break;
                        case "Pur_Dis": this.S = Convert.ToDouble(reader.ReadString()); break;
                        case "Dead_L": this.p0 = Convert.ToDouble(reader.ReadString()); break;
                        case "Snow_L": this.p1 = Convert.ToDouble(reader.ReadString()); break;
                        case "Ash_L": this.p2 = Convert.ToDouble(reader.ReadString()); break;
                        case "Wind_F": this.p3 = Convert.ToDouble(reader.ReadString()); break;
                        case "Wind_Z": this.p4 = Convert.ToDouble(reader.ReadString()); break;
                        case "con_L": this.p5 = Convert.ToDouble(reader.ReadString()); break;
                        case "h": this.h = Convert.ToDouble(reader.ReadString()); break;
                        case "b": this.b = Convert.ToDouble(reader.ReadString()); break;
                        case "t": this.t = Convert.ToDouble(reader.ReadString()); break;
                        case "a": this.a = Convert.ToDouble(reader.ReadString()); break;
                        case "ct": this.ct = Convert.ToDouble(reader.ReadString()); break;
                        case "se": this.se = Convert.ToDouble(reader.ReadString()); break;
                    }
                }
            }
        }
    }
    #endregion
}
