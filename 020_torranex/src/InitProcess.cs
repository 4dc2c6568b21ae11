/*
 * Initialises the current project for the "init" verb. It reloads the project by id, turns it into
 * an init configuration and runs the data initialisation, then prints the messages collected on
 * the way.
 */
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace torranex
{
    partial class InitProcess
    {
        /// <summary>
        /// 初始化当前项目
        /// init
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal int Process(InitOptions o)
        {
            // CurProject stays null when Program found no projects at startup, so the command ends
            // here with -1.
            if (EV.CurProject == null)
            {
                System.Console.WriteLine("没有项目可以操作，请先创建项目！");
                return -1;
            }
            System.Console.WriteLine("初始化项目:" + EV.CurProject.Title);

            //以项目id重新读取项目，转换为初始化配置
            SysProject project = new ProjectTool().GetProject(EV.CurProject.ProjectId);
            SoftInitTool tool = new SoftInitTool();
            InitConfig config = tool.InitConfigFromProject(project);

            //初始化数据
            StringBuilder sbMsg = new StringBuilder();
            // DoConfigInit is static and writes its messages into sbMsg, which is printed only
            // after it returns.
            SoftInitTool.DoConfigInit(config, sbMsg);
            System.Console.WriteLine(sbMsg.ToString());

            System.Console.WriteLine("完成");
            // Returns 1 regardless of what sbMsg reported.
            return 1;
        }
    }
}
