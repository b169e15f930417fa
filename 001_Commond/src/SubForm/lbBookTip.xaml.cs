/*
 * A window that either opens a web site or uploads the current calculation data. Upload makes sure
 * a user is logged in, wraps the contents as SQL XML and saves them through DBHelper. A result of
 * 1 prompts the user to replace the existing entry, and a confirmed replacement goes through
 * AppContext. Unless the result is still 1, the user's calculation page then opens in a browser.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
namespace Commond.SubForm
{
    /// <summary>
    /// lbBookTip
    /// </summary>
    public partial class lbBookTip : Window
    {
        private CalculateData currentCD;
        private string sType;
        public lbBookTip(CalculateData CD, string stype)
        {
            InitializeComponent();
            currentCD = CD;
            sType = stype;
        }

        private void btnVisit_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.vendor.example");
           
        }

        private void btnOut_Click(object sender, RoutedEventArgs e)
        {
           
            // An empty account triggers the login form; if it is still empty afterwards, the
            // method returns and the window stays open.
            if (AppContext.User.Account == "")
            {
                AppContext.ShowLoginFrm();
                if(AppContext.User.Account=="")
                {
                    return;
                }
            }
            // Contents are read as XML text, so they must parse as XML.
            System.Data.SqlTypes.SqlXml sqlxml = new System.Data.SqlTypes.SqlXml(System.Xml.XmlReader.Create(new System.IO.StringReader(currentCD.Conetnts)));

            // A result of 1 is treated as a name clash, going by the replace prompt below.
            int result = DBHelper.saveCalculateData(currentCD.Name, sqlxml, AppContext.User.Account, sType, "1.0", "");
            if (result == 1)
            {
                String datasource = "网络";
                String warning = datasource + "数据库中有同名算例，是否替换？";
                if (MessageBoxResult.Yes == MessageLanguage.XWShowYesNoAndWarning(warning) && currentCD != null)
                {
                    AppContext.UpdateNetExample(currentCD.Name, sqlxml, sType, "1");
                    // Resetting the result to 0 after replacing lets the browser page open as it
                    // would after a new save.
                    result = 0;
                }
            }
            if (result != 1)
            {

                // Account and name are URL-encoded; sType is inserted unchanged.
                Process.Start("http://space.vendor.example/PersonalSpace/MyCalculate.aspx?UserName=" + System.Web.HttpUtility.UrlEncode(AppContext.User.Account) + "&SoftName=wpf&CaType=" + sType + "&CaName=" + System.Web.HttpUtility.UrlEncode(currentCD.Name)+"&version=1.0");
            }
            // Reached on every path except a failed login, whether or not anything was saved.
            this.Close();
        }
    }
}
