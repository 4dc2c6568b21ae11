using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.Json;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using Core2;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// 本机设置：读写 AppsettingsUtil 所用的设置文件（设置节里的值都是字符串）。
    /// Init 在每个程序启动时调用，填写 AppEnvironment 的 ProjectDb、ProjectPath（及各语言代码生成目录、模板导出目录）、LocalConfig、
    /// CurLocalIp、PlatformId 及默认配置库。
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 本程序支持的最低配置库版本
        /// </summary>
        public const string MinSupportCfgVersion = "2.6.7.1190";

        /// <summary>
        /// 本程序支持的最低项目库版本
        /// </summary>
        public const string MinSupportProjectVersion = "2.6.7.1190";

        /// <summary>
        /// 本地配置模式：系统管理只提供应用与参数管理
        /// </summary>
        public static bool useLocalConfig = false;

        /// <summary>
        /// 移动端判定的缓存；为空时按请求头判定
        /// </summary>
        public static bool? cachedLicenseState = null;

        /// <summary>
        /// 同一用户只允许一处在线
        /// </summary>
        public static bool checkProjectVersion = false;

        /// <summary>
        /// 登录时校验验证码
        /// </summary>
        public static bool checkCfgVersion = true;

        /// <summary>
        /// 在线用户检查的间隔（分钟）
        /// </summary>
        public static int retryCount = 1;

        /// <summary>
        /// 在线用户无心跳后移除的时间（分钟）
        /// </summary>
        public static int timeoutSeconds = 20;

        internal const string KeyProjectDbType = "ProjectDbType";
        internal const string KeyProjectDbConnection = "ProjectDbConnection";
        internal const string KeyPlatformDbType = "CurPlatformDbType";
        internal const string KeyPlatformDataSource = "CurPlatformDataSource";
        internal const string KeyPlatformUserName = "CurPlatformUserName";
        internal const string KeyPlatformUserPwd = "CurPlatformUserPwd";
        internal const string KeyProjectPath = "ProjectPath";
        internal const string KeyPlatformId = "PlatformId";
        internal const string KeyLocalIp = "CurLocalIp";
        internal const string KeyCurProjectId = "CurProjectId";
        internal const string KeyLocalConfig = "LocalConfig";

        /// <summary>
        /// 读取设置文件并填写运行环境。文件不存在时抛 FileNotFoundException，
        /// 内容不是有效的设置时抛 InvalidDataException。
        /// </summary>
        public static void Init()
        {
            Dictionary<string, string> settings = ReadSettings();

            SysSetDatabase projectDb = new SysSetDatabase();
            projectDb.DbType = ParseDbType(GetValue(settings, KeyProjectDbType));
            string connStr = GetValue(settings, KeyProjectDbConnection);
            if (string.IsNullOrEmpty(connStr))
            {
                throw new InvalidDataException("设置文件缺少 " + KeyProjectDbConnection + ": " + AppsettingsUtil.AppsettingsPath);
            }
            FillFromConnStr(projectDb, connStr);
            // 相对路径的 SQLite 库文件放在程序目录下
            if (projectDb.DbType == DatabaseType.SQLite && !string.IsNullOrEmpty(projectDb.DbDataSource) && !Path.IsPathRooted(projectDb.DbDataSource))
            {
                projectDb.DbDataSource = Path.GetFullPath(projectDb.DbDataSource, AppEnvironment.AppDomainPath);
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = connStr;
                builder["Data Source"] = projectDb.DbDataSource;
                connStr = builder.ConnectionString;
            }
            projectDb.ConnStrOld = connStr;
            projectDb.Name = projectDb.DbDbName ?? projectDb.DbDataSource;
            projectDb.Remark = projectDb.Name;
            projectDb.IsEnabled = true;
            AppEnvironment.ProjectDb = projectDb;

            AppEnvironment.DefaultCfgDbType = ParseDbType(GetValue(settings, KeyPlatformDbType));
            AppEnvironment.DefaultCfgDataSource = GetValue(settings, KeyPlatformDataSource);
            AppEnvironment.DefaultCfgUserName = GetValue(settings, KeyPlatformUserName);
            AppEnvironment.DefaultCfgUserPwd = GetValue(settings, KeyPlatformUserPwd);

            string projectPath = GetValue(settings, KeyProjectPath);
            AppEnvironment.ProjectPath = string.IsNullOrEmpty(projectPath) ? AppEnvironment.AppDomainPath : Path.GetFullPath(projectPath, AppEnvironment.AppDomainPath);
            // 各语言的代码生成目录都在项目目录下（C# 为 ProjectPath/FirstSpace/ProductSpace/Name，与项目目录相同）；
            // 模板导出目录（tables、code 等模板目录）也是项目目录
            AppEnvironment.ExportPathOverride = AppEnvironment.CsharpBasePath = AppEnvironment.JavaBasePath = AppEnvironment.PhpBasePath = AppEnvironment.WeiXinBasePath = AppEnvironment.WeexBasePath = AppEnvironment.ReactNativeBasePath = AppEnvironment.UniAppBasePath = AppEnvironment.WinVueBasePath
                = AppEnvironment.PythonBasePath = AppEnvironment.NodeJsBasePath = AppEnvironment.NodeTsBasePath = AppEnvironment.WebVueBasePath = AppEnvironment.WebReactBasePath = AppEnvironment.MobiVueBasePath = AppEnvironment.ProjectPath;

            int platformId;
            AppEnvironment.PlatformId = int.TryParse(GetValue(settings, KeyPlatformId), out platformId) ? platformId : 0;

            string localIp = GetValue(settings, KeyLocalIp);
            AppEnvironment.CurLocalIp = string.IsNullOrEmpty(localIp) ? "127.0.0.1" : localIp;

            SysLocalConfig localConfig = ParseLocalConfig(GetValue(settings, KeyLocalConfig));
            AppEnvironment.LocalConfig = localConfig;
            // AI 接口的设置取自本地配置（修改后重启程序生效）
            AppEnvironment.ImageGenModelName = localConfig.AiType ?? "";
            AppEnvironment.AiApiKey = localConfig.AiModelName ?? "";
            AppEnvironment.AiApiSecret = localConfig.AiClientId ?? "";
            AppEnvironment.curAiClientSecret = localConfig.AiClientSecret ?? "";
            AppEnvironment.AiApiUrl = localConfig.AiBaseUrl ?? "";
        }

        /// <summary>
        /// 上次选中的项目；未保存过时为 0
        /// </summary>
        public static int LoadCurProjectId()
        {
            int projectId;
            return int.TryParse(GetValue(ReadSettings(), KeyCurProjectId), out projectId) ? projectId : 0;
        }

        public static void SaveCurProjectId(int projectId)
        {
            AppsettingsUtil.EditAppSettings(new Dictionary<string, string>() { { KeyCurProjectId, projectId.ToString() } });
        }

        /// <summary>
        /// 设置文件中保存的本地配置；未保存过时是新的空配置
        /// </summary>
        public static SysLocalConfig LoadLocalConfig()
        {
            return ParseLocalConfig(GetValue(ReadSettings(), KeyLocalConfig));
        }

        /// <summary>
        /// 把本地配置写入设置文件并作为当前的本地配置
        /// </summary>
        public static void SaveProjectLocalConfig(SysLocalConfig localConfig)
        {
            ZmHash hash = new ZmHash();
            localConfig.ToHash(hash);
            AppsettingsUtil.EditAppSettings(new Dictionary<string, string>() { { KeyLocalConfig, JsonHelper.HashToJsonOneLine(hash) } });
            AppEnvironment.LocalConfig = localConfig;
        }

        /// <summary>
        /// 按点分的各段数字比较版本号，缺的段当 0，例如 "2.6" 与 "2.6.0" 相等，"2.10" 大于 "2.9"。
        /// 返回负数、0、正数。空版本号当 "0"；不是数字的段按序号字符比较。
        /// </summary>
        public static int CompareVersion(string version1, string version2)
        {
            string[] parts1 = (string.IsNullOrEmpty(version1) ? "0" : version1).Trim().Split('.');
            string[] parts2 = (string.IsNullOrEmpty(version2) ? "0" : version2).Trim().Split('.');
            int count = Math.Max(parts1.Length, parts2.Length);
            for (int i = 0; i < count; i++)
            {
                string p1 = i < parts1.Length ? parts1[i].Trim() : "0";
                string p2 = i < parts2.Length ? parts2[i].Trim() : "0";
                long n1, n2;
                int result;
                if (long.TryParse(p1, out n1) && long.TryParse(p2, out n2))
                {
                    result = n1.CompareTo(n2);
                }
                else
                {
                    result = string.CompareOrdinal(p1, p2);
                }
                if (result != 0)
                {
                    return result < 0 ? -1 : 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 设置节（ResourceKeys.AppSettingsKey）里的全部值
        /// </summary>
        internal static Dictionary<string, string> ReadSettings()
        {
            string path = AppsettingsUtil.AppsettingsPath;
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("设置文件不存在", path);
            }
            Dictionary<string, string> settings = new Dictionary<string, string>();
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path, System.Text.Encoding.UTF8)))
                {
                    JsonElement section;
                    if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty(ResourceKeys.AppSettingsKey, out section) || section.ValueKind != JsonValueKind.Object)
                    {
                        throw new InvalidDataException("设置文件缺少设置节: " + path);
                    }
                    foreach (JsonProperty property in section.EnumerateObject())
                    {
                        settings[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                    }
                }
            }
            catch (JsonException ex)
            {
                throw new InvalidDataException("设置文件格式错误: " + path, ex);
            }
            return settings;
        }

        private static string GetValue(Dictionary<string, string> settings, string key)
        {
            string value;
            return settings.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// 数据库类型名（DatabaseType 的成员名，不分大小写）；空或不认识的按 SqlServer
        /// </summary>
        private static DatabaseType ParseDbType(string dbType)
        {
            DatabaseType result;
            if (!string.IsNullOrEmpty(dbType) && Enum.TryParse<DatabaseType>(dbType.Trim(), true, out result))
            {
                return result;
            }
            return DatabaseType.SqlServer;
        }

        /// <summary>
        /// 从连接串取出数据源、库名、用户名和密码
        /// </summary>
        private static void FillFromConnStr(SysSetDatabase db, string connStr)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connStr;
            db.DbDataSource = FirstValue(builder, "Data Source", "Server", "Host");
            db.DbDbName = FirstValue(builder, "Initial Catalog", "Database");
            db.DbUserName = FirstValue(builder, "uid", "User ID", "User");
            db.DbUserPwd = FirstValue(builder, "pwd", "Password");
        }

        private static string FirstValue(DbConnectionStringBuilder builder, params string[] keys)
        {
            foreach (string key in keys)
            {
                object value;
                if (builder.TryGetValue(key, out value) && value != null)
                {
                    return value.ToString();
                }
            }
            return null;
        }

        private static SysLocalConfig ParseLocalConfig(string json)
        {
            SysLocalConfig localConfig = new SysLocalConfig();
            if (!string.IsNullOrEmpty(json))
            {
                localConfig.FormHash(JsonHelper.JsonToHash(json));
            }
            return localConfig;
        }
    }
}
