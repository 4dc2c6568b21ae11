/*
 * Builds a print-log window whose filter controls, query button and result grid bind by name to
 * one model, which NewWin loads before showing.
 */
using CPF.Controls;
using CPF.Drawing;
using CPF;

namespace QuanoTec.CloudPrint
{
    /// <summary>
    /// 打印日志
    /// </summary>
    internal class FormPrintLog : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.CloudPrint/Stylesheet1.css", false);
            this.Title = "打印信息";
            this.Width = 1200;
            this.Height = 675;
            this.Background = null;

            Children.Add(new WindowFrame(this, new Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new TextBlock
                    {
                        MarginTop = 15,
                        Foreground = "#2C304D",
                        FontSize = 22,
                        MarginLeft = 7,
                        Text = "打印信息",
                    },
                    //查询类型
                    new Panel
                    {
                        Width = 250,
                        MarginRight = 820,
                        MarginTop = 8,
                        Height = 38,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "查询类型：",
                            },
                            new ComboBox
                            {
                                Commands =
                                {
                                    { "SelectionChanged", "searchTypeSelectedIndexChanged", null ,1,0}
                                },
                                Height = 29,
                                Width = 158,
                                MarginLeft = 67,
                                Bindings =
                                {
                                    { "Items", "searchTypeDisplayList" },
                                    { "SelectedIndex", "searchTypeSelectedIndex" },
                                }
                            },
                        }
                    },
                    //日期
                    new Panel
                    {
                        Width = 250,
                        MarginRight = 580,
                        MarginTop = 8,
                        Height = 38,
                        Classes = "oneLine",
                        IsGroup = true,
                        Bindings =
                        {
                            { "Visibility", "searchTypeVisibility", null,BindingMode.OneWay},
                        },
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "日期：",
                            },
                            new DatePicker
                            {
                                Height = 29,
                                Width = 158,
                                MarginLeft = 67,
                                Bindings =
                                {
                                    { "SelectedDate", "selectedDate" },
                                }
                            },
                        }
                    },
                    //打印类型
                    new Panel
                    {
                        Width = 250,
                        MarginRight = 340,
                        MarginTop = 8,
                        Height = 38,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "打印类型：",
                            },
                            new ComboBox
                            {
                                Commands =
                                {
                                    { "SelectionChanged", "tabMain_SelectedIndexChanged", null, 1, 0}
                                },
                                Height = 29,
                                Width = 158,
                                MarginLeft = 67,
                                Bindings =
                                {
                                    { "Items", "printTypeDisplayList" },
                                    { "SelectedIndex", "tabMainSelectedIndex" },
                                }
                            },
                        }
                    },
                    //打印状态
                    new Panel
                    {
                        Width = 250,
                        MarginRight = 100,
                        MarginTop = 8,
                        Height = 38,
                        Classes = "oneLine",
                        IsGroup = true,
                        Bindings =
                        {
                            { "Visibility", "searchTypeVisibility", null,BindingMode.OneWay},
                        },
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "打印状态："
                            },
                            new ComboBox
                            {
                                Commands =
                                {
                                    { "SelectionChanged", "printStatusSelectedIndexChanged", null,1,0}
                                },
                                Height = 29,
                                Width = 158,
                                MarginLeft = 67,
                                Bindings =
                                {
                                    { "Items", "printStatusDisplayList" },
                                    { "SelectedIndex", "printStatusSelectedIndex" },
                                }
                            },
                        }
                    },
                    //查询按钮
                    new Button
                    {
                        Commands =
                        {
                            { "Click", "searchWin", null ,this},
                        },
                        MarginRight = 20,
                        MarginTop = 8,
                        Height = 34,
                        Width = 79,
                        Content = "查询"
                    },
                    new Border
                    {
                        MarginLeft = 0,
                        MarginRight = 7,
                        MarginBottom = 12,
                        MarginTop = 53,
                        Child = new DataGrid
                        {
                            AlternationCount = 2,
                            Bindings =
                            {
                                { "Items", "PrintLogList", null,BindingMode.OneWay },
                            },
                            Columns =
                            {
                                new DataGridTextColumn
                                {
                                    Header = "编号",
                                    Binding = new DataGridBinding("taskId"),
                                    Width = 280
                                },
                                new DataGridTextColumn
                                {
                                    Header =  "类型",
                                    Binding = new DataGridBinding("printTypeText"),
                                    Width = "*"
                                },
                                new DataGridTextColumn
                                {
                                    Header =  "时间",
                                    Binding = new DataGridBinding("dateTime"),
                                    Width = "*"
                                },
                                new DataGridTextColumn
                                {
                                    Header =  "状态",
                                    Binding = new DataGridBinding("printStatusText"),
                                    Width = "*"
                                },
                                new DataGridTextColumn
                                {
                                    Header =  "打印机",
                                    Binding = new DataGridBinding("printerName"),
                                    Width = "*"
                                },
                                new DataGridTemplateColumn
                                {
                                    Header =  "操作",
                                    Binding = new DataGridBinding("taskId"),
                                    Width = 120,
                                    CellTemplate = typeof(PrintLogOperationCellTemplate)
                                }
                            },
                            MarginBottom = 11,
                            MarginTop = 10,
                            MarginRight = 1,
                            MarginLeft = 0,
                        },
                        ShadowColor = "#00000033",
                        ShadowBlur = 10,
                        Classes = "widget"
                    },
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

        /// <summary>
        /// 打印日志窗体
        /// </summary>
        internal static FormPrintLog NewWin()
        {
            var dataContext = new FormPrintLogModel();

            dataContext.Load();

            // One model serves as both DataContext and CommandContext, so property bindings and
            // named commands such as searchWin resolve on the same object.
            return new FormPrintLog
            {
                DataContext = dataContext,
                CommandContext = dataContext
            };
        }
    }
}
