/*
 * Edits a combined section made of a T shape (height, width and two thicknesses) and one circular
 * tube, held in curSec, then computes it, saves it or hands it back to the caller. On load, setup
 * is deferred through a thread and the dispatcher, which fills in a default 102 by 3.5 tube and
 * default T sizes and lists the tube library. SaveCurData copies the text boxes and the optional
 * extra-point list into curSec, and each compute, save or return path calls it first. Saved
 * records appear in dgSaveData through DataOperate under the key sType, and a link click in a row
 * can reload a record into the form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Collections;
using Commond;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
namespace Commond.SubForm.Section
{
	/// <summary>
	/// TAndCircularTube.xaml 的交互逻辑
	/// </summary>
	public partial class TAndCircularTube : System.Windows.Window
	{
        /// <summary>
        /// Created and started in Load to run DataOperate.LoadLocalData for the saved-record grid;
        /// its completion handler is empty.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// The section being edited; null until Load builds the default, and replaced whole when a
        /// saved record is opened from the grid.
        /// </summary>
        private SecOriData curSec;

		/// <summary>
		/// Stays 0 until the compute button has run once, then 1, so changing the unit only
		/// recomputes after a first explicit calculation.
		/// </summary>
		private int flag;

        /// <summary>
        /// Key passed to every DataOperate and AppContext call here to pick this section kind's
        /// records; Load also sets Sec_Type to 104.
        /// </summary>
        private static string sType = "sec104";

		
		public TAndCircularTube()
		{
			this.InitializeComponent();
		}
		private void btnLocal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, Commond.SubForm.Section.TAndCircularTube.sType, this, this.DownNameColumn, this.VisitNetColumn);
		}
		private void btnNet_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, Commond.SubForm.Section.TAndCircularTube.sType, this, this.DownNameColumn, this.VisitNetColumn);
		}
		private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			this.dop.LoadLocalData(this.dgSaveData, Commond.SubForm.Section.TAndCircularTube.sType, this);
		}
		private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}
		private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.DragMove();
		}
		private void btnBack1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				this.SaveCurData();
			}
			catch (System.Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			SecData secData = new SecData();
			// The computation works on a new SecOriData built from curSec rather than on curSec
			// itself, with sec_Comp called before sec_Cal as in CommandCal.
			secData.OriData = new SecOriData(this.curSec);
			secData.sec_Comp();
            secData.sec_Cal();
            // In member mode this back button replaces save and compute, so the computed section
            // reaches the caller through AppContext.SectionData and db.Name before the window
            // closes.
            AppContext.SectionData = secData;
            AppContext.db.PropertyChanged += new PropertyChangedEventHandler(db_PropertyChanged);
			AppContext.db.Name = this.curSec.Sec_Name;
			this.Close();
		}
        void db_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// 添加节点时响应按钮事件
        /// </summary>
        private void ucSubjoinNode_pBtnClick(object sender, System.EventArgs e)
        {
            if (!(this.ucSubjoinNode.uctbX.tbNumber.Text == "") && !(this.ucSubjoinNode.uctbY.tbNumber.Text == ""))
            {
            }
        }
        private void cbSubjoinNode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Top margin 165 pushes the grid below the visible extra-node panel; 2 pulls it back
            // up when the panel is hidden.
            if (cbSubjoinNode.IsChecked.Value)
            {
                ucSubjoinNode.Visibility = Visibility.Visible;
                dgSaveData.Margin = new Thickness(18, 165, 22, 0);
            }
            else
            {
                ucSubjoinNode.Visibility = Visibility.Hidden;
                dgSaveData.Margin = new Thickness(18, 2, 22, 0);
            }
        }
		/// <summary>
		/// 窗体加载事件
		/// </summary>
		private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
            if (AppContext.IsMember == 0)
            {
                // Only outside member mode does the window set the current project's name and
                // type; Enum.Parse of the Section name yields the Section value, stored as its
                // integer.
                AppContext.CurrentproEntity.Name = "T形与圆管组合截面";
                AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
            }
            this.dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
            // The grid is hidden when there are no saved records to show.
            if (this.dgSaveData.Items.Count <= 0)
            {
                this.dgSaveData.Visibility = Visibility.Hidden;
            }
            // Load is not run here directly: the thread marshals it back to the UI dispatcher at
            // Background priority, so it runs after the window's higher-priority loading work.
            AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(this.Start1));
            AppContext.tt.Start();
		}
        private void Start1()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.
                    Background, new AppContext.DoTask(this.Load));
        }
        private void Load()
        {
            #region 初始化界面
            ucSubjoinNode.Visibility = Visibility.Hidden;
            dgSaveData.Margin = new Thickness(18, 2, 22, 0);
            this.ucSubjoinNode.pBtnClick += new System.EventHandler(this.ucSubjoinNode_pBtnClick);
            // Non-members get save and compute; members get only the back button that returns the
            // section.
            if (AppContext.IsMember == 0)
            {
                this.btnSetionSave.Visibility = System.Windows.Visibility.Visible;
                this.btnSetionCal.Visibility = System.Windows.Visibility.Visible;
                this.btnBack1.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.btnSetionSave.Visibility = System.Windows.Visibility.Hidden;
                this.btnSetionCal.Visibility = System.Windows.Visibility.Hidden;
                this.btnBack1.Visibility = System.Windows.Visibility.Visible;
            }
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.RunWorkerAsync();
            this.btnNet.Click += new System.Windows.RoutedEventHandler(this.btnNet_Click);
            this.btnLocal.Click += new System.Windows.RoutedEventHandler(this.btnLocal_Click);
            AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, this.Img);
            AppContext.tt.Abort();
            #endregion

            // Only a fresh window builds the default; the tube fields are read from the section
            // made by outOriData before sec_Para and formed_Sub are reset.
            if (this.curSec == null)
            {
                Formed_O formed_O = new Formed_O(102.0, 3.5, "GB_DW102x3.5");
                this.curSec = formed_O.outOriData();
                SecAll.getSec();
                this.cbLibrary.Items.Clear();
                // Library names come from SecAll.cn_O in list order, so a combo index maps
                // straight back to the same Lib_O in cbLibrary_SelectionChanged.
                for (int i = 0; i < SecAll.cn_O.Count; i++)
                {
                    this.cbLibrary.Items.Add(((Lib_O)SecAll.cn_O[i]).O_name);
                }
                this.cbLibrary.SelectedIndex = 0;
                this.uctbD.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_d);
                this.uctbT.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).O_t);
                this.uctbOrder.tbNumber.Text = Convert.ToString(((Formed_O)this.curSec.formed_Sub[0]).Name);
                this.ucDiffsetName.tbNumber.Text = "T+圆管1";
                // Default T sizes; SaveCurData writes them into sec_Para under H, B, TW and T, the
                // four parameters counted by Pare_Num.
                this.uctbh.tbNumber.Text = "150";
                this.uctbb.tbNumber.Text = "150";
                this.uctbT1.tbNumber.Text = "10";
                this.uctbT2.tbNumber.Text = "10";
                this.tbSteelTube.Text = ((IFormedSecData)this.curSec.formed_Sub[0]).Name;
                this.curSec.CombingMode = "实腹式";
                this.curSec.Sec_Type = 104;
                this.curSec.Type_Name = "T+圆管";
                this.curSec.Sec_Name = "T+圆管1";
                this.curSec.Pare_Num = 4;
                this.curSec.Formed_Num = 1;
                this.curSec.AnoCal_Num = 0;
                // Starts empty; the keys H, B, TW and T appear only once SaveCurData runs.
                this.curSec.sec_Para = new Hashtable();
                this.curSec.formed_Sub = new ArrayList();
                // formed_Sub holds exactly one tube, which btnBack_Click later replaces at index
                // 0.
                this.curSec.formed_Sub.Add(formed_O);
                this.cbSubjoinNode.IsChecked = false;
                this.ucSubjoinNode.Visibility = Visibility.Hidden;
                this.dgSaveData.Margin = new Thickness(18, 2, 22, 0);
            }
        }
		private void btnSetionSave_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				this.SaveCurData();
			}
			catch (System.Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
            // Runs only after SaveCurData succeeded, and stores curSec under the name typed in
            // ucDiffsetName.
            this.dop.SaveJieMian(this.curSec, Commond.SubForm.Section.TAndCircularTube.sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
        }
		private void dgSaveData_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// Acts as a filter: if the click did not come from a Hyperlink, or it has no
				// NavigateUri, the cast or access throws and the click is ignored.
				_ = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString == "";
			}
			catch (System.Exception)
			{
				return;
			}
			try
			{
				Commond.Entity.CommondEntity commondEntity = this.dgSaveData.SelectedCells[0].Item as CommondEntity;
				if (commondEntity != null)
				{
					string name = ((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
					// When DataOperate accepts the click, the record with this row's ID is loaded
					// and becomes the new curSec.
					if (this.dop.ClickEvent(this.dgSaveData, name, Commond.SubForm.Section.TAndCircularTube.sType, commondEntity, this.rtbResult))
                    {
                        CalculateData getListX = AppContext.GetListX(commondEntity.ID);
                        this.curSec = new SecOriData(getListX.Conetnts);
                        this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
                        // A loaded record must hold H, B, TW and T in sec_Para; a missing key
                        // throws and the outer catch shows the error tip.
                        this.uctbh.tbNumber.Text = this.curSec.sec_Para["H"].ToString();
                        this.uctbb.tbNumber.Text = this.curSec.sec_Para["B"].ToString();
                        this.uctbT1.tbNumber.Text = this.curSec.sec_Para["TW"].ToString();
                        this.uctbT2.tbNumber.Text = this.curSec.sec_Para["T"].ToString();
                        this.tbSteelTube.Text = ((IFormedSecData)this.curSec.formed_Sub[0]).Name;
                        this.dop.CheckBoxF(this.curSec, this.cbSubjoinNode, this.ucSubjoinNode);
                        object sender2 = null;

                        // After CheckBoxF sets the checkbox from the loaded section, this call
                        // applies the matching panel visibility and grid margin.
                        this.cbSubjoinNode_Click(sender2, new System.Windows.RoutedEventArgs());
					}
				}
			}
			catch (System.Exception)
			{
				MessageLanguage.XWShowTips("错误");
			}
		}
		protected void SaveCurData()
		{
			// Fields are written in order, so if a later value fails to parse, the name and any
			// earlier parameters are already changed in curSec.
			this.curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
			this.curSec.sec_Para["H"] = Convert.ToDouble(this.uctbh.tbNumber.Text);
			this.curSec.sec_Para["B"] = Convert.ToDouble(this.uctbb.tbNumber.Text);
			this.curSec.sec_Para["TW"] = Convert.ToDouble(this.uctbT1.tbNumber.Text);
			this.curSec.sec_Para["T"] = Convert.ToDouble(this.uctbT2.tbNumber.Text);
			if (this.ucSubjoinNode.lbData.Items.Count > 0)
			{
                // Each list entry is cut after its "-----", and the pieces are joined with ';'.
                // So "1-----10,20" and "2-----30,40" give "10,20;30,40;". Only pieces holding a comma
                // become points. The numbers on both sides of the first comma must parse as
                // doubles, or Convert throws.
                string Group = this.ucSubjoinNode.lbData.Items.Cast<string>().
                                Select((string Node) => { return Node.Substring(Node.IndexOf("-----") + 5); }).
                                Aggregate("", (string current, string str) => current + str + ";");
                // anoCal_P is rebuilt from the list when the list has entries. An empty list
                // clears the points and AnoCal_Num.
                this.curSec.anoCal_P = new ArrayList();
                // Splitting "10,20;30,40;" gives "10,20", "30,40" and a trailing empty piece,
                // which the comma filter drops, so AnoCal_Num becomes 2.
                string[] cc = Group.Split(';');
                foreach (Commond.MajorClass.section.Point tt in cc.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
                {
                    this.curSec.anoCal_P.Add(tt);
                }
                this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
			}
			else
			{
				this.curSec.anoCal_P = new ArrayList();
				this.curSec.AnoCal_Num = 0;
			}
		}
		private void CommandCal()
		{
			try
			{
				// With no section nothing is computed and no message is shown.
				if (this.curSec == null)
				{
				}
				else
				{
					this.SaveCurData();
					SecData secData = new SecData();
					secData.OriData = new SecOriData(this.curSec);
					secData.sec_Comp();
					secData.sec_Cal();
                    // The unit text of the selected ComboBoxItem goes to OutText; if the selection
                    // is not a ComboBoxItem, the null access falls into the catch.
                    ComboBoxItem  comboBoxItem = (this.cbUnit.SelectedValue as ComboBoxItem);
                    // The text is kept in result so llbBook_Click can reuse the last calculation;
                    // until one runs, result stays empty.
                    result = secData.OutText(comboBoxItem.Content.ToString());
					System.Windows.Documents.FlowDocument document = Commond.Entity.usua.res_doc.textcon(result, this.rtbResult);
					this.rtbResult.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
					this.rtbResult.Document = document;
					this.rtbResult.IsReadOnly = true;
				}
			}
			catch (System.Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
			}
		}
		private void llbBook_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Uses the one-argument SaveJieMian to get text for curSec, passed on with the last
			// result and the section name.
			string txt = this.dop.SaveJieMian(this.curSec);
			AppContext.LlbBookClick(this.result, this.label1.Content.ToString(), this.curSec.Sec_Name, txt, Commond.SubForm.Section.TAndCircularTube.sType);
		}
		private void cbUnit_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (this.flag == 1)
			{
				this.CommandCal();
			}
		}
		private void cbLibrary_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Index -1 occurs when the combo has no selection, as while Load clears and refills
			// its items.
			if (this.cbLibrary.SelectedIndex > -1)
			{
				this.uctbD.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_d);
				this.uctbT.tbNumber.Text = Convert.ToString(((Lib_O)SecAll.cn_O[this.cbLibrary.SelectedIndex]).O_t);
				string s = this.cbLibrary.SelectedItem.ToString();
				string[] array = s.Split(new char[]
				{
					'"'
				});
				// Takes the text between the first two double quotes of the library name, so a
				// name like a"b"c gives b; a name with no quote has no second piece.
				this.uctbOrder.tbNumber.Text = array[1];
			}
		}
		private void btnSetionCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.CommandCal();
			// Set after the first calculation so later unit changes recompute through
			// cbUnit_SelectionChanged.
			this.flag = 1;
		}
		private void tbSteelTube_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			// The tube picker canvas is made visible first, then its opacity fades from 0 to 1
			// over one second.
			this.canvasSteel.Visibility = System.Windows.Visibility.Visible;
			DoubleAnimation animation = new DoubleAnimation
			{
				From = 0,
				To = 1,
				Duration = System.TimeSpan.FromSeconds(1.0)
			};
			this.canvasSteel.BeginAnimation(System.Windows.UIElement.OpacityProperty, animation);
		}
		private void btnBack_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DoubleAnimation animation = new DoubleAnimation
			{
				From = 1,
				To = 0,
				Duration = System.TimeSpan.FromSeconds(1.0)
			};
			this.canvasSteel.BeginAnimation(System.Windows.UIElement.OpacityProperty, animation);
			// The one-second timer matches the one-second fade-out, so myEventHandler hides the
			// canvas once it is fully transparent.
			this.timer.Interval = System.TimeSpan.FromMilliseconds(1000.0);
			this.timer.Tick += new System.EventHandler(this.myEventHandler);
			this.timer.Start();
			double d;
			double t;
			// If either tube value does not parse, the tip is shown and the existing tube in
			// curSec is kept.
			if (!double.TryParse(this.uctbD.tbNumber.Text, out d) || !double.TryParse(this.uctbT.tbNumber.Text, out t))
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			string name = Convert.ToString(this.uctbOrder.tbNumber.Text);
			// Replaces the section's single tube with the typed diameter, thickness and name, and
			// shows that name in tbSteelTube.
			this.curSec.formed_Sub[0] = new Formed_O(d, t, name);
			this.tbSteelTube.Text = name;
		}
		private void myEventHandler(object obj, System.EventArgs Args)
		{
			this.canvasSteel.Visibility = System.Windows.Visibility.Hidden;
			// Stopping keeps the hide from repeating each second.
			this.timer.Stop();
		}
        private DataOperate dop = new DataOperate();
        private void linkLabel1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommondWebBrowser commondWebBrowser = new CommondWebBrowser("T圆管");
        }

        #region 参数

        /// <summary>
        /// 计算结果
        /// </summary>
        private string result = "";

        /// <summary>
        /// Same values as the grid margins used with the extra-node panel shown and hidden.
        /// </summary>
        private Thickness thickness = new Thickness(18, 165, 22, 0);
        private Thickness thicknessS = new Thickness(18, 2, 22, 0);
        
        /// <summary>
        /// 定时器
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        #endregion
	}
}
