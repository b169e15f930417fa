/*
 * Edits, stores and computes one circular base-plate column-foot case held in a tenfootCData
 * record. Window_Loaded fills the saved-case grid and starts a helper thread whose only job is to
 * run Load back on the UI dispatcher. Load starts a BackgroundWorker for the local case list,
 * wires the case buttons and calls Display. SaveCurData copies the controls into the record, and
 * Display copies the record back into the controls. xmlData turns the record into XML for saving,
 * calculating with NodeCycloPullFootBend and building the report, while the XML constructor
 * rebuilds a record from a stored case.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;
using System.ComponentModel;
using Commond.UserContorl;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.Entity;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// 圆形压弯柱脚
    /// </summary>
    public partial class NCycloPullFootBend : Window
    {
        /// <summary>
        /// Created and started in Load; its DoWork fills dgSaveData from local data off the UI
        /// thread, and its completion handler does nothing.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Case-type key passed to every DataOperate call, so saving, listing and clicking cases
        /// all use the same category.
        /// </summary>
        private static string sType = "tenfootC";

        /// <summary>
        /// The one record shared by the whole window: SaveCurData writes it from the controls,
        /// Display reads it, dgSaveData_Click replaces it with a loaded case, and xmlData
        /// serializes it for save, calculation and report.
        /// </summary>
        public tenfootCData cur_tenfootCData = new tenfootCData();
        /// <summary>
        /// Text of the last calculation; it stays empty until btnSetionCal_Click succeeds, and
        /// llbBook_Click passes whatever it holds at that moment.
        /// </summary>
        string result = "";
        Thickness thicknessS = new Thickness(20, 0, 21, 0);

        public NCycloPullFootBend()
        {
            InitializeComponent();
        }

        #region 算例管理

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

        private void BackgroundWorker1_RunWorkerCompleted(object sender,
        System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The name and the Node calculation type are set on the shared project entity before
            // the grid is filled from AppContext.
            AppContext.CurrentproEntity.Name = "圆形底板拉弯柱脚";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            ////如果数据为空dataGrid隐藏
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called directly; a helper thread marshals it onto the UI dispatcher at
            // Background priority, so it runs after the dispatcher's higher-priority pending work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
            new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // The worker runs BackgroundWorker1_DoWork, so the local case list loads while the
            // rest of Load continues.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(sType);
            // Ends the helper thread kept in AppContext.tt, which is still waiting in
            // Dispatcher.Invoke while Load runs.
            AppContext.tt.Abort();
        }

        /// <summary>
        /// Forces are held in N but shown in kN, so N = 400000 appears as "400". The bolt count is
        /// shown as nt + 2, so nt = 2 shows 4. uctbBb is enabled only for plate types 1 and 2, the
        /// only types whose b value xmlData writes.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_tenfootCData.L);
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_tenfootCData.N / 1e3);
            uctbEccentricity.tbNumber.Text = Convert.ToString(cur_tenfootCData.e);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_tenfootCData.V / 1e3);
            cbSupOrder.SelectedIndex = cur_tenfootCData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_tenfootCData.cMat;
            cbOrder.SelectedIndex = cur_tenfootCData.bMat;
            cbdia.SelectedIndex = cur_tenfootCData.bD;
            cbBan.SelectedIndex = cur_tenfootCData.sT;
            uctbLa.tbNumber.Text = Convert.ToString(cur_tenfootCData.la);
            uctbDa.tbNumber.Text = Convert.ToString(cur_tenfootCData.Da);
            cbNumberT.tbNumber.Text = Convert.ToString(cur_tenfootCData.nt + 2);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_tenfootCData.Lt);
            uctbAa.tbNumber.Text = Convert.ToString(cur_tenfootCData.aa);
            uctbBb.tbNumber.Text = Convert.ToString(cur_tenfootCData.bb);
            if (cur_tenfootCData.sT == 1 || cur_tenfootCData.sT == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else
            {
                uctbBb.IsEnabled = false;
            }
            IsCbBending();
        }
        /// <summary>
        /// If any box fails to parse, a tip is shown and nothing is saved; otherwise the XML is
        /// stored under the name in ucDiffsetName.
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
            string res = cur_tenfootCData.xmlData();
            dop.SaveGouJian(res, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Filters clicks. A source that is not a Hyperlink fails the cast, and a link without
            // a NavigateUri throws on access; either way the method returns silently.
            try { var abc = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == ""; }
            catch (Exception) { return; }
            try
            {
                CommondEntity entity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (entity != null)
                {
                    var linkName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The record is reloaded from the stored XML and redisplayed under the
                    // entity's name only when ClickEvent returns true. Any exception in this block
                    // shows a bad-data tip instead.
                    if (dop.ClickEvent(dgSaveData, linkName, sType, entity, rtbResult))
                    {
                        CalculateData calxml = AppContext.GetListX(entity.ID);
                        cur_tenfootCData = new tenfootCData(calxml.Conetnts);
                        Display(entity.Name);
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
                bool isTructure;
                // Checking the detail box passes false to calResult, and leaving it unchecked
                // passes true.
                if (cbDetail.IsChecked == true)
                    isTructure = false;
                else
                    isTructure = true;
                NodeCycloPullFootBend cyc = new NodeCycloPullFootBend();
                // The result is kept in the field so llbBook_Click can reuse it; FlowDocument
                // conversion and display follow in the result box.
                result = cyc.calResult(cur_tenfootCData.xmlData(), isTructure);
                FlowDocument fd = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Reads every box in order. Convert throws on non-numeric text, leaving the fields already
        /// assigned updated. kN boxes are scaled to N, so "80" becomes 80000. The bolt count box is
        /// stored minus 2, so "4" becomes nt = 2.
        /// </summary>
        protected void SaveCurData()
        {
            cur_tenfootCData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_tenfootCData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            cur_tenfootCData.e = Convert.ToDouble(uctbEccentricity.tbNumber.Text);
            cur_tenfootCData.V = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
            cur_tenfootCData.sMat = cbSupOrder.SelectedIndex;
            cur_tenfootCData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_tenfootCData.bMat = cbOrder.SelectedIndex;
            cur_tenfootCData.bD = cbdia.SelectedIndex;
            cur_tenfootCData.sT = cbBan.SelectedIndex;
            cur_tenfootCData.la = Convert.ToDouble(uctbLa.tbNumber.Text);
            cur_tenfootCData.Da = Convert.ToDouble(uctbDa.tbNumber.Text);
            cur_tenfootCData.nt = Convert.ToInt16(cbNumberT.tbNumber.Text) - 2;
            cur_tenfootCData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            cur_tenfootCData.aa = Convert.ToDouble(uctbAa.tbNumber.Text);
            cur_tenfootCData.bb = Convert.ToDouble(uctbBb.tbNumber.Text);
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses the SaveGouJian overload that takes only XML, and forwards its return value
            // along with the last result and the trimmed case name.
            string tempReuslt = dop.SaveGouJian(cur_tenfootCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), tempReuslt, sType);
        }

        /// <summary>
        /// Picks the plate diagram from the plate-type index: 0 gives image 1, 1 gives image 2, and
        /// any other index, including -1, gives image 3.
        /// </summary>
        private void IsCbBending()
        {
            BitmapImage srcBitmap;
            if (cbBan.SelectedIndex == 0)
            {
                srcBitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot4(1).GIF", UriKind.Relative));
            }
            else if (cbBan.SelectedIndex == 1)
            {
                srcBitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot4(2).GIF", UriKind.Relative));
            }
            else
            {
                srcBitmap = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot4(3).GIF", UriKind.Relative));
            }
            imgPicture.Source = srcBitmap;
        }

        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The event can fire while the XAML is still loading, before uctbBb exists.
            if (uctbBb == null)
                return;
            // Same enable rule as Display, applied live as the plate type changes.
            if (cbBan.SelectedIndex == 1 || cbBan.SelectedIndex == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else
            {
                uctbBb.IsEnabled = false;
            }
            IsCbBending();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Constructs the browser window with the title text; no reference to it is kept here.
            CommondWebBrowser cpage = new CommondWebBrowser("圆形底板拉弯柱脚");
        }
    }

    #region 圆型压弯类
    /// <summary>
    /// 圆形压弯柱脚
    /// </summary>
    public class tenfootCData
    {

        /// <summary>
        /// 圆形底板直径
        /// </summary>
        public double L;
        /// <summary>
        /// 下端的反力
        /// </summary>
        public double N;
        /// <summary>
        /// 竖向荷载的偏心距
        /// </summary>
        public double e;
        /// <summary>
        /// 钢柱与底板的连接平面内承受的剪力
        /// </summary>
        public double V;

        /// <summary>
        /// Lengths written inside XML elements tagged lenUnit="mm"; bb is meaningful only when sT
        /// is 1 or 2.
        /// </summary>
        public double la;
        public double Da;
        public double Lt;
        public double aa;
        public double bb;
        /// <summary>
        /// Zero-based combo box indexes; xmlData writes sMat, bMat and bD plus 1, and the XML
        /// constructor subtracts 1 when reading them back. sT is a plate support type from 0 to 4,
        /// and nt is the bolt count minus 2.
        /// </summary>
        public int sMat;
        public int cMat;
        public int bMat;
        public int bD;
        public int sT;
        public int nt;
        /// <summary>
        /// Default case shown on first load: 400 kN axial force, 80 kN shear and nt = 2, which
        /// means 4 bolts.
        /// </summary>
        public tenfootCData()
        {
            L = 400;
            N = 400000;
            e = 100;
            V = 80000;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 2;
            sT = 0;
            la = 60;
            Da = 200;
            nt = 2;
            Lt = 50;
            aa = 150;
            bb = 150;
        }
        /// <summary>
        /// Builds indented UTF-8 XML in memory and returns it as a string; the element and
        /// attribute names written here are the ones the XML constructor reads back.
        /// </summary>
        public string xmlData()
        {
            string xmlstr = null;
            System.Xml.XmlWriterSettings set = new System.Xml.XmlWriterSettings();
            set.Indent = true;
            set.Encoding = System.Text.Encoding.UTF8;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(stream, set);
            // Material and bolt lookups take 1-based numbers, hence the +1 on each stored index.
            matF F1 = new matF(sMat + 1);
            matF F2 = new matF(bMat + 1);
            matClass steel1 = new matClass(cMat + 1);
            anchor_bolt anc1 = new anchor_bolt(bD + 1, F2.Mat_name, steel1.Mat_grade);
            //开始写入
            w.WriteStartElement("圆形压弯柱脚");
            {
                w.WriteStartElement("柱脚信息");
                {
                    w.WriteAttributeString("Type", "钢材");
                    w.WriteAttributeString("mat_No", (sMat + 1).ToString());
                    w.WriteElementString("Name", F1.Mat_name);
                }
                w.WriteEndElement();
                w.WriteStartElement("底板信息");
                {
                    // An sT outside 0 to 4 writes no Type attribute, and the reader then leaves sT
                    // at 0.
                    switch (sT)
                    {
                        case 0: w.WriteAttributeString("Type", "悬壁板"); break;
                        case 1: w.WriteAttributeString("Type", "三边或两邻边支承"); break;
                        case 2: w.WriteAttributeString("Type", "四边支承"); break;
                        case 3: w.WriteAttributeString("Type", "圆形周边支承"); break;
                        case 4: w.WriteAttributeString("Type", "两对边支承"); break;
                        default: break;
                    }
                    w.WriteAttributeString("a", aa.ToString());
                    // b is written only for plate types 1 and 2, matching the enable rule on
                    // uctbBb.
                    if (sT == 1 || sT == 2)
                    {
                        w.WriteAttributeString("b", bb.ToString());
                    }

                    w.WriteAttributeString("mat_No", steel1.Mat_no.ToString());
                    w.WriteAttributeString("lenUnit", "mm");
                    w.WriteElementString("Grade", steel1.Mat_grade);
                    w.WriteElementString("D_board", L.ToString());
                    w.WriteElementString("La", la.ToString());
                    w.WriteElementString("Da", Da.ToString());
                }
                w.WriteEndElement();
                w.WriteStartElement("锚栓信息");
                {
                    w.WriteAttributeString("mat_No", (bMat + 1).ToString());
                    w.WriteAttributeString("D_No", System.Convert.ToString(anc1.M_no));
                    w.WriteAttributeString("lenUnit", "mm");
                    w.WriteElementString("mat_Name", F2.Mat_name);
                    w.WriteElementString("D", System.Convert.ToString(anc1.d));
                    // The stored count is restored to the real bolt count, so nt = 2 writes 4.
                    w.WriteElementString("Count", (nt + 2).ToString());
                    w.WriteElementString("Lt", Lt.ToString());
                }
                w.WriteEndElement();
                w.WriteStartElement("荷载信息");
                {
                    w.WriteAttributeString("lenUnit", "mm");
                    w.WriteAttributeString("forceUnit", "N");
                    w.WriteElementString("e", e.ToString());
                    w.WriteElementString("V", V.ToString());
                    w.WriteElementString("N", N.ToString());
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            // Flush pushes buffered output into the stream, and the position reset lets the reader
            // start at the first byte; without them the string would be empty or cut short.
            w.Flush();
            stream.Position = 0;
            System.IO.StreamReader read = new System.IO.StreamReader(stream);
            xmlstr = read.ReadToEnd();
            stream.Close();
            return xmlstr;
        }

        /// <summary>
        /// Rebuilds a record from xmlData output. It does not run the parameterless constructor, so
        /// any value absent from the XML stays 0. Elements are matched by name wherever they
        /// appear, and Name, Grade, D and mat_Name are skipped.
        /// </summary>
        public tenfootCData(string xmlDat)
        {
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "柱脚信息": sMat = Convert.ToInt32(reader["mat_No"]) - 1; break;
                        case "底板信息":
                            switch (reader["Type"])
                            {
                                case "悬壁板": sT = 0; break;
                                case "三边或两邻边支承": sT = 1; break;
                                case "四边支承": sT = 2; break;
                                case "圆形周边支承": sT = 3; break;
                                case "两对边支承": sT = 4; break;
                                default: break;
                            }
                            aa = Convert.ToDouble(reader["a"]);
                            bb = Convert.ToDouble(reader["b"]);
                            cMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "La": la = Convert.ToDouble(reader.ReadString()); break;
                        case "Lt": Lt = Convert.ToDouble(reader.ReadString()); break;
                        case "Da": Da = Convert.ToDouble(reader.ReadString()); break;
                        case "D_board": L = Convert.ToDouble(reader.ReadString()); break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            // The bolt diameter is restored from the D_No attribute, not from the
                            // D element.
                            bD = Convert.ToInt32(reader["D_No"]) - 1;
                            break;
                        // Reverses the +2 in xmlData: a Count of 4 gives nt = 2.
                        case "Count": nt = Convert.ToInt32(reader.ReadString()) - 2; break;
                        case "V": V = Convert.ToDouble(reader.ReadString()); break;
                        case "e": e = Convert.ToDouble(reader.ReadString()); break;
                        case "N": N = Convert.ToDouble(reader.ReadString()); break;
                        default: break;
                    }
                }
            }



        }
    }
    #endregion
}
