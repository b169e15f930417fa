/*
 * Holds a name and an integer type for binding; setting Name raises PropertyChanged for "Name",
 * while changing Type raises nothing.
 */
using System.ComponentModel;

namespace Commond
{
    /// <summary>
    /// 截面窗口返回构件窗口时的通知
    /// </summary>
    public class DataBind : INotifyPropertyChanged
    {
        private string name;
        public int Type { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public DataBind(string name, int type)
        {
            this.name = name;
            Type = type;
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                // Raised even when the new value equals the old one.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Name"));
            }
        }
    }
}
