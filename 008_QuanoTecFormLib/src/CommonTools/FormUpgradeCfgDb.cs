/*
 * Shows the current and target version of a database, lists the upgrade steps between them and
 * runs the upgrade. The database is either one project's configuration database or, in project
 * mode, the current project's own database. The static factories build a FormUpgradeCfgDbModel,
 * call Load, and set that same model as both DataContext and CommandContext. This lets the string
 * bindings and the "saveWin"/"closeWin" commands resolve against it. saveWin checks its
 * preconditions, then opens a TaskShowForm whose delegate upgrades the run database (configuration
 * mode only) and then the configuration database.
 */
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Upgrade;
using QuanoTec.Util.Com;
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Text;
using EV = QuanoTec.Sys.Global.AppEnvironment;
namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// 数据库升级窗口,要先导入业务逻辑库,再执行本窗口
    /// </summary>
    public class FormUpgradeCfgDb : CPF.Controls.Window
    {
        /// <summary>
        /// Each binding string must match a model property name, and each command string must match
        /// a model method. The third command argument, this, passes the window to the handler,
        /// which is why saveWin and closeWin take a Window.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            this.Title = "数据库升级";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new CPF.Controls.WindowFrame(this, new CPF.Controls.Panel()
            {
                Width="100%",
                Height="100%",
                Children =
                {
                    // 当前项目库路径
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 20, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.TextBlock()
                            {
                                Classes="label",MarginLeft = 7,Text="当前"
                            },
                            new CPF.Controls.TextBlock()
                            {
                                 Width=258,MarginLeft=107,
                                 Bindings=
                                 {
                                     { "Text", "lb_projTitle"}
                                 }
                            },
                        },
                        Height = 38, Width = 650
                    },
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 60, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.TextBlock()
                            {
                                Classes="label",MarginLeft = 7,Text="当前版本"
                            },
                            new CPF.Controls.TextBlock()
                            {
                                 Width=258,MarginLeft=107,
                                 Bindings=
                                 {
                                     { "Text", "txt_curVersion"}
                                 }
                            },
                        },
                        Height = 38, Width = 650
                    },
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 100, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.TextBlock()
                            {
                                Classes="label",MarginLeft = 7,Text="升级后版本"
                            },
                            new CPF.Controls.TextBlock()
                            {
                                 Width=258,MarginLeft=107,
                                 Bindings=
                                 {
                                     { "Text", "txt_newestVersion"}
                                 }
                            },
                        },
                        Height = 38, Width = 650
                    },
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 140, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.TextBlock()
                            {
                                Classes="label",MarginLeft = 7,Text="升级程序"
                            },
                            new CPF.Controls.ListBox()
                            {
                                Height = 110,Classes = "singleLine,textBox", Width = 258,MarginLeft=107,
                                Bindings=
                                {
                                     { "Items", "UpgradeVersionList"}
                                }
                            },
                        },
                        Height = 138, Width = 650
                    },
                    new CPF.Controls.TextBlock()
                    {
                        MarginBottom =50,
                        Bindings=
                        {
                                     { "Text", "thisText"}
                        }
                    },
                    new CPF.Controls.Button()
                    {
                        Commands =
                        {
                            { "Click", "saveWin",this }
                        },
                        Classes="primary",
                        Height = 34, Width = 89, MarginLeft = 411, MarginTop = 310,
                        Content = "升级",
                    },
                    new CPF.Controls.Button()
                    {
                        Commands =
                        {
                            { "Click", "closeWin",this }
                        },
                        MarginLeft = 556, MarginTop = 310,
                        Height = 34, Width = 89,
                        Content = "关闭",
                    },
                }
            }));
            if (base.DesignMode)
            {
                return;
            }
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
        public static FormUpgradeCfgDb NewWin(SysProject project, string curCfgDbVersion)
        {
            return NewWinCore(false, project,curCfgDbVersion);
        }
        /// <summary>
        /// isProject chooses the project-database path (true) or the configuration-database path
        /// (false). Load runs before the window exists, so bindings see filled values on first
        /// display.
        /// </summary>
        internal static FormUpgradeCfgDb NewWinCore(bool isProject,SysProject project, string curCfgDbVersion)
        {
            FormUpgradeCfgDbModel model = new FormUpgradeCfgDbModel();
            model.Load(isProject, project, curCfgDbVersion);
            var self = new FormUpgradeCfgDb()
            {
                DataContext = model,
                CommandContext = model
            };
            return self;
        }
        public static FormUpgradeCfgDb NewProjectWin(string curCfgDbVersion)
        {
            // Always targets EV.CurProject, read at the moment this is called.
            return NewWinCore(true, EV.CurProject,curCfgDbVersion);
        }
    }
    internal class FormUpgradeCfgDbModel : CpfObject
    {
        internal FormUpgradeCfgDbModel()
        {
        }

        internal string lb_projTitle
        {
            get
            {
                return this.GetValue<string>("lb_projTitle");
            }
            set
            {
                this.SetValue<string>(value, "lb_projTitle");
            }
        }
        /// <summary>
        /// Stored so that saveWin can repeat the mode-specific checks and choose whether to run the
        /// run-database step.
        /// </summary>
        internal bool IsProject
        {
            get
            {
                return this.GetValue<bool>("IsProject");
            }
            set
            {
                this.SetValue<bool>(value, "IsProject");
            }
        }
        internal List<string> UpgradeVersionList
        {
            get
            {
                return this.GetValue<List<string>>("UpgradeVersionList");
            }
            set
            {
                this.SetValue<List<string>>(value, "UpgradeVersionList");
            }
        }
        public SysProject sysProject { get; set; }
        /// <summary>
        /// Consider project mode with EV.ProjectUseApi true. Load returns early, so txt_curVersion
        /// and UpgradeVersionList stay unset. saveWin then stops at its first check, because the
        /// list is null.
        /// </summary>
        internal void Load(bool isProject,SysProject project, string curCfgDbVersion)
        {
            this.IsProject = isProject;
            this.sysProject = project;
            if (isProject)
            {
                this.thisText = "当前项目库需要升级";
                this.lb_projTitle = "升级项目库";
                this.txt_newestVersion = Config.MinSupportProjectVersion;
                // IsProject was just set from isProject, so this amounts to testing
                // EV.ProjectUseApi.
                if(IsProject&&EV.ProjectUseApi)
                {
                    this.thisText = "当前项目库需要连接方式为数据库连接的地方才能升级!";
                    return;
                }
            }
            else
            {
                this.thisText = "当前配置库需要升级";
                // In configuration mode, project must be non-null, because its Name is read here.
                this.lb_projTitle = project.Name;
                this.txt_newestVersion = Config.MinSupportCfgVersion;
            }
            this.txt_curVersion = curCfgDbVersion;
            // The list shown is derived from curCfgDbVersion and the chosen mode; an empty result
            // blocks saveWin.
            this.UpgradeVersionList = UpgradeTool.GetUpgradeVersionListTitles(isProject, curCfgDbVersion);
        }

        internal string thisText
        {
            get
            {
                return this.GetValue<string>("thisText");
            }
            set
            {
                this.SetValue<string>(value, "thisText");
            }
        }

        internal string txt_curVersion
        {
            get
            {
                return this.GetValue<string>("txt_curVersion");
            }
            set
            {
                this.SetValue<string>(value, "txt_curVersion");
            }
        }

        internal string txt_newestVersion
        {
            get
            {
                return this.GetValue<string>("txt_newestVersion");
            }
            set
            {
                this.SetValue<string>(value, "txt_newestVersion");
            }
        }
        internal void closeWin(CPF.Controls.Window win)
        {
            win.Close();
        }
        void saveWin(CPF.Controls.Window win)
        {
            if (this.UpgradeVersionList == null|| this.UpgradeVersionList.Count<1)
            {
                MessageBox.Show("没有找到合适的升级程序");
                return;
            }
            // Repeats the API-connection rule from Load, in case the list was filled anyway.
            if (this.IsProject && EV.ProjectUseApi)
            {
                MessageBox.Show("当前项目库需要连接方式为数据库连接的地方才能升级!");
                return;
            }
            var model = new TaskShowFormModel();
            var taskShowForm = TaskShowForm.NewWin(model);
            // TaskShowForm runs this delegate. logWriter takes a log type, a message and a
            // progress value, which here is 1, 2 or 3.
            model.DelTaskshowProcess = new DelTaskShowProcess(logWriter =>
            {
                var sbr = new StringBuilder();
                if(!IsProject)
                {
                    logWriter(LogType.white, "检查运行库是否需要升级", 1);
                    // Upgrade code for the run database reads EV.CurProject, so the target project
                    // is swapped in. The finally block restores it on success, on failure and on
                    // the early return.
                    var tmp = EV.CurProject;
                    EV.CurProject = sysProject;
                    try
                    {
                        if (UpgradeTool.CheckUpgradeRunDb(sysProject, sbr))
                        {
                            logWriter(LogType.white, "运行库正在升级...", 2);
                            UpgradeTool.UpgradeRunDbData(sysProject, sbr);
                            logWriter(LogType.white, "运行库正在升级完成", 3);
                        }
                    }
                    catch (Exception e)
                    {
                        // On failure, the configuration database upgrade below is skipped and both
                        // close calls run before returning.
                        MessageBox.ShowSync("运行库升级失败：" + e.Message);
                        taskShowForm.closeWin(win);
                        this.closeWin(win);
                        return;
                    }
                    finally
                    {
                        EV.CurProject = tmp;
                    }
                }
                // Runs only after the run-database step succeeds or is not needed. An exception
                // here is not caught in this delegate.
                UpgradeTool.UpgradeConfigDb(IsProject, sysProject, txt_curVersion, sbr, logWriter);
                MessageBox.ShowSync("升级成功");
                taskShowForm.closeWin(win);
                this.closeWin(win);
            });
            // Shows the progress window modally with this window as owner.
            taskShowForm.ShowDialogSync(win);
        }
    }
}
