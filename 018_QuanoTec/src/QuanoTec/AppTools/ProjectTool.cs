/*
 * Manages the project records of the current platform through ProjectApi. It queries and counts
 * them, checks field values for duplicates, builds new projects from defaults or by copying an
 * existing one, saves them, and updates their state. A new project is prepared in a fixed order:
 * SetProjDefault fills in defaults, including a domain pair and one default role point; the caller
 * then restores its own name and title; BeforeSaveProj derives the configuration database settings
 * from that name; Create saves it. Every query is limited to AppEnvironment.PlatformId and sorted
 * newest first by creation time.
 */
using System;
using System.Text;
using System.IO;

using QuanoTec.Framework.CommonLibrary;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Core;
using Storage;

namespace QuanoTec.AppTools
{
    /// <summary>
    ///描 述：工程管理
    /// </summary>
    public class ProjectTool
    {
        /// <summary>
        /// 	检查工程数量
        /// </summary>
        public bool CheckProjectCount(bool isAdd)
        {
            // Compares the platform's project count, plus one when a project is about to be added,
            // with the limit for the current license level. For example, with a limit of 5 and 5
            // existing projects, isAdd=true gives 6 <= 5 and returns false, while isAdd=false
            // returns true.
            int maxProjectCount = AppEnvironment.GetMaxProjectByLevel(AppEnvironment.CurLicenseLevel);
            // -1 is outside the 0-999 state range checked in GetALLProject, so projects in every
            // state are counted.
            ZmHashList pl = GetALLProject(-1);
            return ((pl.Count) + (isAdd ? 1 : 0) <= maxProjectCount);
        }

        /// <summary>
        /// 	取得某个工程等级的项目列表
        /// </summary>
        public ZmHashList GetALLProject(int projectState)
        {
            ProjectApi projSrv = new ProjectApi();
            ZmQueryConditionList queryCondition = new ZmQueryConditionList();

            queryCondition.Add(SysProject.FIELD_PlatformId, ZmQueryConditionList.opEQ, AppEnvironment.PlatformId, false);
            // Only states from 0 to 999 add a state filter; a negative value such as -1, or any
            // value of 1000 or more, returns projects in all states.
            if ((projectState >= 0) && (projectState < 1000))
            {
                queryCondition.Add(SysProject.FIELD_ProjectState, ZmQueryConditionList.opEQ, projectState, false);
            }

            ZmPager pager = new ZmPager();
            // The three project queries in this class all use this page size of 100 and the
            // newest-first sort on creation time.
            pager.PageSize = 100;

            ZmSorter sorter = new ZmSorter();
            sorter.FieldName = SysProject.FIELD_CreateTime;
            sorter.SetDescending();
            ZmSorterList sorterList = new ZmSorterList();
            sorterList.Add(sorter);

            ZmHashList retList = projSrv.QueryList(queryCondition, pager, sorterList);
            return retList;
        }
        /// <summary>
        /// 	按名称取得项目列表
        /// </summary>
        public ZmHashList GetALLProjectByName(string projectName)
        {
            ProjectApi projSrv = new ProjectApi();
            ZmQueryConditionList queryCondition = new ZmQueryConditionList();

            queryCondition.Add(SysProject.FIELD_PlatformId, ZmQueryConditionList.opEQ, AppEnvironment.PlatformId, false);
            queryCondition.Add(SysProject.FIELD_Name, ZmQueryConditionList.opEQ, projectName, true);

            ZmPager pager = new ZmPager();
            pager.PageSize = 100;

            ZmSorter sorter = new ZmSorter();
            sorter.FieldName = SysProject.FIELD_CreateTime;
            sorter.SetDescending();
            ZmSorterList sorterList = new ZmSorterList();
            sorterList.Add(sorter);

            ZmHashList retList = projSrv.QueryList(queryCondition, pager, sorterList);
            return retList;
        }
        /// <summary>
        /// 	检查某个字段值（如工程名、标题）是否重复
        /// </summary>
        public bool CheckFieldValueSame(string fieldName, string fieldValue, bool isEdit, int projectId)
        {
            ProjectApi projSrv = new ProjectApi();
            ZmQueryConditionList queryCondition = new ZmQueryConditionList();

            queryCondition.Add(SysProject.FIELD_PlatformId, ZmQueryConditionList.opEQ, AppEnvironment.PlatformId, false);
            // The caller chooses the column to test, so any project field can be checked for
            // duplicates, always within the current platform.
            queryCondition.Add(fieldName, ZmQueryConditionList.opEQ, fieldValue, true);

            ZmPager pager = new ZmPager();
            pager.PageSize = 100;

            ZmSorter sorter = new ZmSorter();
            sorter.FieldName = SysProject.FIELD_CreateTime;
            sorter.SetDescending();
            ZmSorterList sorterList = new ZmSorterList();
            sorterList.Add(sorter);

            ZmHashList retList = projSrv.QueryList(queryCondition, pager, sorterList);
            if ((retList != null) && (retList.Count > 0))
            {
                foreach (ZmHash hash in retList)
                {
                    // When editing, a row whose Id equals projectId is the project itself and is
                    // skipped; any other match means the value is already used. For example,
                    // editing project 12 whose name matches only row 12 returns false, but a
                    // second row with the same name returns true.
                    if (isEdit && hash.GetIntValue(SysProject.FIELD_Id) == projectId) continue;
                    return true;
                }
            }
            return false;
        }
        public SysProject GetProject(int projectId)
        {
            // GetModel takes the id as a string.
            return new ProjectApi().GetModel(projectId.ToString());
        }

