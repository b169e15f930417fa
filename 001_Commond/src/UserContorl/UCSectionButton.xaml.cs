/*
 * Section of small image buttons whose visible set is picked once at load from IsShowBtn. Value 1
 * hides seven buttons, value 2 hides twenty-seven, and any other value leaves them all as laid out
 * in the XAML. Nothing here makes a hidden button visible again, so IsShowBtn has to be set before
 * the control loads for it to take effect.
 */
using System.Windows;
using System.Windows.Controls;

namespace Commond.UserContorl
{
    /// <summary>
    /// UCSectionButton.xaml 的交互逻辑
    /// </summary>
    public partial class UCSectionButton : UserControl
    {
        public UCSectionButton()
        {
            InitializeComponent();
        }

        public int IsShowBtn { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            switch (IsShowBtn)
            {
                case 1:

                    // Hidden rather than Collapsed, so each hidden button still takes its layout
                    // space and the remaining buttons keep their positions.
                    uCImageButtonSmall11.Visibility = Visibility.Hidden;
                    uCImageButtonSmall12.Visibility = Visibility.Hidden;
                    uCImageButtonSmall13.Visibility = Visibility.Hidden;
                    uCImageButtonSmall14.Visibility = Visibility.Hidden;
                    uCImageButtonSmall15.Visibility = Visibility.Hidden;
                    uCImageButtonSmall16.Visibility = Visibility.Hidden;
                    uCImageButtonSmall17.Visibility = Visibility.Hidden;
                    break;
                case 2:

                    // Hides ucibs8–12 and ucibs20–24 plus uCImageButtonSmall1–17, which includes
                    // all seven buttons hidden by case 1.
                    ucibs8.Visibility = Visibility.Hidden;
                    ucibs9.Visibility = Visibility.Hidden;
                    ucibs10.Visibility = Visibility.Hidden;
                    ucibs11.Visibility = Visibility.Hidden;
                    ucibs12.Visibility = Visibility.Hidden;

                    ucibs20.Visibility = Visibility.Hidden;
                    ucibs21.Visibility = Visibility.Hidden;
                    ucibs22.Visibility = Visibility.Hidden;
                    ucibs23.Visibility = Visibility.Hidden;
                    ucibs24.Visibility = Visibility.Hidden;

                    uCImageButtonSmall1.Visibility = Visibility.Hidden;
                    uCImageButtonSmall2.Visibility = Visibility.Hidden;
                    uCImageButtonSmall3.Visibility = Visibility.Hidden;
                    uCImageButtonSmall4.Visibility = Visibility.Hidden;
                    uCImageButtonSmall5.Visibility = Visibility.Hidden;
                    uCImageButtonSmall6.Visibility = Visibility.Hidden;
                    uCImageButtonSmall7.Visibility = Visibility.Hidden;
                    uCImageButtonSmall8.Visibility = Visibility.Hidden;
                    uCImageButtonSmall9.Visibility = Visibility.Hidden;
                    uCImageButtonSmall10.Visibility = Visibility.Hidden;
                    uCImageButtonSmall11.Visibility = Visibility.Hidden;
                    uCImageButtonSmall12.Visibility = Visibility.Hidden;
                    uCImageButtonSmall13.Visibility = Visibility.Hidden;
                    uCImageButtonSmall14.Visibility = Visibility.Hidden;
                    uCImageButtonSmall15.Visibility = Visibility.Hidden;
                    uCImageButtonSmall16.Visibility = Visibility.Hidden;
                    uCImageButtonSmall17.Visibility = Visibility.Hidden;


                    break;
                // Values other than 1 and 2, including the default 0, hide nothing.
                default:
                    break;
            }
        }
    }
}
