/*
 * Reads form, field and function metadata from a SQL Server source database and builds the model
 * held in DocDataContent.Current: form tables with aliases, ordered columns, control types,
 * picklists, main/sub relations and normalized keys. GenerateSchemaDocument runs LoadDefinitions,
 * BuildAliases, ImportTables and ProcessPicklists in that order, then exports a workbook and
 * writes the log. One SchemaBuilder carries the database, the loaded-table cache, the definition
 * maps and the Script log through every step, so each step relies on maps that earlier steps
 * filled. The other public methods run separate jobs on the same database, and some of them write
 * definitions or codes back to it.
 */
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Utilities;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util.Com;

namespace App.Export
{
  /// <summary>
  /// Every member is static. Apart from OnlyPatternTables, state lives in the SchemaBuilder passed
  /// between methods, in DocDataContent.Current, in files or in the source database.
  /// </summary>
  internal class SchemaDocBuilder
  {
    /// <summary>
    /// When true, LoadTableSchemas keeps only table names that contain TableNamePattern, and
    /// ExportOaPages visits only the folder named FinancePackage. It is read on every call and
    /// shared by all callers, so set it before calling those entry points.
    /// </summary>
    public static bool OnlyPatternTables;

    public static void GenerateSchemaDocument()
    {
      // log becomes argsInfo.Script. Every later check appends its messages here, and the whole
      // text is written to ExportLogPath at the end.
      StringBuilder log = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      // allTables lists every physical table. GetOrLoadTable returns null for a name not in it, so
      // form rows that point at absent tables are skipped.
      List<string> allTables = PhysicalFactory.GetAllTables(db);
      // tables1 starts empty and becomes the TableInfos cache, filled lazily as each table is
      // first requested.
      Dictionary<string, SysSetTable> tables1 = new Dictionary<string, SysSetTable>();
      Dictionary<string, FieldDefinition> tablesInfo = new Dictionary<string, FieldDefinition>();
      Dictionary<string, TableDefinition> functionInfo = new Dictionary<string, TableDefinition>();
      // Must run before RegisterAppTemplates and BuildAliases, which read functionInfo and
      // tablesInfo.
      SchemaDocBuilder.LoadDefinitions(tablesInfo, functionInfo, db);
      SchemaDocBuilder.RegisterAppTemplates(functionInfo);
      SchemaBuilder argsInfo1 = new SchemaBuilder();
      argsInfo1.Script = log;
      argsInfo1.Database = db;
      argsInfo1.TableInfos = tables1;
      argsInfo1.TableNames = allTables;
      argsInfo1.FieldDefinitions = tablesInfo;
      argsInfo1.TableDefinitions = functionInfo;
      SchemaBuilder argsInfo2 = argsInfo1;
      // Order matters. BuildAliases sets Aliases before any template replacement, ImportTables
      // fills DocDataContent.Current.formTable and the picklist lists, and ProcessPicklists then
      // renames and checks what ImportTables produced.
      SchemaDocBuilder.BuildAliases(argsInfo2);
      SchemaDocBuilder.ImportTables(argsInfo2);
      SchemaDocBuilder.ProcessPicklists(argsInfo2);
      WorkbookExporter toolkitCacheManager = new WorkbookExporter();
      string appTestDir = Core2.FlowKeys.ExportOutputDir();
      // Runs after ProcessPicklists, so the export happens once all renames and key fixes are
      // done.
      toolkitCacheManager.ExportFormWorkbook(appTestDir);
      string content = log.ToString();
      // WriteFile deletes any existing log first, so each run replaces the previous one.
      SchemaDocBuilder.WriteFile(Core2.FlowKeys.ExportLogPath(), log.ToString());
      int count = allTables.Count;
    }

    /// <summary>
    /// Adds the source-to-target database name pair to Aliases, then rewrites every file found one
    /// directory level below TemplateSourceDir into the same subfolder and file name under
    /// TemplateTargetDir. Files directly in the source root and deeper folders are not visited.
    /// Aliases must already exist, and Dictionary.Add throws if the source name is already a key.
    /// </summary>
    private static bool ApplyTemplatesToDirectory(SchemaBuilder argsInfo)
    {
      argsInfo.Aliases.Add(Core2.FlowKeys.SourceDbName(), Core2.FlowKeys.TargetDbName());
      string path1 = Core2.FlowKeys.TemplateSourceDir();
      string path2 = Core2.FlowKeys.TemplateTargetDir();
      foreach (string directory in Directory.GetDirectories(path1))
      {
        string directoryName = Path.GetFileName(directory);
        foreach (string file in Directory.GetFiles(directory))
        {
          string fileName = Path.GetFileName(file);
          // Example: TemplateSourceDir/forms/a.jsp is written to TemplateTargetDir/forms/a.jsp,
          // keeping only the immediate subfolder name.
          string corJsp = Path.Combine(path2, directoryName, fileName);
          SchemaDocBuilder.ApplyTemplateToFile(argsInfo, file, corJsp);
        }
      }
      return true;
    }

    /// <summary>
    /// Reads the source as UTF-8, applies every alias replacement, creates the target folder when
    /// it is missing and overwrites the target file.
    /// </summary>
    private static void ApplyTemplateToFile(SchemaBuilder argsInfo, string srcJsp, string corJsp)
    {
      string formCss1 = File.ReadAllText(srcJsp, Encoding.UTF8);
      string formCss2 = SchemaDocBuilder.ApplyTemplateReplacements(argsInfo, formCss1);
      FileInfo fileInfo = new FileInfo(corJsp);
      // File.WriteAllText fails if the folder does not exist, so the directory is created first.
      if (!fileInfo.Directory.Exists)
        fileInfo.Directory.Create();
      File.WriteAllText(corJsp, formCss2);
    }

    /// <summary>
    /// Finalizes picklists after ImportTables. It renames each dynamic picklist and records which
    /// form columns use it, splits the picklist under SharedPicklistKey into two clones by column,
    /// renames static picklists and logs usage. It then appends a message to Script for each
    /// picklist table, key or value column, and each main/sub table or column, that cannot be
    /// found. Finally, form tables whose key list is empty or holds more than one column are passed
    /// through NormalizePrimaryKey again and reported.
    /// </summary>
    private static void ProcessPicklists(SchemaBuilder argsInfo)
    {
      // Maps a picklist alias to entries describing each form column bound to it. It is filled by
      // RecordPicklistUsage and written out by LogPicklistUsage.
      Dictionary<string, List<string>> dictionary1 = new Dictionary<string, List<string>>();
      DyPicklist dyPicklist1 = null;
      DyPicklist dyPicklist2 = null;
      foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
      {
        DyPicklist dyPicklist = DocDataContent.Current.DyPicklistList[key];
        // NextPlName receives the table name with its first letter lowered and returns the name
        // stored on the picklist. Only the name changes, so DyPicklistList stays keyed by the old
        // value.
        string corName = DocDataContent.Current.NextPlName(StringUtil.FirstLower(dyPicklist.table.Name));
        dyPicklist.name = corName;
        // Compares each column of every registered form table with the picklist's referencing
        // columns, so the cost grows with picklists times form columns times references.
        foreach (string key2 in DocDataContent.Current.formTable.Keys)
        {
          foreach (SysSetColumn column1 in DocDataContent.Current.formTable[key2].ColumnList)
          {
            foreach (SysSetColumn column2 in dyPicklist.refColList)
            {
              // A match is recorded once per matching pair, so a column listed twice in refColList
              // is recorded twice.
              if (column1 == column2)
                SchemaDocBuilder.RecordPicklistUsage(dictionary1, dyPicklist, DocDataContent.Current.formTable[key2], column2);
            }
          }
        }
      }
      foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
      {
        DyPicklist sharedPicklist = DocDataContent.Current.DyPicklistList[key];
        // Only the first key equal to SharedPicklistKey is handled. The break below ends the loop
        // after it, so dyPicklist1 is still null on that pass.
        if (key == Core2.FlowKeys.SharedPicklistKey() && dyPicklist1 == null)
        {
          dyPicklist1 = DocDataContent.Current.CloneDyPicklist(sharedPicklist, Core2.FlowKeys.SharedPicklistFirstName(), Core2.FlowKeys.SharedPicklistFirstRef());
          dyPicklist2 = DocDataContent.Current.CloneDyPicklist(sharedPicklist, Core2.FlowKeys.SharedPicklistSecondName(), Core2.FlowKeys.SharedPicklistSecondRef());
          // Removes derived-prefix columns and name/value columns from each clone's table.
          SchemaDocBuilder.RemoveDerivedColumns(dyPicklist1.table);
          SchemaDocBuilder.RemoveDerivedColumns(dyPicklist2.table);
          // refColList is rebuilt so that each referencing column goes to exactly one place: the
          // first clone, the second clone, or back to the original. The tests run in that order,
          // so a column matching SharedPicklistFirstColumn goes to the first clone even if its
          // alias also contains SharedPicklistSecondRef.
          List<SysSetColumn> refColumns = sharedPicklist.refColList;
          sharedPicklist.refColList = new List<SysSetColumn>();
          foreach (SysSetColumn refColumn in refColumns)
          {
            if (refColumn.ColumnDbName == Core2.FlowKeys.SharedPicklistFirstColumn())
              dyPicklist1.refColList.Add(refColumn);
            else if (refColumn.Alias.Contains(Core2.FlowKeys.SharedPicklistSecondRef()))
              dyPicklist2.refColList.Add(refColumn);
            else
              sharedPicklist.refColList.Add(refColumn);
          }
          break;
        }
      }
      foreach (string key in DocDataContent.Current.StaticDicList.Keys)
      {
        StaticPicklist staticPicklist = DocDataContent.Current.StaticDicList[key];
        // The old name is kept in remark. The new name comes from NextPlName applied to
        // StaticPicklistNamePrefix plus the old remark. StaticDicList keys are not changed, so the
        // entry is still found under its original RefSno.
        string str1 = staticPicklist.name;
        string str2 = DocDataContent.Current.NextPlName(Core2.FlowKeys.StaticPicklistNamePrefix() + staticPicklist.remark);
        staticPicklist.remark = str1;
        staticPicklist.name = str2;
      }
      // Usage is logged after renaming, but entries are keyed by picklist alias, and the renames
      // above set name, not alias.
      SchemaDocBuilder.LogPicklistUsage(argsInfo, dictionary1);
      foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
      {
        DyPicklist dyPicklist = DocDataContent.Current.DyPicklistList[key];
        // Checks that the picklist's table alias, key column and value column can be found through
        // FindTableByAlias. Each miss adds a line to Script.
        SysSetTable sysSetTable = DocDataContent.Current.FindTableByAlias(dyPicklist.table.Alias);
        if (sysSetTable == null)
        {
          argsInfo.Script.AppendLine(Core2.FlowKeys.MissingPicklistTableMessage() + dyPicklist.table.Alias);
        }
        else
        {
          // Key and value columns are checked separately, so one picklist can add two messages.
          if (SysSetColumn.FindColumnByAlias(sysSetTable.ColumnList, dyPicklist.keycol.Alias) == null)
            argsInfo.Script.AppendLine(Core2.FlowKeys.MissingPicklistKeyMessage() + dyPicklist.table.Alias + Core2.FlowKeys.Separator() + dyPicklist.keycol.Alias);
          if (SysSetColumn.FindColumnByAlias(sysSetTable.ColumnList, dyPicklist.valuecol.Alias) == null)
            argsInfo.Script.AppendLine(Core2.FlowKeys.MissingPicklistValueMessage() + dyPicklist.table.Alias + Core2.FlowKeys.Separator() + dyPicklist.valuecol.Alias);
        }
      }
      // Both sides of each relation are checked on their own. A missing table is reported without
      // its column being checked.
      foreach (MainSubRelation subRelation in DocDataContent.Current.FormMainSubRelationList)
      {
        SysSetTable sysSetTable = DocDataContent.Current.FindTableByAlias(subRelation.MainTable.Alias);
        if (sysSetTable == null)
          argsInfo.Script.AppendLine(Core2.FlowKeys.MissingMainTableMessage() + subRelation.MainTable.Alias);
        else if (SysSetColumn.FindColumnByAlias(sysSetTable.ColumnList, subRelation.MainCol.Alias) == null)
          argsInfo.Script.AppendLine(Core2.FlowKeys.MissingMainColumnMessage() + subRelation.MainTable.Alias + Core2.FlowKeys.Separator() + subRelation.MainCol.Alias);
        sysSetTable = DocDataContent.Current.FindTableByAlias(subRelation.SubTable.Alias);
        if (sysSetTable == null)
          argsInfo.Script.AppendLine(Core2.FlowKeys.MissingSubTableMessage() + subRelation.SubTable.Alias);
        else if (SysSetColumn.FindColumnByAlias(sysSetTable.ColumnList, subRelation.SubCol.Alias) == null)
          argsInfo.Script.AppendLine(Core2.FlowKeys.MissingSubColumnMessage() + subRelation.SubTable.Alias + Core2.FlowKeys.Separator() + subRelation.SubCol.Alias);
      }
      foreach (string key in DocDataContent.Current.formTable.Keys)
      {
        SysSetTable sysSetTable = DocDataContent.Current.formTable[key];
        // The result of BuildSqlTypeText is treated as the table's key columns. None, or more than
        // one, triggers another NormalizePrimaryKey pass and a message naming the table.
        List<SysSetColumn> keyColumnList = SysSetColumn.BuildSqlTypeText(sysSetTable.ColumnList);
        if (keyColumnList.Count == 0)
        {
          SchemaDocBuilder.NormalizePrimaryKey(argsInfo, sysSetTable);
          argsInfo.Script.AppendLine(Core2.FlowKeys.NoPrimaryKeyMessage() + sysSetTable.Alias + Core2.FlowKeys.Separator());
        }
        else if (keyColumnList.Count > 1)
        {
          SchemaDocBuilder.NormalizePrimaryKey(argsInfo, sysSetTable);
          argsInfo.Script.AppendLine(Core2.FlowKeys.MultiplePrimaryKeyMessage() + sysSetTable.Alias + Core2.FlowKeys.Separator());
        }
      }
    }