        public static void TestCopyCreateProject()
        {
            int sourcProjectId = 8072;
            String projName = "test";
            String projTitle = "测试";

            #region 启用没有字典和菜单的工程
            // Each assignment replaces the one before, so only the last id and name pair is used
            // for the copy.
            sourcProjectId = 6069; projName = "TestGenCsharp10";
            sourcProjectId = 6070; projName = "NPClause";
            #endregion

            ProjectTool pTool = new ProjectTool();
            SysProject src = pTool.GetProject(sourcProjectId);
            SysProject dstProj = pTool.CopyCreateProject(src, projName, projTitle);

            ZmReturnMsg msg = ZmReturnMsg.OkMsg();
            // Create reports its outcome through msg, which starts out as an OK message.
            pTool.Create(dstProj, msg);
            var err = dstProj.Name;
        }

        /// <summary>
        /// 	复制带库的工程
        /// </summary>
        public SysProject CopyCreateProject(SysProject srcProject, string projName, string dstProjTitle)
        {
            SysProject dstProj = new SysProject();

            ZmHash hash = new ZmHash();
            // Field values are moved by writing the source into a ZmHash and reading that hash
            // into the new object.
            srcProject.writeToData(hash);
            dstProj.readFormData(hash);

            // The copy gets its own name, title, main business database named after the project,
            // and configuration database named projName plus the CfgDbName suffix. It is also set
            // to design state and given a new domain pair.
            dstProj.Name = projName;
            dstProj.Title = dstProjTitle;
            dstProj.MainBusDbName = projName;
            dstProj.CfgDbName = projName + ConstString.CfgDbName;
            dstProj.setProjectState(EN_ProjectState.ezPsDesign.GetHashCode());
            SetDomainPair(dstProj);
            return dstProj;
        }

        
        /// <summary>
        /// 	单个执行
        /// </summary>
        public bool ExecOne(SysProject project, System.Text.StringBuilder sbMsg, DelLogWriter delLogWriter)
        {
            return true;
        }

        /// <summary>
        /// 	删除某个项目（带库）
        /// </summary>
        public bool Delete(int id, System.Text.StringBuilder sbMsg)
        {
            ProjectApi projSrv = new ProjectApi();
            ZmReturnMsg msg = new ZmReturnMsg();
            projSrv.LoadOtherData(id.ToString(), msg);
            return true;
        }
        /// <summary>
        /// 	批量添加工程
        /// </summary>
        public bool AddGenProject(string Name, string Title, DatabaseType MainBusDbType, string MainBusConnStr, StringBuilder sbrMsg)
        {
            ProjectApi srv = new ProjectApi();
            ZmReturnMsg ReturnMsg = new ZmReturnMsg();
            SysProject project = new SysProject()
            {
                Name = Name,
                Title = Title,
                MainBusDbType = MainBusDbType
            };
            // SetProjDefault overwrites Name and Title, so they are set again before
            // BeforeSaveProj derives the config database names from proj.Name.
            SetProjDefault(project);
            project.Name = Name;
            project.Title = Title;
            BeforeSaveProj(project, true);

            srv.Create(project, ReturnMsg);
            return true;
        }

