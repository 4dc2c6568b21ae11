/*
 * Shows the tables of a source and a target database side by side, lets the user filter them by
 * difference type and compare the shared ones in detail. NewWin fills the view model. Its Load
 * fetches both table lists, turns each name into a row typed 0, 1 or 2, and keeps every row in a
 * private collection. The grid binds to a filtered copy that SelectDBCompareList rebuilds after a
 * combo box change or a batch run. The batch button runs DoMutiCompare inside a TaskShowForm,
 * which calls it on a worker thread.
 */
using CPF;
using CPF.Drawing;
using CPF.Controls;
using CPF.Mvvm;
using System.Collections.Generic;
using System;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Tools.GenSql;
using QuanoTec.Framework.ETL;

namespace QuanoTec.FormLib.CommonTools
{
    class FormDBCompare:Window
	{
		protected override void InitializeComponent()
		{
			this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
			this.Title = "数据库比较";
			this.Width = 750;
			this.Height = 650;
			this.Background = null;
			this.Children.Add(new WindowFrame(this, new Panel {Width="100%",Height="100%",
			Children={
			new TextBlock{MarginTop=15,Foreground=(Color)"#2C304D",FontSize = 22f,MarginLeft=7,Text="数据库比较"},
				new Border{MarginLeft=0,MarginRight=7,MarginBottom=12,MarginTop=53,ShadowColor=(Color)"#00000033",ShadowBlur=10,Child=new DataGrid{MarginBottom=11,MarginTop=10,MarginRight=1,MarginLeft=0,AlternationCount=2,Bindings={{"Items",nameof(FormDBCompareModel.DBCompareList),BindingMode.OneWay}},
Columns={
new DataGridTextColumn{Header="数据名称",Binding=new DataGridBinding(nameof(SysDBCompareModel.Name)),Width=DataGridLength.Star},
new DataGridTextColumn{Header="差异类型",Binding=new DataGridBinding(nameof(SysDBCompareModel.CompareTypeText)),Width=DataGridLength.Star},
new DataGridTextColumn{Header="数据类型",Binding=new DataGridBinding(nameof(SysDBCompareModel.DbSchemaTypeText)),Width=DataGridLength.Star},
new DataGridTemplateColumn{Header="操作",Binding=new DataGridBinding(nameof(SysDBCompareModel.DBCompareId)),Width=220f,CellTemplate=typeof(DBCompareOperationCellTemplate)}
}
},Classes="widget"},
				new Panel{Width=460,MarginRight=20,MarginTop=8,Height=38,Classes="oneLine",IsGroup=true,Children={
				new TextBlock{Classes="label",Text="数据库比较类型：",MarginLeft=7},
				new ComboBox{Height=29,MarginLeft=67,Width=158,Bindings={{"Items",nameof(FormDBCompareModel.CompareTypeDisplayList)},{"SelectedIndex",nameof(FormDBCompareModel.tabMainSelectedIndex)}},Commands={{"SelectionChanged",nameof(FormDBCompareModel.tabMain_SelectedIndexChanged),CommandParameter.EventSender,CommandParameter.EventArgs}}},
				new Button{Content="批量比较",Commands={{"Click","btn_MutiCompare_Click",this}},MarginLeft=350,Height=34,Width=89}
				}}
				}},new UIElement[] {}) );
			if (!DesignMode)
			{
				this.Title = ((FormDBCompareModel)DataContext).GetTitle();
			}
			return;
		}
		protected override void OnInitialized(){
				base.OnInitialized();
				}                                 
		internal static FormDBCompare NewWin(SysSetDatabase srcDatabase,SysSetDatabase dstDatabase)
		{
			FormDBCompareModel viewModel = new FormDBCompareModel();
			viewModel.srcDatabase = srcDatabase;
			viewModel.dstDatabase = dstDatabase;
			viewModel.Load();
			return new FormDBCompare() { DataContext = viewModel,CommandContext = viewModel};
		}
	}
    class FormDBCompareModel : CpfObject
    {
		/// <summary>
		/// Builds two parallel lists, the combo box texts and the compare-type keys, so a selected
		/// index maps to a key. Slot 0 pairs "全部" with 1000, the key SelectDBCompareList treats as
		/// no filter, and index 2 maps to the pick list's second key.
		/// </summary>
		internal void InitSysDBCompareListModel()
		{
			var pickNames = new List<string>();
			pickNames.Add("全部");
			pickNames.AddRange(PickListUtil.GetPickTextArray(PickListUtil.Sys_DbCompareType));
			CompareTypeDisplayList = pickNames;

			var list = new List<int>();
			list.Add(1000);
			foreach (var key in PickListUtil.GetPickKeyArray(PickListUtil.Sys_DbCompareType))
			{
				list.Add(Convert.ToInt32(key));
			}
			CompareTypeList = list;
		}
		internal List<string> CompareTypeDisplayList
		{
			get => GetValue<List<string>>();
			set => SetValue(value);
		}
		
