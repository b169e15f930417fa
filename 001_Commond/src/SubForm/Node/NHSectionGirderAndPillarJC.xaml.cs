/*
 * A window for entering, saving, reloading and calculating an H-section beam-to-column rigid
 * connection case. Input moves between the window's text boxes and combo boxes and the shared
 * cur_HsgpjCData object. Display copies the object into the controls, and SaveCurData copies the
 * controls back into it. sectionGriderPillarJCData turns that object into an XML string with
 * xmlData, and its string constructor parses the XML back. Saving passes the XML to DataOperate,
 * calculating passes it to NodeNHSectionGirderAndPillarJC.calResult, and choosing a saved row
 * rebuilds the object from stored XML. Window_Loaded starts a thread that queues Load onto the UI
 * dispatcher, where the saved-case list load starts and the defaults are shown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Commond.Entity;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.UserContorl;
using Binding = System.Windows.Data.Binding;
using MessageBox = System.Windows.MessageBox;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// H型截面梁与柱的刚性连接  Commond.SubForm.Node.NHSectionGirderAndPillarJC
    /// </summary>
    public partial class NHSectionGirderAndPillarJC : System.Windows.Window
    {
        /// <summary>
        /// Created in Load, not in the constructor; its DoWork fills the saved-case grid through
        /// dop off the UI thread.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Static category key passed to every DataOperate call; Display also puts it in the case
        /// name box when the window first loads.
        /// </summary>
        private static string sType = "gangjie";
        /// <summary>
        /// Current input state shared by Display, SaveCurData, saving, calculating and the book
        /// link; choosing a saved row replaces the whole object.
        /// </summary>
        public sectionGriderPillarJCData cur_HsgpjCData = new sectionGriderPillarJCData();
        /// <summary>
        /// Last calculation text; it stays empty until a calculation succeeds, and a failed
        /// calculation leaves the previous text in place.
        /// </summary>
        private string result = "";
        private Thickness thicknessS = new Thickness(0, 6, 23, 0);

        public NHSectionGirderAndPillarJC()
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

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by holding the left mouse button anywhere on
            // its surface.
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the shared project entity's name and type before GetData is called on the
            // following lines.
            AppContext.CurrentproEntity.Name = "H型截面梁与柱的刚性连接"; //方案类型
            // Parsing the name of CalEnum.Node gives back CalEnum.Node, so Type is simply the
            // integer value of Node.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof (CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            if (dgSaveData.Items.Count <= 0)
            {
                // With no saved cases, the grid is hidden instead of showing empty.
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread is stored in AppContext.tt because Load later calls Abort on it through
            // that field.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this thread until Load has run on the UI thread; Background priority
            // puts Load behind input and rendering work, so the window can appear first.
            Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS; //是为了调整datagrid的位置，使他不顶到winform的头部
            backgroundWorker1 = new BackgroundWorker();
            // Both handlers are attached before RunWorkerAsync, so the completion event cannot be
            // missed.
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            //运行backgroundWorker组件
            backgroundWorker1.RunWorkerAsync();
            // The buttons are wired here, so they do nothing until Load has run.
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows the default values from cur_HsgpjCData, with the case name box set to the
            // category key.
            Display(sType);
            AppContext.tt.Abort();
        }

        /// <summary>
        /// Mirror of SaveCurData: doubles become text, and the int fields are set directly as combo
        /// indexes. IsCbBending runs last, so the enabled state and picture follow the loaded fp.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_HsgpjCData.lh);
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_HsgpjCData.lt);
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_HsgpjCData.lyb);
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_HsgpjCData.lyt);
            uctbShearingForce.tbNumber.Text = Convert.ToString(cur_HsgpjCData.v);
            uctbBendingMoment.tbNumber.Text = Convert.ToString(cur_HsgpjCData.m);
            uctbFloorHeight.tbNumber.Text = Convert.ToString(cur_HsgpjCData.lm);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_HsgpjCData.kd);
            cbOrder.SelectedIndex = cur_HsgpjCData.lcl;
            cbMontageType.SelectedIndex = cur_HsgpjCData.fp;
            cbPropertyGrade.SelectedIndex = cur_HsgpjCData.fx;
            cbDiameter.SelectedIndex = cur_HsgpjCData.fd;
            cbProcessMode.SelectedIndex = cur_HsgpjCData.fm;
            IsCbBending();
        }

        #region 截面左侧操作按钮功能响应

        /// <summary>
        /// 保存截面数据等
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // If any text box is not numeric, SaveCurData throws and nothing is saved. Fields
            // assigned before the failing box still keep their new values.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Builds the XML from the object just updated and saves it under the name in the case
            // name box.
            string dJP = cur_HsgpjCData.xmlData();
            dop.SaveGouJian(dJP, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Acts as a filter: a click whose source is not a Hyperlink, or a link without a
            // NavigateUri, throws and the handler returns quietly.
            try
            {
                string link = ((Hyperlink) e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected, which reaches the catch below;
                // an item of another type makes uid null, and then nothing happens.
                var uid =
                    dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (uid != null)
                {
                    string str = ((Hyperlink) e.OriginalSource).NavigateUri.OriginalString; //进行状态的改变
                    // The stored case is loaded only when ClickEvent returns true for this link's
                    // URI.
                    if (dop.ClickEvent(dgSaveData, str, sType, uid, rtbResult))
                    {
                        // The stored record's Conetnts text is parsed by the XML constructor, and
                        // the row's name replaces the case name box.
                        CalculateData cmd = AppContext.GetListX(uid.ID);
                        cur_HsgpjCData = new sectionGriderPillarJCData(cmd.Conetnts);
                        Display(uid.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // brief is true when the detail box is unchecked; an indeterminate null IsChecked
                // throws and ends in the error tip.
                bool brief = !cbDetail.IsChecked.Value;
                var hsgpjc = new NodeNHSectionGirderAndPillarJC();
                // result is assigned only after SaveCurData and calResult both succeed.
                result = hsgpjc.calResult(cur_HsgpjCData.xmlData(), brief);
                FlowDocument fd2 = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible; //垂直方向的滚动条可见
                rtbResult.Document = fd2;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()
        {
            cur_HsgpjCData.lh = Convert.ToDouble(uctbSectionHeight.tbNumber.Text);
            cur_HsgpjCData.lt = Convert.ToDouble(uctbPlateThick.tbNumber.Text);
            cur_HsgpjCData.lyb = Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);
            cur_HsgpjCData.lyt = Convert.ToDouble(uctbFlangeThick.tbNumber.Text);
            cur_HsgpjCData.v = Convert.ToDouble(uctbShearingForce.tbNumber.Text);
            cur_HsgpjCData.m = Convert.ToDouble(uctbBendingMoment.tbNumber.Text);
            cur_HsgpjCData.lm = Convert.ToDouble(uctbFloorHeight.tbNumber.Text);
            cur_HsgpjCData.kd = Convert.ToDouble(uctbAndShearKN.tbNumber.Text);
            cur_HsgpjCData.lcl = cbOrder.SelectedIndex;
            cur_HsgpjCData.fp = cbMontageType.SelectedIndex;
            cur_HsgpjCData.fx = cbPropertyGrade.SelectedIndex;
            cur_HsgpjCData.fd = cbDiameter.SelectedIndex;
            cur_HsgpjCData.fm = cbProcessMode.SelectedIndex;
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses cur_HsgpjCData as it stands; SaveCurData is not called here, so edits made
            // after the last save or calculation are not included, and result is empty if no
            // calculation has run.
            string CalData = dop.SaveGouJian(cur_HsgpjCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), CalData,
                sType);
        }

        private void IsCbBending()
        {
            // cbPropertyGrade is still null while InitializeComponent is building the controls,
            // and a SelectionChanged raised then must not touch the combos.
            if (cbPropertyGrade == null)
            {
                return;
            }
            // Index 2 is the type that xmlData writes without a bolt block, so the three bolt
            // combos are disabled; their values stay in the fields.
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
            BitmapImage bi3;
            // Index 0 picks image 1 and index 1 picks image 2; every other index, including -1,
            // falls through to image 3.
            if (cbMontageType.SelectedIndex == 0)
            {
                bi3 =
                    new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/gangjie1.GIF",
                        UriKind.Relative));
            }
            else if (cbMontageType.SelectedIndex == 1)
            {
                bi3 =
                    new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/gangjie2.GIF",
                        UriKind.Relative));
            }
            else
            {
                bi3 =
                    new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/gangjie3.GIF",
                        UriKind.Relative));
            }
            imgPicture.Source = bi3;
        }

        /// <summary>
        /// Shared SelectionChanged handler that re-runs IsCbBending so the enabled state and
        /// picture follow the current choice.
        /// </summary>
        private void cbdia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IsCbBending();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("H型钢梁与柱的刚性连接");
        }

        #endregion
    }

    /// <summary>
    /// Holds one case's inputs and converts them to and from XML. Doubles are written as text; the
    /// int fields are combo indexes mapped to fixed strings. The parameterless constructor gives
    /// the form defaults, but the XML constructor starts from zeros, so any element missing from
    /// the XML leaves its field at 0.
    /// </summary>
    public class sectionGriderPillarJCData
    {
        /// <summary>
        /// lh, lt, lyb and lyt are written under the section element in mm; v, m, lm and kd go
        /// under the load element in kN and m.
        /// </summary>
        public double lh;
        public double lt;
        public double lyb;
        public double lyt;
        public double v;
        public double m;
        public double lm;
        public double kd;
        public int lcl;
        public int fp;
        public int fx;
        public int fd;
        public int fm;

        /// <summary>
        /// These defaults are what the window shows before any case is loaded; for example, fd = 3
        /// selects the fourth diameter entry, which xmlData writes as M24.
        /// </summary>
        public sectionGriderPillarJCData()
        {
            //如果创建实例时，不传入参数，会按此路线执行
            lh = 400;
            lt = 8;
            lyb = 250;
            lyt = 12;
            lcl = 0;
            v = 100;
            m = 300;
            lm = 100;
            kd = 6;
            fp = 0;
            fx = 0;
            fd = 3;
            fm = 0;
        }

        /// <summary>
        /// xml data
        /// </summary>
        public string xmlData()
        {
            string xmlData = null;
            var wsettings = new XmlWriterSettings();
            wsettings.Indent = true;
            // Encoding.UTF8 writes a byte order mark; the StreamReader below detects it and skips
            // it, so the returned string starts at the XML declaration.
            wsettings.Encoding = System.Text.Encoding.UTF8;
            var output = new MemoryStream();
            var xmlWriter = XmlWriter.Create(output, wsettings);
            //控件选择的当前材料值
            var Materialc = new matF(lcl + 1, 2);
            xmlWriter.WriteStartElement("H型钢梁柱刚接节点");
            // An fp outside 0 to 2 writes no Type attribute, and parsing that XML leaves fp at 0.
            switch (fp)
            {
                case 0:
                    xmlWriter.WriteAttributeString("Type", "单剪");
                    break;
                case 1:
                    xmlWriter.WriteAttributeString("Type", "双剪");
                    break;
                case 2:
                    xmlWriter.WriteAttributeString("Type", "双面角焊缝");
                    break;
            }
            {
                xmlWriter.WriteStartElement("H型钢梁截面信息");
                xmlWriter.WriteAttributeString("lenUnit", "mm");
                xmlWriter.WriteElementString("H", lh.ToString()); //截面高度
                xmlWriter.WriteElementString("Ft", lt.ToString());
                xmlWriter.WriteElementString("B", lyb.ToString());
                xmlWriter.WriteElementString("Bt", lyt.ToString());
                xmlWriter.WriteEndElement();
            }
            {
                xmlWriter.WriteStartElement("材料信息");
                xmlWriter.WriteAttributeString("Type", "钢材");
                xmlWriter.WriteAttributeString("mat_No", (lcl + 1).ToString());
                xmlWriter.WriteElementString("Name", Materialc.Mat_name);
                xmlWriter.WriteEndElement();
            }
            // In the weld case no bolt element is written at all, so reloading such XML leaves fd,
            // fm and fx at 0.
            if (fp != 2)
            {
                xmlWriter.WriteStartElement("高强螺栓信息");
                // Only indexes 0 to 5 produce a B_Name, and -1 writes nothing; the parser maps the
                // same six names back to the same indexes.
                switch (fd)
                {
                    case 0:
                        xmlWriter.WriteElementString("B_Name", "M16");
                        break;
                    case 1:
                        xmlWriter.WriteElementString("B_Name", "M20");
                        break;
                    case 2:
                        xmlWriter.WriteElementString("B_Name", "M22");
                        break;
                    case 3:
                        xmlWriter.WriteElementString("B_Name", "M24");
                        break;
                    case 4:
                        xmlWriter.WriteElementString("B_Name", "M27");
                        break;
                    case 5:
                        xmlWriter.WriteElementString("B_Name", "M30");
                        break;
                }
                switch (fm)
                {
                    case 0:
                        xmlWriter.WriteElementString("B_Type", "喷砂(丸)");
                        break;
                    case 1:
                        xmlWriter.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆");
                        break;
                    case 2:
                        xmlWriter.WriteElementString("B_Type", "喷砂(丸)后生赤锈");
                        break;
                    case 3:
                        xmlWriter.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面");
                        break;
                }
                // Only 0 and 1 produce a grade; any other fx writes no B_Grade element.
                switch (fx)
                {
                    case 0:
                        xmlWriter.WriteElementString("B_Grade", "8.8");
                        break;
                    case 1:
                        xmlWriter.WriteElementString("B_Grade", "10.9");
                        break;
                }
                xmlWriter.WriteEndElement();
            }
            {
                xmlWriter.WriteStartElement("荷载信息");
                xmlWriter.WriteAttributeString("lenUnit", "m");
                xmlWriter.WriteAttributeString("forceUnit", "kN");
                xmlWriter.WriteElementString("M", m.ToString());
                xmlWriter.WriteElementString("V", v.ToString());
                xmlWriter.WriteElementString("M2", lm.ToString());
                xmlWriter.WriteElementString("Span", kd.ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            // The writer buffers its output, so Flush is needed before the stream holds the whole
            // document; rewinding to 0 lets the reader start at the beginning.
            xmlWriter.Flush();
            output.Position = 0;
            var sr = new StreamReader(output);
            xmlData = sr.ReadToEnd();
            output.Close();
            return xmlData;
        }

        /// <summary>
        /// 参数data数据
        /// </summary>
        public sectionGriderPillarJCData(string xmlDat)
        {
            // Visits each element in document order and matches it by name; unknown names are
            // skipped. ReadString takes the element's text content.
            var reader = XmlReader.Create(new StringReader(@xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string sNodeName = reader.Name;
                    switch (sNodeName)
                    {
                        case "H型钢梁柱刚接节点":
                            // A missing or unknown Type attribute matches no case and leaves fp at
                            // 0.
                            switch (reader["Type"])
                            {
                                case "单剪":
                                    fp = 0;
                                    break;
                                case "双剪":
                                    fp = 1;
                                    break;
                                case "双面角焊缝":
                                    fp = 2;
                                    break;
                            }
                            break;
                        case "H":
                            lh = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ft":
                            lt = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B":
                            lyb = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Bt":
                            lyt = Convert.ToDouble(reader.ReadString());
                            break;
                        case "B_Name":
                            switch (reader.ReadString())
                            {
                                case "M16":
                                    fd = 0;
                                    break;
                                case "M20":
                                    fd = 1;
                                    break;
                                case "M22":
                                    fd = 2;
                                    break;
                                case "M24":
                                    fd = 3;
                                    break;
                                case "M27":
                                    fd = 4;
                                    break;
                                case "M30":
                                    fd = 5;
                                    break;
                            }
                            break;
                        case "B_Type":
                            switch (reader.ReadString())
                            {
                                case "喷砂(丸)":
                                    fm = 0;
                                    break;
                                case "喷砂(丸)后涂无机富锌漆":
                                    fm = 1;
                                    break;
                                case "喷砂(丸)后生赤锈":
                                    fm = 2;
                                    break;
                                case "钢丝刷除浮锈或干净轧制表面":
                                    fm = 3;
                                    break;
                            }
                            break;
                        case "B_Grade":
                            // Any grade text other than "8.8", even a missing value, gives fx = 1;
                            // other unknown strings in this parser leave their field at 0.
                            if (reader.ReadString() == "8.8")
                            {
                                fx = 0;
                            }
                            else
                            {
                                fx = 1;
                            }
                            break;
                        case "材料信息":
                            // A missing mat_No attribute makes the indexer return null,
                            // Convert.ToInt32 turns null into 0, and lcl becomes -1.
                            lcl = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "V":
                            v = Convert.ToDouble(reader.ReadString());
                            break;
                        case "M":
                            m = Convert.ToDouble(reader.ReadString());
                            break;
                        case "M2":
                            lm = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Span":
                            kd = Convert.ToDouble(reader.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
