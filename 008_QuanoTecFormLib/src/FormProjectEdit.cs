/*
 * Builds a project-editing window with four tabs whose fields bind by property name to the
 * DataContext, with clicks and selection changes routed to handlers named as strings. After
 * initialization, the title shows whether the project is being added or modified.
 */
using CPF.Controls;
using CPF.Mvvm;
using CPF;
using CPF.Shapes;
using CPF.Drawing;
using System;
using System.Net.Mail;
using QuanoTec.AppTools;
using Microsoft.Win32;
using System.IO.Compression;

namespace QuanoTec.FormLib
{
    internal class FormProjectEdit : Window
    {

        /// <summary>
        /// Three rows share MarginTop 180. Their one-way Visibility bindings to the model decide
        /// which of them shows.
        /// </summary>
        protected override void InitializeComponent()
        {
            //设置主题样式
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");

            this.Title = $"维护项目";
            this.Width = 700;
            this.Height = 550;
            this.Background = null;

            this.Children.Add(new WindowFrame(this, 
            new Panel() {Width = "100%", Height = "100%" , Children = 
            
            {
                new TabControl(){
                    MarginLeft = 0 ,
                    MarginTop = 0 ,
                    Width = "100%" ,
                    Height = 450 ,
                    Items =
                    {
                        new TabItem(){Header="基本",Content=new Panel(){Width="100%",Height = "100%" ,
                            Children = {
                                new Panel(){MarginLeft=19,MarginTop=20,Height=38,Width = 650,Classes = "oneLine" ,IsGroup = true,Children={
                                    new TextBlock(){Text="命名空间/包名" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 58 , MarginLeft =107,
                                          Commands = { { "LostFocus", "txt_Name_LostFocus",null,this }},
                                          Bindings = { { "Text", "FirstSpace" }},
                                          },
                                    new TextBlock(){Text="." , Classes = "label" , MarginLeft = 170 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 175, MarginLeft =190,
                                          Commands = { { "LostFocus", "txt_Name_LostFocus",null,this }},
                                          Bindings = { { "Text", "ProductSpace" }},},
                                    new TextBlock(){Text="命名空间，包名，只能输入英文字符" , Classes = "label" , MarginLeft = 380 },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=60,Height=38,Width = 650,Classes = "oneLine" ,  IsGroup = true,Children={
                                    new TextBlock(){Text="项目名称" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                          Commands = { { "LostFocus", "txt_Name_LostFocus",null,this }},
                                          Bindings = { { "Text", "Name" }},
                                          },
                                    new TextBlock(){Text="英文名称，只能输入英文字符，如admin,client" , Classes = "label" , MarginLeft = 380},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=100,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="项目标题" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                          Bindings = { { "Text", "Title" }},
                                          },
                                    new TextBlock(){Text="显示名称，如管理端，用户端等" , Classes = "label" , MarginLeft = 380},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=140,Height=38,Width = 650,Classes = "oneLine" ,  IsGroup = true,Children={
                                    new TextBlock(){Text="创建类型" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Items = {"从头创建","项目模板创建","模板文件包创建"},
                                         Bindings ={{"SelectedIndex","CreateTypeSelectedIndex" }},
                                         Commands ={{"SelectionChanged","cb_CreateType_SelectedValueChanged"
                                         ,null,new object[]{CommandParameter.EventSender,CommandParameter.EventArgs}}}
                                    },
                                    new TextBlock(){Text="从头创建或者根据模板创建" , Classes = "label" , MarginLeft = 380},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=180,Height=38,Width = 650,Classes = "oneLine" ,  IsGroup = true,Children={
                                    new TextBlock(){Text="选择模板包" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Bindings ={{"Text","PackageFile"}}
                                    },
                                    new Button(){MarginLeft=380,Height = 34,Width = 89,Content="选择" ,Commands = { { "Click", "findImportFile" ,null,this}}},
                                    new TextBlock(){Text="选择模板包" , Classes = "label" , MarginLeft = 480},

                                },Bindings={{"Visibility","TemplatePackageVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=180,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="项目模板" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Bindings ={{"Items","TemplateList"},{"SelectedIndex","TemplateIdSelectedIndex"}}
                                    },
                                    new TextBlock(){Text="选择项目模板" , Classes = "label" , MarginLeft = 380},
                                },Bindings={{"Visibility","TemplateIdVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=180,Height=38,Width = 650,Classes = "oneLine" ,  IsGroup = true,Children={
                                    new TextBlock(){Text="字体图标" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Items = {"fontAwesome","阿里iconfont"},
                                         Bindings ={{"SelectedIndex","IconFontSelectedIndex" }},
                                         Commands ={{"SelectionChanged","cb_IconFont_SelectedValueChanged"
                                         ,null,new object[]{CommandParameter.EventSender,CommandParameter.EventArgs}}}
                                    },
                                    new TextBlock(){Text="从头创建或者根据模板创建" , Classes = "label" , MarginLeft = 380},
                                },Bindings={{"Visibility","TemplateIdNoVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=220,Height=38,Width = 650,Classes = "oneLine" ,  IsGroup = true,Children={
                                    new TextBlock(){Text="项目模式" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Items = {"通用项目","管理软件","空项目"},
                                         Bindings ={{"SelectedIndex","ModeTypeSelectedIndex" }},
                                         Commands ={{"SelectionChanged","cb_ModeType_SelectedValueChanged"
                                         ,null,new object[]{CommandParameter.EventSender,CommandParameter.EventArgs}}}
                                    },
                                    new TextBlock(){Text="通用项目/管理软件/空项目" , Classes = "label" , MarginLeft = 380},
                                },Bindings={{"Visibility","TemplateIdNoVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=260,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="主键类型" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Items = {"整型自增列","长整型自增列","Guid字符串"},
                                         Bindings ={{"SelectedIndex","KeyTypeSelectedIndex" }},
                                         Commands ={{"SelectionChanged","cb_KeyType_SelectedValueChanged"
                                         ,null,new object[]{CommandParameter.EventSender,CommandParameter.EventArgs}}}
                                    },
                                    new TextBlock(){Text="默认创建表的主键类型" , Classes = "label" , MarginLeft = 380},
                                },Bindings={{"Visibility","TemplateIdNoVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=300,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="主键名称" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox(){Height = 30, Classes = "singleLine,textBox", Width = 258 , MarginLeft =107,
                                         Items = {"默认","固定名称"},
                                         Bindings ={{"SelectedIndex","KeyNameTypeSelectedIndex" }},
                                         Commands ={{"SelectionChanged","cb_KeyNameType_SelectedValueChanged"
                                         ,null,new object[]{CommandParameter.EventSender,CommandParameter.EventArgs}}}
                                    },
                                    new TextBlock(){Text="名称" , Classes = "label" , MarginLeft = 380 ,Bindings ={{"Visibility","KeyNameTypeVisibility",null,BindingMode.OneWay}}},
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 100, MarginLeft =420
                                      ,Bindings ={{"Visibility","KeyNameTypeVisibility",null,BindingMode.OneWay},{"Text","KeyName"}}},
                                },Bindings={{"Visibility","TemplateIdNoVisibility",null,BindingMode.OneWay}}},
                                new Panel(){MarginLeft=19,MarginTop=340,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="描述" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 528 , MarginLeft =107,
                                         Bindings ={{"Text","Notes"}}
                                    },
                                }}
                            }
                        }},
                        new TabItem(){Header="数据库",Content=new Panel(){Width="100%",Height = "100%" ,
                            Children = {
                                
                                new Panel(){MarginLeft=19,MarginTop=20,Height=38,Width = 650,Classes = "oneLine" ,IsGroup = true,Children={
                                    new TextBlock(){Text="数据库类型" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox() { Height = 30, Classes = "singleLine,textBox", Width = 358 , MarginLeft =107,
                                            Commands = { { "SelectionChanged", "BusDbTypeSelectedChanged",null,CommandParameter.EventSender,CommandParameter.EventArgs }},
                                            Bindings = { { "Items", "BusDbTypeList" ,null,BindingMode.OneWay},{ "SelectedIndex", "BusDbTypeSelectedIndex" }},},
                                    new TextBlock(){Text="数据库类型选择" , Classes = "label" , MarginLeft = 480},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=60,Height=38,Width = 650,Classes = "oneLine" ,IsGroup = true,Children={
                                    new TextBlock(){Text="数据源" , Classes = "label" , MarginLeft = 7 },
                                    new ComboBox() { Height = 30, Classes = "singleLine,textBox", Width = 90 , MarginLeft =107,
                                            Commands = { { "SelectionChanged", "BusDbPathTypeSelectedChanged",null,CommandParameter.EventSender,CommandParameter.EventArgs }},
                                            Bindings = { { "Items", "BusDbPathTypeList" ,null,BindingMode.OneWay},{ "SelectedIndex", "BusDbPathTypeSelectedIndex" },{"Visibility","IsFileDbVisibility",null,BindingMode.OneWay}},},
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox",
                                       Bindings = { { "Text", "busDataSource" }, { "Width", "busDataSourceWidth" }, { "MarginLeft", "busDataSourceMarginLeft" }}
                                    },
                                    new ComboBox() { Height = 30, Classes = "singleLine,textBox", Width = 90 , MarginLeft =330,
                                            Commands = { { "SelectionChanged", "BusDbPortSelectedChanged",null,CommandParameter.EventSender,CommandParameter.EventArgs }},
                                            Bindings = { { "Items", "BusDbPortList" ,null,BindingMode.OneWay},{ "SelectedIndex", "BusDbPortSelectedIndex" }
                                            ,{"Visibility","NotFileDbVisibility",null,BindingMode.OneWay}},},
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 40, MarginLeft =420,
                                            Bindings = { { "Text", "BusDbPortNum" } ,{"Visibility","BusDbPortNumVisibility",null,BindingMode.OneWay}},},
                                    new TextBlock(){Text="链接的数据源" , Classes = "label" , MarginLeft = 480},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=100,Height=38,Width = 650,Classes = "oneLine" ,IsGroup = true,Children={
                                    new TextBlock(){Text="用户名" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 358 , MarginLeft =107
                                      ,Bindings = { { "Text", "MainBusUserName" }, { "IsEnabled", "MainBusUserNameIsEnabled" } }},
                                    new TextBlock(){Text="用户名" , Classes = "label" , MarginLeft = 480},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=140,Height=38,Width = 650,Classes = "oneLine"  , IsGroup = true,Children={
                                    new TextBlock(){Text="密码" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 358 , MarginLeft =107,
                                      Bindings = { { "Text", "MainBusUserPwd" }, { "IsEnabled", "MainBusUserNameIsEnabled" } }},
                                    new TextBlock(){Text="密码" , Classes = "label" , MarginLeft = 480},
                                }},
                                new Panel(){MarginLeft=19,MarginTop=180,Height=38,Width = 650,Classes = "oneLine" ,IsGroup = true,Children={
                                    new TextBlock(){Text="数据库名称" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 358 , MarginLeft =107
                                      ,Bindings = { { "Text", "MainBusDbName" } }},
                                    new TextBlock(){Text="数据库名称" , Classes = "label" , MarginLeft = 480},
                                }},
                                new TextBlock(){MarginTop=230 ,Classes = "label"  , Bindings = { { "Text", "MainBusDbTypeMsg" } }},
                                new Button(){Content="链接测试" , MarginLeft = 219 , MarginTop = 270 ,Height=34,Width=89
                                     ,Commands = { { "Click", "testDbConnection" ,null,this}}},
                            }
                        }},
                        new TabItem(){Header="系统地址",Content=new Panel(){Width="100%",Height = "100%" ,
                            Children = {
                                new Panel(){MarginLeft=19,MarginTop=20,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="设计端" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 528 , MarginLeft =107,
                                         Bindings ={{"Text","DomainDesign"}}
                                    },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=60,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="运行端" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 528 , MarginLeft =107,
                                         Bindings ={{"Text","DomainRun"}}
                                    },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=100,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="设计端和预览端地址包含域名/ip和端口号" , Classes = "label" , MarginLeft = 7 },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=140,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="如：www.xx.com,www.xx.com:8020,127.0.0.1:8022" , Classes = "label" , MarginLeft = 7 },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=220,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="登录账号" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 528 , MarginLeft =107,
                                         Bindings ={{"Text","UserAccount"}}
                                    },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=260,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new TextBlock(){Text="登录密码" , Classes = "label" , MarginLeft = 7 },
                                    new TextBox() { Height = 30, Classes = "singleLine,textBox", Width = 528 , MarginLeft =107,
                                         Bindings ={{"Text","UserPassword"}}
                                    },
                                }},
                                new Panel(){MarginLeft=19,MarginTop=300,Height=38,Width = 650,Classes = "oneLine" , IsGroup = true,Children={
                                    new CheckBox(){Content="启用功能模板" ,MarginLeft = 7,Bindings = { { "IsChecked", "IsAppPackage" }}},
                                    new TextBlock(){Text="勾选此项，系统创建的原始页面会带有功能模板" , Classes = "label" , MarginLeft = 180},
                                }}    
                            }
                        }},
                        new TabItem(){Header="角色终端"
                        ,Bindings ={{"Visibility","RolePointVisibility",null,BindingMode.OneWay}},
                        Content=new Panel(){Width="100%",Height = "100%" ,
                            Children = {
                                new Panel(){Width = 109,MarginRight = 28,MarginTop = 8,Classes = "oneLine" , IsGroup = true,
                                Children = {
                                    new Button() { MarginLeft = 5, MarginTop = 2 , Height = 34, Width = 89, Content = "新建",Commands = { { "Click", "btn_createRule_Click",null,this}}, },
                                }
                                },
                                new Border() { MarginLeft = 0, MarginRight =7, MarginBottom=12,MarginTop=53,
                                    Child = new DataGrid() {
                                        AlternationCount=2,
                                        MarginBottom = 11,MarginTop = 10,MarginRight = 1,MarginLeft=0
                                        ,Bindings ={{"Items","RolePointList",null,BindingMode.OneWay}},
                                        Columns  = {
                                                new DataGridTextColumn() { 
                                                    Header = "名称" ,
                                                    Binding = new CPF.Controls.DataGridBinding("Name"),
                                                     Width = "*"
                                                },
                                                new DataGridTextColumn() { 
                                                    Header = "标题" ,
                                                    Binding = new CPF.Controls.DataGridBinding("Title"),
                                                     Width = "*"
                                                },
                                                new DataGridTextColumn() { 
                                                    Header = "级别" ,
                                                    Binding = new CPF.Controls.DataGridBinding("LevelType_text"),
                                                     Width = "*"
                                                },
                                                new DataGridTextColumn() { 
                                                    Header = "权限类型" ,
                                                    Binding = new CPF.Controls.DataGridBinding("FunType_text"),
                                                     Width = "*"
                                                },
                                                new DataGridTextColumn() { 
                                                    Header = "页面类型" ,
                                                    Binding = new CPF.Controls.DataGridBinding("GenType_text"),
                                                     Width = "*"
                                                },
                                                new DataGridTemplateColumn() { 
                                                    Header = "操作" ,
                                                    Width =150f,
                                                    Binding = new CPF.Controls.DataGridBinding("PointId"),
                                                    CellTemplate = typeof(RolePointOperationCellTemplate)
                                                }
                                                
                                            }

                                    },
                                ShadowColor = "#00000033",ShadowBlur = 10, Classes = "widget"
                                }
                            }
                        }}
                    },
                    },
                    new Button(){Content="升级配置库" , Classes = "primary" ,Commands ={{"Click","upgradeCfgDb",null,this}},
                    Bindings ={{"Visibility","IsNeedUpgradeVisibility",null,BindingMode.OneWay}}
                     , MarginLeft = 100 , MarginTop = 460 , Height = 34, Width = 89},
                    new Button(){Content="保存" , Classes = "primary" ,Commands ={{"Click","saveWin",null,this}}
                     , MarginLeft = 411 , MarginTop = 460 , Height = 34, Width = 89},
                    new Button(){Content="关闭" ,Commands ={{"Click","closeWin",null,this}} , 
                    MarginLeft = 556 , MarginTop = 460 , Height = 34, Width = 89},
             }
        })); ;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DataContext must already be a ProjectModel here. Otherwise the as-cast yields null
            // and reading Formstatus throws.
            if ((DataContext as ProjectModel).Formstatus == FormStatus.add)
            {
                this.Title = $"新建项目";
            }
            else {
                this.Title = $"修改项目";
            }
            
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
        }

        protected override Size ArrangeOverride(in Size finalSize)
        {
            return base.ArrangeOverride(finalSize);
        }

        protected override void OnAttachedToVisualTree()
        {
            base.OnAttachedToVisualTree();
        }

    }

}
