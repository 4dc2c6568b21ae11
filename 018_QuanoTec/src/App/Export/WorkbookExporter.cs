/*
 * Builds a multi-sheet workbook that describes the model held in DocDataContent.Current: tables
 * with their columns, dynamic and static picklists, main/sub relations, app templates and reports.
 * Each sheet is a ZmHash with an empty format hash, a sheet name and a ZmHashList of rows. The
 * first row maps each column key to its header caption, and data rows reuse the same keys. Both
 * entry points first run PreparePicklists, which rewrites picklist names and aliases and filters
 * StaticDicList in the shared model. The sheet builders then append to one list in call order, and
 * SaveToExcel writes that list to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util;
using Core2;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
namespace App.Export
{ 
	internal  class WorkbookExporter 
	{ 
		/// <summary>
		/// When true, AddTableSheets skips the per-table column sheets and AddPicklistSheets skips
		/// the per-picklist dictionary sheets, so only the summary sheets remain.
		/// </summary>
		private  bool summaryOnly;
		/// <summary>
		/// Appends sheets in this order: form tables, tables of dynamic picklists that are not form
		/// tables, picklist sheets, then physical tables, and writes the result to filePath.
		/// </summary>
		internal  void ExportWorkbook(string filePath)
		{
			ZmHashList sheets = new ZmHashList();
			Dictionary<string, SysSetTable> physicalTables = new Dictionary<string, SysSetTable>();
			Dictionary<string, SysSetTable> formTables = DocDataContent.Current.formTable;
			Dictionary<string, SysSetTable> picklistTables = new Dictionary<string, SysSetTable>();
			// Must run before the sheet builders, because it fills picklistTables and sets the
			// names, aliases and filtered StaticDicList that the later sheets read.
			PreparePicklists(picklistTables);
			AddTableSheets(sheets, true, false, formTables);
			AddTableSheets(sheets, false, false, picklistTables);
			AddPicklistSheets(sheets);
			// AddTableSheets returns without adding a sheet when the dictionary it gets is empty.
			AddTableSheets(sheets, false, true, physicalTables);
			SaveToExcel(sheets, filePath);
		}
		/// <summary>
		/// Appends form table sheets, picklist sheets, the main/sub relation sheet, the app
		/// template sheet and the report sheets, then writes them to filePath.
		/// </summary>
		internal  void ExportFormWorkbook(string filePath)
		{
			ZmHashList sheets = new ZmHashList();
			Dictionary<string, SysSetTable> formTables = DocDataContent.Current.formTable;
			Dictionary<string, SysSetTable> picklistTables = new Dictionary<string, SysSetTable>();
			PreparePicklists(picklistTables);
			AddTableSheets(sheets, true, false, formTables);
			AddPicklistSheets(sheets);
			AddMainSubRelationSheet(sheets);
			AddAppTemplateSheet(sheets);
			AddReportSheets(sheets);
			SaveToExcel(sheets, filePath);
		}

		/// <summary>
		/// Adds one sheet that lists each app template key with its value; adds nothing when there
		/// are no templates.
		/// </summary>
		private  void AddAppTemplateSheet(ZmHashList sheets)
		{
			if (DocDataContent.Current.appTemplates.Count == 0)
			{
				return;
			}
			ZmHash sheet = new ZmHash();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.apls(), ResourceKeys.awpj());
			header.Add(ResourceKeys.ajsv(), ResourceKeys.ajyh());
			rows.Add(header);
			foreach (string key in DocDataContent.Current.appTemplates.Keys)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.apls(), key);
				row.Add(ResourceKeys.ajsv(), DocDataContent.Current.appTemplates[key]);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmf());
			sheet.Add(ResourceKeys.ajer(), rows);
			sheets.Add(sheet);
		}
		/// <summary>
		/// Adds one sheet with a row per main/sub relation, giving the aliases of the main table,
		/// main column, sub table and sub column; adds nothing when the list is empty.
		/// </summary>
		private  void AddMainSubRelationSheet(ZmHashList sheets)
		{
			if (DocDataContent.Current.FormMainSubRelationList.Count == 0)
			{
				return;
			}
			ZmHash sheet = new ZmHash();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.badq(), ResourceKeys.awny());
			header.Add(ResourceKeys.aqli(), ResourceKeys.awnz());
			header.Add(ResourceKeys.badr(), ResourceKeys.awoa());
			header.Add(ResourceKeys.bads(), ResourceKeys.awob());
			rows.Add(header);
			foreach (MainSubRelation relation in DocDataContent.Current.FormMainSubRelationList)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.badq(), relation.MainTable.Alias);
				row.Add(ResourceKeys.aqli(), relation.MainCol.Alias);
				row.Add(ResourceKeys.badr(), relation.SubTable.Alias);
				row.Add(ResourceKeys.bads(), relation.SubCol.Alias);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmh());
			sheet.Add(ResourceKeys.ajer(), rows);
			sheets.Add(sheet);
		}
    /// <summary>
    /// Deletes any existing file first, so ExcelUtil always writes a new file rather than working
    /// on an old one.
    /// </summary>
    private  void SaveToExcel(ZmHashList sheets, string filePath)
		{
			if (File.Exists(filePath)) 
    { 
    File.Delete(filePath); 
    } 
		ExcelUtil.ExportMutiSheetToExcelFile(sheets, filePath);
		}
    /// <summary>
    /// Returns name unchanged when index is 0 or negative. Indexes 1 to 3 each append their own
    /// fixed resource suffix, and higher indexes append the number itself, so index 4 gives name +
    /// "4".
    /// </summary>
    private  string AppendSheetSuffix(string name, int index)
		{
			string result = name;
			if (index > 0)
			{
				if (index == 1)
				{
					result += ResourceKeys.badt();
				} else if (index == 2) {
					result += ResourceKeys.apzy();
				} else if (index == 3) {
					result += ResourceKeys.badu();
				} else {
					result += index.ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Makes picklist names and aliases complete in the shared model and collects the tables of
		/// dynamic picklists. Dictionary.Add throws if two collected tables share a PhysicalName.
		/// </summary>
		private  void PreparePicklists(Dictionary<string, SysSetTable> picklistTables)
		{
			foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
			{
				DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
				// A picklist table that is already a form table is left out here, because it gets
				// its sheet as a form table.
				if (!DocDataContent.Current.containFormTable(picklist.tablename))
				{
					picklistTables.Add(picklist.table.PhysicalName, picklist.table);
				}
				if (string.IsNullOrEmpty(picklist.name))
				{
					// A missing name is derived from the table's physical name. The name passes
					// through PinyinConverter.ToInitials, UnderScoreToCamelCase and FirstLower,
					// then NextPlName.
					string name = DocDataContent.Current.NextPlName(StringUtil.FirstLower(StringUtil.UnderScoreToCamelCase(PinyinConverter.ToInitials(picklist.table.PhysicalName))));
					picklist.name=(name);
				}
				// Reconciles the two aliases. If only the table has one, the picklist takes it. If
				// only the picklist has one, the table takes it. If neither has one, both get the
				// picklist name. If both are set, each keeps its own.
				if (string.IsNullOrEmpty(picklist.alias) && !string.IsNullOrEmpty(picklist.table.Alias))
				{
					picklist.alias=(picklist.table.Alias);
				} else if (string.IsNullOrEmpty(picklist.table.Alias) && !string.IsNullOrEmpty(picklist.alias)) {
					picklist.table.Alias=(picklist.alias);
				} else if (string.IsNullOrEmpty(picklist.table.Alias) && string.IsNullOrEmpty(picklist.alias)) {
					picklist.table.Alias=(picklist.alias=(picklist.name));
				}
				// Every alias passes through NextPlAlias even when it was already set, then is
				// pushed to the referring columns so that they match.
				picklist.alias=(DocDataContent.Current.NextPlAlias(picklist.alias));
				picklist.PropagateAliasToRefColumns();
			}
			Dictionary<string, StaticPicklist> staticPicklists = DocDataContent.Current.StaticDicList;
			foreach (string key in DocDataContent.Current.StaticDicList.Keys)
			{
				StaticPicklist staticPicklist = staticPicklists[key];
				if (string.IsNullOrEmpty(staticPicklist.name))
				{
					// A missing static picklist name comes from its first referring column's name,
					// with the first letter made lower case and then passed through NextPlName.
					string name = DocDataContent.Current.NextPlName(StringUtil.FirstLower(staticPicklist.refColList[0].Name));
					staticPicklist.name=(name);
				}
				staticPicklist.FillMissingRefColumnAliases();
				if (string.IsNullOrEmpty(staticPicklist.alias))
				{
					staticPicklist.alias=(staticPicklist.name);
				}
				staticPicklist.alias=(DocDataContent.Current.NextPlAlias(staticPicklist.alias));
				staticPicklist.PropagateAliasToRefColumns();
			}
			// Static picklists whose alias equals one of five fixed keys or starts with one of two
			// prefixes get alias awol() pushed to their referring columns. They are dropped from
			// StaticDicList, so no picklist sheet is written for them.
			Dictionary<string, StaticPicklist> kept = new Dictionary<string, StaticPicklist>();
			foreach (string key in staticPicklists.Keys)
			{
				StaticPicklist staticPicklist = staticPicklists[key];
				if (staticPicklist.alias == ResourceKeys.badv() || staticPicklist.alias == ResourceKeys.badw() || staticPicklist.alias == ResourceKeys.badx() || staticPicklist.alias == ResourceKeys.bady() || staticPicklist.alias == ResourceKeys.badz() || staticPicklist.alias.StartsWith(ResourceKeys.baea()) || staticPicklist.alias.StartsWith(ResourceKeys.baeb()))
				{
					staticPicklist.alias=(ResourceKeys.awol());
					staticPicklist.PropagateAliasToRefColumns();
				} else {
					kept.Add(key, staticPicklist);
				}
			}
			// Replaces the shared StaticDicList, so every later reader sees only the kept entries.
			DocDataContent.Current.StaticDicList=(kept);
		}
		/// <summary>
		/// Adds one field sheet per report inside the loop and the report summary sheet only after
		/// the loop, so the field sheets come before the summary in the list.
		/// </summary>
		private  void AddReportSheets(ZmHashList sheets)
		{
			if (DocDataContent.Current.DocReportDataDic.Count == 0)
			{
				return;
			}
			ZmHash sheet = new ZmHash();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.apls(), ResourceKeys.awpj());
			header.Add(ResourceKeys.ajsv(), ResourceKeys.ajyh());
			header.Add(ResourceKeys.aqnh(), ResourceKeys.amax());
			header.Add(ResourceKeys.baec(), ResourceKeys.awpq());
			header.Add(ResourceKeys.ahwr(), ResourceKeys.awpm());
			header.Add(ResourceKeys.asqy(), ResourceKeys.avjv());
			rows.Add(header);
			foreach (string key in DocDataContent.Current.DocReportDataDic.Keys)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.apls(), key);
				DocReportData report = DocDataContent.Current.DocReportDataDic[key];
				row.Add(ResourceKeys.ajsv(), report.name);
				row.Add(ResourceKeys.aqnh(), report.sql);
				row.Add(ResourceKeys.baec(), report.menuText);
				row.Add(ResourceKeys.ahwr(), report.package);
				row.Add(ResourceKeys.asqy(), report.remark);
				rows.Add(row);
				ZmHash fieldSheet = new ZmHash();
				FillReportFieldSheet(report, fieldSheet);
				sheets.Add(fieldSheet);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmg());
			sheet.Add(ResourceKeys.ajer(), rows);
			sheets.Add(sheet);
		}
		/// <summary>
		/// Adds a summary sheet for the given tables and, unless summaryOnly is set, one column
		/// sheet per table. Callers set at most one of isForm and isPhysical; if both were true,
		/// the sheet would take the form label.
		/// </summary>
		private  void AddTableSheets(ZmHashList sheets, bool isForm, bool isPhysical, Dictionary<string, SysSetTable> tables)
		{
			if (tables.Count < 1)
			{
				return;
			}
			string kind = isForm ? ResourceKeys.alqt() : isPhysical ? ResourceKeys.awpy() : ResourceKeys.alkn();
			
			ZmHash sheet = new ZmHash();
			// The summary sheet is added before the loop, so it comes ahead of the column sheets
			// in the list. Its rows are filled in afterwards through the shared rows reference.
			sheets.Add(sheet);

			ZmHashList rows = new ZmHashList();
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.baed() + kind);
			sheet.Add(ResourceKeys.ajer(), rows);

			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.apls(), ResourceKeys.awpj());
			// The header and each row must add the same keys under the same conditions, or the
			// columns will not line up. Physical tables show the physical name; the others show
			// name, entity type text and view name.
			if (isPhysical)
			{
				header.Add(ResourceKeys.baee(), ResourceKeys.awpz());
			} else {
				header.Add(ResourceKeys.ajsv(), ResourceKeys.ajyh());
				header.Add(ResourceKeys.baef(), ResourceKeys.awqm());
				header.Add(ResourceKeys.baeg(), ResourceKeys.awql());
			}
			if (isForm)
			{
				header.Add(ResourceKeys.baec(), ResourceKeys.awpq());
			}
			header.Add(ResourceKeys.ahwr(), ResourceKeys.awpm());
			header.Add(ResourceKeys.asqy(), ResourceKeys.avjv());
			rows.Add(header);
			foreach (string key in tables.Keys)
			{
				SysSetTable table = tables[key];
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.apls(), table.Alias);
				if (isPhysical)
				{
					row.Add(ResourceKeys.baee(), table.PhysicalName);
				} else {
					row.Add(ResourceKeys.ajsv(), table.Name);
					// Turns the numeric entity type into its display text through the
					// EntityTableType picklist.
					row.Add(ResourceKeys.baef(), PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.EntityTableType, table.EntityType.ToString()));
					row.Add(ResourceKeys.baeg(), table.ViewName);
				}
				if (isForm)
				{
					row.Add(ResourceKeys.baec(), table.GetScriptPath());
				}
				row.Add(ResourceKeys.ahwr(), table.PackageNo);
				row.Add(ResourceKeys.asqy(), table.Remark);
				rows.Add(row);
				if (!summaryOnly)
				{
					ZmHash columnSheet = new ZmHash();
					FillColumnSheet(table, isForm, isPhysical, columnSheet);
					sheets.Add(columnSheet);
				}
			}
		}
		/// <summary>
		/// StaticDicList is read after PreparePicklists has filtered it, so the static sheets cover
		/// only the kept picklists.
		/// </summary>
		private  void AddPicklistSheets(ZmHashList sheets)
		{
			if (DocDataContent.Current.DyPicklistList.Count > 0)
			{
				AddDynamicPicklistSheet(sheets);
			}
			if (DocDataContent.Current.StaticDicList.Count > 0)
			{
				AddStaticPicklistSheet(sheets);
				if (!summaryOnly)
				{
					AddStaticDictSheets(sheets, DocDataContent.Current.StaticDicList);
				}
			}
		}
		/// <summary>
		/// Adds one summary row per static picklist with its alias, name, package and remark.
		/// </summary>
		private  void AddStaticPicklistSheet(ZmHashList sheets)
		{
			ZmHash sheet = new ZmHash();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.apls(), ResourceKeys.awpj());
			header.Add(ResourceKeys.ajsv(), ResourceKeys.ajyh());
			header.Add(ResourceKeys.ahwr(), ResourceKeys.awpm());
			header.Add(ResourceKeys.asqy(), ResourceKeys.avjv());
			rows.Add(header);
			foreach (string key in DocDataContent.Current.StaticDicList.Keys)
			{
				StaticPicklist staticPicklist = DocDataContent.Current.StaticDicList[key];
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.apls(), staticPicklist.alias);
				row.Add(ResourceKeys.ajsv(), staticPicklist.name);
				row.Add(ResourceKeys.ahwr(), staticPicklist.package);
				row.Add(ResourceKeys.asqy(), staticPicklist.remark);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmd());
			sheet.Add(ResourceKeys.ajer(), rows);
			sheets.Add(sheet);
		}
		/// <summary>
		/// Adds one row per dynamic picklist with its own alias and name, plus the aliases of its
		/// table and of the key and value columns.
		/// </summary>
		private  void AddDynamicPicklistSheet(ZmHashList sheets)
		{
			ZmHash sheet = new ZmHash();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.apls(), ResourceKeys.awpj());
			header.Add(ResourceKeys.ajsv(), ResourceKeys.ajyh());
			header.Add(ResourceKeys.baeh(), ResourceKeys.alil());
			header.Add(ResourceKeys.baei(), ResourceKeys.awpk());
			header.Add(ResourceKeys.baej(), ResourceKeys.awpl());
			header.Add(ResourceKeys.ahwr(), ResourceKeys.awpm());
			header.Add(ResourceKeys.asqy(), ResourceKeys.avjv());
			rows.Add(header);
			foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
			{
				DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.apls(), picklist.alias);
				row.Add(ResourceKeys.ajsv(), picklist.name);
				row.Add(ResourceKeys.baeh(), picklist.table.Alias);
				row.Add(ResourceKeys.baei(), picklist.keycol.Alias);
				row.Add(ResourceKeys.baej(), picklist.valuecol.Alias);
				row.Add(ResourceKeys.ahwr(), picklist.package);
				row.Add(ResourceKeys.asqy(), picklist.remark);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmc());
			sheet.Add(ResourceKeys.ajer(), rows);
			sheets.Add(sheet);
		}
		/// <summary>
		/// Adds one key/value sheet per static picklist. Each picklist first gets a fresh name from
		/// NextPlName, built from its first referring column, and an alias equal to that name if it
		/// has none.
		/// </summary>
		private  void AddStaticDictSheets(ZmHashList sheets, Dictionary<string, StaticPicklist> staticPicklists)
		{
			foreach (string key in staticPicklists.Keys)
			{
				ZmHash sheet = new ZmHash();
				StaticPicklist staticPicklist = staticPicklists[key];
				List<DictModel> entries = staticPicklists[key].dict;
				string name = DocDataContent.Current.NextPlName(StringUtil.FirstLower(staticPicklist.refColList[0].Name));
				staticPicklist.name=(name);
				staticPicklist.FillMissingRefColumnAliases();
				if (string.IsNullOrEmpty(staticPicklist.alias))
				{
					staticPicklist.alias=(name);
				}
				FillDictSheet(staticPicklist.name, staticPicklists[key].alias, entries, sheet);
				sheets.Add(sheet);
			}
		}
		/// <summary>
		/// Writes one row per dictionary entry under a two-column header.
		/// </summary>
		private  void FillDictSheet(string name, string alias, List<DictModel> entries, ZmHash sheet)
		{
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.aknj(), ResourceKeys.awpn());
			header.Add(ResourceKeys.aizf(), ResourceKeys.awpo());
			rows.Add(header);
			foreach (DictModel entry in entries)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.aknj(), entry.key);
				row.Add(ResourceKeys.aizf(), entry.value);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			string sheetName = ResourceKeys.awmk() + alias;
			// Cuts the sheet name to 30 characters; for example, a 42-character prefix plus alias
			// keeps only the first 30.
			if (sheetName.Length > 30)
			{
				sheetName = sheetName.Substring(0, 30);
			}
			sheet.Add(ResourceKeys.ajsv(), sheetName);
			sheet.Add(ResourceKeys.ajer(), rows);
		}
		/// <summary>
		/// Builds a report's field sheet, named by the awmm() prefix plus the report alias, with
		/// one row per field.
		/// </summary>
		private  void FillReportFieldSheet(DocReportData report, ZmHash sheet)
		{
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.ailu(), ResourceKeys.awpt());
			header.Add(ResourceKeys.akez(), ResourceKeys.alix());
			header.Add(ResourceKeys.aimt(), ResourceKeys.alja());
			header.Add(ResourceKeys.baek(), ResourceKeys.amcr());
			header.Add(ResourceKeys.ammy(), ResourceKeys.awpu());
			header.Add(ResourceKeys.assa(), ResourceKeys.awpv());
			header.Add(ResourceKeys.bael(), ResourceKeys.awpw());
			rows.Add(header);
			foreach (DocReportFieldData field in report.fields)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.ailu(), field.alias);
				row.Add(ResourceKeys.akez(), field.name);
				string dataType = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_DataType, field.DataType.ToString());
				row.Add(ResourceKeys.aimt(), dataType);
				// Display and QuickSearch flags become one of two fixed texts, ahpr() for true and
				// alra() for false.
				row.Add(ResourceKeys.baek(), field.Display ? ResourceKeys.ahpr() : ResourceKeys.alra());
				row.Add(ResourceKeys.ammy(), field.QuickSearch ? ResourceKeys.ahpr() : ResourceKeys.alra());
				row.Add(ResourceKeys.assa(), field.rno);
				string statistics = ResourceKeys.ahpr();
				// Statistics text stays at the ahpr() default unless the field's statisticsType
				// equals aijd(), in which case it becomes awpx().
				if (field.statisticsType == ResourceKeys.aijd())
				{
					statistics = ResourceKeys.awpx();
				}
				row.Add(ResourceKeys.bael(), statistics);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			sheet.Add(ResourceKeys.ajsv(), ResourceKeys.awmm() + report.alias);
			sheet.Add(ResourceKeys.ajer(), rows);
		}
		/// <summary>
		/// Builds one table's column sheet. Form columns add a tag type and five field settings;
		/// non-physical tables add property type, reference number, custom type and category.
		/// Physical tables show database column names.
		/// </summary>
		private  void FillColumnSheet(SysSetTable table, bool isForm, bool isPhysical, ZmHash sheet)
		{
			string kind = isForm ? ResourceKeys.alqt() : isPhysical ? ResourceKeys.awpy() : ResourceKeys.alkn();
			ZmHashList rows = new ZmHashList();
			ZmHash header = new ZmHash();
			header.Add(ResourceKeys.ailu(), ResourceKeys.awpt());
			if (isPhysical)
			{
				header.Add(ResourceKeys.baem(), ResourceKeys.awpz());
			} else {
				header.Add(ResourceKeys.akez(), ResourceKeys.alix());
			}
			if (isForm)
			{
				header.Add(ResourceKeys.baen(), ResourceKeys.awqd());
			}
			header.Add(ResourceKeys.aimt(), ResourceKeys.alja());
			if (!isPhysical)
			{
				header.Add(ResourceKeys.baeo(), ResourceKeys.awqa());
				header.Add(ResourceKeys.axqr(), ResourceKeys.awqc());
			}
			header.Add(ResourceKeys.baep(), ResourceKeys.aljg());
			header.Add(ResourceKeys.baeq(), ResourceKeys.aljo());
			if (isForm)
			{
				header.Add(ResourceKeys.axfj(), ResourceKeys.awqe());
				header.Add(ResourceKeys.axfk(), ResourceKeys.awqf());
				header.Add(ResourceKeys.axfn(), ResourceKeys.awqh());
				header.Add(ResourceKeys.axfm(), ResourceKeys.awqi());
				header.Add(ResourceKeys.axfl(), ResourceKeys.awqg());
			}
			if (!isPhysical)
			{
				header.Add(ResourceKeys.baer(), ResourceKeys.awqj());
				header.Add(ResourceKeys.baeg(), ResourceKeys.awqb());
			}
			header.Add(ResourceKeys.asml(), ResourceKeys.awpv());
			rows.Add(header);
			foreach (SysSetColumn column in table.ColumnList)
			{
				ZmHash row = new ZmHash();
				row.Add(ResourceKeys.ailu(), column.Alias);
				if (isPhysical)
				{
					row.Add(ResourceKeys.baem(), column.ColumnDbName);
				} else {
					row.Add(ResourceKeys.akez(), column.Name);
				}
				if (isForm)
				{
					// This changes the column object in the shared model. A key column (KeyType 1
					// or 2) whose tag is inputtext or unset (0) becomes vdata before its text is
					// looked up.
					if (column.KeyType == 1 || column.KeyType == 2)
					{
						if (column.tagType == TagType.inputtext || column.tagType == 0)
						{
							column.tagType = TagType.vdata;
						}
					}
					string tagText = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_FormTagType, column.tagType.ToString());
					// If no display text is found for the tag type, the fixed text aljz() is used.
					if (string.IsNullOrEmpty(tagText))
					{
						tagText = ResourceKeys.aljz();
					}
					row.Add(ResourceKeys.baen(), tagText);
				}
				string dataType = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_DataType, column.DataType.ToString());
				// Adds size details only when they differ from the default. VARCHAR of length 100
				// gives the type text + aiwz() + "100" + aixb(), while length 50 or 0 gives the
				// type text alone. LOB uses 2048 as its default.
				switch (column.DataType)
				{
					case DbCommonDataType.VARCHAR:
						if (column.Length > 0 && column.Length != 50)
						{
							dataType = dataType + ResourceKeys.aiwz() + column.Length.ToString() + ResourceKeys.aixb();
						}
						break;
					case DbCommonDataType.LOB:
						if (column.Length > 0 && column.Length != 2048)
						{
							dataType = dataType + ResourceKeys.aiwz() + column.Length.ToString() + ResourceKeys.aixb();
						}
						break;
					case DbCommonDataType.NUMERIC:
					case DbCommonDataType.DECIMAL:
						// Precision and scale are both needed. NUMERIC(10,2) gets "(10,2)"-style
						// details built from aiwz(), aixa() and aixb(), while (18,4) or any scale
						// of 0 gets no details.
						if (column.Precision > 0 && column.Scale > 0)
						{
							if (column.Precision != 18 || column.Scale != 4)
							{
								dataType = dataType + ResourceKeys.aiwz() + column.Precision.ToString() + ResourceKeys.aixa() + column.Scale.ToString() + ResourceKeys.aixb();
							}
						}
						break;
				}
				row.Add(ResourceKeys.aimt(), dataType);
				if (!isPhysical)
				{
					row.Add(ResourceKeys.baeo(), PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.EntityPropType, column.PropType.ToString()));
					row.Add(ResourceKeys.axqr(), column.RefSno);
				}
				string keyText = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_TableKeyType, column.KeyType.ToString());
				// For KeyType 1, the key text gets a min/max range added only when both MinValue
				// and MaxValue are above 1, for example min 2 and max 100.
				if (column.KeyType == 1 && column.MinValue > 1L && column.MaxValue > 1L)
				{
					keyText = keyText + ResourceKeys.aiwz() + column.MinValue.ToString() + ResourceKeys.aixa() + column.MaxValue.ToString() + ResourceKeys.aixb();
				}
				row.Add(ResourceKeys.baep(), keyText);
				// Only SupportNullCode 1 gives the alqz() text; any other code gives alra().
				row.Add(ResourceKeys.baeq(), column.SupportNullCode == 1 ? ResourceKeys.alqz() : ResourceKeys.alra());
				if (isForm)
				{
					string showType = ResourceKeys.ahpr();
					// Each form setting whose value is 0 shows the ahpr() default text instead of
					// a picklist lookup.
					if (column.GetFieldShowType() != 0)
					{
						showType = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_Field_ShowType, column.GetFieldShowType().ToString());
					}
					row.Add(ResourceKeys.axfj(), showType);
					string disabledType = ResourceKeys.ahpr();
					if (column.GetFieldDisabledType() != 0)
					{
						disabledType = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_Field_DisabledType, column.GetFieldDisabledType().ToString());
					}
					row.Add(ResourceKeys.axfk(), disabledType);
					string defaultYesNo = ResourceKeys.ahpr();
					if (column.GetDefaultYesNo() != 0)
					{
						defaultYesNo = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_DefaultYesNo, column.GetDefaultYesNo().ToString());
					}
					row.Add(ResourceKeys.axfn(), defaultYesNo);
					row.Add(ResourceKeys.axfm(), column.GetFieldFormat());
					string operatorType = ResourceKeys.ahpr();
					if (column.GetFieldOperatorType() != 0)
					{
						operatorType = PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_Field_OperatorType, column.GetFieldOperatorType().ToString());
					}
					row.Add(ResourceKeys.axfl(), operatorType);
				}
				if (!isPhysical)
				{
					row.Add(ResourceKeys.baer(), PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.ColumnCustomType, column.CustomType.ToString()));
					// For Calc and Refer columns, the category cell joins the categories of the
					// linked columns with the awop() separator. Other columns show their own
					// Category.
					if (column.CustomType == ColumnCustomType.Calc || column.CustomType == ColumnCustomType.Refer)
					{
						List<SysSetColumn> linkedColumns = column.GetLinkedColumns(table.ColumnList);
						string separator = ResourceKeys.awop();
						List<string> categories = new List<string>();
						foreach (SysSetColumn linked in linkedColumns)
						{
							categories.Add(linked.Category);
						}
						string joined = string.Join(separator, categories);
						row.Add(ResourceKeys.baeg(), joined);
					} else {
						row.Add(ResourceKeys.baeg(), column.Category);
					}
				}
				row.Add(ResourceKeys.asml(), column.RowNo);
				rows.Add(row);
			}
			ZmHash format = new ZmHash();
			sheet.Add(ResourceKeys.badp(), format);
			// The sheet name is the table kind label, the akgy() separator and the table alias.
			sheet.Add(ResourceKeys.ajsv(), kind + ResourceKeys.akgy() + table.Alias);
			sheet.Add(ResourceKeys.ajer(), rows);
		}
	} 
}
