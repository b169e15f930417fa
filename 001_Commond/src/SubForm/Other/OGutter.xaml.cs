/*
 * Edits a gutter record and shows its check. The constructor copies gutterData's defaults into the
 * fields. The calculate button copies them back, then passes the XML, the separate rainfall value
 * and the detail flag to Other_gutter.calResult and displays the returned text. Any parsing or
 * calculation exception shows one tip and leaves the previous result displayed.
 */
using System;
using System.Windows;
using Commond.MajorClass.Other;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// 天沟：gutterData的输入 → Other_gutter → 计算书
    /// </summary>
    public partial class OGutter : Window
    {
        gutterData cur_gutter = new gutterData();

        public OGutter()
        {
            InitializeComponent();
            tbPro.Text = cur_gutter.pro_s;
            tbCity.Text = cur_gutter.cit_s;
            tbPer.Text = cur_gutter.per_s;
            // P5 is not stored in gutterData, so it starts at 4 each time the window opens.
            uctbP5.tbNumber.Text = "4";
            uctbL.tbNumber.Text = cur_gutter.L.ToString();
            uctbB.tbNumber.Text = cur_gutter.B.ToString();
            uctbA.tbNumber.Text = cur_gutter.A.ToString();
            uctbH.tbNumber.Text = cur_gutter.H.ToString();
            uctbN.tbNumber.Text = cur_gutter.N.ToString();
            uctbI.tbNumber.Text = cur_gutter.i.ToString();
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cur_gutter.pro_s = tbPro.Text;
                cur_gutter.cit_s = tbCity.Text;
                cur_gutter.per_s = tbPer.Text;
                cur_gutter.L = Convert.ToDouble(uctbL.tbNumber.Text);
                cur_gutter.B = Convert.ToDouble(uctbB.tbNumber.Text);
                cur_gutter.A = Convert.ToDouble(uctbA.tbNumber.Text);
                cur_gutter.H = Convert.ToDouble(uctbH.tbNumber.Text);
                cur_gutter.N = Convert.ToDouble(uctbN.tbNumber.Text);
                cur_gutter.i = Convert.ToDouble(uctbI.tbNumber.Text);
                // The (bool) cast throws when the check box has no state; the catch below handles
                // it.
                string result = new Other_gutter().calResult(cur_gutter.xmlData(), Convert.ToDouble(uctbP5.tbNumber.Text), !(bool)cbDetail.IsChecked);
                rtbResult.Document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }
    }
}
