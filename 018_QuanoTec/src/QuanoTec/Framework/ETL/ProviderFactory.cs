using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace QuanoTec.Framework.ETL
{
    /// <summary>
    /// 按数据库类型创建数据访问对象：SQLite、MySql，其余类型按 SQL Server。
    /// </summary>
    public static partial class ProviderFactory
    {
        /// <summary>
        /// 用数据库配置的连接串创建一个新的 IProvider（每次调用都是新的连接对象）
        /// </summary>
        public static IProvider CreateProvider(SysSetDatabase database)
        {
            if (database.DbType == DatabaseType.SQLite)
                return new ActionRoutes.SqliteProvider(database.ConnStr);
            if (database.DbType == DatabaseType.MySql)
                return new ActionRoutes.MySqlProvider2(database.ConnStr);
            return new ActionRoutes.SqlServerProvider(database.ConnStr);
        }

        /// <summary>
        /// 该数据库类型的 BaseProvider，不带连接串，只用于按该类型的语法拼写 SQL
        /// </summary>
        public static BaseProvider GetSyntaxProvider(DatabaseType dbType)
        {
            return AppEnvironment.GetCurDbByDb(dbType, string.Empty);
        }
    }
}
