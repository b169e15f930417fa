/*
 * Image button whose title feeds both its button and its label. A click stores SubFormAdUrl in
 * AppContext.AdsUrl and then opens the window named by SubFormName as a modal dialog, created by
 * reflection from the executing assembly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;

namespace Commond.UserContorl
{
    /// <summary>
    /// UCImageButton.xaml 的交互逻辑
    /// </summary>
    public partial class UCImageButton : UserControl
    {
        public UCImageButton()
        {
            InitializeComponent(); 
        }

        private string imageSource;
        public string ImageSource
        {
            get
            {
                return imageSource;
            }
            set
            {
                imageSource = value;
                // A null path leaves the previous image in place; any other path is resolved as a
                // relative URI.
                if (value != null)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri(value, UriKind.Relative));
                    this.TranImage.Source = bitmap;
                }
            }
        }
        private string titleName;
        public string TitleName
        {
            get
            {
                return titleName;
            }
            set
            {
                titleName = value;
                if (value != null)
                {
                    this.TranButton.Content = value;
                    this.TranLabel.Content = value;
                }
            }
        }

        public string SubFormName { get; set; }
        public string SubFormAdUrl { get; set; }

        private Window winForm { get; set; }
        public void TranButton_Click(object sender, RoutedEventArgs e)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            AppContext.AdsUrl = SubFormAdUrl;
            // SubFormName must be the namespace-qualified name of a Window type in this assembly
            // with a public parameterless constructor; ShowDialog blocks until that window closes.
            winForm = asm.CreateInstance(SubFormName) as Window;
            winForm.ShowDialog();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets only the right margin, to half the control width minus half the label width; a
            // 100-wide control with a 40-wide label gets a right margin of 30.
            this.TranLabel.Margin = new System.Windows.Thickness(0, 0, this.ActualWidth / 2 - this.TranLabel.ActualWidth / 2, 0);
        }

    }
}
