/*
 * Implements the window for checking a steel member under combined axial force and bending,
 * possibly a lattice member with batten plates or lacing bars. Inputs live in the PcurSec model:
 * Load fills the text fields from a new model, LoadData shows and fills the lattice panels for the
 * chosen main section, and SaveCurData reads the fields back, rescaling units. Section choices
 * arrive through AppContext.db: focusing a section box records it in Mtb and shows a picker, and
 * db_PropertyChanged writes the picked name and AppContext.SectionData into the slot Mtb names. A
 * calculation runs PcurSec.MainCalc and renders its report document into rtbResult, which
 * cbDetail_Click and llbBook_Click later reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static Commond.MajorClass.Member;
using Commond.UserContorl;
using System.Windows.Threading;
using Commond.Entity;
using System.Windows.Media.Animation;
using System.Windows.Input;
namespace Commond.SubForm.Member
{
    /// <summary>
    /// MBendingCompressionMembers.xaml 的交互逻辑
    /// </summary>
    public partial class MBendingCompressionMembers : Window
    {
        Thickness thicknessS = new Thickness(18,0,0,0);
        /// <summary>
        /// Model for the member being edited; created on first Load and shared by every handler, so
        /// nothing may touch it before Load has run.
        /// </summary>
        prebenForceData PcurSec;
        /// <summary>
        /// Section text box that last got focus; db_PropertyChanged and myEventHandler decide by
        /// its Name where a picked section goes and which picker panel to hide.
        /// </summary>
        TextBox Mtb;
        public MBendingCompressionMembers()
        {
            InitializeComponent();
            // Sets the shared member flag on construction; Window_Closed puts it back to 0.
            AppContext.IsMember = 1;
            AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
        }

        /// <summary>
        /// Lets the window be dragged by pressing the left mouse button anywhere on it.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Resets the shared state this window set, so the next window does not start with this
            // member's section still selected.
            AppContext.IsMember = 0;
            AppContext.SectionData = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Tags the current project entity with this calculation's name and type before any
            // data is collected; btnSetionSave_Click sets the same two values again.
            AppContext.CurrentproEntity.Name = "拉弯压弯构件";
            // Parsing the enum's own name back gives CalEnum.Component itself, so the stored type
            // is that member's integer value.
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));

            // Each load makes a new binding object, and its PropertyChanged event is the route by
            // which a section chosen in a picker reaches this window.
            AppContext.db = new DataBind("", 1);
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
            // Binding the section-name grid to the same object shows the chosen name in the UI
            // while db_PropertyChanged copies it into the focused box.
            gridSectionName.DataContext = AppContext.db;

            // The worker thread only hands Load back to the UI dispatcher, so the field setup runs
            // after the window has finished loading rather than inside the Loaded event.
            AppContext.tt = new System.Threading.Thread(Start1);//实例化线程
            AppContext.tt.Start();  //线程开始工作
        }

        void Start1()
        {
            // Invoke blocks the worker until Load has run; Background priority puts Load behind
            // layout and rendering work already queued on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
        }

        private void Load()
       {
           // Stops the worker thread that queued this call once the UI thread is running Load.
           AppContext.tt.Abort();  //终止线程

           // Only the first call builds a model and fills the fields; a later call leaves the
           // user's entries as they are.
           if (PcurSec == null)
           {
               PcurSec = new prebenForceData();
               
               ucDiffsetName.tbNumber.Text = "拉弯压弯构件1";
               // The model keeps force in units 1000 times the shown ones and moments 1000000
               // times; a stored N of 250000 shows as 250, and SaveCurData multiplies back.
               uctbN.tbNumber.Text = Convert.ToString(PcurSec.N/1000.0);
               uctbMX.tbNumber.Text =Convert.ToString(PcurSec.Mx/1000000.0);
               uctbMY.tbNumber.Text = Convert.ToString(PcurSec.My/1000000.0);
               uctbArea.tbNumber.Text = Convert.ToString(PcurSec.A_r);
               uctbResistArea.tbNumber.Text = Convert.ToString(PcurSec.Wx_r);
               uctbAllowLong.tbNumber.Text = Convert.ToString(PcurSec.Llim);
               // Effective lengths and l1 are divided by 1000 for display, so a stored 6000 shows
               // as 6; SaveCurData multiplies by 1000.
               uctbXlong.tbNumber.Text=Convert.ToString(PcurSec.Lox/1000);
               uctbY.tbNumber.Text = Convert.ToString(PcurSec.Loy / 1000);
               uctbAxialSymmetry.tbNumber.Text=Convert.ToString(PcurSec.la_r);

               uctbBMX.tbNumber.Text = Convert.ToString(PcurSec.Bmx);
               uctbBTX.tbNumber.Text = Convert.ToString(PcurSec.Btx);
               uctbBMY.tbNumber.Text = Convert.ToString(PcurSec.Bmy);
               uctbBTY.tbNumber.Text = Convert.ToString(PcurSec.Bty);
               uctbAxle.tbNumber.Text = Convert.ToString(PcurSec.l1/1000);
               // The model's material number is 1-based and the combo index 0-based, so mat 1
               // selects the first entry; SaveCurData adds the 1 back.
               this.cbSupOrder.SelectedIndex = PcurSec.mat - 1;

               // With no main section yet chosen, LoadData hides the lattice panels and fills
               // their fields with defaults.
               this.LoadData();
           }
       }

        /// <summary>
        /// Runs when the binding object reports a change after a section is picked; it copies the
        /// name into Mtb and files AppContext.SectionData under the slot that Mtb's name selects.
        /// </summary>
        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Mtb.Text = AppContext.db.Name;

            // Choosing the main section replaces pSec and redraws the lattice panels, since the
            // section type decides which of them apply.
            if (Mtb.Name == "tbSection")
            {
                PcurSec.pSec = AppContext.SectionData;
                this.LoadData();
            }
            // Type codes above 200 are lattice sections, as is type 0 with a lattice type name (the
            // same test as LoadData), and only these carry batten or lacing sub-sections.
            string tn = Convert.ToString(PcurSec.pSec.OriData.Type_Name);
            // This test reads pSec, so it needs a main section to have been chosen before any
            // sub-section box is used.
            if (PcurSec.pSec.OriData.Sec_Type > 200 || (PcurSec.pSec.OriData.Sec_Type == 0 && (tn == "双肢格构式" || tn == "三肢格构式" || tn == "四肢格构式")))
            {
                // Batten plate sections for the X and Y directions go into the board data.
                if (Mtb.Name == "tbBXSection")
                    PcurSec.bd.x_sec = AppContext.SectionData;
                if (Mtb.Name == "tbBYSection")
                    PcurSec.bd.y_sec = AppContext.SectionData;

                if (Mtb.Name == "tbTXLevelSection")
                {
                    // The lacing-bar data is created on first use, since a lattice member may
                    // reach this point before LoadData has made it.
                    if (PcurSec.sp == null)
                    {
                        PcurSec.sp = new Commond.MajorClass.Member.stripData();
                    }
                    PcurSec.sp.h_sec = AppContext.SectionData;
                }
                if (Mtb.Name == "tbTXSlantingSection")
                {
                    if (PcurSec.sp == null)
                    {
                        PcurSec.sp = new stripData();
                    }
                    PcurSec.sp.s_sec = AppContext.SectionData;
                }
                if (Mtb.Name == "tbTYLevelSection")
                {
                    if (PcurSec.sp == null)
                    {
                        PcurSec.sp = new stripData();
                    }
                    PcurSec.sp.y_h_sec = AppContext.SectionData;
                }
                if (Mtb.Name == "tbTYSlantingSection")
                {
                    if (PcurSec.sp == null)
                    {
                        PcurSec.sp = new stripData();
                    }
                    PcurSec.sp.y_s_sec = AppContext.SectionData;
                }
            }
        }



       /// <summary>
       /// Sets which lattice panels are visible and fills their fields from the model; the main
       /// section's type code chooses between no panels, X-axis panels only, or X- and Y-axis
       /// panels, and useboard_strip chooses batten plates or lacing bars.
       /// </summary>
       public  void LoadData()
       {
         
               // Without a main section every lattice panel is hidden and its fields are reset, so
               // values from an earlier section are not left on screen.
               if (PcurSec.pSec == null)
               {
                   gridZBT.Visibility = Visibility.Hidden;
                   gridBXAxia.Visibility = Visibility.Hidden;
                   gridBYAxia.Visibility = Visibility.Hidden;
                   gridTXAxia.Visibility = Visibility.Hidden;
                   gridTYAxia.Visibility = Visibility.Hidden;

                     // Both lacing and batten angle fields default to 60 while every other lattice
                     // value starts at 0.
                     uctbTxAngle.tbNumber.Text="60";
                   uctbTXSlantingSum.tbNumber.Text="0";
                    uctbTXCenterD.tbNumber.Text="0";
                    uctbTXSpaceing.tbNumber.Text="0";
                    uctbTXLong.tbNumber.Text="0";
                    uctbTXLevelN.tbNumber.Text="0";
                    uctbTXSlantingN.tbNumber.Text="0";
                    uctbTXShear.tbNumber.Text="0";
                    uctbTYSlantingSum.tbNumber.Text="0";
                    uctbTYCenterD.tbNumber.Text="0";
                    uctbTYSpaceing.tbNumber.Text="0";
                    uctbTYLong.tbNumber.Text="0";
                    uctbTYLevelN.tbNumber.Text="0";
                    uctbTYSlantingN.tbNumber.Text="0";
                    uctbTYShear.tbNumber.Text="0";
                    uctbBxAngle.tbNumber.Text = "60";
                    uctbBXWidth.tbNumber.Text="0";
                   uctbBXBendingMoment.tbNumber.Text="0";
                   uctbBXThickness.tbNumber.Text="0";
                   uctbBXCenterD.tbNumber.Text="0";
                   uctbBXSpaceing.tbNumber.Text="0";
                   uctbBXLong.tbNumber.Text="0";
                   uctbBXShear.tbNumber.Text="0";
                   uctbBYWidth.tbNumber.Text="0";
                   uctbBYThickness.tbNumber.Text="0";
                   uctbBYBendingMoment.tbNumber.Text="0";
                   uctbBYCenterD.tbNumber.Text="0";
                   uctbBYSpaceing.tbNumber.Text="0";
                   uctbBYLong.tbNumber.Text="0";
                   uctbBYShear.tbNumber.Text="0";
               }
               else
               {
                   tbSection.Text = Convert.ToString(PcurSec.pSec.OriData.Sec_Name);
                   int tp = PcurSec.pSec.OriData.Sec_Type;
                   // Every panel is hidden first, so only the branch that matches the section type
                   // turns panels back on; a type outside both ranges ends with all of them
                   // hidden.
                   gridZBT.Visibility = Visibility.Hidden;
                   gridBXAxia.Visibility = Visibility.Hidden;
                   gridBYAxia.Visibility = Visibility.Hidden;
                   gridTXAxia.Visibility = Visibility.Hidden;
                   gridTYAxia.Visibility = Visibility.Hidden;

                   // Type codes 201 to 299, or type 0 carrying the two-limb lattice name, count as
                   // two-limb lattices; for example 250 lands here and 350 in the next branch,
                   // while 300 lands in neither.
                   if ((tp > 200 && tp < 300) || (tp == 0 && Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                   {
                       //缀板或缀条
                       gridZBT.Visibility = Visibility.Visible;
                       // A lattice section with no choice yet made defaults to batten plates (1);
                       // 2 stands for lacing bars, matching the two radio buttons.
                       if (PcurSec.useboard_strip == 0)
                       {
                           PcurSec.useboard_strip = 1;
                       }
                       if (PcurSec.useboard_strip == 1)
                       {
                           rbtB.IsChecked = true;
                           rbtT.IsChecked = false;

                           //缀板
                           gridBXAxia.Visibility = Visibility.Visible;
                           gridBYAxia.Visibility = Visibility.Hidden;
                           gridTXAxia.Visibility = Visibility.Hidden;
                           gridTYAxia.Visibility = Visibility.Hidden;
                           // Board data is created on demand so a newly chosen lattice section has
                           // values to show.
                           if (PcurSec.bd == null)
                           {
                               PcurSec.bd = new Commond.MajorClass.Member.boardData();
                           }
                           cbYOrder.SelectedIndex = PcurSec.bd.mat;
                           // The two-limb case hides the batten angle field and its label; the
                           // three- or four-limb branch shows them.
                           uctbBxAngle.Visibility = Visibility.Hidden;
                           label14.Visibility = Visibility.Hidden;
                           uctbBXWidth.tbNumber.Text = Convert.ToString(PcurSec.bd.b);
                           // Batten moment and shear use the same display scaling as the main
                           // forces: divided by 1000000 and 1000.
                           uctbBXBendingMoment.tbNumber.Text = Convert.ToString(PcurSec.bd.x_M / 1000000.0);
                           uctbBXThickness.tbNumber.Text = Convert.ToString(PcurSec.bd.t);
                           uctbBXCenterD.tbNumber.Text = Convert.ToString(PcurSec.bd.m_xs);
                           uctbBXSpaceing.tbNumber.Text = Convert.ToString(PcurSec.bd.lx);
                           uctbBXLong.tbNumber.Text = Convert.ToString(PcurSec.bd.x_aa);
                           uctbBXShear.tbNumber.Text = Convert.ToString(PcurSec.bd.x_V / 1000.0);
                           //截面信息
                           if (PcurSec.bd.x_sec != null)
                           {
                               // A batten sub-section name is written only when one has been
                               // chosen, leaving the text box as it is otherwise.
                               tbBXSection.Text = Convert.ToString(PcurSec.bd.x_sec.OriData.Sec_Name);
                           }

                       }
                       // The lacing-bar case for two limbs shows only the X-axis lacing panel.
                       if (PcurSec.useboard_strip == 2)
                       {
                           //缀条
                           rbtT.IsChecked = true;
                           rbtB.IsChecked = false;
                           gridBXAxia.Visibility = Visibility.Hidden;
                           gridBYAxia.Visibility = Visibility.Hidden;
                           gridTXAxia.Visibility = Visibility.Visible;
                           gridTYAxia.Visibility = Visibility.Hidden;
                           if (PcurSec.sp == null)
                           {
                               PcurSec.sp = new stripData();
                           }
                           cbYOrder.SelectedIndex = PcurSec.bd.mat;
                           label35.Visibility = Visibility.Hidden;
                           // The two-limb lacing case hides the angle field and its label, and
                           // SaveCurData still reads that field's text.
                           uctbTxAngle.Visibility = Visibility.Hidden;
                           uctbTXSlantingSum.tbNumber.Text = Convert.ToString(PcurSec.sp.A1x);
                           uctbTXCenterD.tbNumber.Text = Convert.ToString(PcurSec.sp.m_xs);
                           uctbTXSpaceing.tbNumber.Text = Convert.ToString(PcurSec.sp.lx);
                           uctbTXLong.tbNumber.Text = Convert.ToString(PcurSec.sp.l_h);
                           uctbTXLevelN.tbNumber.Text = Convert.ToString(PcurSec.sp.h_n);
                           uctbTXSlantingN.tbNumber.Text = Convert.ToString(PcurSec.sp.s_n);
                           // Lacing shear is shown in units divided by 1000, as for the main
                           // shear.
                           uctbTXShear.tbNumber.Text = Convert.ToString(PcurSec.sp.V / 1000.0);
                           //截面信息
                           if (PcurSec.sp.h_sec != null)
                           {
                               tbTXLevelSection.Text = Convert.ToString(PcurSec.sp.h_sec.OriData.Sec_Name);
                           }
                           if (PcurSec.sp.s_sec != null)
                           {
                               tbTXSlantingSection.Text = Convert.ToString(PcurSec.sp.s_sec.OriData.Sec_Name);
                           }
                       }
                   }
                   else if ((tp>300 && tp<500) || (tp == 0 && (Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                   {
                       //缀板或缀条
                       gridZBT.Visibility = Visibility.Visible;

                       // Type codes 301 to 499, or type 0 named as a three- or four-limb lattice,
                       // need both X and Y lattice panels.
                       if (PcurSec.useboard_strip == 0)
                       {
                           PcurSec.useboard_strip = 1;
                       }
                       if (PcurSec.useboard_strip == 1)
                       {
                           gridZBT.Visibility = Visibility.Visible;
                           rbtB.IsChecked = true;
                           rbtT.IsChecked = false;
                           //缀板
                           gridBXAxia.Visibility = Visibility.Visible;
                           // Unlike the two-limb case, batten data for both axes is shown.
                           gridBYAxia.Visibility = Visibility.Visible;
                           gridTXAxia.Visibility = Visibility.Hidden;
                           gridTYAxia.Visibility = Visibility.Hidden;

                           if (PcurSec.bd == null)
                           {
                               PcurSec.bd = new Commond.MajorClass.Member.boardData();
                           }
                           cbYOrder.SelectedIndex = PcurSec.bd.mat;
                           uctbBxAngle.Visibility = Visibility.Visible;
                           label14.Visibility = Visibility.Visible;
                           // The batten angle field is visible only for three- or four-limb
                           // sections.
                           uctbBxAngle.tbNumber.Text = Convert.ToString(PcurSec.bd.angel);
                           uctbBXWidth.tbNumber.Text =  Convert.ToString(PcurSec.bd.b);
                           uctbBXBendingMoment.tbNumber.Text = Convert.ToString(PcurSec.bd.x_M / 1000000.0);
                           uctbBXThickness.tbNumber.Text =  Convert.ToString(PcurSec.bd.t);
                           uctbBXCenterD.tbNumber.Text =  Convert.ToString(PcurSec.bd.m_xs);
                           uctbBXSpaceing.tbNumber.Text =  Convert.ToString(PcurSec.bd.lx);
                           uctbBXLong.tbNumber.Text =  Convert.ToString(PcurSec.bd.x_aa);
                           uctbBXShear.tbNumber.Text =  Convert.ToString(PcurSec.bd.x_V / 1000.0);
                           //截面信息
                           if (PcurSec.bd.x_sec != null)
                           {
                               tbBXSection.Text = Convert.ToString(PcurSec.bd.x_sec.OriData.Sec_Name);
                           }

                           // Y-direction batten fields use the y_ members of the same board data,
                           // scaled as on the X side.
                           uctbBYWidth.tbNumber.Text =  Convert.ToString(PcurSec.bd.y_b);
                           uctbBYThickness.tbNumber.Text = Convert.ToString(PcurSec.bd.y_t);
                           uctbBYBendingMoment.tbNumber.Text =Convert.ToString(PcurSec.bd.y_M / 1000000.0);
                           uctbBYCenterD.tbNumber.Text = Convert.ToString(PcurSec.bd.m_ys);
                           uctbBYSpaceing.tbNumber.Text = Convert.ToString(PcurSec.bd.ly);
                           uctbBYLong.tbNumber.Text = Convert.ToString(PcurSec.bd.y_aa);
                           uctbBYShear.tbNumber.Text = Convert.ToString(PcurSec.bd.y_V / 1000.0);
                           //截面信息
                           if (PcurSec.bd.y_sec != null)
                           {
                               tbBYSection.Text = Convert.ToString(PcurSec.bd.y_sec.OriData.Sec_Name);
                           }
                       }
                       if (PcurSec.useboard_strip == 2)
                       {
                           //缀条
                           rbtT.IsChecked = true;
                           rbtB.IsChecked = false;
                           gridBXAxia.Visibility = Visibility.Hidden;
                           gridBYAxia.Visibility = Visibility.Hidden;
                           gridTXAxia.Visibility = Visibility.Visible;
                           // Lacing for three or four limbs shows both the X and Y panels.
                           gridTYAxia.Visibility = Visibility.Visible;
                           if (PcurSec.sp == null)
                           {
                               PcurSec.sp = new stripData();
                           }
                           // The lacing angle field and label are shown only for three- or
                           // four-limb sections.
                           uctbTxAngle.Visibility = Visibility.Visible;
                           label35.Visibility = Visibility.Visible;
                           cbYOrder.SelectedIndex = PcurSec.sp.mat;
                           uctbTxAngle.tbNumber.Text = Convert.ToString(PcurSec.sp.angel);
                           uctbTXSlantingSum.tbNumber.Text = Convert.ToString(PcurSec.sp.A1x);
                           uctbTXCenterD.tbNumber.Text = Convert.ToString(PcurSec.sp.m_xs);
                           uctbTXSpaceing.tbNumber.Text = Convert.ToString(PcurSec.sp.lx);
                           uctbTXLong.tbNumber.Text = Convert.ToString(PcurSec.sp.l_h);
                           uctbTXLevelN.tbNumber.Text = Convert.ToString(PcurSec.sp.h_n);
                           uctbTXSlantingN.tbNumber.Text = Convert.ToString(PcurSec.sp.s_n);
                           uctbTXShear.tbNumber.Text = Convert.ToString(PcurSec.sp.V / 1000.0);
                           //截面信息
                           if (PcurSec.sp.h_sec != null)
                           {
                               tbTXLevelSection.Text = Convert.ToString(PcurSec.sp.h_sec.OriData.Sec_Name);
                           }
                           if (PcurSec.sp.s_sec != null)
                           {
                               tbTXSlantingSection.Text = Convert.ToString(PcurSec.sp.s_sec.OriData.Sec_Name);
                           }

                           // Y-direction lacing fields use the y_ members of the same strip data,
                           // with shear divided by 1000.
                           uctbTYSlantingSum.tbNumber.Text = Convert.ToString(PcurSec.sp.A1y);
                           uctbTYCenterD.tbNumber.Text = Convert.ToString(PcurSec.sp.m_ys);
                           uctbTYSpaceing.tbNumber.Text = Convert.ToString(PcurSec.sp.ly);
                           uctbTYLong.tbNumber.Text = Convert.ToString(PcurSec.sp.y_l_h);
                           uctbTYLevelN.tbNumber.Text = Convert.ToString(PcurSec.sp.y_h_n);
                           uctbTYSlantingN.tbNumber.Text = Convert.ToString(PcurSec.sp.y_s_n);
                           uctbTYShear.tbNumber.Text = Convert.ToString(PcurSec.sp.y_V / 1000.0);
                           //截面信息
                           if (PcurSec.sp.y_h_sec != null)
                           {
                               tbTYLevelSection.Text = Convert.ToString(PcurSec.sp.y_h_sec.OriData.Sec_Name);
                           }
                           if (PcurSec.sp.y_s_sec != null)
                           {
                               tbTYSlantingSection.Text = Convert.ToString(PcurSec.sp.y_s_sec.OriData.Sec_Name);
                           }
                       }

                   }
               }
           // Runs on every path, including the one without a main section, so the material combo
           // always follows the model.
           cbSupOrder.SelectedIndex = PcurSec.mat-1;
       }
       
        /// <summary>
        /// Copies every input field back into the model, undoing the display scaling; any
        /// non-numeric text makes Convert throw, which btnSetionCal_Click catches and reports.
        /// </summary>
        protected void SaveCurData()
        {
            // Display values are multiplied back, so an entered N of 250 is stored as 250000 and
            // an entered Mx of 1.5 as 1500000.
            PcurSec.N = Convert.ToDouble(uctbN.tbNumber.Text)*1000;
            PcurSec.Mx=Convert.ToDouble(uctbMX.tbNumber.Text)*1000000.0;
            PcurSec.My=Convert.ToDouble(uctbMY.tbNumber.Text)*1000000.0;
            PcurSec.A_r=Convert.ToDouble(uctbArea.tbNumber.Text);
            PcurSec.Wx_r=Convert.ToDouble(uctbResistArea.tbNumber.Text);
            // Wx_r and Wy_r are both taken from the same field.
            PcurSec.Wy_r=Convert.ToDouble(uctbResistArea.tbNumber.Text);
            PcurSec.Llim=Convert.ToDouble(uctbAllowLong.tbNumber.Text);
            PcurSec.Lox=Convert.ToDouble(uctbXlong.tbNumber.Text)*1000;
            PcurSec.Loy=Convert.ToDouble(uctbY.tbNumber.Text)*1000;
            PcurSec.la_r=Convert.ToDouble(uctbAxialSymmetry.tbNumber.Text);

            PcurSec.Bmx=Convert.ToDouble(uctbBMX.tbNumber.Text);
            PcurSec.Btx=Convert.ToDouble(uctbBTX.tbNumber.Text);
            PcurSec.Bmy=Convert.ToDouble(uctbBMY.tbNumber.Text);
            PcurSec.Bty=Convert.ToDouble(uctbBTY.tbNumber.Text);
            PcurSec.l1 = Convert.ToDouble(uctbAxle.tbNumber.Text) * 1000;
            // Adds 1 to the 0-based combo index to store the 1-based material number that Load and
            // LoadData subtract 1 from.
            PcurSec.mat = Convert.ToInt32(cbSupOrder.SelectedIndex+1);
            // When the cantilever box is unchecked the force type is always stored as 0, whatever
            // cbbCantilever shows.
            if(cbCantilever.IsChecked==true)
            {
                PcurSec.bCantilever=true;
                PcurSec.force_type = cbbCantilever.SelectedIndex;
            }
            else
            {
                PcurSec.bCantilever=false;
                PcurSec.force_type = 0;
            }

            // Board data is created even for a solid section, so it is never null after a save.
            if (PcurSec.bd == null)
            {
                PcurSec.bd = new Commond.MajorClass.Member.boardData();
            }
            // Lattice fields are read only when a main section exists, and only for the panels
            // that match its type and the batten or lacing choice.
            if (PcurSec.pSec != null)
            {
                int tp = PcurSec.pSec.OriData.Sec_Type;
                if ((tp > 200 && tp < 300) || (tp == 0 && Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                {
                    if (PcurSec.useboard_strip == 1)
                    {
                        PcurSec.bd.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        PcurSec.bd.b = Convert.ToDouble(uctbBXWidth.tbNumber.Text);
                        PcurSec.bd.t = Convert.ToDouble(uctbBXThickness.tbNumber.Text);
                        // The batten angle is read from its field even in the two-limb case, where
                        // that field is hidden.
                        PcurSec.bd.angel = Convert.ToDouble(uctbBxAngle.tbNumber.Text);//60
                        PcurSec.bd.x_M = Convert.ToDouble(uctbBXBendingMoment.tbNumber.Text) * 1000000.0;
                        PcurSec.bd.m_xs = Convert.ToDouble(uctbBXCenterD.tbNumber.Text);
                        PcurSec.bd.lx = Convert.ToDouble(uctbBXSpaceing.tbNumber.Text);
                        PcurSec.bd.x_aa = Convert.ToDouble(uctbBXLong.tbNumber.Text);
                        PcurSec.bd.x_V = Convert.ToDouble(uctbBXShear.tbNumber.Text) * 1000.0;
                    }
                    if (PcurSec.useboard_strip == 2)
                    {
                        // Lacing values go into sp without creating it here; it must already exist
                        // from LoadData or db_PropertyChanged.
                        PcurSec.sp.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        PcurSec.sp.angel = Convert.ToDouble(uctbTxAngle.tbNumber.Text);//60
                        PcurSec.sp.A1x = Convert.ToDouble(uctbTXSlantingSum.tbNumber.Text);
                        PcurSec.sp.m_xs = Convert.ToDouble(uctbTXCenterD.tbNumber.Text);
                        PcurSec.sp.lx = Convert.ToDouble(uctbTXSpaceing.tbNumber.Text);
                        PcurSec.sp.l_h = Convert.ToDouble(uctbTXLong.tbNumber.Text);
                        // Bar counts are parsed as integers, so text such as 2.5 throws and is
                        // reported as bad input.
                        PcurSec.sp.h_n = Convert.ToInt32(uctbTXLevelN.tbNumber.Text);
                        PcurSec.sp.s_n = Convert.ToInt32(uctbTXSlantingN.tbNumber.Text);
                        PcurSec.sp.V = Convert.ToDouble(uctbTXShear.tbNumber.Text) * 1000.0;
                    }

                }
                else if ((tp > 300 && tp < 500) || (tp == 0 && (Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                {
                    if (PcurSec.useboard_strip == 1)
                    {
                        //缀板
                        PcurSec.bd.mat = Convert.ToInt32(cbYOrder.SelectedIndex) + 1;
                        PcurSec.bd.b = Convert.ToDouble(uctbBXWidth.tbNumber.Text);
                        PcurSec.bd.t = Convert.ToDouble(uctbBXThickness.tbNumber.Text);
                        PcurSec.bd.angel = Convert.ToDouble(uctbBxAngle.tbNumber.Text);//60
                        PcurSec.bd.x_M = Convert.ToDouble(uctbBXBendingMoment.tbNumber.Text) * 1000000.0;
                        PcurSec.bd.m_xs = Convert.ToDouble(uctbBXCenterD.tbNumber.Text);
                        PcurSec.bd.lx = Convert.ToDouble(uctbBXSpaceing.tbNumber.Text);
                        PcurSec.bd.x_aa = Convert.ToDouble(uctbBXLong.tbNumber.Text);
                        PcurSec.bd.x_V = Convert.ToDouble(uctbBXShear.tbNumber.Text) * 1000.0;

                        // For three or four limbs the Y-direction batten values are saved as well,
                        // with the same scaling as the X side.
                        PcurSec.bd.y_M = Convert.ToDouble(uctbBYBendingMoment.tbNumber.Text) * 1000000.0;
                        PcurSec.bd.y_t = Convert.ToDouble(uctbBYThickness.tbNumber.Text);
                        PcurSec.bd.y_b = Convert.ToDouble(uctbBYWidth.tbNumber.Text);
                        PcurSec.bd.m_ys = Convert.ToDouble(uctbBYCenterD.tbNumber.Text);
                        PcurSec.bd.ly = Convert.ToDouble(uctbBYSpaceing.tbNumber.Text);
                        PcurSec.bd.y_aa = Convert.ToDouble(uctbBYLong.tbNumber.Text);
                        PcurSec.bd.y_V = Convert.ToDouble(uctbBYShear.tbNumber.Text) * 1000.0;
                    }
                    if (PcurSec.useboard_strip == 2)
                    {
                         PcurSec.sp.mat = Convert.ToInt32(cbYOrder.SelectedIndex)+1;
                        PcurSec.sp.angel = Convert.ToDouble(uctbTxAngle.tbNumber.Text);//60
                        PcurSec.sp.A1x = Convert.ToDouble(uctbTXSlantingSum.tbNumber.Text);
                        PcurSec.sp.m_xs = Convert.ToDouble(uctbTXCenterD.tbNumber.Text);
                        PcurSec.sp.lx = Convert.ToDouble(uctbTXSpaceing.tbNumber.Text);
                        PcurSec.sp.l_h = Convert.ToDouble(uctbTXLong.tbNumber.Text);
                        PcurSec.sp.h_n = Convert.ToInt32(uctbTXLevelN.tbNumber.Text);
                        PcurSec.sp.s_n = Convert.ToInt32(uctbTXSlantingN.tbNumber.Text);
                        PcurSec.sp.V = Convert.ToDouble(uctbTXShear.tbNumber.Text) * 1000.0;

                        // Y-direction lacing values follow, with shear multiplied by 1000 as on
                        // the X side.
                        PcurSec.sp.A1y = Convert.ToDouble(uctbTYSlantingSum.tbNumber.Text);
                        PcurSec.sp.m_ys = Convert.ToDouble(uctbTYCenterD.tbNumber.Text);
                        PcurSec.sp.ly = Convert.ToDouble(uctbTYSpaceing.tbNumber.Text);
                        PcurSec.sp.y_l_h = Convert.ToDouble(uctbTYLong.tbNumber.Text);
                        PcurSec.sp.y_h_n = Convert.ToInt32(uctbTYLevelN.tbNumber.Text);
                        PcurSec.sp.y_s_n = Convert.ToInt32(uctbTYSlantingN.tbNumber.Text);
                        PcurSec.sp.y_V = Convert.ToDouble(uctbTYShear.tbNumber.Text) * 1000.0;
                    }
                }
            }

        }

        /// <summary>
        /// Validates input, runs the member calculation and shows its report; any exception thrown
        /// from saving through rendering is reported as bad input.
        /// </summary>
        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // The last picked section is used here as a sign that a main section has been defined;
            // without one the calculation is refused.
            if (AppContext.SectionData == null)
            {
                MessageLanguage.XWShowTips("没有定义“主截面”！");
                return;
            }
           
            try
            {
                // Saving first means the model holds the current field values, and a field that
                // cannot be parsed jumps straight to the catch.
                SaveCurData();

                // Cleared when a batten or bar length exceeds its limb centroid distance; the
                // calculation runs only while it stays 1.
                int flag = 1;
                if(PcurSec.pSec != null)
                {
                    int tp = PcurSec.pSec.OriData.Sec_Type;
                    if ((tp > 200 && tp < 300) || (tp == 0 && Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "双肢格构式"))
                    {
                        // The batten or horizontal bar length is compared against the limb
                        // centroid distance.
                        if (PcurSec.useboard_strip == 1 && Convert.ToDouble(uctbBXLong.tbNumber.Text) > Convert.ToDouble(uctbBXCenterD.tbNumber.Text))
                        {
                            MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                            flag = 0;
                        }
                        else if (PcurSec.useboard_strip == 2 && Convert.ToDouble(uctbTXLong.tbNumber.Text) > Convert.ToDouble(uctbTXCenterD.tbNumber.Text))
                        {
                            MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                            flag = 0;
                        }
                    }
                    // For three or four limbs either axis may fail the check; for example an X
                    // length of 500 against an X centroid distance of 400 stops the calculation.
                    if ((tp > 300 && tp < 500) || (tp == 0 && (Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "三肢格构式" || Convert.ToString(PcurSec.pSec.OriData.Type_Name) == "四肢格构式")))
                    {
                        if (PcurSec.useboard_strip == 1)
                        {
                            if ((Convert.ToDouble(uctbBXLong.tbNumber.Text) > Convert.ToDouble(uctbBXCenterD.tbNumber.Text)) || (Convert.ToDouble(uctbBYLong.tbNumber.Text) > Convert.ToDouble(uctbBYCenterD.tbNumber.Text)))
                            {
                                MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                                flag = 0;
                            }
                        }
                        else if (PcurSec.useboard_strip == 2)
                        {
                            if ((Convert.ToDouble(uctbTXLong.tbNumber.Text) > Convert.ToDouble(uctbTXCenterD.tbNumber.Text)) || (Convert.ToDouble(uctbTYLong.tbNumber.Text) > Convert.ToDouble(uctbTYCenterD.tbNumber.Text)))
                            {
                                MessageLanguage.XWShowError("缀板长度大于分肢形心距！");
                                flag = 0;
                            }
                        }
                    }

                }
                if (flag == 1)
                {
                    // The detail box is inverted before being passed to MainCalc, so a checked box
                    // passes false.
                    bool is_including = !(cbDetail.IsChecked.Value);
                    FlowDocument fd;
                    // Both outcomes render the report document; a failed calculation also shows
                    // the model's error text, so a partial report stays visible next to the
                    // message.
                    if (PcurSec.MainCalc(is_including))
                    {
                        // Kept in the result field so cbDetail_Click and llbBook_Click can use the
                        // last report.
                        result = PcurSec.res.doc_out;//计算结果文档 
                        fd = usua.res_doc.textcon(result, rtbResult);//将计算结果写到富文本框
                    }
                    else
                    {
                        result = PcurSec.res.doc_out;//计算结果文档 
                        fd = usua.res_doc.textcon(result, rtbResult);//将计算结果写到富文本框
                        MessageLanguage.XWShowTips(PcurSec.res.errorInfo);
                    }
                    //文档显示方式
                    this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                    // The rendered document replaces the previous report, and the box is made
                    // read-only so the report cannot be edited.
                    this.rtbResult.Document = fd;
                    this.rtbResult.IsReadOnly = true;
                }
            }
            catch (Exception )
            {
                // Any exception in this method, from parsing or from the calculation, ends up
                // here.
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Tags the project entity, then builds a name/value list from the collected entity and
        /// inserts it through AppContext when the entity is not null.
        /// </summary>
        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            AppContext.CurrentproEntity.Name = "拉弯压弯构件";
            AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Component.ToString()));
            #region

            SteePplateEntity steePplateEntity = (SteePplateEntity)CollectData();
            if (steePplateEntity != null)//保存到数据库
            {
                // The record is stored as four named values: Name, Time, Data and SubjoinNode.
                List<ListItemS> dic = new List<ListItemS>();
                ListItemS item = new ListItemS("Name", steePplateEntity.Name);
                dic.Add(item);
                ListItemS itemTime = new ListItemS("Time", steePplateEntity.Time);
                dic.Add(itemTime);
                ListItemS itemPlateT = new ListItemS("Data", steePplateEntity.BT);
                dic.Add(itemPlateT);
                ListItemS itemSubjoinN = new ListItemS("SubjoinNode", steePplateEntity.SubjoinNode);
                dic.Add(itemSubjoinN);
                AppContext.Insert(dic, false, false);
            }

            #endregion

        }

        /// <summary>
        /// Checks that the member name and every main input field are filled and shows a prompt
        /// when any is empty.
        /// </summary>
        private SteePplateEntity CollectData()
        {
            SteePplateEntity steePplateEntity = null;
            if (ucDiffsetName.tbNumber.Text != "" && uctbN.tbNumber.Text != "" && uctbMX.tbNumber.Text != ""
                && uctbMY.tbNumber.Text != "" && uctbArea.tbNumber.Text != "" && uctbResistArea.tbNumber.Text != ""
                && uctbXlong.tbNumber.Text != "" && uctbY.tbNumber.Text != "" && uctbAllowLong.tbNumber.Text != ""
                && uctbAxle.tbNumber.Text != "" && uctbAxialSymmetry.tbNumber.Text != "" && uctbBMX.tbNumber.Text != ""
                && uctbBTX.tbNumber.Text != "" && uctbBMY.tbNumber.Text != "" && uctbBTY.tbNumber.Text != "")
            {
            }
            else
            {
                MessageLanguage.XWShowTips("请输入相应的数据");
            }
            return steePplateEntity;
        }

        /// <summary>
        /// Reads the target address of the clicked hyperlink; a failed cast or a missing address is
        /// swallowed.
        /// </summary>
        private void dgSaveData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var uri = ((System.Windows.Documents.Hyperlink)(e.OriginalSource)).NavigateUri.OriginalString;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 申请项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Saves the model's XML form through DataOperate and passes the file name, together
            // with the last report text and the trimmed member name, to AppContext.LlbBookClick.
            DataOperate gouj = new DataOperate();
            string fileName = gouj.SaveGouJian(PcurSec.xmlData());
            AppContext.LlbBookClick(result, label1.Content.ToString(), (ucDiffsetName.tbNumber.Text).Trim(), fileName, "prebenForce");
        }
        /// <summary>
        /// Empty until a calculation has produced a report; cbDetail_Click uses the empty value to
        /// skip recalculating.
        /// </summary>
        string result = "";

        /// <summary>
        /// Fades in the section picker over one second next to the focused section box and records
        /// that box in Mtb so the next pick is written back to it.
        /// </summary>
        private void tbSection_GotFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation db = new DoubleAnimation();
            db.From = 0.0;
            db.To = 1.0;
            db.Duration = new Duration(TimeSpan.FromSeconds(1));

            TextBox tb = sender as TextBox;
            this.Mtb = tb;
            if (tb.Name == "tbSection")
            {
                this.ucstb.Visibility = Visibility.Visible;
                this.ucstb.BeginAnimation(OpacityProperty, db);
            }
            else
            {
                // The sub-section picker is moved to a fixed spot beside each of the six
                // sub-section boxes: X-side boxes at left 16, Y-side boxes at left 244, with the
                // top set by row.
                if (tb.Name == "tbTXLevelSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(16, 610, 0, 0);
                }
                if (tb.Name == "tbBXSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(16, 585, 0, 0);
                }
                if (tb.Name == "tbTYLevelSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(244, 610, 0, 0);
                }
                if (tb.Name == "tbBYSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(244, 585, 0, 0);
                }
                if (tb.Name == "tbTXSlantingSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(16, 667, 0, 0);
                }
                if (tb.Name == "tbTYSlantingSection")
                {
                    this.ucsbSectionZ.Margin = new Thickness(244, 667, 0, 0);
                }
                this.ucsbSectionZ.Visibility = Visibility.Visible;
                this.ucsbSectionZ.BeginAnimation(OpacityProperty, db);
            }
        }

        /// <summary>
        /// Fades the picker out over one second, then starts the timer so the panel is hidden once
        /// the fade has finished.
        /// </summary>
        private void tbSection_LostFocus(object sender, RoutedEventArgs e)
        {
            DoubleAnimation db = new DoubleAnimation();
            db.From = 1.0;
            db.To = 0.0;
            db.Duration = new Duration(TimeSpan.FromSeconds(1));

            TextBox tb = sender as TextBox;


            if (tb.Name == "tbSection")
            {
                this.ucstb.BeginAnimation(OpacityProperty, db);

            }
            else
            {
                this.ucsbSectionZ.BeginAnimation(OpacityProperty, db);
            }
            // The one-second interval matches the fade's duration.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();

        }
        /// <summary>
        /// Timer tick that hides whichever picker Mtb's name points to, after its fade-out has run.
        /// </summary>
        private void myEventHandler(object obj, EventArgs Args)
        {
            if (Mtb.Name == "tbSection")
            {
                this.ucstb.Visibility = Visibility.Hidden;
            }
            else
            {
                this.ucsbSectionZ.Visibility = Visibility.Hidden;
            }
            // Stopping here makes the timer fire only once per lost focus.
            timer.Stop();
        }
        /// <summary>
        /// Shared by every section box's lost-focus handler for the delayed hiding of the picker.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Switches the visible grids to lacing bars, and useboard_strip with them.
        /// </summary>
        private void rbtT_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)rbtT.IsChecked)
            {
                PcurSec.useboard_strip = 2;
                //缀条
                gridTXAxia.Visibility = Visibility.Visible;
                gridTYAxia.Visibility = Visibility.Visible;
                gridBXAxia.Visibility = Visibility.Hidden;
                gridBYAxia.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Switches the visible grids and useboard_strip to batten plates.
        /// </summary>
        private void rbtB_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)rbtB.IsChecked)
            {
                PcurSec.useboard_strip = 1;
                //缀板
                gridTXAxia.Visibility = Visibility.Hidden;
                gridTYAxia.Visibility = Visibility.Hidden;
                gridBXAxia.Visibility = Visibility.Visible;
                gridBYAxia.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Works out an equivalent moment factor from the chosen case and writes it into the
        /// coefficient box recorded in uctbTb, then closes the helper panel.
        /// </summary>
        private void btnDroptx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double temd = 1.0;
                switch (cbbDroptx.SelectedIndex)
                {
                    case 0:
                        // Case 0 depends on the end moment ratio: a ratio of 0.5 gives 0.65 +
                        // 0.175 = 0.825, and a ratio of -1 gives 0.3.
                        temd = 0.65 + 0.35 * Convert.ToDouble(uctbDroptx.tbNumber.Text);
                        break;
                    case 1:
                        temd = 1.0;
                        break;
                    case 2:
                        temd = 0.85;
                        break;
                    case 3:
                        temd = 1.0;
                        break;
                    case 4:
                        temd = 1.0;
                        break;
                }
                // Without a selected case temd keeps 1.0; a ratio that cannot be parsed throws
                // before this line and only shows the prompt.
                uctbTb.tbNumber.Text = temd.ToString();
                this.grid5.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入端弯矩比值数值！");
            }
        }
        /// <summary>
        /// Coefficient box that the helper panel will fill; set by uctbBMX_GotFocus.
        /// </summary>
        UCTextboxNumber uctbTb;
        /// <summary>
        /// Shared focus handler for the four coefficient boxes: shows the helper panel and records
        /// which box it will fill.
        /// </summary>
        private void uctbBMX_GotFocus(object sender, RoutedEventArgs e)
        {
            UCTextboxNumber uctb = sender as UCTextboxNumber;
            this.grid5.Visibility = Visibility.Visible;
            if (uctb.Name == "uctbBMX")
            {
                uctbTb = uctbBMX;
            }
            if (uctb.Name == "uctbBTX")
            {
                uctbTb = uctbBTX;
            }
            if (uctb.Name == "uctbBMY")
            {
                uctbTb = uctbBMY;
            }
            if (uctb.Name == "uctbBTY")
            {
                uctbTb = uctbBTY;
            }
            this.grid5.Margin = new Thickness(112, -30, 0, 0);
        }

        /// <summary>
        /// Keeps the helper panel open while focus moves within it: to a Grid, the cbbDroptx combo,
        /// a text box named tbNumber, or btnDroptx.
        /// </summary>
        private void uctbBMX_LostFocus(object sender, RoutedEventArgs e)
        {
            if (Keyboard.FocusedElement is Grid)
            {
                return;
            }
            if (Keyboard.FocusedElement is ComboBox)
            {
                ComboBox cb = Keyboard.FocusedElement as ComboBox;
                if (cb.Name == "cbbDroptx")
                {
                    return;
                }
            }
            if (Keyboard.FocusedElement is TextBox)
            {
                TextBox tb = Keyboard.FocusedElement as TextBox;
                if (tb.Name == "tbNumber")
                {
                    return;
                }
            }
            if (Keyboard.FocusedElement is Button)
            {
                Button btn = Keyboard.FocusedElement as Button;
                if (btn.Name == "btnDroptx")
                {
                    return;
                }
            }
            else
            {
                // The panel is hidden only when focus goes to an element that is not a Button.
                this.grid5.Visibility = Visibility.Hidden;
            }


        }

        /// <summary>
        /// The load-type combo can be used only while the cantilever box is checked; SaveCurData
        /// reads it under the same condition.
        /// </summary>
        private void cbCantilever_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)cbCantilever.IsChecked == true)
            {
                cbbCantilever.IsEnabled = true;
            }
            else
            {
                cbbCantilever.IsEnabled = false;
            }
        }
        /// <summary>
        /// Creates the help browser window for this member type.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            CommondWebBrowser fw = new CommondWebBrowser("拉弯压弯构件");
        }

        /// <summary>
        /// Reruns the calculation with the toggled detail setting and redraws the report, using the
        /// values last saved into the model.
        /// </summary>
        private void cbDetail_Click(object sender, RoutedEventArgs e)
        {
            // With no earlier report there is nothing to redraw, so toggling the box has no
            // effect.
            if (result == "")
            {
                return;
            }
            // As in btnSetionCal_Click, a checked box passes false to MainCalc.
            bool is_including = !((bool)cbDetail.IsChecked);
            FlowDocument fd ;
            if (PcurSec.MainCalc(is_including))
            {
                result = PcurSec.res.doc_out;//计算结果文档 
                fd = usua.res_doc.textcon(result, rtbResult);//将计算结果写到富文本框
            }
            else
            {
                result = PcurSec.res.doc_out;//计算结果文档 
                fd = usua.res_doc.textcon(result, rtbResult);//将计算结果写到富文本框
                MessageLanguage.XWShowTips(PcurSec.res.errorInfo);
            }
            this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            this.rtbResult.Document = fd;
            this.rtbResult.IsReadOnly = true;
        }
    }
}
