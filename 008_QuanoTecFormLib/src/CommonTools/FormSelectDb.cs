/*
 * Builds a database selection dialog whose rows and buttons bind to a FormSelectDbModel, which
 * also handles each button's command.
 */
using CPF.Drawing;
using CPF.Controls;
using CPF.Mvvm;
using CPF.Shapes;
using CPF.Styling;
using CPF;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// 选择数据库的窗口
    /// </summary>
    internal class FormSelectDb : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            this.Title = "数据库选择";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new WindowFrame(this, new Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 20,
                        Height = 38,
                        Width = 650,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=7,
                                Text = "数据库类型",
                            },
                            new ComboBox
                            {
                                Commands =
                                {
                                    { "SelectionChanged", "BusDbTypeSelectedChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs },
                                },
                                Height=30,
                                Classes="singleLine,textBox",
                                Width=258,
                                MarginLeft=107,
                                Bindings =
                                {
                                    { "Items", "BusDbTypeList", null, BindingMode.OneWay },
                                    { "SelectedIndex", "BusDbTypeSelectedIndex", null, BindingMode.TwoWay },
                                },
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=380,
                                Text = "数据库类型选择",
                            },
                        }
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 60,
                        Height = 38,
                        Width = 650,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=7,
                                Text = "数据源",
                            },
                            new TextBox
                            {
                                Height=30,
                                Classes="singleLine,textBox",
                                Width=258,
                                MarginLeft=107,
                                Bindings =
                                {
                                    { "Text", "busDataSource", null, BindingMode.TwoWay },
                                },
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=380,
                                Text = "链接的数据源",
                            },

                        }
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 100,
                        Height = 38,
                        Width = 650,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=7,
                                Text = "用户名",
                            },
                            new TextBox
                            {
                                Height=30,
                                Classes="singleLine,textBox",
                                Width=258,
                                MarginLeft=107,
                                Bindings =
                                {
                                    { "IsEnabled", "MainBusUserNameIsEnabled", null, BindingMode.TwoWay },
                                    { "Text", "MainBusUserName", null, BindingMode.TwoWay },
                                },
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=380,
                                Text = "用户名",
                            },
                        }
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 140,
                        Height = 38,
                        Width = 650,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=7,
                                Text = "密码",
                            },
                            new TextBox
                            {
                                Height=30,
                                Classes="singleLine,textBox",
                                Width=258,
                                MarginLeft=107,
                                Bindings =
                                {
                                    { "IsEnabled", "MainBusUserPwdIsEnabled", null, BindingMode.TwoWay },
                                    { "Text", "MainBusUserPwd", null, BindingMode.TwoWay },
                                },
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=380,
                                Text = "密码",
                            },
                        }
                    },
                    //是否选择数据库名称
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 180,
                        Height = 38,
                        Width = 650,
                        Classes = "oneLine",
                        IsGroup = true,
                        Bindings =
                        {
                            { "Visibility", "IsSelectDbNameVisibility", null, BindingMode.TwoWay },
                        },
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=7,
                                Text = "数据库名称",
                            },
                            new TextBox
                            {
                                Height=30,
                                Classes="singleLine,textBox",
                                Width=258,
                                MarginLeft=107,
                                Bindings =
                                {
                                    { "Text", "MainBusDbName", null, BindingMode.TwoWay },
                                },
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft=380,
                                Text = "数据库名称",
                            },

                        }
                    },

                    new TextBlock
                    {
                        Classes = "label",
                        MarginTop = 230,
                        Bindings =
                        {
                            { "Text", "MainBusDbTypeMsg", null, BindingMode.TwoWay },
                        },
                    },
                    new TextBlock
                    {
                        MarginBottom = 50,
                        Bindings =
                        {
                            { "Text", "thisText", null, BindingMode.TwoWay },
                        },
                    },
                    new Button
                    {
                        Commands =
                        {
                            { "Click", "testDbConnection", null, this },
                        },
                        MarginLeft = 100,
                        MarginTop = 310,
                        Height = 34,
                        Width = 89,
                        Content = "链接测试",
                    },
                    new Button
                    {
                        Commands =
                        {
                            { "Click", "create_empty_db_click", null, this },
                        },
                        Bindings =
                        {
                            { "Visibility", "CanCreateDbVisibility", null, BindingMode.TwoWay },
                        },
                        MarginLeft = 200,
                        MarginTop = 310,
                        Height = 34,
                        Width = 89,
                        Content = "创建数据库",
                    },
                    new Button
                    {
                        Commands =
                        {
                            { "Click", "saveWin", null, this },
                        },
                        Classes = "primary",
                        Height = 34,
                        Width = 89,
                        MarginLeft=411,
                        MarginTop = 310,
                        Content = "确定",
                    },
                    new Button
                    {
                        Commands =
                        {
                            { "Click", "closeWin", null, this },
                        },
                        MarginLeft = 556,
                        MarginTop = 310,
                        Height = 34,
                        Width = 89,
                        Content = "取消",
                    },

                }
            }));
        }


        protected override void OnInitialized()
        {
            base.OnInitialized();
        }


        /// <summary>
        /// Loads the model, then makes it both data and command context.
        /// </summary>
        internal static FormSelectDb NewWin(FormSelectDbModel mainModel)
        {
            mainModel.Load();
            var form = new FormSelectDb();
            form.DataContext = mainModel;
            form.CommandContext = mainModel;
            return form;
        }
    }
}
