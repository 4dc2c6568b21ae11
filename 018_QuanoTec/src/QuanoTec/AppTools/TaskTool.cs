/*
 * Queues and runs background jobs stored as SysTask rows, and also exports, imports and deletes
 * app template packages. Each Add* method fills a SysTask with a numeric task type and packs its
 * inputs into generic columns (Code, Title, SubParams, Note, OwnerCode). ExecOne later reads those
 * same columns back, dispatching on type 9 (zip), 3 (data generation), 7 (document export) or 0
 * (platform deploy). TaskFinish then writes a final state and remark back to the row. Several
 * paths swap the global AppEnvironment.CurProject to the task's project for the duration of the
 * work and restore the previous one afterwards, so downstream calls that read the global see the
 * right project.
 */
using QuanoTec.Util.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Threading;
using QuanoTec.Framework.ADO;
using System.IO.Compression;
using System.IO;
using QuanoTec.Sys.DAL;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Core;
using ICSharpCode.SharpZipLib.Zip;
using QuanoTec.Framework.ETL;
using System.Runtime.ConstrainedExecution;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.GenCode;
using QuanoTec.Upgrade;
using QuanoTec.Util;
using System.Linq;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Service;
using System.Reflection.PortableExecutable;
using System.Net.NetworkInformation;
using App.Export;
using Core;
using Storage;
using DallaRen;

namespace QuanoTec.AppTools
{
    /// <summary>
    /// Holds no fields, so every call creates its own TaskApi, ProjectTool or service objects, and
    /// instances can be created freely. The only shared state it touches is AppEnvironment, mainly
    /// CurProject.
    /// </summary>
    public class TaskTool
    {

        #region 自定义任务

        /// <summary>
        /// Loads a task by id through TaskApi. It returns null both when no row exists and when the
        /// loaded model carries an id below 1, so callers only need a single null check.
        /// </summary>
        private SysTask geTask(int taskid)
        {
            TaskApi dal = new TaskApi();
            SysTask task = dal.GetModel(taskid.ToString());
            if (task == null)
            {
                return null; ;
            }
            if (task.getTaskId() < 1)
                return null;
            return task;
        }

        /// <summary>
        /// Runs one task end to end. It logs the start, dispatches on the task type, turns any
        /// exception into a failure, and writes the outcome with TaskFinish. A task type outside 9,
        /// 3, 7 and 0 runs no core method, leaves succ false, and is finished as failed with state
        /// 100.
        /// </summary>
        public bool ExecOne(
            SysTask task,
            StringBuilder sbMsg,
            DelLogWriter delLogWriter
            )
        {
            string preTaskTitle = task.GetName();

            delLogWriter(LogType.SystemInformation, "任务开始准备执行" + preTaskTitle, 5);
            int taskType = task.getTaskType();
            int state = task.getTaskState();
            // States 3 and 9 only add an extra log line here. Execution continues the same way for
            // every state.
            if (state == 3 || state == 9)
            {
                delLogWriter(LogType.SystemInformation, "执行任务" + task.GetResult()
                    + @"，请稍候...(等待后重试)" + preTaskTitle, 10);
            }
            // The initial 9 is overwritten on both branches below. The state actually stored is 9
            // after success and 100 after failure.
            int nextState = 9;
            bool succ = false;
            string erMsg = @"任务执行失败：";
            try
            {
                if (taskType == 9)
                {
                    succ = ExecOne_Download_Core(task, sbMsg, delLogWriter);
                }
                else if (taskType == 3)
                {
                    succ = ExecOne_GenData_Core(task, sbMsg, delLogWriter);
                }
                else if (taskType == 7)//生成文档
                {
                    succ = ExecOne_GenDoc_Core(task, sbMsg, delLogWriter);
                }
                else if(taskType == 0)
                {                 
                    succ = ExecOne_GenPlatform_Core(task, sbMsg, delLogWriter);
                }
            }
            catch (Exception ex)
            {
                succ = false;
                // The exception text is appended to the failure prefix, so the remark saved by
                // TaskFinish carries the reason. The stack trace goes only to the log writer.
                erMsg = erMsg + ":" + ex.Message;
                delLogWriter(LogType.SystemError, ex.Message, 15);
                delLogWriter(LogType.SystemError, ex.StackTrace, 15);
            }

            if (succ)
            {
                nextState = 9;
                sbMsg.Append(@"任务执行成功!");
            }
            else
            {
                nextState = 100;
                // sbMsg may already hold messages that the core method appended. TaskFinish stores
                // the whole accumulated text, not just this suffix.
                sbMsg.Append(erMsg);
            }
            //任务结束
            TaskFinish(task.getTaskId(), nextState, sbMsg.ToString());
            Thread.Sleep(60);
            delLogWriter(LogType.SystemInformation, "任务结束" + preTaskTitle, 100);

            // The boolean returned here does not carry the task outcome. Success or failure is
            // recorded in the task row through nextState.
            return true;
        }



        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sbMsg"></param>
        /// <param name="delLogWriter"></param>
        /// <returns></returns>
        private bool ExecOne_Download_Core(SysTask task, StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            // Reads the columns written by AddZipDownTask. Code is TrueStr when the source list
            // was non-empty, SubParams is the destination zip path, and OwnerCode is the '|'
            // joined list of source paths.
            bool isAdd = (task.GetCode() == YCBoolStr.TrueStr);//是否是新增
            string fileOutPath = task.getSubParams();//输出压缩包路径

            string fileNames = task.GetOwnerCode();//文件列表
            bool succ = false;
            FileInfo outFile = new FileInfo(fileOutPath);
            // An existing zip is removed first so the archive is rebuilt from scratch. Otherwise
            // the parent directory is created so the zip writer has somewhere to write.
            if (outFile.Exists)
            {
                outFile.Delete();
            }
            else
            {
                if (!outFile.Directory.Exists)
                {
                    outFile.Directory.Create();
                }
            }
            if (isAdd)
            {
                List<string> lstFiles = new List<string>();
                // The split reverses the string.Join('|') in AddZipDownTask. For example,
                // "C:\a|C:\b" becomes two entries, each passed to CreateZipFromPaths.
                lstFiles.AddRange(fileNames.Split('|'));
                File2Zips.CreateZipFromPaths(fileOutPath, lstFiles);
                succ = true;
            }
            else
            {
                // With the flag false, the raw OwnerCode string is handed to CreateZip2 as a
                // single path, and any messages go into sbMsg.
                File2Zips.CreateZip2(fileOutPath, fileNames, sbMsg);
                succ = true;
            }

            return succ;
        }

