/*
 * Provides the input form for the thin-walled H-section secondary roof purlin calculation, and the
 * data classes that carry those inputs as XML. At start-up, Window_Loaded starts a helper thread
 * that runs Load on the UI thread. Load sets up the saved-record grid, the buttons and the current
 * project entry, then shows the defaults. Save and calculate first copy the form into
 * cur_purlinHData with SaveCurData and then serialise it with xmlData. Opening a saved record goes
 * the other way: stored XML is parsed into a new purlinhData and shown with Display. purlinMData
 * follows the same XML round-trip pattern for a C section, while purlinrData holds only default
 * loads.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.MajorClass;
using Commond.Entity;
using System.ComponentModel;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Controls;
using Commond.UserContorl;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data;
using System.Xml;
using System.IO;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 薄壁H钢檩条计算窗口
    /// </summary>
    public partial class MRoofHContinuousSpanPurlin : Window
    {
        /// <summary>
        /// Passed as the type key to the DataOperate list, load, save and click calls and to
        /// LlbBookClick.
        /// </summary>
        private static string sType = "purlin_h";
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// The one working copy of the inputs. SaveCurData fills it from the form and Display shows
        /// it. Opening a saved record replaces it with a new instance parsed from XML. It starts
        /// with the parameterless constructor's defaults, which Load shows.
        /// </summary>
        public purlinhData cur_purlinHData = new purlinhData();
        /// <summary>
        /// Holds the last text returned by Member_purlin_h.calResult and stays empty until a
        /// calculation succeeds. llbBook_Click passes it on, so that button uses the latest
        /// successful result even if the inputs changed later.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Margin that Load applies to dgSaveData.
        /// </summary>
        Thickness thicknessS = new Thickness(22, 535 , 19 , 0);

        public MRoofHContinuousSpanPurlin()
        {
            InitializeComponent();

        }
        /// <summary>
        /// The DataOperate calls do all the button-state, grid-filling and column work; this window
        /// only supplies its controls and the type key.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this,DownNameColumn,VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// Runs on a thread-pool thread started by backgroundWorker1 in Load, and hands the grid
        /// and this window to LoadLocalData.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this); 
        }
        /// <summary>
        /// Nothing is done when the background load completes.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
                     
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, which this event guarantees, so the
            // borderless window can be moved by dragging anywhere that raises this event.
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The helper thread exists only to post Load back to the UI thread at Background
            // priority, so pending higher-priority dispatcher work such as rendering runs first.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Dispatcher.Invoke is synchronous, so the helper thread stays blocked here until Load
            // returns.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// Created in Load; its DoWork loads local records into dgSaveData away from the UI thread.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private void Load()
        {
            // Runs on the UI thread because it touches controls. It starts the local load, wires
            // the two buttons, sets the project name and type in AppContext, fills the grid from
            // AppContext.GetData(null) and then shows the defaults.
            dgSaveData.Margin = thicknessS;
               backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
           
            AppContext.CurrentproEntity.Name = "屋面薄壁H型次檩条";
            // Parses the name of CalEnum.Component back into the enum and converts it, which
            // yields the same integer as casting CalEnum.Component to int.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            dgSaveData.ItemsSource= AppContext.VoluationData(AppContext.GetData(null)); 

          // Hidden, not collapsed, so the empty grid still keeps its layout space and the margin
          // set above.
          if (dgSaveData.Items.Count<=0 )
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
                
            }
            // Shows the default inputs of cur_purlinHData with "purlin1" as the record name.
            Display("purlin1");  
            // Ends the helper thread from Window_Loaded, which is still blocked in
            // Dispatcher.Invoke waiting for this method to return.
            AppContext.tt.Abort();
        }
        protected void Display(string str)
        {
            // Only the name box uses str; every other control is filled from cur_purlinHData. tw
            // has no control, so it is neither shown here nor changed by SaveCurData and keeps
            // whatever value the current instance holds.
            this.ucDiffsetName.tbNumber.Text =str;
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(cur_purlinHData.L);
            this.uctbLinFromM.tbNumber.Text = Convert.ToString(cur_purlinHData.S);
            this.uctbGradient.tbNumber.Text = Convert.ToString(cur_purlinHData.gra);
            this.uctbAxialForceKN.tbNumber.Text = Convert.ToString(cur_purlinHData.N);
            this.uctbFoolWeight.tbNumber.Text = Convert.ToString(cur_purlinHData.p0);
            this.uctbSnowLoad.tbNumber.Text = Convert.ToString(cur_purlinHData.p1);
            this.uctbDepositionLoad.tbNumber.Text = Convert.ToString(cur_purlinHData.p2);
            this.uctbWindPow.tbNumber.Text = Convert.ToString(cur_purlinHData.p3);
            this.uctbWindPress.tbNumber.Text = Convert.ToString(cur_purlinHData.p4);
            this.uctbKN.tbNumber.Text = Convert.ToString(cur_purlinHData.p5);
            this.uctbLa.tbNumber.Text = Convert.ToString(cur_purlinHData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(cur_purlinHData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(cur_purlinHData.t);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(cur_purlinHData.se);
            // Combo indices are stored directly. sMat is zero-based and xmlData writes it plus
            // one. For lt and roof, 0 becomes "是" and any other value "否".
            this.cbSupOrder.SelectedIndex = cur_purlinHData.sMat;
            this.cbOrder.SelectedIndex = cur_purlinHData.lt;
            this.cbdia.SelectedIndex = cur_purlinHData.roof;

        }
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // If any box fails to parse, a tip is shown and nothing is saved. Fields assigned
            // before the failing one are already overwritten in cur_purlinHData.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string CurXmlData = cur_purlinHData.xmlData();//算例数据
            // Saves the XML under the name typed in ucDiffsetName, together with the grid and the
            // type key.
            dop.SaveGouJian(CurXmlData, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this); 

        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Handles clicks that bubble up from dgSaveData. This first try only checks that the
            // click came from a Hyperlink with a NavigateUri; for any other source the cast or the
            // null access throws, and the click is ignored.
            try
            {
                string url = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {

                return;
            }
            //打开，删除
            try
            {
                // SelectedCells[0] throws when nothing is selected. That, and any failure while
                // fetching or parsing the record, ends in the data-error tip below.
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
               
                if (entity != null)
                {
                    string url = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;                   
                    // ClickEvent gets the link URI and the record. Only when it returns true is
                    // the record's stored XML fetched by ID, parsed into a fresh purlinhData and
                    // shown under the record's name; the old instance is replaced, not merged.
                    if(dop.ClickEvent(dgSaveData,url,sType,entity,this.rtbResult))
                    {
                        CalculateData cal1 = AppContext.GetListX(entity.ID);
                        cur_purlinHData = new purlinhData(cal1.Conetnts);
                        Display(entity.Name);
                    }                 
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");              
            }
        }

        /// <summary>
        /// 计算构件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same order as saving: form to cur_purlinHData, then XML, then calculation. The
                // calculation always sees the current form values, and a parse failure stops
                // before calResult runs.
                SaveCurData();
                // IsChecked is a bool?. Negating null stays null and the cast then throws, which
                // lands in the catch. A checked box gives false, which is passed as the second
                // argument of calResult.
                bool chdetial = (bool)!cbDetail.IsChecked;  
                string cur_purlinData1 = cur_purlinHData.xmlData();
                Commond.MajorClass.Member_purlin_h mh = new Member_purlin_h();
                result = mh.calResult(cur_purlinData1, chdetial);
                // The result text is turned into the FlowDocument shown in rtbResult, which is
                // then made read-only with a visible vertical scrollbar.
                FlowDocument doc = usua.res_doc.textcon(result,rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true; 
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }


        }
        //保存当前数据
        protected void SaveCurData()
        {
            cur_purlinHData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            cur_purlinHData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            cur_purlinHData.gra = Convert.ToDouble(this.uctbGradient.tbNumber.Text);
            cur_purlinHData.N = Convert.ToDouble(this.uctbAxialForceKN.tbNumber.Text);
            cur_purlinHData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            cur_purlinHData.p1 = Convert.ToDouble(this.uctbSnowLoad.tbNumber.Text);
            cur_purlinHData.p2 = Convert.ToDouble(this.uctbDepositionLoad.tbNumber.Text);
            cur_purlinHData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            cur_purlinHData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            cur_purlinHData.p5 = Convert.ToDouble(this.uctbKN.tbNumber.Text);
            cur_purlinHData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            cur_purlinHData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            cur_purlinHData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            cur_purlinHData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            cur_purlinHData.sMat = this.cbSupOrder.SelectedIndex;
            cur_purlinHData.lt = this.cbOrder.SelectedIndex;
            cur_purlinHData.roof = this.cbdia.SelectedIndex;
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Unlike save and calculate, this does not call SaveCurData. The XML and result
            // therefore reflect the last save, calculation or opened record, not unsaved edits.
            string CurXmlData = cur_purlinHData.xmlData();//算例数据
            // The one-argument SaveGouJian overload returns the string passed on as cdir, along
            // with the result, label1's text, the trimmed name and the type key.
            string cdir=dop.SaveGouJian(CurXmlData);
            AppContext.LlbBookClick(result, label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(),cdir, sType);           
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser cweb = new CommondWebBrowser("H型钢次檩条");
        }
    }
    /// <summary>
    /// Input model for the H purlin. The parameterless constructor sets defaults, xmlData writes
    /// the inputs as XML and the string constructor reads that XML back.
    /// </summary>
    public class purlinhData
    {
        public double L;//檩条跨长
        public double S;//檩间距
        /// <summary>
        /// Denominator of the slope: xmlData writes it as "1/" + gra.
        /// </summary>
        public double gra;//梯度
        public double N;//轴向力大小

        public double p0;//屋面结构自重
        public double p1;//雪荷载
        public double p2;//积灰荷载
        public double p3;//风荷载

        public double p4;//平行于屋面上的分力
        public double p5;  //施工活荷标准值
        public double h;//檩条高度
        public double b;//截面宽度

        public double t;//截面板厚
        /// <summary>
        /// No form control sets tw, so it comes from the default 2.3 or from parsed XML.
        /// </summary>
        public double tw;//腹板厚度

        public double se;//毛截面系数
        public int sMat;//材料号
        /// <summary>
        /// 0 means "是" in the XML Roof attribute; lt below follows the same rule for Draw_Bar.
        /// </summary>
        public int roof;//是否放坡
        public int lt;//马道下弦
        //=================关键计算点属性

        public double area;            //面积
        /// <summary>
        /// The fields from here to Pm5 are neither written by xmlData nor read by the XML
        /// constructor.
        /// </summary>
        public double Ix;                 //惯性矩
        public double Iy;
        public double It;
        public double Iw;              //扇性么度     
        public double fb;                //轴向应力
        public double xn;                 //净截面中心点坐标
        public double yn;
        public double Ixn;               //净截面惯性矩
        public double Iyn;
        public double arean;           //净面积
        public double Pm0;//屋面结构自重最大弯矩
        public double Pm1;//雪荷载最大弯矩
        public double Pm2;//积灰荷载最大弯矩
        public double Pm3;//风荷载最大弯矩
        public double Pm4;//平行于屋面上的分力最大弯矩 
        public double Pm5;  //施工活荷标准值的最大弯矩


        #region  构造方法
        public  purlinhData() //构造方法
        {
            // Units follow the XML groups: load-group lengths in m and forces in kN, section sizes
            // in mm. For example, h 200, b 100 and t 4.5 are millimetres.
            this.L = 6;
            this.S = 1.5;
            this.gra = 20;
            this.N = 0;
            this.p0 = 0.15;
            this.p1 = 0.5;
            this.p2 = 0;
            this.p3 = 0.5;
            this.p4 = 0;
            this.p5 = 1;

            this.h = 200;
            this.b = 100;
            this.t = 4.5;
            this.tw = 2.3;
            this.se = 1;
            this.sMat = 0;
            this.roof = 0;
            this.lt = 0;
        }

        public string xmlData()     //当前XML字符串
        {
            string str = null;

            XmlWriterSettings xmlset = new XmlWriterSettings();
            //启用缩进
            xmlset.Indent = true;

            //设置编码
            xmlset.Encoding = Encoding.UTF8;

            //创建内存流

            MemoryStream mstream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(mstream, xmlset);
            // Built from the one-based material number; only its Mat_name is used, written as the
            // Name element.
            MajorClass.steelStruc.matF fy = new MajorClass.steelStruc.matF(this.sMat + 1, 2);


            writer.WriteStartElement("屋面薄壁H型次檩条");
            // lt 0 writes "是" and any other value writes "否"; the reading constructor reverses
            // this. Roof below works the same way.
            if (lt == 0)
            {
                writer.WriteAttributeString("Draw_Bar", "是");
            }
            else
            {
                writer.WriteAttributeString("Draw_Bar", "否");
            }
            if (roof == 0)
            {
                writer.WriteAttributeString("Roof", "是");
            }
            else
            {
                writer.WriteAttributeString("Roof", "否");
            }
            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            writer.WriteAttributeString("mat_No", (this.sMat + 1).ToString());
            writer.WriteElementString("Name", fy.Mat_name);
            writer.WriteEndElement();

            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span", this.L.ToString());
            writer.WriteElementString("Pur_Dis", this.S.ToString());
            // Slope is written as a ratio string: with the default gra 20 the element holds
            // "1/20".
            writer.WriteElementString("Grade", "1/" + this.gra.ToString());
            writer.WriteElementString("Axis_Force", this.N.ToString());
            writer.WriteElementString("Roof_L", this.p0.ToString());
            writer.WriteElementString("Snow_L", this.p1.ToString());
            writer.WriteElementString("Ash_L", this.p2.ToString());
            writer.WriteElementString("Wind_F", this.p3.ToString());
            writer.WriteElementString("Wind_Z", this.p4.ToString());
            writer.WriteElementString("con_L", this.p5.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("h", this.h.ToString());
            writer.WriteElementString("b", this.b.ToString());
            writer.WriteElementString("t", this.t.ToString());
            writer.WriteElementString("tw", this.tw.ToString());
            writer.WriteElementString("se", this.se.ToString());
            
            writer.WriteEndElement();
            writer.WriteEndElement();

            //关闭流
            writer.Flush();
            // Flush above moves the buffered XML into mstream. Rewinding is needed because the
            // stream sits at its end after writing, so ReadToEnd would otherwise return an empty
            // string. StreamReader's byte-order-mark detection skips the UTF-8 preamble.
            mstream.Position = 0;
            StreamReader sr = new StreamReader(mstream);
            str = sr.ReadToEnd();
            mstream.Close();
            return str;

        }

        public purlinhData(string xmlData)
        {
            // Does not run the parameterless constructor, so every field starts at 0. Any element
            // missing from the XML leaves its field at 0, and unlisted elements such as the
            // material Name fall to default.
            XmlReader xmlRead = XmlReader.Create(new StringReader(xmlData));

            while (xmlRead.Read())
            {
                if (xmlRead.NodeType == XmlNodeType.Element)
                {
                    switch (xmlRead.Name)
                    {
                        case "屋面薄壁H型次檩条":
                            // Any Roof value other than "是", including a missing attribute (the
                            // indexer returns null), gives 1.
                            if (xmlRead["Roof"] == "是")
                            {
                                this.roof = 0;
                            }
                            else
                            {
                                this.roof = 1;
                            }
                            if (xmlRead["Draw_Bar"] == "是")
                            {
                                this.lt = 0;
                            }
                            else
                            {
                                this.lt = 1;
                            }
                                break;
                        case "材料信息":
                            // mat_No is one-based in the XML, so subtracting 1 restores the combo
                            // index: "1" gives 0. A missing attribute converts to 0 and gives -1.
                            this.sMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the element's text content, so "6" becomes 6.
                            this.L = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Pur_Dis":
                            this.S = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Grade":
                            // "1/20" splits into "1" and "20", and only the part after the slash
                            // is kept, giving gra 20. Text without a slash makes xxx[1] throw
                            // IndexOutOfRangeException out of the constructor.
                            string[] xxx = (xmlRead.ReadString()).Split('/');
                            this.gra = Convert.ToDouble(xxx[1]);
                            break;
                        case "Axis_Force":
                            this.N = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Roof_L":
                            this.p0 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Snow_L":
                            this.p1 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Ash_L":
                            this.p2 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_F":
                            this.p3 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_Z":
                            this.p4 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "con_L":
                            this.p5 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "h":
                            this.h = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "b":
                            this.b = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "t":
                            this.t = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "tw":
                             this.tw = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "se":
                           this.se = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        #endregion  构造方法
        

    }

    /// <summary>
    /// Holds only span, spacing, slope, area and load defaults, with no XML methods.
    /// </summary>
    public class purlinrData
    {
        public double L;//檩条跨长
        public double S;//檩间距
        public double gra;//梯度
        public double area;//檩条质量截面积
        public double p0;//屋面结构自重
        public double p1;//雪荷载
        public double p2;//积灰荷载
        public double p3;//风荷载

        public double p4;//平行于屋面上的分力
        public double p5;  //施工活荷标准值

        public double Pm0;//屋面结构自重最大弯矩
        public double Pm1;//雪荷载最大弯矩
        public double Pm2;//积灰荷载最大弯矩
        public double Pm3;//风荷载最大弯矩
        public double Pm4;//平行于屋面上的分力最大弯矩 
        public double Pm5;  //施工活荷标准值的最大弯矩

        #region  构造方法
        public purlinrData() //构造方法
        {
            this.L = 6;
            this.S = 1.5;
            this.gra = 20;
            this.area = 0.05; 
            this.p0 = 0.15;
            this.p1 = 0.5;
            this.p2 = 0;
            this.p3 = 0.5;
            this.p4 = 0;
            this.p5 = 1;
        }
        #endregion  构造方法
    }

    //錭檩条C形截面
    [Serializable]
    public class purlinMData
    {
        /// <summary>
        /// Same pattern as purlinhData for a C section with lip width a. It is marked Serializable,
        /// has no slope, axial force or roof flags, and saves its dead load as Dead_L instead of
        /// Roof_L.
        /// </summary>
        public double L;//檩条跨长
        public double S;//檩间距
        public double p0;//屋面结构自重
        public double p1;//雪荷载
        public double p2;//积灰荷载
        public double p3;//风荷载

        public double p4;//平行于屋面上的分力
        public double p5;  //施工活荷标准值


        public double h;//截面高度
        public double b;//截面宽度

        public double t;//截面板厚
        public double a;//外卷边宽度

        public double se;//毛截面系数
        public int sMat;//材料号

        public double area;            //面积
        public double z0;                   //形心位置
        public double Ix;                 //惯性矩
        public double Iy;
        public double It;
        public double Iw;              //扇性么度
        public double e0;              //弯心位置
        public double d;             //形心与木形心的距离
        public double Uy;              //扇性系数
        public double fb;                //轴向应力
        public double xn;                 //净截面中心点坐标
        public double yn;
        public double Ixn;               //净截面惯性矩
        public double Iyn;

        public double arean;           //净面积

        public double Mmax;          //最大弯矩值
        public double Fmax;          //最大剪力值

        #region  构造
        public purlinMData()
        {
            // Load defaults differ from purlinhData: 1.3, 4.5, 0, 4.5, 0 and 0.5 for p0 to p5. The
            // default section is 200 × 80 × 2 mm with a 20 mm lip.
            this.L = 6;
            this.S = 1.5;
            this.p0 = 1.3;
            this.p1 = 4.5;
            this.p2 = 0;
            this.p3 = 4.5;
            this.p4 = 0;
            this.p5 = 0.5;

            this.h = 200;
            this.b = 80;
            this.t = 2;
            this.a = 20;
            this.se = 1;
            this.sMat = 0;
        }
        public string xmlData()     //当前XML字符串
        {
            // Root element is 屋面C型主檩条 with no attributes; the group layout and the
            // flush-rewind-read handling match purlinhData.xmlData.
            string str = null;

            XmlWriterSettings xmlset = new XmlWriterSettings();
            //启用缩进
            xmlset.Indent = true;
        
            //设置编码
            xmlset.Encoding = Encoding.UTF8;

            //创建内存流

            MemoryStream mstream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(mstream, xmlset);
            MajorClass.steelStruc.matF fy = new MajorClass.steelStruc.matF(this.sMat + 1, 2);


            writer.WriteStartElement("屋面C型主檩条");
            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            writer.WriteAttributeString("mat_No", (this.sMat + 1).ToString());
            writer.WriteElementString("Name", fy.Mat_name);
            writer.WriteEndElement();

            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span", this.L.ToString());
            writer.WriteElementString("Pur_Dis", this.S.ToString());
            writer.WriteElementString("Dead_L", this.p0.ToString());
            writer.WriteElementString("Snow_L", this.p1.ToString());
            writer.WriteElementString("Ash_L", this.p2.ToString());
            writer.WriteElementString("Wind_F", this.p3.ToString());
            writer.WriteElementString("Wind_Z", this.p4.ToString());
            writer.WriteElementString("con_L", this.p5.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("h", this.h.ToString());
            writer.WriteElementString("b", this.b.ToString());
            writer.WriteElementString("t", this.t.ToString());
            writer.WriteElementString("a", this.a.ToString());
            writer.WriteElementString("se", this.se.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

            //关闭流
            writer.Flush();
            mstream.Position = 0;
            StreamReader sr = new StreamReader(mstream);
            str = sr.ReadToEnd();
            mstream.Close();
            return str;

        }

        public purlinMData(string xmlData)
        {
            // Parses only the element names that xmlData above writes; the root and Name are
            // ignored, and missing elements leave their fields at 0.
            XmlReader xmlRead = XmlReader.Create(new StringReader(xmlData));

            while (xmlRead.Read())
            {
                if (xmlRead.NodeType == XmlNodeType.Element)
                {
                    switch (xmlRead.Name)
                    {
                        case "材料信息":
                            this.sMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            break;
                        case "Span":
                            this.L = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Pur_Dis":
                           this. S = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        // Reads Dead_L only, so XML that carries Roof_L leaves p0 at 0.
                        case "Dead_L":
                            this.p0 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Snow_L":
                            this.p1 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Ash_L":
                            this.p2 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_F":
                            this.p3 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_Z":
                            this.p4 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "con_L":
                            this.p5 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "h":
                            this.h = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "b":
                            this.b = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "t":
                            this.t = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "a":
                           this.a = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "se":
                            this.se = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }

        }
        #endregion

    }
}
