/*
 * Lays out six fixed-position rows, each with a label, a value text (bound to a data property from
 * the second row on) and a command button.
 */
using CPF;
using CPF.Design;
using CPF.Drawing;
using CPF.Controls;
using CPF.Shapes;
using QuanoTec.FormLib.CommonTools;

namespace QuanoTec.FormLib
{
    [DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
    internal class AboutControl : Control
    {
        protected override void InitializeComponent()
        {
            this.Width = "100%";
            this.Height = "100%";
            this.Children.Add(new Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new Panel
                    {
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 20,
                        Height=38,
                        Width=650,                    
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="产品名称",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Text = "星图快速开发"
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "modifyLocalConfig", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="本地配置"
                            }
                        }
                       
                    },
                   new Panel
                    {
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 60,
                        Height=38,
                        Width=650,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="产品版本",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Bindings =
                                {
                                    { "Text", "ProductVersion" }
                                }
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "checkNeedUpdgrade", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="检查更新"
                            }
                        }

                    },
                   new Panel
                    {
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 100,
                        Height=38,
                        Width=650,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="介绍网址",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Bindings =
                                {
                                    { "Text", "HomeSite" }
                                }
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "openHomeSite", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="详细了解"
                            }
                        }

                    },
                  new Panel
                    {  
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 140,
                        Height=38,
                        Width=650,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="授权版本",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Bindings =
                                {
                                    { "Text", "LicenseLevelText" }
                                }
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "modifyLicenseLevel", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="修改授权"
                            }
                        }

                    },
                   new Panel
                    {
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 180,
                        Height=38,
                        Width=650,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="项目数据库",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Bindings =
                                {
                                    { "Text", "ProjectDbType" }
                                }
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "changeProjectDbType", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="修改"
                            }
                        }

                    },
                   new Panel
                    {
                        Classes = "oneLine",
                        IsGroup = true,
                        MarginLeft = 19,MarginTop = 220,
                        Height=38,
                        Width=650,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text="配置数据库",
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=107,
                                Width=258,
                                Bindings =
                                {
                                    { "Text", "PlatformConfigDbType" }
                                }
                            },
                            new Button
                            {
                                Commands =
                                {
                                    { "Click", "changePlatformConfigDbType", null, this }
                                },
                                MarginLeft = 380,
                                Height = 30,
                                Width = 89,
                                Content="修改"
                            }
                        }
                      
                    }
                }
            });
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}
