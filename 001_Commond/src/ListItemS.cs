using System.Windows.Controls;


namespace Commond
{
    /// <summary>
    /// Pairs a display name with a value for selection lists; both fields start as empty strings.
    /// </summary>
    public class ListItemS
    {
        /// <summary>
        /// 私有字段
        /// </summary>
        private string id = string.Empty;

        /// <summary>
        /// 私有字段描述
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 创建 ListItem 类的实例作用在combobox中selecteditem使用
        /// <param name="sname">值名称</param>
        /// <param name="vlue">值</param>
        /// </summary>
        public ListItemS(string sname, string vlue)
        {

            // The first argument is the display name and the second is the value, the reverse of
            // the field order.
            id = vlue;
            name = sname;
        }
        /// <summary>
        /// A ComboBox shows ToString, so the list displays Name while the selected item still
        /// carries Value.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 值名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
     

    }
}
