using System.Windows;

namespace Commond
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public static class MessageLanguage
    {
        public static void XWShowTips(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        public static void XWShowError(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        public static void XWShowSuccess(string msg)
        {
            MessageBox.Show(msg, "成功", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        /// <summary>
        /// Returns the button clicked, Yes or No, so callers can branch on it; the other three
        /// helpers return nothing.
        /// </summary>
        public static MessageBoxResult XWShowYesNoAndWarning(string msg)
        {
            return MessageBox.Show(msg, "警告", MessageBoxButton.YesNo, MessageBoxImage.Warning);
        }
    }
}
