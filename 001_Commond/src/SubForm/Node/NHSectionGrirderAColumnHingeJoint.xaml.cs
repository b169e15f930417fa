/*
 * Defines a beam splice data record that converts between its numeric fields and an XML
 * description, and a WPF window for a beam-to-column hinge connection calculation. The record's
 * string constructor parses the XML form, and xmlData writes it back, mapping each index field to
 * a fixed label. The window keeps a separate data object. Display copies it into the input
 * controls and SaveCurData copies the controls back, while calculation, saving and the report link
 * all work from that object's XML. On load, a helper thread posts Load to the UI dispatcher, and
 * Load starts a background load of saved records and wires the source buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace Commond.SubForm.Node
{
    using System;
    using AppContext = Commond.AppContext;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using Commond.Entity;
    using Commond.MajorClass;
    using System.Threading;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Holds one splice case as plain public fields: section sizes h, t, yb and yt, the material
    /// index cl, the span l0, loads v, m and mh, and integer indexes for the flange and web joint
    /// type, bolt size, surface treatment and bolt grade. The parameterless constructor fills
    /// example defaults. The string constructor does not call it, so any element missing from the
    /// XML leaves its field at zero.
    /// </summary>
    public class NHSectionGSCData
    {

        public double h;//[mm]
        public double t;//[mm]
        public double yb;
        public double yt;
        public double l0;//[mm]
        public double v;
        public double m;
        public double mh;
        /// <summary>
        /// Zero-based material index; the XML carries it as mat_No, one higher, so mat_No 1 gives
        /// cl 0.
        /// </summary>
        public int cl;
        /// <summary>
        /// Index meanings follow the switches below: yp and fp select the YType and FType attribute
        /// labels, yd and fd give M16 to M30 as 0 to 5, ym and fm give one of four surface labels
        /// as 0 to 3, and yx and fx give grade 8.8 as 0 and 10.9 as 1.
        /// </summary>
        public int fp, fx, fd, fm, yp, yx, yd, ym;

        #region 构造初始化
        public NHSectionGSCData()
        {
            h = 400.0;//[mm]
            t = 8.0;//[mm]
            yb = 250.0;
            yt = 12.0;
            cl = 0;
            l0 =6000.0;
            v = 100000.0;
            m = 200000000.0;
            mh = 3000000.0;
            fp = 0;
            // With these defaults, xmlData writes the first FType label (fp 0), web bolts M22 (fd
            // 2) at grade 10.9 (fx 1), and flange bolts M24 (yd 3) at grade 10.9 (yx 1). Both
            // surfaces get the third label (index 2).
            fx = 1;
            fd = 2;
            fm = 2;
            yp = 1;

            yx = 1;
            yd = 3;
            ym = 2;
        }

        #endregion


        public NHSectionGSCData(string xmlDat)
        {
            XmlReader xr = XmlReader.Create(new StringReader(xmlDat));
            bool skipRead = false;
            // skipRead lets one pass reuse the node the reader already stands on instead of
            // advancing again. It is set only after ReadOuterXml, which has already moved the
            // reader past the bolt subtree.
            while (skipRead || xr.Read())
            {
                skipRead = false;

                if (xr.NodeType == XmlNodeType.Element)
                {
                    switch (xr.Name)
                    {
                        case "H型钢梁拼接节点":
                            // Attributes are read while the reader stands on the root element; a
                            // missing attribute gives null, which matches no case.
                            switch (xr["YType"])
                            {
                                case "单剪":
                                    yp = 0;
                                    break;
                                case "双剪":
                                    yp = 1;
                                    break;
                                case "剖口焊接":
                                    yp = 2;
                                    break;

                            }
                            switch (xr["FType"])
                            {
                                case "单剪":
                                    fp = 0;
                                    break;
                                case "双剪":
                                    fp = 1;
                                    break;
                            }
                            break;
                        case "H":
                            h = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Ft":
                            this.t = Convert.ToDouble(xr.ReadString());
                            break;
                        case "B":
                            this.yb = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Bt":
                            this.yt = Convert.ToDouble(xr.ReadString());
                            break;
                        case "翼缘高强螺栓信息":
                            // ReadOuterXml returns the whole bolt group and leaves the reader on
                            // the node after it. Without skipRead the loop's Read would pass over
                            // that node, for example a web bolt group that follows directly.
                            string yyy = xr.ReadOuterXml();
                            skipRead = true;
                            // A second reader parses the copied subtree, so its B_Name, B_Type and
                            // B_Grade children set flange fields here and never reach the outer
                            // switch.
                            XmlReader xryy = XmlReader.Create(new StringReader(yyy));
                            while (xryy.Read())
                            {
                                if (xryy.NodeType == XmlNodeType.Element)
                                {
                                    switch (xryy.Name)
                                    {
                                        case "B_Name":
                                            string B = xryy.ReadString();
                                            switch (B)
                                            {
                                                case "M16":
                                                    yd = 0;
                                                    break;
                                                case "M20":
                                                    yd = 1;
                                                    break;
                                                case "M22":
                                                    yd = 2;
                                                    break;
                                                case "M24":
                                                    yd = 3;
                                                    break;
                                                case "M27":
                                                    yd = 4;
                                                    break;
                                                case "M30":
                                                    yd = 5;
                                                    break;
                                            }
                                            break;
                                        case "B_Type":
                                            switch (xryy.ReadString())
                                            {
                                                case "喷砂(丸)":
                                                    ym = 0;
                                                    break;
                                                case "喷砂(丸)后涂无机富锌漆":
                                                    ym = 1;
                                                    break;
                                                case "喷砂(丸)后生赤锈":
                                                    ym = 2;
                                                    break;
                                                case "钢丝刷除浮锈或干净轧制表面":
                                                    ym = 3;
                                                    break;
                                            }
                                            break;
                                        case "B_Grade":
                                            // Any grade text other than exactly 8.8, including
                                            // 10.9 or an empty value, gives index 1.
                                            if (xryy.ReadString() == "8.8")
                                                yx = 0;
                                            else
                                                yx = 1;
                                            break;
                                    }
                                }
                            }
                            break;
                        case "腹板高强螺栓信息":
                            string fff = xr.ReadOuterXml();
                            skipRead = true;
                            // Same scheme as the flange group, but it writes the web fields fd, fm
                            // and fx.
                            XmlReader xrff = XmlReader.Create(new StringReader(fff));
                            while (xrff.Read())
                            {
                                if (xrff.NodeType == XmlNodeType.Element)
                                {
                                    switch (xrff.Name)
                                    {
                                        case "B_Name":
                                            string B = xrff.ReadString();
                                            switch (B)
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
                                            switch (xrff.ReadString())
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
                                            if (xrff.ReadString() == "8.8")
                                                fx = 0;
                                            else
                                                fx = 1;
                                            break;
                                    }
                                }
                            }
                            break;
                        case "材料信息":
                            // mat_No is one-based. A missing attribute converts to 0 and yields a
                            // cl of -1.
                            this.cl = Convert.ToInt32(xr["mat_No"]) - 1;
                            break;
                        case "V":
                            this.v = Convert.ToDouble(xr.ReadString());
                            break;
                        case "M":
                            this.m = Convert.ToDouble(xr.ReadString());
                            break;
                        case "Span":
                            this.l0 = Convert.ToDouble(xr.ReadString());
                            break;
                        case "M_Sum":
                            this.mh = Convert.ToDouble(xr.ReadString());
                            break;
                    }
                }

            }
        }

        #region  生成Xmldata
        /// <summary>
        /// Builds the XML form in a memory stream in this order: the root element with the two type
        /// attributes, then the section, material, flange bolt, web bolt and load elements. An
        /// index field outside its switch cases writes nothing, so that attribute or element is
        /// left out.
        /// </summary>
        public string xmlData()
        {
            string st = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream stream = new MemoryStream();
            XmlWriter xw = XmlWriter.Create(stream, settings );

            // matF receives the one-based number, cl + 1, and is used only for the Mat_name text
            // written under the material element.
            MajorClass.steelStruc.matF m_s = new MajorClass.steelStruc.matF(cl + 1, 2);
            xw.WriteStartElement("H型钢梁拼接节点");
            switch (yp)
            {
                case 0:
                    xw.WriteAttributeString("YType", "单剪");
                    break;
                case 1:
                    xw.WriteAttributeString("YType", "双剪");
                    break;
                case 2:
                    xw.WriteAttributeString("YType", "剖口焊接");
                    break;
            }
            switch (fp)
            {
                case 0:
                    xw.WriteAttributeString("FType", "单剪");
                    break;
                case 1:
                    xw.WriteAttributeString("FType", "双剪");
                    break;
            }

            xw.WriteStartElement("H型钢梁截面信息");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteElementString("H", h.ToString());
            xw.WriteElementString("Ft", t.ToString());
            xw.WriteElementString("B", yb.ToString());
            xw.WriteElementString("Bt", yt.ToString());
            xw.WriteEndElement();

            xw.WriteStartElement("材料信息");
            xw.WriteAttributeString("Type", "钢材");
            xw.WriteAttributeString("mat_No", (this.cl + 1).ToString());
            xw.WriteElementString("Name", m_s.Mat_name);
            xw.WriteEndElement();

            // For yp 2 the flange bolt group is left out entirely, so reading such XML back leaves
            // yd, ym and yx at their starting values.
            if (yp != 2)
            {
                xw.WriteStartElement("翼缘高强螺栓信息");
                switch (yd)
                {
                    case 0:
                        xw.WriteElementString("B_Name", "M16");
                        break;
                    case 1:
                        xw.WriteElementString("B_Name", "M20");
                        break;
                    case 2:
                        xw.WriteElementString("B_Name", "M22");
                        break;
                    case 3:
                        xw.WriteElementString("B_Name", "M24");
                        break;
                    case 4:
                        xw.WriteElementString("B_Name", "M27");
                        break;
                    case 5:
                        xw.WriteElementString("B_Name", "M30");
                        break;

                }
                switch (ym)
                {
                    case 0:
                        xw.WriteElementString("B_Type", "喷砂(丸)");
                        break;
                    case 1:
                        xw.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆");
                        break;
                    case 2:
                        xw.WriteElementString("B_Type", "喷砂(丸)后生赤锈");
                        break;
                    case 3:
                        xw.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面");
                        break;
                }
                switch (yx)
                {
                    case 0:
                        xw.WriteElementString("B_Grade", "8.8");
                        break;
                    case 1:
                        xw.WriteElementString("B_Grade", "10.9");
                        break;
                }
                xw.WriteEndElement();
            }


            xw.WriteStartElement("腹板高强螺栓信息");
            switch (fd)
            {
                case 0:
                    xw.WriteElementString("B_Name", "M16");
                    break;
                case 1:
                    xw.WriteElementString("B_Name", "M20");
                    break;
                case 2:
                    xw.WriteElementString("B_Name", "M22");
                    break;
                case 3:
                    xw.WriteElementString("B_Name", "M24");
                    break;
                case 4:
                    xw.WriteElementString("B_Name", "M27");
                    break;
                case 5:
                    xw.WriteElementString("B_Name", "M30");
                    break;
            }
            switch (fm)
            {
                case 0:
                    xw.WriteElementString("B_Type", "喷砂(丸)");
                    break;
                case 1:
                    xw.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆");
                    break;
                case 2:
                    xw.WriteElementString("B_Type", "喷砂(丸)后生赤锈");
                    break;
                case 3:
                    xw.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面");
                    break;
            }
            switch (fx)
            {
                case 0:
                    xw.WriteElementString("B_Grade", "8.8");
                    break;
                case 1:
                    xw.WriteElementString("B_Grade", "10.9");
                    break;
            }
            xw.WriteEndElement();
           
            // Load values are written as Span, M, M_Sum and V; the reader matches by name, so
            // their order does not matter when parsing.
            xw.WriteStartElement("荷载信息");
            xw.WriteAttributeString("lenUnit", "mm");
            xw.WriteAttributeString("forceUnit", "N");
            xw.WriteElementString("Span", l0.ToString());
            xw.WriteElementString("M", m.ToString());
            xw.WriteElementString("M_Sum", mh.ToString());
            xw.WriteElementString("V", v.ToString());
            xw.WriteEndElement();

            xw.WriteEndElement();
            // Flush pushes buffered output into the stream before the rewind to position 0;
            // without it the reader could get an incomplete document. StreamReader recognises the
            // UTF-8 byte order mark written by the writer and drops it from the string.
            xw.Flush();
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            st = reader.ReadToEnd();
            stream.Close();
            return st;
        }
        #endregion
    }

    /// <summary>
    /// H型钢梁拼接节点Window
    /// </summary>
    public partial class NHSectionGrirderAColumnHingeJoint : Window
    {       
        #region 构造初始化
        /// <summary>
        /// Key passed to every DataOperate call for this window's records; it is also the name
        /// shown in the name box on first load.
        /// </summary>
        private static String sType = "jiaojie";
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Working copy of the inputs: Display reads from it, SaveCurData writes to it, and a
        /// clicked saved record replaces it.
        /// </summary>
        public NHSGAHingeJoint cur_HSectionAHJData = new NHSGAHingeJoint();

        /// <summary>
        /// Text of the last calculation, passed on by llbBook_Click, so it stays empty until
        /// btnSetionCal_Click has succeeded.
        /// </summary>
        string result = "";
        #endregion

        /// <summary>
        /// Grid margin applied in Load.
        /// </summary>
        private Thickness thicknessS = new Thickness(1, 0, 22, 0);
        #region 加载数据
        private BackgroundWorker backgroundWorker1;
        public NHSectionGrirderAColumnHingeJoint()
        {
            InitializeComponent();
        }
        //加载事件
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both source buttons hand DataOperate the same controls and record key; they differ
            // only in which method they call.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }

        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        //导入数据
        void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread started by RunWorkerAsync in Load.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        //数据导入完成后,更新...
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region 系统加载事件
        //窗体拖动
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        //窗体加载
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "H型钢梁与柱的连接板铰接连接";
            // The round trip through ToString and Enum.Parse yields the integer value of
            // CalEnum.Node.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));

            // With no saved records the grid is hidden rather than shown empty.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            // The helper thread only posts Load back to the UI thread, so Load runs after this
            // handler has returned.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }

        void Start1()
        {
            // Invoke blocks the helper thread until Load finishes on the dispatcher. Background
            // priority queues Load behind higher-priority pending work.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        void Load()
        {
            dgSaveData.Margin = thicknessS;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // RunWorkerAsync starts BackgroundWorker1_DoWork; the completed handler does nothing.
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += btnNet_Click;
            btnLocal.Click += btnLocal_Click;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            Display(@sType);
            IsCbBending();
            // Ends the helper thread started in Window_Loaded once the rest of Load has run.
            AppContext.tt.Abort();
        }    
        //显示数据
        protected void Display(string str)
        {
            // Only the name box takes str; every other control is filled from the working object.
            ucDiffsetName.tbNumber.Text = str;
            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.h);
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.t);
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.yb);
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.yt);
            // Shear is shown divided by 1000, so 100000 appears as 100, and SaveCurData multiplies
            // it back.
            uctbShearingForce.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.v / 1000);
            uctbBendingMoment.tbNumber.Text = Convert.ToString(cur_HSectionAHJData.e);
            cbOrder.SelectedIndex = cur_HSectionAHJData.cl;
            cbPropertyGrade.SelectedIndex = cur_HSectionAHJData.luo;
            cbDiameter.SelectedIndex = cur_HSectionAHJData.d;
            cbProcessMode.SelectedIndex = cur_HSectionAHJData.mcc;
            // Resets the picture, which is the same fixed image on every call.
            IsCbBending();
        }
        #endregion
        #region 按钮事件

        //保存数据
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {          
            // If any text box fails to convert, the tip is shown and nothing is saved. Fields
            // assigned before the failing one still stay updated in cur_HSectionAHJData.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string st = cur_HSectionAHJData.xmlData();
            dop.SaveGouJian(st, sType, this.ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        //点击DG链接
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // This first block only tests that the click came from a hyperlink. For any other
            // source the cast gives null, the property access throws, and the click is ignored.
            try
            {
                string navigateUri = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                // Takes the row of the first selected cell; with no selection the index throws and
                // the catch shows the data error tip.
                CommondEntity CommondDataEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;

                if (CommondDataEntity != null)
                {

                    string stype;
                    stype = (e.OriginalSource as Hyperlink).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored record fetched by ID. Its
                    // Conetnts text is then parsed into a new working object and shown under the
                    // record's own name.
                    if (dop.ClickEvent(dgSaveData, stype, sType, CommondDataEntity, rtbResult))
                    {
                        CalculateData dc = AppContext.GetListX(CommondDataEntity.ID);

                        cur_HSectionAHJData = new NHSGAHingeJoint(dc.Conetnts);
                        Display(CommondDataEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        #endregion

        #region 计算细化(类 结构体 函数)

        //执行
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The checkbox asks for the detailed report, so the flag passed on is its inverse:
                // true asks for the brief one.
                bool flag = !this.cbDetail.IsChecked.Value;
                NodeNHSectionGrirderAColumnHingeJoint ndg = new NodeNHSectionGrirderAColumnHingeJoint();
                // The calculation receives the XML form of the working object, so its input is
                // whatever SaveCurData has just copied in.
                result = ndg.calResult(cur_HSectionAHJData.xmlData(), flag);

                // textcon turns the result text into the flow document that rtbResult then shows
                // read-only.
                FlowDocument resultFlowDocument = usua.res_doc.textcon(result, rtbResult);

                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = resultFlowDocument;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        protected void SaveCurData()
        {
            cur_HSectionAHJData.h = Convert.ToDouble(uctbSectionHeight.tbNumber.Text);
            cur_HSectionAHJData.t = Convert.ToDouble(uctbPlateThick.tbNumber.Text);
            cur_HSectionAHJData.yb = Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);
            cur_HSectionAHJData.yt = Convert.ToDouble(uctbFlangeThick.tbNumber.Text);
            cur_HSectionAHJData.v = Convert.ToDouble(uctbShearingForce.tbNumber.Text) * 1000;
            cur_HSectionAHJData.e = Convert.ToDouble(uctbBendingMoment.tbNumber.Text);
            cur_HSectionAHJData.cl = cbOrder.SelectedIndex;
            cur_HSectionAHJData.mcc = cbProcessMode.SelectedIndex;
            cur_HSectionAHJData.luo = cbPropertyGrade.SelectedIndex;
            cur_HSectionAHJData.d = cbDiameter.SelectedIndex;

        }
        #endregion
        #region 计算书、图片、范例

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The single-argument SaveGouJian returns a string from the current XML. That string
            // goes to LlbBookClick along with the last result, the label text and the trimmed
            // name.
            string st = dop.SaveGouJian(cur_HSectionAHJData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(),st,sType);
        }

        private void IsCbBending()
        {
            // Relative pack URI into the Commond assembly's resources; the file name matches
            // sType.
            var uri = new Uri("/Commond;component/SubForm/Node/img/jiaojie.GIF", UriKind.Relative);
            BitmapImage image1 = new BitmapImage(uri);
            imgPicture.Source = image1;
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Creates a CommondWebBrowser with the same title text set in Window_Loaded.
            new CommondWebBrowser("H型钢梁与柱的连接板铰接连接");
        }
        #endregion
     

    }
}
