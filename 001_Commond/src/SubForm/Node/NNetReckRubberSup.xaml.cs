/*
 * Provides a window for entering, saving, reloading and calculating a plate-type rubber bearing
 * case for a space frame. On load it fills the saved-case grid and starts a thread that hands Load
 * to the UI dispatcher. Load starts a background worker to load local data, wires the local and
 * network buttons, and shows the default values of cur_rubsupData. Display copies rubsupData
 * fields into the input boxes, and SaveCurData parses them back; forces are shown in kN but stored
 * in N. Saving and calculating both serialize the data through rubsupData.xmlData, and the XML
 * constructor reads that format back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using Commond.MajorClass;
using Commond.Entity;
using System.Xml;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// NNetReckRubberSup.xaml 的交互逻辑
    /// </summary>
    public partial class NNetReckRubberSup : Window
    {
        /// <summary>
        /// Passed as the type argument to each DataOperate call here and to LlbBookClick. Display
        /// also writes it into the name box on first load.
        /// </summary>
        private static string sType = "rubsup";
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// 数据操作
        /// </summary>
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// The case being edited: Display reads from it, SaveCurData writes into it, and a grid
        /// hyperlink click replaces it with a reloaded case.
        /// </summary>
        public rubsupData cur_rubsupData = new rubsupData();
        /// <summary>
        /// Text of the last successful calculation; it stays empty until btnSetionCal_Click
        /// succeeds, and llbBook_Click passes it on as it is.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Margin given to the grid in Load.
        /// </summary>
        private Thickness thicknessS = new Thickness(20, 1, 21, 0);

        public NNetReckRubberSup()
        {
            InitializeComponent();
        }

        #region 网络加载
        /// <summary>
        /// 本地按钮
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 从服务端加载数据
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// Runs off the UI thread once Load calls RunWorkerAsync.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        /// <summary>
        /// Left empty, so nothing happens when the local load finishes.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion 网络加载

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, which this event guarantees; it lets the
            // window be dragged from any point.
            this.DragMove();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the name and type on the shared current project entity before the grid is
            // filled.
            AppContext.CurrentproEntity.Name = "网架板式橡胶支座";
            // Parsing the enum name back gives the same value as CalEnum.Node, and Convert.ToInt32
            // turns it into its underlying integer.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved cases, the grid is hidden rather than shown empty.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread is kept in AppContext.tt so that Load can end it once its work is done.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        /// <summary>
        /// 打开线程1
        /// </summary>
        private void Start1()
        {
            // Invoke blocks this worker thread until Load has run on the UI thread. Background
            // priority queues Load behind higher-priority dispatcher work.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            // The button handlers are attached only here, so they act only after Load has run.
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            AppContext.tt.Abort();
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="str"></param>
        protected void Display(string str)
        {
            // The name box gets str, which is sType on first load and the saved case name after a
            // grid click.
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_rubsupData.L);
            uctbFloorWidthB.tbNumber.Text = Convert.ToString(cur_rubsupData.B);
            // N is stored in newtons and shown in kN, so the default 3e5 shows as 300.
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_rubsupData.N / 1000);
            uctbStandardReactionKN.tbNumber.Text = Convert.ToString(cur_rubsupData.Nd / 1000);
            uctbSupHight.tbNumber.Text = Convert.ToString(cur_rubsupData.H);
            uctbBallDiameter.tbNumber.Text = Convert.ToString(cur_rubsupData.D);
            uctbHorizontal.tbNumber.Text = Convert.ToString(cur_rubsupData.Sh);
            uctbCorner.tbNumber.Text = Convert.ToString(cur_rubsupData.Cet);
            uctbTotalThickness.tbNumber.Text = Convert.ToString(cur_rubsupData.T);
            uctbInTotalThickness.tbNumber.Text = Convert.ToString(cur_rubsupData.Ts);
            uctbRubberThick.tbNumber.Text = Convert.ToString(cur_rubsupData.Tr);
            uctbCompressionStrength.tbNumber.Text = Convert.ToString(cur_rubsupData.Fp);
            uctbModulus.tbNumber.Text = Convert.ToString(cur_rubsupData.Gr);
            // Combo box indexes match sMat and cMat directly; both are 0-based.
            cbSupOrder.SelectedIndex = cur_rubsupData.sMat;//选择钢种
            cbSupConcreteOrder.SelectedIndex = cur_rubsupData.cMat;//选择混凝土等级
        }


        /// <summary>
        /// 保存算例
        /// </summary>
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
            // The case is stored as the XML produced by xmlData, under the name typed in the name
            // box.
            string strTemp = cur_rubsupData.xmlData();
            dop.SaveGouJian(strTemp, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        /// <summary>
        /// 行编辑数据
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Casting the click source to Hyperlink, or reading a null NavigateUri, throws
                // here. Clicks that are not on a link therefore end silently.
                string linkUri = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected; the outer catch turns that
                // into the error tip.
                CommondEntity uus = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (uus != null)
                {
                    string FileName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the case fetched again by ID and parsed
                    // into the current data.
                    if (dop.ClickEvent(dgSaveData, FileName, sType, uus, rtbResult))
                    {
                        CalculateData cd = AppContext.GetListX(uus.ID);
                        //示例数据类
                        cur_rubsupData = new rubsupData(cd.Conetnts);
                        // Display shows the saved case name instead of sType.
                        Display(uus.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        #region 计算操作
        /// <summary>
        /// 计算截面
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // When the detail box is ticked the flag passed to the calculation is false, so
                // true asks for the brief output.
                bool boolResult = !(bool)cbDetail.IsChecked;
                Node_rubsup nout = new Node_rubsup();
                // The calculation receives the same XML that is saved, so inputs must be parsed
                // first by SaveCurData.
                result = nout.calResult(cur_rubsupData.xmlData(), boolResult);
                // textcon turns the result text into a FlowDocument for the rich text box.
                FlowDocument txt = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = txt;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }

        }

        /// <summary>
        /// 保存数据
        /// </summary>
        protected void SaveCurData()
        {
            // Parsing follows the current culture, as does ToString in xmlData, so values
            // round-trip within one culture.
            cur_rubsupData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_rubsupData.B = Convert.ToDouble(uctbFloorWidthB.tbNumber.Text);
            // kN back to N: typing 300 stores 3e5.
            cur_rubsupData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            cur_rubsupData.Nd = Convert.ToDouble(uctbStandardReactionKN.tbNumber.Text) * 1000;
            cur_rubsupData.H = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            cur_rubsupData.D = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            cur_rubsupData.Sh = Convert.ToDouble(uctbHorizontal.tbNumber.Text);
            cur_rubsupData.Cet = Convert.ToDouble(uctbCorner.tbNumber.Text);
            cur_rubsupData.T = Convert.ToDouble(uctbTotalThickness.tbNumber.Text);
            cur_rubsupData.Ts = Convert.ToDouble(uctbInTotalThickness.tbNumber.Text);
            cur_rubsupData.Tr = Convert.ToDouble(uctbRubberThick.tbNumber.Text);
            cur_rubsupData.Fp = Convert.ToDouble(uctbCompressionStrength.tbNumber.Text);
            cur_rubsupData.Gr = Convert.ToDouble(uctbModulus.tbNumber.Text);
            // An empty selection gives -1, which xmlData writes as mat_No 0.
            cur_rubsupData.sMat = cbSupOrder.SelectedIndex;//选择钢种
            cur_rubsupData.cMat = cbSupConcreteOrder.SelectedIndex;//选择混凝土等级
        }

        #endregion 计算操作

        #region 输出计算书

        /// <summary>
        /// 输出计算书
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            //保存构件
            string strResult = dop.SaveGouJian(cur_rubsupData.xmlData());
            // Uses the last calculation text, even if the inputs have changed since.
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), strResult, sType);
        }
        #endregion 输出计算书

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The browser is created with a topic name, and the object is not kept.
            new CommondWebBrowser("橡胶支座");
        }

    }

    /// <summary>
    /// 板式橡胶支座数据类
    /// </summary>
    public class rubsupData
    {
        /// <summary>
        /// Lengths are in mm, forces in N and the rotation Cet in rad, matching the unit attributes
        /// written by xmlData.
        /// </summary>
        public double L, B, H, D, N, Nd, Sh, Cet, T, Ts, Tr, Fp, Gr;
        public int sMat, cMat;

        #region 构造
        /// <summary>
        /// Default case used when the window opens.
        /// </summary>
        public rubsupData()
        {
            L = 350.0;//板尺寸
            B = 300.0;
            H = 400.0;//支座高度
            D = 140.0;
            N = 3e5;//作用力
            Nd = 1.8e5;
            Sh = 12.0;//位移、倾角
            Cet = 0.0002;
            T = 50.0; // 橡胶总厚度 t
            Ts = 10.0; // 加劲板厚 ts
            Tr = 8.0;	// 单层橡胶厚 tr
            Fp = 7.84; // 橡胶抗压强度 
            Gr = 1.1;	// 橡胶的剪切模量
            sMat = 0; cMat = 1;
        }

        /// <summary>
        /// Reads the layout written by xmlData. This constructor does not run the defaults above,
        /// so any value missing from the XML stays 0.
        /// </summary>
        public rubsupData(string xmlDat)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // The root element carries no values and is skipped.
                        case "网架板式橡胶支座":
                            break;
                        case "支座信息":
                            // mat_No is 1-based in XML: "3" gives sMat 2. A missing attribute
                            // converts to 0, giving -1.
                            sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "H":
                            // ReadString reads the element's text and moves the reader past it.
                            // The Name and Grade elements fall to default, so they are ignored on
                            // reading.
                            H = Convert.ToDouble(reader.ReadString());
                            break;
                        case "D_bs":
                            D = Convert.ToDouble(reader.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "L":
                            L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B":
                            B = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Nd":
                            Nd = Convert.ToDouble(reader.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(reader.ReadString());
                            break;
                        case "d_Max":
                            // The XML names differ from the fields: d_Max holds Sh and a_Max holds
                            // Cet.
                            Sh = Convert.ToDouble(reader.ReadString());
                            break;
                        case "a_Max":
                            Cet = Convert.ToDouble(reader.ReadString());
                            break;
                        case "T":
                            T = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ts":
                            Ts = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Tr":
                            Tr = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Fp":
                            Fp = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Gr":
                            Gr = Convert.ToDouble(reader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion 构造

        /// <summary>
        /// Writes four groups under one root: steel support, base plate, rubber pad and loads. Each
        /// group carries its units as attributes.
        /// </summary>
        public string xmlData()
        {
            string str = null;
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;//设置XML层次结构
            setting.Encoding = Encoding.UTF8;
            MemoryStream mems = new MemoryStream();

            XmlWriter writed = XmlWriter.Create(mems, setting);
            // The material objects are built from 1-based numbers. The steel number is written
            // from sMat directly, while the base-plate number comes from s.Mat_no.
            MajorClass.steelStruc.matF bst = new MajorClass.steelStruc.matF(sMat + 1);
            matClass s = new matClass(cMat + 1);
            writed.WriteStartElement("网架板式橡胶支座");

            writed.WriteStartElement("支座信息");
            writed.WriteAttributeString("Type", "钢材");
            writed.WriteAttributeString("lenUnit", "mm");
            writed.WriteAttributeString("mat_No", (sMat + 1).ToString());
            writed.WriteElementString("Name", bst.Mat_name);
            // Values are written with the current culture, which matches the reading side.
            writed.WriteElementString("H", H.ToString());
            writed.WriteElementString("D_bs", D.ToString());
            writed.WriteEndElement();

            writed.WriteStartElement("底板信息");
            writed.WriteAttributeString("mat_No", s.Mat_no.ToString());
            writed.WriteAttributeString("lenUnit", "mm");
            writed.WriteElementString("Grade", s.Mat_grade);
            writed.WriteElementString("L", L.ToString());
            writed.WriteElementString("B", B.ToString());
            writed.WriteEndElement();

            writed.WriteStartElement("橡胶垫信息");
            writed.WriteAttributeString("lenUnit", "mm");
            writed.WriteAttributeString("forceUnit", "N");
            writed.WriteElementString("T", T.ToString());
            writed.WriteElementString("Ts", Ts.ToString());
            writed.WriteElementString("Tr", Tr.ToString());
            writed.WriteElementString("Fp", Fp.ToString());
            writed.WriteElementString("Gr", Gr.ToString());
            writed.WriteEndElement();

            writed.WriteStartElement("荷载信息");
            writed.WriteAttributeString("lenUnit", "mm");
            writed.WriteAttributeString("angelUnit", "rad");
            writed.WriteAttributeString("forceUnit", "N");
            writed.WriteElementString("d_Max", Sh.ToString());
            writed.WriteElementString("a_Max", Cet.ToString());
            writed.WriteElementString("N", N.ToString());
            writed.WriteElementString("Nd", Nd.ToString());
            writed.WriteEndElement();

            writed.WriteEndElement();
            // Flush pushes buffered output into the stream; without it the read below could miss
            // the end of the XML.
            writed.Flush();
            // Rewinds the stream so reading starts at the XML declaration.
            mems.Position = 0;
            // The UTF-8 byte order mark written by the settings is detected and dropped by
            // StreamReader, so the string starts with the declaration.
            StreamReader stre = new StreamReader(mems);
            str = stre.ReadToEnd();
            mems.Close();
            return str;
        }
    }
}
