using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Resources;
using System.Windows.Shapes;
using Commond.Entity;
using static Commond.MajorClass.section;
using Commond.UserContorl;

namespace Commond.SubForm
{
	public partial class SteePplate : Window, System.Windows.Markup.IComponentConnector
	{
		private string result = "";

		private BackgroundWorker backgroundWorker1;

		private int flag;

		private Thickness thickness = new Thickness(16.0, 160.0, 24.0, 0.0);

		private Thickness thicknessS = new Thickness(16.0, 0.0, 24.0, 0.0);

		private SecOriData curSec;

		private DataOperate dop = new DataOperate();

		private static string sType = "sec1";

		private Thread tt;

		public SteePplate()
		{
			InitializeComponent();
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
			dop.LoadLocalData(dgSaveData, sType, this);
		}

		private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		private void ucSubjoinNode_pBtnClick(object sender, EventArgs e)
		{
			try
			{
				if (ucSubjoinNode.uctbX.tbNumber.Text != "" && ucSubjoinNode.uctbY.tbNumber.Text != "" && (Math.Abs(Convert.ToDouble(ucSubjoinNode.uctbX.tbNumber.Text)) > Math.Abs(0.5 * Convert.ToDouble(uctbB.tbNumber.Text)) || Math.Abs(Convert.ToDouble(ucSubjoinNode.uctbY.tbNumber.Text)) > Math.Abs(0.5 * Convert.ToDouble(uctbT.tbNumber.Text))))
				{
					ucSubjoinNode.FlagValue = 1;
					MessageLanguage.XWShowError("附加点超出截面范围！");
				}
			}
			catch (Exception)
			{
				ucSubjoinNode.FlagValue = 1;
				MessageLanguage.XWShowTips("请输入正确的数据！");
			}
		}

		private void Start1()
		{
			Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new AppContext.DoTask(Load));
		}

		private void Load()
		{
			try
			{
				backgroundWorker1 = new BackgroundWorker();
				backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
				backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
				backgroundWorker1.RunWorkerAsync();
				btnNet.Click += btnNet_Click;
				btnLocal.Click += btnLocal_Click;
				AppContext.LoadAdss(webBrowser1, AppContext.AdsUrl, Img);
				if (curSec == null)
				{
					curSec = new SecOriData();
					curSec.CombingMode = "型钢";
					curSec.Sec_Type = 1;
					curSec.Type_Name = "钢板";
					curSec.Sec_Name = "200";
					curSec.Pare_Num = 2;
					curSec.Formed_Num = 0;
					curSec.AnoCal_Num = 0;
					curSec.sec_Para = new System.Collections.Hashtable();
					curSec.sec_Para.Add("P_B", 200);
					curSec.sec_Para.Add("P_T", 10);
					curSec.formed_Sub = new System.Collections.ArrayList();
					Formed_P formed_P = new Formed_P(200.0, 10.0, curSec.Sec_Name);
					curSec.formed_Sub.Add(formed_P);
					ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
					uctbB.tbNumber.Text = curSec.sec_Para["P_B"].ToString();
					uctbT.tbNumber.Text = curSec.sec_Para["P_T"].ToString();
					cbSubjoinNode.IsChecked = false;
					ucSubjoinNode.Visibility = Visibility.Hidden;
					dgSaveData.Margin = thicknessS;
				}
				tt.Abort();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + ex.Source);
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

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			ucSubjoinNode.Visibility = Visibility.Hidden;
			dgSaveData.Margin = thicknessS;
			ucSubjoinNode.pBtnClick += ucSubjoinNode_pBtnClick;
			if (AppContext.IsMember == 0)
			{
				btnSetionSave.Visibility = Visibility.Visible;
				btnSetionCal.Visibility = Visibility.Visible;
				btnBack.Visibility = Visibility.Hidden;
			}
			else
			{
				btnSetionSave.Visibility = Visibility.Hidden;
				btnSetionCal.Visibility = Visibility.Hidden;
				btnBack.Visibility = Visibility.Visible;
			}
			if (AppContext.IsMember == 0)
			{
				AppContext.CurrentproEntity.Name = "钢板";
				AppContext.CurrentproEntity.Type = Convert.ToInt32(Enum.Parse(typeof(CalEnum), CalEnum.Section.ToString()));
			}
			tt = new Thread(Start1);
			tt.Start();
		}

