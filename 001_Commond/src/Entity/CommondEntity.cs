/*
 * Row model for the saved-case DataGrid; ClickEvent uses ID and IsNetData to choose which store to
 * delete from, read from, or copy into.
 */
namespace Commond.Entity
{
    public class CommondEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Time { get; set; }
        public string Delete { get; set; }
        /// <summary>
        /// 1:网络数据库，0：本地数据库
        /// </summary>
        public bool IsNetData { get; set; }
        /// <summary>
        /// 上传或下载内容
        /// </summary>
        public string DownLoad { get; set; }
        /// <summary>
        /// 网站访问
        /// </summary>
        public string VisitNet { get; set; }
    }
}
