/*
 * Main window code-behind; it only loads its XAML-defined content.
 */
using System.Windows;

namespace Commond
{
    /// <summary>
    /// 主窗口：截面、构件、节点、其他计算的入口
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
