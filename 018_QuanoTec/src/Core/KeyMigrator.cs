/*
 * Reads a chosen set of configuration tables from the primary database, gives each row a new
 * fixed-width key, and writes every table back. The key is built from a type tag and codes taken
 * from the row itself or from the rows it references. LoadTables fills a dictionary from table
 * name to DataTable, picking child rows by the ids of parent rows loaded before them.
 * MigrateAllTables then renames rows in three passes, so that the old-id-to-code maps of parent
 * tables exist before the child tables that look them up. Each pass hands a per-row renaming
 * delegate to RewriteTable, which deletes the old rows and inserts the renamed ones. Old-to-new
 * key pairs collect in the caller's RenamedKeys dictionary, and SaveKeyMap writes such a map to
 * files beside the application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.AppTools;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace Core
{
    /// <summary>
    /// Holds no state of its own; everything one migration run shares lives in a KeyMaps instance
    /// local to MigrateAllTables and captured by its delegates.
    /// </summary>
    internal class KeyMigrator
    {
        /// <summary>
        /// Rewrites one loaded table in four steps: note the current ids, let renameRow change each
        /// row in memory, delete the database rows under the noted ids, then insert every in-memory
        /// row. The delete must precede the inserts so that a row whose key did not change is
        /// replaced rather than duplicated. The bool that renameRow returns is not looked at.
        /// </summary>
        private static void RewriteTable(string tableName, DataTable table, SysSetDatabase database, StringBuilder log, Func<DataRow, bool> renameRow)
        {
            // The ids are captured before the delegate runs, because afterwards the rows hold
            // their new keys and the old database rows could no longer be addressed.
            List<string> oldIds = GetIdList(table);
            foreach (DataRow row in table.Rows)
            {
                renameRow(row);
            }
            foreach (string oldId in oldIds)
            {
                // The old id is placed into the delete statement as text between resource-key
                // fragments, with a new provider for each statement.
                IProvider deleteProvider = ProviderFactory.CreateProvider(database);
                deleteProvider.ExecNonQuery(Core2.ResourceKeys.aswd() + tableName + Core2.ResourceKeys.avfm() + oldId + Core2.ResourceKeys.akhb());
            }
            foreach (DataRow row in table.Rows)
            {
                // A fresh provider is created per row, so the parameters added in the column loop
                // belong to this row's insert only.
                IProvider insertProvider = ProviderFactory.CreateProvider(database);
                List<string> columnNames = new List<string>();
                List<string> parameterNames = new List<string>();
                foreach (DataColumn column in table.Columns)
                {
                    columnNames.Add(column.ColumnName);
                    // The parameter name is the provider's ParameterTag followed by the column
                    // name; for example, a tag of "@" and a column "Code" give "@Code".
                    string parameterName = insertProvider.ParameterTag + column.ColumnName;
                    parameterNames.Add(parameterName);
                    insertProvider.AddParameter(parameterName, row[column]);
                }
                // Both lists are filled in the same column order and joined with the same
                // separator, so each column lines up with its parameter.
                insertProvider.ExecNonQuery(Core2.ResourceKeys.aswb() + tableName + Core2.ResourceKeys.aiwz() + String.Join(Core2.ResourceKeys.aixa(), columnNames) + Core2.ResourceKeys.azcs() + String.Join(Core2.ResourceKeys.aixa(), parameterNames) + Core2.ResourceKeys.aphd());
            }
        }

        /// <summary>
        /// Returns true when all three passes finish. An exception from a delegate, such as a table
        /// the third pass does not know, stops the run after the tables before it have already been
        /// rewritten in the database. Each pass walks every loaded table and acts only on those in
        /// its own group.
        /// </summary>
        internal static bool MigrateAllTables(string sourceName, Dictionary<string, string> renamedKeys, SysSetDatabase database, Dictionary<string, DataTable> tables, StringBuilder log, DelLogWriter logWriter)
        {
            KeyMaps maps = new KeyMaps();
            // The caller's dictionary is assigned by reference, so the pairs added during the
            // passes remain visible to the caller after the method returns.
            maps.RenamedKeys = renamedKeys;
            maps.TableCodes = new Dictionary<string, string>();
            // These six tables are renamed first, and from their names alone; the maps they fill
            // are what the later passes read.
            List<string> baseTables = new List<string>()
            {
                Core2.ResourceKeys.anbw(),
                Core2.ResourceKeys.ancd(),
                Core2.ResourceKeys.anca(),
                Core2.ResourceKeys.anbo(),
                Core2.ResourceKeys.anbv(),
                Core2.ResourceKeys.anbt(),
            };
            maps.SettingCodes = new Dictionary<string, string>();
            maps.FormNames = new Dictionary<string, string>();
            maps.SplCodes = new Dictionary<string, string>();
            maps.FormCodes = new Dictionary<string, string>();
            maps.SfcCodes = new Dictionary<string, string>();
            maps.ReportCodes = new Dictionary<string, string>();
            // The order of dictionary keys does not matter in this pass, because no case here
            // reads a map filled by another case.
            foreach (string tableName in tables.Keys)
            {
                if (baseTables.Contains(tableName))
                {
                    DataTable table = tables[tableName];
                    RewriteTable(tableName, table, database, log, delegate (DataRow row)
                    {
                        // The old id is read before the key column is overwritten below, since it
                        // becomes the map key and the RenamedKeys entry.
                        string oldId = row[Core2.ResourceKeys.akhd()].ToString();
                        string name = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.ajsv());
                        string newId = oldId;
                        switch (tableName)
                        {
                            case var settingTable when settingTable == Core2.ResourceKeys.anbw():
                                newId = BuildInitKey(InitSnoKey.SysSetting, name);
                                // Maps store old id to row name rather than to the new key, so a
                                // child that looks up its parent's old id gets the parent's name
                                // as its code. Dictionary.Add throws if the same old id occurs
                                // twice.
                                maps.SettingCodes.Add(oldId, name);
                                break;
                            case var sysTable when sysTable == Core2.ResourceKeys.ancd():
                                newId = BuildInitKey(InitSnoKey.SysTable, name);
                                maps.TableCodes.Add(oldId, name);
                                break;
                            case var formTable when formTable == Core2.ResourceKeys.anca():
                                newId = BuildInitKey(InitSnoKey.SysForm, name);
                                maps.FormCodes.Add(oldId, name);
                                // FormNames keeps a second column of the form row under the old
                                // form id; the third pass uses that value as a key into
                                // SettingCodes.
                                maps.FormNames.Add(oldId, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.asij()));
                                break;
                            case var sfcTable when sfcTable == Core2.ResourceKeys.anbo():
                                newId = BuildInitKey(InitSnoKey.SFC, name);
                                maps.SfcCodes.Add(oldId, name);
                                break;
                            case var reportTable when reportTable == Core2.ResourceKeys.anbv():
                                newId = BuildInitKey(InitSnoKey.SysReport, name);
                                maps.ReportCodes.Add(oldId, name);
                                break;
                            case var splTable when splTable == Core2.ResourceKeys.anbt():
                                newId = BuildInitKey(InitSnoKey.SPL, name);
                                maps.SplCodes.Add(oldId, name);
                                break;
                        }
                        // Only the key column is changed, so reference columns in this and other
                        // rows still hold old ids, which is what the map lookups in later passes
                        // rely on.
                        row[Core2.ResourceKeys.akhd()] = newId;
                        // An old id is recorded only the first time it is renamed, and rows whose
                        // key came out unchanged are not recorded at all.
                        if (newId != oldId && !maps.RenamedKeys.ContainsKey(oldId))
                        {
                            maps.RenamedKeys.Add(oldId, newId);
                        }
                        return true;
                    });
                }
            }
            // The second pass handles the two tables whose keys need a code from the first pass:
            // SFP rows take their SFC's name and S rows take their table's name.
            maps.SfpCodes = new Dictionary<string, string>();
            maps.SCodes = new Dictionary<string, string>();
            foreach (string tableName in tables.Keys)
            {
                if (tableName == Core2.ResourceKeys.anbp() || tableName == Core2.ResourceKeys.aqyr())
                {
                    DataTable table = tables[tableName];
                    RewriteTable(tableName, table, database, log, delegate (DataRow row)
                    {
                        string oldId = row[Core2.ResourceKeys.akhd()].ToString();
                        string name = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.ajsv());
                        string newId = oldId;
                        switch (tableName)
                        {
                            case var sfpTable when sfpTable == Core2.ResourceKeys.anbp():
                                // A row whose SFC reference is not in SfcCodes still gets a key,
                                // with LookupOrEmpty's fallback string in place of the code.
                                newId = BuildInitKey(InitSnoKey.SFP, LookupOrEmpty(maps.SfcCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.atfz())), name);
                                maps.SfpCodes.Add(oldId, name);
                                break;
                            case var sTable when sTable == Core2.ResourceKeys.aqyr():
                                newId = BuildInitKey(InitSnoKey.S, LookupOrEmpty(maps.TableCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aqmm())), name);
                                maps.SCodes.Add(oldId, name);
                                break;
                        }
                        row[Core2.ResourceKeys.akhd()] = newId;
                        if (newId != oldId && !maps.RenamedKeys.ContainsKey(oldId))
                        {
                            maps.RenamedKeys.Add(oldId, newId);
                        }
                        return true;
                    });
                }
            }
            // The four maps are merged in order, and an old id already present keeps its first
            // value. For example, if a form and a report shared an old id, the form's name would
            // win. Menus and operations resolve their targets through this merged map.
            maps.OperationCodes = new Dictionary<string, string>();
            MergeInto(maps.OperationCodes, maps.FormCodes);
            MergeInto(maps.OperationCodes, maps.ReportCodes);
            MergeInto(maps.OperationCodes, maps.SfpCodes);
            MergeInto(maps.OperationCodes, maps.SfcCodes);
            foreach (string tableName in tables.Keys)
            {
                // Every table not handled in the first two passes lands here; a name not matched
                // by any case reaches the default branch and throws with the table name as the
                // message.
                if (!baseTables.Contains(tableName) && tableName != Core2.ResourceKeys.anbp() && tableName != Core2.ResourceKeys.aqyr())
                {
                    DataTable table = tables[tableName];
                    RewriteTable(tableName, table, database, log, delegate (DataRow row)
                    {
                        string oldId = row[Core2.ResourceKeys.akhd()].ToString();
                        string name = DbUtil.GetRowStringValue(row, Core2.ResourceKeys.ajsv());
                        string newId = oldId;
                        switch (tableName)
                        {
                            case var sfTable when sfTable == Core2.ResourceKeys.ardz():
                                string sfSCode = LookupOrEmpty(maps.SCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auas()));
                                // An SF key joins the owning form's code and the code of its S
                                // row.
                                newId = BuildInitKey(InitSnoKey.SF, LookupOrEmpty(maps.FormCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auaq())), sfSCode);
                                break;
                            case var ssfTable when ssfTable == Core2.ResourceKeys.aubz():
                                string ssfFormCode = LookupOrEmpty(maps.FormCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auaq()));
                                string ssfSubFormCode = LookupOrEmpty(maps.FormCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aubi()));
                                // The form name is looked up by form id, and then used as the key
                                // into SettingCodes, which is keyed by old setting id; so this
                                // lookup only succeeds when that form column holds a setting id.
                                string ssfFormName = LookupOrEmpty(maps.FormNames, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auaq()));
                                string ssfSettingCode = LookupOrEmpty(maps.SettingCodes, ssfFormName);
                                // The capitalised setting code and the sub-form code are passed to
                                // SysSetupBuilder.TrimPrefix, and its result becomes the second
                                // part after the form code.
                                newId = BuildInitKey(InitSnoKey.SSF, ssfFormCode, SysSetupBuilder.TrimPrefix(StringUtil.FirstUpper(ssfSettingCode), ssfSubFormCode));
                                break;
                            case var srTable when srTable == Core2.ResourceKeys.aqyq():
                                string srFormCode = LookupOrEmpty(maps.FormCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auaq()));
                                string srSubFormCode = LookupOrEmpty(maps.FormCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aubi()));
                                string srFormName = LookupOrEmpty(maps.FormNames, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.auaq()));
                                string srSettingCode = LookupOrEmpty(maps.SettingCodes, srFormName);
                                string srSCode = LookupOrEmpty(maps.SCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aubk()));
                                // An SR key combines the form code, the trimmed sub-form part
                                // built as for SSF, and the code of the S row.
                                newId = BuildInitKey(InitSnoKey.SR, srFormCode, SysSetupBuilder.TrimPrefix(StringUtil.FirstUpper(srSettingCode), srSubFormCode), srSCode);
                                break;
                            case var splcTable when splcTable == Core2.ResourceKeys.atpb():
                                // An SPLC key is the parent SPL code plus this row's value with
                                // one trailing zero replaced by ReplaceTrailingZero.
                                newId = BuildInitKey(InitSnoKey.SPLC, LookupOrEmpty(maps.SplCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aqlh())), ReplaceTrailingZero(DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aizf())));
                                break;
                            case var menuTable when menuTable == Core2.ResourceKeys.anbr():
                                // The stored integer is cast to MenuTargetType without a range
                                // check; an undefined value turns into its digits when converted
                                // with ToString below.
                                MenuTargetType targetType = (MenuTargetType)DbUtil.GetRowIntValue(row, Core2.ResourceKeys.atel());
                                string menuSettingCode = LookupOrEmpty(maps.SettingCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.atlm()));
                                string targetCode = Core2.ResourceKeys.ahpr();
                                // Form targets with either of two fixed names get fixed target
                                // codes; any other menu resolves its target id through
                                // OperationCodes.
                                if (targetType == MenuTargetType.Form && (name == Core2.ResourceKeys.avhp() || name == Core2.ResourceKeys.anch()))
                                {
                                    targetCode = name == Core2.ResourceKeys.avhp() ? Core2.ResourceKeys.blxq() : Core2.ResourceKeys.amaj();
                                }
                                else
                                {
                                    targetCode = LookupOrEmpty(maps.OperationCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aqkh()));
                                }
                                // The middle part is the capitalised setting code followed by the
                                // first character of the target type's name. A Form target adds
                                // "F", and an undefined value of 7 would add "7".
                                newId = BuildInitKey(InitSnoKey.SM, StringUtil.FirstUpper(menuSettingCode) + targetType.ToString().Substring(0, 1), targetCode);
                                break;
                            case var srfTable when srfTable == Core2.ResourceKeys.ardx():
                                newId = BuildInitKey(InitSnoKey.SRF, LookupOrEmpty(maps.ReportCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.atrw())), name);
                                break;
                            case var operationTable when operationTable == Core2.ResourceKeys.ardv():
                                OpPageType pageType = (OpPageType)DbUtil.GetRowIntValue(row, Core2.ResourceKeys.atnc());
                                // The page type's enum name is the last key part, so the same
                                // operation name on two page types still gives two different keys.
                                newId = BuildInitKey(InitSnoKey.SO, LookupOrEmpty(maps.OperationCodes, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.atlk())), name, pageType.ToString());
                                break;
                            case var sscTable when sscTable == Core2.ResourceKeys.anby():
                                newId = BuildInitKey(InitSnoKey.SSC, name);
                                break;
                            case var stTable when stTable == Core2.ResourceKeys.ance():
                                newId = BuildInitKey(InitSnoKey.ST, name);
                                break;
                            case var userTable when userTable == Core2.ResourceKeys.auex():
                                // User keys come from a different column than the name column used
                                // by most tables.
                                newId = BuildInitKey(InitSnoKey.SysUser, DbUtil.GetRowStringValue(row, Core2.ResourceKeys.aniv()));
                                break;
                            case var globalTable when globalTable == Core2.ResourceKeys.aqym():
                                // Only the type tag is used, so every row of this table gets the
                                // same key; this is also why the table is left out of RenamedKeys
                                // below.
                                newId = BuildInitKey(InitSnoKey.SysGlobal);
                                break;
                            case var databaseTable when databaseTable == Core2.ResourceKeys.anbz():
                                // The database key is built from the type tag and a fixed
                                // resource-key part, not from any row value.
                                newId = BuildInitKey(InitSnoKey.SysDatabase, Core2.ResourceKeys.bjez());
                                break;
                            case var categoryTable when categoryTable == Core2.ResourceKeys.anbm():
                                newId = BuildInitKey(InitSnoKey.SysCategory, name);
                                break;
                            case var masterTable when masterTable == Core2.ResourceKeys.anbq():
                                newId = BuildInitKey(InitSnoKey.SysMaster, name);
                                break;
                            default:
                                throw new Exception(tableName);
                        }
                        row[Core2.ResourceKeys.akhd()] = newId;
                        // The same recording rule as in the first two passes applies, except that
                        // the global table's rows are never recorded.
                        if (tableName != Core2.ResourceKeys.aqym() && newId != oldId && !maps.RenamedKeys.ContainsKey(oldId))
                        {
                            maps.RenamedKeys.Add(oldId, newId);
                        }
                        return true;
                    });
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces a final '0' with a resource-key string when the value has at least two
        /// characters: for example, "120" becomes "12" followed by that string. A single "0" and an
        /// empty string come back unchanged, and null throws on Length.
        /// </summary>
        internal static string ReplaceTrailingZero(string value)
        {
            if (value.Length > 1 && value[^1] == '0')
            {
                return value[..^1] + Core2.ResourceKeys.azct();
            }
            return value;
        }

        /// <summary>
        /// Writes three files into the application base directory, each overwritten if present: one
        /// text line per pair, a JSON object of every pair, and a JSON object without the new keys
        /// that end in the string BuildKey pads with. Any key BuildKey had to pad ends in that
        /// string, so those keys are left out of the second JSON file.
        /// </summary>
        private static void SaveKeyMap(Dictionary<string, string> keyMap)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash allKeys = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            com.jalvanix.ixritec.appcom.common.framework.ZmHash namedKeys = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            StringBuilder text = new StringBuilder();
            foreach (string oldKey in keyMap.Keys)
            {
                string newKey = keyMap[oldKey];
                text.AppendLine(Core2.ResourceKeys.azcu() + oldKey + Core2.ResourceKeys.azcv() + newKey + Core2.ResourceKeys.awkn());
                allKeys.Add(oldKey, newKey);
                if (!newKey.EndsWith(Core2.ResourceKeys.aizx()))
                {
                    namedKeys.Add(oldKey, newKey);
                }
            }
            string textContent = text.ToString();
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.azcw()), textContent, Encoding.UTF8);
            string namedJson = JsonHelper.HashToJson(namedKeys);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.azcx()), namedJson, Encoding.UTF8);
            string allJson = JsonHelper.HashToJson(allKeys);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.azcy()), allJson, Encoding.UTF8);
        }

        /// <summary>
        /// Copies entries from source whose keys target lacks; an entry already in target keeps its
        /// value, so the first map merged wins.
        /// </summary>
        private static void MergeInto(Dictionary<string, string> target, Dictionary<string, string> source)
        {
            foreach (string key in source.Keys)
            {
                if (!target.ContainsKey(key))
                {
                    target.Add(key, source[key]);
                }
            }
        }

        /// <summary>
        /// Returns the mapped value, or the same resource string BuildKey uses as its separator
        /// when the key is absent. A null key makes ContainsKey throw.
        /// </summary>
        private static string LookupOrEmpty(Dictionary<string, string> map, string key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            return Core2.ResourceKeys.ahpr();
        }

        /// <summary>
        /// Loads from AppEnvironment.PRIMARY_DB in dependency order: each filtered table needs the
        /// id list of a parent loaded above it. Every table is added through LoadTable with
        /// Dictionary.Add, so each name can be loaded only once per call.
        /// </summary>
        public static Dictionary<string, DataTable> LoadTables(string sourceName, StringBuilder log)
        {
            Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            // The global and settings tables are loaded without an IN filter; the setting names
            // drive the name lists of most tables below.
            LoadTable(tables, database, Core2.ResourceKeys.aqym(), Core2.ResourceKeys.ahpr());
            DataTable settings = LoadTable(tables, database, Core2.ResourceKeys.anbw(), Core2.ResourceKeys.ahpr());
            DataTable sysTables = LoadDerivedTable(sourceName, tables, database, settings, log);
            // Category names are each setting name combined with each of three suffixes, followed
            // by the three suffixes on their own.
            List<string> categoryNames = SuffixNames(settings, false, Core2.ResourceKeys.azcz(), Core2.ResourceKeys.avan(), Core2.ResourceKeys.azda());
            categoryNames.Add(Core2.ResourceKeys.azcz());
            categoryNames.Add(Core2.ResourceKeys.avan());
            categoryNames.Add(Core2.ResourceKeys.azda());
            LoadTableIn(tables, database, Core2.ResourceKeys.anbm(), Core2.ResourceKeys.ajsv(), categoryNames, Core2.ResourceKeys.ahpr());
            List<string> masterNames = SuffixNames(settings, false, Core2.ResourceKeys.avan(), Core2.ResourceKeys.ahvf(), Core2.ResourceKeys.azdb(), Core2.ResourceKeys.azda());
            masterNames.Add(Core2.ResourceKeys.azdb());
            LoadTableIn(tables, database, Core2.ResourceKeys.anbq(), Core2.ResourceKeys.ajsv(), masterNames, Core2.ResourceKeys.ahpr());
            // The ids of the system tables just loaded restrict both the S rows and the forms that
            // belong to those tables.
            List<string> tableIds = GetIdList(sysTables);
            LoadTableIn(tables, database, Core2.ResourceKeys.aqyr(), Core2.ResourceKeys.aqmm(), tableIds, Core2.ResourceKeys.ahpr());
            List<string> formIds = GetIdList(LoadTableIn(tables, database, Core2.ResourceKeys.anca(), Core2.ResourceKeys.aqmm(), tableIds, Core2.ResourceKeys.ahpr()));
            // SF rows get an extra condition appended after the form-id filter.
            LoadTableIn(tables, database, Core2.ResourceKeys.ardz(), Core2.ResourceKeys.auaq(), formIds, Core2.ResourceKeys.azdc());
            LoadTableIn(tables, database, Core2.ResourceKeys.aubz(), Core2.ResourceKeys.auaq(), formIds, Core2.ResourceKeys.ahpr());
            LoadTableIn(tables, database, Core2.ResourceKeys.aqyq(), Core2.ResourceKeys.auaq(), formIds, Core2.ResourceKeys.ahpr());
            // SFC names come from setting names with a suffix, capitalised setting names with a
            // prefix, and three fixed names.
            List<string> sfcNames = SuffixNames(settings, false, Core2.ResourceKeys.avhs());
            List<string> sfcPrefixedNames = PrefixNames(settings, true, Core2.ResourceKeys.aqnj());
            sfcNames.AddRange(sfcPrefixedNames);
            sfcNames.Add(Core2.ResourceKeys.ayrs());
            sfcNames.Add(Core2.ResourceKeys.avhs());
            sfcNames.Add(Core2.ResourceKeys.asil());
            List<string> sfcIds = GetIdList(LoadTableIn(tables, database, Core2.ResourceKeys.anbo(), Core2.ResourceKeys.ajsv(), sfcNames, Core2.ResourceKeys.ahpr()));
            // SFP rows are chosen by their SFC reference, so only SFP rows under the SFC rows
            // loaded above are included.
            List<string> sfpIds = GetIdList(LoadTableIn(tables, database, Core2.ResourceKeys.anbp(), Core2.ResourceKeys.atfz(), sfcIds, Core2.ResourceKeys.ahpr()));
            List<string> reportNames = SuffixNames(settings, false, Core2.ResourceKeys.azdd(), Core2.ResourceKeys.azde());
            List<string> reportWrappedNames = WrapNames(settings, true, Core2.ResourceKeys.awsu(), Core2.ResourceKeys.azdf());
            reportNames.AddRange(reportWrappedNames);
            reportNames.Add(Core2.ResourceKeys.azdg());
            List<string> reportIds = GetIdList(LoadTableIn(tables, database, Core2.ResourceKeys.anbv(), Core2.ResourceKeys.ajsv(), reportNames, Core2.ResourceKeys.ahpr()));
            LoadTableIn(tables, database, Core2.ResourceKeys.ardx(), Core2.ResourceKeys.atrw(), reportIds, Core2.ResourceKeys.ahpr());
            List<string> splNames = new List<string>();
            splNames.Add(Core2.ResourceKeys.azdh());
            splNames.Add(Core2.ResourceKeys.asrf());
            splNames.Add(Core2.ResourceKeys.azdi());
            splNames.Add(Core2.ResourceKeys.azdj());
            // The table-id list is wrapped in the same delimiters LoadTableIn uses and embedded in
            // an extra condition for the SPL query.
            string tableIdList = Core2.ResourceKeys.ayyn() + String.Join(Core2.ResourceKeys.ahty(), tableIds) + Core2.ResourceKeys.akhb();
            string splWhere = Core2.ResourceKeys.azdk() + tableIdList + Core2.ResourceKeys.azdl();
            List<string> splIds = GetIdList(LoadTableIn(tables, database, Core2.ResourceKeys.anbt(), Core2.ResourceKeys.ajsv(), splNames, splWhere));
            LoadTableIn(tables, database, Core2.ResourceKeys.atpb(), Core2.ResourceKeys.aqlh(), splIds, Core2.ResourceKeys.ahpr());
            LoadTable(tables, database, Core2.ResourceKeys.anby(), Core2.ResourceKeys.ahpr());
            LoadTable(tables, database, Core2.ResourceKeys.ance(), Core2.ResourceKeys.ahpr());
            LoadTable(tables, database, Core2.ResourceKeys.auex(), Core2.ResourceKeys.ahpr());
            LoadTable(tables, database, Core2.ResourceKeys.anbz(), Core2.ResourceKeys.azdm());
            // Menu and operation rows are kept only when they point at a form, report, SFC or SFP
            // loaded here, the same four sources that MigrateAllTables merges into OperationCodes.
            List<string> targetIds = new List<string>();
            targetIds.AddRange(formIds);
            targetIds.AddRange(reportIds);
            targetIds.AddRange(sfcIds);
            targetIds.AddRange(sfpIds);
            LoadTableIn(tables, database, Core2.ResourceKeys.anbr(), Core2.ResourceKeys.aqkh(), targetIds, Core2.ResourceKeys.ahpr());
            LoadTableIn(tables, database, Core2.ResourceKeys.ardv(), Core2.ResourceKeys.atlk(), targetIds, Core2.ResourceKeys.ahpr());
            return tables;
        }

        /// <summary>
        /// Picks system tables by name: each capitalised setting name joined with each of twelve
        /// suffixes, followed by eight names that stand alone. Every suffix goes through
        /// ToPascalCase first. The loaded table is stored in the dictionary and also returned, so
        /// LoadTables can take its ids.
        /// </summary>
        public static DataTable LoadDerivedTable(string sourceName, Dictionary<string, DataTable> tables, SysSetDatabase database, DataTable settings, StringBuilder log)
        {
            List<string> suffixes = new List<string>()
            {
                Core2.ResourceKeys.aklv(),
                Core2.ResourceKeys.ales(),
                Core2.ResourceKeys.azdn(),
                Core2.ResourceKeys.azdo(),
                Core2.ResourceKeys.aler(),
                Core2.ResourceKeys.azdp(),
                Core2.ResourceKeys.axsc(),
                Core2.ResourceKeys.alfm(),
                Core2.ResourceKeys.azdq(),
                Core2.ResourceKeys.azdr(),
                Core2.ResourceKeys.azds(),
                Core2.ResourceKeys.azdt()
            };
            List<string> tableNames = SuffixNames(settings, true, ToPascalCase(suffixes).ToArray());
            suffixes = new List<string>();
            suffixes.Add(Core2.ResourceKeys.azdu());
            suffixes.Add(Core2.ResourceKeys.azdv());
            suffixes.Add(Core2.ResourceKeys.azdw());
            suffixes.Add(Core2.ResourceKeys.azdx());
            suffixes.Add(Core2.ResourceKeys.azdy());
            suffixes.Add(Core2.ResourceKeys.azdz());
            suffixes.Add(Core2.ResourceKeys.azea());
            suffixes.Add(Core2.ResourceKeys.azeb());
            tableNames.AddRange(ToPascalCase(suffixes));
            return LoadTableIn(tables, database, Core2.ResourceKeys.ancd(), Core2.ResourceKeys.ajsv(), tableNames, Core2.ResourceKeys.ahpr());
        }

        /// <summary>
        /// Returns key-column values as strings in row order; a DBNull key becomes an empty string
        /// through ToString.
        /// </summary>
        private static List<string> GetIdList(DataTable table)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                string id = row[Core2.ResourceKeys.akhd()].ToString();
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Each name is converted from underscore form by StringUtil and then passed to FirstUpper,
        /// with the order of the list kept.
        /// </summary>
        private static List<string> ToPascalCase(List<string> names)
        {
            List<string> result = new List<string>();
            foreach (string name in names)
            {
                result.Add(StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(name)));
            }
            return result;
        }

        /// <summary>
        /// Builds a filter on columnName from the values joined as given between resource-key
        /// delimiters; with an empty list the delimiters enclose nothing. extraWhere is appended
        /// directly after that filter.
        /// </summary>
        private static DataTable LoadTableIn(Dictionary<string, DataTable> tables, SysSetDatabase database, string tableName, string columnName, List<string> values, string extraWhere = "")
        {
            string valueList = Core2.ResourceKeys.ayyn() + String.Join(Core2.ResourceKeys.ahty(), values) + Core2.ResourceKeys.akhb();
            string where = Core2.ResourceKeys.aiym() + columnName + Core2.ResourceKeys.akng() + valueList + Core2.ResourceKeys.aphd();
            if (!String.IsNullOrEmpty(extraWhere))
            {
                where += extraWhere;
            }
            return LoadTable(tables, database, tableName, where);
        }

        /// <summary>
        /// Returns one entry per setting row: prefix, then the name, then suffix. With upperFirst
        /// the first character is upper-cased, and an empty name then throws in Substring.
        /// </summary>
        private static List<string> WrapNames(DataTable settings, bool upperFirst, string prefix, string suffix)
        {
            List<string> result = new List<string>();
            foreach (DataRow row in settings.Rows)
            {
                string name = row[Core2.ResourceKeys.ajsv()].ToString();
                string formatted = name;
                if (upperFirst)
                {
                    formatted = name.Substring(0, 1).ToUpper() + name.Substring(1);
                }
                result.Add(prefix + formatted + suffix);
            }
            return result;
        }

        /// <summary>
        /// Settings form the outer loop, so the result is grouped by setting, with every prefix in
        /// turn for each one; an empty name throws when upperFirst is set.
        /// </summary>
        private static List<string> PrefixNames(DataTable settings, bool upperFirst, params string[] lastList)
        {
            List<string> result = new List<string>();
            foreach (DataRow row in settings.Rows)
            {
                string name = row[Core2.ResourceKeys.ajsv()].ToString();
                string formatted = name;
                if (upperFirst)
                {
                    formatted = name.Substring(0, 1).ToUpper() + name.Substring(1);
                }
                foreach (string prefix in lastList)
                {
                    result.Add(prefix + formatted);
                }
            }
            return result;
        }

        /// <summary>
        /// Settings form the outer loop: settings "a" and "b" with suffixes X and Y give aX, aY,
        /// bX, bY. With upperFirst an empty name throws in Substring.
        /// </summary>
        private static List<string> SuffixNames(DataTable settings, bool upperFirst, params string[] lastList)
        {
            List<string> result = new List<string>();
            foreach (DataRow row in settings.Rows)
            {
                string name = row[Core2.ResourceKeys.ajsv()].ToString();
                string formatted = name;
                if (upperFirst)
                {
                    formatted = name.Substring(0, 1).ToUpper() + name.Substring(1);
                }
                foreach (string suffix in lastList)
                {
                    result.Add(formatted + suffix);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the rows through GenTemplates.GetDataTableWhere and registers them under
        /// tableName; a name already present makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static DataTable LoadTable(Dictionary<string, DataTable> tables, SysSetDatabase database, string tableName, string where = "")
        {
            DataTable table = GenTemplates.GetDataTableWhere(database, tableName, where);
            tables.Add(tableName, table);
            return table;
        }

        /// <summary>
        /// Joins the prefix and the parts, then fits the result to 32 characters. A longer key
        /// keeps its first 32 characters, so two keys that differ only after that become equal. A
        /// shorter key gets the padding string once per missing character, so with a one-character
        /// padding a 10-character key gains 22 and ends at exactly 32. A null or empty nameList
        /// leaves just the prefix.
        /// </summary>
        public static string BuildKey(string prefix, params string[] nameList)
        {
            List<string> parts = new List<string>();
            parts.Add(prefix);
            if (nameList != null && nameList.Length > 0)
            {
                parts.AddRange(nameList);
            }
            string key = String.Join(Core2.ResourceKeys.ahpr(), parts);
            if (key.Length > 32)
            {
                return key[..32];
            }
            else if (key.Length == 32)
            {
                return key;
            }
            else
            {
                for (int padding = 32 - key.Length; padding > 0; --padding)
                {
                    key += Core2.ResourceKeys.aizx();
                }
                return key;
            }
        }

        /// <summary>
        /// The enum member's name is the key prefix, so renaming an InitSnoKey member changes every
        /// key built with it.
        /// </summary>
        internal static string BuildInitKey(InitSnoKey keyType, params string[] nameList)
        {
            return BuildKey(keyType.ToString(), nameList);
        }

        /// <summary>
        /// Builds keys in the same way from a RunSnoKey member's name.
        /// </summary>
        internal static string BuildRunKey(RunSnoKey keyType, params string[] nameList)
        {
            return BuildKey(keyType.ToString(), nameList);
        }

        /// <summary>
        /// Per-run lookup state shared by the delegates of MigrateAllTables. Most maps go from a
        /// row's old id to its name. FormNames holds another form column instead, RenamedKeys goes
        /// from old id to new key, and OperationCodes merges four of the others.
        /// </summary>
        private sealed class KeyMaps
        {
            public Dictionary<string, string> SettingCodes;
            public Dictionary<string, string> TableCodes;
            public Dictionary<string, string> FormCodes;
            public Dictionary<string, string> FormNames;
            public Dictionary<string, string> SfcCodes;
            public Dictionary<string, string> ReportCodes;
            public Dictionary<string, string> SplCodes;
            public Dictionary<string, string> RenamedKeys;
            public Dictionary<string, string> SfpCodes;
            public Dictionary<string, string> SCodes;
            public Dictionary<string, string> OperationCodes;
        }

    }
}
