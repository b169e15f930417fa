/*
 * Only loads its XAML content; the code-behind adds nothing beyond InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Commond.UserContorl
{
    /// <summary>
    /// UCRectangle.xaml 的交互逻辑
    /// </summary>
    public partial class UCRectangle : UserControl
    {
        public UCRectangle()
        {
            InitializeComponent();
        }
    }
}
