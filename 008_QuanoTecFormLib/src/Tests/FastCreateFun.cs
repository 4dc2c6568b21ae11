using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib.Tests
{
    /// <summary>
    /// 智能创建: the feature-tree editor. Bindings and commands name FastCreateFunModel members by
    /// string; the window's DialogResult is the InitDataContent that genProject builds.
    /// </summary>
    public class FastCreateFun : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "智能创建";
            this.Width = 850;
            this.Height = 620;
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
                            Width = 800,
                            Children =
                            {
                                new ComboBox()
                                {
                                    Height = 30,
                                    Width = 180,
                                    MarginLeft = 7,
                                    Bindings =
                                    {
                                        { "Items", "CreateTypeList" },
                                        { "SelectedIndex", "CreateTypeSelectedIndex", null, BindingMode.TwoWay }
                                    },
                                    Commands = { { "SelectionChanged", "CreateTypeSelectedChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }
                                },
                                new TextBox()
                                {
                                    Height = 30,
                                    Classes = "singleLine,textBox",
                                    Width = 300,
                                    MarginLeft = 197,
                                    Bindings = { { "Text", "Name", null, BindingMode.TwoWay } }
                                },
                                new Button()
                                {
                                    Commands = { { "Click", "btn_Start_Click", null, this } },
                                    Classes = "primary",
                                    MarginLeft = 510,
                                    Content = "AI分析"
                                },
                                new Button()
                                {
                                    Commands = { { "Click", "findImportFile", null, this } },
                                    MarginLeft = 600,
                                    Content = "导入"
                                },
                                new Button()
                                {
                                    Commands = { { "Click", "exporttoexcel", null, this } },
                                    MarginLeft = 680,
                                    Content = "导出"
                                }
                            }
                        },
                        new TreeView()
                        {
                            MarginLeft = 26,
                            MarginTop = 70,
                            Width = 560,
                            Height = 440,
                            Bindings = { { "Items", "allFunctionList", null, BindingMode.OneWay } },
                            Commands =
                            {
                                { "SelectionChanged", "treeViewSelectionChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs },
                                { "DoubleClick", "treeViewItemDoubleClick", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                            }
                        },
                        new TextBlock()
                        {
                            Classes = "label",
                            MarginLeft = 600,
                            MarginTop = 70,
                            Bindings = { { "Text", "SelectItemText" } }
                        },
                        new Button()
                        {
                            Bindings = { { "Visibility", "IsSelectItemVisibility" } },
                            Commands = { { "Click", "doCreateRootNode", null, this } },
                            MarginLeft = 600, MarginTop = 110, Width = 120,
                            Content = "添加功能"
                        },
                        new Button()
                        {
                            Bindings = { { "Visibility", "IsSelectParentItemVisibility" } },
                            Commands = { { "Click", "doCreateSubNode", null, this } },
                            MarginLeft = 600, MarginTop = 150, Width = 120,
                            Content = "添加子功能"
                        },
                        new Button()
                        {
                            Commands = { { "Click", "doModifyNode", null, this } },
                            MarginLeft = 600, MarginTop = 190, Width = 120,
                            Content = "修改"
                        },
                        new Button()
                        {
                            Commands = { { "Click", "doDeleteNode", null, this } },
                            MarginLeft = 600, MarginTop = 230, Width = 120,
                            Content = "删除"
                        },
                        new Button()
                        {
                            Bindings = { { "Visibility", "IsSelectItemMoveUpVisibility" } },
                            Commands = { { "Click", "doMoveUp", null, this } },
                            MarginLeft = 600, MarginTop = 270, Width = 120,
                            Content = "上移"
                        },
                        new Button()
                        {
                            Bindings = { { "Visibility", "IsSelectItemMoveDownVisibility" } },
                            Commands = { { "Click", "doMoveDown", null, this } },
                            MarginLeft = 600, MarginTop = 310, Width = 120,
                            Content = "下移"
                        },
                        new Button()
                        {
                            Bindings = { { "Visibility", "genProjectVisibility" } },
                            Commands = { { "Click", "genProject", null, this } },
                            Classes = "primary",
                            Height = 34,
                            Width = 89,
                            MarginLeft = 411,
                            MarginTop = 530,
                            Content = "生成项目"
                        },
                        new Button()
                        {
                            Bindings =
                            {
                                { "Visibility", "saveWinVisibility" },
                                { "Content", "saveWinContent" }
                            },
                            Commands = { { "Click", "saveWin", null, this } },
                            Classes = "primary",
                            Height = 34,
                            Width = 89,
                            MarginLeft = 556,
                            MarginTop = 530
                        },
                        new Button()
                        {
                            Commands = { { "Click", "closeWin", null, this } },
                            MarginLeft = 701,
                            MarginTop = 530,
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

        public static FastCreateFun NewWin()
        {
            FastCreateFunModel model = new FastCreateFunModel();
            model.Load();
            var win = new FastCreateFun
            {
                DataContext = model,
                CommandContext = model
            };
            return win;
        }

        /// <summary>
        /// Opens the editor on saved project data (the InitDataContent json).
        /// </summary>
        internal void SetModify(string reserveText)
        {
            (DataContext as FastCreateFunModel).SetModify(reserveText);
        }
    }
}
