/*
 * Builds the table, view, menu, setting and global sections of an exported document as nested
 * ZmHash and ZmHashList trees that WordUtil turns into headings, paragraphs and tables.
 * AddTableSections first builds a DbRecord map with LoadTableMap, then writes one detail block per
 * selected table through AddTableDetail. While doing so it collects the codes of root pick-list
 * nodes that columns refer to, and those codes decide which views AddViewSection documents, so the
 * table loop must finish before the view loop. The setting, menu and global sections build name
 * trees with AddNamedHash and pass them to AddLogoImage next to their summary paragraphs.
 * AddCategorySection hands each matching menu row to ExportMenuTarget through AddMenuRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using Core;
using Core2;
using DataAccess2;
using Services;
using Utilities;

namespace QuanoTec.Sys.Core;

public partial class LoadGenData {
	/// <summary>
	/// Merges three query results into one map keyed by each record's GetFullKey. A key already
	/// present is kept, so a record from the first query wins over one from the second, and the
	/// second wins over the third.
	/// </summary>
	private Dictionary<string, DbRecord> LoadTableMap(string sAppNO, DatabaseType dbType, StringBuilder sb) {
		var respTableDic = new Dictionary<string, DbRecord>();

		// Rows without a parent or child name are dropped. BuildFullNames has to run before
		// AddIfAbsent because the map key comes from the built names.
		foreach (DataRow row in SelectSql(ResourceKeys.avjk()).Rows) {
			var sdbTable = DbRecord.FromDataRow(row);
			if (!string.IsNullOrEmpty(sdbTable.GetParentName()) && !string.IsNullOrEmpty(sdbTable.GetChildName())) {
				sdbTable.BuildFullNames();
				sdbTable.AddIfAbsent(respTableDic);
			}
		}

		// This catalog is loaded once and then searched per row by FindRowByKey, which is a linear
		// scan, so the cost grows with rows times catalog size.
		var metaCatalogDt = SelectSql(ResourceKeys.avjl());
		foreach (DataRow row in SelectSql(ResourceKeys.avjm()).Rows) {
			var sdbTable = DbRecord.FromDataRow(row);
			if (!string.IsNullOrEmpty(sdbTable.GetParentName()) && !string.IsNullOrEmpty(sdbTable.GetChildName())) {
				sdbTable.BuildFullNames();
				// The key is checked before the child name is replaced. When a catalog row is
				// found, its values override the child and group names, the full names are
				// rebuilt, and TryAdd stores the record under the new key only if that key is not
				// already taken.
				if (!respTableDic.ContainsKey(sdbTable.GetFullKey())) {
					var metaRow = FindRowByKey(metaCatalogDt, sdbTable.GetTypeName());
					// Records whose type name has no catalog row are not added.
					if (metaRow != null) {
						sdbTable.SetChildName(DbUtil.GetRowStringValue(metaRow, ResourceKeys.ajsv()));
						sdbTable.SetGroupName(DbUtil.GetRowStringValue(metaRow, ResourceKeys.apls()));
						sdbTable.BuildFullNames();
						respTableDic.TryAdd(sdbTable.GetFullKey(), sdbTable);
					}
				}
			}

        }
        
        // The middle SQL fragment is chosen by database type: aiup for SqlServer and aiui for any
        // other type. Rows from this query are not checked for empty names before they are added.
        foreach (DataRow row in SelectSql(ResourceKeys.avjn() + (dbType == DatabaseType.SqlServer ? ResourceKeys.aiup() : ResourceKeys.aiui()) + ResourceKeys.avjo()).Rows) {
            var sdbTable = DbRecord.FromDataRow(row);
            sdbTable.BuildFullNames();
            sdbTable.AddIfAbsent(respTableDic);
        }
        
        return respTableDic;
    }

	/// <summary>
	/// Returns the first row whose aqmm column equals sTableName with an ordinal, case-sensitive
	/// comparison. It returns null when nothing matches or the table has no rows.
	/// </summary>
	private DataRow FindRowByKey(DataTable dataTable, string sTableName) {
        foreach (DataRow row in dataTable.Rows) {
            if (DbUtil.GetRowStringValue(row, ResourceKeys.aqmm()) == sTableName) {
                return row;
            }
        }
        return null;
    }

    private void AddTableSections(string sAppNO, SystemDataCache appSetData, ZmHashList hashList, int menuLayer, DocExportConfig exportConfig, bool bWithRefTable, bool bParseAllTable, List<string> sTableNames, StringBuilder sb) {
        // The meta map is always built for the primary database's type.
        var sdbMetaTableDic = LoadTableMap(sAppNO, Global.AppEnvironment.PRIMARY_DB.DbType, sb);

        var resHashList = new ZmHashList();
        // resHashList receives the per-table headings under the avjp catalog, and businessHashList
        // below receives the view headings under ames.
        WordUtil.AddCatalogAndChild(hashList, ResourceKeys.avjp(), menuLayer, resHashList);

        List<SysSetTable> sdbTables;
        BasicInstance<SetTableService>.Instance.AddRecord(sAppNO, out sdbTables, ref sb);

        var refTableNames = new List<string>();
        // With bParseAllTable every table is kept, except that the UserCreate range skips tables
        // whose SerialNo starts with 'S'. Without bParseAllTable only exact, case-sensitive
        // matches in sTableNames are kept.
        foreach (var sdbTable in sdbTables) {
            if (bParseAllTable){
                if (exportConfig.Rangelype == ExportRangeType.UserCreate && sdbTable.SerialNo.StartsWith('S')) {
                    continue;
                }
            } else {
                if (!sTableNames.Contains(sdbTable.Name)) {
                    continue;
                }
            }
            
            // Columns must be loaded here, before AddTableDetail reads ColumnList.
            BasicInstance<SetTableService>.Instance.LoadColumns(sAppNO, sdbTable, ref sb);
            // AddTableDetail adds the codes of referenced root pick-list nodes to refTableNames,
            // and the view loop below reads that list.
            AddTableDetail(sdbTable, resHashList, menuLayer, appSetData.GetContextInfo(), bWithRefTable, refTableNames, sdbMetaTableDic);
        }

        var businessHashList = new ZmHashList();
        WordUtil.AddCatalogAndChild(hashList, ResourceKeys.ames(), menuLayer, businessHashList);

        // Only root nodes get a view section. With bParseAllTable all of them are included;
        // otherwise only nodes referenced by a column of a documented table.
        foreach (var businessLogic in appSetData.GetContextInfo().nodes.Keys) {
            var businessTable = appSetData.GetContextInfo().nodes[businessLogic];
            if (businessTable.IsRoot) {
                if (bParseAllTable || refTableNames.Contains(businessTable.Code)) {
                    AddViewSection(sAppNO, businessTable, businessHashList, menuLayer, sb);
                }
            } 
        }
    }

    /// <summary>
    /// Writes a heading of Filter, the aiym separator and Sequence one level deeper. Under it goes
    /// a single paragraph listing every fetched row as physical name, separator and alias, joined
    /// by commas.
    /// </summary>
    private void AddViewSection(string sAppNO, PickListNode pickListNode, ZmHashList zmHashList, int menuLayer, StringBuilder sb) {
        var itemHashList = new ZmHashList();
        WordUtil.AddCatalogAndChild(zmHashList, pickListNode.Filter + ResourceKeys.aiym() + pickListNode.Sequence, menuLayer + 1, itemHashList);
        var columnNames = new List<string>();
        var dataTable = new DataTable();
        // The out parameter replaces the DataTable created above, which is therefore never read.
        BasicInstance<PickListConstService>.Instance.FetchRecord(sAppNO, pickListNode.IconName, out dataTable, ref sb);
        foreach (DataRow dataRow in dataTable.Rows) {
            var physicalColumnName = dataRow[ResourceKeys.avjq()].ToString();
            var alias = dataRow[ResourceKeys.aslm()].ToString();
            columnNames.Add(physicalColumnName + ResourceKeys.aiym() + alias);
        }
        WordUtil.AddParagraph(itemHashList, ResourceKeys.avjr()+string.Join(',', columnNames));
    }

    /// <summary>
    /// Writes a heading of alias, separator and physical name, two fixed paragraphs, and one table
    /// hash. That hash holds the type akeq, its row list under aker and its column definitions
    /// under akes.
    /// </summary>
    private static void AddTableDetail(SysSetTable sysSetTable, ZmHashList zmHashList, int menuLayer, PickListCache pickListCache, bool bWithRefTable, List<string> refTableNames, Dictionary<string, DbRecord> metaDic) {
        var tableZmHashList = new ZmHashList();
        WordUtil.AddCatalogAndChild(zmHashList, sysSetTable.Alias + ResourceKeys.aiym() + sysSetTable.PhysicalTableName, menuLayer + 1, tableZmHashList);
            
        WordUtil.AddParagraph(tableZmHashList, ResourceKeys.avjs());
        WordUtil.AddParagraph(tableZmHashList, ResourceKeys.ahpr());

        var tableHash = new ZmHash();
        tableHash.Add(ResourceKeys.ahqd(), ResourceKeys.akeq());
        var columnZmHashList = new ZmHashList();
        tableHash.Add(ResourceKeys.aker(), columnZmHashList);
        
        var fieldTableZmHash = new ZmHashList();
        tableHash.Add(ResourceKeys.akes(), fieldTableZmHash);
            
        // Each cell added in the loop is bound to one of these six definitions. A new column
        // therefore needs both a definition here and an AddCell call below.
        var columnNoZmHash = WordUtil.AddCol(fieldTableZmHash, ResourceKeys.aiiz(), ResourceKeys.avjt());
        var physicalColumnNameZmHash = WordUtil.AddCol(fieldTableZmHash, ResourceKeys.ajdy(), ResourceKeys.aliq());
        var columnAliasZmHash = WordUtil.AddCol(fieldTableZmHash, ResourceKeys.ajwu(), ResourceKeys.ajyh());
        var dotnetTypeZmHash =WordUtil.AddCol(fieldTableZmHash, ResourceKeys.ahqd(), ResourceKeys.aitn());
        var dbTypeZmHash = WordUtil.AddCol(fieldTableZmHash, ResourceKeys.avju(), ResourceKeys.aljo());
        var remarkZmHash = WordUtil.AddCol(fieldTableZmHash, ResourceKeys.asqy(), ResourceKeys.avjv());

        // Only documented columns consume a number, so numbers stay contiguous. For example, if
        // the second of three columns is Virtual, the third column is numbered 2.
        var iColumnNo = 1;
        foreach (var sysSetColumn in sysSetTable.ColumnList) {
            // These kinds have no stored column of their own, so they get no row and do not
            // advance the counter.
            if (sysSetColumn.PropType == EntityPropType.Virtual 
                || sysSetColumn.PropType == EntityPropType.VirtualObject
                || sysSetColumn.PropType == EntityPropType.Collection
                || sysSetColumn.PropType == EntityPropType.Inherit
               ) {
                
                continue;
            }

            var fieldZmHash = new ZmHash();
            WordUtil.AddCell(fieldZmHash, columnNoZmHash, iColumnNo.ToString() ?? ResourceKeys.ahpr());
            WordUtil.AddCell(fieldZmHash, physicalColumnNameZmHash, sysSetColumn.PhysicalColumnName);
            WordUtil.AddCell(fieldZmHash, columnAliasZmHash, sysSetColumn.Alias);
            WordUtil.AddCell(fieldZmHash, dotnetTypeZmHash, sysSetColumn.GetSqlTypeDefinition());
            // A SupportNullCode above zero writes alqz; zero or a negative value writes alra.
            WordUtil.AddCell(fieldZmHash, dbTypeZmHash, sysSetColumn.SupportNullCode > 0 ? ResourceKeys.alqz() : ResourceKeys.alra());
                
            // The prefixes below are stacked in front of the remark. With KeyType 1 and a range of
            // 1 to 99, the text becomes avjw, "1", aixa, "99", aixb and then the remark. KeyType
            // values other than 1, 2 and 3 add no prefix.
            var sRemark = string.IsNullOrEmpty(sysSetColumn.Remark)?ResourceKeys.ahpr():sysSetColumn.Remark;
            if (sysSetColumn.KeyType == 1) {
                sRemark = ResourceKeys.avjw()  +  sysSetColumn.MinValue   +  ResourceKeys.aixa()   +  sysSetColumn.MaxValue   +  ResourceKeys.aixb()+sRemark;
            } else if(sysSetColumn.KeyType   ==  2) {
                sRemark = ResourceKeys.amfh()+sRemark;
            } else if(sysSetColumn.KeyType   ==  3) {
                sRemark = ResourceKeys.aljg()+sRemark;
            }

            // Reference-like columns are described from the pick-list cache; every other column is
            // described from the metaDic map.
            if (sysSetColumn.PropType == EntityPropType.NameValues || sysSetColumn.PropType == EntityPropType.RefNameValues || sysSetColumn.PropType == EntityPropType.Reference ) {
                var refTableName = sysSetColumn.RefSno;
                if (!string.IsNullOrEmpty(refTableName)) {
                    // An empty RefSno or a node that is not in the cache leaves the remark
                    // unchanged.
                    var refTable = pickListCache.FindNode(refTableName);
                    if (refTable != null) {
                        if (refTable.IsRoot) {
                            // The code is recorded once, whatever bWithRefTable is, so
                            // AddViewSection can later include this node.
                            if (!refTableNames.Contains(refTable.Code))
                            {
                                refTableNames.Add(refTable.Code);
                            }
                            if (bWithRefTable)
                            {
                        // bWithRefTable only picks the leading text, avjx or avjy; both forms
                        // carry the node's Filter and Sequence.
                        sRemark = ResourceKeys.avjx()   +   refTable.Filter   +    ResourceKeys.aiym() +  refTable.Sequence  +     ResourceKeys.aiym()+sRemark;
                            }
                            else {
                      sRemark = ResourceKeys.avjy()    +     refTable.Filter    +   ResourceKeys.aiym()  +  refTable.Sequence    +   ResourceKeys.aiym()+sRemark;
                            }  
                        }
                        else
                        {
                            // Non-root nodes are described by their DisplayField and Remark, both
                            // passed through CaseConverter.NormalizeWithUnderscore.
                            if (bWithRefTable)
                            {
                            sRemark = ResourceKeys.avjz()+CaseConverter.NormalizeWithUnderscore(refTable.DisplayField)+ResourceKeys.avka()+CaseConverter.NormalizeWithUnderscore(refTable.Remark)+ResourceKeys.aiym()+sRemark;   
                            } else {
                        sRemark = ResourceKeys.avkb()    +   CaseConverter.NormalizeWithUnderscore(refTable.DisplayField)  +     ResourceKeys.aiym()+CaseConverter.NormalizeWithUnderscore(refTable.Remark)+    ResourceKeys.aiym()+sRemark;     
                            }
                        }
                    }
                }
                
            } else {
                // The key is the table Name, the aige separator and the column Name. It must equal
                // a GetFullKey from LoadTableMap to match; a column without a matching entry keeps
                // its remark.
                var metaKey = sysSetTable.Name+ ResourceKeys.aige() + sysSetColumn.Name;
                if (metaDic.ContainsKey(metaKey))
                {
                    var metaObj = metaDic[metaKey];
                    if (bWithRefTable) {
                        sRemark = ResourceKeys.avjz() + CaseConverter.NormalizeWithUnderscore(metaObj.GetChildCode()) + ResourceKeys.avka() + CaseConverter.NormalizeWithUnderscore(metaObj.GetChildName()) +ResourceKeys.aiym()+sRemark;
                    }
                    else {
                        sRemark = ResourceKeys.avkb() + CaseConverter.NormalizeWithUnderscore(metaObj.GetChildCode()) + ResourceKeys.aiym() + CaseConverter.NormalizeWithUnderscore(metaObj.GetChildName()) + ResourceKeys.aiym()+sRemark;
                    }  
                }
            }

            WordUtil.AddCell(fieldZmHash, remarkZmHash, sRemark);
            // Rows are added to columnZmHashList, which tableHash already holds under aker. The
            // finished hash is appended to the heading's list after the loop.
            columnZmHashList.Add(fieldZmHash);

            iColumnNo++;
        }

        tableZmHashList.Add(tableHash);
    }

    /// <summary>
    /// Adds a catalog heading for the category, then fills that heading's aken child list through
    /// AddMenuRows one level deeper.
    /// </summary>
    private void AddCategorySection(string sAppNO, Dictionary<string, Dictionary<string, string>> dictionary, DataTable menuTable, SysCategory sysCategory, SysSetting sysSetting, SystemDataCache appSetData, ZmHashList hashList, int menuLayer, DocExportConfig exportConfig, StringBuilder sb) {
        var zmHash = WordUtil.AddCatalog(hashList, sysCategory.Alias, menuLayer);
        var zmHashList = zmHash.GetHashListValue(ResourceKeys.aken());

        AddMenuRows(sAppNO, dictionary, menuTable, appSetData, sysSetting, sysCategory, zmHashList, menuLayer + 1, exportConfig, sb);
    }

    /// <summary>
    /// Builds a name tree of module code, each child module of rootMenu, and each menu under it.
    /// Form menus also get two leaves, named by the menu name plus the ambm suffix and the alxr
    /// suffix.
    /// </summary>
    private void AddMenuSection(SysSetting sysSetting, SystemDataCache appSetData, SysMenu rootMenu, ZmHashList zmHashList, DataTable menuTable, Dictionary<string, List<string>> dictionary, DocExportConfig exportConfig) {
        if (!string.IsNullOrEmpty(sysSetting.Remark))
        {
            WordUtil.AddParagraph(zmHashList, ResourceKeys.avkc() + sysSetting.Remark);
        }
                
        var categoryHash = new ZmHash();
        var categoryList = new ZmHashList();
        // The root is named after the global ModuleCode, not the setting itself.
        AddNamedHash(categoryHash, appSetData.GetGlobalSettings().ModuleCode, categoryList);

        var moduleNames = new List<string>();
        foreach (var module in rootMenu.GetChildren())
        {
            moduleNames.Add(module.Name);
            
            var moduleHash = new ZmHash();
            var moduleList = new ZmHashList();
            AddNamedHash(moduleHash, module.Name, moduleList);
            categoryList.Add(moduleHash);

            foreach (var menu in module.GetChildren())
            {
                var menuName = menu.Name;
                var menuHash = new ZmHash();
                var menuList = new ZmHashList();
                AddNamedHash(menuHash, menuName, menuList);
                moduleList.Add(menuHash);

                if (menu.TargetType == MenuTargetType.Form)
                {
                    var appoint = new List<string>();
                    var colName = menuName + ResourceKeys.ambm();
                    appoint.Add(colName);
                    var btnAppoint = menuName + ResourceKeys.alxr();
                    appoint.Add(btnAppoint);
                    foreach (var s in appoint)
                    {
                        var menuDetailHash = new ZmHash();
                        AddNamedHash(menuDetailHash, s, null);
                        menuList.Add(menuDetailHash);
                    }
                    
                }
            }
        }

        // Module names are joined with a full-width comma. This paragraph is placed before the
        // tree that AddLogoImage adds.
        WordUtil.AddParagraph(zmHashList, ResourceKeys.avkd() + string.Join('，', moduleNames));

        AddLogoImage(categoryHash, zmHashList);
    }

    private void AddSettingSection(SysSetting sysSetting, SystemDataCache appSetData, ZmHashList zmHashList, DataTable menuTable, Dictionary<string, List<string>> dictionary, DocExportConfig exportConfig) {
        WordUtil.AddParagraph(zmHashList, ResourceKeys.avke() + sysSetting.Title);
        if (!string.IsNullOrEmpty(sysSetting.Remark)) {
            WordUtil.AddParagraph(zmHashList, ResourceKeys.avkc() + sysSetting.Remark);
        }

        // DevSolution exports get only the title and remark paragraphs; the tree, the category
        // list and the image are skipped.
        if (exportConfig.ExportType != DocExportType.DevSolution) {
            var settingHash = new ZmHash();
            var catalogList = new ZmHashList();
            AddNamedHash(settingHash, sysSetting.Title, catalogList);
            var catalogNames = new List<string>();
            foreach (var sysCategory in appSetData.CategoryList) {
                // Categories are matched by AppNO against the setting's SerialNo. Menu rows below
                // must match both the setting's SerialNo and the category's SerialNo.
                if (sysCategory.AppNO != sysSetting.SerialNo) {
                    continue;
                }

                catalogNames.Add(sysCategory.Alias);
                var categoryHash = new ZmHash();
                var categoryList = new ZmHashList();
                AddNamedHash(categoryHash, sysCategory.Alias, categoryList);
                catalogList.Add(categoryHash);

                foreach (DataRow dataRow in menuTable.Rows) {
                    var appNo = DbUtil.GetRowStringValue(dataRow, ResourceKeys.asij());
                    var sysCatalogNo = DbUtil.GetRowStringValue(dataRow, ResourceKeys.aqar());
                    if (appNo != sysSetting.SerialNo || sysCatalogNo != sysCategory.SerialNo) {
                        continue;
                    }

                    var menuName = DbUtil.GetRowStringValue(dataRow, ResourceKeys.apls());
                    var targetType = DbUtil.GetRowStringValue(dataRow, ResourceKeys.asii());
                    var menuHash = new ZmHash();
                    var menuList = new ZmHashList();
                    AddNamedHash(menuHash, menuName, menuList);
                    categoryList.Add(menuHash);

                    // Rows whose target type equals aluc get no leaves. Other rows take leaf names
                    // from dictionary by caption, and get none when the caption is not a key.
                    if (targetType != ResourceKeys.aluc()) {
                        var caption = DbUtil.GetRowStringValue(dataRow, ResourceKeys.akhd());
                        var appoint = new List<string>();
                        if (dictionary.ContainsKey(caption)) {
                            appoint  =  dictionary[caption];
                        }

                        foreach (var s in appoint) {
                            var catalogHash = new ZmHash();
                            AddNamedHash(catalogHash, s, null);
                            menuList.Add(catalogHash);
                        }
                    }
                    
                }   
            }
            // Category aliases are joined with a full-width comma, in the order of
            // appSetData.CategoryList.
            WordUtil.AddParagraph(zmHashList, ResourceKeys.avkf() + string.Join('，', catalogNames));

            AddLogoImage(settingHash, zmHashList);
        }
    }

    /// <summary>
    /// Writes the header paragraphs, then, depending on ExportType, either stops or goes on to a
    /// list of setting titles and possibly a tree image.
    /// </summary>
    private void AddGlobalSection(SysGlobal global, SystemDataCache appSetData, ZmHashList zmHashList, DocExportConfig exportConfig) {
        WordUtil.AddParagraph(zmHashList, ResourceKeys.avke() + global.ModuleCode);

        // Company code, product code and name are joined by ZmNameSpace.JoinNotEmpty with the aige
        // separator.
        WordUtil.AddParagraph(zmHashList, ResourceKeys.avkg() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { global.CompanyCode, global.ProductCode, global.Name }));

        if (!string.IsNullOrEmpty(global.Remark)) {
            WordUtil.AddParagraph(zmHashList, ResourceKeys.avkc() + global.Remark);
        }

        // SoftEnvironment and SourceDoc exports end after the header paragraphs. System exports
        // end below, before the setting list is written.
        if (exportConfig.ExportType == DocExportType.SoftEnvironment || exportConfig.ExportType == DocExportType.SourceDoc) {
            return;
        }

        var names = new List<string>();
        foreach (var sysSetting in appSetData.SettingList) {
            names.Add(sysSetting.Title);
        }

        if (exportConfig.ExportType == DocExportType.System) {
            return;
        }

        WordUtil.AddParagraph(zmHashList, ResourceKeys.avkh() + string.Join('，', names));
        // With zero or one setting the list paragraph is still written, but no tree image is
        // added.
        if (names.Count <= 1) {
            return;
        }

        var settingHash = new ZmHash();
        var settingList = new ZmHashList();
        // The tree has two levels: the module code as root and one childless leaf per setting
        // title.
        AddNamedHash(settingHash, global.ModuleCode, settingList);
        foreach (var name in names) {
            var catalogHash = new ZmHash();
            AddNamedHash(catalogHash, name, null);
            settingList.Add(catalogHash);
        }

        AddLogoImage(settingHash, zmHashList);
    }

    /// <summary>
    /// Sets the alls entry to the name. The aken child list is attached only when it is not null,
    /// so leaf nodes carry no child entry.
    /// </summary>
    private static void AddNamedHash(ZmHash zmHash, string s, ZmHashList zmHashList) {
        zmHash.Add(ResourceKeys.alls(), s);
        if (zmHashList != null) {
            zmHash.Add(ResourceKeys.aken(), zmHashList);
        }
    }

    /// <summary>
    /// Sends each menu row that belongs to the given setting and category, and whose asik value is
    /// not aizx, to ExportMenuTarget in table order.
    /// </summary>
    internal void AddMenuRows(string sAppNO, Dictionary<string, Dictionary<string, string>> dictionary, DataTable menuTable, SystemDataCache appSetData, SysSetting sysSetting, SysCategory sysCategory, ZmHashList zmHashList, int menuLayer, DocExportConfig exportConfig, StringBuilder sb) {
        foreach (DataRow dataRow in menuTable.Rows) {
            // Enum.Parse runs before the row filter and ignores case. It throws on a value that
            // names no MenuTargetType, so every row, matching or not, must hold a valid name.
            var dicType = (MenuTargetType) Enum.Parse(typeof(MenuTargetType), dataRow[ResourceKeys.asii()].ToString(), true);
            var appNo = dataRow[ResourceKeys.apvp()].ToString();
            var sysCatalogNo = dataRow[ResourceKeys.apvq()].ToString();
            // Rows are matched by the setting's and category's Name here, unlike
            // AddSettingSection, which compares SerialNo values.
            if (appNo != sysSetting.Name || sysCatalogNo != sysCategory.Name) {
                continue;
            }

            var fileName = dataRow[ResourceKeys.akhd()].ToString();
            var dir = dataRow[ResourceKeys.asik()].ToString();
            // A row whose asik value equals aizx is skipped before any export work.
            if (dir   ==   ResourceKeys.aizx()) {
                continue;
            }
            ExportMenuTarget(sAppNO, dictionary, dicType, fileName, false, appSetData, zmHashList, menuLayer, exportConfig, sb);
        }
    }
}
