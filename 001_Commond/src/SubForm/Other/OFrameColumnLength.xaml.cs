/*
 * Collects a frame column's data and shows its effective-length calculation. The constructor fills
 * the controls from a new frameLData and switches AppContext into member mode, so a section chosen
 * elsewhere reaches cur_frameL.sec through db.PropertyChanged. The beam buttons open
 * OColumnGirders for the upper or lower beams. The calculate button requires a section, copies the
 * controls into cur_frameL and sends its XML to Member_frameL. Closing the window clears the
 * member flag and the shared section.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Commond.MajorClass.Other;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// 框架柱计算长度系数：柱截面由截面选取按钮取得(构件模式)，柱端梁由OColumnGirders录入，
    /// frameLData的输入 → Member_frameL → 计算书
    /// </summary>
    public partial class OFrameColumnLength : Window
    {
        frameLData cur_frameL = new frameLData();

        public OFrameColumnLength()
        {
            InitializeComponent();
            cbbType.SelectedIndex = cur_frameL.typ;
            cbbDirection.SelectedIndex = cur_frameL.dir;
            cbbDown.SelectedIndex = cur_frameL.down;
            uctbH.tbNumber.Text = cur_frameL.H.ToString();
            SectionMode();
        }

        /// <summary>
        /// 截面窗口“确定”后设AppContext.SectionData并改db.Name，通知本窗口
        /// </summary>
        void SectionMode()
        {
            // A fresh DataBind each time means the handler is attached to whatever object
            // AppContext.db now holds.
            AppContext.IsMember = 1;
            AppContext.db = new DataBind("", 1);
            AppContext.db.PropertyChanged += db_PropertyChanged;
        }

        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change copies the shared section, whatever property changed.
            cur_frameL.sec = AppContext.SectionData;
            gridSectionName.Text = AppContext.db.Name;
        }

        private void btnBeam_Click(object sender, RoutedEventArgs e)
        {
            // Both beam buttons share this handler; the sender decides between upper and lower.
            bool up = sender == btnBeamU;
            OColumnGirders dlg = new OColumnGirders();
            dlg.TEventHandler += (s, a) =>
            {
                // The list is replaced only if the dialog raises its event; otherwise the earlier
                // list stays.
                if (up) cur_frameL.beamU = a.BeamList; else cur_frameL.beamD = a.BeamList;
            };
            dlg.ShowDialog();
            // 对话框关闭时清了构件模式并换了AppContext.db，这里重新接上
            SectionMode();
            lbBeam.Content = "上端梁" + cur_frameL.beamU.Count + "根，下端梁" + cur_frameL.beamD.Count + "根";
        }

        private void btnSetionCal_Click(object sender, RoutedEventArgs e)
        {
            // xmlData calls sec.xmlData, so a null section is rejected before anything is built.
            if (cur_frameL.sec == null)
            {
                MessageLanguage.XWShowTips("没有定义“主截面”！");
                return;
            }
            try
            {
                cur_frameL.typ = cbbType.SelectedIndex;
                cur_frameL.dir = cbbDirection.SelectedIndex;
                cur_frameL.down = cbbDown.SelectedIndex;
                cur_frameL.H = Convert.ToDouble(uctbH.tbNumber.Text);
                string result = new Member_frameL().calResult(cur_frameL.xmlData());
                rtbResult.Document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
            }
            catch (Exception)
            {
                MessageLanguage.XWShowTips("请输入正确的数据！");
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppContext.IsMember = 0;
            AppContext.SectionData = null;
        }
    }
}
