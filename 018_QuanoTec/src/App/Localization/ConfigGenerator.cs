/*
 * Builds a key/value configuration tree (a ZmHash) and writes it into one output file, in a format
 * chosen by the current template engine. The tree is seeded from the global ResourceRoot JSON,
 * then given API access record settings, sub-project databases and, depending on the engine, log,
 * connection-string, plugin or main-database entries. It is then written as indented JSON, as an
 * indented key/value block, as a script variable assignment, or as a JSON-like body between two
 * custom files read from disk. InitializeWriter drives the whole build. WriteFile later saves the
 * buffered text under a base name and extension picked by the same engine switch. Sub-project
 * databases must be set through SetDatabases before InitializeWriter runs, or none are emitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.ZmTemplate;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using QuanoTec.Sys;
using Newtonsoft.Json;
namespace App.Localization
{
    /// <summary>
    /// 向C#、Typescript代码，写入数据库信息等配置数据的静态生成
    /// </summary>
    internal class ConfigGenerator : DataAccess2.SheetCodeGenerator
    {
        /// <summary>
        /// Sub-project databases set from outside through SetDatabases; null or empty means no
        /// sub-project section is written.
        /// </summary>
        private List<SysSetDatabase> databases;

        /// <summary>
        /// 核心构造单元文件，如model的统一加载文件，ui编译文件等
        /// </summary>
        internal override void InitializeWriter()
        {
            // The base writer setup runs first, then the output base name is fixed, then the whole
            // configuration text is produced into Writer().
            base.InitializeWriter();
            InitFileBaseName();
            WriteConfig();
        }
        private void WriteConfig()
        {
            //要输出的是key-value格式的，前端or服务端的配置文件
            ZmHash serverPointConfig = new ZmHash();
            // An empty ResourceRoot keeps the fresh empty hash; otherwise its JSON becomes the
            // starting tree that every later step adds keys to.
            if (!String.IsNullOrEmpty(ProjectContext().GetGlobalSettings().ResourceRoot))
            {
                serverPointConfig = JsonHelper.JsonToHash(ProjectContext().GetGlobalSettings().ResourceRoot);
            }
            // API access and sub-project entries are added for every engine, before the
            // engine-specific branches below.
            this.AddApiAccessRecord(serverPointConfig);

            //注入子数据库信息
            this.AddSubProjectDatabases(serverPointConfig);

            //返回app，asp.net的配置文件，这里应该注入的是数据库连接字符串
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
            {
                this.AddLogConfig(serverPointConfig);
                // NetMvc takes the connection string verbatim from the main business database,
                // with the SQL Server adjustment made in AddConnectionString.
                this.AddConnectionString(serverPointConfig, QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.DbType, QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.ConnStr);
                //返回配置文件
                string jsonString = JsonConvert.SerializeObject(serverPointConfig, Formatting.Indented);
                // The whole tree, including the log and connection entries just added, is
                // serialized by Newtonsoft.Json as indented JSON.
                Writer().WriteStringLine(jsonString);
            }
            else if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.JFMaker)
            {
                var bld = new StringBuilder();
                // The plugin entries are added to the tree itself, so they are printed together
                // with the other keys by AppendHashAsBlock below.
                this.AddDruidPlugin(bld, serverPointConfig, QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.DbType
                                      , QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.Name, QuanoTec.Sys.Global.AppEnvironment.CurProject.MainBusUserName, QuanoTec.Sys.Global.AppEnvironment.CurProject.MainBusUserPwd);
                // Block format: indented "key value" lines with nesting by tabs; list values are
                // dropped by AppendHashAsBlock.
                AppendHashAsBlock(serverPointConfig, bld, 0, false);
                Writer().WriteStringLine(bld.ToString());
            }
            else if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Mako || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ejs || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ets)
            {
                // Mako, Ejs and Ets get the main business database under one extra key, filled the
                // same way as the sub-project entries.
                this.AddDatabaseConfig(serverPointConfig, QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb);
                string content = JsonConvert.SerializeObject(serverPointConfig, Formatting.Indented);
                // Writes an empty string, so nothing is added before the assignment line.
                Writer().WriteString("");
                if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Mako)
                {
                    // Mako output is a plain "config_app_web =" assignment followed by the JSON,
                    // with no terminator.
                    Writer().WriteStringLine("config_app_web =");
                    Writer().WriteStringLine(content);
                }
                else
                {
                    // Ejs and Ets output is an exported constant; the trailing ";" line closes the
                    // statement after the multi-line JSON.
                    Writer().WriteStringLine("export const config_app_web =");
                    Writer().WriteStringLine(content);
                    Writer().WriteStringLine(";");
                }

            }
            else
            {
                var total_bld = new StringBuilder();
                // Remaining engines read a leading text from the export override folder under
                // 编译自定义/Ts; a missing file makes File.ReadAllText throw and stops the write.
                var tops = ReadCustomFile(new string[] { "Ts", "内置组件" });
                total_bld.Append(tops);
                // AppendHashAsJson emits only the comma-separated key/value lines with no
                // enclosing braces, and they are placed between the two file contents unchanged.
                this.AppendHashAsJson(serverPointConfig, total_bld, 0);

                // A second custom file is appended after the generated lines, so the output is
                // leading file, generated lines, trailing file.
                var checkPluginPath = ReadCustomFile(new string[] { "Ts", "ApiLinkStaticConfig.ts" });
                total_bld.Append(checkPluginPath);
                Writer().WriteStringLine(total_bld.ToString());
            }
        }
        /// <summary>
        /// Nests the given database's fields under a single key of the root tree.
        /// </summary>
        private void AddDatabaseConfig(ZmHash serverPointConfig, QuanoTec.Sys.Model.SysSetDatabase db)
        {
            var dbConfig = new ZmHash();
            this.FillDatabaseInfo(db, dbConfig);
            serverPointConfig.Add(Core2.ResourceKeys.bjez(), dbConfig);
        }
        /// <summary>
        /// Adds an "ApiAccessRecord" section only when global settings exist and the owner is
        /// neither empty nor the literal "None"; otherwise the tree is left untouched.
        /// </summary>
        private void AddApiAccessRecord(ZmHash serverPointConfig)
        {
            SysGlobal global = ProjectContext().GetGlobalSettings();
            ZmHash recordConfig = new ZmHash();
            if (global != null && !String.IsNullOrEmpty(global.GetOwner()) && global.GetOwner() != "None")
            {
                recordConfig.Add(Core2.ResourceKeys.ahqd(), global.GetOwner());
                // The contact value is stored under "RecordApiAccessType"; no check is made on it.
                recordConfig.Add("RecordApiAccessType", global.GetContact());
                // The attempt count is written only when positive, so 0 or a negative count leaves
                // that key out.
                if (global.GetAttempts() > 0)
                {
                    recordConfig.Add(Core2.ResourceKeys.akik(), global.GetAttempts());
                }
                serverPointConfig.Add("ApiAccessRecord", recordConfig);
            }
        }
        /// <summary>
        /// Builds one nested entry per sub-project database, keyed by its Name, under
        /// "config_sub_projects_db".
        /// </summary>
        private void AddSubProjectDatabases(ZmHash serverPointConfig)
        {
            if (GetDatabases() != null && GetDatabases().Count > 0)
            {
                var subProjectDbs = new ZmHash();
                // Each database gets its own fresh hash, so entries never share fields.
                foreach (var subDb in GetDatabases())
                {
                    var subDbDic = new ZmHash();
                    this.FillDatabaseInfo(subDb, subDbDic);
                    subProjectDbs.Add(subDb.Name, subDbDic);
                }
                if (subProjectDbs.Count > 0)
                {
                    serverPointConfig.Add("config_sub_projects_db", subProjectDbs);
                }
            }
        }

        /// <summary>
        /// Writes one database's fields into db_dic; which fields appear depends on the database's
        /// extra rank and the template engine.
        /// </summary>
        private void FillDatabaseInfo(SysSetDatabase db, ZmHash db_dic)
        {
            // A positive extra rank switches to a custom form: the type key holds the extra tag,
            // the database writes its own parameters, and none of the fields below are added.
            if (db.GetExtraRank() > 0)
            {
                db_dic.Add(Core2.ResourceKeys.ahqd(), db.GetExtraTag());
                db.WriteHashParams(db_dic);
                return;
            }

            // Standard form starts with the DatabaseType name as text, e.g. "MySql".
            db_dic.Add(Core2.ResourceKeys.ahqd(), db.DbType.ToString());
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
            {
                // NetMvc gets only the raw connection string besides the type; user name and
                // password are not added separately in this branch.
                db_dic.Add("conn_string", db.ConnStr);
            }
            else
            {
                var dbName = db.DbDbName;
                var port = "";
                var server = db.DbDataSource;
                // A port of 0 or less leaves port as an empty string, which the JDBC branch
                // replaces with a default and the other branch writes as "".
                if (db.DbPort > 0)
                {
                    port = db.DbPort.ToString();
                }
                // A positive extra order rewrites the server through
                // BuildCurProjectDbSourceForPathType before any URL is built.
                if (db.GetExtraOrder() > 0)
                {
                    server = QuanoTec.Sys.Global.AppEnvironment.BuildCurProjectDbSourceForPathType(server, db.GetExtraOrder());
                }

                // JFMaker needs a single JDBC URL instead of separate source, name and port
                // fields.
                if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.JFMaker)
                {
                    string dbUrl = "";
                    string dbTemplate = "";
                    if (db.DbType == DatabaseType.SqlServer)
                    {
                        dbUrl = "jdbc:jtds:sqlserver";
                        if (string.IsNullOrEmpty(port))
                        {
                            port = "1433";
                        }
                        // Only an exact "." is mapped to "localhost"; other server spellings pass
                        // through as they are.
                        if (server == ".")
                        {
                            server = "localhost";
                        }
                        dbTemplate = dbUrl + "://" + server + ":" + port + ";DatabaseName=" + dbName + ";charset=utf8";
                    }
                    else if (db.DbType == DatabaseType.MySql)
                    {
                        dbUrl = "jdbc:mysql";
                        if (string.IsNullOrEmpty(port))
                        {
                            port = "3306";
                        }
                        dbTemplate = dbUrl + "://" + server + ":" + port + "/" + dbName + "?characterEncoding=UTF-8";
                    }
                    else
                    {
                        // Other database types get a resource-provided prefix joined directly to
                        // the server, with no port or database name.
                        dbUrl = Core2.ResourceKeys.bjfk();
                        dbTemplate = dbUrl + server;
                    }
                    db_dic.Add(Core2.ResourceKeys.ajxu(), dbTemplate);
                }
                else
                {
                    // Non-JFMaker engines receive source, name and port as separate fields.
                    db_dic.Add("db_source", server);
                    db_dic.Add("db_name", dbName);
                    db_dic.Add(Core2.ResourceKeys.akik(), port);
                }

                // User name and password are added in both non-NetMvc branches, after the URL or
                // the separate fields.
                db_dic.Add(Core2.ResourceKeys.bjfm(), db.DbUserName);
                db_dic.Add("password", db.DbUserPwd);
            }
        }
        /// <summary>
        /// 写为jfinal规范的格式
        /// </summary>
        private void AddDruidPlugin(StringBuilder bld, ZmHash serverPointConfig, DatabaseType db_type,
            string dbName, string userName, string pwd)
        {
            //外层节点
            ZmHash rootConfig = new ZmHash();
            // The same rootConfig object is added first and filled afterwards, so the later Add
            // calls still appear under this key.
            serverPointConfig.Add("com.jfinal.plugin.druid.DruidPlugin", rootConfig);
            //callbackClass和callbackMethod
            ZmHash callConfig = new ZmHash();
            ZmHash callClassConfig = new ZmHash();
            // The class and method names here are fixed strings written into the output, not
            // values looked up at run time.
            callClassConfig.Add("className", "com.jfinal.plugin.setting.SettingLoaderFactory.getSettingLoader");
            callConfig.Add("callbackClass", callClassConfig);
            rootConfig.Add("staticConstructor", callConfig);
            ZmHash callMethodConfig = new ZmHash();
            ZmHash callMethodDetail = new ZmHash();
            callMethodDetail.Add("methodName", "getDruidLoaderFactory");
            callMethodConfig.Add(Core2.ResourceKeys.aiqz(), callMethodDetail);
            rootConfig.Add("callbackMethod", callMethodConfig);
            //field
            ZmHash filedConfig = new ZmHash();
            // The URL is made from dbName alone, with no server, port or type check.
            filedConfig.Add(Core2.ResourceKeys.ajxu(), "jdbc:mysql://" + dbName + "?characterEncoding=UTF-8");
            //此处变量也追加替换变量
            filedConfig.Add(Core2.ResourceKeys.bjfm(), Core2.ResourceKeys.bccs());
            filedConfig.Add("password", Core2.ResourceKeys.bccs());
            rootConfig.Add("fieldConfig", filedConfig);
            //init函数
            ZmHash pluginConfig = new ZmHash();
            // The init body is the namespace made from the app code name, the category code name
            // and "cs", joined by dots, placed under "onInterceptorLoad" at the root rather than
            // inside the plugin node.
            string initFunc = ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { DefaultAppCodeName(), DefaultCategoryCodeName(), "cs" }).JoinAll(".");
            pluginConfig.Add("initMethodBody", initFunc);
            serverPointConfig.Add("onInterceptorLoad", pluginConfig);
        }
        /// <summary>
        /// Reads a UTF-8 text file from ExportPathOverride/编译自定义 joined with the given sub-path
        /// parts; a missing file throws.
        /// </summary>
        private static string ReadCustomFile(params string[] paths)
        {
            return System.IO.File.ReadAllText(System.IO.Path.Combine(QuanoTec.Sys.Global.AppEnvironment.ExportPathOverride, "编译自定义", System.IO.Path.Combine(paths)), Encoding.UTF8);
        }
        /// <summary>
        /// Writes the hash's entries as JSON-style "key":value pairs without enclosing braces,
        /// recursing into nested hashes and lists with one more tab per level.
        /// </summary>
        private void AppendHashAsJson(ZmHash serverPointConfig, System.Text.StringBuilder bld, int interval)
        {
            var intervalStr = BuildIndent(interval);
            bool firstitem = true;
            // A comma and newline go before every entry except the first, so no trailing comma
            // appears after the last.
            foreach (var key in serverPointConfig.Keys)
            {
                if (firstitem)
                {
                    firstitem = false;
                }
                else
                {
                    // The separator is written before the indent of the next key, so each pair
                    // starts on its own line.
                    bld.Append(",");
                    bld.AppendLine();
                }
                var value = serverPointConfig.GetVal(key);
                //根类型带key
                bld.Append(intervalStr);
                bld.Append("\"" + key + "\"");
                bld.Append(":");
                // A list is written as an array of objects; each element must be a ZmHash, since
                // the foreach cast throws on any other element type.
                if (value is ZmHashList)
                {
                    //进去就数组时
                    var hlist = value as ZmHashList;
                    bld.Append("[");
                    bld.AppendLine();
                    bool firstInDetail = true;
                    // Between list elements only a comma is written, so the output reads "},{"
                    // with the next object's fields on a new line.
                    foreach (ZmHash value_detail in hlist)
                    {
                        if (firstInDetail)
                        {
                            firstInDetail = false;
                        }
                        else
                        {
                            bld.Append(",");
                        }
                        bld.Append("{");
                        bld.AppendLine();
                        // Nested objects get the next indent level; the braces themselves are
                        // written at column start without indent.
                        this.AppendHashAsJson(value_detail, bld, interval + 1);
                        bld.AppendLine();
                        bld.Append("}");
                    }
                    bld.AppendLine();
                    bld.Append("]");
                }
                else if (value is ZmHash)
                {
                    bld.Append("{");
                    bld.AppendLine();
                    this.AppendHashAsJson(value as ZmHash, bld, interval + 1);
                    bld.AppendLine();
                    bld.Append("}");
                }
                else if (value is String)
                {
                    // Strings are wrapped in double quotes as they are, with no escaping of quotes
                    // or backslashes inside the value.
                    bld.Append("\"" + serverPointConfig.GetStringValue(key) + "\"");
                }
                else if (value == null)
                {
                    // A null value becomes the bare literal null.
                    bld.Append("null");
                }
                else
                {
                    // Numbers and other values are written unquoted through GetStringValue, e.g.
                    // an int 3 becomes 3.
                    bld.Append(serverPointConfig.GetStringValue(key));
                }
            }
        }
        /// <summary>
        /// Writes the hash as "key value" pairs, one per line with tab indents by default, or
        /// comma-separated and brace-wrapped on a single line when noLine is true.
        /// </summary>
        internal static void AppendHashAsBlock(ZmHash serverPointConfig, System.Text.StringBuilder bld, int interval, bool noLine = false)
        {
            var intervalStr = BuildIndent(interval);
            bool firstitem = true;
            foreach (var key in serverPointConfig.Keys)
            {
                var value = serverPointConfig.GetVal(key);
                // List values are skipped completely, and do not affect the first-item flag
                // either.
                if (!(value is ZmHashList))
                {
                    if (firstitem)
                    {
                        firstitem = false;
                    }
                    else
                    {
                        // Single-line mode separates entries with commas; multi-line mode starts
                        // each entry on a new line.
                        if (noLine)
                        {
                            bld.Append(",");
                        }
                        else
                        {
                            bld.AppendLine();
                        }
                    }
                    if (!noLine)
                    {
                        bld.Append(intervalStr);
                    }
                    bld.Append(key);
                    bld.Append(" ");
                    // A nested hash in multi-line mode is written as the key alone on its line,
                    // followed by its children one indent deeper, with no braces.
                    if (value is ZmHash)
                    {
                        if (noLine)
                        {
                            bld.Append("{");
                            AppendHashAsBlock(value as ZmHash, bld, interval + 1, noLine);
                            bld.Append("}");
                        }
                        else
                        {
                            bld.AppendLine();
                            AppendHashAsBlock(value as ZmHash, bld, interval + 1, noLine);
                        }
                    }
                    else
                    {
                        // Scalar values are written after the key and a space, e.g. "port 3306".
                        bld.Append(serverPointConfig.GetStringValue(key));
                    }
                }
            }
        }
        /// <summary>
        /// Returns interval tab characters, e.g. 2 gives two tabs; 0 or a negative count gives an
        /// empty string.
        /// </summary>
        private static string BuildIndent(int interval)
        {
            var interval_str = "\t";
            var result = "";
            for (int i = 0; i < interval; i++)
            {
                result += interval_str;
            }
            return result;
        }
        /// <summary>
        /// Adds a fixed logging section and sets "developerMode" to the string "1"; used only on
        /// the NetMvc path.
        /// </summary>
        private void AddLogConfig(ZmHash serverPointConfig)
        {
            //log4j
            ZmHash root = new ZmHash();
            ZmHash child = new ZmHash();
            child.Add("Target", Core2.ResourceKeys.bfgt());
            child.Add("layout", "com.jfinal.log.Log4jLayout");
            child.Add("ConversionPattern", Core2.ResourceKeys.bfgt());
            root.Add("com.jfinal.log.Log4jLog.ConsoleAppender", child);
            serverPointConfig.Add("log4jProperties", root);
            // The flag is stored as the string "1", so serialization writes it quoted.
            serverPointConfig.Add("developerMode", "1");
        }
        /// <summary>
        /// Records the database type by name and nests the connection string under a resource-named
        /// key.
        /// </summary>
        private void AddConnectionString(ZmHash serverPointConfig, DatabaseType dbType, string connectString)
        {
            serverPointConfig.Add("conn_string_db_type", dbType.ToString());
            ZmHash connConfig = new ZmHash();
            string connValue = connectString;
            // For SQL Server only, and only when the string does not already mention
            // MultipleActiveResultSets, a resource suffix is appended.
            if (dbType == DatabaseType.SqlServer && !connectString.Contains("MultipleActiveResultSets"))
            {
                // Example: "Server=a;Database=b" first becomes "Server=a;Database=b;" so the
                // appended suffix starts a new setting.
                if (!connectString.EndsWith(";"))
                {
                    connValue += ";";
                }
                connValue += Core2.ResourceKeys.bjgh();
            }
            connConfig.Add(Core2.ResourceKeys.bjgi(), connValue);
            serverPointConfig.Add(Core2.ResourceKeys.bjgj(), connConfig);
        }
        /// <summary>
        /// Picks the output base name from the template engine; None and NetMvc share one name, and
        /// any engine not listed falls through to the last default.
        /// </summary>
        private void InitFileBaseName()
        {
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.None || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
            {
                SetFileBaseName(Core2.ResourceKeys.bjgk());
                return;
            }
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.JFMaker)
            {
                SetFileBaseName(Core2.ResourceKeys.bjgl());
                return;
            }
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Mako || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ejs || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ets)
            {
                SetFileBaseName(Core2.ResourceKeys.akqj());
                return;
            }
            SetFileBaseName(Core2.ResourceKeys.aklv());
        }
        /// <summary>
        /// NetMvc gets an empty namespace from the rule, TpPhp and Ejs/Ets get one resource-named
        /// segment each, and every other engine gets a namespace built directly with one fixed
        /// segment rather than through the project rule.
        /// </summary>
        internal override QuanoTec.Sys.GenCode.ZmNameSpace GetRootSubNamespace()
        {
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
            {
                return ProjectContext().GetNamespaceRule().NewSelfNameSpace(System.Array.Empty<string>());
            }
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.TpPhp)
            {
                return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { Core2.ResourceKeys.akqj() });
            }
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ejs || LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ets)
            {
                return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { Core2.ResourceKeys.ajxa() });
            }
            return new QuanoTec.Sys.GenCode.ZmNameSpace() { segments = { Core2.ResourceKeys.aufh() } };
        }
        /// <summary>
        /// For JFMaker, when CodeName ends with a resource suffix, the text from the last
        /// occurrence of a second resource marker onward is cut off; otherwise CodeName is returned
        /// unchanged.
        /// </summary>
        internal override string GetOutputName()
        {
            if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.JFMaker && LanguageSet().CodeName.EndsWith(Core2.ResourceKeys.bjgm()))
            {
                int index = LanguageSet().CodeName.LastIndexOf(Core2.ResourceKeys.ajsg());
                // If the marker is not found, LastIndexOf returns -1 and Substring throws.
                return LanguageSet().CodeName.Substring(0, index);
            }
            return LanguageSet().CodeName;
        }
        /// <summary>
        /// Returns the list set by SetDatabases, or null if it was never set.
        /// </summary>
        public List<SysSetDatabase> GetDatabases()
        {
            return databases;
        }
        internal void SetDatabases(List<SysSetDatabase> value)
        {
            databases = value;
        }
        /// <summary>
        /// Saves the text buffered in Writer() as FileBaseName plus an extension chosen by the
        /// engine, using the base file writer.
        /// </summary>
        internal override void WriteFile(string folder)
        {
            string extension = Core2.ResourceKeys.akfr();
            bool overwrite = false;
            // None and NetMvc keep the default extension; each other listed engine has its own,
            // and unlisted engines share a final fallback.
            if (LanguageSet().Template != QuanoTec.ZmTemplate.TemplateEngine.None && LanguageSet().Template != QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
            {
                if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.JFMaker)
                {
                    extension = Core2.ResourceKeys.bjgn();
                }
                else if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Mako)
                {
                    extension = Core2.ResourceKeys.bjgo();
                }
                else if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ets)
                {
                    extension = Core2.ResourceKeys.awca();
                }
                else if (LanguageSet().Template == QuanoTec.ZmTemplate.TemplateEngine.Ejs)
                {
                    extension = Core2.ResourceKeys.aqyh();
                }
                else
                {
                    extension = Core2.ResourceKeys.alvg();
                }
            }
            // Example: base name "app" with extension "json" gives folder/app.json.
            string filePath = System.IO.Path.Combine(folder, string.Concat(FileBaseName(), ".", extension));
            string content = Writer().ToString();
            // Overwrite is always passed as false here.
            this.WriteTextFile(filePath, content, overwrite);
        }
    }
}
