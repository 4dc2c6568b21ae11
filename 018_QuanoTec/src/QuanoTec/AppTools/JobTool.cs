/*
 * Polls the stored scheduled jobs and runs each due job's script. The loop methods repeat a scan
 * every 5 seconds until IsCancel is set. Each scan loads all jobs, keeps the enabled ones whose
 * start/end window contains the current time, and runs a job if it has never run, or if it is a
 * Period job whose period has elapsed since its last run. Running a job loads its script code,
 * executes it in a ScriptParser, stamps LastRunTime and writes that value back through
 * SetJobService. ExecAllProjectJobs repeats the scan for each listened project by changing the
 * shared AppEnvironment.CurProject before each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen.Native;
using Services;
using DataAccess2;
using Utilities;
using Binding;
using App.Localization;

namespace QuanoTec.AppTools
{
    public class JobTool
    {
        /// <summary>
        /// Read only at the top of each loop pass. After it is set, a loop finishes its current
        /// scan and its 5-second sleep before exiting.
        /// </summary>
        private bool _IsCancel;
        public bool IsCancel
        {
            set { _IsCancel = value; }
            get { return _IsCancel; }
        }

        public void ExecJobs(DelLogWriter logWriter)
        {
            logWriter(LogType.SystemInformation, "提示---->->执行定时任务开启！！", 10);
            while (!IsCancel)
            {
                logWriter(LogType.SystemInformation, "提示---->->正在执行定时任务检查扫描！", 20);
                ExecJobOnes(logWriter);
                logWriter(LogType.SystemInformation, "提示---->->执行定时任务检查扫描启动完成,30秒后会再自动重启扫描！！", 50);
                // Five-second pause between scans. Job due times are therefore checked at roughly
                // that granularity.
                Thread.Sleep(5000);

            }

            logWriter(LogType.SystemInformation, "提示---->->执行退出定时任务！", 100);


        }
        public void ExecJobOnes(DelLogWriter logWriter)
        {
            // datenow is taken once, so every job in this scan is compared against the same
            // instant. GetALLJob returns null on failure, and the null check then skips the scan.
            DateTime datenow = DateTime.Now; System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder(); List<SysSetJob> jobs = GetALLJob(sbrMsg);
            if (jobs != null)
            {
                foreach (SysSetJob job in jobs)
                {




                    if (job.IsEnabled)
                    {
                        // The window is inclusive at both ends.
                        if (job.StartTime <= datenow && job.EndTime >= datenow)
                        {
                            // A job that has never run starts on the first scan inside its window,
                            // whatever its ExecType.
                            if (!job.LastRunTime.HasValue)
                            {
                                ExecJobSingleOne(job, logWriter, sbrMsg);
                            }
                            else
                            {
                                // After the first run, only Period jobs run again; other types run
                                // once. For example, with a 10-minute period and a last run at
                                // 10:00:00, a scan at 10:09:58 skips the job and the next scan at
                                // about 10:10:03 runs it.
                                if (job.ExecType == JobExecType.Period)
                                {

                                    if (datenow.Subtract(job.LastRunTime.Value) >= job.ExecPeriodTimeSpan)
                                    {
                                        ExecJobSingleOne(job, logWriter, sbrMsg);
                                    }


                                }
                            }
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Steps run in this order: load scripts, execute, stamp, persist. RunJobScript catches its
        /// own exceptions, so LastRunTime is stamped and saved even when the script failed, and the
        /// job waits a full period before it is tried again.
        /// </summary>
        public void ExecJobSingleOne(SysSetJob job, DelLogWriter logWriter, StringBuilder sbrMsg)
        {
            logWriter(LogType.SystemInformation, "提示---->->正在执行定时任务_" + job.Name + "_" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), 10);
            Dictionary<string, string> hashJsCodes = LoadJobParameters(AppEnvironment.CultureTag, job, ref sbrMsg);
            RunJobScript(job, hashJsCodes, logWriter);
            job.LastRunTime = DateTime.Now;
            // Persists only the LastExecTime field, keyed by the job's SerialNo. Messages collect
            // in sbrMsg.
            BasicInstance<SetJobService>.Instance.UpdateRawField(AppEnvironment.CultureTag, job.SerialNo, FieldNames.LastExecTime, job.LastRunTime, ref sbrMsg);
            logWriter(LogType.SystemInformation, "提示---->->成功完成执行定时任务_" + job.Name, 80);
        }

        internal static object RunJobScript(SysSetJob job, Dictionary<string, string> hashJsCodes, DelLogWriter logWriter)
        {
            object result = null;
            try
            {
                // The `as` cast yields null if the stored item is missing or of another type. That
                // null is then passed on to the script context.
                SystemDataCache dataCache = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.DataCacheItemKey()) as SystemDataCache;
                ScriptBinding binding = new ScriptBinding();
                binding.Name = job.Name;
                binding.Path = Core2.ResourceKeys.JobScriptInstances();
                binding.IsEnabled = false;
                ScriptParser parser = new ScriptParser();
                parser.BeginConfigure();
                // The parser is configured between BeginConfigure and EndConfigure, here with an
                // unrestricted UIPermission.
                parser.AddPermission(new UIPermission(PermissionState.Unrestricted));
                parser.EndConfigure();
                // Attaches logWriter to the script's global context, so scripts can write to the
                // same log as the scheduler.
                ScriptGlobalContext.CreateContext(dataCache, parser.GetGlobal()).SetLogWriter(logWriter);
                List<string> codes = new List<string>();
                // The values are concatenated in the dictionary's enumeration order. The keys
                // themselves are discarded.
                foreach (string key in hashJsCodes.Keys)
                {
                    codes.Add(hashJsCodes[key]);
                }
                LoadGenData.AttachScriptCallbacks(parser, codes.ToArray(), dataCache);
                binding.Members = new JsInstance[0];
                // Executes the parser context's program against the binding. The binding is
                // disabled and has no members.
                result = parser.Execute(parser.GetContext().Program, true, binding);
            }
            catch (Exception ex)
            {
                // Logs the message and the stack trace, then blocks for 60 seconds. That stalls
                // the whole scan loop, and the method returns null.
                logWriter(LogType.SystemError, ex.Message + Core2.ResourceKeys.ErrorSeparator() + ex.StackTrace, 50);
                Thread.Sleep(60000);
            }
            return result;
        }

        /// <summary>
        /// Loads the code generated for this job, looked up by its SerialNo. RunJobScript treats
        /// the dictionary's values as script source.
        /// </summary>
        internal static Dictionary<string, string> LoadJobParameters(string cultureTag, SysSetJob job, ref StringBuilder sbrMsg)
        {
            LoadGenData loadGenData = new LoadGenData();
            return loadGenData.LoadByType(cultureTag, false, LoadGenDataType.Job, GenUIType.ZmCode, MenuTargetType.Nothing, "", "", job.SerialNo, "", sbrMsg);
        }


        /// <summary>
        /// Sets the global CurProject for each listened project that is found, then scans that
        /// project with a fresh JobTool. CurProject stays on the last project processed. The fresh
        /// instance has its own IsCancel, so cancelling this object only stops the outer loop.
        /// </summary>
        public void ExecAllProjectJobOnes(DelLogWriter delLogWriter)
        {
            if (AppEnvironment.ProjectLocalList != null && AppEnvironment.ProjectLocalList.Count > 0)
            {
                foreach (SysProjectLocal pl in AppEnvironment.ProjectLocalList)
                {
                    if (pl.IsListen)
                    {
                        SysProject project = AppEnvironment.FindProjectById(pl.ProjectId); if (project != null)
                        {
                            AppEnvironment.CurProject = project; JobTool jobTool = new JobTool(); jobTool.ExecJobOnes(delLogWriter);
                        }
                    }
                }
            }
        }

        public void ExecAllProjectJobs(DelLogWriter logWriter)
        {
            logWriter(LogType.SystemInformation, "提示---->->执行定时任务开启！！", 10);
            while (!IsCancel)
            {
                logWriter(LogType.SystemInformation, "提示---->->正在执行定时任务检查扫描！", 20);
                ExecAllProjectJobOnes(logWriter);
                logWriter(LogType.SystemInformation, "提示---->->执行定时任务检查扫描启动完成,30秒后会再自动重启扫描！！", 50);
                Thread.Sleep(5000);

            }

            logWriter(LogType.SystemInformation, "提示---->->执行退出定时任务！", 100);
        }

        /// <summary>
        /// The service fills the list through its out parameter. A false result gives null rather
        /// than an empty list.
        /// </summary>
        public List<SysSetJob> GetALLJob(StringBuilder sbrMsg)
        {
            List<SysSetJob> list;
            if (BasicInstance<SetJobService>.Instance.AddRecord(AppEnvironment.CultureTag, out list, ref sbrMsg))
            {
                return list;
            }
            return null;
        }

        /// <summary>
        /// Matches a job if its SerialNo, Name or Alias equals type, or contains it when isContains
        /// is true. With isContains true and type "", every job matches, because Contains("") is
        /// true. The result is never null; it is empty when alllist is null or empty.
        /// </summary>
        public List<SysSetJob> FindJob(List<SysSetJob> alllist, string type, bool isContains)
        {
            List<SysSetJob> list = new List<SysSetJob>(); if (alllist != null && alllist.Count > 0)
            {
                foreach (SysSetJob job in alllist)
                {
                    if (isContains)
                    {
                        if (job.SerialNo.Contains(type) || job.Name.Contains(type) || job.Alias.Contains(type))
                        {
                            list.Add(job);
                        }
                    }
                    else
                    {
                        if (job.SerialNo == type || job.Name == type || job.Alias == type)
                        {
                            list.Add(job);
                        }
                    }
                }
            }
            return list;
        }








    }
}
