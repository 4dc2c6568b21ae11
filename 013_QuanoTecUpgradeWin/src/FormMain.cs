/*
 * Builds the main window: three buttons whose Click commands name methods of FormMainModel, which
 * NewWin loads and sets as both data and command context.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Skia;
using CPF.Mac;
using System.Net.Http;

namespace QuanoTec.UpgradeWin
{
    internal class FormMain : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.UpgradeWin/Stylesheet1.css");
            this.Title = "内部工具";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new WindowFrame(this,
                new Panel()
                {
                    Width = "100%",
                    Height = "100%",
                    Children =
                    {
						new Panel()
						{
							MarginLeft = 19,
							MarginTop = 60,
							Classes =  "oneLine",
							IsGroup = true,
							Children =
							{
								new Button()
								{
									Commands =
									{
										{ "Click", "mdToDb", this }
									},
									Content = "md文档到数据库",
									Height = 34,
									Width = 150,
									MarginLeft =7
								},
								new Button()
								{
									Commands =
									{
										{ "Click", "apputilToMd", this }
									},
									Height = 34,
									Width = 150,
                                    MarginLeft ="35%",
									Content = "apputil生成文档"
								},
								new Button()
								{
									Commands =
									{
										{ "Click", "downWin", this }
									},
                                    MarginLeft ="65%",
									Height = 34,
									Width = 150,
									Content = "抓取文档"
								}
							},
							Height = 38,
							Width = 650
						}
                    }
                }));
            if (DesignMode)
            {
            }
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
        internal static FormMain NewWin()
        {
            var mainModel = new FormMainModel();
            mainModel.Load();
            return new FormMain() { DataContext = mainModel, CommandContext = mainModel };
        }
    }
}
