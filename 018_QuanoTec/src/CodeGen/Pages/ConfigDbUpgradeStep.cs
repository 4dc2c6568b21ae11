/*
 * Adds columns to two tables and a set of form tables, rewrites stored free-controller and script
 * templates, then renames configured tables and columns and applies those renames across the
 * configuration data. ProcessTableRows reads one row per configured table and chooses a rename
 * plan for it. It hands that plan to RenameTableConfig, which saves the table and column changes
 * through RenameColumn and the setting services. Every old-to-new pair is written into one shared
 * dictionary. Only after the renames are finished is that dictionary given to KeyMigrator and
 * ConfigDbReplaceTool. The global cache is reset last, before the base step runs.
 */
using System;

using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;

using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.AppTools;

using Core;
using App.Export;
using App.Layouts;
using Services;
using DataAccess2;
using System.Data;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;
using StringUtil = com.jalvanix.ixritec.appcom.common.util.StringUtil;

namespace CodeGen.Pages
{
    /// <summary>
    /// All work starts in the UpgradeSchema override; the other members are helpers it calls or
    /// static routines that read and write through services and DAL classes.
    /// </summary>
    internal class ConfigDbUpgradeStep : InstanceRecordUpgrade
    {
        /// <summary>
        /// The title comes from a resource lookup, so changing it means changing the resource
        /// entry, not this code.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetBaseTitle()
        {
            return ResourceKeys.bqij();
        }

        /// <summary>
        /// Order matters here. Columns are added first, then stored templates are rewritten, then
        /// tables and columns are renamed while dictNameReplace gathers every pair. Only after that
        /// is the finished map applied to the stored configuration, and base.UpgradeSchema runs
        /// last.
        /// </summary>
        internal override void UpgradeSchema(InstallContext c)
        {
            // The secondary table is created before the primary one, and both before the form
            // tables; these calls only build column lists and pass them to CreateTable or
            // SyncTableColumns.
            AddSecondaryTableColumns(c);
            AddPrimaryTableColumns(c);
            UpgradeFormTables(c);

            // These two rewrites use their own DAL instances and a local message buffer, so
            // nothing they report reaches c.LogBuilder.
            SyncScriptPaths();
            SyncFreeControllerPaths();
            // Seeded with one fixed pair; ProcessTableRows then adds renamed table names with Add
            // and renamed columns with the indexer. The same instance must reach both migration
            // calls below.
            Dictionary<string, string> dictNameReplace = new Dictionary<string, string>();
            dictNameReplace.Add(ResourceKeys.bqik(), ResourceKeys.asjc());

            // AppEnvironment.CultureTag is passed in as the app_ver argument and goes unchanged
            // into every service call made during the renames.
            ProcessTableRows(AppEnvironment.CultureTag, dictNameReplace, c.Database, c.LogBuilder);

            // The tables are loaded only after ProcessTableRows has finished all renames.
            Dictionary<string, DataTable> tableDict = KeyMigrator.LoadTables(AppEnvironment.CultureTag, c.LogBuilder);

            //替换配置数据库内容
            KeyMigrator.MigrateAllTables(AppEnvironment.CultureTag, dictNameReplace, c.Database, tableDict, c.LogBuilder, (logType, message, line) => c.LogBuilder.AppendLine(message));
            // Both callbacks ignore logType and line and append only the message, so every
            // migration message ends up in the context's log.
            ConfigDbReplaceTool.ReplaceCfgDbMemory(c.Database, dictNameReplace, c.LogBuilder, (logType, message, line) => c.LogBuilder.AppendLine(message));

            // CurGlobal is reset before c.Global is assigned from it, so the context gets whatever
            // the property yields after the reset instead of the object held during the renames.
            AppEnvironment.CurGlobal = null;
            c.Global = AppEnvironment.CurGlobal;
            base.UpgradeSchema(c);
        }

