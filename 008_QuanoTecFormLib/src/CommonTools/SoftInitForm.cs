/*
 * Offers developer buttons that run single project-setup steps: create, delete or initialise a
 * database, copy or delete the project folder, copy files, zip a folder, and start. NewWin has the
 * model build an InitConfig from the current project and sets the model as DataContext and
 * CommandContext, so each button's command string names a model method. Each handler collects
 * messages in a StringBuilder passed to the tool call, then shows the collected text in a message
 * box.
 */
using CPF;
using CPF.Controls;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util.Com;

namespace QuanoTec.FormLib.CommonTools
{
    internal class SoftInitForm : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            this.Title = "项目分步骤处理";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new CPF.Controls.WindowFrame(this, new CPF.Controls.Panel()
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    // 初始化数据库
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 60, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_CreateDb_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft=7,
                                Content="Create Database",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_DeleteDb_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft = "35%",
                                Content="Delete Database",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_InitDatabase_Click", this }
                                },
                                MarginLeft="65%",Height = 34,Width = 150,
                                Content="Init Database",
                            },
                        },
                        Width = 650, Height = 38
                    },
                     // 复制文件
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 100, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_CreateProjectFolder_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft=7,
                                Content="复制项目文件夹",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_DeleteProjectFolder_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft = "35%",
                                Content="删除项目文件夹",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_CopyFiles_Click", this }
                                },
                                MarginLeft="65%",Height = 34,Width = 150,
                                Content="CopyFiles",
                            },
                        },
                        Width = 650, Height = 38
                    },
                    new CPF.Controls.Panel()
                    {
                        MarginLeft = 19, MarginTop = 140, Classes="oneLine",IsGroup = true,
                        Children =
                        {
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_ZipFiles_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft=7,
                                Content="Zip Files",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_Start_Click", this }
                                },
                                Height = 34,Width = 150,MarginLeft = "35%",
                                Content="Start",
                            },
                            new CPF.Controls.Button()
                            {
                                Commands =
                                {
                                    { "Click", "btn_Start_Click", this }
                                },
                                MarginLeft="65%",Height = 34,Width = 150,
                                Content="NO",
                            },
                        },
                        Width = 650, Height = 38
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
        /// <summary>
        /// Load runs before the window is built, so config is set before any click. It requires
        /// AppEnvironment.CurProject to be non-null.
        /// </summary>
        internal static SoftInitForm NewWin()
        {
            var model = new SoftInitFormModel();
            model.Load();
            var self = new SoftInitForm()
            {
                DataContext =model,
                CommandContext =model
            };
            return self;
        }
    }
    internal class SoftInitFormModel : CpfObject
    {
        /// <summary>
        /// Reloads the project by its id through ProjectTool, then converts it into the InitConfig
        /// that every handler shares.
        /// </summary>
        internal void ConfigInit()
        {
            var prj = new ProjectTool().GetProject(AppEnvironment.CurProject.getProjectId());
            var tool = new SoftInitTool();
            config=tool.InitConfigFromProject(prj);
          
        }
        internal InitConfig config { get; set; }
        /// <summary>
        /// Both the "Start" and "NO" buttons are bound to this handler.
        /// </summary>
        internal void btn_Start_Click(object sender)
        {
            var sbr = new StringBuilder();
            SetPassword(sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }

        void SetPassword(StringBuilder sbrMsg)
        {
        }
        internal void btn_CreateDb_Click(object sender)
        {
            var sbr = new StringBuilder();
            var tool = new SoftInitTool();
            tool.CreateDb(config, sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        } 
        internal void btn_DeleteDb_Click(object sender)
        {
            var sbr = new StringBuilder();
            var tool = new SoftInitTool();
            tool.DeleteDb(config, sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }
        internal void btn_CreateProjectFolder_Click(object sender)
        {
            var sbr = new StringBuilder();
            var tool = new SoftInitTool();
            tool.CopyProjectFolder(config, sbr, LogWriter);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }
        /// <summary>
        /// Passed as the progress callback to the folder operations; its signature is log type,
        /// message and percent.
        /// </summary>
        internal void LogWriter(LogType logType, string Msg, int percent)
        {

        }
        internal void btn_DeleteProjectFolder_Click(object sender)
        {
            var sbr = new StringBuilder();
            var tool = new SoftInitTool();
            tool.DeleteProjectFolder(config, sbr, LogWriter);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }
        internal void btn_InitDatabase_Click(object sender)
        {
            var sbr = new StringBuilder();
            // Uses the static DoConfigInit, not a SoftInitTool instance, but still reads the
            // shared config.
            SoftInitTool.DoConfigInit(config, sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }      
        internal void btn_CopyFiles_Click(object sender)
        {
            var sbr = new StringBuilder();
            var tool = new SoftInitTool();
            tool.CopyFiles(config, sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }     
        internal void btn_ZipFiles_Click(object sender)
        {
            var sbr = new StringBuilder();
            // These paths are fixed and do not come from config, so this button does not depend on
            // the current project.
            var fileName = @"D:\Project\Test\front\wxxcx\zhumajxc.zip";
            var dirName= @"D:\Project\Test\front\wxxcx\zhumajxc";
            var c=new File2Zips();
            c.Start(fileName, dirName, sbr);
            CPF.Controls.MessageBox.Show(sbr.ToString());
        }
        internal void Load()
        {
            this.ConfigInit();
        }
    }
}
