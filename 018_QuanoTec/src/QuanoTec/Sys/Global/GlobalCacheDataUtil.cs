/*
 * Keeps a lazily filled cache of configuration lists, generated scripts and file listings, with
 * one GlobalCacheData object per project id. FetchGlobalCacheData picks that object from
 * GlobalCacheDataDic for AppEnvironment.CurProject. It returns null when IsCacheData is false or
 * no project with a positive id is current; then every getter builds its value fresh and every
 * Clear method does nothing. Each getter checks its slot and, on a miss, builds the value through
 * a private loader (a service call, a SQL query, a directory scan or a script generator), then
 * stores it under lockThis only if no other thread stored one first. The RefreshCachesAfter
 * methods route through RefreshModelCache, which maps a serial number to the Clear methods whose
 * stores depend on it, while ClearAllCache swaps in a whole new object for the current project.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;

using Core;
using Core2;
using DataAccess2;
using Services;
using Storage;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// 数据
    /// </summary>
    public class GlobalCacheDataUtil
    {
        #region 自定义页面脚本
        /// <summary>
        /// Empties the per-language store filled by GetLanguageDict, so the next request rescans
        /// the script directories. The count is read before taking the lock, so an already empty
        /// store costs no locking.
        /// </summary>
        internal static void ClearLanguageCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ScriptResourcesByLanguage.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ScriptResourcesByLanguage.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the key-to-(language, default flag) map for one LanguageType, scanning
        /// ViewScriptPath on the first request and keeping the result in ScriptResourcesByLanguage.
        /// A hit returns the stored dictionary itself, so a caller that changes it changes what
        /// every later caller sees until ClearLanguageCache runs.
        /// </summary>
        internal static Dictionary<string, Tuple<string, bool>> GetLanguageDict(LanguageType script_type)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ScriptResourcesByLanguage.ContainsKey(script_type))
                {
                    return cacheData.ScriptResourcesByLanguage[script_type];
                }
                else
                {
                    // The scan runs outside the lock, so two threads missing together may each
                    // scan. Only the first to enter the lock stores its map, and the other thread
                    // still returns its own equal map.
                    var result = View_Script(script_type);
                    
                    lock (lockThis)
                    {
                        // The second ContainsKey inside the lock keeps Dictionary.Add from
                        // throwing when another thread stored this language between the first
                        // check and here.
                        if (!cacheData.ScriptResourcesByLanguage.ContainsKey(script_type))
                        {
                            cacheData.ScriptResourcesByLanguage.Add(script_type, result);
                        }
                    }

                    return result;
                }
            }
            else
            {
                // With caching off, each call rescans the whole directory tree.
                return View_Script(script_type);
            }
        }

        /// <summary>
        /// Builds the map from the front script location. ViewBack_Script does the same from the
        /// back location, and both hand the work to the directory overload of DicView_Script.
        /// </summary>
        private static Dictionary<string, Tuple<string, bool>> View_Script(LanguageType script_type)
        {
            var dic = new Dictionary<string, Tuple<string, bool>>();
            DicView_Script(dic, script_type, AppEnvironment.ViewScriptPath(), ResourceKeys.ViewScriptFileName());
            
            return dic;
        }
        #endregion
        #region 自定义页面脚本  back
        /// <summary>
        /// Same as ClearLanguageCache but for the ScriptTextsByLanguage store used by
        /// GetAltLanguageDict. The two stores are independent, so clearing one leaves the other
        /// intact.
        /// </summary>
        internal static void ClearAltLanguageCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ScriptTextsByLanguage.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ScriptTextsByLanguage.Clear();
                }
            }
        }

        /// <summary>
        /// Mirror of GetLanguageDict that reads from ViewScriptBackPath and ViewScriptBackFileName
        /// and caches in ScriptTextsByLanguage. The hit, miss and locking behaviour is identical,
        /// including returning the stored dictionary itself on a hit.
        /// </summary>
        internal static Dictionary<string, Tuple<string, bool>> GetAltLanguageDict(LanguageType script_type)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ScriptTextsByLanguage.ContainsKey(script_type))
                {
                    return cacheData.ScriptTextsByLanguage[script_type];
                }
                else
                {
                    var result = ViewBack_Script(script_type);
                    
                    lock (lockThis)
                    {
                        if (!cacheData.ScriptTextsByLanguage.ContainsKey(script_type))
                        {
                            cacheData.ScriptTextsByLanguage.Add(script_type, result);
                        }
                    }

                    return result;
                }
            }
            else
            {
                return ViewBack_Script(script_type);
            }
        }

        private static Dictionary<string, Tuple<string, bool>> ViewBack_Script(LanguageType script_type)
        {
            var dic = new Dictionary<string, Tuple<string, bool>>();
            DicView_Script(dic, script_type, AppEnvironment.ViewScriptBackPath(), ResourceKeys.ViewScriptBackFileName());
            
            return dic;
        }
        #endregion
        #region 脚本函数 共用函数
        /// <summary>
        /// Entry scan. Under path, only the immediate subdirectories named ViewScriptPrefix plus
        /// file_name or DocumentScriptPrefix plus file_name are used, and every other folder is
        /// ignored. A missing root yields an empty map rather than an error.
        /// </summary>
        private static void DicView_Script(Dictionary<string, Tuple<string, bool>> dic, LanguageType script_type,
            string path, string file_name)
        {
            DirectoryInfo rootDir = new DirectoryInfo(path);
            if (!rootDir.Exists)
            {
                return;
            }
            // Folders are visited in the order GetDirectories returns them. Because a repeated key
            // throws rather than overrides, that order never decides which entry wins.
            foreach (DirectoryInfo subDir in rootDir.GetDirectories())
            {
                if (subDir.Name == ResourceKeys.ViewScriptPrefix() + file_name || subDir.Name == ResourceKeys.DocumentScriptPrefix() + file_name)
                {
                    // Entries from the ViewScriptPrefix folder get true as the tuple's second item
                    // and those from the DocumentScriptPrefix folder get false, so callers can
                    // tell the two origins apart.
                    bool isDefault = false;
                    if (subDir.Name == ResourceKeys.ViewScriptPrefix() + file_name)
                    {
                        isDefault = true;
                    }
                    // Each child folder is treated as a device folder. Its name goes through
                    // DeviceDetector.ParseDeviceType and is kept only when IsLanguageSupported
                    // accepts it for script_type, and that folder name becomes the tuple's first
                    // item for every file beneath it, however deep.
                    foreach (DirectoryInfo innerDir in subDir.GetDirectories())
                    {
                        if (DeviceDetector.IsLanguageSupported(DeviceDetector.ParseDeviceType(innerDir.Name), script_type))
                        {
                            DicView_Script(dic, innerDir, ResourceKeys.Empty(), isDefault, innerDir.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive walk of one folder. Files directly here are added first, then each subfolder
        /// is walked with ym extended by its name, so the key records the relative folder path. If
        /// ym starts empty, file x.js in subfolder a, then b, is keyed a, Separator, b, Separator,
        /// x.
        /// </summary>
        private static void DicView_Script(Dictionary<string, Tuple<string, bool>> dic, DirectoryInfo dir, string ym, bool isDef,string language)
        {
            foreach (FileInfo file in dir.GetFiles())
            {
                if (string.IsNullOrEmpty(ym))
                {
                    // Replace removes every occurrence of the extension text in the name, not only
                    // the trailing one. Dictionary.Add throws on a repeated key, so the same
                    // relative name under two matching device folders, or under both prefix
                    // folders, makes the whole scan fail.
                    dic.Add(file.Name.Replace(file.Extension, ResourceKeys.Empty()), new Tuple<string, bool>(language, isDef));
                }
                else
                {
                    dic.Add(ym + ResourceKeys.Separator() + file.Name.Replace(file.Extension, ResourceKeys.Empty()), new Tuple<string, bool>(language, isDef));
                }
            }
            foreach (DirectoryInfo dir1 in dir.GetDirectories())
            {
                string ym1 = dir1.Name;
                // A subfolder reached from an empty ym starts its prefix with just its name.
                // Deeper levels append with Separator, giving a, then a Separator b, and so on.
                if (!string.IsNullOrEmpty(ym))
                {
                    ym1 = ym + ResourceKeys.Separator() + ym1;
                }
                DicView_Script(dic, dir1, ym1,isDef, language);
            }
        }
        #endregion
        #region PickList
        /// <summary>
        /// GetPackageFileNames and HasPrimaryPackage are thin wrappers. Each call does its own
        /// GetPackageInfo lookup, so calling both reads the cache twice.
        /// </summary>
        internal static List<string> GetPackageFileNames()
        {
            return GetPackageInfo().Item1;
        }

        internal static bool HasPrimaryPackage()
        {
            return GetPackageInfo().Item2;
        }
        /// <summary>
        /// Empties FlaggedStringLists, which forces the next GetPackageInfo call to rescan
        /// RootCodePath. RefreshModelCache has no branch that calls this, so added or removed files
        /// show up only after this or ClearAllCache runs.
        /// </summary>
        internal static void ClearPackageCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.FlaggedStringLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.FlaggedStringLists.Clear();
                }
            }
        }
        /// <summary>
        /// Returns the file list and flag built by PickListCacheFc. FlaggedStringLists holds at
        /// most one tuple. A hit returns a new list copied from it, so callers may change the list
        /// freely; the flag is a bool and needs no copy.
        /// </summary>
        internal static Tuple<List<string>, bool> GetPackageInfo()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.FlaggedStringLists.Count > 0)
                {
                    var result = new List<string>();
                    result.AddRange(cacheData.FlaggedStringLists[0].Item1);
                    return new Tuple<List<string>, bool>(result, cacheData.FlaggedStringLists[0].Item2);
                }
                else
                {
                    // On a miss the cache stores a copy of item's list while the caller receives
                    // item itself, so changes this caller makes never reach the cache.
                    var item = PickListCacheFc();
                    lock (lockThis)
                    {
                        if (cacheData.FlaggedStringLists.Count < 1)
                        {
                            var datas = new List<string>();
                            datas.AddRange(item.Item1);
                            cacheData.FlaggedStringLists.Add(new Tuple<List<string>, bool>(datas, item.Item2));
                        }
                    }
                    return item;
                }
            }
            else
            {
                return PickListCacheFc();
            }
        }

        /// <summary>
        /// Scans only the first level below RootCodePath. Files lying directly in the root, and
        /// files in deeper folders, are not listed. A missing root gives an empty list and false.
        /// </summary>
        private static Tuple<List<string>, bool> PickListCacheFc()
        {
            List<string> result = new List<string>();
            bool is_test = false;
            DirectoryInfo rootDir = new DirectoryInfo(AppEnvironment.RootCodePath());
            if (!rootDir.Exists)
            {
                return new Tuple<List<string>, bool>(result, is_test);
            }
            foreach (DirectoryInfo subDir in rootDir.GetDirectories())
            {
                foreach (var fi in subDir.GetFiles())
                {
                    // Both file-side strings are lower-cased before comparing, so a match needs
                    // FileExtension and RemovedPickListSuffix to be lower case as well. Then names
                    // that differ only in case are treated alike.
                    if (fi.Extension.ToLower() == ResourceKeys.FileExtension() && !fi.Name.ToLower().EndsWith(ResourceKeys.RemovedPickListSuffix()))
                    {
                        // The flag turns true only when the DefaultPickListName folder holds at
                        // least one counted file. A folder of that name that is empty, or holds
                        // only excluded files, leaves it false.
                        if (subDir.Name == ResourceKeys.DefaultPickListName())
                        {
                            is_test = true;
                        }
                        // Each entry is PickListCodePrefix, the folder name, Separator, then the
                        // file name without its extension. For folder f holding counted file g,
                        // that is PickListCodePrefix f Separator g.
                        result.Add(ResourceKeys.PickListCodePrefix() + subDir.Name + ResourceKeys.Separator() + fi.Name.Replace(fi.Extension, ResourceKeys.Empty()));
                    }
                }
            }
            return new Tuple<List<string>, bool>(result, is_test);
        }
        #endregion 

        /// <summary>
        /// Drops the caches that depend on the kind of record changed, chosen by comparing sno with
        /// the serial numbers from ResourceKeys. At most one branch runs. A null sno, or one that
        /// matches no branch, skips straight to the final ClearGenCodeCache.
        /// </summary>
        internal static void RefreshModelCache(string sno, string culture_type, BasicModelBase data)
        {
            if (sno != null)
            {
                // Global and setting changes clear their own record plus every derived store: the
                // four SerialNo-keyed script text maps, the guid maps, and the alias and label
                // stores.
                if (sno == ResourceKeys.GlobalSerialNo())
                {
                    ClearGlobalSettingsCache();
                    ClearSettingTextCaches();
                    ClearConcurrentDictCache();
                    ClearCachedAliasStore();
                    ClearCachedLabelStore();
                }
                else if (sno == ResourceKeys.SettingSerialNo())
                {
                    ClearSettingsCache();
                    ClearSettingTextCaches();
                    ClearConcurrentDictCache();
                    ClearCachedAliasStore();
                    ClearCachedLabelStore();
                }
                else if (sno == ResourceKeys.MasterSerialNo())
                {
                    // Master, theme, app package, condition and form relation changes clear only
                    // their own lists; theme changes also drop TextByKey.
                    ClearMasterCache();
                }
                else if (sno == ResourceKeys.ThemeSerialNo())
                {
                    ClearThemeCache();
                    ClearCachedTextStore();
                }
                else if (sno == ResourceKeys.AppPackageSerialNo())
                {
                    ClearAppPackageCache();
                }
                else if (sno == ResourceKeys.ConditionSerialNo())
                {
                    ClearConditionCache();
                }
                else if (sno == ResourceKeys.FormRelationSerialNo())
                {
                    ClearFormRelationCache();
                }
                else if (sno == ResourceKeys.PickListSerialNo())
                {
                    // Pick-list, table and column changes share most of their list. Table changes
                    // also drop the ExtraDataTables query result, and column changes keep the
                    // alias store.
                    ClearBasicDataTableCache();
                    ClearPickListCache();
                    ClearSettingTextCaches();
                    ClearConcurrentDictCache();
                    ClearCachedAliasStore();
                }
                else if (sno == ResourceKeys.FormSerialNo())
                {
                    // Form changes drop the form relations, the ExtraDataTables query result and
                    // the alias store, but leave the pick-list and setting text stores in place.
                    ClearFormRelationCache();
                    ClearDataTableCache();
                    ClearCachedAliasStore();
                }
                else if (sno == ResourceKeys.TableSerialNo())
                {
                    ClearDataTableCache();
                    ClearBasicDataTableCache();
                    ClearPickListCache();
                    ClearSettingTextCaches();
                    ClearConcurrentDictCache();
                    ClearCachedAliasStore();
                }
                else if (sno == ResourceKeys.ColumnSerialNo())
                {
                    ClearBasicDataTableCache();
                    ClearPickListCache();
                    ClearSettingTextCaches();
                    ClearConcurrentDictCache();
                }
                else if (sno == ResourceKeys.ScriptSerialNo())
                {
                    // Script, function and process changes drop only the guid maps in
                    // ConcurrentStringMaps, and process changes also drop aliases. Field and
                    // report changes drop only labels.
                    ClearConcurrentDictCache();
                }
                else if (sno == ResourceKeys.FunctionSerialNo())
                {
                    ClearConcurrentDictCache();
                }
                else if (sno == ResourceKeys.ProcessSerialNo())
                {
                    ClearConcurrentDictCache();
                    ClearCachedAliasStore();
                }
                else if (sno == ResourceKeys.FieldSerialNo())
                {
                    ClearCachedLabelStore();
                }
                else if (sno == ResourceKeys.ReportSerialNo())
                {
                    ClearCachedLabelStore();
                }
            }
            // ClearGenCodeCache runs after every call. No branch touches the category, package
            // function, package file or language stores; those are reset only by their own Clear
            // methods or by ClearAllCache.
            ClearGenCodeCache();
        }

        /// <summary>
        /// Returns the result of the SelectColumnsSql query, held as the single entry of
        /// ExtraDataTables. Unlike the list getters, a hit returns the shared DataTable itself, so
        /// changes to its rows or columns are seen by every caller until ClearDataTableCache runs.
        /// </summary>
        internal static DataTable GetCachedDataTable(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ExtraDataTables.Count > 0)
                {
                    return cacheData.ExtraDataTables[0];
                }
                else
                {
                    var result = ExtendJsCacheColumns(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.ExtraDataTables.Count < 1)
                        {
                            cacheData.ExtraDataTables.Add(result);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ExtendJsCacheColumns(culture_type, err_msg);
            }
        }
        /// <summary>
        /// Runs ResourceKeys.SelectColumnsSql through LoadGenData.SelectSql; the table it returns
        /// is exactly what GetCachedDataTable stores and hands out.
        /// </summary>
        private static DataTable ExtendJsCacheColumns(string culture_type, StringBuilder err_msg)
        {
            return LoadGenData.SelectSql(ResourceKeys.SelectColumnsSql());
        }
        internal static void ClearDataTableCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ExtraDataTables.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ExtraDataTables.Clear();
                }
            }
        }
        /// <summary>
        /// Returns a triple built from the pick-list create table and table_dic. It holds non-root
        /// nodes as condition groups, root nodes as column-to-master maps, and the joined script
        /// fragments. The slot is not keyed by culture_type or table_dic, so whatever the first
        /// call built is handed to every later call until ClearPickListCache runs.
        /// </summary>
        internal static Tuple<ZmHash, ZmHash, string> GetPickListData(string culture_type, Dictionary<string, PickListNode> table_dic, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.HashTriples.Count > 0)
                {
                    return cacheData.HashTriples[0];
                }
                else
                {
                    var result = ExtendJsCacheMasterProperty(culture_type, table_dic, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.HashTriples.Count < 1)
                        {
                            cacheData.HashTriples.Add(result);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ExtendJsCacheMasterProperty(culture_type, table_dic, err_msg);
            }
        }
        /// <summary>
        /// Builds a ConditionGroup for one non-root node from its rows and stores it in columns
        /// under table.Name. The node's CurrentRow opens the group and may add bracket, range or
        /// ordering details, and every other row is appended with AddItem.
        /// </summary>
        private static void ExtendJsCacheMasterProperty(ZmHash columns, PickListNode table)
        {
            ConditionGroup item = new ConditionGroup();

            foreach (DataRow row in table.rows)
            {
                // DataRow does not overload ==, so this is a reference comparison. Only the very
                // row object held in CurrentRow matches, not another row with equal values.
                if (row == table.CurrentRow)
                {
                    // PyTable nodes open the group with the node's ParentText and KeyText around
                    // the row's title, UiId and DataId. Other nodes use the row's own Id column in
                    // place of those two node texts.
                    if (table.DynamicType == PickListDynamicType.PyTable)
                    {
                        item.BeginFlaggedItem(table.ParentText, row[ResourceKeys.ColumnTitle()].ToString(), row[ResourceKeys.ColumnUiId()].ToString(), row[ResourceKeys.ColumnDataId()].ToString(), table.KeyText);
                    }
                    else
                    {
                        item.BeginItem(row[ResourceKeys.ColumnId()].ToString(), row[ResourceKeys.ColumnTitle()].ToString(), row[ResourceKeys.ColumnUiId()].ToString(), row[ResourceKeys.ColumnDataId()].ToString());
                    }
                    int pick_data_type = DbUtil.GetRowIntValue(row, ResourceKeys.ColumnDataType());
                    // A data type of zero or less adds nothing beyond the opening item.
                    if (pick_data_type > 0)
                    {
                        string isdecimal = ResourceKeys.Empty();
                        string decnum = ResourceKeys.Empty();
                        // A value kind of 3 opens a pair with the open and close brackets
                        // SysPickList gives for the data type; any other kind opens a single with
                        // SplitTextForCode. For data type 2 and kind 3, BeginPair gets
                        // GetOpenBracket(2) and GetCloseBracket(2), and SetRange follows.
                        if (DbUtil.GetRowIntValue(row, ResourceKeys.ColumnValueKind()) == 3)
                        {
                            isdecimal = SysPickList.GetOpenBracket(pick_data_type);
                            decnum = SysPickList.GetCloseBracket(pick_data_type);
                            item.BeginPair(isdecimal, decnum);
                        }
                        else
                        {
                            isdecimal = SysPickList.SplitTextForCode(pick_data_type);
                            item.BeginSingle(isdecimal);
                        }

                        string len_key = DbUtil.GetRowStringValue(row, ResourceKeys.ColumnLength());
                        // Data type 1 sets only an ordering from the length column. Any type above
                        // 1 sets a range from the length and max-length columns, so type 1 with
                        // kind 0 gives BeginSingle then SetOrderBy.
                        if (pick_data_type > 1)
                        {
                            string max_column = DbUtil.GetRowStringValue(row, ResourceKeys.ColumnMaxLength());
                            item.SetRange(len_key, max_column);
                        }
                        else
                        {
                            item.SetOrderBy(len_key);
                        }
                    }
                }
                else
                {
                    item.AddItem(row[ResourceKeys.ColumnId()].ToString(), row[ResourceKeys.ColumnTitle()].ToString(), row[ResourceKeys.ColumnUiId()].ToString(), row[ResourceKeys.ColumnDataId()].ToString());
                }
            }
            columns.Add(table.Name, item);
        }

        /// <summary>
        /// Looks up the column-to-master map built for the node's IconName and stores it under
        /// table.Name. The loader groups rows by the ColumnTableCut value, so IconName must carry
        /// that value to match. Nodes with no rows still get an entry, holding an empty ZmHash.
        /// </summary>
        private static void ExtendJsCacheMasterProperty(ZmHash columns, Dictionary<string, ZmHash> cacheColumns, PickListNode table)
        {
            if (cacheColumns.ContainsKey(table.IconName))
            {
                columns.Add(table.Name, cacheColumns[table.IconName]);
            }
            else
            {
                columns.Add(table.Name, new ZmHash());
            }
        }

        /// <summary>
        /// Turns the create-table rows grouped under table.IconName into script fragments appended
        /// to fcs. SortOrder picks what each row contributes: 1 gives run and error parts, 2 only
        /// the run part, 3 only the error part, and any other value nothing.
        /// </summary>
        private static void ExtendJsCacheMasterProperty(System.Collections.Generic.List<string> fcs, Dictionary<string, List<DataRow>> dataRow, PickListNode table)
        {
            if (dataRow.ContainsKey(table.IconName))
            {
                var rows = dataRow[table.IconName];
                int rfc = table.SortOrder;
                foreach (DataRow row in rows)
                {
                    string script_name = DbUtil.GetRowStringValue(row, ResourceKeys.ColumnName());
                    string run_code = DbUtil.GetRowStringValue(row, ResourceKeys.ColumnRunCode());
                    string err_code = DbUtil.GetRowStringValue(row, ResourceKeys.ColumnErrorCode());
                    var items = new List<string>();
                    if (rfc == 1 || rfc == 2)
                    {
                        // Empty codes are skipped, and a row whose selected codes are all empty
                        // adds no fragment at all.
                        if (!string.IsNullOrEmpty(run_code))
                        {
                            items.Add($"{ResourceKeys.RunCodePrefix()}{run_code}{ResourceKeys.CloseParen()}");
                        }
                    }
                    if (rfc == 1 || rfc == 3)
                    {
                        if (!string.IsNullOrEmpty(err_code))
                        {
                            items.Add($"{ResourceKeys.ErrorCodePrefix()}{err_code}{ResourceKeys.CloseParen()}");
                        }
                    }
                    if (items.Count > 0)
                    {
                        // A row with both parts joins them with OrOperator inside one statement:
                        // ScriptPrefix, the node's wrapped Sequence, the row name, ScriptAssign,
                        // the parts, then ScriptSuffix. With SortOrder 2 and an empty run code,
                        // the row is dropped.
                        string flag = SysPickList.WrapWithDelimiters(table.Sequence);
                        fcs.Add($"{ResourceKeys.ScriptPrefix()}{flag}{script_name}{ResourceKeys.ScriptAssign()}{string.Join(ResourceKeys.OrOperator(), items)}{ResourceKeys.ScriptSuffix()}");
                    }
                }
            }
        }

        /// <summary>
        /// Loader behind GetPickListData. One pass over the GetCreateTable rows groups them by
        /// ColumnTableCut twice: into column-name-to-master-name maps, where a repeated column name
        /// updates its value through SetValue, and into raw row lists kept in table order. A second
        /// pass walks table_dic and fills the three outputs.
        /// </summary>
        private static Tuple<ZmHash, ZmHash, string> ExtendJsCacheMasterProperty(string culture_type, Dictionary<string, PickListNode> table_dic, StringBuilder err_msg)
        {
            DataTable data = BasicInstance<PickListService>.Instance.GetCreateTable();
            var cacheColumns = new Dictionary<string, ZmHash>();
            var inCache_Columns = new Dictionary<string, List<DataRow>>();

            foreach (DataRow row in data.Rows)
            {
                string table_cut = row[ResourceKeys.ColumnTableCut()].ToString();
                string column_name = row[ResourceKeys.ColumnName()].ToString();
                string master_name = row[ResourceKeys.ColumnMasterName()].ToString();
                if (cacheColumns.ContainsKey(table_cut))
                {
                    cacheColumns[table_cut].SetValue(column_name, master_name);
                }
                else
                {
                    var item = new ZmHash();
                    item.Add(column_name, master_name);
                    cacheColumns.Add(table_cut, item);
                }
                if (inCache_Columns.ContainsKey(table_cut))
                {
                    inCache_Columns[table_cut].Add(row);
                }
                else
                {
                    var rows = new List<DataRow>();
                    rows.Add(row);
                    inCache_Columns.Add(table_cut, rows);
                }
            }

            ZmHash columns = new ZmHash();
            ZmHash cacheMetaDatas = new ZmHash();
            var fcs = new System.Collections.Generic.List<string>();

            // Root nodes add to cacheMetaDatas and, when SortOrder is positive, to the fragments;
            // non-root nodes add only to columns. Fragment order follows the key order of
            // table_dic and, within a node, the row order.
            foreach (string table_cut in table_dic.Keys)
            {
                PickListNode table = table_dic[table_cut];
                if (table.IsRoot)
                {
                    if (table.SortOrder > 0)
                    {
                        ExtendJsCacheMasterProperty(fcs, inCache_Columns, table);
                    }
                    ExtendJsCacheMasterProperty(cacheMetaDatas, cacheColumns, table);
                }
                else
                {
                    ExtendJsCacheMasterProperty(columns, table);
                }
            }

            // The third item joins all fragments with AndOperator. With no fragments, string.Join
            // gives an empty string.
            return new Tuple<ZmHash, ZmHash, string>(columns, cacheMetaDatas, string.Join(ResourceKeys.AndOperator(), fcs));
        }

        /// <summary>
        /// Drops the triple, so the next GetPickListData call rebuilds it, possibly from a
        /// different table_dic.
        /// </summary>
        internal static void ClearPickListCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.HashTriples.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.HashTriples.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the table from PickListService.GetDeleteTable, cached as the single entry of
        /// DataTables. A hit returns the shared DataTable itself rather than a copy.
        /// </summary>
        internal static DataTable GetBasicDataTable(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.DataTables.Count > 0)
                {
                    return cacheData.DataTables[0];
                }
                else
                {
                    var result = ExtendJsCacheTableFt(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.DataTables.Count < 1)
                        {
                            cacheData.DataTables.Add(result);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ExtendJsCacheTableFt(culture_type, err_msg);
            }
        }

        private static DataTable ExtendJsCacheTableFt(string culture_type, StringBuilder err_msg)
        {
            return BasicInstance<PickListService>.Instance.GetDeleteTable();
        }

        internal static void ClearBasicDataTableCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.DataTables.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.DataTables.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the category list. Both a hit and the stored entry use new lists, so adding or
        /// removing items in a returned list never affects the cache, though the SysCategory
        /// objects inside are shared. On a miss the caller gets the loader's own list.
        /// </summary>
        internal static List<SysCategory> GetCategories(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.CategoryLists.Count > 0)
                {
                    var categorys = new List<SysCategory>();
                    categorys.AddRange(cacheData.CategoryLists[0]);
                    return categorys;
                }
                else
                {
                    var item = ExtendJsCacheCategorys(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.CategoryLists.Count < 1)
                        {
                            var categorys = new List<SysCategory>();
                            categorys.AddRange(item);
                            cacheData.CategoryLists.Add(categorys);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheCategorys(culture_type, err_msg);
            }
        }

        /// <summary>
        /// Loads through SysCategoryService.AddRecord, and a false return throws a plain Exception
        /// carrying only CategoriesLoadError. Because err_msg is a by-value parameter here, a new
        /// builder assigned by the service stays local, and only text appended to the existing
        /// builder reaches the caller.
        /// </summary>
        private static List<SysCategory> ExtendJsCacheCategorys(string culture_type, StringBuilder err_msg)
        {
            List<SysCategory> result = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.CategoriesLoadError());
            }
        }

        /// <summary>
        /// RefreshModelCache has no branch that calls this, so category changes show up only after
        /// this or ClearAllCache runs.
        /// </summary>
        internal static void ClearCategoryCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.CategoryLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.CategoryLists.Clear();
                }
            }
        }

        /// <summary>
        /// Same copy-on-read pattern as GetCategories for form relations. They are loaded through
        /// SysSetFormRelationService and cleared on form and form-relation changes.
        /// </summary>
        internal static List<SysSetFormRelation> GetFormRelations(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.FormRelationLists.Count > 0)
                {
                    var notGroupMenus = new List<SysSetFormRelation>();
                    notGroupMenus.AddRange(cacheData.FormRelationLists[0]);
                    return notGroupMenus;
                }
                else
                {
                    var item = ExtendJsCacheFormRelation(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.FormRelationLists.Count < 1)
                        {
                            var notGroupMenus = new List<SysSetFormRelation>();
                            notGroupMenus.AddRange(item);
                            cacheData.FormRelationLists.Add(notGroupMenus);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheFormRelation(culture_type, err_msg);
            }
        }

        /// <summary>
        /// As in ExtendJsCacheCategorys, any load failure becomes a plain Exception with
        /// FormRelationsLoadError.
        /// </summary>
        private static List<SysSetFormRelation> ExtendJsCacheFormRelation(string culture_type, StringBuilder err_msg)
        {
            List<SysSetFormRelation> result = null;
            if (BasicInstance<SysSetFormRelationService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.FormRelationsLoadError());
            }
        }

        internal static void ClearFormRelationCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.FormRelationLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.FormRelationLists.Clear();
                }
            }
        }

        /// <summary>
        /// Same pattern for conditions, loaded through ConditionService; only a condition change
        /// clears it.
        /// </summary>
        internal static List<SysSetCondition> GetConditions(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ConditionLists.Count > 0)
                {
                    var notGroupMenus = new List<SysSetCondition>();
                    notGroupMenus.AddRange(cacheData.ConditionLists[0]);
                    return notGroupMenus;
                }
                else
                {
                    var item = ExtendJsCacheSetCondition(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.ConditionLists.Count < 1)
                        {
                            var notGroupMenus = new List<SysSetCondition>();
                            notGroupMenus.AddRange(item);
                            cacheData.ConditionLists.Add(notGroupMenus);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheSetCondition(culture_type, err_msg);
            }
        }

        private static List<SysSetCondition> ExtendJsCacheSetCondition(string culture_type, StringBuilder err_msg)
        {
            List<SysSetCondition> result = null;
            if (BasicInstance<ConditionService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.ConditionsLoadError());
            }
        }

        internal static void ClearConditionCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ConditionLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ConditionLists.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the functions of one package, grouped by PackageSubFunType and then by name,
        /// from the shared map. An unknown package_guid gives a fresh empty dictionary that is not
        /// stored, while a known one returns the cached inner dictionary itself.
        /// </summary>
        internal static Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> GetPackageFunctions(string culture_type, string package_guid, StringBuilder err_msg)
        {
            var cacheDic = GetPackageFunctionMap(culture_type, err_msg);
            if (cacheDic.ContainsKey(package_guid))
            {
                return cacheDic[package_guid];
            }
            return new Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>();
        }

        /// <summary>
        /// Builds or returns the map of every package's functions keyed by package guid. A hit
        /// returns the stored dictionary, not a copy.
        /// </summary>
        internal static Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>> GetPackageFunctionMap(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.PackageFunMaps.Count > 0)
                {
                    return cacheData.PackageFunMaps[0];
                }
                else
                {
                    var result = ExtendJsCachePackages(culture_type, err_msg);
                    lock (lockThis)
                    {
                        // If another thread stored a map while this one was loading, that map is
                        // kept and this thread returns its own freshly loaded one. Otherwise the
                        // list is replaced by a new one holding just this result, so at most one
                        // map is kept.
                        if (cacheData.PackageFunMaps.Count > 0)
                        {
                            return result;
                        }
                        else
                        {
                            cacheData.PackageFunMaps = new List<Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>>>();
                            cacheData.PackageFunMaps.Add(result);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ExtendJsCachePackages(culture_type, err_msg);
            }
        }

        private static Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>> ExtendJsCachePackages(string culture_type, StringBuilder err_msg)
        {
            Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>> result = null;
            if (BasicInstance<PackageFunService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.PackageFunsLoadError());
            }
        }

        /// <summary>
        /// RefreshModelCache has no branch that calls this, so package function changes show up
        /// only after this or ClearAllCache runs.
        /// </summary>
        internal static void ClearPackageFunctionCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.PackageFunMaps.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.PackageFunMaps.Clear();
                }
            }
        }

        /// <summary>
        /// Theme list with the same copy-on-read pattern, loaded through ThemeService.LoadThemes
        /// rather than AddRecord. A theme change also clears TextByKey.
        /// </summary>
        internal static List<SysSetTheme> GetThemes(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.SetThemeLists.Count > 0)
                {
                    var notGroupMenus = new List<SysSetTheme>();
                    notGroupMenus.AddRange(cacheData.SetThemeLists[0]);
                    return notGroupMenus;
                }
                else
                {
                    var item = ExtendJsCacheSetThemes(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.SetThemeLists.Count < 1)
                        {
                            var notGroupMenus = new List<SysSetTheme>();
                            notGroupMenus.AddRange(item);
                            cacheData.SetThemeLists.Add(notGroupMenus);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheSetThemes(culture_type, err_msg);
            }
        }

        private static List<SysSetTheme> ExtendJsCacheSetThemes(string culture_type, StringBuilder err_msg)
        {
            List<SysSetTheme> result = null;
            if (BasicInstance<ThemeService>.Instance.LoadThemes(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.ThemesLoadError());
            }
        }

        internal static void ClearThemeCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.SetThemeLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.SetThemeLists.Clear();
                }
            }
        }

        /// <summary>
        /// App package list with the same pattern, loaded through SysAppPackageService and cleared
        /// only on app package changes.
        /// </summary>
        internal static List<SysAppPackage> GetAppPackages(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.AppPackageLists.Count > 0)
                {
                    var notGroupMenus = new List<SysAppPackage>();
                    notGroupMenus.AddRange(cacheData.AppPackageLists[0]);
                    return notGroupMenus;
                }
                else
                {
                    var item = ExtendJsCachePackage(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.AppPackageLists.Count < 1)
                        {
                            var notGroupMenus = new List<SysAppPackage>();
                            notGroupMenus.AddRange(item);
                            cacheData.AppPackageLists.Add(notGroupMenus);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCachePackage(culture_type, err_msg);
            }
        }

        private static List<SysAppPackage> ExtendJsCachePackage(string culture_type, StringBuilder err_msg)
        {
            List<SysAppPackage> result = null;
            if (BasicInstance<SysAppPackageService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.AppPackagesLoadError());
            }
        }

        internal static void ClearAppPackageCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.AppPackageLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.AppPackageLists.Clear();
                }
            }
        }

        /// <summary>
        /// Always loads masters fresh with AppEnvironment.CultureTag, never reading or filling
        /// MasterLists. Error text collected in the local builder is discarded, and a failed load
        /// throws MastersLoadError.
        /// </summary>
        internal static List<SysMaster> GetMastersForCulture()
        {
            string culture_type = AppEnvironment.CultureTag;
            StringBuilder err_msg = new StringBuilder();
            return ExtendJsCacheSysMaster(culture_type, err_msg);
        }
        /// <summary>
        /// Setting list with the same copy-on-read pattern. It is cleared by setting changes but
        /// not by global changes, which clear Globals instead.
        /// </summary>
        internal static List<SysSetting> GetSettings(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.SettingLists.Count > 0)
                {
                    var settings = new List<SysSetting>();
                    settings.AddRange(cacheData.SettingLists[0]);
                    return settings;
                }
                else
                {
                    var item = ExtendJsCacheSysSetting(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.SettingLists.Count < 1)
                        {
                            var settings = new List<SysSetting>();
                            settings.AddRange(item);
                            cacheData.SettingLists.Add(settings);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheSysSetting(culture_type, err_msg);
            }
        }
        private static List<SysSetting> ExtendJsCacheSysSetting(string culture_type, StringBuilder err_msg)
        {
            List<SysSetting> result = null;
            if (BasicInstance<SysSettingService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.SettingsLoadError());
            }
        }

        internal static void ClearSettingsCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.SettingLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.SettingLists.Clear();
                }
            }
        }

        /// <summary>
        /// Master list with the same pattern. The slot is keyed only by project, so the
        /// culture_type of the first loading call decides the cached content for every later
        /// culture.
        /// </summary>
        internal static List<SysMaster> GetMasters(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.MasterLists.Count > 0)
                {
                    var masters = new List<SysMaster>();
                    masters.AddRange(cacheData.MasterLists[0]);
                    return masters;
                }
                else
                {
                    var item = ExtendJsCacheSysMaster(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.MasterLists.Count < 1)
                        {
                            var masters = new List<SysMaster>();
                            masters.AddRange(item);
                            cacheData.MasterLists.Add(masters);
                        }
                    }
                    return item;
                }
            }
            else
            {
                return ExtendJsCacheSysMaster(culture_type, err_msg);
            }
        }

        private static List<SysMaster> ExtendJsCacheSysMaster(string culture_type, StringBuilder err_msg)
        {
            List<SysMaster> result = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(culture_type, out result, ref err_msg))
            {
                return result;
            }
            else
            {
                throw new Exception(ResourceKeys.MastersLoadError());
            }
        }

        internal static void ClearMasterCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.MasterLists.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.MasterLists.Clear();
                }
            }
        }

        /// <summary>
        /// Always returns true, so any failure shows only through err_msg, which ResolveGlobalText
        /// may overwrite.
        /// </summary>
        internal static bool ResolveGlobalValue(string culture_type, SysSetting entity, SysGlobal glb, ref string set_js, ref string err_msg, StringBuilder sql_debug_msg)
        {
            set_js = ResolveGlobalText(culture_type, entity, glb, ref err_msg, sql_debug_msg);
            return true;
        }

        /// <summary>
        /// Returns the workflow script for one setting, cached in PairsByKey by entity.SerialNo
        /// together with the err_msg produced when it was built. A hit replaces err_msg with that
        /// stored text, so an error from the first build is reported again on every later call. glb
        /// is not part of the key.
        /// </summary>
        internal static string ResolveGlobalText(string culture_type, SysSetting entity, SysGlobal glb, ref string err_msg, StringBuilder sql_debug_msg)
        {
            string js = ResourceKeys.Empty();
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.PairsByKey.Count > 0 && cacheData.PairsByKey.ContainsKey(entity.SerialNo))
                {
                    var item = cacheData.PairsByKey[entity.SerialNo];
                    err_msg = item.Item2;
                    return item.Item1;
                }
                else
                {
                    // js starts as ResourceKeys.Empty and GenerateWorkflowScript fills it through
                    // ref. Whatever it holds afterwards is cached, even when err_msg reports a
                    // problem.
                    WorkflowSqlGenerator.GenerateWorkflowScript(culture_type, entity, glb, ref js, ref err_msg, sql_debug_msg);
                    lock (lockThis)
                    {
                        if (!cacheData.PairsByKey.ContainsKey(entity.SerialNo))
                        {
                            Tuple<string, string> item = new Tuple<string, string>(js, err_msg);
                            cacheData.PairsByKey.Add(entity.SerialNo, item);
                        }
                    }
                    return js;
                }
            }
            else
            {
                WorkflowSqlGenerator.GenerateWorkflowScript(culture_type, entity, glb, ref js, ref err_msg, sql_debug_msg);
                return js;
            }
        }

        /// <summary>
        /// Copies inner_var_dic into a new ConcurrentDictionary and stores it under guid. Returns
        /// false only when caching is off.
        /// </summary>
        internal static bool StoreStringDictionary(string guid, Dictionary<string, string> inner_var_dic)
        {
            ConcurrentDictionary<string, string> key_values = ToConcurrentDictionary(inner_var_dic);
            return StoreConcurrentDictionary(guid, key_values);
        }
        /// <summary>
        /// A null or empty input gives an empty map. TryAdd cannot fail here, because keys coming
        /// from one Dictionary are already distinct.
        /// </summary>
        internal static ConcurrentDictionary<string, string> ToConcurrentDictionary(Dictionary<string, string> inner_var_dic)
        {
            ConcurrentDictionary<string, String> key_values = new ConcurrentDictionary<string, string>();
            if (inner_var_dic != null && inner_var_dic.Count > 0)
            {
                foreach (string key in inner_var_dic.Keys)
                {
                    key_values.TryAdd(key, inner_var_dic[key]);
                }
            }
            return key_values;
        }
        /// <summary>
        /// Stores key_values under guid, replacing any map already there, so the last caller wins.
        /// The map is stored by reference, not copied, so later changes by the caller show up in
        /// the cache. Returns false only when there is no cache object.
        /// </summary>
        internal static bool StoreConcurrentDictionary(string guid, System.Collections.Concurrent.ConcurrentDictionary<string, string> key_values)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ConcurrentStringMaps.Count > 0 && cacheData.ConcurrentStringMaps.ContainsKey(guid))
                {
                    cacheData.ConcurrentStringMaps[guid] = key_values;
                }
                else
                {
                    cacheData.ConcurrentStringMaps.TryAdd(guid, key_values);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Drops every guid map for the project. It runs on global, setting, pick-list, table,
        /// column, script, function and process changes.
        /// </summary>
        internal static void ClearConcurrentDictCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ConcurrentStringMaps.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ConcurrentStringMaps.Clear();
                }
            }
        }

        /// <summary>
        /// Returns a new plain Dictionary copied from the stored map, or null when caching is off
        /// or guid is unknown, so callers must check for null. Changing the copy does not touch the
        /// cache.
        /// </summary>
        internal static Dictionary<string, string> GetStringDictionary(string guid)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ConcurrentStringMaps.Count > 0 && cacheData.ConcurrentStringMaps.ContainsKey(guid))
                {
                    var key_values = cacheData.ConcurrentStringMaps[guid];
                    var contexts = new Dictionary<string, string>();
                    foreach (string key in key_values.Keys)
                    {
                        contexts.Add(key, key_values[key]);
                    }
                    return contexts;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the generated page map for one combination of generation type, subtype, table,
        /// view and form. The key is GenVariableKey joined with those five values by
        /// ZmNameSpace.JoinNotNull; culture_type and loadGen are not part of it. A hit returns the
        /// stored dictionary itself.
        /// </summary>
        internal static Dictionary<string, string> GetGenCodeDictionary(string culture_type, GenUIType gen_type, string gen_sub_type, string table_name, string view_name, string form_name, LoadGenData loadGen, StringBuilder err_msg)
        {
            string data_key = ZmNameSpace.JoinNotNull(ResourceKeys.GenVariableKey(), new string[] { gen_type.ToString(), gen_sub_type, table_name, view_name, form_name });
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.StringMapsByKey.Count > 0 && cacheData.StringMapsByKey.ContainsKey(data_key))
                {
                    return cacheData.StringMapsByKey[data_key];
                }
                else
                {
                    // loadGen builds the map outside the lock. If another thread stores first, the
                    // second check discards this build, and this thread still returns its own map.
                    var key_values = loadGen.BuildPageMapFromMenu(culture_type, gen_type, gen_sub_type, table_name, view_name, form_name, err_msg);
                    lock (lockThis)
                    {
                        if (!cacheData.StringMapsByKey.ContainsKey(data_key))
                        {
                            cacheData.StringMapsByKey.Add(data_key, key_values);
                        }
                    }
                    return key_values;
                }
            }
            else
            {
                return loadGen.BuildPageMapFromMenu(culture_type, gen_type, gen_sub_type, table_name, view_name, form_name, err_msg);
            }
        }

        /// <summary>
        /// Runs at the end of every RefreshModelCache call, so any recorded change empties the
        /// generated page maps.
        /// </summary>
        internal static void ClearGenCodeCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.StringMapsByKey.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.StringMapsByKey.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the init-script map for the global settings held by set_variable, cached in
        /// NestedPairsByKey by that global entity's SerialNo. let, jsd and culture_type are not in
        /// the key, so the first build decides the result for all later calls with the same global
        /// entity.
        /// </summary>
        internal static Dictionary<string, string> GetSettingsMap(string culture_type, SystemDataCache set_variable, string let, string jsd, ref string err_msg, StringBuilder sql_debug_msg)
        {
            SysGlobal gentity = set_variable.GetGlobalSettings();
            Dictionary<string, string> key_values = new Dictionary<string, string>();
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.NestedPairsByKey.Count > 0 && cacheData.NestedPairsByKey.ContainsKey(gentity.SerialNo))
                {
                    var item = cacheData.NestedPairsByKey[gentity.SerialNo];
                    // The tuple here stores err_msg first and the map second, the reverse of the
                    // (script, error) order used by the other setting text stores.
                    err_msg = item.Item1;
                    // Returns the stored dictionary itself. Changes a caller makes to it are seen
                    // by every later caller until ClearSettingTextCaches runs or the whole project
                    // cache is replaced.
                    return item.Item2;
                }
                else
                {
                    // key_values starts empty and GenerateInitScripts fills it in place. The same
                    // instance is then both cached and returned.
                    InitScriptGenerator.GenerateInitScripts(culture_type, gentity, set_variable, let, jsd, key_values, ref err_msg, sql_debug_msg);
                    lock (lockThis)
                    {
                        if (!cacheData.NestedPairsByKey.ContainsKey(gentity.SerialNo))
                        {
                            Tuple<string, Dictionary<string, string>> item = new Tuple<string, Dictionary<string, string>>(err_msg, key_values);
                            cacheData.NestedPairsByKey.Add(gentity.SerialNo, item);
                        }
                    }
                    return key_values;
                }
            }
            else
            {
                InitScriptGenerator.GenerateInitScripts(culture_type, gentity, set_variable, let, jsd, key_values, ref err_msg, sql_debug_msg);
                return key_values;
            }
        }

        /// <summary>
        /// Returns the setting script built by SettingScriptBuilder.ValidateSetting, cached in
        /// PairsByName by entity.SerialNo together with its err_msg. A hit writes that stored text
        /// back into err_msg.
        /// </summary>
        internal static string GetPrimarySettingText(string culture_type, SysSetting entity, SystemDataCache data_cache, ref string err_msg, StringBuilder sql_debug_msg)
        {
            string js = ResourceKeys.Empty();
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.PairsByName.Count > 0 && cacheData.PairsByName.ContainsKey(entity.SerialNo))
                {
                    var item = cacheData.PairsByName[entity.SerialNo];
                    err_msg = item.Item2;
                    return item.Item1;
                }
                else
                {
                    SettingScriptBuilder.ValidateSetting(culture_type, entity, data_cache, ref js, ref err_msg, sql_debug_msg);
                    lock (lockThis)
                    {
                        if (!cacheData.PairsByName.ContainsKey(entity.SerialNo))
                        {
                            Tuple<string, string> item = new Tuple<string, string>(js, err_msg);
                            cacheData.PairsByName.Add(entity.SerialNo, item);
                        }
                    }
                    return js;
                }
            }
            else
            {
                SettingScriptBuilder.ValidateSetting(culture_type, entity, data_cache, ref js, ref err_msg, sql_debug_msg);
                return js;
            }
        }

        /// <summary>
        /// Same as GetPrimarySettingText, but built by BasicScriptBuilder.ValidateBasicSetting and
        /// cached in PairsByCode, also keyed by SerialNo, so one SerialNo can have an entry in each
        /// store.
        /// </summary>
        internal static string GetSecondarySettingText(string culture_type, SysSetting entity, SystemDataCache data_cache, ref string err_msg, StringBuilder sql_debug_msg)
        {
            string js = ResourceKeys.Empty();
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.PairsByCode.Count > 0 && cacheData.PairsByCode.ContainsKey(entity.SerialNo))
                {
                    var item = cacheData.PairsByCode[entity.SerialNo];
                    err_msg = item.Item2;
                    return item.Item1;
                }
                else
                {
                    BasicScriptBuilder.ValidateBasicSetting(culture_type, entity, data_cache, ref js, ref err_msg, sql_debug_msg);
                    lock (lockThis)
                    {
                        if (!cacheData.PairsByCode.ContainsKey(entity.SerialNo))
                        {
                            Tuple<string, string> item = new Tuple<string, string>(js, err_msg);
                            cacheData.PairsByCode.Add(entity.SerialNo, item);
                        }
                    }
                    return js;
                }
            }
            else
            {
                BasicScriptBuilder.ValidateBasicSetting(culture_type, entity, data_cache, ref js, ref err_msg, sql_debug_msg);
                return js;
            }
        }

        /// <summary>
        /// Reads TextByKey. Returns false and leaves value unchanged when caching is off or the key
        /// is absent; a stored null still counts as found.
        /// </summary>
        internal static bool TryGetCachedText(string key, ref string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.TextByKey.Count > 0 && cacheData.TextByKey.ContainsKey(key))
            {
                value = cacheData.TextByKey[key];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a text only when key is absent, so an existing value is never replaced. Returns
        /// true when the unlocked check found no key, even if another thread stored a value first
        /// and this one was dropped. Returns false when caching is off or the key already exists.
        /// </summary>
        internal static bool TrySetCachedText(string key, string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.TextByKey.Count == 0 || !cacheData.TextByKey.ContainsKey(key))
                {
                    lock (lockThis)
                    {
                        if (!cacheData.TextByKey.ContainsKey(key))
                        {
                            cacheData.TextByKey.Add(key, value);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// RefreshModelCache calls this only on theme changes.
        /// </summary>
        internal static void ClearCachedTextStore()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.TextByKey.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.TextByKey.Clear();
                }
            }
        }

        /// <summary>
        /// Same contract as TryGetCachedText, applied to the NameByKey store.
        /// </summary>
        internal static bool TryGetCachedLabel(string key, ref string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.NameByKey.Count > 0 && cacheData.NameByKey.ContainsKey(key))
            {
                value = cacheData.NameByKey[key];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same add-once behaviour as TrySetCachedText, for NameByKey. The store is cleared on
        /// global, setting, field and report changes.
        /// </summary>
        internal static bool TrySetCachedLabel(string key, string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.NameByKey.Count == 0 || !cacheData.NameByKey.ContainsKey(key))
                {
                    lock (lockThis)
                    {
                        if (!cacheData.NameByKey.ContainsKey(key))
                        {
                            cacheData.NameByKey.Add(key, value);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        internal static void ClearCachedLabelStore()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.NameByKey.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.NameByKey.Clear();
                }
            }
        }

        /// <summary>
        /// Same contract as TryGetCachedText, applied to the ValueByKey store.
        /// </summary>
        internal static bool TryGetCachedAlias(string key, ref string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ValueByKey.Count > 0 && cacheData.ValueByKey.ContainsKey(key))
            {
                value = cacheData.ValueByKey[key];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same add-once behaviour as TrySetCachedText, for ValueByKey. The store is cleared on
        /// global, setting, pick-list, form, table and process changes.
        /// </summary>
        internal static bool TrySetCachedAlias(string key, string value)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.ValueByKey.Count == 0 || !cacheData.ValueByKey.ContainsKey(key))
                {
                    lock (lockThis)
                    {
                        if (!cacheData.ValueByKey.ContainsKey(key))
                        {
                            cacheData.ValueByKey.Add(key, value);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        internal static void ClearCachedAliasStore()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.ValueByKey.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.ValueByKey.Clear();
                }
            }
        }

        /// <summary>
        /// The four maps are all keyed by SerialNo and are cleared together here. Each map's count
        /// is checked again inside the lock before it is cleared.
        /// </summary>
        internal static void ClearSettingTextCaches()
        {
            // Each map takes the lock separately, so a reader running between two steps may see
            // some stores already empty and others not.
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.PairsByKey.Count > 0)
                {
                    lock (lockThis)
                    {
                        if (cacheData.PairsByKey.Count > 0)
                        {
                            cacheData.PairsByKey.Clear();
                        }
                    }
                }
                if (cacheData.PairsByName.Count > 0)
                {
                    lock (lockThis)
                    {
                        if (cacheData.PairsByName.Count > 0)
                        {
                            cacheData.PairsByName.Clear();
                        }
                    }
                }
                if (cacheData.PairsByCode.Count > 0)
                {
                    lock (lockThis)
                    {
                        if (cacheData.PairsByCode.Count > 0)
                        {
                            cacheData.PairsByCode.Clear();
                        }
                    }
                }
                if (cacheData.NestedPairsByKey.Count > 0)
                {
                    lock (lockThis)
                    {
                        if (cacheData.NestedPairsByKey.Count > 0)
                        {
                            cacheData.NestedPairsByKey.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the single global settings record, stored as the only entry of Globals. A hit
        /// returns the shared SysGlobal object itself, so changes to it are seen by every caller.
        /// </summary>
        internal static SysGlobal GetGlobalSettings(string culture_type, StringBuilder err_msg)
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null)
            {
                if (cacheData.Globals.Count > 0)
                {
                    return cacheData.Globals[0];
                }
                else
                {
                    var result = ExtendJsCacheSysGlobalInfo(culture_type, err_msg);
                    lock (lockThis)
                    {
                        if (cacheData.Globals.Count < 1)
                        {
                            cacheData.Globals.Add(result);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ExtendJsCacheSysGlobalInfo(culture_type, err_msg);
            }
        }

        /// <summary>
        /// Only the first record from SysGlobalService is used. A false return or an empty list
        /// throws GlobalLoadError.
        /// </summary>
        private static SysGlobal ExtendJsCacheSysGlobalInfo(string culture_type, StringBuilder err_msg)
        {
            List<SysGlobal> entitys = null;
            if (BasicInstance<SysGlobalService>.Instance.AddRecord(culture_type, out entitys, ref err_msg) && entitys.Count > 0)
            {
                return entitys[0];
            }
            else
            {
                throw new Exception(ResourceKeys.GlobalLoadError());
            }
        }

        internal static void ClearGlobalSettingsCache()
        {
            var cacheData = FetchGlobalCacheData();
            if (cacheData != null && cacheData.Globals.Count > 0)
            {
                lock (lockThis)
                {
                    cacheData.Globals.Clear();
                }
            }
        }

        /// <summary>
        /// Resets the current project's cache by swapping in a new GlobalCacheData, which empties
        /// every store at once, including those RefreshModelCache never clears. It does nothing
        /// when caching is off, no project is current, or the project has no entry yet, and other
        /// projects keep their caches. Code that already fetched the old object keeps using it.
        /// </summary>
        public static void ClearAllCache()
        {
            if (!IsCacheData)
            {
                return;
            }
            if (AppEnvironment.CurProject != null && AppEnvironment.CurProject.ProjectId > 0)
            {
                int prj_id = AppEnvironment.CurProject.ProjectId;
                lock (lockThis)
                {
                    if (GlobalCacheDataDic.ContainsKey(prj_id))
                    {
                        GlobalCacheDataDic[prj_id] = new GlobalCacheData();
                    }
                }
            }
        }

        /// <summary>
        /// Finds or creates the cache object for the current project id. The existing-entry check
        /// runs before the lock and is repeated inside it, so two threads asking for a new project
        /// cannot both add it, which would make Dictionary.Add throw. A project id of 0 or below,
        /// no current project, or IsCacheData false all give null.
        /// </summary>
        private static GlobalCacheData FetchGlobalCacheData()
        {
            if (!IsCacheData)
            {
                return null;
            }
            if (AppEnvironment.CurProject != null && AppEnvironment.CurProject.ProjectId > 0)
            {
                int prj_id = AppEnvironment.CurProject.ProjectId;
                if (GlobalCacheDataDic.ContainsKey(prj_id))
                {
                    return GlobalCacheDataDic[prj_id];
                }
                else
                {
                    lock (lockThis)
                    {
                        if (!GlobalCacheDataDic.ContainsKey(prj_id))
                        {
                            GlobalCacheData cacheData = new GlobalCacheData();
                            GlobalCacheDataDic.Add(prj_id, cacheData);
                            return cacheData;
                        }
                        else
                        {
                            return GlobalCacheDataDic[prj_id];
                        }
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Insert, update and delete all run the same invalidation in RefreshModelCache, so the
        /// kind of change never alters which stores are cleared.
        /// </summary>
        internal static void RefreshCachesAfterInsert(string sno, string culture_type, BasicModelBase data)
        {
            RefreshModelCache(sno, culture_type, data);
        }

        internal static void RefreshCachesAfterUpdate(string sno, string culture_type, BasicModelBase data)
        {
            RefreshModelCache(sno, culture_type, data);
        }

        internal static void RefreshCachesAfterDelete(string sno, string culture_type, BasicModelBase data)
        {
            RefreshModelCache(sno, culture_type, data);
        }

        /// <summary>
        /// Adds each source entry to target as a new tuple with the same two items. A key already
        /// in target makes Dictionary.Add throw after the earlier keys have been added; existing
        /// entries are never replaced.
        /// </summary>
        internal static void CopyTupleDictionary(Dictionary<string, Tuple<string, bool>> target, Dictionary<string, Tuple<string, bool>> source)
        {
            foreach (string key in source.Keys)
            {
                target.Add(key, new Tuple<string, bool>(source[key].Item1, source[key].Item2));
            }
        }

        #region 缓存字段
        /// <summary>
        /// Holds one cache object per project id. FetchGlobalCacheData creates each entry on first
        /// use, and ClearAllCache replaces it.
        /// </summary>
        public static Dictionary<int, GlobalCacheData> GlobalCacheDataDic = new Dictionary<int, GlobalCacheData>();

        /// <summary>
        /// One lock shared by every store of every project. Loaders run outside it, so it is held
        /// only for the short store and clear steps.
        /// </summary>
        private static object lockThis = new object();

        /// <summary>
        /// 缓存状态
        /// </summary>
        public static bool IsCacheData = false;

        #endregion
    }
}
