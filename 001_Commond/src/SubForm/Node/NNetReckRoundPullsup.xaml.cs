/*
 * Runs a calculation for a round flat-plate tension support of a space grid. The window reads its
 * text boxes and combo boxes into a tensupCData, turns that into XML, and passes the XML to
 * NodeRoundPullsup; the result text appears in a rich text box. Saved cases are listed in a grid
 * and are loaded and saved through DataOperate under the type key "tensupC". The form shows forces
 * in kN, while tensupCData stores them in N. The data class turns its values into XML and reads
 * them back, writing zero-based combo indices as one-based numbers.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.UserContorl;
using Commond.MajorClass;
using System.IO;
using System.Xml;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// NNetReckRoundPullsup.xaml 的交互逻辑
    /// </summary>
    public partial class NNetReckRoundPullsup : System.Windows.Window
    {
        /// <summary>
        /// Created in Load, not in the constructor; its DoWork fills the grid with the saved local
        /// cases.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Type key passed to each DataOperate call and to LlbBookClick; Display also puts it in
        /// the case-name box when the window first loads.
        /// </summary>
        private static string sType = "tensupC";
        /// <summary>
        /// Replaced by a whole new object when a saved case is opened from the grid, and updated
        /// field by field by SaveCurData.
        /// </summary>
        public tensupCData cur_tensupCData = new tensupCData();
        /// <summary>
        /// Empty until a calculation succeeds; llbBook_Click passes whatever is here at that
        /// moment.
        /// </summary>
        private string result = "";
        System.Windows.Thickness thicknessS = new Thickness(16, 0, 25, 0);
        public NNetReckRoundPullsup()
        {
            InitializeComponent();
        }
       
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {

            dop.BtnLocalClick(btnLocal, btnNet,
                this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {

            dop.BtnNetClick(btnLocal, btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Lets the user move the borderless window by pressing the left mouse button on any part
        /// that does not handle the press itself.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "网架圆形平板拉力支座";
            // Enum.Parse of CalEnum.Node.ToString() gives CalEnum.Node back, so the stored type is
            // simply its integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved data the grid is hidden; Load later sets its margin but does not show
            // it again.
            if (dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = System.Windows.Visibility.Hidden;
            }
            // The remaining setup is sent to a helper thread, which hands Load back to the UI
            // thread.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Background priority makes Load wait behind higher-priority dispatcher work, and
            // Invoke blocks the helper thread until Load returns.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            this.dgSaveData.Margin = this.thicknessS;
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            // The local and network buttons only respond once Load has attached these handlers.
            this.btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            // At first load the case-name box shows the type key and the other boxes show the
            // constructor defaults.
            Display(sType);
            AppContext.tt.Abort();
        }
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_tensupCData.L);
            // Converts N to kN for display; the default 100000 N shows as 100, and Vx 50000 shows
            // as 50.
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_tensupCData.N/1000);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_tensupCData.Lt);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_tensupCData.Vx/1000);
            uctbSupHight.tbNumber.Text = Convert.ToString(cur_tensupCData.H);
            uctbBallDiameter.tbNumber.Text = Convert.ToString(cur_tensupCData.D);
            // Indices are applied unchanged, so the defaults select items 0, 1, 0 and 6.
            cbSupOrder.SelectedIndex = cur_tensupCData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_tensupCData.cMat;
            cbOrder.SelectedIndex = cur_tensupCData.bMat;
            cbdia.SelectedIndex = cur_tensupCData.bD;

        }
        private void btnSetionSave_Click(object sender, System.Windows.RoutedEventArgs e)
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
            string xmlData = cur_tensupCData.xmlData();
            // The text in the case-name box becomes the saved case name.
            dop.SaveGouJian(xmlData, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            
            // Only checks that the click came from a hyperlink with a URI; any other source, or a
            // null NavigateUri, throws and the click is ignored.
            try
            {
                var uri = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception eee)
            {
                return;
            }
            try
            {
                // Uses the row of the first selected cell; with no selection this throws and the
                // error tip below is shown.
                Commond.Entity.CommondEntity data = dgSaveData.SelectedCells[0].Item as Commond.Entity.CommondEntity;
                if (data != null)
                {
                    string strType = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the case's stored XML fetched by ID,
                    // parsed into new data and displayed under the case's name.
                    if (dop.ClickEvent(dgSaveData, strType, sType, data, rtbResult))
                    {
                        CalculateData curMain = AppContext.GetListX(data.ID);
                        this.cur_tensupCData = new tensupCData(curMain.Conetnts);
                        Display(data.Name);
                    }
                }
            }
            catch (System.Exception exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        private void btnSetionCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // A ticked detail box sends false; IsChecked.Value throws if the box is
                // indeterminate, and the catch below shows the tip.
                bool bzf_out = !this.cbDetail.IsChecked.Value;
                NodeRoundPullsup NodeRoundPullsup = new NodeRoundPullsup();
                // The calculation receives the same XML that saving writes.
                result = NodeRoundPullsup.calResult(cur_tensupCData.xmlData(), bzf_out);
                // The result text is turned into a FlowDocument, then the box is made read-only
                // with a visible scrollbar.
                System.Windows.Documents.FlowDocument document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                this.rtbResult.Document = document;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {

                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
        }
        /// <summary>
        /// Converts kN back to N, so typing 100 in the reaction box stores 100000. Fields are set
        /// in order, so a parse failure stops partway through.
        /// </summary>
        protected void SaveCurData()
        {
            cur_tensupCData.L = Convert.ToDouble(uctbFloorLongL.tbNumber.Text);
            cur_tensupCData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            cur_tensupCData.N = Convert.ToDouble(uctbReactionN.tbNumber.Text) * 1000;
            cur_tensupCData.Vx = Convert.ToDouble(uctbAndShearKN.tbNumber.Text) * 1000;
            cur_tensupCData.H = Convert.ToDouble(uctbSupHight.tbNumber.Text);
            cur_tensupCData.D = Convert.ToDouble(uctbBallDiameter.tbNumber.Text);
            cur_tensupCData.sMat = cbSupOrder.SelectedIndex;
            cur_tensupCData.cMat = cbSupConcreteOrder.SelectedIndex;
            cur_tensupCData.bMat = cbOrder.SelectedIndex;
            cur_tensupCData.bD = cbdia.SelectedIndex;
        }

        private void llbBook_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Saves the current XML through the DataOperate overload that returns a path. That
            // path goes to LlbBookClick along with the last result, the label text, the trimmed
            // case name and the type key.
            string paht = dop.SaveGouJian(cur_tensupCData.xmlData());
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), paht, sType);

        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("网架圆形平板拉力");
        }

    }

    /// <summary>
    /// Inputs for one support: lengths in mm, forces in N, and four zero-based combo indices for
    /// support steel, concrete, bolt material and bolt diameter.
    /// </summary>
    public class tensupCData
    {
        public double  L;//平板长度
        public double  H; //支座高度
        public double  D;//球直径
        public double  N;//法向拉力
        public double  Vx;//径向水平剪力
        public double  Lt;//锚 bs 锚固水平段长度
        public int     sMat;
        public int     cMat;
        public int     bMat;
        public int     bD;

        /// <summary>
        /// Defaults are a 350 mm plate, 300 mm height, 140 mm ball, 100 kN tension, 50 kN shear and
        /// 50 mm anchorage length.
        /// </summary>
        public tensupCData()
        {
            L = 350;
            H = 300;
            D = 140;
            N = 100000;
            Vx = 50000;
            Lt = 50;
            sMat = 0;
            cMat = 1;
            bMat = 0;
            bD = 6;
        }

        /// <summary>
        /// Builds indented UTF-8 XML with four sections under one root. Raw values are written
        /// beside names resolved from the material and bolt tables.
        /// </summary>
        public string xmlData()
        {
            string str = null;
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            xws.Encoding = Encoding.UTF8;
            MemoryStream ms = new MemoryStream();

            XmlWriter xw = XmlWriter.Create(ms, xws);

            // Each index is shifted up by one before lookup; for example, bD = 6 gives
            // anchor_bolt(7, …), which also takes the bolt material name and the concrete grade.
            Commond.MajorClass.steelStruc.matF stfMat = new Commond.MajorClass.steelStruc.matF(sMat + 1);
            Commond.MajorClass.steelStruc.matF match = new Commond.MajorClass.steelStruc.matF(bMat + 1);
            Commond.MajorClass.matClass cmat = new Commond.MajorClass.matClass(cMat + 1);
            Commond.MajorClass.steelStruc.anchor_bolt abdia = new Commond.MajorClass.steelStruc.anchor_bolt(bD + 1, match.Mat_name,cmat.Mat_grade);
            xw.WriteStartElement("网架平板压力支座");
            //支座信息
            xw.WriteStartElement("支座信息");
            xw.WriteAttributeString("Type", "钢材");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xw.WriteElementString("Name", stfMat.Mat_name);
            xw.WriteElementString("H", H.ToString());
            xw.WriteElementString("D_bs", D.ToString());
            xw.WriteEndElement();

            //底板信息
            xw.WriteStartElement("底板信息");
            // The concrete number comes from cmat.Mat_no, not from cMat + 1, and the reader
            // subtracts one from whatever is stored.
            xw.WriteAttributeString("mat_No",cmat.Mat_no.ToString());
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteElementString("Grade", cmat.Mat_grade);
            xw.WriteElementString("D_board", L.ToString());
            xw.WriteEndElement();

            //锚栓参数
            xw.WriteStartElement("锚栓信息");
            xw.WriteAttributeString("mat_No", (bMat + 1).ToString());
            // D_No is the bolt object's own number, and the reader turns it back into bD by
            // subtracting one.
            xw.WriteAttributeString("D_No",Convert.ToString(abdia.M_no));
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteElementString("mat_Name", match.Mat_name);
            // The bolt diameter is written for reading only; the parser skips the "D" element and
            // rebuilds the bolt from D_No.
            xw.WriteElementString("D",Convert.ToString(abdia.d));
            xw.WriteElementString("Lt", Lt.ToString());
            xw.WriteEndElement();

            //荷载信息
            xw.WriteStartElement("荷载信息");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteAttributeString("forceUnit", "N");
            xw.WriteElementString("N", N.ToString());
            xw.WriteElementString("V",Vx.ToString());
            xw.WriteEndElement();
           

            xw.WriteEndElement();

            xw.Flush();
            // Rewinds after Flush so ReadToEnd starts at the beginning; StreamReader detects and
            // skips the UTF-8 byte order mark.
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            str = sr.ReadToEnd();
            ms.Close();
            return str;
        }

        /// <summary>
        /// Does not run the default constructor, so any value missing from the XML stays 0 rather
        /// than taking the defaults. Elements are matched by name wherever they appear. The section
        /// elements give the material and diameter indices from attributes, minus one.
        /// </summary>
        public tensupCData(string xmlDat)
        {
            XmlReader xmLr = XmlReader.Create(new StringReader(xmlDat));
            while (xmLr.Read())
            {
                if (xmLr.NodeType == XmlNodeType.Element)
                {
                    switch (xmLr.Name)
                    {
                        case "支座信息":
                            sMat =Convert.ToInt32(xmLr["mat_No"])-1;
                            break;
                        case "H":
                            // ReadString reads the element's text content, which is then parsed as
                            // a number.
                            H = Convert.ToDouble(xmLr.ReadString());
                            break;
                        case "D_bs":
                            D = Convert.ToDouble(xmLr.ReadString());
                            break;
                        case "底板信息":
                            cMat = Convert.ToInt32(xmLr["mat_No"]) - 1;
                            break;
                        case "D_board":
                            L = Convert.ToDouble(xmLr.ReadString());
                            break;
                        case "锚栓信息":
                            bMat = Convert.ToInt32(xmLr["mat_No"]) - 1;
                            bD = Convert.ToInt32(xmLr["D_No"]) - 1;
                            break;
                        case "Lt":
                            Lt = Convert.ToDouble(xmLr.ReadString());
                            break;
                        // "V" fills Vx and "N" fills N, both already in N, so no unit conversion
                        // happens here.
                        case "V":
                            Vx = Convert.ToDouble(xmLr.ReadString());
                            break;
                        case "N":
                            N = Convert.ToDouble(xmLr.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
