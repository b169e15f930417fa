/*
 * A WPF Run whose text can be set through a bindable dependency property. Whenever BoundText
 * changes, the change callback copies the new value into the Run's Text.
 */
using System.Windows;
using System.Windows.Documents;


namespace Commond
{
    public class BindableRun : Run
    {
        /// <summary>
        /// Registered with only a change callback. A value that is not a string reaches Text as
        /// null through the as cast.
        /// </summary>
        public static readonly DependencyProperty BoundTextProperty =
                        DependencyProperty.Register(
                            "BoundText",
                            typeof(string),
                            typeof(BindableRun),
                            new PropertyMetadata(OnBoundTextChanged)
                            );
        /// <summary>
        /// 绑定文本变化时更新Run的文本
        /// </summary>
        private static void OnBoundTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
                ((Run)d).Text = e.NewValue as string;
        }

        public string BoundText
        {
            get
            {
                return GetValue(BoundTextProperty) as string;
            }

            set
            {
                SetValue(BoundTextProperty, value);
            }
        }

    }
}
