/*
 * Extends the table named by alqo with four columns, lets the base step run, and then upgrades
 * every stored form-design configuration through UpgradeTool.FormDesignConfigUpgradeAll.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;

using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;

using App.Export;
using App.Layouts;
using QuanoTec.Upgrade;
using ResourceKeys = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    internal class FormDesignUpgradeStep : InstanceRecordUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return ResourceKeys.bqke();
        }

        internal override void UpgradeSchema(InstallContext c)
        {

            // The columns are synced first, so both the base step and the configuration upgrade
            // run after the table has been extended.
            AddFormDesignColumns(c);
            base.UpgradeSchema(c);


            // sbReason only collects messages from the upgrade and is neither read nor copied into
            // c.LogBuilder.
            StringBuilder sbReason = new StringBuilder();
            UpgradeTool upTool = new UpgradeTool();
            upTool.FormDesignConfigUpgradeAll(sbReason);
        }

        private void AddFormDesignColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();

            // All four are added with the same value 1024 and synced in one SyncTableColumns call.
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkf(), 1024);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkg(), 1024);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkh(), 1024);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqki(), 1024);

            SyncTableColumns(ResourceKeys.alqo(), sysSetColumnList, c.Database, c.LogBuilder);
        }
    }
}
