/*
 * Checks an account name and password against a view in a SQL Server database. On a match it
 * records the credentials in the shared AppContext and closes the window. Enter in the name box
 * moves focus to the password box, and Enter in the password box runs the same check as the login
 * button. Two other buttons open web pages in an external browser process. Closing the window
 * marks the user as offline, whether or not login succeeded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.SqlClient;
using Commond.Entity;
using System.Diagnostics;
using System.Security.Principal;
using System.Web.Security;

namespace Commond.SubForm
{
    public partial class WinLogin : Window
    {
        public WinLogin()
        {
            InitializeComponent();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            string name = txtName.Text.Trim();
            string password = txtPassword.Password.Trim();
            // Both fields are trimmed first, so input of only spaces counts as empty and stops
            // here before any database work.
            if (name == "" || password == "")
            {
                MessageLanguage.XWShowTips("用户名或密码不能为空！");
                return;
            }
            EntUser userEntity = new EntUser { Account = name, Password = password };

            try
            {
                //连接网络数据库，读取该账户的权限登录信息
                string str = DBHelper.ASPNETDBConnectionString;
                SqlConnection conn = new SqlConnection(str);
                string getSQL = "select * from [New_AspNetDB].[dbo].[View1] where (UserName=@UserName) and (Password=@Password)";
                SqlCommand dbcmd = new SqlCommand(getSQL, conn);
                // Values go in as parameters rather than being joined into the SQL text.
                dbcmd.Parameters.AddWithValue("@UserName", userEntity.Account);
                dbcmd.Parameters.AddWithValue("@Password", userEntity.Password);
                conn.Open();

                try
                {
                    SqlDataReader dataReader = dbcmd.ExecuteReader();
                    // Only whether at least one row exists matters; no column of the row is read.
                    if (dataReader.Read())
                    {
                        AppContext.User.Account = userEntity.Account;
                        AppContext.User.Password = userEntity.Password;
                        // This is set before Close, so Window_Closed and any code reading
                        // AppContext after the window closes see the logged-in state.
                        AppContext.IsLogin = 1;
                        Close();
                    }
                    else
                    {
                        MessageLanguage.XWShowError("登录失败，无此用户或密码不正确！");
                    }
                    dataReader.Close();
                }
                catch (Exception ex)
                {
                    // Errors while running the query are shown here, and the connection still
                    // closes below. Errors while opening the connection go to the outer handlers
                    // instead.
                    MessageLanguage.XWShowError("系统错误：" + ex.Message);
                }
                conn.Close();
            }
            catch (System.Net.WebException)
            {
                MessageLanguage.XWShowTips("连接服务器失败，请稍后再试。");
                return;
            }
            catch (System.Exception)
            {
                MessageLanguage.XWShowTips("在登录过程中发生错误，请稍后再试。");
                return;
            }
        }

        private void txtName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                txtPassword.Focus();
            }
        }

        private void txtPassword_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The sender and args are placeholders, since button3_Click reads neither.
                button3_Click(new object(), new RoutedEventArgs());
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("iexplore.exe", "http://xww.mapportal.example/account/Brief.aspx?ReturnUrl=http://xww.mapportal.example/index.aspx");          
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("iexplore.exe", "http://xww.mapportal.example/account/Login.aspx?ReturnUrl=http%3a%2f%2fwww.mapportal.example%2findex.aspx");
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // This runs on every close, including right after a successful login closes the
            // window.
            AppContext.User.IsOnline = false;
        }
    }
}
