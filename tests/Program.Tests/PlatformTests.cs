using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using Xunit;
using Keys = Core2.ResourceKeys;

namespace Program.Tests
{
    /// <summary>
    /// The job tool (AppTools.JobTool) as torranex's JobProcess calls it ("job Query", "job ExecAllOnes"),
    /// on the current project's configuration database: a SQLite file the test makes, holding the job
    /// table under the names the job DAL itself uses (hidden names come out as their keys).
    /// </summary>
    [Collection("SettingsFile")]
    public class PlatformTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));
        private readonly SysProject oldProject = AppEnvironment.CurProject;
        private readonly string db;

        public PlatformTests()
        {
            Directory.CreateDirectory(dir);
            db = Path.Combine(dir, "cfg.db");
            string[] jobColumns = { Keys.StartTime(), Keys.EndTime(), Keys.PeriodValue(), Keys.SchedulerType(), Keys.ExecType(),
                Keys.ExecPeriodType(), Keys.GroupName(), Keys.Alias(), Keys.ItemName(), Keys.RefSno(), Keys.OwnerSno(), Keys.JobStatus(),
                Keys.LastRunTime(), Keys.NextRunTime(), Keys.MainScript(), Keys.Text1(), Keys.Text5(), Keys.Text2(), Keys.Text3(),
                Keys.Text4(), Keys.Int1(), Keys.String1(), Keys.String3(), Keys.Remark(), "packageno" };
            // SQLite keeps dates as text; typed columns let empty cells read back as empty
            var columns = new List<string> { "SNO", "NAME", "IDT", "EDT", "RNO", "ACV", "MF", "EC" };
            columns.AddRange(jobColumns);
            Sql("CREATE TABLE " + Keys.JobTable() + " (" + string.Join(" TEXT, ", columns) + " TEXT)");
            // torranex makes the chosen project current; its configuration database is where the jobs live
            AppEnvironment.CurProject = new SysProject { ProjectId = 7301, Name = "shop", CfgDbType = DatabaseType.SQLite, CfgDataSource = db };
        }

        public void Dispose()
        {
            AppEnvironment.CurProject = oldProject;
            SqliteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        void Sql(string sql, params object[] values)
        {
            using (var conn = new SqliteConnection("Data Source=" + db))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A job row: created at <paramref name="created"/>, enabled or not, run window, kind and last run.</summary>
        void AddJob(string sno, string name, string alias, DateTime created, bool enabled, DateTime start, DateTime end,
            JobExecType execType, int period, JobExecPeriodType periodType, DateTime? lastRun)
        {
            Sql("INSERT INTO " + Keys.JobTable() + " (SNO, NAME, IDT, ACV, " + Keys.Alias() + ", " + Keys.StartTime() + ", " + Keys.EndTime() + ", "
                + Keys.ExecType() + ", " + Keys.PeriodValue() + ", " + Keys.ExecPeriodType() + ", " + Keys.LastRunTime()
                + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                sno, name, created, enabled ? 1 : 0, alias, start, end, (int)execType, period, (int)periodType, lastRun);
        }

        [Fact]
        public void JobExecAllOnes_stops_at_the_job_list_query_before_any_job_starts()
        {
            DateTime now = DateTime.Now;
            AddJob("J001", "due", "a", now.AddDays(-9), true, now.AddDays(-1), now.AddDays(1), JobExecType.Ones, 0, JobExecPeriodType.Second, null);
            var started = new List<string>();

            // job ExecAllOnes reads the jobs as job Query does (GetALLJob); that list query's given
            // condition brings its own " WHERE " after the one BaseSelect writes, so the scan ends there
            Exception error = Record.Exception(() => new JobTool().ExecJobOnes((type, msg, percent) => started.Add(msg)));

            Assert.Empty(started);
            Assert.Contains("near \"WHERE\"", Assert.IsType<SqliteException>(error).Message);
        }
    }
}
