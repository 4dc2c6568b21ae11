using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using Utilities;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util.Com;
using Core2;

namespace App.Export
{
    /// <summary>
    /// Static-only importer. Its state lives in two static fields and in DocDataContent.Current, so
    /// state from one run carries into the next run in the same process.
    /// </summary>
    class OaFormImporter
    {
        /// <summary>
        /// Maps a reference code to the code that replaces it. ResolvePicklistColumn reads it, and
        /// several keys share one target, so different codes fold into one picklist. Each pair goes
        /// through Dictionary.Add, so if two FlowKeys methods returned the same key, the class
        /// would fail to initialize on first use.
        /// </summary>
        static Dictionary<string, string> dicPC = new Dictionary<string, string>()
        {
        { FlowKeys.bbyy(),  FlowKeys.bcbn()},
        { FlowKeys.bbza(),  FlowKeys.bccu()},
        { FlowKeys.bbzc(),  FlowKeys.bccv()},
        { FlowKeys.bbze(),  FlowKeys.bccv()},
        { FlowKeys.bbzf(),  FlowKeys.bccw()},
        { FlowKeys.bbzh(),  FlowKeys.bccx()},
        { FlowKeys.bbzj(),  FlowKeys.bccy()},
        { FlowKeys.aluj(),  FlowKeys.aluj()},
        { FlowKeys.bbzl(),  FlowKeys.bccz()},
        { FlowKeys.bbzn(),  FlowKeys.bcda()},
        { FlowKeys.bbzp(),  FlowKeys.aluj()},
        { FlowKeys.bbzq(),  FlowKeys.bcda()},
        { FlowKeys.bbzr(),  FlowKeys.bccz()},
        { FlowKeys.bbzs(),  FlowKeys.bcdb()},
        { FlowKeys.bbzu(),  FlowKeys.bccz()},
        { FlowKeys.bbzv(),  FlowKeys.bcbp()},
        { FlowKeys.bbzx(),  FlowKeys.bcdc()},
        { FlowKeys.bbzz(),  FlowKeys.bcbr()},
        { FlowKeys.bcab(),  FlowKeys.bcdd()},
        { FlowKeys.bcad(),  FlowKeys.bcde()},
        { FlowKeys.bcaf(),  FlowKeys.bcde()},
        { FlowKeys.bcag(),  FlowKeys.bcde()},
        { FlowKeys.bcah(),  FlowKeys.bccl()},
        { FlowKeys.bcaj(),  FlowKeys.bcdf()},
        { FlowKeys.bcal(),  FlowKeys.bcdf()},
        { FlowKeys.bcam(),  FlowKeys.bcdf()},
        { FlowKeys.bcan(),  FlowKeys.bccz()},
        { FlowKeys.bcao(),  FlowKeys.bccz()},
        { FlowKeys.bcap(),  FlowKeys.bccx()},
        { FlowKeys.bcaq(),  FlowKeys.bcdg()},
        { FlowKeys.alfb(),  FlowKeys.bccb()},
        { FlowKeys.bcat(),  FlowKeys.bcdh()},
        { FlowKeys.bcav(),  FlowKeys.aluj()}
        };
        /// <summary>
        /// Reference names that GetPicklistTableInfo could not match to any table under any of its
        /// four candidate spellings. Each name is added once, and RunImport appends every entry to
        /// the log. Because the field is static and never cleared, entries from earlier runs
        /// remain.
        /// </summary>
        static List<string> Errorlist = new List<string>();

        /// <summary>
        /// When true, GetAllTable loads only table names that contain FlowKeys.bbue(), and
        /// RunImport walks only the package folder named FlowKeys.batw().
        /// </summary>
        public static bool LimitToTestTables = false;
        /// <summary>
        /// 多数据库转换
        /// </summary>
        ///
        public static void RunImport()
        {
            // One shared log for the whole run. The context and the helpers append to it, and the
            // DeleteFile call at the end writes all of it to disk.
            StringBuilder sbrMsg = new StringBuilder();
            SysSetDatabase database = CreateMySqlDatabase();
            // Every table name in the database. GetPicklistTableInfo later checks candidate
            // reference names against this list.
            List<string> allTables = PhysicalFactory.GetAllTables(database);
            // Loads the schema of each listed table. LoadTableSchema throws on the first schema
            // that cannot be filled, which aborts the whole import.
            Dictionary<string, SysSetTable> tableDics = GetAllTable(allTables, database, sbrMsg);
            // Each top-level directory under this root is treated as a package.
            string[] filelist = Directory.GetDirectories(FlowKeys.bbva());
            // Overwritten on each pass of the loop below; the starting value is never read.
            string packageName = FlowKeys.ahpr();
            Dictionary<string, FieldDefinition> dicCol = new Dictionary<string, FieldDefinition>();
            Dictionary<string, TableDefinition> dicTable = new Dictionary<string, TableDefinition>();
            // Field and table definitions come from the second database, not from the one whose
            // tables are imported.
            var sysDb = CreateSourceDatabase();
            // Dictionary.Add is used for every row, so a repeated field Code or table SchemaName
            // in the query results throws here.
            LoadColInfo(dicCol, dicTable, sysDb);
            // Must run after LoadColInfo, because it reads the table definitions that LoadColInfo
            // just filled.
            LoadTableInfo(dicTable);
            // allTables and tableDics are the same objects created above, so tables that
            // GetPicklistTableInfo loads later become visible through both the context and these
            // locals.
            TestImportOaContext context = new TestImportOaContext() { sbrMsg = sbrMsg, database = database, tableDics = tableDics, allTables = allTables };

            // Hands both definition maps to the context. Later code reads them back through
            // StyleInfoMap() (keyed by column name) and TemplateInfoMap() (keyed by table name).
            context.StyleInfoMap(dicCol);
            context.StyleInfoMap(dicTable);

            List<TestImportOaPage> pagelist = new List<TestImportOaPage>();

            // Walks four levels: package folder, then one fixed-name subfolder, then function
            // folders, then files matching a pattern. Only files that pass every filter become
            // pages.
            foreach (var packagedir in filelist)
            {
                packageName = Path.GetFileName(packagedir);
                // One package folder name is always skipped.
                if (packageName == FlowKeys.asow())
                {
                    continue;
                }
                if (LimitToTestTables && packageName != FlowKeys.batw())
                {
                    continue;
                }
                string[] packageslist = Directory.GetDirectories(packagedir);
                foreach (var packages in packageslist)
                {
                    // Of the subfolders inside a package, only the one named FlowKeys.ausv() is
                    // searched.
                    if (Path.GetFileName(packages) != FlowKeys.ausv())
                    {
                        continue;
                    }
                    string[] funclist = Directory.GetDirectories(packages);
                    foreach (var funcdir in funclist)
                    {
                        string funcName = Path.GetFileName(funcdir);
                        // FlowKeys.bble() is a Directory.GetFiles search pattern, so matching is
                        // done by the file system's wildcard rules.
                        string[] funfiles = Directory.GetFiles(funcdir, FlowKeys.bble());
                        foreach (var funfile in funfiles)
                        {
                            string fileName = Path.GetFileName(funfile);
                            //需要过滤的表
                            if (!fileName.Contains(FlowKeys.bbvb()))
                                continue;
                            // A file that contains the marker but ends with any of these six
                            // suffixes is still skipped.
                            if (fileName.EndsWith(FlowKeys.bbvc())) continue;
                            if (fileName.EndsWith(FlowKeys.bbvd())) continue;
                            if (fileName.EndsWith(FlowKeys.bbve())) continue;
                            if (fileName.EndsWith(FlowKeys.bbvf())) continue;
                            if (fileName.EndsWith(FlowKeys.bbvg())) continue;
                            if (fileName.EndsWith(FlowKeys.bbvh())) continue;

                            // Logs the package, function and file triple before loading, so the
                            // log shows which file was being read when later messages appear.
                            sbrMsg.AppendLine(packageName + FlowKeys.aiym() + funcName + FlowKeys.aiym() + fileName);
                            var testPage = new TestImportOaPage();


                            testPage.mainName = packageName;
                            testPage.funName = funcName;
                            testPage.fileName = fileName;
                            // The page reads its file using the shared context and log.
                            testPage.LoadPageFile(context, funfile, sbrMsg);
                            // Pages that mark themselves cancelled while loading are dropped.
                            if (testPage.IsCancel == false)
                            {
                                pagelist.Add(testPage);
                            }
                        }
                    }
                }
            }
            // Must run after the page files are loaded: it adds only tables that no page has
            // already placed in formTable.
            FetchfomrInTable(context);
            // Runs after FetchfomrInTable so that every form table, whichever way it was added,
            // gets the same normalization and checks.
            CheckFormTables(context);

            // The workbook export runs on a fixed SQL string and does not take any of the
            // structures built above as arguments.
            WorkbookExporter sys = new WorkbookExporter();
            string sql = FlowKeys.bcbc();
            sys.ExportFormWorkbook(sql);

            // Each name that could not be resolved adds three text fragments to the log, using the
            // name twice.
            foreach (string refName in Errorlist)
            {
                sbrMsg.Append(FlowKeys.bcbd());
                sbrMsg.Append(FlowKeys.aiww() + refName + FlowKeys.avaw());
                sbrMsg.Append(FlowKeys.aiww() + refName + FlowKeys.aiww());
            }

            // The log replaces whatever file already sits at the output path.
            DeleteFile(FlowKeys.bbqr(), sbrMsg.ToString());
        }

