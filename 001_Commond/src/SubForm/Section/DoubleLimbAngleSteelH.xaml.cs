using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using DialogResult = System.Windows.Forms.DialogResult;
using Image = System.Windows.Controls.Image;
using Label = System.Windows.Controls.Label;
using Line = System.Windows.Shapes.Line;
using MessageBox = System.Windows.Forms.MessageBox;
using Path = System.Windows.Shapes.Path;
using Point = Commond.MajorClass.section.Point;
using RichTextBox = System.Windows.Controls.RichTextBox;
using TextBox = System.Windows.Controls.TextBox;
using WebBrowser = System.Windows.Controls.WebBrowser;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;
using Commond.SubForm;
namespace Commond.SubForm.Section
{
	/// <summary>
	/// DoubleLimbAngleSteelH.xaml 的交互逻辑
	/// </summary>
	public partial class DoubleLimbAngleSteelH : Window
	{
		/// <summary>
		/// Created and started in Load, where it loads the locally saved records into dgSaveData
		/// off the dispatcher's own call.
		/// </summary>
		System.ComponentModel.BackgroundWorker backgroundWorker1;
		//定义当前截面变量
		private SecOriData curSec;
		/// <summary>
		/// 系统类型
		/// </summary>
		private static String sType = "sec203";
		/// <summary>
		/// One timer serves every panel change. Its 1000 ms interval matches the one-second fades,
		/// so the Tick handler runs after a fade has finished.
		/// </summary>
		private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
		/// <summary>
		/// Last output text from CommandCal. llbBook_Click passes it on; before any calculation it
		/// is still empty.
		/// </summary>
		String result = "";
		/// <summary>
		/// Handles storage, the local/network record lists and record clicks for this window, keyed
		/// by sType.
		/// </summary>
		DataOperate dop = new DataOperate();
		//计算完成标记
		int flag = 0;
		//双击子弹窗是否已经关闭
		int IsSection = 1;
		/// <summary>
		/// Grid margin used while the extra-node panel is shown. The 159 top offset places
		/// dgSaveData below that panel.
		/// </summary>
		Thickness thickness = new Thickness(18, 159, 22, 0);
		/// <summary>
		/// Grid margin used while the extra-node panel is hidden, so the grid moves back up.
		/// </summary>
		Thickness thicknessS = new Thickness(18, 2, 22, 0);
		public DoubleLimbAngleSteelH()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Passes both buttons, the grid, sType and the two columns to DataOperate, which switches
		/// the grid to the local record list.
		/// </summary>
		private void btnLocal_Click(object sender, RoutedEventArgs e)
		{
			dop.BtnLocalClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
		}
		/// <summary>
		/// Same call shape as btnLocal_Click, but DataOperate switches the grid to the network
		/// list.
		/// </summary>
		private void btnNet_Click(object sender, RoutedEventArgs e)
		{
			dop.BtnNetClick(this.btnLocal, this.btnNet, this.dgSaveData, sType, this, this.DownNameColumn, this.VisitNetColumn);
		}

