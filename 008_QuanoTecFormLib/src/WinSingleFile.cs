/*
 * Builds a window whose combo boxes and buttons bind to properties and click handlers by string
 * name.
 */
using CPF;
using CPF.Controls;

namespace QuanoTec.FormLib;

internal class WinSingleFile : Window
{
    protected override void InitializeComponent()
    {
        this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
        this.Icon = "res://QuanoTec.FormLib/icon.png";
        this.Title = "Js/Css资源";
        this.Width = 750;
        this.Height = 500;
        this.Background = null;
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
                            new TextBlock(){ Classes = "label",MarginLeft=7,Text = "zmcss",  },
                            new ComboBox(){ Height = 30,Width=258,MarginLeft = 107,
                                Bindings=
                            {
                                {"Items","cb_SelectSingleCssItems",(object)null,BindingMode.OneWay},
                                {nameof(ComboBox.SelectedIndex),"cb_SelectSingleCssSelectedIndex",null,BindingMode.TwoWay}
                            }
                            },
                            new TextBlock(){ Classes = "label",MarginLeft=380,  },
                        },
                        Height = 38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 60,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new Button(){Commands={{nameof(Button.Click),"btn_SingleCss_Click",null,this}},  Height = 34,Width=150,MarginLeft = 7,Content="SingleCss" },
                            new Button(){Commands={{nameof(Button.Click),"btn_SingleCssAll_Click",null,this}},  Height = 34,Width=150,MarginLeft = "35%",Content="SingleCss All" },
                            new Button(){Commands={{nameof(Button.Click),"btn_SingleCssMergeAll_Click",null,this}},  Height = 34,Width=150,MarginLeft="65%",Content="SingleCssMergeAll" },

                        },
                        Height = 38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 100,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label",MarginLeft=7,Text = "zmjs",  },
                            new ComboBox(){ Height = 30,Width=258,MarginLeft = 107,
Bindings=
{
{"Items","cb_SelectSingleJsItems",(object)null,BindingMode.OneWay},
{nameof(ComboBox.SelectedIndex),"cb_SelectSingleJsSelectedIndex",null,BindingMode.TwoWay}
}
                            },
                            new TextBlock(){ Classes = "label",MarginLeft=380,Text=""  },
                        },
                        Height = 38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 140,
                        Classes="oneLine",
                        IsGroup=true,
                        Children=
                        {
                            new Button(){Commands={{nameof(Button.Click),"btn_SingleJs_Click",null,this}},  Height = 34,Width=150,MarginLeft = 7,Content="SingleJs" },
                            new Button(){Commands={{nameof(Button.Click),"btn_SingleJsAll_Click",null,this}},  Height = 34,Width=150,MarginLeft = "35%",Content="SingleJs All" },
                                                       new Button(){Commands={{nameof(Button.Click),"btn_FileMerge_Click",null,this}},Visibility=Visibility.Hidden,    MarginLeft ="65%",  Height = 34,Width=150,Content="MergeWebCss" },

                        },
                        Height=38,Width=650,
                    },

                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 180,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label",MarginLeft=7,Text = "rawcss",  },
                            new ComboBox(){ Height = 30,Width=258,MarginLeft = 107,
Bindings=
{
{"Items","cb_SelectRawCssItems",(object)null,BindingMode.OneWay},
{nameof(ComboBox.SelectedIndex),"cb_SelectRawCssSelectedIndex",null,BindingMode.TwoWay}
}
                            },
                            new TextBlock(){ Classes = "label",MarginLeft=380,Text=""  },
                        },
                        Height = 38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 220,
                        Classes="oneLine",
                        IsGroup=true,
                        Children=
                        {
                            new Button(){Commands={{nameof(Button.Click),"btn_RawCss_Click",null,this}},  Height = 34,Width=150,MarginLeft = 7,Content="RawCss" },
                                                       new Button(){Commands={{nameof(Button.Click),"btn_RawCssAll_Click",null,this}},  Height = 34,Width=150,MarginLeft = "35%",Content="RawCss All" },

                        },
                        Height=38,Width=650,
                    },

                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 260,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label",MarginLeft=7,Text = "rawjs",  },
                            new ComboBox(){ Height = 30,Width=258,MarginLeft = 107,
Bindings=
{
{"Items","cb_SelectRawJsItems",(object)null,BindingMode.OneWay},
{nameof(ComboBox.SelectedIndex),"cb_SelectRawJsSelectedIndex",null,BindingMode.TwoWay}
}
                            },
                            new TextBlock(){ Classes = "label",MarginLeft=380,Text=""  },
                        },
                        Height = 38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 300,
                        Classes="oneLine",
                        IsGroup=true,
                        Children=
                        {
                            new Button(){Commands={{nameof(Button.Click),"btn_RawJs_Click",null,this}},  Height = 34,Width=150,MarginLeft = 7,Content="RawJs" },
                                                       new Button(){Commands={{nameof(Button.Click),"btn_RawJsAll_Click",null,this}},  Height = 34,Width=150,MarginLeft = "35%",Content="RawJs All" },

                        },
                        Height=38,Width=650,
                    },
                    new Panel()
                    {
                        MarginLeft = 19,
                        MarginTop = 340,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new Button(){Commands={{nameof(Button.Click),"btn_CopyWebJsCss_Click",null,this}},  Height = 34,Width=150,MarginLeft = 7,Content="复制WebStart中的Js/Css" },

                        },
                        Height = 38,Width=650,
                    },

                    new Button(){Commands={{nameof(Button.Click),"closeSingleFileWin",null,this}},MarginLeft=556,MarginTop=380, Height=34,Width=89,Content="关闭" }
                }
            }));
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}