		private void btnSetionSave_Click(object sender, RoutedEventArgs e)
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
			dop.SaveJieMian(curSec, sType, ucDiffsetName.tbNumber.Text, dgSaveData, this);
		}

		private void dgSaveData_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string nullTex = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				if (!(dgSaveData.SelectedCells[0].Item is Commond.Entity.CommondEntity commondEntity))
				{
					return;
				}
				string uRI = ((Hyperlink)e.OriginalSource).NavigateUri.OriginalString;
				if (dop.ClickEvent(dgSaveData, uRI, sType, commondEntity, rtbResult))
				{
					CalculateData listX = AppContext.GetListX(commondEntity.ID);
					curSec = new SecOriData(listX.Conetnts);
					ucDiffsetName.tbNumber.Text = curSec.Sec_Name;
					uctbB.tbNumber.Text = curSec.sec_Para["P_B"].ToString();
					uctbT.tbNumber.Text = curSec.sec_Para["P_T"].ToString();
					dop.CheckBoxF(curSec, cbSubjoinNode, ucSubjoinNode);
					object sender2 = null;
					cbSubjoinNode_Click(sender2, new RoutedEventArgs());
				}
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("错误");
			}
		}

		protected void SaveCurData()
		{
			curSec.Sec_Name = ucDiffsetName.tbNumber.Text;
			curSec.sec_Para["P_B"] = Convert.ToDouble(uctbB.tbNumber.Text);
			curSec.sec_Para["P_T"] = Convert.ToDouble(uctbT.tbNumber.Text);
			curSec.formed_Sub = new System.Collections.ArrayList();
			Formed_P value = new Formed_P(Convert.ToDouble(uctbB.tbNumber.Text), Convert.ToDouble(uctbT.tbNumber.Text), ucDiffsetName.tbNumber.Text);
			curSec.formed_Sub.Add(value);
			if (cbSubjoinNode.IsChecked == true && ucSubjoinNode.lbData.Items.Count > 0)
			{
				string text = ucSubjoinNode.lbData.Items.Cast<string>().Select((string Node) => Node.Substring(Node.IndexOf("-----") + 5)).Aggregate("", (string current, string str) => current + str + ";");
				curSec.anoCal_P = new System.Collections.ArrayList();
				string[] source = text.Split(';');
				foreach (Commond.MajorClass.section.Point item in from s in (from s in source
					where s.Contains(',')
					select s.Split(','))
					select new Commond.MajorClass.section.Point(Convert.ToDouble(s[0]), Convert.ToDouble(s[1])))
				{
					curSec.anoCal_P.Add(item);
				}
				curSec.AnoCal_Num = curSec.anoCal_P.Count;
			}
			else
			{
				curSec.AnoCal_Num = 0;
				curSec.anoCal_P = null;
			}
		}

		private void btnSetionCal_Click(object sender, RoutedEventArgs e)
		{
			CommandCal();
			flag = 1;
		}

		private void CommandCal()
		{
			try
			{
				if (curSec != null)
				{
					SaveCurData();
					SecData secData = new SecData();
					secData.OriData = new SecOriData(curSec);
					secData.sec_Comp();
					secData.sec_Cal();
					ComboBoxItem comboBoxItem = cbUnit.SelectedValue as ComboBoxItem;
					result = secData.OutText(comboBoxItem.Content.ToString());
					FlowDocument document = Commond.Entity.usua.res_doc.textcon(result, rtbResult);
					rtbResult.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
					rtbResult.Document = document;
					rtbResult.IsReadOnly = true;
				}
			}
			catch (Exception)
			{
				MessageLanguage.XWShowTips("请输入正确的数据！");
			}
		}

		private void cbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (flag == 1)
			{
				CommandCal();
			}
		}

		private void llbBook_Click(object sender, RoutedEventArgs e)
		{
			string name = dop.SaveJieMian(curSec);
			AppContext.LlbBookClick(result, label1.Content.ToString(), curSec.Sec_Name, name, sType);
		}

		private void btnBack_Click(object sender, RoutedEventArgs e)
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
			SecData secData = new SecData();
			secData.OriData = new SecOriData(curSec);
			secData.sec_Comp();
			secData.sec_Cal();
			AppContext.SectionData = secData;
			AppContext.db.PropertyChanged += db_PropertyChanged;
			AppContext.db.Name = curSec.Sec_Name;
			Close();
		}

		private void db_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		private void linkLabel1_Click(object sender, RoutedEventArgs e)
		{
			new CommondWebBrowser("钢板");
		}
	}
}