        /// <summary>
        /// Fills the two maps handed in by RunImport from two queries on the source database.
        /// Fields are keyed by Code and tables by SchemaName.
        /// </summary>
        private static void LoadColInfo(Dictionary<string, FieldDefinition> dicCol, Dictionary<string, TableDefinition> dicTable, SysSetDatabase sysDb)
        {
            foreach (DataRow row in LoadGenData.SelectSql(FlowKeys.bbuq(), sysDb).Rows)
            {
                FieldDefinition field = new FieldDefinition();
                field.LoadFromRow(row);
                dicCol.Add(field.Code, field);
            }
            // The second query supplies the table rows. SchemaName is the table key that
            // TemplateInfoMap lookups use later.
            foreach (DataRow row in LoadGenData.SelectSql(FlowKeys.bbum(), sysDb).Rows)
            {
                TableDefinition tableDef = new TableDefinition();
                tableDef.LoadFromRow(row);
                dicTable.Add(tableDef.SchemaName, tableDef);
            }
        }

        /// <summary>
        /// Registers a template for each table definition whose DataType is set. Several tables can
        /// share a DataType, so AddAppTemplate can be called more than once with the same value.
        /// </summary>
        private static void LoadTableInfo(Dictionary<string, TableDefinition> dicTable)
        {
            foreach (string key in dicTable.Keys)
            {
                TableDefinition tableDef = dicTable[key];
                if (!string.IsNullOrEmpty(tableDef.DataType))
                {
                    // The DataType value is passed as GetTemplateName's packageName argument.
                    string templateName = GetTemplateName(tableDef.DataType);
                    DocDataContent.Current.AddAppTemplate(tableDef.DataType, templateName);
                }
            }
        }

        /// <summary>
        /// Chooses a template name by exact string match against eleven known values. The first
        /// match wins, and any other input, including null, gets the fallback FlowKeys.bcaz().
        /// </summary>
        private static string GetTemplateName(string packageName)
        {
            if (packageName == FlowKeys.basy()) return FlowKeys.bavh();
            if (packageName == FlowKeys.bavn()) return FlowKeys.bavm();
            if (packageName == FlowKeys.bcaw()) return FlowKeys.bcay();
            if (packageName == FlowKeys.batc()) return FlowKeys.bavl();
            if (packageName == FlowKeys.bavd()) return FlowKeys.bavc();
            if (packageName == FlowKeys.basz()) return FlowKeys.bave();
            if (packageName == FlowKeys.bavp()) return FlowKeys.bavo();
            if (packageName == FlowKeys.bavj()) return FlowKeys.bavi();
            if (packageName == FlowKeys.bavt()) return FlowKeys.bavs();
            if (packageName == FlowKeys.bata()) return FlowKeys.bauz();
            if (packageName == FlowKeys.batb()) return FlowKeys.bavk();
            return FlowKeys.bcaz();
        }

        /// <summary>
        /// Renames a form table and its columns from the definition maps, then forces column types
        /// into a fixed set. The type rules run for every column, whether or not it has a
        /// definition entry.
        /// </summary>
        private static void NormalizeTableColumns(TestImportOaContext context, string tableKey, SysSetTable table)
        {
            // A table with a template entry takes its display alias from TableName. Its code name
            // is ColumnName turned to camel case with the first letter raised.
            if (context.TemplateInfoMap().ContainsKey(tableKey))
            {
                table.Alias = context.TemplateInfoMap()[tableKey].TableName;
                table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(context.TemplateInfoMap()[tableKey].ColumnName));
            }
            // Columns are matched to field definitions by their database column name.
            foreach (var col in table.ColumnList)
            {
                if (context.StyleInfoMap().ContainsKey(col.ColumnDbName))
                {
                    col.Alias = context.StyleInfoMap()[col.ColumnDbName].Caption;
                    col.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(context.StyleInfoMap()[col.ColumnDbName].Description));
                }
                // First pass, on the data type only: text columns are widened to at least 50. For
                // example, a length of 20 becomes 50, while a length of 80 is kept.
                if (col.DataType == DbCommonDataType.VARCHAR || col.DataType == DbCommonDataType.CHAR)
                {
                    if (col.Length < 50)
                    {
                        col.Length = 50;
                    }
                }
                else if (col.DataType == DbCommonDataType.BOOL)
                {
                    // Boolean columns are stored as integers.
                    col.DataType = DbCommonDataType.INT;
                }
                else if (col.DataType == DbCommonDataType.DECIMAL)
                {
                    // Every decimal column gets a fixed precision of 9 and scale of 2, whatever
                    // its original size.
                    col.DataType = DbCommonDataType.NUMERIC;
                    col.Precision = 9;
                    col.Scale = 2;
                }
                // Second pass. It runs after the type pass, so its settings win. A key column,
                // even a decimal one, ends up as VARCHAR of exactly 50, which can shorten a longer
                // text key. Key types above zero are all set to 2.
                if (col.KeyType > 0)
                {
                    col.tagType = TagType.vdata;
                    col.KeyType = 2;
                    col.DataType = DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.ColumnDbName == FlowKeys.bbxq())
                {
                    // The column named FlowKeys.bbxq() is treated like a key for type and tag, but
                    // its KeyType is left unchanged.
                    col.tagType = TagType.vdata;
                    col.DataType = DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.PropType == EntityPropType.RefNameValues)
                {
                    col.DataType = DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.PropType == EntityPropType.NameValues)
                {
                    // A NameValues column whose RefSno is one of the built-in reference codes is
                    // converted into a RefNameValues picklist stored as VARCHAR(50).
                    if (col.RefSno == FlowKeys.aluj() || col.RefSno == FlowKeys.bbqy() || col.RefSno == FlowKeys.bbxr() || col.RefSno == FlowKeys.avhr() || col.RefSno == FlowKeys.aluj() || col.RefSno == FlowKeys.bcba() || col.RefSno == FlowKeys.bcbb())
                    {
                        col.DataType = DbCommonDataType.VARCHAR;
                        col.Length = 50;
                        col.PropType = EntityPropType.RefNameValues;
                        col.tagType = TagType.picklist;
                    }
                }
                else if (col.tagType == TagType.ctrimage && col.DataType != DbCommonDataType.VARCHAR)
                {
                    // An image-control column of any non-text type is stored as VARCHAR(50).
                    col.DataType = DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
            }
        }

