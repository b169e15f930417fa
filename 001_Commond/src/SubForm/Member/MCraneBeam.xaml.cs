/*
 * Edits one crane beam case held in cur_dcl. Display copies the case into the form, and
 * save_cur_Data copies the inputs back; it must run before anything that serializes the case with
 * xmlData. The bracing combo picks one of four groups (indices 1 to 4 map to bd, td, abd and atd),
 * and only that group's inputs are written back. Section boxes share the popup ucstb: focusing one
 * records it in Mtb, and a change on AppContext.db then fills that box and stores
 * AppContext.SectionData in the matching bracing slot. Crane data and the beam section come from
 * modal dialogs whose events write into cur_dcl, and saved cases are listed and reloaded through
 * DataOperate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Commond.MajorClass;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Commond.UserContorl;
using Commond.SubForm.Member;
using System.Windows.Threading;
using Commond.Entity;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MCraneBeam.xaml 的交互逻辑
    /// </summary>
    public partial class MCraneBeam : Window   //吊车梁
    {
        /// <summary>
        /// The case being edited; every handler reads or writes this object, and dgSaveData_Click
        /// replaces it with a loaded case, so anything holding the old object no longer matches the
        /// form.
        /// </summary>
        private dclData cur_dcl = new dclData();
        /// <summary>
        /// Shared helper that lists, saves and opens stored cases in dgSaveData.
        /// </summary>
        private DataOperate dop = new DataOperate();
        /// <summary>
        /// Case type of the crane beam in the case stores (also used by the 计算书 link).
        /// </summary>
        private static string sType = "dcl";
        /// <summary>
        /// Left margin given to dgSaveData in the constructor.
        /// </summary>
        private System.Windows.Thickness thicknessS = new System.Windows.Thickness(18, 0, 0, 0);
        /// <summary>
        /// Drives the delayed hide of the section popup ucstb after its fade-out; see
        /// myEventHandler.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Text of the last calculation, kept so llbBook_Click can pass it on; empty until
        /// btnSetionCal_Click gets a result.
        /// </summary>
        private string result = "";
        /// <summary>
        /// The section box that last got focus; db_PropertyChanged writes the picked name into it
        /// and uses its Name to choose the slot, so it is null until a section box is focused.
        /// </summary>
        TextBox Mtb = null;
        UCTextboxNumber uctbTb;//引用
        /// <summary>
        /// While 1, the next LostFocus leaves the popup alone; myEventHandler sets it when focus
        /// has moved to a TextBox, and each GotFocus clears it.
        /// </summary>
        int flagX = 0;
        public MCraneBeam()
        {
            InitializeComponent();
            // Display runs before the SelectionChanged subscriptions below are in place, so
            // setting the combos here fires neither of them; Display therefore hides the
            // second-crane controls and calls the bracing handler itself.
            Display("crane1");
            // Raised while this window is open and cleared in Window_Closed.
            AppContext.IsMember = 1;
            dgSaveData.Margin = thicknessS;
            cbbMeddi.SelectionChanged += new SelectionChangedEventHandler(cbbMeddi_SelectionChanged);
            cbbDCN.SelectionChanged += new SelectionChangedEventHandler(cbbDCN_SelectionChanged);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);

        }

        private void Window_Closed(object sender, EventArgs e)
        {

            // Resets the shared state so a later window does not inherit this window's member mode
            // or last picked section.
            AppContext.IsMember = 0;
            AppContext.SectionData = null;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Moves the window with the mouse while the left button is held.
            this.DragMove();
        }
        /// <summary>
        /// 界面数据显示
        /// </summary>
        protected void Display(string name)
        {
            // The name box gets the given case name: "crane1" from the constructor, or the stored
            // name from dgSaveData_Click.
            ucDiffsetName.tbNumber.Text = name;
            uctbH.tbNumber.Text = Convert.ToString(cur_dcl.L);
            uctbSPower.tbNumber.Text = Convert.ToString(cur_dcl.adM);
            uCTextboxNumber1.tbNumber.Text = Convert.ToString(cur_dcl.adV);
            // mat is one-based once saved; a new case (mat 0) shows Q235.
            cbbType.SelectedIndex = Math.Max(cur_dcl.mat - 1, 0);
            // The crane-count combo shows n minus one, so n 1 selects the first entry and n 2 the
            // second.
            cbbDCN.SelectedIndex = (cur_dcl.n) - 1;
            // sys is kept as the combo index itself: 0 shows no bracing group, 1 to 4 show the bd,
            // td, abd and atd groups.
            cbbMeddi.SelectedIndex = (cur_dcl.sys);
            // Only the first entry hides the second crane's button and name box here; after
            // construction, cbbDCN_SelectionChanged also runs when the index changes and handles
            // the other entries.
            if (cbbDCN.SelectedIndex == 0)
            {
                this.button1.Visibility = Visibility.Collapsed;
                this.textBox2.Visibility = Visibility.Collapsed;
            }

            // Shows the group box and sketch of the bracing type (none for a new case).
            cbbMeddi_SelectionChanged(null, null);
            textBox1.Text = cur_dcl.cData1 == null ? "" : cur_dcl.cData1.Crane_Name;
            textBox2.Text = cur_dcl.cData2 == null ? "" : cur_dcl.cData2.Crane_Name;
            // The section label is cleared first and refilled below only when the case has a beam
            // section.
            gridSectionName.Text = "";
            if (cur_dcl.cSec != null)
            {
                // Reuses the dialog result handler to format the stored section into the label,
                // e.g. 600x8x300x14x250x12.
                mcs_TEventHandler(this, new MCraneSec.TransferOprationEventArgs { craneSecD = cur_dcl.cSec });
            }

            // A bracing group without data shows "0" in every input, so save_cur_Data can convert
            // any group that the user leaves untouched; a reopened case shows its own data.
            uCTextboxNumber20.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.B);
            uCTextboxNumber21.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.T);
            uCTextboxNumber16.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.S);
            uCTextboxNumber17.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.c);
            uCTextboxNumber18.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.v_M);
            uCTextboxNumber19.tbNumber.Text = cur_dcl.bd == null ? "0" : Convert.ToString(cur_dcl.bd.h_M);
            textBox12.Text = cur_dcl.bd == null ? "" : SecName(cur_dcl.bd.be_sec);

            uCTextboxNumber12.tbNumber.Text = cur_dcl.td == null ? "0" : Convert.ToString(cur_dcl.td.S);
            uCTextboxNumber13.tbNumber.Text = cur_dcl.td == null ? "0" : Convert.ToString(cur_dcl.td.f_M);
            uCTextboxNumber14.tbNumber.Text = cur_dcl.td == null ? "0" : Convert.ToString(cur_dcl.td.v_M);
            uCTextboxNumber15.tbNumber.Text = cur_dcl.td == null ? "0" : Convert.ToString(cur_dcl.td.h_M);
            textBox9.Text = cur_dcl.td == null ? "" : SecName(cur_dcl.td.be_sec);
            textBox11.Text = cur_dcl.td == null ? "" : SecName(cur_dcl.td.f_sec);


            uCTextboxNumber2.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.H);
            uCTextboxNumber9.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.B);
            uCTextboxNumber10.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.T);
            uCTextboxNumber3.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.S);
            uCTextboxNumber11.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.c);
            uCTextboxNumber4.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.v_M);
            uCTextboxNumber5.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.hu_M);
            uCTextboxNumber6.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.hd_M);
            uCTextboxNumber7.tbNumber.Text = cur_dcl.abd == null ? "0" : Convert.ToString(cur_dcl.abd.m_M);
            textBox6.Text = cur_dcl.abd == null ? "" : SecName(cur_dcl.abd.u_sec);
            textBox7.Text = cur_dcl.abd == null ? "" : SecName(cur_dcl.abd.m_sec);
            textBox8.Text = cur_dcl.abd == null ? "" : SecName(cur_dcl.abd.d_sec);
            textBox10.Text = cur_dcl.abd == null ? "" : SecName(cur_dcl.abd.z_sec);

            
            uctbTYSlantingSum.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.H);
            uctbTYCenterD.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.S);
            uctbTYSpaceing.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.f_M);
            uctbTYLong.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.v_M);
            uctbTYLevelN.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.m_M);
            uctbTYSlantingN.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.hu_M);
            uctbTYShear.tbNumber.Text = cur_dcl.atd == null ? "0" : Convert.ToString(cur_dcl.atd.hd_M);
            tbTXLevelSection.Text = cur_dcl.atd == null ? "" : SecName(cur_dcl.atd.u_sec);
            tbTXSlantingSection.Text = cur_dcl.atd == null ? "" : SecName(cur_dcl.atd.m_sec);
            textBox3.Text = cur_dcl.atd == null ? "" : SecName(cur_dcl.atd.d_sec);
            textBox4.Text = cur_dcl.atd == null ? "" : SecName(cur_dcl.atd.f_sec);
            textBox5.Text = cur_dcl.atd == null ? "" : SecName(cur_dcl.atd.z_sec);
        }

        /// <summary>
        /// Name shown in a bracing section box: the section's name, or nothing when none is picked.
        /// </summary>
        static string SecName(Commond.MajorClass.section.SecData sec)
        {
            return sec == null ? "" : sec.OriData.Sec_Name;
        }
        /// <summary>
        /// 保存当前界面数据
        /// </summary>
        protected void save_cur_Data()
        {
            if (uctbH.tbNumber.Text != null)
            {
                cur_dcl.L = Convert.ToDouble(uctbH.tbNumber.Text);
            }
            if (uctbSPower.tbNumber.Text != null)
            {
                cur_dcl.adM = Convert.ToDouble(uctbSPower.tbNumber.Text);
            }
            if (uCTextboxNumber1.tbNumber.Text != null)
            {
                cur_dcl.adV = Convert.ToDouble(uCTextboxNumber1.tbNumber.Text);
            }
            // mat and n go back one-based and sys stays zero-based; e.g. material index 1 is
            // stored as mat 2, which Display turns back into index 1.
            cur_dcl.mat = Convert.ToInt32(cbbType.SelectedIndex) + 1;
            cur_dcl.n = Convert.ToInt32(cbbDCN.SelectedIndex + 1);
            cur_dcl.sys = Convert.ToInt32(cbbMeddi.SelectedIndex);

            // Only the group for the chosen bracing type is created or updated; the other groups
            // keep whatever they held, including objects made by a section pick or loaded with a
            // case.
            if (cur_dcl.sys == 1)
            {
                if (cur_dcl.bd == null)
                {
                    cur_dcl.bd = new beData();
                }
                // The section slots such as be_sec are not touched here; only db_PropertyChanged
                // sets them.
                cur_dcl.bd.B = Convert.ToDouble(uCTextboxNumber20.tbNumber.Text);
                cur_dcl.bd.T = Convert.ToDouble(uCTextboxNumber21.tbNumber.Text);
                cur_dcl.bd.S = Convert.ToDouble(uCTextboxNumber16.tbNumber.Text);
              
                cur_dcl.bd.c = Convert.ToDouble(uCTextboxNumber17.tbNumber.Text);
                cur_dcl.bd.v_M = Convert.ToDouble(uCTextboxNumber18.tbNumber.Text);
                cur_dcl.bd.h_M = Convert.ToDouble(uCTextboxNumber19.tbNumber.Text);
             


            }
            if (cur_dcl.sys == 2)
            {
                if (cur_dcl.td == null)
                {
                    cur_dcl.td = new tuData();
                }
                cur_dcl.td.S = Convert.ToDouble(uCTextboxNumber12.tbNumber.Text);
                cur_dcl.td.f_M = Convert.ToDouble(uCTextboxNumber13.tbNumber.Text);
                cur_dcl.td.v_M = Convert.ToDouble(uCTextboxNumber14.tbNumber.Text);
                cur_dcl.td.h_M = Convert.ToDouble(uCTextboxNumber15.tbNumber.Text);
               
                
            }
            if (cur_dcl.sys == 3)
            {
                if (cur_dcl.abd == null)
                {
                    cur_dcl.abd = new as_beData();
                }
                cur_dcl.abd.H = Convert.ToDouble(uCTextboxNumber2.tbNumber.Text);
                cur_dcl.abd.B = Convert.ToDouble(uCTextboxNumber9.tbNumber.Text);
                cur_dcl.abd.T = Convert.ToDouble(uCTextboxNumber10.tbNumber.Text);

                cur_dcl.abd.S = Convert.ToDouble(uCTextboxNumber3.tbNumber.Text);
                cur_dcl.abd.c = Convert.ToDouble(uCTextboxNumber11.tbNumber.Text);
                cur_dcl.abd.v_M = Convert.ToDouble(uCTextboxNumber4.tbNumber.Text);

                cur_dcl.abd.hu_M = Convert.ToDouble(uCTextboxNumber5.tbNumber.Text);
                cur_dcl.abd.hd_M = Convert.ToDouble(uCTextboxNumber6.tbNumber.Text);
                cur_dcl.abd.m_M = Convert.ToDouble(uCTextboxNumber7.tbNumber.Text);
               
            }

            if (cur_dcl.sys == 4)
            {
                if (cur_dcl.atd == null)
                {
                    cur_dcl.atd = new as_tuData();
                }
                cur_dcl.atd.H = Convert.ToDouble(uctbTYSlantingSum.tbNumber.Text);
                cur_dcl.atd.S = Convert.ToDouble(uctbTYCenterD.tbNumber.Text);
                cur_dcl.atd.f_M = Convert.ToDouble(uctbTYSpaceing.tbNumber.Text);

                cur_dcl.atd.v_M = Convert.ToDouble(uctbTYLong.tbNumber.Text);
                cur_dcl.atd.m_M = Convert.ToDouble(uctbTYLevelN.tbNumber.Text);
                cur_dcl.atd.hu_M = Convert.ToDouble(uctbTYSlantingN.tbNumber.Text);

                cur_dcl.atd.hd_M = Convert.ToDouble(uctbTYShear.tbNumber.Text);
               
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The shared current-item details and a fresh DataBind are set up before the saved
            // cases are listed; the PropertyChanged subscription is how a section chosen in the
            // popup reaches this window.
            AppContext.CurrentproEntity.Name = "框架柱";
            // Parsing the name of CalEnum.Node back into the enum yields that same member, whose
            // integer value becomes the type.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Node.ToString()));
            AppContext.db = new DataBind("",1);
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            dop.LoadLocalData(dgSaveData, sType, this);
        }
        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            // Relies on Mtb having been set by gridSectionName1_GotFocus; a change before any
            // section box was focused finds Mtb null and throws here.
            Mtb.Text = AppContext.db.Name;

            // All four bracing groups are created on any pick, so the slot assignment below never
            // meets null, whichever group the box belongs to.
            if (cur_dcl.bd == null)
            {
                cur_dcl.bd = new beData();
            }
            if (cur_dcl.td == null)
            {
                cur_dcl.td = new tuData();
            }
            if (cur_dcl.abd == null)
            {
                cur_dcl.abd = new as_beData();
            }
            if (cur_dcl.atd == null)
            {
                cur_dcl.atd = new as_tuData();
            }
            // The focused box's Name picks the slot: e.g. textBox6 stores the section as abd.u_sec
            // and tbTXLevelSection as atd.u_sec; a box not listed here only gets its text.
            if (Mtb.Name == "textBox6")
            {
                cur_dcl.abd.u_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox8")
            {
                cur_dcl.abd.d_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox7")
            {
                cur_dcl.abd.m_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox10")
            {
                cur_dcl.abd.z_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox12")
            {
                cur_dcl.bd.be_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox9")
            {
                cur_dcl.td.be_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox11")
            {
                cur_dcl.td.f_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "tbTXLevelSection")
            {
                cur_dcl.atd.u_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox3")
            {
                cur_dcl.atd.d_sec = AppContext.SectionData;
            }

            if (Mtb.Name == "tbTXSlantingSection")
            {
                cur_dcl.atd.m_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox4")
            {
                cur_dcl.atd.f_sec = AppContext.SectionData;
            }
            if (Mtb.Name == "textBox5")
            {
                cur_dcl.atd.z_sec = AppContext.SectionData;
            }
        }



        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // save_cur_Data must run first because calResult reads the serialized cur_dcl, not
                // the form.
                save_cur_Data();

                // A checked 详细计算过程 box asks for the detailed report (is_simple false).
                bool detailVisiable = !cbDetail.IsChecked.Value;
                FlowDocument c;
                Commond.MajorClass.Member_dcl mdcl = new Member_dcl();
                string res = mdcl.calResult(cur_dcl.xmlData(),detailVisiable);
                this.result = res;
                // The report text becomes a FlowDocument for rtbResult, while result keeps the raw
                // text for llbBook_Click.
                c = usua.res_doc.textcon(this.result, this.rtbResult);
                rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                rtbResult.Document = c;
                this.rtbResult.IsReadOnly = true;
            }
            catch (Exception)
            {
                // A failure in reading inputs, calculating or rendering ends here with the same
                // message.
                MessageLanguage.XWShowError("请输入正确的数据！");
            }
        }
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入正确的数据！");
                return;
            }
            // A failed read returns above, so SaveGouJian only runs after every input converted;
            // the case is stored under the name typed in ucDiffsetName.
            dop.SaveGouJian(cur_dcl.xmlData(), sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
        }

        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks that do not come from a hyperlink with a NavigateUri are ignored.
                if (((Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "") { }
            }
            catch (Exception) { return; }
            try
            {
                // SelectedCells[0] throws when no row is selected, and the catch below then shows
                // the case-data message.
                CommondEntity dd = dgSaveData.SelectedCells[0].Item as CommondEntity;
                if (dd != null)
                {
                    string typeName = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
                    // ClickEvent gets the link's target text, and the stored case is reloaded into
                    // the form only when it returns true.
                    if (dop.ClickEvent(dgSaveData, typeName, sType, dd, rtbResult))
                    {
                        CalculateData vv = AppContext.GetListX(dd.ID);
                        // The stored contents replace cur_dcl as a whole, then Display refreshes
                        // every control; the combo handlers are attached by now, so changed
                        // indices also fire them.
                        cur_dcl = new dclData(vv.Conetnts);
                        Display(dd.Name);
                    }
                }
            }
            catch (Exception) { MessageLanguage.XWShowTips("算例数据有误!"); }
        }
        /// <summary>
        /// 截面名称获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridSectionName1_GotFocus(object sender, RoutedEventArgs e)
        {

            // Fade-in from transparent to opaque over one second.
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0;
            animation.To = 1;
            animation.Duration = TimeSpan.FromSeconds(1);
            TextBox currentTb = sender as TextBox;
            if (currentTb == null)
            {
               
                return;
            }
            // Remembered so db_PropertyChanged knows which box and slot receive the picked
            // section; flagX is cleared so the next LostFocus fades the popup again.
            Mtb = currentTb;
            flagX = 0;
            // The popup's top margin follows the row of the focused box: 450, 487, 518, 552 or
            // 588; a box in none of these lists keeps the previous position.
            if(currentTb.Name=="textBox12"||currentTb.Name=="tbTXLevelSection"||currentTb.Name=="textBox6"||currentTb.Name=="textBox9")
            {
                ucstb.Margin = new Thickness(126, 450, 0, 0);
            }
            if(currentTb.Name=="textBox11"||currentTb.Name=="textBox7"||currentTb.Name=="tbTXSlantingSection")
            {
                ucstb.Margin = new Thickness(126, 487, 0, 0);
            }
            if(currentTb.Name=="textBox8"||currentTb.Name=="textBox3")
            {
                ucstb.Margin = new Thickness(126, 518, 0, 0);
            }
            if(currentTb.Name=="textBox10"||currentTb.Name=="textBox4")
            {
                ucstb.Margin = new Thickness(126, 552, 0, 0);
            }
            if(currentTb.Name=="textBox5")
            {
                ucstb.Margin = new Thickness(126, 588, 0, 0);
            }
            ucstb.Visibility = Visibility.Visible;
            ucstb.BeginAnimation(Window.OpacityProperty, animation);
        }
        /// <summary>
        /// 截面名称失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridSectionName1_LostFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 1;
            animation.To = 0;
            animation.Duration = TimeSpan.FromSeconds(1);
            // While flagX is 1 the popup is left as it is and no timer is started.
            if (flagX == 1)
            {
                return;
            }
            // Fades out over one second, then the timer collapses the popup after 1000 ms so the
            // invisible popup no longer takes up layout space.
            ucstb.BeginAnimation(Window.OpacityProperty, animation);
            this.timer.Interval = TimeSpan.FromMilliseconds(1000);
            this.timer.Tick += myEventHandler;
            this.timer.Start();
        }

        private void myEventHandler(object obj, EventArgs Args)
        {
            if (flagX == 1)
            {
                return;
            }
            // The tick collapses the popup and stops the timer, so it runs once per start.
            ucstb.Visibility = Visibility.Collapsed;
            timer.Stop();
            // If focus has landed on a TextBox, flagX becomes 1 so the following LostFocus skips
            // the fade; a GotFocus on a section box clears it again.
            if (Keyboard.FocusedElement is TextBox)
            {
                flagX = 1;
            }
        }

        private void btnS_Click(object sender, RoutedEventArgs e)
        {
            // Modal dialog for the first crane; its choice reaches cur_dcl through
            // mccd_TEventHandler.
            MCraneCarData mccd = new MCraneCarData();
            mccd.TEventHandler += new MCraneCarData.TransferEventHandler(mccd_TEventHandler);
            mccd.ShowDialog();
        }

        void mccd_TEventHandler(object sender, MCraneCarData.TransferOprationEventArgs e)
        {
            // The dialog's result overwrites cData1 even when null, and in that case the name box
            // keeps its old text.
            cur_dcl.cData1 = e.infoD;
            if (cur_dcl.cData1 != null)
            {
                this.textBox1.Text = cur_dcl.cData1.Crane_Name;
            }

        }

        private void btnX_Click(object sender, RoutedEventArgs e)
        {
            // Both checks read cur_dcl before this click's save_cur_Data: n is the value set by
            // cbbDCN_SelectionChanged or the last save, and L is the last saved or loaded length.
            if (cur_dcl.cData1 == null || (cur_dcl.n == 2 && cur_dcl.cData2 == null))
            {
                Commond.MessageLanguage.XWShowTips("没有吊车信息!");
                return;
            }
            if (cur_dcl.L <= 0)
            {
                Commond.MessageLanguage.XWShowTips("吊车梁长度必须大于零!");
                return;
            }
            try
            {
                save_cur_Data();
            }
            catch (Exception)
            {
                MessageLanguage.XWShowError("请输入正确的数据！");
                return;
            }
            if (cur_dcl.cSec == null)
            {
                cur_dcl.cSec = new craneSecData();
            }
            // setsec fills cSec with a proposed section from the current data, so the object is
            // created first when missing.
            cur_dcl.setsec();//设置截面数据
            // The steel grade goes zero-based (0 to 3 for Q235 to Q420), as MCraneSec adds 1 for matF;
            // the dialog starts from the section setsec has just proposed.
            MCraneSec mcs = new MCraneSec(cur_dcl.mat - 1, cur_dcl.cSec);
            mcs.TEventHandler += new MCraneSec.TransferEventHandler(mcs_TEventHandler);
            // The section chosen in the dialog comes back through mcs_TEventHandler.
            mcs.ShowDialog();
        }

        void mcs_TEventHandler(object sender, MCraneSec.TransferOprationEventArgs e)
        {
            // A null result clears cSec and leaves the label text as it was.
            cur_dcl.cSec = e.craneSecD;
            if (cur_dcl.cSec != null)
            {
                // Label format is H x Tw x B1 x Tf1 x B2 x Tf2, e.g. 600x8x300x14x250x12.
                this.gridSectionName.Text = cur_dcl.cSec.Sec_H.ToString() + "x" + cur_dcl.cSec.Sec_Tw.ToString()
                    + "x" + cur_dcl.cSec.Sec_B1.ToString() + "x" + cur_dcl.cSec.Sec_Tf1.ToString()
                    + "x" + cur_dcl.cSec.Sec_B2.ToString() + "x" + cur_dcl.cSec.Sec_Tf2.ToString();
            }
        }
        void mccd2_TEventHandler(object sender, MCraneCarData.TransferOprationEventArgs e)
        {
            cur_dcl.cData2 = e.infoD;
            // n is refreshed from the combo, so the name is shown only while the two-crane entry
            // (index 1) is selected.
            cur_dcl.n = Convert.ToInt32(cbbDCN.SelectedIndex + 1);
            if (cur_dcl.cData2 != null && cur_dcl.n == 2)
            {
                this.textBox2.Text = cur_dcl.cData2.Crane_Name;
            }

        }

        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            Commond.DataOperate dataOper = new DataOperate();
            // Serializes cur_dcl as it stands, without save_cur_Data, so the report gets the
            // values from the last save, calculation or load together with the last calculation
            // text.
            string respath = dataOper.SaveGouJian(cur_dcl.xmlData());
            AppContext.LlbBookClick(result, (this.label1.Content).ToString(), ucDiffsetName.tbNumber.Text.Trim(), respath, "dcl");
        }

        /// <summary>
        /// Wraps a path taken as a relative Uri, such as "./img/dcl1.gif" from
        /// cbbMeddi_SelectionChanged, in a BitmapImage.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage IsImage(string source)
        {
            //创建BitmapImage对象
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(source, UriKind.Relative));
            return bitmapImage;
        }
        private void cbbDCN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 1 means two cranes and sets n to 2; any other index sets n to the index
            // itself, e.g. 0 gives n 0, until save_cur_Data writes it as index plus one.
            if (cbbDCN.SelectedIndex == 1)
            {

                this.button1.Visibility = Visibility.Visible;
                this.textBox2.Visibility = Visibility.Visible;
                cur_dcl.n = Convert.ToInt32(cbbDCN.SelectedIndex + 1);

            }
            else
            {
                cur_dcl.n = Convert.ToInt32(cbbDCN.SelectedIndex);
                this.button1.Visibility = Visibility.Collapsed;
                this.textBox2.Visibility = Visibility.Collapsed;

            }
        }
        private void cbbMeddi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Everything is hidden first, so one group and its sketch show for indices 1 to 4 and
            // none for index 0 or no selection.
            groupBox3.Visibility = Visibility.Collapsed;
            groupBox2.Visibility = Visibility.Collapsed;
            groupBox1.Visibility = Visibility.Collapsed;
            gb.Visibility = Visibility.Collapsed;
            image1.Visibility = Visibility.Collapsed;
            int Meddi = cbbMeddi.SelectedIndex;
            if (cbbMeddi.SelectedIndex == 1)
            {
                this.image1.Visibility = Visibility.Visible;
                groupBox3.Visibility = Visibility.Visible;
                // Index 1 pairs groupBox3 with dcl1, 2 pairs groupBox2 with dcl2, 3 pairs
                // groupBox1 with dcl3 and 4 pairs gb with dcl4, the same inputs that save_cur_Data
                // reads into bd, td, abd and atd.
                image1.Source = IsImage("./img/dcl1.gif");
            }
            if (cbbMeddi.SelectedIndex == 2)
            {
                this.image1.Visibility = Visibility.Visible;
                groupBox2.Visibility = Visibility.Visible;
                image1.Source = IsImage("./img/dcl2.gif");
            }

            if (cbbMeddi.SelectedIndex == 3)
            {
                this.image1.Visibility = Visibility.Visible;
                groupBox1.Visibility = Visibility.Visible;
                image1.Source = IsImage("./img/dcl3.gif");
            }
            if (cbbMeddi.SelectedIndex == 4)
            {
                this.image1.Visibility = Visibility.Visible;
                gb.Visibility = Visibility.Visible;
                image1.Source = IsImage("./img/dcl4.gif");
            }

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Dialog for the second crane; its result goes to cData2 through mccd2_TEventHandler.
            MCraneCarData mccd2 = new MCraneCarData();
            mccd2.TEventHandler += new MCraneCarData.TransferEventHandler(mccd2_TEventHandler);
            mccd2.ShowDialog();
        }

        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            // The instance is created and not kept or shown here.
            CommondWebBrowser c = new CommondWebBrowser("压型板");
        }
    }
}