        /// <summary>
        /// 执行数据生成任务代码段
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sbMsg"></param>
        /// <param name="delLogWriter"></param>
        /// <returns></returns>
        private bool ExecOne_GenData_Core(SysTask task, StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            string newparentFullNameSpace = Null.NullString;
            string functionkey = Null.NullString;

            // Code must parse as a LoadGenDataType name. Otherwise the task fails before any
            // project lookup.
            if (!System.Enum.TryParse(task.GetCode(), out LoadGenDataType loadGenDataType))
            {
                sbMsg.Append("无法识别代码类型");
                return false;
            }

            ProjectTool projectTool = new ProjectTool();
            SysProject project = projectTool.GetProject(task.GetProjectId());
            if (project == null || project.getProjectId() < 1)
            {
                sbMsg.Append("项目不存在");
                return false;
            }
            // When AddGenTask was called with userId true, Note holds the caller's funkey. That
            // value is passed on here with userId fixed to true.
            string genfunkey = task.GetNote();

            // LoadByType is called again at run time to resolve the function key and namespace
            // through the ref arguments. A false result ends the task before the global project is
            // swapped.
            bool succ1 = LoadGenData.LoadByType(project, loadGenDataType,
                                   genfunkey,
                                   true,
                                   ref functionkey, ref newparentFullNameSpace, sbMsg);
            if (!succ1)
            {
                return false;
            }

            // From this point until the restore below, code that reads AppEnvironment.CurProject
            // works against the task's project instead of the interactive one.
            SysProject oldProject = AppEnvironment.CurProject;
            AppEnvironment.CurProject = project;

            // These two lists start empty. SaveCodeLanguageSet fills them for the project's
            // language path type before LoadData consumes them.
            List<GenCodeLanguageSet> codeLangList = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> codeUILangList = new List<GenCodeUILanguageSet>();
            LanguagePathType languagePathType = ProjectConfig.ReadLanguagePathType(project);
            LoadGenData.SaveCodeLanguageSet(codeLangList, codeUILangList, languagePathType, project);

            LoadGenData configTool = new LoadGenData();
            StringBuilder loadSbMsg = new StringBuilder();
            // Messages from LoadData go into a separate builder rather than sbMsg, so they do not
            // reach the task remark.
            configTool.LoadData(loadGenDataType,
                codeLangList, codeUILangList,
                genfunkey, delLogWriter, ref loadSbMsg);
            AppEnvironment.CurProject = oldProject;
            return true;
        }  

        /// <summary>
        /// 执行文档生成任务代码段
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sbMsg"></param>
        /// <param name="delLogWriter"></param>
        /// <returns></returns>
        private bool ExecOne_GenDoc_Core(SysTask task, StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            string paramOne = task.GetCode();
            // A Code that does not parse as a DocExportType fails the task, and the unparsed text
            // is appended to the message.
            if (!Enum.TryParse(paramOne, out DocExportType exportType))
            {
                sbMsg.Append("导出文档类型无法识别：" + paramOne.ToString());
                return false;
            }

            String FileTypeName = task.getSubParams();
            if (!Enum.TryParse(FileTypeName, out ExportFileType exportFileType))
            {
                sbMsg.Append("导出文档类型无法识别：" + FileTypeName.ToString());
                return false;
            }

            String strLanguagetype = task.GetTitle();
            LanguageType languageType = LanguageType.WinCSharp;
            // The result of this parse is not checked, so an unrecognised Title does not fail the
            // task.
            Enum.TryParse(strLanguagetype, out languageType);

            ProjectTool projectTool = new ProjectTool();
            SysProject project = projectTool.GetProject(task.GetProjectId());
            if (project == null || project.getProjectId() < 1)
            {
                sbMsg.Append("项目不存在");
                return false;
            }

            SysProject curProject = AppEnvironment.CurProject;
            // The output folder is built from AppEnvironment after the swap, and ExecGenDocCore
            // reads CurProject.Title. Both depend on this assignment happening first.
            AppEnvironment.CurProject = project;
            string outPath = Path.Combine(AppEnvironment.defaultExportDocsPath, AppEnvironment.CurProjectId.ToString());
            // Looks up the display text for the export type in the DocExportType pick list.
            // ExecGenDocCore uses it in the document title.
            string TypeText = PickListUtil.GetPickText(PickListUtil.DocExportType, exportType.ToString());
            DocExportConfig docExportConfig = new DocExportConfig();
            docExportConfig.ExportType = exportType;
            docExportConfig.ExportTypeText = TypeText;
            docExportConfig.FileType = exportFileType;
            docExportConfig.Languagelype = languageType;

            bool succ = ExecGenDocCore(docExportConfig, outPath, sbMsg);
            if (!succ)
            {
                sbMsg.Append("导出文档出现错误！");
                AppEnvironment.CurProject = curProject;
                return false;
            }

            // ExecGenDocCore sets ExportPath and ExportPathName on the config. The whole export
            // folder becomes the single source of a new zip task.
            List<string> parentlist = new List<string>();
            parentlist.Add(docExportConfig.ExportPath);

            // The zip is named after the export folder name and placed under the project's
            // sub-folder when ProjectIdString returns a non-empty value. For example, with a
            // sub-folder "p" and folder name "X", fileOutName becomes "p\X" plus the zip suffix.
            string fileOutName = docExportConfig.ExportPathName + Constants.zipSuffix;
            string projectStaticSubPath = AppEnvironment.ProjectIdString(project);
            if (!string.IsNullOrEmpty(projectStaticSubPath))
            {
                fileOutName = Path.Combine(projectStaticSubPath, fileOutName);
            }

            string fileOutFullName = Path.Combine(AppEnvironment.WwwrootFullPath(), fileOutName);
            // The web path joins DefaultIndexFile, the path separator constant and fileOutName
            // with backslashes turned into forward slashes. For example, "p\X.zip" becomes
            // "p/X.zip" at the end.
            string webfileFullName = AppEnvironment.DefaultIndexFile() + Constants.pathSep + fileOutName.Replace('\\', '/');
            // The document is not zipped here. A type 9 task is queued instead, and a later
            // ExecAll or ExecOne call builds the archive.
            AddZipDownTask(fileOutFullName, webfileFullName, parentlist, project.getProjectId(), sbMsg);
            AppEnvironment.CurProject = curProject;
            return true;
        }

