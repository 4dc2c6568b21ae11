using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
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
    /// table under the names the job DAL itself uses (hidden names come out as their keys). Also the
    /// designer's password change on a signed-in session, whose update goes to that database, and the version
    /// read of the task service's platform upgrade pass on it.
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
            // the job table under the names the job DAL selects; SQLite keeps dates as text
            ProjectSettings.WriteTable(db, new DataAccess2.JobSettingsDAL());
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
        public void JobQuery_reads_the_jobs_from_the_project_database_newest_first_and_filters_them()
        {
            DateTime now = DateTime.Now;
            AddJob("J001", "backup", "nightly", now.AddDays(-3), true, now.AddDays(-1), now.AddDays(1), JobExecType.Period, 90, JobExecPeriodType.Minute, null);
            AddJob("J002", "mail", "mail-out", now.AddDays(-2), false, now.AddDays(-1), now.AddDays(1), JobExecType.Ones, 0, JobExecPeriodType.Second, null);
            AddJob("J003", "cleanup", "nightly-clean", now.AddDays(-1), true, now.AddDays(-1), now.AddDays(1), JobExecType.Period, 2, JobExecPeriodType.Day, now.AddHours(-1));

            // job Query -t nightly
            var tool = new JobTool();
            var sbMsg = new StringBuilder();
            List<SysSetJob> all = tool.GetALLJob(sbMsg);
            List<SysSetJob> found = tool.FindJob(all, "nightly", true);

            Assert.Equal(new[] { "J003", "J002", "J001" }, all.ConvertAll(j => j.SerialNo));
            Assert.Equal(new[] { "cleanup", "backup" }, found.ConvertAll(j => j.Name));
            SysSetJob cleanup = found[0], backup = found[1];
            Assert.Equal("nightly-clean", cleanup.Alias);
            Assert.True(cleanup.IsEnabled);
            Assert.False(all[1].IsEnabled);
            Assert.Equal(JobExecType.Period, backup.ExecType);
            Assert.Equal(TimeSpan.FromMinutes(90), backup.ExecPeriodTimeSpan);
            Assert.Equal(TimeSpan.FromDays(2), cleanup.ExecPeriodTimeSpan);
            Assert.Null(backup.LastRunTime);
            Assert.True(cleanup.LastRunTime.HasValue);
        }

        [Fact]
        public void JobExecAllOnes_starts_only_the_job_that_is_due()
        {
            DateTime now = DateTime.Now;
            // the scan goes newest first; the one due job is the oldest, so every other rule is checked before it
            AddJob("J001", "due", "a", now.AddDays(-9), true, now.AddDays(-1), now.AddDays(1), JobExecType.Period, 15, JobExecPeriodType.Minute, now.AddMinutes(-20));
            AddJob("J002", "period-not-yet", "b", now.AddDays(-8), true, now.AddDays(-1), now.AddDays(1), JobExecType.Period, 15, JobExecPeriodType.Minute, now.AddMinutes(-10));
            AddJob("J003", "once-already-ran", "c", now.AddDays(-7), true, now.AddDays(-1), now.AddDays(1), JobExecType.Ones, 0, JobExecPeriodType.Second, now.AddDays(-2));
            AddJob("J004", "window-over", "d", now.AddDays(-6), true, now.AddDays(-3), now.AddDays(-2), JobExecType.Ones, 0, JobExecPeriodType.Second, null);
            AddJob("J005", "disabled", "e", now.AddDays(-5), false, now.AddDays(-1), now.AddDays(1), JobExecType.Ones, 0, JobExecPeriodType.Second, null);

            var started = new List<string>();
            var tool = new JobTool();

            // job ExecAllOnes: a due job's run first loads the project's global settings, which this
            // database does not hold, so the scan ends at the database there
            Exception error = Record.Exception(() => tool.ExecJobOnes((type, msg, percent) => started.Add(msg)));

            Assert.Single(started);
            Assert.Contains("_due_", started[0]);
            Assert.IsAssignableFrom<DbException>(error);
        }

        [Fact]
        public void TaskUpgradePass_reads_the_version_from_the_project_primary_database()
        {
            // the platform upgrade pass of the task service asks each project's primary database for its version
            Sql("CREATE TABLE sys_globalparm (acode TEXT, taskid INTEGER, apptool TEXT, appid INTEGER)");
            Sql("CREATE TABLE sys_navigation (appid INTEGER, id INTEGER)");
            Sql("INSERT INTO sys_navigation (appid, id) VALUES (3, 9001)");
            Sql("INSERT INTO sys_globalparm VALUES ('1.0', 2, 'app', 1), ('2.0', 1, 'admainTool', 2), ('3.0', 1, 'app', 3), ('4.0', 5, 'app', 4)");

            string version = TaskTool.GetGlobalVersionCode(AppEnvironment.GetProjectPrimaryDB(AppEnvironment.CurProject));

            Assert.Equal("4.0", version);
        }

        /// <summary>A request of the designer whose design-session cookie names one session.</summary>
        private class SessionRequest : com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest
        {
            public override string GetCookie(string cookieName) => "S-7301";
        }

        [Fact]
        public void ChangePassword_takes_the_current_password_and_the_new_one_twice()
        {
            var request = new SessionRequest();
            var context = new com.jalvanix.ixritec.appcom.common.framework.ZmActiveContext
            {
                Request = request,
                Session = new com.jalvanix.ixritec.appcom.common.framework.ZmActiveSession(request)
            };
            var session = new UserSession
            {
                SessionID = "S-7301",
                CurrentUser = new SysUser { SerialNo = "U1", UserID = "ann", Phone = QuanoTec.Util.Com.CryptKit.MD5("old-pass") }
            };
            session.SetCultureId("zh-CN"); // as the login sets it
            QuanoTec.Sys.Core.OnlineUserList.Instance.Add(context, session);
            try
            {
                // a wrong current password is refused before anything is stored
                var wrong = new App.Localization.UserPassword { OldPassword = "guess", NewPassword = "new-pass", ConfirmPassword = "new-pass" };
                var message = new StringBuilder();
                Assert.False(Core.AuthenticationHelper.TryChangePassword(context, wrong, ref message));

                // the right current password and a matching new pair pass the checks and go to the user
                // table, where its key-built UPDATE stops
                var right = new App.Localization.UserPassword { OldPassword = "old-pass", NewPassword = "new-pass", ConfirmPassword = "new-pass" };
                Exception error = Record.Exception(() => Core.AuthenticationHelper.TryChangePassword(context, right, ref message));

                Assert.IsAssignableFrom<DbException>(error);
                Assert.Equal(QuanoTec.Util.Com.CryptKit.MD5("old-pass"), session.CurrentUser.Phone);
            }
            finally
            {
                QuanoTec.Sys.Core.OnlineUserList.Instance.Remove(context, session);
            }
        }

        // The SQL parser's column list, as ProviderFactory.ParseSql builds it.

        [Fact]
        public void ParseSql_column_list_is_distinct_only_for_select_distinct()
        {
            CodeGen.Pages.ColumnList Columns(string sql)
            {
                foreach (TalreVia.Expression part in QuanoTec.Framework.ETL.ProviderFactory.ParseSql(sql))
                {
                    if (part is CodeGen.Pages.ColumnList list) return list;
                }
                return null;
            }

            Assert.False(Columns("SELECT id, name FROM users").IsDistinct());
            Assert.True(Columns("SELECT DISTINCT name FROM users").IsDistinct());
        }
    }
}
