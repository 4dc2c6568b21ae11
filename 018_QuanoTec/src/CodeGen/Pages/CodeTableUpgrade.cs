/*
 * Defines schema upgrade steps for several system tables, each overriding GetBaseTitle for its
 * label and UpgradeSchema for its changes. Every UpgradeSchema builds a fresh list of column
 * definitions with the inherited Add helpers and passes it to an inherited Sync method along with
 * the table name, the context's database and its log. Some steps then run fixed SQL statements,
 * and every step calls base.UpgradeSchema last. Two steps add a VARCHAR(60) column to one table
 * and two others drop that same column from it, so the result for that table depends on which
 * steps run and in what order.
 */
using System.Collections.Generic;

using QuanoTec.Upgrade;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

using com.jalvanix.ixritec.appcom.common.db;
namespace CodeGen.Pages
{
    internal class CodeTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return global::Core2.ResourceKeys.bqei();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            // AddColumn has already put the column in the list and returns that same object, so
            // setting DataType and Length afterwards still shapes what gets synced.
            var column = AddColumn(columns, global::Core2.ResourceKeys.bqej());
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 60;

            // With only columns to add, SyncTableFull skips reading the table schema and applies
            // the additions in one call, on every database type.
            SyncTableColumns(global::Core2.ResourceKeys.bnoq(), columns, context.Database, context.LogBuilder);

            base.UpgradeSchema(context);
        }
    }

    internal class ScriptTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return global::Core2.ResourceKeys.bqek();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            var column = AddColumn(columns, global::Core2.ResourceKeys.bqej());
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 60;

            // Here the list is a drop list. On SQLite only the column name is used, to leave that
            // column out of the rebuilt table. On other databases the list goes to
            // ExecColumnStatements.
            SyncDroppedColumns(global::Core2.ResourceKeys.bnoq(), columns, context.Database, context.LogBuilder);

            base.UpgradeSchema(context);
        }
    }
    internal class SettingTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return global::Core2.ResourceKeys.bqel();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            // Five INT columns, each created non-nullable by the base column factory.
            AddIntColumn(columns, global::Core2.ResourceKeys.bqem());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqen());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqeo());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqep());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqeq());

            SyncTableColumns(global::Core2.ResourceKeys.asvw(), columns, context.Database, context.LogBuilder);

            // These statements run only after SyncTableColumns, so they see the table with the new
            // columns in place.
            ExecuteNonQuery(global::Core2.ResourceKeys.bqer(), context.Database);

            // The middle part is a quoted list of two names built for context.Database.DbType, so
            // the quoting follows the target database's rules; fixed text pieces go before and
            // after it.
            ExecuteNonQuery(global::Core2.ResourceKeys.bqes() + Storage.SqlScriptBuilder.BuildQuotedList(context.Database.DbType, new string[] { global::Core2.ResourceKeys.asse(), global::Core2.ResourceKeys.bqet() }) + global::Core2.ResourceKeys.bqeu(), context.Database);
            ExecuteNonQuery(global::Core2.ResourceKeys.bqev() + Storage.SqlScriptBuilder.BuildQuotedList(context.Database.DbType, new string[] { global::Core2.ResourceKeys.asrt(), global::Core2.ResourceKeys.bqet() }) + global::Core2.ResourceKeys.bqew(), context.Database);
            base.UpgradeSchema(context);
        }
    }

    internal class IdTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            // Uses the same title key as SettingTableUpgrade, so both steps report the same base
            // title.
            return global::Core2.ResourceKeys.bqel();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            var column = AddColumn(columns, global::Core2.ResourceKeys.bqej());
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 60;
            SyncTableColumns(global::Core2.ResourceKeys.bnoq(), columns, context.Database, context.LogBuilder);

            base.UpgradeSchema(context);
        }
    }

    internal class ProjectTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return global::Core2.ResourceKeys.bcrv();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            // Deploy columns are added before the project-file columns. Each part syncs its own
            // table and then runs its own follow-up statements.
            UpgradeDeployColumns(context);
            UpgradeProjectFileColumns(context);
            base.UpgradeSchema(context);
        }
        private void UpgradeDeployColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, global::Core2.ResourceKeys.bqex());
            // This overload takes a column list, so it makes a VARCHAR column with Length 1000,
            // not a numeric one.
            AddNumericAssignment(columns, global::Core2.ResourceKeys.bqey(), 1000);
            AddTextColumn(columns, global::Core2.ResourceKeys.bqez());
            // Same table key that SettingTableUpgrade uses, so both steps add columns to one
            // table.
            SyncTableColumns(global::Core2.ResourceKeys.asvw(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(global::Core2.ResourceKeys.bqfa(), context.Database);
            ExecuteNonQuery(global::Core2.ResourceKeys.bqfb(), context.Database);
        }
        private void UpgradeProjectFileColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();

            AddIntColumn(columns, global::Core2.ResourceKeys.bqfc());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqfd());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqfe());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqff());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqfg());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqfh());
            AddIntColumn(columns, global::Core2.ResourceKeys.bqfi());
            AddTextColumn(columns, global::Core2.ResourceKeys.bqfj());

            // All eight columns are additions, so the sync takes the add-only path before the two
            // statements run.
            SyncTableColumns(global::Core2.ResourceKeys.bqfk(), columns, context.Database, context.LogBuilder);

            ExecuteNonQuery(global::Core2.ResourceKeys.bqfl(), context.Database);
            ExecuteNonQuery(global::Core2.ResourceKeys.bqfm(), context.Database);
        }
    }
    internal class LogTableUpgrade : App.Layouts.VersionUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return global::Core2.ResourceKeys.bqfn();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            var column = AddColumn(columns, global::Core2.ResourceKeys.bqej());
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 60;

            // Drops the same column that CodeTableUpgrade and IdTableUpgrade add to this table.
            SyncDroppedColumns(global::Core2.ResourceKeys.bnoq(), columns, context.Database, context.LogBuilder);

            base.UpgradeSchema(context);
        }
    }
}
