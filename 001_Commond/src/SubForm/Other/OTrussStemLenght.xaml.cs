/*
 * A WPF window that collects the inputs for one truss-member calculated-length coefficient case,
 * sends them as XML to Member_trussL for a result, and saves or reopens named cases through
 * DataOperate under the key in sType. Window_Loaded binds the saved-case grid and starts a thread
 * that marshals Load back onto the UI thread. Load wires the handlers, starts a BackgroundWorker
 * to load local cases, and creates a default trusslData. That trusslData object is the shared
 * state: SaveCurData copies the controls into it, Display copies it back, xmlData serializes it
 * for calculating and saving, and its string constructor rebuilds it from a stored case. The index
 * of cbbType decides which input panels are shown and which fields are read.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.Entity;
using Commond.MajorClass;
using Commond.MajorClass.Other;
using System.Windows.Markup;
using System.Xml;
using System.IO;
using System.Windows.Controls.Primitives;
using Commond.UserContorl;

namespace Commond.SubForm.Other
{
    public partial class OTrussStemLenght : Window
    {
        /// <summary>
        /// Key passed to every DataOperate and AppContext call that stores or lists cases; Load
        /// also shows it as the initial case name.
        /// </summary>
        static string sType = "trussL";
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Shared helper that switches between the local and net lists, loads saved cases, and
        /// saves or opens them.
        /// </summary>
        private DataOperate dop = new DataOperate();

        private int flag = 0;
        /// <summary>
        /// Text from the last successful calculation. It stays empty until CommandCal succeeds, and
        /// llbBook_Click hands it on.
        /// </summary>
        string result = "";
        Thickness thickness = new Thickness(16, 272, 0, 0);
        /// <summary>
        /// Margin (left, top, right, bottom) that Load applies to the saved-case grid.
        /// </summary>
        Thickness thicknessS = new Thickness(24, 299, 16, 0);
        /// <summary>
        /// Null until Load runs, so CommandCal returns early if Calculate is clicked first. It is
        /// replaced as a whole when a saved case is opened.
        /// </summary>
        trusslData trussData = null;
        public OTrussStemLenght()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both list buttons pass the same controls and key to DataOperate, which handles the
        /// switch between local and net cases.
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
        /// Started by Load; fills the grid with the local cases stored under sType.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread through Start1. The SelectionChanged handler is attached before
        /// Display, so setting cbbType.SelectedIndex from trussData also lays out the matching
        /// panels whenever the index changes.
        /// </summary>
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            this.cbbType.SelectionChanged += new SelectionChangedEventHandler(cbbType_SelectionChanged);
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Aborts the thread started in Window_Loaded. At this point that thread is blocked
            // inside Dispatcher.Invoke, waiting for Load to return.
            AppContext.tt.Abort();
            // Defaults are created only when nothing has been loaded yet. Display(sType) makes the
            // initial case name "trussL".
            if (trussData == null)
            {
                trussData = new trusslData();
                Display(sType);
                dgSaveData.Margin = thicknessS;
            }
        }

        /// <summary>
        /// Writes trussData into the controls, with str as the case name. The stored integers
        /// become combo box indexes directly, the same way SaveCurData reads them back.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbN1.tbNumber.Text = trussData.N1.ToString();
            uctbN2.tbNumber.Text = trussData.N2.ToString();
            cbbType.SelectedIndex = trussData.type;
            cbbCalDirection.SelectedIndex = trussData.poi;
            cbbClassify.SelectedIndex = trussData.cro;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppContext.IsMember == 0)
            {
                // Only when IsMember is 0 is the current project entity renamed and typed. The
                // Enum.Parse round trip yields the integer value of CalEnum.Othe.
                AppContext.CurrentproEntity.Name = "桁架杆计算长度系数";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(System.Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            }
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when there are no saved cases to list.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not called here. Start1 pushes it onto the dispatcher at Background
            // priority, so it runs after pending higher-priority work such as the first render.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
            AppContext.tt.Start();
        }

        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // SaveCurData validates the input, and a parse failure shows a tip with nothing saved.
            // The text in ucDiffsetName is the case name.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string data = trussData.xmlData();
            dop.SaveGouJian(data, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // A click in the grid that is not on a hyperlink with a URI fails either the cast or
            // the property access, and returns silently.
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
                CommondEntity commondEntity;
                // Throws when no cell is selected; the outer catch turns that into the error tip.
                commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    string ID = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    bool ClickState = false;
                    // ClickEvent receives the link text as ID. Only when it returns true is the
                    // case reloaded, and then by the entity's own ID through GetListX.
                    ClickState = dop.ClickEvent(dgSaveData, ID, sType, commondEntity, rtbResult);
                    if (ClickState)
                    {
                        CalculateData d = AppContext.GetListX(commondEntity.ID);
                        // The XML constructor does not start from the parameterless defaults.
                        // Values absent from the stored XML therefore come back as 0; for example,
                        // a type 0 case has no N1 or N2 and loads both as 0.
                        trussData = new trusslData(d.Conetnts);
                        Display(commondEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }

        protected void SaveCurData()
        {
            trussData.type = cbbType.SelectedIndex;
            if (trussData.type == 0)
            {
                trussData.poi = cbbCalDirection.SelectedIndex;
            }
            if (trussData.type == 1)
            {
                trussData.N1 = Convert.ToDouble(uctbN1.tbNumber.Text);
                trussData.N2 = Convert.ToDouble(uctbN2.tbNumber.Text);
            }
            if (trussData.type == 2)
            {
                trussData.cro = cbbClassify.SelectedIndex;
                trussData.N1 = Convert.ToDouble(uctbN1.tbNumber.Text);
                trussData.N2 = Convert.ToDouble(uctbN2.tbNumber.Text);
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            CommandCal();
            flag = 1;
        }

        /// <summary>
        /// Repeats the assignments of SaveCurData and also sets the labels type_s, poi_s and cro_s.
        /// Because xmlData builds its text from the integer fields, calResult sees only type, poi,
        /// cro, N1 and N2. On success the output is kept in result and rendered read-only into
        /// rtbResult. On a parse error, both keep their earlier contents and a tip is shown.
        /// </summary>
        private void CommandCal()
        {
            try
            {
                if (trussData == null)
                {
                    return;
                }
                SaveCurData();
                trussData.type = cbbType.SelectedIndex;
                if (trussData.type == 0)
                {
                    trussData.type_s = "单系非支座腹杆";
                    trussData.poi = cbbCalDirection.SelectedIndex;
                    if (trussData.poi == 0)
                    {
                        trussData.poi_s = "桁架平面内";
                    }
                    if (trussData.poi == 1)
                    {
                        trussData.poi_s = "桁架平面外";
                    }
                    if (trussData.poi == 2)
                    {
                        trussData.poi_s = "斜平面";
                    }
                }
                if (trussData.type == 1)
                {
                    trussData.type_s = "K型杆件平面外";
                    trussData.N1 = Convert.ToDouble(uctbN1.tbNumber.Text);
                    trussData.N2 = Convert.ToDouble(uctbN2.tbNumber.Text);
                }
                if (trussData.type == 2)
                {
                    trussData.type_s = "交叉腹杆";
                    trussData.cro = cbbClassify.SelectedIndex;
                    trussData.N1 = Convert.ToDouble(uctbN1.tbNumber.Text);
                    trussData.N2 = Convert.ToDouble(uctbN2.tbNumber.Text);
                    if (trussData.cro == 0)
                    {
                        trussData.cro_s = "另一杆受压,相同截面,都不中断";
                    }
                    if (trussData.cro == 1)
                    {
                        trussData.cro_s = "另一杆受压,并中断";
                    }
                    if (trussData.cro == 2)
                    {
                        trussData.cro_s = "另一杆受拉,相同截面,都不中断";
                    }
                    if (trussData.cro == 3)
                    {
                        trussData.cro_s = "另一杆受拉,并中断";
                    }
                }
                // Example input: with type 1, N1 20 and N2 10, the XML is a root with Type K型杆件平面外
                // and children N1 20 and N2 10.
                Member_trussL trussL = new Member_trussL();
                result = trussL.calResult(trussData.xmlData());
                FlowDocument doc = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = doc;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes the current inputs through the one-argument SaveGouJian. That output is
            // passed to LlbBookClick together with the last result (empty if no calculation has
            // succeeded), the window label and the trimmed case name.
            string result1 = dop.SaveGouJian(trussData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), result1, sType);
        }

        /// <summary>
        /// Lays out the input panels for the chosen type. gductb holds the N1/N2 boxes; for type 2
        /// it moves down to top 136, below the classify panel placed at 94. An index outside 0 to
        /// 2, such as -1, changes nothing.
        /// </summary>
        private void cbbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbbType.SelectedIndex == 0)
            {
                gdDirection.Visibility = Visibility.Visible;
                gdClassify.Visibility = Visibility.Hidden;
                gductb.Visibility = Visibility.Hidden;
            }
            if (cbbType.SelectedIndex == 1)
            {
                gdDirection.Visibility = Visibility.Hidden;
                gdClassify.Visibility = Visibility.Hidden;
                gductb.Margin = new Thickness(24, 93, 0, 0);
                gductb.Visibility = Visibility.Visible;
                // For the K-type case the two boxes take the larger and the smaller compressive
                // force, with compression positive.
                lbPassN1.Content = "较大压力(N,压力为正)";
                lbPassN2.Content = "较小压力(N,压力为正)";
            }
            if (cbbType.SelectedIndex == 2)
            {
                gdDirection.Visibility = Visibility.Hidden;
                gdClassify.Margin = new Thickness(23, 94, 0, 0);
                gdClassify.Visibility = Visibility.Visible;
                gductb.Margin = new Thickness(24, 136, 0, 0);
                gductb.Visibility = Visibility.Visible;
                // For crossing web members, N1 is the force in this member and N2 the force in the
                // other member.
                lbPassN1.Content = "此杆内力(N,压力为正)";
                lbPassN2.Content = "另一杆内力(N,压力为正)";
            }
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The instance is not stored, so any effect comes from its constructor.
            CommondWebBrowser webBrowser = new CommondWebBrowser("桁架杆");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged from any point whose control does not handle the press
            // itself.
            this.DragMove();
        }
    }

    /// <summary>
    /// Input record for one case. type selects the case (0 to 2); poi (0 to 2) applies only to type
    /// 0, cro (0 to 3) only to type 2, and N1 and N2 to types 1 and 2. The _s strings are labels
    /// filled by CommandCal.
    /// </summary>
    public class trusslData
    {
        public double N1;
        public double N2;
        public int type;
        public int poi;
        public int cro;
        public string type_s;
        public string poi_s;
        public string cro_s;
        /// <summary>
        /// The defaults describe type 0 in the truss plane with N1 = N2 = 10, and the label strings
        /// match those indexes.
        /// </summary>
        public trusslData()
        {
            N1 = 10;
            N2 = 10;
            type = 0;
            poi = 0;
            cro = 0;
            type_s = "单系非支座腹杆";
            poi_s = "桁架平面内";
            cro_s = "另一杆受压,相同截面,都不中断";
        }

        public string xmlData()
        {
            string strxmlData = null;
            XmlWriterSettings output = new XmlWriterSettings();
            output.Indent = true;
            output.Encoding = System.Text.Encoding.UTF8;
            MemoryStream stream = new MemoryStream();
            XmlWriter xmlw = XmlWriter.Create(stream, output);

            xmlw.WriteStartElement("桁架杆计算长度系数");

            switch (this.type)
            {
                case 0:
                    xmlw.WriteAttributeString("Type", "单系非支座腹杆");
                    switch (this.poi)
                    {
                        case 0:
                            xmlw.WriteElementString("Dir", "桁架平面内");
                            break;
                        case 1:
                            xmlw.WriteElementString("Dir", "桁架平面外");
                            break;
                        case 2:
                            xmlw.WriteElementString("Dir", "斜平面");
                            break;
                    }
                    break;
                case 1:
                    xmlw.WriteAttributeString("Type", "K型杆件平面外");
                    xmlw.WriteElementString("N1", this.N1.ToString());
                    xmlw.WriteElementString("N2", this.N2.ToString());
                    break;
                case 2:
                    xmlw.WriteAttributeString("Type", "交叉腹杆");
                    switch (this.cro)
                    {
                        case 0:
                            xmlw.WriteElementString("trussType", "另一杆受压,相同截面,都不中断");
                            break;
                        case 1:
                            xmlw.WriteElementString("trussType", "另一杆受压,并中断");
                            break;
                        case 2:
                            xmlw.WriteElementString("trussType", "另一杆受拉,相同截面,都不中断");
                            break;
                        case 3:
                            xmlw.WriteElementString("trussType", "另一杆受拉,并中断");
                            break;
                    }
                    xmlw.WriteElementString("N1", this.N1.ToString());
                    xmlw.WriteElementString("N2", this.N2.ToString());
                    break;
            }

            xmlw.WriteEndElement();
            // Flush moves the buffered writer output into the stream. Position goes back to 0 so
            // that ReadToEnd reads from the start instead of returning nothing.
            xmlw.Flush();
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            strxmlData = sr.ReadToEnd();
            stream.Close();
            return strxmlData;
        }

        /// <summary>
        /// Matches elements by name wherever they appear, and the fields start at 0 or null.
        /// Unrecognized Type, Dir or trussType text leaves its field at 0. Example: Type 交叉腹杆 with
        /// trussType 另一杆受拉,并中断, N1 5 and N2 3 yields type 2, cro 3, N1 5, N2 3 and poi 0.
        /// Non-numeric N1 or N2 text throws, which dgSaveData_Click catches.
        /// </summary>
        public trusslData(string xmlData)
        {

            XmlReader xmlRead = XmlReader.Create(new StringReader(xmlData));
            while (xmlRead.Read())
            {
                if (xmlRead.NodeType == XmlNodeType.Element)
                {
                    switch (xmlRead.Name)
                    {
                        case "桁架杆计算长度系数":
                            switch (xmlRead["Type"])
                            {
                                case "单系非支座腹杆":
                                    type = 0;
                                    break;
                                case "K型杆件平面外":
                                    type = 1;
                                    break;
                                case "交叉腹杆":
                                    type = 2;
                                    break;
                            }
                            break;
                        case "N1":
                            N1 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "N2":
                            N2 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Dir":
                            switch (xmlRead.ReadString())
                            {
                                case "桁架平面内":
                                    poi = 0;
                                    break;
                                case "桁架平面外":
                                    poi = 1;
                                    break;
                                case "斜平面":
                                    poi = 2;
                                    break;
                            }
                            break;
                        case "trussType":
                            switch (xmlRead.ReadString())
                            {
                                case "另一杆受压,相同截面,都不中断":
                                    cro = 0;
                                    break;
                                case "另一杆受压,并中断":
                                    cro = 1;
                                    break;
                                case "另一杆受拉,相同截面,都不中断":
                                    cro = 2;
                                    break;
                                case "另一杆受拉,并中断":
                                    cro = 3;
                                    break;
                            }
                            break;
                    }
                }
            }
        }
    }

}
