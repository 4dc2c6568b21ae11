using QuanoTec.Sys.Model;

namespace QuanoTec.Tools.GenSql
{
    /// <summary>
    /// Query texts the SQL export reads the database with.
    /// </summary>
    internal static class SqlGenetator
    {
        /// <summary>
        /// Start of the query that lists a view's definition, one line a row in column 0; the
        /// caller appends the view name. Written for SQL Server (sp_helptext), whatever database is given.
        /// </summary>
        internal static string SelectViewSql(SysSetDatabase database)
        {
            return "EXEC sp_helptext ";
        }
    }
}
