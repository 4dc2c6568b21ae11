/*
 * Builds the window that lists loaded plugins in a grid, with a plugin-type filter and an import
 * button. NewWin loads a FormAppPluginModel and attaches it as both data and command context.
 */
namespace QuanoTec.FormLib.CommonTools;
using global::System;
using global::CPF;
using global::CPF.Drawing;
using global::CPF.Controls;
using global::QuanoTec.Util.Com;

/// <summary>
/// FormAppPlugin 设计类
/// </summary>
internal class FormAppPlugin : Window
{
    protected override void InitializeComponent()
    {
        this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
        base.Title = "已加载的插件";
        Width = 750;
        Height = 400;
        Background = null;
        
        Children.Add(new WindowFrame(this, new Panel { Width = ("100%"), Height = ("100%"), Children = { new TextBlock { MarginTop = 15, Foreground = ("#2C304D"), FontSize = 22, MarginLeft = 7, /*文本*/Text = ("插件") }, new Border { MarginLeft = 0, /*网格左端距离*/MarginRight = 7, /*网格右端距离*/MarginBottom = 12, /*网格下端距离*/MarginTop = 53, /*网格上端距离*//*网格内容*/Child = new DataGrid { AlternationCount = 2, Columns = { new DataGridTextColumn { Header = "名称", Binding = new DataGridBinding("Name"), Width = "*" }, new DataGridTextColumn { Header = "别名", Binding = new DataGridBinding("Alias"), Width = "*" }, new DataGridTextColumn { Header = "版本", Binding = new DataGridBinding("Version"), Width = "*" }, new DataGridTemplateColumn { Header = "操作", Binding = new DataGridBinding("AppPluginId"), Width = 220, CellTemplate = typeof(AppPluginOperationCellTemplate) } }, MarginBottom = 11, /*网格下端距离*/MarginTop = 10, /*网格上端距离*/MarginRight = 1, /*网格右端距离*/MarginLeft = 0, /*网格左端距离*/[DataGrid.ItemsProperty] = ("AppPluginList",BindingMode.OneWay) } , ShadowColor = ("#00000033"), /*阴影颜色*/ShadowBlur = 10, /*阴影模糊半径*/Classes = ("widget") }/*模糊效果*/, new Panel { Width = 460, MarginRight = 20, MarginTop = 8, Classes = ("oneLine"), IsGroup = true, Children = { new TextBlock { Classes = ("label"), MarginLeft = 7, /*文本*/Text = ("插件类型：") }, new ComboBox { Height = 29, Width = 158, MarginLeft = 67, /*整体左端离上层距离*/[ComboBox.ItemsProperty] = ("PackageTypeDisplayList",BindingMode.TwoWay), [ComboBox.SelectedIndexProperty] = ("tabMainSelectedIndex",BindingMode.TwoWay) , [ComboBox.SelectionChangedEvent] = ("tabMain_SelectedIndexChanged", CommandParameter.EventSender, CommandParameter.EventArgs) }, new Button { Visibility = Visibility.Hidden, /*文本*/Content = ("创建"), Height = 34, /*高度*/Width = 89, /*整体宽度*/MarginLeft = 250, /*整体左端离上层距离*/[Button.ClickEvent] = ("btn_CreateAppPlugin_Click", this) }, new Button { /*文本*/Content = ("导入"), MarginLeft = 350, /*整体左端离上层距离*/Height = 34, /*高度*/Width = 89, /*整体宽度*/[Button.ClickEvent] = ("btn_Import_Click", this) } }, Height = 38/*高度*/ } } }));
    }
    
    protected override void OnInitialized()
    {
        base.OnInitialized();

    }

    internal static FormAppPlugin NewWin()
    {
        var model = new FormAppPluginModel();
        model.Load();
        return new FormAppPlugin { DataContext = model, CommandContext = model };
    }

}
