/*
 * Shared static state and helpers for the calculation screens. It holds the signed-in user, the
 * current project and configuration, and sends each saved calculation case either to the remote
 * store (DBHelper) or to local SQLite (SQLiteHelper), chosen by User.IsOnline or by a row's
 * IsNetData flag. Insert writes calculation results into a per-project XML file under Data, and
 * GetData with VoluationData reads them back as grid rows. LlbBookClick turns a result string into
 * a report: it writes an HTML file and opens it in Word, and when that fails, fd and CharOffset
 * rebuild the report in a RichTextBox and save it as RTF for WordPad. The file also has DES string
 * encoding, GZip string compression, ad loading into a browser control and a text-shortening WPF
 * converter.
 */
using System;
using static Commond.MajorClass.section;
using Commond.SubForm;
using Commond.Entity;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Windows.Controls;
using System.Security.Cryptography;
using static Commond.Entity.usua;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Data.SqlTypes;
using Microsoft.Win32;
using System.IO.Compression;
using System.Windows.Threading;
using System.Threading;
using System.Text;
using System.Data;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using Image = System.Drawing.Image;
namespace Commond
{
    /// <summary>
    /// 应用程序全局上下文
    /// </summary>
    public static class AppContext
    {
        /// <summary>
        /// The ASCII bytes of KEY_64 and IV_64 are the DES key and IV for StrEncode and StrDecode.
        /// Each must stay 8 characters so it gives the 8 bytes DES takes. Changing either leaves
        /// strings encoded earlier undecodable, and StrDecode then hands them back unchanged.
        /// </summary>
        private const string KEY_64 = "YOURKEY8";
        private const string IV_64 = "YOUR_IV8";
        public delegate void DoTask();
        /// <summary>
        /// Shared control that fd and CharOffset build the report into and LlbBookClick saves as
        /// RTF. fd clears it first, so report builds must not overlap. Its image pastes go through
        /// the clipboard, which needs an STA thread.
        /// </summary>
        static System.Windows.Forms.RichTextBox richTextBox1 = new System.Windows.Forms.RichTextBox();//拷贝的RishTextBox
        public static Thread tt;
        public static DataBind db { get; set; }
        public static SecData SectionData { get; set; }
        /// <summary>
        /// Read by GetListX, GetList, the save and update methods and ShowLoginFrm. IsOnline picks
        /// the remote or local store and Account is stored as the owner, so it must be set before
        /// any of them run.
        /// </summary>
        public static EntUser User { get; set; }
        /// <summary>
        /// 会员服务
        /// </summary>
        public static int IsMember { get; set; }
        /// <summary>
        /// 登录服务
        /// </summary>
        public static int IsLogin { get; set; }

        public static string AdsUrl { get; set; }
        /// <summary>
        /// XML store of calculation results. The root ONLINE holds one child group per project,
        /// matched by its Name and Type attributes against CurrentproEntity, and each group holds
        /// item elements that Insert writes and GetData reads.
        /// </summary>
        public static string InfotXmlPath=AppDomain.CurrentDomain.BaseDirectory+@"Data\在线计算.xml";
        //当前项目实体
        public static CurrentProEntity CurrentproEntity = new CurrentProEntity();
        public static string VersionNum = "2013.10.16";
        /// <summary>
        /// 取得自定义配置文件内容
        /// </summary>
        public static string GetCfgValue(string AppKey)
        {
            try
            {
                string _AppValue = "";
                _AppValue = Convert.ToString(ConfigurationSettings.AppSettings.Get(AppKey));
                return _AppValue;
            }
            catch (Exception err)
            {
                return err.ToString();
            }
        }


        /// <summary>
        /// Loads one case by id from the remote store when the user is online, otherwise from local
        /// SQLite. No fallback to the other store is tried, so the id must belong to the chosen
        /// one.
        /// </summary>
        public static CalculateData GetListX(int id)
        {
            CalculateData tr=null;
            if (User.IsOnline)
            {
                tr = DBHelper.GetCalculateData(id);
            }
            else
            {
                tr = SQLiteHelper.GetCalculateData(id);
            }
            return tr;
        }
        /// <summary>
        /// Lists the user's cases of one type from the store picked by User.IsOnline. Online the
        /// query is also filtered by account, locally only by type. The same flag goes to
        /// VoluationData, so each row records where it came from.
        /// </summary>
        public static List<CommondEntity> GetList(string type)
        {
            List<CalculateData> tr = null;
            if (User.IsOnline)
            {
                tr = DBHelper.GetMyCalculateData(type, User.Account);
            }
            else
            {
                tr = SQLiteHelper.GetMyCalculateData(type);
            }

            var isboolean = User.IsOnline;
            return VoluationData(tr, isboolean);
        }
        /// <summary>
        /// 将程序文档保存到本地数据库
        /// </summary>
        public static int SaveExample(string Name, SqlXml tmp, string type)
        {
            int result = 0;
            result = SQLiteHelper.saveCalculateData(Name, tmp, User.Account, type, "1.0", "");
            return result;
        }
        /// <summary>
        /// Rewrites the local record with this ID. UpdateNetExample below does the same against the
        /// remote store.
        /// </summary>
        public static int UpdateExample(string Name, SqlXml tmp, string type, string ID)
        {
            int result = 0;
            result = SQLiteHelper.updateCalculateData(Name, tmp, User.Account, type, "1.0", "",ID);
            return result;
        }

