/*
 * Brings five related tables up to date during installation, then hands on to the base class's
 * schema upgrade. UpgradeSchema calls one private method per table in a fixed order. Each method
 * builds a fresh list of SysSetColumn entries through the inherited AddIntColumn, AddTextColumn
 * and AddNumericAssignment helpers, passes it with a table-name key to SyncTableColumns, and then
 * runs one follow-up statement with ExecuteNonQuery. All calls use context.Database,
 * context.LogBuilder is only handed to SyncTableColumns, and no other context member is read.
 */
namespace CodeGen.Pages
{
    using Core2;
    using App.Layouts;
    using App.Export;
    using System.Collections.Generic;
    using QuanoTec.Sys.Model;

    /// <summary>
    /// Overrides only the title and the schema step; all other behaviour comes from
    /// InstanceRecordUpgrade.
    /// </summary>
    internal class ColumnSetupInstaller : InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return ResourceKeys.bqgy();
        }

        /// <summary>
        /// The tables are processed strictly one after another, each finishing its follow-up
        /// statement before the next begins, and base.UpgradeSchema runs last, after all five
        /// tables have been handled.
        /// </summary>
        internal override void UpgradeSchema(InstallContext context)
        {
            this.UpgradeGroupTable(context);
            this.UpgradeColumnTable(context);
            this.UpgradeColumnSetTable(context);
            this.UpgradeColumnStyleTable(context);
            this.UpgradeSortTable(context);
            base.UpgradeSchema(context);
        }

        /// <summary>
        /// A single int entry, keyed by bmws.
        /// </summary>
        private void UpgradeSortTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddIntColumn(list, ResourceKeys.bmws());
            this.SyncTableColumns(ResourceKeys.arcx(), list, context.Database, context.LogBuilder);
            // The statement runs only after the column list has gone to SyncTableColumns; keep
            // that order if the statement refers to any of these columns.
            this.ExecuteNonQuery(ResourceKeys.bqgz(), context.Database);
        }

        /// <summary>
        /// Sixteen entries, bqha through bqhp. The same keys, helpers and arguments reappear in
        /// UpgradeColumnTable, so editing an entry in only one of the two lists makes them differ.
        /// </summary>
        private void UpgradeColumnSetTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddIntColumn(list, ResourceKeys.bqha());
            this.AddNumericAssignment(list, ResourceKeys.bqhb(), 100);
            this.AddTextColumn(list, ResourceKeys.bqhc());
            this.AddTextColumn(list, ResourceKeys.bqhd());
            this.AddTextColumn(list, ResourceKeys.bqhe());
            this.AddNumericAssignment(list, ResourceKeys.bqhf(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhg(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhh(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhi(), 100);
            this.AddIntColumn(list, ResourceKeys.bqhj());
            this.AddTextColumn(list, ResourceKeys.bqhk());
            this.AddTextColumn(list, ResourceKeys.bqhl());
            this.AddTextColumn(list, ResourceKeys.bqhm());
            this.AddNumericAssignment(list, ResourceKeys.bqhn(), 100);
            this.AddIntColumn(list, ResourceKeys.bqho());
            this.AddTextColumn(list, ResourceKeys.bqhp());
            this.SyncTableColumns(ResourceKeys.alqo(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqhq(), context.Database);
        }

        /// <summary>
        /// Holds only the three trailing entries shared with the other two lists: bqhn with
        /// argument 100, bqho as int and bqhp as text.
        /// </summary>
        private void UpgradeColumnStyleTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddNumericAssignment(list, ResourceKeys.bqhn(), 100);
            this.AddIntColumn(list, ResourceKeys.bqho());
            this.AddTextColumn(list, ResourceKeys.bqhp());
            this.SyncTableColumns(ResourceKeys.bqhr(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqhs(), context.Database);
        }

        /// <summary>
        /// The widest list, with 28 entries. It starts with its own keys, bqht to bqib, where three
        /// numeric entries take 0x800 (2048) instead of 100. The column-set entries follow, with
        /// bjdv, bqic and bjbr inserted after bqhj.
        /// </summary>
        private void UpgradeColumnTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddIntColumn(list, ResourceKeys.bqht());
            this.AddNumericAssignment(list, ResourceKeys.bqhu(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhv(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhw(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhx(), 0x800);
            this.AddNumericAssignment(list, ResourceKeys.bqhy(), 0x800);
            this.AddNumericAssignment(list, ResourceKeys.bqhz(), 0x800);
            this.AddTextColumn(list, ResourceKeys.bqia());
            this.AddTextColumn(list, ResourceKeys.bqib());
            this.AddIntColumn(list, ResourceKeys.bqha());
            this.AddNumericAssignment(list, ResourceKeys.bqhb(), 100);
            this.AddTextColumn(list, ResourceKeys.bqhc());
            this.AddTextColumn(list, ResourceKeys.bqhd());
            this.AddTextColumn(list, ResourceKeys.bqhe());
            this.AddNumericAssignment(list, ResourceKeys.bqhf(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhg(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhh(), 100);
            this.AddNumericAssignment(list, ResourceKeys.bqhi(), 100);
            this.AddIntColumn(list, ResourceKeys.bqhj());
            this.AddIntColumn(list, ResourceKeys.bjdv());
            this.AddIntColumn(list, ResourceKeys.bqic());
            this.AddIntColumn(list, ResourceKeys.bjbr());
            this.AddTextColumn(list, ResourceKeys.bqhk());
            this.AddTextColumn(list, ResourceKeys.bqhl());
            this.AddTextColumn(list, ResourceKeys.bqhm());
            this.AddNumericAssignment(list, ResourceKeys.bqhn(), 100);
            this.AddIntColumn(list, ResourceKeys.bqho());
            this.AddTextColumn(list, ResourceKeys.bqhp());
            this.SyncTableColumns(ResourceKeys.alqp(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqid(), context.Database);
        }

        /// <summary>
        /// Two int and two text entries. The text key bjdq is also used in PageSetupInstaller's
        /// main table list.
        /// </summary>
        private void UpgradeGroupTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddIntColumn(list, ResourceKeys.bqie());
            this.AddIntColumn(list, ResourceKeys.bqif());
            this.AddTextColumn(list, ResourceKeys.bqig());
            this.AddTextColumn(list, ResourceKeys.bjdq());
            this.SyncTableColumns(ResourceKeys.bqih(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqii(), context.Database);
        }
    }
}
