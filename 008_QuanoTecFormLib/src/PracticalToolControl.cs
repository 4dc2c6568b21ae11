/*
 * Lays out rows of buttons, 40 units apart, whose clicks call this control's methods by name.
 */
using CPF;
using CPF.Controls;
using CPF.Design;

namespace QuanoTec.FormLib;

[DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
class PracticalToolControl : Control
{
    /// <summary>
    /// Rows or buttons bound to IsAdminVisibility take visibility from that property.
    /// </summary>
    protected override void InitializeComponent()
    {
        Width = "100%"; Height = "100%"; Children.Add(new Panel()
        {
            Width = "100%"
            ,
            Height = "100%"
            ,

            Children =
                    {

                         new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =20,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                        Content="文本替换",
                                         Commands={ { "Click", "btn_dbReplace_Click", this } },
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                Commands={ { "Click", "btn_AppPackage_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="功能模板",
                                    },
                                     new Button()
                                           {Commands={ { "Click", "btn_ConvertCurProjectToTemplate_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="生成当前项目模板",
                                    },
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,

                          new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =60,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {
 new Button()
                                    {
                                        Commands={ { "Click", "btn_ImportFunction_Click", this } },
                                        Content="导入功能",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                Commands={ { "Click", "btn_execJobs_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="执行定时任务",
                                    },
                                     new Button()
                                           {
                                                Commands={ { "Click", "btn_RefreshPlugin_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="刷新插件",
                                    },}
                                    , Height=38 ,
                              Width=650 ,

                         } ,
                          new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =100,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                                Commands={ { "Click", "btn_Plugin_Click", this } },
                                        Content="插件管理",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                Commands={ { "Click", "btn_reName_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="改名",
                                    },
                                     new Button()
                                           {
                                                Commands={ { "Click", "btn_ExportSetup_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="导出打包",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                          new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =140,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                       Commands={ { "Click", "btn_CheckErrors_Click", this } },
                                        Content="问题检测",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                Bindings={ { "Visibility","IsAdminVisibility"  } },
                                                Commands={ { "Click", "btn_CopyCreateProject_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="复制创建",
                                    },
                                     new Button()
                                           {
                                                Bindings={ { "Visibility","IsAdminVisibility"  } },
                                                Commands={ { "Click", "btn_DownLoad_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="下载文件",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                          new Panel()
                         {
                            Bindings={ { "Visibility","IsAdminVisibility"  } },
                            MarginLeft = 19,
                            MarginTop =180,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                       Commands={ { "Click", "btn_SharpToJava_Click", this } },
                                        Content="C#-》Java",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                Commands={ { "Click", "btn_JavaToPHP_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="Java-》PHP",
                                    },
                                     new Button()
                                           {
                                                Commands={ { "Click", "btn_ImportFunction_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="导入功能",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,

                          new Panel()
                         {
                            Bindings={ { "Visibility","IsAdminVisibility"  } },
                            MarginLeft = 19,
                            MarginTop =220,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                                                                   Commands={ { "Click", "btn_WinSingleFile_Click", this } },

                                        Content="js css资源",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                       Commands={ { "Click", "btn_mergeDesignJs_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="merge js",
                                    },
                                     new Button()
                                           {
                                                                   Commands={ { "Click", "btn_mergeDesignCss_Click", this } },

                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="merge css",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                                           new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =260,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {

                                                                                           Bindings={ { "Visibility","IsAdminVisibility"  } },
                                           Commands={ { "Click", "btn_PluginRelease_Click", this } },
                                        Content="插件发布",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                                                Bindings={ { "Visibility","IsAdminVisibility"  } },
                                                Commands={ { "Click", "btn_GenSql_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="Sql处理",
                                    },
                                     new Button()
                                           {
                                                                                                   Bindings={ { "Visibility","IsAdminVisibility"  } },
                                           Commands={ { "Click", "btn_SoftInit_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="项目处理",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                                           new Panel()
                         {
                            MarginLeft = 19,
                            MarginTop =300,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {

                                                                                           Bindings={ { "Visibility","IsAdminVisibility"  } },
                                           Commands={ { "Click", "btn_sqlReplace_Click", this } },
                                        Content="sql替换",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                                                           Bindings={ { "Visibility","IsAdminVisibility"  } },

                                                Commands={ { "Click", "btn_GenPluginToDb_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="插件到模板",
                                    },
                                     new Button()
                                           {
                                                                                                   Bindings={ { "Visibility","IsAdminVisibility"  } },
                                                Commands={ { "Click", "btn_GenAppPackagesToDb_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="功能模板到模板",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                                          new Panel()
                         {
                            Bindings={ { "Visibility","IsAdminVisibility"  } },
                            MarginLeft = 19,
                            MarginTop =340,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                       Commands={ { "Click", "btn_CopyToTemplate_Click", this } },
                                        Content="复制templates",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                Commands={ { "Click", "btn_ConvertCfgSql_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="生成cfg模板",
                                    },
                                     new Button()
                                           {
                                                Commands={ { "Click", "btn_ConvertProjectSql_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="生成proj模板",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                                                   new Panel()
                         {
                            Bindings={ { "Visibility","IsAdminVisibility"  } },
                            MarginLeft = 19,
                            MarginTop =380,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                                   Commands={ { "Click", "btn_AllProjectVersion_Click", this } },
                                        Content="所有项目版本号",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                   Commands={ { "Click", "btn_ScriptToGenCode_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="码流转生成代码",
                                    },
                                     new Button()
                                           {
                                                                          Commands={ { "Click", "btn_Print_Click", this } },

                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="打印",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,
                                    new Panel()
                         {
                            Bindings={ { "Visibility","IsAdminVisibility"  } },
                            MarginLeft = 19,
                            MarginTop =420,
                            Classes = "oneLine" ,
                              IsGroup=true ,
                              Children =
                              {

                                           new Button()
                                    {
                                        Commands={ { "Click", "btn_SiteStatic_Click", this } },

                                        Content="页面静态化",
                                        Height=34,
                                        Width=150,
                                        MarginLeft=7,
                                    },
                                            new Button()
                                    {
                                                   Commands={ { "Click", "btn_ScriptToGenCode_Click", this } },
                                        Height=34,
                                        Width=150,

                                       MarginLeft="35%",
                                        Content="备用",
                                    },
                                     new Button()
                                           {
                                                Commands={ { "Click", "btn_Print_Click", this } },
                                        MarginLeft="65%",
                                        Height=34,
                                        Width=150,
                                        Content="备用",
                                    } ,
                              }
                              ,
                              Height=38 ,
                              Width=650 ,
                         } ,

                    },
        });
    }
    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}