        public void BeforeSaveProj(SysProject proj, bool isInsert)
        {
            // For both database types the configuration database name is the project name plus the
            // CfgDbName suffix, so proj.Name must already hold its final value when this runs.
            string CfgDbName1 = proj.Name + ConstString.CfgDbName;
            if (AppEnvironment.DefaultCfgDbType == DatabaseType.SQLite)
            {//默认SQLite
                // For a SQLite default, path type 1 is set and the data source is only the file
                // name, CfgDbName1 plus the database file extension; the port is 0.
                proj.CfgDbPathType = 1;
                if (proj.CfgDbPathType == 1)
                {
                    proj.CfgDataSource = CfgDbName1 + ConstString.DbFileExtension;
                }
                else
                {
                    string Dir = AppEnvironment.DefaultCfgDataSource;
                    if (string.IsNullOrEmpty(Dir))
                    {
                        Dir = Path.Combine(AppEnvironment.ProjectPath, proj.FirstSpace, proj.ProductSpace, proj.Name);
                    }
                    proj.CfgDataSource = Path.Combine(Dir, CfgDbName1 + ConstString.DbFileExtension);
                }
                proj.CfgDbType = AppEnvironment.DefaultCfgDbType;
                proj.CfgUserName = AppEnvironment.DefaultCfgUserName;
                proj.CfgUserPwd = AppEnvironment.DefaultCfgUserPwd;
                proj.CfgDbName = CfgDbName1;
                proj.CfgDbPort = 0;
            }
            else
            {
                // For any other database type, the data source, credentials and type come straight
                // from the application defaults, and the path type and port are both 0.
                proj.CfgDataSource = AppEnvironment.DefaultCfgDataSource;
                proj.CfgDbType = AppEnvironment.DefaultCfgDbType;
                proj.CfgUserName = AppEnvironment.DefaultCfgUserName;
                proj.CfgUserPwd = AppEnvironment.DefaultCfgUserPwd;
                proj.CfgDbName = CfgDbName1;
                proj.CfgDbPort = 0;
                proj.CfgDbPathType = 0;

            }
        }

        /// <summary>
        /// 	创建工程时设置一些默认值
        /// </summary>
        public void SetProjDefault(SysProject task)
        {
            // A new project starts in design state with the current app and platform ids, and its
            // creation and modification times are set to now.
            task.setProjectState(EN_ProjectState.ezPsDesign.GetHashCode());
            task.setAppId(AppEnvironment.CurAppId);
            task.setPlatformId(AppEnvironment.PlatformId);
            task.setCreateTime(DateTime.Now);
            task.setModifyTime(DateTime.Now);
            task.setIsCustomDb(0);

            task.FirstSpace = ConstString.DefaultFirstSpace;
            task.DefaultAppCodeName = ClientCallServer.AppCode;
            task.DefaultCategoryCodeName = ClientCallServer.CategoryCode;
            task.DefaultOpPackageName = ConstString.OpPackageName;

            task.setAppId(AppEnvironment.CurAppId);
            task.setProductSpace(AppEnvironment.MainSpaceName);
            // Later setters override earlier ones, so IsCustomDb ends as 1 and the name and title
            // end as these fixed defaults. Callers that want their own name and title must set
            // them after this call, as AddGenProject does.
            task.setName("MyProj");
            task.setRemark(AppEnvironment.AppName);
            task.setTitle("我的测试工程");
            task.setIsCustomDb(1);

            task.KeyType = 0;
            task.ModeType = 1;
            task.UserAccount = AppEnvironment.DefaultTemplateName();
            task.UserPassword = AppEnvironment.DefaultTemplateFolder();
            task.KeyNameType = 0;
            task.KeyName = RegSoftInfo.File_key_default;
            SetDomainPair(task);

            // Each call adds one role point, filled in by SetDefaultRolePoint, to the project's
            // role point collection.
            SysRolePoint rolePoint = new SysRolePoint();
            SetDefaultRolePoint(rolePoint);
            task.SysRolepoint.Add(rolePoint);
        }

