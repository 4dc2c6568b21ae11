/*
 * Shows a compare record's name, alias and version in one-way bound text boxes, and its close
 * button calls closeWin with this window.
 */
using System;
using System.Runtime.CompilerServices;
using CPF;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Input;
using CPF.Shapes;
using CPF.Styling;

namespace QuanoTec.FormLib;

internal class FormDBCompareDetail : CPF.Controls.Window
{
    protected override void InitializeComponent()
    {
        LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
        Title = "数据库比较";
        Width = 750;
        Height = 400;
        Background = null;
        Children.Add(new WindowFrame(this, new Panel
        {
            Width = "100%",
            Height = "100%",
            Children =
            {
                new TabControl
                {
                    MarginLeft = 0,
                    MarginTop = 0,
                    Width = "100%",
                    Height = "100%",
                    Items =
                    {
                        new TabItem
                        {
                            Header = "基本",
                            Content = new Panel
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
                                                Text = "数据库比较名称"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "Name", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "数据库比较标题"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "Alias", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "数据库比较版本"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "Version", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "数据库比较状态"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "CompareTypeText", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "消息"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "DBCompareMsg", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "创建时间"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 258,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "CreateTime", null, BindingMode.OneWay }
                                                }
                                            },
                                            new TextBlock
                                            {
                                                Classes = "label",
                                                MarginLeft = 380,
                                                Text = "指定终端所有者字段"
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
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
                                                Text = "数据库比较子参数"
                                            },
                                            new TextBox
                                            {
                                                Height = 30,
                                                Classes = "singleLine,textBox",
                                                Width = 528,
                                                MarginLeft = 107,
                                                Bindings =
                                                {
                                                    { "Text", "Alias", null, BindingMode.OneWay }
                                                }
                                            }
                                        },
                                        Height = 38,
                                        Width = 650
                                    }
                                }
                            }
                        }
                    }
                },
                new Button
                {
                    Commands =
                    {
                        { "Click", "closeWin", null, this }
                    },
                    MarginLeft = 556,
                    MarginTop = 310,
                    Height = 34,
                    Width = 89,
                    Content = "关闭"
                }
            }
        }));
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}
