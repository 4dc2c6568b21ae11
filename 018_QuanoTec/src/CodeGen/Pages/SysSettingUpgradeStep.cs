/*
 * Extends four settings tables with new columns, each through its own list and SyncTableColumns
 * call. It then rewrites two kinds of stored text, settings aliases and free-controller templates,
 * before the base step runs. The column methods and the two rewrites share no state. The rewrites
 * load and update records through DAL classes and collect messages in local buffers that are not
 * read. The alqo table extended here is also extended by FormDesignUpgradeStep.
 */
using System;

using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;

using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.DAL;
using App.Export;
using App.Layouts;
using DataAccess2;
using ResourceKeys = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    internal class SysSettingUpgradeStep : InstanceRecordUpgrade
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return ResourceKeys.bqkj();
        }

        /// <summary>
        /// Column additions run before the two record rewrites, and base.UpgradeSchema runs last.
        /// </summary>
        internal override void UpgradeSchema(InstallContext c)
        {
            AddSettingColumn(c);
            AddListButtonColumns(c);
            AddPageColumns(c);
            AddDesignColumns(c);

            ClearSettingsPaths();
            UpdateFreeControllerNamespaces();
            base.UpgradeSchema(c);
        }

        private void AddSettingColumn(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();

            AddIntColumn(sysSetColumnList, ResourceKeys.bqkk());
            SyncTableColumns(ResourceKeys.alqo(), sysSetColumnList, c.Database, c.LogBuilder);
            // The statement from bqkl runs right after the sync, once the new int column has been
            // added.
            ExecuteNonQuery(ResourceKeys.bqkl(), c.Database);
        }


        /// <summary>
        /// Five text columns for the table named by alqn; bjdq is also added to the page and design
        /// tables below.
        /// </summary>
        private void AddListButtonColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();
            AddTextColumn(sysSetColumnList, ResourceKeys.bqkm());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqkn());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqko());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqkp());
            AddTextColumn(sysSetColumnList, ResourceKeys.bjdq());
            SyncTableColumns(ResourceKeys.alqn(), sysSetColumnList, c.Database, c.LogBuilder);
        }

        /// <summary>
        /// For the table named by arda: three int columns, five numeric columns each given 100, and
        /// text columns including bahc and bjdq, which AddDesignColumns also adds.
        /// </summary>
        private void AddPageColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();

            AddIntColumn(sysSetColumnList, ResourceKeys.bqkq());
            AddIntColumn(sysSetColumnList, ResourceKeys.bqkr());
            AddIntColumn(sysSetColumnList, ResourceKeys.bqks());

            AddTextColumn(sysSetColumnList, ResourceKeys.bqkt());
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqku(), 100);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkv(), 100);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkw(), 100);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqkx(), 100);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqky(), 100);
            AddTextColumn(sysSetColumnList, ResourceKeys.bahc());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqkz());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqla());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqlb());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqlc());

            AddTextColumn(sysSetColumnList, ResourceKeys.bjdq());

            SyncTableColumns(ResourceKeys.arda(), sysSetColumnList, c.Database, c.LogBuilder);
        }

        /// <summary>
        /// For the table named by bqld; its bjbs and bjbu values 200 and 1024 match those
        /// ConfigDbUpgradeStep gives ancb and anbo.
        /// </summary>
        private void AddDesignColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjdo(), 100);
            AddTextColumn(sysSetColumnList, ResourceKeys.bahc());

            AddIntColumn(sysSetColumnList, ResourceKeys.bjdp());
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbr());
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbq());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbs(), 200);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbu(), 1024);
            AddTextColumn(sysSetColumnList, ResourceKeys.bjdq());

            SyncTableColumns(ResourceKeys.bqld(), sysSetColumnList, c.Database, c.LogBuilder);
        }

        /// <summary>
        /// Each setting whose Alias contains the bqle text has every occurrence replaced by bqlf
        /// and is saved; all other settings are left unchanged.
        /// </summary>
        internal static void ClearSettingsPaths()
        {
            List<SysSetting> listCodeRouterClassName = new List<SysSetting>();
            StringBuilder sbReason = new StringBuilder();
            // sbReason is local and not read afterwards, so each record is handled regardless of
            // earlier results.
            new SysSettingDal().SelectList(out listCodeRouterClassName, ref sbReason);

            foreach (SysSetting listCode in listCodeRouterClassName)
            {
                string templateCode = listCode.Alias;
                if (!string.IsNullOrEmpty(templateCode) && templateCode.Contains(ResourceKeys.bqle()))
                {
                    string newtemplateCode = templateCode.Replace(ResourceKeys.bqle(), ResourceKeys.bqlf());

                    listCode.Alias = newtemplateCode;
                    new SysSettingDal().Update(listCode, ref sbReason);
                }

            }

        }


        /// <summary>
        /// Only controllers with a non-empty ControllerKey, a Name ending in avhs and a key
        /// containing bqlg are changed. In those, every bqlh occurrence is replaced by bqli, which
        /// is not the text the condition checks. The header script then gets bqlk and the project
        /// namespace appended.
        /// </summary>
        internal static void UpdateFreeControllerNamespaces()
        {
            List<SysFreeController> listFreeCtr = new List<SysFreeController>();
            StringBuilder sbReason = new StringBuilder();

            new SysFreeControllerDAL().SelectList(out listFreeCtr, ref sbReason);

            foreach (SysFreeController freeCtr in listFreeCtr)
            {
                string templateCode = freeCtr.ControllerKey;
                if (!string.IsNullOrEmpty(templateCode) && freeCtr.Name.EndsWith(ResourceKeys.avhs()) && templateCode.Contains(ResourceKeys.bqlg()))
                {
                    string newtemplateCode = templateCode.Replace(ResourceKeys.bqlh(), ResourceKeys.bqli());

                    freeCtr.ControllerKey = newtemplateCode;

                    string curModuleNameSpace = QuanoTec.Sys.Global.AppEnvironment.curProjectNameSpace + ResourceKeys.bqlj();


                    // Example: an existing header H and project namespace P give the new header H
                    // + bqlk + P + bqlj, each key standing for its resource text.
                    freeCtr.SetHeaderScript(freeCtr.GetHeaderScript() + ResourceKeys.bqlk() + curModuleNameSpace);

                    // Both Update and Update6 are called, as in
                    // ConfigDbUpgradeStep.SyncFreeControllerPaths.
                    new SysFreeControllerDAL().Update(freeCtr, ref sbReason);
                    new SysFreeControllerDAL().Update6(freeCtr, ref sbReason);
                }

            }

        }
    }
}
