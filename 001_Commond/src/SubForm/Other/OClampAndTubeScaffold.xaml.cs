/*
 * Drives a WPF input window for a clamp-and-tube steel scaffold calculation and the scaffData
 * record that holds its inputs. On load, the window sets the current project's name and type and
 * fills the saved-case grid. It then dispatches Load onto the UI thread, which starts the history
 * query, wires the buttons, and shows the default inputs. Calculating or saving first copies every
 * control into SCAFData through savecurData, then serializes it with xmlData for the calculator or
 * for storage. Opening a saved case rebuilds SCAFData from its stored XML and pushes it back into
 * the controls through Display.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Data;
using System.IO;

using Commond.Entity;
using Commond.MajorClass.Other;
using Commond.MajorClass;


namespace Commond.SubForm.Other
{
    /// <summary>
    /// 扣件式钢管脚手架
    /// </summary>
    public partial class OClampAndTubeScaffold : Window
    {
        /// <summary>
        /// Category key passed to every DataOperate and AppContext call, so saved cases of this
        /// calculation are kept apart from those of other calculations.
        /// </summary>
        private static string sType = "scaff";

        /// <summary>
        /// Created and started only inside Load, so it stays null until Load has run.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Holds the current inputs. It is overwritten by savecurData before each calculation or
        /// save, and replaced by a new instance when a saved case is opened.
        /// </summary>
        public scaffData SCAFData = new scaffData();
        /// <summary>
        /// Last text returned by the calculator, or empty if nothing has been calculated yet;
        /// llbBook_Click sends it along with the case.
        /// </summary>
        string result = "";

        public OClampAndTubeScaffold()
        {
            InitializeComponent();
        }

        #region 数据保存

        /// <summary>
        /// 本地
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 云端
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 加载历史记录
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker's thread once RunWorkerAsync is called in Load.
            dop.LoadLocalData(this.dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 加载窗体
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "扣件式钢管脚手架";
            // Parsing the enum's own name back yields CalEnum.Othe itself, so Type receives that
            // member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));

            //获取数据
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            //没有历史保存记录则隐藏
            if (dgSaveData.Items.Count <= 0)
            {
                // Hidden rather than collapsed, so the grid keeps its layout space while empty.
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }

            //调试进度条
            AppContext.tt = new System.Threading.Thread(Start1);
            // The thread does no work itself; Start1 hands Load back to the UI thread.
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke at Background priority queues Load behind the dispatcher's higher-priority
            // work, and blocks this thread until Load has finished on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            //后台进行查询历史记录
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // History is queried here even though Window_Loaded has already bound dgSaveData from
            // AppContext.GetData.
            backgroundWorker1.RunWorkerAsync();

            //云端与本地切换
            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            //广告推送
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            // Pushes the default SCAFData into the controls and uses "scaff" as the initial case
            // name. This runs before the SelectionChanged handler below is attached, so Display
            // sets the wind field's visibility itself.
            Display(sType);

            //防护状况变换监听
            cbbScaffoldStatus.SelectionChanged += new SelectionChangedEventHandler(cbbScaffoldStatus_SelectionChanged);

            AppContext.tt.Abort();
        }

        #region 算例分析

        /// <summary>
        /// 算例保存
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The single-argument SaveGouJian turns the current XML into the string passed on as
            // the case content. No savecurData call happens here, so the content reflects the last
            // calculation, save or loaded case rather than unsaved edits.
            string builder = dop.SaveGouJian(SCAFData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), builder, sType);
        }
        #endregion

        #region 计算书

        /// <summary>
        /// 计算
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Throws if any numeric box fails to parse or a combo box has no selection; the
                // catch below then shows the input-error tip.
                savecurData();

                //输出详细计算过程
                Boolean process = (bool)!cbDetail.IsChecked;

                Other_scaff book = new Other_scaff();
                int flag = 0;
                string str = "";
                // result is overwritten before flag is checked, so a later llbBook_Click sends
                // this new text even when the run is rejected.
                result = book.calResult(SCAFData.xmlData(), process, ref flag, ref str);

                if (flag < 0)
                {
                    // A negative flag leaves the previously shown document in rtbResult untouched.
                    return;
                }

                System.Windows.Documents.FlowDocument pag = Commond.Entity.usua.res_doc.textcon(result, rtbResult);

                rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                rtbResult.Document = pag;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void savecurData()
        {
            SCAFData.tube = cbbTube.SelectedIndex;
            SCAFData.type = cbbType.SelectedIndex;
            SCAFData.con = cbbCon.SelectedIndex;
            // The cast assumes the combo items are ComboBoxItem instances; with no selection,
            // SelectedValue is null and reading Content throws.
            SCAFData.tube_s = ((ComboBoxItem)cbbTube.SelectedValue).Content.ToString();
            SCAFData.type_s = ((ComboBoxItem)cbbType.SelectedValue).Content.ToString();
            SCAFData.con_s = ((ComboBoxItem)cbbCon.SelectedValue).Content.ToString();
            SCAFData.nn = Convert.ToInt32(uctbHKnn.tbNumber.Text);
            SCAFData.He = Convert.ToDouble(uctbTotalH.tbNumber.Text);
            SCAFData.h = Convert.ToDouble(uctbSteH.tbNumber.Text);
            SCAFData.lb = Convert.ToDouble(uctbHSpan.tbNumber.Text);
            SCAFData.la = Convert.ToDouble(uctbZSpan.tbNumber.Text);
            SCAFData.cbn = cbbCbn.SelectedIndex;
            SCAFData.p0 = Convert.ToDouble(uctbSLoad.tbNumber.Text);
            SCAFData.p1 = Convert.ToDouble(uctbHLoad.tbNumber.Text);
            SCAFData.w0 = Convert.ToDouble(uctbBaseWindP.tbNumber.Text);
            SCAFData.uz = Convert.ToDouble(uctbWindPHN.tbNumber.Text);
            SCAFData.sc = cbbScaffoldStatus.SelectedIndex;
            SCAFData.wc = cbbWallStatus.SelectedIndex;
            SCAFData.sc_s = ((ComboBoxItem)cbbScaffoldStatus.SelectedValue).Content.ToString();
            SCAFData.wc_s = ((ComboBoxItem)cbbWallStatus.SelectedValue).Content.ToString();
            SCAFData.ar = Convert.ToDouble(uctbBaseArea.tbNumber.Text);
            SCAFData.fou = cbbFoundation.SelectedIndex;
            SCAFData.fou_s = ((ComboBoxItem)cbbFoundation.SelectedValue).Content.ToString();

            // fi is read only when index 1 is selected. Otherwise it keeps its previous value,
            // which xmlData omits anyway because sc is then 0.
            if (cbbScaffoldStatus.SelectedIndex == 1)
            {
                SCAFData.fi = Convert.ToDouble(uctbRimqN.tbNumber.Text);
            }
        }
        #endregion

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                savecurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                // Nothing is saved when any field fails to parse.
                return;
            }

            string builder = SCAFData.xmlData();
            // Saves under the name currently typed in ucDiffsetName, not the trimmed text used by
            // llbBook_Click.
            dop.SaveGouJian(builder, sType, this.ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            //是否为超链接
            try
            {
                // Serves only as a test: a click whose source is not a Hyperlink, or has no
                // NavigateUri, throws, and the handler returns silently.
                string strtmp = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // Takes the row of the first selected cell. An empty selection throws and lands in
                // the catch below.
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (entity != null)
                {
                    string hype = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent decides how the hyperlink is handled; a true result means the
                    // case should be loaded into the form.
                    bool si = dop.ClickEvent(this.dgSaveData, hype, sType, entity, rtbResult);

                    if (si == true)
                    {
                        //加载历史
                        CalculateData data = AppContext.GetListX(entity.ID);

                        // The XML constructor does not start from the defaults, so any element
                        // absent from the stored text leaves its field at 0 or null.
                        SCAFData = new scaffData(data.Conetnts);

                        // The saved case's name becomes the name box text, so a later save uses
                        // that name.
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
        /// 加载历史记录
        /// </summary>
        /// <param name="str"></param>
        protected void Display(string str)
        {
            // Sets every control from SCAFData in the same field order savecurData reads them.
            // Setting the combo indexes can raise SelectionChanged once the handler is attached.
            ucDiffsetName.tbNumber.Text = str;
            //显示详细信息
            cbbTube.SelectedIndex = SCAFData.tube;
            cbbType.SelectedIndex = SCAFData.type;
            cbbCon.SelectedIndex = SCAFData.con;
            uctbHKnn.tbNumber.Text = Convert.ToString(SCAFData.nn);
            uctbTotalH.tbNumber.Text = Convert.ToString(SCAFData.He);
            uctbSteH.tbNumber.Text = Convert.ToString(SCAFData.h);
            uctbHSpan.tbNumber.Text = Convert.ToString(SCAFData.lb);
            uctbZSpan.tbNumber.Text = Convert.ToString(SCAFData.la);
            cbbCbn.SelectedIndex = SCAFData.cbn;
            uctbSLoad.tbNumber.Text = Convert.ToString(SCAFData.p0);
            uctbHLoad.tbNumber.Text = Convert.ToString(SCAFData.p1);
            uctbBaseWindP.tbNumber.Text = Convert.ToString(SCAFData.w0);

            // fi is always displayed, even when the field is hidden, so a case saved without fi
            // shows 0 here.
            uctbRimqN.tbNumber.Text = Convert.ToString(SCAFData.fi);

            uctbWindPHN.tbNumber.Text = Convert.ToString(SCAFData.uz);
            cbbScaffoldStatus.SelectedIndex = SCAFData.sc;
            cbbWallStatus.SelectedIndex = SCAFData.wc;
            uctbBaseArea.tbNumber.Text = Convert.ToString(SCAFData.ar);
            cbbFoundation.SelectedIndex = SCAFData.fou;

            // Repeats the handler's visibility rule, because the first call comes from Load before
            // cbbScaffoldStatus_SelectionChanged is attached.
            if (cbbScaffoldStatus.SelectedIndex == 0)
            {
                lbWindN.Visibility = System.Windows.Visibility.Hidden;
                uctbRimqN.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                lbWindN.Visibility = System.Windows.Visibility.Visible;
                uctbRimqN.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void cbbScaffoldStatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 hides the wind-distance label and box. This matches savecurData reading fi
            // only at index 1 and xmlData writing it only when sc is non-zero.
            if (cbbScaffoldStatus.SelectedIndex == 0)
            {
                lbWindN.Visibility = System.Windows.Visibility.Hidden;
                uctbRimqN.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                lbWindN.Visibility = System.Windows.Visibility.Visible;
                uctbRimqN.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser cwb = new CommondWebBrowser("扣件式");
        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this event guarantees, and lets the
            // window be moved by dragging anywhere on it.
            this.DragMove();
        }
    }

    /// <summary>
    /// Plain input record for one scaffold case, with a round trip through XML. Each choice is kept
    /// as an index for the combo boxes and as text; the XML carries the text for most choices. The
    /// XML constructor recovers the indexes by matching that text.
    /// </summary>
    public class scaffData
    {
        public int tube;   //钢管规格
        public int type;   //脚手架类型
        public int con;    //连接方式
        public int nn;     //横距的排数
        public int cbn;    //承载能力
        public double He;  //脚手架计算总高度
        public double h;   //步距
        public double lb;  //横距
        public double la;  //立杆纵距
        public string tube_s;//规格
        public string type_s;//脚手架类型
        public string con_s;//连接方式
        public double p0;  //本层纵向水平杆间距内的施工荷载标准值之和
        public double p1;   //纵向水平杆上架设作业层脚手板的铺设层数
        public double w0;   //基本风压
        public double fi;   //山墙至大厅的距离

        public double uz;   //风压高度变化系数
        public int sc;      //脚手架作业层外侧防护状况 0不挂密目安全网 1挂密目安全网
        public int wc;      //墙体连接处防护状况 0封闭 1敞开
        public string sc_s; //不挂/挂密目安全网
        public string wc_s; //封闭/敞开
        public double ar;    //基础底面面积
        public int fou;      //地基土类型 // 0 楼面  1岩石,混凝土   2砂石土,回填土  3粘土
        public string fou_s;//地基土类型
        /// <summary>
        ///    构造默认脚手架数据
        /// </summary>
        public scaffData()
        { //钢管
            // Index and text defaults are set in matching pairs, such as tube 0 with "48x3.5", the
            // same pairing the XML constructor applies. sc_s "开敞" reads back as sc 0.
            tube = 0;
            type = 0;
            con = 0;
            nn = 2;
            He = 10;
            h = 1.2;
            lb = 1.2;
            la = 1.2;
            cbn = 1;
            tube_s = "48x3.5";
            type_s = "普通脚手架";
            con_s = "二步三跨";
            p0 = 0.35;
            p1 = 3;
            w0 = 0.4;//计量单位:kN/m2
            fi = 0.12;
            uz = 1;
            sc = 0;
            wc = 0;
            sc_s = "开敞";
            wc_s = "封闭";
            ar = 0.09;
            fou = 0;
            fou_s = "楼面";
        }
        /// <summary>
        /// xml数据
        /// </summary>
        public string xmlData()
        {
            // Builds one root element with three groups: basic parameters, loads, and pole
            // foundation. Numbers are written with ToString in the current culture, so they parse
            // back with Convert under the same culture.
            string str = null;
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.Encoding = Encoding.UTF8;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream, s);
            writer.WriteStartElement("扣件式钢管脚手架"); //book beginning
            // save the basic parameters information 
            writer.WriteStartElement("基本参数");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteElementString("type", this.type_s);
            // tube is the only choice written as its index; type, con, sc, wc and fou are written
            // as text.
            writer.WriteElementString("tube", this.tube.ToString());
            writer.WriteElementString("con", this.con_s);
            writer.WriteElementString("nn", this.nn.ToString());
            writer.WriteElementString("He", this.He.ToString());
            writer.WriteElementString("h", this.h.ToString());
            writer.WriteElementString("lb", this.lb.ToString());
            writer.WriteElementString("la", this.la.ToString());
            // Stored one-based. For example, the default cbn 1 is written as "2", and the XML
            // constructor subtracts 1 to restore it.
            writer.WriteElementString("cbn", (this.cbn + 1).ToString());
            writer.WriteEndElement();
            // save the load information
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("p0", this.p0.ToString());
            writer.WriteElementString("p1", this.p1.ToString());
            writer.WriteElementString("w0", this.w0.ToString());
            writer.WriteElementString("uz", this.uz.ToString());
            writer.WriteElementString("sc", this.sc_s);
            writer.WriteElementString("wc", this.wc_s);
            // fi is written only when sc is non-zero, so for sc 0 the element is absent and a
            // reloaded case gets fi 0.
            if (sc != 0)
            {
                writer.WriteElementString("fi", this.fi.ToString());
            }

            writer.WriteEndElement();
            // save the base parameters information
            writer.WriteStartElement("立杆基础信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteElementString("ar", this.ar.ToString());
            writer.WriteElementString("fou", this.fou_s.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
            // The writer buffers its output, so it must be flushed before the stream holds the
            // full text.
            writer.Flush();
            // Rewinding is needed because ReadToEnd reads from the current position, which is the
            // end after writing.
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            str = reader.ReadToEnd();
            stream.Close();
            return str;
        }
        /// <summary>
        /// 重载xmlData()
        /// 读取数据
        /// </summary>
        /// <param name="xmlDat"></param>
        public scaffData(string xmlDat)
        {

            // Matches elements by name alone, ignoring which group they sit in, and ReadString
            // takes each element's text. The default constructor is not run, so unknown or missing
            // entries leave ints at 0 and strings null.
            XmlReader xmlr = XmlReader.Create(new StringReader(xmlDat));
            while (xmlr.Read())
            {
                if (xmlr.NodeType == XmlNodeType.Element)
                {
                    switch (xmlr.Name)
                    {
                        case "type":
                            this.type_s = xmlr.ReadString();
                            // Text outside these three cases leaves type at 0 while type_s keeps
                            // the unknown text.
                            switch (this.type_s)
                            {
                                case "普通脚手架":
                                    this.type = 0;
                                    break;
                                case "模板支架":
                                    this.type = 1;
                                    break;
                                case "高支撑架":
                                    this.type = 2;
                                    break;
                            }
                            break;
                        case "tube":
                            this.tube = Convert.ToInt32(xmlr.ReadString());
                            // Any index other than 0 or 1 maps to "51x3". For example, "2" and "7"
                            // both give "51x3".
                            if (this.tube == 0)
                            {
                                this.tube_s = "48x3.5";
                            }
                            else if (this.tube == 1)
                            {
                                this.tube_s = "48x3";
                            }
                            else
                            {
                                this.tube_s = "51x3";
                            }
                            break;
                        case "con":
                            this.con_s = xmlr.ReadString();
                            switch (this.con_s)
                            {
                                case "二步三跨":
                                    this.con = 0;
                                    break;
                                case "三步三跨":
                                    this.con = 1;
                                    break;
                                case "不考虑":
                                    this.con = 2;
                                    break;
                            }
                            break;
                        case "nn":
                            this.nn = Convert.ToInt32(xmlr.ReadString());
                            break;
                        case "He":
                            this.He = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "h":
                            this.h = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "lb":
                            this.lb = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "la":
                            this.la = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "cbn":
                            // Undoes the +1 from xmlData: "2" becomes 1.
                            this.cbn = Convert.ToInt32(xmlr.ReadString()) - 1;
                            break;
                        case "p0":
                            this.p0 = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "p1":
                            this.p1 = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "w0":
                            this.w0 = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "uz":
                            this.uz = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "fi":
                            this.fi = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "ar":
                            this.ar = Convert.ToDouble(xmlr.ReadString());
                            break;
                        case "sc":
                            this.sc_s = xmlr.ReadString();
                            // Only the exact text "开敞" gives 0; any other text, including an empty
                            // one, gives 1. That makes Display show the wind field and xmlData
                            // write fi.
                            if (this.sc_s == "开敞")
                            {
                                this.sc = 0;
                            }
                            else
                            {
                                this.sc = 1;
                            }
                            break;
                        case "wc":
                            this.wc_s = xmlr.ReadString();
                            // Only the exact text "封闭" gives 0; any other text gives 1.
                            if (this.wc_s == "封闭")
                            {
                                this.wc = 0;
                            }
                            else
                            {
                                this.wc = 1;
                            }
                            break;
                        case "fou":
                            this.fou_s = xmlr.ReadString();
                            // Unmatched text leaves fou at 0, the same index as "楼面".
                            switch (this.fou_s)
                            {
                                case "楼面":
                                    this.fou = 0;
                                    break;
                                case "岩石,混凝土":
                                    this.fou = 1;
                                    break;
                                case "砂石土,回填土":
                                    this.fou = 2;
                                    break;
                                case "粘土":
                                    this.fou = 3;
                                    break;
                            }
                            break;
                    }
                }
            }
        }
    }
}
