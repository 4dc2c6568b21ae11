using System;
using System.IO;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The start-up every program runs: Config.Init reads the settings file that AppsettingsUtil
    /// edits (next to the program) and fills AppEnvironment; the current project id is kept there too.
    /// </summary>
    [Collection("SettingsFile")]
    public class StartupTests : IDisposable
    {
        private const string FreshSettings = @"{
  ""AppSettingsKey"": {
    ""ProjectDbType"": ""SQLite"",
    ""ProjectDbConnection"": ""Data Source=platform.db"",
    ""CurPlatformDbType"": ""SQLite"",
    ""CurPlatformDataSource"": """",
    ""CurPlatformUserName"": """",
    ""CurPlatformUserPwd"": """",
    ""ProjectPath"": ""projects"",
    ""PlatformId"": ""1"",
    ""CurLocalIp"": ""127.0.0.1"",
    ""CurProjectId"": ""0""
  }
}";

        public void Dispose()
        {
            File.Delete(AppsettingsUtil.AppsettingsPath);
        }

        [Fact]
        public void Init_fills_the_environment_and_the_current_project_id_is_kept()
        {
            File.WriteAllText(AppsettingsUtil.AppsettingsPath, FreshSettings);

            Config.Init();

            Assert.Equal(DatabaseType.SQLite, AppEnvironment.ProjectDb.DbType);
            string dbFile = Path.Combine(AppEnvironment.AppDomainPath, "platform.db");
            Assert.Equal(dbFile, AppEnvironment.ProjectDb.DbDataSource);
            Assert.Contains(dbFile, AppEnvironment.ProjectDb.ConnStr);
            Assert.Equal(DatabaseType.SQLite, AppEnvironment.DefaultCfgDbType);
            Assert.Equal(1, AppEnvironment.PlatformId);
            Assert.Equal("127.0.0.1", AppEnvironment.CurLocalIp);
            Assert.Equal(Path.Combine(AppEnvironment.AppDomainPath, "projects"), AppEnvironment.ProjectPath);
            Assert.NotNull(AppEnvironment.LocalConfig);
            Assert.Equal(0, Config.LoadCurProjectId());

            Config.SaveCurProjectId(7);

            Assert.Equal(7, Config.LoadCurProjectId());
            // the other settings stay, so the next start still works
            Config.Init();
            Assert.Equal(1, AppEnvironment.PlatformId);
        }

        [Fact]
        public void A_missing_or_broken_settings_file_stops_the_start()
        {
            File.Delete(AppsettingsUtil.AppsettingsPath);
            Assert.Throws<FileNotFoundException>(() => Config.Init());

            File.WriteAllText(AppsettingsUtil.AppsettingsPath, "{ \"AppSettingsKey\": { \"ProjectDbType\": ");
            Assert.Throws<InvalidDataException>(() => Config.Init());

            File.WriteAllText(AppsettingsUtil.AppsettingsPath, "{ \"AppSettingsKey\": { \"ProjectDbType\": \"SQLite\" } }");
            Assert.Throws<InvalidDataException>(() => Config.Init());
        }

        [Fact]
        public void Versions_compare_part_by_part()
        {
            Assert.True(Config.CompareVersion("2.10", "2.9") > 0);
            Assert.Equal(0, Config.CompareVersion("2.6", "2.6.0"));
            Assert.True(Config.CompareVersion(null, Config.MinSupportCfgVersion) < 0);
        }
    }
}
