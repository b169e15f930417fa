/*
 * Drives the save-data pages of the WPF UI: it fills a DataGrid with saved cases from the local
 * SQLite store or the server database, saves the current section or component as XML, and handles
 * the delete, upload, download and visit actions on grid rows. The local and net buttons set
 * AppContext.User.IsOnline and pick which store the grid shows, and later row actions use each
 * row's IsNetData to decide where data is read from and written to. Grid reloads are queued on the
 * window's Dispatcher, so they run after the calling handler returns. A save result of 0 means
 * saved, 1 means a duplicate name, and 2 means the case limit was reached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Controls;
using System.Data.SqlTypes;
using System.Xml;
using static Commond.MajorClass.section;
using System.Windows;
using Commond.Entity;
using System.Xml.Schema;
using System.Media;
using MessageBox = System.Windows.MessageBox;
using Point = Commond.MajorClass.section.Point;
using Commond.UserContorl;

namespace Commond
{
    public class DataOperate
    {
        #region
        public int Coun = 0;

        /// <summary>
        /// Native export taking an integer and four ANSI string buffers, with cdecl calling
        /// convention.
        /// </summary>
        [DllImport("ee.dll", EntryPoint = "?readee@@YAJHPAD000@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern static int readee(int ino, StringBuilder noi, StringBuilder corp, StringBuilder date,
                StringBuilder user);

        /// <summary>
        /// Calls the native readee with code 5 and four local 200-character buffers, and returns
        /// its result; any exception, such as the DLL being absent, is written to the console and
        /// yields 0.
        /// </summary>
        public int readee_(int strSoftwareName, StringBuilder noi, StringBuilder corp, StringBuilder date,
                StringBuilder user)
        {
            try
            {
                StringBuilder szMessage = new StringBuilder(200);
                StringBuilder szProductName = new StringBuilder(200);
                StringBuilder szExpirationDate = new StringBuilder(200);
                StringBuilder szUser = new StringBuilder(200);

                int a = readee(5, szMessage, szProductName, szExpirationDate, szUser);
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 0;
            }
        }
        #endregion


        /// <summary>
        /// Fills the grid from AppContext.GetList for this type on the UI thread, and hides the
        /// grid when the list comes back empty.
        /// </summary>
        public void LoadLocalData(DataGrid dgSaveData, string sType, Window wd)
        {
            wd.Dispatcher.BeginInvoke(new Action(delegate()
            {
                dgSaveData.ItemsSource = AppContext.GetList(sType);
                dgSaveData.Visibility = Visibility.Visible;
                // Items.Count is read right after ItemsSource is set, so an empty list hides the
                // grid instead of showing an empty table.
                if (dgSaveData.Items.Count <= 0)
                {
                    dgSaveData.Visibility = Visibility.Hidden;
                }
            }));
        }

        /// <summary>
        /// Switches the page to the local store: marks the user offline, highlights the local
        /// button red, labels the action column "上传" (upload) and hides the visit column.
        /// </summary>
        public void BtnLocalClick(Button btnLocal, Button btnNet, DataGrid dgSaveData, string sType, Window wd, DataGridHyperlinkColumn dghc = null,
            DataGridHyperlinkColumn VisitNetColumn = null)
        {
            AppContext.User.IsOnline = false;
            btnLocal.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            btnNet.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.AliceBlue);
            if (dghc != null) dghc.Header = "上传";
            if (VisitNetColumn != null) VisitNetColumn.Visibility = Visibility.Hidden;

            wd.Dispatcher.BeginInvoke(new Action(delegate()
            {
                // Local rows come from SQLite, and the false flag passed to VoluationData marks
                // them as local data.
                List<Entity.CommondEntity> list = AppContext.VoluationData(SQLiteHelper.GetMyCalculateData(sType),false);
                dgSaveData.ItemsSource = list;
                dgSaveData.Visibility = Visibility.Visible;
                if (dgSaveData.Items.Count <= 0)
                {
                    dgSaveData.Visibility = Visibility.Hidden;
                }
            }));
        }


        /// <summary>
        /// Switches to the server store only after a login: if the login form leaves Account empty,
        /// the local button stays highlighted and nothing else changes.
        /// </summary>
        public void BtnNetClick(Button btnLocal, Button btnNet, DataGrid dgSaveData, string sType, Window wd, DataGridHyperlinkColumn dghc = null,
            DataGridHyperlinkColumn VisitNetColumn = null)
        {
            AppContext.ShowLoginFrm();
            btnLocal.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.AliceBlue);
            // An empty Account after ShowLoginFrm means the user cancelled or failed to log in.
            if (AppContext.User.Account == "")
            {
                btnLocal.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                return;
            }
            AppContext.User.IsOnline = true;
            btnNet.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            if (dghc != null) dghc.Header = "下载";
            if (VisitNetColumn != null) VisitNetColumn.Visibility = Visibility.Visible;

            wd.Dispatcher.BeginInvoke(new Action(delegate()
            {
                // The queued load also checks AppContext.IsLogin, so the grid is not refreshed
                // unless it equals 1, even though the buttons have already switched.
                if (AppContext.IsLogin == 1)
                {
                    List<Entity.CommondEntity> list = AppContext.VoluationData(DBHelper.GetMyCalculateData(sType, AppContext.User.Account), true);
                    dgSaveData.ItemsSource = list;
                    dgSaveData.Visibility = Visibility.Visible;
                    if (dgSaveData.Items.Count <= 0)
                    {
                        dgSaveData.Visibility = Visibility.Hidden;
                    }
                }
            }));
        }


        /// <summary>
        /// 保存界面
        /// </summary>
        public void SaveJieMian(SecOriData curSec,string sType,string ucDiffsetName,DataGrid dgSaveData,Window wd)
        {
            // Works on a copy of curSec, so running sec_Comp and then sec_Cal does not change the
            // caller's section object; the XML is taken after both have run.
            SecData curSecData = new SecData();
            curSecData.OriData = new SecOriData(curSec);
            curSecData.sec_Comp();
            curSecData.sec_Cal();
            string xmlData = curSecData.OriData.xmlData();
            SqlXml dataInput = new SqlXml(XmlReader.Create(new StringReader(xmlData)));
            // SaveExample returns 0 on success, 1 when a case of that name already exists, and 2
            // when the local case limit is reached; each result gets its own branch below.
            int saveState = AppContext.SaveExample(ucDiffsetName, dataInput, sType);
            if (saveState == 0)
            {
                LoadLocalData(dgSaveData, sType, wd);
            }
            if (saveState == 1)
            {
                if (MessageBoxResult.Yes == MessageLanguage.XWShowYesNoAndWarning("本地数据库中有同名算例，是否替换？"))
                {
                    // Replacing overwrites the existing case's contents; the grid is not reloaded
                    // on this path.
                    AppContext.UpdateExample(ucDiffsetName, dataInput, sType, "1");
                }
            }
            if (saveState == 2)
            {
                MessageLanguage.XWShowTips("数据库中算例数目多于10个!");
            }
        }
        /// <summary>
        /// 保存界面
        /// </summary>
        public string SaveJieMian(SecOriData curSec)
        {
            // Same copy, compute and serialize steps as the overload above, but it returns the XML
            // text instead of storing it.
            SecData curSecData = new SecData();
            curSecData.OriData = new SecOriData(curSec);
            curSecData.sec_Comp();
            curSecData.sec_Cal();
            string xmlData = curSecData.OriData.xmlData();
            SqlXml dataInput = new SqlXml(XmlReader.Create(new StringReader(xmlData)));
            // Parsing through SqlXml means malformed XML throws here rather than being returned.
            return dataInput.Value;
        }
        /// <summary>
        /// 保存界面
        /// </summary>
        public string SaveGouJian(string xmlDat)
        {
            // An empty string returns at once, because XmlReader would throw on empty input.
            if (xmlDat == "")
            {
                return "";

            }
            SqlXml dataInput = new SqlXml(XmlReader.Create(new StringReader(xmlDat)));
            return dataInput.Value;
        }
        /// <summary>
        /// 保存界面
        /// </summary>
        public void SaveGouJian(string xmlDat, string sType, string ucDiffsetName, DataGrid dgSaveData, Window wd)
        {
            // Nothing is saved and no message is shown when there is no component XML.
            if (xmlDat == "")
            {
                return;

            }
            SqlXml dataInput = new SqlXml(XmlReader.Create(new StringReader(xmlDat)));
            // Uses the same 0, 1 and 2 save results as SaveJieMian, so both save paths behave the
            // same way for the user.
            int saveState = AppContext.SaveExample(ucDiffsetName, dataInput, sType);
            if (saveState == 0)
            {
                LoadLocalData(dgSaveData, sType, wd);
            }
            if (saveState == 1)
            {
                if (MessageBoxResult.Yes == MessageLanguage.XWShowYesNoAndWarning("本地数据库中有同名算例，是否替换？"))
                {
                    AppContext.UpdateExample(ucDiffsetName, dataInput, sType, "1");
                }
            }
            if (saveState == 2)
            {
                MessageLanguage.XWShowTips("数据库中算例数目多于10个!");
            }
        }
        #region 按钮点击事件
        /// <summary>
        /// Dispatches on the clicked label: "删除" deletes, "上传" or "下载" copies a case between
        /// stores, "访问" opens the web page, and anything else clears the rich text box; it returns
        /// false for delete and copy, and true for the rest.
        /// </summary>
        public bool ClickEvent(DataGrid dgSaveData, string clik, string sType, CommondEntity entity, RichTextBox rtb=null)
        {
            if (clik == "删除")
            {/*获取当前选择行索引*/
                // The row is removed from the bound list before the store delete, and ItemsSource
                // is reset to null first so the grid notices the changed plain List.
                var logoListItems = dgSaveData.ItemsSource as List<Entity.CommondEntity>;
                logoListItems.RemoveAt(dgSaveData.SelectedIndex);
                dgSaveData.ItemsSource = null;
                dgSaveData.ItemsSource = logoListItems;
                if (dgSaveData.Items.Count <= 0)
                {
                    dgSaveData.Visibility = Visibility.Hidden;
                }
                // IsNetData selects which store the case is deleted from.
                AppContext.DeleteExample(entity.ID, entity.IsNetData);
                return false;
            }
            else if (clik == "下载" || clik == "上传")//上传 或 下载
            {
                // Only upload needs an account; the login form is offered once, and the upload
                // stops if Account is still empty.
                if (clik == "上传")
                {
                    if (AppContext.User.Account == "")
                    {
                        AppContext.ShowLoginFrm();
                    }
                    if (AppContext.User.Account == "")
                    {
                        MessageLanguage.XWShowTips("请先登录，以便上传算例！");
                        return false;
                    }
                }
                // SaveData copies the row's case into the other store and returns the same 0, 1 or
                // 2 result codes as the save methods.
                int tag = AppContext.SaveData(entity, 0, sType);
                String Message = AppContext.ShowMesage(tag);

                // For a duplicate name the user is asked to replace it, and the case is then read
                // again from its source and written over the copy in the other store.
                if (tag == 1)//有重名算例
                {
                    string dataLocation = "本地";
                    // The target is the store opposite to the row's: a net row is downloaded into
                    // the local store and a local row is uploaded to the network one.
                    if (!entity.IsNetData)
                    {
                        dataLocation = "网络";
                    }
                    string tip = dataLocation + "数据库中有同名算例，是否替换？";
                    if (MessageBoxResult.Yes == MessageLanguage.XWShowYesNoAndWarning(tip))
                    {
                        CalculateData cd = null;
                        // A net row is read from the server through DBHelper and written locally
                        // with UpdateExample; a local row is read from SQLite and written to the
                        // server with UpdateNetExample.
                        if (entity.IsNetData)//已保存在本地
                        {
                            cd = DBHelper.GetCalculateData(entity.ID);
                        }
                        else
                        {
                            cd = SQLiteHelper.GetCalculateData(entity.ID);
                        }
                        if (cd != null)
                        {
                            // Conetnts must be well-formed XML for this reader to parse.
                            SqlXml dataInput = new SqlXml(XmlReader.Create(new StringReader(cd.Conetnts)));
                            if (entity.IsNetData)
                            {
                                AppContext.UpdateExample(entity.Name, dataInput, sType, "1");
                            }
                            else
                            {
                                AppContext.UpdateNetExample(entity.Name, dataInput, sType, "1");
                            }
                            MessageLanguage.XWShowSuccess(clik + "成功");
                        }
                    }
                }
                else if (tag == 2 && Message != "")
                {
                    // A limit result with a non-empty message shows that message as a tip instead
                    // of a success note.
                    MessageLanguage.XWShowTips(Message);
                }
                else
                {
                    MessageLanguage.XWShowSuccess(clik + "成功");
                }
                return false;
            }
            else if (clik == "访问")
            {
                // Opens the user's case page in the default browser, with the account and case
                // name URL-encoded into the query string along with the type.
                System.Diagnostics.Process.Start("http://space.example/PersonalSpace/MyCalculate.aspx?UserName=" + System.Web.HttpUtility.UrlEncode(AppContext.User.Account) + "&SoftName=wpf&CaType=" + sType + "&CaName=" + System.Web.HttpUtility.UrlEncode(entity.Name) + "&version=1.0");
            }
            else//两个都是单个的，则清空
            {
                // Any other label resets the rich text box to an empty document.
                rtb.Document = new System.Windows.Documents.FlowDocument();
                return true;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Sets AnoCal_Num from the point list and refills the list box with lines of the form
        /// number-----X,Y; for points (1,2) and (3,4) it shows "1-----1,2" and "2-----3,4".
        /// </summary>
        public void fujia(SecOriData curSec, UCCalculateNode ucc)
        {
            if (curSec.anoCal_P != null)
            {
                curSec.AnoCal_Num = curSec.anoCal_P.Count;
                ucc.lbData.Items.Clear();
                for (int i = 0; i < curSec.AnoCal_Num; i++)
                {
                    // Since the list box was just cleared, Items.Count + 1 equals i + 1, giving
                    // 1-based numbering.
                    ucc.lbData.Items.Add((ucc.lbData.Items.Count + 1) + "-----" + ((Point)(curSec.anoCal_P[i])).X + "," + ((Point)(curSec.anoCal_P[i])).Y);
                }
            }
        }
        /// <summary>
        /// 验算点交互效果
        /// </summary>
        public void CheckBoxF(SecOriData curSec, CheckBox cbSubjoinNode, UCCalculateNode ucSubjoinNode)
        {
            // The test reads the AnoCal_Num already stored, before fujia recounts it; when it is
            // positive, the first point is also copied into the X and Y text boxes.
            if (curSec.AnoCal_Num > 0)
            {
                cbSubjoinNode.IsChecked = true;
                fujia(curSec, ucSubjoinNode);
                ucSubjoinNode.uctbX.tbNumber.Text = Convert.ToString(((Point)(curSec.anoCal_P[0])).X);
                ucSubjoinNode.uctbY.tbNumber.Text = Convert.ToString(((Point)(curSec.anoCal_P[0])).Y);
            }
            else
            {
                cbSubjoinNode.IsChecked = false;
                ucSubjoinNode.lbData.Items.Clear();
                // With no check points the list is replaced by a new empty one, so later code can
                // add points without a null check.
                curSec.anoCal_P = new System.Collections.ArrayList();//anoCal_P 验算点坐标的集合
            }
        }
    }
}
