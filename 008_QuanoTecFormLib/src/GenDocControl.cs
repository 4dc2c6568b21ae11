/*
 * Builds a full-size form whose text fields, combo boxes, visibility and three export buttons bind
 * by name to data-context properties and click handlers.
 */
using CPF;
using CPF.Shapes;
using CPF.Controls;
using CPF.Drawing;


namespace QuanoTec.FormLib
{
	using CPF.Design;
	using System.Text.Unicode;
	using System.Text.Json;
	using System.Collections.Concurrent;
	using CPF.Input;
	using QuanoTec.Toolkit;


	[DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
	internal class GenDocControl : Control
	{

		/// <summary>
		/// The tab form and the message text have separate visibility bindings, so either can be
		/// shown.
		/// </summary>
		protected override void InitializeComponent()
		{
			this.Width = "100%"; this.Height = "100%";

			this.Children.Add(new Panel()
			{
				Width = "100%", Height = "100%",
				Children =
					{
					(new TabControl()
					{
						MarginLeft = 0, MarginTop =0, Width = "100%", Height = "100%",
						Bindings = {{Control.VisibilityProperty, "MainGenControlVisibility"}},
						Items =
						{
							new TabItem()
							{
								Header = "基本",
								Content = new  Panel()
								{
									Width = "100%", Height = "100%",
									Children =
									{
										new Panel()
										{
											MarginLeft = 19,
											MarginTop = 20,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											Children   =
											{
												new TextBlock()
												{
													Classes = "label",
													MarginLeft = 7,
													Text = "当前项目:"
												},
												new TextBox()
												{
													Height = 30, Classes = "singleLine,textBox", Width = "85%",

													Bindings = {{TextBox.TextProperty, "ProjectDisplayName"}},

													MarginLeft = 107,
													IsEnabled = false
												},
											}

										},
										(new Panel()
										{
											MarginLeft = 19,
											MarginTop = 60,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											Children   =
											{
												new TextBlock()
												{
													Classes = "label",
													MarginLeft = 7,
													Text = "导出路径"
												},
												new TextBox()
												{
													Height = 30, Classes = "singleLine,textBox", Width = "85%",

													Bindings = {{TextBox.TextProperty, "defaultExportDocsPathText"},
													{TextBox.IsEnabledProperty, "defaultExportDocsPathEnabled"} },

													MarginLeft = 107
												},
											}

										}),
										(new Panel()
										{
											MarginLeft = 19,
											MarginTop = 100,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											Children   =
											{
												new TextBlock()
												{
													Classes = "label",
													MarginLeft = 7,
													Text = "文档类型"
												},
												new ComboBox()
												{

													Height = 30,  Width = "85%",
													Bindings = {{ComboBox.ItemsProperty, "cb_DocExportTypeItems", BindingMode.OneWay},
													 {ComboBox.SelectedIndexProperty, "cb_DocExportTypeSelectedIndex"} },

													MarginLeft = 107
												},
											}

										}),
										(new Panel()
										{
											MarginLeft = 19,
											MarginTop = 140,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											 Bindings = {{Control.VisibilityProperty, "RangeTypeVisibility"}},
											Children   =
											{
												new TextBlock()
												{
													Classes = "label",
													MarginLeft = 7,
													Text = "导出范围"
												},
												new ComboBox()
												{

													Height = 30,  Width = "85%",
													Bindings = {{ComboBox.ItemsProperty, "cb_RangeTypeItems", BindingMode.OneWay},
													 {ComboBox.SelectedIndexProperty, "cb_RangeTypeSelectedIndex"} },
													MarginLeft = 107
												},
											}

										}),
										(new Panel()
										{
											MarginLeft = 19,
											MarginTop = 140,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											 Bindings = {{Control.VisibilityProperty, "LanguageTypeVisibility"}},
											Children   =
											{
												new TextBlock()
												{
													Classes = "label",
													MarginLeft = 7,
													Text = "后端语言"
												},
												new ComboBox()
												{

													Height = 30,  Width = "85%",
													Bindings = {{ComboBox.ItemsProperty, "cb_LanguageTypeItems", BindingMode.OneWay},
													 {ComboBox.SelectedIndexProperty, "cb_LanguageTypeSelectedIndex"} },
													MarginLeft = 107
												},
											}

										}),
										new Panel()
										{
											MarginLeft = 19,
											MarginTop = 180,
											Height = 38,
											Width = 650,
											Classes = "oneLine",
											IsGroup = true,
											Children   =
											{
												new Button()
												{
													Commands = {{Button.ClickEvent, "btn_GenDocWord_Click", this}},
													Height = 34,Width = 150,
													  MarginLeft = 7,
													Content = "导出Word"
												},
												new Button()
												{
													Commands = {{Button.ClickEvent, "btn_GenDocMd_Click", this}},
													Height = 34,Width = 150,
													  MarginLeft = 180,
													Content = "导出md"
												},
												new Button()
												{
													Commands = {{Button.ClickEvent, "btn_GenDocJson_Click", this}},
													Height = 34,Width = 150,
													  MarginLeft = 360,
													Content = "导出json"
												},
											}

										},
									}
								}
							},
						}

					}),

				new TextBlock()
				{
					Bindings = { { TextBlock.TextProperty, "NotCanGenCodeMsg" },
					   {Control.VisibilityProperty, "NotCanGenCodeMsgVisibility"}
					}


				},
			}}
			);
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
	}
}
