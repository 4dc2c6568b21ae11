/*
 * Carries out the "job" verb by dispatching on the operation to JobTool. Query and single-project
 * operations first switch AppEnvironment.CurProject to the project given by -p, so the shared
 * environment holds that project before any JobTool call; the all-projects operations skip this
 * step. Execution progress goes through FromLogWriter, which echoes to the console and enqueues
 * each message to the platform logger, and query results go through PrintList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using EV = QuanoTec.Sys.Global.AppEnvironment;


namespace torranex
{
    class JobProcess
    {
        /// <summary>
        /// 作业处理
        /// job Exec -t job8
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal int Process(JobOptions o)
        {
            string shMsg = "作业操作命令:" + o.GenType.ToString();
            if (!string.IsNullOrEmpty(o.TType))
                shMsg += " 执行的内容:" + o.TType.ToString();
            System.Console.WriteLine(shMsg);

            JobTool TJobTool = new JobTool();
            StringBuilder sbMsg = new StringBuilder();
            switch (o.GenType)
            {
                case JobOptionType.QueryAll:
                    // The project switch runs before any JobTool call in this branch; a failed
                    // lookup ends the command with -1.
                    if (!SetCurProjectById(o.ProjectId))
                        return -1;
                    List<SysSetJob> list = TJobTool.GetALLJob(sbMsg);
                    PrintList(list, sbMsg);
                    break;
                case JobOptionType.Query:
                    if (!SetCurProjectById(o.ProjectId))
                        return -1;
                    List<SysSetJob> list1 = TJobTool.GetALLJob(sbMsg);
                    // Third argument is true here and false in Exec; the -t help text says Query
                    // may match loosely.
                    List<SysSetJob> list2 = TJobTool.FindJob(list1, o.TType, true);
                    PrintList(list2, sbMsg);
                    break;

                //执行
                case JobOptionType.ExecAllProjects:
                    TJobTool.ExecAllProjectJobs(FromLogWriter);
                    // sbMsg is not passed to the call above, so this prints the still-empty
                    // builder.
                    System.Console.WriteLine(sbMsg.ToString());
                    break;

                case JobOptionType.ExecAllProjectOnes:
                    TJobTool.ExecAllProjectJobOnes(FromLogWriter);
                    System.Console.WriteLine(sbMsg.ToString());
                    break;

                case JobOptionType.ExecAll:
                    if (!SetCurProjectById(o.ProjectId))
                        return -1;
                    TJobTool.ExecJobs(FromLogWriter);
                    System.Console.WriteLine(sbMsg.ToString());
                    break;
                case JobOptionType.ExecAllOnes:
                    if (!SetCurProjectById(o.ProjectId))
                        return -1;
                    TJobTool.ExecJobOnes(FromLogWriter);
                    System.Console.WriteLine(sbMsg.ToString());
                    break;
                case JobOptionType.Exec:
                    if (!SetCurProjectById(o.ProjectId))
                        return -1;
                    List<SysSetJob> list3 = TJobTool.GetALLJob(sbMsg);
                    List<SysSetJob> list4 = TJobTool.FindJob(list3, o.TType, false);
                    // Exec needs at least one match; with several matches only the first,
                    // list4[0], is run.
                    if (list4 == null || list4.Count <= 0)
                    {
                        System.Console.WriteLine("找不到该作业：" + o.TType);
                        return -1;
                    }
                    // Unlike the other execution branches, sbMsg is not printed after this call.
                    TJobTool.ExecJobSingleOne(list4[0], FromLogWriter, sbMsg);
                    break;

            }

            System.Console.WriteLine("完成");
            return 1;
        }

        /// <summary>
        /// Returns true without changes when projectId is 0 or negative, the default when -p is
        /// omitted. Otherwise the id must resolve both to a local project entry and to a project,
        /// e.g. -p 5 with no local entry prints a message and returns false.
        /// </summary>
        private bool SetCurProjectById(int projectId)
        {
            if (projectId > 0)
            {
                //以项目id查该项目
                SysProjectLocal local = EV.FindProjectLocalByProjectId(projectId);
                if (local == null)
                {
                    System.Console.WriteLine("指定的项目不存在或者非本地项目");
                    return false;
                }
                SysProject project = EV.FindProjectById(local.ProjectId);
                if (project == null)
                {
                    System.Console.WriteLine("指定的项目不存在");
                    return false;
                }
                // Assigns only when the ids differ, leaving the current project object in place
                // when it is already selected.
                if (EV.CurProject.ProjectId != project.ProjectId)
                    EV.CurProject = project;
            }

            return true;
        }

        /// <summary>
        /// Log type and percent are ignored; every message is enqueued with LogType.ERR and fixed
        /// source, event and user values, tagged with the current project id.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            System.Console.WriteLine(Msg);
            // 平台后台日志记录
            Logger.Instance.Enqueue(Msg, LogType.ERR, "127.0.0.1", LogEventCode.SYSTEM_PORTAL_GLOBAL_APPLICATION_ERROR, "system", "SysUsersystem0000000000000000000", EV.CurProjectId, true);

            System.Threading.Thread.Sleep(1);
        }

        private void PrintList(List<SysSetJob> list, StringBuilder sbMsg)
        {
            // With no rows, any text GetALLJob put in sbMsg is printed instead; otherwise a
            // no-result message.
            if (list == null || list.Count == 0)
            {
                string sMsg = sbMsg.ToString();
                if (string.IsNullOrEmpty(sMsg))
                    System.Console.WriteLine("无查询结果");
                else
                    System.Console.WriteLine(sMsg);
                return;
            }
            
            System.Console.WriteLine("作业编号--作业名称--作业别名");
            foreach (SysSetJob item in list)
            {
                // One line per job as SNO--Name--Alias, matching the header printed above.
                System.Console.WriteLine(item.SNO + "--" + item.Name + "--" + item.Alias);
            }
        }


    }
}
