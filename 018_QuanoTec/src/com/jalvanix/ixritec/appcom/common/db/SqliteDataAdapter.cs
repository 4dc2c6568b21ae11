/*
 * Minimal DbDataAdapter for SQLite that adds only a constructor setting the given SqliteCommand as
 * SelectCommand.
 */
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace com.jalvanix.ixritec.appcom.common.db
{
    public class SqliteDataAdapter : DbDataAdapter
    {
        public SqliteDataAdapter()
        {
        }

        public SqliteDataAdapter(SqliteCommand sqliteCommand)
            : this()
        {
            SelectCommand = sqliteCommand;
        }
    }
}
