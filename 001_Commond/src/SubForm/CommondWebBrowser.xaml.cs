/*
 * Shows a window whose browser control loads a named Word document from Data\Word under the
 * application base directory.
 */
namespace Commond.SubForm
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class CommondWebBrowser : Window
    {
        private string htm;

        public CommondWebBrowser(string html)
        {
            this.InitializeComponent();
            // Callers pass the bare file name; ".doc" is appended here.
            WebBroCommond.Navigate(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"Data\Word\" + html + ".doc", UriKind.Absolute));
            htm = html;
            // The windows' help links only construct this window, so it shows itself.
            this.Show();
        }

        private void WebBroCommond_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