        /// <summary>
        /// Each row is routed by its type column: the first test needs an exact match and the rest
        /// test suffixes in order, so the first branch that fits wins and unmatched rows are
        /// skipped. RenameTableConfig's result is not checked and true is returned in every case.
        /// The real output is what gets added to dictNameReplace.
        /// </summary>
        public static bool ProcessTableRows(string app_ver, Dictionary<string, string> dictNameReplace, SysSetDatabase setDb,
            StringBuilder sbReason)
        {
            // The same local dictionary is handed to both LoadTable and LoadDerivedTable; the anbw
            // table read here is one of the form tables extended earlier in UpgradeSchema.
            Dictionary<string, DataTable> tableDict = new Dictionary<string, DataTable>();

            DataTable tableSqlDynaTableConfig = KeyMigrator.LoadTable(tableDict, setDb, ResourceKeys.anbw(), ResourceKeys.ahpr());
            DataRowCollection rows = KeyMigrator.LoadDerivedTable(app_ver, tableDict, setDb, tableSqlDynaTableConfig, sbReason).Rows;

            foreach (DataRow dataRowSet in rows)
            {
                // tableOldName is later matched against SerialNo in RenameTableConfig, not against
                // the table's name.
                string tableOldName = DbUtil.GetRowStringValue(dataRowSet, ResourceKeys.akhd());
                string configType = DbUtil.GetRowStringValue(dataRowSet, ResourceKeys.ajsv());

                // Renames the table to bmvi and applies five substring renames to every column
                // yielded by BuildSqlTypeText.
                if (configType == ResourceKeys.bqil())
                {
                    Dictionary<string, string> dictColumnNameSet = new Dictionary<string, string>();
                    dictColumnNameSet.Add(ResourceKeys.bqim(), ResourceKeys.bmvr());
                    dictColumnNameSet.Add(ResourceKeys.bqin(), ResourceKeys.bmvt());
                    dictColumnNameSet.Add(ResourceKeys.bqio(), ResourceKeys.bmvz());
                    dictColumnNameSet.Add(ResourceKeys.bqip(), ResourceKeys.bmwb());
                    dictColumnNameSet.Add(ResourceKeys.bqiq(), ResourceKeys.blsd());

                    RenameTableConfig(app_ver, tableOldName, setDb, true, dictNameReplace, ResourceKeys.bmvi(), dictColumnNameSet, new Dictionary<string, string>(), new Dictionary<string, string>(), sbReason);
                }
                else if (configType.EndsWith(ResourceKeys.bljp()))
                {
                    // isMainTable is false here, so the table keeps its name and the ahpr value
                    // given as the new name is never read; only the one column substring rename
                    // applies.
                    Dictionary<string, string> dictColumnNameSet = new Dictionary<string, string>();
                    dictColumnNameSet.Add(ResourceKeys.bqir(), ResourceKeys.blju());
                    RenameTableConfig(app_ver, tableOldName, setDb, false, dictNameReplace, ResourceKeys.ahpr(), dictColumnNameSet, new Dictionary<string, string>(), new Dictionary<string, string>(), sbReason);
                }
                else if (configType.EndsWith(ResourceKeys.bqis()))
                {
                    // The new table name is configType with every occurrence of the bqis text
                    // replaced by bljv, not only the trailing one. The single map is passed both
                    // as the main-column map, which renames by exact name, and as the detail map,
                    // which is applied as a substring to non-key columns.
                    Dictionary<string, string> dictColumnNameSet = new Dictionary<string, string>();
                    dictColumnNameSet.Add(ResourceKeys.bljp(), ResourceKeys.bljz());
                    RenameTableConfig(app_ver, tableOldName, setDb, true, dictNameReplace, configType.Replace(ResourceKeys.bqis(), ResourceKeys.bljv()), new Dictionary<string, string>(), dictColumnNameSet, dictColumnNameSet, sbReason);
                }
                else if (configType.EndsWith(ResourceKeys.blka()))
                {
                    // As in the second branch, the table name stays as it is and two substring
                    // renames are applied to the columns from BuildSqlTypeText.
                    Dictionary<string, string> dictColumnNameSet = new Dictionary<string, string>();
                    dictColumnNameSet.Add(ResourceKeys.bqit(), ResourceKeys.blkf());
                    dictColumnNameSet.Add(ResourceKeys.bqiu(), ResourceKeys.blkh());
                    RenameTableConfig(app_ver, tableOldName, setDb, false, dictNameReplace, ResourceKeys.ahpr(), dictColumnNameSet, new Dictionary<string, string>(), new Dictionary<string, string>(), sbReason);
                }
                else if (configType.EndsWith(ResourceKeys.bqiv()))
                {
                    // Renames the table to configType with bqiv replaced by blkk, renames one
                    // column by exact name through dictColumnNameMain, and applies seven substring
                    // renames.
                    Dictionary<string, string> dictColumnNameSet = new Dictionary<string, string>();
                    dictColumnNameSet.Add(ResourceKeys.bqiw(), ResourceKeys.blll());
                    dictColumnNameSet.Add(ResourceKeys.bqix(), ResourceKeys.blln());
                    dictColumnNameSet.Add(ResourceKeys.bqiy(), ResourceKeys.bllp());
                    dictColumnNameSet.Add(ResourceKeys.bqiz(), ResourceKeys.blgb());
                    dictColumnNameSet.Add(ResourceKeys.bqja(), ResourceKeys.blly());
                    dictColumnNameSet.Add(ResourceKeys.bqjb(), ResourceKeys.blme());
                    dictColumnNameSet.Add(ResourceKeys.bqjc(), ResourceKeys.blle());

                    Dictionary<string, string> dictColumnNameMain = new Dictionary<string, string>();
                    dictColumnNameMain.Add(ResourceKeys.bqjd(), ResourceKeys.bllc());

                    RenameTableConfig(app_ver, tableOldName, setDb, true, dictNameReplace, configType.Replace(ResourceKeys.bqiv(), ResourceKeys.blkk()), dictColumnNameSet, dictColumnNameMain, new Dictionary<string, string>(), sbReason);
                }
            }
            return true;
        }

