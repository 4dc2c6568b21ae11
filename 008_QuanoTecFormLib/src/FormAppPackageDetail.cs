/*
 * Shows a fixed-size window whose text boxes are bound to a SysAppPackageModel's fields, plus a
 * Close button.
 */
using System;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF.Design;

namespace QuanoTec.FormLib
{
	class FormAppPackageDetail : Window
	{
		protected override void InitializeComponent()
		{
			LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
			this.Title = "功能模板";
			this.Width = 750;
			this.Height = 400;
			this.Background = null;
			var _tmpwin = this;

			this.Children.Add(new WindowFrame(_tmpwin, new Panel
			{
				Width = "100%",
				Height = "100%",
				Children =
				{
					new Panel
					{
						MarginLeft = 19,
						MarginTop = 20,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "功能模板名称",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.Name) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						MarginLeft = 19,
						MarginTop = 60,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "功能模板标题",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.Alias) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						MarginLeft = 19,
						MarginTop = 100,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "功能模板类型",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.PackageTypeText) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						Visibility = Visibility.Hidden,
						MarginLeft = 19,
						MarginTop = 140,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "功能模板状态",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.PackageTypeText) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						Visibility = Visibility.Hidden,
						MarginLeft = 19,
						MarginTop = 180,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "消息",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.AppPackageMsg) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						Visibility = Visibility.Hidden,
						MarginLeft = 19,
						MarginTop = 220,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "创建时间",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 258,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.CreateTime) }
								}
							},
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 380,
								Text = "指定终端所有者字段",
							},
						},
						Height = 38,
						Width = 650,
					},
					new Panel
					{
						Visibility = Visibility.Hidden,
						MarginLeft = 19,
						MarginTop = 260,
						Classes = "oneLine",
						IsGroup = true,
						Children =
						{
							new TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "功能模板子参数",
							},
							new TextBox
							{
								Height = 30,
								Classes = "singleLine,textBox",
								Width = 528,
								MarginLeft = 107,
								Bindings =
								{
									{ nameof(TextBox.Text), nameof(SysAppPackageModel.Alias) }
								}
							},
						},
						Height = 38,
						Width = 650,
					},
					new Button
					{
						Commands =
						{
							{ nameof(Button.Click), nameof(SysAppPackageModel.closeWin), null, this }
						},
						MarginLeft = 556,
						MarginTop = 310,
						Height = 34,
						Width = 89,
						Content = "关闭",
					},
				}
			}));



			// @@ CpfCodeBefore
			if (DesignMode) return;
			// @@ CpfCodeEnd
		}

		protected override void OnInitialized()
		{
			// @@ OnInitializedBefore
			base.OnInitialized();
			// @@ OnInitializedAfter
		}
	}
}