    /// <summary>
    /// Rebuilds the column list, keeping only columns whose alias lacks DerivedFieldPrefix and
    /// whose PropType is neither NameValues nor RefNameValues. The table gets a new list, and the
    /// old list object is left as it was.
    /// </summary>
    private static void RemoveDerivedColumns(SysSetTable table)
    {
      List<SysSetColumn> columnList = table.ColumnList;
      table.ColumnList = new List<SysSetColumn>();
      foreach (SysSetColumn sysSetColumn in columnList)
      {
        if (!sysSetColumn.Alias.Contains(Core2.FlowKeys.DerivedFieldPrefix()) && sysSetColumn.PropType != EntityPropType.NameValues && sysSetColumn.PropType != EntityPropType.RefNameValues)
          table.ColumnList.Add(sysSetColumn);
      }
    }

    /// <summary>
    /// Writes one line per picklist alias: the alias, then UsageListPrefix, then the recorded
    /// entries joined with UsageListSeparator.
    /// </summary>
    private static void LogPicklistUsage(
      SchemaBuilder argsInfo,
      Dictionary<string, List<string>> log)
    {
      foreach (string key in log.Keys)
      {
        List<string> stringList = log[key];
        argsInfo.Script.AppendLine(key + Core2.FlowKeys.UsageListPrefix() + string.Join(Core2.FlowKeys.UsageListSeparator(), stringList));
      }
    }

    /// <summary>
    /// Adds one usage entry under the picklist alias, creating the list on first use. The entry is
    /// the table alias, table name, column database name and column alias, joined by Separator.
    /// </summary>
    private static void RecordPicklistUsage(
      Dictionary<string, List<string>> placeholderLog,
      DyPicklist dyPicklist,
      SysSetTable table,
      SysSetColumn column)
    {
      string str = table.Alias + Core2.FlowKeys.Separator() + table.Name + Core2.FlowKeys.Separator() + column.ColumnDbName + Core2.FlowKeys.Separator() + column.Alias;
      if (placeholderLog.ContainsKey(dyPicklist.alias))
        placeholderLog[dyPicklist.alias].Add(str);
      else
        placeholderLog.Add(dyPicklist.alias, new List<string>()
        {
          str
        });
    }

    /// <summary>
    /// Reads the report list and, for each report, its detail rows. A report with detail rows is
    /// imported once per detail row, and rows whose IsMain value is 0 get the sub-form and
    /// sub-table suffixes. A report with no detail rows is collected in stringList1, and
    /// ImportReport collects field lookups that return nothing in stringList2.
    /// </summary>
    private static void ImportReports(SchemaBuilder argsInfo)
    {
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.ReportListSql(), argsInfo.Database);
      List<string> stringList1 = new List<string>();
      List<string> stringList2 = new List<string>();
      foreach (DataRow row in dataTable.Rows)
      {
        row[Core2.FlowKeys.TableTypeColumn()].ToString();
        string jsp = row[Core2.FlowKeys.JspNameColumn()].ToString();
        row[Core2.FlowKeys.TableChineseColumn()].ToString();
        string formName = row[Core2.FlowKeys.FormNameColumn()].ToString();
        string formCode = row[Core2.FlowKeys.FormCodeColumn()].ToString();
        // The report's jsp name is quote-escaped and placed between ReportDetailSqlPrefix and
        // SqlQuoteEnd to form the detail query.
        DataTable dataTable2 = LoadGenData.SelectSql(Core2.FlowKeys.ReportDetailSqlPrefix() + SchemaDocBuilder.EscapeSqlLiteral(jsp) + Core2.FlowKeys.SqlQuoteEnd(), argsInfo.Database);
        if (dataTable2.Rows.Count > 0)
        {
          foreach (DataRow row2 in dataTable2.Rows)
          {
            string tableName = jsp;
            string formCode1 = formName;
            // Only an IsMain value of 0 selects the sub-form naming. Any other value keeps the
            // main names.
            int isMain = DbUtil.GetRowIntValue(row2, Core2.FlowKeys.IsMainColumn());
            string rowStringValue = row2[Core2.FlowKeys.TableMeaningColumn()].ToString();
            if (isMain == 0 && dataTable2.Rows.Count > 0)
            {
              formCode1 = formName + Core2.FlowKeys.SubFormSuffix();
              tableName = jsp + Core2.FlowKeys.SubTableSuffix();
            }
            // The list row's formCode becomes the package name. The detail row's TableMeaning text
            // becomes the report SQL after alias replacement.
            SchemaDocBuilder.ImportReport(argsInfo, formName, formCode1, jsp, tableName, formCode, isMain, rowStringValue, stringList2);
          }
        }
        else
          stringList1.Add(jsp);
      }
      string str = string.Concat(string.Join(Core2.FlowKeys.ListSeparator(), stringList1), Core2.FlowKeys.Separator(), string.Join(Core2.FlowKeys.ListSeparator(), stringList2));
      int count1 = stringList1.Count;
      int count2 = stringList2.Count;
    }

