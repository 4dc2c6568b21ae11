using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using QuanoTec.Sys.DAL;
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

        /// <summary>
        /// A DAL's table in a SQLite database: the base columns and the ones the DAL selects (hidden names come
        /// out as their keys), then the given statements.
        /// </summary>
        internal static void WriteTable(string db, object dal, params string[] sql)
        {
            string Get(string name) => (string)dal.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dal);
            string[] columns = ("SNO, NAME, IDT, EDT, RNO, ACV, MF, EC" + Get("CurrentSelectColumns")).Split(", ");
            using var conn = new SqliteConnection("Data Source=" + db);
            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = "CREATE TABLE " + Get("TableName") + " (" + string.Join(" TEXT, ", columns) + " TEXT);" + string.Join(";", sql);
            cmd.ExecuteNonQuery();
        }

        /// <summary>The global settings (SYS_GLOBAL) and their one row, which the generators read first.</summary>
        internal static void WriteGlobal(string db)
        {
            WriteTable(db, new SysGlobalDal(), "INSERT INTO SYS_GLOBAL (SNO) VALUES ('G1')");
        }
    }
}
