/*
 * Records request activity for the current project. Each save writes one row to a SQLite database
 * file. When there is content, it also writes one or more files into a per-session folder, and the
 * row and files are linked by the same formatted timestamp string. InsertRecord on the singleton
 * creates the database on first use and serializes inserts with a lock on the instance; SaveFile
 * and SaveTextLog are the entry points that call it. The read methods open the file without the
 * create prefix and return null, false or an empty map while it does not exist. TryGetFilePath
 * rebuilds a stored file's path from session id, timestamp and extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.db;
using Microsoft.Data.Sqlite;
using System.Data;
using System.Text;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 请求监控
    /// 使用 sqlite3 存储
    /// </summary>
    public class RequestMonitor
    {
        /// <summary>
        /// Eagerly created single instance; the same reference is the lock object in InsertRecord,
        /// so every insert from any thread goes through this one monitor.
        /// </summary>
        private static readonly RequestMonitor instance = new RequestMonitor();

        /// <summary>
        /// The private constructor leaves Instance as the only way to reach the shared database and
        /// folder logic.
        /// </summary>
        private RequestMonitor()
        {
        }

        public static RequestMonitor Instance => instance;

        internal const string JpgExtension = ".jpg";

        internal const string JsonExtension = ".json";

        internal const string PostJsonSuffix = "__post.json";

        /// <summary>
        /// The database file sits directly in RequestMonitorBaseDir, so reading this property also
        /// creates that folder if it is missing.
        /// </summary>
        private string DbPath
        {
            get
            {
                string p = Path.Combine(RequestMonitorBaseDir, Core2.ResourceKeys.apfg());
                return p;
            }
        }

        /// <summary>
        /// Connection string used for writing; the create prefix lets SQLite make the file, while
        /// the read methods use the default prefix and so never create it.
        /// </summary>
        private string DbPathForCreate => AppEnvironment.SqliteCreateConStrPre + DbPath;

        /// <summary>
        /// Binds one named value to the command, so inserted values travel as parameters rather
        /// than being spliced into the SQL text.
        /// </summary>
        private void AddParameter(SqliteCommand cmd, string key, object v) {
            SqliteParameter p = cmd.CreateParameter();
            p.Value = v;
            p.ParameterName = key;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// 保存请求内容
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="accountId"></param>
        /// <param name="bodyData"></param>
        internal static void SaveFile(string sessionId, string accountId, byte[] bodyData) {
            // The formatted timestamp is both the row's time column and the body file's name
            // prefix, which is what ties a database row to its saved body.
            string timeStr = DateTime.Now.ToString(Core2.ResourceKeys.apew());
            // The action and ip columns get fixed resource values here; the caller supplies only
            // the session and account.
            Instance.InsertRecord(Core2.ResourceKeys.apex(), sessionId, Core2.ResourceKeys.ahpr(), accountId, timeStr);

            // A null or zero-length body still gets a database row but no file; a second save with
            // the same timeStr and session replaces the earlier file.
            if (bodyData != null && bodyData.Length > 0)
            {
                string fn = Path.Combine(SessionIdDatDir(sessionId), timeStr + Core2.ResourceKeys.ajnk());
                File.WriteAllBytes(fn, bodyData);
            }

        }

        /// <summary>
        /// 查找文件名，失败返回false
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="timeStr"></param>
        /// <param name="extension"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal bool TryGetFilePath(string sessionId, string timeStr, string extension,ref string fileName) {
            // Unlike SessionIdDatDir this only checks the folder and never creates it; on a miss,
            // fileName keeps whatever value the caller passed in.
            string requestIdFileDir = Path.Combine(this.RequestMonitorBaseDir, sessionId);
            if (Directory.Exists(requestIdFileDir))
            {
                string str = Path.Combine(requestIdFileDir, timeStr + extension);
                if (File.Exists(str))
                {
                    fileName = str;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the per-session folder under the base directory, creating it on first use so the
        /// file writes that follow have a target.
        /// </summary>
        private static string SessionIdDatDir(string sessionId) {
            string targetDir = Path.Combine(Instance.RequestMonitorBaseDir, sessionId);
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            return targetDir;
        }

        internal static void SaveTextLog(string action, string sessionId, string ipvalue, string accountId, string requestText, string logChangeDesc) {
            string timeStr = DateTime.Now.ToString(Core2.ResourceKeys.apew());
            // The row is written first, even when neither text is present.
            Instance.InsertRecord(action, sessionId, ipvalue, accountId, timeStr);

            // The session folder is created only when at least one text is non-empty; each text
            // goes to its own UTF-8 file sharing the timestamp prefix.
            if (!string.IsNullOrEmpty(requestText) || !string.IsNullOrEmpty(logChangeDesc))
            {
                string targetDir = SessionIdDatDir(sessionId);

                if (!string.IsNullOrEmpty(logChangeDesc))
                {
                    File.WriteAllText(Path.Combine(targetDir, timeStr + Core2.ResourceKeys.allz()), logChangeDesc, System.Text.Encoding.UTF8);
                }
                if (!string.IsNullOrEmpty(requestText))
                {
                    File.WriteAllText(Path.Combine(targetDir, timeStr + Core2.ResourceKeys.apey()), requestText, System.Text.Encoding.UTF8);
                }
            }
        }

        /// <summary>
        /// Shared by both save methods; timeStr comes from the caller so the row matches the file
        /// names written afterwards.
        /// </summary>
        internal void InsertRecord(string action, string sessionId, string ipvalue, string accountId, string timeStr) {
            // Holding the lock keeps the existence check, schema creation and insert together, so
            // two threads cannot both try to create the schema.
            lock (instance)
            {
                // 如果没创建就创建
                if (!File.Exists(DbPath))
                {
                    // Runs only while the file is missing; the create prefix makes the file and
                    // the schema statement fills it.
                    CreateSqliteDb();
                }

                using (SqliteConnection conn = new SqliteConnection(DbPathForCreate))
                {
                    conn.Open();
                    using (SqliteCommand cmd = conn.CreateCommand()) {

                        // The parameter names in this resource insert text must match the five
                        // keys bound below.
                        cmd.CommandText = Core2.ResourceKeys.apez();

                        AddParameter(cmd, Core2.ResourceKeys.apfa(), timeStr);
                        AddParameter(cmd, Core2.ResourceKeys.akqh(), action);
                        AddParameter(cmd, Core2.ResourceKeys.ajup(), sessionId);
                        AddParameter(cmd, Core2.ResourceKeys.ajxu(), ipvalue);
                        AddParameter(cmd, Core2.ResourceKeys.akil(), accountId);

                        cmd.ExecuteNonQuery();
                    }
                    conn.Close();
                }

            }
        }


        /// <summary>
        /// Expects the caller to hold the lock from InsertRecord; the schema statement runs in a
        /// transaction that is committed before the connection closes.
        /// </summary>
        private void CreateSqliteDb() {
             
                string sql = Core2.ResourceKeys.apfb();
                using (SqliteConnection conn = new SqliteConnection(DbPathForCreate))
                {
                    conn.Open();
                    var transaction = conn.BeginTransaction();

                    using (SqliteCommand command = conn.CreateCommand())
                    {

                        //执行建表命令
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    conn.Close();
                 
            }
        }

        /// <summary>
        /// 按 dbid 返回一条记录，没有则返回null
        /// </summary>
        /// <param name="dbid"></param>
        /// <returns></returns>
        internal DataRow GetRecordRow(int dbid) {
            // Returns null when the database has never been written, without creating it.
            string db = DbPath;
            if (!File.Exists(db))
            {
                return null;
            }
            string connectionString = AppEnvironment.SqliteDefaultConStrPre + db;
            // The id is appended to the query text in decimal form; the first row of the result is
            // returned, or null when nothing matches.
            string sql = Core2.ResourceKeys.apfc() + dbid.ToString();
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                using (SqliteCommand command = conn.CreateCommand())
                {
                    command.CommandText = sql;
                    SqliteDataAdapter da = new SqliteDataAdapter(command);
                    DataSet dt = new DataSet();
                    da.Fill(dt);
                    DataTable dataTable = dt.Tables[0];   
                    if ( dataTable.Rows.Count > 0)
                    {
                        return dataTable.Rows[0];
                    }
                }
                conn.Close();
            }
            return null;
        }

        /// <summary>
        /// Returns false with a null table when no database exists; otherwise true, even when the
        /// table has no rows.
        /// </summary>
        internal bool TryGetRecords(int pageSize, out DataTable dt) {
            string db = DbPath;
            if (!File.Exists(db))
            {
                dt = null;
                return false;
            }
            string connectionString = AppEnvironment.SqliteDefaultConStrPre + db;
            string sql = Core2.ResourceKeys.apfd();
            // A pageSize of 1 or less keeps the unpaged query; a larger value is placed between
            // two query fragments, e.g. 20 gives fragment + "20" + fragment.
            if (pageSize > 1)
            {
                sql = Core2.ResourceKeys.apfe() + pageSize.ToString() + Core2.ResourceKeys.aiym();
            }
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                using (SqliteCommand command = conn.CreateCommand())
                {
                    command.CommandText = sql;
                    SqliteDataAdapter da = new SqliteDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    da.Fill(dataSet);
                    dt = dataSet.Tables[0];
                }
                conn.Close();
            }


            return true;
        }

        /// <summary>
        /// 读取全部记录，按时间字符串分组
        /// </summary>
        internal Dictionary<string, Dictionary<string, string>> LoadAllRecords() {
            // The map stays empty when no database exists.
            Dictionary<string, Dictionary<string, string>> keyValueMaps = new Dictionary<string, Dictionary<string, string>>();

            string pathFile = DbPath;
            if (!File.Exists(pathFile))
            {
                return keyValueMaps;
            }

            using (SqliteConnection conn = new SqliteConnection(AppEnvironment.SqliteDefaultConStrPre + pathFile))
            {
                conn.Open();
                using (SqliteCommand command = conn.CreateCommand())
                {
                    command.CommandText = Core2.ResourceKeys.apff();
                    using (SqliteDataReader sqlDataReader = command.ExecuteReader())
                    {

                        // Each row is read as five strings in column order, and the first column
                        // is the grouping key.
                        if (sqlDataReader.HasRows)
                        {
                            while (sqlDataReader.Read())
                            {
                                string timeStr = sqlDataReader.GetString(0);
                                string ipvalue = sqlDataReader.GetString(1);
                                string accountId = sqlDataReader.GetString(2);
                                string ActionValue = sqlDataReader.GetString(3);
                                string requestId = sqlDataReader.GetString(4);

                                Dictionary<string, string> vs = new Dictionary<string, string>();
                                // When a key repeats, the later row's values replace the earlier
                                // ones in the same inner dictionary, so only the last row per time
                                // string remains.
                                if (keyValueMaps.ContainsKey(timeStr))
                                {
                                    vs = keyValueMaps[timeStr];
                                    vs[Core2.ResourceKeys.apfa()] = ipvalue;
                                    vs[Core2.ResourceKeys.akqh()] = accountId;
                                    vs[Core2.ResourceKeys.ajxu()] = ActionValue;
                                    vs[Core2.ResourceKeys.akil()] = requestId;
                                }
                                else
                                {
                                    keyValueMaps.Add(timeStr, vs);
                                    vs.Add(Core2.ResourceKeys.apfa(), ipvalue);
                                    vs.Add(Core2.ResourceKeys.akqh(), accountId);
                                    vs[Core2.ResourceKeys.ajxu()] = ActionValue;
                                    vs.Add(Core2.ResourceKeys.akil(), requestId);
                                }
                            }
                        }
                    }
                    conn.Close();
                }

            }

            return keyValueMaps;
        }

        /// <summary>
        /// 平台指定了一个根目录
        /// </summary>
        private string RequestMonitorBaseDir {
            // The path is the application base folder, a resource-named subfolder and the current
            // project id, created on each access if missing; each project therefore keeps its own
            // logs and database.
            get {
                string logsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.apfh(), AppEnvironment.CurProjectId.ToString());
                if (!Directory.Exists(logsDir))
                {
                    Directory.CreateDirectory(logsDir);
                }

                return logsDir;
            }
        }
 

        /// <summary>
        /// Rebuilds a query string from the request's keys, skipping ten excluded keys; each kept
        /// pair is key, separator, value, in the order GetAllQueryKeys returns the keys.
        /// </summary>
        internal static string BuildQueryString(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest request) {
            System.Collections.Generic.List<string> segements = new System.Collections.Generic.List<string>();
            System.Collections.Generic.ICollection<string> allQueryKeys = request.GetAllQueryKeys();
            foreach (string key in allQueryKeys)
            {
                if (key == Core2.ResourceKeys.apfi())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfj())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.akiu())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.akrd())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfk())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfl())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfm())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfn())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfo())
                {
                    continue;
                }
                if (key == Core2.ResourceKeys.apfp())
                {
                    continue;
                }
                // Values are used as returned, with no encoding applied.
                string value = request.QueryString(key);
                segements.Add(key + Core2.ResourceKeys.ahyg() + value);
            }
            // If every key was excluded, the result is an empty string.
            return string.Join(Core2.ResourceKeys.aklh(), segements.ToArray());
    }
    }
}
