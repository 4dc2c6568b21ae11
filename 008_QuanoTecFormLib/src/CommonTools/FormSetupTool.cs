/*
 * Builds a tabbed window for setting the WiX Toolset bin path, plus three illustrated instruction
 * tabs.
 */
using CPF;
using CPF.Controls;
using QuanoTec.Sys.Global;

namespace QuanoTec.FormLib.CommonTools
{
    public class FormSetupTool : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            #region InitializeComponent
            Title = "打包安装工具WiX Toolset设置";
            this.Width = 1000;
            this.Height = 660;
            this.Background = null;
            this.Children.Add(new WindowFrame(this,
            new Panel()
            {
                Width = "100%",
                Height = "100%",
                Children =
                {


                    new TabControl () {
                        MarginLeft = 0,
                        MarginTop  =0,
                        Width ="100%",
                        Height = 600,
                        Items={
                            new TabItem(){
                                Header="基本",
                                  Content =  new Panel()
                                        {
                                            Width ="100%",
                                            Height = "100%",

                                            Children =
                                            {

                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 20, Classes = "oneLine",Height =38,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "当前项目"
                                                        }
                                                        ,new TextBlock()
                                                        {
                                                            MarginLeft = 107, Width = 258, Bindings = { { nameof(TextBlock.Text), nameof(FormSetupToolModel.lb_dbText) } }
                                                        },

                                                    }
                                                },
                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 60, Classes = "oneLine",Height =38,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "下载并安装",
                                                        }
                                                        ,new Button(){    MarginLeft = 107, Height = 34, Width = 89,Content="官方社区下载",Commands =
                                                        {
                                                        { "Click", "downhome", null, this }
                }
                                                        },
                                                        new Button(){    MarginLeft = 207, Height = 34, Width = 89,Classes="primary",Content="易构镜像下载",Commands = {
                                                        { "Click", "downzhuma", null, this }
                }},
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 307,Text = "下载安装请参考标签上的第一二、三步骤"
                                                        },

                                                    }
                                                },
                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 100, Classes = "oneLine",Height =38,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "wix bin路径"
                                                        }
                                                        ,new TextBox() {Height = 30, Classes="singleLine,textBox",Width = 800,MarginLeft=107,
                                                            Bindings ={ {nameof(TextBox.Text),nameof(FormSetupToolModel.WixToolsetBinPath) } } }
                                                    }
                                                },
                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 140, Classes = "oneLine",Height =38,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "官方网址"
                                                        }
                                                        ,new TextBlock()
                                                        {
                                                            MarginLeft = 107, Width = 658, Text = "https://wixtoolset.org/",
                                                        },new Button(){   MarginLeft = 507, Height = 34, Width = 89,Content="打开网址", Commands =
                    {
                        { "Click", "openhome", null, this }
                    }}

                                                    }
                                                },
                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 180, Classes = "oneLine",Height =38,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "开源仓库地址"
                                                        }
                                                        ,new TextBlock()
                                                        {
                                                            MarginLeft = 107, Width = 658, Text = "https://github.com/wixtoolset/wix3",
                                                        },new Button(){   MarginLeft = 507, Height = 34, Width = 89,Content="打开网址", Commands =
                    {
                        { "Click", "opengithubwix3", null, this }
                    }}

                                                    }
                                                },
                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 220, Classes = "oneLine",Height =60,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "关于WiX Toolset"
                                                        }
                                                        ,new TextBlock()
                                                        {
                                                            MarginLeft = 107, Width = 800, Text = "WiX Toolset 是一款功能强大的开源工具，用于创建 Windows 安装包（如 .msi 和 .exe）。它支持从简单的文件复制到复杂的服务安装等多种功能，适用于个人开发者和企业应用"
                                                        }
                                                    }
                                                },
                                                    new Button(){   MarginLeft = 661, Height = 34, Width = 89,MarginTop = 510,
                                                        Classes="primary",Content="检查并保存", Commands =
                                                    {
                                                        { "Click", "saveWin", null, this }
                                                    }},
                            new Button(){   MarginLeft = 811, Height = 34, Width = 89,MarginTop = 510,Content="关闭窗口", Commands =
                                                    {
                                                        { "Click", "closeWin", null, this }
                                                    }}

                                            }
                                        }
                            },
                             new TabItem(){
                                Header="第一步",
                                  Content =  new Panel()
                                        {
                                            Width ="100%",
                                            Height = "100%",

                                            Children =
                                            {

                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 20, Classes = "oneLine",Height =600,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "点击官方社区下载 如右图 选择wix314.exe下载，由于官方社区在国外，下载不成功的话请选择易构镜像下载",Width=200
                                                        }
                                                        , new Picture()
                                                        {
                                                            Width = 700, Height = 600, Stretch = Stretch.Fill, Source =$"res://QuanoTec.FormLib/images/wixdown.png",MarginLeft = 207
                                                        }
                                                    }
                                                }

                                            }
                                        }
                            }  ,new TabItem(){
                                Header="第二步",
                                  Content =  new Panel()
                                        {
                                            Width ="100%",
                                            Height = "100%",

                                            Children =
                                            {

                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 20, Classes = "oneLine",Height =600,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "点击下载的wix314.exe进行安装，选择右图中的install,安装完成以后点击Exit退出",Width=200
                                                        }
                                                        , new Picture()
                                                        {
                                                            Width = 700, Height = 600, Stretch = Stretch.Fill, Source =$"res://QuanoTec.FormLib/images/wixsetup.png",MarginLeft = 207
                                                        }
                                                    }
                                                }

                                            }
                                        }
                            }
                             ,new TabItem(){
                                Header="第三步",
                                  Content =  new Panel()
                                        {
                                            Width ="100%",
                                            Height = "100%",

                                            Children =
                                            {

                                                new Panel(){ IsGroup = true, MarginLeft = 19, MarginTop = 20, Classes = "oneLine",Height =600,Width = 1000,
                                                    Children={
                                                        new TextBlock()
                                                        {
                                                            Classes = "label",MarginLeft = 7,Text = "安装完成后 复制bin路径 (一般情况下会安装到此位置：C:\\Program Files (x86)\\WiX Toolset v3.14\\bin) 到易构WiX Toolset设置bin路径位置",Width=200
                                                        }
                                                        , new Picture()
                                                        {
                                                            Width = 700, Height = 600, Stretch = Stretch.Fill, Source =$"res://QuanoTec.FormLib/images/wixsetpath.png",MarginLeft = 207
                                                        }
                                                    }
                                                }

                                            }
                                        }
                            }
                        }
                    } }

            }));
            #endregion

            if (DesignMode) { return; }
        }


        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        public static FormSetupTool NewWin()
        {
            var model = new FormSetupToolModel();
            model.Load();

            // One model feeds the bindings and handles the named button commands.
            return new FormSetupTool()
            {
                DataContext = model,
                CommandContext = model
            };


        }
    }
}
