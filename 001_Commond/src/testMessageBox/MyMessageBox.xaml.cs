/*
 * Custom message-box window: the title goes into a label, a link click passes the stored URL to
 * Process.Start, and the link or OK button closes the window.
 */
using System.Windows;
using System.Diagnostics;

namespace testMessageBox
{
    /// <summary>
    /// MyMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class MyMessageBox : Window
    {
        string message;
        string url;

        public MyMessageBox(string title, string lbBook, string uurl)
        {
            InitializeComponent();
            Title = title;
            url = uurl;

        }

        private void main_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, so it runs from this handler.
            DragMove();
        }

        /// <summary>
        /// Hides Window.Title and reads and writes the label, so the window's own caption stays
        /// unchanged.
        /// </summary>
        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public MyMessageBox()
        {
            InitializeComponent();
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string BtnOK
        {
            get { return this.btn_yes.Content.ToString(); }
            set { this.btn_yes.Content = value; }
        }
        private void llbBook_Click(object sender, RoutedEventArgs e)
        {
            // Uses whichever URL the constructor or Url setter stored last.
            System.Diagnostics.Process.Start(this.Url);
            this.Close();
        }
        private void Btn_yes_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