        /// <summary>
        /// 生成接口文档任务
        /// </summary>
        /// <param name="docExportConfig"></param>
        /// <param name="defaultExportDocsPathText"></param>
        /// <param name="sbMsg"></param>
        /// <returns></returns>
        public bool ExecGenDocCore(
           DocExportConfig docExportConfig,
           string defaultExportDocsPathText,
           StringBuilder sbMsg)
        {
            docExportConfig.ExportDateTime = DateTime.Now;
            // The second-level timestamp keeps repeated exports in separate folders unless two run
            // within the same second.
            docExportConfig.ExportPathName = docExportConfig.ExportDateTime.ToString("yyyy年MM月dd日HH点mm分ss秒") + "-"
                    + docExportConfig.ExportType.ToString() + "-"
                    + docExportConfig.FileType.ToString();

            docExportConfig.ExportPath = Path.Combine(defaultExportDocsPathText, docExportConfig.ExportPathName);
            // Sets the image sub-folder name to "images" for the exporters.
            docExportConfig.ImagePathName = "images";

            StringBuilder sbr = new StringBuilder();
            LoadGenData demo = new LoadGenData();
            // GencontextAllDocs returns the document content as a ZmHash. Its own messages go into
            // sbr, which is not passed back to the caller.
            ZmHash hash = demo.GencontextAllDocs(AppEnvironment.CultureTag, docExportConfig, sbr);

            string title = AppEnvironment.CurProject.Title + "-" + docExportConfig.ExportTypeText;
            TaskTool taskTool = new TaskTool();
            // A new TaskTool is used to call ExportDoc. The output format is chosen from
            // docExportConfig.FileType.
            taskTool.ExportDoc(docExportConfig, hash, title);
            return true;
        }




        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sbMsg"></param>
        /// <returns></returns>
        public bool Delete(int id, StringBuilder sbMsg)
        {
            TaskApi dal = new TaskApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            dal.LoadOtherData(id.ToString(), msg);
            return true;
        }

        /// <summary>
        /// 安装卸载
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sbMsg"></param>
        /// <param name="delLogWriter"></param>
        /// <returns></returns>
        private bool ExecOne_GenPlatform_Core(SysTask task, StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            bool isAdd = (task.GetCode() == YCBoolStr.TrueStr);//是否是新增
            ProjectTool projectTool = new ProjectTool();
            SysProject project = projectTool.GetProject(task.GetProjectId());

            SoftInitTool SoftToolDemo = new SoftInitTool();

            // The deploy configuration is derived from the stored project record, not from the
            // other task columns.
            InitConfig valInitConfigData = SoftToolDemo.InitConfigFromProject(project);

            bool Succ = false;
            if (isAdd)
            {
                Succ = SoftToolDemo.Deploy(valInitConfigData, sbMsg, delLogWriter);
                if (Succ)
                {
                    projectTool.UpdateACV(project.ProjectId, 9);
                }
                else
                {
                    projectTool.UpdateACV(project.ProjectId, 100);
                }
            }
            else
            {
                Succ = SoftToolDemo.UnDeploy(valInitConfigData, sbMsg, delLogWriter);
                if (Succ)
                {
                    projectTool.UpdateACV(project.ProjectId, 0);
                }
                else
                {
                    projectTool.UpdateACV(project.ProjectId, 100);
                }
            }
            return Succ;
        }
        #endregion

        #region 执行任务和所有任务
        /// <summary>
        /// Runs every task returned by GetALLNeedExecTaskByOrder, in that order, against the same
        /// sbMsg. Each task's remark therefore includes text accumulated by earlier tasks in the
        /// batch. After the loop it runs the platform upgrade check.
        /// </summary>
        public bool ExecAll(StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            ZmHashList hashlist = GetALLNeedExecTaskByOrder();
            foreach (ZmHash hash in hashlist)
            {
                SysTask task = new SysTask();
                // The query returns generic hashes, so each one is mapped into a SysTask before it
                // is executed.
                task.FormHash(hash);
                delLogWriter(LogType.SystemInformation, "开始任务或读取下一个任务:" + task.getTaskId().ToString() + @",任务标题:" + task.GetName(), 5);

                bool succ = ExecOne(task, sbMsg, delLogWriter);
                if (succ)
                {
                    delLogWriter(LogType.SystemInformation, @"任务执行完毕:", 10);
                    // The pause is 10 ms after a true result and 1000 ms otherwise.
                    Thread.Sleep(10);
                }
                else
                {
                    delLogWriter(LogType.SystemInformation, @"任务执行失败", 15);
                    Thread.Sleep(1000);
                }
                delLogWriter(LogType.SystemInformation, "结束任务或读取下一个任务:" + task.getTaskId().ToString() + @",任务标题:" + task.GetName(), 20);

            }
            // The upgrade step runs after the whole batch, even when the task list was empty.
            TaskEndTempAction(sbMsg, delLogWriter, 20);
            return true;
        }

        /// <summary>
        /// 读取版本
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static string GetGlobalVersionCode(SysSetDatabase db)
        {
            IProvider pro = ProviderFactory.CreateProvider(db);
            // The filter keeps rows whose taskid has bit 1 set, excludes the admainTool app tool,
            // and excludes apps linked to navigation ids 9000 through 9099.
            object obj = pro.ExecScalar(@"select acode from sys_globalparm where taskid & 1=1 and apptool!='admainTool' and appid not in  (select appid from sys_navigation where id>=9000 and id<=9099)");
            if (obj != null)
            {
                return obj.ToString();
            }
            return null;
        }

