/*
 * Smaller image button that shows SubName in its label. On click it copies SubName and SubInt into
 * AppContext.CurrentproEntity, then opens the window named by SubFormName as a modal dialog
 * created by reflection.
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
    /// UCImageButtonSmall.xaml 的交互逻辑
    /// </summary>
    public partial class UCImageButtonSmall : UserControl
    {
        public UCImageButtonSmall()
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
                if (value != null)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri(value, UriKind.Relative));
                    this.TranImage.Source = bitmap;
                }
            }
        }           

        public string SubFormName { get; set; }

        private string subName;

        public string SubName
        {
            get { return subName; }
            // Unlike the image path, the label is updated even when the value is null.
            set { subName = value; this.TranLabel.Content = value; }
        }

        private int subInt;

        public int SubInt
        {
            get { return subInt; }
            set { subInt = value; }
        }

    

        private Window winForm { get; set; }
        public void TranButton_Click(object sender, RoutedEventArgs e)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            // Written before the window is created, so the values are already in place when its
            // constructor runs.
            AppContext.CurrentproEntity.Name = subName;
            AppContext.CurrentproEntity.Type = SubInt;

              // SubFormName must be the namespace-qualified name of a Window type in this
              // assembly; the call blocks until that window closes.
              winForm = asm.CreateInstance(SubFormName) as Window;
              winForm.ShowDialog();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
          
        }


    }
}
