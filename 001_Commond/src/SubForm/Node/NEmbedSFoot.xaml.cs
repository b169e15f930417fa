/*
 * Holds the input form for an embedded H-steel concrete column-foot case. The form edits an
 * SSfootData object, runs the calculation and shows the report, and saves cases to or loads them
 * from a case library. When the window loads, it names the current project entity and fills the
 * case grid. It then starts a helper thread that dispatches Load back onto the UI thread. Load
 * wires the library buttons, loads local cases on a BackgroundWorker and shows the default values.
 * The save and calculate handlers copy the controls into cur_SSfootData through SaveCurData and
 * serialize it with xmlData. Loading a saved case parses its XML through the string constructor of
 * SSfootData and then calls Display.
 */
using System;
using System.IO;
using Commond.UserContorl;
using System.Xml;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using Commond.Entity;
using System.ComponentModel;
using Commond.MajorClass;
namespace Commond.SubForm.Node
{
    public partial class NEmbedSFoot : Window
    {

        /// <summary>
        /// Created in Load, not in the constructor, so the local case list is fetched only after
        /// the window has loaded.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Case-type key passed to every DataOperate call, and also shown as the initial case name
        /// by Load.
        /// </summary>
        private static string sType = "SSfoot";
        DataOperate dop = new DataOperate();

        /// <summary>
        /// Replaced entirely when a saved case is loaded, and overwritten field by field from the
        /// controls by SaveCurData.
        /// </summary>
        public SSfootData cur_SSfootData = new SSfootData();//算例数据
        /// <summary>
        /// Stays empty until a calculation succeeds, and llbBook_Click passes whatever it holds at
        /// that moment.
        /// </summary>
        private string result = "";//输出结果
        
