/*
 * Lays out the node edit window, binding rows by name to model properties and passing the window
 * itself to the save, close and show-data commands.
 */
using CPF;
using CPF.Controls;
using CPF.Styling;
using System;
using System.Timers;
using System.Windows;
using QuanoTec.AppTools;
using QuanoTec.Toolkit;

namespace QuanoTec.FormLib.Tests
{
    internal class FormFastNodeEdit : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "功能节点";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            var tempParent = this.Children;
            var win = this;
            {
                var rectangle = new Panel()
                {
                    Width = "100%",
                    Height = "100%",
                    Children =
                    {
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 20,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "操作类型" },
                                new TextBlock()
                                {
                                    Classes = "label",
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "FunopText", null, BindingMode.TwoWay } }
                                },
                            }
                        },
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 60,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "功能名称" },
                                new TextBox()
                                {
                                    Height = 30,
                                    Classes = "singleLine,textBox",
                                    Width = 258,
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "FunName", null, BindingMode.TwoWay } },
                                    Commands = { { "TextChanged", "Name_TextChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "中文名称，只能输入中文字符" }
                            }
                        },
                        new Panel()
                        {
                            Bindings = { { "Visibility", "SubItemVisibility" } },
                            MarginLeft = 19,
                            MarginTop = 100,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "父节点" },
                                new ComboBox()
                                {
                                    Height = 30,
                                    Width = 258,
                                    MarginLeft = 107,
                                    Bindings =
                                    {
                                        { "Items", "ParentNameTypeItemList" },
                                        { "SelectedIndex", "ParentNameTypeSelectIndex", null, BindingMode.TwoWay },
                                        { "IsEnabled", "ParentNameTypEnabled", null, BindingMode.TwoWay }
                                    },
                                    Commands = { { "SelectionChanged", "cb_levelType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "修改了代表移动了节点" }
                            }
                        },
                        new Panel()
                        {
                            Bindings = { { "Visibility", "SubItemVisibility" } },
                            MarginLeft = 19,
                            MarginTop = 140,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "获取状态" },
                                new ComboBox()
                                {
                                    Height = 30,
                                    Width = 258,
                                    MarginLeft = 107,
                                    IsEnabled = false,
                                    Bindings =
                                    {
                                        { "Items", "DealStatusItemList" },
                                        { "SelectedIndex", "DealStatusSelectIndex", null, BindingMode.TwoWay }
                                    }
                                },
                                new Button()
                                {
                                    Bindings = { { "Visibility", "ResultDataVisibility" } },
                                    Commands = { { "Click", "showretdata", null, this } },
                                    MarginLeft = 380,
                                    Content = "显示数据"
                                }
                            }
                        },
                        new Panel()
                        {
                            Bindings = { { "Visibility", "SubItemVisibility" } },
                            MarginLeft = 19,
                            MarginTop = 180,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "描述" },
                                new TextBox()
                                {
                                    Height = 30,
                                    Classes = "singleLine,textBox",
                                    Width = 528,
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "Note", null, BindingMode.TwoWay } }
                                }
                            }
                        },
                        new Button()
                        {
                            Commands = { { "Click", "saveWin", null, this } },
                            Classes = "primary",
                            Height = 34,
                            Width = 89,
                            MarginLeft = 411,
                            MarginTop = 310,
                            Content = "保存"
                        },
                        new Button()
                        {
                            Commands = { { "Click", "closeWin", null, this } },
                            MarginLeft = 556,
                            MarginTop = 310,
                            Height = 34,
                            Width = 89,
                            Content = "关闭"
                        }
                    }
                };
                tempParent.Add(new CPF.Controls.WindowFrame(win, rectangle));
            }
            if (DesignMode) return;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            
        }
    }
}
