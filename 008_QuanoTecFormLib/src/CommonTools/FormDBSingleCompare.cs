/*
 * Builds the column-comparison window: a grid of comparison rows filtered by a difference-type
 * combo box, bound by name to FormDBSingleCompareModel. NewWin sets both databases and the project
 * before calling Load, because Load runs the comparison at once.
 */
namespace QuanoTec.FormLib.CommonTools;
using global::System;
using global::CPF;
using global::CPF.Drawing;
using global::CPF.Controls;
using global::QuanoTec.Util.Com;
using global::QuanoTec.Sys.Model;

/// <summary>
/// FormDBSingleCompare 设计类
/// </summary>
internal class FormDBSingleCompare : Window
{
    protected override void InitializeComponent()
    {
        this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
        base.Title = "数据项比较";
        Width = 750;
        Height = 650;
        Background = null;
        
        Children.Add(new WindowFrame(this, new Panel { Width = ("100%"), Height = ("100%"), Children = { new TextBlock { MarginTop = 15, Foreground = ("#2C304D"), FontSize = 22, MarginLeft = 7, /*文本*/Text = ("数据项比较") }, new Border { MarginLeft = 0, /*网格左端距离*/MarginRight = 7, /*网格右端距离*/MarginBottom = 12, /*网格下端距离*/MarginTop = 53, /*网格上端距离*//*网格内容*/Child = new DataGrid { AlternationCount = 2, Columns = { new DataGridTextColumn { Header = "数据名称", Binding = new DataGridBinding("Name"), Width = "*" }, new DataGridTextColumn { Header = "差异类型", Binding = new DataGridBinding("CompareTypeText"), Width = "*" }, new DataGridTextColumn { Header = "源类型", Binding = new DataGridBinding("SrcTypeNote"), Width = "*" }, new DataGridTextColumn { Header = "目标类型", Binding = new DataGridBinding("DstTypeNote"), Width = "*" } }, MarginBottom = 11, /*网格下端距离*/MarginTop = 10, /*网格上端距离*/MarginRight = 1, /*网格右端距离*/MarginLeft = 0, /*网格左端距离*/[DataGrid.ItemsProperty] = (nameof(FormDBSingleCompareModel.DBSingleCompareList),BindingMode.OneWay) } , ShadowColor = ("#00000033"), /*阴影颜色*/ShadowBlur = 10, /*阴影模糊半径*/Classes = ("widget") }/*模糊效果*/, new Panel { Width = 460, MarginRight = 20, MarginTop = 8, Classes = ("oneLine"), IsGroup = true, Children = { new TextBlock { Classes = ("label"), MarginLeft = 7, /*文本*/Text = ("数据库比较类型：") }, new ComboBox { Height = 29, Width = 158, MarginLeft = 67, /*整体左端离上层距离*/[ComboBox.ItemsProperty] = (nameof(FormDBSingleCompareModel.CompareTypeDisplayList),BindingMode.TwoWay), [ComboBox.SelectedIndexProperty] = (nameof(FormDBSingleCompareModel.tabMainSelectedIndex),BindingMode.TwoWay) , [ComboBox.SelectionChangedEvent] = (nameof(FormDBSingleCompareModel.tabMain_SelectedIndexChanged), CommandParameter.EventSender, CommandParameter.EventArgs) }, new Button { Visibility = Visibility.Collapsed, /*文本*/Content = ("导入"), MarginLeft = 350, /*整体左端离上层距离*/Height = 34, /*高度*/Width = 89, /*整体宽度*/[Button.ClickEvent] = ("btn_Import_Click", this) } }, Height = 38/*高度*/ } } }));
    }
    
    protected override void OnInitialized()
    {
        base.OnInitialized();

    }

    internal static FormDBSingleCompare NewWin(SysSetDatabase srcDatabase, SysSetDatabase dstDatabase, SysDBCompareModel project)
    {
        var model = new FormDBSingleCompareModel();
        model.srcDatabase = srcDatabase;
        model.dstDatabase = dstDatabase;
        model.dBCompareModel =  project;
        model.Load();
        return new FormDBSingleCompare { DataContext = model, CommandContext = model };
    }

}
