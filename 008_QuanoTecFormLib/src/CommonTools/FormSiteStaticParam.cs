/*
 * Builds a fixed-size window of labelled inputs bound by property name to
 * FormSiteStaticParamModel, whose visibility properties choose which rows appear.
 */
using CPF;
using CPF.Controls;
using ViewModel = QuanoTec.FormLib.CommonTools.FormSiteStaticParamModel;

namespace QuanoTec.FormLib.CommonTools
{/// <summary>
/// 静态化页面参数
/// </summary>
    class FormSiteStaticParam : Window
    {
        /// <summary>
        /// Several rows share MarginTop 140, 180 or 220 and overlap unless their bound Visibility
        /// values hide all but one.
        /// </summary>
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            Title = "静态化参数";
            Width = 750;
            Height = 550;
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
                            Width = "100%",
                            Height = "100%",
                            Children =
                            {
                                 new Panel
                                {
                                    MarginLeft = 19,
                                    MarginTop = 20,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "参数名称" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.Name) },
                                                { "IsEnabled", nameof (ViewModel.ParamValueEnabled) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="参数名称" }
                                    }, Height = 38, Width = 650
                                },
                                    new Panel
                                {
                                    MarginLeft = 19,
                                    MarginTop = 60,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock { Classes = "label",MarginLeft = 7, Text = "数据类型" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.DataType) },
                                                { "IsEnabled", nameof (ViewModel.ParamValueEnabled) },
                                            }},
                                        new TextBlock { Classes = "label",MarginLeft = 380,Text="参数数据类型" }
                                    }, Height = 38, Width = 650
                                },
                                new Panel
                                {
                                    MarginLeft = 19,
                                    MarginTop = 100,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock { Classes = "label",MarginLeft = 7, Text = "参数类型" },
                                        new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Items", nameof (ViewModel.ParamTypeItemList), null, BindingMode.OneWay },
                                                { "SelectedIndex", nameof (ViewModel.ParamTypeSelectIndex) },
                                            }},
                                        new TextBlock { Classes = "label",MarginLeft = 380,Text="参数类型" }
                                    }, Height = 38, Width = 650
                                },
                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeFixValueVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 140,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "参数值" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.ParamValue) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="指定参数的值" }
                                    }, Height = 38, Width = 650
                                },
                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeSqlVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 140,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "sql语句" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.ParamValue) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="sql语句" }
                                    }, Height = 38, Width = 650
                                },
                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeOtherParamValueVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 140,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "参数数据" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.ParamValue) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="引用其它参数所获取到的数据，具体如下" }
                                    }, Height = 38, Width = 650
                                },

                                new Panel
                                {
                                    Bindings = {
                                        {
                                        "Visibility",nameof (ViewModel.ParamTypeSqlVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 180,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {

                                        new TextBlock {Classes = "label",MarginLeft = 7,Text="sql语句说明:比如 select category_id,image_flag from info_article where pk_id=@id sql中的第一个字段是当前值" }
                                    }, Height = 38, Width = 650
                                },
                                 new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeSqlVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 220,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {

                                        new TextBlock {Classes = "label",MarginLeft = 7,Text="后面的字段可以被其它参数引用 可以有@id代表引用参数名称为id的值 只能引用表字段或者固定参数值，可以查到多条数据" }
                                    }, Height = 38, Width = 650
                                },
                                 new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeOtherParamValueVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 180,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {

                                        new TextBlock {Classes = "label",MarginLeft = 7,Text="参数数据说明:比如 id.category_id ,id代表参数名称为id 必须有这个参数，category_id代表id这个参数所在数据里面有这个字段" }
                                    }, Height = 38, Width = 650
                                },

                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeTableFieldVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 180,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                         new TextBlock { Classes = "label",MarginLeft = 7, Text = "对应表"},
                                         new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {{ "Items", nameof (ViewModel.TableItemList), null, BindingMode.OneWay },{ "SelectedIndex", nameof (ViewModel.TableSelectIndex) },},Commands = { { "SelectionChanged", nameof (ViewModel.cb_TableSelect_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs }, }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="对应表" }
                                    }, Height = 38, Width = 650
                                },

                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeTableFieldVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 220,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                         new TextBlock { Classes = "label",MarginLeft = 7, Text = "对应字段"},
                                         new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {{ "Items", nameof (ViewModel.ColumnItemList), null, BindingMode.OneWay },{ "SelectedIndex", nameof (ViewModel.ColumnSelectIndex) },}},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="对应字段" }
                                    }, Height = 38, Width = 650
                                },
                                  new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeTableFieldVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 260,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                         new TextBlock { Classes = "label",MarginLeft = 7, Text = "更新字段类型"},
                                         new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {{ "Items", nameof (ViewModel.UpdateFieldTypeItemList), null, BindingMode.OneWay },{ "SelectedIndex", nameof (ViewModel.UpdateFieldTypeSelectIndex) },},Commands = { { "SelectionChanged", nameof (ViewModel.cb_UpdateFieldType_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs }, }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="更新字段类型" }
                                    }, Height = 38, Width = 650
                                },
                                new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.UpdateColumnVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 300,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                         new TextBlock { Classes = "label",MarginLeft = 7, Text = "更新字段"},
                                         new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {{ "Items", nameof (ViewModel.UpdateColumnItemList), null, BindingMode.OneWay },{ "SelectedIndex", nameof (ViewModel.UpdateColumnSelectIndex) },},Commands = { { "SelectionChanged", nameof (ViewModel.cb_UpdateColumn_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs }, }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="更新字段" }
                                    }, Height = 38, Width = 650
                                },
                                   new Panel
                                {
                                    Bindings = { {
                                        "Visibility",nameof (ViewModel.ParamTypeTableFieldVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 340,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                         new TextBlock { Classes = "label",MarginLeft = 7, Text = "生成类型"},
                                         new ComboBox{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {{ "Items", nameof (ViewModel.GenTypeItemList), null, BindingMode.OneWay },{ "SelectedIndex", nameof (ViewModel.GenTypeSelectIndex) },},Commands = { { "SelectionChanged", nameof (ViewModel.cb_GenType_SelectedIndexChanged), null, CommandParameter.EventSender, CommandParameter.EventArgs }, }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="单页为所有页面在一个页面上动态加载" }
                                    }, Height = 38, Width = 650
                                },

                                new Panel
                                {

                                    Bindings = { { "Visibility",nameof (ViewModel.GenDataTypeDateVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 380,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "日期值" },
                                        new DatePicker{Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "SelectedDate", nameof (ViewModel.GenSelectedDate) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="选择日期值" }
                                    }, Height = 38, Width = 650
                                },
                                 new Panel
                                {

                                    Bindings = { { "Visibility",nameof (ViewModel.GenDataTypeNumberVisibility),null,BindingMode.OneWay }},
                                    MarginLeft = 19,
                                    MarginTop = 380,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "数值" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=258,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.GenTypeValue) },
                                            }},
                                        new TextBlock {Classes = "label",MarginLeft = 380,Text="输入数值" }
                                    }, Height = 38, Width = 650
                                },
                                 new Panel
                                {
                                    MarginLeft = 19,
                                    MarginTop = 420,
                                    Classes = "oneLine",
                                    IsGroup = true,
                                    Children =
                                    {
                                        new TextBlock {Classes = "label",MarginLeft = 7, Text = "描述" },
                                        new TextBox{Classes = "textBox,singleLine",Height=30,Width=528,MarginLeft = 107
                                            ,Bindings = {
                                                { "Text", nameof (ViewModel.Note) },
                                            }},

                                    }, Height = 38, Width = 650
                                },


                            }
                        },
                        new Button
                        {
                            Commands = { { "Click", nameof (ViewModel.saveWin), null ,this} }, Classes = "primary",
                            Height = 34,Width = 89,MarginLeft = 411, MarginTop = 460, Content = "保存"
                        },
                        new Button
                        {
                            Commands = { { "Click", nameof (ViewModel.closeWin), null ,this} }, MarginLeft = 556, MarginTop = 460,
                            Height = 34,Width = 89, Content = "关闭"
                        }
                    }
                }
                ));
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

    }
}
