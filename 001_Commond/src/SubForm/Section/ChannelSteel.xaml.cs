/*
 * A window for entering a channel-steel section by height, flange width, two thicknesses and two
 * radii, with optional extra points, and turning those inputs into a calculated section.
 * SaveCurData reads the text boxes into a Formed_C and keeps its OriData in curSec. The save, back
 * and calculate paths each call it first, then build a SecData, run sec_Comp and then sec_Cal, and
 * store the result as XML, hand it to AppContext, or print it into rtbResult. Load runs on the UI
 * thread after the window loads; it sets button visibility by membership, fills the library list
 * and seeds default values. Clicking a link in the saved-record grid loads that record's
 * parameters and points back into the inputs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Commond.Entity;
using static Commond.MajorClass.section;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Windows.Resources;
using System.Data.Common;
using System.Data.SQLite;
using Point = Commond.MajorClass.section.Point;
namespace Commond.SubForm.Section
{
	public partial class ChannelSteel
	{
		private DataOperate dop = new DataOperate();
		private BackgroundWorker backgroundWorker1;
		private SecOriData curSec;
		/// <summary>
		/// Passed to the list, save, click and book calls to identify this section type in stored
		/// records.
		/// </summary>
		private static string sType = "sec5";
		private string result = "";
		/// <summary>
		/// Stays 0 until btnSetionCal is clicked; once it is 1, each unit change reruns CommandCal.
		/// </summary>
		private int flag;
		/// <summary>
		/// The grid margin when the extra-point panel is shown pushes the grid 159 down below the
		/// panel; thicknessS is used when the panel is hidden.
		/// </summary>
		Thickness thickness = new Thickness(18, 159, 22, 0);
		Thickness thicknessS = new Thickness(18, 2, 22, 0);

		public ChannelSteel()
		{
			this.InitializeComponent();
		}
		private void btnLocal_Click(object sender, RoutedEventArgs e)
		{
			dop.BtnLocalClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
		}

		private void btnNet_Click(object sender, RoutedEventArgs e)
		{
			dop.BtnNetClick(btnLocal, btnNet, dgSaveData, sType, this, DownNameColumn, VisitNetColumn);
		}
		private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Only Dispatcher.BeginInvoke touches the grid, so the list query also runs on the UI
			// thread, not on the worker thread.
			Dispatcher.BeginInvoke((Action)(() =>
			{
				dgSaveData.ItemsSource = AppContext.GetList(sType);
				dgSaveData.Visibility = Visibility.Visible;
				// An empty result hides the grid instead of showing an empty table.
				if (dgSaveData.Items.Count <= 0)
				{
					dgSaveData.Visibility = Visibility.Hidden;
				}
			}));
		}
		private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{


		}
		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Non-numeric input makes SaveCurData throw; returning here keeps the previous
				// AppContext.SectionData and leaves the window open.
				this.SaveCurData();
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			SecData curSec = new SecData();
			curSec.OriData = new SecOriData(this.curSec);
			curSec.sec_Comp();
			curSec.sec_Cal();
			#region 属性赋值
			AppContext.SectionData = curSec;
			AppContext.db.PropertyChanged += db_PropertyChanged;
			AppContext.db.Name = this.curSec.Sec_Name;
			#endregion 属性赋值
			Close();
		}
		void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}
		void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
		{
			// An empty coordinate returns without setting FlagValue or showing a message.
			if (ucSubjoinNode.uctbX.tbNumber.Text == "" || ucSubjoinNode.uctbY.tbNumber.Text == "")
			{
				return;
			}
			double x, y, bv, hv;
			// The width and height boxes are parsed too, because the limits below depend on them.
			if (!double.TryParse(ucSubjoinNode.uctbX.tbNumber.Text, out x) || !double.TryParse(ucSubjoinNode.uctbY.tbNumber.Text, out y)
				|| !double.TryParse(uctbb.tbNumber.Text, out bv) || !double.TryParse(uctbh.tbNumber.Text, out hv))
			{
				ucSubjoinNode.FlagValue = 1;
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			// Points are relative to the section centre, so x is compared with half the width:
			// with b = 48, x = 25 is rejected and x = 24 passes.
			if (x > bv / 2)
			{
				ucSubjoinNode.FlagValue = 1;
				MessageLanguage.XWShowError("附加点超出截面范围！");
				return;
			}
			else
			{
				// The y check runs only when x has passed; with h = 100 the limit is 50.
				if (y > hv / 2)
				{
					ucSubjoinNode.FlagValue = 1;
					MessageLanguage.XWShowError("附加点超出截面范围！");
				}
			}
		}

		private void cbSubjoinNode_Click(object sender, RoutedEventArgs e)
		{
			if (cbSubjoinNode.IsChecked.Value)
			{
				ucSubjoinNode.Visibility = Visibility.Visible;
				dgSaveData.Margin = thickness;
			}
			else
			{
				ucSubjoinNode.Visibility = Visibility.Hidden;
				dgSaveData.Margin = thicknessS;
			}

		}

		private void cbLibrary_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedIndex is -1 when the list has no selection, for example after Items.Clear in
			// Load.
			if (cbLibrary.SelectedIndex > -1)
			{
				// The combo index lines up with SecAll.cn_C because Load adds the items from cn_C
				// in the same order.
				uctbh.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_h);
				uctbb.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_b);
				uctbT.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_t);
				uctbTw.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_tw);
				uctbR.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r);
				uctbR1.tbNumber.Text = Convert.ToString(((Lib_C)SecAll.cn_C[cbLibrary.SelectedIndex]).C_r1);
				string str = cbLibrary.SelectedItem.ToString();

				// The name is the text between the first pair of double quotes in the item text;
				// an item with no quote makes strRS[1] throw.
				string[] strRS = str.Split('"');
				ucDiffsetName.tbNumber.Text = (strRS[1]);
			}

		}
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (AppContext.IsMember == 0)
			{
				AppContext.CurrentproEntity.Name = "槽钢";
				// Parsing the enum's own name gives back CalEnum.Section, so Type gets that
				// member's integer value.
				AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
			}
			dgSaveData.ItemsSource = AppContext.VoluationData(AppContext.GetData(null));
			if (dgSaveData.Items.Count <= 0)
			{
				dgSaveData.Visibility = Visibility.Hidden;
			}
			// The thread only hands Load to the UI dispatcher at Background priority, so Load runs
			// after the window has finished loading.
			AppContext.tt = new System.Threading.Thread(Start1);
			AppContext.tt.Start();
		}
		private void Start1()
		{
			Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
		}
		private void Load()
		{

			ucSubjoinNode.Visibility = Visibility.Hidden;
			dgSaveData.Margin = thicknessS;
			//-------------打开附加节点面板的附加节点功能
			ucSubjoinNode.pBtnClick += this.ucSubjoinNode_pBtnClick;
			if (AppContext.IsMember == 0)
			{
				//非登陆用户打开非文件窗口

				btnSetionSave.Visibility = Visibility.Visible;
				btnSetionCal.Visibility = Visibility.Visible;
				btnBack.Visibility = Visibility.Hidden;
			}
			else
			{//登录用户录入时候打开

				btnSetionSave.Visibility = Visibility.Hidden;
				btnSetionCal.Visibility = Visibility.Hidden;
				btnBack.Visibility = Visibility.Visible;
			}

			backgroundWorker1 = new BackgroundWorker();
			backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
			backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
			backgroundWorker1.RunWorkerAsync();


			btnNet.Click += btnNet_Click;
			btnLocal.Click += btnLocal_Click;

			AppContext.LoadAdss(this.webBrowser1, AppContext.AdsUrl, Img);
			AppContext.tt.Abort();

			// Defaults are set only when no section exists yet.
			if (this.curSec == null)
			{
				// Arguments go in SaveCurData's order: h = 100, b = 48, t = 8.5, tw = 5.3, r =
				// 8.5, r1 = 4.2, then the name.
				Formed_C curSec = new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10");
				this.curSec = curSec.outOriData();
				SecAll.getSec();
				cbLibrary.Items.Clear();
				for (int i = 0; i < SecAll.cn_C.Count; i++)
				{
					cbLibrary.Items.Add(((Lib_C)SecAll.cn_C[i]).C_name);
				}

				// Selecting index 0 fills the boxes from the first library entry, and the lines
				// below then overwrite them with the default section.
				cbLibrary.SelectedIndex = 0;
				ucDiffsetName.tbNumber.Text = curSec.Name;
				uctbh.tbNumber.Text = curSec.C_h.ToString();
				uctbb.tbNumber.Text = curSec.C_b.ToString();
				uctbT.tbNumber.Text = curSec.C_t.ToString();
				uctbTw.tbNumber.Text = curSec.C_tw.ToString();
				uctbR.tbNumber.Text = curSec.C_r.ToString();
				uctbR1.tbNumber.Text = curSec.C_r1.ToString();

				cbSubjoinNode.IsChecked = false;
				ucSubjoinNode.Visibility = Visibility.Hidden;
				dgSaveData.Margin = thicknessS;
			}

		}

		private void btnSetionSave_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.SaveCurData();
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
				return;
			}
			SecData curSec = new SecData();
			curSec.OriData = new SecOriData(this.curSec);
			curSec.sec_Comp();
			curSec.sec_Cal();
			#region 构造截面数据信息，以XML格式存储数据
			string xmlData = curSec.OriData.xmlData();
			SqlXml strData = new SqlXml(System.Xml.XmlReader.Create(new StringReader(xmlData)));
			#endregion 构造截面数据信息，以XML格式存储数据
			// A result of 0 refreshes the saved list through the worker; every result is passed to
			// ShowMesage for its message text.
			int resutl = AppContext.SaveExample(ucDiffsetName.tbNumber.Text, strData, sType);
			if (resutl == 0)
			{
				backgroundWorker1.RunWorkerAsync();
			}
			string str = AppContext.ShowMesage(resutl);
			// An empty message string means there is nothing to show.
			if (str != "")
			{
				MessageLanguage.XWShowTips(str);
			}
		}

		private void dgSaveData_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// This only tests whether the click came from a Hyperlink; a plain row-selection
				// click fails the cast and returns.
				string link = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
			}
			catch (Exception)
			//切换选中行时
			{

				return;
			}
			try
			{
				CommondEntity dto = dgSaveData.SelectedCells[0].Item as CommondEntity;
				if (dto != null)
				{
					string url = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
					// The form is reloaded only when ClickEvent returns true.
					if (dop.ClickEvent(dgSaveData, url, sType, dto, rtbResult))
					{
						//--------------解析
						CalculateData cd = AppContext.GetListX(dto.ID);
						// The section is rebuilt from the stored contents, and its sec_Para keys
						// give each input box its value.
						curSec = new SecOriData(cd.Conetnts);


						ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
						uctbh.tbNumber.Text = curSec.sec_Para["C_H"].ToString();
						uctbb.tbNumber.Text = curSec.sec_Para["C_B"].ToString();
						uctbT.tbNumber.Text = curSec.sec_Para["C_T"].ToString();
						uctbTw.tbNumber.Text = curSec.sec_Para["C_TW"].ToString();
						uctbR.tbNumber.Text = curSec.sec_Para["C_R"].ToString();
						uctbR1.tbNumber.Text = curSec.sec_Para["C_R1"].ToString();
						// Brings the checkbox, panel and point list in line with the points of the
						// loaded record.
						CheckboxF();//附加节点check设置true和false
					}
				}
			}
			catch (Exception ex)
			{
				MessageLanguage.XWShowTips("错误");
			}

		}

		protected void SaveCurData()
		{
			string strName = ucDiffsetName.tbNumber.Text;
			double valueH = Convert.ToDouble(uctbh.tbNumber.Text);
			double valueB = Convert.ToDouble(uctbb.tbNumber.Text);
			double valueT = Convert.ToDouble(uctbT.tbNumber.Text);
			double valueTw = Convert.ToDouble(uctbTw.tbNumber.Text);
			double valueR = Convert.ToDouble(uctbR.tbNumber.Text);
			double valueR1 = Convert.ToDouble(uctbR1.tbNumber.Text);
			Formed_C curSec = new Formed_C(valueH, valueB, valueT, valueTw, valueR, valueR1, strName);
			this.curSec = curSec.outOriData();

			// Points are rebuilt only when the list has entries; otherwise curSec keeps whatever
			// outOriData produced.
			if (ucSubjoinNode.lbData.Items.Count > 0)
			{
				#region 2016/1/21 16:28:40修改
				// Each list entry looks like "1-----x,y"; the text after the "-----" is kept and
				// joined with ';'. For example, "1-----10,20" and "2-----5,7" give "10,20;5,7;".
				string SubjoinNodeStr = ucSubjoinNode.lbData.Items.Cast<string>().Select(Node => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (current, str) => current + str + ";");
				this.curSec.anoCal_P = new System.Collections.ArrayList();
                string[] nodeArray = SubjoinNodeStr.Split(';');
                // Parts without a comma are skipped, which drops the empty piece after the
                // trailing ';'; "10,20;5,7;" yields the points (10,20) and (5,7).
                foreach (Point Po in nodeArray.Where(s => s.Contains(',')).Select(s => s.Split(',')).Select(st => new Commond.MajorClass.section.Point(Convert.ToDouble(st[0]), Convert.ToDouble(st[1]))))
					//由字符串提取点 在赋值移除曾
				{
					this.curSec.anoCal_P.Add(Po);
				}
					// AnoCal_Num is kept equal to the number of points added.
					this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
				#endregion 
			}
		}
		private void CommandCal()
		{
            try
            {
				// curSec is null until Load has set the defaults.
				if(this.curSec == null)
				{
					return;
				}
				this.SaveCurData();
				SecData curSec = new SecData();
				curSec.OriData = new SecOriData(this.curSec);
				curSec.sec_Comp();
				curSec.sec_Cal();
				// The unit is the text of the selected ComboBoxItem; if none is selected, cb is
				// null and the catch shows the input message.
				var cb = cbUnit.SelectedValue as System.Windows.Controls.ComboBoxItem;
				this.result = curSec.OutText(cb.Content.ToString());
				var FlowDocuments = Commond.Entity.usua.res_doc.textcon(this.result, this.rtbResult);
				rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
				rtbResult.Document = FlowDocuments;
				rtbResult.IsReadOnly = true;
			}
			catch (Exception ex)
            {
				MessageLanguage.XWShowTips("请输入正确的数据！");
            }
			


		}
		private void llbBook_Click(object sender, RoutedEventArgs e)
		{
			// Uses curSec as it was last saved or calculated, not the current text in the boxes.
			string BookData = dop.SaveJieMian(this.curSec);
			AppContext.LlbBookClick(this.result, label1.Content.ToString(), curSec.Sec_Name, BookData, sType);

		}

		private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (flag == 1)
			{
				this.CommandCal();
			}

		}
		private void CheckboxF()//附加节点check设置
		{
			// The first stored point is copied into the X and Y input boxes.
			if (curSec.AnoCal_Num > 0)
			{
				cbSubjoinNode.IsChecked = true;
				list_fresh();
				ucSubjoinNode.uctbX.tbNumber.Text = Convert.ToString(((Point)curSec.anoCal_P[0]).X);
				ucSubjoinNode.uctbY.tbNumber.Text = Convert.ToString(((Point)curSec.anoCal_P[0]).Y);
			}
			else
			{
				cbSubjoinNode.IsChecked = false;
				ucSubjoinNode.lbData.Items.Clear();
				curSec.anoCal_P = new System.Collections.ArrayList();
			}
			// Calling the click handler directly applies the panel visibility and grid margin that
			// match the checkbox state set above.
			object sender = null;
			cbSubjoinNode_Click(sender, new RoutedEventArgs());
		}
		private void list_fresh()
		{
			if (curSec.anoCal_P != null)
			{
				this.curSec.AnoCal_Num = this.curSec.anoCal_P.Count;
				this.ucSubjoinNode.lbData.Items.Clear();
				for (int i = 0; i < this.curSec.AnoCal_Num; i++)
				{
					// Numbers start at 1, and SaveCurData later keeps only the text after "-----".
					this.ucSubjoinNode.lbData.Items.Add(this.ucSubjoinNode.lbData.Items.Count + 1 + "-----" + ((Point)this.curSec.anoCal_P[i]).X + "," + ((Point)this.curSec.anoCal_P[i]).Y);
					//格式：--1-------0.4323,645.98--表示  第几个点----点x,y指相对截面中心点的坐标
				}
			}
		}
		private void btnSetionCal_Click(object sender, RoutedEventArgs e)
		{
			this.CommandCal();
			// The flag is set even when CommandCal hit bad input, so later unit changes still try
			// to recalculate.
			flag = 1;
		}

		private void linkLabel1_Click(object sender, RoutedEventArgs e)
		{
            //截面简介
            new CommondWebBrowser("槽钢");
		}

		private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Lets the user drag the window by any area whose mouse press is not handled by a
			// control.
			this.DragMove();
		}
	}
}
