using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// 页面静态化. Bindings and commands name FormSiteStaticModel members; the fixed-URL row and the
    /// free-page rows share a MarginTop and their Visibility bindings pick which one shows.
    /// </summary>
    class FormSiteStatic : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            Title = "页面静态化";
            Width = 952;
            Height = 640;
            Background = null;

            Children.Add(new WindowFrame(
                this,
                new Panel
                {
                    Width = "100%",
                    Height = "100%",
                    Children =
                    {
                        new Panel
                        {
                            MarginLeft = 19, MarginTop = 20, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 7, Text = "当前项目" },
                                new TextBlock { Width = 258, MarginLeft = 107, Bindings = { { "Text", nameof(FormSiteStaticModel.lb_dbText) } } },
                                new TextBlock { Classes = "label", MarginLeft = 450, Text = "站点根路径" },
                                new TextBox { Classes = "textBox,singleLine", Height = 30, Width = 258, MarginLeft = 557,
                                    Bindings = { { "Text", nameof(FormSiteStaticModel.txt_siteRootPath) } } }
                            }
                        },
                        new Panel
                        {
                            MarginLeft = 19, MarginTop = 60, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 7, Text = "静态化类型" },
                                new ComboBox { Height = 30, Width = 258, MarginLeft = 107,
                                    Bindings = {
                                        { "Items", nameof(FormSiteStaticModel.SiteStaticBillTypeItemList), null, BindingMode.OneWay },
                                        { "SelectedIndex", nameof(FormSiteStaticModel.SiteStaticBillTypeSelectIndex) } },
                                    Commands = { { "SelectionChanged", nameof(FormSiteStaticModel.cb_SiteStaticBillType_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs } } },
                                new TextBlock { Classes = "label", MarginLeft = 450, Text = "保存类型" },
                                new ComboBox { Height = 30, Width = 258, MarginLeft = 557,
                                    Bindings = {
                                        { "Items", nameof(FormSiteStaticModel.SiteStaticSaveTypeItemList), null, BindingMode.OneWay },
                                        { "SelectedIndex", nameof(FormSiteStaticModel.SiteStaticSaveTypeSelectIndex) } },
                                    Commands = { { "SelectionChanged", nameof(FormSiteStaticModel.cb_SiteStaticSaveType_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs } } }
                            }
                        },
                        new Panel
                        {
                            Bindings = { { "Visibility", nameof(FormSiteStaticModel.CustomSavePathTypeVisibility), null, BindingMode.OneWay } },
                            MarginLeft = 19, MarginTop = 100, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 450, Text = "保存根路径" },
                                new TextBox { Classes = "textBox,singleLine", Height = 30, Width = 258, MarginLeft = 557,
                                    Bindings = { { "Text", nameof(FormSiteStaticModel.txt_dstPath) } } }
                            }
                        },
                        new Panel
                        {
                            Bindings = { { "Visibility", nameof(FormSiteStaticModel.FixPathVisibility), null, BindingMode.OneWay } },
                            MarginLeft = 19, MarginTop = 140, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 7, Text = "url地址" },
                                new TextBox { Classes = "textBox,singleLine", Height = 30, Width = 708, MarginLeft = 107,
                                    Bindings = { { "Text", nameof(FormSiteStaticModel.FixUrlPath) } } }
                            }
                        },
                        new Panel
                        {
                            Bindings = { { "Visibility", nameof(FormSiteStaticModel.FreePageVisibility), null, BindingMode.OneWay } },
                            MarginLeft = 19, MarginTop = 140, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 7, Text = "自由页面" },
                                new ComboBox { Height = 30, Width = 708, MarginLeft = 107,
                                    Bindings = {
                                        { "Items", nameof(FormSiteStaticModel.SiteStaticDataItemList), null, BindingMode.OneWay },
                                        { "SelectedIndex", nameof(FormSiteStaticModel.SiteStaticDataSelectIndex) } },
                                    Commands = { { "SelectionChanged", nameof(FormSiteStaticModel.cb_SiteStaticData_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs } } }
                            }
                        },
                        new Panel
                        {
                            Bindings = { { "Visibility", nameof(FormSiteStaticModel.FreePageVisibility), null, BindingMode.OneWay } },
                            MarginLeft = 19, MarginTop = 180, Classes = "oneLine", IsGroup = true, Height = 38, Width = 900,
                            Children =
                            {
                                new TextBlock { Classes = "label", MarginLeft = 7, Text = "网址规则" },
                                new TextBlock { Width = 708, MarginLeft = 107, Bindings = { { "Text", nameof(FormSiteStaticModel.lb_urlRole) } } }
                            }
                        },
                        //参数列表
                        new DataGrid
                        {
                            Bindings = {
                                { "Visibility", nameof(FormSiteStaticModel.FreePageVisibility), null, BindingMode.OneWay },
                                { nameof(DataGrid.Items), nameof(FormSiteStaticModel.StaticParamList) } },
                            MarginLeft = 26, MarginTop = 220, Height = 220, Width = 890, AlternationCount = 2,
                            Columns =
                            {
                                new DataGridTextColumn { Header = "参数名称", Binding = new DataGridBinding("Name"), Width = 150f },
                                new DataGridTextColumn { Header = "参数类型", Binding = new DataGridBinding("ParamType_text"), Width = 150f },
                                new DataGridTextColumn { Header = "参数值", Binding = new DataGridBinding("ParamValue_text"), Width = "*" },
                                new DataGridTemplateColumn { Header = "操作", Binding = new DataGridBinding("Name"), Width = 100f,
                                    CellTemplate = typeof(FormSiteStaticParamOperationCellTemplate) }
                            }
                        },
                        new TextBox
                        {
                            MarginLeft = 26, MarginTop = 450, Height = 70, Width = 890,
                            Bindings = { { "Text", nameof(FormSiteStaticModel.thisText) } }
                        },
                        new Button
                        {
                            Commands = { { "Click", nameof(FormSiteStaticModel.saveWin), null, this } }, Classes = "primary",
                            Height = 34, Width = 89, MarginLeft = 521, MarginTop = 540, Content = "保存"
                        },
                        new Button
                        {
                            Commands = { { "Click", nameof(FormSiteStaticModel.saveStatic), null, this } }, Classes = "primary",
                            Height = 34, Width = 89, MarginLeft = 666, MarginTop = 540, Content = "静态化"
                        },
                        new Button
                        {
                            Commands = { { "Click", nameof(FormSiteStaticModel.closeWin), null, this } },
                            Height = 34, Width = 89, MarginLeft = 811, MarginTop = 540, Content = "关闭"
                        }
                    }
                }));
        }

        internal static FormSiteStatic NewWin()
        {
            FormSiteStaticModel model = new FormSiteStaticModel();
            model.Load();
            return new FormSiteStatic { DataContext = model, CommandContext = model };
        }
    }
}
