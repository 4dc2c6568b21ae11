/*
 * Builds the main window: a panel holding a left-docked tab control with seven tabs, each hosting
 * one content control, plus a "showBtn" panel and a text block bound to LogText. NewWin creates a
 * MainModel, runs Init and then LoadMain, and sets the model as both DataContext and
 * CommandContext, so bindings and named commands resolve against it.
 * AppPluginOperationCellTemplate is a data grid cell with four buttons. Each button handler takes
 * the row's SysAppPluginModel from the button's DataContext, the FormAppPluginModel from its
 * CommandContext and the FormAppPlugin from the cell's root, then passes them to the matching
 * model method.
 */
#pragma warning disable 1591

namespace QuanoTec.FormLib
{
	using System;

	using System.Text;
	using System.Net.Http;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using System.Net.Mail;
	using CPF;
	using CPF.Controls;
	using CPF.Shapes;
	using CPF.Drawing;

	public class MainWin: CPF.Controls.Window
	{
		protected override void InitializeComponent()
		{
			this.LoadStyleFile("res://QuanoTec.FormLib/StylesheetMainWin.css",false);
			this.Icon = "res://QuanoTec.FormLib/icon.png";
			CanResize = true;
			Title = @"助码快速开发软件";
			Width = (FloatField)(952F);
			Height = (FloatField)(580F);
			Background = null;
			this.Children.Add(new CPF.Controls.WindowFrame(this,new CPF.Controls.Panel
			{
				Width = (FloatField)("100%"),Height = (FloatField)("100%"),Children = {new CPF.Controls.TabControl
				{
					PresenterFor = this,Name = "mainTabControl",Classes = "mainTabControl2",TabStripPlacement = Dock.Left,Items = {new CPF.Controls.TabItem
					{
						Content = new HomeControl
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/控制面板.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "首页"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new WinProject
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/表格.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "项目列表"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new GenCodeControl
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/表单.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "代码生成"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new GenDocControl
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/对话框.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "文档生成"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new FormTask
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/布局.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "任务列表"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new PracticalToolControl
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "res://QuanoTec.FormLib/svg/按钮.svg",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "实用工具"
							}}
						}
					},new CPF.Controls.TabItem
					{
						Content = new AboutControl
						{
							Height = (FloatField)("100%"),Width = (FloatField)("100%")
						},Header = new CPF.Controls.StackPanel
						{
							MarginTop = (FloatField)(0F),MarginLeft = (FloatField)(3F),Orientation = Orientation.Horizontal,Classes = "imgAndText",IsGroup = true,Children = {new CPF.Svg.SVG
							{
								IsAntiAlias = true,Fill = (ViewFill)("#FFFFFF"),Source = "<svg t=\"1620919504816\" class=\"icon\" viewBox=\"0 0 1024 1024\" version=\"1.1\" xmlns=\"http://www.w3.org/2000/svg\" p-id=\"1901\" width=\"16\" height=\"16\"><path d=\"M1020 176H292c-2.2 0-4-1.8-4-4v-56c0-2.2 1.8-4 4-4h728c2.2 0 4 1.8 4 4v56c0 2.2-1.8 4-4 4zM1020 544H292c-2.2 0-4-1.8-4-4v-56c0-2.2 1.8-4 4-4h728c2.2 0 4 1.8 4 4v56c0 2.2-1.8 4-4 4zM1020 912H292c-2.2 0-4-1.8-4-4v-56c0-2.2 1.8-4 4-4h728c2.2 0 4 1.8 4 4v56c0 2.2-1.8 4-4 4zM156 224H4c-2.2 0-4-1.8-4-4V68c0-2.2 1.8-4 4-4h152c2.2 0 4 1.8 4 4v152c0 2.2-1.8 4-4 4zM156 608H4c-2.2 0-4-1.8-4-4V452c0-2.2 1.8-4 4-4h152c2.2 0 4 1.8 4 4v152c0 2.2-1.8 4-4 4zM156 960H4c-2.2 0-4-1.8-4-4V804c0-2.2 1.8-4 4-4h152c2.2 0 4 1.8 4 4v152c0 2.2-1.8 4-4 4z\" p-id=\"1902\"></path></svg>",Classes = "img",Height = (FloatField)(20F),Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform
							},new CPF.Controls.TextBlock
							{
								MarginLeft = (FloatField)(12F),Classes = "text",Text = "关于"
							}}
						}
					}},MarginLeft = (FloatField)(0F),MarginTop = (FloatField)(0F),Height = (FloatField)("100%"),Width = (FloatField)("100%")
				},new Panel
				{
					Commands = {{"MouseDown","ClickShowOrHide",this,CommandParameter.EventSender,CommandParameter.EventArgs}},PresenterFor = this,Name = "showBtn",Height = (FloatField)(40F),Width = (FloatField)(40F),MarginLeft = (FloatField)(7F),MarginTop = (FloatField)(6F),Children = {new CPF.Svg.SVG
					{
						MarginLeft = (FloatField)(9F),MarginTop = (FloatField)(9F),Fill = (ViewFill)("#FFFFFF"),Height = (FloatField)(20F),IsAntiAlias = true,Width = (FloatField)(20F), Stretch = CPF.Controls.Stretch.Uniform,Source = "<svg t=\"1620137523704\" class=\"icon\" viewBox=\"0 0 1024 1024\" version=\"1.1\" xmlns=\"http://www.w3.org/2000/svg\" p-id=\"1597\" width=\"16\" height=\"16\"><path d=\"M832 256 192 256C153.6 256 128 230.4 128 192l0 0c0-38.4 25.6-64 64-64l640 0c38.4 0 64 25.6 64 64l0 0C896 230.4 870.4 256 832 256z\" p-id=\"1598\"></path><path d=\"M832 576 192 576C153.6 576 128 550.4 128 512l0 0c0-38.4 25.6-64 64-64l640 0c38.4 0 64 25.6 64 64l0 0C896 550.4 870.4 576 832 576z\" p-id=\"1599\"></path><path d=\"M832 896 192 896c-38.4 0-64-25.6-64-64l0 0c0-38.4 25.6-64 64-64l640 0c38.4 0 64 25.6 64 64l0 0C896 870.4 870.4 896 832 896z\" p-id=\"1600\"></path></svg>"
				}}
			},new CPF.Controls.TextBlock
			{
				MarginBottom = (FloatField)(10F),Bindings = {{"Text","LogText",null,BindingMode.OneWay,null,null,null,null}}
			}}})
			{
				ShowIcon = false,MaximizeBox = true
			});
			this.Children.Add(new CPF.Controls.TextBlock
			{
				PresenterFor = this,Name = "titleText",FontSize = 14F,Foreground = (ViewFill)("#FFFFFF"),MarginLeft = (FloatField)(54F),MarginTop = (FloatField)(15F),Text = @"助码快速开发"
			});
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}

		#region 属性 隐藏/显示
		[PropertyMetadata(true)]
		internal bool ShowOrHide
		{
			get
			{
				return this.GetValue<bool>("ShowOrHide");
			}

			set
			{
				this.SetValue(value,"ShowOrHide");
			}
		}

		/// <summary>
		/// 点击 隐藏/显示  悬浮按钮
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="eventArgs"></param>
		void ClickShowOrHide(CpfObject obj,CPF.Input.MouseButtonEventArgs eventArgs)
		{
			// ShowOrHide defaults to true through PropertyMetadata, so the first MouseDown on
			// showBtn sets it to false.
			ShowOrHide = !ShowOrHide;
		}
		#endregion


		#region MVVM版 快速开发代码		
		/// <summary>
		/// 创建一个主窗口 MainWin
		/// </summary>
		/// <returns></returns>
		public static MainWin NewWin()
		{
			// The window is only created after Init and LoadMain have both run on the model.
			var mainModel = new MainModel();
			mainModel.Init();

			//	加载首页数数据
			mainModel.LoadMain();

			//	用默认编译输出来的界面类
			var mainWin = new MainWin
			{
				DataContext = mainModel,
				CommandContext = mainModel
			};
			return mainWin;
		}
		#endregion
	}

	/// <summary>
	/// 用注解 指定加载模板页面内的公共样式文件
	/// </summary>
	[CPF.Design.DesignerLoadStyleAttribute("res://QuanoTec.FormLib/Stylesheet1.css")]
	class AppPluginOperationCellTemplate: CPF.Controls.DataGridCellTemplate
	{
		/// <summary>
		/// In design mode the cell gets a fixed 200 by 30 size; otherwise it fills its cell. The
		/// buttons sit side by side at left margins 4, 56, 108 and 164. Only the export and test
		/// buttons bind Visibility.
		/// </summary>
		protected override void InitializeComponent()
		{
			this.Classes = "DataGridCell";
			this.BorderType = BorderType.BorderThickness;
			float leftBorder = 0, topBorder = 0, rightBorder = 1, bottomBorder = 0;
			this.BorderThickness = new Thickness(ref leftBorder,ref topBorder,ref rightBorder,ref bottomBorder);
			if(this.IsRootInDesignMode)
			{
				this.Width = (FloatField)("200");
				this.Height = (FloatField)("30");
			}
			else
			{
				this.Width = (FloatField)("100%");
				this.Height = (FloatField)("100%");
			}
			this.Children.Add(new CPF.Controls.Button
			{
				Commands = {{"Click","DetailProject",this,CommandParameter.EventSender,CommandParameter.EventArgs}},Width = (FloatField)(35F),MarginLeft = (FloatField)(4F),Content = @"详情"
			});
			this.Children.Add(new CPF.Controls.Button
			{
				Bindings = {{"Visibility","AppPluginExecBtnVisibility",null,Cell.Column.Binding.BindingMode,Convert(Cell.Column.Binding.Convert),ConvertBack(Cell.Column.Binding.ConvertBack),Error,Error}},Commands = {{"Click","EditClick",this,CommandParameter.EventSender,CommandParameter.EventArgs}},Classes = "primary",Width = (FloatField)(38F),MarginLeft = (FloatField)(56F),Content = @"导出"
			});
			this.Children.Add(new CPF.Controls.Button
			{
				Bindings = {{"Visibility","AppPluginDownBtnVisibility",null,Cell.Column.Binding.BindingMode,Convert(Cell.Column.Binding.Convert),ConvertBack(Cell.Column.Binding.ConvertBack),Error,Error}},Commands = {{"Click","DownClick",this,CommandParameter.EventSender,CommandParameter.EventArgs}},Classes = "primary",Width = (FloatField)(38F),MarginLeft = (FloatField)(108F),Content = @"测试"
			});
			this.Children.Add(new CPF.Controls.Button
			{
				Commands = {{"Click","DeleteProject",this,CommandParameter.EventSender,CommandParameter.EventArgs}},Width = (FloatField)(35F),MarginLeft = (FloatField)(164F),Content = @"删除"
			});
		}


		#region 操作按钮 点击事件
		internal void DetailProject(CPF.Controls.Button obj,RoutedEventArgs eventArgs)
		{
			var model = obj.DataContext as SysAppPluginModel;
						
			var appPluginModel = obj.CommandContext as CommonTools.FormAppPluginModel;
			var formAppPlugin = (this.Cell.Root as CommonTools.FormAppPlugin);

			appPluginModel.btn_Detail_Click(model,formAppPlugin);
		}

		/// <summary>
		/// DownClick is wired to the "测试" button.
		/// </summary>
		internal void DownClick(CPF.Controls.Button obj,RoutedEventArgs eventArgs)
		{
			var model = obj.DataContext as SysAppPluginModel;

			var appPluginModel = obj.CommandContext as CommonTools.FormAppPluginModel;
			var formAppPlugin = (this.Cell.Root as CommonTools.FormAppPlugin);

			appPluginModel.btn_Down_Click(model,formAppPlugin);
		}

		/// <summary>
		/// EditClick is wired to the "导出" button and calls btn_Export_Click.
		/// </summary>
		internal void EditClick(CPF.Controls.Button obj,RoutedEventArgs eventArgs)
		{
			var model = obj.DataContext as SysAppPluginModel;

			var appPluginModel = obj.CommandContext as CommonTools.FormAppPluginModel;
			var formAppPlugin = (this.Cell.Root as CommonTools.FormAppPlugin);

			appPluginModel.btn_Export_Click(model,formAppPlugin);
		}

		void DeleteProject(CpfObject obj,RoutedEventArgs eventArgs)
		{
			var model = obj.DataContext as SysAppPluginModel;

			var appPluginModel = obj.CommandContext as CommonTools.FormAppPluginModel;
			var formAppPlugin = (this.Cell.Root as CommonTools.FormAppPlugin);

			appPluginModel.btn_Delete_AppPlugin_Click(model,formAppPlugin);
		}
		#endregion
	}
}
