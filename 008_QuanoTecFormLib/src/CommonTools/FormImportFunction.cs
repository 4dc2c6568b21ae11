/*
 * Builds a three-tab import window whose controls bind by name to a model's properties and
 * commands; NewWin loads that model and sets it as both data and command context.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using System;


namespace QuanoTec.FormLib.CommonTools
{
    public class FormImportFunction : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "导入功能";
            this.Width = 700;
            this.Height = 400;
            this.Background = null;

            this.Children.Add(new WindowFrame(this, new CPF.Controls.Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new CPF.Controls.TabControl()
                    {
                        MarginLeft=0,
                        MarginTop=0,
                        Width="100%",
                        Height=240,
                        Items={new CPF.Controls.TabItem()
                        {
                            Header="基本",
                           Content=new CPF.Controls.Panel(){
                                    Width="100%",
                                    Height="100%",
                                    Children={
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=20,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="当前项目",
                                                },
                                            new CPF.Controls.TextBlock()
                                                { Width=258,
                                                        MarginLeft=107,
                                                        Bindings = {
                                                        { "Text", "lb_dbText" }
                                                    },
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        },
                                            new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=60,
                                            Classes="oneLine",
                                             IsGroup=true,
                                             Visibility=CPF.Visibility.Collapsed,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="导入模板",
                                                },

                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Width = 410,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "ImportTemplateTypeItemList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "ImportTemplateTypeSelectIndex" }
                                                },
                                                   Commands = {
                                                      { "SelectionChanged", "cb_ImportTemplateType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                                }
                                                },


                                            new CPF.Controls.Button(){Commands={ { "Click", "findImportFile", null, this }
                                },MarginLeft=535,Height =34,Width=89,Content="下载"},
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                        ,

                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=100,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="文件选择",
                                                },

                                              new CPF.Controls.TextBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 410,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                         { "Text", "txt_importFile" }
                                                },
                                                },
                                                new CPF.Controls.Button(){Commands={ { "Click", "findImportFile", null, this }
                                },MarginLeft=535,Height =34,Width=89,Content="选择"},
                                            },
                                            Height =38,
                                            Width=650
                                        },
                                    }
                                },
                        },new CPF.Controls.TabItem()
                        {
                            Header="功能",
                           Content=new CPF.Controls.Panel(){
                                    Width="100%",
                                    Height="100%",
                                    Children={
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=20,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="角色终端",
                                                },
                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "AllSysSettingStringList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "FormAppSelectIndex" }
                                                },
                                                   Commands = {
                                                      { "SelectionChanged", "cb_FormAppSelect_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                                }
                                                }
                                                ,   new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="角色终端选择",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        },
                                            new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=60,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="业务类别",
                                                },

                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "FormCategoryStringList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "FormCategorySelectIndex" }
                                                }
                                                },

                                                      new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="业务类别选择",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                        ,
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=100,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="母版页",
                                                },

                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "MasterStringList" },
                                                        { "SelectedIndex", "MasterSelectedIndex" }
                                                }
                                                },

                                                      new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="选择母版页",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                        ,
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=140,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="功能模板",
                                                },

                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "AppPackageStringList" },
                                                        { "SelectedIndex", "AppPackageSelectIndex" }
                                                }
                                                },

                                                      new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="选择功能模板",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                    }
                                }
                        }
                        ,new CPF.Controls.TabItem()
                        {
                            Header="表实体",
                           Content=new CPF.Controls.Panel(){
                                    Width="100%",
                                    Height="100%",
                                    Children={
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=20,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="数据库",
                                                },
                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "DatabaseStringList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "DatabaseSelectedIndex" }
                                                }
                                                }
                                                ,   new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="数据库选择",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        },
                                            new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=60,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="角色终端",
                                                },
                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "AllSysSettingStringList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "TableAppSelectIndex" }
                                                },
                                                   Commands = {
                                                      { "SelectionChanged", "cb_TableAppSelect_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                                }
                                                }
                                                ,   new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="角色终端选择",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                        ,
                                        new CPF.Controls.Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=100,
                                            Classes="oneLine",
                                             IsGroup=true,
                                            Children={
                                                  new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=7,
                                                        Text="业务类别",
                                                },

                                                new CPF.Controls.ComboBox
                                                {
                                                    Height= 30,
                                                    Classes = "singleLine,textBox",
                                                    Width = 258,
                                                   MarginLeft=107,
                                                    Bindings = {
                                                        { "Items", "TableCategoryStringList", null, BindingMode.OneTime },
                                                        { "SelectedIndex", "TableCategorySelectIndex" }
                                                }
                                                },

                                                      new CPF.Controls.TextBlock()
                                                { Classes = "label",
                                                        MarginLeft=380,
                                                        Text="业务类别选择",
                                                },
                                            },
                                            Height =38,
                                            Width=650
                                        }
                                    }
                                }
                        }

                    }},
                    new CPF.Controls.Button()
                        { Commands = {
                                      { "Click", "saveWin", null, this }
                                      },Classes="primary",Height =34,Width=89,MarginLeft=311,MarginTop=300,Content="导入" },
                     new CPF.Controls.Button()
                        { Commands = {
                                      { "Click", "closeWin", null, this }
                                      },MarginLeft=556,MarginTop=300,Height =34,Width=89,Content="关闭" }

                    }}));
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        public static FormImportFunction NewWin()
        {
            FormImportFunctionModel model = new FormImportFunctionModel();
            // Load runs before the model becomes the DataContext, so the OneTime item bindings
            // read the loaded lists.
            model.Load();
            FormImportFunction win = new FormImportFunction
            {
                DataContext = model,
                CommandContext = model
            };
            return win;
        }
    }
}
