/*
 * Runs a window for the flexural capacity of a rectangular section. It gathers section size,
 * concrete grade, cover settings and the tension and compression bar lists, then hands them to
 * Other_sqM as XML to compute a text result. The window's code and sqMData share one instance,
 * SQData: SaveCurData copies the controls into it and Display copies it back. It must be refreshed
 * before xmlData serialises it for calculation, saving or the report. Saved cases are stored and
 * listed through DataOperate under the key held in sType, and a chosen case is rebuilt from its
 * stored XML by the sqMData(string) constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using Commond.Entity;
using Commond.MajorClass.Other;
using System.Xml;
using Commond.MajorClass;
using Commond.UserContorl;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// ORectangularSecCapacity.xaml 的交互逻辑
    /// </summary>
    public partial class ORectangularSecCapacity : Window
    {
        /// <summary>
        /// Created in Load, not in the constructor, so the stored-case list is filled in the
        /// background only after the window has loaded.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Key passed to every DataOperate and report call, so local and network cases for this
        /// calculation are stored and listed together.
        /// </summary>
        private static string sType = "sqM";
        /// <summary>
        /// Holds the current inputs; it starts with the defaults from sqMData() and is replaced
        /// when a saved case is opened.
        /// </summary>
        public sqMData SQData = new sqMData();
        public ORectangularSecCapacity()
        {
            InitializeComponent();            
        }

        #region Init
        /// <summary>
        /// Text of the last calculation; llbBook_Click sends it to the report, so it stays empty
        /// until a calculation has run.
        /// </summary>
        string result = "";
        Thickness thicknessS = new Thickness(18, 0, 0, 0);
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Hands the grid, both buttons and the two column objects to DataOperate, which
            // switches the grid between local and network cases.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, so LoadLocalData has to reach dgSaveData in a way that
            // works from off the UI thread.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "矩形截面受弯承载力";
            // Enum.Parse of the member's own name gives back CalEnum.Othe, so this stores that
            // member's underlying integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // Hides the case grid when no stored data comes back, so an empty grid is not shown.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The helper thread only posts Load to the dispatcher, so the rest of the setup runs
            // after the window's own loading work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks this helper thread until Load has finished on the UI thread at
            // Background priority, which is lower than input and rendering.
            Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new AppContext.DoTask(Load)
                );

        }
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            // Ends the helper thread, which is still waiting in the Invoke call that is running
            // this method.
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, this.Img);

            Display(sType);
            AppContext.tt.Abort();
        }
        /// <summary>
        /// Copies SQData into the controls; str goes into the name box, which is the type key at
        /// start-up and the case name after a case is opened.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbStraddle.tbNumber.Text = Convert.ToString(SQData.b);
            uctbNoseWidth.tbNumber.Text = Convert.ToString(SQData.h);
            // Shows the stored totals as they are rather than recomputing them from the bar lists,
            // so the totals and the lists come from the same saved data.
            uctbArea.Text = Convert.ToString(SQData.area);
            tbArea2.Text = Convert.ToString(SQData.area1);
            cbbConT.SelectedIndex = SQData.conT;
            cbbType.SelectedIndex = SQData.stT;
            cbbType2.SelectedIndex = SQData.stT1;
            cbbEnV.SelectedIndex = SQData.enV;
            cbbBeaM.SelectedIndex = SQData.beaM;
            cbbMoD.SelectedIndex = SQData.moD;
            // The bar lists are cleared and refilled from SQData, so an opened case replaces the
            // old entries instead of adding to them.
            cbbOrder.Items.Clear();
            foreach (string i in SQData.stB)
                cbbOrder.Items.Add(i.ToString());
            cbbOrder2.Items.Clear();
            foreach (string i in SQData.stB1)
                cbbOrder2.Items.Add(i.ToString());
        }
        #endregion

        #region 计算
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The checkbox's meaning is inverted before being passed, so a checked box sends
                // false to calResult.
                bool cD = !cbDetail.IsChecked.Value;
                Other_sqM oS = new Other_sqM();
                // SaveCurData must run first so that the XML reflects what is currently in the
                // controls.
                result = oS.calResult(SQData.xmlData(), cD);
                FlowDocument d = Entity.usua.res_doc.textcon(result, rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = d;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                // Any exception above, whether a parse error in SaveCurData, a combo box with
                // nothing selected or a failure inside the calculation, ends here with the same
                // message.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Copies the controls into SQData; it throws FormatException on non-numeric text and
        /// NullReferenceException when a combo box has no selection, so each caller wraps it in
        /// try/catch.
        /// </summary>
        protected void SaveCurData()
        {
            SQData.b = Convert.ToDouble(uctbStraddle.tbNumber.Text.ToString());
            SQData.h = Convert.ToDouble(uctbNoseWidth.tbNumber.Text.ToString());
            SQData.area = Convert.ToDouble(this.uctbArea.Text.ToString());
            SQData.area1 = Convert.ToDouble(this.tbArea2.Text.ToString());
            SQData.conT = this.cbbConT.SelectedIndex;
            // Both the index and the item's displayed text are kept; the text is written into the
            // XML alongside the index.
            SQData.conT_s = ((ComboBoxItem)this.cbbConT.SelectedValue).Content.ToString();
            SQData.enV = this.cbbEnV.SelectedIndex;
            SQData.enV_s = ((ComboBoxItem)this.cbbEnV.SelectedValue).Content.ToString();
            SQData.beaM = this.cbbBeaM.SelectedIndex;
            SQData.beaM_s = ((ComboBoxItem)this.cbbBeaM.SelectedValue).Content.ToString();
            SQData.moD = this.cbbMoD.SelectedIndex;
            SQData.moD_s = ((ComboBoxItem)this.cbbMoD.SelectedValue).Content.ToString();
            SQData.stT = this.cbbType.SelectedIndex;
            SQData.stT_s = ((ComboBoxItem)this.cbbType.SelectedValue).Content.ToString();
            SQData.stT1 = this.cbbType2.SelectedIndex;
            SQData.stT1_s = ((ComboBoxItem)this.cbbType2.SelectedValue).Content.ToString();
            // The lists are rebuilt from the combo items in display order, so a removed row
            // disappears from SQData at the next save.
            SQData.stB.Clear();
            for (int i = 0; i < cbbOrder.Items.Count; i++)
            {
                SQData.stB.Add(cbbOrder.Items[i].ToString());
            }
            SQData.stB1.Clear();
            for (int i = 0; i < cbbOrder2.Items.Count; i++)
            {
                SQData.stB1.Add(cbbOrder2.Items[i].ToString());
            }
        }
        #endregion

        #region 算例
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validation happens before serialising; on bad input the method returns and
                // SQData is not serialised or saved.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string gJData = SQData.xmlData();
            // The case is stored under the text in the name box, and the grid is passed in so
            // DataOperate can refresh it.
            dop.SaveGouJian(gJData, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only checks that the click came from a Hyperlink with a NavigateUri; any other
                // source, or a null Uri, throws and the handler returns silently.
                bool isEmptyUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "";
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Throws when no cell is selected; the catch below shows the case-data error
                // instead.
                CommondEntity _qve = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (_qve != null)
                {
                    string origUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString.ToString();
                    // The case is loaded into the form only when ClickEvent returns true for this
                    // link.
                    if (dop.ClickEvent(dgSaveData, origUrl, sType, _qve, rtbResult))
                    {
                        CalculateData m = AppContext.GetListX(_qve.ID);
                        // SQData is replaced by an object parsed from the stored XML, so fields
                        // missing from that XML keep C# defaults (0 or null).
                        SQData = new sqMData(m.Conetnts);
                        Display(_qve.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        #endregion

        #region 报告书
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serialises SQData as last saved or opened, not the current controls, while result
            // comes from the last calculation.
            string gjjs = dop.SaveGouJian(SQData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), gjjs, sType);
        }
        #endregion
        #region 钢筋信息输入栏
        /// <summary>
        /// 受拉区外侧钢筋
        /// </summary>
        private void btnAdd1_Click(object sender, RoutedEventArgs e)
        {
            // Adds one tension bar row such as "3d20" and adds its area to the running total; the
            // bar count must pass the per-row limit from matClass.
            int num = 1;
            // Throws before the try blocks if no diameter is selected or its text is not numeric,
            // so this case shows no message.
            double dir = Convert.ToDouble(((ComboBoxItem)this.cbbDir.SelectedValue).Content);
            try
            {
                num = Convert.ToInt32(uctbGNumber.tbNumber.Text);
            }
            catch
            {
                MessageLanguage.XWShowTips("受拉纵筋根数填的不是整数！");
                return;
            }
            // The concrete combo index is shifted by one before it reaches matClass; the
            // environment index below is shifted the same way.
            matClass mc=new matClass(cbbConT.SelectedIndex+1);
            double b;
            try
            {
                b = Convert.ToDouble(uctbStraddle.tbNumber.Text);
            }
            catch
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            int enV = this.cbbEnV.SelectedIndex;
            int moD = this.cbbMoD.SelectedIndex;
            int snum = mc.getBSnum(2, enV+1, moD, dir, b);
            // Once the list already holds two or more rows, the limit is reduced by (snum - 1) / 2
            // + 1 using integer division; for example, a limit of 5 becomes 3.
            if (cbbOrder.Items.Count > 1)
                snum = (snum - 1) / 2 + 1;
            if (num > snum)
            {
                MessageLanguage.XWShowTips("超过容许的单排钢筋数！");
                return;
            }
            // Total bar area is π·d²/4·n; for 3 bars of 20 this is 314.159… × 3 = 942.48, which
            // adds "942.5" to a total of 0.
            double area=Math.PI*dir*dir/4*num;
            cbbOrder.Items.Add(uctbGNumber.tbNumber.Text + "d" + dir.ToString());
            // Selects the first row after every add, so btnDel_Click works on that row unless the
            // user picks another.
            cbbOrder.SelectedIndex = 0;
            // The running total is rounded to one decimal after each change, so later additions
            // start from the rounded text.
            this.uctbArea.Text = ((Convert.ToDouble(this.uctbArea.Text)) + area).ToString("0.0");
        }
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            // Recovers the count and diameter from the row text, so the entry format must stay
            // "count" + "d" + diameter for this split to work.
            if (cbbOrder.SelectedIndex != -1)
            {
                string ss = cbbOrder.SelectedValue.ToString();
                string[] s = new string[2];
                // "3d20" splits into "3" and "20", giving an area of 942.48 that is subtracted
                // from the total.
                s = ss.Split(new char[] { 'd' });
                int a = Convert.ToInt32(s[0]);
                double d = Convert.ToDouble(s[1]);
                double area = Math.PI * d * d / 4 * a;
                this.uctbArea.Text = ((Convert.ToDouble(this.uctbArea.Text)) - area).ToString("0.0");
                cbbOrder.Items.RemoveAt(cbbOrder.SelectedIndex);
                // After the last row is removed, index 0 is out of range and the combo box simply
                // has no selection.
                cbbOrder.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 截面受压区钢筋
        /// </summary>
        private void btnAdd2_Click(object sender, RoutedEventArgs e)
        {
            int num = 1;
            // Mirrors btnAdd1_Click for the compression list and its total, but passes 1 as the
            // first argument to getBSnum.
            double dir = Convert.ToDouble(((ComboBoxItem)this.cbbDir2.SelectedValue).Content);
            try
            {
                num = Convert.ToInt32(uctbGNumber2.tbNumber.Text);
            }
            catch
            {
                MessageLanguage.XWShowTips("受压纵筋根数填的不是整数！");
                return;
            }
            matClass mc = new matClass(cbbConT.SelectedIndex + 1);
            double b;
            try
            {
                b = Convert.ToDouble(uctbStraddle.tbNumber.Text);
            }
            catch
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            int enV = this.cbbEnV.SelectedIndex;
            int moD = this.cbbMoD.SelectedIndex;
            // No halving step follows here, so every compression row is checked against the full
            // limit from matClass.
            int snum = mc.getBSnum(1, enV + 1, moD, dir, b);
            if (num > snum)
            {
                MessageLanguage.XWShowTips("超过容许的单排钢筋数！");
                return;
            }
            double area = Math.PI * dir * dir / 4 * num;
            cbbOrder2.Items.Add(uctbGNumber2.tbNumber.Text + "d" + dir.ToString());
            cbbOrder2.SelectedIndex = 0;
            // Updates tbArea2, the compression total, which SaveCurData reads into area1.
            this.tbArea2.Text = ((Convert.ToDouble(this.tbArea2.Text)) + area).ToString("0.0");
        }
        private void btnDel2_Click(object sender, RoutedEventArgs e)
        {
            // Same split and subtraction as btnDel_Click, applied to the compression list and
            // tbArea2.
            if (cbbOrder2.SelectedIndex != -1)
            {
                string ss = cbbOrder2.SelectedValue.ToString();
                string[] s = new string[2];
                s = ss.Split(new char[] { 'd' });
                int a = Convert.ToInt32(s[0]);
                double d = Convert.ToDouble(s[1]);
                double area = Math.PI * d * d / 4 * a;
                this.tbArea2.Text = ((Convert.ToDouble(this.tbArea2.Text)) - area).ToString("0.0");
                cbbOrder2.Items.RemoveAt(cbbOrder2.SelectedIndex);
                cbbOrder2.SelectedIndex = 0;
            }
        }
        #endregion
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser web=new CommondWebBrowser("阶形柱");
        }
        #region 窗体移动
        /// <summary>
        /// Lets the user drag the window with the left mouse button anywhere a press reaches this
        /// handler.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion
    }
    #region Data
    /// <summary>
    /// Plain input record for this calculation. Integer fields hold combo box indices and the
    /// matching _s fields hold the texts shown for them. stB and stB1 hold rows like "3d20" for the
    /// tension and compression lists.
    /// </summary>
    public class sqMData
    {
        public double b, h, area, area1;
        public int conT, stT, stT1, enV, beaM, moD;
        public string conT_s, stT_s, stT1_s, enV_s, beaM_s, moD_s;
        public ArrayList stB;
        public ArrayList stB1;
        /// <summary>
        /// Defaults for a new form; each index is paired with the text of that combo box entry and
        /// written into the XML together with it.
        /// </summary>
        public sqMData()
        {
            b = 250.0;
            h = 400.0;
            area = 0;
            area1 = 0;
            conT = 1;
            stT = 1;
            stT1 = 0;
            enV = 0;
            beaM = 1;
            moD = 0;
            conT_s = "C20";
            stT_s = "HRB335";
            stT1_s = "HPB235";
            enV_s = "一类";
            beaM_s = "梁";
            moD_s = "否";
            stB = new ArrayList();
            stB1 = new ArrayList();
        }
        /// <summary>
        /// Builds UTF-8 XML with three groups: section data, cover settings, and two bar groups
        /// that carry area, steel index, steel text and row count as attributes followed by an
        /// optional list of stb elements.
        /// </summary>
        public string xmlData()
        {
            string str1 = null;
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.Encoding = System.Text.Encoding.UTF8;
            MemoryStream m = new MemoryStream();
            XmlWriter w = XmlWriter.Create(m, s);
            w.WriteStartElement("矩形截面受弯承载力计算");
            w.WriteStartElement("截面信息");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteElementString("b", b.ToString());
            w.WriteElementString("h", h.ToString());
            w.WriteElementString("conT", conT.ToString());
            w.WriteElementString("混凝土等级", conT_s);
            w.WriteEndElement();
            w.WriteStartElement("钢筋保护层信息");
            w.WriteElementString("enV", enV.ToString());
            w.WriteElementString("环境类别", enV_s);
            w.WriteElementString("beaM", beaM.ToString());
            w.WriteElementString("构件类别", beaM_s);
            w.WriteElementString("moD", moD.ToString());
            w.WriteElementString("是否预制", moD_s);
            w.WriteEndElement();
            w.WriteStartElement("受拉纵筋信息");
            w.WriteAttributeString("lenUnit", "mm");
            // Attributes are written before the child list because XmlWriter accepts attributes
            // only before any element content.
            w.WriteAttributeString("area", area.ToString());
            w.WriteAttributeString("stT", stT.ToString());
            w.WriteAttributeString("钢筋种类", stT_s);
            w.WriteAttributeString("Count", stB.Count.ToString());
            // When a list is empty its sequence element is left out; the reader then leaves that
            // ArrayList empty.
            if (stB.Count > 0)
            {
                w.WriteStartElement("受拉纵筋序列");
                for (int j = 0; j < stB.Count; j++)
                {
                    w.WriteElementString("stb", stB[j].ToString());
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("受压纵筋信息");
            w.WriteAttributeString("lenUnit", "mm");
            w.WriteAttributeString("area", area1.ToString());
            w.WriteAttributeString("stT", stT1.ToString());
            w.WriteAttributeString("钢筋种类", stT1_s);
            w.WriteAttributeString("Count", stB1.Count.ToString());
            if (stB1.Count > 0)
            {
                w.WriteStartElement("受压纵筋序列");
                for (int j = 0; j < stB1.Count; j++)
                {
                    w.WriteElementString("stb", stB1[j].ToString());
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            // Flush pushes buffered output into the stream before it is rewound and read back.
            w.Flush();
            m.Position = 0;
            // StreamReader detects the UTF-8 preamble that the writer emits and drops it, so the
            // string starts with the XML declaration.
            StreamReader r = new StreamReader(m);
            str1 = r.ReadToEnd();
            m.Close();
            return str1;
        }
        /// <summary>
        /// Fills the fields by element or attribute name, wherever they sit in the tree. Each bar
        /// sequence is cut out into its own reader and read after the main pass.
        /// </summary>
        public sqMData(string xmlDat)
        {
            stB = new ArrayList();
            stB1 = new ArrayList();
            string strB = "";
            string strB1 = "";
            XmlReader xrB = null;
            XmlReader xrB1 = null;
            XmlReader xr = XmlReader.Create(new StringReader(xmlDat));
            bool skipRead = false;
            // ReadOuterXml already moves the reader to the node after the sequence, so skipRead
            // makes the next pass examine that node without calling Read and missing it.
            while (skipRead || xr.Read())
            {
                skipRead = false;
                if (xr.NodeType == XmlNodeType.Element)
                {
                    switch (xr.Name)
                    {
                        case "b":
                            // ReadString takes the element's text content, so values such as "250"
                            // convert directly.
                            this.b = Convert.ToDouble(xr.ReadString());
                            break;
                        case "h":
                            this.h = Convert.ToDouble(xr.ReadString());
                            break;
                        case "conT":
                            this.conT = Convert.ToInt32(xr.ReadString());
                            break;
                        case "混凝土等级":
                            this.conT_s = xr.ReadString();
                            break;
                        case "enV":
                            this.enV = Convert.ToInt32(xr.ReadString());
                            break;
                        case "环境类别":
                            this.enV_s = xr.ReadString();
                            break;
                        case "beaM":
                            this.beaM = Convert.ToInt32(xr.ReadString());
                            break;
                        case "构件类别":
                            this.beaM_s = xr.ReadString();
                            break;
                        case "moD":
                            this.moD = Convert.ToInt32(xr.ReadString());
                            break;
                        case "是否预制":
                            this.moD_s = xr.ReadString();
                            break;
                        case "受拉纵筋信息":
                            // The group's values come from attributes; the rows themselves come
                            // from the stb elements, not from the Count value.
                            area = Convert.ToDouble(xr["area"].ToString());
                            stT = Convert.ToInt32(xr["stT"].ToString());
                            stT_s = xr["钢筋种类"].ToString();
                            int sBCount = Convert.ToInt32(xr["Count"].ToString());
                            break;
                        case "受压纵筋信息":
                            area1 = Convert.ToDouble(xr["area"].ToString());
                            stT1 = Convert.ToInt32(xr["stT"].ToString());
                            stT1_s = xr["钢筋种类"].ToString();
                            int sBCount1 = Convert.ToInt32(xr["Count"].ToString());
                            break;
                        case "受拉纵筋序列":
                            // Copies the whole sequence element as a string so its stb children
                            // can be read separately.
                            strB = xr.ReadOuterXml();
                            xrB = XmlReader.Create(new StringReader(strB));
                            skipRead = true;
                            break;
                        case "受压纵筋序列":
                            strB1 = xr.ReadOuterXml();
                            xrB1 = XmlReader.Create(new StringReader(strB1));
                            skipRead = true;
                            break;
                    }
                }
            }
            // Each stb element adds one row, in document order, so the list order is the same as
            // when it was saved.
            if (xrB != null)
            {
                while (xrB.Read())
                {
                    if (xrB.NodeType == XmlNodeType.Element)
                    {
                        string name = xrB.Name;
                        switch (name)
                        {
                            case "stb":
                                stB.Add(xrB.ReadString());
                                break;
                        }
                    }
                }
            }
            // Same row pass for the compression list, which fills stB1.
            if (xrB1 != null)
            {
                while (xrB1.Read())
                {
                    if (xrB1.NodeType == XmlNodeType.Element)
                    {
                        string name = xrB1.Name;
                        switch (name)
                        {
                            case "stb":
                                stB1.Add(xrB1.ReadString());
                                break;
                        }
                    }
                }
            }
        }
    }
    #endregion
}