    /// <summary>
    /// Builds a DocReportData from the report's field rows. Fields are looked up by the original
    /// table name first and, if none come back, by the form name. If rows are found, each becomes a
    /// report field and the report is added to DocDataContent.Current. If none are found, an entry
    /// of table, form and isMain joined by Separator goes to err.
    /// </summary>
    private static void ImportReport(
      SchemaBuilder argsInfo,
      string formName,
      string formCode,
      string originJspTableName,
      string jspTableName,
      string packageName,
      int isMain,
      string tableMeaning,
      List<string> err)
    {
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.ReportFieldSqlPrefix() + isMain.ToString() + Core2.FlowKeys.ReportFieldSqlMiddle() + SchemaDocBuilder.EscapeSqlLiteral(originJspTableName) + Core2.FlowKeys.ReportFieldSqlByTableSuffix(), argsInfo.Database);
      if (dataTable.Rows.Count < 1)
        dataTable = LoadGenData.SelectSql(Core2.FlowKeys.ReportFieldSqlPrefix() + isMain.ToString() + Core2.FlowKeys.ReportFieldSqlMiddle() + SchemaDocBuilder.EscapeSqlLiteral(formName) + Core2.FlowKeys.ReportFieldSqlByFormSuffix(), argsInfo.Database);
      if (dataTable.Rows.Count > 0)
      {
        DocReportData toAdd = new DocReportData()
        {
          name = SchemaDocBuilder.NormalizeReportName(jspTableName),
          alias = formCode,
          sql = SchemaDocBuilder.ApplyTemplateReplacements(argsInfo, tableMeaning),
          package = packageName,
          menuText = packageName
        };
        // num counts fields in query order. QuickSearch is true only while num is below 2, which
        // means for the first two fields.
        int num = 0;
        foreach (DataRow row in dataTable.Rows)
        {
          string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldCodeColumn());
          string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldCaptionColumn());
          string rowStringValue3 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldTypeColumn());
          string rowStringValue4 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.StatisticsTypeColumn());
          // rno is this order plus 10, so a stored order of 3 gives rno 13.
          int rowIntValue = DbUtil.GetRowIntValue(row, Core2.FlowKeys.FieldOrderColumn());
          bool rowBoolValue = DbUtil.GetRowBoolValue(row, Core2.FlowKeys.FieldDisplayColumn());
          toAdd.fields.Add(new DocReportFieldData()
          {
            name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(SchemaDocBuilder.ResolveFieldName(argsInfo, rowStringValue1))),
            alias = rowStringValue2,
            Display = rowBoolValue,
            QuickSearch = num < 2,
            rno = rowIntValue + 10,
            statisticsType = rowStringValue4,
            DataType = SchemaDocBuilder.MapReportDataType(rowStringValue3)
          });
          ++num;
        }
        DocDataContent.Current.AddDocReport(toAdd);
      }
      else
        err.Add(originJspTableName + Core2.FlowKeys.Separator() + formName + Core2.FlowKeys.Separator() + isMain.ToString());
    }

    /// <summary>
    /// Returns the name unchanged unless it starts with MainFormPrefix. In that case the first
    /// three characters are dropped and the first remaining letter is lowered.
    /// </summary>
    private static string NormalizeReportName(string meaning)
    {
      return !meaning.StartsWith(Core2.FlowKeys.MainFormPrefix()) ? meaning : CaseConverter.LowerFirstLetter(meaning.Substring(3));
    }

    /// <summary>
    /// Uses the definition's Description when FieldDefinitions has the code. Otherwise it derives a
    /// code with BuildFieldCode.
    /// </summary>
    private static string ResolveFieldName(SchemaBuilder argsInfo, string chinese)
    {
      return argsInfo.FieldDefinitions.ContainsKey(chinese) ? argsInfo.FieldDefinitions[chinese].Description : SchemaDocBuilder.BuildFieldCode(chinese);
    }

    /// <summary>
    /// Maps a report field type code to a column type. IntTypeCode and NumberTypeCode both map to
    /// INT, and any unmatched code falls back to VARCHAR.
    /// </summary>
    private static DbCommonDataType MapReportDataType(string code)
    {
      if (code == Core2.FlowKeys.DateTypeCode())
        return DbCommonDataType.DATETIME;
      if (code == Core2.FlowKeys.IntTypeCode() || code == Core2.FlowKeys.NumberTypeCode())
        return DbCommonDataType.INT;
      if (code == Core2.FlowKeys.DecimalTypeCode())
        return DbCommonDataType.DECIMAL;
      if (code == Core2.FlowKeys.TextTypeCode())
        return DbCommonDataType.LOB;
      return DbCommonDataType.VARCHAR;
    }

    /// <summary>
    /// Registers one app template per table definition, keyed by its DataType and using the package
    /// from MapPackageName, then adds a default template. Definitions that share a DataType call
    /// AddAppTemplate again with the same key.
    /// </summary>
    private static void RegisterAppTemplates(Dictionary<string, TableDefinition> functionInfo)
    {
      foreach (string index in functionInfo.Keys)
      {
        TableDefinition functionInfo1 = functionInfo[index];
        string formName = SchemaDocBuilder.MapPackageName(functionInfo1.DataType);
        DocDataContent.Current.AddAppTemplate(functionInfo1.DataType, formName);
      }
      DocDataContent.Current.AddAppTemplate(Core2.FlowKeys.DefaultTemplateName(), Core2.FlowKeys.DefaultTemplateForm());
    }

    /// <summary>
    /// Maps a function DataType to a package name by exact string comparison, testing in the order
    /// below. Anything unmatched gets DefaultPackage.
    /// </summary>
    private static string MapPackageName(string meaning)
    {
      if (meaning == Core2.FlowKeys.FinanceFunction())
        return Core2.FlowKeys.FinancePackage();
      if (meaning == Core2.FlowKeys.ExitEntryFunction())
        return Core2.FlowKeys.ExitEntryPackage();
      if (meaning == Core2.FlowKeys.LicenseFunction())
        return Core2.FlowKeys.LicensePackage();
      if (meaning == Core2.FlowKeys.VoucherFunction())
        return Core2.FlowKeys.VoucherPackage();
      if (meaning == Core2.FlowKeys.StaffFunction())
        return Core2.FlowKeys.StaffPackage();
      if (meaning == Core2.FlowKeys.EquipmentFunction())
        return Core2.FlowKeys.EquipmentPackage();
      if (meaning == Core2.FlowKeys.BioAssetFunction())
        return Core2.FlowKeys.BioAssetPackage();
      if (meaning == Core2.FlowKeys.EntrustFunction())
        return Core2.FlowKeys.EntrustPackage();
      if (meaning == Core2.FlowKeys.GeneralFunction())
        return Core2.FlowKeys.GeneralPackage();
      if (meaning == Core2.FlowKeys.SalesFunction())
        return Core2.FlowKeys.SalesPackage();
      return Core2.FlowKeys.DefaultPackage();
    }

    /// <summary>
    /// Imports the form tables listed by FormListSql, then every remaining defined table.
    /// stringList holds the main (and sub) table codes already imported, so a table shared by
    /// several form rows is imported only for the first. Rows of any other table type are ignored.
    /// </summary>
    private static void ImportTables(SchemaBuilder argsInfo)
    {
      DataTable dataTable1 = LoadGenData.SelectSql(Core2.FlowKeys.FormListSql(), argsInfo.Database);
      List<string> stringList = new List<string>();
      foreach (DataRow row in dataTable1.Rows)
      {
        string tableMeaning = row[Core2.FlowKeys.TableTypeColumn()].ToString();
        string str = row[Core2.FlowKeys.JspNameColumn()].ToString();
        string chinese = row[Core2.FlowKeys.TableChineseColumn()].ToString();
        if (tableMeaning == Core2.FlowKeys.DetailTableType())
        {
          // Detail rows count only when the jsp name starts with SubFormPrefix. Other detail rows
          // are skipped without marking their table as done.
          if (str.StartsWith(Core2.FlowKeys.SubFormPrefix()))
          {
            string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
            if (!stringList.Contains(rowStringValue))
            {
              stringList.Add(rowStringValue);
              SchemaDocBuilder.ImportSingleForm(tableMeaning, str, chinese, row, argsInfo);
            }
          }
        }
        else if (tableMeaning == Core2.FlowKeys.SingleTableType())
        {
          string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
          if (!stringList.Contains(rowStringValue1))
          {
            stringList.Add(rowStringValue1);
            SchemaDocBuilder.ImportSingleForm(tableMeaning, str, chinese, row, argsInfo);
          }
        }
        else if (tableMeaning == Core2.FlowKeys.MainSubTableType())
        {
          string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
          string rowStringValue3 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.SubTableColumn());
          // Only the main table is tested for duplicates. Both codes are recorded, so neither is
          // imported again as a single form or in the pass below.
          if (!stringList.Contains(rowStringValue2))
          {
            stringList.Add(rowStringValue2);
            stringList.Add(rowStringValue3);
            SchemaDocBuilder.ImportMainSubForm(tableMeaning, str, chinese, row, argsInfo);
          }
        }
      }
      Dictionary<string, TableDefinition> functionInfo = argsInfo.TableDefinitions;
      // Defined tables not seen in any form row are imported with no layout and with isMain false.
      // Every column that has a definition therefore gets its tag from ApplyFieldDefinitions.
      foreach (string key in functionInfo.Keys)
      {
        if (!stringList.Contains(key))
        {
          TableDefinition tableDefinition = functionInfo[key];
          string tableName = key;
          SysSetTable table = SchemaDocBuilder.GetOrLoadTable(argsInfo, tableName);
          // GetOrLoadTable returns null when the code is not a physical table, and such
          // definitions are skipped.
          if (table == null)
            continue;
          SchemaDocBuilder.ApplyColumnAliases(argsInfo, tableName, table);
          SchemaDocBuilder.NormalizePrimaryKey(argsInfo, table);
          SchemaDocBuilder.ApplyFieldDefinitions(argsInfo, tableName, table, false);
          SchemaDocBuilder.RegisterFormTable(argsInfo, table);
        }
      }
    }

    /// <summary>
    /// Imports one single-table form. It loads the main table, applies column aliases, sets the
    /// table alias from the cleaned form name, applies the layout, normalizes keys, applies field
    /// definitions as a main form and registers the table. The alias set here may still gain a
    /// numeric suffix in RegisterFormTable.
    /// </summary>
    private static void ImportSingleForm(
      string tableMeaning,
      string jspName,
      string tableChinese,
      DataRow row,
      SchemaBuilder argsInfo)
    {
      string str1 = SchemaDocBuilder.NormalizeFormName(DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormNameColumn()));
      string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
      SysSetTable table = SchemaDocBuilder.GetOrLoadTable(argsInfo, rowStringValue);
      if (table == null)
        return;
      SchemaDocBuilder.ApplyColumnAliases(argsInfo, rowStringValue, table);
      table.Alias = str1;
      // Layout runs before ApplyFieldDefinitions because it marks the columns it sets as dirty,
      // and dirty columns are then left alone.
      SchemaDocBuilder.ApplyFormLayout(argsInfo, tableChinese, table);
      SchemaDocBuilder.NormalizePrimaryKey(argsInfo, table);
      SchemaDocBuilder.ApplyFieldDefinitions(argsInfo, rowStringValue, table, true);
      SchemaDocBuilder.RegisterFormTable(argsInfo, table);
    }

    /// <summary>
    /// Applies each field definition to columns not already set by a layout (IsDirty false). Key
    /// columns become vdata with RowNo 2. Other columns become a dynamic picklist, a static
    /// picklist, a Boolean picklist or a plain single-value field, chosen by the definition's
    /// ParentCode and the column type. For main forms, those non-key columns also get
    /// FieldShowType.notinform. The list is re-sorted by RowNo at the end.
    /// </summary>
    private static void ApplyFieldDefinitions(SchemaBuilder argsInfo, string tableCode, SysSetTable table, bool isMain)
    {
      foreach (SysSetColumn column1 in table.ColumnList)
      {
        if (argsInfo.FieldDefinitions.ContainsKey(column1.ColumnDbName) && !column1.IsDirty)
        {
          FieldDefinition fieldInfo = argsInfo.FieldDefinitions[column1.ColumnDbName];
          if (column1.KeyType > 0)
          {
            column1.tagType = TagType.vdata;
            // RowNo 2 places key columns first after the final sort. They come ahead of a parent
            // id at 5, layout columns at 100 and up, and remaining columns at 1000 and up.
            column1.RowNo = 2;
          }
          else
          {
            if (fieldInfo.ParentCode == Core2.FlowKeys.PicklistTagName())
            {
              column1.tagType = TagType.picklist;
              column1.Remark = Core2.FlowKeys.Empty();
              column1.PropType = EntityPropType.RefNameValues;
              // For picklist fields, Formula is used as the referenced table code, Unit as the
              // select SQL and Remark as the source table code.
              column1.RefSno = argsInfo.FieldDefinitions[column1.ColumnDbName].Formula;
              SchemaDocBuilder.ApplyDynamicPicklist(argsInfo, column1, argsInfo.FieldDefinitions[column1.ColumnDbName].Unit, argsInfo.FieldDefinitions[column1.ColumnDbName].Remark);
            }
            else if (fieldInfo.ParentCode == Core2.FlowKeys.SelectTagName())
              SchemaDocBuilder.ApplyStaticPicklist(argsInfo, column1, fieldInfo.Formula, fieldInfo.Caption, fieldInfo.Code);
            else if (column1.DataType == DbCommonDataType.BOOL)
            {
              // Boolean columns without a picklist or select definition are still turned into
              // static picklists, using the definition's options, caption and code.
              SchemaDocBuilder.ApplyStaticPicklist(argsInfo, column1, fieldInfo.Formula, fieldInfo.Caption, fieldInfo.Code);
            }
            else
            {
              column1.Remark = Core2.FlowKeys.Empty();
              column1.PropType = EntityPropType.Single;
              column1.tagType = SysSetColumn.GetTagType(column1.PropType, column1.KeyType, column1.DataType);
            }
            // Applies only to non-key columns. Key columns keep their show type.
            if (isMain)
              column1.SetFieldShowType(FieldShowType.notinform);
          }
        }
      }
      // OrderBy is stable, so columns with equal RowNo keep their current relative order.
      table.ColumnList = table.ColumnList.OrderBy(c => c.RowNo).ToList();
    }

    /// <summary>
    /// Reads the layout rows for the form and applies each control type to the column with the
    /// matching database name. Labels are trimmed of spaces and of ASCII or full-width colons. Each
    /// handled column is marked dirty and given RowNo 100, 110, 120 and so on, in row order. Rows
    /// with an empty field or label, an unknown column or an unlisted control type are skipped.
    /// </summary>
    private static void ApplyFormLayout(SchemaBuilder argsInfo, string tableCode, SysSetTable table)
    {
      // tableCode here is the table's display text from the form row, escaped and placed between
      // LayoutSqlPrefix and LayoutSqlSuffix.
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.LayoutSqlPrefix() + SchemaDocBuilder.EscapeSqlLiteral(tableCode) + Core2.FlowKeys.LayoutSqlSuffix(), argsInfo.Database);
      int num = 100;
      foreach (DataRow row in dataTable.Rows)
      {
        string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldColumn());
        string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.LabelColumn());
        DbUtil.GetRowStringValue(row, Core2.FlowKeys.ColumnNameColumn());
        string rowStringValue3 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.TypeColumn());
        string rowStringValue4 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.RefSqlColumn());
        string valueRefTableCode = DbUtil.GetRowStringValue(row, Core2.FlowKeys.RefTableColumn());
        string rowStringValue5 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.ValueTextColumn());
        DbUtil.GetRowStringValue(row, Core2.FlowKeys.DefaultValueColumn());
        DbUtil.GetRowStringValue(row, Core2.FlowKeys.RemarkColumn());
        if (!string.IsNullOrEmpty(rowStringValue1) && !string.IsNullOrEmpty(rowStringValue2))
        {
          // Example: a label " Amount： " becomes "Amount". Trim removes any run of the listed
          // characters from both ends.
          rowStringValue2 = rowStringValue2.Trim().Trim(new char[3]
          {
            ' ',
            ':',
            '：'
          });
          SysSetColumn column = SchemaDocBuilder.FindColumn(table, rowStringValue1);
          if (column != null)
          {
            if (rowStringValue3 == Core2.FlowKeys.DateControl())
            {
              column.tagType = TagType.ctrdatetime;
              column.DataType = DbCommonDataType.DATETIME;
              column.PropType = EntityPropType.Single;
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.YesNoControl())
            {
              column.tagType = TagType.picklist;
              column.RefSno = Core2.FlowKeys.YesNoDict();
              column.PropType = EntityPropType.NameValues;
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.NumberControl())
            {
              column.tagType = TagType.inputnumber;
              column.PropType = EntityPropType.Single;
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.TextControl())
            {
              column.PropType = EntityPropType.Single;
              column.tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.DataType);
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.OptionControl())
            {
              SchemaDocBuilder.ApplyStaticPicklist(argsInfo, column, rowStringValue5, rowStringValue2, rowStringValue1);
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.RefControl())
            {
              column.tagType = TagType.picklist;
              column.Remark = Core2.FlowKeys.Empty();
              column.PropType = EntityPropType.RefNameValues;
              // A reference control uses the layout row's own reference table when one is given.
              // Otherwise it uses a picklist field definition if there is one, and failing that
              // DefaultRefSno with no picklist registered.
              if (!string.IsNullOrEmpty(valueRefTableCode))
              {
                // RefSno is the first word after TypeSeparator in the value text, taken by
                // ExtractTypeName.
                column.RefSno = SchemaDocBuilder.ExtractTypeName(rowStringValue5);
                SchemaDocBuilder.ApplyDynamicPicklist(argsInfo, column, rowStringValue4, valueRefTableCode);
              }
              else if (argsInfo.FieldDefinitions.ContainsKey(column.ColumnDbName) && argsInfo.FieldDefinitions[column.ColumnDbName].ParentCode == Core2.FlowKeys.PicklistTagName())
              {
                column.RefSno = argsInfo.FieldDefinitions[column.ColumnDbName].Formula;
                SchemaDocBuilder.ApplyDynamicPicklist(argsInfo, column, argsInfo.FieldDefinitions[column.ColumnDbName].Unit, argsInfo.FieldDefinitions[column.ColumnDbName].Remark);
              }
              else
                column.RefSno = Core2.FlowKeys.DefaultRefSno();
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.TextAreaControl())
            {
              column.tagType = TagType.textarea;
              column.PropType = EntityPropType.Single;
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
            else if (rowStringValue3 == Core2.FlowKeys.ImageControl())
            {
              column.tagType = TagType.ctrimage;
              column.PropType = EntityPropType.ValueText;
              SchemaDocBuilder.MarkColumn(column, ref num);
            }
          }
        }
      }
    }

    /// <summary>
    /// Marks a column as set by the layout so that ApplyFieldDefinitions leaves it alone. It gives
    /// the column the current RowNo and advances the counter by 10, for example 100, then 110.
    /// </summary>
    private static void MarkColumn(SysSetColumn column, ref int rno)
    {
      column.IsDirty = true;
      column.RowNo = rno;
      rno += 10;
    }

    /// <summary>
    /// Turns a column into a static name/value picklist stored as INT. PlainFieldCode makes it a
    /// plain single-value field instead, and SpecialFieldCode points it at SpecialDict without
    /// registering options. Boolean columns get two fixed options for four known field names, or
    /// YesNoDict otherwise, and lose BoolAliasSuffix from their alias. Other columns use options
    /// split on '|', or caption plus two suffixes when options are empty.
    /// </summary>
    private static void ApplyStaticPicklist(
      SchemaBuilder argsInfo,
      SysSetColumn column,
      string options,
      string caption,
      string code)
    {
      if (code == Core2.FlowKeys.PlainFieldCode())
      {
        column.PropType = EntityPropType.Single;
        column.tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.DataType);
        return;
      }
      if (code == Core2.FlowKeys.SpecialFieldCode())
        column.RefSno = Core2.FlowKeys.SpecialDict();
      else if (column.DataType == DbCommonDataType.BOOL)
      {
        List<string> stringList = new List<string>();
        string str = column.ColumnDbName;
        if (str == Core2.FlowKeys.BoolField1())
        {
          stringList.Add(Core2.FlowKeys.BoolField1Option1());
          stringList.Add(Core2.FlowKeys.BoolField1Option2());
        }
        else if (str == Core2.FlowKeys.BoolField2())
        {
          stringList.Add(Core2.FlowKeys.BoolField2Option1());
          stringList.Add(Core2.FlowKeys.BoolField2Option2());
        }
        else if (str == Core2.FlowKeys.BoolField3())
        {
          stringList.Add(Core2.FlowKeys.BoolField3Option1());
          stringList.Add(Core2.FlowKeys.BoolField3Option2());
        }
        else if (str == Core2.FlowKeys.BoolField4())
        {
          stringList.Add(Core2.FlowKeys.BoolField4Option1());
          stringList.Add(Core2.FlowKeys.BoolField4Option2());
        }
        else
          column.RefSno = Core2.FlowKeys.YesNoDict();
        column.DataType = DbCommonDataType.INT;
        if (column.Alias.EndsWith(Core2.FlowKeys.BoolAliasSuffix()))
          column.Alias = column.Alias.Replace(Core2.FlowKeys.BoolAliasSuffix(), Core2.FlowKeys.Empty());
        // Columns that fall back to YesNoDict register nothing. Only the four known fields build
        // their own picklist.
        if (stringList.Count > 0)
        {
          column.RefSno = string.Join<string>('|', stringList);
          SchemaDocBuilder.RegisterStaticPicklist(column, stringList);
        }
      }
      else
      {
        List<string> stringList = new List<string>();
        if (string.IsNullOrEmpty(options))
        {
          stringList.Add(caption + Core2.FlowKeys.OptionSuffix1());
          stringList.Add(caption + Core2.FlowKeys.OptionSuffix2());
        }
        else
        {
          string[] strArray = options.Split('|');
          stringList.AddRange(strArray);
        }
        // RefSno is the option list itself: options "A|B|C" give RefSno "A|B|C". That value is
        // also the StaticDicList key, so columns with identical options share one picklist.
        column.RefSno = string.Join<string>('|', stringList);
        SchemaDocBuilder.RegisterStaticPicklist(column, stringList);
      }
      column.tagType = TagType.picklist;
      column.PropType = EntityPropType.NameValues;
      // Every picklist column leaves here as INT with Length 0, matching the numeric keys given to
      // the options.
      column.Length = 0;
      column.DataType = DbCommonDataType.INT;
    }

    /// <summary>
    /// Adds the column to the static picklist keyed by its RefSno. On first use it creates the
    /// picklist with the column's alias and name, and one entry per value keyed "0", "1" and so on
    /// in list order. Later columns with the same RefSno are only appended to refColList, so the
    /// first column's alias and name remain.
    /// </summary>
    private static void RegisterStaticPicklist(SysSetColumn column, List<string> values)
    {
      if (!DocDataContent.Current.StaticDicList.ContainsKey(column.RefSno))
      {
        StaticPicklist staticPicklist = new StaticPicklist();
        staticPicklist.alias = column.Alias;
        staticPicklist.name = column.RefSno;
        staticPicklist.refColList.Add(column);
        staticPicklist.remark = column.Name;
        staticPicklist.dict = new List<DictModel>();
        int num = 0;
        foreach (string str in values)
        {
          staticPicklist.dict.Add(new DictModel()
          {
            key = num.ToString(),
            value = str
          });
          ++num;
        }
        staticPicklist.package = Core2.FlowKeys.StaticPicklistPackage();
        DocDataContent.Current.StaticDicList.Add(staticPicklist.name, staticPicklist);
      }
      else
        DocDataContent.Current.StaticDicList[column.RefSno].refColList.Add(column);
    }

    /// <summary>
    /// Binds a reference column to a dynamic picklist named by its RefSno. LegacyRefSno is
    /// redirected to ReplacementRefSno, and SharedPicklistFirstRef is left alone; neither registers
    /// anything. Otherwise the first column for a RefSno loads the referenced table, trims a
    /// reference suffix from the column alias and creates the picklist, bound with the given select
    /// SQL and source table. Later columns are only appended. If the referenced table is not
    /// physical, nothing is registered.
    /// </summary>
    private static void ApplyDynamicPicklist(
      SchemaBuilder argsInfo,
      SysSetColumn column,
      string selectSql,
      string fromTableCode)
    {
      if (column.RefSno == Core2.FlowKeys.LegacyRefSno())
      {
        column.RefSno = Core2.FlowKeys.ReplacementRefSno();
        return;
      }
      if (column.RefSno == Core2.FlowKeys.SharedPicklistFirstRef())
        return;
      if (!DocDataContent.Current.DyPicklistList.ContainsKey(column.RefSno))
      {
        SysSetTable sysSetTable = SchemaDocBuilder.GetOrLoadRefTable(argsInfo, column.RefSno);
        if (sysSetTable != null)
        {
          // Aliases of three characters or fewer are kept whole. Longer ones lose the first
          // matching suffix of RefAliasSuffix, IdAlias or RefAliasSuffix2, checked in that order.
          if (column.Alias.Length > 3)
          {
            string alias = column.Alias;
            if (alias.EndsWith(Core2.FlowKeys.RefAliasSuffix()))
              column.Alias = column.Alias.Replace(Core2.FlowKeys.RefAliasSuffix(), Core2.FlowKeys.Empty());
            else if (alias.EndsWith(Core2.FlowKeys.IdAlias()))
              column.Alias = column.Alias.Replace(Core2.FlowKeys.IdAlias(), Core2.FlowKeys.Empty());
            else if (alias.EndsWith(Core2.FlowKeys.RefAliasSuffix2()))
              column.Alias = column.Alias.Replace(Core2.FlowKeys.RefAliasSuffix2(), Core2.FlowKeys.Empty());
          }
          DyPicklist dyPicklist = new DyPicklist();
          dyPicklist.alias = sysSetTable.Alias;
          dyPicklist.name = column.RefSno;
          dyPicklist.refColList.Add(column);
          dyPicklist.BindWithColumnNames(sysSetTable, selectSql, fromTableCode);
          // The package is the DataType of the referenced table's definition, when one exists
          // under its physical name.
          if (argsInfo.TableDefinitions.ContainsKey(sysSetTable.PhysicalName))
            dyPicklist.package = argsInfo.TableDefinitions[sysSetTable.PhysicalName].DataType;
          DocDataContent.Current.DyPicklistList.Add(dyPicklist.name, dyPicklist);
        }
      }
      else
        DocDataContent.Current.DyPicklistList[column.RefSno].refColList.Add(column);
    }

    /// <summary>
    /// Imports a main/sub form. Both tables get column aliases. The main table takes the cleaned
    /// form name as its alias, and the sub table takes that name plus SubTableAliasSuffix. Only the
    /// main table gets the layout and main-form treatment. Both are registered, then a
    /// MainSubRelation joins the main table's IdFieldCode column to the sub table's
    /// ParentIdFieldCode column; either column is null if not found.
    /// </summary>
    private static void ImportMainSubForm(
      string tableMeaning,
      string jspName,
      string tableChinese,
      DataRow row,
      SchemaBuilder argsInfo)
    {
      string str1 = SchemaDocBuilder.NormalizeFormName(DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormNameColumn()));
      string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
      string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.SubTableColumn());
      string tableAlias = str1 + Core2.FlowKeys.SubTableAliasSuffix();
      SysSetTable table1 = SchemaDocBuilder.GetOrLoadTable(argsInfo, rowStringValue1);
      SysSetTable table2 = SchemaDocBuilder.GetOrLoadTable(argsInfo, rowStringValue2);
      SchemaDocBuilder.ApplyColumnAliases(argsInfo, rowStringValue1, table1);
      SchemaDocBuilder.ApplyColumnAliases(argsInfo, rowStringValue2, table2);
      table1.Alias = str1;
      table2.Alias = tableAlias;
      SchemaDocBuilder.ApplyFormLayout(argsInfo, tableChinese, table1);
      // Keys are normalized before ApplyFieldDefinitions, so the key flags it reads are already
      // final.
      SchemaDocBuilder.NormalizePrimaryKey(argsInfo, table1);
      SchemaDocBuilder.NormalizePrimaryKey(argsInfo, table2);
      SchemaDocBuilder.ApplyFieldDefinitions(argsInfo, rowStringValue1, table1, true);
      SchemaDocBuilder.ApplyFieldDefinitions(argsInfo, rowStringValue2, table2, false);
      SchemaDocBuilder.RegisterFormTable(argsInfo, table1);
      SchemaDocBuilder.RegisterFormTable(argsInfo, table2);
      // Looked up after NormalizePrimaryKey, so a generated Id column, or a parent id renamed to
      // Id, is found.
      SysSetColumn sysSetColumn1 = SysSetColumn.FindColumnByDbName(table1.ColumnList, Core2.FlowKeys.IdFieldCode());
      SysSetColumn sysSetColumn2 = SysSetColumn.FindColumnByDbName(table2.ColumnList, Core2.FlowKeys.ParentIdFieldCode());
      MainSubRelation mainSubRelation = new MainSubRelation()
      {
        MainTable = table1,
        SubTable = table2,
        MainCol = sysSetColumn1,
        SubCol = sysSetColumn2
      };
      DocDataContent.Current.FormMainSubRelationList.Add(mainSubRelation);
    }

    /// <summary>
    /// Registers a table under its physical name only once; a second call for the same physical
    /// name changes nothing. Before adding, the alias is made unique by appending 1, 2 and so on:
    /// if FindTableByAlias finds Order and Order1, the table becomes Order2.
    /// </summary>
    private static void RegisterFormTable(SchemaBuilder argsInfo, SysSetTable table)
    {
      if (!DocDataContent.Current.formTable.ContainsKey(table.PhysicalName))
      {
        string key = table.Alias;
        SysSetTable sysSetTable = DocDataContent.Current.FindTableByAlias(key);
        int num = 1;
        while (sysSetTable != null)
        {
          key = table.Alias + (num++).ToString();
          sysSetTable = DocDataContent.Current.FindTableByAlias(key);
        }
        table.Alias = key;
        DocDataContent.Current.formTable.Add(table.PhysicalName, table);
      }
    }

    /// <summary>
    /// Copies a table definition's alias, camel-cased ColumnName, script path and package onto the
    /// table, then copies each column's caption and camel-cased Description from its field
    /// definition. argsInfo may be null, and then only the length and order rules apply. VARCHAR
    /// and CHAR columns shorter than 50 are widened to 50. Each RowNo becomes 1000 + 10 × RowNo, so
    /// schema position 3 gives 1030, after all layout-ordered columns.
    /// </summary>
    private static void ApplyTableDefinition(
      SchemaBuilder argsInfo,
      string tableCode,
      SysSetTable table)
    {
      if (argsInfo != null && argsInfo.TableDefinitions.ContainsKey(tableCode))
      {
        table.Alias = argsInfo.TableDefinitions[tableCode].TableName;
        table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(argsInfo.TableDefinitions[tableCode].ColumnName));
        table.SetScriptPath(argsInfo.TableDefinitions[tableCode].DataType);
        table.PackageNo = argsInfo.TableDefinitions[tableCode].DataType;
      }
      foreach (SysSetColumn column in table.ColumnList)
      {
        if (argsInfo != null && argsInfo.FieldDefinitions.ContainsKey(column.ColumnDbName))
        {
          column.Alias = argsInfo.FieldDefinitions[column.ColumnDbName].Caption;
          column.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(argsInfo.FieldDefinitions[column.ColumnDbName].Description));
        }
        if ((column.DataType == DbCommonDataType.VARCHAR || column.DataType == DbCommonDataType.CHAR) && column.Length < 50)
          column.Length = 50;
        column.RowNo = 1000 + 10 * column.RowNo;
      }
    }

    /// <summary>
    /// With ParentIdFieldCode among several keys, the parent id becomes VARCHAR(50) at RowNo 5 and
    /// key flags not on an IdFieldCode column are cleared. If AltKeyFieldCode is also a key, an
    /// existing Id column, or else the renamed alt key, becomes key type 2. A lone parent-id key is
    /// renamed to IdFieldCode. A lone Id key is kept as VARCHAR(50) type 2. Every other case goes
    /// to AddGeneratedPrimaryKey.
    /// </summary>
    private static void NormalizePrimaryKey(SchemaBuilder argsInfo, SysSetTable table)
    {
      List<SysSetColumn> keyColumns = SysSetColumn.BuildSqlTypeText(table.ColumnList);
      SysSetColumn sysSetColumn1 = SysSetColumn.FindColumnByDbName(keyColumns, Core2.FlowKeys.ParentIdFieldCode());
      SysSetColumn sysSetColumn2 = SysSetColumn.FindColumnByDbName(keyColumns, Core2.FlowKeys.IdFieldCode());
      SysSetColumn sysSetColumn3 = SysSetColumn.FindColumnByDbName(keyColumns, Core2.FlowKeys.AltKeyFieldCode());
      // refPKColumn is looked up among all columns, not only keys, so an Id column that is not a
      // key can still be promoted or demoted.
      SysSetColumn refPKColumn = SysSetColumn.FindColumnByDbName(table.ColumnList, Core2.FlowKeys.IdFieldCode());
      // Example: keys ParentIdFieldCode and AltKeyFieldCode with no Id column. The alt key is
      // renamed to IdFieldCode with type 2, and the parent id becomes VARCHAR(50) at RowNo 5.
      // ClearKeyFlags then drops the parent id's flag, leaving the renamed column as the only key.
      if (sysSetColumn1 != null)
      {
        if (keyColumns.Count > 1)
        {
          if (sysSetColumn3 != null)
          {
            if (refPKColumn != null)
            {
              refPKColumn.KeyType = 2;
              refPKColumn.Name = Core2.FlowKeys.IdCaption();
              refPKColumn.DataType = DbCommonDataType.VARCHAR;
              refPKColumn.Length = 50;
            }
            else
            {
              sysSetColumn3.ColumnDbName = Core2.FlowKeys.IdFieldCode();
              sysSetColumn3.Name = Core2.FlowKeys.IdCaption();
              sysSetColumn3.KeyType = 2;
              sysSetColumn3.DataType = DbCommonDataType.VARCHAR;
            }
          }
          sysSetColumn1.DataType = DbCommonDataType.VARCHAR;
          sysSetColumn1.Length = 50;
          sysSetColumn1.RowNo = 5;
          // Only columns whose ColumnDbName equals IdFieldCode keep their key flag.
          SchemaDocBuilder.ClearKeyFlags(keyColumns, Core2.FlowKeys.IdFieldCode());
        }
        else
        {
          sysSetColumn1.KeyType = 2;
          sysSetColumn1.Name = Core2.FlowKeys.IdCaption();
          sysSetColumn1.ColumnDbName = Core2.FlowKeys.IdFieldCode();
          sysSetColumn1.DataType = DbCommonDataType.VARCHAR;
          sysSetColumn1.Length = 50;
          sysSetColumn1.RowNo = 5;
        }
      }
      else if (keyColumns.Count == 1)
      {
        if (sysSetColumn2 != null)
        {
          sysSetColumn2.DataType = DbCommonDataType.VARCHAR;
          sysSetColumn2.Length = 50;
          sysSetColumn2.KeyType = 2;
        }
        else
          SchemaDocBuilder.AddGeneratedPrimaryKey(argsInfo, table, keyColumns, refPKColumn);
      }
      else if (keyColumns.Count > 1)
        SchemaDocBuilder.AddGeneratedPrimaryKey(argsInfo, table, keyColumns, refPKColumn);
      else
        SchemaDocBuilder.AddGeneratedPrimaryKey(argsInfo, table, keyColumns, refPKColumn);
    }

    /// <summary>
    /// Clears every existing key flag and turns an IdFieldCode column into a plain VARCHAR(50)
    /// column named LegacyIdField. It then appends a new hidden key column. The demoted column
    /// gets LegacyIdField as both ColumnDbName and Name.
    /// </summary>
    private static void AddGeneratedPrimaryKey(
      SchemaBuilder argsInfo,
      SysSetTable table,
      List<SysSetColumn> keyColumns,
      SysSetColumn refPKColumn)
    {
      // Runs before the new column exists, so only the old key columns can be cleared.
      SchemaDocBuilder.ClearKeyFlags(keyColumns, Core2.FlowKeys.Empty());
      if (refPKColumn != null)
      {
        refPKColumn.KeyType = 0;
        refPKColumn.Name = Core2.FlowKeys.LegacyIdField();
        refPKColumn.ColumnDbName = Core2.FlowKeys.LegacyIdField();
        refPKColumn.DataType = DbCommonDataType.VARCHAR;
        refPKColumn.Length = 50;
      }
      SysSetColumn sysSetColumn = new SysSetColumn();
      sysSetColumn.SerialNo = SNO.NEW;
      SysSetupBuilder.InitBasicFields(sysSetColumn);
      sysSetColumn.KeyType = 2;
      sysSetColumn.Name = Core2.FlowKeys.IdCaption();
      sysSetColumn.ColumnDbName = Core2.FlowKeys.IdFieldCode();
      sysSetColumn.Alias = Core2.FlowKeys.IdAlias();
      sysSetColumn.PropType = EntityPropType.Single;
      sysSetColumn.DataType = DbCommonDataType.VARCHAR;
      sysSetColumn.Length = 50;
      sysSetColumn.TableSNO = table.SerialNo;
      sysSetColumn.SetExtraText(Core2.FlowKeys.IdExtraText());
      sysSetColumn.SetFieldShowType(FieldShowType.no);
      sysSetColumn.SetFieldDisabledType(FieldDisabledType.no);
      sysSetColumn.SetFieldOperatorType(FieldOperatorType.none);
      sysSetColumn.SetFieldFormat(Core2.FlowKeys.Empty());
      sysSetColumn.SetDefaultYesNo(DefaultYesNo.No);
      table.ColumnList.Add(sysSetColumn);
    }

    /// <summary>
    /// Sets KeyType 0 on every listed column whose ColumnDbName differs from skipJspKeyName.
    /// Columns outside keyColumns are untouched.
    /// </summary>
    private static void ClearKeyFlags(List<SysSetColumn> keyColumns, string skipJspKeyName)
    {
      foreach (SysSetColumn keyColumn in keyColumns)
      {
        if (keyColumn.ColumnDbName != skipJspKeyName)
          keyColumn.KeyType = 0;
      }
    }

    /// <summary>
    /// Loads the alias rows for a table code and copies each name onto the column with the matching
    /// database name. A name starting with DerivedFieldPrefix only fills an empty alias, while
    /// other non-empty names replace it. Rows with no matching column or an empty name are skipped.
    /// </summary>
    private static void ApplyColumnAliases(SchemaBuilder argsInfo, string tableCode, SysSetTable table)
    {
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.AliasSqlPrefix() + SchemaDocBuilder.EscapeSqlLiteral(tableCode) + Core2.FlowKeys.AliasSqlSuffix(), argsInfo.Database).Rows)
      {
        string fieldName = DbUtil.GetRowStringValue(row, Core2.FlowKeys.AliasNameColumn());
        string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.AliasCodeColumn());
        SysSetColumn column = SchemaDocBuilder.FindColumn(table, rowStringValue);
        if (column != null && !string.IsNullOrEmpty(fieldName) && (!fieldName.StartsWith(Core2.FlowKeys.DerivedFieldPrefix()) || string.IsNullOrEmpty(column.Alias)))
          column.Alias = fieldName;
      }
    }

    /// <summary>
    /// Returns the first column whose ColumnDbName equals fieldCode exactly (ordinal,
    /// case-sensitive), or null if none does.
    /// </summary>
    private static SysSetColumn FindColumn(SysSetTable sysSetTable, string fieldCode)
    {
      foreach (SysSetColumn column in sysSetTable.ColumnList)
      {
        if (column.ColumnDbName == fieldCode)
          return column;
      }
      return null;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal: a'b becomes a''b.
    /// null stays null.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Returns the first space-separated word after the first TypeSeparator. For text made of a
    /// head, the separator and " Dept code", it returns "Dept". Null or empty input gives Empty,
    /// and text without the separator makes the [1] index throw.
    /// </summary>
    public static string ExtractTypeName(string value)
    {
      return string.IsNullOrEmpty(value) ? Core2.FlowKeys.Empty() : value.Split(Core2.FlowKeys.TypeSeparator())[1].Trim().Split(' ')[0];
    }

    /// <summary>
    /// Loads and returns the schema of each listed table, or only of names containing
    /// TableNamePattern when OnlyPatternTables is set. argsInfo may be null. Duplicate names make
    /// Dictionary.Add throw, and a failed schema load throws from LoadTableSchema.
    /// </summary>
    private static Dictionary<string, SysSetTable> LoadTableSchemas(
      SchemaBuilder argsInfo,
      List<string> allTables,
      SysSetDatabase db,
      StringBuilder log)
    {
      Dictionary<string, SysSetTable> sysSetTableDictionary = new Dictionary<string, SysSetTable>();
      foreach (string tableName in allTables)
      {
        if (!SchemaDocBuilder.OnlyPatternTables || tableName.Contains(Core2.FlowKeys.TableNamePattern()))
        {
          SysSetTable sysSetTable = SchemaDocBuilder.LoadTableSchema(argsInfo, db, tableName, log);
          sysSetTableDictionary.Add(tableName, sysSetTable);
        }
      }
      return sysSetTableDictionary;
    }

    /// <summary>
    /// Builds a SysSetTable named after the physical table and fills its columns through
    /// PhysicalFactory.FillTableBySchema, which appends to log. It throws with SchemaLoadError if
    /// filling fails. Definitions are applied right after, so every table loaded here already has
    /// its columns renumbered from 1000.
    /// </summary>
    internal static SysSetTable LoadTableSchema(
      SchemaBuilder argsInfo,
      SysSetDatabase db,
      string tableName,
      StringBuilder log)
    {
      SysSetTable curTable = new SysSetTable();
      curTable.Name = tableName;
      curTable.PhysicalName = tableName;
      if (!PhysicalFactory.FillTableBySchema(ref curTable, db, null, ref log, false, true))
        throw new Exception(Core2.FlowKeys.SchemaLoadError());
      SchemaDocBuilder.ApplyTableDefinition(argsInfo, tableName, curTable);
      return curTable;
    }

    /// <summary>
    /// Returns a cached table, or loads and caches it when the name is in TableNames. Unknown names
    /// return null and are not cached. Callers share the cached object, so changes made by one form
    /// import are seen by the next import that uses the same table.
    /// </summary>
    private static SysSetTable GetOrLoadTable(SchemaBuilder argsInfo, string tableName)
    {
      if (argsInfo.TableInfos.ContainsKey(tableName))
        return argsInfo.TableInfos[tableName];
      if (!argsInfo.TableNames.Contains(tableName))
        return null;
      SysSetTable tempTable = SchemaDocBuilder.LoadTableSchema(argsInfo, argsInfo.Database, tableName, argsInfo.Script);
      argsInfo.TableInfos.Add(tableName, tempTable);
      return tempTable;
    }

    /// <summary>
    /// Same lookup and caching as GetOrLoadTable, used for picklist reference tables. Both write to
    /// the same TableInfos cache.
    /// </summary>
    private static SysSetTable GetOrLoadRefTable(SchemaBuilder argsInfo, string tableName)
    {
      string key = tableName;
      if (argsInfo.TableInfos.ContainsKey(key))
        return argsInfo.TableInfos[key];
      if (!argsInfo.TableNames.Contains(key))
        return null;
      SysSetTable tempTable = SchemaDocBuilder.LoadTableSchema(argsInfo, argsInfo.Database, key, argsInfo.Script);
      argsInfo.TableInfos.Add(key, tempTable);
      return tempTable;
    }

    /// <summary>
    /// Describes the SQL Server source database from FlowKeys settings. Every entry point in this
    /// class starts from this object.
    /// </summary>
    public static SysSetDatabase CreateSourceDatabase()
    {
      SysSetDatabase sysSetDatabase = new SysSetDatabase();
      sysSetDatabase.DbType = DatabaseType.SqlServer;
      sysSetDatabase.DbDataSource = Core2.FlowKeys.SourceDbHost();
      sysSetDatabase.DbUserName = Core2.FlowKeys.SourceDbUser();
      sysSetDatabase.DbUserPwd = Core2.FlowKeys.SourceDbPassword();
      sysSetDatabase.DbDbName = Core2.FlowKeys.SourceDbName();
      sysSetDatabase.Name = Core2.FlowKeys.SourceDbName();
      sysSetDatabase.Remark = sysSetDatabase.Name;
      sysSetDatabase.IsEnabled = true;
      return sysSetDatabase;
    }

    /// <summary>
    /// Deletes an existing file first, then writes the content with File.WriteAllText's default
    /// UTF-8 encoding.
    /// </summary>
    private static void WriteFile(string path, string content)
    {
      if (File.Exists(path))
        File.Delete(path);
      File.WriteAllText(path, content);
    }

    /// <summary>
    /// Reads field labels and keeps the first row for each code, giving it a Description from
    /// BuildFieldCode; later rows with the same code are ignored. Each kept definition appends its
    /// script to a builder whose text stays local.
    /// </summary>
    public static void ExportFieldLabels()
    {
      StringBuilder stringBuilder = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.FieldLabelSql(), db);
      Dictionary<string, FieldDefinition> dictionary1 = new Dictionary<string, FieldDefinition>();
      foreach (DataRow row in dataTable.Rows)
      {
        FieldDefinition fieldDefinition = new FieldDefinition();
        fieldDefinition.Code = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldCodeColumn());
        fieldDefinition.Caption = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldCaptionColumn());
        if (!dictionary1.ContainsKey(fieldDefinition.Code))
        {
          dictionary1.Add(fieldDefinition.Code, fieldDefinition);
          fieldDefinition.Description = SchemaDocBuilder.BuildFieldCode(fieldDefinition.Code);
        }
      }
      foreach (string key in dictionary1.Keys)
        dictionary1[key].AppendScript(stringBuilder);
      string str = stringBuilder.ToString();
    }

    /// <summary>
    /// Replaces every match of k, wrapped in RegexBoundary on both sides, with v. k is inserted
    /// into the pattern as is, so it is matched as regular-expression text. A new Regex is built on
    /// each call.
    /// </summary>
    internal static string ReplaceWithRegex(string content, string k, string v)
    {
      Regex regex = new Regex(Core2.FlowKeys.RegexBoundary() + k + Core2.FlowKeys.RegexBoundary());
      content = regex.Replace(content, v);
      return content;
    }

    /// <summary>
    /// Runs the alias replacements over TemplateSample. The resulting length is not returned.
    /// </summary>
    public static void VerifyTemplateReplacement(SchemaBuilder argsInfo)
    {
      int length = SchemaDocBuilder.ApplyTemplateReplacements(argsInfo, Core2.FlowKeys.TemplateSample()).Length;
    }

    /// <summary>
    /// Applies every alias in dictionary order, each over the output of the previous one. A
    /// replacement value that matches a later key is therefore replaced again.
    /// </summary>
    public static string ApplyTemplateReplacements(SchemaBuilder argsInfo, string jspContent)
    {
      foreach (string key in argsInfo.Aliases.Keys)
        jspContent = SchemaDocBuilder.ReplaceWithRegex(jspContent, key, argsInfo.Aliases[key]);
      return jspContent;
    }

    /// <summary>
    /// Builds the code rename map. Each table definition key maps to its ColumnName and each field
    /// definition code to its Description, and identical pairs are skipped. Table entries are added
    /// first, so on a shared key the table mapping wins.
    /// </summary>
    private static void BuildAliases(SchemaBuilder argsInfo)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      foreach (string key1 in argsInfo.TableDefinitions.Keys)
      {
        string str1 = argsInfo.TableDefinitions[key1].ColumnName;
        if (key1 != str1 && !dictionary.ContainsKey(key1))
          dictionary.Add(key1, str1);
      }
      foreach (string key2 in argsInfo.FieldDefinitions.Keys)
      {
        string str2 = argsInfo.FieldDefinitions[key2].Description;
        if (key2 != str2 && !dictionary.ContainsKey(key2))
          dictionary.Add(key2, str2);
      }
      argsInfo.Aliases = dictionary;
    }

    /// <summary>
    /// Fills missing form codes in the source database. Rows that have a code build a
    /// jsp-name-to-code map, with the first row winning. Rows without a code are matched by
    /// MatchTableCode, and each match is written with an update statement built from UpdateCodeSql
    /// parts and escaped values. Unmatched jsp names are collected in errors, and the counts stay
    /// local.
    /// </summary>
    public static void ExportStaticDictionaries()
    {
      StringBuilder stringBuilder = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      List<string> allTables = PhysicalFactory.GetAllTables(db);
      Dictionary<string, SysSetTable> tables1 = new Dictionary<string, SysSetTable>();
      Dictionary<string, FieldDefinition> tablesInfo = new Dictionary<string, FieldDefinition>();
      Dictionary<string, TableDefinition> functionInfo = new Dictionary<string, TableDefinition>();
      SchemaDocBuilder.LoadDefinitions(tablesInfo, functionInfo, db);
      SchemaBuilder argsInfo1 = new SchemaBuilder();
      argsInfo1.Script = stringBuilder;
      argsInfo1.Database = db;
      argsInfo1.TableInfos = tables1;
      argsInfo1.TableNames = allTables;
      argsInfo1.FieldDefinitions = tablesInfo;
      argsInfo1.TableDefinitions = functionInfo;
      SchemaBuilder argsInfo2 = argsInfo1;
      // FormCodeSql rows are read twice: first to collect known codes, then to find rows lacking
      // one.
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.FormCodeSql(), argsInfo2.Database);
      Dictionary<string, string> chinese2CodeDict = new Dictionary<string, string>();
      foreach (DataRow row in dataTable.Rows)
      {
        string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormCodeColumn());
        string index = row[Core2.FlowKeys.JspNameColumn()].ToString();
        if (!string.IsNullOrEmpty(rowStringValue) && !chinese2CodeDict.ContainsKey(index))
          chinese2CodeDict.Add(index, rowStringValue);
      }
      Dictionary<string, string> sql2CodeDict = new Dictionary<string, string>();
      List<string> errors = new List<string>();
      foreach (DataRow row in dataTable.Rows)
      {
        string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormCodeColumn());
        string tableMeaning = row[Core2.FlowKeys.TableTypeColumn()].ToString();
        string str1 = row[Core2.FlowKeys.JspNameColumn()].ToString();
        string chinese1 = row[Core2.FlowKeys.TableChineseColumn()].ToString();
        if (string.IsNullOrEmpty(rowStringValue1))
        {
          if (tableMeaning == Core2.FlowKeys.DetailTableType())
          {
            if (str1.StartsWith(Core2.FlowKeys.SubFormPrefix()))
              SchemaDocBuilder.MatchTableCode(tableMeaning, str1, chinese1, chinese2CodeDict, sql2CodeDict, errors);
          }
          else if (tableMeaning == Core2.FlowKeys.SingleTableType() || tableMeaning == Core2.FlowKeys.MainSubTableType())
            SchemaDocBuilder.MatchTableCode(tableMeaning, str1, chinese1, chinese2CodeDict, sql2CodeDict, errors);
        }
      }
      foreach (string key1 in sql2CodeDict.Keys)
      {
        string str2 = sql2CodeDict[key1];
        string str3 = Core2.FlowKeys.UpdateCodeSqlPrefix() + SchemaDocBuilder.EscapeSqlLiteral(str2) + Core2.FlowKeys.UpdateCodeSqlMiddle() + SchemaDocBuilder.EscapeSqlLiteral(key1) + Core2.FlowKeys.SqlQuoteEnd();
        // Each update runs as its own ExecNonQuery call on a new provider, with no enclosing
        // transaction in this method.
        ProviderFactory.CreateProvider(db).ExecNonQuery(str3);
      }
      int count1 = sql2CodeDict.Count;
      int count2 = errors.Count;
    }

    /// <summary>
    /// Finds a form code for jspName: first under jspName plus FormNameSuffix, then, for sub-form
    /// names, under the name with SubFormPrefix replaced by MainFormPrefix, with and then without
    /// the suffix. A match is stored under tableChinese, and Dictionary.Add throws if that text was
    /// already matched. With no match, jspName is added to errors.
    /// </summary>
    private static void MatchTableCode(
      string tableMeaning,
      string jspName,
      string tableChinese,
      Dictionary<string, string> chinese2CodeDict,
      Dictionary<string, string> sql2CodeDict,
      List<string> errors)
    {
      string str = Core2.FlowKeys.Empty();
      if (chinese2CodeDict.ContainsKey(jspName + Core2.FlowKeys.FormNameSuffix()))
      {
        str = chinese2CodeDict[jspName + Core2.FlowKeys.FormNameSuffix()];
      }
      else
      {
        if (jspName.StartsWith(Core2.FlowKeys.SubFormPrefix()))
        {
          string key = jspName.Replace(Core2.FlowKeys.SubFormPrefix(), Core2.FlowKeys.MainFormPrefix());
          if (chinese2CodeDict.ContainsKey(key + Core2.FlowKeys.FormNameSuffix()))
            str = chinese2CodeDict[key + Core2.FlowKeys.FormNameSuffix()];
          else if (chinese2CodeDict.ContainsKey(key))
            str = chinese2CodeDict[key];
        }
      }
      if (string.IsNullOrEmpty(str))
      {
        errors.Add(jspName);
      }
      else
      {
        string index = tableChinese;
        sql2CodeDict.Add(index, str);
      }
    }

    /// <summary>
    /// Loads schemas for every defined function table and sorts the tables that have an IdFieldCode
    /// column. Those where it is a key go to sqlErr. Those where it is not a key and no
    /// LegacyIdField column exists go to pkErr. Tables without an Id column are not listed, and the
    /// counts stay local.
    /// </summary>
    public static void ReportOrphanTables()
    {
      StringBuilder stringBuilder = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      List<string> allTables = PhysicalFactory.GetAllTables(db);
      DataTable dataTable1 = LoadGenData.SelectSql(Core2.FlowKeys.FunctionListSql(), db);
      List<string> stringList = new List<string>();
      foreach (DataRow row in dataTable1.Rows)
      {
        TableDefinition tableDefinition = new TableDefinition();
        tableDefinition.LoadFromRow(row);
        // Only schema names are kept from each definition.
        stringList.Add(tableDefinition.SchemaName);
      }
      Dictionary<string, SysSetTable> tables1 = SchemaDocBuilder.LoadTableSchemas(null, stringList, db, stringBuilder);
      List<string> sqlErr = new List<string>();
      List<string> pkErr = new List<string>();
      foreach (string key in tables1.Keys)
      {
        SysSetTable sysSetTable = tables1[key];
        SysSetColumn sysSetColumn1 = SysSetColumn.FindColumnByDbName(sysSetTable.ColumnList, Core2.FlowKeys.IdFieldCode());
        if (sysSetColumn1 != null)
        {
          if (sysSetColumn1.KeyType > 0)
            sqlErr.Add(key);
          else if (SysSetColumn.FindColumnByDbName(sysSetTable.ColumnList, Core2.FlowKeys.LegacyIdField()) == null)
            pkErr.Add(key);
        }
      }
      int count1 = sqlErr.Count;
      int count2 = pkErr.Count;
    }

    /// <summary>
    /// Groups column names by the Type value of KeyColumnSql rows. A group with one column adds one
    /// to that column name's count. Larger groups are tested for three pairs, each counted once per
    /// group that holds both names. Example: a group of ParentIdFieldCode, IdFieldCode and
    /// AltKeyFieldCode adds one to all three pair counters.
    /// </summary>
    public static void CountRelationPatterns()
    {
      new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.KeyColumnSql(), db);
      Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
      foreach (DataRow row in dataTable.Rows)
      {
        string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.ColumnNameColumn());
        string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.TypeColumn());
        if (dictionary.ContainsKey(rowStringValue2))
          dictionary[rowStringValue2].Add(rowStringValue1);
        else
          dictionary.Add(rowStringValue2, new List<string>()
          {
            rowStringValue1
          });
      }
      Dictionary<string, int> dictionary1 = new Dictionary<string, int>();
      int num1 = 0;
      int num2 = 0;
      int num3 = 0;
      foreach (string key in dictionary.Keys)
      {
        List<string> stringList = dictionary[key];
        if (stringList.Count == 1)
        {
          string index = stringList[0];
          if (dictionary1.ContainsKey(index))
            dictionary1[index] = dictionary1[index] + 1;
          else
            dictionary1.Add(index, 1);
        }
        else
        {
          if (stringList.Contains(Core2.FlowKeys.ParentIdFieldCode()) && stringList.Contains(Core2.FlowKeys.AltKeyFieldCode()))
            ++num1;
          if (stringList.Contains(Core2.FlowKeys.IdFieldCode()) && stringList.Contains(Core2.FlowKeys.AltKeyFieldCode()))
            ++num2;
          if (stringList.Contains(Core2.FlowKeys.IdFieldCode()) && stringList.Contains(Core2.FlowKeys.ParentIdFieldCode()))
            ++num3;
        }
      }
      int count = dictionary1.Count;
    }

    /// <summary>
    /// Computes each function's table code with BuildTableCode, stores it in ColumnName, then calls
    /// ExecuteAddColumn for every definition. A duplicate SchemaName makes Dictionary.Add throw
    /// before anything is executed.
    /// </summary>
    public static void ComputeTableAliases()
    {
      StringBuilder stringBuilder = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      DataTable dataTable1 = LoadGenData.SelectSql(Core2.FlowKeys.FunctionListSql(), db);
      Dictionary<string, TableDefinition> dictionary1 = new Dictionary<string, TableDefinition>();
      foreach (DataRow row in dataTable1.Rows)
      {
        TableDefinition tableDefinition = new TableDefinition();
        tableDefinition.LoadFromRow(row);
        dictionary1.Add(tableDefinition.SchemaName, tableDefinition);
        tableDefinition.ColumnName = SchemaDocBuilder.BuildTableCode(tableDefinition.SchemaName, tableDefinition);
      }
      foreach (string key in dictionary1.Keys)
        dictionary1[key].ExecuteAddColumn(db);
    }

    /// <summary>
    /// Derives a table code. A leading FunctionCodePrefix loses the first two characters, and the
    /// rest passes through ToSafeIdentifier, replaceColumnName and NormalizeWithUnderscore. A
    /// result without '_' that is a reserved word gets TableCodePrefix. function_code must not be
    /// null.
    /// </summary>
    private static string BuildTableCode(string function_code, TableDefinition functionInfo)
    {
      string str = function_code;
      if (str.StartsWith(Core2.FlowKeys.FunctionCodePrefix()))
        str = str.Substring(2);
      string uniForm = SysSetDatabase.ToSafeIdentifier(str);
      string columnName = SysSetDatabase.replaceColumnName(uniForm);
      string pinyin = CaseConverter.NormalizeWithUnderscore(columnName);
      if (!pinyin.Contains('_') && InputValidator.IsReservedWord(pinyin))
        pinyin = Core2.FlowKeys.TableCodePrefix() + pinyin;
      return pinyin;
    }

    /// <summary>
    /// Loads every field definition, sets its Description from BuildFieldCode, then calls
    /// ExecuteDelete for each. Duplicate codes make Dictionary.Add throw before any call.
    /// </summary>
    public static void ComputeFieldNames()
    {
      new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      DataTable dataTable = LoadGenData.SelectSql(Core2.FlowKeys.FieldListSql(), db);
      Dictionary<string, FieldDefinition> dictionary1 = new Dictionary<string, FieldDefinition>();
      foreach (DataRow row in dataTable.Rows)
      {
        FieldDefinition fieldDefinition = new FieldDefinition();
        fieldDefinition.LoadFromRow(row);
        dictionary1.Add(fieldDefinition.Code, fieldDefinition);
        fieldDefinition.Description = SchemaDocBuilder.BuildFieldCode(fieldDefinition.Code);
      }
      foreach (string key in dictionary1.Keys)
        dictionary1[key].ExecuteDelete(db);
    }

    /// <summary>
    /// Same steps as BuildTableCode, using DerivedFieldPrefix and FieldCodePrefix. The first two
    /// characters are removed when the prefix is present, and a code containing '_' is never
    /// prefixed.
    /// </summary>
    private static string BuildFieldCode(string tableMeaning)
    {
      string str = tableMeaning;
      if (str.StartsWith(Core2.FlowKeys.DerivedFieldPrefix()))
        str = str.Substring(2);
      string uniForm = SysSetDatabase.ToSafeIdentifier(str);
      string columnName = SysSetDatabase.replaceColumnName(uniForm);
      string pinyin = CaseConverter.NormalizeWithUnderscore(columnName);
      if (!pinyin.Contains('_') && InputValidator.IsReservedWord(pinyin))
        pinyin = Core2.FlowKeys.FieldCodePrefix() + pinyin;
      return pinyin;
    }

    /// <summary>
    /// Enriches table and field definitions from form data and writes them back. Form rows set
    /// table names from the cleaned form name. Picklist, select and plain field rows set a
    /// definition's Formula and ParentCode only when TrySetCode accepts the cleaned label. Name
    /// rows then set table names and field codes, and sub tables get the main form name plus
    /// SubTableAliasSuffix. Finally ExecuteAlterSchema runs for each table definition and
    /// ExecuteUpdate for each field definition.
    /// </summary>
    public static void LoadMetadataFromDatabase()
    {
      StringBuilder log = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      Dictionary<string, FieldDefinition> tablesInfo = new Dictionary<string, FieldDefinition>();
      Dictionary<string, TableDefinition> functionInfo = new Dictionary<string, TableDefinition>();
      SchemaDocBuilder.LoadDefinitions(tablesInfo, functionInfo, db);
      DataTable dataTable1 = LoadGenData.SelectSql(Core2.FlowKeys.FormTableSql(), db);
      foreach (DataRow row in dataTable1.Rows)
      {
        string formName = SchemaDocBuilder.NormalizeFormName(DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormNameColumn()));
        string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.MainTableColumn());
        // The indexer throws KeyNotFoundException when a form's main table has no definition.
        functionInfo[rowStringValue].TrySetTableName(formName);
      }
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.PicklistFieldSql(), db).Rows)
      {
        string lowerKey = SchemaDocBuilder.NormalizeLabel(DbUtil.GetRowStringValue(row, Core2.FlowKeys.LabelColumn()));
        string rowStringExist = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldColumn());
        if (tablesInfo.ContainsKey(rowStringExist) && tablesInfo[rowStringExist].TrySetCode(lowerKey))
        {
          string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.ValueTextColumn());
          // Picklist rows store the referenced type name in Formula, the reference SQL in Unit and
          // the reference table in Remark. ApplyFieldDefinitions reads them back with those
          // meanings.
          tablesInfo[rowStringExist].Formula = SchemaDocBuilder.ExtractTypeName(rowStringValue1);
          tablesInfo[rowStringExist].Unit = DbUtil.GetRowStringValue(row, Core2.FlowKeys.RefSqlColumn());
          tablesInfo[rowStringExist].Remark = DbUtil.GetRowStringValue(row, Core2.FlowKeys.RefTableColumn());
          // ParentCode is set from the TagType name, which ApplyFieldDefinitions compares with
          // PicklistTagName and SelectTagName.
          tablesInfo[rowStringExist].ParentCode = TagType.picklist.ToString();
        }
      }
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.SelectFieldSql(), db).Rows)
      {
        string lowerKey = SchemaDocBuilder.NormalizeLabel(DbUtil.GetRowStringValue(row, Core2.FlowKeys.LabelColumn()));
        string rowStringExist = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldColumn());
        if (tablesInfo.ContainsKey(rowStringExist) && tablesInfo[rowStringExist].TrySetCode(lowerKey))
        {
          tablesInfo[rowStringExist].Formula = DbUtil.GetRowStringValue(row, Core2.FlowKeys.ValueTextColumn());
          tablesInfo[rowStringExist].ParentCode = TagType.Select.ToString();
        }
      }
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.PlainFieldSql(), db).Rows)
      {
        string lowerKey = SchemaDocBuilder.NormalizeLabel(DbUtil.GetRowStringValue(row, Core2.FlowKeys.LabelColumn()));
        string rowStringExist = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FieldColumn());
        if (tablesInfo.ContainsKey(rowStringExist) && tablesInfo[rowStringExist].TrySetCode(lowerKey))
        {
          tablesInfo[rowStringExist].Formula = DbUtil.GetRowStringValue(row, Core2.FlowKeys.ValueTextColumn());
          tablesInfo[rowStringExist].ParentCode = Core2.FlowKeys.Empty();
        }
      }
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.TableNameSql(), db).Rows)
      {
        string rowStringValue1 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FunctionCodeColumn());
        string rowStringValue2 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.FunctionNameColumn());
        if (functionInfo.ContainsKey(rowStringValue1))
          functionInfo[rowStringValue1].TrySetTableName(rowStringValue2);
        string rowStringValue3 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.AliasCodeColumn());
        string rowStringValue4 = DbUtil.GetRowStringValue(row, Core2.FlowKeys.AliasNameColumn());
        if (tablesInfo.ContainsKey(rowStringValue3))
          tablesInfo[rowStringValue3].TrySetCode(rowStringValue4);
      }
      foreach (DataRow row in dataTable1.Rows)
      {
        string headMeaning = SchemaDocBuilder.NormalizeFormName(DbUtil.GetRowStringValue(row, Core2.FlowKeys.FormNameColumn()));
        string rowStringValue = DbUtil.GetRowStringValue(row, Core2.FlowKeys.SubTableColumn());
        if (!string.IsNullOrEmpty(rowStringValue))
        {
          if (functionInfo.ContainsKey(rowStringValue))
            functionInfo[rowStringValue].TrySetTableName(headMeaning + Core2.FlowKeys.SubTableAliasSuffix());
          else
            log.AppendLine(Core2.FlowKeys.MissingSubFunctionMessage() + rowStringValue);
        }
      }
      string content = log.ToString();
      foreach (string key in functionInfo.Keys)
        functionInfo[key].ExecuteAlterSchema(db);
      foreach (string key in tablesInfo.Keys)
        tablesInfo[key].ExecuteUpdate(db);
    }

    /// <summary>
    /// Fills the two maps from FieldListSql, keyed by Code, and FunctionListSql, keyed by
    /// SchemaName. Add throws on a key that is already present, so the maps must not already hold
    /// these keys.
    /// </summary>
    private static void LoadDefinitions(
      Dictionary<string, FieldDefinition> tablesInfo,
      Dictionary<string, TableDefinition> functionInfo,
      SysSetDatabase db)
    {
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.FieldListSql(), db).Rows)
      {
        FieldDefinition fieldDefinition = new FieldDefinition();
        fieldDefinition.LoadFromRow(row);
        tablesInfo.Add(fieldDefinition.Code, fieldDefinition);
      }
      foreach (DataRow row in LoadGenData.SelectSql(Core2.FlowKeys.FunctionListSql(), db).Rows)
      {
        TableDefinition tableDefinition = new TableDefinition();
        tableDefinition.LoadFromRow(row);
        functionInfo.Add(tableDefinition.SchemaName, tableDefinition);
      }
    }

    /// <summary>
    /// Trims spaces and ASCII or full-width colons from both ends, then removes every Separator
    /// inside: " Name： " becomes "Name".
    /// </summary>
    private static string NormalizeLabel(string v)
    {
      return v.Trim().Trim(new char[3]{ ' ', ':', '：' }).Replace(Core2.FlowKeys.Separator(), Core2.FlowKeys.Empty());
    }

    /// <summary>
    /// Keeps the trimmed text before the first FormNameSeparator, then before the first
    /// FormNameSeparatorAlt.
    /// </summary>
    private static string NormalizeFormName(string v)
    {
      string str = v.Trim();
      if (str.Contains(Core2.FlowKeys.FormNameSeparator()))
        str = str.Split(Core2.FlowKeys.FormNameSeparator())[0];
      if (str.Contains(Core2.FlowKeys.FormNameSeparatorAlt()))
        str = str.Split(Core2.FlowKeys.FormNameSeparatorAlt())[0];
      return str;
    }

    /// <summary>
    /// Lists candidate form pages under OaSourceDir. It walks each module folder other than
    /// SkippedFolder, then that module's WebRootFolder, then each function folder there. A file is
    /// kept if it matches PagePattern, contains FormPageMarker and ends with none of six excluded
    /// suffixes. Each page is logged, and added to the list unless IsCancel is set. All table
    /// schemas are loaded first, so any schema failure stops the run before the scan.
    /// </summary>
    public static void ExportOaPages()
    {
      StringBuilder log = new StringBuilder();
      SysSetDatabase db = SchemaDocBuilder.CreateSourceDatabase();
      List<string> allTables = PhysicalFactory.GetAllTables(db);
      Dictionary<string, SysSetTable> tables1 = SchemaDocBuilder.LoadTableSchemas(null, allTables, db, log);
      string[] directories = Directory.GetDirectories(Core2.FlowKeys.OaSourceDir());
      string str = Core2.FlowKeys.Empty();
      SchemaBuilder argsInfo1 = new SchemaBuilder();
      argsInfo1.Script = log;
      argsInfo1.Database = db;
      argsInfo1.TableInfos = tables1;
      argsInfo1.TableNames = allTables;
      SchemaBuilder argsInfo2 = argsInfo1;
      List<TestImportOaPage> testImportOaPageList = new List<TestImportOaPage>();
      foreach (string path1 in directories)
      {
        str = Path.GetFileName(path1);
        // The second test is true when OnlyPatternTables is off or when the folder name equals
        // FinancePackage.
        if (!(str == Core2.FlowKeys.SkippedFolder()) && (!SchemaDocBuilder.OnlyPatternTables || !(str != Core2.FlowKeys.FinancePackage())))
        {
          foreach (string directory1 in Directory.GetDirectories(path1))
          {
            if (Path.GetFileName(directory1) == Core2.FlowKeys.WebRootFolder())
            {
              foreach (string directory2 in Directory.GetDirectories(directory1))
              {
                string directoryName = Path.GetFileName(directory2);
                foreach (string file in Directory.GetFiles(directory2, Core2.FlowKeys.PagePattern()))
                {
                  string fileName = Path.GetFileName(file);
                  if (fileName.Contains(Core2.FlowKeys.FormPageMarker()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix1()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix2()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix3()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix4()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix5()) && !fileName.EndsWith(Core2.FlowKeys.ExcludedPageSuffix6()))
                  {
                    log.AppendLine(str + Core2.FlowKeys.Separator() + directoryName + Core2.FlowKeys.Separator() + fileName);
                    TestImportOaPage testImportOaPage = new TestImportOaPage();
                    testImportOaPage.mainName = str;
                    testImportOaPage.funName = directoryName;
                    testImportOaPage.fileName = fileName;
                    if (!testImportOaPage.IsCancel)
                      testImportOaPageList.Add(testImportOaPage);
                  }
                }
              }
            }
          }
        }
      }
      WorkbookExporter toolkitCacheManager = new WorkbookExporter();
      string appTestDir = Core2.FlowKeys.Empty();
      toolkitCacheManager.ExportFormWorkbook(appTestDir);
      string content = log.ToString();
      // The page list replaces any earlier log at ExportLogPath, the same path
      // GenerateSchemaDocument writes.
      SchemaDocBuilder.WriteFile(Core2.FlowKeys.ExportLogPath(), log.ToString());
      int count = testImportOaPageList.Count;
    }
  }
}
