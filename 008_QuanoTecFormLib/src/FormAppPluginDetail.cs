/*
 * Builds a tabbed plugin-details window whose fields bind by property name; its close button
 * invokes the closeWin command.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
namespace QuanoTec.FormLib
{
    /// <summary>
    /// 手动修改代码后：可设置 DesignMode = false 兼容源生成界面更新；
    /// </summary>
    internal class FormAppPluginDetail: Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css",false);
            this.Title="插件";
            this.Width=750;
            this.Height=400;
            this.Background=null;
            this.Children.Add(new WindowFrame(this,
            ///**以下为设计器生成代码**/
            new Panel()
            {
                Width="100%",
                Height="100%",
                Children = 
                {
                    new TabControl()
                    {
                        MarginLeft=0,
                        MarginTop=0,
                        Width="100%",
                        Height="100%",
                        Items = 
                        {
                            new TabItem()
                            {
                                Header="基本",
                                Content=new Panel()
                                {
                                    Width="100%",
                                    Height="100%",
                                    Children = 
                                    {
                                        new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=20,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="插件名称"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"Name"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=60,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="插件标题"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"Alias"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=100,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="插件版本"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"Version"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            Visibility=Visibility.Hidden,
                                            MarginLeft=19,
                                            MarginTop=140,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="插件状态"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"PackageTypeText"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            Visibility=Visibility.Hidden,
                                            MarginLeft=19,
                                            MarginTop=180,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="消息"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"AppPluginMsg"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            Visibility=Visibility.Hidden,
                                            MarginLeft=19,
                                            MarginTop=220,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="创建时间"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=258,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"CreateTime"}
                                                    }
                                                },
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=380,
                                                    Text="指定终端所有者字段"
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            Visibility=Visibility.Hidden,
                                            MarginLeft=19,
                                            MarginTop=260,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="插件子参数"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width=528,
                                                    MarginLeft=107,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"Alias"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        }
                                        
                                    }
                                }
                            },new TabItem()
                            {
                                Header="详情",
                                Content=new Panel()
                                {
                                    Width="100%",
                                    Height="100%",
                                    Children = 
                                    {
                                        new TextBox()
                                        {
                                            Width="100%",
                                            Height="100%",
                                            WordWarp=true,
                                            Bindings =
                                            {
                                                {nameof(TextBox.Text),"PluginNotes"}
                                            }
                                        }
                                        
                                    }
                                }
                            },new TabItem()
                            {
                                Header="方法",
                                Content=new Panel()
                                {
                                    Width="100%",
                                    Height="100%",
                                    Children = 
                                    {
                                        new TreeView()
                                        {
                                            Height=300,
                                            MarginLeft=0,
                                            MarginTop=50,
                                            Bindings =
                                            {
                                                {nameof(TreeView.Items),"allTypeMethodList",(object)null,BindingMode.OneWay}
                                            }
                                        }
                                        
                                    }
                                }
                            },new TabItem()
                            {
                                Header="代码生成",
                                Content=new Panel()
                                {
                                    Width="100%",
                                    Height="100%",
                                    Children = 
                                    {
                                        new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=20,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=7,
                                                    Text="支持代码:"
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=60,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new CheckBox()
                                                {
                                                    Bindings =
                                                    {
                                                        {nameof(CheckBox.IsChecked),"CsharpIsGenCode"}
                                                    },
                                                    MarginLeft=7,
                                                    Content="C#"
                                                },
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=80,
                                                    Text="依赖:"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width="85%",
                                                    MarginLeft=120,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"CsharpDependencies"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=100,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new CheckBox()
                                                {
                                                    Bindings =
                                                    {
                                                        {nameof(CheckBox.IsChecked),"JavaIsGenCode"}
                                                    },
                                                    MarginLeft=7,
                                                    Content="Java"
                                                },
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=80,
                                                    Text="依赖:"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width="85%",
                                                    MarginLeft=120,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"JavaDependencies"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        },new Panel()
                                        {
                                            MarginLeft=19,
                                            MarginTop=140,
                                            Classes="oneLine",
                                            IsGroup=true,
                                            Children = 
                                            {
                                                new CheckBox()
                                                {
                                                    Bindings =
                                                    {
                                                        {nameof(CheckBox.IsChecked),"PhpIsGenCode"}
                                                    },
                                                    MarginLeft=7,
                                                    Content="Php"
                                                },
                                                new TextBlock()
                                                {
                                                    Classes="label",
                                                    MarginLeft=80,
                                                    Text="依赖:"
                                                },
                                                new TextBox()
                                                {
                                                    Height=30,
                                                    Classes="singleLine,textBox",
                                                    Width="85%",
                                                    MarginLeft=120,
                                                    Bindings =
                                                    {
                                                        {nameof(TextBox.Text),"PhpDependencies"}
                                                    }
                                                }
                                                
                                            },
                                            Height=38,
                                            Width=650
                                        }
                                        
                                    }
                                }
                            }
                            
                        }
                    },
                    new Button()
                    {
                        Commands = 
                        {
                            {"Click","closeWin",null,this}
                        },
                        MarginLeft=556,
                        MarginTop=310,
                        Height=34,
                        Width=89,
                        Content="关闭"
                    }
                    
                }
            }
            /**以上为设计器生成代码**/
            ));
            if(DesignMode)
            {
            }
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
            
        }
    }
}
