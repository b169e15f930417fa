/*
 * A WPF dialog for editing a crane beam section. The constructor builds its own craneSecData from
 * the section passed in, and Window_Loaded writes its fields into the number boxes. The calculate
 * button parses the boxes back into that object and checks the compression flange
 * width-to-thickness ratio against the material's yield strength. If the input is accepted, it
 * raises TEventHandler with the section and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MCraneSec.xaml 的交互逻辑
    /// </summary>
    public partial class MCraneSec : Window
    {
        private craneSecData craneSec = new craneSecData();
        public MCraneSec(int mat, craneSecData sec)
        {
            InitializeComponent();
            this.Mat = mat;
            // Starts from the section the crane beam proposed (dclData.setsec).
            this.craneSec = new craneSecData(sec);
        }

        /// <summary>
        /// Carries the edited section back to whoever subscribed to TEventHandler.
        /// </summary>
        public class TransferOprationEventArgs
        {
            public craneSecData craneSecD { get; set; }
        }
        public delegate void TransferEventHandler(Object sender, TransferOprationEventArgs e);
        public event TransferEventHandler TEventHandler;
        /// <summary>
        /// Material index from the constructor; it is used only to build the matF whose Mat_fy sets
        /// the flange limit.
        /// </summary>
        private int Mat;
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox only enables or disables the Sec_Dh and Sec_Dl boxes;
            // btnSetionCal_Click still parses both whatever the state.
            if (checkBox1.IsChecked.Value)
            {
                uctbXlong.IsEnabled = true;
                uctbY.IsEnabled = true;
            }
            else
            {
                uctbXlong.IsEnabled = false;
                uctbY.IsEnabled = false;
            }
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // The material is built from Mat plus one, not from Mat itself.
            Commond.MajorClass.steelStruc.matF matFc = new Commond.MajorClass.steelStruc.matF(Mat + 1);

            try
            {
                // Outstanding flange width is (B1 - Tw) / 2, divided below by Tf1. Example: B1 =
                // 300 and Tw = 10 give 145, and Tf1 = 14 gives a ratio of about 10.4.
                double data1 = (Convert.ToDouble(uctbTXSpaceing.tbNumber.Text) - Convert.ToDouble(uctbTXCenterD.tbNumber.Text)) / 2;
                double data2 = Convert.ToDouble(uctbTXLong.tbNumber.Text);

                // The limit is 15·√(235/fy): 15 when fy = 235, about 12.4 when fy = 345. A Tf1 of
                // 0 makes the ratio infinite, so it is rejected here.
                if (data1 / data2 > 15.0 * Math.Sqrt(235 / matFc.Mat_fy))
                {
                    MessageLanguage.XWShowTips("受压翼缘宽厚比不满足！");
                    return;
                }

                // This box-to-field mapping must match Window_Loaded, or values land in the wrong
                // fields on the next open.
                craneSec.Sec_H = Convert.ToDouble(uctbTXSlantingSum.tbNumber.Text);
                craneSec.Sec_Tw = Convert.ToDouble(uctbTXCenterD.tbNumber.Text);
                craneSec.Sec_B1 = Convert.ToDouble(uctbTXSpaceing.tbNumber.Text);
                craneSec.Sec_Tf1 = Convert.ToDouble(uctbTXLong.tbNumber.Text);
                craneSec.Sec_B2 = Convert.ToDouble(uctbTXLevelN.tbNumber.Text);

                craneSec.Sec_Tf2 = Convert.ToDouble(uctbTYShear.tbNumber.Text);
                craneSec.Sec_d1 = Convert.ToDouble(uctbTYLevelN.tbNumber.Text);
                craneSec.Sec_e1 = Convert.ToDouble(uctbTYSlantingN.tbNumber.Text);
                craneSec.Sec_d2 = Convert.ToDouble(uctbTYLong.tbNumber.Text);
                craneSec.Sec_e2 = Convert.ToDouble(uctbTYSpaceing.tbNumber.Text);

                craneSec.Sec_S = Convert.ToDouble(uctbAllowLong.tbNumber.Text);
                craneSec.Sec_Dh = Convert.ToDouble(uctbXlong.tbNumber.Text);
                craneSec.Sec_Dl = Convert.ToDouble(uctbY.tbNumber.Text);
            }
            catch (Exception)
            {
                // Any parse failure ends here, so the window stays open and no event is raised.
                MessageLanguage.XWShowTips("请输入正确的数据！");
                return;
            }

            // Unchecked and indeterminate both store 0.
            craneSec.Sec_Var = checkBox1.IsChecked.GetValueOrDefault() ? 1 : 0;

            TransferOprationEventArgs e1 = new TransferOprationEventArgs();
            e1.craneSecD = craneSec;
            // Called without a null check, so the caller must subscribe before the user can press
            // the button.
            this.TEventHandler(sender, e1);
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            uctbTXSlantingSum.tbNumber.Text = Convert.ToString(craneSec.Sec_H);
            uctbTXCenterD.tbNumber.Text = Convert.ToString(craneSec.Sec_Tw);
            uctbTXSpaceing.tbNumber.Text = Convert.ToString(craneSec.Sec_B1);
            uctbTXLong.tbNumber.Text = Convert.ToString(craneSec.Sec_Tf1);
            uctbTXLevelN.tbNumber.Text = Convert.ToString(craneSec.Sec_B2);

            uctbTYShear.tbNumber.Text = Convert.ToString(craneSec.Sec_Tf2);
            uctbTYLevelN.tbNumber.Text = Convert.ToString(craneSec.Sec_d1);
            uctbTYSlantingN.tbNumber.Text = Convert.ToString(craneSec.Sec_e1);
            uctbTYLong.tbNumber.Text = Convert.ToString(craneSec.Sec_d2);
            uctbTYSpaceing.tbNumber.Text = Convert.ToString(craneSec.Sec_e2);

            uctbAllowLong.tbNumber.Text = Convert.ToString(craneSec.Sec_S);
            uctbXlong.tbNumber.Text = Convert.ToString(craneSec.Sec_Dh);
            uctbY.tbNumber.Text = Convert.ToString(craneSec.Sec_Dl);
        }
    }
}
