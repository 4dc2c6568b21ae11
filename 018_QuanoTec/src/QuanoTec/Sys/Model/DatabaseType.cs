using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    [Serializable]
    public enum DatabaseType
    {
        /// <summary>
        /// SqlServer
        /// </summary>
        SqlServer = 1,

        /// <summary>
        /// Oracle
        /// </summary>
        Oracle = 2,

        /// <summary>
        /// MySql
        /// </summary>
        MySql = 3,

        /// <summary>
        /// IBM DB2
        /// </summary>
        DB2 = 4,

        /// <summary>
        /// Access
        /// </summary>
        Access = 5,

        /// <summary>
        /// SQLite
        /// </summary>
        SQLite = 6,

        // Other names the callers use for the same database kinds (same stored values).
        SQLSERVER = SqlServer,
        MsSql = SqlServer,
        MYSQL = MySql,
        SQLITE = SQLite,
        MDB_Sqlite = SQLite,
        SqliteOri = SQLite
    }
}
