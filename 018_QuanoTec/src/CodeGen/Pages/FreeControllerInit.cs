/*
 * Updates the controller data. It first passes column definitions for the aqjt table to
 * SyncTableColumns and runs the bqoe statement. It then rewrites controller keys:
 * ProcessFreeControllers gets controllers from FreeControllerCore.AddRecord and hands each one to
 * ReplaceCantText. ReplaceCantText swaps the bqof text in a key for the avpp text and re-submits
 * the changed record through VerifyController. base.UpgradeSchema runs last.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;

namespace CodeGen.Pages
{
    /// <summary>
    /// 初始化系统免登码
    /// </summary>
    internal class FreeControllerInit : App.Layouts.InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bqnx();
        }
        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            SyncControllerTable(context);
            // The key rewrite runs only after the column sync and the bqoe statement have been
            // sent to the database.
            ProcessFreeControllers();
            base.UpgradeSchema(context);
        }
        private void SyncControllerTable(App.Export.InstallContext context)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            AddIntColumn(columns, Core2.ResourceKeys.bqny());
            AddIntColumn(columns, Core2.ResourceKeys.bqnz());
            AddIntColumn(columns, Core2.ResourceKeys.bqoa());
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqob(), 100);
            this.AddNumericAssignment(columns, Core2.ResourceKeys.bqoc(), 100);
            AddTextColumn(columns, Core2.ResourceKeys.bqod());
            this.SyncTableColumns(Core2.ResourceKeys.aqjt(), columns, context.Database, context.LogBuilder);
            ExecuteNonQuery(Core2.ResourceKeys.bqoe(), context.Database);
        }
        /// <summary>
        /// 初始化系统免登码
        /// </summary>
        public static void ProcessFreeControllers()
        {
            string tag = Core2.ResourceKeys.akfh();
            StringBuilder log = new StringBuilder();
            List<SysFreeController> controllers = new List<SysFreeController>();
            // The list is walked only when AddRecord returns true; on false no key is touched. The
            // log is a new builder, not context.LogBuilder, so these messages stay inside this
            // call.
            if (QuanoTec.Sys.Service.BasicInstance<Services.FreeControllerCore>.Instance.AddRecord(tag, out controllers, ref log))
            {
                foreach (var controller in controllers)
                {
                    ReplaceCantText(tag, controller, log);
                }
            }
        }
        public static void ReplaceCantText(string tag, SysFreeController controller, StringBuilder log)
        {
            bool save = true;
            string oldText = Core2.ResourceKeys.bqof();
            string key = controller.ControllerKey;
            // A null key, or one without the bqof text, is left as it is and never reaches
            // VerifyController. String.Replace swaps every occurrence, so a key holding the text
            // twice has both replaced.
            if (key != null && key.Contains(oldText))
            {
                string newText = Core2.ResourceKeys.avpp();
                key = key.Replace(oldText, newText);
                controller.ControllerKey = key;
                if (save)
                {
                    QuanoTec.Sys.Service.BasicInstance<Services.FreeControllerCore>.Instance.VerifyController(tag, controller, ref log);
                }
            }
        }
    }
}
