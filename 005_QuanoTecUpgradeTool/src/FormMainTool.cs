/*
 * Builds the titled window frame whose three buttons fire named model commands on click.
 */
using CPF.Controls;
using QuanoTec.UpgradeCommon;

namespace QuanoTec.UpgradeTool
{
    partial class FormMainTool : Window
    {
        protected override void InitializeComponent()
        {
            //设计阶段添加的样式代码，不会被生成器修改
            LoadStyleFile("res://QuanoTec.UpgradeTool/Stylesheet1.css");
            //以下由IDE生成器维护

            this.SetValue(Window.TitleProperty, "升级内部工具");
            this.Width = 750;
            this.Height = 400;
            this.Background = null;

            this.Children.Add(
            new CPF.Controls.WindowFrame(this,
            new CPF.Controls.Panel()
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19f,MarginTop = 60f,Classes = "oneLine",
                        IsGroup = true,
                        Children=
                        {
                            new CPF.Controls.Button()
                            {
                                Commands=
                                {
                                    { "Click","genFileUpdateConfig",null,this},
                                },
                                Content = "生成文件更新配置",
                                Height=34,Width = 150,MarginLeft = 7f,

                            },
                             new CPF.Controls.Button()
                             {
                                Commands=
                                {
                                    { "Click","apputilToMd",null,this},
                                },
                                Height=34,Width = 150,MarginLeft = "35%",
                                Content = "apputil生成文档",

                            },
                             new CPF.Controls.Button()
                             {
                                Commands=
                                {
                                    { "Click","downWin",null,this},
                                },
                                MarginLeft = "65%",Height=34,Width = 150,
                                Content = "抓取文档",

                            }

                        },Height = 38f,Width = 650,
                    },
                }
            }));

            if (DesignMode) return;

        }
    }
}