        /// <summary>
        /// Post-processing of everything in DocDataContent.Current. It checks each form table's key
        /// columns and normalizes its columns, renames both kinds of picklist, and then confirms
        /// that every picklist and main/sub relation points at an existing table and column.
        /// Problems are only logged; nothing is removed.
        /// </summary>
        private static void CheckFormTables(TestImportOaContext context)
        {
            foreach (var key in DocDataContent.Current.formTable.Keys)
            {
                var table = DocDataContent.Current.formTable[key];
                // The returned list is treated as the table's key columns. An empty list and a
                // list of more than one each log a different message naming the table alias, and
                // the table is normalized either way.
                List<SysSetColumn> keyColumns = SysSetColumn.BuildSqlTypeText(table.ColumnList);
                if (keyColumns.Count == 0)
                {
                    context.sbrMsg.AppendLine(FlowKeys.awne() + table.Alias + FlowKeys.aiym());
                }
                else if (keyColumns.Count > 1)
                {
                    context.sbrMsg.AppendLine(FlowKeys.awnf() + table.Alias + FlowKeys.aiym());
                }
                NormalizeTableColumns(context, key, table);
            }
            foreach (var key in DocDataContent.Current.DyPicklistList.Keys)
            {
                DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
                // Each dynamic picklist is given a new name generated by NextPlName from its table
                // name with the first letter lowered. Its key in DyPicklistList stays the same.
                string newName = DocDataContent.Current.NextPlName(StringUtil.FirstLower(picklist.table.Name));
                picklist.name = newName;
            }
            // Static picklists swap fields: the old name moves into remark, and a new name is
            // generated from the prefix plus the old remark. The dictionary key, which is the
            // original name, is not changed.
            Dictionary<string, StaticPicklist> staticDics = DocDataContent.Current.StaticDicList;
            foreach (var key in DocDataContent.Current.StaticDicList.Keys)
            {
                StaticPicklist staticPicklist = staticDics[key];
                string oldName = staticPicklist.name;
                string newName = DocDataContent.Current.NextPlName(FlowKeys.bbrc() + staticPicklist.remark);
                staticPicklist.remark = oldName;
                staticPicklist.name = newName;
            }
            // The validation runs after the renames and looks tables up by alias, so it does not
            // depend on the new picklist names.
            foreach (var key in DocDataContent.Current.DyPicklistList.Keys)
            {
                DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
                // The table must be found through FindTableByAlias, and both the key and value
                // columns must exist in it by alias. Each missing piece gets its own log line.
                SysSetTable refTable = DocDataContent.Current.FindTableByAlias(picklist.table.Alias);
                if (refTable == null)
                {
                    context.sbrMsg.AppendLine(FlowKeys.bbrd() + picklist.table.Alias);
                }
                else
                {
                    if (SysSetColumn.FindColumnByAlias(refTable.ColumnList, picklist.keycol.Alias) == null)
                    {
                        context.sbrMsg.AppendLine(FlowKeys.bbre() + picklist.table.Alias + FlowKeys.aiym() + picklist.keycol.Alias);
                    }
                    if (SysSetColumn.FindColumnByAlias(refTable.ColumnList, picklist.valuecol.Alias) == null)
                    {
                        context.sbrMsg.AppendLine(FlowKeys.bbrf() + picklist.table.Alias + FlowKeys.aiym() + picklist.valuecol.Alias);
                    }
                }
            }
            // Both ends of each main/sub relation are checked separately. A missing table and a
            // missing column on that table log different messages.
            foreach (MainSubRelation relation in DocDataContent.Current.FormMainSubRelationList)
            {
                SysSetTable relTable = DocDataContent.Current.FindTableByAlias(relation.MainTable.Alias);
                if (relTable == null)
                {
                    context.sbrMsg.AppendLine(FlowKeys.bbrg() + relation.MainTable.Alias);
                }
                else if (SysSetColumn.FindColumnByAlias(relTable.ColumnList, relation.MainCol.Alias) == null)
                {
                    context.sbrMsg.AppendLine(FlowKeys.bbrh() + relation.MainTable.Alias + FlowKeys.aiym() + relation.MainCol.Alias);
                }
                relTable = DocDataContent.Current.FindTableByAlias(relation.SubTable.Alias);
                if (relTable == null)
                {
                    context.sbrMsg.AppendLine(FlowKeys.bbri() + relation.SubTable.Alias);
                }
                else if (SysSetColumn.FindColumnByAlias(relTable.ColumnList, relation.SubCol.Alias) == null)
                {
                    context.sbrMsg.AppendLine(FlowKeys.bbrj() + relation.SubTable.Alias + FlowKeys.aiym() + relation.SubCol.Alias);
                }
            }
        }


        /// <summary>
        /// Adds to formTable every loaded table that pages did not already add and that has a
        /// template entry with a DataType. Column rules are applied before the table is stored.
        /// </summary>
        private static void FetchfomrInTable(TestImportOaContext context)
        {
            // Iterates over a copy of the keys because ApplyColumnRules can reach
            // GetPicklistTableInfo, which adds reference tables to tableDics. Iterating the live
            // key collection would then throw. Tables added during the loop are not considered in
            // this pass.
            foreach (var key in context.tableDics.Keys.ToList())
            {
                if (!DocDataContent.Current.formTable.ContainsKey(key))
                {
                    //增加到管理表中
                    var tableColInfo = context.tableDics[key];
                    // Tables with no entry in the template map, or whose entry has no DataType,
                    // are left out of the form set.
                    if (!context.TemplateInfoMap().ContainsKey(key))
                    {
                        continue;
                    }
                    var aliasInfo = context.TemplateInfoMap()[key];
                    if (string.IsNullOrEmpty(aliasInfo.DataType))
                    {
                        continue;
                    }
                    //Note 需要对字段进行一次转换
                    ApplyColumnRules(context, tableColInfo, false);
                    // The table's DataType becomes both its script path and its package number,
                    // and the package number is what TryBindDictColumn stores on static picklists.
                    tableColInfo.SetScriptPath(aliasInfo.DataType);
                    tableColInfo.PackageNo = aliasInfo.DataType;
                    // LoadTableSchema sets PhysicalName to the table name that is also the
                    // tableDics key, so the ContainsKey check above prevents a duplicate Add here.
                    DocDataContent.Current.formTable.Add(tableColInfo.PhysicalName, tableColInfo);
                }
            }
        }