        /// <summary>
        /// If FetchRecord finds no setting with this SerialNo, nothing changes and true is
        /// returned. Otherwise the table is renamed when isMainTable is set, and its columns are
        /// renamed in three passes. The passes are exact names from dictColMain, substrings from
        /// dictSameColumn, then substrings on non-key columns from dictColDtl. The result is
        /// whatever PageBuilder.CanSaveTables returns for the collected lists.
        /// </summary>
        static bool RenameTableConfig(string app_ver, string tableOldName, SysSetDatabase setDb, bool isMainTable, Dictionary<string, string> dictNameReplace,
                string tableNameNew,
                Dictionary<string, string> dictSameColumn,
                Dictionary<string, string> dictColMain,
                Dictionary<string, string> dictColDtl,

            StringBuilder sbReason)
        {
            // SetTable serves first as the lookup key and later carries the old name as the source
            // side of the physical rename.
            SysSetTable SetTable = new SysSetTable();
            SetTable.SerialNo = tableOldName;
            //原如名字存在表设置中，则修改表设置中的原有名字
            SysSetTable tabletemp = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(app_ver, SetTable, out tabletemp, ref sbReason))
            {
                // The column list is captured before ColumnList is cleared below, so the column
                // passes still see every column of the fetched table.
                List<SysSetColumn> listColumn = tabletemp.ColumnList;
                if (isMainTable)
                {
                    // Dictionary.Add throws ArgumentException if this name is already a key, for
                    // example when two rows lead to tables with the same current name.
                    dictNameReplace.Add(tabletemp.Name, tableNameNew);
                    // SetTable keeps the old name and tabletemp the new one, so
                    // RenamePhysicalTable receives both sides of the rename.
                    SetTable.Name = tabletemp.Name;
                    tabletemp.Name = tableNameNew;

                    // ColumnList is emptied before UpdateRecord so the table is saved without its
                    // columns; columns are saved one by one in RenameColumn.
                    tabletemp.ColumnList = new List<SysSetColumn>();
                    BasicInstance<SetTableService>.Instance.UpdateRecord(app_ver, tabletemp, ref sbReason);
                    BasicInstance<SetTableService>.Instance.RenamePhysicalTable(app_ver, SetTable, tabletemp, ref sbReason);
                }

                // listColSet is not filled anywhere here and reaches CanSaveTables empty; the
                // other two lists receive one entry each per renamed column.
                List<SysSetColumn> listColSet = new List<SysSetColumn>();
                List<SysSetColumn> listRenameColSetNew = new List<SysSetColumn>();
                List<SysSetColumn> listRenameColSetOld = new List<SysSetColumn>();

                // Holds column names as they were before renaming; a column whose name is listed
                // is skipped by the later passes and by RenameColumn.
                List<string> listColNameAdded = new List<string>();
                foreach (string strColumnNameOld in dictColMain.Keys)
                {
                    string strColumnNameNew = dictColMain[strColumnNameOld];

                    // If FindColumnByName yields null, RenameColumn does nothing, but the pair
                    // below is still written into dictNameReplace.
                    SysSetColumn mainCol = SysSetColumn.FindColumnByName(listColumn, strColumnNameOld);
                    dictNameReplace[strColumnNameOld] = strColumnNameNew;
                    RenameColumn(app_ver, mainCol, strColumnNameOld, strColumnNameNew, listRenameColSetNew, listRenameColSetOld, listColNameAdded, ref sbReason);
                }


                if (dictSameColumn.Count > 0)
                {
                    // Substring rename: every occurrence of a contained key is replaced within the
                    // name. For example, key A with value B turns a column XA_A into XB_B.
                    foreach (SysSetColumn col in SysSetColumn.BuildSqlTypeText(listColumn))
                    {
                        // The already-renamed check runs once per column, before any of its keys
                        // are tried.
                        if (!listColNameAdded.Contains(col.Name))
                        {
                            foreach (string strColumnNameOld in dictSameColumn.Keys)
                            {
                                if (col.Name.Contains(strColumnNameOld))
                                {
                                    string strColumnNameNew = dictSameColumn[strColumnNameOld];
                                    string columnNameNew = col.Name.Replace(strColumnNameOld, strColumnNameNew);

                                    // The column's full old name, not the matched key, becomes the
                                    // key in dictNameReplace, and the indexer overwrites any
                                    // earlier entry.
                                    dictNameReplace[col.Name] = columnNameNew;
                                    RenameColumn(app_ver, col, strColumnNameOld, columnNameNew, listRenameColSetNew, listRenameColSetOld, listColNameAdded, ref sbReason);
                                }
                            }
                        }
                    }
                }

                if (dictColDtl.Count > 0)
                {
                    // Same substring rule as the pass above, but only over the columns
                    // FilterNonKeyColumns returns.
                    foreach (SysSetColumn col in SysSetColumn.FilterNonKeyColumns(listColumn))
                    {
                        if (!listColNameAdded.Contains(col.Name))
                        {
                            foreach (string strColumnNameOld in dictColDtl.Keys)
                            {
                                if (col.Name.Contains(strColumnNameOld))
                                {
                                    string strColumnNameNew = dictColDtl[strColumnNameOld];
                                    string columnNameNew = col.Name.Replace(strColumnNameOld, strColumnNameNew);

                                    dictNameReplace[col.Name] = columnNameNew;
                                    RenameColumn(app_ver, col, strColumnNameOld, columnNameNew, listRenameColSetNew, listRenameColSetOld, listColNameAdded, ref sbReason);
                                }
                            }
                        }
                    }
                }

                //修改列设置
                if (!PageBuilder.CanSaveTables(app_ver, tableOldName, listRenameColSetNew, listRenameColSetOld, listColSet, sbReason))
                {
                    // Reached only when CanSaveTables refuses; the table and column updates above
                    // have already been issued by then.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing when col is null or its current name was already handled, and records the
        /// name before changing it. colNew is filled from col by DeepCopy before the rename and
        /// goes into listNewCol. col itself, now carrying strColumnNameNew, goes into listOldCol,
        /// and both lists are later given to CanSaveTables.
        /// </summary>
        private static void RenameColumn(string app_ver, SysSetColumn col, string strColumnNameOld, string strColumnNameNew, List<SysSetColumn> listNewCol, List<SysSetColumn> listOldCol, List<string> listNameAdded, ref StringBuilder sbReason)
        {
            if (col != null && !listNameAdded.Contains(col.Name))
            {
                listNameAdded.Add(col.Name);
                SysSetColumn colNew = new SysSetColumn();
                col.DeepCopy(colNew);
                col.Name = strColumnNameNew;
                listNewCol.Add(colNew);
                listOldCol.Add(col);

                // The renamed column is saved right away, before CanSaveTables is consulted.
                BasicInstance<ColumnService>.Instance.UpdateRecord(app_ver, col, ref sbReason);
            }
        }

        /// <summary>
        /// Builds the full column list for the table named by bqjl, starting from AddCommonColumns,
        /// and passes it to CreateTable with the context's database and log.
        /// </summary>
        private void AddPrimaryTableColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();
            AddCommonColumns(sysSetColumnList);

            AddIntColumn(sysSetColumnList, ResourceKeys.bjcg());
            // AddIntColumn returns the new column, so SupportNullCode can be set in the same
            // statement; int columns without this keep whatever AddIntColumn gives them.
            AddIntColumn(sysSetColumnList, ResourceKeys.blja()).SupportNullCode = 0;
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbh()).SupportNullCode = 0;
            AddIntColumn(sysSetColumnList, ResourceKeys.bqje()).SupportNullCode = 0;
            AddIntColumn(sysSetColumnList, ResourceKeys.bqjf()).SupportNullCode = 0;

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bmyi(), 50);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjg(), 1024);
            AddTextColumn(sysSetColumnList, ResourceKeys.bqjh());
            AddTextColumn(sysSetColumnList, ResourceKeys.bqji());
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjj(), 2048);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjk(), 2048);
            AddShortTextColumn(sysSetColumnList, ResourceKeys.ailu());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.atls(), 3600);
            AddShortTextColumn(sysSetColumnList, ResourceKeys.bjce());
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbj(), 1024);

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbn(), 2048);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbp(), 2048);
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbq());
            AddIntColumn(sysSetColumnList, ResourceKeys.asmx());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbs(), 255);
            AddTextColumn(sysSetColumnList, ResourceKeys.bjbt());
            AddTextColumn(sysSetColumnList, ResourceKeys.bjbu());

            CreateTable(ResourceKeys.bqjl(), sysSetColumnList, c.Database, c.LogBuilder);
        }

        /// <summary>
        /// Same pattern as AddPrimaryTableColumns, for the table named by bqjm; the two share
        /// column keys such as ailu, atls, bjbj, bjbh, bjbn, bjbp, bjbq, bjbs, bjbt and bjbu.
        /// </summary>
        private void AddSecondaryTableColumns(InstallContext c)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();
            AddCommonColumns(sysSetColumnList);

            AddIntColumn(sysSetColumnList, ResourceKeys.bjbe());
            AddShortTextColumn(sysSetColumnList, ResourceKeys.ailu());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.atls(), 3600);
            AddShortTextColumn(sysSetColumnList, ResourceKeys.bjbf());


            AddIntColumn(sysSetColumnList, ResourceKeys.bjbg()).SupportNullCode = 0;
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbh()).SupportNullCode = 0;
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbi()).SupportNullCode = 0;
            // Unlike the primary table, asmx is added here with SupportNullCode set to 0.
            AddIntColumn(sysSetColumnList, ResourceKeys.asmx()).SupportNullCode = 0;
            AddNumericAssignment(sysSetColumnList, ResourceKeys.awvk(), 100);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbj(), 1024);
            AddTextColumn(sysSetColumnList, ResourceKeys.azak());
            AddTextColumn(sysSetColumnList, ResourceKeys.bjbk());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbl(), 1024);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbm(), 2048);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbn(), 2048);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbo(), 2048);
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbp(), 2048);
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbq());
            AddIntColumn(sysSetColumnList, ResourceKeys.bjbr());

            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbs(), 255);
            AddTextColumn(sysSetColumnList, ResourceKeys.bjbt());
            AddTextColumn(sysSetColumnList, ResourceKeys.bjbu());
            CreateTable(ResourceKeys.bqjm(), sysSetColumnList, c.Database, c.LogBuilder);

        }

        /// <summary>
        /// Eighteen form tables, each upgraded on its own with no state carried from one to the
        /// next.
        /// </summary>
        private void UpgradeFormTables(InstallContext c)
        {
            List<String> formTableList = new List<String>(){ResourceKeys.anbv(),ResourceKeys.anbn(),ResourceKeys.anbm(),
            ResourceKeys.anbo(),ResourceKeys.anbp(),ResourceKeys.anbq(),ResourceKeys.anbr(),ResourceKeys.ancb(),ResourceKeys.anbx(),ResourceKeys.anbz(),ResourceKeys.anca(),ResourceKeys.anbt(),ResourceKeys.ancc(),ResourceKeys.anbs()
            ,ResourceKeys.ancd(),ResourceKeys.ance(),ResourceKeys.anbw(),ResourceKeys.anby()};
            foreach (string formTable in formTableList)
            {
                UpgradeFormTable(c, formTable);

            }
        }

        /// <summary>
        /// Every form table gets the bjce column and starts its name list with bqjn, and
        /// AddFormTableColumns adds the per-table extras. Columns are synced under a module name
        /// built from the SQL name by UnderScoreToCamelCase and FirstUpper, while the final
        /// statement uses the SQL name itself.
        /// </summary>
        private void UpgradeFormTable(InstallContext c, String tableSqlName)
        {
            List<SysSetColumn> sysSetColumnList = new List<SysSetColumn>();
            AddNumericAssignment(sysSetColumnList, ResourceKeys.bjce(), 50);

            List<string> cxCtrNameList = new List<string>();
            cxCtrNameList.Add(ResourceKeys.bqjn());

            string moduleNameSpace = StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(tableSqlName));

            AddFormTableColumns(c, sysSetColumnList, tableSqlName, cxCtrNameList);



            SyncTableColumns(moduleNameSpace, sysSetColumnList, c.Database, c.LogBuilder);

            // Runs after SyncTableColumns; the statement is resource text, then the table name,
            // then more resource text, then the collected names joined by commas, then closing
            // resource text. With two collected names, the joined part is first,second.
            ExecuteNonQuery(ResourceKeys.bqjo() + tableSqlName + ResourceKeys.baiy() + String.Join(',', cxCtrNameList) + ResourceKeys.aiym(), c.Database);
        }


        /// <summary>
        /// Two independent if-chains, so a table can take one branch from each: anbp and anca get
        /// columns from both. Tables matched by neither keep only the bjce column and the bqjn
        /// name.
        /// </summary>
        private void AddFormTableColumns(InstallContext c, List<SysSetColumn> sysSetColumnList, string tableSqlName, List<string> cxCtrNameList)
        {

            if (tableSqlName == ResourceKeys.anbp() || tableSqlName == ResourceKeys.anca() || tableSqlName == ResourceKeys.anbv())
            {
                AddIntColumn(sysSetColumnList, ResourceKeys.bqjp());
                cxCtrNameList.Add(ResourceKeys.bqjq());
                AddTextColumn(sysSetColumnList, ResourceKeys.bjxg());
            }
            else if (tableSqlName == ResourceKeys.ancc() || tableSqlName == ResourceKeys.anbo() || tableSqlName == ResourceKeys.ancb())
            {
                // Within this group only ancb gets bqjr; all three get the three numeric columns,
                // and only ancb and anbo get the block below.
                if (tableSqlName == ResourceKeys.ancb())
                {
                    AddTextColumn(sysSetColumnList, ResourceKeys.bqjr());
                }

                AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjs(), 100);
                AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjt(), 1024);
                AddNumericAssignment(sysSetColumnList, ResourceKeys.bqju(), 1024);

                if (tableSqlName == ResourceKeys.ancb() || tableSqlName == ResourceKeys.anbo())
                {
                    AddTextColumn(sysSetColumnList, ResourceKeys.bahc());
                    AddIntColumn(sysSetColumnList, ResourceKeys.bjbq());
                    cxCtrNameList.Add(ResourceKeys.bqjv());

                    AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbs(), 200);
                    AddNumericAssignment(sysSetColumnList, ResourceKeys.bjbu(), 1024);
                }
            }



            // anbr and anbq add the same bqjw column and bqjx name, and anbq also adds bqjz with
            // the name bqka.
            if (tableSqlName == ResourceKeys.anbr())
            {
                AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjw(), 50);
                cxCtrNameList.Add(ResourceKeys.bqjx());
            }
            else if (tableSqlName == ResourceKeys.anbp())
            {
                AddTextColumn(sysSetColumnList, ResourceKeys.bqjy());
            }
            else if (tableSqlName == ResourceKeys.anbq())
            {
                AddNumericAssignment(sysSetColumnList, ResourceKeys.bqjw(), 50);
                cxCtrNameList.Add(ResourceKeys.bqjx());

                AddIntColumn(sysSetColumnList, ResourceKeys.bqjz());
                cxCtrNameList.Add(ResourceKeys.bqka());
            }
            else if (tableSqlName == ResourceKeys.anca())
            {
                AddIntColumn(sysSetColumnList, ResourceKeys.bqkb());
                cxCtrNameList.Add(ResourceKeys.bqkc());
                AddTextColumn(sysSetColumnList, ResourceKeys.bqkd());
            }

        }

        /// <summary>
        /// Only records whose stripped template is non-empty and contains the aiyn text are
        /// rewritten. SplitTemplateBody returns the new template and sets oldRoute through ref,
        /// starting from the ahpr value. The template goes back into ControllerKey and oldRoute
        /// becomes the header script.
        /// </summary>
        internal static void SyncFreeControllerPaths()
        {
            List<SysFreeController> listFreeCtr = new List<SysFreeController>();
            StringBuilder sbReason = new StringBuilder();

            // sbReason only gathers messages from the DAL calls and nothing here reads it, so
            // every record is tried regardless of earlier results.
            new SysFreeControllerDAL().SelectList(out listFreeCtr, ref sbReason);

            foreach (SysFreeController freeCtr in listFreeCtr)
            {
                string templateCode = SheetCodeGenerator.StripClassScript(freeCtr.ControllerKey);
                if (!string.IsNullOrEmpty(templateCode) && templateCode.Contains(ResourceKeys.aiyn()))
                {
                    string oldRoute = ResourceKeys.ahpr();
                    string newtemplateCode = SheetCodeGenerator.SplitTemplateBody(templateCode, ref oldRoute);

                    // ControllerKey takes the stripped and split text, so the stored value is
                    // replaced in full.
                    freeCtr.ControllerKey = newtemplateCode;
                    freeCtr.SetHeaderScript(oldRoute);

                    // Both Update and Update6 are called with the same record.
                    new SysFreeControllerDAL().Update(freeCtr, ref sbReason);
                    new SysFreeControllerDAL().Update6(freeCtr, ref sbReason);
                }

            }

        }

        /// <summary>
        /// Same rewrite as SyncFreeControllerPaths, applied to ScriptExtra of every script setting.
        /// The value set through ref is stored in ScriptTarget, and each record gets a single
        /// Update.
        /// </summary>
        internal static void SyncScriptPaths()
        {

            List<SysSetScript> listScript = new List<SysSetScript>();
            StringBuilder sbReason = new StringBuilder();

            new ScriptSettingsDAL().SelectList(out listScript, ref sbReason);

            foreach (SysSetScript script in listScript)
            {
                string templateCode = SheetCodeGenerator.StripClassScript(script.ScriptExtra);
                if (!string.IsNullOrEmpty(templateCode) && templateCode.Contains(ResourceKeys.aiyn()))
                {
                    string oldJsName = ResourceKeys.ahpr();


                    string newtemplateCode = SheetCodeGenerator.SplitTemplateBody(templateCode, ref oldJsName);

                    script.ScriptExtra = newtemplateCode;
                    script.ScriptTarget = oldJsName;

                    new ScriptSettingsDAL().Update(script, ref sbReason);
                }

            }

        }

        /// <summary>
        /// The step holds no fields of its own; UpgradeSchema takes everything from its
        /// InstallContext or loads it through services.
        /// </summary>
        public ConfigDbUpgradeStep()
        {
        }
    }
}
