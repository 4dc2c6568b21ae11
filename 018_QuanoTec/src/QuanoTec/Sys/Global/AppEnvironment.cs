/*
 * Holds process-wide settings and context for the platform: the current project, its global
 * record, the license, database connection settings and the filesystem paths built from them. A
 * request is tied to a project through SetCurProjectByDomain, which looks up the host in a domain
 * map built lazily from the project list. After that, CurProject, CurGlobal and the path and
 * database properties that read them can be used. In multi-project mode the current project and
 * global record are kept as per-request items through HttpContextStatic; otherwise they live in
 * static fields. The project list and the domain map share projectLock and are reloaded together
 * when a host is not found. Connection strings come from BuildConnStr and become providers through
 * GetCurDbByDb, while code-generation paths are composed from per-language base paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using App.Export;
using DataAccess2;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Resources;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// Static, so every member is shared by the whole process; members that read CurProject,
    /// CurGlobal or LocalConfig need those to be set first, or they throw.
    /// </summary>
    public static class AppEnvironment
    {
        /// <summary>
        /// 包.目录
        /// </summary>
        public static string curProjectNameSpace { get { return CurGlobal.NamePackageDot; } }

        /// <summary>
        /// Same folder name that WwwrootPath and the WinVue and MobiVue branches of
        /// BuildGenCodePath write as a literal.
        /// </summary>
        public const string WwwrootFolder = "wwwroot";

        public static bool UseMergeLink
        {
            // True exactly when IsDebug is false, so debug runs never use merged links.
            get { return !IsDebug; }
        }

        public static bool IsSaveInitConfig
        {
            // Both flags must be true; with IsDebug false, IsSaveInitConfigInner has no effect.
            get { return IsDebug && IsSaveInitConfigInner; }
        }

        #region 授权相关

        public const string PcLoadingGif = "pc_loading.gif";
        public const string AppFaviconIcon = "app_favicon.ico";
        public const string SmallPngIcon = "small_png_icon.png";

        /// <summary>
        /// 启动器平台数据库根库
        /// </summary>
        public static QuanoTec.Sys.Model.SysSetDatabase PRIMARY_DB
        {
            // Built again on every read from the current project's Cfg* fields through
            // ProjectPrimaryDB, so it throws when no project is set, and edits to a returned
            // object are not seen by the next read.
            get { return ProjectPrimaryDB(); }
            set { _curPRIMARY_DB = value; }
        }

        private static QuanoTec.Sys.Model.SysSetDatabase _curPRIMARY_DB;

        /// <summary>
        /// 项目的数据库配置信息，保存在平台数据库中
        /// </summary>
        public static QuanoTec.Sys.Model.SysSetDatabase ProjectDb
        {
            // Plain storage with no default; LoadProjectList builds a provider from it, so it must
            // be assigned before ProjectList or ProjectsByDomain is first read.
            get { return _projectDB; }
            set { _projectDB = value; }
        }

        private static QuanoTec.Sys.Model.SysSetDatabase _projectDB;

        /// <summary>
        /// 主营库
        /// </summary>
        public static QuanoTec.Sys.Model.SysSetDatabase MainBusinessDb
        {
            get
            {
                // Reads CurProject once, so in multi-project mode the request item is looked up
                // only one time.
                QuanoTec.Sys.Model.SysProject proj = CurProject;
                if (proj != null)
                {
                    return MainBusinessDbOf(proj);
                }
                else
                {
                    // Reached when neither the request item nor the static field holds a project.
                    throw new Exception("当前项目上下文不存在，请检查");
                }

            }
        }

        /// <summary>
        /// Copies the project's MainBus* fields into a new enabled SysSetDatabase; Name and Remark
        /// both take the database name, and the path type goes through SetExtraOrder instead of a
        /// plain field.
        /// </summary>
        internal static QuanoTec.Sys.Model.SysSetDatabase MainBusinessDbOf(QuanoTec.Sys.Model.SysProject proj)
        {
            var db = new QuanoTec.Sys.Model.SysSetDatabase();

            db.DbType = proj.MainBusDbType;
            db.DbDataSource = proj.MainBusDataSource;
            db.DbUserName = proj.MainBusUserName;
            db.DbUserPwd = proj.MainBusUserPwd;

            db.DbDbName = proj.MainBusDbName;

            db.SetExtraOrder(proj.MainBusDbPathType);

            db.DbPort = proj.MainBusDbPort;
            db.Name = proj.MainBusDbName;

            db.Remark = db.Name;
            db.IsEnabled = true;
            return db;
        }

        /// <summary>
        /// Provider for the current project's main business database; throws through MainBusinessDb
        /// when no project is set.
        /// </summary>
        public static BaseProvider GetCurBusinessDb()
        {
            return GetCurDbByDb(MainBusinessDb);
        }

        /// <summary>
        /// Picks the provider class from DbType: SQLite and MySql are matched explicitly, and any
        /// other type, SqlServer included, falls back to MSSqlProvider; each is given the
        /// database's ConnStr.
        /// </summary>
        public static BaseProvider GetCurDbByDb(SysSetDatabase database)
        {
            if (database.DbType == DatabaseType.SQLite)
                return new SQLiteProvider(database.ConnStr);
            if (database.DbType == DatabaseType.MySql)
                return new MySqlProvider(database.ConnStr);
            return new MSSqlProvider(database.ConnStr);
        }

        /// <summary>
        /// Same type-to-provider mapping as the overload above, for callers that hold only a type
        /// and a ready connection string.
        /// </summary>
        public static BaseProvider GetCurDbByDb(DatabaseType dbType, string connStr)
        {
            if (dbType == DatabaseType.SQLite)
                return new SQLiteProvider(connStr);
            if (dbType == DatabaseType.MySql)
                return new MySqlProvider(connStr);
            return new MSSqlProvider(connStr);
        }

        /// <summary>
        /// 当前的类型  
        /// </summary>
        public static SoftType CurSoftType { get; set; }

        /// <summary>
        /// Decides whether RootPath comes from the web content root or from ResolveAppRoot.
        /// </summary>
        public static bool IsWeb { get; set; }
        /// <summary>
        /// 支持多项目切换（启动器、浏览器调试工具等可以支持）
        /// </summary>
        public static bool IsMutiProject { get; set; }

        public static bool IsProjectApi { get; set; }

        public const string NetVersion = "net8.0";

        #endregion

        #region 默认配置数据
        private static string _tempString = null;

        public static string tempString
        {
            get { return _tempString; }
            internal set { _tempString = value; }
        }

        /// <summary>
        /// Decides from the request path alone; the host value that is read is not used in the
        /// test.
        /// </summary>
        public static bool IsGlobalPage(ZmActiveRequest Request)
        {
            Request.getHostValue();

            // Comparison is on the lowercased path: "/Shop/Index" gives true, "/shop/index.html"
            // gives false, and "/Edit/5" gives true through the next test.
            if (Request.getRequestPath().ToLower().EndsWith("/index")) return true;
            if (Request.getRequestPath().ToLower().StartsWith("/edit/")) return true;
            return false;
        }

        /// <summary>
        /// 是否是ajax请求
        /// </summary>
        /// <param name="isAjax"></param>
        /// <returns></returns>
        public static bool IsAjaxPage(string isAjax, string path)
        {
            // One marker value forces false even when the path below would match, so the caller
            // can opt out of ajax handling.
            if (isAjax != null && isAjax.ToString() == ResourceKeys.akfy())
                return false;
            // The other marker value marks the request as ajax whatever its path is.
            bool a = isAjax != null && isAjax.ToString() == ResourceKeys.akfx();
            string lp = path.ToLower();
            // Path-based test, case-insensitive through lp: for example "/api/report.ashx" with
            // isAjax null gives true, and so does any path containing "~noview=1".
            bool b = lp.EndsWith(".acv") || lp.Contains("~noview=1") || lp.EndsWith(".ashx")
                || lp.Contains("/zm_queue/") || lp.EndsWith(ResourceKeys.aqxn()) || lp.EndsWith(ResourceKeys.aqxo());
            return a || b;
        }

        /// <summary>
        /// Sets CurProject from the request host and returns true on a match; on false, CurProject
        /// keeps whatever it held before.
        /// </summary>
        public static bool SetCurProjectByDomain(ZmActiveRequest Request)
        {
            // The host is lowercased because the domain map keys are stored lowercased by
            // BuildDomainMap.
            string _url = Request.getHostValue();
            _url = _url.ToLower();
            // A request made through the machine's LAN address is mapped to "localhost", so
            // projects registered under localhost are found from other machines too. CurLocalIp
            // must not be null here.
            if (_url.Contains(CurLocalIp))
            {
                _url = _url.Replace(CurLocalIp, "localhost");  //转成本机的进行判定
            }
            // IsPortStrippingEnabled returns false, so the port stays part of the key and must
            // match the stored domain exactly.
            if (IsPortStrippingEnabled())
            {
                _url = StripPort(_url);
            }
            //当前域名项目，有的话直接激活
            if (ProjectsByDomain().ContainsKey(_url))
            {
                // Setting CurProject also clears CurGlobal, so the next read loads the global
                // record again.
                CurProject = ProjectsByDomain()[_url];
                return true;
            }
            //如果本次请求中刚添加了项目，则此处域名请求可以查找到
            ReloadProjectsAndDomains();
            // Second lookup after reloading both the list and the map under projectLock, for
            // projects added since the map was built.
            if (ProjectsByDomain().ContainsKey(_url))
            {
                CurProject = ProjectsByDomain()[_url];
                return true;
            }

            return false;
        }

        #endregion

        #region 参数包装

        /// <summary>
        /// Both caches are guarded by projectLock; _projectsByDomain is derived from _projectList
        /// and is only in step with it when rebuilt by ReloadProjectsAndDomains.
        /// </summary>
        private static List<SysProject> _projectList;

        private static Dictionary<string, SysProject> _projectsByDomain;

        public static List<SysProject> ProjectList
        {
            get
            {
                // Double-checked lock: the first test avoids locking on every read, and the second
                // stops two threads that both saw null from loading twice.
                if (_projectList == null)
                {
                    lock (projectLock)
                    {
                        if (_projectList == null)
                        {
                            _projectList = LoadProjectList();
                        }
                    }
                }

                return _projectList;
            }
        }

        /// <summary>
        /// Replaces only the list; the domain map keeps the entries built from the previous list,
        /// and ReloadProjectsAndDomains rebuilds both.
        /// </summary>
        internal static void ReloadProjectList()
        {
            lock (projectLock)
            {
                _projectList = LoadProjectList();
            }
        }

        internal static void ReloadProjectsAndDomains()
        {
            lock (projectLock)
            {
                // Loads the list and builds the map inside the same lock, so a thread taking the
                // lock never sees a new list paired with the old map.
                _projectList = LoadProjectList();
                _projectsByDomain = BuildDomainMap(_projectList);
            }
        }

        /// <summary>
        /// Asks ProjectApi for the projects of PlatformId, passes the rows through the ProjectDb
        /// provider's HashListToEntityName, and builds one SysProject per row with FormHash. An
        /// empty result gives an empty list, never null.
        /// </summary>
        internal static List<SysProject> LoadProjectList()
        {
            List<SysProject> list = new List<SysProject>();
            ProjectApi api = new ProjectApi();
            ZmHashList hashList = api.ModelToJson(PlatformId);
            // ProjectDb must be set before this point, because the provider is created from its
            // type and ConnStr.
            GetCurDbByDb(ProjectDb).HashListToEntityName(hashList);
            foreach (ZmHash hash in hashList)
            {
                SysProject proj = new SysProject();
                proj.FormHash(hash);
                list.Add(proj);
            }
            return list;
        }

        /// <summary>
        /// Parses the given connection string and compares type, data source, catalog, user and
        /// password with the cached MainBus* fields of the current project. Each difference updates
        /// the cached project and adds a column value; one save is made only if something differed.
        /// Returns true in every path that does not throw; CurProject must be set and its id must
        /// be in ProjectList.
        /// </summary>
        internal static bool SyncMainBusDb(SysSetDatabase database)
        {
            // The builder splits ConnStr according to the database type, so the same field names
            // work for each supported engine.
            PhysicalConnectionStringBuilder builder = new PhysicalConnectionStringBuilder(database.DbType, database.ConnStr);
            SysProject proj = FindProjectById(CurProject.ProjectId);
            ZmHash values = new ZmHash();
            if (proj.MainBusDbType != database.DbType)
            {
                proj.MainBusDbType = database.DbType;
                // The type is stored as its integer value in text, while the string columns below
                // are wrapped between two ResourceKeys pieces.
                values.Add(ResourceKeys.aqvj(), ((int)database.DbType).ToString());
            }
            if (proj.MainBusDataSource != builder.DataSource)
            {
                proj.MainBusDataSource = builder.DataSource;
                values.Add(ResourceKeys.aqvk(), ResourceKeys.aiyr() + builder.DataSource + ResourceKeys.akhb());
            }
            if (proj.MainBusDbName != builder.InitialCatalog)
            {
                proj.MainBusDbName = builder.InitialCatalog;
                values.Add(ResourceKeys.aqvl(), ResourceKeys.aiyr() + builder.InitialCatalog + ResourceKeys.akhb());
            }
            if (proj.MainBusUserName != builder.UserID)
            {
                proj.MainBusUserName = builder.UserID;
                values.Add(ResourceKeys.aqvm(), ResourceKeys.aiyr() + builder.UserID + ResourceKeys.akhb());
            }
            if (proj.MainBusUserPwd != builder.Password)
            {
                proj.MainBusUserPwd = builder.Password;
                values.Add(ResourceKeys.aqvn(), ResourceKeys.aiyr() + builder.Password + ResourceKeys.akhb());
            }
            // For example, when only the password differs, values holds one entry and a single
            // column is saved; when nothing differs no save is made.
            if (values.Count > 0)
            {
                ProjectApi api = new ProjectApi();
                ZmHash where = new ZmHash();
                where.Add(ResourceKeys.aniz(), proj.ProjectId);
                // The where clause limits the update to this project's row by its id.
                api.Save(values, where);
            }
            return true;
        }

        /// <summary>
        /// Builds a provider from the database settings for each call and returns what ExecNonQuery
        /// returns.
        /// </summary>
        private static int ExecuteNonQuery(SysSetDatabase database, string sql)
        {
            return ProviderFactory.CreateProvider(database).ExecNonQuery(sql);
        }

        /// <summary>
        /// Copies each returned Hashtable row into a new ZmHash, keeping row order; no rows give an
        /// empty list.
        /// </summary>
        internal static ZmHashList QueryHashList(SysSetDatabase database, string sql)
        {
            ZmHashList list = new ZmHashList();
            foreach (Hashtable row in ProviderFactory.CreateProvider(database).ExecHashtableList(sql, false))
            {
                ZmHash hash = new ZmHash();
                hash.FromHashtable(row);
                list.Add(hash);
            }
            return list;
        }

        /// <summary>
        /// Linear search over ProjectList, which loads the list on first use; returns the first
        /// project with that id, or null.
        /// </summary>
        public static SysProject FindProjectById(int projId)
        {
            foreach (SysProject proj in ProjectList)
            {
                if (proj.ProjectId == projId)
                {
                    return proj;
                }
            }

            return null;
        }

        /// <summary>
        /// Exact, case-sensitive name match; the first match wins and null means none.
        /// </summary>
        internal static SysProject FindProjectByName(string name)
        {
            foreach (SysProject proj in ProjectList)
            {
                if (proj.Name == name)
                {
                    return proj;
                }
            }

            return null;
        }

        /// <summary>
        /// Reverse of the localhost mapping used in lookups: when the request arrived through
        /// CurLocalIp and the url mentions localhost, every "localhost" in it is replaced by
        /// CurLocalIp so links stay reachable from that machine.
        /// </summary>
        internal static string ReplaceLocalIpInUrl(ZmActiveRequest request, string url)
        {
            if (request.getHostValue().Contains(CurLocalIp) && url.Contains(LocalhostName))
            {
                return url.Replace(LocalhostName, CurLocalIp);
            }
            return url;
        }

        /// <summary>
        /// Gives the parent domain of the design domain: "a.b.c:8080" becomes "a.b.c" and then
        /// "b.c"; "b.c" stays as it is, and an IP literal is returned unchanged.
        /// </summary>
        internal static string CurProjectHost()
        {
            // Splitting on ':' drops any port; an empty DomainDesign gives an empty host.
            string host = CurProject.DomainDesign.Split(':', StringSplitOptions.None)[0];
            IPAddress address = null;
            if (IPAddress.TryParse(host, out address))
            {
                return host;
            }
            // More than two labels drops only the first label, so "x.y.b.c" gives "y.b.c".
            if (host.Split('.', StringSplitOptions.None).Length > 2)
            {
                int start = host.IndexOf('.') + 1;
                return host.Substring(start);
            }
            return host;
        }

        /// <summary>
        /// Built lazily from ProjectList under projectLock; the nested lock taken inside
        /// ProjectList is on the same object, which C# lock allows for the owning thread, so there
        /// is no deadlock.
        /// </summary>
        internal static Dictionary<string, SysProject> ProjectsByDomain()
        {
            if (_projectsByDomain == null)
            {
                lock (projectLock)
                {
                    if (_projectsByDomain == null)
                    {
                        _projectsByDomain = BuildDomainMap(ProjectList);
                    }
                }
            }
            return _projectsByDomain;
        }

        /// <summary>
        /// Each project registers both its design and run domains, lowercased. Because AddDomain
        /// skips existing keys, the first project in list order keeps a domain that two projects
        /// share, and a project whose two domains are equal registers once.
        /// </summary>
        private static Dictionary<string, SysProject> BuildDomainMap(List<SysProject> projects)
        {
            Dictionary<string, SysProject> map = new Dictionary<string, SysProject>();
            foreach (SysProject proj in projects)
            {
                AddDomain(map, proj.DomainDesign.ToLower(), proj);
                AddDomain(map, proj.DomainRun.ToLower(), proj);
            }
            return map;
        }

        private static void AddDomain(Dictionary<string, SysProject> map, string domain, SysProject proj)
        {
            // Projects without a design or run domain add no key.
            if (string.IsNullOrEmpty(domain))
            {
                return;
            }
            if (IsPortStrippingEnabled())
            {
                domain = StripPort(domain);
            }
            // Skipping keys that already exist avoids the exception Dictionary.Add throws on
            // duplicates and keeps the first owner.
            if (map.ContainsKey(domain))
            {
                return;
            }
            map.Add(domain, proj);
        }

        /// <summary>
        /// "localhost:5000" gives "localhost"; a host without ':' is returned unchanged.
        /// </summary>
        internal static string StripPort(string host)
        {
            if (host.Contains(':'))
            {
                return host.Split(':', StringSplitOptions.None)[0];
            }
            return host;
        }

        /// <summary>
        /// Normalizes the host the same way as SetCurProjectByDomain, then returns true only when
        /// it equals the matched project's run domain. For a project with design "d.local" and run
        /// "r.local", "r.local" gives true, "d.local" gives false, and an unknown host gives false.
        /// </summary>
        internal static bool IsRunHost(string host)
        {
            string _url = host.ToLower();
            if (_url.Contains(CurLocalIp))
            {
                _url = _url.Replace(CurLocalIp, LocalhostName);
            }
            if (IsPortStrippingEnabled())
            {
                _url = StripPort(_url);
            }
            if (ProjectsByDomain().ContainsKey(_url))
            {
                // The stored run domain is lowercased again because the map key may have come from
                // the design domain.
                string runHost = ProjectsByDomain()[_url].DomainRun.ToLower();
                if (IsPortStrippingEnabled())
                {
                    runHost = StripPort(runHost);
                }
                return _url == runHost;
            }
            return false;
        }

        #endregion


        #region 应用文件中的配置数据
        internal const string EmptySnoValue = "00000000000000000000000000000000";
        internal const string AppDataSnoValuesKey = "AppDataSNOValues";
        internal const string AppDataDomainSnosKey = "AppDataDomainSNOs";
        internal const string AppDataDefaultKey = "strAppDataDefault";
        internal const string AppSnoKey = "appsno";
        internal const string MySqlConnectionOption = "com.jalvanix.startzhuma";

        /// <summary>
        /// Plain storage; ProjectLocalList and every path that reads it need it set first.
        /// </summary>
        private static SysLocalConfig _localConfig;

        public static SysLocalConfig LocalConfig
        {
            get
            {
                return _localConfig;
            }
            set { _localConfig = value; }
        }

        public static List<SysProjectLocal> ProjectLocalList
        {
            // Throws when LocalConfig is null, but may return null when the config has no local
            // entries.
            get { return LocalConfig.ProjectLocals; }
        }

        /// <summary>
        /// Returns null for a missing or empty list, otherwise the first entry with the same
        /// project id.
        /// </summary>
        public static SysProjectLocal FindProjectLocalByProjectId(int projectId)
        {
            if (ProjectLocalList == null || ProjectLocalList.Count == 0)
            {
                return null;
            }

            foreach (SysProjectLocal projLocal in ProjectLocalList)
            {
                if (projLocal.ProjectId == projectId)
                {
                    return projLocal;
                }
            }

            return null;
        }



        #endregion



        #region 系统全局静态变量

        /// <summary>
        /// Drives UseMergeLink and IsSaveInitConfig; these flags are public fields, so any code can
        /// change them at run time.
        /// </summary>
        public static bool IsDebug = false;
        public static bool IsNewAccountType = true;
        public static bool IsSaveInitConfigInner = false;
        public static bool IsNotPublishFun = true;
        public static bool IsFutureFun = false;
        /// <summary>
        /// Non-empty value overrides the localized title in LangTitle.
        /// </summary>
        private static string _curLangTitle = string.Empty;

        /// <summary>
        /// An override set through SetLangTitleOverride wins; otherwise the tag comes from the
        /// argument or, when empty, from the current culture, and a ResourceKeys value is put into
        /// the localized "LangAppTitle" format as its first placeholder.
        /// </summary>
        public static string LangTitle(string IetfLanguageTag)
        {
            if (!string.IsNullOrEmpty(_curLangTitle))
            {
                return _curLangTitle;
            }
            if (string.IsNullOrEmpty(IetfLanguageTag))
            {
                IetfLanguageTag = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;
            }
            return string.Format(Lang.GetString(IetfLanguageTag, "LangAppTitle"), ResourceKeys.aqwr());
        }

        /// <summary>
        /// Passing null or an empty string brings back the localized title.
        /// </summary>
        internal static void SetLangTitleOverride(string title)
        {
            _curLangTitle = title;
        }

        /// <summary>
        /// 启动器代码生成目录,先从这里开始，每创建一个项目，增加一个定制目录
        /// </summary>
        public static string defaultExportDocsPath = null;

        /// <summary>
        /// Per-language base folders, null until assigned; ResolveBasePath combines them with
        /// Path.Combine when UsePerProjectPaths is on, which throws on null.
        /// </summary>
        internal static string CsharpBasePath = null;
        internal static string JavaBasePath = null;
        internal static string PhpBasePath = null;
        internal static string WeiXinBasePath = null;
        internal static string WeexBasePath = null;
        internal static string ReactNativeBasePath = null;
        internal static string UniAppBasePath = null;
        internal static string WinVueBasePath = null;
        internal static string PythonBasePath = null;
        internal static string NodeJsBasePath = null;
        internal static string NodeTsBasePath = null;
        internal static string WebVueBasePath = null;
        internal static string WebReactBasePath = null;
        internal static string MobiVueBasePath = null;

        /// <summary>
        /// Default configuration database settings, assigned at startup with no validation here.
        /// </summary>
        public static string DefaultCfgDataSource { get; set; }

        public static string DefaultCfgUserName { get; set; }

        public static string DefaultCfgUserPwd { get; set; }

        private static DatabaseType _defaultCfgDbType;

        public static DatabaseType DefaultCfgDbType
        {
            get
            {
                return _defaultCfgDbType;
            }
            set
            {
                _defaultCfgDbType = value;
            }
        }

        /// <summary>
        /// Case-insensitive match against two ResourceKeys names: one gives MySql, the other
        /// SQLite; anything else, including null or empty, gives SqlServer.
        /// </summary>
        internal static DatabaseType ParseDbType(string dbType)
        {
            DatabaseType result = DatabaseType.SqlServer;
            if (!string.IsNullOrEmpty(dbType))
            {
                if (dbType.ToLower() == ResourceKeys.amjq().ToLower())
                {
                    result = DatabaseType.MySql;
                }
                else if (dbType.ToLower() == ResourceKeys.appt().ToLower())
                {
                    result = DatabaseType.SQLite;
                }
            }
            return result;
        }

        /// <summary>
        /// Extra connection options appended by BuildConnStr, and the switch read by
        /// ResolveBasePath.
        /// </summary>
        internal static string MySqlExtraOption = null;
        internal static string OtherExtraOption = null;
        internal static string ExtraPathSegment = null;
        internal static bool UsePerProjectPaths = false;

        /// <summary>
        /// Shared lock for the project list and the domain map; taking it nested on the same thread
        /// is allowed.
        /// </summary>
        internal static object projectLock = new object();

        public static bool multimodal
        {
            get { return false; }
        }

        /// <summary>
        /// Needs useAi on and ImageGenModelName equal to a ResourceKeys value; the empty default
        /// gives false.
        /// </summary>
        public static bool CanGenImgAndVedio
        {
            get { return useAi && ImageGenModelName == ResourceKeys.alie(); }
        }

        internal static string ImageGenModelName = "";
        internal static string AiApiKey = "";
        internal static string AiApiUrl = "";
        internal static string AiApiSecret = "";
        internal static string AiApiExtra = "";

        public static bool ProjectUseApi = false;
        public static bool ExecBackgroundJob = false;

        public static string ProjectApiUrl = null;

        public static string ProjectPath = null;

        internal static string ExportPathOverride = null;

        /// <summary>
        /// Read once from ResourceKeys when the type is initialized, so later changes to the source
        /// cannot reach them.
        /// </summary>
        public static readonly string SqliteDefaultConStrPre = ResourceKeys.aqxu();
        public static readonly string SqliteCreateConStrPre = ResourceKeys.aqxv();

        public static string CultureTag = ResourceKeys.akfh();
        public static string SplitMethodScript = ResourceKeys.aqxw();
        public static string SplitClassScript = ResourceKeys.aqxx();
        public static string FileDbExt = ResourceKeys.aqxy();

        /// <summary>
        /// Replacement name for CurLocalIp in host lookups and the value HasCustomLocalIp compares
        /// with.
        /// </summary>
        internal static string LocalhostName = "localhost";

        internal static string StaticFileFolder = ResourceKeys.aqyc();
        internal static string StaticFileFolderAlt = ResourceKeys.aqyd();

        public static string setUpPage = ResourceKeys.aqyg();
        public static string httpSchema = ResourceKeys.aqsn();

        public static bool IsPreviewHost(string host)
        {
            
            return false;
        }

        /// <summary>
        /// Same normalization as IsRunHost, but true only when the host equals the matched
        /// project's design domain; for example "d.local" gives true for a project designed there
        /// and an unknown host gives false.
        /// </summary>
        public static bool IsDesignHost(string host)
        {
            string _url = host.ToLower();
            if (_url.Contains(CurLocalIp))
            {
                _url = _url.Replace(CurLocalIp, LocalhostName);  //转成本机的进行判定
            }
            if (IsPortStrippingEnabled())
            {
                _url = StripPort(_url);
            }
            if (ProjectsByDomain().ContainsKey(_url))
            {
                string designHost = ProjectsByDomain()[_url].DomainDesign.ToLower();
                if (IsPortStrippingEnabled())
                {
                    designHost = StripPort(designHost);
                }
                return _url == designHost;
            }

            return false;
        }


        #endregion

        private static SysGlobal _curGlobal;

        /// <summary>
        /// In multi-project mode the record is cached as a request item and loaded once per
        /// request; otherwise a static field holds it for the whole process. Setting null, as the
        /// CurProject setter does, makes the next read load it again.
        /// </summary>
        public static SysGlobal CurGlobal
        {
            get
            {
                if (IsMutiProject)
                {
                    // A missing item and an item of another type both read as null here and cause
                    // a reload.
                    SysGlobal global = HttpContextStatic.GetCurrentItem(ResourceKeys.aqvo()) as SysGlobal;
                    if (global == null)
                    {
                        global = SelectSysGlobal();
                        HttpContextStatic.SetCurrentItem(ResourceKeys.aqvo(), global);
                    }
                    return global;
                }
                if (_curGlobal == null)
                {
                    _curGlobal = SelectSysGlobal();
                }
                return _curGlobal;
            }
            set
            {
                if (IsMutiProject)
                {
                    // Stores into the request item only, so the static field is left untouched in
                    // multi-project mode.
                    HttpContextStatic.SetCurrentItem(ResourceKeys.aqvo(), value);
                    return;
                }
                _curGlobal = value;
            }
        }

        /// <summary>
        /// Writes the current global record's values into a ZmHash and serializes that to JSON;
        /// loads the record first if it is not cached.
        /// </summary>
        public static string GetCurGlobalJson()
        {
            var data = CurGlobal;
            var hash = new ZmHash();
            data.WriteValues(hash);
            return JsonHelper.HashToJson(hash);
        }


        /// <summary>
        /// Returns the first row of the global table; throws when the query fails or returns no
        /// rows, so callers never get null.
        /// </summary>
        public static SysGlobal SelectSysGlobal()
        {
            StringBuilder sb = new StringBuilder();
            List<SysGlobal> list = null;
            if (new SysGlobalDal().SelectAllColumnList(out list, ref sb))
            {
                if (list.Count > 0)
                {
                    return list[0];
                }
            }
            throw new Exception("项目全局数据加载失败");
        }

        #region 通用函数

        /// <summary>
        /// Compares the global record's title, used as a version code, with
        /// Config.MinSupportCfgVersion.
        /// </summary>
        public static bool CheckIsNeedUpgrade()
        {
            return CheckIsNeedUpgradeByVersion(CurGlobal.GetTitle());
        }

        /// <summary>
        /// Reads the version code from the project API, passes it back through versionCode whatever
        /// the outcome, then compares it.
        /// </summary>
        public static bool CheckProjectIsNeedUpgrade(ref String versionCode)
        {
            ProjectApi api = new ProjectApi();
            ZmHash result = api.GetCurrent();
            versionCode = result.GetStringValue("versionCode");

            return CheckProjectIsNeedUpgradeByVersion(versionCode);
        }

        /// <summary>
        /// True when CompareVersion reports versionCode as lower than
        /// Config.MinSupportProjectVersion.
        /// </summary>
        public static bool CheckProjectIsNeedUpgradeByVersion(String versionCode)
        {
            string mimVers = Config.MinSupportProjectVersion;
            int dd = Config.CompareVersion(versionCode, mimVers);
            return dd < 0;
        }
        /// <summary>
        /// 数据库版本号，比启动器现在的启动器版本大的话更新数据库和启动器版本
        /// </summary>
        public static string CurGlobalVersionCode
        {
            get { return CurGlobal.GetTitle(); }
        }

        /// <summary>
        /// 当前项目的数据库存储级别版本
        /// </summary>
        public static string CurGlobalSno
        {
            get { return CurGlobal.SerialNo; }
        }

        public static bool CheckIsNeedUpgradeByVersion(String versionCode)
        {
            string mimVers = Config.MinSupportCfgVersion;
            int dd = Config.CompareVersion(versionCode, mimVers);
            return dd < 0;
        }

        #endregion

        private static SysProject _curProject;

        /// <summary>
        /// In multi-project mode reading gives null until this request sets a project; the setter
        /// always clears CurGlobal after storing.
        /// </summary>
        public static SysProject CurProject
        {
            get
            {
                if (IsMutiProject)
                {
                    return HttpContextStatic.GetCurrentItem(ResourceKeys.aqvr()) as SysProject;
                }
                return _curProject;
            }
            set
            {
                if (IsMutiProject)
                {
                    HttpContextStatic.SetCurrentItem(ResourceKeys.aqvr(), value);
                }
                else
                {
                    _curProject = value;
                }
                // The project is stored before the global record is cleared, so the reload on the
                // next read already sees the new project.
                CurGlobal = null;

            }
        }

        public static int CurProjectId
        {
            // Throws when no project is set, since CurProject is used directly.
            get { return CurProject.getProjectId(); }
        }

        /// <summary>
        /// The platform build takes the project's level, or 1 without a project; other builds read
        /// the license, which must have loaded.
        /// </summary>
        public static int CurLicenseLevel
        {
            get
            {
                if (CurSoftType == SoftType.Platform)
                {
                    return CurProject != null ? CurProject.levelId : 1;
                }
                else
                {
                    return CurLicense().LevelId;
                }
            }
        }

        /// <summary>
        /// Thresholds are checked from the top: level 7 gives 50, 3 gives 20, 2 gives 10, and 1, 0
        /// or any negative level gives 3.
        /// </summary>
        public static int GetMaxProjectByLevel(int level)
        {
            if (level >= 4)
            {
                return 50;
            }
            if (level >= 3)
            {
                return 20;
            }
            if (level >= 2)
            {
                return 10;
            }
            return 3;
        }


        /// <summary>
        /// Same split as CurLicenseLevel: the platform build uses the project's app name, or an
        /// empty string without a project.
        /// </summary>
        public static string CurLicenseToName
        {
            get
            {
                if (CurSoftType == SoftType.Platform)
                {
                    return CurProject != null ? CurProject.appName : "";
                }
                else
                {
                    return CurLicense().LicenseTo;
                }
            }
        }

        public static bool CurRequestMonitor
        {
            get { return CurGlobal.IsPublished; }
        }

        private static int _platformId;

        /// <summary>
        /// Defaults to 0; LoadProjectList asks the project API for this platform's projects.
        /// </summary>
        public static int PlatformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        public static int CurAppId
        {
            get { return 1; }
        }



        /// <summary>
        /// Built from RootPath, so it follows IsWeb.
        /// </summary>
        internal static string WwwrootFullPath()
        {
            return Path.Combine(WwwrootPath, "staticassets");
        }

        /// <summary>
        /// A relative path, not combined with any root.
        /// </summary>
        internal static string DefaultIndexFile()
        {
            return "staticassets/audio";
        }

        #region --------------------------- 显示数据相关的配置 ---------------------------

        internal static string CsharpBasePathValue()
        {
            return ResolveBasePath(CsharpBasePath, ResourceKeys.aqvu());
        }

        /// <summary>
        /// With UsePerProjectPaths on and a project set, nests the folder by project id, so base
        /// "/gen", project 7 and subfolder "s" give "/gen/7/s"; otherwise the base path comes back
        /// as it is, null included.
        /// </summary>
        private static string ResolveBasePath(string basePath, string subFolder)
        {
            if (UsePerProjectPaths && CurProject != null)
            {
                return Path.Combine(basePath, CurProject.ProjectId.ToString(), subFolder);
            }
            return basePath;
        }

        internal static string PythonPath()
        {
            return ResolveBasePath(PythonBasePath, ResourceKeys.aqvv());
        }

        internal static string NodeJsPath()
        {
            return ResolveBasePath(NodeJsBasePath, ResourceKeys.aqvw());
        }

        internal static string NodeTsPath()
        {
            return ResolveBasePath(NodeTsBasePath, ResourceKeys.aqvx());
        }

        /// <summary>
        /// Java uses a literal subfolder name, while the other languages take theirs from
        /// ResourceKeys.
        /// </summary>
        internal static string JavaPath()
        {
            return ResolveBasePath(JavaBasePath, "java");
        }

        internal static string PhpPath()
        {
            return ResolveBasePath(PhpBasePath, ResourceKeys.alvg());
        }

        internal static string WeiXinPath()
        {
            return ResolveBasePath(WeiXinBasePath, ResourceKeys.aqvy());
        }

        internal static string WeexPath()
        {
            return ResolveBasePath(WeexBasePath, ResourceKeys.aklv());
        }

        internal static string ReactNativePath()
        {
            return ResolveBasePath(ReactNativeBasePath, ResourceKeys.aqvz());
        }

        internal static string WebVuePath()
        {
            return ResolveBasePath(WebVueBasePath, ResourceKeys.aqwa());
        }

        internal static string WebReactPath()
        {
            return ResolveBasePath(WebReactBasePath, ResourceKeys.aqwb());
        }

        internal static string UniAppPath()
        {
            return ResolveBasePath(UniAppBasePath, ResourceKeys.aklt());
        }

        internal static string WinVuePath()
        {
            return ResolveBasePath(WinVueBasePath, ResourceKeys.aqwc());
        }

        internal static string MobiVuePath()
        {
            return ResolveBasePath(MobiVueBasePath, ResourceKeys.aqwd());
        }

        /// <summary>
        /// Maps a language to its resolved base folder; WebVue, WebReact and any other value not
        /// listed throw.
        /// </summary>
        internal static string GetLanguageBasePath(LanguagePathType languagePathType)
        {
            switch (languagePathType)
            {
                case LanguagePathType.WinCSharp:
                    return CsharpBasePathValue();
                case LanguagePathType.WinPHP:
                    return PhpPath();
                case LanguagePathType.WinJava:
                    return JavaPath();
                case LanguagePathType.Python:
                    return PythonBasePath;
                case LanguagePathType.NodeJs:
                    return NodeJsPath();
                case LanguagePathType.NodeTs:
                    return NodeTsPath();
                case LanguagePathType.UniApp:
                    return UniAppPath();
                case LanguagePathType.WeiXinApp:
                    return WeiXinPath();
                case LanguagePathType.WinVue:
                    return WinVuePath();
                case LanguagePathType.MobiVue:
                    return MobiVuePath();
                case LanguagePathType.Weex:
                    return WeexPath();
                case LanguagePathType.ReactNative:
                    return ReactNativePath();
                default:
                    throw new Exception("不支持的语言生成路径");
            }
        }

        internal static string GetLanguageBasePathForProject(LanguagePathType languagePathType, SysProject proj)
        {
            return GetLanguageBasePath(languagePathType);
        }

        /// <summary>
        /// Uses container-only paths and treats the web front end as belonging to a C# back end.
        /// </summary>
        public static string GetGenCodePath(LanguagePathType languagePathType, SysProject proj)
        {
            return BuildGenCodePath(languagePathType, proj, true, LanguagePathType.WinCSharp);
        }

        public static string GetGenCodePath(LanguagePathType languagePathType, SysProject proj, LanguagePathType WebVuePathType)
        {
            return BuildGenCodePath(languagePathType, proj, true, WebVuePathType);
        }

        /// <summary>
        /// With onlyToContainer false, C#, PHP, NodeJs, NodeTs and Python give
        /// base/FirstSpace/ProductSpace/Name, and true stops at the base. Java gives
        /// base/Name/src/main/java for true and base/Name for false. Weex and ReactNative give
        /// base/Name/src or base/Name. WeiXinApp and UniApp give base/Name, while WinVue and
        /// MobiVue give base/Name/wwwroot whatever the flag is.
        /// </summary>
        internal static string BuildGenCodePath(LanguagePathType languagePathType, SysProject proj, bool onlyToContainer, LanguagePathType WebVuePathType)
        {
            if (languagePathType == LanguagePathType.WinCSharp || languagePathType == LanguagePathType.WinPHP)
            {
                string dbPath = GenPath(proj, (languagePathType == LanguagePathType.WinCSharp) ? CsharpBasePathValue() : PhpPath());
                if (onlyToContainer)
                {
                    return dbPath;
                }
                else
                {
                    return Path.Combine(dbPath, proj.FirstSpace, proj.ProductSpace, proj.Name);
                }

            }

            if (languagePathType == LanguagePathType.NodeTs || languagePathType == LanguagePathType.NodeJs)
            {
                string dbPath = GenPath(proj, (languagePathType == LanguagePathType.NodeTs) ? NodeTsPath() : NodeJsPath());
                if (onlyToContainer)
                {
                    return dbPath;
                }
                else
                {
                    return Path.Combine(dbPath, proj.FirstSpace, proj.ProductSpace, proj.Name);
                }

            }

            if (languagePathType == LanguagePathType.Python)
            {
                string dbPath = GenPath(proj, PythonPath());
                if (onlyToContainer)
                {
                    return dbPath;
                }
                else
                {
                    return Path.Combine(dbPath, proj.FirstSpace, proj.ProductSpace, proj.Name);
                }

            }

            if (languagePathType == LanguagePathType.WinJava)
            {
                string dbPath = GenPath(proj, JavaPath());

                string projectPath = proj.Name;
                if (onlyToContainer)
                {
                    return Path.Combine(dbPath, projectPath, "src", "main", "java");
                }
                else
                {
                    return Path.Combine(dbPath, projectPath);
                }
            }

            if (languagePathType == LanguagePathType.WeiXinApp || languagePathType == LanguagePathType.UniApp)
            {
                return Path.Combine(GenPath(proj, (languagePathType == LanguagePathType.UniApp) ? UniAppPath() : WeiXinPath()), proj.Name);
            }

            if (languagePathType == LanguagePathType.WinVue)
            {
                return Path.Combine(GenPath(proj, WinVuePath()), proj.Name, "wwwroot");
            }

            if (languagePathType == LanguagePathType.MobiVue)
            {
                return Path.Combine(GenPath(proj, MobiVuePath()), proj.Name, "wwwroot");
            }

            if (languagePathType == LanguagePathType.Weex)
            {
                string dbPath = GenPath(proj, WeexPath());

                string projectPath = proj.Name;
                if (onlyToContainer)
                {
                    return Path.Combine(dbPath, projectPath, "src");
                }
                else
                {
                    return Path.Combine(dbPath, projectPath);
                }
            }

            if (languagePathType == LanguagePathType.ReactNative)
            {
                string dbPath = GenPath(proj, ReactNativePath());

                string projectPath = proj.Name;
                if (onlyToContainer)
                {
                    return Path.Combine(dbPath, projectPath, "src");
                }
                else
                {
                    return Path.Combine(dbPath, projectPath);
                }
            }

            // Web front ends are placed inside the back end's tree chosen by WebVuePathType, so
            // the flag does not matter here.
            if (languagePathType == LanguagePathType.WebVue || languagePathType == LanguagePathType.WebReact)
            {

                string dbPath = GenPath(proj, JavaPath());
                string projectPath = proj.Name;

                if (WebVuePathType == LanguagePathType.NodeTs || WebVuePathType == LanguagePathType.NodeJs)
                {
                    dbPath = GenPath(proj, (WebVuePathType == LanguagePathType.NodeTs) ? NodeTsPath() : NodeJsPath());
                }
                else if (WebVuePathType == LanguagePathType.Python)
                {
                    dbPath = GenPath(proj, PythonPath());
                }
                else if (WebVuePathType == LanguagePathType.WinJava)
                {
                    dbPath = GenPath(proj, JavaPath());
                }
                else
                {
                    // Any WebVuePathType other than the ones above, apart from WinCSharp, takes
                    // the PHP base path.
                    dbPath = GenPath(proj, (WebVuePathType == LanguagePathType.WinCSharp) ? CsharpBasePathValue() : PhpPath());
                }

                // Java gives base/Name/src/main; C# gives base/FirstSpace/ProductSpace/Name.Web;
                // everything else gives base/FirstSpace/ProductSpace/Name.
                if (WebVuePathType == LanguagePathType.WinJava)
                {
                    return Path.Combine(dbPath, projectPath, "src", "main");
                }
                else if (WebVuePathType == LanguagePathType.WinCSharp)
                {
                    return Path.Combine(dbPath, proj.FirstSpace, proj.ProductSpace, projectPath + ".Web");
                }
                return Path.Combine(dbPath, proj.FirstSpace, proj.ProductSpace, projectPath);
            }
            else
            {
                throw new Exception("不支持的语言生成路径");
            }
        }

        /// <summary>
        /// Returns defaultpath as given, so generated paths depend only on the language base paths.
        /// </summary>
        static string GenPath(SysProject proj, string defaultpath)
        {
            return defaultpath;
        }

        internal static string ProjectIdString(SysProject proj)
        {
            return proj.getProjectId().ToString();
        }

        /// <summary>
        /// Returns false, so every StripPort call guarded by it is skipped and hosts are matched
        /// with their ports.
        /// </summary>
        internal static bool IsPortStrippingEnabled()
        {
            return false;
        }

        public static bool IsWindows
        {
            get { return RuntimeInformation.IsOSPlatform(OSPlatform.Windows); }
        }

        public static bool IsOSX
        {
            get { return RuntimeInformation.IsOSPlatform(OSPlatform.OSX); }
        }

        /// <summary>
        /// Must be set before any host lookup, because string.Contains throws on a null argument.
        /// </summary>
        public static string CurLocalIp { get; set; }

        /// <summary>
        /// Also true when CurLocalIp is null, since null does not equal "localhost".
        /// </summary>
        internal static bool HasCustomLocalIp()
        {
            return CurLocalIp != LocalhostName;
        }



        #region 数据变化的参数 且与数据库所在环境相关联的环境参数

        /// <summary>
        /// A project's local entry overrides the path only when StartLocalPath is on and LocalPath
        /// is non-empty; otherwise the raw project path is used. Needs a current project and
        /// LocalConfig.
        /// </summary>
        public static string CurProjectStaticStoreParentPath
        {
            get
            {
                SysProjectLocal projLocal = FindProjectLocalByProjectId(CurProjectId);
                if (projLocal != null)
                {
                    if (projLocal.StartLocalPath && !string.IsNullOrEmpty(projLocal.LocalPath))
                    {
                        return projLocal.LocalPath;
                    }
                }
                return CurProjectRawPath;
            }
        }

        public static string CurProjectRawPath
        {
            get
            {
                // ProjectPath must be set; for example ProjectPath "/p" with spaces "a" and "b"
                // and name "n" gives "/p/a/b/n".
                return Path.Combine(ProjectPath, CurProject.FirstSpace, CurProject.ProductSpace, CurProject.Name);
            }
        }


        private static SysSetDatabase ProjectPrimaryDB()
        {
            SysProject proj = CurProject;
            if (proj != null)
            {
                return GetProjectPrimaryDB(proj);
            }
            else
            {
                throw new Exception("当前项目上下文不存在，请检查");
            }
        }

        /// <summary>
        /// Like MainBusinessDbOf but from the Cfg* fields, and Name here is the project name, not
        /// the database name.
        /// </summary>
        public static SysSetDatabase GetProjectPrimaryDB(SysProject project)
        {
            SysSetDatabase db = new SysSetDatabase();
            db.DbType = project.CfgDbType;
            db.DbDataSource = project.CfgDataSource;
            db.SetExtraOrder(project.CfgDbPathType);
            db.DbDbName = project.CfgDbName;
            db.DbPort = project.CfgDbPort;
            db.DbUserName = project.CfgUserName;
            db.DbUserPwd = project.CfgUserPwd;

            db.Name = project.Name;
            db.Remark = db.Name;
            db.IsEnabled = true;
            return db;
        }

        /// <summary>
        /// Path type 1 makes the source relative to the project's store folder: "data/app.db"
        /// becomes "&lt;store parent&gt;/data/app.db"; any other type returns it unchanged.
        /// Path.Combine returns an absolute source as it is.
        /// </summary>
        public static string BuildCurProjectDbSourceForPathType(string dbDataSource, int dbPathType)
        {
            string dbSourceCur = dbDataSource;
            if (dbPathType == 1)
            {
                dbSourceCur = Path.Combine(CurProjectStaticStoreParentPath, dbSourceCur);
            }
            return dbSourceCur;
        }

        /// <summary>
        /// A positive port is appended after a colon: "db.local", type 0, port 3306 gives
        /// "db.local:3306"; a port of 0 or less adds nothing.
        /// </summary>
        public static string BuildCurProjectDbSource(string dbDataSource, int dbPathType, int dbPort)
        {
            string dbSourceCur = BuildCurProjectDbSourceForPathType(dbDataSource, dbPathType);
            if (dbPort > 0)
            {
                dbSourceCur = dbSourceCur + ":" + dbPort;
            }
            return dbSourceCur;
        }

        /// <summary>
        /// Builds a semicolon-joined connection string. SQLite gets neither database name nor user,
        /// but does get the password when one is given. For example, SQLite with source "a.db" and
        /// no password gives "Data Source=a.db;Default Timeout=60".
        /// MySQL adds MySqlExtraOption, and every other type adds "Integrated Security=False" plus
        /// OtherExtraOption; empty options are left out.
        /// </summary>
        public static string BuildConnStr(DatabaseType cfgDbType, string cfgDataSource, string cfgDbName, string cfgUserName, string cfgUserPwd)
        {
            // For example SqlServer with source "srv", database "app", user "sa", password "x" and
            // no OtherExtraOption gives "Data Source=srv;Initial
            // Catalog=app;uid=sa;pwd=x;Integrated Security=False".
            List<string> connStrList = new List<string>() {
                string.Format("Data Source={0}", cfgDataSource) };
            if (cfgDbType != DatabaseType.SQLite)
            {
                if (!string.IsNullOrEmpty(cfgDbName))
                    connStrList.Add(string.Format("Initial Catalog={0}", cfgDbName));
                if (!string.IsNullOrEmpty(cfgUserName))
                    connStrList.Add(string.Format("uid={0}", cfgUserName));
            }
            // Added after the name and user for every type, so its position in the string is the
            // same for all engines.
            if (!string.IsNullOrEmpty(cfgUserPwd))
                connStrList.Add(string.Format("pwd={0}", cfgUserPwd));
            if (cfgDbType == DatabaseType.SQLite)
            {
                // Microsoft.Data.Sqlite refuses "Integrated Security" and names the timeout "Default Timeout"
                connStrList.Add(string.Format("Default Timeout=60"));
            }
            else if (cfgDbType == DatabaseType.MySql)
            {
                if (!string.IsNullOrEmpty(MySqlExtraOption))
                    connStrList.Add(MySqlExtraOption);
            }
            else
            {
                connStrList.Add(string.Format("Integrated Security=False"));
                if (!string.IsNullOrEmpty(OtherExtraOption))
                    connStrList.Add(OtherExtraOption);
            }
            // Values are joined as given with no quoting.
            return string.Join(";", connStrList);
        }


        /// <summary>
        /// Null means not loaded yet or the last load failed, so CurLicense tries again on each
        /// call until a load succeeds.
        /// </summary>
        private static License mlicense;
        public static void LicenseReload()
        {
            LicenseReloadInner();
        }

        private static void LicenseReloadInner()
        {
            StringBuilder sb = new StringBuilder();
            License license = null;
            // On failure the cache is cleared and the error text is logged instead of thrown.
            if (!LicenseManager.GetLocalLicense(null, out license, ref sb))
            {
                mlicense = null;
                Logger.WriteSystem(sb.ToString());
                return;
            }
            mlicense = license;

        }

        internal static void ReloadLogo()
        {
            SaveLogoLocal();
        }

        /// <summary>
        /// Writes the license logo to staticassets/logo.png under the web root only when it has
        /// more than one byte; write errors are logged, not thrown.
        /// </summary>
        private static void SaveLogoLocal()
        {
            if (CurLicense() != null && CurLicense().Logo != null && CurLicense().Logo.Length > 1)
            {
                string toPath = System.IO.Path.Combine(WebRootDir(), "staticassets/logo.png");
                try
                {
                    System.IO.File.WriteAllBytes(toPath, CurLicense().Logo);
                }
                catch (Exception ex1)
                {
                    Logger.WriteSystem(ex1.Message);
                }
            }
        }

        /// <summary>
        /// Prefers the first file name; when it is missing, the second path is returned without
        /// checking that it exists.
        /// </summary>
        internal static string FindAppConfigFile()
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceKeys.aqws());
            if (!File.Exists(configPath))
            {
                configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceKeys.aqwt());
            }
            return configPath;
        }

        /// <summary>
        /// The Guid format specifier comes from ResourceKeys.
        /// </summary>
        internal static string NewGuidString()
        {
            return Guid.NewGuid().ToString(ResourceKeys.akct());
        }

        /// <summary>
        /// Loads the license lazily and may still return null when loading fails.
        /// </summary>
        internal static License CurLicense()
        {
            if (mlicense == null)
            {
                LicenseReload();
            }

            return mlicense;
        }

        internal static string DefaultCultureKey()
        {
            return ResourceKeys.aqwu();
        }

        #endregion
        #endregion

        public static string RootPath
        {
            get
            {
                // Web hosts use the content root, other hosts the folder from ResolveAppRoot.
                if (IsWeb)
                {
                    return WebContentRoot();
                }
                return ResolveAppRoot();
            }
        }

        public static string WwwrootPath
        {
            get
            {
                return Path.Combine(RootPath, "wwwroot");
            }
        }

        /// <summary>
        /// When running from R/Global/bin/Debug, returns R, the folder above Global. A deeper
        /// folder such as R/Global/bin/Debug/net8.0 contains the marker but is not named Debug, so
        /// its own full path is returned, as for any other layout.
        /// </summary>
        internal static string ResolveAppRoot()
        {
            DirectoryInfo dt = new DirectoryInfo(AppDomainPath);
            string s1 = "Global" + Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar + "Debug";
            if (dt.FullName.Contains(s1))
            {
                if (dt.Name.StartsWith("Debug") && dt.Parent.Name == "bin" && dt.Parent.Parent.Name == "Global")
                {
                    return dt.Parent.Parent.Parent.FullName;
                }
                return dt.FullName;
            }
            else
            {
                return dt.FullName;
            }
        }

        /// <summary>
        /// Both roots come from HttpContextStatic, so they need the web host to be running.
        /// </summary>
        internal static string WebContentRoot()
        {
            return HttpContextStatic.ContentRootPath;
        }

        internal static string WebRootDir()
        {
            return HttpContextStatic.WebRootPath;
        }

        /// <summary>
        /// 系统启动器的根路径
        /// </summary>
        public static string AppDomainPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }



        /// <summary>
        /// 项目模板
        /// </summary>
        public static string projectTemplatePackagePath
        {
            get
            {
                // Fixed folders under the application base directory, independent of the current
                // project.
                return Path.Combine(AppDomainPath, "ime");
            }
        }
        public static string appPackagesPath
        {
            get
            {
                return Path.Combine(AppDomainPath, "appPackages");
            }
        }

        public static string tempPath
        {
            get
            {
                return Path.Combine(AppDomainPath, "temp");
            }
        }

        public static string fastCreatePath
        {
            get
            {
                return Path.Combine(AppDomainPath, "fastCreate");
            }
        }

        /// <summary>
        /// Both the template name and the folder use the same ResourceKeys value.
        /// </summary>
        internal static string DefaultTemplateName()
        {
            return ResourceKeys.aqxb();
        }

        internal static string DefaultTemplateFolder()
        {
            return ResourceKeys.aqxb();
        }

        public static string StaticImageComPath
        {
            // Lies under StaticPath, so it needs a current project.
            get { return Path.Combine(StaticPath, ResourceKeys.akeh(), "index.png"); }
        }

        #region 排定静态页面请求数据，此处定义域名解析后存放的静态页面目录名，未解析域名，就和应用名一样，每个应用一个静态页目录，默认的数据一样，将来可针对定制，或解析域名来在其目录下定制页面

        /// <summary>
        /// 默认名
        /// </summary>

        public static string StaticPathName = "static";


        public static string StorePathName = "store";



        /// <summary>
        /// 静态图片存储目录
        /// </summary>
        internal static string StaticPath
        {
            // Both folders sit under CurProjectStaticStoreParentPath, so a project's local path
            // setting moves them too.
            get { return Path.Combine(CurProjectStaticStoreParentPath, StaticPathName); }
        }


        /// <summary>
        /// 编译后的公共库
        /// </summary>
        internal static string StorePath
        {
            get { return Path.Combine(CurProjectStaticStoreParentPath, StorePathName); }
        }

        public static string CustomCssName = "customcss";
        public static string CustomJsName = "customjs";
        public static string CustomFontsName = "customfonts";

        public static string WebCustomPage = "index.html";

        /// <summary>
        /// 自定义样式的文件名
        /// 存放在static下，访问时优先模式访问
        /// </summary>
        internal static string CustomCss
        {
            // The custom css, js and fonts folders sit beside static and store under the same
            // parent.
            get { return Path.Combine(CurProjectStaticStoreParentPath, CustomCssName); }
        }
        internal static string CustomJs
        {
            get { return Path.Combine(CurProjectStaticStoreParentPath, CustomJsName); }
        }
        internal static string CustomFonts
        {
            get { return Path.Combine(CurProjectStaticStoreParentPath, CustomFontsName); }
        }
        #endregion 排定静态页面请求数据，此处定义域名解析后存放的静态页面目录名，未解析域名，就和应用名一样，每个应用一个静态页目录，默认的数据一样，将来可针对定制，或解析域名来在其目录下定制页面
        internal static bool IsGlobalCacheEnabled()
        {
            // The cache counts as enabled exactly when GlobalCacheDataUtil reports a primary
            // package.
            return GlobalCacheDataUtil.HasPrimaryPackage();
        }

        internal static bool IsGlobalCacheDisabled()
        {
            return !IsGlobalCacheEnabled();
        }

        internal static Dictionary<string, ConfigEntry> ScriptInfoCache = null;

        /// <summary>
        /// Built on the first call and reused; setting ScriptInfoCache to null makes the next call
        /// rebuild it.
        /// </summary>
        internal static Dictionary<string, ConfigEntry> ScriptInfoMap()
        {
            if (ScriptInfoCache == null)
            {
                ScriptInfoCache = ConfigEntry.BuildLookup();
            }
            return ScriptInfoCache;
        }

        private static object lockObj = new object();
        public static bool useAi = false;

        public static bool aiRelease = false;
        public static LanguagePathType DefaultLanguagePathType
        {
            get
            {
                return LanguagePathType.WinCSharp | LanguagePathType.WebVue;
            }
        }

        /// <summary>
        /// Same as NextMaxIdWithLog, but the error text is thrown away.
        /// </summary>
        internal static int NextMaxId()
        {
            StringBuilder strErr = new StringBuilder();
            return NextMaxIdWithLog(ref strErr);
        }

        /// <summary>
        /// The DAL returns the next id and stores the increased maximum; failures are described in
        /// strErr.
        /// </summary>
        internal static int NextMaxIdWithLog(ref StringBuilder strErr)
        {
            SysGlobalDal dal = new SysGlobalDal();
            return dal.GetAndAddNewMaxId(ref strErr);
        }

        internal static int NextVirtualMaxId()
        {
            SysGlobalDal dal = new SysGlobalDal();
            return dal.GetAndAddNewVirtualMaxId();
        }
        #region 项目创建模型属性
        /// <summary>
        /// Both templates share alias and language keys and differ only in icon and url.
        /// </summary>
        internal static ProjectTemplate CsharpTemplate()
        {
            ProjectTemplate proj = new ProjectTemplate();
            proj.SetAlias(ResourceKeys.aqxc());
            proj.SetLanguage(ResourceKeys.aqxd());
            proj.SetIconPath(ResourceKeys.aqxe());
            proj.SetUrl(ResourceKeys.aqxf());
            return proj;
        }
        internal static ProjectTemplate VueTemplate()
        {
            ProjectTemplate proj = new ProjectTemplate();
            proj.SetAlias(ResourceKeys.aqxc());
            proj.SetLanguage(ResourceKeys.aqxd());
            proj.SetIconPath(ResourceKeys.aqxg());
            proj.SetUrl(ResourceKeys.aqxh());
            return proj;
        }
        #endregion

        #region RestEasyApi
        public static bool IsReservedForFutureUse
        {
            get; set;
        } = false;

        #endregion



        internal static string CurProjectRunUrl()
        {
            if (CurProject != null)
            {
                return httpSchema + "://" + CurProject.getDomainRun();
            }
            return "";
        }


        public static List<string> GetLoadedAssemblyLocationList()
        {
            var appAssemblyList = new List<string>();
            // Dynamic assemblies report an empty Location, so the list can contain empty strings.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                appAssemblyList.Add(assembly.Location);
            return appAssemblyList;
        }


        static string deployType = "";
        /// <summary>
        /// Decided once from whether a Global folder exists under the base directory, then cached
        /// for the life of the process.
        /// </summary>
        public static string GetDeployType()
        {
            if (String.IsNullOrEmpty(deployType))
            {
                var globalPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Global");
                if (System.IO.Directory.Exists(globalPath))
                    deployType = ResourceKeys.aihr();
                else
                    deployType = ResourceKeys.aqxr();
            }
            return deployType;
        }

        public static bool IsDeployAll()
        {
            return AppEnvironment.GetDeployType() == ResourceKeys.aihr();
        }

        public static bool IsDeployX64()
        {
            return AppEnvironment.GetDeployType() == ResourceKeys.aqxr();
        }

        internal static void AddDebugHeader(ZmActiveRequest Engine)
        {
            // The header is added only at release debug level.
            if (CurGlobal.DebugLevel == SysDebugLevel.Release)
            {
                Engine.AddHeader("__releasenotify", "releasenotify");
            }
        }

        internal static void LogMessage(string logText, LogType ltype)
        {
            LogWithDetail(logText, ltype, "");
        }

        /// <summary>
        /// With a project set the message is queued under its id together with type and detail;
        /// without one only the text goes to the system log, and type and detail are dropped.
        /// </summary>
        internal static void LogWithDetail(string logText, LogType ltype, string expInfo)
        {
            if (CurProject != null)
            {
                Logger.Instance.Enqueue(logText, ltype, expInfo, LogEventCode.EventCodeInternal14, "", "", CurProject.ProjectId, true);
            }
            else
            {
                Logger.WriteSystem(logText);
            }
        }

        internal static void LogSystemError(string logText)
        {
            LogMessage(logText, LogType.SystemError);
        }

        internal static void LogSystemInformation(string logText)
        {
            LogMessage(logText, LogType.SystemInformation);
        }

        #region 静态资源与页面请求的常量
        public const string dotStr = ".";
        public const string slashStr = "/";
        public const string questionStr = "?";
        public const string eptyPath = "";

        public const string fileJsSuffix = ".js";
        public const string fileCssSuffix = ".css";
        public const string fileImgJpgSuffix = ".jpg";
        public const string fileImgPngSuffix = ".png";
        public const string fileImgGifSuffix = ".gif";
        public const string fileImgBmpSuffix = ".bmp";
        public const string fileImgBgSuffix = ".jpeg";
        public const string fontExt1 = ".woff2";
        public const string fontExt2 = ".svg";
        public const string fontExt3 = ".ttf";
        public const string fontExt4 = ".woff";
        public const string fontExt5 = ".eot";

        /// <summary>
        /// 静态页面的后缀；没有扩展名的页面请求补上 DmPageSuffixStr
        /// </summary>
        public const string PgPageSuffix = ".html";
        public const string DmPageSuffixStr = ".html";
        public const string dmvPageSuffixStr = ".htm";

        /// <summary>
        /// 控制器路由的后缀，这类请求不改写
        /// </summary>
        public const string PgExtraPoint = ".aspx";

        public const string HtmlContentType = "text/html";
        public const string CssContentType = "text/css";
        public const string JsConentType = "application/x-javascript";
        public const string imgConentPre = "image/";
        public const string svgContentType = "image/svg+xml";
        public const string ttfContentType = "font/ttf";
        public const string woff2ContentType = "font/woff2";
        public const string woffContentType = "font/woff";
        public const string eotContentType = "application/vnd.ms-fontobject";

        /// <summary>
        /// 前端资源的请求前缀（小写比较）；字体请求中的 /assets/fonts/ 段换成 CustomFontsName 目录
        /// </summary>
        public const string metaJs = "/js/";
        public const string metaCss = "/css/";
        public const string metaFonts = "/assets/fonts/";
        public const string metaAssets = "assets";
        public const string metaFontsParentPath = "fonts";

        /// <summary>
        /// 页面请求改写的目标路径与查询参数名（各取自身的名称）
        /// </summary>
        public const string PortalAccessPathName = "PortalAccessPathName";
        public const string VisitPortalPathName = "VisitPortalPathName";
        public const string SearchPortalPathName = "SearchPortalPathName";
        public const string PagesServerType = "PagesServerType";
        public const string PagesPreviewType = "PagesPreviewType";
        public const string PagesDesignType = "PagesDesignType";
        public const string dataiPageUrl = "dataiPageUrl";
        public const string urlTypeStr = "urlTypeStr";
        public const string admitStr = "admitStr";
        public const string PageSNO = "sno";

        public const string ServerName = "http://";
        public const string ServerNameSSL = "https://";

        /// <summary>
        /// 当前请求中存放 SystemDataCache 的项的键
        /// </summary>
        public const string KeyHttpContextDbConnection = "KeyHttpContextDbConnection";
        #endregion

        #region 新建项目的默认值
        /// <summary>
        /// Names given to the first space, app and station of a new project.
        /// </summary>
        public static string MainSpaceName = "main";
        public static string AppName = "app";
        public static string AppStationId = "pc";
        public static string AppStationName = "电脑端";
        #endregion

        #region 目录
        /// <summary>
        /// 平台升级标记所在的目录（在 AppDomainPath 下）
        /// </summary>
        public static string startupDir = "startup";

        /// <summary>
        /// 当前项目的 C# 代码库目录
        /// </summary>
        internal static string CodelibPath
        {
            // Same value as CsharpBasePathValue, so it follows UsePerProjectPaths.
            get { return CsharpBasePathValue(); }
        }

        /// <summary>
        /// 导出文档的根目录（以目录分隔符结尾）
        /// </summary>
        internal static string DocPath
        {
            // Falls back to the application base directory when no export path is set.
            get { return string.IsNullOrEmpty(defaultExportDocsPath) ? AppDomainPath : defaultExportDocsPath; }
        }

        /// <summary>
        /// Method forms of the path properties; each resolves the current project at call time.
        /// </summary>
        internal static string GetStaticPath() { return StaticPath; }
        internal static string GetStorePath() { return StorePath; }

        internal static string GetCustomCssPath() { return CustomCss; }
        internal static string GetCustomJsPath() { return CustomJs; }
        internal static string GetFontBasePath() { return CustomFonts; }
        internal static string GetProjectRootPath() { return CurProjectRawPath; }
        internal static string GetContentRoot() { return RootPath; }

        /// <summary>
        /// Fixed folders under the application base directory.
        /// </summary>
        internal static string ViewScriptPath() { return Path.Combine(AppDomainPath, "viewscript"); }
        internal static string ViewScriptBackPath() { return Path.Combine(AppDomainPath, "viewscriptback"); }
        internal static string RootCodePath() { return Path.Combine(AppDomainPath, "rootcode"); }
        internal static string HintResourceFullPath() { return Path.Combine(AppDomainPath, "hintresource"); }
        internal static string CommonResourceFullPath() { return Path.Combine(AppDomainPath, "commonresource"); }
        #endregion

        /// <summary>
        /// AI 接口的客户端密钥（由 Config.Init 从本地配置取得）
        /// </summary>
        internal static string curAiClientSecret = "";

        /// <summary>
        /// 数据库结构文档的列名
        /// </summary>
        internal static class Codes
        {
            internal static class SchemaColumns
            {
                internal const string Entity_Name = "Entity_Name";
                internal const string column_name = "column_name";
                internal const string data_type = "data_type";
                internal const string character_maximum_length = "character_maximum_length";
                internal const string numeric_precision = "numeric_precision";
                internal const string numeric_scale = "numeric_scale";
                internal const string col_required_flag = "col_required_flag";
                internal const string col_primary_flag = "col_primary_flag";
            }
        }
    }
}