        public static int UpdateNetExample(string Name, SqlXml tmp, string type, string ID)
        {
            int result = 0;
            result = DBHelper.updateCalculateData(Name, tmp, User.Account, type, "1.0", "", ID);
            return result;
        }

        /// <summary>
        /// The caller's blNetD, not User.IsOnline, decides which store loses the record, so it
        /// should match the row's IsNetData.
        /// </summary>
        public static int DeleteExample(int id, bool blNetD)
        {
            int result = 0;
            if (blNetD)
            {
                result = DBHelper.DeleteCalculateData(id);
            }
            else
            {
                result = SQLiteHelper.DeleteCalculateData(id);
            }
            return result;
        }
        /// <summary>
        /// 设置自定义配置文件内容
        /// </summary>
        public static void SetCfgValue(string AppKey, string AppValue)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(Application.ExecutablePath + ".config");
                XmlNode xNode;
                XmlElement xElem1;
                XmlElement xElem;
                // If the file or its appSettings node is missing, Load or the next call throws.
                // The empty catch then leaves the file unchanged without telling the caller.
                xNode = xDoc.SelectSingleNode("//appSettings");
                xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key=\"" + AppKey + "\"]");
                if (xElem1 != null) xElem1.SetAttribute("value", AppValue);
                else
                {
                    xElem = xDoc.CreateElement("add");
                    xElem.SetAttribute("key", AppKey);
                    xElem.SetAttribute("value", AppValue);
                    xNode.AppendChild(xElem);
                }
                xDoc.Save(Application.ExecutablePath + ".config");
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 用户登录窗体
        /// </summary>
        public static void ShowLoginFrm()
        {
            // The dialog appears only when IsLogin is not 1 and no account is set. ShowDialog
            // blocks until the login window closes.
            if (IsLogin != 1 && User.Account == "")
            {
                WinLogin login = new WinLogin();
                login.ShowDialog();
            }
        }







        /// <summary>
        /// 上传数据
        /// </summary>
        public static List<int> UpSevice(System.Windows.Controls.DataGrid dgSaveData, List<int> li,string sType)
        {
            
            // Copies every local row of the grid to the remote store under the current account and
            // the type sType. Each save result is appended to li, and the same list is returned.
            // Every item must be a CommondEntity, or nm is null and the loop throws.
            CalculateData cd=null;
            for (int i = 0; i < dgSaveData.Items.Count; i++)
            {
                // Reset on each row so that remote rows, which are not loaded, are skipped instead
                // of saving the previous row's data again.
                cd = null;
                CommondEntity nm = dgSaveData.Items[i] as CommondEntity;
                if (!nm.IsNetData)
                {
                    cd = SQLiteHelper.GetCalculateData(nm.ID);
                }
                if (cd != null)
                {
                    // The stored contents must be well-formed XML, since they are parsed into a
                    // SqlXml for the save.
                    SqlXml tmp = new SqlXml(XmlReader.Create(new StringReader(cd.Conetnts)));
                    li.Add(DBHelper.saveCalculateData(nm.Name, tmp, User.Account, sType, "1.0", ""));
                }
            }
            return li; 
        }

        /// <summary>
        /// 保存数据到本地
        /// </summary>
        public static List<int> SaveBen(System.Windows.Controls.DataGrid dgSaveData, List<int> li, string sType)
        {
            // Mirror of UpSevice: remote rows are fetched through DBHelper and saved into local
            // SQLite, local rows are skipped, and each result is appended to li.
            CalculateData cd=null;
            for (int i = 0; i < dgSaveData.Items.Count; i++)
            {
                cd = null;
                CommondEntity nm = dgSaveData.Items[i] as CommondEntity;
                if (nm.IsNetData)
                {
                    cd = DBHelper.GetCalculateData(nm.ID);
                }
                if (cd != null)
                {
                    SqlXml tmp = new SqlXml(XmlReader.Create(new StringReader(cd.Conetnts)));
                    li.Add(SQLiteHelper.saveCalculateData(nm.Name, tmp, User.Account, sType, "1.0", ""));
                }
            }
            return li;
        }
        public static int SaveData(CommondEntity ce, int li, string sType)
        {
            // Copies one case into the store it is not in: a remote row is read remotely and saved
            // locally, and a local row the other way round. If the record is not found, the
            // incoming li is returned unchanged.
            CalculateData cd =null;

                if (ce.IsNetData)
                {
                    cd = DBHelper.GetCalculateData(ce.ID);
                }
                else
                {
                    cd = SQLiteHelper.GetCalculateData(ce.ID);
                }
                if (cd != null)
                {
                    SqlXml tmp = new SqlXml(XmlReader.Create(new StringReader(cd.Conetnts)));
                    if (!ce.IsNetData)
                    {
                        li = DBHelper.saveCalculateData(ce.Name, tmp, User.Account, sType, "1.0", "");
                    }
                    else
                    {
                        li = SQLiteHelper.saveCalculateData(ce.Name, tmp, User.Account, sType, "1.0", "");
                    }
                }
            return li;
        }

