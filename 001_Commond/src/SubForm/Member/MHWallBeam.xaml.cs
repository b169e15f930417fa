/*
 * Provides a WPF window for entering, saving, reloading and calculating a thin-walled H-section
 * wall beam. Display fills the input boxes from HwbeamData, and SaveCurData copies the boxes back
 * into it. The data then becomes XML through xmlData, which is either stored through DataOperate
 * or passed to Member_wbeam_h.calResult, whose text is shown as a FlowDocument in rtbResult.
 * Clicking a saved case in dgSaveData rebuilds HwbeamData from its stored XML through the string
 * constructor and refreshes the boxes. SaveCurData must run before xmlData, or the XML reflects
 * stale field values.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using System.Threading;
using System.ComponentModel;
using Commond.MajorClass;
using static Commond.MajorClass.steelStruc;
using Commond.Entity;
using Commond.UserContorl;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MHWallBeam.xaml 的交互逻辑
    /// </summary>
    public partial class MHWallBeam : Window
    {
        /// <summary>
        /// H型墙梁数据
        /// </summary>
        public wbeamhData HwbeamData = new wbeamhData();
        /// <summary>
        /// Shared helper that handles the saved-case grid, switching between the local and net
        /// lists, and saving; every call also passes sType.
        /// </summary>
        DataOperate dop = new DataOperate();
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Key for this member type, passed to every DataOperate call and to LlbBookClick so
        /// records are filed under it.
        /// </summary>
        private static string sType = "wbeamh";
        /// <summary>
        /// Text of the last calculation; it stays empty until btnSetionCal_Click succeeds, and
        /// llbBook_Click passes it on as is.
        /// </summary>
        private string result = "";
        /// <summary>
        /// Margin applied to dgSaveData in Display.
        /// </summary>
        private Thickness thicknessS = new Thickness(19, 440, 22, 0);
        public MHWallBeam()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both list buttons hand the same controls to DataOperate and differ only in which
            // list they show.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a background thread started by RunWorkerAsync in Display, loading the local
            // saved cases for sType.
            dop.LoadLocalData(dgSaveData, sType, this);
        }


        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging it anywhere with the left button.
            this.DragMove();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "薄壁H型墙梁";
            // Parsing the enum's own name returns CalEnum.Component, so Type becomes that member's
            // integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            // When AppContext returns no saved cases, the grid is hidden instead of shown empty.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread only hands Display back to the UI thread, so the window's first load
            // finishes before the controls are filled.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks this thread until Display has run on the UI thread at Background
            // priority.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Display));
        }
        protected void Display()
        {
            dgSaveData.Margin = this.thicknessS;
            // A fresh BackgroundWorker is created and its handlers attached before RunWorkerAsync,
            // so the completed handler is hooked up before any work starts.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            // The button handlers are attached here, so the list buttons do nothing until Display
            // has run.
            this.btnNet.Click += new RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Default case name used when saving, unless the user types another.
            this.ucDiffsetName.tbNumber.Text = "purlin1";
            // At this point HwbeamData holds the parameterless constructor's defaults, e.g. span 6
            // and spacing 1.5.
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(this.HwbeamData.L);
            this.uctbLinFromM.tbNumber.Text = Convert.ToString(this.HwbeamData.S);
            this.uctbFoolWeight.tbNumber.Text = Convert.ToString(this.HwbeamData.p0);
            this.uctbWindPow.tbNumber.Text = Convert.ToString(this.HwbeamData.p3);
            this.uctbWindPress.tbNumber.Text = Convert.ToString(this.HwbeamData.p4);
            this.uctbLa.tbNumber.Text = Convert.ToString(this.HwbeamData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(this.HwbeamData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(this.HwbeamData.t);
            this.uctbA.tbNumber.Text = Convert.ToString(this.HwbeamData.tw);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(this.HwbeamData.se); ;
            // sMat is a zero-based combo index; xmlData stores it as a one-based number.
            this.cbSupOrder.SelectedIndex = this.HwbeamData.sMat;
            AppContext.tt.Abort();
        }
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SaveCurData throws on the first non-numeric box, and fields parsed before it
                // have already been updated; the return skips saving.
                this.SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string xmlStr = this.HwbeamData.xmlData();
            // Saves the XML under the name currently typed in ucDiffsetName.
            dop.SaveGouJian(xmlStr, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast throws when the click did not come from a Hyperlink, or a null
                // NavigateUri throws; the catch then returns silently, so only hyperlink clicks go
                // on.
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "")
                {
                    
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // With no selected cell, SelectedCells[0] throws and the outer catch shows the
                // data error tip.
                Commond.Entity.CommondEntity entity = this.dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (entity != null)
                {
                    string curname = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The stored case is reloaded into the form only when ClickEvent returns true.
                    if (dop.ClickEvent(dgSaveData, curname, sType, entity, this.rtbResult))
                    {
                        CalculateData conetnts = AppContext.GetListX(entity.ID);
                        // The XML constructor sets no defaults, so any element missing from the
                        // stored XML leaves its field at 0.
                        this.HwbeamData = new wbeamhData(conetnts.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = entity.Name;
                        this.uctbPurlineSpan.tbNumber.Text = HwbeamData.L.ToString();
                        this.uctbLinFromM.tbNumber.Text = Convert.ToString(this.HwbeamData.S);
                        this.uctbFoolWeight.tbNumber.Text = Convert.ToString(this.HwbeamData.p0);
                        this.uctbWindPow.tbNumber.Text = Convert.ToString(this.HwbeamData.p3);
                        this.uctbWindPress.tbNumber.Text = Convert.ToString(this.HwbeamData.p4);
                        this.uctbLa.tbNumber.Text = Convert.ToString(this.HwbeamData.h);
                        this.uctbB.tbNumber.Text = Convert.ToString(this.HwbeamData.b);
                        this.uctbT.tbNumber.Text = Convert.ToString(this.HwbeamData.t);
                        this.uctbA.tbNumber.Text = Convert.ToString(this.HwbeamData.tw);
                        this.uctbSectionNumber.tbNumber.Text = Convert.ToString(this.HwbeamData.se);
                        this.cbSupOrder.SelectedIndex = this.HwbeamData.sMat;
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
                // The boxes are copied into HwbeamData first, so the XML sent to calResult matches
                // what is on screen.
                this.SaveCurData();
                bool xsHide;
                Member_wbeam_h togeter = new Member_wbeam_h();
                // xsHide is true when the detail box is unchecked; an indeterminate (null) state
                // makes Value throw, which ends in the input error tip.
                xsHide = (!this.cbDetail.IsChecked).Value;
                this.result = togeter.calResult(this.HwbeamData.xmlData(), xsHide);
                // Turns the plain result text into a FlowDocument laid out for rtbResult.
                FlowDocument textcon = Commond.Entity.usua.res_doc.textcon(this.result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = textcon;
                this.rtbResult.IsReadOnly = true;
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
            this.HwbeamData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            this.HwbeamData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            this.HwbeamData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            this.HwbeamData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            this.HwbeamData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            this.HwbeamData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            this.HwbeamData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            this.HwbeamData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            this.HwbeamData.tw = Convert.ToDouble(this.uctbA.tbNumber.Text);
            this.HwbeamData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            // With nothing selected SelectedIndex is -1, which xmlData writes as mat_No 0.
            this.HwbeamData.sMat = this.cbSupOrder.SelectedIndex;
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Saves HwbeamData as it stood after the last save, calculation or load, because the
            // boxes are not re-read here; the returned id goes to LlbBookClick.
            string curId = dop.SaveGouJian(this.HwbeamData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), curId, sType);

        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help browser window for this member type.
            new CommondWebBrowser("H型钢墙梁");
        }
    }


    /// <summary>
    /// H型钢墙梁类
    /// </summary>
    public class wbeamhData
    {
        /// <summary>
        /// Inputs: span, spacing, dead load and the two wind values are in m and kN (Span, W_Dis,
        /// Dead_L, Wind_F, Wind_Z), and the section sizes h, b, t, tw and se are in mm.
        /// </summary>
        public double L, S, p0, p3, p4, h, b, t, tw, se;
        public int sMat;
        /// <summary>
        /// Section property fields; this class neither writes them to nor reads them from the XML.
        /// </summary>
        public double area, z0, Ix, Iy, It, Iw;
        public double e0, d, Uy;
        public double fb;
        public double xn, yn, Ixn, Iyn, arean;
        /// <summary>
        /// Defaults: a 6 m span, 1.5 m spacing, and a 200×100 section with 4.5 mm plates.
        /// </summary>
        public wbeamhData()
        {
            this.L = 6;
            this.S = 1.5;
            this.p0 = 0.15;
            this.p3 = 0.5;
            this.p4 = 0.5;
            this.h = 200;
            this.b = 100;
            this.t = 4.5;
            this.tw = 4.5;
            this.se = 1;
            this.sMat = 0;
        }
        /// <summary>
        /// Builds indented UTF-8 XML in memory: one root with material, load and section groups,
        /// each value as a child element.
        /// </summary>
        public string xmlData()
        {
            string xml = null;
            XmlWriterSettings settings = new XmlWriterSettings();//宣告一個XmlWriterSettings
            settings.Indent = true;//自動行縮排
            settings.Encoding = System.Text.Encoding.UTF8;//宣告編碼格式
            System.IO.MemoryStream M = new System.IO.MemoryStream();//產生 MemoryStream物件(記憶體資料流)
            XmlWriter writer = XmlWriter.Create(M, settings);//將產生之記憶體資料流(以 settings 屬性建立)指定給  XmlWriter物件
            // The material is looked up by its one-based number so its name can be written beside
            // mat_No.
            matF th = new matF(this.sMat + 1, 2);
            writer.WriteStartElement("薄壁H型墙梁");
            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            // Stored one-based; the XML constructor subtracts 1, so sMat 0 is written as "1" and
            // read back as 0.
            writer.WriteAttributeString("mat_No", (this.sMat + 1).ToString());
            writer.WriteElementString("Name", th.Mat_name);
            writer.WriteEndElement();
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "m");
            writer.WriteAttributeString("forceUnit", "kN");
            writer.WriteElementString("Span", this.L.ToString());
            writer.WriteElementString("W_Dis", this.S.ToString());
            writer.WriteElementString("Dead_L", this.p0.ToString());
            writer.WriteElementString("Wind_F", this.p3.ToString());
            writer.WriteElementString("Wind_Z", this.p4.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("H", this.h.ToString());
            writer.WriteElementString("b", this.b.ToString());
            writer.WriteElementString("T", this.t.ToString());
            writer.WriteElementString("Tw", this.tw.ToString());
            writer.WriteElementString("se", this.se.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Flushing pushes the buffered XML into the stream, and rewinding to position 0 lets
            // the StreamReader read it all from the start.
            writer.Flush();
            M.Position = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(M);
            xml = sr.ReadToEnd();
            M.Close();
            return xml;
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public wbeamhData(string xmlData)
        {
            // Walks every node; only element names are matched, so parent groups, the root and
            // Name fall through to default.
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlData));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "材料信息":
                            // A missing mat_No attribute converts to 0, giving sMat -1.
                            this.sMat = Convert.ToInt32(reader["mat_No"]) - 1;
                            break;
                        case "Span":
                            // ReadString returns the element's text content, which is then parsed
                            // as a double.
                            this.L = Convert.ToDouble(reader.ReadString());
                            break;
                        case "W_Dis":
                            this.S = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Dead_L":
                            this.p0 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_F":
                            this.p3 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Wind_Z":
                            this.p4 = Convert.ToDouble(reader.ReadString());
                            break;
                        case "H":
                            this.h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "b":
                            this.b = Convert.ToDouble(reader.ReadString());
                            break;
                        case "T":
                            this.t = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Tw":
                            this.tw = Convert.ToDouble(reader.ReadString());
                            break;
                        case "se":
                            this.se = Convert.ToDouble(reader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
