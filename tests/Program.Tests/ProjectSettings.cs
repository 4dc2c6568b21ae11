using System.IO;
using QuanoTec.Util;

namespace Program.Tests
{
    /// <summary>
    /// The settings file the programs' starts read (Config.Init), naming a SQLite project database and
    /// the project folder the test makes.
    /// </summary>
    internal static class ProjectSettings
    {
        internal static void Write(string projectDb, string projectPath, int platformId = 1)
        {
            File.WriteAllText(AppsettingsUtil.AppsettingsPath, @"{
  ""AppSettingsKey"": {
    ""ProjectDbType"": ""SQLite"",
    ""ProjectDbConnection"": ""Data Source=" + projectDb.Replace("\\", "/") + @""",
    ""CurPlatformDbType"": ""SQLite"",
    ""ProjectPath"": """ + projectPath.Replace("\\", "/") + @""",
    ""PlatformId"": """ + platformId + @""",
    ""CurLocalIp"": ""127.0.0.1"",
    ""CurProjectId"": ""0""
  }
}");
        }
    }
}
