/*
 * Adds module-related columns across many configuration tables. It syncs column lists on the
 * global, database, module, display and link tables, running a fixed statement after most of them.
 * It then gives nine further tables the text column bqop and finishes with the bqih table before
 * base.UpgradeSchema runs. Several targets (aqjt, arct, arda, alqp, alqo, alql, bqlw) are also
 * changed by the other upgrade classes. Each of those classes syncs its own columns on them.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace CodeGen.Pages
{
    /// <summary>
    /// 初始化系统功能模块
    /// </summary>
    internal class SystemMenuInit : App.Layouts.InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bqog();
        }

        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            // Within each helper the fixed statement runs after that helper's column sync, so it
            // sees the new columns.
            SyncGlobalTableColumns(context);
            SyncDatabaseTableColumns(context);
            SyncModuleTableColumns(context);
            SyncDisplayTableColumns(context);
            SyncLinkTableColumns(context);

            // With these nine calls plus SyncLinkTableColumns and SyncDisplayTableColumns, bqop
            // reaches eleven tables. aqjt, arct, bqgs and bqih do not get it here.
            SyncExtraColumn(context, Core2.ResourceKeys.alqp());
            SyncExtraColumn(context, Core2.ResourceKeys.bqoh());
            SyncExtraColumn(context, Core2.ResourceKeys.bqoi());
            SyncExtraColumn(context, Core2.ResourceKeys.bqlw());
            SyncExtraColumn(context, Core2.ResourceKeys.bqoj());
            SyncExtraColumn(context, Core2.ResourceKeys.alqo());
            SyncExtraColumn(context, Core2.ResourceKeys.bqok());
            SyncExtraColumn(context, Core2.ResourceKeys.bqol());
            SyncExtraColumn(context, Core2.ResourceKeys.alql());
            BuildLinkScripts(context);
            base.UpgradeSchema(context);
        }
        /// <summary>
        /// Public, yet it also runs as the last step of UpgradeSchema. It adds two integer columns
        /// to bqih and then runs bqoo.
        /// </summary>
        public void BuildLinkScripts(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqom());
            AddIntColumn(columns, Core2.ResourceKeys.bqon());
            SyncTableColumns(Core2.ResourceKeys.bqih(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqoo(), context.Database);
        }
        private void SyncExtraColumn(App.Export.InstallContext context, string tableName)
        {
            // Only the table name differs between calls; every table gets the same single text
            // column.
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddTextColumn(columns, Core2.ResourceKeys.bqop());
            SyncTableColumns(tableName, columns, context.Database, context.LogBuilder);
        }

        private void SyncLinkTableColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddTextColumn(columns, Core2.ResourceKeys.bqop());
            AddTextColumn(columns, Core2.ResourceKeys.bqoq());
            AddTextColumn(columns, Core2.ResourceKeys.bqor());
            // No fixed statement follows this sync, unlike most helpers here.
            SyncTableColumns(Core2.ResourceKeys.alqn(), columns, context.Database, context.LogBuilder);
        }

        private void SyncModuleTableColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            this.AddNumericAssignment(columns, Core2.ResourceKeys.asmv(), 200);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqos(), 200);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqot(), 200);
            AddTextColumn(columns, Core2.ResourceKeys.bqou());
            AddIntColumn(columns, Core2.ResourceKeys.bjbq());
            // On bqgs, bjbs and bjbu both get size 1024. On bqlw, GlobalSettingsInit gives bjbs
            // 255 and makes bjbu a text column.
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bjbs(), 1024);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bjbu(), 1024);
            this.SyncTableColumns(Core2.ResourceKeys.bqgs(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqov(), context.Database);
        }

        private void SyncDisplayTableColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqow());
            AddIntColumn(columns, Core2.ResourceKeys.bqox());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqoy(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqoz(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqpa(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqpb(), 100);
            AddIntColumn(columns, Core2.ResourceKeys.bqpc());
            AddIntColumn(columns, Core2.ResourceKeys.bqpd());
            AddTextColumn(columns, Core2.ResourceKeys.bqop());
            // arda also gets bqng and bqnh from GlobalSettingsInit.InitDisplayColumns.
            this.SyncTableColumns(Core2.ResourceKeys.arda(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqpe(), context.Database);
        }
        private void SyncDatabaseTableColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqpf());
            AddIntColumn(columns, Core2.ResourceKeys.bqpg());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqph(), 200);
            // arct is also passed to SyncTableChanges in GlobalSettingsInit.InitDatabaseLinks,
            // with its own key column.
            this.SyncTableColumns(Core2.ResourceKeys.arct(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqpi(), context.Database);
        }
        private void SyncGlobalTableColumns(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddTextColumn(columns, Core2.ResourceKeys.bqpj());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqpk(), 100);
            AddTextColumn(columns, Core2.ResourceKeys.bqpl());
            AddTextColumn(columns, Core2.ResourceKeys.bqpm());
            AddTextColumn(columns, Core2.ResourceKeys.bqpn());
            AddIntColumn(columns, Core2.ResourceKeys.asmx());
            AddIntColumn(columns, Core2.ResourceKeys.bqpo());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.azim(), 200);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.azin(), 300);
            AddIntColumn(columns, Core2.ResourceKeys.bqeq());
            AddIntColumn(columns, Core2.ResourceKeys.bqpp());
            AddIntColumn(columns, Core2.ResourceKeys.bqpq());
            AddIntColumn(columns, Core2.ResourceKeys.bqpr());
            // aqjt also receives columns from FreeControllerInit and
            // GlobalSettingsInit.InitPathSettings.
            this.SyncTableColumns(Core2.ResourceKeys.aqjt(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqps(), context.Database);
        }
    }
}
