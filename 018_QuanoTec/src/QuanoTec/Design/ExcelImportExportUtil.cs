/*
 * Imports application design data from a parsed Excel workbook. Each sheet is routed by its name
 * to app packages, form tables, plain tables, views, reports, form relations or pick lists, and
 * every data row becomes a model through ReadSheetData and a per-type Convert callback.
 * ImportFunctionData then checks the models against each other and against stored records
 * (aliases, names, physical names, key columns, pick list and column references) and fills in
 * derived fields. When writeToDatabase is set, it writes packages, views, pick lists, tables,
 * forms, sub forms and reports, in that order. Its name lists and maps are shared and grow as the
 * checks run, so the order of the checks decides which duplicates are caught.
 * ImportTablesFromMessage is a separate path that infers a table's columns and value lists from
 * raw sheet cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;
using ZmHashList = com.jalvanix.ixritec.appcom.common.framework.ZmHashList;
using ZmReturnMsg = com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg;
using ExcelUtil = com.jalvanix.ixritec.appcom.common.util.ExcelUtil;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ETL;
using Core2;
using Core;
using Services;
using DataAccess2;
using Storage;
using Utilities;

namespace QuanoTec.Design;

public class ExcelImportExportUtil
{
    /// <summary>
    /// When true, text columns shorter than 50 are widened to 50 and the table pick list sheet is
    /// ignored. Choice columns with no known pick list then fall back to fixed pick lists instead
    /// of failing the import.
    /// </summary>
    internal static bool IsLegacyMode = false;
    /// <summary>
    /// Gates the whole write phase of ImportFunctionData. With false, an import only parses,
    /// validates and fills derived values, and nothing is stored.
    /// </summary>
    private static bool writeToDatabase = true;

    /// <summary>
    /// Runs a complete import against the stored settings, categories, masters and main business
    /// database, using a fixed file path and package number. Progress lines and any error text are
    /// gathered in sbrMsg.
    /// </summary>
    public static void Test()
    {
        StringBuilder sbrMsg = new StringBuilder();
        List<SysSetting> sysSettingList = new List<SysSetting>();
        new QuanoTec.Sys.DAL.SysSettingDal().SelectList(out sysSettingList, ref sbrMsg);
        List<SysCategory> sysCategoryList = null;
        new QuanoTec.Sys.DAL.SysCategoryDal().SelectListOrderByIgnoreName(out sysCategoryList, ref sbrMsg);
        List<SysMaster> sysMasterList = null;
        new QuanoTec.Sys.DAL.SysMasterDal().SelectList(out sysMasterList, ref sbrMsg);

        // The first stored setting serves as both the table app and the form app. An empty setting
        // list makes this index throw before any import work starts.
        SysSetting tableApp = sysSettingList[0];
        SysSetting formApp = tableApp;
        SysCategory tableCategory = null;
        SysCategory fromCategory = null;
        SysMaster formMaster = null;

        if (sysCategoryList != null && sysCategoryList.Count > 0)
        {
            SysCategory firstSysCategory = sysCategoryList[0];
            // The form category is the first category whose alias matches, and the loop stops
            // there. The table category is always the first category in the list, whether or not
            // it matched.
            foreach (SysCategory category in sysCategoryList)
            {
                if (category.Alias == ResourceKeys.awlt())
                {
                    fromCategory = category;
                    break;
                }
            }
            tableCategory = firstSysCategory;
        }
        // This loop has no break, so when several masters share the alias the last one wins. If
        // none matches, formMaster stays null, and the form and report steps later read its
        // members.
        foreach (SysMaster master in sysMasterList)
        {
            if (master.Alias == ResourceKeys.awlu())
            {
                formMaster = master;
            }
        }
        SysSetDatabase? database = null;
        SysSetDatabase databaseCondi = new SysSetDatabase() { Name = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.Name };
        // The main business database is looked up by its configured name. A failed lookup throws
        // with the gathered DAL message appended, because every table and view needs the database
        // serial number.
        if (!new QuanoTec.Sys.DAL.SysSetDatabaseDal().SelectByName(databaseCondi, out database, ref sbrMsg))
        {
            throw new Exception(ResourceKeys.awlv() + sbrMsg.ToString());
        }
        SysSetDatabase sysSetDatabase = database;
        // Every progress call appends the message, a separator and the percent as one line of
        // sbrMsg, so the whole run can be read back from that builder.
        DelLogWriter logWriter = new DelLogWriter((LogType logType, string msg, int percent) =>
        {
            sbrMsg.AppendLine(msg + ResourceKeys.axaa() + percent.ToString());
        });
        string filePath = ResourceKeys.awlw();
        string appPackageNo = ResourceKeys.ahpr();
        ZmReturnMsg returnMsg = ImportFunctionData(QuanoTec.Sys.Global.AppEnvironment.CultureTag, filePath, tableApp, tableCategory, sysSetDatabase, formApp, fromCategory, formMaster, appPackageNo, sbrMsg, logWriter);
        if (returnMsg.IsStatusError())
        {
            sbrMsg.Append(returnMsg.MsgContent);
        }
        sbrMsg.ToString();
    }

    /// <summary>
    /// Returns false, so the blocks that delete existing packages, menus, forms, tables, pick lists
    /// and reports before an import do not run, and the import only adds records.
    /// </summary>
    private static bool IsRemoveExisting()
    {
        return false;
    }

    /// <summary>
    /// Runs the import in three phases: parse and route sheets, validate and derive, then write. It
    /// returns the first error it meets as an error message; otherwise it returns the last message
    /// it assigned. tableApp and tableCategory stamp plain tables and form tables. formApp,
    /// fromCategory and formMaster are used for forms and reports. appPackageNo is the package
    /// given to rows that name none.
    /// </summary>
    public static ZmReturnMsg ImportFunctionData(string cultureTag, string filePath, SysSetting tableApp, SysCategory tableCategory, SysSetDatabase database, SysSetting formApp, SysCategory fromCategory, SysMaster formMaster, string appPackageNo, StringBuilder sbrMsg, DelLogWriter logWriter)
    {
        logWriter(LogType.SystemInformation, ResourceKeys.awlx(), 5);
        // The workbook is parsed into a message that holds one hash per sheet, each with a name
        // and a list of row hashes. A parse failure is returned unchanged, with its text also
        // added to sbrMsg.
        ZmReturnMsg returnMsg = ExcelUtil.ImportFromExcelFile(filePath);
        if (returnMsg.IsStatusError())
        {
            sbrMsg.Append(ResourceKeys.awly() + returnMsg.MsgContent);
            return returnMsg;
        }
        ZmHashList formTableSheet = null;
        ZmHashList tableSheet = null;
        ZmHashList pickListTableSheet = null;
        ZmHashList pickListSheet = null;
        ZmHashList viewSheet = null;
        ZmHashList appPackageSheet = null;
        ZmHashList relationSheet = null;
        ZmHashList reportSheet = null;
        Dictionary<string, ZmHashList> formColumnSheetMap = new Dictionary<string, ZmHashList>();
        Dictionary<string, ZmHashList> tableColumnSheetMap = new Dictionary<string, ZmHashList>();
        Dictionary<string, ZmHashList> viewColumnSheetMap = new Dictionary<string, ZmHashList>();
        Dictionary<string, ZmHashList> pickListConstSheetMap = new Dictionary<string, ZmHashList>();
        Dictionary<string, ZmHashList> reportFieldSheetMap = new Dictionary<string, ZmHashList>();
        // Only sheets with a header row and at least one data row (Count > 1) are routed. Exact
        // sheet names are tested before the prefix tests, so a sheet that matches a fixed name
        // never lands in a per-table map.
        foreach (ZmHash sheetHash in returnMsg.GetHashListValue(ResourceKeys.awlz()))
        {
            string sheetName = sheetHash.GetStringValue(ResourceKeys.ajsv());
            ZmHashList sheetData = sheetHash.GetHashListValue(ResourceKeys.ajer());
            if (sheetData.Count > 1)
            {
                if (sheetName == ResourceKeys.awma())
                {
                    formTableSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmb())
                {
                    tableSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmc())
                {
                    pickListTableSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmd())
                {
                    pickListSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awme())
                {
                    viewSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmf())
                {
                    appPackageSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmg())
                {
                    reportSheet = sheetData;
                }
                else if (sheetName == ResourceKeys.awmh())
                {
                    relationSheet = sheetData;
                }
                else if (sheetName.StartsWith(ResourceKeys.awmi()))
                {
                    // A fixed number of leading characters is cut from the sheet name, and the
                    // rest becomes the key that is later matched against a form table alias. Two
                    // sheets that reduce to the same key make Dictionary.Add throw
                    // ArgumentException.
                    formColumnSheetMap.Add(sheetName.Substring(4), sheetData);
                }
                else if (sheetName.StartsWith(ResourceKeys.awmj()))
                {
                    // Same as above for plain table column sheets, with three characters removed.
                    // The remaining text must equal the alias of a row in the table sheet.
                    tableColumnSheetMap.Add(sheetName.Substring(3), sheetData);
                }
                else if (sheetName.StartsWith(ResourceKeys.awmk()))
                {
                    // Pick list constant sheets are keyed the same way. The key may hold more than
                    // the alias, since it is split later and only its first part is used.
                    pickListConstSheetMap.Add(sheetName.Substring(4), sheetData);
                }
                else if (sheetName.StartsWith(ResourceKeys.awml()))
                {
                    // View column sheets drop five leading characters. Report field sheets, just
                    // below, drop four.
                    viewColumnSheetMap.Add(sheetName.Substring(5), sheetData);
                }
                else if (sheetName.StartsWith(ResourceKeys.awmm()))
                {
                    reportFieldSheetMap.Add(sheetName.Substring(4), sheetData);
                }
            }
        }
        // Model lists are built empty, so an absent sheet simply yields no models of that kind,
        // and the later loops over it do nothing.
        logWriter(LogType.SystemInformation, ResourceKeys.awmn(), 10);
        List<SysSetTable> formTableList = new List<SysSetTable>();
        List<SysSetTable> viewList = new List<SysSetTable>();
        List<SysSetTable> tableList = new List<SysSetTable>();
        List<SysReportMain> reportList = new List<SysReportMain>();
        List<SysAppPackage> appPackageList = new List<SysAppPackage>();
        // App packages are converted before anything else, because every later ConvertAppandRemark
        // call resolves package aliases through appPackageMap.
        if (appPackageSheet != null)
        {
            returnMsg = Convert(appPackageSheet, appPackageList, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
            if (IsRemoveExisting())
            {
                foreach (SysAppPackage appPackage in appPackageList)
                {
                    SysAppPackage existAppPackage;
                    if (new QuanoTec.Sys.Service.SysAppPackageService().SelectByAlias(cultureTag, appPackage.Alias, out existAppPackage, ref sbrMsg))
                    {
                        new QuanoTec.Sys.DAL.SysAppPackageDal().DeleteCore(existAppPackage, ref sbrMsg);
                    }
                }
            }
        }
        // appPackageMap is keyed by alias and seeded with the stored packages; the first stored
        // package wins on a shared alias. appPackageNameList holds every stored name, duplicates
        // included.
        Dictionary<string, SysAppPackage> appPackageMap = new Dictionary<string, SysAppPackage>();
        List<string> appPackageNameList = new List<string>();
        List<SysAppPackage> existAppPackageList;
        if (!new QuanoTec.Sys.DAL.SysAppPackageDal().SelectList(out existAppPackageList, ref sbrMsg))
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awmo() + sbrMsg.ToString());
        }
        foreach (SysAppPackage existAppPackage in existAppPackageList)
        {
            if (!appPackageMap.ContainsKey(existAppPackage.Alias))
            {
                appPackageMap.Add(existAppPackage.Alias, existAppPackage);
            }
            appPackageNameList.Add(existAppPackage.Name);
        }
        // Each imported package is added to the map and the name list once it passes. Because of
        // that, an alias or name repeated within the file is rejected just like one that clashes
        // with a stored package. An empty name is generated from the alias and made unique.
        foreach (SysAppPackage appPackage in appPackageList)
        {
            SysSetupBuilder.InitBasicFields(appPackage);
            if (string.IsNullOrEmpty(appPackage.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmp() + sbrMsg.ToString());
            }
            if (appPackageMap.ContainsKey(appPackage.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmq() + appPackage.Alias + ResourceKeys.awmr() + sbrMsg.ToString());
            }
            if (string.IsNullOrEmpty(appPackage.Name))
            {
                appPackage.Name = CreateProcessName(appPackage.Alias, appPackageNameList);
            }
            else if (appPackageNameList.Contains(appPackage.Name))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmq() + appPackage.Name + ResourceKeys.awms() + sbrMsg.ToString());
            }
            appPackageNameList.Add(appPackage.Name);
            appPackageMap.Add(appPackage.Alias, appPackage);
        }
        // The same converter handles three sheet kinds, selected by two flags: (true, false) for
        // form tables, (false, false) for plain tables and (false, true) for views. All three are
        // stamped with the table app and table category serial numbers.
        if (formTableSheet != null)
        {
            returnMsg = Convert(formTableSheet, formColumnSheetMap, formTableList, appPackageMap, true, false, database.SerialNo, tableApp.SerialNo, tableCategory.SerialNo, appPackageNo, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
        }
        if (tableSheet != null)
        {
            returnMsg = Convert(tableSheet, tableColumnSheetMap, tableList, appPackageMap, false, false, database.SerialNo, tableApp.SerialNo, tableCategory.SerialNo, appPackageNo, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
        }
        if (viewSheet != null)
        {
            returnMsg = Convert(viewSheet, viewColumnSheetMap, viewList, appPackageMap, false, true, database.SerialNo, tableApp.SerialNo, tableCategory.SerialNo, appPackageNo, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
        }
        if (reportSheet != null)
        {
            // Reports are stamped with the form app and the form category instead of the table
            // ones. They are checked later against stored report names and aliases.
            returnMsg = Convert(reportSheet, reportFieldSheetMap, reportList, appPackageMap, database.SerialNo, formApp.SerialNo, fromCategory.SerialNo, appPackageNo, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
        }
        List<SysSetFormRelation> relationList = new List<SysSetFormRelation>();
        if (relationSheet != null)
        {
            returnMsg = Convert(relationSheet, relationList, sbrMsg, logWriter);
            if (returnMsg.IsStatusError())
            {
                return returnMsg;
            }
        }
        List<SysSetTable> mainRelationTableList = new List<SysSetTable>();
        List<SysSetTable> subRelationTableList = new List<SysSetTable>();
        List<SysSetSubForm> subFormList = new List<SysSetSubForm>();
        // mainRelationTableList, subRelationTableList and subFormList grow in step with
        // relationList, so index i in each refers to relation i. The write phase relies on this
        // pairing. Both ends of a relation are looked up only among the imported form tables.
        foreach (SysSetFormRelation relation in relationList)
        {
            SysSetTable mainTable = SysSetTable.FindByAlias(formTableList, relation.FormSno);
            if (mainTable == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmt() + relation.FormSno);
            }
            SysSetTable subTable = SysSetTable.FindByAlias(formTableList, relation.ExtraKey);
            if (subTable == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmu() + relation.ExtraKey);
            }
            SysSetColumn mainColumn = null;
            // An empty SubColumnSno selects the first key column of the main table. The key column
            // count is checked later, after this loop.
            if (string.IsNullOrEmpty(relation.SubColumnSno))
            {
                mainColumn = SysSetColumn.ListKeyColumns(mainTable.ColumnList)[0];
            }
            else
            {
                mainColumn = SysSetColumn.FindColumnByAlias(mainTable.ColumnList, relation.SubColumnSno);
                if (mainColumn == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awmv() + relation.SubColumnSno);
                }
            }
            SysSetColumn subColumn = SysSetColumn.FindColumnByAlias(subTable.ColumnList, relation.JoinKey);
            if (subColumn == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmw() + relation.JoinKey);
            }
            mainRelationTableList.Add(mainTable);
            subRelationTableList.Add(subTable);
            relation.MainCol = mainColumn;
            relation.SubCol = subColumn;
            // The sub form is named after the sub table alias. Its SubFormCode, SubFormSNO and
            // DataSource stay empty until the forms have been created in the write phase.
            SysSetSubForm subForm = new SysSetSubForm() { IsPrivate = true, IsRequired = true, MaxLength = 0, Name = subTable.Alias };
            SysSetupBuilder.InitBasicFields(subForm);
            subFormList.Add(subForm);
        }
        List<SysPickList> pickListList = new List<SysPickList>();
        // Pick list sheet rows are read with withConst set to true. A list only becomes static
        // here when a constant sheet refers to it, and only those lists enter staticPickListList.
        if (pickListSheet != null && pickListSheet.Count > 1)
        {
            pickListList = ReadSheetData<SysPickList>(pickListSheet, (pickList, hash, field, key) => Convert(pickList, hash, field, key, true));
        }
        List<SysPickList> staticPickListList = new List<SysPickList>();
        foreach (string sheetKey in pickListConstSheetMap.Keys)
        {
            ZmHashList constSheet = pickListConstSheetMap[sheetKey];
            // Only the text before the first separator names the pick list. For a key made of an
            // alias, the separator and more text, only the alias part is used to find the list in
            // pickListList.
            string pickListAlias = sheetKey.Split(ResourceKeys.akgy(), StringSplitOptions.None)[0];
            SysPickList pickList = SysPickList.FindByAlias(pickListList, pickListAlias);
            if (pickList == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awmx() + pickListAlias);
            }
            pickList.PickListType = PickListType.Static;
            pickList.constItems = ReadSheetData<SysPickListConst>(constSheet, Convert);
            returnMsg = CheckRequired(pickList.Alias, ResourceKeys.ames());
            if (!returnMsg.IsStatusOk())
            {
                return returnMsg;
            }
            returnMsg = CheckName(pickList.Name, ResourceKeys.ames());
            if (!returnMsg.IsStatusOk())
            {
                return returnMsg;
            }
            foreach (SysPickListConst pickListConst in pickList.constItems)
            {
                // A constant with a value but no name is named after its list alias followed by
                // the value. For example, alias Color with value 2 gives Color2. A constant with
                // neither stays nameless and fails the required check below.
                if (string.IsNullOrEmpty(pickListConst.Name) && !string.IsNullOrEmpty(pickListConst.Value))
                {
                    pickListConst.Name = pickList.Alias + pickListConst.Value;
                }
                returnMsg = CheckRequired(pickListConst.Name, ResourceKeys.awmy());
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
            }
            returnMsg = ConvertAppandRemark(pickList, appPackageMap, ResourceKeys.ames(), appPackageNo);
            if (!returnMsg.IsStatusOk())
            {
                return returnMsg;
            }
            staticPickListList.Add(pickList);
        }
        List<SysPickList> tablePickListList = new List<SysPickList>();
        // Table-backed pick lists are skipped entirely in legacy mode. Their SourceTable, Caption
        // and TargetTable still hold aliases here, and ResolvePickListTables replaces them later.
        if (pickListTableSheet != null && pickListTableSheet.Count > 1 && !IsLegacyMode)
        {
            tablePickListList = ReadSheetData<SysPickList>(pickListTableSheet, (pickList, hash, field, key) => Convert(pickList, hash, field, key, false));
            foreach (SysPickList pickList in tablePickListList)
            {
                returnMsg = CheckRequired(pickList.Alias, ResourceKeys.amet());
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
                returnMsg = CheckName(pickList.Name, ResourceKeys.amet());
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
                pickList.PickListType = PickListType.Table;
                returnMsg = ConvertAppandRemark(pickList, appPackageMap, ResourceKeys.amet(), appPackageNo);
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
            }
        }
        logWriter(LogType.SystemInformation, ResourceKeys.awmz(), 30);
        logWriter(LogType.SystemInformation, ResourceKeys.awna(), 40);
        // Runs only when IsRemoveExisting returns true. Stored menus, forms, tables, pick lists
        // and reports that share an imported alias are deleted first, and views get a named alter
        // statement.
        if (IsRemoveExisting())
        {
            Save(cultureTag, formTableList, true, sbrMsg);
            Save(cultureTag, tableList, false, sbrMsg);
            foreach (SysPickList pickList in staticPickListList)
            {
                SysPickList existPickList;
                // The pick list with the fixed alias is never deleted, which matches
                // CheckFixedAlias. When that alias is already stored, the imported copy is dropped
                // instead.
                if (!(pickList.Alias == ResourceKeys.awnb()) && new PickListService().SelectByAlias(cultureTag, pickList.Alias, out existPickList, ref sbrMsg))
                {
                    new PickListService().RemoveRecord(cultureTag, existPickList, ref sbrMsg);
                }
            }
            foreach (SysPickList pickList in tablePickListList)
            {
                SysPickList existPickList;
                if (new PickListService().SelectByAlias(cultureTag, pickList.Alias, out existPickList, ref sbrMsg))
                {
                    new PickListService().RemoveRecord(cultureTag, existPickList, ref sbrMsg);
                }
            }
            foreach (SysSetTable view in viewList)
            {
                PhysicalFactory.ExecNamedAlterStatement(view.PhysicalTableName, database, ref sbrMsg);
            }
            Save(cultureTag, reportList, sbrMsg);
        }
        // These name and alias lists start with the stored pick lists. CheckNoRepeat adds each
        // imported entry as it passes, so static and table pick lists are checked against the
        // store and against each other.
        List<SysPickList> existPickListList;
        if (!new PickListDal().SelectList(out existPickListList, ref sbrMsg))
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awnc() + sbrMsg.ToString());
        }
        List<string> pickListNameList = SysPickList.ExtractNames(existPickListList);
        List<string> pickListAliasList = SysPickList.ExtractAliases(existPickListList);
        returnMsg = CheckNoRepeat(staticPickListList, pickListNameList, pickListAliasList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        returnMsg = CheckNoRepeat(tablePickListList, pickListNameList, pickListAliasList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        List<SysSetTable> existTableList;
        if (!new SysSetTableDal().SelectList(out existTableList, ref sbrMsg))
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awnd() + sbrMsg.ToString());
        }
        // Plain tables and form tables share one name list and one alias list, so an alias used by
        // both kinds in the same import is rejected on the form table pass.
        List<string> tableNameList = SysSetTable.ListNames(existTableList);
        List<string> tableAliasList = SysSetTable.ListAliases(existTableList);
        returnMsg = CheckNoRepeat(tableList, tableNameList, tableAliasList, false);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        returnMsg = CheckNoRepeat(formTableList, tableNameList, tableAliasList, false);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        // Every form table must have exactly one key column. Zero or more than one stops the
        // import, and the message includes the table alias.
        foreach (SysSetTable formTable in formTableList)
        {
            List<SysSetColumn> keyColumnList = SysSetColumn.ListKeyColumns(formTable.ColumnList);
            if (keyColumnList.Count == 0)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awne() + formTable.Alias + ResourceKeys.aiym() + sbrMsg.ToString());
            }
            if (keyColumnList.Count > 1)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awnf() + formTable.Alias + ResourceKeys.aiym() + sbrMsg.ToString());
            }
        }
        // The physical name checks add each accepted name to these lists. Views are checked first,
        // then plain tables, then form tables, so a clash between two imported entries is caught
        // as well as a clash with the database.
        List<string> physicalTableList = PhysicalFactory.GetAllTables(database);
        List<string> physicalViewList = PhysicalFactory.GetAllViews(database);
        returnMsg = CheckPhysicalName(viewList, true, physicalTableList, physicalViewList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        returnMsg = CheckPhysicalName(tableList, false, physicalTableList, physicalViewList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        returnMsg = CheckPhysicalName(formTableList, false, physicalTableList, physicalViewList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        List<SysSetForm> existFormList;
        if (!new SysSetFormDAL().SelectList(out existFormList, ref sbrMsg))
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awng() + sbrMsg.ToString());
        }
        List<string> formNameList = SysSetForm.CollectNames(existFormList);
        List<string> formAliasList = SysSetForm.CollectAliases(existFormList);
        // Form tables are checked a second time, now against stored forms. This time onlyTable is
        // true, which only changes the caption used in the error text.
        returnMsg = CheckNoRepeat(formTableList, formNameList, formAliasList, true);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        List<SysReportMain> existReportList;
        if (!new SysReportMainDal().SelectList(out existReportList, ref sbrMsg))
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awnh() + sbrMsg.ToString());
        }
        List<string> reportNameList = SysReportMain.GetNames2(existReportList);
        List<string> reportAliasList = SysReportMain.GetAliases(existReportList);
        returnMsg = CheckNoRepeat(reportList, reportNameList, reportAliasList);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        logWriter(LogType.SystemInformation, ResourceKeys.awni(), 50);
        logWriter(LogType.SystemInformation, ResourceKeys.awnj(), 55);
        // Pick lists must get their serial numbers and names here before tables are converted,
        // because table columns take RefSno from these same pick list objects through pickListMap.
        ConvertValue(staticPickListList, pickListNameList);
        ConvertValue(tablePickListList, pickListNameList);
        // Generated form table names must avoid both table and form names, while plain tables only
        // avoid table names. Both lists already include the names added during the checks above.
        List<string> usedNameList = new List<string>();
        usedNameList.AddRange(tableNameList);
        usedNameList.AddRange(formNameList);
        // Stored pick lists are added first and the first alias wins, so a stored list takes
        // precedence over an imported one with the same alias.
        Dictionary<string, SysPickList> pickListMap = new Dictionary<string, SysPickList>();
        AddToPickListMap(existPickListList, pickListMap);
        AddToPickListMap(staticPickListList, pickListMap);
        AddToPickListMap(tablePickListList, pickListMap);
        returnMsg = ConvertValue(tableList, tableNameList, pickListMap, database);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        returnMsg = ConvertValue(formTableList, usedNameList, pickListMap, database);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        // Runs after the table ConvertValue calls, because new tables only have column serial
        // numbers once ConvertBasicRequiredField has stamped them there.
        returnMsg = ResolvePickListTables(tablePickListList, tableList, formTableList, existTableList, sbrMsg);
        if (!returnMsg.IsStatusOk())
        {
            return returnMsg;
        }
        logWriter(LogType.SystemInformation, ResourceKeys.awnk(), 60);
        logWriter(LogType.SystemInformation, ResourceKeys.awnl(), 65);
        // Each write stops at its first failure and returns, without undoing the writes made
        // before it in this method.
        if (writeToDatabase)
        {
            foreach (SysAppPackage appPackage in appPackageList)
            {
                if (!new QuanoTec.Sys.DAL.SysAppPackageDal().Add(appPackage, ref sbrMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awnm() + appPackage.Alias);
                }
            }
            foreach (SysSetTable view in viewList)
            {
                // Views are created physically in the database; the false argument is passed
                // through to PhysicalFactory.CreateTable.
                if (!PhysicalFactory.CreateTable(view, database, false, ref sbrMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awnn() + view.Alias);
                }
            }
            // A static pick list is stored before its constants. ConvertValue already pointed each
            // constant's ItemName at the list's SerialNo.
            foreach (SysPickList pickList in staticPickListList)
            {
                if (!new PickListDal().Add(pickList, ref sbrMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awno() + pickList.Alias);
                }
                foreach (SysPickListConst pickListConst in pickList.constItems)
                {
                    if (!new PickListConstDal().Add(pickListConst, ref sbrMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awnp() + pickList.Alias);
                    }
                }
            }
            foreach (SysPickList pickList in tablePickListList)
            {
                if (!new PickListDal().Add(pickList, ref sbrMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awnq() + pickList.Alias);
                }
            }
            foreach (SysSetTable table in tableList)
            {
                returnMsg = PageBuilder.ValidateAndCreateTable(cultureTag, table, database, sbrMsg);
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
            }
            logWriter(LogType.SystemInformation, ResourceKeys.awnr(), 70);
            logWriter(LogType.SystemInformation, ResourceKeys.awns(), 80);
            // Form tables are processed after plain tables, views and pick lists, so their columns
            // can refer to objects that have just been written.
            foreach (SysSetTable formTable in formTableList)
            {
                string menuParentType = ResourceKeys.aizx();
                // A sub-relation table's script path is overwritten before it is read below, so
                // its parent menu always comes from that fixed value.
                if (subRelationTableList.Contains(formTable))
                {
                    formTable.SetScriptPath(ResourceKeys.ahpr());
                }
                string parentMenu = formTable.GetScriptPath();
                // A non-empty script path is treated as a parent menu name. When a menu with that
                // name and a zero value in the other condition field exists, its SerialNo becomes
                // the parent and the type changes. Otherwise a third type is used and the name is
                // passed on as it is.
                if (!string.IsNullOrEmpty(parentMenu))
                {
                    Dictionary<string, object> condition = new Dictionary<string, object>();
                    condition.Add(ResourceKeys.atel(), 0);
                    condition.Add(ResourceKeys.ajsv(), parentMenu);
                    List<SysMenu> menuList;
                    if (new SysMenuDal().SelectListByRawFields(condition, out menuList, ref sbrMsg) && menuList.Count > 0)
                    {
                        menuParentType = ResourceKeys.akfy();
                        parentMenu = menuList[0].SerialNo;
                    }
                    else
                    {
                        menuParentType = ResourceKeys.akga();
                    }
                }
                // Creates the table and its form. The new form's serial number comes back in the
                // message under a fixed key and is copied into the matching sub forms.
                returnMsg = PageBuilder.CreateTableAndForm(cultureTag, formTable, database, ResourceKeys.ajvc(), formApp.SerialNo, fromCategory.SerialNo, formMaster.SerialNo, formMaster.GenerateType, menuParentType, parentMenu, sbrMsg);
                if (returnMsg.IsStatusError())
                {
                    return returnMsg;
                }
                string formSno = returnMsg.GetStringValue(ResourceKeys.alko());
                if (mainRelationTableList.Contains(formTable))
                {
                    // When one table appears in several relations, every one of those sub forms
                    // receives this form number.
                    for (int mainIndex = 0; mainIndex < mainRelationTableList.Count; mainIndex++)
                    {
                        if (mainRelationTableList[mainIndex] == formTable)
                        {
                            subFormList[mainIndex].SubFormCode = formSno;
                        }
                    }
                }
                // IndexOf finds only the first relation in which this table is the sub table, so
                // only that sub form receives this SubFormSNO.
                if (subRelationTableList.Contains(formTable))
                {
                    int subIndex = subRelationTableList.IndexOf(formTable);
                    subFormList[subIndex].SubFormSNO = formSno;
                }
            }
            logWriter(LogType.SystemInformation, ResourceKeys.awnt(), 90);
            int relationIndex = 0;
            // relationIndex walks subFormList in step with relationList, because both lists were
            // filled in the same relation loop.
            foreach (SysSetFormRelation relation in relationList)
            {
                SysSetSubForm subForm = subFormList[relationIndex];
                subForm.DataSource = relation.SubCol.SerialNo;
                if (PageBuilder.CreateSubForm(cultureTag, subForm, sbrMsg).IsStatusError())
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awnu() + relation.Name);
                }
                relationIndex++;
            }
            // Every report gets the default report type, the form master's serial as
            // ConnectionString and GenerateType, and a view code type that is MutiPage only when
            // GenerateType is MutiPage, otherwise SinglePage.
            foreach (SysReportMain report in reportList)
            {
                report.SetReportType(ReportTypeEnum.Default);
                report.ConnectionString = formMaster.SerialNo;
                report.SetDataSourceType(0);
                report.DesignType = DesignTypeEnum.OnLine;
                report.Keyword = ResourceKeys.ahpr();
                report.GenerateType = formMaster.GenerateType;
                report.ViewCodeType = formMaster.GenerateType == GenerateTypeEnum.MutiPage ? ViewCodeTypeEnum.MutiPage : ViewCodeTypeEnum.SinglePage;
                if (QuanoTec.Sys.Service.BasicInstance<SysReportService>.Instance.AddRecord(cultureTag, report, ref sbrMsg))
                {
                    // A menu is created only for default-type reports that have a PageTitle, which
                    // is used as the parent menu name. PageId becomes 2 when that menu exists,
                    // with PageName holding its serial, and 4 when it does not.
                    if (report.GetReportType() == ReportTypeEnum.Default && !string.IsNullOrEmpty(report.PageTitle))
                    {
                        report.PageId = 0;
                        string parentMenu = report.PageTitle;
                        if (!string.IsNullOrEmpty(parentMenu))
                        {
                            Dictionary<string, object> condition = new Dictionary<string, object>();
                            condition.Add(ResourceKeys.atel(), 0);
                            condition.Add(ResourceKeys.ajsv(), parentMenu);
                            List<SysMenu> menuList;
                            if (new SysMenuDal().SelectListByRawFields(condition, out menuList, ref sbrMsg) && menuList.Count > 0)
                            {
                                report.PageId = 2;
                                report.PageName = menuList[0].SerialNo;
                            }
                            else
                            {
                                report.PageId = 4;
                            }
                            SysMenu menu = null;
                            if (!QuanoTec.Sys.Service.BasicInstance<MenuService>.Instance.CreatePageMenu(cultureTag, report, report.AppNO, MenuTargetType.Report, ResourceKeys.alkr(), report.Alias, out menu, ref sbrMsg))
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.awnv());
                            }
                        }
                    }
                    // Fields are stored only after their report was added. Each field is linked
                    // through CodeText to the report's SerialNo as it stands after AddRecord,
                    // hidden, and given width 200.
                    if (report.ReportFields != null && report.ReportFields.Count > 0)
                    {
                        foreach (SysReportField reportField in report.ReportFields)
                        {
                            reportField.CodeText = report.SerialNo;
                            reportField.IsVisible = false;
                            reportField.Width = 200;
                            QuanoTec.Sys.Service.BasicInstance<ReportFieldService>.Instance.AddRecord(cultureTag, reportField, ref sbrMsg);
                        }
                    }
                }
            }
        }
        // The returned message is the last one assigned, from a check or a creation step, and none
        // of them was an error. Callers read the outcome from its status.
        logWriter(LogType.SystemInformation, ResourceKeys.awnw(), 100);
        return returnMsg;
    }

    #region = Convert =
    /// <summary>
    /// Resolves a model's package. An empty PackageNo takes the default appPackageNo, and a known
    /// package alias is replaced by that package's SerialNo. Any other value is an error naming the
    /// value and the caption given as tableTip.
    /// </summary>
    private static ZmReturnMsg ConvertAppandRemark(PackageRemarkModelBase model, Dictionary<string, SysAppPackage> appPackageMap, string tableTip, string appPackageNo)
    {
        if (string.IsNullOrEmpty(model.PackageNo))
        {
            model.PackageNo = appPackageNo;
        }
        else if (appPackageMap.ContainsKey(model.PackageNo))
        {
            model.PackageNo = appPackageMap[model.PackageNo].SerialNo;
        }
        else
        {
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awnx() + model.PackageNo + ResourceKeys.apuv() + tableTip);
        }
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Maps one relation cell by its header caption. Unknown captions are ignored, and the method
    /// always returns true, so no relation row is dropped.
    /// </summary>
    private static bool Convert(SysSetFormRelation relation, ZmHash hash, string field, string excelField)
    {
        if (field == ResourceKeys.awny())
        {
            relation.FormSno = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awnz())
        {
            relation.SubColumnSno = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awoa())
        {
            relation.ExtraKey = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awob())
        {
            relation.JoinKey = hash.GetStringValue(excelField);
        }
        return true;
    }
    /// <summary>
    /// Reads the relation sheet and marks every row as new. An empty result leaves relationList
    /// unchanged, and the returned status is always OK.
    /// </summary>
    private static ZmReturnMsg Convert(ZmHashList hashList, List<SysSetFormRelation> relationList, StringBuilder sbrMsg, DelLogWriter logWriter)
    {
        ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
        List<SysSetFormRelation> dataList = ReadSheetData<SysSetFormRelation>(hashList, Convert);
        if (dataList != null && dataList.Count > 0)
        {
            foreach (SysSetFormRelation data in dataList)
            {
                data.SerialNo = SNO.NEW;
            }
            relationList.AddRange(dataList);
        }
        return returnMsg;
    }
    /// <summary>
    /// Maps pick list cells by caption. SourceTable, Caption and TargetTable receive table and
    /// column aliases here, which ResolvePickListTables later replaces with serial numbers.
    /// </summary>
    private static bool Convert(SysPickList pickList, ZmHash hash, string field, string excelField, bool withConst)
    {
        if (field == ResourceKeys.awpj())
        {
            pickList.Alias = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.ajyh())
        {
            pickList.Name = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.avjv())
        {
            pickList.Remark = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpm())
        {
            pickList.PackageNo = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.alil())
        {
            pickList.SourceTable = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpk())
        {
            pickList.Caption = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpl())
        {
            pickList.TargetTable = hash.GetStringValue(excelField);
        }
        return true;
    }
    /// <summary>
    /// Maps the value and name cells of a pick list constant; other captions are ignored.
    /// </summary>
    private static bool Convert(SysPickListConst pickListConst, ZmHash hash, string field, string excelField)
    {
        if (field == ResourceKeys.awpn())
        {
            pickListConst.Value = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpo())
        {
            pickListConst.Name = hash.GetStringValue(excelField);
        }
        return true;
    }
    /// <summary>
    /// App package rows carry only an alias and a name; any other caption is ignored.
    /// </summary>
    private static bool Convert(SysAppPackage appPackage, ZmHash hash, string field, string excelField)
    {
        if (field == ResourceKeys.awpj())
        {
            appPackage.Alias = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.ajyh())
        {
            appPackage.Name = hash.GetStringValue(excelField);
        }
        return true;
    }
    /// <summary>
    /// Every imported package gets a new serial number and the same fixed description before it is
    /// added to appPackageList.
    /// </summary>
    private static ZmReturnMsg Convert(ZmHashList hashList, List<SysAppPackage> appPackageList, StringBuilder sbrMsg, DelLogWriter logWriter)
    {
        ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
        List<SysAppPackage> dataList = ReadSheetData<SysAppPackage>(hashList, Convert);
        if (dataList != null && dataList.Count > 0)
        {
            foreach (SysAppPackage data in dataList)
            {
                data.SerialNo = SNO.NEW;
                data.Description = ResourceKeys.awpp();
            }
            appPackageList.AddRange(dataList);
        }
        return returnMsg;
    }
    #endregion
    #region = Convert.Page =
    /// <summary>
    /// Maps report sheet cells. PageTitle later acts as the parent menu name, and PackageNo holds a
    /// package alias until ConvertAppandRemark runs.
    /// </summary>
    private static bool Convert(SysReportMain page, ZmHash hash, string field, string excelField)
    {
        if (field == ResourceKeys.awpj())
        {
            page.Alias = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.amax())
        {
            page.Icon = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.ajyh())
        {
            page.Name = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpq())
        {
            page.PageTitle = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.awpm())
        {
            page.PackageNo = hash.GetStringValue(excelField);
        }
        else if (field == ResourceKeys.avjv())
        {
            page.Remark = hash.GetStringValue(excelField);
        }
        return true;
    }
    /// <summary>
    /// Converts report rows. Each report alias needs its own field sheet, and the method fails on
    /// the first alias that has none. Reports are stamped with the database, app and category
    /// serials, their package is resolved, and their fields are read from the field sheet.
    /// </summary>
    private static ZmReturnMsg Convert(ZmHashList hashList, Dictionary<string, ZmHashList> formFiledSheetMap, List<SysReportMain> formList, Dictionary<string, SysAppPackage> appPackageMap, string databaseSNO, string appNO, string category, string appPackageNo, StringBuilder sbrMsg, DelLogWriter logWriter)
    {
        ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
        List<SysReportMain> dataList = ReadSheetData<SysReportMain>(hashList, Convert);
        if (dataList != null && dataList.Count > 0)
        {
            int index = 1;
            foreach (var page in dataList)
            {
                if (!formFiledSheetMap.ContainsKey(page.Alias))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awpr() + page.Alias + ResourceKeys.awps());
                }

                // index starts at 1, so reports without a row number get 10, 20, 30 and so on, in
                // sheet order.
                ConvertBasicRequiredField(page, index);
                page.SourceTable = databaseSNO;
                page.AppNO = appNO;
                page.Category = category;

                returnMsg = ConvertAppandRemark(page, appPackageMap, ResourceKeys.alqu(), appPackageNo);
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
                ZmHashList fieldSheetHashList = formFiledSheetMap[page.Alias];
                page.ReportFields = ReadSheetData<SysReportField>(fieldSheetHashList, Convert);

                // Fields without a row number are numbered 10, 20, 30 and so on, counting every
                // field. A third field whose RowNo is -1 becomes 30, even when the fields before
                // it had numbers of their own.
                int count2 = 1;
                foreach (SysReportField data in page.ReportFields)
                {
                    data.CreatedTime = DateTime.Now;
                    data.EditTime = DateTime.Now;
                    data.Version = 1;
                    if (data.RowNo < 0)
                    {
                        data.RowNo = (count2 * 10);
                    }
                    data.SerialNo = SNO.NEW;
                    count2++;
                }
                index++;
            }
            formList.AddRange(dataList);
        }
        return returnMsg;
    }
    /// <summary>
    /// Maps a report field cell. The data type text is stripped of its size part and translated
    /// through the data type pick list. VARCHAR remains when no pick value is found; when a pick
    /// value exists but fails to parse, Enum.TryParse writes the enum's default value.
    /// </summary>
    private static bool Convert(SysReportField field, ZmHash hash, string column, string excelField)
    {
        if (column == ResourceKeys.awpt())
        {
            field.Alias = hash.GetStringValue(excelField);
        }
        else if (column == ResourceKeys.alix())
        {
            field.Name = hash.GetStringValue(excelField);
        }
        else if (column == ResourceKeys.alja())
        {
            int precision = -1;
            int scale = -1;
            string dbTypeStr = ParseDataTypeSpec(hash.GetStringValue(excelField), ref precision, ref scale);
            string val = PickListUtil.GetPickValue(PickListUtil.Sys_DataType, dbTypeStr);
            DbCommonDataType dbCommonDataType = DbCommonDataType.VARCHAR;
            if (!string.IsNullOrEmpty(val))
            {
                Enum.TryParse<DbCommonDataType>(val, true, out dbCommonDataType);
            }
            field.DataType = dbCommonDataType;
        }
        else if (column == ResourceKeys.amcr())
        {
            // Enabled, and QuickSearch below, are true unless the cell exactly equals one fixed
            // flag text. Empty cells therefore count as true.
            field.IsEnabled = !(hash.GetStringValue(excelField) == ResourceKeys.alra());
        }
        else if (column == ResourceKeys.awpu())
        {
            field.QuickSearch = !(hash.GetStringValue(excelField) == ResourceKeys.alra());
        }
        else if (column == ResourceKeys.awpv())
        {
            field.RowNo = hash.GetIntValue(excelField);
        }
        else if (column == ResourceKeys.awpw())
        {
            // Only one exact cell text selects MAX; every other value, empty included, gives NA.
            StatisticsType statisticsType = StatisticsType.NA;
            if (hash.GetStringValue(excelField) == ResourceKeys.awpx())
            {
                statisticsType = StatisticsType.MAX;
            }
            field.SetStatisticsKind(statisticsType);
        }
        return true;
    }
    #endregion
    #region = Convert.Page.Field =
    /// <summary>
    /// Converts table, form table or view rows. Each row's alias must have a column sheet, and the
    /// error caption depends on the kind. Each table is stamped with the database, app and category
    /// serials, its package is resolved, and its columns are read through Convert2.
    /// </summary>
    private static ZmReturnMsg Convert(ZmHashList hashList, Dictionary<string, ZmHashList> tableFiledSheetMap, List<SysSetTable> tableList, Dictionary<string, SysAppPackage> appPackageMap, bool onlyTable, bool onlyView, string databaseSNO, string appNO, string category, string appPackageNo, StringBuilder sbrMsg, DelLogWriter logWriter)
    {
        ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
        // fileType only chooses the caption used in the missing-sheet error text.
        string fileType = (onlyTable ? ResourceKeys.alqt() : (onlyView ? ResourceKeys.awpy() : ResourceKeys.alkn()));
        List<SysSetTable> dataList = ReadSheetData<SysSetTable>(hashList, (table, hash, field, key) => Convert1(table, hash, field, key, onlyTable, onlyView));
        if (dataList != null && dataList.Count > 0)
        {
            foreach (SysSetTable table in dataList)
            {
                if (!tableFiledSheetMap.ContainsKey(table.Alias))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awpr() + table.Alias + ResourceKeys.aiym() + fileType);
                }
                table.DbSNO = databaseSNO;
                table.SourceCode = appNO;
                table.SourceName = category;

                returnMsg = ConvertAppandRemark(table, appPackageMap, ResourceKeys.amet(), appPackageNo);
                if (!returnMsg.IsStatusOk())
                {
                    return returnMsg;
                }
                ZmHashList sheetHashList = tableFiledSheetMap[table.Alias];
                table.ColumnList = ReadSheetData<SysSetColumn>(sheetHashList, (column, hash, field, key) => Convert2(column, hash, field, key, onlyTable, onlyView));
            }
            tableList.AddRange(dataList);
        }
        return returnMsg;
    }
    /// <summary>
    /// Maps one table cell. Here excelField is the header caption and column is the cell key,
    /// following ReadSheetData's argument order.
    /// </summary>
    private static bool Convert1(SysSetTable table, ZmHash hash, string excelField, string column, bool onlyTable, bool onlyView)
    {
        if (excelField == ResourceKeys.awpj())
        {
            table.Alias = hash.GetStringValue(column);
        }
        else if (excelField == ResourceKeys.awpz())
        {
            table.PhysicalName = hash.GetStringValue(column);
        }
        else if (excelField == ResourceKeys.ajyh())
        {
            table.Name = hash.GetStringValue(column);
        }
        else if (excelField == ResourceKeys.awqm())
        {
            // The entity type comes from a pick list translation and defaults to Table. A
            // CustomView is also marked as insertable.
            table.EntityType = ReadEnumValue(hash, PickListUtil.EntityTableType, column, EntityTableType.Table);
            if (table.EntityType == EntityTableType.CustomView)
            {
                table.SetCanInsert(true);
            }
        }
        else if (excelField == ResourceKeys.awql())
        {
            table.ViewName = hash.GetStringValue(column);
        }
        else if (excelField == ResourceKeys.awpq())
        {
            table.SetScriptPath(hash.GetStringValue(column));
        }
        else if (excelField == ResourceKeys.awpm())
        {
            table.PackageNo = hash.GetStringValue(column);
        }
        else if (excelField == ResourceKeys.avjv())
        {
            table.Remark = hash.GetStringValue(column);
        }
        return true;
    }
    /// <summary>
    /// Maps one column cell by header caption. Enum-valued cells go through ReadEnumValue, so an
    /// empty or unknown cell gives the default that is passed in.
    /// </summary>
    private static bool Convert2(SysSetColumn column, ZmHash hash, string excelField, string col, bool onlyTable, bool onlyView)
    {
        if (excelField == ResourceKeys.awpt())
        {
            column.Alias = hash.GetStringValue(col);
        }
        else if (excelField == ResourceKeys.awpz())
        {
            column.ColumnDbName = hash.GetStringValue(col);
        }
        else if (excelField == ResourceKeys.alix())
        {
            column.Name = hash.GetStringValue(col);
        }
        else if (excelField == ResourceKeys.awqa())
        {
            column.PropType = ReadEnumValue(hash, PickListUtil.EntityPropType, col, EntityPropType.Single);
        }
        else if (excelField == ResourceKeys.awqj())
        {
            column.CustomType = ReadEnumValue(hash, PickListUtil.ColumnCustomType, col, ColumnCustomType.None);
        }
        else if (excelField == ResourceKeys.awqb())
        {
            column.Category = hash.GetStringValue(col);
        }
        else if (excelField == ResourceKeys.awqc())
        {
            column.RefSno = hash.GetStringValue(col);
        }
        else if (excelField == ResourceKeys.awqd())
        {
            // The tag type is stored as its enum name text. An empty or unmatched cell stores
            // inputtext.
            TagType tagType = ReadEnumValue(hash, PickListUtil.Sys_FormTagType, col, TagType.inputtext);
            column.SetExtraText(tagType.ToString());
        }
        else if (excelField == ResourceKeys.aljo())
        {
            // SupportNullCode is 1 unless the cell equals the fixed flag text, in which case it is
            // 0. An empty cell therefore allows nulls.
            column.SupportNullCode = !(hash.GetStringValue(col) == ResourceKeys.alra()) ? 1 : 0;
        }
        else if (excelField == ResourceKeys.awpv())
        {
            column.RowNo = hash.GetIntValue(col);
        }
        else if (excelField == ResourceKeys.awqe())
        {
            column.SetFieldShowType(ReadEnumValue(hash, PickListUtil.Sys_Field_ShowType, col, FieldShowType.yes));
        }
        else if (excelField == ResourceKeys.awqf())
        {
            column.SetFieldDisabledType(ReadEnumValue(hash, PickListUtil.Sys_Field_DisabledType, col, FieldDisabledType.no));
        }
        else if (excelField == ResourceKeys.awqh())
        {
            column.SetDefaultYesNo(ReadEnumValue(hash, PickListUtil.Sys_DefaultYesNo, col, DefaultYesNo.None));
        }
        else if (excelField == ResourceKeys.awqi())
        {
            column.SetFieldFormat(hash.GetStringValue(col));
        }
        else if (excelField == ResourceKeys.awqg())
        {
            column.SetFieldOperatorType(ReadEnumValue(hash, PickListUtil.Sys_Field_OperatorType, col, FieldOperatorType.none));
        }
        else if (excelField == ResourceKeys.alja())
        {
            ApplyColumnDataType(column, hash.GetStringValue(col), PickListUtil.Sys_DataType);
        }
        else if (excelField == ResourceKeys.aljg())
        {
            // The key type text may carry a size. For example, text with (5,3) gives precision 5
            // and scale 3, and the rest is translated through the key type pick list. An unmatched
            // value falls back to a fixed text, and keyType is whatever int.TryParse makes of it.
            int precision = -1;
            int scale = -1;
            string primaryKeyTypeStr = ParseDataTypeSpec(hash.GetStringValue(col), ref precision, ref scale);
            string val5 = PickListUtil.GetPickValue(PickListUtil.Sys_TableKeyType, primaryKeyTypeStr);
            if (string.IsNullOrEmpty(val5))
            {
                val5 = ResourceKeys.aizx();
            }
            int keyType = 0;
            int.TryParse(val5, out keyType);
            column.KeyType = keyType;
            // For key type 1, MinValue and MaxValue both take the precision when precision and
            // scale are both positive; otherwise both are 1. With (5,3) both become 5, and with
            // (5) alone both become 1.
            if (keyType == 1)
            {
                if (precision > 0 && scale > 0)
                {
                    column.MinValue = precision;
                    column.MaxValue = precision;
                }
                else
                {
                    column.MinValue = 1L;
                    column.MaxValue = 1L;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Sets a column's data type and size from text such as a type name with a size in parentheses.
    /// customDataType is the pick table used to translate the type name. An unmatched name leaves
    /// VARCHAR, and sizes not given get per-type defaults.
    /// </summary>
    internal static void ApplyColumnDataType(SysSetColumn column, string val, string[,] customDataType)
    {
        int precision = -1;
        int scale = -1;
        string dbTypeStr = ParseDataTypeSpec(val, ref precision, ref scale);
        string val2 = PickListUtil.GetPickValue(customDataType, dbTypeStr);
        DbCommonDataType dbDataType = DbCommonDataType.VARCHAR;

        if (!string.IsNullOrEmpty(val2))
        {
            Enum.TryParse<DbCommonDataType>(val2, true, out dbDataType);
        }
        column.DataType = dbDataType;
        // LOB columns use the given size, or 2048 when none is given.
        if (column.DataType == DbCommonDataType.LOB)
        {
            if (precision > 0)
            {
                column.Length = precision;
            }
            else
            {
                column.Length = 2048;
            }
        }
        else if (column.DataType == DbCommonDataType.VARCHAR || column.DataType == DbCommonDataType.CHAR)
        {
            if (precision > 0)
            {
                // In legacy mode a text length is never below 50: 20 becomes 50 and 80 stays 80.
                // Outside legacy mode the given size is used as it is, and with no size the length
                // is 50.
                if (IsLegacyMode)
                {
                    if (precision < 50)
                    {
                        column.Length = 50;
                    }
                    else
                    {
                        column.Length = precision;
                    }
                }
                else
                {
                    column.Length = precision;
                }
            }
            else
            {
                column.Length = 50;
            }
        }
        else if (column.DataType == DbCommonDataType.NUMERIC || column.DataType == DbCommonDataType.DECIMAL)
        {
            // Numeric types need both a precision and a scale; otherwise both fall back to 18 and
            // 6. For example, a size of (10) alone still gives 18 and 6, because the scale stays
            // -1.
            if (precision > 0 && scale > 0)
            {
                column.Precision = precision;
                column.Scale = scale;
            }
            else
            {
                column.Precision = 18;
                column.Scale = 6;
            }
        }
    }
    /// <summary>
    /// Splits type text into a name and a size. The name part is returned, and precision and scale
    /// are set only when numbers are found; otherwise they keep the values passed in. Null or empty
    /// text is returned unchanged.
    /// </summary>
    internal static string ParseDataTypeSpec(string str, ref int precision, ref int scale)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        if (str.Contains(ResourceKeys.awqk()) || str.Contains(ResourceKeys.aiwz()))
        {
            // Both full-width and ASCII parentheses split the text. X(10) splits into X, 10 and an
            // empty string, which gives the three parts needed. X(10)Y also gives three parts, and
            // extra parentheses give more parts, so nothing is parsed.
            string[] vals = str.Split('（', '）', '(', ')');
            if (vals.Length == 3)
            {
                string vals2 = vals[1];
                if (vals2.Contains(ResourceKeys.aixa()) || vals2.Contains(ResourceKeys.alic()) || vals2.Contains(ResourceKeys.ajsj()))
                {
                    // The inner part may separate precision and scale with an ASCII comma, a
                    // full-width comma or a bar. Exactly two pieces are needed; X(10,2) gives
                    // precision 10 and scale 2, and any other count leaves both unchanged.
                    string[] vals3 = vals2.Split(',', '，', '|');
                    if (vals3.Length == 2)
                    {
                        precision = GetInt(vals3[0], -1);
                        scale = GetInt(vals3[1], -1);
                    }
                }
                else
                {
                    precision = GetInt(vals2, -1);
                }
                return vals[0];
            }
        }
        return str;
    }
    /// <summary>
    /// Parses an integer and returns defaultVal for null, empty or non-numeric text.
    /// </summary>
    private static int GetInt(string val, int defaultVal)
    {
        int intVal = defaultVal;
        if (int.TryParse(val, out intVal))
        {
            return intVal;
        }
        return defaultVal;
    }
    /// <summary>
    /// Reads a cell, translates its text through the pick table, and parses the result as the enum,
    /// ignoring case. An empty cell, no translation or a failed parse all return defaultEnum.
    /// </summary>
    internal static T0 ReadEnumValue<T0>(ZmHash hash, string[,] pickList, string excelField, T0 defaultEnum) where T0 : struct
    {
        string text = hash.GetStringValue(excelField);
        if (string.IsNullOrEmpty(text))
        {
            return defaultEnum;
        }
        string val = PickListUtil.GetPickValue(pickList, text);
        if (string.IsNullOrEmpty(val))
        {
            return defaultEnum;
        }
        T0 dbTypeEnum = defaultEnum;
        if (Enum.TryParse<T0>(val, true, out dbTypeEnum))
        {
            return dbTypeEnum;
        }
        return defaultEnum;
    }
    #endregion
    #region = Database Save =
    /// <summary>
    /// Despite its name, this deletes rather than saves: the menu and the stored report that share
    /// each report's alias are removed before re-import.
    /// </summary>
    private static void Save(string cultureTag, List<SysReportMain> formList, StringBuilder sbrMsg)
    {
        foreach (SysReportMain form in formList)
        {
            SysMenu menu;
            if (new MenuService().FetchByName(cultureTag, form.Alias, out menu, ref sbrMsg))
            {
                new MenuService().RemoveRecord(cultureTag, menu, ref sbrMsg);
            }
            SysReportMain reportForm;
            if (new SysReportService().SelectByAlias(cultureTag, form.Alias, out reportForm, ref sbrMsg))
            {
                new SysReportService().RemoveRecord(cultureTag, reportForm.SerialNo, ref sbrMsg);
            }
        }
    }
    /// <summary>
    /// Deletes stored tables that share the imported aliases. With deleteForm set, their menus and
    /// forms are deleted first.
    /// </summary>
    private static void Save(string cultureTag, List<SysSetTable> tableList, bool deleteForm, StringBuilder sbrMsg)
    {
        if (deleteForm)
        {
            foreach (SysSetTable table in tableList)
            {
                SysMenu menu;
                if (new MenuService().FetchByName(cultureTag, table.Alias, out menu, ref sbrMsg))
                {
                    new MenuService().RemoveRecord(cultureTag, menu, ref sbrMsg);
                }
                SysSetForm form;
                if (new SetFormService().SelectByAlias(cultureTag, table.Alias, out form, ref sbrMsg))
                {
                    new SetFormService().RemoveRecord(cultureTag, form, ref sbrMsg);
                }
            }
        }
        foreach (SysSetTable table in tableList)
        {
            SysSetTable removeTable;
            if (new SetTableService().SelectByAlias(cultureTag, table.Alias, out removeTable, ref sbrMsg))
            {
                new SetTableService().RemoveRecord(cultureTag, removeTable, ref sbrMsg);
            }
        }
    }
    #endregion
    #region = Check Page and Page.Field BasicAttribute =
    /// <summary>
    /// Replaces each table pick list's aliases with serial numbers: the source table, the value
    /// column and the caption column. Source, caption and target must all be present, and the first
    /// missing one or unknown reference fails the import.
    /// </summary>
    private static ZmReturnMsg ResolvePickListTables(List<SysPickList> pickListList, List<SysSetTable> tableList, List<SysSetTable> formTableList, List<SysSetTable> existTableList, StringBuilder sbrMsg)
    {
        foreach (SysPickList pickList in pickListList)
        {
            if (string.IsNullOrEmpty(pickList.SourceTable))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awoc() + pickList.Alias);
            }
            if (string.IsNullOrEmpty(pickList.Caption))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awod() + pickList.Alias);
            }
            if (string.IsNullOrEmpty(pickList.TargetTable))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awoe() + pickList.Alias);
            }
            // The source table is searched among stored tables first, then among imported plain
            // tables, then among imported form tables. Only a stored table needs its columns
            // fetched.
            SysSetTable table = SysSetTable.FindByAlias(existTableList, pickList.SourceTable);
            bool isNewTable = false;
            if (table == null)
            {
                isNewTable = true;
                table = SysSetTable.FindByAlias(tableList, pickList.SourceTable);
                if (table == null)
                {
                    table = SysSetTable.FindByAlias(formTableList, pickList.SourceTable);
                }
            }
            if (table == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awof() + pickList.SourceTable + ResourceKeys.aiym() + pickList.Alias);
            }
            // A stored table's ColumnList is replaced by the columns loaded by table serial, so
            // the column lookups below see the stored columns.
            if (!isNewTable)
            {
                List<SysSetColumn> columnList;
                if (!new ColumnDAL().SelectByTable(new SysSetColumn() { TableSNO = table.SerialNo }, out columnList, ref sbrMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awog() + pickList.SourceTable + ResourceKeys.aiym() + pickList.Alias);
                }
                table.ColumnList = columnList;
            }
            SysSetColumn valueColumn = SysSetColumn.FindColumnByAlias(table.ColumnList, pickList.TargetTable);
            if (valueColumn == null)
            {
                // When the value column is missing and its alias equals one fixed text, a second
                // fixed alias is tried, and TargetTable keeps that second alias for the error
                // case.
                if (pickList.TargetTable == ResourceKeys.awoh())
                {
                    pickList.TargetTable = ResourceKeys.awoi();
                    valueColumn = SysSetColumn.FindColumnByAlias(table.ColumnList, pickList.TargetTable);
                }
                if (valueColumn == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awoj() + pickList.SourceTable + ResourceKeys.aiym() + pickList.Alias);
                }
            }
            SysSetColumn textColumn = SysSetColumn.FindColumnByAlias(table.ColumnList, pickList.Caption);
            if (textColumn == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awok() + pickList.SourceTable + ResourceKeys.aiym() + pickList.Alias);
            }
            pickList.SourceTable = table.SerialNo;
            pickList.TargetTable = valueColumn.SerialNo;
            pickList.Caption = textColumn.SerialNo;
        }
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Adds pick lists by alias. An alias that is already in the map keeps its first entry, so the
    /// order of calls sets precedence.
    /// </summary>
    private static void AddToPickListMap(List<SysPickList> pickListList, Dictionary<string, SysPickList> pickListMap)
    {
        foreach (SysPickList pickList in pickListList)
        {
            if (!pickListMap.ContainsKey(pickList.Alias))
            {
                pickListMap.Add(pickList.Alias, pickList);
            }
        }
    }
    /// <summary>
    /// Finishes each table for writing: it stamps fields, generates missing names and links columns
    /// to their table. It also resolves choice columns to pick list serials and links Calc and
    /// Refer columns to the columns named in their Category. Tables are indexed from 0, so
    /// unnumbered tables get row numbers 0, 10, 20 and so on.
    /// </summary>
    private static ZmReturnMsg ConvertValue(List<SysSetTable> tableList, List<string> usedTableNameList, Dictionary<string, SysPickList> pickListMap, SysSetDatabase database)
    {
        for (int tableI = 0; tableI < tableList.Count; tableI++)
        {
            SysSetTable table = tableList[tableI];
            ConvertBasicRequiredField(table, tableI);
            if (string.IsNullOrEmpty(table.Name))
            {
                table.Name = CreateProcessName(table.Alias, usedTableNameList);
            }
            table.DbSNO = database.SerialNo;

            List<string> usedColumnNameList = new List<string>();
            foreach (SysSetColumn column in table.ColumnList)
            {
                // Columns are all stamped with index 0, so a column without a row number gets 0,
                // not a position-based number.
                ConvertBasicRequiredField(column, 0);
                column.TableSNO = table.SerialNo;
                // Choice columns need a pick list. In legacy mode an unknown RefSno falls back to
                // one of two fixed pick lists by PropType, and the indexer throws
                // KeyNotFoundException if that fixed alias is not in the map. Otherwise an empty
                // or unknown RefSno fails the import.
                if (column.PropType == EntityPropType.RefNameValues || column.PropType == EntityPropType.NameValues)
                {
                    if (IsLegacyMode)
                    {
                        if (pickListMap.ContainsKey(column.RefSno))
                        {
                            column.RefSno = pickListMap[column.RefSno].SerialNo;
                        }
                        else if (column.PropType == EntityPropType.RefNameValues)
                        {
                            column.RefSno = pickListMap[ResourceKeys.aluj()].SerialNo;
                        }
                        else
                        {
                            column.RefSno = pickListMap[ResourceKeys.awol()].SerialNo;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(column.RefSno))
                        {
                            return ZmReturnMsg.ErrorMsg(table.Alias + ResourceKeys.awom() + column.Alias);
                        }
                        if (pickListMap.ContainsKey(column.RefSno))
                        {
                            column.RefSno = pickListMap[column.RefSno].SerialNo;
                        }
                        else
                        {
                            return ZmReturnMsg.ErrorMsg(table.Alias + ResourceKeys.awon() + column.RefSno + ResourceKeys.awoo() + column.Alias);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(column.Name))
                {
                    usedColumnNameList.Add(column.Name);
                }
            }
            // The second pass runs after every explicit column name has been collected, so
            // generated names cannot reuse a name that appears later in the same table.
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (string.IsNullOrEmpty(column.Name))
                {
                    column.Name = CreateProcessName(column.Alias, usedColumnNameList);
                }
                // For Calc and Refer columns, Category holds two or more column references joined
                // by a fixed splitter. Each reference must match another column's Category; a
                // single reference, an unknown one or one that matches the column itself fails the
                // import.
                if (column.CustomType == ColumnCustomType.Calc || column.CustomType == ColumnCustomType.Refer)
                {
                    string splitter = ResourceKeys.awop();
                    string[] columnAliasArr = column.Category.Split(splitter, StringSplitOptions.None);
                    if (columnAliasArr.Length < 2)
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awoq() + table.Alias + ResourceKeys.aiym() + column.Alias);
                    }
                    List<SysSetColumn> referenceColumnList = new List<SysSetColumn>();
                    foreach (string columnAlias in columnAliasArr)
                    {
                        SysSetColumn referenceColumn = SysSetColumn.FindColumnByCategory(table.ColumnList, columnAlias);
                        if (referenceColumn == null)
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.awor() + columnAlias + ResourceKeys.awos() + table.Alias + ResourceKeys.aiym() + column.Alias);
                        }
                        if (referenceColumn.SerialNo == column.SerialNo)
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.awot() + table.Alias + ResourceKeys.aiym() + column.Alias);
                        }
                        referenceColumnList.Add(referenceColumn);
                    }
                    column.SetParentSnos(referenceColumnList.ToArray());
                }
            }
        }
        return ZmReturnMsg.OkMsg();
    }
    private static ZmReturnMsg CheckName(string name, string tableTip)
    {
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Fails with the caption given as tableTip followed by a fixed message when the value is null
    /// or empty; otherwise returns OK.
    /// </summary>
    private static ZmReturnMsg CheckRequired(string value, string tableTip)
    {
        if (string.IsNullOrEmpty(value))
        {
            return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awou());
        }
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Finishes imported pick lists. Each one is stamped, made read-only, given a fixed secondary
    /// category and has its category switched off, and missing names are generated. Constants of
    /// static lists are linked to the list's SerialNo, and an empty value becomes the constant's
    /// position: the third constant with no value gets 2.
    /// </summary>
    private static void ConvertValue(List<SysPickList> pickList, List<string> usedPickListNameList)
    {
        for (int i = 0; i < pickList.Count; i++)
        {
            SysPickList item = pickList[i];
            ConvertBasicRequiredField(item, i);
            item.IsReadOnly = true;
            item.SecondaryCategory = ResourceKeys.ahpr();
            item.IsCategoryEnabled = false;

            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = CreateProcessName(item.Alias, usedPickListNameList);
            }
            if (item.PickListType == PickListType.Static)
            {
                int v = 0;
                foreach (SysPickListConst subItem in item.constItems)
                {
                    ConvertBasicRequiredField(subItem, v);
                    subItem.ItemName = item.SerialNo;
                    if (string.IsNullOrEmpty(subItem.Value))
                    {
                        subItem.Value = v.ToString();
                    }
                    v++;
                }
            }
        }
    }
    /// <summary>
    /// Builds a name from the alias's initials and makes it unique against usedNameList, which also
    /// records it.
    /// </summary>
    private static string CreateProcessName(string alias, List<string> usedNameList)
    {
        return UniquifyName(PinyinConverter.ToInitials(alias), ResourceKeys.ajxt(), usedNameList);
    }
    /// <summary>
    /// Appends the suffix until the name is unused, then records it in usedNameList. For example,
    /// with suffix s and both AB and ABs taken, AB becomes ABss. The recursion depth grows with the
    /// number of taken variants.
    /// </summary>
    internal static string UniquifyName(string name, string suffix, List<string> usedNameList)
    {
        string result = name;
        if (usedNameList.Contains(result))
        {
            result += suffix;
            return UniquifyName(result, suffix, usedNameList);
        }
        usedNameList.Add(result);
        return result;
    }
    /// <summary>
    /// Stamps the creation and edit times, enabled state, version 1 and a new serial. A negative
    /// RowNo becomes ten times the index, so index 3 gives 30; a RowNo of zero or more is kept.
    /// </summary>
    private static void ConvertBasicRequiredField(BasicModelBase model, int index)
    {
        model.CreatedTime = DateTime.Now;
        model.IsEnabled = true;
        model.EditTime = DateTime.Now;
        model.Version = 1;
        if (model.RowNo < 0)
        {
            model.RowNo = (10 * index);
        }
        model.SerialNo = SNO.NEW;
    }
    /// <summary>
    /// Checks physical names and records each accepted one. View lists and Table-type entries are
    /// checked against tables, and other entity types against views. Entries without a physical
    /// name are skipped, except in a view list, where a physical name is required.
    /// </summary>
    private static ZmReturnMsg CheckPhysicalName(List<SysSetTable> tableList, bool isView, List<string> physicalTableList, List<string> physicalViewList)
    {
        foreach (SysSetTable table in tableList)
        {
            string physicalName = table.PhysicalTableName;
            if (!string.IsNullOrEmpty(physicalName))
            {
                if (isView || table.EntityType == EntityTableType.Table)
                {
                    if (physicalTableList.Contains(physicalName))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awov() + physicalName);
                    }
                    physicalTableList.Add(physicalName);
                }
                else
                {
                    if (physicalViewList.Contains(physicalName))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awow() + physicalName);
                    }
                    physicalViewList.Add(physicalName);
                }
            }
            else if (isView)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awox());
            }
        }
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Reports need an alias and an icon, and the alias and any given name must be unused. A
    /// missing name is generated here, unlike tables. Every report field needs both an alias and a
    /// name.
    /// </summary>
    private static ZmReturnMsg CheckNoRepeat(List<SysReportMain> formList, List<string> usedTableNameList, List<string> usedTableAliasList)
    {
        string tableTip = ResourceKeys.alqu();
        foreach (SysReportMain form in formList)
        {
            if (string.IsNullOrEmpty(form.Alias))
            {
                return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awoy());
            }
            if (string.IsNullOrEmpty(form.Icon))
            {
                return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awoz());
            }
            if (usedTableAliasList.Contains(form.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awpa() + tableTip + ResourceKeys.awpb() + form.Alias);
            }
            usedTableAliasList.Add(form.Alias);
            if (!string.IsNullOrEmpty(form.Name))
            {
                if (usedTableNameList.Contains(form.Name))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awpa() + tableTip + ResourceKeys.awpc() + form.Name);
                }
                usedTableNameList.Add(form.Name);
            }
            else
            {
                form.Name = CreateProcessName(form.Alias, usedTableNameList);
            }

            if (form.ReportFields != null && form.ReportFields.Count > 0)
            {
                foreach (SysReportField col in form.ReportFields)
                {
                    if (string.IsNullOrEmpty(col.Alias))
                    {
                        return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awpd() + form.Alias);
                    }
                    if (string.IsNullOrEmpty(col.Name))
                    {
                        return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awpe() + form.Alias);
                    }
                }
            }
        }

        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Every table needs an alias. The alias, and the name when given, must not already be in the
    /// shared lists, and both are recorded as they pass. Empty names are left for ConvertValue to
    /// generate.
    /// </summary>
    private static ZmReturnMsg CheckNoRepeat(List<SysSetTable> tableList, List<string> usedTableNameList, List<string> usedTableAliasList, bool onlyTable = false)
    {
        string tableTip = onlyTable ? ResourceKeys.alqt() : ResourceKeys.awpf();
        foreach (SysSetTable table in tableList)
        {
            if (string.IsNullOrEmpty(table.Alias))
            {
                return ZmReturnMsg.ErrorMsg(tableTip + ResourceKeys.awoy());
            }
            if (usedTableAliasList.Contains(table.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awpa() + tableTip + ResourceKeys.awpb() + table.Alias);
            }
            usedTableAliasList.Add(table.Alias);
            if (!string.IsNullOrEmpty(table.Name))
            {
                if (usedTableNameList.Contains(table.Name))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awpa() + tableTip + ResourceKeys.awpc() + table.Name);
                }
                usedTableNameList.Add(table.Name);
            }
        }

        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Pick lists follow the same rule as tables. A pick list with the fixed alias that is already
    /// stored is removed from the import list first, so it is neither rejected nor imported.
    /// </summary>
    private static ZmReturnMsg CheckNoRepeat(List<SysPickList> pickListList, List<string> usedPickListNameList, List<string> usedPickListAliasList)
    {
        CheckFixedAlias(pickListList, usedPickListAliasList, ResourceKeys.awnb());

        foreach (SysPickList pickList in pickListList)
        {
            if (string.IsNullOrEmpty(pickList.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awpg());
            }
            if (usedPickListAliasList.Contains(pickList.Alias))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awph() + pickList.Alias);
            }
            usedPickListAliasList.Add(pickList.Alias);

            if (!string.IsNullOrEmpty(pickList.Name))
            {
                if (usedPickListNameList.Contains(pickList.Name))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awpi() + pickList.Name);
                }
                usedPickListNameList.Add(pickList.Name);
            }
        }
        return ZmReturnMsg.OkMsg();
    }
    /// <summary>
    /// Removes at most one matching pick list and returns right after the removal, so the loop does
    /// not go on after the list has changed.
    /// </summary>
    private static void CheckFixedAlias(List<SysPickList> pickListList, List<string> usedPickListAliasList, string fixedAlias)
    {
        if (usedPickListAliasList.Contains(fixedAlias))
        {
            foreach (SysPickList pickList in pickListList)
            {
                if (pickList.Alias == fixedAlias)
                {
                    pickListList.Remove(pickList);
                    return;
                }
            }
        }
    }
    #endregion
    #region >>> Util
    /// <summary>
    /// Turns a sheet into models. Row 0 is the header, which maps each cell key to its caption. For
    /// every other row a new T is created and the callback gets the entity, the row, the caption
    /// and the key for each cell in the row. A row is dropped when any callback returns false, and
    /// sheets with fewer than two rows give an empty list.
    /// </summary>
    public static List<T> ReadSheetData<T>(ZmHashList hashList, Func<T, ZmHash, string, string, bool> cellcallback) where T : new()
    {
        List<T> dataList = new List<T>();

        if (hashList != null && hashList.Count > 1)
        {
            ZmHash headerHash = hashList[0];

            for (int i = 1; i < hashList.Count; i++)
            {
                ZmHash lineHash = hashList[i];

                T tempEntity = new T();
                bool checkResult = true;
                foreach (string column in lineHash.Keys)
                {
                    string excelPropChinses = headerHash.GetStringValue(column);

                    if (!cellcallback(tempEntity, lineHash, excelPropChinses, column))
                    {
                        checkResult = false;
                        break;
                    }
                }
                if (checkResult)
                {
                    dataList.Add(tempEntity);
                }
            }
        }
        return dataList;
    }
    /// <summary>
    /// Makes one column per non-empty header caption. propValueUnique is indexed directly, so the
    /// caller gives every header key an entry, empty when no data row holds it. A key in
    /// emptyProps marks the column nullable.
    /// </summary>
    private static void ConvertColumn(SysSetTable table, string showName, List<ZmHash> sheetHashList, ZmHash headerHash, Dictionary<string, List<string>> propValueUnique, Dictionary<string, bool> emptyProps)
    {
        // headList gathers the generated column names of this sheet, so two headers with the same
        // initials still get distinct names.
        List<string> headList = new List<string>();
        foreach (string excelProperty in headerHash.Keys)
        {
            string headerValuestr = headerHash.GetStringValue(excelProperty);
            if (!string.IsNullOrEmpty(headerValuestr))
            {
                List<string> propValues = propValueUnique[excelProperty];

                bool isNotNecessity = false;
                if (emptyProps.ContainsKey(excelProperty))
                {
                    isNotNecessity = true;
                }
                SysSetColumn sysSetColumn = new SysSetColumn();
                Convert(sysSetColumn, headerValuestr, propValues, headList, isNotNecessity);
                table.ColumnList.Add(sysSetColumn);
                // Only columns with at least one non-empty value get a pick list of their distinct
                // values.
                if (propValues.Count > 0)
                {
                    Convert(table, sysSetColumn, propValues);
                }
            }
        }
    }
    /// <summary>
    /// Builds a static pick list named after the column from its distinct values. Constant values
    /// and row numbers are even and follow the value order: A, B and C get 0, 2 and 4. The list is
    /// added to the table's PagePickList.
    /// </summary>
    private static void Convert(SysSetTable table, SysSetColumn column, List<string> valueSet)
    {
        SysPickList pickDic = new SysPickList();
        pickDic.Name = column.Name;
        pickDic.Alias = column.Alias;
        pickDic.PickListType = PickListType.Static;
        int pickValue = 0;
        foreach (string valStr in valueSet)
        {
            SysPickListConst pickDicConst = new SysPickListConst()
            {
                Name = valStr,
                Value = (2 * pickValue).ToString()
            };
            pickDicConst.SetChangeType(DataChangeType.create);
            pickDicConst.ItemNote = ResourceKeys.aljy();
            pickDicConst.ItemCode = ResourceKeys.ahpr();
            pickDicConst.ItemLabel = ResourceKeys.ahpr();
            pickDicConst.IsEnabled = true;
            pickDicConst.RowNo = (2 * pickValue);
            pickDic.constItems.Add(pickDicConst);
            pickValue++;
        }
        table.PagePickList.Add(pickDic);
    }

    /// <summary>
    /// Makes a column from a header caption. The caption becomes the alias, and the name is built
    /// from its initials, made into an identifier, adjusted, made unique by appending a fixed
    /// suffix, and given an upper-case first letter. The data type is inferred from the sample
    /// values, and the column is a non-key single value with a matching editor kind.
    /// </summary>
    private static void Convert(SysSetColumn sysSetColumn, string headerValuestr, List<string> valuex, List<string> headList, bool isNotNecessity)
    {
        sysSetColumn.Alias = headerValuestr;
        string displayName = PinyinConverter.ToInitials(headerValuestr);
        displayName = SysSetDatabase.ToSafeIdentifier(displayName);
        displayName = SysSetDatabase.replaceColumnName(displayName);
        while (headList.Contains(displayName))
        {
            displayName = displayName + ResourceKeys.aqbx();
        }
        headList.Add(displayName);
        sysSetColumn.Name = CaseConverter.UpperFirstLetter(displayName);
        sysSetColumn.SupportNullCode = isNotNecessity ? 1 : 0;
        SysSetColumn.InferDataTypeFromValues(sysSetColumn, headerValuestr, valuex);
        sysSetColumn.KeyType = 0;
        sysSetColumn.PropType = EntityPropType.Single;
        sysSetColumn.SetExtraText(SysSetColumn.GetEditorKindName(sysSetColumn.PropType, sysSetColumn.KeyType, sysSetColumn.DataType));
    }
    /// <summary>
    /// Does nothing unless the message is OK. For each sheet that has at least a header row, it
    /// collects each column's distinct non-empty values and the keys that had an empty cell. It
    /// then builds a table whose column data is written into the message along with a fixed count
    /// field.
    /// </summary>
    internal static void ImportTablesFromMessage(ZmReturnMsg returnMsg, string tag)
    {
        if (returnMsg.IsStatusOk())
        {
            foreach (ZmHash sheetHash in returnMsg.GetHashListValue(ResourceKeys.awlz()))
            {
                string sheetName = sheetHash.GetStringValue(ResourceKeys.ajsv());
                ZmHashList sheetData = sheetHash.GetHashListValue(ResourceKeys.ajer());
                if (sheetData.Count > 0)
                {
                    ZmHash headerHash = sheetData.GetItemAt(0);
                    Dictionary<string, List<string>> columnValues = new Dictionary<string, List<string>>();
                    Dictionary<string, bool> emptyColumns = new Dictionary<string, bool>();
                    // Every header key gets an empty value list up front, because ConvertColumn
                    // indexes this map directly by header key.
                    foreach (string headerKey in headerHash.Keys)
                    {
                        columnValues[headerKey] = new List<string>();
                    }
                    // The callback copies each cell into the row hash and records distinct
                    // non-empty values per key. Any empty cell marks its key as nullable, and
                    // returning true keeps every row.
                    List<ZmHash> lineList = ReadSheetData<ZmHash>(sheetData, (entity, hash, field, key) =>
                    {
                        string value = hash.GetStringValue(key);
                        entity.Add(key, value);
                        if (columnValues.ContainsKey(key))
                        {
                            List<string> values = columnValues[key];
                            if (!string.IsNullOrEmpty(value))
                            {
                                if (!values.Contains(value))
                                {
                                    values.Add(value);
                                }
                            }
                            else if (!emptyColumns.ContainsKey(key))
                            {
                                emptyColumns.Add(key, true);
                            }
                        }
                        else
                        {
                            // A cell key missing from the header still gets a value list, but
                            // ConvertColumn only walks header keys, so such values produce no
                            // column.
                            List<string> values = new List<string>();
                            if (!string.IsNullOrEmpty(value))
                            {
                                values.Add(value);
                            }
                            else if (!emptyColumns.ContainsKey(key))
                            {
                                emptyColumns.Add(key, true);
                            }
                            columnValues.Add(key, values);
                        }
                        return true;
                    });
                    SysSetTable table = new SysSetTable();
                    ConvertColumn(table, sheetName, lineList, headerHash, columnValues, emptyColumns);
                    ZmHash tableHash = new ZmHash();
                    table.WriteData(tableHash);
                    returnMsg.Add(ResourceKeys.akeq(), tableHash);
                    returnMsg.Add(ResourceKeys.alhr(), 1);
                }
            }
        }
    }
    #endregion
}
