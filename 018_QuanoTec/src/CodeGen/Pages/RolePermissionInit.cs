/*
 * Adds role columns to three tables in turn. Each step passes the integer column bqpt and one or
 * two text columns to SyncTableColumns, then runs its own fixed statement: bqpv, bqpx or bqpy.
 * These are the bqhr, alqp and alqo tables that GlobalSettingsInit keys through SyncTableChanges.
 * base.UpgradeSchema runs after all three.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace CodeGen.Pages
{
    /// <summary>
    /// 初始化系统栏目配置
    /// </summary>
    internal class RolePermissionInit : App.Layouts.InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bcrv();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            SyncRoleTable(context);
            SyncRoleGroupTable(context);
            SyncRoleItemTable(context);
            base.UpgradeSchema(context);
        }
        private void SyncRoleTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqpt());
            AddTextColumn(columns, Core2.ResourceKeys.bqpu());
            SyncTableColumns(Core2.ResourceKeys.bqhr(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqpv(), context.Database);
        }
        private void SyncRoleGroupTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqpt());
            AddTextColumn(columns, Core2.ResourceKeys.bqpw());
            SyncTableColumns(Core2.ResourceKeys.alqp(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqpx(), context.Database);
        }

        /// <summary>
        /// The item table alqo takes both text columns, bqpu and bqpw, which the role and group
        /// tables each receive singly.
        /// </summary>
        private void SyncRoleItemTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqpt());
            AddTextColumn(columns, Core2.ResourceKeys.bqpu());
            AddTextColumn(columns, Core2.ResourceKeys.bqpw());
            SyncTableColumns(Core2.ResourceKeys.alqo(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqpy(), context.Database);
        }
    }
}
