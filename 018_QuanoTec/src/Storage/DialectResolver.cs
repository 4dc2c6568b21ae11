/*
 * Maps a DatabaseType to a dialect string from Core2.ResourceKeys, grouping DB2, Access and
 * SqlServer under one value and MySql and SQLite under another.
 */
namespace Storage {
using QuanoTec.Sys.Model;

    internal  class DialectResolver
    {
        internal static string GetDialect  (DatabaseType dbType )
        {
            switch (dbType )
            {
                case DatabaseType.DB2:
                case DatabaseType.Access:
                case DatabaseType.SqlServer: return Core2.ResourceKeys.apnz();
                case DatabaseType.Oracle: return Core2.ResourceKeys.aiyi();
                case DatabaseType.MySql:
                case DatabaseType.SQLite: return Core2.ResourceKeys.ajuf();
            }
            // Any other type yields an empty string.
            return string.Empty;
        }
    }
}
