/*
 * Edits, saves, reloads and calculates one column-foot case, whose working values live in a
 * prefootCData instance. Display copies that instance into the input controls and SaveCurData
 * copies the controls back, converting the two force boxes between kN on screen and N in the
 * model. Saving, calculating and the report link each serialize the instance with xmlData. Picking
 * a saved case rebuilds the instance from stored XML through the string constructor. On load, a
 * helper thread hands Load to the UI dispatcher, which starts a BackgroundWorker for the
 * saved-case list, wires the list buttons and shows the defaults.
 */
using Commond.Entity;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml;
using System.IO;
using Commond.UserContorl;
using static Commond.MajorClass.steelStruc;
using Commond.MajorClass;
using System.ComponentModel;
using System.Threading;

namespace Commond.SubForm.Node
{
    /// <summary>
    /// NCycloFootBend.xaml 的交互逻辑
    /// </summary>
    public partial class NCycloFootBend : Window
    {
        /// <summary>
        /// Type key passed to the DataOperate list, load, save and click calls. Load also puts it
        /// in the name box through Display before any saved case is picked.
        /// </summary>
        private static string sType="prefootC";
        DataOperate dop = new DataOperate();
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Left and right margin applied to the saved-case grid once Load runs.
        /// </summary>
        private Thickness thicknessS = new Thickness(22, 0, 20, 0);
        public NCycloFootBend()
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
            // Runs off the UI thread, started by Load; it asks DataOperate to load the saved data
            // for sType into the grid.
            dop.LoadLocalData(dgSaveData, sType, this);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Single working model of the form: Display reads it into the controls, SaveCurData writes
        /// the controls back into it, and a picked saved case replaces it. It starts with the
        /// parameterless constructor's defaults.
        /// </summary>
        public prefootCData cur_tenfootCData = new prefootCData();
        // 页面初始化事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 计算类型为节点  CalEnum 为枚举
            AppContext.CurrentproEntity.Name = "圆形底板压弯柱脚";
            // Parsing CalEnum.Node's own name gives back the same member, so this stores that
            // member's numeric value as the project type.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            // First grid fill; if it yields no rows, the grid is hidden.
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }
            //启动线程查询数据  
            AppContext.tt = new Thread(new ThreadStart(Start1));
            // Start1 runs on this helper thread and only forwards Load to the dispatcher, because
            // Load touches controls.
            AppContext.tt.Start();
        }

        private void Start1()
        {
            // Invoke blocks the helper thread until Load has run on the UI thread at Background
            // priority, which queues it behind pending input and rendering work.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;
 
            //开启一个线程去 加载数据库中保存的构件列表
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // DoWork runs on a pool thread; the completed handler is empty, so nothing happens on
            // the UI side when loading ends.
            backgroundWorker1.RunWorkerAsync();

            btnNet.Click += new RoutedEventHandler(btnNet_Click);

            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
            //加载友情链接
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Shows the default model values and puts the type key in the name box.
            Display(sType);
            AppContext.tt.Abort();
        }
        #region 数据显示与保存
        //数据显示
        protected void Display(string str)
        {
            // The passed string goes into the name box: Load passes the type key and a list click
            // passes the saved case's name.
            ucDiffsetName.tbNumber.Text = str;
            uctbFloorLongL.tbNumber.Text = Convert.ToString(cur_tenfootCData.L);
            // The model keeps N and V in newtons and the boxes show kilonewtons. The default N of
            // 400000 shows as 400, and SaveCurData multiplies by 1000 again.
            uctbReactionN.tbNumber.Text = Convert.ToString(cur_tenfootCData.N / 1000);
            uctbEccentricity.tbNumber.Text = Convert.ToString(cur_tenfootCData.e);
            uctbAndShearKN.tbNumber.Text = Convert.ToString(cur_tenfootCData.V / 1000);
            // Combo indices are copied as they are; the 0-based indices become 1-based numbers
            // only inside xmlData.
            cbSupOrder.SelectedIndex = cur_tenfootCData.sMat;
            cbSupConcreteOrder.SelectedIndex = cur_tenfootCData.cMat;
            cbOrder.SelectedIndex = cur_tenfootCData.bMat;
            cbdia.SelectedIndex = cur_tenfootCData.bD;
            cbBan.SelectedIndex = cur_tenfootCData.sT;
            uctbLa.tbNumber.Text = Convert.ToString(cur_tenfootCData.la);
            uctbDa.tbNumber.Text = Convert.ToString(cur_tenfootCData.Da);
            // The box shows the bolt count, as the XML's Count does; nt holds that count less two.
            cbNumberT.tbNumber.Text = Convert.ToString(cur_tenfootCData.nt + 2);
            uctbMargins.tbNumber.Text = Convert.ToString(cur_tenfootCData.Lt);
            uctbAa.tbNumber.Text = Convert.ToString(cur_tenfootCData.aa);
            uctbBb.tbNumber.Text = Convert.ToString(cur_tenfootCData.bb);
            // Only plate types 1 and 2 use the b dimension, the same types for which xmlData
            // writes the b attribute.
            if (cur_tenfootCData.sT == 1 || cur_tenfootCData.sT == 2)
            {
                uctbBb.IsEnabled = true;
            }
            else
            {
                uctbBb.IsEnabled = false;
            }
            //默认加载计算详图
            IsCbBending();
        }
        //保存方法
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert throws on non-numeric text. Fields assigned before the failing box keep
                // their new values, but nothing is saved.
                SaveCurData();
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string str = cur_tenfootCData.xmlData();
            // The name box text becomes the saved case's name.
            dop.SaveGouJian(str, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }
        //单击数据列表
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a click whose source is a Hyperlink with a URI gets past this point. Any
                // other click in the grid throws a cast or null error here and returns silently.
                string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
            }
            catch (Exception ex)
            {
              
                return;
            }
            try
            {
                // SelectedCells[0] throws when no cell is selected, and the catch below reports
                // it.
                CommondEntity commondEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (commondEntity != null)
                {
                    // The link's URI string is the id handed to DataOperate.
                    string id = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored XML loaded. It replaces the
                    // model, and Display then overwrites any unsaved edits in the boxes.
                    if (dop.ClickEvent(dgSaveData, id, sType, commondEntity, rtbResult))
                    {
                        CalculateData calData = AppContext.GetListX(commondEntity.ID);
                        cur_tenfootCData = new prefootCData(calData.Conetnts);
                        Display(commondEntity.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
            }
        }
        #region 计算
        /***************计算与显示结果******************/
        string result = "";
        //计算方法
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveCurData();
                string Conetnts = cur_tenfootCData.xmlData();
                // The calculator receives the inverse of the detail box. Casting a null IsChecked
                // throws and ends in the tip below.
                bool cbc = !(bool)cbDetail.IsChecked;
                NodeCycloFootBend Fea1 = new NodeCycloFootBend();
                // Kept in result so the report link reuses the last successful calculation; a
                // failed calculation leaves the previous text in place.
                result = Fea1.calResult(Conetnts, cbc);
                // The returned text is turned into a FlowDocument for the result box, which is
                // then made read-only.
                FlowDocument rtd1 = usua.res_doc.textcon(result, rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = rtd1;
                rtbResult.IsReadOnly = true;
            }
            catch(Exception ex)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
        #endregion
        //Saves the current data to cur_tenfootCData
        protected void SaveCurData()
        {
            // Each box is parsed with Convert's current-culture rules in this order, and the first
            // bad box stops the rest.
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
            // ToInt16 throws OverflowException for text beyond the Int16 range; a box showing 4
            // stores nt as 2.
            cur_tenfootCData.nt = Convert.ToInt16(cbNumberT.tbNumber.Text) - 2;
            cur_tenfootCData.Lt = Convert.ToDouble(uctbMargins.tbNumber.Text);
            cur_tenfootCData.aa = Convert.ToDouble(uctbAa.tbNumber.Text);
            cur_tenfootCData.bb = Convert.ToDouble(uctbBb.tbNumber.Text);
        }
        #endregion

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes the model as it now stands, so edits made in the boxes since the last
            // save, calculation or case load are left out. result is the last calculation's text,
            // or empty if none has run.
            string vatTemp1 = dop.SaveGouJian(cur_tenfootCData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), vatTemp1, sType);
            
        }
        /// <summary>
        /// Indices 0 and 1 each have their own drawing. Every other index, including 2 to 4 and -1
        /// when nothing is selected, gets the third image.
        /// </summary>
        private void IsCbBending()
        {
            BitmapImage bit;
            if (cbBan.SelectedIndex == 0)
            {
                bit = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot2(1).GIF", UriKind.Relative));
            }
            else if (cbBan.SelectedIndex == 1)
            {
                bit = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot2(2).GIF", UriKind.Relative));
            }
            else
            {
                bit = new BitmapImage(new Uri("/Commond;component/SubForm/Node/img/foot2(3).GIF", UriKind.Relative));
            }
            imgPicture.Source = bit;
        }

        private void cbBan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before uctbBb has been
            // created, so the handler waits until it exists.
            if (uctbBb == null)
            {
                return;
            }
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
            // The window object is not stored anywhere, so whatever it does happens in its
            // constructor.
            CommondWebBrowser h = new CommondWebBrowser("圆形底板压弯柱脚");
        }
    }
    /// <summary>
    /// Plain data for one case, with a default constructor, an XML writer and an XML-reading
    /// constructor. These must stay in step: every element and attribute the reader looks for is
    /// named exactly as xmlData writes it.
    /// </summary>
    public class prefootCData
    {
        /// <summary>
        /// Lengths are in millimetres and the forces N and V are in newtons, as the lenUnit and
        /// forceUnit attributes written by xmlData state.
        /// </summary>
        public double L, N, e, V, la, Da, Lt, aa, bb;
        public int sMat, cMat, bMat, bD, sT, nt;
        //用的是数组的下标
        //sMat        钢材类型0~16
        //cMat        混凝土级别0~8
        //bMat        锚栓级别0~5
        //bD          选取锚栓直径0~14
        //nt          要螺栓个数0~2

        public prefootCData()            //null值 构造
        {
            // Defaults shown when the window opens. nt of 2 writes a Count of 4, and sT of 0
            // disables the b box and leaves b out of the XML.
            L = 400;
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
            nt = 2;
            Lt = 50;
            aa = 150;
            bb = 150;
        }
        public  String xmlData()
        {
            String Conetnts = null;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;

            MemoryStream mstream = new MemoryStream();
            //全部写入内存第一次用mstream.ToArray()后，再写入的话，会从头开始写入
            XmlWriter writer = XmlWriter.Create(mstream, settings);
            
            // The stored indices are 0-based but these lookups take 1-based numbers, hence the +1;
            // with bD 6 the bolt lookup gets 7.
            matF sMat1 = new matF(sMat+1);
            matF bMat1 = new matF(bMat + 1);
            matClass bif=new matClass(cMat+1);
            // The bolt entry is built from the bolt material's name and the cMat lookup's grade,
            // so it depends on the two lookups above.
            anchor_bolt bolt=new anchor_bolt(bD+1,bMat1.Mat_name,bif.Mat_grade);
      
            //构造xml文件
            writer.WriteStartElement("圆形压弯柱脚");
            //写入柱脚
            writer.WriteStartElement("柱脚信息");
            writer.WriteAttributeString("Type", "钢材");
            writer.WriteAttributeString("mat_No", (sMat + 1).ToString());
            writer.WriteElementString("Name", sMat1.Mat_name);
            writer.WriteEndElement();

            //写入底板信息
            writer.WriteStartElement("底板信息");
            // An sT outside 0 to 4 writes no Type attribute, and the reader then leaves sT at 0.
            switch(sT)
            {
                case 0:
                    {
                        writer.WriteAttributeString("Type", "悬壁板");
                        break;
                    }
                case 1:
                    {
                        writer.WriteAttributeString("Type", "三边或两邻边支承");
                        break;
                    }
                case 2:
                    {
                        writer.WriteAttributeString("Type", "四边支承");
                        break;
                    }
                case 3:
                    {
                        writer.WriteAttributeString("Type", "圆形周边支承");
                        break;
                    }
                case 4: 
                {
                    writer.WriteAttributeString("Type", "两对边支承"); 
                    break; 
                }


            }

            writer.WriteAttributeString("a", aa.ToString());
            // b is written only for types 1 and 2, the same types for which the form enables its
            // box.
            if (sT == 1 || sT == 2 )
            {
                writer.WriteAttributeString("b", bb.ToString());
            }
            // This number comes from the lookup object; the reader turns it back into cMat by
            // subtracting one.
            writer.WriteAttributeString("mat_No", bif.Mat_no.ToString());
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("Grade", bif.Mat_grade);
            writer.WriteElementString("D_board", L.ToString());
            writer.WriteElementString("La", la.ToString());
            writer.WriteElementString("Da", Da.ToString());
            writer.WriteEndElement();

            //写入锚栓信息
            writer.WriteStartElement("锚栓信息");
            writer.WriteAttributeString("mat_No", (bMat + 1).ToString());
            // D_No is the bolt lookup's own number, and the reader subtracts one to get bD back.
            writer.WriteAttributeString("D_No", Convert.ToString(bolt.M_no));
            // mat_Name and D are not read back by the string constructor; the next xmlData call
            // derives them again from the indices.
            writer.WriteElementString("mat_Name", bMat1.Mat_name);
            writer.WriteElementString("D", Convert.ToString(bolt.d));
            writer.WriteElementString("Count", (nt + 2).ToString());
            writer.WriteElementString("Lt", Lt.ToString());
            writer.WriteEndElement();

            //写入荷载信息
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("forceUnit", "N");
            writer.WriteElementString("e", e.ToString());
            writer.WriteElementString("V", V.ToString());
            writer.WriteElementString("N", N.ToString());
            writer.WriteEndElement();

            //构造结束
            writer.WriteEndElement();
            writer.Flush();//将数据写入到内存流里
            // The stream is rewound after writing so StreamReader reads the whole document from
            // its start; without this, ReadToEnd would return nothing.
            mstream.Position = 0;
            StreamReader sr = new StreamReader(mstream);
            Conetnts = sr.ReadToEnd();
            mstream.Close();
            
            return Conetnts;
        }
        //读取
        public prefootCData(String xmlDat)
        {
            // Fields start at zero here, not at the defaults, so any value missing from the XML
            // stays 0.
            XmlReader xmld = XmlReader.Create(new StringReader(xmlDat));
            while (xmld.Read())
            {

                if (xmld.NodeType == XmlNodeType.Element)
                {
                    // Elements are matched by name alone, whatever their parent; Name, Grade,
                    // mat_Name and D fall through unmatched.
                    switch (xmld.Name)
                    {
                        case ("柱脚信息"):
                            {
                                // mat_No values are 1-based in the XML, so one is subtracted to
                                // restore the combo index.
                                sMat=(Convert.ToInt32(xmld["mat_No"]) - 1);
                                break;
                            }
                        case ("底板信息"):
                            {
                                switch(xmld["Type"])
                                {
                                    case "悬壁板":
                                        {
                                            sT=0;
                                            break; 
                                        }
                                    case "三边或两邻边支承":
                                        {
                                            sT=1; 
                                            break; 
                                        }
                                    case "四边支承" :
                                        { 
                                            sT=2; 
                                            break;
                                        }
                                    case "圆形周边支承":
                                        {
                                            sT = 3;
                                            break;
                                        }
                                    case "两对边支承" :
                                        { 
                                            sT=4; 
                                            break; 
                                        }
                                }

                                aa = Convert.ToDouble(xmld["a"]);
                                bb = Convert.ToDouble(xmld["b"]);
                                cMat=(Convert.ToInt32(xmld["mat_No"]) - 1);
                                break;
                            }
                        case ("La"):
                            {
                                // ReadString returns the element's text content and moves the
                                // reader past it.
                                la = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("Lt"):
                            {
                                Lt = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("Da"):
                            {
                                Da = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("D_board"):
                            {
                                L = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("锚栓信息"):
                            {
                                bMat=(Convert.ToInt32(xmld["mat_No"]) - 1);
                                bD = (Convert.ToInt32(xmld["D_No"]) - 1);
                                break;
                            }
                        case ("Count"):
                            {
                                nt = (Convert.ToInt32(xmld.ReadString()) - 2);
                                break;
                            }
                        
                        case ("V"):
                            {
                                V = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("e"):
                            {
                                e = Convert.ToDouble(xmld.ReadString());
                                break;
                            }
                        case ("N"):
                            {
                                N = Convert.ToDouble(xmld.ReadString());
                                break;
                            }

                    }
                }
            }
        }
    }
}