		private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			//载入数据，排序后再排样，防止数据错序
			dop.LoadLocalData(dgSaveData, sType, this);
		}
		private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}
		#region 截面的保存和打开获取
		#region 窗口退出
		//回到（闪回）案例库窗口
		void btnBack1_Click(object sender, RoutedEventArgs e)
		{
			//数据的保存
			try
			{
				SaveCurData();
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			//生成截面数据
			SecData sec = new SecData();
			//实例化一个对象
			sec.OriData = new SecOriData(curSec);
			//赋值
			sec.sec_Comp();
			//初步的参数计算
			sec.sec_Cal();
			//将数据传递给共享的Appliction
			AppContext.SectionData = sec;
			//回到原来的界面
			AppContext.db.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(db_PropertyChanged);
			AppContext.db.Name = curSec.Sec_Name;
			//界面关闭
			this.Close();
		}
		/// <summary>
		/// Subscribed in btnBack1_Click just before AppContext.db.Name is set.
		/// </summary>
		void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}
		#endregion

		#region 截面描述控制
		#region 子弹窗的增加还有删除
		private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
		{
			if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "")
			{
			}
		}
		#endregion


		/// <summary>
		/// cbSubjoinNode的Check事件，判断附加节点是否显示
		/// </summary>
		private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
		{
			// Also called from dgSaveData_Click with a null sender, after DataOperate has set the
			// check box, so the layout matches the loaded record.
			if (cbSubjoinNode.IsChecked.Value)
			{//如果现在要添加附加节点时
				ucSubjoinNode.Visibility = Visibility.Visible;
				dgSaveData.Margin = thickness;
			}
			else
			{
				ucSubjoinNode.Visibility = Visibility.Hidden;
				dgSaveData.Margin = thicknessS;
			}
		}
		#endregion
		#region 表格内容的事件
		/// <summary>
		/// Runs once the window is loaded. The heavier setup is handed to Load through a separate
		/// thread.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{

			// Outside member mode (IsMember == 0), the current project is labelled as this section
			// type. Its Type is the numeric value of CalEnum.Section.
			if (AppContext.IsMember == 0)
			{
				AppContext.CurrentproEntity.Name = "双肢角钢H型组合截面";
				AppContext.CurrentproEntity.Type = (Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString())));
			}

			// The grid starts hidden when AppContext returns no rows.
			dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
			if (dgSaveData.Items.Count <= 0)
				dgSaveData.Visibility = Visibility.Hidden;
			AppContext.tt = new System.Threading.Thread(new System.Threading.ThreadStart(Start1));
			AppContext.tt.Start();
		}
		/// <summary>
		/// Runs on AppContext.tt. Invoke queues Load on the UI dispatcher at Background priority
		/// and blocks until it returns, so Load still runs on the UI thread, after higher-priority
		/// work such as layout.
		/// </summary>
		void Start1()
		{
			System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
			new AppContext.DoTask(Load));
		}
		/// <summary>
		/// Finishes setup on the UI thread: extra-node panel state, button visibility by mode,
		/// background loading of saved records, ads, and default section data when curSec is still
		/// null.
		/// </summary>
		void Load()
		{
			ucSubjoinNode.Visibility = Visibility.Hidden;
			dgSaveData.Margin = thicknessS;
			//为ucSubjoinNode的btn添加点击事件
			ucSubjoinNode.pBtnClick += new EventHandler(ucSubjoinNode_pBtnClick);
			// In standalone mode the save and calculate buttons are shown and the return button is
			// hidden. In member mode it is the other way round, and the section is handed back
			// through btnBack1_Click.
			if (AppContext.IsMember == 0)
			{
				this.btnSetionSave.Visibility = Visibility.Visible;
				this.btnSetionCal.Visibility = Visibility.Visible;
				this.btnBack1.Visibility = Visibility.Hidden;
			}
			else
			{
				this.btnSetionSave.Visibility = Visibility.Hidden;
				this.btnSetionCal.Visibility = Visibility.Hidden;
				this.btnBack1.Visibility = Visibility.Visible;
			}
			backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
			backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
			backgroundWorker1.RunWorkerAsync();
			btnNet.Click += new RoutedEventHandler(btnNet_Click);
			btnLocal.Click += new RoutedEventHandler(btnLocal_Click);
			AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, Img);
			//线程提前结束
			AppContext.tt.Abort();
			// Default section: overall H 1000, B1 800, T1 10. The main part is a welded H 1000x400
			// with 14 web and 20 flange thickness, in formed_Sub[0]. The angle 100x10 goes in
			// formed_Sub[1].
			if (curSec == null)
			{
				curSec = new SecOriData();
				this.ucDiffsetName.tbNumber.Text = "双肢角钢H型1";
				this.uctbH.tbNumber.Text = "1000";
				this.uctbB1.tbNumber.Text = "800";
				this.uctbT1.tbNumber.Text = "10";

				#region 赋值初步数据
				curSec.CombingMode = "双肢格构式";
				curSec.Sec_Type = 203;
				curSec.Type_Name = "双肢角钢H型";
				curSec.Sec_Name = "双肢角钢H型1";
				curSec.Pare_Num = 3;
				curSec.Formed_Num = 2;
				curSec.AnoCal_Num = 0;

				// formed_Sub must hold both entries before LoadData(..., true) runs, because that
				// method replaces slot 0 or 1 by index. An ArrayList indexer throws if the slot
				// does not exist yet.
				curSec.sec_Para = new Hashtable();
				curSec.formed_Sub = new ArrayList();

				Formed_HH a = new Formed_HH(1000, 400, 400, 14, 20, 20, 1, "GB_H1000x400x14x20");
				curSec.formed_Sub.Add(a);
				Formed_DL f_hh = new Formed_DL(100, 10, 12, "GB_L100x10");
				curSec.formed_Sub.Add(f_hh);
				//初始子弹窗状态
				cbSubjoinNode.IsChecked = false;
				ucSubjoinNode.Visibility = Visibility.Hidden;
				dgSaveData.Margin = thicknessS;
				// Fills all five library combos and their parameter boxes. IsSection is still 1
				// here, so each call writes its order name into tbSteelTube. The two assignments
				// below then set the displayed names back to the defaults.
				LoadData(0, false);
				LoadData(1, false);
				LoadData(2, false);
				LoadData(3, false);
				LoadData(4, false);
				this.tbSteelTube.Text = "GB_L100x10";
				this.tbSteelTube2.Text = "GB_H1000x400x14x20";
				//关联口数据库界面控件
				this.cbLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
				this.cbRotHLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
				this.cbILibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
				this.cbEqualAngleIronLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
				this.cbNEqualAngleIronLibrary.SelectionChanged += new SelectionChangedEventHandler(cbLibrary_SelectionChanged);
				#endregion
			}

		}

		/// <summary>
		/// Returns the text between the first and second double quote. For a"b"c it returns b.
		/// Input with no double quote has no element [1], so indexing throws
		/// IndexOutOfRangeException.
		/// </summary>
		private String ClearChar(string str)
		{
			String s = "";
			string[] sArray = str.Split('"');
			s = sArray[1];
			return s;

		}
		/// <summary>
		/// 边长与管号改变时赋值
		/// </summary>
		private void LoadData(int index, Boolean isSave = false)
		{
			String order = "";
			if (!isSave)
			{//从数据库取值
				// Reloads the library lists before each read. Values are looked up by the combo's
				// SelectedIndex in the same list, so combo items must stay in list order.
				SecAll.getSec();
				if (index == 0)
				{//焊接H型钢
					// The combo is filled only on the first call. Later calls just read the
					// current selection.
					if (cbLibrary.Items.Count <= 0)
					{
						for (int j = 0; j < SecAll.cn_Hh.Count; j++)
						{
							cbLibrary.Items.Add(((Lib_Hh)SecAll.cn_Hh[j]).Hh_name);
						}
						cbLibrary.SelectedIndex = 0;
						this.tbSteelTube.Text = "GB_H1000x400x14x20";
					}
					// SelectedIndex is -1 when nothing is selected, and then the boxes are left
					// unchanged.
					if (cbLibrary.SelectedIndex > -1)
					{
						order = ClearChar(cbLibrary.SelectedItem.ToString());
						uctbHOrder.tbNumber.Text = order;
						uctbWeldh.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_h);
						uctbWeldB1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b1);
						uctbWeldB2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_b2);
						uctbWeldTw.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tw);
						uctbWeldTF1.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf1);
						uctbWeldTF2.tbNumber.Text = Convert.ToString(((Lib_Hh)SecAll.cn_Hh[cbLibrary.SelectedIndex]).Hh_tf2);

					}
				}
				else if (index == 1)
				{//热轧H型钢
					if (cbRotHLibrary.Items.Count <= 0)
					{
						for (int j = 0; j < SecAll.cn_H.Count; j++)
						{
							cbRotHLibrary.Items.Add(((Lib_H)SecAll.cn_H[j]).H_name);
						}
						cbRotHLibrary.SelectedIndex = 0;
					}
					if (cbRotHLibrary.SelectedIndex > -1)
					{
						uctbRotH.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_h);
						uctbRotb.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_b);
						uctbRotT.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_t);
						uctbRotTw.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_tw);
						uctbRotR.tbNumber.Text = Convert.ToString(((Lib_H)SecAll.cn_H[cbRotHLibrary.SelectedIndex]).H_r);
						order = ClearChar(cbRotHLibrary.SelectedItem.ToString());
						uctbRotHOrder.tbNumber.Text = order;
					}
				}
				else if (index == 2)
				{//热轧工字钢
					if (cbILibrary.Items.Count <= 0)
					{
						for (int j = 0; j < SecAll.cn_I.Count; j++)
						{
							cbILibrary.Items.Add(((Lib_I)SecAll.cn_I[j]).I_name);
						}
						cbILibrary.SelectedIndex = 0;
					}
					if (cbILibrary.SelectedIndex > -1)
					{
						uctbIh.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_h);
						uctbIb.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_b);
						uctbIT.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_t);
						uctbITw.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_tw);
						uctbIR.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r);
						uctbIR1.tbNumber.Text = Convert.ToString(((Lib_I)SecAll.cn_I[cbILibrary.SelectedIndex]).I_r1);
						order = ClearChar(cbILibrary.SelectedItem.ToString());
						uctbIOrder.tbNumber.Text = order;
					}
				}
				else if (index == 3)
				{//边等角钢
					if (cbEqualAngleIronLibrary.Items.Count <= 0)
					{
						for (int j = 0; j < SecAll.cn_DL.Count; j++)
						{
							cbEqualAngleIronLibrary.Items.Add(((Lib_DL)SecAll.cn_DL[j]).DL_name);
						}
						cbEqualAngleIronLibrary.SelectedIndex = 0;
						this.tbSteelTube.Text = "GB_L100x10";
					}
					if (cbEqualAngleIronLibrary.SelectedIndex > -1)
					{
						uctbEaiB.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_b);
						uctbEaiT.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_t);
						uctbEaiR.tbNumber.Text = Convert.ToString(((Lib_DL)SecAll.cn_DL[cbEqualAngleIronLibrary.SelectedIndex]).DL_r);
						order = ClearChar(cbEqualAngleIronLibrary.SelectedItem.ToString());
						uctbEaiOrder.tbNumber.Text = order;
					}
				}
				else if (index == 4)
				{//不等角钢
					if (cbNEqualAngleIronLibrary.Items.Count <= 0)
					{
						for (int j = 0; j < SecAll.cn_BL.Count; j++)
						{
							cbNEqualAngleIronLibrary.Items.Add(((Lib_BL)SecAll.cn_BL[j]).BL_name);
						}
						cbNEqualAngleIronLibrary.SelectedIndex = 0;
					}
					if (cbNEqualAngleIronLibrary.SelectedIndex > -1)
					{
						order = ClearChar(cbNEqualAngleIronLibrary.SelectedItem.ToString());
						uctbNEaiOrder.tbNumber.Text = order;
						uctbEaiNB.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_b);
						uctbEaiNB1.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_bb);
						uctbEaiNR.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_r);
						uctbEaiNT.tbNumber.Text = Convert.ToString(((Lib_BL)SecAll.cn_BL[cbNEqualAngleIronLibrary.SelectedIndex]).BL_t);
					}
				}
			}
			if (isSave)
			{//数据的保存
				if (index == 0)
				{//焊接H型钢
					Double Hh_h = Convert.ToDouble(this.uctbWeldh.tbNumber.Text);
					Double Hh_b1 = Convert.ToDouble(this.uctbWeldB1.tbNumber.Text);
					Double Hh_b2 = Convert.ToDouble(this.uctbWeldB2.tbNumber.Text);
					Double Hh_tw = Convert.ToDouble(this.uctbWeldTw.tbNumber.Text);
					Double Hh_tf1 = Convert.ToDouble(this.uctbWeldTF1.tbNumber.Text);
					Double Hh_tf2 = Convert.ToDouble(this.uctbWeldTF2.tbNumber.Text);
					order = Convert.ToString(this.uctbHOrder.tbNumber.Text);
					// cbType.SelectedIndex becomes the seventh Formed_HH argument. It is -1 when
					// nothing is selected.
					Double type=Convert.ToDouble(this.cbType.SelectedIndex);
					curSec.formed_Sub[0] = new Formed_HH(Hh_h, Hh_b1, Hh_b2, Hh_tw, Hh_tf1, Hh_tf2, type, order);
				}
				else if (index == 1)
				{//热轧H钢
					Double H_h = Convert.ToDouble(this.uctbRotH.tbNumber.Text);
					Double H_b = Convert.ToDouble(this.uctbRotb.tbNumber.Text);
					Double H_t = Convert.ToDouble(this.uctbRotT.tbNumber.Text);
					Double H_tw = Convert.ToDouble(this.uctbRotTw.tbNumber.Text);
					Double H_r = Convert.ToDouble(this.uctbRotR.tbNumber.Text);
					order = Convert.ToString(this.uctbRotHOrder.tbNumber.Text);
					curSec.formed_Sub[0] = new Formed_H(H_h, H_b, H_t, H_tw, H_r, order);
				}
				else if (index == 2)
				{//热轧I钢
					Double I_h = Convert.ToDouble(this.uctbIh.tbNumber.Text);
					Double I_b = Convert.ToDouble(this.uctbIb.tbNumber.Text);
					Double I_t = Convert.ToDouble(this.uctbIT.tbNumber.Text);
					Double I_tw = Convert.ToDouble(this.uctbITw.tbNumber.Text);
					Double I_r = Convert.ToDouble(this.uctbIR.tbNumber.Text);
					Double I_r1 = Convert.ToDouble(this.uctbIR1.tbNumber.Text);
					order = Convert.ToString(this.uctbIOrder.tbNumber.Text);
					curSec.formed_Sub[0] = new Formed_I(I_h, I_b, I_t, I_tw, I_r, I_r1, order);
				}
				else if (index == 3)
				{//边等角钢
					Double DL_b = Convert.ToDouble(this.uctbEaiB.tbNumber.Text);
					Double DL_t = Convert.ToDouble(this.uctbEaiT.tbNumber.Text);
					Double DL_r = Convert.ToDouble(this.uctbEaiR.tbNumber.Text);
					order = Convert.ToString(this.uctbEaiOrder.tbNumber.Text);
					curSec.formed_Sub[1] = new Formed_DL(DL_b, DL_t, DL_r, order);
				}
				else if (index == 4)
				{//不等边角钢
					Double BL_b = Convert.ToDouble(this.uctbEaiNB.tbNumber.Text);
					Double BL_bb = Convert.ToDouble(this.uctbEaiNB1.tbNumber.Text);
					Double BL_t = Convert.ToDouble(this.uctbEaiNT.tbNumber.Text);
					Double BL_r = Convert.ToDouble(this.uctbEaiNR.tbNumber.Text);
					order = Convert.ToString(this.uctbNEaiOrder.tbNumber.Text);
					// Arguments go in the order BL_bb then BL_b, the reverse of the order the
					// boxes are read in.
					curSec.formed_Sub[1] = new Formed_BL(BL_bb, BL_b, BL_t, BL_r, order);
				}
			}
			// IsSection 1 means the angle part (tbSteelTube) is being edited, and 2 means the H/I
			// part (tbSteelTube2).
			if (IsSection == 1)
				this.tbSteelTube.Text = order;
			else
				this.tbSteelTube2.Text = order;

		}
		private void cbSectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Returns early while cbLibrary is not yet assigned, which can happen if this event is
			// raised during InitializeComponent.
			if (cbLibrary == null)
				return;
			ComboBox cbChangeSection = sender as ComboBox;
			if (cbChangeSection.Name == "cbSectionType")
			{
				IsSection = 1;
			}
			else
			{
				IsSection = 2;
			}
			//上一个隐藏
			DoubleAnimation storyboard = new DoubleAnimation();
			storyboard.From = 1;
			storyboard.To = 0;
			storyboard.Duration = TimeSpan.FromSeconds(1);
			canvasHSteel.BeginAnimation(OpacityProperty, storyboard);
			canvasRotHSteel.BeginAnimation(OpacityProperty, storyboard);
			canvasISteel.BeginAnimation(OpacityProperty, storyboard);

			timer.Interval = TimeSpan.FromMilliseconds(1000);
			// Removing both handlers first leaves exactly one handler on Tick. Removing a handler
			// that is not attached does nothing.
			timer.Tick -= new EventHandler(CloseAllEventHandler);
			timer.Tick -= new EventHandler(myEventHandler);
			timer.Tick += new EventHandler(CloseAllEventHandler);

			timer.Start();
		}
		/// <summary>
		/// 添加截面数据
		/// </summary>
		void btnSetionSave_Click(object sender, RoutedEventArgs e)
		{

			try
			{
				SaveCurData();
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			//窗体计算后的从窗体数据转换curSec(数据保存)

			dop.SaveJieMian(curSec, sType, this.ucDiffsetName.tbNumber.Text, this.dgSaveData, this);
		}
		/// <summary>
		/// Reacts only to hyperlink clicks inside the grid.
		/// </summary>
		private void dgSaveData_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// When the source is not a Hyperlink, `as` yields null and NavigateUri throws. The
				// catch then returns, which filters out all other clicks.
				if ((e.OriginalSource as System.Windows.Documents.Hyperlink).NavigateUri.OriginalString != "")
				{
				}
			}
			catch (Exception ex)
			{
				return;
			}
			try
			{
				//选中控件上的数据
				CommondEntity res = this.dgSaveData.SelectedCells[0].Item as CommondEntity;

				if (res != null)
				{
					String str = (e.OriginalSource as System.Windows.Documents.Hyperlink).NavigateUri.OriginalString;
					// When DataOperate reports the click as an open action, the record is reloaded
					// by ID into a new curSec and its values are copied into the form.
					// formed_Sub[1] (angle) goes to tbSteelTube and formed_Sub[0] (H/I) to
					// tbSteelTube2.
					if (dop.ClickEvent(this.dgSaveData, str, sType, res, this.rtbResult))
					{
						
						CalculateData cal = AppContext.GetListX(res.ID);
						curSec = new SecOriData(cal.Conetnts);//返回保存对象
						this.ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
						this.uctbH.tbNumber.Text = curSec.sec_Para["H"].ToString();
						this.uctbB1.tbNumber.Text = curSec.sec_Para["B1"].ToString();
						this.uctbT1.tbNumber.Text = curSec.sec_Para["T1"].ToString();
						this.tbSteelTube.Text = ((IFormedSecData)curSec.formed_Sub[1]).Name;
						this.tbSteelTube2.Text = ((IFormedSecData)curSec.formed_Sub[0]).Name;
						//附加节点赋值
						dop.CheckBoxF(curSec, this.cbSubjoinNode, this.ucSubjoinNode);
						object o = null;
						cbSubjoinNode_Click(o, new RoutedEventArgs());
					}
				}
			}
			catch (Exception f)
			{
				// Any failure while loading the record, such as a missing H, B1 or T1 key in
				// sec_Para, ends here with a generic message.
				MessageLanguage.XWShowTips("错误");
			}

		}
		#endregion
		#region 数据及方法
		#region 参数设置
		/// <summary>
		/// 数据的保存
		/// </summary>
		protected void SaveCurData()
		{
			//截面名称
			curSec.Sec_Name = this.ucDiffsetName.tbNumber.Text;
			curSec.sec_Para["H"] = Convert.ToDouble(this.uctbH.tbNumber.Text);
			curSec.sec_Para["B1"] = Convert.ToDouble(this.uctbB1.tbNumber.Text);
			curSec.sec_Para["T1"] = Convert.ToDouble(this.uctbT1.tbNumber.Text);
			#region 附加节点集合的赋值
			#region 子弹窗集合
			// When the node list is empty, anoCal_P is emptied and AnoCal_Num is set to 0.
			if (this.ucSubjoinNode.lbData.Items.Count > 0)
			{
				string temp = "";
				// Every list item must be a string, or the foreach cast throws
				// InvalidCastException. If an item lacks the marker, IndexOf returns -1 and the
				// substring starts at character 4.
				foreach (string item in this.ucSubjoinNode.lbData.Items)
				{
					// Each list item ends in "-----x,y", and the text after the "-----" is taken. For
					// example, "节点1-----12.5,30" gives "12.5,30". Entries without a comma are skipped.
					String s = item.Substring(item.IndexOf("-----") + 5);
					temp = temp + s + ";";
				}
				curSec.anoCal_P = new ArrayList();
				// The trailing ';' leaves an empty last piece. Each remaining piece with a comma
				// becomes a Point from its first two numbers, so "1,2,3" gives (1, 2).
				string[] strArr = temp.Split(';');
				foreach (var point in from s in strArr where s.Contains(',') select s.Split(',') into st select new Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1])))
				{
					curSec.anoCal_P.Add(point);
				}
				curSec.AnoCal_Num = curSec.anoCal_P.Count;
			}
			else
			{
				curSec.anoCal_P = new ArrayList();
				curSec.AnoCal_Num = 0;
			}
			#endregion


			#endregion
		}
		#endregion

		#region 设计计算
		/// <summary>
		/// Builds a SecData from a copy of curSec, runs sec_Comp and then sec_Cal, and renders the
		/// output text for the chosen unit into rtbResult. The text is also kept in result for
		/// llbBook_Click. Any exception, including bad input, shows one message.
		/// </summary>
		private void CommandCal()
		{
			try
			{
				if (curSec == null) return;

				//数据的保存
				SaveCurData();
				//生成截面数据
				SecData sec = new SecData();
				//实例化一个对象
				sec.OriData = new SecOriData(curSec);
				//赋值
				sec.sec_Comp();
				//初步的参数计算
				sec.sec_Cal();
				// cbUnit's items must be ComboBoxItem objects, and the unit string passed to
				// OutText is their Content text.
				ComboBoxItem item = (ComboBoxItem)cbUnit.SelectedValue;
				result = sec.OutText(item.Content.ToString()); //调用输出文本的类
				FlowDocument doc = usua.res_doc.textcon(result, this.rtbResult);
				this.rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
				this.rtbResult.Document = doc;
				this.rtbResult.IsReadOnly = true;
			}
			catch (Exception ee)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
			}
		}
		/// <summary>
		/// DataOperate stores curSec and returns a file name. That name and the last output text
		/// are passed to AppContext.LlbBookClick with the window label and the section name.
		/// </summary>
		private void llbBook_Click(object sender, RoutedEventArgs e)
		{
			String filename = dop.SaveJieMian(this.curSec);
			AppContext.LlbBookClick(result, this.label1.Content.ToString(), this.curSec.Sec_Name, filename, sType);
			
		}

		/// <summary>
		/// Recalculates on a unit change only after btnSetionCal_Click has set flag to 1, so
		/// nothing is calculated before the first explicit request.
		/// </summary>
		private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (flag == 1)
			{
				CommandCal();
			}
		}
		#endregion
		#endregion
		#region 型材查询与动画
		/// <summary>
		/// Handles all five library combos. The combo that fired does not matter; IsSection and the
		/// type combos pick the LoadData index.
		/// </summary>
		private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			int index = IsSection == 1 ? this.cbSectionType.SelectedIndex : this.cbSectionType2.SelectedIndex;
			if (IsSection == 1)
			{
				// Angle choices map to LoadData indexes 3 and 4. For example, cbSectionType index
				// 1 (unequal angle) gives 4. H/I choices use cbSectionType2's index 0 to 2
				// unchanged.
				index = this.cbSectionType.SelectedIndex + 3;
			}
			LoadData(index);
		}
		private void btnSetionCal_Click(object sender, RoutedEventArgs e)
		{
			CommandCal();
			// flag is set even if CommandCal failed, so later unit changes will keep trying to
			// recalculate.
			flag = 1;
		}

		/// <summary>
		/// 输入焦点时，产生的动画
		/// </summary>
		private void tbSteelTube_GotFocus(object sender, RoutedEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb.Name == "tbSteelTube")
			{
				IsSection = 1;
			}
			else
			{
				IsSection = 2;
			}
			//上一个隐藏
			DoubleAnimation storyboard = new DoubleAnimation();
			storyboard.From = 1;
			storyboard.To = 0;
			storyboard.Duration = TimeSpan.FromSeconds(1);
			canvasHSteel.BeginAnimation(OpacityProperty, storyboard);
			canvasRotHSteel.BeginAnimation(OpacityProperty, storyboard);
			canvasISteel.BeginAnimation(OpacityProperty, storyboard);
			canvasEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);
			canvasNEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);

			//根据状态判断
			timer.Interval = TimeSpan.FromMilliseconds(1000);
			timer.Tick -= new EventHandler(CloseAllEventHandler);
			timer.Tick -= new EventHandler(myEventHandler);
			timer.Tick += new EventHandler(CloseAllEventHandler);
			timer.Start();
		}
		/// <summary>
		/// Makes the panel for the current selection visible and fades it in. For IsSection 1,
		/// index 0 is the equal angle and 1 the unequal angle. For IsSection 2, index 0 is welded
		/// H, 1 is rolled H and any other value is I.
		/// </summary>
		private void show(int IsSection)
		{
			//下一个显示
			DoubleAnimation storyboard = new DoubleAnimation();
			storyboard.From = 0;
			storyboard.To = 1;
			storyboard.Duration = TimeSpan.FromSeconds(1);
			int index = 0;
			if (IsSection == 1)
			{
				index = this.cbSectionType.SelectedIndex;
				if (index == 0)
				{
					canvasEqualAngleIron.Visibility = Visibility.Visible;
					canvasEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);
				}
				else if (index == 1)
				{
					canvasNEqualAngleIron.Visibility = Visibility.Visible;
					canvasNEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);
				}
			}
			else
			{
				index = this.cbSectionType2.SelectedIndex;
				if (index == 0)
				{
					this.canvasHSteel.Visibility = Visibility.Visible;
					this.canvasHSteel.BeginAnimation(OpacityProperty, storyboard);
				}
				else if (index == 1)
				{
					canvasRotHSteel.Visibility = Visibility.Visible;
					canvasRotHSteel.BeginAnimation(OpacityProperty, storyboard);
				}
				else
				{
					canvasISteel.Visibility = Visibility.Visible;
					canvasISteel.BeginAnimation(OpacityProperty, storyboard);
				}
			}
		}
		/// <summary>
		/// Confirms the open panel. LoadData(index, true) writes its values into curSec.formed_Sub,
		/// then the panel fades out and the timer runs myEventHandler to hide it. If the values
		/// cannot be parsed, an error is shown and the panel stays as it is.
		/// </summary>
		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			int index = IsSection == 1 ? this.cbSectionType.SelectedIndex : this.cbSectionType2.SelectedIndex;
			if (IsSection == 1)
			{
				index = this.cbSectionType.SelectedIndex + 3;
			}
			try
			{
				LoadData(index, true);
				//数据的保存
			}
			catch (Exception ee)
			{
				MessageLanguage.XWShowError("请输入相关参数数据以保证正常运算！");
				return;
			}
			//上一个隐藏
			DoubleAnimation storyboard = new DoubleAnimation();
			storyboard.From = 1;
			storyboard.To = 0;
			storyboard.Duration = TimeSpan.FromSeconds(1);
			if (index == 0)
			{
				canvasHSteel.BeginAnimation(OpacityProperty, storyboard);
			}
			else if (index == 1)
			{
				canvasRotHSteel.BeginAnimation(OpacityProperty, storyboard);
			}
			else if (index == 2)
			{
				canvasISteel.BeginAnimation(OpacityProperty, storyboard);
			}
			else if (index == 3)
			{
				canvasEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);
			}
			else if (index == 4)
			{
				canvasNEqualAngleIron.BeginAnimation(OpacityProperty, storyboard);
			}
			//根据状态判断
			timer.Interval = TimeSpan.FromMilliseconds(1000);
			timer.Tick -= new EventHandler(CloseAllEventHandler);
			timer.Tick -= new EventHandler(myEventHandler);
			timer.Tick += new EventHandler(myEventHandler);
			timer.Start();
		}
		/// <summary>
		/// Timer callback after a panel change. It hides all five panels, stops the timer so this
		/// runs once, fades in the panel for IsSection, and reloads its library values.
		/// </summary>
		private void CloseAllEventHandler(Object obj, EventArgs Args)
		{
			//热轧H钢
			canvasHSteel.Visibility = Visibility.Hidden;
			//旋转H钢
			canvasRotHSteel.Visibility = Visibility.Hidden;
			//h钢
			canvasISteel.Visibility = Visibility.Hidden;

			canvasEqualAngleIron.Visibility = Visibility.Hidden;
			canvasNEqualAngleIron.Visibility = Visibility.Hidden;
			timer.Stop();
			show(IsSection);
			int index = IsSection == 1 ? this.cbSectionType.SelectedIndex : this.cbSectionType2.SelectedIndex;
			if (IsSection == 1)
			{
				index = this.cbSectionType.SelectedIndex + 3;
			}
			LoadData(index);
		}
		/// <summary>
		/// Timer callback after btnBack_Click. It hides only the panel just closed and stops the
		/// timer, so no panel reopens.
		/// </summary>
		private void myEventHandler(Object obj, EventArgs Args)
		{//这里赋值不用判断索引
			int index = IsSection == 1 ? this.cbSectionType.SelectedIndex : this.cbSectionType2.SelectedIndex;
			if (IsSection == 1)
			{
				index = this.cbSectionType.SelectedIndex + 3;
			}
			if (index == 0)
			{
				this.canvasHSteel.Visibility = Visibility.Hidden;
			}
			else if (index == 1)
			{
				canvasRotHSteel.Visibility = Visibility.Hidden;
			}
			else if (index == 2)
			{
				canvasISteel.Visibility = Visibility.Hidden;
			}
			else if (index == 3)
			{
				canvasEqualAngleIron.Visibility = Visibility.Hidden;
			}
			else if (index == 4)
			{
				canvasNEqualAngleIron.Visibility = Visibility.Hidden;
			}


			timer.Stop();

		}

		#endregion
		#region 窗体拉动
		private void linkLabel1_Click(object sender, RoutedEventArgs e)
		{
			CommondWebBrowser h = new CommondWebBrowser("角钢H型钢双肢格构柱");
		}
		/// <summary>
		/// DragMove needs the left button to be held down, which holds inside this handler. It lets
		/// the user drag the window from any area that does not handle the click itself.
		/// </summary>
		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.DragMove();
		}
		#endregion
		#endregion


	}
}