        /// <summary>
        /// Builds table and field definition records from all known tables and writes each table
        /// record to the source database with ExecuteAddColumn. Form tables are processed first and
        /// take their DataType from PackageNo. Other loaded tables follow with DataType set to
        /// FlowKeys.ahpr().
        /// </summary>
        private static void TransformTableData(TestImportOaContext context)
        {
            //1.生成字段信息

            Dictionary<string, FieldDefinition> dicCol = new Dictionary<string, FieldDefinition>();
            Dictionary<string, TableDefinition> dicTable = new Dictionary<string, TableDefinition>();

            foreach (var key in DocDataContent.Current.formTable.Keys)
            {
                var tab = DocDataContent.Current.formTable[key];

                // The table's code name goes through the ChangeName pipeline; the form table's
                // alias becomes TableName.
                dicTable.Add(key, new TableDefinition() { SchemaName = key, TableName = tab.Alias, ColumnName = ChangeName(key), DataType = tab.PackageNo });
                foreach (var col in tab.ColumnList)
                {
                    // A column name shared by several tables yields one field record. SortOrder
                    // counts how many tables contain it: three tables with an "id" column leave it
                    // at 3. All other attributes come from the first table seen.
                    if (dicCol.ContainsKey(col.ColumnDbName))
                    {
                        dicCol[col.ColumnDbName].SortOrder = dicCol[col.ColumnDbName].SortOrder + 1;
                    }
                    else
                    {
                        // For form tables, the column's tag type and RefSno are saved in
                        // ParentCode and Formula, and its data type is saved as text in
                        // DefaultValue.
                        dicCol.Add(col.ColumnDbName, new FieldDefinition() { Code = col.ColumnDbName, Caption = col.Alias, Description = ChangeColumnName(col.ColumnDbName), SortOrder = 1, ParentCode = col.tagType.ToString(), Formula = col.RefSno, Unit = FlowKeys.ahpr(), Remark = FlowKeys.ahpr(), DefaultValue = col.DataType.ToString() });
                    }
                }
            }
            foreach (var key in context.tableDics.Keys)
            {
                // Non-form tables fill ParentCode and Formula with FlowKeys.ahpr() instead of tag
                // and reference data.
                if (!DocDataContent.Current.formTable.ContainsKey(key))
                {
                    var tab = context.tableDics[key];
                    dicTable.Add(key, new TableDefinition()
                    {
                        SchemaName = key, TableName = tab.Alias, ColumnName = ChangeName(tab.PhysicalName), DataType = FlowKeys.ahpr()
                    });
                    foreach (var col in tab.ColumnList)
                    {
                        if (dicCol.ContainsKey(col.ColumnDbName))
                        {
                            dicCol[col.ColumnDbName].SortOrder = dicCol[col.ColumnDbName].SortOrder + 1;
                        }
                        else
                        {
                            dicCol.Add(col.ColumnDbName, new FieldDefinition() { Code = col.ColumnDbName, Caption = col.Alias, Description = ChangeColumnName(col.ColumnDbName), SortOrder = 1, ParentCode = FlowKeys.ahpr(), Formula = FlowKeys.ahpr(), Unit = FlowKeys.ahpr(), Remark = FlowKeys.ahpr(), DefaultValue = col.DataType.ToString() });
                        }
                    }
                }
            }
           var sysDb = CreateSourceDatabase();

            foreach (var key in dicTable.Keys)
            {
                // Each table definition writes its own rows through ExecuteAddColumn against a
                // freshly built source database object.
                dicTable[key].ExecuteAddColumn(sysDb);
            }
        }

        /// <summary>
        /// Connection settings for the SqlServer-type database that holds the field and table
        /// definitions. All values come from FlowKeys, and Remark repeats Name.
        /// </summary>
        public static SysSetDatabase CreateSourceDatabase()
        {
            SysSetDatabase database = new SysSetDatabase();
            database.DbType = DatabaseType.SqlServer;
            database.DbDataSource = FlowKeys.aige();
            database.DbUserName = FlowKeys.basw();
            database.DbUserPwd = FlowKeys.basx();
            database.DbDbName = FlowKeys.bbqt();
            database.Name = FlowKeys.bbqt();
            database.Remark = database.Name;
            database.IsEnabled = true;
            return database;
        }