		internal List<int> CompareTypeList
		{
			get => GetValue<List<int>>();
			set => SetValue(value);
		}
		internal void Load()
		{
			InitSysDBCompareListModel();
			var srcTableList = PhysicalFactory.GetAllTables(srcDatabase);
			var dstTableList = PhysicalFactory.GetAllTables(dstDatabase);
			
			var sameTableList = new List<string>();
			// sameTableList starts empty and is filled by this call; its names become the type 0
			// rows, the only ones DoMutiCompare compares.
			var diffTableList = TableSqlTool.CompareListWithSame(dstTableList, srcTableList, sameTableList);
			var notDstTableList = TableSqlTool.CompareList(srcTableList, dstTableList);
            allDBCompareList = new Collection<SysDBCompareModel>();

            AddToAllCompareList(sameTableList, 0);
            AddToAllCompareList(notDstTableList, 1);
            AddToAllCompareList(diffTableList, 2);

            SelectDBCompareList(1000);
		}

        /// <summary>
        /// Each row is marked as a table (schema type 0) and gets its difference text by looking up
        /// compareType in the Sys_DbCompareType pick list.
        /// </summary>
        private void AddToAllCompareList(List<string> nameList, int compareType)
        {
            foreach (var item in nameList)
            {
                SysDBCompareModel item1 = new SysDBCompareModel()
                {
                    DbSchemaType = 0,     //数据表
                    DbSchemaTypeText = "表",
                    Name = item,
                    DBCompareParams = "",
                    CompareType = compareType,
                    CompareTypeText = PickListUtil.GetPickText(PickListUtil.Sys_DbCompareType, compareType.ToString()),
                    DBCompareMsg = "",
                    CreateTime = "",
                    DBCompareId = 0,
                    HasTestMethod = false,
                    Version = "",
                };
                item1.Alias = item;
                allDBCompareList.Add(item1);
            }
        }

        private Collection<SysDBCompareModel> allDBCompareList { get; set; }

