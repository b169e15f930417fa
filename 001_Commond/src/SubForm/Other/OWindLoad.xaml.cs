/*
 * Edits a wind-load record and shows its calculation. The constructor fills the text fields and
 * combo-box indexes from a new windData. The calculate button copies every field back, storing
 * both the index and the displayed text of each combo box, then sends the XML to
 * Other_wind.calResult and shows the returned text. The link opens WindPicture as a modal window.
 * Any exception during copying or calculation shows one tip, and rtbResult keeps its earlier
 * content because it is assigned only after success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Commond.MajorClass.Other;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// 风荷载：windData的输入 → Other_wind → 计算书；体型系数表由WindPicture显示
    /// </summary>
    public partial class OWindLoad : Window
    {
        windData cur_wind = new windData();

        public OWindLoad()
        {
            InitializeComponent();
            tbPro.Text = cur_wind.pro_s;
            tbCity.Text = cur_wind.cit_s;
            tbPer.Text = cur_wind.per_s;
            uctbW0.tbNumber.Text = cur_wind.w0.ToString();
            cbbSurV.SelectedIndex = cur_wind.surV;
            uctbH0.tbNumber.Text = cur_wind.h0.ToString();
            uctbUz.tbNumber.Text = cur_wind.uz.ToString();
            uctbBgz.tbNumber.Text = cur_wind.bgz.ToString();
            cbbMod.SelectedIndex = cur_wind.mod;
            uctbAlf.tbNumber.Text = cur_wind.alf.ToString();
            uctbHp.tbNumber.Text = cur_wind.hp.ToString();
            uctbAa.tbNumber.Text = cur_wind.aa.ToString();
            uctbYe.tbNumber.Text = cur_wind.ye.ToString();
            uctbUs.tbNumber.Text = cur_wind.us.ToString();
            cbbIsbz.SelectedIndex = cur_wind.isbz;
            cbbSs.SelectedIndex = cur_wind.ss;
            cbbSt.SelectedIndex = cur_wind.st;
            uctbH.tbNumber.Text = cur_wind.h.ToString();
            uctbB.tbNumber.Text = cur_wind.b.ToString();
            uctbB1.tbNumber.Text = cur_wind.b1.ToString();
            cbbTat.SelectedIndex = cur_wind.tat;
            uctbD.tbNumber.Text = cur_wind.d.ToString();
            uctbTs.tbNumber.Text = cur_wind.ts.ToString();
            uctbBz.tbNumber.Text = cur_wind.bz.ToString();
        }

        /// <summary>
        /// Reads the displayed text of the selected item, assuming the items are ComboBoxItem
        /// objects and one is selected. With no selection, SelectedItem is null and this throws;
        /// the cast also throws if the items are of another type. Both cases reach the catch in
        /// btnSetionCal_Click.
        /// </summary>
        static string Text(ComboBox cb)
        {
            return ((ComboBoxItem)cb.SelectedItem).Content.ToString();
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cur_wind.pro_s = tbPro.Text;
                cur_wind.cit_s = tbCity.Text;
                cur_wind.per_s = tbPer.Text;
                cur_wind.w0 = Convert.ToDouble(uctbW0.tbNumber.Text);
                // Index and text are both stored, so windData receives each choice as a number and
                // as the text shown to the user.
                cur_wind.surV = cbbSurV.SelectedIndex;
                cur_wind.surV_s = Text(cbbSurV);
                cur_wind.h0 = Convert.ToDouble(uctbH0.tbNumber.Text);
                cur_wind.uz = Convert.ToDouble(uctbUz.tbNumber.Text);
                cur_wind.bgz = Convert.ToDouble(uctbBgz.tbNumber.Text);
                cur_wind.mod = cbbMod.SelectedIndex;
                cur_wind.mod_s = Text(cbbMod);
                cur_wind.alf = Convert.ToDouble(uctbAlf.tbNumber.Text);
                cur_wind.hp = Convert.ToDouble(uctbHp.tbNumber.Text);
                cur_wind.aa = Convert.ToDouble(uctbAa.tbNumber.Text);
                cur_wind.ye = Convert.ToDouble(uctbYe.tbNumber.Text);
                cur_wind.us = Convert.ToDouble(uctbUs.tbNumber.Text);
                cur_wind.isbz = cbbIsbz.SelectedIndex;
                cur_wind.isbz_s = Text(cbbIsbz);
                cur_wind.ss = cbbSs.SelectedIndex;
                cur_wind.ss_s = Text(cbbSs);
                cur_wind.st = cbbSt.SelectedIndex;
                cur_wind.st_s = Text(cbbSt);
                cur_wind.h = Convert.ToDouble(uctbH.tbNumber.Text);
                cur_wind.b = Convert.ToDouble(uctbB.tbNumber.Text);
                cur_wind.b1 = Convert.ToDouble(uctbB1.tbNumber.Text);
                cur_wind.tat = cbbTat.SelectedIndex;
                cur_wind.tat_s = Text(cbbTat);
                cur_wind.d = Convert.ToDouble(uctbD.tbNumber.Text);
                cur_wind.ts = Convert.ToDouble(uctbTs.tbNumber.Text);
                cur_wind.bz = Convert.ToDouble(uctbBz.tbNumber.Text);
                // Every field of cur_wind is assigned above before xmlData builds the XML from it.
                string result = new Other_wind().calResult(cur_wind.xmlData());
                rtbResult.Document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        /// <summary>
        /// ShowDialog blocks until WindPicture is closed.
        /// </summary>
        private void linkLabel1_Click(object sender, RoutedEventArgs e)
        {
            new WindPicture().ShowDialog();
        }
    }
}
