/*
 * Runs an input window for a rectangular base-plate column foot under compression and bending.
 * Geometry, loads, material grades, plate support type and anchor-bolt layout are edited in text
 * boxes and combo boxes, and cur_tenfootData holds the matching values. Display copies that object
 * onto the controls, and SaveCurData copies the controls back, so saving and calculating first run
 * SaveCurData. prefootData turns the values into an XML string and can rebuild itself from one;
 * that string is what gets stored in the saved-case grid and passed to
 * NodeRectanglePreFootBend.calResult. Forces are typed in kN but kept in N.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using Microsoft.Win32;
using Commond.Entity;

namespace Commond.SubForm.Node
{
    public partial class NRectangleFootBend : Window
    {
        /// <summary>
        /// Case-type key passed to every DataOperate call and, on load, shown as the default case
        /// name.
        /// </summary>
        private static string sType = "prefoot";

        /// <summary>
        /// dop does the grid loading, tab switching, saving and link handling for this window; the
        /// worker is created in Load and fills the saved-case grid.
        /// </summary>
        private BackgroundWorker backgroundWorker1; DataOperate dop = new DataOperate();
        /// <summary>
        /// Current inputs; replaced when a saved case is opened and overwritten from the controls
        /// by SaveCurData.
        /// </summary>
        public prefootData cur_tenfootData = new prefootData();
        /// <summary>
        /// Text of the last calculation report; stays empty until the calculation button succeeds,
        /// and is what the report-print link hands on.
        /// </summary>
        private string result = "";
        public NRectangleFootBend()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Both tab buttons pass the same controls to dop and differ only in which helper method is
        /// called.
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        /// <summary>
        /// 加载本地数据页面
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker's thread after RunWorkerAsync in Load.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        #region 拖动窗体事件
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Marks the shared current-project entry as this node calculation before any data is
            // loaded.
            AppContext.CurrentproEntity.Name = "矩形底板压弯柱脚";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            //加载本地数据
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty list hides the grid rather than showing an empty table.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }
            //加载线程
            AppContext.tt = new System.Threading.Thread(Start1);
            // The helper thread only marshals Load back onto the UI thread at Background priority,
            // so Load runs after the window's higher-priority loading work.
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this helper thread until Load has returned on the dispatcher.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                             new AppContext.DoTask(Load));
        }

        private System.Windows.Thickness thicknessS = new System.Windows.Thickness(18.0, 1.0, 23.0, 0.0);
        /// <summary>
        /// Wires the grid, buttons, ads and first display; it runs on the UI thread through Start1.
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            //加载本地数据页面
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            // The tab buttons are hooked up here, after the worker has been started.
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            //加载广告
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Fills the controls from the defaults in cur_tenfootData, with sType as the case
            // name.
            Display(sType);
            // Ends the thread started in Window_Loaded, which is still waiting in Invoke for this
            // method to return.
            AppContext.tt.Abort();
        }
        #region Display
        /// <summary>
        /// Copies cur_tenfootData onto the controls and writes str into the name box. Forces are
        /// divided by 1000, so the defaults N = 400000 and V = 80000 show as 400 and 80 kN. Combo
        /// boxes get the stored zero-based indices unchanged.
        /// </summary>
        protected void Display(String str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_tenfootData.L);
            uctbFloorWeightB.tbNumber.Text = Convert.ToString(cur_tenfootData.B);
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_tenfootData.N / 1000);
            uctbEccentricity.tbNumber.Text = Convert.ToString(cur_tenfootData.e);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_tenfootData.V / 1000);
            cbSupOrder.SelectedIndex = cur_tenfootData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_tenfootData.cMat;
            cbOrder.SelectedIndex = cur_tenfootData.bMat;
            cbdia.SelectedIndex = cur_tenfootData.bD;
            cbBan.SelectedIndex = cur_tenfootData.sT;
            uctbLa.tbNumber.Text = Convert.ToString(cur_tenfootData.la);
            uctbDa.tbNumber.Text = Convert.ToString(cur_tenfootData.Da);
            cbNumberT.tbNumber.Text = Convert.ToString(cur_tenfootData.nt);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_tenfootData.Lt);
            uctbAa.tbNumber.Text = Convert.ToString(cur_tenfootData.aa);

            uctbBb.tbNumber.Text = Convert.ToString(cur_tenfootData.bb);
            // The free-edge length b only applies to plate types 1 and 2 (three-edge or
            // two-adjacent-edge, and four-edge support), the same types for which xmlData writes
            // attribute b.
            if (cur_tenfootData.sT == 1 || cur_tenfootData.sT == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else
            {
                uctbBb.IsEnabled = false;
            }
            // Updates the sketch to match the loaded plate type.
            IsCbBending();
        }
        #endregion
        #region 保存按钮功能

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // The inputs are read first so the saved XML matches what is on screen; a non-numeric
            // entry shows a tip and nothing is saved.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // Serializes the values just read; dop stores them under sType with the name box text
            // and refreshes dgSaveData.
            String res = cur_tenfootData.xmlData();
            dop.SaveGouJian(res, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        #endregion
        #region 双击打开事件
        //双击算例数据
        private void dgSaveData_Click(Object sender, RoutedEventArgs e)
        {
            // This first cast only checks that the click came from a Hyperlink; a click anywhere
            // else in the grid throws here and is ignored silently.
            try
            {
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // SelectedCells[0] throws when nothing is selected, which lands in the catch below
                // and shows the bad-data tip.
                CommondEntity sel = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (sel != null)
                {
                    string url = ((Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
                    // The stored XML is read back and shown only when dop returns true; the
                    // record's Name then replaces the name box.
                    if (dop.ClickEvent(dgSaveData, url, sType, sel, rtbResult))
                    {
                        CalculateData DataEntitys = AppContext.GetListX(sel.ID);
                        // Inputs are rebuilt from the saved XML, so fields absent from it take
                        // their C# default of 0 rather than the parameterless-constructor
                        // defaults.
                        cur_tenfootData = new prefootData(DataEntitys.Conetnts);
                        Display(sel.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
                return;
            }
        }
        #endregion
        #region 计算书
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The flag passed to calResult is the negation of the checkbox: checked passes
                // false, unchecked passes true.
                bool detailed = !(bool)this.cbDetail.IsChecked;
                MajorClass.NodeRectanglePreFootBend obj = new MajorClass.NodeRectanglePreFootBend();
                // calResult receives the same XML string format that a save stores.
                result = obj.calResult(cur_tenfootData.xmlData(), detailed);
                // The returned text is laid out into a FlowDocument, and the box is made read-only
                // so the report cannot be edited in place.
                System.Windows.Documents.FlowDocument doc = usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); }
        }

        /// <summary>
        /// Reads every control into cur_tenfootData in order. A non-numeric or empty box makes
        /// Convert throw part way, leaving the earlier fields already updated, so callers catch the
        /// exception and show a tip. Forces are multiplied by 1000, e.g. 80 kN becomes 80000 N.
        /// </summary>
        protected void SaveCurData()
        {
            cur_tenfootData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text.ToString());
            cur_tenfootData.B = Convert.ToDouble(uctbFloorWeightB.tbNumber.Text.ToString());
            cur_tenfootData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text.ToString()) * 1000;
            cur_tenfootData.e = Convert.ToDouble(uctbEccentricity.tbNumber.Text.ToString());
            cur_tenfootData.V = Convert.ToDouble(uctbAndShearKN.tbNumber.Text.ToString()) * 1000;
            cur_tenfootData.sMat = cbSupOrder.SelectedIndex;
            cur_tenfootData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_tenfootData.bMat = cbOrder.SelectedIndex;
            cur_tenfootData.bD = cbdia.SelectedIndex;
            cur_tenfootData.sT = cbBan.SelectedIndex;
            cur_tenfootData.la = Convert.ToDouble(uctbLa.tbNumber.Text.ToString());
            cur_tenfootData.Da = Convert.ToDouble(uctbDa.tbNumber.Text.ToString());
            // The bolt count goes through Int16, so a value above 32767 also throws.
            cur_tenfootData.nt = Convert.ToInt16(cbNumberT.tbNumber.Text.ToString());
            cur_tenfootData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text.ToString());
            cur_tenfootData.aa = Convert.ToDouble(uctbAa.tbNumber.Text.ToString());
            cur_tenfootData.bb = Convert.ToDouble(uctbBb.tbNumber.Text.ToString());
        }
        #endregion
        #region 计算书打印
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses cur_tenfootData and result as left by the last save, open or calculation; the
            // screen is not re-read here, so edits made after the last calculation are not in the
            // printed data.
            string sizw = dop.SaveGouJian(cur_tenfootData.xmlData());
            // label1's content and the trimmed case name label the printed report.
            AppContext.LlbBookClick(result,this.label1.Content.ToString(), this.ucDiffsetName.tbNumber.Text.Trim(), sizw, sType);
        }
        #endregion

        /// <summary>
        /// Chooses the sketch from the plate type: index 0 shows foot1(1), 1 shows foot1(2), and
        /// every other index, including the circular and two-opposite-edge types and -1 with no
        /// selection, shows foot1(3).
        /// </summary>
        private void IsCbBending()
        {
            BitmapImage myBitmapImage;
            if (this.cbBan.SelectedIndex == 0)
            {
                myBitmapImage = new BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/foot1(1).GIF", UriKind.Relative));
            }
            else if (this.cbBan.SelectedIndex == 1)
            {
                myBitmapImage = new BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/foot1(2).GIF", UriKind.Relative));
            }
            else
            {
                myBitmapImage = new BitmapImage(new Uri(@"/Commond;component/SubForm/Node/img/foot1(3).GIF", UriKind.Relative));
            }
            this.imgPicture.Source = myBitmapImage as ImageSource;
        }
        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler can run while the XAML is still loading, before uctbBb is assigned; this
            // check skips that call.
            if (this.uctbBb == null)
                return;
            if (this.cbBan.SelectedIndex == 1 || this.cbBan.SelectedIndex == 2)
            {
                this.uctbBb.IsEnabled = true;
            }
            else
            {
                this.uctbBb.IsEnabled = false;
            }
            IsCbBending();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("矩形底板压弯柱脚");
        }
    }
    /// <summary>
    /// Plain input record for one column foot. Lengths are in mm and forces in N, and material,
    /// bolt size and plate type are held as zero-based combo indices.
    /// </summary>
    public class prefootData
    {
        public double L;
        public double B;
        public double N;          //轴力设计值
        public double e;          //偏心距
        public double V;          //水平力设计值
        public double la;         //锚栓间距
        public double Da;
        public double Lt;         //锚栓距离底板边缘的距离
        public double aa;         //底板悬臂长度长度
        public double bb;          //底板四边支承不支承边长度
        public int sMat;          //钢材牌号
        public int cMat;          //砼牌号
        public int bMat;          //锚栓钢材牌号
        /// <summary>
        /// Zero-based bolt-size index; xmlData passes bD + 1 to anchor_bolt.
        /// </summary>
        public int bD;
        public int sT;            //底板类型
        public int nt;            //锚栓个数

        /// <summary>
        /// Defaults for a new window: a 400 × 300 plate, 400 kN axial force at 100 mm eccentricity,
        /// 80 kN shear and four bolts.
        /// </summary>
        public prefootData()
        {
            L = 400;
            B = 300;
            N = 400000;
            e = 100;
            V = 80000;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 6;
            sT = 0;
            la = 60;
            Da = 200;
            nt = 4;
            Lt = 50;
            aa = 150;
            bb = 150;
        }
        /// <summary>
        /// Builds indented UTF-8 XML with one element each for column steel, base plate, anchor
        /// bolts and loads. Indices are written one-based, e.g. sMat 0 becomes mat_No 1. The
        /// material and bolt objects built from those numbers supply the names, grade, bolt number
        /// and diameter written alongside.
        /// </summary>
        public string xmlData()
        {
            string xmlResult = null;
            System.Xml.XmlWriterSettings xmlSetting = new System.Xml.XmlWriterSettings();
            xmlSetting.Indent = true;
            xmlSetting.Encoding = Encoding.UTF8;
            MemoryStream ms = new MemoryStream();
            System.Xml.XmlWriter xmlWrite = System.Xml.XmlWriter.Create(ms, xmlSetting);
            Commond. MajorClass.steelStruc.matF steelF = new Commond.MajorClass.steelStruc.matF(sMat + 1);
            Commond.MajorClass.steelStruc.matF anchorF = new Commond.MajorClass.steelStruc.matF(bMat + 1);
            Commond.MajorClass.matClass concreteF = new Commond. MajorClass.matClass(cMat + 1);
            Commond.MajorClass.steelStruc.anchor_bolt anchor = new Commond.MajorClass.steelStruc.anchor_bolt(bD + 1, anchorF.Mat_name, concreteF.Mat_grade);
            xmlWrite.WriteStartElement("矩形压弯柱脚");
            xmlWrite.WriteStartElement("柱脚信息"); xmlWrite.WriteAttributeString("Type", "钢材");
            xmlWrite.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlWrite.WriteElementString("Name", steelF.Mat_name);
            xmlWrite.WriteEndElement();
            xmlWrite.WriteStartElement("底板信息");
            // A plate type outside 0 to 4 writes no Type attribute, and the parser then leaves sT
            // at 0.
            switch (sT)
            {
                case 0: xmlWrite.WriteAttributeString("Type", "悬壁板"); break;
                case 1: xmlWrite.WriteAttributeString("Type", "三边或两邻边支承"); break;
                case 2: xmlWrite.WriteAttributeString("Type", "四边支承"); break;
                case 3: xmlWrite.WriteAttributeString("Type", "圆形周边支承"); break;
                case 4: xmlWrite.WriteAttributeString("Type", "两对边支承"); break;
            }
            xmlWrite.WriteAttributeString("a", aa.ToString());
            if (sT == 1 || sT == 2)
            {
                xmlWrite.WriteAttributeString("b", bb.ToString());
            }
            // The plate element carries the concrete number from concreteF.Mat_no; the parser
            // subtracts 1 from it to get cMat.
            xmlWrite.WriteAttributeString("mat_No", concreteF.Mat_no.ToString());
            xmlWrite.WriteAttributeString("lenUnit", "mm");
            xmlWrite.WriteElementString("Grade", concreteF.Mat_grade);
            xmlWrite.WriteElementString("L", L.ToString());
            xmlWrite.WriteElementString("B", B.ToString());
            xmlWrite.WriteElementString("La", la.ToString());
            xmlWrite.WriteElementString("Da", Da.ToString());
            xmlWrite.WriteEndElement();
            xmlWrite.WriteStartElement("锚栓信息");
            xmlWrite.WriteAttributeString("mat_No", (bMat + 1).ToString());
            // D_No comes from the bolt object's M_no; the parser subtracts 1 from it to get bD.
            xmlWrite.WriteAttributeString("D_No", Convert.ToString(anchor.M_no));
            xmlWrite.WriteAttributeString("lenUnit", "mm");
            xmlWrite.WriteElementString("mat_Name", anchorF.Mat_name);
            xmlWrite.WriteElementString("D", Convert.ToString(anchor.d));
            xmlWrite.WriteElementString("Count", nt.ToString());
            xmlWrite.WriteElementString("Lt", Lt.ToString());
            xmlWrite.WriteEndElement();
            xmlWrite.WriteStartElement("荷载信息");
            xmlWrite.WriteAttributeString("lenUnit", "mm");
            xmlWrite.WriteAttributeString("forceUnit", "N");
            xmlWrite.WriteElementString("e", e.ToString());
            xmlWrite.WriteElementString("V", V.ToString());
            xmlWrite.WriteElementString("N", N.ToString());
            xmlWrite.WriteEndElement();


            xmlWrite.WriteEndElement();
            // The writer is flushed and the stream rewound before reading; otherwise the reader
            // would start at the end and return nothing.
            xmlWrite.Flush(); ms.Position = 0;
            StreamReader s = new StreamReader(ms);
            xmlResult = s.ReadToEnd(); ms.Close();
            return xmlResult;

        }

        /// <summary>
        /// Rebuilds the inputs from xmlData output by scanning element start tags. The Name, Grade,
        /// mat_Name and D elements are skipped because they follow from the indices. Fields never
        /// met keep 0, not the parameterless defaults.
        /// </summary>
        public prefootData(string xmlDat)
        {
            System.Xml.XmlReader xmlRead = System.Xml.XmlReader.Create(new StringReader(xmlDat));
            while (xmlRead.Read())
            {
                if (xmlRead.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (xmlRead.Name)
                    {

                        case "柱脚信息":
                            // One-based numbers in the XML go back to zero-based indices, e.g.
                            // mat_No 1 gives sMat 0.
                            sMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            break;
                        case "底板信息":
                            switch (xmlRead["Type"])
                            {
                                case "悬壁板": sT = 0; break;
                                case "三边或两邻边支承": sT = 1; break;
                                case "四边支承": sT = 2; break;
                                case "圆形周边支承": sT = 3; break;
                                case "两对边支承": sT = 4; break;
                            }
                            aa = Convert.ToDouble(xmlRead["a"]);
                            bb = Convert.ToDouble(xmlRead["b"]);
                            cMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            break;
                        // ReadString takes the element's text and leaves the reader at its end
                        // tag, so the loop carries on from the next node.
                        case "La": la = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "Lt": Lt = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "Da": Da = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "L": L = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "B": B = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            bD = Convert.ToInt32(xmlRead["D_No"]) - 1;
                            break;
                        case "Count": nt = Convert.ToInt32(xmlRead.ReadString()); break;
                        case "V": V = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "e": e = Convert.ToDouble(xmlRead.ReadString()); break;
                        case "N": N = Convert.ToDouble(xmlRead.ReadString()); break;

                    }
                }
            }
        }

    }
}
