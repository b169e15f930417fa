/*
 * Shows a window whose browser displays a fixed HTML page from the Data folder under the
 * application base directory.
 */
namespace Commond.SubForm.Other
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class WindPicture : Window
    {
        public WindPicture()
        {
            InitializeComponent();
            this.webBrowser1.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"Data\体型系数表.htm", UriKind.Absolute);
            
        }
    }
}
