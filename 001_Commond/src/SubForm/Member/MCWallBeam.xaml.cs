/*
 * Runs a WPF window that edits the inputs for a C-type wall beam member check ("C型墙梁"), holds them
 * in a wbeamData object, and turns that object into an XML string for saving, calculating and
 * reporting. Loading is deferred: Window_Loaded starts a thread that queues Display on the
 * dispatcher, and Display fills the form from cwbeamData and starts a BackgroundWorker for the
 * saved-data grid. SaveCurData copies the form back into cwbeamData. It must run before xmlData
 * whenever the form may have changed; save and calculate call it, but the report link does not.
 * Picking a saved item rebuilds cwbeamData from its stored XML through the wbeamData string
 * constructor and refills the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Commond.Entity;
using System.Threading;
using Commond.MajorClass;
using System.Xml;
using static Commond.MajorClass.steelStruc;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MCWallBeam.xaml 的交互逻辑
    /// </summary>
    public partial class MCWallBeam : Window
    {
        /// <summary>
        /// 本地数据操作类
        /// </summary>
        DataOperate dop = new DataOperate();
        /// <summary>
        /// 截面工具类别
        /// </summary>
        static string sType = "wbeam";
        /// <summary>
        /// 设置截面参数
        /// </summary>
        public wbeamData cwbeamData = new wbeamData();
        /// <summary>
        /// 显示的计算结果
        /// </summary>
        private string result = "";
        /// <summary>
        /// 数据列表位置
        /// </summary>
        private Thickness thicknessS = new Thickness(26, 474, 15, 0);
        /// <summary>
        /// Created and started in Display rather than in the constructor, so it exists only once
        /// the window has loaded.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorker1;
        public MCWallBeam()
        {
            InitializeComponent();
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both grid buttons hand the same controls and the "wbeam" type key to DataOperate, so
            // local and network views share one grid and one column pair.
            dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        //加载本地保存数据
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread started from Display and receives the same grid and type key
            // that the buttons pass.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        /// <summary>
        /// 加载完成
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Any left-button press on an unhandled part of the window starts a drag, so the window
        /// can be moved without a title bar.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the shared current-project entity before the grid query on the next lines, so
            // these values are in place when AppContext builds the list.
            AppContext.CurrentproEntity.Name = "C型墙梁";
            // Parsing the enum's own name gives back CalEnum.Component, so Type ends up as that
            // member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));      //工具ID
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // An empty result hides the grid instead of showing an empty table; Display still
            // repositions it later.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // The thread's only work is Start1, which blocks in Dispatcher.Invoke until Display
            // has run on the UI thread.
            AppContext.tt = new Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Background priority ranks below input and rendering, so Display runs after the
            // window has been laid out and shown.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(this.Display));
        }
        protected void Display()
        {
            // Moves the grid to the fixed thicknessS margin before any data is loaded into it.
            this.dgSaveData.Margin = thicknessS;
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();

            this.btnNet.Click += new RoutedEventHandler(btnNet_Click);
            this.btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            //加载广告图片
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);

            AppContext.tt.Abort();
            //页面控件赋值
            this.ucDiffsetName.tbNumber.Text = "purlin1";
            // These values come from the parameterless wbeamData constructor, so a fresh window
            // shows L 6, S 1.5, p0 0.15, h 200, b 80, t 2, and so on.
            this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(this.cwbeamData.L);
            this.uctbLinFromM.tbNumber.Text = Convert.ToString(this.cwbeamData.S);
            this.uctbFoolWeight.tbNumber.Text = Convert.ToString(this.cwbeamData.p0);
            this.uctbWindPow.tbNumber.Text = Convert.ToString(this.cwbeamData.p3);
            this.uctbWindPress.tbNumber.Text = Convert.ToString(this.cwbeamData.p4);
            this.uctbLa.tbNumber.Text = Convert.ToString(this.cwbeamData.h);
            this.uctbB.tbNumber.Text = Convert.ToString(this.cwbeamData.b);
            this.uctbT.tbNumber.Text = Convert.ToString(this.cwbeamData.t);
            this.uctbA.tbNumber.Text = Convert.ToString(this.cwbeamData.a);
            this.uctbSectionNumber.tbNumber.Text = Convert.ToString(this.cwbeamData.se);
            this.uctbI1.tbNumber.Text = Convert.ToString(this.cwbeamData.I1);
            // The three combo boxes are driven directly by the integer fields, so each stored
            // value must be a valid item index.
            this.cbSupOrder.SelectedIndex = cwbeamData.sMat;
            this.cbOrder.SelectedIndex = cwbeamData.BB;
            this.cbBan.SelectedIndex = cwbeamData.code;
            // Only index 1 enables the I1 box; index 0 disables it, and any other value leaves its
            // state unchanged. This matches xmlData, which writes I1 only when code is 1.
            if (this.cbBan.SelectedIndex == 0)
            {
                this.uctbI1.IsEnabled = false;
            }
            if (this.cbBan.SelectedIndex == 1)
            {
                this.uctbI1.IsEnabled = true;
            }

        }
        /// <summary>
        /// 保存部件
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A parse failure in SaveCurData stops the save. Fields assigned before the
                // failing one have already been updated in cwbeamData, but nothing is written to
                // storage.
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            // The XML reflects the parsed form values, including the "Code" and "Double"
            // attributes derived from the combo boxes.
            string cont = cwbeamData.xmlData();
            dop.SaveGouJian(cont, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        /// <summary>
        /// 选中文本控件触发事件
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // The first try filters clicks. If the source is not a Hyperlink the cast throws, and
            // if NavigateUri is null the access throws, so any click elsewhere in the grid returns
            // silently.
            string uri = "";
            try
            {
                uri = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception) { return; }
            try
            {
                // With no selected cell, indexing throws and the outer catch shows the data-error
                // tip.
                CommondEntity sFile = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (sFile != null)
                {
                    uri = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // The form is reloaded only when ClickEvent returns true for this link and
                    // row.
                    bool result = dop.ClickEvent(dgSaveData, uri, sType, sFile, rtbResult);
                    if (result)
                    {
                        // The stored XML is fetched by the row's ID and parsed by the reading
                        // constructor. Elements missing from it leave their fields at zero rather
                        // than at the constructor defaults; for example, a record saved with code
                        // 0 has no I1 element, so the I1 box shows 0.
                        CalculateData data = AppContext.GetListX(sFile.ID);
                        cwbeamData = new wbeamData(data.Conetnts);
                        ucDiffsetName.tbNumber.Text = sFile.Name;
                        this.uctbPurlineSpan.tbNumber.Text = Convert.ToString(this.cwbeamData.L);
                        this.uctbLinFromM.tbNumber.Text = Convert.ToString(this.cwbeamData.S);
                        this.uctbFoolWeight.tbNumber.Text = Convert.ToString(this.cwbeamData.p0);
                        this.uctbWindPow.tbNumber.Text = Convert.ToString(this.cwbeamData.p3);
                        this.uctbWindPress.tbNumber.Text = Convert.ToString(this.cwbeamData.p4);
                        this.uctbLa.tbNumber.Text = Convert.ToString(this.cwbeamData.h);
                        this.uctbB.tbNumber.Text = Convert.ToString(this.cwbeamData.b);
                        this.uctbT.tbNumber.Text = Convert.ToString(this.cwbeamData.t);
                        this.uctbA.tbNumber.Text = Convert.ToString(this.cwbeamData.a);
                        this.uctbSectionNumber.tbNumber.Text = Convert.ToString(this.cwbeamData.se);
                        this.uctbI1.tbNumber.Text = Convert.ToString(this.cwbeamData.I1);
                        this.cbSupOrder.SelectedIndex = cwbeamData.sMat;
                        this.cbBan.SelectedIndex = cwbeamData.code;
                        this.cbOrder.SelectedIndex = cwbeamData.BB;
                    }
                }
            }
            catch (Exception) { MessageLanguage.XWShowTips("算例数据有误!"); }
        }
        /// <summary>
        /// 计算截面参数
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                // The checkbox means detailed output, so the calculator's flag (is_simple) is its
                // inverse. Checked gives the full result.
                bool chkEndl = !this.cbDetail.IsChecked.Value;
                Member_wbeam wbeam = new Member_wbeam();
                // The result text is kept in the field so that llbBook_Click can put the last
                // calculation into the report; before any calculation it is still the empty
                // string.
                result = wbeam.calResult(this.cwbeamData.xmlData(), chkEndl);
                // The plain result string is converted into a FlowDocument for the read-only rich
                // text box.
                FlowDocument doc = usua.res_doc.textcon(result, this.rtbResult);
                this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                this.rtbResult.Document = doc;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); }
        }
        /// <summary>
        /// 保存部件数据
        /// </summary>
        protected void SaveCurData()
        {
            this.cwbeamData.L = Convert.ToDouble(this.uctbPurlineSpan.tbNumber.Text);
            this.cwbeamData.S = Convert.ToDouble(this.uctbLinFromM.tbNumber.Text);
            this.cwbeamData.p0 = Convert.ToDouble(this.uctbFoolWeight.tbNumber.Text);
            this.cwbeamData.p3 = Convert.ToDouble(this.uctbWindPow.tbNumber.Text);
            this.cwbeamData.p4 = Convert.ToDouble(this.uctbWindPress.tbNumber.Text);
            this.cwbeamData.h = Convert.ToDouble(this.uctbLa.tbNumber.Text);
            this.cwbeamData.b = Convert.ToDouble(this.uctbB.tbNumber.Text);
            this.cwbeamData.t = Convert.ToDouble(this.uctbT.tbNumber.Text);
            this.cwbeamData.a = Convert.ToDouble(this.uctbA.tbNumber.Text);
            this.cwbeamData.se = Convert.ToDouble(this.uctbSectionNumber.tbNumber.Text);
            this.cwbeamData.I1 = Convert.ToDouble(this.uctbI1.tbNumber.Text);
            this.cwbeamData.sMat = cbSupOrder.SelectedIndex; //材料序号
            this.cwbeamData.code = cbBan.SelectedIndex; //标准
            this.cwbeamData.BB = cbOrder.SelectedIndex; //背靠背
        }
        /// <summary>
        /// 报告书
        /// </summary>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses cwbeamData as it stands, without calling SaveCurData, so text edited since the
            // last save or calculation is not included in the report content.
            string cont = dop.SaveGouJian(cwbeamData.xmlData());
            AppContext.LlbBookClick(result, this.label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), cont, sType);
        }
        /// <summary>
        /// 选择不同标准进行相应操作
        /// </summary>
        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection event can run before the uctbI1 field is assigned, and this guard
            // makes that call a no-op.
            if (this.uctbI1 == null)
            {
                return;
            }

            // Keeps the same rule as Display: index 0 disables I1 entry and index 1 enables it.
            if (this.cbBan.SelectedIndex == 0)
            {
                this.uctbI1.IsEnabled = false;
            }
            if (this.cbBan.SelectedIndex == 1)
            {
                this.uctbI1.IsEnabled = true;
            }

        }
        /// <summary>
        /// 输出草图
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("C型墙梁");
        }
    }

    /// <summary>
    /// C型墙梁结构体
    /// </summary>
    public class wbeamData
    {
        /// <summary>
        /// 檩条跨度
        /// </summary>
        public double L;
        /// <summary>
        /// 檩条间距
        /// </summary>
        public double S;
        /// <summary>
        /// 檩条自重
        /// </summary>
        public double p0;
        /// <summary>
        /// 水平风荷载
        /// </summary>
        public double p3;
        /// <summary>
        /// 竖向风荷载
        /// </summary>
        public double p4;
        /// <summary>
        /// These are the section values written under "截面信息" with lenUnit "mm", each as an element
        /// of the same name.
        /// </summary>
        public double h;
        public double b;
        public double t;
        public double a;
        public double se;
        public double I1;
        /// <summary>
        /// 材料序号
        /// </summary>
        public int sMat;
        /// <summary>
        /// 是否背靠背
        /// </summary>
        public int BB;
        /// <summary>
        /// 规范使用标准
        /// </summary>
        public int code;
        /// <summary>
        /// 截面面积
        /// </summary>
        public double area;
        /// <summary>
        /// 弱轴主惯性矩
        /// </summary>
        public double z0;
        /// <summary>
        /// 补充数据列表
        /// </summary>
        public double Ix;
        /// <summary>
        /// None of the fields from here down are read by xmlData or set by the XML constructor, so
        /// they do not survive a save-and-load round trip.
        /// </summary>
        public double Iy;
        public double It;
        public double Iw;
        public double e0;
        public double d;
        public double Uy;
        public double fb;
        public double xn;
        public double yn;
        public double Ixn;
        public double Iyn;
        public double arean;

        /// <summary>
        /// With these defaults code is 0, so I1 (200000) is shown but not written to the XML until
        /// the standard combo box selects index 1.
        /// </summary>
        public wbeamData()  //赋初值
        {
            L = 6;
            S = 1.5;
            p0 = 0.15;
            p3 = 0.5;
            p4 = 0.5;
            h = 200;
            b = 80;
            t = 2;
            a = 20;
            se = 1;
            I1 = 200000;
            sMat = 0;
            BB = 0;
            code = 0;
        }

        /// <summary>
        /// 将参数转换为一个xml文件
        /// </summary>
        public string xmlData()
        {
            // Builds the document in memory: a root "C型墙梁" element carrying the Code and Double
            // attributes, then material, load and section child elements in that order.
            string xmlString = null;
            //一、声明一个内存流
            //二、声明一个xml文档类型
            XmlWriterSettings wri = new XmlWriterSettings();
            wri.Indent = true;
            wri.Encoding = System.Text.Encoding.UTF8;
            MemoryStream mem = new MemoryStream();
            // Indent and UTF-8 apply to the in-memory bytes; the StreamReader below turns them
            // back into a string.
            XmlWriter xmlWri = XmlWriter.Create(mem, wri);

            //声明材料类型
            matF calMat = new matF(sMat + 1, 2);
            //开始写xml的第一个节点
            xmlWri.WriteStartElement("C型墙梁"); //主节点

            // Code 0 writes the first standard string; every other value writes the combined
            // string, which the reader maps back to 1. For example, code 2 reloads as 1.
            if (code == 0)
            {
                xmlWri.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范"); //规范方法的种类
            }
            else
            {
                xmlWri.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范&门式刚架轻型房屋钢结构技术规程"); //规范方法的种类
            }
            // Only BB equal to 1 gives "是"; 0 and any other value give "否", and the reader maps
            // anything other than "是" back to 0.
            if (BB == 1)//背靠背
            {
                xmlWri.WriteAttributeString("Double", "是");
            }
            else
            {
                xmlWri.WriteAttributeString("Double", "否");
            }
            xmlWri.WriteStartElement("材料信息");
            xmlWri.WriteAttributeString("Type", "钢材"); //材料的种类
            xmlWri.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlWri.WriteElementString("Name", calMat.Mat_name);

            xmlWri.WriteEndElement();

            //2.写荷载属性
            xmlWri.WriteStartElement("荷载信息");
            // Load values use metres and kN according to these attributes, while the section below
            // uses mm.
            xmlWri.WriteAttributeString("lenUnit", "m");
            xmlWri.WriteAttributeString("forceUnit", "kN");
            //写跨度
            xmlWri.WriteElementString("Span", L.ToString());
            //写檩条间距
            xmlWri.WriteElementString("W_Dis", S.ToString());
            //写檩条自重
            xmlWri.WriteElementString("Dead_L", p0.ToString());
            //写水平风
            xmlWri.WriteElementString("Wind_F", p3.ToString());
            //写竖向风
            xmlWri.WriteElementString("Wind_Z", p4.ToString());
            xmlWri.WriteEndElement();

            //3，写截面
            xmlWri.WriteStartElement("截面信息");
            xmlWri.WriteAttributeString("lenUnit", "mm");
            xmlWri.WriteElementString("h", h.ToString());
            xmlWri.WriteElementString("b", b.ToString());
            xmlWri.WriteElementString("t", t.ToString());
            xmlWri.WriteElementString("a", a.ToString());
            xmlWri.WriteElementString("se", se.ToString());
            // I1 is emitted only for code 1, the same case in which the form enables its entry
            // box.
            if (code == 1)
            {
                xmlWri.WriteElementString("I1", I1.ToString());
            }
            xmlWri.WriteEndElement();
            //写xml文件的主根节点
            xmlWri.WriteEndElement();
            //将内存流写入到Xml中
            xmlWri.Flush();
            // Flush pushes the writer's buffered output into the stream, and the rewind lets
            // ReadToEnd start at the first byte; without either step the string would be empty or
            // incomplete.
            mem.Position = 0;
            //声明一个读流
            StreamReader sream = new StreamReader(mem);
            // StreamReader detects the UTF-8 byte order mark by default, so the returned string
            // begins at the XML declaration.
            xmlString = sream.ReadToEnd();
            mem.Close();
            return xmlString;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so any field whose element or attribute
        /// is absent keeps the default zero.
        /// </summary>
        public wbeamData(String xmlData)  //读xml文件
        {
            XmlReader xmlRead = XmlReader.Create(new StringReader(xmlData));
            // Matches elements by name at any depth, so a second element with the same name, such
            // as another "h", overwrites the first.
            while (xmlRead.Read())
            {
                if (xmlRead.NodeType == XmlNodeType.Element) //判断节点是不是元素
                {
                    switch (xmlRead.Name)
                    {
                        case "C型墙梁":
                            // A missing Code attribute reads as null, which fails the comparison
                            // and gives code 1.
                            if (xmlRead["Code"] == "冷弯薄壁型钢结构技术规范")
                            {
                                code = 0;
                            }
                            else
                            {
                                code = 1;
                            }
                            if (xmlRead["Double"] == "是")
                            {
                                BB = 1;
                            }
                            else
                            {
                                BB = 0;
                            }
                            break;
                        // Subtracts the one-based offset added by xmlData. A missing mat_No makes
                        // Convert.ToInt32(null) return 0, which gives sMat -1 and leaves the
                        // material combo box unselected.
                        case "材料信息": sMat = Convert.ToInt32(xmlRead["mat_No"]) - 1;
                            break;
                        // ReadString returns the element's text content, for example "6" for Span
                        // from a default record.
                        case "Span": L = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "W_Dis": S = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Dead_L": p0 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_F": p3 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "Wind_Z": p4 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "h": h = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "b": b = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "t": t = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "a": a = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "se": se = Convert.ToDouble(xmlRead.ReadString());
                            break;
                        case "I1": I1 = Convert.ToDouble(xmlRead.ReadString());
                            break;
                    }
                }
            }
        }
    }
}