        /// <summary>
        /// 	设置设计端和运行的域名
        /// </summary>
        private void SetDomainPair(SysProject dstProj)
        {
            // The design and run domains are always consecutive numbers, with the even one used
            // for design. An even draw becomes the design number and the next number the run
            // number; an odd draw becomes the run number and the number before it the design
            // number. For example, 6001 gives design "zmde0006000" and run "zmde0006001", and 6000
            // gives the same pair.
            int r1 = RandomGenerator.NextRandom(5000, 9000);
            if (r1 % 2 == 0)
            {
                dstProj.setDomainDesign("zmde000" + r1.ToString());
                dstProj.setDomainRun("zmde000" + (r1 + 1).ToString());
            }
            else
            {
                dstProj.setDomainDesign("zmde000" + (r1 - 1).ToString());
                dstProj.setDomainRun("zmde000" + r1.ToString());
            }
        }

        /// <summary>
        /// 	设置默认权限节点
        /// </summary>
        public void SetDefaultRolePoint(SysRolePoint rolePoint)
        {
            // Level, generation and function type each store both the numeric value and the enum
            // member's name, so each _text field holds the name that matches its number.
            rolePoint.setName(AppEnvironment.AppStationId);
            rolePoint.setLevelType(EN_RolepointLevelType.QXJBQLJD.GetHashCode());
            rolePoint.setLevelType_text(EN_RolepointLevelType.QXJBQLJD.ToString());
            rolePoint.setNote(AppEnvironment.AppName);
            rolePoint.setGenType(((int)EN_RolepointGenType.ysd));
            rolePoint.setGenType_text(EN_RolepointGenType.ysd.ToString());
            rolePoint.setFunType(((int)EN_RolepointFunType.QXJDGNDLX_CX));
            rolePoint.setFunType_text(EN_RolepointFunType.QXJDGNDLX_CX.ToString());
            rolePoint.setTitle(AppEnvironment.AppStationName);
            rolePoint.setAppKey(AppEnvironment.AppName);
        }

        public void UpdateACV(int projectId, int projectState)
        {

            // Sets one project's state and resets its CreateTime to now, matching the row by Id.
            ProjectApi projSrv = new ProjectApi();
            ZmHash UpdateInfo = new ZmHash();
            UpdateInfo.Add(SysProject.FIELD_ProjectState, projectState.ToString());
            // The time is formatted for MySQL and wrapped in SqlQuote, so Save receives it as a
            // quoted SQL literal.
            UpdateInfo.Add(SysProject.FIELD_CreateTime, ConstString.SqlQuote + DateTime.Now.ToString(DateUtil.DateTimeToString_Mysql) + ConstString.SqlQuote);

            ZmHash hashWhere = new ZmHash();
            hashWhere.Add(SysProject.FIELD_Id, projectId.ToString());
            projSrv.Save(UpdateInfo, hashWhere);
        }


        /// <summary>
        /// 修改工程后，发送信息到微服务平台，更新对应进程信息
        /// </summary>
        public void Modify(SysProject sProject, ZmReturnMsg msg)
        {
            ProjectApi projSrv = new ProjectApi();
            projSrv.Update(sProject, msg);
        }


        public void Create(SysProject sProject, ZmReturnMsg msg)
        {
            ProjectApi projSrv = new ProjectApi();
            projSrv.Create(sProject, msg);
        }
        /// <summary>
        /// 返回form
        /// </summary>
        public static ZmHash GetLicense(string sessionId, string userAccount, string userPassword, string userVerify, string macList)
        {
            // Through its ApiServiceBase base type, ProjectApi is pointed at the service address
            // from GetApiUrl before CreateProject sends the session, login and MAC details; the
            // hash it returns is handed back to the caller unchanged.
            ProjectApi projSrv = new ProjectApi();
            ((ApiServiceBase<SysProject, SysProjectService>)projSrv).ModelToJson(GetApiUrl());
            return projSrv.CreateProject(sessionId, userAccount, userPassword, userVerify, macList);
        }

        /// <summary>
        /// 返回form
        /// </summary>
        public static ZmHash GetVerifyCode()
        {
            // Uses the same setup as GetLicense, then returns the result of GetAll.
            ProjectApi projSrv = new ProjectApi();
            ((ApiServiceBase<SysProject, SysProjectService>)projSrv).ModelToJson(GetApiUrl());
            return projSrv.GetAll();
        }

        private static string GetApiUrl()
        {
            if (AppEnvironment.IsDebug)
            {
                return "https://tm-test.toolhost.example";
            }
            return "https://tm-test.toolhost.example";
        }
    }
}