        /// <summary>
        /// Right margin of 20 applied to the case grid in Load.
        /// </summary>
        Thickness thicknessS = new Thickness(0, 0, 20, 0);
        public NEmbedSFoot()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 使用本地算例库
        /// </summary>
        private void btnLocal_Click(object sender, RoutedEventArgs e)
        {
            // Both library buttons pass the same controls and sType, so only the DataOperate
            // method called differs between them.
            dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        /// <summary>
        /// 使用网络算例库
        /// </summary>
        private void btnNet_Click(object sender, RoutedEventArgs e)
        {
            dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
        }
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, as BackgroundWorker.DoWork does, while the UI thread
            // stays free.
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by a left press anywhere on its surface that does not
            // handle the press itself.
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {


            // The project entity is shared through AppContext, so this name and type apply to
            // whatever reads it next.
            AppContext.CurrentproEntity.Name = "型钢混凝土埋入式柱脚";
            // Parses the name of CalEnum.Node back into the enum and stores its underlying
            // integer.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // With no saved cases the grid is hidden rather than shown empty.
            if (dgSaveData.Items.Count <= 0)
            {
                dgSaveData.Visibility = Visibility.Hidden;
            }

            // The thread is kept in AppContext.tt so that Load can end it.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();
        }
        private void Start1()
        {
            // Invoke blocks the helper thread until Load has run on the UI thread at Background
            // priority, after higher-priority UI work.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                     new AppContext.DoTask(Load));
        }

        private void Load()
        {
            dgSaveData.Margin = thicknessS;

            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            this.backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // The completed handler is empty, so nothing on this form reacts when the list has
            // finished loading.
            this.backgroundWorker1.RunWorkerAsync();
            btnNet.Click += new RoutedEventHandler(btnNet_Click);
            btnLocal.Click += new RoutedEventHandler(btnLocal_Click);

            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
            // Passing sType makes the initial case name "SSfoot" and shows the constructor
            // defaults of cur_SSfootData.
            Display(sType);
            // Ends the helper thread from Window_Loaded, whose only job was this dispatch.
            AppContext.tt.Abort();
        }
        /// <summary>
        /// Writes every field of cur_SSfootData into its control, and str into the case-name box.
        /// It is the inverse of SaveCurData.
        /// </summary>
        protected void Display(string str)
        {
            ucDiffsetName.tbNumber.Text = str;
            uctbSectionHeight.tbNumber.Text = Convert.ToString(cur_SSfootData.h);
            uctbPlateThick.tbNumber.Text = Convert.ToString(cur_SSfootData.t);
            uctbFlangeWeight.tbNumber.Text = Convert.ToString(cur_SSfootData.yb);
            uctbFlangeThick.tbNumber.Text = Convert.ToString(cur_SSfootData.yt);
            uctBinnerArcRadius.tbNumber.Text = Convert.ToString(cur_SSfootData.r);
            uctbRz.tbNumber.Text = Convert.ToString(cur_SSfootData.rzz);
            uctbQz.tbNumber.Text = Convert.ToString(cur_SSfootData.qzz);
            uctbDir.tbNumber.Text = Convert.ToString(cur_SSfootData.gr);
            uctbGap.tbNumber.Text = Convert.ToString(cur_SSfootData.gd);
            uctbFloorHeight.tbNumber.Text = Convert.ToString(cur_SSfootData.cg);
            uctbBurialDepth.tbNumber.Text = Convert.ToString(cur_SSfootData.ms);
            uctBtruncatedCylinderW.tbNumber.Text = Convert.ToString(cur_SSfootData.zb);
            uctBtruncatedCylinderH.tbNumber.Text = Convert.ToString(cur_SSfootData.zh);
            // cl and hd are zero-based combo indices, so 0 selects the first material or grade.
            cbHSteelMaterial.SelectedIndex = cur_SSfootData.cl ;
            cbSupConcreteLevel.SelectedIndex = cur_SSfootData.hd;

        }
        /// <summary>
        /// 保存算例
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // If any field fails to parse, nothing is saved. Fields parsed before the failing one
            // are already written into cur_SSfootData.
            try
            {
                SaveCurData();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }
            string xmlstr = cur_SSfootData.xmlData();
            dop.SaveGouJian( xmlstr,sType, ucDiffsetName.tbNumber.Text,dgSaveData,this);
        }
        /// <summary>
        /// 载入算例
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            // Any click that is not on a hyperlink with a URI makes the cast or the property
            // access throw, so the handler returns silently.
            try
            {
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "")
                { }
            }
            catch (Exception)
            { return; }
            try
            {
                // With no selected cell, indexing throws and the catch below shows the tip.
                CommondEntity newEntity = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (newEntity != null)
                {
                    string sLinkUrl = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // Only when ClickEvent returns true is the stored case reloaded into the form.
                    if (dop.ClickEvent(dgSaveData, sLinkUrl, sType, newEntity, rtbResult))
                    {
                        CalculateData msg = AppContext.GetListX(newEntity.ID);
                        // The stored contents are XML written by xmlData, parsed back by the
                        // string constructor.
                        cur_SSfootData = new SSfootData(msg.Conetnts);
                        // The entity name, not sType, goes into the case-name box.
                        Display(newEntity.Name);
                    }
                }
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("算例数据有误!");
                return;
            }
        }

        /// <summary>
        /// 截面计算
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                 SaveCurData();
                // The check box asks for the detailed report, so the brief flag is its negation.
                bool FR_detailed = !cbDetail.IsChecked.Value;
                NodeNEmbedSFoot SCal = new NodeNEmbedSFoot();
                // Works from the XML of the case, the same string that a save would store.
                result = SCal.calResult(cur_SSfootData.xmlData(), FR_detailed);
                FlowDocument fd = usua.res_doc.textcon(result,rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = fd;
                // Read-only after each calculation so the report cannot be edited in place.
                rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// 保存当前数据
        /// </summary>
        protected void SaveCurData()
        {
            // The counts rzz and qzz must be whole numbers; "3.5" there makes Convert throw. The
            // calculate handler catches this and shows a tip.
            cur_SSfootData.h = Convert.ToDouble(uctbSectionHeight.tbNumber.Text); 
            cur_SSfootData.t = Convert.ToDouble(uctbPlateThick.tbNumber.Text);
            cur_SSfootData.yb =  Convert.ToDouble(uctbFlangeWeight.tbNumber.Text);
            cur_SSfootData.yt =  Convert.ToDouble(uctbFlangeThick.tbNumber.Text);
            cur_SSfootData.r =  Convert.ToDouble(uctBinnerArcRadius.tbNumber.Text);
            cur_SSfootData.rzz =  Convert.ToInt16(uctbRz.tbNumber.Text);
            cur_SSfootData.qzz =  Convert.ToInt16(uctbQz.tbNumber.Text);
            cur_SSfootData.gr =  Convert.ToDouble(uctbDir.tbNumber.Text);
            cur_SSfootData.gd =  Convert.ToDouble(uctbGap.tbNumber.Text);
            cur_SSfootData.cg =  Convert.ToDouble(uctbFloorHeight.tbNumber.Text);
            cur_SSfootData.ms =  Convert.ToDouble(uctbBurialDepth.tbNumber.Text);
            cur_SSfootData.zb =  Convert.ToDouble(uctBtruncatedCylinderW.tbNumber.Text);
            cur_SSfootData.zh =  Convert.ToDouble(uctBtruncatedCylinderH.tbNumber.Text);
            // Stores combo indices as they stand. xmlData adds 1 when it writes them as mat_No.
            cur_SSfootData.cl = cbHSteelMaterial.SelectedIndex;
            cur_SSfootData.hd = cbSupConcreteLevel.SelectedIndex;
        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Serializes cur_SSfootData as last saved or calculated, not the current text of the
            // controls.
            string xmlstr = dop.SaveGouJian(cur_SSfootData.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), ucDiffsetName.tbNumber.Text.Trim(), xmlstr, sType);
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // Only constructs the browser window with the case title; no reference is kept.
            CommondWebBrowser commondWeb = new CommondWebBrowser("型钢混凝土埋入式柱脚");
        }
    }

    /// <summary>
    /// Plain input record for one column-foot case, convertible to and from the XML that the
    /// library and the calculation use.
    /// </summary>
    public class SSfootData
    {  
        public Double h; //截面高度
        public Double t;   //腹板厚度
        public Double yb;//翼板宽度
        public Double yt; //翼板厚度
        public Double r;   //翼板与腹板间内弧半径
        public Double gr;   //箍筋直径
        public Double gd;//箍筋间距
        public Double cg;   //柱脚高度
        public Double ms;   //埋入深度
        public Double zb; //下混凝土宽度
        public Double zh; //下混凝土高度
        public int rzz;//箍筋肢数
        public int qzz;//加劲肋肢数 

        /// <summary>
        /// Zero-based, matching the combo box index. In XML it is stored as mat_No = cl + 1.
        /// </summary>
        public int cl;  //钢材等级
        public int hd;  //砼等级

        /// <summary>
        /// Defaults shown by a new form. For example, cg = 3 is written as L_H "3000".
        /// </summary>
        public SSfootData()
        {
            h = 400; //截面高度
            t = 8;   //腹板厚度
            yb =250;//翼板宽度
            yt = 12; //翼板厚度
            r =20;   //翼板与腹板间内弧半径

            rzz =2;//箍筋肢数 2
            qzz =2;//加劲肋肢数 2
            gr = 8;   //箍筋直径
            gd =100;//箍筋间距

            
            cg = 3;   //柱脚高度
            ms = 1;   //埋入深度
            zb =450; //下混凝土宽度
            zh =450; //下混凝土高度
            
            cl =0;  //钢材等级
            hd =0;  //砼等级
        }

        /// <summary>
        /// Builds the XML string in memory with a root element, column, section and stirrup groups.
        /// Lengths use mm, and cg and ms are scaled up by 1000.
        /// </summary>
        public string xmlData()
        {
            //将算例生成XML 串 以便保存入库和计算
            string strXML = null; 
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.Encoding = System.Text.Encoding.UTF8;
            MemoryStream mst = new System.IO.MemoryStream();
            XmlWriter writer = XmlWriter.Create(mst, setting);

            // Material objects are looked up by the one-based number, used here only to write
            // their name and grade as text.
            Commond.MajorClass.steelStruc.matF matF = new Commond.MajorClass.steelStruc.matF(cl + 1);
            Commond.MajorClass.matClass matClassF = new Commond.MajorClass.matClass(hd + 1);

            writer.WriteStartElement("H型钢柱脚");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteStartElement("柱信息");
            // Example: cg = 3 and ms = 1 give L_H "3000" and Depth "1000". The constructor divides
            // them back to 3 and 1.
            writer.WriteAttributeString("L_H", (this.cg * 1000).ToString());
            writer.WriteAttributeString("Depth", (this.ms * 1000).ToString());
            // Example: hd = 0 is written as mat_No "1", and reading subtracts 1 to restore 0.
            writer.WriteAttributeString("mat_No", (this.hd + 1) + "");
            writer.WriteElementString("mat_Grade", matClassF.Mat_grade);
            writer.WriteElementString("B_C", this.zb.ToString());
            writer.WriteElementString("H_C", this.zh.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("H型钢截面信息");
            writer.WriteAttributeString("mat_No", (this.cl + 1) + "");
            writer.WriteElementString("mat_Name", matF.Mat_name);
            writer.WriteElementString("H", this.h + "");
            writer.WriteElementString("T", this.t + "");
            writer.WriteElementString("Yb", this.yb + "");
            writer.WriteElementString("Yt", this.yt + "");
            writer.WriteElementString("R", this.r + "");
            writer.WriteEndElement();
            writer.WriteStartElement("箍筋信息");
            // rzz is written as s_Count and qzz as m_Count. The reader also accepts the
            // capitalized names S_Count and M_Count.
            writer.WriteElementString("s_Count", this.rzz + "");
            writer.WriteElementString("m_Count", this.qzz + "");
            writer.WriteElementString("Dis", this.gd + "");
            writer.WriteElementString("D_sb", this.gr + "");                        
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Flush pushes buffered output into the stream, and rewinding to 0 lets ReadToEnd
            // return the whole document rather than nothing.
            writer.Flush();
            mst.Position = 0;

            StreamReader sr = new System.IO.StreamReader(mst);
            strXML = sr.ReadToEnd();
            mst.Close();
            return strXML;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so any field whose element or attribute
        /// is missing stays 0 rather than taking its default.
        /// </summary>
        public SSfootData(string xmlDat)
        {         
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlDat));
            while (xmlReader.Read())//从字符串中读取.
            {
                //如果该节点是元素
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case "柱信息":                            
                            // Attributes are read when the start tag is reached. Converting a
                            // missing attribute's null gives 0.
                            this.cg = Convert.ToDouble(xmlReader["L_H"]) / 1000;
                            this.ms = Convert.ToDouble(xmlReader["Depth"]) /1000;
                            // A missing mat_No gives 0 - 1, so hd becomes -1.
                            this.hd = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                            break;
                        case "H型钢截面信息":
                            this.cl = Convert.ToInt32(xmlReader["mat_No"]) - 1;
                            break;
                        // ReadString returns the text content of the current element and advances
                        // past it.
                        case "B_C":
                            this.zb = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "H_C":
                            this.zh = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "H":
                            this.h = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "T":
                            this.t = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Yb":
                            this.yb = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Yt":
                            this.yt = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "R":
                            this.r = Convert.ToDouble(xmlReader.ReadString());
                            break;                       
                        case "S_Count":
                        case "s_Count":
                            this.rzz = Convert.ToInt32(xmlReader.ReadString());
                            break;
                        case "M_Count":
                        case "m_Count":
                            this.qzz = Convert.ToInt32(xmlReader.ReadString());
                            break;
                        case "Dis":
                            this.gd = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "D_sb":
                            this.gr = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        // mat_Grade, mat_Name and the root element are skipped. The materials are
                        // restored only through their mat_No numbers.
                        default:
                            break;
                    }           
                }
            }
        }
    }
}
