/*
 * Drives a WPF window for a Z-shaped wall beam calculation. Form fields are copied into a
 * wbeamzData object, which is written to XML and passed to Member_wbeam_z for calculation or to
 * DataOperate for saving. Saved cases in the grid are loaded back into the form by rebuilding
 * wbeamzData from the XML stored for the clicked case. Setup is split between Window_Loaded and a
 * deferred Load. The "wbeamz" type key is shared by every DataOperate call so that saving, listing
 * and loading all use the same category.
 */
using System;
using Commond.UserContorl;
using Commond.Entity;
using System.Linq;
using Commond.MajorClass;

using System.Threading;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using System.IO;
using System.Text;
using static Commond.MajorClass.steelStruc;

namespace Commond.SubForm.Member
{
    public partial class MZWallBeam : System.Windows.Window
    {
        /// <summary>
        /// Created in Load, not in the constructor, so it exists only after the deferred setup has
        /// run.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Type key passed to every DataOperate call and shown as the default case name. Changing
        /// it moves this form's saved cases to another category.
        /// </summary>
        private static string sType = "wbeamz";

        /// <summary>
        ///有关墙梁
        /// </summary>
        public wbeamzData ZwbeamData = new wbeamzData();
        /// <summary>
        /// Text of the most recent calculation. llbBook_Click reuses it, and it stays empty until
        /// btnSetionCal_Click succeeds.
        /// </summary>
        private string result = "";

        public MZWallBeam()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// Runs on a worker thread started by Load and fills the saved-case grid through
        /// DataOperate.LoadLocalData.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// Registers this form as the current component calculation and fills the grid from
        /// AppContext. The grid is hidden when that list is empty. The rest of the setup is handed
        /// to a thread so that it runs later on the dispatcher.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "Z型墙梁";
            // Enum.Parse of the member's own name gives back CalEnum.Component, so Type receives
            // that member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }
        /// <summary>
        /// Posts Load to the UI dispatcher at Background priority. Load then runs after pending
        /// higher-priority dispatcher work, while this thread waits inside Invoke.
        /// </summary>
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        Thickness thicknessS = new Thickness(22, 492, 19, 0);
        /// <summary>
        /// Deferred setup on the UI thread. It starts the background grid load and attaches the
        /// local and network button handlers, so those two buttons only respond after this has run.
        /// It then loads the ad area and shows the default wbeamzData values under the sType name.
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            AppContext.tt.Abort();
        }


        /// <summary>
        /// Copies every ZwbeamData input into the form and puts str in the name box. Combo indexes
        /// are taken as stored, so an sMat of -1 leaves the material list with no selection.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbPurlineSpan.tbNumber.Text = Convert.ToString(ZwbeamData.L);
            uctbLinFromM.tbNumber.Text = Convert.ToString(ZwbeamData.S);
            uctbFoolWeight.tbNumber.Text = Convert.ToString(ZwbeamData.p0);
            uctbWindPow.tbNumber.Text = Convert.ToString(ZwbeamData.p3);
            uctbWindPress.tbNumber.Text = Convert.ToString(ZwbeamData.p4);
            uctbLa.tbNumber.Text = Convert.ToString(ZwbeamData.h);
            uctbB.tbNumber.Text = Convert.ToString(ZwbeamData.b);
            uctbT.tbNumber.Text = Convert.ToString(ZwbeamData.t);
            uctbA.tbNumber.Text = Convert.ToString(ZwbeamData.a);
            uctbAD.tbNumber.Text = Convert.ToString(ZwbeamData.ct);
            uctbSectionNumber.tbNumber.Text = Convert.ToString(ZwbeamData.se);
            uctbI1.tbNumber.Text = Convert.ToString(ZwbeamData.I1);

            cbSupOrder.SelectedIndex = ZwbeamData.sMat;
            cbOrder.SelectedIndex = ZwbeamData.BB;
            cbBan.SelectedIndex = ZwbeamData.code;