        /// <summary>
        /// 数据库升级任务
        /// </summary>
        private void TaskEndTempAction(StringBuilder sbMsg, DelLogWriter delLogWriter, int percent)
        {
            if (AppEnvironment.CurSoftType == SoftType.Platform)
            {
                // The marker path is AppDomainPath, then startupDir, then the Constants.Upgraded
                // file name. Both a missing directory and a missing file skip the whole step.
                FileInfo fileup = new FileInfo(Path.Combine(AppEnvironment.AppDomainPath, AppEnvironment.startupDir, Constants.Upgraded));
                //不存在升级目录或升级标记就不执行
                if (!fileup.Directory.Exists)
                {
                    return;
                }
                if (!fileup.Exists)
                {
                    return;
                }
                delLogWriter(LogType.SystemInformation, @"开始执行平台升级任务", percent);
                foreach (SysProject project in AppEnvironment.ProjectList)
                {
                    // Only projects whose state is 9 are upgraded. All others are left untouched.
                    if (project.getProjectState() == 9)
                    {
                        try
                        {
                            // An empty or null version string skips the project.
                            // CheckIsNeedUpgradeByVersion then decides whether this version still
                            // needs the upgrade.
                            string globalversiondatabase = GetGlobalVersionCode(AppEnvironment.GetProjectPrimaryDB(project));

                            if (!string.IsNullOrEmpty(globalversiondatabase))
                            {
                                if (AppEnvironment.CheckIsNeedUpgradeByVersion(globalversiondatabase))
                                {

                                    UpgradeTool.UpgradeConfigDb(false, project, globalversiondatabase, sbMsg, delLogWriter);

                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            delLogWriter(LogType.SystemInformation, @"平台升级任务出错" + project.Title + @":" + ex.Message, percent);
                        }
                    }
                }
                // The marker is removed even if some projects failed, so a failed project is not
                // retried automatically on the next run.
                fileup.Delete();
                delLogWriter(LogType.SystemInformation, @"平台升级任务完成", percent);
            }
        }

        #endregion

        /// <summary>
        /// Returns tasks in the given state for all projects, sorted by acv in descending order.
        /// TaskFinish uses acv as the row key holding the task id.
        /// </summary>
        public ZmHashList GetALLTask(int taskState)
        {
            ZmSorter qfSorter = new ZmSorter();
            qfSorter.FieldName = SysTask.prop.acv.getname();
            qfSorter.SetDescending();
            return GetALLTask(taskState, 0, qfSorter);
        }

        /// <summary>
        /// Same as GetALLTask(taskState) but limited to one project. A projectId of 0 or less
        /// removes the project filter.
        /// </summary>
        public ZmHashList GetALLTaskByProjectId(int taskState, int projectId)
        {
            ZmSorter qfSorter = new ZmSorter();
            qfSorter.FieldName = SysTask.prop.acv.getname();
            qfSorter.SetDescending();
            return GetALLTask(taskState, projectId, qfSorter);
        }

        /// <summary>
        /// Delegates to SysTaskService.getSelectKeyValues with the same key.
        /// </summary>
        public ZmHash getSelectKeyValues(string key)
        {
            SysTaskService itemSerivce = new SysTaskService();
            return itemSerivce.getSelectKeyValues(key);
        }

        /// <summary>
        /// 获取所有的需要执行的任务，按顺序排序
        /// </summary>
        /// <param name="taskState">0获 取所有的，1获取执行完成 9获取全部未执行的 3获取执行中</param>
        /// <returns></returns>
        public ZmHashList GetALLTaskByOrder(int taskState)
        {
            ZmSorter qfSorter = new ZmSorter();
            qfSorter.FieldName = SysTask.prop.ads.getname();
            qfSorter.SetAscending();

            return GetALLTask(taskState, 0, qfSorter);
        }
        /// <summary>
        /// 获取所有的需要执行的任务，按顺序排序
        /// </summary>
        /// <returns></returns>
        public ZmHashList GetALLNeedExecTaskByOrder()
        {


            return GetALLTaskByOrder(0);
        }


        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="taskState">0获 取所有的，1获取执行完成 9获取全部未执行的 3获取执行中</param>
        /// <param name="project_id">0 不定义 1>0 按项目id查询</param>
        /// <param name="qfSorter"></param>
        /// <returns></returns>
        public ZmHashList GetALLTask(int taskState, int project_id, ZmSorter qfSorter)
        {
            TaskApi TaskDal = new TaskApi();
            ZmQueryConditionList qfConditions = new ZmQueryConditionList();

            //必须是本平台
            qfConditions.Add(SysTask.prop.anm.getname(), ZmQueryConditionList.opEQ, AppEnvironment.PlatformId, false);
            if (taskState >= 0 && taskState < 1000)
            {
                qfConditions.Add(SysTask.prop.aco.getname(), ZmQueryConditionList.opEQ, taskState, false);
            }
            if (project_id > 0)
            {
                qfConditions.Add(SysTask.prop.ape.getname(), ZmQueryConditionList.opEQ, project_id, false);
            }
            ZmPager qfPager = new ZmPager();
            // The pager is set to a page size of 100, so one call returns at most 100 tasks.
            // ExecAll processes at most that many per run.
            qfPager.PageSize = 100;//一次取100条
            ZmSorterList qfSorterList = new ZmSorterList();
            qfSorterList.Add(qfSorter);

            ZmHashList list = TaskDal.QueryList(qfConditions, qfPager, qfSorterList);
            return list;
        }

        /// <summary>
        /// 执行单个任务
        /// </summary>
        /// <param name="taskid"></param>
        /// <param name="sbMsg"></param>
        /// <param name="delLogWriter"></param>
        /// <returns></returns>
        public bool ExecOne(int taskid, StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            SysTask task = geTask(taskid);
            if (task == null)
            {
                delLogWriter(LogType.SystemInformation, @"任务不存在" + taskid.ToString(), 5);
                return false;
            }
            return ExecOne(task, sbMsg, delLogWriter);
        }

        //--------------导出文档

        public void ExportDoc(DocExportConfig docExportConfig, ZmHash docData, string title)
        {
            if (docExportConfig.FileType == ExportFileType.Json)
            {
                ExportJsonDoc(docExportConfig.ExportPath, title + @".json", docData);
                return;
            }
            if (docExportConfig.FileType == ExportFileType.Md)
            {
                MdDoc mdDoc = new MdDoc();
                mdDoc.Export(docExportConfig.ExportPath, title + @".md", docData);
                return;
            }
            WordUtil.WordInstence.Export(docExportConfig.ExportPath, title + @".docx", docData);
        }

        /// <summary>
        /// Creates the target folder when needed, then writes docData as UTF-8 JSON.
        /// File.WriteAllText replaces any existing file with the same name.
        /// </summary>
        public void ExportJsonDoc(string path, string name, ZmHash docData)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            FileInfo data_file = new FileInfo(Path.Combine(path, name));
            string data_file_path = data_file.FullName;
            if (!Directory.Exists(data_file_path))
            {
                data_file.Delete();
            }
            string json = JsonHelper.HashToJson(docData);
            File.WriteAllText(data_file_path, json, Encoding.UTF8);
        }
        //-----------打包部分
        public void AddZipDownTest()
        {
            StringBuilder sbrMsg = new StringBuilder();
            AddZipDownTaskAll(AppEnvironment.CurProjectId, sbrMsg);
            AddZipDownTaskSingleLanguage(LanguagePathType.WinPHP, AppEnvironment.CurProjectId, sbrMsg);
        }

        /// <summary>
        /// Queues a zip task for a single language folder of a project. The name takes the form
        /// "&lt;language&gt;实施版-&lt;timestamp&gt;.zip" and is placed under the project's sub-folder
        /// when ProjectIdString is non-empty.
        /// </summary>
        public bool AddZipDownTaskSingleLanguage(LanguagePathType languagePathType, int projId, StringBuilder sbrMsg)
        {
            SysProject project = AppEnvironment.FindProjectById(projId);
            if (project == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            List<string> srcFiles = new List<string>();
            srcFiles.Add(AppEnvironment.GetLanguageBasePathForProject(languagePathType, project));
            string fileOutName = languagePathType.ToString() + "实施版-" + DateTime.Now.ToString("yyyy年MM月dd日-HH点mm分ss秒") + ".zip";
            string projectStoreName = AppEnvironment.ProjectIdString(project);
            if (!string.IsNullOrEmpty(projectStoreName))
            {
                fileOutName = Path.Combine(projectStoreName, fileOutName);
            }

            string fileOutFullName = Path.Combine(AppEnvironment.WwwrootFullPath(), fileOutName);
            // Uses a literal "/" here, while ExecOne_GenDoc_Core uses Constants.pathSep. Both
            // build the web path by appending the slash-normalised relative name.
            string webfileFullName = AppEnvironment.DefaultIndexFile() + @"/" + fileOutName.Replace('\\', '/');

            return AddZipDownTask(fileOutFullName, webfileFullName, srcFiles, project.getProjectId(), sbrMsg);
        }

        /// <summary>
        /// Collects the language folders that the project's LanguagePathType includes, adds the
        /// business templates file, and queues one zip task for all of them.
        /// </summary>
        public bool AddZipDownTaskAll(int projId, StringBuilder sbrMsg)
        {
            SysProject project = AppEnvironment.FindProjectById(projId);
            if (project == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            List<string> srcFiles = new List<string>();
            // The project's language setting is treated as a bit set. Each AddTestLanguage call
            // below adds a folder only if its bit is present.
            LanguagePathType languagePathType = ProjectConfig.ReadLanguagePathType(project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.WinCSharp, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.WinJava, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.WinPHP, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.WeiXinApp, project);

            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.Weex, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.ReactNative, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.UniApp, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.WinVue, project);
            AddTestLanguage(srcFiles, languagePathType, LanguagePathType.MobiVue, project);

            // The business templates file is taken from the current project's static store path
            // (CurProjectStaticStoreParentPath), not from the project found by projId.
            string bizFile = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, Constants.businessTemplatesFileFullName);
            srcFiles.Add(bizFile);

            string fileOutName = "实施版包-" + DateTime.Now.ToString("yyyy年MM月dd日-HH点mm分ss秒") + ".zip";
            string projectStoreName = AppEnvironment.ProjectIdString(project);
            if (!string.IsNullOrEmpty(projectStoreName))
            {
                fileOutName = Path.Combine(projectStoreName, fileOutName);
            }
            string fileOutFullName = Path.Combine(AppEnvironment.WwwrootFullPath(), fileOutName);

            string webfileFullName = AppEnvironment.DefaultIndexFile() + @"/" + fileOutName.Replace('\\', '/');

            return AddZipDownTask(fileOutFullName, webfileFullName, srcFiles, project.getProjectId(), sbrMsg);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="levelPathType"></param>
        /// <param name="languagepath"></param>
        /// <param name="project"></param>
        private void AddTestLanguage(List<string> paths, LanguagePathType levelPathType, LanguagePathType languagepath, SysProject project)
        {
            // Uses a bitwise AND on LanguagePathType values. For example, if the project's value
            // combines WinCSharp and WinVue, only those two checks are non-zero and only those two
            // base paths are added.
            if ((levelPathType & languagepath) != 0)
            {
                paths.Add(AppEnvironment.GetLanguageBasePathForProject(languagepath, project));
            }
        }


        /// <summary>
        /// 任务对应的
        /// </summary>
        /// <param name="destFile"></param>
        /// <param name="webfile"></param>
        /// <param name="srcFiles"></param>
        /// <param name="projId"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public bool AddZipDownTask(string destFile, string webfile, List<string> srcFiles, int projId, StringBuilder sbrMsg)
        {
            string zipfile = Path.GetFileName(destFile);
            string type = "文件打包";
            SysProject project = AppEnvironment.FindProjectById(projId);
            if (project == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            string projectName = project.Name;
            TaskApi dal = new TaskApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            SysTask task = new SysTask();
            task.SetProjectId(project.ProjectId);
            task.setTaskType(9);
            task.SetName(type + @":" + zipfile + "-" + projectName);//任务标题
            // This flag decides the branch in ExecOne_Download_Core. With one or more sources the
            // list is split and zipped. With none, the else branch runs.
            task.SetCode(srcFiles.Count > 0 ? YCBoolStr.TrueStr : YCBoolStr.FalseStr);
            // Title stores the web path of the zip, and Note stores the bare file name.
            task.SetTitle(webfile);
            task.setSubParams(destFile);
            task.SetNote(zipfile);
            // Sources are joined with '|', so a source path that itself contains '|' would be
            // split into two entries at run time.
            task.SetOwnerCode(string.Join('|', srcFiles));

            FormTask(task);

            dal.Create(task, msg);
            return true;
        }

        /// <summary>
        /// 增加一个安装或卸载任务
        /// 因为 这要增加新的列所以使用增加一个的方式
        /// </summary>
        /// <param name="funkey"></param>
        /// <param name="useProjectId"></param>
        /// <param name="isInit"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public bool AddInitTask(string funkey, bool useProjectId, bool isInit, StringBuilder sbrMsg)
        {
            //传入值可能是project.id也可能是project.key
            //所以这里这要分两次查询
            string projectIdText = MyGlobal.DefaultString;
            string FullNameSpace = MyGlobal.DefaultString;
            string infoLog = isInit ? "安装" : "卸载";
            SysProject project = null;
            if (useProjectId)
            {
                // Convert.ToInt32 throws on text that is not numeric, so with useProjectId true
                // the caller must pass an integer string.
                project = AppEnvironment.FindProjectById(Convert.ToInt32(funkey));
            }
            else
            {
                project = AppEnvironment.FindProjectByName(funkey);
            }

            if (project == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            // projectIdText takes the form of the key that was not passed in, the name when funkey
            // was an id and the id otherwise. With the swaps below, SubParams ends up holding the
            // project name and Note the id text in both cases.
            projectIdText = useProjectId ? project.Name : project.ProjectId.ToString();
            FullNameSpace = project.Name;

            TaskApi dal = new TaskApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            SysTask task = new SysTask();
            task.SetProjectId(project.ProjectId);
            task.setTaskType(0);
            task.SetName(@"定义代码任务" + infoLog + @"-" + FullNameSpace);//任务标题
            task.SetCode(isInit ? YCBoolStr.TrueStr : YCBoolStr.FalseStr);
            // Title records which form funkey had (id or name) as a boolean string.
            task.SetTitle(useProjectId ? YCBoolStr.TrueStr : YCBoolStr.FalseStr);
            task.setSubParams(useProjectId ? projectIdText : funkey);
            task.SetNote(useProjectId ? funkey : projectIdText);
            task.SetOwnerCode(FullNameSpace);

            FormTask(task);

            dal.Create(task, msg);
            return true;
        }

        /// <summary>
        /// Sets the fields every new task shares: state 0 so that GetALLNeedExecTaskByOrder picks
        /// it up, priority 0, the current app id, the platform id as sort number, and both start
        /// and end times set to now. It must run before dal.Create so these values are persisted.
        /// </summary>
        private void FormTask(SysTask task)
        {
            task.setTaskState(0);
            task.SetOwnerName(MyGlobal.DefaultString);
            task.SetPriority(0);
            task.SetExtra(MyGlobal.DefaultString);
            task.SetAppId(AppEnvironment.CurAppId);
            task.SetSortNo(AppEnvironment.PlatformId);
            task.SetStartTime(System.DateTime.Now);
            task.SetEndTime(System.DateTime.Now);
        }

        /// <summary>
        /// 导出函数
        /// </summary>
        /// <param name="documentType"></param>
        /// <param name="fileType"></param>
        /// <param name="languageType"></param>
        /// <param name="projId"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal bool AddExportTask(
            DocExportType documentType,
            ExportFileType fileType,
            LanguageType languageType,
            int projId,
            StringBuilder sbrMsg)
        {
            string userIdText = MyGlobal.DefaultString;
            //===========前置检查===========
            if (AppEnvironment.FindProjectById(projId) == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            //===============================

            TaskApi dal = new TaskApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            SysTask task = new SysTask();
            task.SetProjectId(projId);
            task.setTaskType(7);
            task.SetName(@"定义代码任务" + documentType.ToString() + "-" + fileType.ToString() + "-文档");//任务标题
            task.SetCode(documentType.ToString());
            task.SetTitle(languageType.ToString());
            task.setSubParams(fileType.ToString());
            task.SetNote(MyGlobal.DefaultString);
            task.SetOwnerCode(userIdText);

            FormTask(task);

            dal.Create(task, msg);
            return true;
        }

        /// <summary>
        /// Resolves the function key and namespaces through LoadByType before queuing a type 3
        /// task, so unresolvable input fails immediately instead of at run time. Nothing is written
        /// when the lookup fails.
        /// </summary>
        public bool AddGenTask(LoadGenDataType genType, string funkey, bool userId, int projId, StringBuilder sbrMsg)
        {
            string FullNameSpaceText = MyGlobal.DefaultString;
            string newparentFullNameSpace = MyGlobal.DefaultString;
            //===========前置检查===========
            //传入值可能是project.id也可能是project.key
            SysProject project = AppEnvironment.FindProjectById(projId);

            if (project == null)
            {
                sbrMsg.Append(@"项目不存在");
                return false;
            }
            bool succ1 = LoadGenData.LoadByType(project, genType,
                                   funkey,
                                   userId,
                                   ref FullNameSpaceText, ref newparentFullNameSpace, sbrMsg);
            if (!succ1)
            {
                return false;
            }
            //===============================
            TaskApi dal = new TaskApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            SysTask task = new SysTask();
            task.SetProjectId(projId);
            task.setTaskType(3);
            task.SetName(@"定义代码任务" + genType.ToString() + "-" + FullNameSpaceText);//任务标题
            task.SetCode(genType.ToString());
            task.SetTitle(userId ? YCBoolStr.TrueStr : YCBoolStr.FalseStr);
            // Like AddInitTask, SubParams and Note swap with the flag. With userId true, Note
            // keeps funkey and SubParams the resolved parent namespace; with false, the two are
            // reversed.
            task.setSubParams(userId ? newparentFullNameSpace : funkey);
            task.SetNote(userId ? funkey : newparentFullNameSpace);
            task.SetOwnerCode(FullNameSpaceText);

            FormTask(task);

            dal.Create(task, msg);
            return true;
        }

        /// <summary>
        /// 结束任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="stateId"></param>
        /// <param name="taskRemark"></param>
        /// <returns></returns>
        private void TaskFinish(int taskId, int stateId, string taskRemark)
        {
            TaskApi dal = new TaskApi();
            ZmHash hash = new ZmHash();
            hash.Add(SysTask.prop.aco.getname(), stateId.ToString());
            if (taskRemark == null)
            {
                taskRemark = MyGlobal.DefaultString;
            }
            // Removes the line break, separator and Constants.dot2 sequences from the remark, so
            // the stored value is a single line of text.
            taskRemark = taskRemark.Replace(Constants.nextLineN, MyGlobal.DefaultString)
               .Replace(MyGlobal.DefaultSpliter, MyGlobal.DefaultString)
               .Replace(Constants.dot2, MyGlobal.DefaultString)
               .Replace(Constants.nextLineU, MyGlobal.DefaultString);

            // Any Constants.dot0 inside the remark is replaced with Constants.dot1 before the
            // remark is wrapped in dot0, so the wrapped text cannot contain the wrapping
            // character.
            taskRemark = taskRemark.Replace(Constants.dot0, Constants.dot1);
            hash.Add(SysTask.prop.ads.getname(), Constants.dot0 + taskRemark + Constants.dot0);
            // The finish time is formatted with Constants.DateTime_yMdhms and wrapped the same way
            // as the remark.
            hash.Add(SysTask.prop.adv.getname(), Constants.dot0 + System.DateTime.Now.ToString(Constants.DateTime_yMdhms) + Constants.dot0);
            ZmHash splitHash = new ZmHash();
            splitHash.Add(SysTask.prop.acv.getname(), taskId.ToString());
            dal.Save(hash, splitHash);
        }

        //=====================================apk部分
        public List<SysAppPackage> GetALLAppPackage(int taskState)
        {
            StringBuilder sbrMsg = new StringBuilder();
            SysAppPackageDal dal = new SysAppPackageDal();
            dal.SelectList(out List<SysAppPackage> list, ref sbrMsg);
            return list;
        }

        /// <summary>
        /// Exports every package with a log writer that appends "text||percent" lines to sbMsg. The
        /// combined result string stays local to the method.
        /// </summary>
        public static void TestExportAppPackageAll()
        {
            StringBuilder sbMsg = new StringBuilder();
            TaskTool toolDemo = new TaskTool();
            string zipfilePath = MyGlobal.DefaultString;

            List<SysAppPackage> list = toolDemo.GetALLAppPackage(0);

            DelLogWriter delLogWriter = (LogType logType, string text, int percent) =>
            {
                sbMsg.AppendLine(text + "||" + percent.ToString());

            };

            bool ret = toolDemo.ExportAppPackageAll(list, ref zipfilePath, sbMsg, delLogWriter);
            string resultMsg = sbMsg.ToString() + ret.ToString();
        }

        /// <summary>
        /// 导出所有的package
        /// </summary>
        /// <param name="allAppPackage"></param>
        /// <param name="zipfilePath"></param>
        /// <param name="sbrMsg"></param>
        /// <param name="dellogWriter"></param>
        /// <returns></returns>
        public bool ExportAppPackageAll(List<SysAppPackage> allAppPackage,
              ref string zipfilePath,
              StringBuilder sbrMsg,
              DelLogWriter dellogWriter)
        {
            foreach (var appPackage in allAppPackage)
            {
                ExportAppPackage(appPackage, ref zipfilePath, sbrMsg, dellogWriter);
            }
            return true;
        }

        /// <summary>
        /// 导出一个package到一个文件夹
        /// </summary>
        /// <param name="appPackage"></param>
        /// <param name="zipfilePath"></param>
        /// <param name="sbrMsg"></param>
        /// <param name="dellogWriter"></param>
        /// <returns></returns>
        public bool ExportAppPackage(SysAppPackage appPackage,
            ref string zipfilePath,
            StringBuilder sbrMsg,
            DelLogWriter dellogWriter)
        {
            dellogWriter(LogType.SystemInformation, "开始产生模板包", 5);
            string rootExportPath = AppEnvironment.appPackagesPath;
            // The base name joins the current project's FirstSpace, ProductSpace and Name with the
            // package name, then the package description if it is non-empty, then a second-level
            // timestamp.
            string appPackageBaseFileName = AppEnvironment.CurProject.FirstSpace + "-"
                + AppEnvironment.CurProject.ProductSpace + "-"
                + AppEnvironment.CurProject.Name + "-" + appPackage.Name;

            if (!string.IsNullOrEmpty(appPackage.Description))
            {
                appPackageBaseFileName += appPackage.Description;
            }
            appPackageBaseFileName += DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒");
            string allAppPackageTempPath = Path.Combine(rootExportPath, appPackageBaseFileName);
            // Any folder left with the same name is deleted recursively, so the template is built
            // in an empty directory.
            if (Directory.Exists(allAppPackageTempPath))
            {
                Directory.Delete(allAppPackageTempPath, true);
            }
            Directory.CreateDirectory(allAppPackageTempPath);
            // On conversion failure the method returns false before zipfilePath is assigned, so
            // the caller's value is unchanged.
            if (!GenTemplates.ConvertAppPackageToTemplate(sbrMsg, appPackage, allAppPackageTempPath, dellogWriter))
            {
                return false;
            }
            //先清理掉压缩文件
            zipfilePath = Path.Combine(rootExportPath, appPackageBaseFileName + Constants.zipSuffix);
            // Deletes an existing zip with the same name first, so CreateZip2 writes a fresh
            // archive.
            if (File.Exists(zipfilePath))
            {
                File.Delete(zipfilePath);
            }
            dellogWriter(LogType.SystemInformation, "开始产生模板包文件", 95);
            File2Zips.CreateZip2(zipfilePath, allAppPackageTempPath, sbrMsg);
            dellogWriter(LogType.SystemInformation, "开始产生模板包执行完毕", 100);

            return true;
        }

        /// <summary>
        /// 导入模板目录下所有模板包
        /// </summary>
        internal static void RunAllScripts()
        {
            StringBuilder sbMsg = new StringBuilder();
            TaskTool toolDemo = new TaskTool();

            DelLogWriter delLogWriter = (LogType logType, string text, int percent) =>
            {
                sbMsg.AppendLine(text + "||" + percent.ToString());

            };
            string templateZipFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.defaultApppackageAllPath);
            string[] files = Directory.GetFiles(templateZipFiles, FilterSet.zipFilter);

            bool ret = false;
            foreach (string file in files)
            {
                // Progress is passed as 5 for every package. ret keeps only the last file's
                // result.
                ret = toolDemo.ImportPackageFolder(file, sbMsg, delLogWriter, 5);//进度设置小一点，保留空间
                if (!ret)
                {
                    sbMsg.AppendLine("一个模板包解压报错，如果自己新建的，请检查!");

                }
            }

            delLogWriter(LogType.SystemInformation, "清理缓存", 90);
            SoftInitTool.RunTimeScript(null, sbMsg);

            delLogWriter(LogType.SystemInformation, "执行完成", 100);

            string resultMsg = sbMsg.ToString() + ret.ToString();
        }
        /// <summary>
        /// 只导入第一个模板包，不生成代码
        /// </summary>
        internal static void RunFirstScript()
        {
            StringBuilder sbMsg = new StringBuilder();
            TaskTool toolDemo = new TaskTool();

            DelLogWriter delLogWriter = (LogType logType, string text, int percent) =>
            {
                sbMsg.AppendLine(text + "||" + percent.ToString());

            };
            string templateZipFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.defaultApppackageAllPath);
            string[] files = Directory.GetFiles(templateZipFiles, FilterSet.zipFilter);

            bool ret = false;
            foreach (string file in files)
            {
                ret = toolDemo.ImportPackageFolder(file, sbMsg, delLogWriter, 5);//进度设置小一点，保留空间
                if (!ret)
                {
                    sbMsg.AppendLine("一个模板包解压报错，如果自己新建的，请检查!");
                }
                // The unconditional break ends the loop after the first file, whether or not that
                // import succeeded.
                break;
            }

            delLogWriter(LogType.SystemInformation, "清理缓存", 90);

            delLogWriter(LogType.SystemInformation, "执行完成", 100);

            string resultMsg = sbMsg.ToString() + ret.ToString();
        }


        /// <summary>
        /// 导入模板包
        /// </summary>
        /// <param name="zipfile"></param>
        /// <param name="sbrMsg"></param>
        /// <param name="dellogWriter"></param>
        /// <returns></returns>
        public bool ImportAppPackage(string zipfile,
           StringBuilder sbrMsg,
           DelLogWriter dellogWriter)
        {
            dellogWriter(LogType.SystemInformation, "开始读取模板包", 5);

            bool ret = ImportPackageFolder(zipfile, sbrMsg, dellogWriter, 5);

            if (!ret)
            {
                dellogWriter(LogType.SystemInformation, "读取模板包数据错误", 60);
                return false;
            }
            dellogWriter(LogType.SystemInformation, "清理缓存", 90);
            SoftInitTool.RunTimeScript(null, sbrMsg);

            dellogWriter(LogType.SystemInformation, "执行完成", 100);

            return ret;
        }

        /// <summary>
        /// 将一个模板包导入到数据库
        /// </summary>
        /// <param name="zipfile"></param>
        /// <param name="sbrMsg"></param>
        /// <param name="dellogWriter"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        internal bool ImportPackageFolder(string zipfile,
          StringBuilder sbrMsg,
          DelLogWriter dellogWriter,
          int percent)
        {
            FileInfo tempFileInfo = new FileInfo(zipfile);

            // A missing zip adds a message and returns false before any folder is created.
            if (!tempFileInfo.Exists)
            {
                sbrMsg.Append(@"模板包不存在！:" + zipfile);
                return false;
            }
            string rootApppackageAllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.defaultApppackageAllPath);

            string outPath = tempFileInfo.Name.Substring(0, tempFileInfo.Name.Length - tempFileInfo.Extension.Length);
            string fullTempFilePath = Path.Combine(rootApppackageAllPath, outPath);
            // Extraction only happens when the folder does not exist yet. An existing folder with
            // that name is imported as it is, without re-extracting the zip.
            if (!Directory.Exists(fullTempFilePath))
            {
                Directory.CreateDirectory(fullTempFilePath);

                File2Zips.ExtractZip(zipfile, fullTempFilePath, null);

            }

            PackageImporter generate = new PackageImporter();
            string cultureTag = AppEnvironment.CultureTag;
            // The import uses the current culture tag and the global AppEnvironment.CurGlobal, so
            // both must be set before calling.
            return generate.ImportPackage(cultureTag, fullTempFilePath, AppEnvironment.CurGlobal, sbrMsg, dellogWriter, percent);
        }

