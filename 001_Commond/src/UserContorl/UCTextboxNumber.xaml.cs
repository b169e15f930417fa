/*
 * Text box wrapper that validates input as it is typed and again when focus leaves. With Value
 * above zero it checks the text against a name pattern. Otherwise it accepts a number and, on
 * leaving, checks it against the MinNumber–MaxNumber range, or against the comma-separated values
 * in RegularNumber when both limits are 0. Rejected input is trimmed or cleared, with an error
 * message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Commond.UserContorl
{
    /// <summary>
    /// UCTextboxNumber.xaml 的交互逻辑
    /// </summary>
    public partial class UCTextboxNumber : UserControl
    {

        public UCTextboxNumber()
        {
            InitializeComponent();
            // Uses the declared Width, not ActualWidth. While Width is unset it is NaN, so the
            // inner box also gets NaN, which WPF treats as automatic size; the SizeChanged handler
            // repeats this calculation.
            this.tbNumber.Width = this.Width-6;
        }
        /// <summary>
        /// 大于0时按算例名校验输入,否则按数值校验
        /// </summary>
        public int Value { get; set; }
        /// <summary>
        /// 给定数值的最小值
        /// </summary>
        public double MinNumber { get; set; }
        /// <summary>
        /// 给定数值的最大值
        /// </summary>
        public double MaxNumber { get; set; }
        /// <summary>
        /// 给定的特定数组值,数值之间用逗号分隔
        /// </summary>
        public string RegularNumber { get; set; }

        private void tbNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
           if (Value > 0)
            {

                // The class admits ASCII letters, digits, '_', '.', '+', '[' and a range of CJK
                // ideographs, and the text must contain at least one character.
                string sss = @"^[a-zA-Z0-9_.+[一-龥]+$";
                System.Text.RegularExpressions.Regex testNumber = new System.Text.RegularExpressions.Regex(sss);
                if (!testNumber.IsMatch(tbNumber.Text))
                {
                     if (tbNumber.Text.Length > 1)
                    {
                        MessageLanguage.XWShowError("算例名:必须是汉字、字母、数字、下划线的组合");
                        // Drops only the last character. Assigning Text raises TextChanged again,
                        // so the shortened text is checked anew.
                        tbNumber.Text = tbNumber.Text.Substring(0, tbNumber.Text.Length - 1);
                        tbNumber.SelectionStart = tbNumber.Text.Length;
                    }
                     else if (tbNumber.Text.Length == 1)
                     {
                         tbNumber.Text = "";
                     }
                   
                }
           }
            else
            {
                // An optional minus, digits, an optional point, then more digits. "12." passes
                // while typing, but ".5" and "3a" do not, and "3a" is cut back to "3".
                string s = "^[-]?\\d+[.]?\\d*$";
                System.Text.RegularExpressions.Regex testNum = new System.Text.RegularExpressions.Regex(s);
                // Empty text and a lone minus are skipped so the box can be cleared or a negative number started.
                if (tbNumber.Text != "" && tbNumber.Text != "-")
                {
                    if (!testNum.IsMatch(tbNumber.Text))
                    {
                        MessageLanguage.XWShowError("请输入数字");
                        tbNumber.Text = tbNumber.Text.Substring(0, tbNumber.Text.Length - 1);
                        tbNumber.SelectionStart = tbNumber.Text.Length;
                    }
                }
            }
        }

        private void tbNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            if (tbNumber.Text == "-")
            {
                tbNumber.Text = "";
            }
            if (tbNumber.Text == "")
            {
                return;
            }
            if (Value > 0)
            {
                return;
            }
            // Both limits at 0 switch to list mode. If RegularNumber has no comma, no check is
            // made and any number is kept.
            if (MaxNumber == 0 && MinNumber == 0)
            {
                if (RegularNumber != null && RegularNumber.Contains(','))
                {
                    int i = 0;
                    string[] s = RegularNumber.Split(',');
                    // Compared as doubles parsed in the current culture, so with "0.5,1,2" an
                    // input of "1.0" matches 1.
                    if (s.Any(s1 => Convert.ToDouble(s1) == Convert.ToDouble(tbNumber.Text)))
                    {
                        i = 1;
                    }
                    if (i == 0)
                    {
                        MessageLanguage.XWShowError("请输入在标注之中的一个数值");
                        tbNumber.Text = "";
                        tbNumber.SelectionStart = tbNumber.Text.Length;
                        tbNumber.Focus();
                        return;
                    }
                }
            }
            else if (Convert.ToDouble(tbNumber.Text) > MaxNumber || Convert.ToDouble(tbNumber.Text) < MinNumber)
            {
                MessageLanguage.XWShowError("请输入在标注范围之内的数值");
                tbNumber.Text = "";
                tbNumber.SelectionStart = tbNumber.Text.Length;
                tbNumber.Focus();
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.tbNumber.Width = this.Width - 6;
        }
      
    }
}
