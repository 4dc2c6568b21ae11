/*
 * Builds a framed test window whose single text box is two-way bound to txt_GenPathText on a
 * WindowTestModel that NewWin creates.
 */
using System;
using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib
{
	public class WindowTest : CPF.Controls.Window
	{
		protected override void InitializeComponent()
		{
			base.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
			this.Title = "标题";
			base.Width = 500;
			base.Height = 400;
			base.Background = null;
			this.Children.Add<WindowFrame>(new WindowFrame(this, new CPF.Controls.Panel
			{
				Width = "100%",
				Height = "100%",
				Children = 
				{
					new CPF.Controls.TextBox
					{
						Height = 30,
						Classes = "singleLine,textBox",
						Width = 258,
						MarginLeft = 107,
						Bindings = 
						{
							{
								"Text",
								"txt_GenPathText",
								null,
								BindingMode.TwoWay
							}
						}
					}
				}
			}, Array.Empty<UIElement>()));
			bool designMode = base.DesignMode;
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}

		/// <summary>
		/// Load runs before the window is built, so the bound text box starts with "hello". The
		/// same model also serves as CommandContext.
		/// </summary>
		public static WindowTest NewWin()
		{
			WindowTestModel windowTestModel = new WindowTestModel();
			windowTestModel.Load();
			return new WindowTest
			{
				DataContext = windowTestModel,
				CommandContext = windowTestModel
			};
		}
	}

	public class WindowTestModel : CpfObject
	{
		public string txt_GenPathText
		{
			get
			{
				return GetValue<string>("txt_GenPathText");
			}
			set
			{
				SetValue<string>(value, "txt_GenPathText");
			}
		}

		internal void Load()
		{
			this.txt_GenPathText = "hello";
		}
	}
}
