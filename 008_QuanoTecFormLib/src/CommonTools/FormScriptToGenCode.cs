/*
 * Builds a fixed-layout window whose controls bind by name to the model that NewWin loads and sets
 * as data and command context.
 */
using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib.CommonTools;

public class FormScriptToGenCode : Window
{
    protected override void InitializeComponent()
    {
        base.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
        #region 窗口属性

        Title = "代码转生成脚本";
        Width = 750;
        Height = 600;
        this.Background = null;
        
        #endregion

        #region 界面结构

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
                        MarginTop = 20,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "当前项目"
                            },
                            new TextBlock()
                            {
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { "Text", "lb_dbText" } }
                            },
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
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "转换方式"
                            },
                            new ComboBox()
                            {
                                Height = 30,
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    { "Items", "ConvertTypeItemList", null, BindingMode.OneWayToTarget },
                                    { "SelectedIndex", "ConvertTypeSelectIndex" }
                                },
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    
                    new Panel
                    {
                        Bindings = { { "Visibility", "TextDataVisibility", null, BindingMode.OneWayToTarget } },
                        MarginLeft = 19,
                        MarginTop = 100,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "脚本类型"
                            },
                            new ComboBox()
                            {
                                Height = 30,
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    { "Items", "ScriptTypeItemList", null, BindingMode.OneWayToTarget },
                                    { "SelectedIndex", "ScriptTypeSelectIndex" }
                                },
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    
                    new Panel
                    {
                        Bindings = { { "Visibility", "TableDataVisibility", null, BindingMode.OneWayToTarget } },
                        MarginLeft = 19,
                        MarginTop = 100,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "表"
                            },
                            new ComboBox()
                            {
                                Height = 30,
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    { "Items", "ScriptTableItemList", null, BindingMode.OneWayToTarget },
                                    { "SelectedIndex", "ScriptTableSelectIndex" }
                                },
                                Commands = { { "SelectionChanged", "cb_ScriptTable_SelectedIndexChanged", null, CommandParameter.EventArgs, CommandParameter.EventSender } }
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    
                    new Panel
                    {
                        Bindings = { { "Visibility", "TableDataVisibility", null, BindingMode.OneWayToTarget } },
                        MarginLeft = 19,
                        MarginTop = 140,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "字段"
                            },
                            new ComboBox()
                            {
                                Height = 30,
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    { "Items", "ScriptColumnItemList", null, BindingMode.OneWayToTarget },
                                    { "SelectedIndex", "ScriptColumnSelectIndex" }
                                },
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    
                    new Panel
                    {
                        Bindings = { { "Visibility", "TableDataVisibility", null, BindingMode.OneWayToTarget } },
                        MarginLeft = 19,
                        MarginTop = 180,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock()
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "记录"
                            },
                            new ComboBox()
                            {
                                Height = 30,
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    { "Items", "ScriptRecordItemList", null, BindingMode.OneWayToTarget },
                                    { "SelectedIndex", "ScriptRecordSelectIndex" }
                                },
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    
                    new TextBox()
                    {
                        Height = 280,
                        MarginTop = 220,
                        Width = 650,
                        WordWarp = true,
                        MarginLeft = 19,
                        Bindings =
                        {
                            { "Text", "CodeText" },
                        },
                    },
                    
                    new Button()
                    {
                        Bindings = { { "Visibility", "TableDataVisibility", null, BindingMode.OneWayToTarget } },
                        Commands = { { "Click", "queryDbScript", null, this } }, 
                        Classes = "primary",
                        Height = 34,
                        Width = 89,
                        MarginLeft = 67,
                        MarginTop = 510,
                        Content = "查询脚本",
                    },
                    
                    new Button()
                    {
                        Commands = { { "Click", "saveWin", null, this } }, 
                        Classes = "primary",
                        Height = 34,
                        Width = 89,
                        MarginLeft = 311,
                        MarginTop = 510,
                        Content = "转换",
                    },
                    new Button()
                    {
                        Commands = { { "Click", "closeWin", null, this } }, 
                        MarginLeft = 556,
                        MarginTop = 510,
                        Height = 34,
                        Width = 89,
                        Content = "关闭",
                    },
                }
            }
        ));
        
        #endregion
    }


    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
    
    
    /// <summary>
    /// 创建窗口
    /// </summary>
    public static FormScriptToGenCode NewWin()
    {
        var ctx = new FormScriptToGenCodeModel();
        // Load runs before the model is attached, so bindings and button commands find its data
        // already filled in when the window appears.
        ctx.Load();
        var win = new FormScriptToGenCode
        {
            DataContext = ctx,
            CommandContext = ctx
        };
        return win;
    }
}
