/*
 * Edits one profiled-deck record and runs its check. On load, the standard profile tables are read
 * through prssAll.getprss(). The type and profile combo boxes are then set from cur, and every
 * field is filled from cur. Choosing a type lists that type's standard profiles, and choosing a
 * profile copies its geometry into the fields through Shape. The calculate button copies all
 * fields back into cur via SaveCurData, passes cur's XML and the separate rainfall value to
 * Member_prss.calResult, and shows the returned text in rtbResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Commond.Entity;
using Commond.MajorClass;
using prss;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// 压型板
    /// </summary>
    public partial class MProfiledDeck : Window
    {
        /// <summary>
        /// The record shown and edited. It is created once with the window, so the first display
        /// uses prssData's constructor values, and only SaveCurData writes to it afterwards.
        /// </summary>
        private prssData cur = new prssData();
        private string result = "";

        public MProfiledDeck()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Must run before cbType is set, because the SelectionChanged handler of cbType reads
            // the prss_YW, prss_YQ and prss_YL lists that this call fills.
            prssAll.getprss();
            // 先选板材类型和板型(填入标准板型尺寸)，再显示cur的数据
            cbType.SelectedIndex = cur.lx;
            // When this changes the index, cbName_SelectionChanged calls Shape with the table's
            // dimensions. The lines after it then overwrite those fields with cur's own values, so
            // dimensions edited and stored in cur are what the user sees.
            cbName.SelectedIndex = cur.bx;
            uctbB.tbNumber.Text = cur.bk.ToString(); uctbLb.tbNumber.Text = cur.lb.ToString();
            uctbH.tbNumber.Text = cur.h.ToString(); uctbT.tbNumber.Text = cur.t.ToString();
            uctbB1.tbNumber.Text = cur.b1.ToString(); uctbB2.tbNumber.Text = cur.b2.ToString();
            chbJu.IsChecked = cur.ju; cbTyu.SelectedIndex = cur.tyu; uctbNu.tbNumber.Text = cur.nu.ToString();
            uctbBku.tbNumber.Text = cur.bku.ToString(); uctbHu.tbNumber.Text = cur.hu.ToString();
            chbJd.IsChecked = cur.jd; cbTyd.SelectedIndex = cur.tyd; uctbNd.tbNumber.Text = cur.nd.ToString();
            uctbBkd.tbNumber.Text = cur.bkd.ToString(); uctbHd.tbNumber.Text = cur.hd.ToString();
            // Material numbers below 7 show as index 0 and the rest as index 1. SaveCurData writes
            // back only 0 or 7, so a stored 3, for example, comes back as 0.
            cbMat.SelectedIndex = cur.mat < 7 ? 0 : 1; tbClxh.Text = cur.clxh;
            uctbF.tbNumber.Text = cur.f.ToString(); uctbFv.tbNumber.Text = cur.fv.ToString(); uctbFy.tbNumber.Text = cur.fy.ToString();
            // s is displayed divided by 1000 and SaveCurData multiplies it back, so a stored 6000
            // shows as 6.
            uctbKs.tbNumber.Text = cur.ks.ToString(); uctbS.tbNumber.Text = (cur.s / 1000).ToString(); uctbLc.tbNumber.Text = cur.lc.ToString();
            uctbQd.tbNumber.Text = cur.qd.ToString(); uctbQl.tbNumber.Text = cur.ql.ToString(); uctbFc.tbNumber.Text = cur.fc.ToString();
            uctbQwz.tbNumber.Text = cur.qwz.ToString(); uctbQwf.tbNumber.Text = cur.qwf.ToString();
            uctbPd.tbNumber.Text = cur.pd.ToString(); uctbZbc.tbNumber.Text = cur.zbc.ToString(); uctbCcxs.tbNumber.Text = cur.ccxs.ToString();
            // The rainfall value P5 is not part of cur, so it restarts at 0 on every load.
            tbPro.Text = cur.pro_s; tbCit.Text = cur.cit_s; cbPer.SelectedIndex = cur.per; uctbP5.tbNumber.Text = "0";
        }

        /// <summary>
        /// 板材类型对应的标准板型表：屋面板YW、墙面板YQ、楼承板YL
        /// </summary>
        private void cbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items drops the selection, which can raise cbName_SelectionChanged with
            // index -1; that handler returns on a negative index.
            cbName.Items.Clear();
            // Only indices 0, 1 and 2 fill the list. Items are added in table order, so cbName's
            // index can address the table directly.
            if (cbType.SelectedIndex == 0) foreach (Form_YW p in prssAll.prss_YW) cbName.Items.Add(p.YW_name);
            if (cbType.SelectedIndex == 1) foreach (Form_YQ p in prssAll.prss_YQ) cbName.Items.Add(p.YQ_name);
            if (cbType.SelectedIndex == 2) foreach (Form_YL p in prssAll.prss_YL) cbName.Items.Add(p.YL_name);
            // Selecting the first profile makes cbName_SelectionChanged fill the geometry fields
            // from it.
            cbName.SelectedIndex = 0;
        }

        private void cbName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int i = cbName.SelectedIndex;
            // A negative index means nothing is selected, for example while the list is being
            // cleared, so nothing is copied.
            if (i < 0) return;
            // The index addresses the table for the current type. The cast assumes every entry of
            // prss_YW is a Form_YW, and likewise for the other two tables.
            if (cbType.SelectedIndex == 0) { Form_YW p = (Form_YW)prssAll.prss_YW[i]; Shape(p.YW_bk, p.YW_lb, p.YW_h, p.YW_t, p.YW_b1, p.YW_b2, p.YW_ju, p.YW_tyu, p.YW_nu, p.YW_bku, p.YW_hu, p.YW_jd, p.YW_tyd, p.YW_nd, p.YW_bkd, p.YW_hd); }
            if (cbType.SelectedIndex == 1) { Form_YQ p = (Form_YQ)prssAll.prss_YQ[i]; Shape(p.YQ_bk, p.YQ_lb, p.YQ_h, p.YQ_t, p.YQ_b1, p.YQ_b2, p.YQ_ju, p.YQ_tyu, p.YQ_nu, p.YQ_bku, p.YQ_hu, p.YQ_jd, p.YQ_tyd, p.YQ_nd, p.YQ_bkd, p.YQ_hd); }
            if (cbType.SelectedIndex == 2) { Form_YL p = (Form_YL)prssAll.prss_YL[i]; Shape(p.YL_bk, p.YL_lb, p.YL_h, p.YL_t, p.YL_b1, p.YL_b2, p.YL_ju, p.YL_tyu, p.YL_nu, p.YL_bku, p.YL_hu, p.YL_jd, p.YL_tyd, p.YL_nd, p.YL_bkd, p.YL_hd); }
        }

        /// <summary>
        /// Writes the sixteen geometry values to the controls only; cur stays unchanged until
        /// SaveCurData reads the controls back.
        /// </summary>
        private void Shape(double bk, double lb, double h, double t, double b1, double b2, bool ju, int tyu, int nu, double bku, double hu, bool jd, int tyd, int nd, double bkd, double hd)
        {
            uctbB.tbNumber.Text = bk.ToString(); uctbLb.tbNumber.Text = lb.ToString(); uctbH.tbNumber.Text = h.ToString(); uctbT.tbNumber.Text = t.ToString();
            uctbB1.tbNumber.Text = b1.ToString(); uctbB2.tbNumber.Text = b2.ToString();
            chbJu.IsChecked = ju; cbTyu.SelectedIndex = tyu; uctbNu.tbNumber.Text = nu.ToString(); uctbBku.tbNumber.Text = bku.ToString(); uctbHu.tbNumber.Text = hu.ToString();
            chbJd.IsChecked = jd; cbTyd.SelectedIndex = tyd; uctbNd.tbNumber.Text = nd.ToString(); uctbBkd.tbNumber.Text = bkd.ToString(); uctbHd.tbNumber.Text = hd.ToString();
        }

        protected void SaveCurData()
        {
            cur.lx = cbType.SelectedIndex; cur.bx = cbName.SelectedIndex; cur.name = cbName.Text;
            cur.bk = Convert.ToDouble(uctbB.tbNumber.Text); cur.lb = Convert.ToDouble(uctbLb.tbNumber.Text);
            cur.h = Convert.ToDouble(uctbH.tbNumber.Text); cur.t = Convert.ToDouble(uctbT.tbNumber.Text);
            cur.b1 = Convert.ToDouble(uctbB1.tbNumber.Text); cur.b2 = Convert.ToDouble(uctbB2.tbNumber.Text);
            // Comparing with true turns an unset (null) check state into false.
            cur.ju = chbJu.IsChecked == true; cur.tyu = cbTyu.SelectedIndex; cur.nu = Convert.ToInt32(uctbNu.tbNumber.Text);
            cur.bku = Convert.ToDouble(uctbBku.tbNumber.Text); cur.hu = Convert.ToDouble(uctbHu.tbNumber.Text);
            cur.jd = chbJd.IsChecked == true; cur.tyd = cbTyd.SelectedIndex; cur.nd = Convert.ToInt32(uctbNd.tbNumber.Text);
            cur.bkd = Convert.ToDouble(uctbBkd.tbNumber.Text); cur.hd = Convert.ToDouble(uctbHd.tbNumber.Text);
            // 材料编号0~6为钢材，7及以上为铝材
            cur.mat = cbMat.SelectedIndex == 1 ? 7 : 0; cur.clxh = tbClxh.Text;
            cur.f = Convert.ToDouble(uctbF.tbNumber.Text); cur.fv = Convert.ToDouble(uctbFv.tbNumber.Text); cur.fy = Convert.ToDouble(uctbFy.tbNumber.Text);
            cur.ks = Convert.ToInt32(uctbKs.tbNumber.Text); cur.s = Convert.ToDouble(uctbS.tbNumber.Text) * 1000; cur.lc = Convert.ToDouble(uctbLc.tbNumber.Text);
            cur.qd = Convert.ToDouble(uctbQd.tbNumber.Text); cur.ql = Convert.ToDouble(uctbQl.tbNumber.Text); cur.fc = Convert.ToDouble(uctbFc.tbNumber.Text);
            cur.qwz = Convert.ToDouble(uctbQwz.tbNumber.Text); cur.qwf = Convert.ToDouble(uctbQwf.tbNumber.Text);
            cur.pd = Convert.ToDouble(uctbPd.tbNumber.Text); cur.zbc = Convert.ToDouble(uctbZbc.tbNumber.Text); cur.ccxs = Convert.ToDouble(uctbCcxs.tbNumber.Text);
            cur.pro_s = tbPro.Text; cur.cit_s = tbCit.Text; cur.per = cbPer.SelectedIndex; cur.per_s = cbPer.Text;
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // cur must be updated first, because the XML is built from cur and not from the
                // controls.
                SaveCurData();
                // p5(设计降雨强度)不在XML中，单独传给计算
                result = new Member_prss().calResult(cur.xmlData(), Convert.ToDouble(uctbP5.tbNumber.Text), !cbDetail.IsChecked.Value);
                rtbResult.Document = usua.res_doc.textcon(result, rtbResult);
            }
            catch (Exception) { MessageLanguage.XWShowTips("请输入正确的数据！"); }
        }
    }
}
