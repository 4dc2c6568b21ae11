/*
 * Buffers log entries in memory and writes them in batches to a per-day SQLite file, and reads
 * those files back for counting, listing and paging. Callers reach it through the single Instance.
 * Enqueue builds a LogEntry, resolves the remote IP to a location text and queues the entry, and
 * Flush drains the queue inside one transaction. Enqueue and Flush both lock on Instance, so Flush
 * can run from inside Enqueue on the same thread. lastFlushTime is shared state: it drives the
 * time-based flush and also names the file Flush writes to, so a flush on a new day still lands in
 * the previous day's file before lastFlushTime moves on.
 */
using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;
using Microsoft.Data.Sqlite;
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.IO;
using QuanoTec.Sys.Global;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 日志类，用于存储系统日志
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// The single instance, created when the type loads, also serves as the lock object for
        /// Enqueue and Flush.
        /// </summary>
        private static readonly Logger instance = new Logger();
        private string logDirectory = string.Empty;
        /// <summary>
        /// Updated at the end of every Flush that finds logging enabled; CurrentLogFilePath formats
        /// this value, not the current time, so the target file only changes after a flush.
        /// </summary>
        private DateTime lastFlushTime = DateTime.Now;
        /// <summary>
        /// Maps a remote IP to its location text; Enqueue reads it before falling back to the
        /// IpDatabase lookup.
        /// </summary>
        private Dictionary<string, string> ipLocationCache = new Dictionary<string, string>();
        /// <summary>
        /// When false, Enqueue drops messages and Flush discards whatever is queued.
        /// </summary>
        internal bool enabled = true;
        /// <summary>
        /// Holds LogEntry objects in arrival order and is touched only under the lock on Instance.
        /// </summary>
        private Queue queue = new Queue();
        /// <summary>
        /// Enqueue flushes once the queue holds this many entries, e.g. the 300th queued entry
        /// triggers a write.
        /// </summary>
        internal int maxQueueSize = 300;
        /// <summary>
        /// Enqueue also flushes when at least this many minutes have passed since lastFlushTime.
        /// </summary>
        internal int maxFlushMinutes = 30;

        /// <summary>
        /// Private so that Instance is the only object and the only lock.
        /// </summary>
        private Logger()
        {
        }

        /// <summary>
        /// Goes straight to LogHelper.WriteBySite with a fixed site key, bypassing the queue and
        /// the SQLite files; WriteSystem does the same with another key.
        /// </summary>
        public static void WriteProjectService(string msg){
            LogHelper.WriteBySite(Core2.ResourceKeys.anio(), msg);
        }
        public static void WriteSystem(string msg){
            LogHelper.WriteBySite(Core2.ResourceKeys.anip(), msg);
        }

        /// <summary>
        /// Binds value i under name e on command c, passing the object as given, so LogType and
        /// DateTime values reach the provider as they are.
        /// </summary>
        private void AddParameter(SqliteCommand c, string e, object i)
        {
            SqliteParameter sqlPara;
            sqlPara = c.CreateParameter();
            sqlPara.Value = i;
            sqlPara.ParameterName = e;
            c.Parameters.Add(sqlPara);
        }

        /// <summary>
        /// Builds one LogEntry stamped with the current time and appends it to the queue. It
        /// flushes first on a day change and afterwards when the size or age limit is reached;
        /// nothing happens when enabled is false.
        /// </summary>
        public void Enqueue(string msg, LogType logType, string remoteIP, string eventCode, string userID, string userSNO, int projectId)
        {
            if (enabled)
            {
                lock (Instance)
                {
                    DateTime now = DateTime.Now;
                    now = now.Date;
                    // Compares dates only: an entry at 00:05 after a flush at 23:50 the day before
                    // flushes the old queue into the file named after the previous day, and that
                    // Flush moves lastFlushTime to today.
                    if (!now.Equals(lastFlushTime.Date))
                    {
                        // 翻日保存日志
                        Flush();
                    }

                    // 默认结果
                    string ipCode = string.Empty;

                    // A null or empty IP keeps the location empty and skips the lookup.
                    if (!string.IsNullOrEmpty(remoteIP))
                    {
                        if (ipLocationCache.ContainsKey(remoteIP))
                        {
                            ipCode = ipLocationCache[remoteIP];
                        }
                        else
                        {
                            bool isExistNoNetWork;
                            // 本地模式
                            IpRecord modelNetWork;
                            IpDatabase model = new IpDatabase(out isExistNoNetWork);
                            // The lookup runs only when the IpDatabase constructor reports true
                            // through its out flag; if that flag or the lookup is false, the
                            // location stays empty.
                            if (isExistNoNetWork && model.TryLookupAndClose(remoteIP, out modelNetWork))
                            {
                                // Country alone, or Country, a separator from the resource keys
                                // and Area when Area is not empty.
                                ipCode = modelNetWork.Country + (!string.IsNullOrEmpty(modelNetWork.Area) ? Core2.ResourceKeys.aixa() + modelNetWork.Area : string.Empty);
                            }
                        }
                    }

                    LogEntry o = new LogEntry();
                    o.UserId = userID;
                    o.Message = msg;
                    o.Category = logType;
                    o.LogTime = DateTime.Now;
                    o.RemoteIp = remoteIP;
                    o.Location = ipCode;
                    o.EventCode = eventCode;
                    o.UserSerialNo = userSNO;
                    o.ProjectId = projectId;
                    LogEntry queueMsg = o;

                    queue.Enqueue(queueMsg);
                    // 写入日志
                    now = DateTime.Now;
                    // Measured after the entry is queued, from the last flush rather than from the
                    // first queued entry.
                    long ticks = now.Ticks - lastFlushTime.Ticks;
                    TimeSpan timeSpan = new TimeSpan(ticks);
                    // Example: with the defaults, a flush at 10:00 followed by single entries at
                    // 10:10 and 10:31 writes both at 10:31, because 31 minutes reaches the
                    // 30-minute limit even though the queue holds only 2.
                    if (queue.Count >= maxQueueSize || timeSpan.TotalMinutes >= maxFlushMinutes)
                    {
                        Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Queues through the other overload and then flushes at once, so the entry reaches disk
        /// even below the size and age limits; if the inner call already flushed, this Flush finds
        /// an empty queue and only moves lastFlushTime.
        /// </summary>
        public void Enqueue(string msg, LogType logType, string remoteIP, string eventCode, string userID, string userSNO, int projectId, bool instant)
        {
            if (enabled)
            {
                Enqueue(msg, logType, remoteIP, eventCode, userID, userSNO, projectId);
                Flush();
            }
        }

        /// <summary>
        /// Writes every queued entry to the file named by lastFlushTime, empties the queue and then
        /// resets lastFlushTime to now; with an empty queue only the timestamp moves.
        /// </summary>
        internal void Flush()
        {
            lock (Instance)
            {
                // When disabled, queued entries are discarded and lastFlushTime is left unchanged.
                if (!enabled)
                {
                    queue.Clear();
                    return;
                }
                // Before the first write to a new file, the two setup steps run against it in this
                // order, EnsureVersionTable then EnsureLogColumns, each opening its own connection
                // with the creating connection string.
                if (!File.Exists(CurrentLogFilePath))
                {
                    EnsureVersionTable();
                    EnsureLogColumns();
                }
                if (queue.Count > 0)
                {
                    // A command from the resource keys runs on its own connection before the
                    // inserts; its result is not read.
                    string PRAGMATableInfoCmdStr = Core2.ResourceKeys.aniq();
                    using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
                    {
                        sqlConn.Open();
                        using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                        {
                            sqlCmd.CommandText = PRAGMATableInfoCmdStr;
                            sqlCmd.ExecuteNonQuery();
                        }
                        sqlConn.Close();
                    }

                    string insertCmdStr = Core2.ResourceKeys.anir();
                    using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
                    {
                        sqlConn.Open();
                        // All inserts share one transaction, so a batch is committed together.
                        SqliteTransaction sqlTrans = sqlConn.BeginTransaction();

                        foreach (LogEntry model in queue)
                        {
                            // A null entry throws before the commit, so the batch is not
                            // committed, and because Clear comes later the queue keeps every entry
                            // for the next Flush.
                            if (model == null)
                            {
                                throw new ArgumentNullException(Core2.ResourceKeys.anis());
                            }

                            using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                            {
                                sqlCmd.CommandText = insertCmdStr;
                                // Each row gets a freshly generated GUID string, formatted with a
                                // pattern from the resource keys, as its first parameter.
                                AddParameter(sqlCmd, Core2.ResourceKeys.ajwg(), Guid.NewGuid().ToString(Core2.ResourceKeys.akct()));
                                AddParameter(sqlCmd, Core2.ResourceKeys.anit(), model.LogTime);
                                AddParameter(sqlCmd, Core2.ResourceKeys.aniu(), model.Category);
                                AddParameter(sqlCmd, Core2.ResourceKeys.aniv(), model.UserId);
                                AddParameter(sqlCmd, Core2.ResourceKeys.anik(), model.Message);
                                AddParameter(sqlCmd, Core2.ResourceKeys.aniw(), model.RemoteIp);
                                AddParameter(sqlCmd, Core2.ResourceKeys.anix(), model.Location);
                                AddParameter(sqlCmd, Core2.ResourceKeys.ajup(), model.EventCode);
                                AddParameter(sqlCmd, Core2.ResourceKeys.aniy(), model.UserSerialNo);
                                AddParameter(sqlCmd, Core2.ResourceKeys.aniz(), model.ProjectId);
                                sqlCmd.ExecuteNonQuery();
                            }
                        }
                        sqlTrans.Commit();
                        sqlConn.Close();
                    }
                    // Cleared only after a successful commit.
                    queue.Clear();
                }
                // Reached whether the queue was empty or written; after a day change this is what
                // moves later writes to the new day's file.
                lastFlushTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Runs a check query and reads its scalar result as an integer. When that is 0 or less,
        /// two further commands from the resource keys run one after the other, each on a fresh
        /// connection and without a transaction.
        /// </summary>
        private void EnsureLogColumns()
        {
            string PRAGMATableInfoCmdStr = Core2.ResourceKeys.anja();
            bool isExistsColumn = false;
            using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
            {
                sqlConn.Open();
                using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                {
                    sqlCmd.CommandText = PRAGMATableInfoCmdStr;
                    isExistsColumn = DataConvert.ToInt32(sqlCmd.ExecuteScalar()) > 0;
                }
                sqlConn.Close();
            }

            if (!isExistsColumn)
            {
                string alterCmdStr = Core2.ResourceKeys.anjb();
                using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                    {
                        sqlCmd.CommandText = alterCmdStr;
                        sqlCmd.ExecuteNonQuery();
                    }
                    sqlConn.Close();
                }

                string alterCmdStr2 = Core2.ResourceKeys.anjc();
                using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                    {
                        sqlCmd.CommandText = alterCmdStr2;
                        sqlCmd.ExecuteNonQuery();
                    }
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Runs a check query and reads its scalar as an integer; when that is 0 or less, one setup
        /// command runs inside a committed transaction.
        /// </summary>
        private void EnsureVersionTable()
        {
            string PRAGMATableInfoCmdStr = Core2.ResourceKeys.anjd();
            bool isExistsTable = false;
            using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
            {
                sqlConn.Open();
                using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                {
                    sqlCmd.CommandText = PRAGMATableInfoCmdStr;
                    isExistsTable = DataConvert.ToInt32(sqlCmd.ExecuteScalar()) > 0;
                }
                sqlConn.Close();
            }

            if (!isExistsTable)
            {
                string pragmaCsTableDefine = Core2.ResourceKeys.anje();
                using (SqliteConnection sqlConn = new SqliteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    SqliteTransaction sqlTrans = sqlConn.BeginTransaction();
                    using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                    {
                        sqlCmd.CommandText = pragmaCsTableDefine;
                        sqlCmd.ExecuteNonQuery();
                    }
                    sqlTrans.Commit();
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Opens the file named c plus the extension key in LogDirectory and runs a count query
        /// with e bound as a parameter, returning the count in i. Returns false with i = 0 when c
        /// is null or empty or the file is missing, so false differs from true with a count of 0.
        /// </summary>
        internal bool TryCountByKey(string c, string e, out int i)
        {
            if (string.IsNullOrEmpty(c))
            {
                i = 0;
                return false;
            }
            string filePath = Path.Combine(LogDirectory, c + Core2.ResourceKeys.anjf());
            if (!File.Exists(filePath))
            {
                i = 0;
                return false;
            }

            // Readers use the default connection prefix and check File.Exists first; only the
            // write path uses the creating prefix.
            string sqlConnectStr = AppEnvironment.SqliteDefaultConStrPre + filePath;

            string totalCountSqlCmdStr = Core2.ResourceKeys.anjg();
            using (SqliteConnection sqlConn = new SqliteConnection(sqlConnectStr))
            {
                sqlConn.Open();
                using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                {
                    AddParameter(sqlCmd, Core2.ResourceKeys.ajup(), e);
                    sqlCmd.CommandText = totalCountSqlCmdStr;
                    i = DataConvert.ToInt32(sqlCmd.ExecuteScalar());
                }
                sqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Loads the rows of a query whose text ends with the integer e into i. Returns false with
        /// i = null when c is empty or the file is missing; because e is an int, only numeric text
        /// is appended.
        /// </summary>
        internal bool TryLoadRows(string c, int e, out DataTable i)
        {
            if (string.IsNullOrEmpty(c))
            {
                i = null;
                return false;
            }
            string filePath = Path.Combine(LogDirectory, c + Core2.ResourceKeys.anjf());
            if (!File.Exists(filePath))
            {
                i = null;
                return false;
            }

            string sqlConnectStr = AppEnvironment.SqliteDefaultConStrPre + filePath;

            string selectSqlCmdStr = Core2.ResourceKeys.anjh() + e;
            using (SqliteConnection sqlConn = new SqliteConnection(sqlConnectStr))
            {
                sqlConn.Open();
                using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                {
                    sqlCmd.CommandText = selectSqlCmdStr;
                    SqliteDataAdapter msda = new SqliteDataAdapter(sqlCmd);
                    DataSet ds = new DataSet();
                    msda.Fill(ds);
                    i = ds.Tables[0];
                }
                sqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Same checks as TryLoadRows, but e is bound as a parameter instead of being appended, and
        /// all result rows go into i.
        /// </summary>
        internal bool TryLoadRowsByKey(string c, string e, out DataTable i)
        {
            if (string.IsNullOrEmpty(c))
            {
                i = null;
                return false;
            }
            string filePath = Path.Combine(LogDirectory, c + Core2.ResourceKeys.anjf());
            if (!File.Exists(filePath))
            {
                i = null;
                return false;
            }

            string sqlConnectStr = AppEnvironment.SqliteDefaultConStrPre + filePath;

            string selectSqlCmdStr = Core2.ResourceKeys.anji();

            using (SqliteConnection sqlConn = new SqliteConnection(sqlConnectStr))
            {
                sqlConn.Open();
                using (SqliteCommand sqlCmd = sqlConn.CreateCommand())
                {
                    AddParameter(sqlCmd, Core2.ResourceKeys.ajup(), e);
                    sqlCmd.CommandText = selectSqlCmdStr;
                    SqliteDataAdapter msda = new SqliteDataAdapter(sqlCmd);
                    DataSet ds = new DataSet();
                    msda.Fill(ds);
                    i = ds.Tables[0];
                }
                sqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Counts rows with query text ending in e into o. Then i below 1 becomes 30 and l below 1
        /// becomes 1, n is set to ceil(o / i) and l is clamped to n before one page loads into s. p
        /// and q change only when o is at least 1; when o is below 1, s is null but the method
        /// still returns true.
        /// </summary>
        internal bool TryLoadPage(string c, int e, ref int i, ref int l, ref int n, ref int o, ref int p, ref int q, out DataTable s)
        {
            if (string.IsNullOrEmpty(c))
            {
                s = null;
                return false;
            }
            string filePath = Path.Combine(LogDirectory, c + Core2.ResourceKeys.anjf());
            if (!File.Exists(filePath))
            {
                s = null;
                return false;
            }
                    
            string sqlConnectStr = AppEnvironment.SqliteDefaultConStrPre + filePath;

            using (SqliteConnection sqlConn = new SqliteConnection(sqlConnectStr))
            {
                sqlConn.Open();
                SqliteCommand sqlCmd;
                string totalCountSqlCmdStr = Core2.ResourceKeys.anjj() + e;
                using (sqlCmd = sqlConn.CreateCommand())
                {
                    sqlCmd.CommandText = totalCountSqlCmdStr;
                    o = DataConvert.ToInt32(sqlCmd.ExecuteScalar());
                }

                if (i < 1)
                {
                    i = 30;
                }
                if (l < 1)
                {
                    l = 1;
                }
                // Integer ceiling: o = 95, i = 30 gives n = 124 / 30 = 4.
                n = (o + i - 1) / i;
                // With l = 5 and n = 4, l becomes 4; when o is 0, n is 0 and l ends at 0.
                if (l > n)
                {
                    l = n;
                }
                // 1 将分页数据重置函数参数对象
                if (o < 1)
                {
                    s = null;
                }
                else
                {
                    // Zero-based offset: l = 4, i = 30 gives p = 90, which is appended with i to
                    // the query text.
                    p = (l - 1) * i;
                    string selectCmdStr = Core2.ResourceKeys.anjk() + e + Core2.ResourceKeys.anjl() + p
                        + Core2.ResourceKeys.anjm() + i;
                    using (sqlCmd = sqlConn.CreateCommand())
                    {
                        sqlCmd.CommandText = selectCmdStr;
                        SqliteDataAdapter msda = new SqliteDataAdapter(sqlCmd);
                        DataSet ds = new DataSet();
                        msda.Fill(ds);
                        s = ds.Tables[0];
                        // After the load p becomes 1-based, 91 in the example, and q = 91 + rows
                        // read, e.g. 96 for 5 rows, one past the last row's position.
                        p = p + 1;
                        q = p + s.Rows.Count;
                    }
                }
                sqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Lists files in LogDirectory that match a search pattern from the resource keys; returns
        /// false with c = null when the directory does not exist.
        /// </summary>
        internal bool TryListLogFiles(out FileInfo[] c)
        {
            if (!Directory.Exists(LogDirectory))
            {
                c = null;
                return false;
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(LogDirectory);
            c = directoryInfo.GetFiles(Core2.ResourceKeys.anjn());
            return true;
        }

        /// <summary>
        /// Both the public entry point and the lock used by Enqueue and Flush.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// 日志数据库连接字符串
        /// </summary>
        private string ConnectionString
        {
            get
            {
                // Uses the creating connection prefix, unlike the readers, and follows
                // lastFlushTime through CurrentLogFilePath.
                string conStr = AppEnvironment.SqliteCreateConStrPre + CurrentLogFilePath;
                return conStr;
            }
        }

        /// <summary>
        /// The name is lastFlushTime formatted with a pattern from the resource keys plus the
        /// extension key, so files are named by the time of the last flush, not by each entry's
        /// time.
        /// </summary>
        private string CurrentLogFilePath
        {
            get
            {
                // 拼接日志目录与文件名
                return Path.Combine(LogDirectory, lastFlushTime.ToString(Core2.ResourceKeys.ajzx()) + Core2.ResourceKeys.anjf());
            }
        }

        /// <summary>
        /// 获取日志文件路径，以配置目录或bin目录为文件目录
        /// </summary>
        private string LogDirectory
        {
            get
            {
                // logDirectory is returned as it is when set; otherwise a folder under the
                // application base directory is computed on every call and created if missing.
                if (!string.IsNullOrEmpty(logDirectory))
                {
                    return logDirectory;
                }
                string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.anis());
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }
    }
}
