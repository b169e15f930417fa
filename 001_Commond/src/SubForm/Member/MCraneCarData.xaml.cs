using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.OleDb;
using System.Collections;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// MCraneCarData.xaml 的交互逻辑
    /// </summary>
    public partial class MCraneCarData : Window
    {
        //跟随文本变化的列表，内部写入和访问
        public static ArrayList Crane_inFo;

        //动态加导入完成事件
        public event TransferEventHandler TEventHandler;
        /// <summary>
        /// This carries the crane the user confirmed back to whoever subscribes to TEventHandler.
        /// </summary>
        public class TransferOprationEventArgs
        {
            public infoData infoD { get; set; }
        }
        public delegate void TransferEventHandler(object sender, TransferOprationEventArgs e);

        public MCraneCarData()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The left mouse button drags the whole window, which lets a window without a border still
        /// be moved.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //启用窗口拖动，无边框窗口也可以拖动啦，爽歪歪
            this.DragMove();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // This static list is rebuilt on every load, and any open instance of the dialog reads
            // the newest copy.
            Crane_inFo = new ArrayList();
            // The database path is relative to the application's base directory, so crane.mdb has
            // to ship under Data\Section beside the executable.
            string fileInfo = AppDomain.CurrentDomain.BaseDirectory + @"Data\Section\crane.mdb";
            // The Jet 4.0 provider only runs in a 32-bit process.
            string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";

            strCon += fileInfo;

            OleDbConnection MyConn = new OleDbConnection(strCon);                        //创建连接对象
            OleDbCommand MyCommand = new OleDbCommand("select * from crane", MyConn);    //

            MyConn.Open();                                                               //打开连接

            OleDbDataReader MyReader = MyCommand.ExecuteReader();
            infoData info;
            //循环读取数据库
            while (MyReader.Read())
            {
                info = new infoData();

                info.Crane_Name = Convert.ToString(MyReader["名称"]);
                info.Crane_L = Convert.ToDouble(MyReader["吊车跨度"]);
                info.Crane_G = Convert.ToDouble(MyReader["起重量"]);
                info.Crane_Grade = Convert.ToInt32(MyReader["工作级别"]);
                info.Crane_Type = Convert.ToInt32(MyReader["吊车类型"]);
                info.Crane_n = Convert.ToInt32(MyReader["一侧轮数"]);
                info.Crane_Pmax = Convert.ToDouble(MyReader["最大轮压"]);
                info.Crane_Pmin = Convert.ToDouble(MyReader["最小轮压"]);
                info.Crane_g0 = Convert.ToDouble(MyReader["小车重"]);
                info.Crane_h = Convert.ToDouble(MyReader["轨道高"]);
                info.Crane_BB = Convert.ToDouble(MyReader["吊车宽"]);
                info.Crane_W = Convert.ToDouble(MyReader["外轮距"]);
                info.Crane_W0 = Convert.ToDouble(MyReader["中轮距"]);
                info.Crane_W1 = Convert.ToDouble(MyReader["组轮距"]);
                Crane_inFo.Add(info);
            }
            // The reader is closed before the connection because the connection stays busy while a
            // reader is open on it.
            MyReader.Close();
            MyConn.Close();

            //加载listbox中的数据
            lbData.Items.Clear();
            for (int i = 0; i < Crane_inFo.Count; i++)
            {
                // The number shown is the position plus one, so for i = 0 the entry reads
                // "1-------" followed by the name.
                lbData.Items.Add(Convert.ToString(i + 1) + "-------" + ((infoData)Crane_inFo[i]).Crane_Name);
            }

            // The first row is shown before anything is picked, so the crane table needs at least
            // one row; an empty table makes index 0 throw.
            infoData P = new infoData((infoData)Crane_inFo[0]);
            gridSectionName.Text = Convert.ToString(P.Crane_Name);
            uctbH.tbNumber.Text = Convert.ToString(P.Crane_L);
            uctbXPower.tbNumber.Text = Convert.ToString(P.Crane_G);
            uCTextboxNumber2.tbNumber.Text = Convert.ToString(P.Crane_n);
            uCTextboxNumber4.tbNumber.Text = Convert.ToString(P.Crane_Pmax);
            uCTextboxNumber6.tbNumber.Text = Convert.ToString(P.Crane_Pmin);
            uCTextboxNumber8.tbNumber.Text = Convert.ToString(P.Crane_g0);
            uCTextboxNumber1.tbNumber.Text = Convert.ToString(P.Crane_h);
            uCTextboxNumber3.tbNumber.Text = Convert.ToString(P.Crane_BB);
            uCTextboxNumber5.tbNumber.Text = Convert.ToString(P.Crane_W);
            uCTextboxNumber7.tbNumber.Text = Convert.ToString(P.Crane_W0);
            uCTextboxNumber9.tbNumber.Text = Convert.ToString(P.Crane_W1);
            // The stored work grade and crane type are used directly as zero-based indexes, so
            // their values must follow the order of the items in cbbMeddi and cbbType.
            cbbMeddi.SelectedIndex = P.Crane_Grade;
            cbbType.SelectedIndex = P.Crane_Type;
        }

        private void lbData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items leaves SelectedIndex at -1, and nothing is loaded into the fields
            // then.
            if (lbData.SelectedIndex > -1)
            {
                // lbData items were added in the same order as Crane_inFo, so the list index is
                // also the index into Crane_inFo.
                infoData P = new infoData((infoData)Crane_inFo[lbData.SelectedIndex]);
                gridSectionName.Text = Convert.ToString(P.Crane_Name);
                uctbH.tbNumber.Text = Convert.ToString(P.Crane_L);
                uctbXPower.tbNumber.Text = Convert.ToString(P.Crane_G);
                uCTextboxNumber2.tbNumber.Text = Convert.ToString(P.Crane_n);
                uCTextboxNumber4.tbNumber.Text = Convert.ToString(P.Crane_Pmax);
                uCTextboxNumber6.tbNumber.Text = Convert.ToString(P.Crane_Pmin);
                uCTextboxNumber8.tbNumber.Text = Convert.ToString(P.Crane_g0);
                uCTextboxNumber1.tbNumber.Text = Convert.ToString(P.Crane_h);
                uCTextboxNumber3.tbNumber.Text = Convert.ToString(P.Crane_BB);
                uCTextboxNumber5.tbNumber.Text = Convert.ToString(P.Crane_W);
                uCTextboxNumber7.tbNumber.Text = Convert.ToString(P.Crane_W0);
                uCTextboxNumber9.tbNumber.Text = Convert.ToString(P.Crane_W1);
                cbbMeddi.SelectedIndex = P.Crane_Grade;
                cbbType.SelectedIndex = P.Crane_Type;
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // This only checks that each field has text. Whether the text is a number is left to
            // the Convert calls below.
            if (gridSectionName.Text != ""
                && uctbH.tbNumber.Text != ""
                && uctbXPower.tbNumber.Text != ""
                && uCTextboxNumber1.tbNumber.Text != ""
                && uCTextboxNumber2.tbNumber.Text != ""
                && uCTextboxNumber3.tbNumber.Text != ""
                && uCTextboxNumber4.tbNumber.Text != ""
                && uCTextboxNumber6.tbNumber.Text != ""
                && uCTextboxNumber8.tbNumber.Text != ""
                && uCTextboxNumber5.tbNumber.Text != ""
                && uCTextboxNumber7.tbNumber.Text != ""
                && uCTextboxNumber9.tbNumber.Text != "")
            {
                infoData Section = new infoData();
                Section.Crane_Name = gridSectionName.Text;
                Section.Crane_L = Convert.ToDouble(uctbH.tbNumber.Text);
                Section.Crane_G = Convert.ToDouble(uctbXPower.tbNumber.Text);
                Section.Crane_n = Convert.ToInt32(uCTextboxNumber2.tbNumber.Text);
                Section.Crane_Pmax = Convert.ToDouble(uCTextboxNumber4.tbNumber.Text);
                Section.Crane_Pmin = Convert.ToDouble(uCTextboxNumber6.tbNumber.Text);
                Section.Crane_g0 = Convert.ToDouble(uCTextboxNumber8.tbNumber.Text);
                Section.Crane_h = Convert.ToDouble(uCTextboxNumber1.tbNumber.Text);
                Section.Crane_BB = Convert.ToDouble(uCTextboxNumber3.tbNumber.Text);
                Section.Crane_W = Convert.ToDouble(uCTextboxNumber5.tbNumber.Text);
                Section.Crane_W0 = Convert.ToDouble(uCTextboxNumber7.tbNumber.Text);
                Section.Crane_W1 = Convert.ToDouble(uCTextboxNumber9.tbNumber.Text);
                // The indexes go back unchanged, matching the way they were read from the
                // database.
                Section.Crane_Grade = Convert.ToInt32(cbbMeddi.SelectedIndex);
                Section.Crane_Type = Convert.ToInt32(cbbType.SelectedIndex);

                TransferOprationEventArgs msgArg = new TransferOprationEventArgs();
                msgArg.infoD = Section;

                // The chosen crane goes back through the event, and the dialog closes only after
                // the handler returns.
                TEventHandler(sender, msgArg);
                this.Close();
            }
            else
            {
                MessageLanguage.XWShowTips("请输入正确的吊车数据！");
            }
        }
    }
}