        /// <summary>
        /// Removes any existing file at the path, then writes the given text as the file's whole
        /// content. The target folder must already exist.
        /// </summary>
        private static void DeleteFile(string path,string content)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.WriteAllText(path,content);

        }

        /// <summary>
        /// Reads one query result in which rows link to a parent row through the FlowKeys.bbxq()
        /// column. For each parent row it builds text lines listing the parent caption and field
        /// followed by the captions of its child rows.
        /// </summary>
        public static void ReportDuplicateRows()
        {
            SysSetDatabase database = CreateMySqlDatabase();
            List<string> allTables = PhysicalFactory.GetAllTables(database);


            // Runs on the same database as RunImport. The allTables list fetched just above is not
            // used again in this method.
            DataTable dataTable = QueryTable(FlowKeys.bccp(), database);
            Dictionary<int, List<DataRow>> dc = new Dictionary<int, List<DataRow>>();

            List<DataRow> parentrows = new List<DataRow>();
            foreach (DataRow row in dataTable.Rows)
            {
                // RNO identifies the row itself, and FK holds the RNO of its parent.
                int RNO = DbUtil.GetRowIntValue(row, FlowKeys.ajwg());
                int FK = DbUtil.GetRowIntValue(row, FlowKeys.bbxq());
                int isParent = DbUtil.GetRowIntValue(row, FlowKeys.bccq());

                // Every row is grouped under its parent's number, so dc[n] holds the children of
                // the row whose RNO is n.
                AddToRows(dc, FK, row);

                string TableCaption = DbUtil.GetRowStringValue(row, FlowKeys.ajxa());


                // A row counts as a parent only when its flag is 1 and it has a caption.
                if (isParent == 1 && !string.IsNullOrEmpty(TableCaption))
                {
                    parentrows.Add(row);
                }


            }
            StringBuilder sbinsert = new StringBuilder();
            StringBuilder sbupdate = new StringBuilder();

            foreach (var parentrow in parentrows)
            {
                int RNO = DbUtil.GetRowIntValue(parentrow, FlowKeys.ajwg());
                int FK = DbUtil.GetRowIntValue(parentrow, FlowKeys.bbxq());
                string TableCaption = DbUtil.GetRowStringValue(parentrow, FlowKeys.ajxa());
                string Field = DbUtil.GetRowStringValue(parentrow, FlowKeys.ajwu());
                // The line starts as caption, separator, field, and grows by one child caption per
                // child.
                string codeline = TableCaption + FlowKeys.aiym() + Field;

                if (dc.ContainsKey(RNO))
                {
                    // codeline keeps growing across the children, so each line added to sbupdate
                    // holds every child caption up to the matching one. With children A and B,
                    // where only B ends with the marker, the update line ends with "A" then "B".
                    foreach (var chilrow in dc[RNO])
                    {
                        string ctableCaption = DbUtil.GetRowStringValue(chilrow, FlowKeys.ajxa());
                        codeline = codeline + FlowKeys.aiym() + ctableCaption;
                        if (ctableCaption.Trim().EndsWith(FlowKeys.bbvb()))
                        {
                            sbupdate.AppendLine(codeline);
                        }



                    }

                }

                // Every parent adds exactly one line to sbinsert, holding all its child captions.
                // A parent with no children adds just its caption and field.
                sbinsert.AppendLine(codeline);

            }



            // Both builders end as the local strings insertdata and updatedata.
            string insertdata = sbinsert.ToString();

            string updatedata = sbupdate.ToString();
        }

        /// <summary>
        /// Runs the SQL through a provider for the given database and returns only the first result
        /// table. Indexing [0] throws if the returned set has no tables.
        /// </summary>
        public static DataTable QueryTable(string sql, SysSetDatabase data)
        {
            DataSet dataSet = ProviderFactory.CreateProvider(data).ExecDataSet(sql);
            return dataSet.Tables[0];

        }
 
        /// <summary>
        /// Appends a row to the list stored under the number, creating the list on first use.
        /// ReportDuplicateRows passes the parent FK value as the number.
        /// </summary>
        static void AddToRows(Dictionary<int, List<DataRow>> dc, int RNO, DataRow row)
        {
            if (dc.ContainsKey(RNO))
            {
                dc[RNO].Add(row);

            }
            else
            {
                List<DataRow> dataRows = new List<DataRow>();
                dataRows.Add(row);
                dc.Add(RNO, dataRows);
            }
        }


        /// <summary>
        /// 从数据库中选取所有表
        /// </summary>
        /// <param name="tableNames"></param>
        /// <param name="database"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        private static Dictionary<string, SysSetTable> GetAllTable(List<string> tableNames, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // Keys are the raw table names, and Dictionary.Add throws if a name appears twice in
            // the list.
            Dictionary<string, SysSetTable> dicTable = new Dictionary<string, SysSetTable>();
            //如果指定条件的话，只选取到几张表
            foreach (string Name in tableNames)
            {
                // With the test limit on, only names containing FlowKeys.bbue() are loaded.
                if (LimitToTestTables)
                {
                    if (!Name.Contains(FlowKeys.bbue()))
                    {
                        continue;
                    }
                }

                // Any failure to read a schema throws out of this loop, so no partial dictionary
                // is ever returned.
                SysSetTable table = LoadTableSchema(database, Name, sbrMsg);
                dicTable.Add(Name, table);
            }
            return dicTable;


        }


        /// <summary>
        /// Reads one table's schema into a new SysSetTable and fills in missing column aliases. It
        /// throws if the schema cannot be filled, and all callers let that exception propagate.
        /// </summary>
        internal static SysSetTable LoadTableSchema(SysSetDatabase database, string tableName, StringBuilder sbrMsg)
        {

            SysSetTable table = new SysSetTable();
            // The code name is the table name turned to camel case with the first letter raised.
            // The physical name is set separately after the fill.
            table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(tableName));
            if (!PhysicalFactory.FillTableBySchema(ref table, database, null, ref sbrMsg, false, true))
            {
                throw new Exception(FlowKeys.bbuf());
            }
            // PhysicalName keeps the exact name from the table list. Other code uses it as the
            // formTable key and for TemplateInfoMap lookups.
            table.PhysicalName = tableName;
            foreach (var col in table.ColumnList)
            {
                // A column with no alias gets its own Name as the alias. The one exception is the
                // column named FlowKeys.axkd(), which gets the fixed alias FlowKeys.ajyg();
                // ResolvePicklistColumn later strips that suffix from picklist column aliases.
                if (string.IsNullOrEmpty(col.Alias))
                {
                    if (col.Name == FlowKeys.axkd())
                    {
                        col.Alias = FlowKeys.ajyg();
                    }
                    else
                    {
                        col.Alias = col.Name;
                    }
                }
            }
            return table;

        }

        /// <summary>
        /// Turns a table name into a code name. It applies a fixed, ordered list of text
        /// substitutions, then drops a prefix, then runs the same identifier pipeline as
        /// ChangeColumnName. Each step works on the previous step's output, so reordering the steps
        /// can change the results.
        /// </summary>
        private static string ChangeName(string value)
        {

            string result = value;
            // Calls without the true flag replace every occurrence inside the name. Calls with the
            // true flag replace the value only when the whole name equals the old text.
            result = ChangeNameByStr(result, FlowKeys.bcbl(), FlowKeys.bcbm());
            result = ChangeNameByStr(result, FlowKeys.bcbn(), FlowKeys.bcbo(), true);
            result = ChangeNameByStr(result, FlowKeys.bcbp(), FlowKeys.bcbq());
            result = ChangeNameByStr(result, FlowKeys.bcbr(), FlowKeys.bcbs());
            result = ChangeNameByStr(result, FlowKeys.bcbt(), FlowKeys.bcbu(), true);

            result = ChangeNameByStr(result, FlowKeys.bcbv(), FlowKeys.bcbw());
            result = ChangeNameByStr(result, FlowKeys.bcbx(), FlowKeys.bcby());
            result = ChangeNameByStr(result, FlowKeys.bcbz(), FlowKeys.bcca());

            result = ChangeNameByStr(result, FlowKeys.bccb(), FlowKeys.bccc());
            result = ChangeNameByStr(result, FlowKeys.bccd(), FlowKeys.bcce());
            result = ChangeNameByStr(result, FlowKeys.bccf(), FlowKeys.bccg());
            result = ChangeNameByStr(result, FlowKeys.bcch(), FlowKeys.bcci());
            result = ChangeNameByStr(result, FlowKeys.bccj(), FlowKeys.bcck());

            result = ChangeNameByStr(result, FlowKeys.bccl(), FlowKeys.bccm());
            result = ChangeNameByStr(result, FlowKeys.bccn(), FlowKeys.bcco());


            // When the name starts with FlowKeys.bcbe(), exactly three characters are removed from
            // the front, whatever that prefix's length is.
            if (result.StartsWith(FlowKeys.bcbe()))
            {
                result = result.Substring(3);

            }



            // The order is camel case with a raised first letter, then the safe-identifier and
            // column-name replacements, then underscore normalization.
            result = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(result));
            result = SysSetDatabase.ToSafeIdentifier(result);
            result = SysSetDatabase.replaceColumnName(result);
            result = CaseConverter.NormalizeWithUnderscore(result);
            // Only names with no underscore are checked against reserved words. A reserved word
            // gets FlowKeys.bbup() put in front, while a name containing an underscore is never
            // prefixed.
            if (!result.Contains('_'))
            {
                if (InputValidator.IsReservedWord(result))
                {
                    result = FlowKeys.bbup() + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Single text substitution. For example, with value "ab_ab", oldText "ab" and newText "x",
        /// substring mode returns "x_x", while whole-match mode returns "ab_ab" unchanged, because
        /// the whole value is not "ab".
        /// </summary>
        private static string ChangeNameByStr(string value, string oldText, string newText, bool wholeMatch = false)
        {
            if (wholeMatch)
            {
                if (value == oldText)
                {
                    return newText;
                }
            }
            else if (value.Contains(oldText))
            {
                return value.Replace(oldText, newText);
            }
            return value;
        }

        /// <summary>
        /// The identifier pipeline of ChangeName without the substitutions or prefix stripping. A
        /// reserved word gets the prefix FlowKeys.bbur() instead.
        /// </summary>
        private static string ChangeColumnName(string value)
        {
            string result = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(value));
            result = SysSetDatabase.ToSafeIdentifier(result);
            result = SysSetDatabase.replaceColumnName(result);
            result = CaseConverter.NormalizeWithUnderscore(result);
            if (!result.Contains('_'))
            {
                if (InputValidator.IsReservedWord(result))
                {
                    result = FlowKeys.bbur() + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the table behind a reference name and caches it in tableDics. It returns null when
        /// the table cannot be found or when its template entry has no DataType.
        /// </summary>
        private static SysSetTable GetPicklistTableInfo(TestImportOaContext context, string refName)
        {
            string useRefName = refName;
            // Four spellings are tried in order, and the first one found in allTables wins: the
            // name as given, its underscore-normalized form, the name with the FlowKeys.bcbe()
            // prefix, and that prefixed form normalized.
            if (!context.allTables.Contains(useRefName))
            {
                useRefName = CaseConverter.NormalizeWithUnderscore(refName);

                if (!context.allTables.Contains(useRefName))
                {
                    useRefName = FlowKeys.bcbe() + refName;
                    if (!context.allTables.Contains(useRefName))
                    {
                        useRefName = CaseConverter.NormalizeWithUnderscore(useRefName);
                        if (!context.allTables.Contains(useRefName))
                        {
                            // When no spelling matches, the name is recorded once in Errorlist and
                            // logged each time. useRefName is left as the last candidate, which
                            // the lookups below then fail to find.
                            if (!Errorlist.Contains(refName))
                            {
                                Errorlist.Add(refName);
                            }
                            context.sbrMsg.AppendLine(FlowKeys.bcbf() + refName);
                        }
                    }
                }
            }

            // A table with a template entry but no DataType is logged and returns null, even if
            // the table exists.
            if (context.TemplateInfoMap().ContainsKey(useRefName))
            {
                if (string.IsNullOrEmpty(context.TemplateInfoMap()[useRefName].DataType))
                {
                    context.sbrMsg.AppendLine(FlowKeys.bcbg() + refName);
                    return null;
                }

            }



            // Tables already loaded are returned from the cache. Otherwise a table that exists is
            // loaded now and added to tableDics, so a second lookup returns the same object.
            if (context.tableDics.ContainsKey(useRefName))
            {
                return context.tableDics[useRefName];
            }
            else
            {
                if ( context.allTables.Contains(useRefName))
                {
                    SysSetTable refdb = LoadTableSchema(context.database, useRefName, context.sbrMsg);
                    context.tableDics.Add(useRefName, refdb);
                    return refdb;
                }
            }
            return null;
        }

        /// <summary>
        /// 将表处理成规范的形式
        /// </summary>
        /// <param name="context"></param>
        /// <param name="table"></param>
        /// <param name="notInForm"></param>
        internal static void ApplyColumnRules(TestImportOaContext context, SysSetTable table,bool notInForm)
        {
            // Only columns that have a field definition and are not marked dirty are changed.
            // Every column, changed or not, takes part in the final sort.
            foreach (var colmodel in table.ColumnList)
            {
                //还原名称
                if (context.StyleInfoMap().ContainsKey(colmodel.ColumnDbName) && !colmodel.IsDirty)
                {
                    // pmodel is the column's field definition; its ParentCode decides below
                    // whether the column becomes a dynamic picklist.
                    var pmodel = context.StyleInfoMap()[colmodel.ColumnDbName];
                   
                    // Key columns skip all caption parsing and are moved to RowNo 2 for the sort
                    // at the end.
                    if (colmodel.KeyType > 0)
                    {
                        colmodel.tagType = TagType.vdata;
                        colmodel.RowNo = 2;
                    }
                    else
                    {
                        // TryBindDictColumn returns true when the caption was not turned into a
                        // static picklist. Only then is the column set up as a dynamic picklist or
                        // a plain field here. In both cases its caption may already have been
                        // shortened.
                        if (DictParser.TryBindDictColumn(context, colmodel, table))
                        {
                            // A ParentCode equal to FlowKeys.alho() marks a dynamic picklist.
                            // Formula supplies the reference code, and Unit and Remark are passed
                            // on as the picklist's two SQL strings.
                            if (pmodel.ParentCode == FlowKeys.alho())
                            {
                                colmodel.tagType = TagType.picklist;
                                colmodel.Remark = FlowKeys.ahpr();
                                colmodel.PropType = EntityPropType.RefNameValues;
                                colmodel.RefSno = context.StyleInfoMap()[colmodel.ColumnDbName].Formula;
                                ResolvePicklistColumn(context, colmodel, context.StyleInfoMap()[colmodel.ColumnDbName].Unit, context.StyleInfoMap()[colmodel.ColumnDbName].Remark);
                            }
                            else
                            {
                                // Plain fields: a boolean is changed to INT before the tag type is
                                // worked out again, so the final tag is based on INT.
                                colmodel.PropType = EntityPropType.Single;
                                colmodel.tagType = SysSetColumn.GetTagType(colmodel.PropType, colmodel.KeyType, colmodel.DataType);
                                if (colmodel.DataType == DbCommonDataType.BOOL)
                                {
                                    colmodel.DataType = DbCommonDataType.INT;
                                    
                                }
                                // Both paths clear Remark, replacing the column name that
                                // TryBindDictColumn stored there.
                                colmodel.Remark = FlowKeys.ahpr();
                                colmodel.PropType = EntityPropType.Single;
                                colmodel.tagType = SysSetColumn.GetTagType(colmodel.PropType, colmodel.KeyType, colmodel.DataType);
                            }
                        }
                        else
                        {
                            colmodel.Remark = FlowKeys.ahpr();
                        }
                        // The not-in-form display flag applies to every processed non-key column,
                        // whichever path it took.
                        if (notInForm)
                        {
                            colmodel.SetFieldShowType(FieldShowType.notinform);

                        }
                    }

                }
            }

          // OrderBy is a stable sort, so columns with equal RowNo keep their earlier relative
          // order.
          table.ColumnList =  table.ColumnList.OrderBy(x => x.RowNo).ToList();
        }



        /// <summary>
        /// Normalizes a column's reference code and attaches the column to a dynamic picklist. The
        /// checks run in a fixed order. Built-in codes and their aliases are settled first, then
        /// dicPC remaps the code, then an empty code falls back to FlowKeys.aluj(). Only a code
        /// still unsettled after that is looked up as a table.
        /// </summary>
        internal static void ResolvePicklistColumn(TestImportOaContext context, SysSetColumn colmodel, string sql, string PGridSql)
        {
            // An empty code is filled from the field definition's Formula, but only when its
            // ParentCode marks it as a picklist.
            if (string.IsNullOrEmpty(colmodel.RefSno) && context.StyleInfoMap().ContainsKey(colmodel.ColumnDbName))
            {
                var pmodel = context.StyleInfoMap()[colmodel.ColumnDbName];
                if (pmodel.ParentCode == FlowKeys.alho())
                {
                    colmodel.RefSno = pmodel.Formula;
                }
            }
            // Built-in reference codes are left as they are and need no table.
            if (colmodel.RefSno == FlowKeys.aluj() || colmodel.RefSno == FlowKeys.bbqy() || colmodel.RefSno == FlowKeys.bbxr() || colmodel.RefSno == FlowKeys.avhr() || colmodel.RefSno == FlowKeys.aluj() || colmodel.RefSno == FlowKeys.bcba() || colmodel.RefSno == FlowKeys.bcbb())
            {
                return;
            }
            // Alternative spellings are mapped onto three built-in codes, and no table lookup
            // follows.
            if (colmodel.RefSno == FlowKeys.bbtu() || colmodel.RefSno == FlowKeys.azlr())
            {
                colmodel.RefSno = FlowKeys.aluj();
                return;
            }
            if (colmodel.RefSno == FlowKeys.bcbh() || colmodel.RefSno == FlowKeys.axsc())
            {

                colmodel.RefSno = FlowKeys.bbqy();
                return;
            }
            if (colmodel.RefSno == FlowKeys.bcbi() || colmodel.RefSno == FlowKeys.bcbj())
            {

                colmodel.RefSno = FlowKeys.avhq();
                return;
            }
            if (colmodel.RefSno == FlowKeys.bbqy() || colmodel.RefSno == FlowKeys.aluj())
            {
                return;
            }
          
            // A code found in dicPC is replaced by its target. A target that is one of the three
            // built-in codes stops here, while any other target goes on to the table lookup under
            // its new code.
            if (!string.IsNullOrEmpty(colmodel.RefSno))
            {
                if (dicPC.ContainsKey(colmodel.RefSno))
                {
                    colmodel.RefSno = dicPC[colmodel.RefSno];
                    if (colmodel.RefSno == FlowKeys.bbqy() || colmodel.RefSno == FlowKeys.aluj() || colmodel.RefSno == FlowKeys.avhq())
                    {
                        return;
                    }
                }
            }

            // An empty code falls back to the built-in FlowKeys.aluj().
            if (string.IsNullOrEmpty(colmodel.RefSno)&& string.IsNullOrEmpty(colmodel.RefSno))
            {
                colmodel.RefSno = FlowKeys.aluj();
                return;
            }



            // One dynamic picklist exists per reference code. The first column to use a code
            // creates it, and later columns are just added to its refColList.
            if (!DocDataContent.Current.DyPicklistList.ContainsKey(colmodel.RefSno))
            {

                // This lookup may load the reference table and add it to context.tableDics.
                var refTable = GetPicklistTableInfo(context, colmodel.RefSno);
                if (refTable != null)
                {


                    // For aliases longer than three characters, one known suffix is removed.
                    // Replace removes every occurrence of that text in the alias, not only the
                    // trailing one.
                    if (colmodel.Alias.Length > 3)
                    {
                        if (colmodel.Alias.EndsWith(FlowKeys.bbtv()))
                        {
                            colmodel.Alias = colmodel.Alias.Replace(FlowKeys.bbtv(), FlowKeys.ahpr());
                        }
                        else if (colmodel.Alias.EndsWith(FlowKeys.ajyg()))
                        {
                            colmodel.Alias = colmodel.Alias.Replace(FlowKeys.ajyg(), FlowKeys.ahpr());
                        }
                        else if (colmodel.Alias.EndsWith(FlowKeys.bbtw()))
                        {
                            colmodel.Alias = colmodel.Alias.Replace(FlowKeys.bbtw(), FlowKeys.ahpr());
                        }
                    }

                    // The picklist is named by the reference code and given the reference table's
                    // alias. The two SQL strings only affect the first column's call, because
                    // later columns skip creation.
                    DyPicklist picklist = new DyPicklist();
                    picklist.alias = refTable.Alias;
                    picklist.name = colmodel.RefSno;
                    picklist.refColList.Add(colmodel);
                    picklist.BindWithColumnNames(refTable, sql, PGridSql);
                    // The package comes from the reference table's DataType when that table has a
                    // template entry.
                    if (context.TemplateInfoMap().ContainsKey(refTable.PhysicalName))
                    {
                        picklist.package = context.TemplateInfoMap()[refTable.PhysicalName].DataType;

                    }
                    // When the reference table cannot be resolved, no picklist is created and the
                    // code is only logged.
                    DocDataContent.Current.DyPicklistList.Add(picklist.name, picklist);
                }
                else
                {
                    context.sbrMsg.AppendLine(FlowKeys.bcbk() + colmodel.RefSno);
                }

            }
            else
            {

                // A column joining an existing picklist keeps its alias unchanged, and its SQL
                // arguments are not used.
                DocDataContent.Current.DyPicklistList[colmodel.RefSno].refColList.Add(colmodel);
            }
        }


        /// <summary>
        /// Connection settings for the database whose tables are imported, on port 3306. All other
        /// values come from FlowKeys, and Remark repeats Name.
        /// </summary>
        public static SysSetDatabase CreateMySqlDatabase()
        {
            SysSetDatabase database = new SysSetDatabase()
            {
                DbType = DatabaseType.MySql,
                DbDataSource = FlowKeys.bccr(),
                DbUserName = FlowKeys.bccs(),
                DbUserPwd = FlowKeys.bccs(),
                DbDbName = FlowKeys.bcct(),
                DbPort = 3306,
                Name = FlowKeys.bcct()
            };
            database.Remark = database.Name;
            database.IsEnabled = true;
            return database;
        }

        /// <summary>
        /// Parses a column caption of the form "base name, separator, numbered options" into a base
        /// name and key/value items. TryBindDictColumn uses the result to decide whether the column
        /// becomes a static picklist.
        /// </summary>
        public class DictParser
        {
            /// <summary>
            /// Set when at least one parsed item has a non-empty value. It is never cleared, so one
            /// parser instance is meant for one caption.
            /// </summary>
            public bool HasDictValue { get; private set; }

            /// <summary>
            /// Everything in the caption after the base name and the separator that follows it; it
            /// serves as the static picklist's name.
            /// </summary>
            public string Remark { get; private set; }

            /// <summary>
            /// Items in the order they appear; a key with no following text has a null value.
            /// </summary>
            public List<DictModel> DictItems { get; private set; }

            /// <summary>
            /// The caption text before the first separator.
            /// </summary>
            public string BaseName { get; private set; }

            /// <summary>
            /// Returns false, leaving the properties unset, when the caption has no separator.
            /// Otherwise it always returns true, even if no numbered item is found.
            /// </summary>
            public bool ParseDictText(string text)
            {
                // Separators include space, both ASCII and full-width comma, colon and semicolon,
                // square brackets and hyphen. Adjacent separators produce empty parts.
                string[] parts = text.Trim().Split(new char[] { ' ', '，', ',', ':', ';', '；', '：', '[', ']', '-' });
                if (parts.Length == 1)
                {
                    return false;
                }
                BaseName = parts[0];
                // Taken from the untrimmed text, one character past the base name.
                string remark = text.Substring(BaseName.Length + 1);
                // State 0 means no numbered segment seen yet, 1 means the last segment held a
                // number, and 2 means text was appended after a number. Text segments in state 0
                // are dropped.
                int state = 0;
                DictModel current = null;
                List<DictModel> items = new List<DictModel>();
                // Example: "Status 1 Open 2 Closed" splits into Status, 1, Open, 2, Closed. "1"
                // opens an item, "Open" is appended to its value, "2" closes it and opens the
                // next, "Closed" fills that one, and the final check adds it. The result is two
                // items and HasDictValue set.
                for (int p = 1; p < parts.Length; p++)
                {
                    List<DictModel> segmentItems = new List<DictModel>();
                    string segment = parts[p];
                    // ParseSegment returns true only when the segment has a digit, and a digit
                    // always produces at least one item, so segmentItems has a last element here.
                    if (ParseSegment(segment, segmentItems))
                    {
                        // A new numbered segment closes the pending item before its own items are
                        // added.
                        if (state == 1 || state == 2)
                        {
                            if (current != null)
                            {
                                items.Add(current);
                                current = null;
                            }
                        }
                        // All but the last item of a segment are final. The last one stays
                        // pending, so following text segments can extend its value.
                        for (int t = 0; t < segmentItems.Count - 1; t++)
                        {
                            items.Add(segmentItems[t]);
                        }
                        current = segmentItems[segmentItems.Count - 1];
                        state = 1;
                    }
                    else if (state != 0)
                    {
                        // current cannot be null here, because state is non-zero only after a
                        // numbered segment has set it.
                        if (current.value == null)
                        {
                            current.value = FlowKeys.ahpr();
                        }
                        current.value = current.value + segment;
                        if (!string.IsNullOrEmpty(current.value))
                        {
                            HasDictValue = true;
                        }
                        state = 2;
                    }
                }
                // Adds the last pending item.
                if (state == 1 || state == 2)
                {
                    if (current != null)
                    {
                        items.Add(current);
                    }
                }
                Remark = remark;
                DictItems = items;
                return true;
            }

            /// <summary>
            /// Splits one segment into items. Each run of number characters starts a key, and the
            /// non-number characters after it become that key's value until the next number. For
            /// example, "1Open2Closed" gives keys from 1 and 2, with values collecting "Open" and
            /// "Closed". Any text before the first number is discarded.
            /// </summary>
            private bool ParseSegment(string segment, List<DictModel> items)
            {
                bool hasNumber = false;
                bool inNumber = false;
                string key = FlowKeys.ahpr();
                string value = FlowKeys.ahpr();
                DictModel item = null;
                bool hasValue = false;
                foreach (char ch in segment)
                {
                    // char.IsNumber also accepts numeric characters beyond the ASCII digits, such
                    // as full-width digits.
                    if (char.IsNumber(ch))
                    {
                        // A number after text closes the previous item with the text gathered so
                        // far.
                        if (item != null)
                        {
                            item.value = value;
                            if (!string.IsNullOrEmpty(item.value))
                            {
                                hasValue = true;
                            }
                            items.Add(item);
                            item = null;
                        }
                        // Consecutive number characters add to one key: "12" builds a single key.
                        hasNumber = true;
                        inNumber = true;
                        value = FlowKeys.ahpr();
                        key += ch.ToString();
                    }
                    else
                    {
                        // The first non-number after a number run creates the item for that key.
                        if (inNumber)
                        {
                            item = new DictModel();
                            item.key = key;
                            inNumber = false;
                        }
                        // Any non-number character ends the key, so digits separated by text
                        // always start separate keys.
                        key = FlowKeys.ahpr();
                        value += ch.ToString();
                    }
                }
                // An item still pending at the end gets the remaining text as its value.
                if (item != null)
                {
                    item.value = value;
                    if (!string.IsNullOrEmpty(item.value))
                    {
                        hasValue = true;
                    }
                    items.Add(item);
                }
                else if (inNumber)
                {
                    // A segment ending in a number run adds a key with a null value.
                    item = new DictModel();
                    item.key = key;
                    items.Add(item);
                }
                if (hasValue)
                {
                    HasDictValue = true;
                }
                // The result reports only whether a number was seen, not whether any value text
                // was found.
                return hasNumber;
            }

            /// <summary>
            /// Turns a column into a static picklist when its caption holds more than one item and
            /// at least one value. It returns true when the column is not turned into a static
            /// picklist. The caller must make sure the column has a StyleInfoMap entry, because the
            /// indexer below throws otherwise.
            /// </summary>
            internal static bool TryBindDictColumn(TestImportOaContext context, SysSetColumn column, SysSetTable table)
            {
                bool notDict = false;
                DictParser parser = new DictParser();
                // Any caption containing a separator is parsed successfully. Its alias is then cut
                // to the first part even if no dictionary results: a caption "Order date" becomes
                // "Order".
                if (parser.ParseDictText(column.Alias))
                {
                    column.Alias = parser.BaseName;
                    column.Remark = column.Name;
                    // A single item, or items without any value text, leave the column as a plain
                    // field.
                    if (parser.DictItems.Count > 1)
                    {
                        if (parser.HasDictValue)
                        {
                            // Static picklists are keyed by the option text after the base name,
                            // so columns with identical option text share one picklist. The first
                            // column sets its alias, package and remark.
                            string dictName = parser.Remark;
                            if (DocDataContent.Current.StaticDicList.ContainsKey(dictName))
                            {
                                DocDataContent.Current.StaticDicList[dictName].refColList.Add(column);
                            }
                            else
                            {
                                StaticPicklist picklist = new StaticPicklist();
                                picklist.alias = column.Alias;
                                picklist.name = dictName;
                                picklist.package = table.PackageNo;
                                picklist.refColList.Add(column);
                                picklist.dict = parser.DictItems;
                                picklist.remark = CaseConverter.ToCamelCase(context.StyleInfoMap()[column.ColumnDbName].Description);
                                DocDataContent.Current.StaticDicList.Add(picklist.name, picklist);
                            }
                            // The column now refers to the static picklist by that option-text
                            // name. CheckFormTables later renames the picklist object but leaves
                            // this key unchanged.
                            column.PropType = EntityPropType.NameValues;
                            column.tagType = TagType.picklist;
                            column.RefSno = dictName;
                        }
                        else
                        {
                            notDict = true;
                        }
                    }
                    else
                    {
                        notDict = true;
                    }
                }
                else
                {
                    notDict = true;
                }
                // True means no static picklist was bound.
                return notDict;
            }
        }

    }
}
