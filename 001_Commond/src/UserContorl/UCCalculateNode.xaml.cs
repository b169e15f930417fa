/*
 * Collects X,Y coordinate pairs into a numbered list box. The add handler first raises pBtnClick,
 * then either clears the two input boxes or appends an entry built from them, such as
 * "3-----1.5,2". Delete renumbers the entries after the removed one so the numbering stays
 * continuous, and clear empties the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Commond.UserContorl
{
    /// <summary>
    /// UCCalculateNode.xaml 的交互逻辑
    /// </summary>
    public partial class UCCalculateNode : UserControl
    {
         public UCCalculateNode()
        {
            InitializeComponent();
        }

        public string greenPrmopt { get; set; }

        /// <summary>
        /// 新增按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {

            // Raised before FlagValue is read, so a handler can set FlagValue to 1 and make this
            // click only clear the inputs, adding nothing.
            this.pBtnClick.Invoke(sender, e);
            if (this.FlagValue == 1)
            {
                this.uctbX.tbNumber.Text = "";
                this.uctbY.tbNumber.Text = "";

                this.FlagValue = 0;
                return;
            }

            if (uctbX.tbNumber.Text != "" & uctbY.tbNumber.Text != "")
            {
                // Numbered from the current count: with two entries and inputs 3 and 4 this adds
                // "3-----3,4".
                lbData.Items.Add((lbData.Items.Count + 1).ToString() + "-----" + uctbX.tbNumber.Text + "," + uctbY.tbNumber.Text);
            }
            else
            {
                MessageLanguage.XWShowTips("请输入相应的坐标值");
            }
        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lbData.Items.Count > 0 && lbData.SelectedIndex >= 0)
            {
                // Walks the entries after the selected one and replaces each leading number with
                // its new index, keeping the text from the first '-' on. Selecting the first of
                // "1-----a", "2-----b" and "3-----c" turns the later two into "1-----b" and
                // "2-----c" before the removal below.
                int I = lbData.SelectedIndex + 1;
                int k = lbData.Items.Count;
                for (int i = 0; i < k; i++)
                {
                    if (I + 1 > k)
                    {
                        break;
                    }
                    string z = lbData.Items[I].ToString();
                    lbData.Items[I] = I.ToString() + z.Substring(z.IndexOf('-'));
                    I = I + 1;
                }
                lbData.Items.RemoveAt(lbData.SelectedIndex);
            }
        }
        /// <summary>
        /// 清空按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClear_Click(object sender, RoutedEventArgs e)
        {
            lbData.Items.Clear();
        }

        public event EventHandler pBtnClick;//定义事件
        public  int FlagValue ;

        //添加用户控件的时候绑定文本数据,UC的按钮事件,要和添加的UC的里面的文本控件的位置有一定的关系
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Read only once at load, so later changes to greenPrmopt are not shown.
            lbGreenChar.Content = this.greenPrmopt;
        }
    }
}