            // Code index 0 disables the I1 box and index 1 enables it. Any other index leaves it
            // as it was. This mirrors cbBan_SelectionChanged, because setting SelectedIndex above
            // may not raise that event when the index is unchanged.
            if (cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
            }
            if (cbBan.SelectedIndex == 1)
            {
                uctbI1.IsEnabled = true;
            }
        }
        /// <summary>
        /// Form values must parse before anything is saved. A failure shows the tip and returns, so
        /// no XML is written. On success the XML is stored under the name typed in the name box.
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                SaveCurData();
            }
            catch (System.Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); return; }
            string str = ZwbeamData.xmlData();

            dop.SaveGouJian(str, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The empty if exists only for its side effects. If the click did not come from a
                // Hyperlink, the cast throws. If the link has no NavigateUri, the access throws.
                // Either way the handler returns quietly.
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "") { }
            }
            catch (System.Exception) { return; }
            try
            {
                // Throws when no cell is selected. The outer catch then reports bad case data
                // instead of crashing.
                CommondEntity dd = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (dd != null)
                {
                    string typeName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The link text is passed as typeName to ClickEvent. The form is reloaded only
                    // when ClickEvent returns true, by rebuilding ZwbeamData from the XML stored
                    // under the case ID.
                    if (dop.ClickEvent(dgSaveData, typeName, sType, dd, rtbResult))
                    {
                        CalculateData vv = AppContext.GetListX(dd.ID);
                        ZwbeamData = new wbeamzData(vv.Conetnts);
                        Display(dd.Name);
                    }
                }
            }
            catch (System.Exception) { MessageLanguage.XWShowTips("算例数据有误!"); }
        }

        /// <summary>
        /// Reads the form, runs the calculation on the serialized XML and shows the returned text
        /// as a read-only FlowDocument in rtbResult. Any parse or calculation exception ends with
        /// the same input error tip.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The checkbox is labelled 详细计算过程 (detail), so checking it turns detail on.
                bool visible = !cbDetail.IsChecked.Value;
                Commond.MajorClass.Member_wbeam_z mm = new Member_wbeam_z();
                result = mm.calResult(ZwbeamData.xmlData(), visible);
                FlowDocument doc = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (System.Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); }
        }


        protected void SaveCurData()
        {
            ZwbeamData.L = Convert.ToDouble(uctbPurlineSpan.tbNumber.Text);
            ZwbeamData.S = Convert.ToDouble(uctbLinFromM.tbNumber.Text);
            ZwbeamData.p0 = Convert.ToDouble(uctbFoolWeight.tbNumber.Text);
            ZwbeamData.p3 = Convert.ToDouble(uctbWindPow.tbNumber.Text);
            ZwbeamData.p4 = Convert.ToDouble(uctbWindPress.tbNumber.Text);
            ZwbeamData.h = Convert.ToDouble(uctbLa.tbNumber.Text);
            ZwbeamData.b = Convert.ToDouble(uctbB.tbNumber.Text);
            ZwbeamData.t = Convert.ToDouble(uctbT.tbNumber.Text);
            ZwbeamData.ct = Convert.ToDouble(uctbAD.tbNumber.Text);
            ZwbeamData.a = Convert.ToDouble(uctbA.tbNumber.Text);
            ZwbeamData.se = Convert.ToDouble(uctbSectionNumber.tbNumber.Text);
            ZwbeamData.I1 = Convert.ToDouble(uctbI1.tbNumber.Text);

            ZwbeamData.sMat = cbSupOrder.SelectedIndex;
            ZwbeamData.code = cbBan.SelectedIndex;
            ZwbeamData.BB = cbOrder.SelectedIndex;
        }


        /// <summary>
        /// Uses ZwbeamData as last saved, loaded or calculated, without reading the form first.
        /// Edits made since then are not included, and result is empty if no calculation has run.
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            string paData = dop.SaveGouJian(ZwbeamData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), paData, sType);
        }
        /// <summary>
        /// Can fire while InitializeComponent is still building the window, before uctbI1 exists.
        /// The null check skips that early call.
        /// </summary>
        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (uctbI1 == null)
            {
                return;
            }
            if (cbBan.SelectedIndex == 0)
            {
                uctbI1.IsEnabled = false;
            }
            if (cbBan.SelectedIndex == 1)
            {
                uctbI1.IsEnabled = true;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser win = new CommondWebBrowser("Z型墙梁");
        }
    }


    /// <summary>
    /// Holds the inputs for one Z-shaped wall beam and converts them to and from XML. Only L
    /// through code are written or read. The section property fields from area to Wfly4 are
    /// declared here but are neither set nor serialized by this class.
    /// </summary>
    public class wbeamzData
    {
        /// <summary>
        /// 构件跨度
        /// </summary>
        public double L;
        /// <summary>
        /// 构件间距
        /// </summary>
        public double S;
        /// <summary>
        /// 永久荷载
        /// </summary>
        public double p0;
        /// <summary>
        /// 风荷载
        /// </summary>
        public double p3;
        /// <summary>
        /// 屋面垂直荷载
        /// </summary>
        public double p4;

        /// <summary>
        /// 截面高度
        /// </summary>
        public double h;

        /// <summary>
        ///腹板侧面
        /// </summary>
        public double b;

        /// <summary>
        /// 翼缘板厚度
        /// </summary>
        public double t;

        /// <summary>
        /// 卷边高度
        /// </summary>
        public double a;

        /// <summary>
        /// 卷边翼缘外边与截面翼缘侧面的夹角
        /// </summary>
        public double ct;

        /// <summary>
        /// 截面数量
        /// </summary>
        public double se;

        /// <summary>
        /// 梁腹板的初始挠度
        /// </summary>
        public double I1;

        /// <summary>
        /// 墙梁的材料
        /// </summary>
        public int sMat;

        /// <summary>
        /// 布置方式
        /// </summary>
        public int BB;
        /// <summary>
        /// 选择规范
        /// </summary>
        public int code;


        ///<summary>
        ///毛截面面积
        ///</summary>
        public double area;
        ///<summary>
        ///毛截面惯性矩
        ///</summary>
        public double Ix;
        ///<summary>
        ///毛截面惯性矩
        ///</summary>
        public double Iy;
        ///<summary>
        ///到x1x1轴的惯性矩
        ///</summary>
        public double Ix1;
        ///<summary>
        ///到x1x1轴的惯性矩
        ///</summary>
        public double Iy1;
        ///<summary>
        ///到x1x1轴的惯性矩
        ///</summary>
        public double Ix1y1;
        ///<summary>
        ///到x1x1轴的惯性矩
        ///</summary>
        public double ct2;
        ///<summary>
        ///截面抗扭惯性矩
        ///</summary>
        public double It;
        ///<summary>
        ///扇形惯性矩
        ///</summary>
        public double Iw;
        ///<summary>
        ///墙梁翼缘的全截面有效宽度
        ///</summary>
        public double fb;
        ///<summary>
        ///毛截面形心坐标
        ///</summary>
        public double xn;
        ///<summary>
        ///毛截面形心坐标
        ///</summary>
        public double yn;
        ///<summary>
        ///有效面积惯性矩
        ///</summary>
        public double Ixn;
        ///<summary>
        ///有效面积惯性矩
        ///</summary>
        public double Iyn;
        ///<summary>
        ///有效截面面积
        ///</summary>
        public double arean;
        ///<summary>
        ///有效截面面积惯性矩
        ///</summary>
        public double Ix1n;
        ///<summary>
        ///
        ///有效截面面积惯性矩
        /// </summary>
        public double Iy1n;
        ///<summary>
        ///有效截面面积惯性矩
        ///</summary>
        public double Ix1y1n;
        ///<summary>
        ///公式(2.2.5-8)θ 计算用
        ///</summary>
        public double ct2n;
        ///<summary>
        ///第一翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx1;

        ///<summary>
        ///第二翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx2;

        ///<summary>
        ///第三翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx3;

        ///<summary>
        ///第四翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx4;

        ///<summary>
        ///第一翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy1;

        ///<summary>
        ///第二翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy2;

        ///<summary>
        ///第三翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy3;

        ///<summary>
        ///第四翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy4;

        ///<summary>
        /// 有效截面  第一翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx1n;

        ///<summary>
        ///有效截面  第二翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx2n;

        ///<summary>
        ///有效截面  第三翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx3n;

        ///<summary>
        ///有效截面  第四翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wx4n;

        ///<summary>
        ///有效截面  第一翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy1n;

        ///<summary>
        ///有效截面  第二翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy2n;

        ///<summary>
        ///有效截面  第三翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy3n;

        ///<summary>
        ///有效截面  第四翼缘弯曲最大受拉纤维截面模量
        ///</summary>
        public double Wy4n;

        ///<summary>
        ///凸缘的受弯型心纤维截面弹性模量
        ///</summary>
        public double Wfly1;

        ///<summary>
        ///中槽集合截面塑性发展系数
        ///</summary>
        public double Wfly2;

        ///<summary>
        ///中卷连接截面塑性发展系数
        ///</summary>
        public double Wfly3;

        ///<summary>
        ///有效截面系数
        ///</summary>
        public double Wfly4;

        /// <summary>
        /// Defaults for a new case. Loads are in m and kN, matching the lenUnit and forceUnit
        /// attributes written by xmlData. Section sizes are in mm. Material 0, layout 0 and code 0
        /// are the first entries of their combo boxes.
        /// </summary>
        public wbeamzData()
        {
            L = 6.0;//构件跨度
            S = 1.5;//构件间距
            p0 = 0.15;//永久荷载
            p3 = 0.50;//风荷载
            p4 = 0.50;//屋面垂直荷载

            h = 200;
            b = 80;//腹板侧面
            t = 2;//翼缘板厚度
            a = 20;//卷边高度
            ct = 45;//卷边翼缘外边与截面翼缘侧面的夹角
            se = 1;//截面数量
            I1 = 200000;//梁腹板的初始挠度
            sMat = 0;
            BB = 0;
            code = 0;
        }


        #region  保存构件的xml数据
        /// <summary>
        /// Builds an indented UTF-8 XML document with a root element and three children: material,
        /// load and section. With the defaults, the output has the first Code string, Double "否"
        /// and mat_No "1", and it has no I1 element because code is 0.
        /// </summary>
        public string xmlData()
        {
            string xmlcontent = null;
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;     //设置换行和缩进
            writerSettings.Encoding = Encoding.UTF8; //设置编码方法，这样可以保存汉字

            MemoryStream ms = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(ms, writerSettings);        //创建xml写入流


            // Material numbers in the XML are 1-based. For example, sMat 0 becomes mat_No 1, and
            // the reader subtracts 1 again.
            matF cc = new matF(sMat + 1, 2);
            xmlWriter.WriteStartElement("Z型墙梁");
            // Any code other than 0 writes the combined-standard string. The reader maps every
            // string except the exact first one to 1.
            if (code == 0)
            {
                xmlWriter.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范");
            }
            else
            {
                xmlWriter.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范&门式刚架轻型房屋钢结构技术规程");
            }

            // Only BB 1 is written as "是". Other values are written as "否", so on reload they come
            // back as 0.
            if (BB == 1)
            {
                xmlWriter.WriteAttributeString("Double", "是");
            }
            else
            {
                xmlWriter.WriteAttributeString("Double", "否");
            }
            xmlWriter.WriteStartElement("材料信息");//写入材料信息

            xmlWriter.WriteAttributeString("Type", "钢材");
            xmlWriter.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlWriter.WriteElementString("Name", cc.Mat_name);
            xmlWriter.WriteEndElement();


            xmlWriter.WriteStartElement("荷载信息");//写入荷载信息
            xmlWriter.WriteAttributeString("lenUnit", "m");
            xmlWriter.WriteAttributeString("forceUnit", "kN");
            xmlWriter.WriteElementString("Span", this.L.ToString());
            xmlWriter.WriteElementString("W_Dis", this.S.ToString());
            xmlWriter.WriteElementString("Dead_L", this.p0.ToString());
            xmlWriter.WriteElementString("Wind_F", this.p3.ToString());
            xmlWriter.WriteElementString("Wind_Z", this.p4.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("截面信息");//写入截面信息
            xmlWriter.WriteAttributeString("lenUnit", "mm");

            xmlWriter.WriteElementString("h", this.h.ToString());
            xmlWriter.WriteElementString("b", this.b.ToString());
            xmlWriter.WriteElementString("t", this.t.ToString());
            xmlWriter.WriteElementString("a", this.a.ToString());
            xmlWriter.WriteElementString("ct", this.ct.ToString());
            xmlWriter.WriteElementString("se", this.se.ToString());
            // I1 is stored only under code 1, the only case in which Display enables its box.
            if (code == 1)
            {
                xmlWriter.WriteElementString("I1", this.I1.ToString());
            }
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
            // Flush pushes the writer's buffered output into the MemoryStream. Without it the
            // stream could be incomplete when it is rewound and read.
            xmlWriter.Flush();

            ms.Position = 0;
            // StreamReader defaults to UTF-8 and skips the byte-order mark written under the UTF8
            // encoding setting. The returned string therefore starts at the XML declaration.
            StreamReader sr = new StreamReader(ms);
            xmlcontent = sr.ReadToEnd();
            ms.Close();

            return xmlcontent;
        }
        #endregion


        #region 读取xml数据
        ///读取xml数据        
        public wbeamzData(string xmlData)
        {
            // Scans every element and matches it by name. The fields are not filled from the
            // parameterless constructor's defaults, so any value missing from the XML stays 0. For
            // example, I1 is 0 for a code-0 case.
            StringReader sr = new StringReader(xmlData);
            XmlReader xmlR = XmlReader.Create(sr);
            while (xmlR.Read())
            {
                if (xmlR.NodeType == XmlNodeType.Element)
                {
                    switch (xmlR.Name)
                    {
                        case "Z型墙梁":
                            // A missing Code attribute compares unequal to the first string and
                            // gives code 1. A missing Double attribute gives BB 0.
                            if (xmlR["Code"] == "冷弯薄壁型钢结构技术规范")
                            {
                                code = 0;
                            }
                            else
                            {
                                code = 1;
                            }
                            if (xmlR["Double"] == "是")
                            {
                                BB = 1;
                            }
                            else
                            {
                                BB = 0;
                            }
                            break;
                        case "材料信息":
                            // Convert.ToInt32 returns 0 for a missing attribute, which would make
                            // sMat -1. The child Name element is not matched and is ignored.
                            sMat = Convert.ToInt32(xmlR["mat_No"]) - 1;
                            break;

                        case "Span":
                            this.L = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "W_Dis":
                            this.S = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Dead_L":
                            this.p0 = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Wind_F":
                            this.p3 = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "Wind_Z":
                            this.p4 = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "h":
                            this.h = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "b":
                            this.b = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "t":
                            this.t = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "a":
                            this.a = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "ct":
                            this.ct = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "se":
                            this.se = Convert.ToDouble(xmlR.ReadString());
                            break;
                        case "I1":
                            this.I1 = Convert.ToDouble(xmlR.ReadString());
                            break;
                    }
                }
            }
        }
        #endregion
    }



}
