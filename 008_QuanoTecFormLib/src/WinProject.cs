/*
 * Lays out a project page: a title, a data grid bound to ProjectList, and a search and create
 * toolbar.
 */
using CPF;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;

namespace QuanoTec.FormLib
{
	[DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
	internal class WinProject : Control
	{
		protected override void InitializeComponent()
		{
			base.Height = "100%";
			base.Width = "100%";
			this.Children.Add<CPF.Controls.Panel>(new CPF.Controls.Panel
			{
				Children = 
				{
					new CPF.Controls.TextBlock
					{
						MarginTop = 15,
						Foreground = "#2C304D",
						FontSize = 22f,
						MarginLeft = 7,
						Text = "项目"
					},
					new Border
					{
						MarginLeft = 0,
						MarginRight = 7,
						MarginBottom = 12,
						MarginTop = 53,
						ShadowColor = "#00000033",
						ShadowBlur = 10,
						Classes = "widget",
						Child = new DataGrid
						{
							AlternationCount = 2u,
							Bindings = { 
							{
								"Items",
								"ProjectList",
								(object)null,
								BindingMode.OneWay
							} },
							Columns = 
							{
								new DataGridTextColumn
								{
									Header = "项目",
									Binding = new DataGridBinding("DisplayFullName"),
									Width = "260"
								},
								new DataGridTextColumn
								{
									Header = "项目状态",
									Binding = new DataGridBinding("ACV_text"),
									Width = "*"
								},
								new DataGridTextColumn
								{
									Header = "创建时间",
									Binding = new DataGridBinding("IDT"),
									Width = "160"
								},
								new DataGridTemplateColumn
								{
									Header = "操作",
									Binding = new DataGridBinding("ProjectId"),
									Width = 180f,
									CellTemplate = typeof(ProjectListOperationCellTemplate)
								}
							},
							MarginBottom = 11,
							MarginTop = 10,
							MarginRight = 1,
							MarginLeft = 0
						}
					},
					new CPF.Controls.Panel
					{
						Width = 399,
						MarginRight = 100,
						MarginTop = 8,
						Classes = "oneLine",
						IsGroup = true,
						Children = 
						{
							new CPF.Controls.TextBlock
							{
								Classes = "label",
								MarginLeft = 7,
								Text = "搜索条件："
							},
							new ComboBox
							{
								Commands = { 
								{
									"SelectionChanged",
									"ProjectState_SelectedIndexChanged",
									null,
									CommandParameter.EventSender,
									CommandParameter.EventArgs
								} },
								Height = 29,
								Width = 158,
								MarginLeft = 67,
								Bindings = 
								{
									{
										"Items",
										"ProjectStateDisplayList",
										null,
										BindingMode.TwoWay
									},
									{
										"SelectedIndex",
										"ProjectStateSelectIndex",
										null,
										BindingMode.TwoWay
									}
								}
							},
							new Button
							{
								Commands = { 
								{
									"Click",
									"btn_CreateProject_Click",
									null,
									this.Root
								} },
								Height = 34,
								Width = 89,
								MarginLeft = 250,
								Content = "创建"
							},
							new Button
							{
								Commands = { 
								{
									"Click",
									"btn_AiCreateProject_Click",
									null,
									this.Root
								} },
								Bindings = { 
								{
									"Visibility",
									"UseAiVisibility",
									null,
									BindingMode.TwoWay
								} },
								Height = 34,
								Width = 89,
								MarginLeft = 350,
								Content = "智能创建"
							}
						},
						Height = 38
					}
				},
				Height = "100%",
				Width = "100%"
			});
			bool designMode = base.DesignMode;
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
	}
}