        /// <summary>
        /// Returns the package's HasNonDefaultItems flag and, as a side effect, appends the alias
        /// of every package that refers to this one. Aliases already in refAliasList are not added
        /// again, so repeated calls with the same list stay free of duplicates.
        /// </summary>
        public bool CheckAppPackageCanDelete(SysAppPackage appPackage, List<string> refAliasList)
        {
            bool canDelete = appPackage.HasNonDefaultItems;
            SysAppPackageService service = BasicInstance<SysAppPackageService>.Instance;

            var list = service.getRefDependencyPackage(appPackage.SerialNo);
            foreach (ZmHash hash in list)
            {
                // Each dependency row's alias is read from the SysModelItemAttProp.fna column.
                string aliasName = hash.GetStringValue(SysModelItemAttProp.fna.getname());
                if (!refAliasList.Contains(aliasName))
                {
                    refAliasList.Add(aliasName);
                }

            }

            return canDelete;
        }


        /// <summary>
        /// 删除模板包
        /// </summary>
        /// <param name="appPackage"></param>
        /// <param name="sbrMsg"></param>
        /// <param name="dellogWriter"></param>
        /// <returns></returns>
        public bool DeleteAppPackage(SysAppPackage appPackage, StringBuilder sbrMsg, DelLogWriter dellogWriter)
        {
            dellogWriter(LogType.SystemInformation, "删除检查", 5);
            string checkword = appPackage.SerialNo;
            SysAppPackageService service = BasicInstance<SysAppPackageService>.Instance;

            System.Data.DataTable dt = service.SelectBillDataTableByPackageNo(checkword);
            SysSetDatabase db = AppEnvironment.PRIMARY_DB;
            // ReadDataTable turns the rows into NameAliasTypeModel items, and GroupByType keys
            // them by type for the removal step.
            Dictionary<string, List<NameAliasTypeModel>> ret = NameAliasTypeModelUtil.GroupByType(NameAliasTypeModelUtil.ReadDataTable(dt));

            bool succ = GenTemplates.ExportAppPackage(sbrMsg, appPackage, db, ret, dellogWriter);

            dellogWriter(LogType.SystemInformation, "清理缓存", 90);
            SoftInitTool.RunTimeScript(null, sbrMsg);

            dellogWriter(LogType.SystemInformation, "执行完成", 100);

            return succ;
        }


        /// <summary>
        /// 检查未被调用的视图和表
        /// </summary>
        /// <returns></returns>
        public string GetUnSetAppPackageListString()
        {
            SysSetDatabase db = AppEnvironment.PRIMARY_DB;
            IProvider pro = ProviderFactory.CreateProvider(db);
            string sql = SqlScriptBuilder.BuildSequenceScript(db.DbType);
            // Tables[0] assumes the script returns at least one result table. The columns type,
            // name and alias are read from it by name below.
            DataTable dt = pro.ExecDataSet(sql).Tables[0];

            StringBuilder sbrResultMsg = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                string type = DbUtil.GetRowStringValue(dr, "type");
                string name = DbUtil.GetRowStringValue(dr, "name");
                string aliasName = DbUtil.GetRowStringValue(dr, "alias");
                sbrResultMsg.AppendLine(aliasName + ":" + name + "--" + type);
            }
            return sbrResultMsg.ToString();
        }
    }
}
