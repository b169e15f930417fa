/*
 * Collects the inputs for an equivalent uniform load calculation on a cantilever slab, checks
 * them, turns them into XML and shows the computed text report. The window edits one XbbData
 * instance. Display copies it into the input boxes, and SaveCurData checks the boxes and copies
 * them back. xmlData then produces the XML that the calculator, the local save and the report all
 * take. Saved cases listed in dgSaveData are rebuilt from their XML by the XbbData string
 * constructor, and the event handlers are wired in Load, which runs on the UI thread after the
 * window has loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using Commond.MajorClass.Other;
using System.Threading;
using Commond.Entity;
namespace Commond.SubForm.Other
{
    /// <summary>
    /// OCantileverEUniformlyLoad.xaml 的交互逻辑
    /// </summary>
    public partial class OCantileverEUniformlyLoad : Window
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Record type key passed to every DataOperate and AppContext call, so saved cases of this
        /// calculation are filed and listed under it; Display also puts it into the case-name box
        /// as the initial name.
        /// </summary>
        static string sType = "xbb";
        #region 窗口加载初始化
        DataOperate dop = new DataOperate();
        /// <summary>
        /// Current inputs; lengths lx and ly are held in millimetres, while the span and width
        /// boxes show metres.
        /// </summary>
        public XbbData xbData = new XbbData();
       
        /// <summary>
        /// Text of the last calculation; it stays empty until btnSetionCal succeeds, and the report
        /// button passes it on as it is.
        /// </summary>
        string result = "";
        /// <summary>
        /// Set by SaveCurData; callers read it only after that call has returned normally.
        /// </summary>
        private bool curDataValid;
        public OCantileverEUniformlyLoad()
        {
            InitializeComponent();
           
        }
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both list buttons pass the same controls and type key to DataOperate, which decides
            // what the grid shows.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);            
        }
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
            
        }
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            dop.LoadLocalData(dgSaveData, sType, this);           
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }
        Thickness thicknessS = new Thickness(19, 0, 22, 0);
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name ="悬臂板等效均布荷载";
            // Type receives the integer value of CalEnum.Othe, reached by parsing the member's own
            // name back.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Othe.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData());
            // The grid of saved cases is hidden when nothing was loaded into it.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is queued from a separate thread onto the dispatcher at Background priority, so
            // the wiring and the first Display run on the UI thread after pending higher-priority
            // work.
            AppContext.tt = new Thread(new ThreadStart(Start1));
            AppContext.tt.Start();
        }
        private void Start1()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new AppContext.DoTask(Load));
        }
        private void Load()
        {
            dgSaveData.Margin = thicknessS;
            // The worker fills dgSaveData with local records through DataOperate.LoadLocalData;
            // its completion handler does nothing.
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Display runs before the check box and combo box handlers are attached, so it sets
            // the enabled states itself instead of relying on them.
            Display(sType);
            cbbAdjacentLoad.Click += new RoutedEventHandler(cbbAdjacentLoad_Click);
            cbbLoadPosition.Click += new RoutedEventHandler(cbbLoadPosition_Click);
            cbbLoad.SelectionChanged += new SelectionChangedEventHandler(cbbLoad_SelectionChanged);
            // The helper thread that queued this method is aborted once setup has finished.
            AppContext.tt.Abort();
        }
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            // lx and ly are in millimetres, and dividing by 1000 shows metres: the default lx 1000
            // appears as 1.
            uctbStraddle.tbNumber.Text = Convert.ToString((xbData.lx / 1000));
            uctbNoseWidth.tbNumber.Text = Convert.ToString(xbData.ly / 1000);
            uctbBoardThickness.tbNumber.Text = Convert.ToString(xbData.h);
            uctbBtx.tbNumber.Text = Convert.ToString(xbData.btx);
            uctbBty.tbNumber.Text =Convert.ToString(xbData.bty);
            uctbDx.tbNumber.Text =Convert.ToString(xbData.dx);
            uctbDy.tbNumber.Text=Convert.ToString( xbData.dy);
            uctbLoadSpace.tbNumber.Text=Convert.ToString(xbData.e);
            uctbCLayerTh.tbNumber.Text =Convert.ToString(xbData.s);
            uctbFocusLoad.tbNumber.Text =Convert.ToString(xbData.pn);
            uctbAvgLoad.tbNumber.Text = Convert.ToString(xbData.pq);
            // pnq 0 is a concentrated load (pn box enabled) and any other index a uniform area
            // load (pq box enabled), the same rule cbbLoad_SelectionChanged applies.
            cbbLoad.SelectedIndex = xbData.pnq;
            if (cbbLoad.SelectedIndex == 0)
            {
                uctbFocusLoad.IsEnabled = true;
                uctbAvgLoad.IsEnabled = false;
            }
            else
            {
                uctbFocusLoad.IsEnabled = false;
                uctbAvgLoad.IsEnabled = true;
            }
            // bl 1 means the worst-case load position, where dx and dy are unused and their boxes
            // are disabled; xl 1 turns on the adjacent-load spacing e.
            if (xbData.bl == 1)
            {
                cbbLoadPosition.IsChecked = true;
                uctbDx.IsEnabled = false;
                uctbDy.IsEnabled = false;
            }
            else
            {
                cbbLoadPosition.IsChecked = false;
                uctbDx.IsEnabled = true;
                uctbDy.IsEnabled = true;
            }
            if (xbData.xl == 1)
            {
                cbbAdjacentLoad.IsChecked = true;
                uctbLoadSpace.IsEnabled = true;
            }
            else
            {
                cbbAdjacentLoad.IsChecked = false;
                uctbLoadSpace.IsEnabled = false;
            }
            
        }
        #endregion
        #region 设计计算
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A rule breach makes SaveCurData show its own message and leave curDataValid
                // false; a non-numeric box throws instead and lands in the catch below.
                SaveCurData();
                if (!curDataValid)
                    return;
                Boolean XMLData;
                // The box asks for the detailed process, so the brief flag passed on is its inverse.
                XMLData = !cbDetail.IsChecked.Value;
                Other_xbb jcxdc = new Other_xbb();
                // The calculator takes the XML form of xbData, not the fields, so a value that
                // xmlData does not write is not seen by it.
                result = jcxdc.calResult(xbData.xmlData(), XMLData);
                FlowDocument document;
                // The raw result text is turned into a FlowDocument for rtbResult, which is then
                // made read-only.
                document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = document;
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }

        }
        protected void SaveCurData()
        {
            curDataValid = false;
          // Load widths are in mm and the span and width boxes are in m, hence the multiplication
          // by 1000. With a span of 1 m, btx 1200 is rejected because 1200 > 1000.
          if (Convert.ToDouble(uctbBtx.tbNumber.Text) > Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000||Convert.ToDouble(uctbBty.tbNumber.Text) > Convert.ToDouble(uctbNoseWidth.tbNumber.Text)*1000)
             {
                 MessageLanguage.XWShowTips("荷载作用面宽度不能大于相应方向的板宽！");
                  return;
             }
            // The distance checks apply only to a custom position; with the worst-case position,
            // dx and dy are ignored.
            if ((bool)!cbbLoadPosition.IsChecked)
            {
                // dx is limited to half the span. With a 1 m span, dx may be at most 500 mm, so
                // 600 is rejected and the distance to the other support is asked for instead.
                if (Convert.ToDouble(uctbDx.tbNumber.Text) > Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000 / 2)
                {
                    MessageLanguage.XWShowTips("dx值不应超过板跨的一半，应该填距离另一支座边的距离！");
                    return;
                }
                if (Convert.ToDouble(uctbDy.tbNumber.Text) > Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000 / 2)
                {
                    MessageLanguage.XWShowTips("dy值不应超过板宽的一半，应该填距离另一边的距离！！");
                    return;
                }
                // The load area must stay inside the slab. With btx 200, dx must be at least 100;
                // the defaults dx 500 and dy 1500 with widths of 200 pass every check.
                if (Convert.ToDouble(uctbDx.tbNumber.Text) < Convert.ToDouble(uctbBtx.tbNumber.Text)/2||Convert.ToDouble(uctbDy.tbNumber.Text)<Convert.ToDouble(uctbBty.tbNumber.Text)/2)
                {
                    MessageLanguage.XWShowTips("荷载作用面中心到边的距离不应小于相应作用面宽度的一半！");
                    return;
                }
            }
            
            // The flag turns true before the fields are copied, so a conversion failure below
            // reaches the caller as an exception rather than as a false flag.
            curDataValid = true;
            // Span and width go from metres back to millimetres; every other value is stored as
            // typed.
            xbData.lx = Convert.ToDouble(uctbStraddle.tbNumber.Text) * 1000;
            xbData.ly = Convert.ToDouble(uctbNoseWidth.tbNumber.Text) * 1000;
            xbData.h =Convert.ToDouble(uctbBoardThickness.tbNumber.Text);
            xbData.btx = Convert.ToDouble(uctbBtx.tbNumber.Text);
            xbData.bty =Convert.ToDouble(uctbBty.tbNumber.Text);
            xbData.dx = Convert.ToDouble(uctbDx.tbNumber.Text);
            xbData.dy = Convert.ToDouble(uctbDy.tbNumber.Text);
            xbData.s = Convert.ToDouble(uctbCLayerTh.tbNumber.Text);
            xbData.e = Convert.ToDouble(uctbLoadSpace.tbNumber.Text);
            xbData.pnq = cbbLoad.SelectedIndex;
            // Both load values are stored whatever the load type; xmlData picks one of them by
            // pnq.
            xbData.pn = Convert.ToDouble(uctbFocusLoad.tbNumber.Text);
            xbData.pq = Convert.ToDouble(uctbAvgLoad.tbNumber.Text);
            if ((bool)cbbAdjacentLoad.IsChecked)
            {
                xbData.xl = 1;
            }
            else
            {
                xbData.xl = 0;
            }
            if ((bool)cbbLoadPosition.IsChecked)
            {
                xbData.bl = 1;
            }
            else
            {
                xbData.bl = 0;
            }

            
        }
        #endregion
        #region 保存本地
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
            // Rule breaches have already shown their own message, so nothing is saved and nothing
            // more is shown.
            if (!curDataValid)
                return;
            string myStr = xbData.xmlData();
            dop.SaveGouJian(myStr, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this); 
        }
        #endregion
         #region 数据表格事件
         private void dgSaveData_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 // Only clicks on a Hyperlink with a target go further; the cast throws for any
                 // other source, and the click is then ignored silently.
                 if (((Hyperlink)e.OriginalSource).NavigateUri == null)
                     return;
             }
             catch (Exception)
             {
                 return; 
             }
             
             
             try
             {
                 // The first selected cell gives the row; an empty selection throws and is
                 // reported as bad case data.
                 CommondEntity curLineRow = dgSaveData.SelectedCells[0].Item as CommondEntity;
                 if (curLineRow != null)
                 {
                     string linkSource = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                     // When ClickEvent returns true, the case's stored XML is fetched by ID,
                     // replaces xbData, and is shown under the row's name.
                     if (dop.ClickEvent(dgSaveData, linkSource, sType,curLineRow,rtbResult ))
                     {
                         CalculateData cDat= AppContext.GetListX(curLineRow.ID);
                         xbData =new XbbData(cDat.Conetnts);
                         Display(curLineRow.Name);
                     }
                 }
             }
             catch (Exception)
             {
                 MessageLanguage.XWShowTips("算例数据有误!");
             }
             
         }

         #endregion
        #region 打印报告书事件
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // The report uses the XML of xbData as last copied by SaveCurData, and result from the
            // last calculation, which is empty if none has run.
            string myStr = dop.SaveGouJian(xbData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), myStr, sType);           
        }
        #endregion
        #region 计算界面相关操作
        private void cbbLoad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the enabled load box in step with the load type, as Display does.
            if (cbbLoad.SelectedIndex == 0)
            {
                uctbFocusLoad.IsEnabled = true;
                uctbAvgLoad.IsEnabled = false;
            }
            else
            {
                uctbFocusLoad.IsEnabled = false;
                uctbAvgLoad.IsEnabled = true;
            }
            
        }
        private void cbbLoadPosition_Click(object sender, RoutedEventArgs e)
        {
            // A checked worst-case position means dx and dy are unused, so their boxes are locked.
            if ((bool)cbbLoadPosition.IsChecked)
            {
                uctbDx.IsEnabled = false;
                uctbDy.IsEnabled = false;
            }
            else
            {
                uctbDx.IsEnabled = true;
                uctbDy.IsEnabled = true;
            }
        }
        private void cbbAdjacentLoad_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)cbbAdjacentLoad.IsChecked)
            {
                // The spacing box is editable only while an adjacent load is included.
                uctbLoadSpace.IsEnabled = true;
            }
            else
            {
                uctbLoadSpace.IsEnabled = false;
            }
        }
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new CommondWebBrowser("悬臂板");
        }
        #endregion

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by pressing the left button anywhere on it.
            this.DragMove();
        }
    }
    #region 数据类设置
    /// <summary>
    /// Plain input record shared by the window and the XML writer and reader. Lengths are in mm, xl
    /// and bl are 0/1 flags, and pnq is the load combo index.
    /// </summary>
    public class XbbData
    {
        public double lx, ly, btx, bty, dx, dy, h, s, e;
        public double pn, pq;
        public int xl, bl, pnq;
        public XbbData()
        {
            // Defaults for a new case: a 1000 by 3000 mm slab, 100 thick, and a 200 by 200 mm
            // concentrated load of 5 at the worst-case position with no adjacent load.
            lx = 1000; ly = 3000; btx = 200; bty = 200; dx = 500; dy = 1500; h = 100; s = 50; xl = 0; bl = 1; e = 250; pnq = 0; pn = 5; pq = 0.5;
        }
        public string xmlData()
        {
            string strText = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            // The XML is written to a memory stream and read back as a string; Flush has to come
            // before the rewind, or buffered output is missing from the text.
            MemoryStream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream, settings);
            //创建根节点
            writer.WriteStartElement("悬臂板等效均布荷载");
            //添加节点
            if (bl == 1)
            {
                // Position and Next_load are stored as text labels on the root element, and the
                // string constructor maps them back only by exact match.
                writer.WriteAttributeString("Position", "最不利位置");
            }
            else
            {
                writer.WriteAttributeString("Position", "自定义");
            }
            if (xl == 1)
            {
                writer.WriteAttributeString("Next_load", "是");
            }
            else
            {
                writer.WriteAttributeString("Next_load", "否");
            }
            writer.WriteStartElement("单向板信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("Lx", lx.ToString());
            writer.WriteElementString("Ly", ly.ToString());
            writer.WriteElementString("T", h.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("荷载信息");
            if (pnq == 0)
            {
                writer.WriteAttributeString("Type", "集中荷载");
            }
            else
            {
                writer.WriteAttributeString("Type", "均布面荷载");
            }
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("forceUnit", "N");
            if (pnq == 0)
            {
                // Only the value matching the load type is written, so the other one is lost on a
                // round trip. pn 5 becomes N 5000 and pq 0.5 becomes q 0.0005.
                writer.WriteElementString("N", (pn * 1000).ToString());
            }
            else
            {
                writer.WriteElementString("q", (pq / 1000).ToString());
            }
            writer.WriteElementString("btx", btx.ToString());
            writer.WriteElementString("bty", bty.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("荷载位置信息");
            writer.WriteAttributeString("lenUnit", "mm");
            // dx and dy are written only for a custom position (bl 0), while s is always written.
            if (bl == 0)
            {
                writer.WriteElementString("dx", dx.ToString());
                writer.WriteElementString("dy", dy.ToString());
            }
            writer.WriteElementString("s", s.ToString());
            writer.WriteEndElement();
            // The adjacent-load element carrying spacing e exists only when xl is 1.
            if (xl == 1)
            {
                writer.WriteStartElement("相邻荷载信息");
                writer.WriteAttributeString("lenUnit", "mm");
                writer.WriteElementString("e", e.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Flush();
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            strText = reader.ReadToEnd();
            stream.Close();
            return strText;
        }
        public XbbData(string xmlDat)
        {
            // Parses XML made by xmlData. This constructor does not run the parameterless one, so
            // any value whose element is absent stays 0, such as pq after a concentrated-load case
            // or dx and dy after a worst-case one.
            XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {

                    // Elements are matched by name alone, wherever they sit, and unknown names are
                    // skipped; ReadString takes the element's text content.
                    switch (reader.Name)
                    {
                        case "悬臂板等效均布荷载":
                            // Any Position other than the worst-case label, including a missing
                            // attribute, gives bl 0; Next_load and Type fall back the same way.
                            if (reader["Position"] == "最不利位置")
                            {
                                bl = 1;
                            }
                            else
                            {
                                bl = 0;
                            }
                            if (reader["Next_load"] == "是")
                            {
                                xl = 1;
                            }
                            else
                            {
                                xl = 0;
                            }
                            break;
                        case "荷载信息":
                            if (reader["Type"] == "集中荷载")
                            {
                                pnq = 0;
                            }
                            else
                            {
                                pnq = 1;
                            }
                            break;
                        case "T":
                            h = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Lx":
                            lx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "Ly":
                            ly = Convert.ToDouble(reader.ReadString());
                            break;
                        case "N":
                            // Undoes the scaling applied on writing: N 5000 gives pn 5, and q
                            // 0.0005 gives pq 0.5.
                            pn = Convert.ToDouble(reader.ReadString()) / 1000;
                            break;
                        case "q":
                            pq = Convert.ToDouble(reader.ReadString()) * 1000;
                            break;
                        case "btx":
                            btx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "bty":
                            bty = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dx":
                            dx = Convert.ToDouble(reader.ReadString());
                            break;
                        case "dy":
                            dy = Convert.ToDouble(reader.ReadString());
                            break;
                        case "s":
                            s = Convert.ToDouble(reader.ReadString());
                            break;
                        case "e":
                            e = Convert.ToDouble(reader.ReadString());
                            break;

                    }
                }
            }
        }

    }
    #endregion
}
