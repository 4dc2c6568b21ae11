/*
 * Entry point of the console tool. Main registers the template engine, framework and model types,
 * loads the project configuration and picks the current project. It then builds the
 * dependency-injection container for HttpContextStatic, parses the verb and hands the options to
 * the matching Process class, whose return value becomes the exit code. Registration and project
 * selection run before parsing, so every verb, and even a parse error, goes through them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using CommandLine;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.AppTools;
using QuanoTec.Flow;
using QuanoTec.Module.DesignerModule;
using QuanoTec.Print;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.ZmTemplate.Configuration;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.pluginImpl;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace torranex
{
    class Program
    {
        static int Main(string[] args)
        {
            //以定义模板引擎
            EngineConfig.InitEngineDefault();

            //GlobalInit 函数实现
            FrameRegister.GlobalInit();
            ////初始化IBaseModel的实现子类
            DesignerModels.Register();

            ////工作流模型初始化子类
            FlowModelRegister.Register();

            //打印、卡片格式设置模型初始化子类
            PrintModelRegister.Register();

            //读取项目配置文件
            Config.Init();
            //选中最上级项目
            if (EV.ProjectList.Count > 0)
            {
                // The saved id is tried first; if it is 0 or not found, the first listed project
                // is used, e.g. a saved id 7 missing from the list falls back to ProjectList[0].
                int projId = Config.LoadCurProjectId();
                if (projId > 0)
                    EV.CurProject = EV.FindProjectById(projId);
                if (EV.CurProject == null)
                    EV.CurProject = EV.ProjectList[0];
                System.Console.WriteLine("当前项目:" + EV.CurProject.Title + "("+ EV.CurProject.FirstSpace + "."+ EV.CurProject.ProductSpace + "."+ EV.CurProject.Name + ")");
            }
            else
            {
                // Execution continues without a current project; InitProcess checks for this null
                // case.
                System.Console.WriteLine("没有项目可以操作，请先创建项目！");
            }


            ServiceCollection serviceCollection = new ServiceCollection();
            ConfigureServices(serviceCollection);
            // The provider is built from the collection filled by PluginStartup and is set on
            // HttpContextStatic before any verb runs.
            HttpContextStatic.Configure(new LocalContextServiceProvider(serviceCollection.BuildServiceProvider()));

           
            // Parse failures, including help and version requests, map to 1, the same value the
            // Process methods return on completion.
            return Parser.Default.ParseArguments<QueryOptions,TaskOptions,JobOptions, InitOptions, GenOptions>(args)
                .MapResult(
            (QueryOptions o) => new QueryProcess().Process(o),
                   (TaskOptions o) => new TaskProcess().Process(o),
                    (JobOptions o) => new JobProcess().Process(o),
                    (InitOptions o) => new InitProcess().Process(o),
                    (GenOptions o) => new GenProcess().Process(o),
                    (IEnumerable<Error> error) => 1);
        }

        /// <summary>
        /// 任务测试
        /// </summary>
        static void TestTask()
        {
            TaskTool taskTool = new TaskTool();//创建任务执行工具
            StringBuilder sbMsg = new StringBuilder();
            // sbMsg is printed only when ExecAll returns false.
            if (!taskTool.ExecAll(sbMsg, ConsoleLogWriter))
            {
                System.Console.WriteLine(sbMsg.ToString());
            }
            System.Console.WriteLine("执行完成");
        }

        static void ConsoleLogWriter(LogType logType, string Msg, int percent)
        {
            System.Console.WriteLine(Msg);
        }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="services"></param>
    private static void ConfigureServices(Microsoft.Extensions.DependencyInjection.IServiceCollection services)
        {
            PluginStartup.ConfigureServices(services);


        }
    }
}
