/*
 * Builds a CPF window for export and setup packaging settings, whose control bindings and button
 * commands all resolve by name against a FormExportSetupModel.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Styling;
using CPF.Shapes;
using System;
using QuanoTec.FormLib.CommonTools;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// 导出安装打包
    /// </summary>
    public class FormExportSetup : CPF.Controls.Window
    {
        protected override void InitializeComponent()
        {
            //启用样式表文件，加载路径为“res://QuanoTec.FormLib/Stylesheet1.css”的样式表文件
            
LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css",false);

            Title ="导出安装打包";
            Width = 750f;
            Height = 500f;
            Background = null;
            #region CPF可视化设计生成的代码(Code in the region is create by CPF-Designer)
            this.Children.Add(new WindowFrame( this, new Panel()
            { 
                Width = "100%", 
                Height = "100%",
            Children=
{
new TabControl()
{
    MarginLeft = 0F, 
    MarginTop = 0F, 
    Width = "100%", 
    Height = 400F, 
    Items=
    {
        new TabItem()
        {
            Header = "基本", 
            Content = new Panel()
            {
                Width = "100%", 
                Height = "100%",
            Children=
{
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 20F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "当前项目", 
}
,
new TextBlock()
{
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Text", "lb_dbText", null, BindingMode.TwoWay }
}
, 
},}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 60F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "导出方式", 
}
,
new ComboBox()
{
    Height = 30F, 
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Items", "ExportSetupTypeItemList" },
{ "SelectedIndex", "ExportSetupTypeSelectIndex", null, BindingMode.TwoWay }
}
, 
    Commands=
{
{ "SelectionChanged", "cb_ExportSetupType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
}
, 
},}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 100F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "安装类型", 
}
,
new ComboBox()
{
    Height = 30F, 
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Items", "ExportSetupPackageTypeItemList" },
{ "SelectedIndex", "ExportSetupPackageTypeSelectIndex", null, BindingMode.TwoWay }
}
, 
    Commands=
{
{ "SelectionChanged", "cb_ExportSetupPackageType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
}
, 
},
new Button()
{
    Commands=
{
{ "Click", "setupToolSet", null, this }
}
, 
    Bindings=
{
{ "Visibility", "ExportSetupPackageTypePackageVisibility" }
}
, 
    MarginLeft = 380F, 
    Height = 34F, 
    Width = 89F, 
    Content = "打包工具设置", 
}
,}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 140F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "生产商", 
}
,
new TextBox()
{
    Height = 30F, 
    Classes = "singleLine,textBox", 
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Text", "Manufacturer", null, BindingMode.TwoWay }
}
, 
},}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 180F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "版本号", 
}
,
new TextBox()
{
    Height = 30F, 
    Classes = "singleLine,textBox", 
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Text", "RunVersionCode", null, BindingMode.TwoWay }
}
, 
},}},}},},
        new TabItem()
        {
            Header = "加载图", 
            Content = new Panel()
            {
                Width = "100%", 
                Height = "100%",
            Children=
{
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 20F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 150F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "加载图片", 
}
,
new Picture()
{
    Width = 258F, 
    Height = 142F, 
    Stretch = Stretch.Fill, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Source", "LoadingImage" }
}
, 
},
new Button()
{
    Commands=
{
{ "Click", "importLoadingImage", null, this }
}
, 
    MarginLeft = 450F, 
    Height = 34F, 
    Width = 89F, 
    Classes = ("primary"), 
    Content = "选择", 
}
,
new Button()
{
    Commands=
{
{ "Click", "deleteLoadingImage", null, this }
}
, 
    Bindings=
{
{ "Visibility", "CustomLoadingImageVisibility" }
}
, 
    MarginLeft = 550F, 
    Height = 34F, 
    Width = 89F, 
    Content = "删除", 
}
,}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 180F, 
    Classes = ("oneLine"), 
IsGroup=true,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Foreground = Color.Red, 
    Bindings=
{
{ "Text", "LoadingImageText" }
}
, 
},}},}},},
        new TabItem()
        {
            Header = "小图标", 
            Content = new Panel()
            {
                Width = "100%", 
                Height = "100%",
            Children=
{
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 20F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 60F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "窗体标题图标", 
}
,
new Picture()
{
    Width = 50F, 
    Height = 50F, 
    Stretch = Stretch.Fill, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Source", "FormSmallPngImage" }
}
, 
},
new Button()
{
    Commands=
{
{ "Click", "importFormSmallPngImage", null, this }
}
, 
    MarginLeft = 450F, 
    Height = 34F, 
    Width = 89F, 
    Classes = ("primary"), 
    Content = "选择", 
}
,
new Button()
{
    Commands=
{
{ "Click", "deleteFormSmallPngImage", null, this }
}
, 
    Bindings=
{
{ "Visibility", "CustomFormSmallPngImageVisibility" }
}
, 
    MarginLeft = 550F, 
    Height = 34F, 
    Width = 89F, 
    Content = "删除", 
}
,}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 80F, 
    Classes = ("oneLine"), 
IsGroup=true,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Foreground = Color.Red, 
    Bindings=
{
{ "Text", "FormSmallPngImageText" }
}
, 
},}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 160F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 60F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "安装桌面图标", 
}
,
new Picture()
{
    Width = 50F, 
    Height = 50F, 
    Stretch = Stretch.Fill, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Source", "AppIcoImage" }
}
, 
},
new Button()
{
    Commands=
{
{ "Click", "importAppIcoImage", null, this }
}
, 
    MarginLeft = 450F, 
    Height = 34F, 
    Width = 89F, 
    Classes = ("primary"), 
    Content = "选择", 
}
,
new Button()
{
    Commands=
{
{ "Click", "deleteAppIcoImage", null, this }
}
, 
    Bindings=
{
{ "Visibility", "CustomAppIcoImageVisibility" }
}
, 
    MarginLeft = 550F, 
    Height = 34F, 
    Width = 89F, 
    Content = "删除", 
}
,}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 240F, 
    Classes = ("oneLine"), 
IsGroup=true,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Foreground = Color.Red, 
    Bindings=
{
{ "Text", "AppIcoImageText" }
}
, 
},}},}},},
        new TabItem()
        {
            Header = "更多设置", 
            Content = new Panel()
            {
                Width = "100%", 
                Height = "100%",
            Children=
{
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 20F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "官方网址", 
}
,
new TextBox()
{
    Height = 30F, 
    Classes = "singleLine,textBox", 
    Width = 258F, 
    MarginLeft = 107F, 
    Bindings=
{
{ "Text", "WebsiteUrl", null, BindingMode.TwoWay }
}
, 
},}},
new Panel()
{
    MarginLeft = 19F, 
    MarginTop = 60F, 
    Classes = ("oneLine"), 
IsGroup=true,
    Width = 650F, 
    Height = 38F,
Children={new TextBlock()
{
    Classes = ("label"), 
    MarginLeft = 7F, 
    Text = "运行时", 
}
,
new CheckBox()
{
    Height = 30F, 
    Bindings=
{
{ "IsChecked", "HasCefRunTime", null, BindingMode.TwoWay }
}
, 
    MarginLeft = 107F, 
    Content = "包含chromium(cef)运行时", 
}
,}},}},},
    },
}
,
new Button()
{
    Commands=
{
{ "Click", "saveAndExportWin", null, this }
}
, 
    Classes = ("primary"), 
    Height = 34F, 
    Width = 89F, 
    MarginLeft = 311F, 
    MarginTop = 410F, 
    Content = "保存并导出", 
}
,
new Button()
{
    Commands=
{
{ "Click", "saveWin", null, this }
}
, 
    MarginLeft = 461F, 
    MarginTop = 410F, 
    Height = 34F, 
    Width = 89F, 
    Content = "保存设置", 
}
,
new Button()
{
    Commands=
{
{ "Click", "closeWin", null, this }
}
, 
    MarginLeft = 611F, 
    MarginTop = 410F, 
    Height = 34F, 
    Width = 89F, 
    Content = "关闭窗口", 
}
,}
, }));
            #endregion CPF可视化设计生成的代码
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

		public static FormExportSetup NewWin()
        {
            FormExportSetupModel model = new FormExportSetupModel();
            // Load runs before the model is attached as context.
            model.Load();
            // One model serves as both DataContext and CommandContext, so binding paths and
            // command names such as saveWin both resolve on it.
            return new FormExportSetup() { DataContext= model,CommandContext = model };
        }
    }
}