        private void  FormDBCompareLoad()
		{
			SelectDBCompareList(1000);
        }
		internal Collection<SysDBCompareModel> DBCompareList
		{
			get => GetValue<Collection<SysDBCompareModel>>();
			set => SetValue(value);
		}
		internal void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected index goes straight into CompareTypeList, so it must be a valid
			// position in that list.
			var selectTypeInt = CompareTypeList[tabMainSelectedIndex];
			SelectDBCompareList(selectTypeInt);
		}
		internal void RefreshDBCompareList()
        {
			var selectTypeInt = CompareTypeList[tabMainSelectedIndex];
			SelectDBCompareList(selectTypeInt);
		}
		internal int tabMainSelectedIndex
		{
			get => GetValue<int>();
			set => SetValue(value);
		}
		public SysSetDatabase srcDatabase { get; internal set; }
		public SysSetDatabase dstDatabase { get; internal set; }
        /// <summary>
        /// A new collection is built and assigned on every call, which replaces the list the grid
        /// is bound to. Key 1000 keeps every row, and any other key keeps only rows with that
        /// CompareType.
        /// </summary>
        private void SelectDBCompareList(int packageType)
        {
            Collection<SysDBCompareModel> projectList = new Collection<SysDBCompareModel>();
           
            foreach (var item in allDBCompareList)
            {
				if(packageType == 1000||item.CompareType == packageType)
                {
                    projectList.Add(item);
				}
            }
            DBCompareList = projectList;
        }
		internal void btn_Detail_Click( SysDBCompareModel project,FormDBCompare win)
        {
			FormDBCompareDetail view = new FormDBCompareDetail() { DataContext = project, CommandContext = project };
			view.ShowDialog();
		}
		internal void btn_Down_Click( SysDBCompareModel project, FormDBCompare win)
		{
		}
		internal void btn_Export_Click(SysDBCompareModel project, FormDBCompare win)
		{
		}
		internal void btn_DBSingleCompare_Click( SysDBCompareModel project, FormDBCompare win)
        {
			FormDBSingleCompare view = FormDBSingleCompare.NewWin(srcDatabase,dstDatabase,project);
			view.ShowDialog();
		}
		//批量比较
		private async void btn_MutiCompare_Click(Window win)
		{
			System.Text.StringBuilder sbMsg = new System.Text.StringBuilder();
			TaskShowFormModel viemModel = new TaskShowFormModel();
			TaskShowForm taskShowForm = TaskShowForm.NewWin(viemModel);
			// TaskShowForm runs this delegate on its worker thread. Every outcome, including an
			// exception, shows a message box and then closes the progress window through closeWin.
			viemModel.DelTaskshowProcess = cpLogWriter =>
			{
				try
				{
					if (!DoMutiCompare(sbMsg, cpLogWriter))
					{
						MessageBox.Show(sbMsg.ToString());
						taskShowForm.closeWin(win);
					}
					else
					{
						MessageBox.Show("比较完成！");
						taskShowForm.closeWin(win);
					}
				}
				catch (Exception ex)
				{
					sbMsg.Append(ex.ToString());
					MessageBox.Show(sbMsg.ToString());
					taskShowForm.closeWin(win);
				}
			};
			taskShowForm.ShowDialogSync(win);
		}
		/// <summary>
		/// Compares only rows still of type 0 and reports progress as nowIndex * 100 / allCount, so
		/// with 3 items the percentages are 33, 66 and 100. A row becomes type 4 when
		/// DoDbSingleCompareItem succeeds and 5 otherwise, so a second run finds nothing and
		/// returns false with a message.
		/// </summary>
		private bool DoMutiCompare(System.Text.StringBuilder sbMsg, DelLogWriter logWriter)
		{
			//统计需要比较的项目数
			int allCount = 0;
			foreach (var item in allDBCompareList)
			{
				if (item.CompareType == 0)
				{
					allCount++;
				}
			}
			if (allCount < 1)
			{
				sbMsg.Append("没有需要比较的项目！");
				return false;
			}
			logWriter(LogType.Title, "开始比较，共" + allCount.ToString() + "个需要比较的", 1);
			int nowIndex = 1;
			foreach (var item in allDBCompareList)
			{
				if (item.CompareType == 0)
				{

					logWriter(LogType.Title, "正在比较第" + nowIndex.ToString() + "项，共" + allCount.ToString() + "项", nowIndex * 100 / allCount);
					string dbCompareItemResult = item.Name + "相同";
					if (!FormDBSingleCompareModel.DoDbSingleCompareItem(srcDatabase, dstDatabase, item.Name, sbMsg))
					{
						item.CompareType = 5;
						dbCompareItemResult = item.Name + "不同";
					}
					else
					{
						item.CompareType = 4;
					}
					// CompareTypeText is a separate property and has to be refreshed by hand after
					// CompareType changes.
					item.CompareTypeText = PickListUtil.GetPickText(PickListUtil.Sys_DbCompareType, item.CompareType.ToString());
					logWriter(LogType.Title, "比较第" + nowIndex.ToString() + "项结果：" + dbCompareItemResult, nowIndex * 100 / allCount);
					nowIndex++;
				}
			}
			logWriter(LogType.Title, "比较完成", 99);
			// Reapplies the current combo filter so rows that moved from type 0 appear under type
			// 4 or 5.
			var selectTypeInt = CompareTypeList[tabMainSelectedIndex];
			SelectDBCompareList(selectTypeInt);
			return true;
		}


		/// <summary>
		/// Joins fixed labels with each database's DbType and Name, with no separators; both
		/// databases must be set.
		/// </summary>
		internal string GetTitle()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(@"数据库比较");
			sb.Append(@"源：" + srcDatabase.DbType.ToString() + "-" + srcDatabase.Name);
			sb.Append(@"目标：" + dstDatabase.DbType.ToString() + "-" + dstDatabase.Name);
			
			return sb.ToString();
		}
	}

}
