/*
 * Upgrade step that defines one import-table column as VARCHAR(60) and passes it to
 * SyncDroppedColumns against the main database before running the base upgrade.
 */
#pragma warning disable CS8618, CS0219, CS8625, CS8600, CS8602, CS8604, CS8629, CS8618, CS8632

using System.Collections.Generic;
using App.Export;
using App.Layouts;
using QuanoTec.Framework;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;
using ResourceKeys = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    internal class TextColumnUpgradeStep : InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return ResourceKeys.UpgradeTitle();
        }

        internal override void UpgradeSchema(InstallContext dbLocal)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            // The column returned by AddColumn gets its type and length here, before the list is
            // synced.
            var column = AddColumn(list, ResourceKeys.PackageImportLastSQL());
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 60;
            SyncDroppedColumns(ResourceKeys.ImportTableName(), list, dbLocal.Database, dbLocal.LogBuilder);
            base.UpgradeSchema(dbLocal);
        }
    }
}
