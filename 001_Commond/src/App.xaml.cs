/*
 * At startup, sets the shared context to an offline user with empty credentials and a fresh
 * DataBind.
 */
using System.Windows;
using Commond.Entity;

namespace Commond
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            //离线用户，登录后改为在线
            AppContext.User = new EntUser { Account = "", Password = "", IsOnline = false };
            AppContext.db = new DataBind("", 1);
        }
    }
}