        /// <summary>
        /// 弹出数据库消息
        /// </summary>
        public static string ShowMesage(int li)
        {
            // Only code 1 (duplicate case name) and code 2 (more than 10 cases) produce text. Any
            // other code gives an empty string.
            string mes = "";
            if (li == 1)
            {
                mes = mes + "数据库中有同名算例，请改算例名！\n";
            }
            else if (li == 2)
            {
                mes = mes + "数据库中算例数目多于10个\n";
            }
            return mes;
        }


        //加密字符串
        public static string StrEncode(string data)
        {
            //密匙
            byte[] rgbKey = System.Text.Encoding.ASCII.GetBytes(KEY_64);
            //初始化向量
            byte[] rgbIV = System.Text.Encoding.ASCII.GetBytes(IV_64);

            //实例化一个对称加密的实例
            DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
            int iKeyLen = dsp.KeySize;

            //存贮加密后结果
            MemoryStream ms = new MemoryStream();
            //加密 流转换
            CryptoStream cs = new CryptoStream(ms, dsp.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

            // Writes the text through the DES encryptor into ms. StreamWriter's default encoding
            // is UTF-8, which StreamReader in StrDecode also uses by default.
            StreamWriter sw = new StreamWriter(cs);

            //写入待加密字符串
            sw.Write(data);
            sw.Flush();
            // The writer must be flushed first so every character reaches the cipher, and
            // FlushFinalBlock then pads and writes the last block. The return reads only ms.Length
            // bytes because GetBuffer can be longer than the data written.
            cs.FlushFinalBlock();
            sw.Flush();
            //缓冲区 转为字符串
            return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }

        //解密字符串
        public static string StrDecode(string data)
        {

            //密匙
            byte[] rgbKey = System.Text.Encoding.ASCII.GetBytes(KEY_64);
            //初始化向量
            byte[] rgbIV = System.Text.Encoding.ASCII.GetBytes(IV_64);
            // Any failure returns the input as given. A string that is not Base64, such as "abc"
            // (3 characters, not a multiple of 4), throws at FromBase64String, and decryption
            // errors are caught the same way.
            try
            {
                byte[] byEnc = Convert.FromBase64String(data);
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream(byEnc);
                CryptoStream cs = new CryptoStream(ms, dsp.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                return sr.ReadToEnd();
            }
            catch
            {
                //直接返回原字符串
                return data;
            }
        }

        /// <summary>
        /// 压缩字符串
        /// </summary>
        public static byte[] GzipCompress(string uncompressedString)
        {

            // Unicode here is UTF-16LE, two bytes per character, so "ab" becomes 4 bytes before
            // compression. GzipDeCompress must decode with the same encoding.
            byte[] uncompressedBytes = System.Text.Encoding.Unicode.GetBytes(uncompressedString);//将字符串转换为Unicode字节流
            MemoryStream msWriter = new MemoryStream();     //定义一个内存流

            Stream s = new GZipStream(msWriter, CompressionMode.Compress);//声明一个压缩方法GZip
            s.Write(uncompressedBytes, 0, uncompressedBytes.Length);//写入待压缩字节
            // Closing the GZip stream writes its final block and trailer into msWriter. ToArray is
            // called only after that, and a MemoryStream still allows ToArray once closed.
            s.Close();                                              //关闭压缩流
            byte[] gzBuffer1 = msWriter.ToArray();                  //将内存压缩的类型转换为字节.
            return gzBuffer1;

        }

        /// <summary>
        /// 解压缩字符串
        /// </summary>
        public static string GzipDeCompress(byte[] compressedData)
        {
            StringBuilder uncompressedString = new StringBuilder();//声明一个字符串类型
            int totalLength = 0;      //解压缩后字符总长度
            byte[] gzBuffer = compressedData;  //压缩数据
            // Decompressed bytes are read in 4096-byte chunks, and each chunk is decoded as UTF-16
            // and appended. The input must come from GzipCompress. Nothing is caught, so data that
            // is not GZip throws to the caller.
            byte[] writeData = new byte[4096];         //设置数据缓冲区大小

            Stream s = new GZipStream(new MemoryStream(gzBuffer), CompressionMode.Decompress);//读入数据流
            while (true)
            {
                // Read returns 0 only at the end of the stream, which ends the loop.
                int size = s.Read(writeData, 0, writeData.Length);//定义流读取长度
                if (size > 0)
                {
                    totalLength += size;
                    uncompressedString.Append(System.Text.Encoding.Unicode.GetString(writeData, 0, size));//读取压缩数据

                }
                else
                {

                    break;

                }

            }
            s.Close();  //关闭流
            return uncompressedString.ToString();   //返回uncompressedString

        }


        /// <summary>
        /// 获取本地文件内容
        /// </summary>
        public static List<string> GetData( string diffsetName = null)
        {
            // Type is formatted with InvariantCulture, the same way Insert writes it, so the
            // attribute comparison matches.
            var strType = CurrentproEntity.Type.ToString(CultureInfo.InvariantCulture);
            var strName = CurrentproEntity.Name;
            var list = new List<string>();
            try
            {
                //装载xml文件  
                var dom = new XmlDocument();
                // A missing or malformed file throws from Load and reaches the caller through the
                // rethrowing catch.
                dom.Load(InfotXmlPath);
                //读取根元素，就是说读取整个xml文档
                var root = dom.SelectSingleNode("ONLINE");
                if (root != null)
                {
                    //获取子节点
                    var nodes = root.ChildNodes;
                    // Only element nodes have attributes, so comment nodes are skipped. The break
                    // further down limits reading to the first group whose Name and Type match.
                    foreach (XmlNode subMem in from XmlNode subMem in nodes where subMem.Attributes != null && (subMem.Attributes["Name"].InnerText == strName && subMem.Attributes["Type"].InnerText == strType) select subMem)
                    {
                        foreach (XmlNode memberitem in subMem.ChildNodes)
                        {
                            //读取所有属性  
                            var content = "";
                            var attributes = memberitem.Attributes;
                            if (attributes != null && attributes.Count > 0)
                            {
                                // With diffsetName, only the item whose Name equals it is
                                // returned, as all its attribute values each followed by '@', and
                                // the loop stops there. An empty list means no such item exists.
                                if (diffsetName != null)
                                {
                                    if (memberitem.Attributes["Name"].InnerText != diffsetName)
                                        continue;
                                    for (var i = 0; i < attributes.Count; i++)
                                    {
                                        content = content + attributes[i].Value + "@" ;
                                    }
                                    list.Add(content);
                                    break;
                                }
                                // Without diffsetName, each item gives Name@Time@Data@; for
                                // example, Name="A" Time="t" Data="d" gives "A@t@d@". An item
                                // lacking one of these attributes throws.
                                content = content + memberitem.Attributes["Name"].InnerText + "@" + memberitem.Attributes["Time"].InnerText + "@" + memberitem.Attributes["Data"].InnerText + "@";
                                list.Add(content);
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            
            return list;
        }
        public static List<CommondEntity> VoluationData(List<string> list)
        {
            var newmenber = new List<CommondEntity>();
            foreach (var en in list)
            {
                var user = new CommondEntity();
                // Each string is expected in GetData's form. Splitting "A@t@d@" gives A, t, d and
                // a trailing empty piece, of which only Name and Time are used. A string with no
                // '@' throws at values[1].
                var values = en.Split('@');
                user.Name = values[0];
                user.Time = values[1];
                user.Delete = "删除";
                newmenber.Add(user);
            }
            return newmenber;
        }
        /// <summary>
        /// Builds grid rows from stored cases. bl marks them as remote: it sets IsNetData and
        /// labels the action column download instead of upload. The date is shown as yyyy-MM-dd.
        /// </summary>
        public static List<CommondEntity> VoluationData(List<CalculateData> list,bool bl)
        {
            var newmenber = new List<CommondEntity>();
            foreach (var en in list)
            {
                var user = new CommondEntity();
                user.ID = en.Id;
                user.Name = en.Name;
                user.Time = en.Time.ToString("yyyy-MM-dd");
                user.Delete = "删除";
                if (bl)
                {
                    user.DownLoad = "下载";
                }
                else
                {
                    user.DownLoad = "上传";
                }
                user.IsNetData = bl;
                user.VisitNet = "访问";
                newmenber.Add(user);
            }
            return newmenber;
        }
        /// <summary>
        /// 保存c++结果到本地xml
        /// </summary>
        public static void Insert(List<ListItemS> retXml, bool isDelete = false, bool isEdit = false)
        {
            // Any exception, including a missing file, is swallowed. The file is saved only if
            // every step before Save succeeded.
            try
            {
                //装载xml文件  
                var dom = new XmlDocument();
                dom.Load(InfotXmlPath);
                //读取根元素，就是说读取整个xml文档
                var root = dom.SelectSingleNode("ONLINE");
                if (root != null)
                {
                    //获取子节点
                    var nodes = root.ChildNodes;
                    //判断命名是否重复
                    var flag = 0;
                    // Finds the group for the current project by Name and Type. flag records that
                    // one was found, so the fallback below does not add a second group.
                    foreach (XmlNode subMem in nodes)
                    {
                        var name = CurrentproEntity.Name;//名字
                        var type = CurrentproEntity.Type.ToString(CultureInfo.InvariantCulture);
                        if (subMem.Attributes == null || subMem.Attributes["Name"].InnerText != name || subMem.Attributes["Type"].InnerText != type)
                            continue;
                        flag = 1;
                        // Edit mode overwrites attributes of the group element itself, not of an
                        // item. Each name in retXml must already exist on the group; otherwise the
                        // indexer gives null and the exception skips the save.
                        if (isEdit)
                        {
                            foreach (var itemS in retXml)
                            {
                                subMem.Attributes[itemS.Name].InnerText = itemS.Value;

                            }
                            break;
                        }
                        // Delete mode takes the item name from retXml[0].Value and removes the
                        // first item whose Name matches. The break right after RemoveChild is
                        // needed because the query is still enumerating the child list being
                        // changed.
                        if (isDelete)
                        {
                            foreach (XmlNode memberitem in from XmlNode member in subMem.ChildNodes where member.Attributes["Name"].InnerText == retXml[0].Value select member)
                            {
                                subMem.RemoveChild(memberitem);
                                break;
                            }
                            break;
                        }
                        // Otherwise, a new item with one attribute per entry of retXml is appended
                        // to the group.
                        var newitem = dom.CreateElement("item");
                        foreach (var itemS in retXml)
                        {
                            newitem.SetAttribute(itemS.Name, itemS.Value);

                        }
                        subMem.AppendChild(newitem);
                        break;
                    }
                    // With no matching group, a new SubMem with the project's Type and Name and
                    // one item is added. This runs whether or not isEdit or isDelete was set, so
                    // an edit or delete for a project without a group creates one holding retXml.
                    if (flag != 1)
                    {
                        var subMem = dom.CreateElement("SubMem");
                        subMem.SetAttribute("Type", CurrentproEntity.Type.ToString(CultureInfo.InvariantCulture));
                        subMem.SetAttribute("Name", CurrentproEntity.Name);
                        var item = dom.CreateElement("item");
                        foreach (var itemS in retXml)
                        {
                            item.SetAttribute(itemS.Name, itemS.Value);
                        }
                        subMem.AppendChild(item);
                        root.AppendChild(subMem);
                    }
                }
                dom.Save(InfotXmlPath);
            }
            catch
            {
                //ignore
            }
        }

        //输出计算书
        public static void LlbBookClick(string result, string Title, string secName =null, string content =null, string stype=null)
        {

            //权限设置
            DataOperate op = new DataOperate();
            StringBuilder tempStr = new StringBuilder(200);
            StringBuilder errorstr = new StringBuilder(200);
            StringBuilder temp2 = new StringBuilder(200);
            StringBuilder error2 = new StringBuilder(200);
            // An empty result means nothing has been calculated yet, so only a tip is shown.
            if (result == "")
            {
                MessageLanguage.XWShowTips("请先点击计算");
                return;
            }
            // The report is built only when readee_ returns the exact value compared below. Any
            // other value opens lbBookTip with secName, content and stype instead.
            int IsLoad = op.readee_(5, tempStr, errorstr, temp2, error2);
            if (IsLoad == 386591538)
            {
                string rtf = "";
                // outXml produces the tagged line text that fd parses on the fallback path.
                // outHtml turns it into the HTML that is placed after the title element.
                rtf = Entity.usua.res_doc.outXml(result, " ", " ", DateTime.Now.ToString(), Title);
                string html = Entity.usua.res_doc.outHtml(rtf);
                // Fixed file under Data, overwritten on every call. If it is open elsewhere,
                // Create fails and the user is asked to close other report documents.
                string path = AppDomain.CurrentDomain.BaseDirectory + @"Data\1.htm";
                try
                {
                    string txt = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n" +
                                 "<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n" +
                                 "<head>\r\n" +
                                 "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n" +
                                 "<title></title>" + html +
                                 "</head>\r\n" +
                                 "<body id=\"b\">\r\n\r\n" +
                                 "</body>\r\n" +
                                 "</html>";

                    var finfo1 = new FileInfo(path);
                    var fs = finfo1.Create();
                    var sw = new StreamWriter(fs);
                    sw.Write(txt);
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception)
                {
                    MessageLanguage.XWShowTips("请先关闭生成的其他计算书文档");
                    return;
                }
                
                try
                {
                   // Opens the HTML in a visible Word instance through interop, passing Missing
                   // for every optional argument.
                   object missing = System.Reflection.Missing.Value;
                   Microsoft.Office.Interop.Word._Application WordApp;
                    WordApp = new Microsoft.Office.Interop.Word.Application();
                    WordApp.Visible = true;
                    System.Object filename = path;
                    WordApp.Documents.Open(ref filename, ref missing, ref missing
                        , ref missing, ref missing, ref missing, ref missing, ref missing
                        , ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                }
                catch (Exception)
                {
                    // If starting Word or opening the file throws, the report is rebuilt as rich
                    // text and saved to 1.rtf in the root of C:, then D:, E: and H:. It stops at
                    // the first drive where both saving and starting WordPad succeed.
                    fd(rtf);
                    try
                    {
                        richTextBox1.SaveFile(@"C:\1.rtf");
                        System.Diagnostics.Process.Start("wordpad.exe", @"C:\1.rtf");
                    }
                    catch (Exception)
                    {
                        try
                        {
                            richTextBox1.SaveFile(@"D:\1.rtf");
                            System.Diagnostics.Process.Start("wordpad.exe", @"D:\1.rtf");
                        }
                        catch (Exception)
                        {
                            try
                            {
                                richTextBox1.SaveFile(@"e:\1.rtf");
                                System.Diagnostics.Process.Start("wordpad.exe", @"e:\1.rtf");
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    richTextBox1.SaveFile(@"h:\1.rtf");
                                    System.Diagnostics.Process.Start("wordpad.exe", @"h:\1.rtf");
                                }
                                catch (Exception)
                                {
                                    MessageLanguage.XWShowTips("计算书输出失败");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
            
                // The other path wraps the section name and content into a CalculateData for the
                // lbBookTip window, which is shown without blocking.
                var cd = new CalculateData();
                cd.Name = secName;
                cd.Conetnts = content;
                var db = new lbBookTip(cd,stype);
                db.Show();
            }
        }








        /// <summary>
        /// 加载广告
        /// </summary>
        public static void LoadAds(System.Windows.Controls.WebBrowser webBrowser1,string url)
        {
            System.Net.NetworkInformation.Ping x = new System.Net.NetworkInformation.Ping();//创建Ping对象x
            // Only an exception from building the Uri or from Navigate, such as a malformed or
            // relative url, switches to the local page Data/HTMLPage1.htm.
            try
            {
              Uri uri = new Uri(url);
                webBrowser1.Navigate(uri);
            }
            catch
            {
                Uri uri = new Uri(Application.StartupPath + "/Data/HTMLPage1.htm");//绑定本地HTML
                webBrowser1.Navigate(uri); //跳转到指定URL的指定页面
            }
        }

        /// <summary>
        /// Same as LoadAds, except that on failure the browser is hidden and the local image
        /// Data/Ads.PNG is shown in img.
        /// </summary>
        public static void LoadAdss(System.Windows.Controls.WebBrowser webBrowser1, string url,System.Windows.Controls.Image img)
        {
            System.Net.NetworkInformation.Ping x = new System.Net.NetworkInformation.Ping();//创建Ping对象x
            try
            {
                Uri uri = new Uri(url);
                webBrowser1.Navigate(uri);
            }
            catch
            {
                webBrowser1.Visibility = System.Windows.Visibility.Hidden;
                img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(Application.StartupPath + "/Data/Ads.PNG"));
            }
        }
        /// <summary>
        /// 把一个字符串转化为富文本框中的最终文档
        /// </summary>
        public static void fd(string xmlDoc)
      {
          // Rebuilds the report into richTextBox1 from the tagged text, one tag per line.
          // Splitting on both CR and LF leaves empty pieces between them, which the length check
          // skips.
          richTextBox1.Visible = false;
          richTextBox1.Clear();
          string[] strs = xmlDoc.Split('\r', '\n');
          // Counter for formula images. It restarts at 0 on each call, so Data/0.jpg, Data/1.jpg
          // and so on are overwritten by later reports.
          int imgname = 0; //公式图片编号
          string startc = "<sub>";//字符转换标记
          string endc = "</sub>";
          for (int i = 0; i < strs.Length; i++)
          {
              if (strs[i].Length > 0)
              {
                  #region
                  try
                  {
                      string ts = strs[i].Trim();//取得每行的数据
                      // Takes the text between the first '>' and the first "</": "<正文>a&lt;b</正文>"
                      // gives "a&lt;b", then "a<b" after the replacements. Since extraction stops
                      // at the first "</", sub markers survive inside a value only in escaped
                      // form. A line with no "</" makes the length negative, so Substring throws
                      // and the line goes to the catch.
                      string value = ts.Substring(ts.IndexOf(">") + 1, ts.IndexOf("</") - ts.IndexOf(">") - 1);//取得对应的值
                      value = value.Replace("&lt;", "<");//转换
                      value = value.Replace("&gt;", ">");//转换
                      // Start of the new text. The styling branches select from here for the
                      // length of the last line. The appended text begins with a line break, so
                      // the selection covers the break and the text and leaves out only the
                      // trailing space each branch adds.
                      int pick = richTextBox1.Text.Length;//选择的位置记录
                      //没有进行分析处理的图片代码格式
                      if (ts.Substring(1, 2) == "图片")
                      {
                          // The tag name is read from the characters after '<'. These checks are
                          // separate ifs, so every line is tested against every tag. The image
                          // path is the value without its first character, under the base
                          // directory. The picture is copied to the clipboard and pasted as a
                          // bitmap, which replaces the clipboard's contents.
                          richTextBox1.AppendText(Environment.NewLine);//
                          richTextBox1.AppendText("                                       ");
                          Image gaoliang = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @value.Substring(1)); //引入图片
                          Clipboard.SetDataObject(gaoliang);
                          richTextBox1.ReadOnly = false;
                          richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                      }
                      if (ts.Substring(1, 4) == "动态公式")
                      {
                          richTextBox1.AppendText(Environment.NewLine);//
                          richTextBox1.AppendText("              ");
                          string fontsize = "16.0";
                          // The formula is Base64-decoded, drawn by Formula.Canvas at size 16,
                          // saved as a JPEG and loaded back for pasting.
                          string fxsi = Entity.usua.Base64.DecodeBase64(value);
                          Formula.Canvas cans = new Formula.Canvas(fxsi, Convert.ToSingle(fontsize));
                          System.Drawing.SizeF fur = cans.Size;
                          // Each side is truncated and then gets one extra pixel, so a size of
                          // 40.6 by 12.2 gives a 41 by 13 bitmap.
                          Bitmap bm = new Bitmap((int)fur.Width + 1, (int)fur.Height + 1);
                          Graphics g = Graphics.FromImage(bm);
                          cans.Draw(g);
                          bm.Save("Data/" + imgname + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                          string ss = imgname + ".jpg";
                          g.Dispose();
                          bm.Dispose();
                          cans.Dispose();
                          imgname = imgname + 1;
                          Image gaoliang;
                          // Copying into a new Bitmap inside using releases the file, which
                          // Image.FromFile keeps locked until disposed, so later reports can
                          // overwrite it.
                          using (Image loaded = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "/Data/" + ss)) //引入图片
                          {
                              gaoliang = new Bitmap(loaded);
                          }
                          Clipboard.SetDataObject(gaoliang);
                          richTextBox1.ReadOnly = false;
                          richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                          richTextBox1.AppendText(Environment.NewLine);
                      }
                      if (ts.Substring(1, 3) == "大标题")
                      {
                          // Big headings are wrapped in 〖 〗 and styled CornflowerBlue, Tahoma 16
                          // bold.
                          richTextBox1.AppendText(Environment.NewLine + "〖 " + value + " 〗 ");
                          int linelength = richTextBox1.Lines.Length - 1;
                          int linecol = richTextBox1.Lines[linelength].Length;
                          richTextBox1.Select(pick, linecol);
                          richTextBox1.SelectionColor = Color.CornflowerBlue;
                          richTextBox1.SelectionFont = new Font("Tahoma", 16, System.Drawing.FontStyle.Bold);
                          richTextBox1.SelectionLength = 0;
                      }
                      if (ts.Substring(1, 3) == "小标题")
                      {
                          // Small headings get four spaces and ※ in front and are styled in the
                          // same blue, Tahoma 12 bold.
                          value = "    ※ " + value;
                          richTextBox1.AppendText(Environment.NewLine + value + " ");
                          int linelength = richTextBox1.Lines.Length - 1;
                          int linecol = richTextBox1.Lines[linelength].Length;
                          richTextBox1.Select(pick, linecol);
                          richTextBox1.SelectionColor = Color.CornflowerBlue;
                          richTextBox1.SelectionFont = new Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
                          richTextBox1.SelectionLength = 0;
                      }
                      if (ts.Substring(1, 2) == "正文")
                      {
                          //在最终文书里面计算下标位置的方法
                          if (value.Contains(startc))
                          {
                              // Values with <sub> markers are written piece by piece by CharOffset
                              // in black, not italic. Other body text gets an 8-space indent and
                              // Tahoma 11 black.
                              richTextBox1.AppendText(Environment.NewLine);
                              CharOffset(Color.Black, value, startc, endc, false);
                          }
                          else
                          {
                              value = "        " + value;
                              richTextBox1.AppendText(Environment.NewLine + value + "  ");
                              int linelength = richTextBox1.Lines.Length - 1;
                              int linecol = richTextBox1.Lines[linelength].Length;
                              richTextBox1.Select(pick, linecol);
                              richTextBox1.SelectionColor = Color.Black;
                              richTextBox1.SelectionFont = new Font("Tahoma", 11);
                          }
                      }
                      if (ts.Substring(1, 2) == "警告")
                      {
                          // Warnings are red and bold. This branch adds a line break before both
                          // paths, so the plain path leaves a blank line above the text.
                          richTextBox1.AppendText(Environment.NewLine);
                          //在最终文书里面计算下标位置的方法
                          if (value.Contains(startc))
                          {
                              CharOffset(Color.Red, value, startc, endc, false);
                          }
                          else
                          {
                              value = "        " + value;
                              richTextBox1.AppendText(Environment.NewLine + value + "  ");
                              int linelength = richTextBox1.Lines.Length - 1;
                              int linecol = richTextBox1.Lines[linelength].Length;
                              richTextBox1.Select(pick, linecol);
                              richTextBox1.SelectionColor = Color.Red;
                              richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Bold);
                          }
                      }
                      if (ts.Substring(1, 2) == "超限" || ts.Substring(1, 2) == "结论")
                      {
                          // Over-limit and conclusion lines are black italic, and CharOffset is
                          // told to use italic for them.
                          richTextBox1.AppendText(Environment.NewLine);
                          //在最终文书里面计算下标位置的方法
                          if (value.Contains(startc))
                          {
                              CharOffset(Color.Black, value, startc, endc, true);
                          }
                          else
                          {
                              value = "        " + value;
                              richTextBox1.AppendText(Environment.NewLine + value + "  ");
                              int linelength = richTextBox1.Lines.Length - 1;
                              int linecol = richTextBox1.Lines[linelength].Length;
                              richTextBox1.Select(pick, linecol);
                              richTextBox1.SelectionColor = Color.Black;
                              richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Italic);
                          }
                      }
                  }
                  catch (Exception)
                  {
                      // Lines that made the parsing above throw end up here. Only a line whose tag
                      // begins with 计算报告 is used, and the length check keeps Substring(1, 4) in
                      // range. It adds the right-aligned logo img/logook3.jpg, the title, the
                      // current time and a sign-off row.
                      if (strs[i].Trim().Length >= 5 && strs[i].Trim().Substring(1, 4) == "计算报告")//内容标题等,添加一些附加初始图片信息
                      {
                          Image gaoliang = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"/img/logook3.jpg"); //引入图片
                          richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                          Clipboard.SetDataObject(gaoliang);
                          richTextBox1.ReadOnly = false;
                          richTextBox1.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                          richTextBox1.AppendText(Environment.NewLine);
                          richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                          string ts = strs[i].Trim();
                          // Skips the 7 characters of Title=" and drops the last 2, so a line
                          // ending in Title="Beam"> gives Beam.
                          string ts1 = ts.Substring(ts.IndexOf(@"Title=") + 7);
                          string ts2 = ts1.Substring(0, ts1.Length - 2);
                          int pick = richTextBox1.Text.Length;//选择的位置记录
                          richTextBox1.AppendText(ts2 + @"计算书 ");
                          int linelength = richTextBox1.Lines.Length - 1;
                          int linecol = richTextBox1.Lines[linelength].Length;
                          richTextBox1.Select(pick, linecol);
                          richTextBox1.SelectionColor = Color.Black;
                          richTextBox1.SelectionFont = new Font("Tahoma", 18, FontStyle.Bold);
                          richTextBox1.SelectionLength = 0;
                          richTextBox1.AppendText(Environment.NewLine);
                          int pick1 = richTextBox1.Text.Length;//选择的位置记录
                          richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                          // The timestamp uses InvariantCulture, so its format does not follow the
                          // user's locale.
                          richTextBox1.AppendText(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " ");
                          int linelength1 = richTextBox1.Lines.Length - 1;
                          int linecol1 = richTextBox1.Lines[linelength1].Length;
                          richTextBox1.Select(pick1, linecol1);
                          richTextBox1.SelectionColor = Color.Black;
                          richTextBox1.SelectionFont = new Font("Tahoma", 10);
                          richTextBox1.SelectionLength = 0;
                          richTextBox1.AppendText(Environment.NewLine);
                          richTextBox1.AppendText(Environment.NewLine);
                          richTextBox1.AppendText(Environment.NewLine);
                          richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                          richTextBox1.AppendText(@"               计算：                 ");
                          richTextBox1.AppendText(@"校对：                 ");
                          richTextBox1.AppendText(@"审核：                 ");
                          richTextBox1.AppendText(Environment.NewLine);
                          richTextBox1.AppendText(Environment.NewLine);
                      };
                  }
                  #endregion
              }
          }
      }

        /// <summary>
        /// 设置下标
        /// </summary>
        private static void CharOffset(System.Drawing.Color color, string sImg, string cha, string chr, bool bl = false)
        {
            //格式化
            sImg = sImg.Replace(cha, "~|");
            // Start markers become ~| and end markers ~`, so one split on '~' gives pieces tagged
            // by their first character: "σ<sub>x</sub>=5" becomes "σ", "|x" and "`=5". A literal
            // '~' in the value also splits the text.
            sImg = sImg.Replace(chr, "~`");

            string[] word = sImg.Split('~');
            //字体偏移

            if (color == Color.Black)
            {
                // Black text gets a 7-space indent and Tahoma 11, italic when bl is set. Any other
                // color is written in Tahoma 11 bold.
                richTextBox1.AppendText("       ");
                richTextBox1.SelectionFont = bl ? new Font("Tahoma", 11, System.Drawing.FontStyle.Italic) : new Font("Tahoma", 11);
            }
            else
            {
                richTextBox1.SelectionFont = new Font("Tahoma", 11, FontStyle.Bold);
            }
            foreach (string s in word)
            {
                // A piece starting with | is a subscript: it is inserted with the baseline lowered
                // by 8 pixels, then the offset is reset for the next piece. The Contains checks
                // come first, so an empty piece, such as the one before a leading marker, never
                // reaches Substring(0, 1).
                if (s.Contains("|") && s.Substring(0, 1) == "|")
                {
                    richTextBox1.SelectionCharOffset = -8;
                    richTextBox1.SelectedText = s.Substring(1);
                    richTextBox1.SelectionCharOffset = 0;
                }
                else
                {
                    // Color is set only for normal text. A leading ` left by a closing marker is
                    // dropped before the piece is inserted.
                    richTextBox1.SelectionColor = color;
                    if (s.Contains("`") && s.Substring(0, 1) == "`")
                    {
                        richTextBox1.SelectedText = s.Substring(1);

                    }
                    else
                    {
                        richTextBox1.SelectedText = s;

                    }
                }
            }
        }
    }

    /// <summary>
    /// One-way WPF converter that shortens long text for display. Strings over 30 characters become
    /// their first 25 plus "...", so 31 characters show as 28, while 26 to 30 characters pass
    /// unchanged.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(string), typeof(string))]
    public class MyConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// value must not be null, since ToString is called on it.
        /// </summary>
        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            var strTmp = value.ToString();
            if (strTmp.Length > 30)
            {
                return strTmp.Substring(0, 25) + "...";
            }
            return strTmp;
        }

        /// <summary>
        /// Throws on any attempt to convert back, so bindings that use it must not write to the
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
