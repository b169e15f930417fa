/*
 * Runs a dialog that builds a list of beam entries from a chosen section, a few numeric fields and
 * three combo boxes, then hands that list to whoever subscribed to TEventHandler. cur_Be is the
 * working entry: it is filled from the controls when the DataBind reports a change, when an entry
 * is added, and when one is saved. It is also loaded back into the controls when a list row is
 * picked. cur_beList and the lbData rows are kept index-aligned, so row i always describes
 * cur_beList[i], and adding and removing touch both together.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Commond.SubForm.Other
{
    /// <summary>
    /// OColumnGirders.xaml 的交互逻辑
    /// </summary>
    public partial class OColumnGirders : Window
    {
        /// <summary>
        /// The OK button raises this to pass the collected beamList out before the window closes.
        /// </summary>
        public delegate void TransferEventHandler(object sender, TransferOprationEventArgs e);
        public event TransferEventHandler TEventHandler;

        /// <summary>
        /// Holds the added entries, in the same order as the rows of lbData.
        /// </summary>
        public Commond.MajorClass.Other.beamList cur_beList = new Commond.MajorClass.Other.beamList();
        /// <summary>
        /// The entry currently shown in and edited through the form's controls.
        /// </summary>
        MajorClass.Other.beamData cur_Be = new MajorClass.Other.beamData();

        /// <summary>
        /// Shared by the lost-focus fade so ucstb can be hidden after the fade-out.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        public OColumnGirders()
        {
            InitializeComponent();
            // Window_Closed puts IsMember back to 0 and clears SectionData.
            AppContext.IsMember = 1;
            // The worker thread only marshals Display onto the UI dispatcher at Background
            // priority, so controls are filled after higher-priority startup work.
            AppContext.tt = new System.Threading.Thread(Start1);
            AppContext.tt.Start();

        }

        void Start1()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Display));
        }
        /// <summary>
        /// Copies cur_Be into the controls on the UI thread, then calls Abort on the thread that
        /// queued it.
        /// </summary>
        void Display()
        {
            uctbH.tbNumber.Text = cur_Be.L.ToString();
            uctbXPower.tbNumber.Text = cur_Be.N.ToString();
            cbbDirection.SelectedIndex = cur_Be.dir;
            cbbType.SelectedIndex = cur_Be.con;
            cbbMeddi.SelectedIndex = cur_Be.d_con;
            AppContext.tt.Abort();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AppContext.db = new DataBind("", 1);
            // Each change reported by the DataBind pulls the current control values into cur_Be
            // and attaches the shared SectionData.
            AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
        }

        void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (cur_Be == null)
            {
                cur_Be = new MajorClass.Other.beamData();
            }
            double val;
            // TryParse leaves the previous value in place when the text is not a number.
            if (double.TryParse(uctbH.tbNumber.Text, out val)) cur_Be.L = val;
            if (double.TryParse(uctbXPower.tbNumber.Text, out val)) cur_Be.N = val;
            cur_Be.dir = cbbDirection.SelectedIndex;
            cur_Be.con = cbbType.SelectedIndex;
            cur_Be.d_con = cbbMeddi.SelectedIndex;
            cur_Be.sec = AppContext.SectionData;
            gridSectionName.Text = AppContext.db.Name;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppContext.IsMember = 0;
            AppContext.SectionData = null;
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Adding needs a section name and both numeric boxes non-empty; otherwise a tip is
                // shown.
                if (gridSectionName.Text != "" && uctbH.tbNumber.Text != "" && uctbXPower.tbNumber.Text != "")
                {
                    cur_Be.L = Convert.ToDouble(uctbH.tbNumber.Text);
                    cur_Be.N = Convert.ToDouble(uctbXPower.tbNumber.Text);
                    cur_Be.dir = cbbDirection.SelectedIndex;
                    cur_Be.con = cbbType.SelectedIndex;
                    cur_Be.d_con = cbbMeddi.SelectedIndex;

                    // The list gets a new beamData built from cur_Be, not cur_Be itself.
                    MajorClass.Other.beamData bb = new Commond.MajorClass.Other.beamData(cur_Be);
                    cur_beList[cur_beList.Count] = bb;
                    // Row label is position, dashes, section name and the first numeric field,
                    // e.g. the third entry for section "S1" with 6 gives "3-----S1  6".
                    lbData.Items.Add(((lbData.Items.Count + 1).ToString()) + "-----" + gridSectionName.Text + "  " + uctbH.tbNumber.Text);
                }
                else
                {
                    MessageLanguage.XWShowTips("请选择截面数据或者输入相应的数据");
                }

            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请选择截面数据！");
            }
        }

        private void btnSetionSave_Click(object sender, RoutedEventArgs e)
        {
            // Only acts when a row is selected; the entry at that index is removed from cur_beList
            // before its row goes, keeping both aligned.
            if (lbData.Items.Count > 0 && lbData.SelectedIndex >= 0)
            {
                double val;
                if (double.TryParse(uctbH.tbNumber.Text, out val)) cur_Be.L = val;
                if (double.TryParse(uctbXPower.tbNumber.Text, out val)) cur_Be.N = val;
                cur_Be.dir = cbbDirection.SelectedIndex;
                cur_Be.con = cbbType.SelectedIndex;
                cur_Be.d_con = cbbMeddi.SelectedIndex;
                if (cur_beList.Count > 0)
                {
                    if (lbData.SelectedIndex == -1)
                    {
                        cur_beList.RemoveAt(cur_beList.Count - 1);
                    }
                    else
                    {
                        cur_beList.RemoveAt(lbData.SelectedIndex);
                    }
                }

                // Rows after the selected one are renumbered to the position they will have after
                // removal. E.g. rows 1,2,3 with the first selected: j starts at 1, row[1] becomes
                // "1-----…", row[2] becomes "2-----…", then j=3 exceeds k=3 and the loop stops.
                int j = lbData.SelectedIndex + 1;
                int k = lbData.Items.Count;
                for (int i = 0; i < k; i++)
                {
                    if (j + 1 > k)
                    {
                        break;
                    }
                    string abc = lbData.Items[j].ToString();
                    // Keeps everything from the first dash onward and replaces only the leading
                    // number.
                    lbData.Items[j] = j.ToString() + abc.Substring(abc.IndexOf('-'));
                    j++;
                }
                lbData.Items.RemoveAt(lbData.SelectedIndex);
            }
        }

        private void gridSectionName1_GotFocus(object sender, RoutedEventArgs e)
        {
            //创建动画
            System.Windows.Media.Animation.DoubleAnimation myDoubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            //开始值和终止值
            myDoubleAnimation.From = 0;
            myDoubleAnimation.To = 1;
            //持续时间
            myDoubleAnimation.Duration = TimeSpan.FromSeconds(1);
            // Places ucstb beside the section name box and fades it in over one second.
            ucstb.Margin = new Thickness(80, 33, 0, 0);
            ucstb.Visibility = Visibility.Visible;
            ucstb.BeginAnimation(UIElement.OpacityProperty, myDoubleAnimation);
        }

        private void gridSectionName1_LostFocus(object sender, RoutedEventArgs e)
        {
            //创建动画
            System.Windows.Media.Animation.DoubleAnimation myDoubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            //开始值和终止值
            myDoubleAnimation.From = 1;
            myDoubleAnimation.To = 0;
            //持续时间
            myDoubleAnimation.Duration = TimeSpan.FromSeconds(1);
            ucstb.BeginAnimation(UIElement.OpacityProperty, myDoubleAnimation);

            // The tick fires after the one-second fade-out, hides ucstb and stops the timer.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(myEventHandler);
            timer.Start();
            
           
        }
        
        private void myEventHandler(object obj, EventArgs Args)
        {
            ucstb.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Closing through this button requires at least one added entry.
            if (cur_beList.Count <= 0)
            {
                MessageLanguage.XWShowTips("请添加梁截面！");
                return;
            }
            else
            {
                TransferOprationEventArgs args = new TransferOprationEventArgs();
                args.BeamList = cur_beList;
                this.TEventHandler(sender, args);
                this.Close();
            }
        }

        private void lbData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Loads the chosen entry back into the form so it can be edited and saved.
            cur_Be = cur_beList[lbData.SelectedIndex];
            if (cur_Be != null)
            {
                // Without a section the name box keeps its previous text.
                if (cur_Be.sec != null)
                {
                    gridSectionName.Text = cur_Be.sec.OriData.Sec_Name;
                }
            }
            else
            {
                // For a null entry the name is cleared and the other controls are left as they
                // were.
                gridSectionName.Text = "";
                return;
            }
            uctbH.tbNumber.Text = cur_Be.L.ToString();
            uctbXPower.tbNumber.Text = cur_Be.N.ToString();
            cbbDirection.SelectedIndex = cur_Be.dir;
            cbbType.SelectedIndex = cur_Be.con;
            cbbMeddi.SelectedIndex = cur_Be.d_con;
            
        }
        /// <summary>
        /// Carries the collected beam list to the TEventHandler subscriber.
        /// </summary>
        public class TransferOprationEventArgs
        {
            public Commond.MajorClass.Other.beamList BeamList { get; set; }
            public TransferOprationEventArgs()
            {

            }
        }

        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Lets the window be dragged by pressing anywhere on it; exceptions from DragMove
                // are swallowed so they never leave the handler.
                this.DragMove();
            }
            catch (Exception)
            {
            }           
        }
    }
}
