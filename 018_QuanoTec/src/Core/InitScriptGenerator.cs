/*
 * Builds named text segments and a list of descriptor entries from the setting definitions held in
 * a SystemDataCache. CollectSettingItems turns each setting into a TableDefinition and marks the
 * one whose SNO equals the requested number. GenerateInitScripts passes that list and the marked
 * definition to BuildInitSql, which stores each segment in the caller's dictionary under a fixed
 * ResourceKeys key and joins the collected namespaces into initRuleCode. FillInitHash takes a
 * separate path: it lists the columns of the region's set table, and when the host has a
 * controller with an application number, it adds entries for each qualifying definition. The text
 * is put together from ResourceKeys fragments and table, column and alias names.
 */
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using CodeGeneration;
using DataAccess2;
using Services;
using QuanoTec.AppTools;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Tools.SoftInit;
using QuanoTec.WebApp.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    /// <summary>
    /// The class has only static methods and no fields, so calls share no state. They depend only
    /// on their arguments and the AppEnvironment values read inside them.
    /// </summary>
    internal class InitScriptGenerator
    {

        /// <summary>
        /// Runs the two stages in order: CollectSettingItems first, then BuildInitSql. The result
        /// is false only when collection fails. A null devGlobal or globalInfo also gives true,
        /// even though nothing is generated. The appNO parameter is not read here; the definition
        /// to mark is chosen by initSNO alone.
        /// </summary>
        internal static bool GenerateInitScripts(string securityID, SysGlobal devGlobal, SystemDataCache globalInfo, string initSNO, string appNO, Dictionary<string, string> functionViewCodeList, ref string initRuleCode, StringBuilder devMessage)
        {
            // A missing global or cache counts as success with no work done, so
            // functionViewCodeList and initRuleCode are left exactly as the caller passed them.
            if (devGlobal == null || globalInfo == null)
                return true;

            // The config, the definition list and the selected definition are new for each call.
            // All of them are filled by CollectSettingItems and then only read by BuildInitSql.
            GlobalInitConfig softInitConfig = new GlobalInitConfig();
            List<TableDefinition> allUserFunList = new List<TableDefinition>();
            TableDefinition useUserFun = null;
            // When a SysSettingController step fails, the method returns false before anything is
            // written into functionViewCodeList or initRuleCode. Any text describing the failure
            // stays in devMessage.
            if (!CollectSettingItems(softInitConfig, allUserFunList, ref useUserFun, securityID, devGlobal, globalInfo, initSNO, devMessage))
                return false;

            // BuildInitSql reads members of useUserFun directly, starting with useUserFun.Table.
            // This call therefore expects that some setting in globalInfo.SettingList has an SNO
            // equal to initSNO. Otherwise useUserFun is still null when it is passed here.
            BuildInitSql(useUserFun, globalInfo, softInitConfig, allUserFunList, functionViewCodeList, ref initRuleCode, devMessage);
            return true;
        }


        /// <summary>
        /// Fills resultHash with a boolean flag and, when settings exist, a list of descriptor
        /// entries. Each entry holds a name, a type and a title. It returns false only when
        /// CollectSettingItems fails for the controller's application, and true in every other
        /// case, including when nothing beyond the flag was added.
        /// </summary>
        internal static bool FillInitHash(string securityID, ZmHash resultHash, StringBuilder devMessage)
        {
            SysGlobal devGlobal = AppEnvironment.CurGlobal;

            bool isSysConfig = false;

            // The flag is first written as false. Later code switches it to true with SetValue
            // only when the region's set table has columns. Callers can therefore rely on the key
            // being present whenever this method returns.
            resultHash.Add(ResourceKeys.aqmz(), isSysConfig);
            // Work happens only when the global has a positive offset and a non-empty region. With
            // an offset of zero or a negative one, or with a null or empty region, resultHash
            // holds just the false flag.
            if (devGlobal.GetOffset() > 0 && !string.IsNullOrEmpty(devGlobal.GetRegion()))
            {
                ZmHashList columnCodeList = new ZmHashList();
                SysSetTable findSetTable = null;
                // The set table is fetched by using the region as its SNO. If nothing is found,
                // findSetTable stays null and the code below treats this the same as a table with
                // no columns.
                BasicInstance<SetTableService>.Instance.FetchRecord(securityID, new SysSetTable() { SNO = devGlobal.GetRegion() }, out findSetTable, ref devMessage);
                List<SysSetColumn> findSetColumns = new List<SysSetColumn>();
                if (findSetTable != null)
                    findSetColumns = findSetTable.ColumnList;

                // A null ColumnList and an empty one are both covered here. In either case the
                // flag stays false and no column list key is added to resultHash.
                if (findSetColumns != null && findSetColumns.Count > 0)
                {
                    isSysConfig = true;
                    resultHash.SetValue(ResourceKeys.aqmz(), isSysConfig);
                    // columnCodeList is added to resultHash under its key before any entries are
                    // appended. Every later entry from AddColumnEntry, AddTableEntry, AddKeyEntry,
                    // AddEntry and AddFlagEntry goes into this one object.
                    resultHash.Add(ResourceKeys.axtu(), columnCodeList);

                    // One entry per set-table column, in ColumnList order, comes before any
                    // definition entries. Consumers can expect the region's columns to lead the
                    // list.
                    foreach (SysSetColumn columnInfo in findSetColumns)
                    {
                        AddColumnEntry(columnCodeList, columnInfo);
                    }

                    SysFreeController findController = null;
                    // A controller is looked up by host name only when the host name is non-empty.
                    // Otherwise findController stays null and the definition entries are skipped.
                    if (!string.IsNullOrEmpty(devGlobal.GetHostName()))
                        new SysFreeControllerDAL().SelectBySNO(devGlobal.GetHostName(), out findController, ref devMessage);

                    // The definition entries are built only when the controller exists and has a
                    // non-empty AppNO. That value becomes both the number to match in
                    // CollectSettingItems and the key for the steps that follow.
                    if (findController != null && !string.IsNullOrEmpty(findController.AppNO))
                    {
                        string appNO = findController.AppNO;
                        LoadGenData loadController = new LoadGenData();
                        // A fresh SystemDataCache is created for this call with GenUIType.ZmCode.
                        // It is not shared with GenerateInitScripts, so the definitions here come
                        // from a separate context built from securityID.
                        SystemDataCache globalInfo = loadController.CreateContext(securityID, GenUIType.ZmCode, ResourceKeys.ahpr(), devMessage);
                        GlobalInitConfig softInitConfig = new GlobalInitConfig();
                        List<TableDefinition> allUserFunList = new List<TableDefinition>();
                        TableDefinition useUserFun = null;
                        // appNO is passed in the initSNO position. The definition it marks is not
                        // used in this method; only allUserFunList matters. On failure the method
                        // returns false, and resultHash keeps the true flag and the column entries
                        // already added.
                        if (!CollectSettingItems(softInitConfig, allUserFunList, ref useUserFun, securityID, devGlobal, globalInfo, appNO, devMessage))
                            return false;

                        foreach (TableDefinition userFunInfo in allUserFunList)
                        {
                            // Only definitions with all four of SecondaryColumn, ExtraColumn,
                            // Table and SourceTable produce entries. Each one adds four entries,
                            // or seven when ChildTable is set. For example, three set-table
                            // columns plus two qualifying definitions, one of which has a child
                            // table, give 3 + 7 + 4 = 14 entries in columnCodeList.
                            if (userFunInfo.SecondaryColumn != null && userFunInfo.ExtraColumn != null && userFunInfo.Table != null && userFunInfo.SourceTable != null)
                            {
                                // Every title in this block is the setting's Title followed by a
                                // fixed suffix. The suffixes differ between entries, so entries
                                // that come from the same setting keep distinct titles.
                                AddTableEntry(columnCodeList, userFunInfo.Table.LowerCamelName, userFunInfo.Setting.Title + ResourceKeys.axtv());
                                AddKeyEntry(columnCodeList, userFunInfo.LowerAlias + ResourceKeys.axrt(), userFunInfo.Setting.Title + ResourceKeys.axtw());
                                // The entry's type is GetIdType in both branches; only the name
                                // changes. When IsActive is set, the name is LowerAlias joined
                                // with PascalName. Otherwise it is LowerCamelName.
                                if (userFunInfo.IsActive)
                                    AddEntry(columnCodeList, userFunInfo.GetIdType, userFunInfo.LowerAlias + userFunInfo.PascalName, userFunInfo.Setting.Title + ResourceKeys.axtx());
                                else
                                    AddEntry(columnCodeList, userFunInfo.GetIdType, userFunInfo.LowerCamelName, userFunInfo.Setting.Title + ResourceKeys.axtx());

                                AddTableEntry(columnCodeList, userFunInfo.LowerAlias + ResourceKeys.alye(), userFunInfo.Setting.Title + ResourceKeys.axty());
                                // The three flag entries are added only for definitions with a
                                // child table. Their names are LowerAlias plus three different
                                // suffixes, and each uses a fixed title.
                                if (userFunInfo.ChildTable != null)
                                {
                                    AddFlagEntry(columnCodeList, userFunInfo.LowerAlias + ResourceKeys.axtz(), ResourceKeys.axua());
                                    AddFlagEntry(columnCodeList, userFunInfo.LowerAlias + ResourceKeys.axub(), ResourceKeys.axuc());
                                    AddFlagEntry(columnCodeList, userFunInfo.LowerAlias + ResourceKeys.axud(), ResourceKeys.axue());
                                }
                            }
                        }
                    }
                }
            }
            // Reaching this point means success, whether or not the region, the columns or the
            // controller were found.
            return true;
        }

        /// <summary>
        /// Turns one set-table column into an entry. The column's camel-case name is the entry
        /// name, its Alias is the title, and the type name comes from LanguageWriter.GetJavaDbType
        /// with false as the second argument.
        /// </summary>
        private static void AddColumnEntry(ZmHashList columnCodeList, SysSetColumn columnInfo)
        {
            string typeName = LanguageWriter.GetJavaDbType(columnInfo.DataType, false);
            AddEntry(columnCodeList, typeName, columnInfo.CamelCaseName, columnInfo.Alias);
        }

        /// <summary>
        /// Creates a new ZmHash with exactly three keys (name, type and title), appends it to the
        /// list, and returns it. Note the parameter order: typeName comes before name, but the name
        /// is stored under the first key.
        /// </summary>
        private static ZmHash AddEntry(ZmHashList columnCodeList, string typeName, string name, string title)
        {
            ZmHash entry = new ZmHash();
            entry.Add(ResourceKeys.ajsv(), name);
            entry.Add(ResourceKeys.ahqd(), typeName);
            entry.Add(ResourceKeys.apls(), title);
            columnCodeList.Add(entry);
            return entry;
        }

        /// <summary>
        /// A key entry is an ordinary entry whose type is fixed to one ResourceKeys fragment. Only
        /// name and title vary.
        /// </summary>
        private static void AddKeyEntry(ZmHashList columnCodeList, string name, string title)
        {
            AddEntry(columnCodeList, ResourceKeys.aksv(), name, title);
        }

        /// <summary>
        /// Works the same way as AddKeyEntry, but with a different fixed type fragment, so table
        /// entries can be told apart by type.
        /// </summary>
        private static void AddTableEntry(ZmHashList columnCodeList, string name, string title)
        {
            AddEntry(columnCodeList, ResourceKeys.ajbc(), name, title);
        }

        /// <summary>
        /// The fixed type fragment here is the same one BuildInitSql uses as keyValueCode when
        /// KeyType is 2.
        /// </summary>
        private static void AddFlagEntry(ZmHashList columnCodeList, string name, string title)
        {
            AddEntry(columnCodeList, ResourceKeys.aipx(), name, title);
        }

        /// <summary>
        /// Fills softInitConfig once, then builds one TableDefinition per setting in
        /// globalInfo.SettingList, in list order, and appends it to allUserFunList. It returns
        /// false at the first controller step that fails. By then, every definition before the
        /// failing one has been appended, useUserFun may already be set, and the failing definition
        /// itself is dropped.
        /// </summary>
        internal static bool CollectSettingItems(GlobalInitConfig softInitConfig, List<TableDefinition> allUserFunList, ref TableDefinition useUserFun, string securityID, SysGlobal devGlobal, SystemDataCache globalInfo, string initSNO, StringBuilder devMessage)
        {
            SysSetDatabase primaryDatabase = AppEnvironment.PRIMARY_DB;
            SysSetDatabase mainDatabase = globalInfo.FindMainDatabase();
            SoftInitTool initTool = new SoftInitTool();
            // The global settings are applied and referenced tables loaded before the loop. Each
            // ResolveSettingTables call inside the loop receives softInitConfig.GetAccountTable(),
            // which is read only after these two calls.
            initTool.ApplyGlobalSettings(softInitConfig, devGlobal, primaryDatabase, mainDatabase);
            SoftInitTool.LoadReferencedTables(securityID, devGlobal, softInitConfig, devMessage);
            foreach (SysSetting settingInfo in globalInfo.SettingList)
            {
                TableDefinition newUserFun = new TableDefinition();
                // Fields and tables are resolved for every setting, whatever its flags. The
                // primary key type comes from the cache's global settings and is the same for all
                // settings.
                SoftInitTool.FillSettingFields(newUserFun, settingInfo, globalInfo.GetGlobalSettings().PrimaryKeytype);
                SoftInitTool.ResolveSettingTables(securityID, newUserFun, settingInfo, softInitConfig.GetAccountTable(), devMessage);
                // The basic columns are configured only for settings with HasUser. The hash
                // configs are loaded only when such a setting also has a lane number above zero. A
                // lane of zero or below skips that step.
                if (settingInfo.HasUser)
                {
                    if (!SysSettingController.ConfigureBasicColumns(securityID, newUserFun, settingInfo, devMessage))
                        return false;
                    if (settingInfo.GetLane() > 0 && !SysSettingController.LoadHashConfigs(securityID, newUserFun, settingInfo, devMessage))
                        return false;
                }
                // The type assignments below run in order, and each one overwrites the last. If
                // GetEnabled and GetLocked are both true, the type ends as RoleFunDepartment.
                // GetVisible or GetActive then overrides both with WorkFlow. A setting with none
                // of these flags keeps whatever type TableDefinition gave it.
                if (settingInfo.GetEnabled())
                {
                    if (!SysSettingController.ConfigureTaskColumns(securityID, newUserFun, settingInfo, devMessage))
                        return false;
                    newUserFun.userFunType = UserFunType.UserRoleFun;
                }
                if (settingInfo.GetLocked())
                {
                    if (!SysSettingController.ConfigureWorkFlowColumns(securityID, newUserFun, settingInfo, devMessage))
                        return false;
                    newUserFun.userFunType = UserFunType.RoleFunDepartment;
                }
                if (settingInfo.GetVisible() || settingInfo.GetActive())
                {
                    if (!SysSettingController.ConfigureMessageColumns(securityID, newUserFun, settingInfo, devMessage))
                        return false;
                    newUserFun.userFunType = UserFunType.WorkFlow;
                }
                // This is the only place IsVisible is set to true. If several settings share
                // initSNO, all of them become visible, but useUserFun ends up as the last one in
                // list order.
                if (settingInfo.SNO == initSNO)
                {
                    useUserFun = newUserFun;
                    newUserFun.IsVisible = true;
                }
                // Every definition is appended, matched or not, so allUserFunList has one item per
                // setting when the method succeeds.
                allUserFunList.Add(newUserFun);
            }
            return true;
        }

        /// <summary>
        /// Writes named segments into functionViewCodeList, each built in its own StringBuilder,
        /// and fills initRuleCode with the collected namespaces. Dictionary.Add throws on a key
        /// that is already present. The dictionary must therefore not already hold any of the fixed
        /// keys used here, and no two definitions with child tables may share a LowerAlias.
        /// </summary>
        internal static void BuildInitSql(TableDefinition useUserFun, SystemDataCache globalInfo, GlobalInitConfig softInitConfig, List<TableDefinition> allUserFunList, Dictionary<string, string> functionViewCodeList, ref string initRuleCode, StringBuilder devMessage)
        {
            List<string> namespaceList = new List<string>();
            // mainUserFun is the same object as useUserFun. The two names are used interchangeably
            // below.
            TableDefinition mainUserFun = useUserFun;
            SysSetColumn accountKeyColumn = softInitConfig.AccountKeyColumn;
            StringBuilder codeBuilder = new StringBuilder();
            // When the selected definition has a Table, this block also reads SourceTable.Name, so
            // the two are expected to be set together. Each table's namespaces are added through
            // AddBasicTableNamespaces before the next segment starts.
            if (useUserFun.Table != null)
            {
                codeBuilder.Append(ResourceKeys.axuf() + useUserFun.Table.Name + ResourceKeys.axug());
                functionViewCodeList.Add(ResourceKeys.axuh(), codeBuilder.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(namespaceList, globalInfo, useUserFun.Table);
                codeBuilder = new StringBuilder();
                codeBuilder.Append(ResourceKeys.axui() + useUserFun.SourceTable.Name + ResourceKeys.axuj());
                functionViewCodeList.Add(ResourceKeys.axuk(), codeBuilder.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(namespaceList, globalInfo, useUserFun.SourceTable);
            }
            // Runs only for a visible selection with a ReferenceTable. It also reads
            // ChildTable.Name, so the code expects a child table whenever a reference table
            // exists.
            if (useUserFun.IsVisible && useUserFun.ReferenceTable != null)
            {
                codeBuilder = new StringBuilder();
                codeBuilder.Append(ResourceKeys.axul() + useUserFun.ReferenceTable.Name + ResourceKeys.axum());
                functionViewCodeList.Add(ResourceKeys.axun(), codeBuilder.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(namespaceList, globalInfo, useUserFun.ReferenceTable);
                codeBuilder = new StringBuilder();
                codeBuilder.Append(ResourceKeys.axuo() + useUserFun.ChildTable.Name + ResourceKeys.axup());
                functionViewCodeList.Add(ResourceKeys.axuq(), codeBuilder.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(namespaceList, globalInfo, useUserFun.ChildTable);
            }
            // The client-table segment is written only for a visible selection and only when the
            // config resolved that table.
            if (useUserFun.IsVisible && softInitConfig.OauthClientTable != null)
            {
                codeBuilder = new StringBuilder();
                codeBuilder.Append(ResourceKeys.axur() + softInitConfig.OauthClientTable.Name + ResourceKeys.axus());
                functionViewCodeList.Add(ResourceKeys.axut(), codeBuilder.ToString());
                BasicScriptBuilder.AddBasicTableNamespaces(namespaceList, globalInfo, softInitConfig.OauthClientTable);
            }

            // This segment is made of fixed fragments only and does not depend on any definition.
            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axuu());
            codeBuilder.AppendLine(ResourceKeys.axuv());
            codeBuilder.Append(ResourceKeys.axuw());
            functionViewCodeList.Add(ResourceKeys.axux(), codeBuilder.ToString());

            // The account segment starts with fixed lines. The record name joins a fragment with
            // the account key column's Name, which means softInitConfig.AccountKeyColumn must be
            // set before BuildInitSql runs.
            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axuy());
            codeBuilder.AppendLine(ResourceKeys.axuz());
            string accountRecordName = ResourceKeys.axva() + accountKeyColumn.Name;
            string accountTableName = ResourceKeys.axvb();
            codeBuilder.AppendLine(ResourceKeys.axvc());
            // The extra account lines, which use the record name, the key column's camel-case name
            // and the fixed table name, are written only in the new account mode.
            if (AppEnvironment.IsNewAccountType)
            {
                codeBuilder.AppendLine(ResourceKeys.axvd() + accountRecordName + ResourceKeys.axve() + accountKeyColumn.CamelCaseName + ResourceKeys.awkn());
                codeBuilder.AppendLine(ResourceKeys.axjy() + accountTableName + ResourceKeys.axvf());
            }
            List<StringBuilder> childTableCodeList = new List<StringBuilder>();

            // Definitions take part in this segment only when SecondaryColumn, ExtraColumn, Table
            // and SourceTable are all set. Which template is used depends on the global account
            // mode, not on the definition. A definition that lacks any of the four members
            // contributes nothing in either mode.
            foreach (TableDefinition userFunInfo in allUserFunList)
            {
                if (AppEnvironment.IsNewAccountType)
                {
                    if (userFunInfo.SecondaryColumn != null && userFunInfo.ExtraColumn != null && userFunInfo.Table != null && userFunInfo.SourceTable != null)
                    {
                        // accountDepCodeKey is a fragment joined with TitleCaseAlias. It is
                        // written three times in this branch: twice with one suffix and once with
                        // another.
                        string accountDepCodeKey = ResourceKeys.aiim() + userFunInfo.TitleCaseAlias;
                        string dataReadTable = userFunInfo.LowerAlias + ResourceKeys.axvg();
                        SysSetColumn userIDColumn = userFunInfo.ExtraColumn;
                        SysSetColumn userTypeColumn = userFunInfo.SecondaryColumn;
                        // This line puts the table's physical name between fragments, followed by
                        // the ExtraColumn and SecondaryColumn physical names. The
                        // SecondaryColumn's GetSqlDot value appears on both sides of the account
                        // record name.
                        codeBuilder.AppendLine(ResourceKeys.axvh() + userFunInfo.LowerAlias + ResourceKeys.axvi() + userFunInfo.Table.PhysicalTableName + ResourceKeys.aknd() + userIDColumn.PhysicalColumnName + ResourceKeys.axmy() + userTypeColumn.PhysicalColumnName + ResourceKeys.ahyg() + userTypeColumn.GetSqlDot() + ResourceKeys.axvj() + accountRecordName + ResourceKeys.axvk() + userTypeColumn.GetSqlDot() + ResourceKeys.awkn());
                        codeBuilder.AppendLine(ResourceKeys.axvl() + userFunInfo.LowerAlias + ResourceKeys.axvm());
                        codeBuilder.AppendLine(ResourceKeys.axvn());
                        codeBuilder.AppendLine(ResourceKeys.axvo());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + accountDepCodeKey + ResourceKeys.axvq());
                        codeBuilder.AppendLine(ResourceKeys.aiym() + userFunInfo.LowerAlias + ResourceKeys.axvr());
                        codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.Table.LowerCamelName + ResourceKeys.avaw() + userFunInfo.LowerAlias + ResourceKeys.axvt());
                        codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.LowerAlias + ResourceKeys.axvu() + userFunInfo.LowerAlias + ResourceKeys.axvv());
                        codeBuilder.AppendLine(ResourceKeys.axvw());
                        codeBuilder.AppendLine(ResourceKeys.axvx());
                        codeBuilder.AppendLine(ResourceKeys.axvo());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + accountDepCodeKey + ResourceKeys.axvy());
                        codeBuilder.AppendLine(ResourceKeys.axvw());
                        codeBuilder.AppendLine(ResourceKeys.axvz());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + accountDepCodeKey + ResourceKeys.axvq());
                        // keyVariable is the same string as dataReadTable. It names a variable
                        // assigned from the definition's Column camel-case name and then reused in
                        // the lines that follow.
                        string keyVariable = dataReadTable;
                        codeBuilder.AppendLine(ResourceKeys.axvd() + keyVariable + ResourceKeys.ahyg() + userFunInfo.LowerAlias + ResourceKeys.axwa() + userFunInfo.Column.CamelCaseName + ResourceKeys.awkn());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + dataReadTable + ResourceKeys.avaw() + keyVariable + ResourceKeys.aums());
                        codeBuilder.AppendLine(ResourceKeys.axwb() + userFunInfo.LowerAlias + ResourceKeys.axwc());
                        codeBuilder.AppendLine(userFunInfo.LowerAlias + ResourceKeys.axwd() + userFunInfo.LowerAlias + ResourceKeys.axwe());
                        codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.Table.LowerCamelName + ResourceKeys.avaw() + userFunInfo.LowerAlias + ResourceKeys.axvt());
                        codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.LowerAlias + ResourceKeys.axvu() + userFunInfo.LowerAlias + ResourceKeys.axvv());
                        // The IsActive template uses only the source table's physical name and the
                        // audit column's camel-case name. The other template also uses the audit
                        // column's physical name, its GetSqlDot value and the definition's
                        // GetSeqType.
                        if (userFunInfo.IsActive)
                        {
                            codeBuilder.AppendLine(ResourceKeys.axvh() + userFunInfo.LowerAlias + ResourceKeys.axwf() + userFunInfo.SourceTable.PhysicalTableName + ResourceKeys.axwg());
                            codeBuilder.AppendLine(ResourceKeys.axvp() + userFunInfo.LowerAlias + userFunInfo.PascalName + ResourceKeys.axwh() + userFunInfo.LowerAlias + ResourceKeys.axwi() + userFunInfo.AuditColumn.CamelCaseName + ResourceKeys.axwj());
                        }
                        else
                        {
                            codeBuilder.AppendLine(ResourceKeys.axvh() + userFunInfo.LowerAlias + ResourceKeys.axwk() + userFunInfo.SourceTable.PhysicalTableName + ResourceKeys.aknd() + userFunInfo.AuditColumn.PhysicalColumnName + ResourceKeys.ahyg() + userFunInfo.AuditColumn.GetSqlDot() + ResourceKeys.axvj() + userFunInfo.LowerAlias + ResourceKeys.axwa() + userFunInfo.LowerCamelName + ResourceKeys.axwl() + userFunInfo.AuditColumn.GetSqlDot() + ResourceKeys.awkn());
                            codeBuilder.AppendLine(ResourceKeys.axvp() + userFunInfo.LowerCamelName + ResourceKeys.axwh() + userFunInfo.LowerAlias + ResourceKeys.axwm() + userFunInfo.GetSeqType + ResourceKeys.axwn() + userFunInfo.AuditColumn.CamelCaseName + ResourceKeys.axwj());
                        }
                        codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.LowerAlias + ResourceKeys.axwo() + userFunInfo.LowerAlias + ResourceKeys.axwp());
                        // The child-table text goes into its own builder. It is stored in
                        // functionViewCodeList under LowerAlias plus a suffix, and also recorded
                        // in childTableCodeList. The line written just before refers to
                        // keyVariable.
                        if (userFunInfo.ChildTable != null)
                        {
                            codeBuilder.AppendLine(ResourceKeys.axwq() + userFunInfo.LowerAlias + ResourceKeys.axwr() + keyVariable + ResourceKeys.aums());
                            StringBuilder childTableCode = new StringBuilder();
                            AppendChildTableSql(childTableCode, userFunInfo);
                            childTableCodeList.Add(childTableCode);
                            functionViewCodeList.Add(userFunInfo.LowerAlias + ResourceKeys.axws(), childTableCode.ToString());
                        }
                        codeBuilder.AppendLine(ResourceKeys.aujn());
                    }
                }
                else if (userFunInfo.SecondaryColumn != null && userFunInfo.ExtraColumn != null && userFunInfo.Table != null && userFunInfo.SourceTable != null)
                {
                    codeBuilder.AppendLine(ResourceKeys.axwt() + userFunInfo.ExtraColumn.CamelCaseName + ResourceKeys.axwu());
                    // In the old mode, the SecondaryColumn's camel-case name plays the role that
                    // dataReadTable plays in the new mode. It is assigned to itself through the
                    // fragments and later passed into the child-table line.
                    string idVariable = userFunInfo.SecondaryColumn.CamelCaseName;
                    codeBuilder.AppendLine(ResourceKeys.axvd() + idVariable + ResourceKeys.axve() + idVariable + ResourceKeys.awkn());
                    codeBuilder.AppendLine(ResourceKeys.axwv() + userFunInfo.LowerAlias + ResourceKeys.axww());
                    codeBuilder.AppendLine(ResourceKeys.axwx() + idVariable + ResourceKeys.axwy() + userFunInfo.LowerAlias + ResourceKeys.axwz());
                    // The old mode writes the Column's physical name and GetSqlDot value where the
                    // new mode writes ExtraColumn and SecondaryColumn.
                    codeBuilder.AppendLine(ResourceKeys.apuv() + userFunInfo.LowerAlias + ResourceKeys.axvi() + userFunInfo.Table.PhysicalTableName + ResourceKeys.aknd() + userFunInfo.Column.PhysicalColumnName + ResourceKeys.ahyg() + userFunInfo.Column.GetSqlDot() + ResourceKeys.axvj() + idVariable + ResourceKeys.axvk() + userFunInfo.Column.GetSqlDot() + ResourceKeys.awkn());
                    codeBuilder.AppendLine(userFunInfo.LowerAlias + ResourceKeys.axwd() + userFunInfo.LowerAlias + ResourceKeys.axwe());
                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                    codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.Table.LowerCamelName + ResourceKeys.avaw() + userFunInfo.LowerAlias + ResourceKeys.axvt());
                    codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.LowerAlias + ResourceKeys.axvu() + userFunInfo.LowerAlias + ResourceKeys.axvv());
                    if (userFunInfo.IsActive)
                    {
                        codeBuilder.AppendLine(ResourceKeys.axvh() + userFunInfo.LowerAlias + ResourceKeys.axwf() + userFunInfo.SourceTable.PhysicalTableName + ResourceKeys.axwg());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + userFunInfo.LowerAlias + userFunInfo.PascalName + ResourceKeys.axwh() + userFunInfo.LowerAlias + ResourceKeys.axwi() + userFunInfo.AuditColumn.CamelCaseName + ResourceKeys.axwj());
                    }
                    else
                    {
                        codeBuilder.AppendLine(ResourceKeys.axvh() + userFunInfo.LowerAlias + ResourceKeys.axwk() + userFunInfo.SourceTable.PhysicalTableName + ResourceKeys.aknd() + userFunInfo.AuditColumn.PhysicalColumnName + ResourceKeys.ahyg() + userFunInfo.AuditColumn.GetSqlDot() + ResourceKeys.axvj() + userFunInfo.LowerAlias + ResourceKeys.axwa() + userFunInfo.LowerCamelName + ResourceKeys.axwl() + userFunInfo.AuditColumn.GetSqlDot() + ResourceKeys.awkn());
                        codeBuilder.AppendLine(ResourceKeys.axvp() + userFunInfo.LowerCamelName + ResourceKeys.axwh() + userFunInfo.LowerAlias + ResourceKeys.axwm() + userFunInfo.GetSeqType + ResourceKeys.axwn() + userFunInfo.AuditColumn.CamelCaseName + ResourceKeys.axwj());
                    }
                    codeBuilder.AppendLine(ResourceKeys.axvs() + userFunInfo.LowerAlias + ResourceKeys.axwo() + userFunInfo.LowerAlias + ResourceKeys.axwp());
                    if (userFunInfo.ChildTable != null)
                    {
                        codeBuilder.AppendLine(ResourceKeys.axwq() + userFunInfo.LowerAlias + ResourceKeys.axwr() + idVariable + ResourceKeys.aums());
                        StringBuilder childTableCode = new StringBuilder();
                        AppendChildTableSql(childTableCode, userFunInfo);
                        childTableCodeList.Add(childTableCode);
                        functionViewCodeList.Add(userFunInfo.LowerAlias + ResourceKeys.axws(), childTableCode.ToString());
                    }
                    codeBuilder.AppendLine(ResourceKeys.aujn());
                }
            }
            // The closing fragment is appended without a line break, and the whole account segment
            // is stored under one key.
            codeBuilder.Append(ResourceKeys.axxa());
            functionViewCodeList.Add(ResourceKeys.axxb(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            // Only the count of childTableCodeList matters here. The extra segment is added when
            // at least one qualifying definition has a child table; the child texts were already
            // stored under their own keys.
            if (childTableCodeList.Count > 0)
            {
                codeBuilder.AppendLine(ResourceKeys.axxc());
                functionViewCodeList.Add(ResourceKeys.axxd(), codeBuilder.ToString());
            }

            // KeyType decides four fragments. KeyType 1 gives convert axxf, type ahwg, value ajbt
            // and default ahpr. KeyType 2 gives convert axxe, type aizl, value aipx and default
            // axxg. Any other value, including 0, gives convert axxe, type ahwb, value ajad and
            // default ahpr.
            bool isCustomKey = softInitConfig.KeyType == 2;
            string keyConvertCode = softInitConfig.KeyType == 1 ? ResourceKeys.axxf() : ResourceKeys.axxe();
            string keyTypeCode = softInitConfig.KeyType == 1 ? ResourceKeys.ahwg() : ResourceKeys.ahwb();
            string keyValueCode = softInitConfig.KeyType == 1 ? ResourceKeys.ajbt() : ResourceKeys.ajad();
            if (isCustomKey)
            {
                keyTypeCode = ResourceKeys.aizl();
                keyValueCode = ResourceKeys.aipx();
            }
            string keyDefaultCode = isCustomKey ? ResourceKeys.axxg() : ResourceKeys.ahpr();

            codeBuilder = new StringBuilder();
            // The column fragment follows the same split: axxi for KeyType 2, axxj for KeyType 1,
            // and axxh for any other value. It is reused in the three segments below that also
            // name the account key column.
            string keyColumnCode = ResourceKeys.axxh();
            if (softInitConfig.KeyType == 2)
                keyColumnCode = ResourceKeys.axxi();
            else if (softInitConfig.KeyType == 1)
                keyColumnCode = ResourceKeys.axxj();
            codeBuilder.AppendLine(ResourceKeys.axxk() + keyColumnCode + ResourceKeys.axxl() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axxm());
            functionViewCodeList.Add(ResourceKeys.axxn(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axxo());
            functionViewCodeList.Add(ResourceKeys.axxp(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axxq());
            functionViewCodeList.Add(ResourceKeys.axxr(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axxs());
            functionViewCodeList.Add(ResourceKeys.axxt(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axxu() + accountKeyColumn.CamelCaseName + ResourceKeys.axxv());
            functionViewCodeList.Add(ResourceKeys.axxw(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axxx() + keyColumnCode + ResourceKeys.axxy() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axxz());
            functionViewCodeList.Add(ResourceKeys.axya(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            // This segment uses the account table's physical name together with the key type and
            // key value fragments. GetAccountTable() must therefore return a table here.
            codeBuilder.AppendLine(ResourceKeys.axyb() + softInitConfig.GetAccountTable().PhysicalTableName + ResourceKeys.axyc() + keyTypeCode + ResourceKeys.axyd() + keyValueCode + ResourceKeys.axwn() + softInitConfig.AccountKeyColumn.CamelCaseName + ResourceKeys.axye());
            functionViewCodeList.Add(ResourceKeys.axyf(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axyg() + keyColumnCode + ResourceKeys.axyh() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axyi());
            functionViewCodeList.Add(ResourceKeys.axyj(), codeBuilder.ToString());

            // One segment collects the account line and then one group of lines per definition.
            // The account line reads the key column's physical name, keyValueCode, the camel-case
            // name and keyDefaultCode.
            codeBuilder = new StringBuilder();
            codeBuilder.AppendLine(ResourceKeys.axyk());
            codeBuilder.AppendLine(ResourceKeys.axyl() + keyValueCode + ResourceKeys.axym() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axyn() + keyValueCode + ResourceKeys.axwn() + accountKeyColumn.CamelCaseName + ResourceKeys.apzl() + keyDefaultCode + ResourceKeys.aums());
            // Here the test is for SecondaryColumn, SourceTable and Table only, a looser condition
            // than the four-member test used in the account segment.
            foreach (TableDefinition userFunInfo in allUserFunList)
            {
                if (userFunInfo.SecondaryColumn != null && userFunInfo.SourceTable != null && userFunInfo.Table != null)
                {
                    SysSetColumn userIDColumn = userFunInfo.ExtraColumn;
                    SysSetColumn userTypeColumn = userFunInfo.SecondaryColumn;
                    string accountDepCodeKey = ResourceKeys.aiim() + userFunInfo.TitleCaseAlias;
                    // The new mode builds the group from TitleCaseAlias, the ExtraColumn and
                    // SecondaryColumn physical names, and the account key column. The old mode
                    // first writes two lines around accountDepCodeKey, uses the Column and
                    // SecondaryColumn in place of the account key, and ends with an extra fixed
                    // line.
                    if (AppEnvironment.IsNewAccountType)
                    {
                        codeBuilder.AppendLine(ResourceKeys.axyo() + userFunInfo.TitleCaseAlias + ResourceKeys.axyp() + userFunInfo.TitleCaseAlias + ResourceKeys.axyq() + userFunInfo.TitleCaseAlias + ResourceKeys.axyr());
                        codeBuilder.AppendLine(ResourceKeys.axys() + userFunInfo.TitleCaseAlias + ResourceKeys.axyt() + userIDColumn.PhysicalColumnName + ResourceKeys.axvq());
                        codeBuilder.AppendLine(ResourceKeys.axys() + userFunInfo.TitleCaseAlias + ResourceKeys.axyu() + keyValueCode + ResourceKeys.axym() + userTypeColumn.PhysicalColumnName + ResourceKeys.axyn() + keyValueCode + ResourceKeys.axwn() + accountKeyColumn.CamelCaseName + ResourceKeys.apzl() + keyDefaultCode + ResourceKeys.aums());
                        codeBuilder.AppendLine(ResourceKeys.axyv() + userFunInfo.Table.PhysicalTableName + ResourceKeys.axyw() + userFunInfo.TitleCaseAlias + ResourceKeys.axyx() + userFunInfo.TitleCaseAlias + ResourceKeys.aums());
                    }
                    else
                    {
                        codeBuilder.AppendLine(ResourceKeys.axyy() + accountDepCodeKey + ResourceKeys.axyz() + accountDepCodeKey + ResourceKeys.awkn());
                        codeBuilder.AppendLine(ResourceKeys.axza() + accountDepCodeKey + ResourceKeys.axzb());
                        codeBuilder.AppendLine(ResourceKeys.axyo() + userFunInfo.TitleCaseAlias + ResourceKeys.axyp() + userFunInfo.TitleCaseAlias + ResourceKeys.axyq() + userFunInfo.TitleCaseAlias + ResourceKeys.axyr());
                        codeBuilder.AppendLine(ResourceKeys.axys() + userFunInfo.TitleCaseAlias + ResourceKeys.axyu() + keyValueCode + ResourceKeys.axym() + userFunInfo.Column.PhysicalColumnName + ResourceKeys.axyn() + keyValueCode + ResourceKeys.axwn() + userFunInfo.SecondaryColumn.CamelCaseName + ResourceKeys.apzl() + keyDefaultCode + ResourceKeys.aums());
                        codeBuilder.AppendLine(ResourceKeys.axyv() + userFunInfo.Table.PhysicalTableName + ResourceKeys.axyw() + userFunInfo.TitleCaseAlias + ResourceKeys.axyx() + userFunInfo.TitleCaseAlias + ResourceKeys.aums());
                        codeBuilder.AppendLine(ResourceKeys.ahoy());
                    }
                }
            }
            // Only the account column is tested, but the block also reads AuthLoginKeyColumn and
            // AuthLoginTable. All three are expected to be set together in the config.
            if (softInitConfig.AuthLoginAccountColumn != null)
            {
                codeBuilder.Append(ResourceKeys.axzc());
                codeBuilder.AppendLine(ResourceKeys.axzd() + keyValueCode + ResourceKeys.axym() + softInitConfig.AuthLoginKeyColumn.PhysicalColumnName + ResourceKeys.axyn() + keyValueCode + ResourceKeys.axwn() + accountKeyColumn.CamelCaseName + ResourceKeys.apzl() + keyDefaultCode + ResourceKeys.aums());
                codeBuilder.AppendLine(ResourceKeys.axze() + softInitConfig.AuthLoginTable.PhysicalTableName + ResourceKeys.axzf() + softInitConfig.AuthLoginKeyColumn.PhysicalColumnName + ResourceKeys.aswp() + softInitConfig.AuthLoginKeyColumn.PhysicalColumnName + ResourceKeys.axzg());
            }
            // Both account modes end this segment with the account table's physical name and one
            // fixed line.
            codeBuilder.AppendLine(ResourceKeys.axyv() + softInitConfig.GetAccountTable().PhysicalTableName + ResourceKeys.axzh());
            codeBuilder.AppendLine(ResourceKeys.axzi());
            functionViewCodeList.Add(ResourceKeys.axzj(), codeBuilder.ToString());

            // This segment is written only when the selected definition has a Table. It begins
            // with key setup: three lines using the key column's physical name when KeyType is 2,
            // otherwise one line built from keyTypeCode and keyConvertCode.
            if (mainUserFun.Table != null)
            {
                codeBuilder = new StringBuilder();
                codeBuilder.AppendLine(ResourceKeys.axzk());
                codeBuilder.AppendLine(ResourceKeys.axzl());
                if (isCustomKey)
                {
                    codeBuilder.AppendLine(ResourceKeys.axzm());
                    codeBuilder.AppendLine(ResourceKeys.axzn() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axzo());
                    codeBuilder.AppendLine(ResourceKeys.axzp());
                }
                else
                {
                    codeBuilder.AppendLine(keyTypeCode + ResourceKeys.axzq() + keyConvertCode + ResourceKeys.axzr());
                }
                // Per-definition text appears only when the definition has SecondaryColumn and
                // SourceTable and its setting's lane is above zero. Other definitions add nothing
                // to this segment.
                foreach (TableDefinition userFunInfo in allUserFunList)
                {
                    if (userFunInfo.SecondaryColumn != null && userFunInfo.SourceTable != null)
                    {
                        SysSetColumn userIDColumn = userFunInfo.ExtraColumn;
                        SysSetColumn userTypeColumn = userFunInfo.SecondaryColumn;
                        if (userFunInfo.Setting.GetLane() > 0)
                        {
                            Dictionary<string, Dictionary<string, ZmHash>> tableHashes = userFunInfo.Hashes;
                            _ = userFunInfo.SecondaryHashes;
                            Dictionary<string, SysSetTable> linkTables = userFunInfo.TablesByName;
                            codeBuilder.AppendLine(ResourceKeys.axzs());
                            codeBuilder.AppendLine(ResourceKeys.axzt());
                            codeBuilder.AppendLine(ResourceKeys.axzu());
                            codeBuilder.AppendLine(ResourceKeys.aiyn());
                            codeBuilder.AppendLine(ResourceKeys.axzv());
                            codeBuilder.AppendLine(ResourceKeys.ahoy());
                            codeBuilder.AppendLine(ResourceKeys.axzw());
                            codeBuilder.AppendLine(ResourceKeys.aiyn());
                            codeBuilder.AppendLine(ResourceKeys.axzx());
                            codeBuilder.AppendLine(ResourceKeys.ahoy());
                            // The count and key variables are the definition's Alias plus
                            // suffixes. The key variable is declared with keyTypeCode, and its
                            // value is built from keyValueCode and the selected definition's
                            // PascalName.
                            string countVariable = userFunInfo.Alias + ResourceKeys.axrt();
                            string keyVariable = userFunInfo.Alias + ResourceKeys.axzy();
                            codeBuilder.AppendLine(ResourceKeys.axjy() + countVariable + ResourceKeys.axzz());
                            codeBuilder.AppendLine(ResourceKeys.aiym() + keyTypeCode + ResourceKeys.aiym() + keyVariable + ResourceKeys.ayaa() + keyValueCode + ResourceKeys.axwn() + useUserFun.PascalName + ResourceKeys.awkn());
                            Dictionary<string, string> sourceDefaults = new Dictionary<string, string>();
                            sourceDefaults.Add(ResourceKeys.akez(), ResourceKeys.ayab());
                            sourceDefaults.Add(ResourceKeys.avvl(), ResourceKeys.ayac());
                            // The target tables are always the selected definition's SourceTable
                            // and Table. Each definition only supplies the values, through its
                            // Hashes and the defaults below. Key and table variables are fragments
                            // joined with the table's Name.
                            SysSetTable sourceTable = mainUserFun.SourceTable;
                            string sourceKeyVariable = ResourceKeys.aknj() + sourceTable.Name + ResourceKeys.axkd();
                            string sourceTableVariable = ResourceKeys.ayad() + sourceTable.Name;
                            // The source-table insert is written only for an inactive definition
                            // with a non-empty Name. Afterwards the key variable takes the source
                            // key variable and the count variable takes the literal 1, so later
                            // main-table lines see these values.
                            if (!userFunInfo.IsActive && !string.IsNullOrEmpty(userFunInfo.Name))
                            {
                                codeBuilder.AppendLine(ResourceKeys.ayae());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                AppendTableInsert(codeBuilder, sourceTable, tableHashes, sourceDefaults, userFunInfo, sourceKeyVariable, sourceTableVariable, true, true);
                                codeBuilder.AppendLine(ResourceKeys.aiym() + keyVariable + ResourceKeys.ahyg() + sourceKeyVariable + ResourceKeys.aiyq());
                                codeBuilder.AppendLine(ResourceKeys.aiym() + countVariable + ResourceKeys.ahyg() + 1.ToString() + ResourceKeys.aiyq());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                            }
                            // The same defaults serve the main table and every linked table.
                            // Dictionary.Add throws if the ExtraColumn's name, the
                            // SecondaryColumn's name, the selected PascalName or one of the fixed
                            // keys is equal to another key in this set.
                            Dictionary<string, string> tableDefaults = new Dictionary<string, string>();
                            tableDefaults.Add(ResourceKeys.akez(), ResourceKeys.ayab());
                            tableDefaults.Add(ResourceKeys.avvz(), ResourceKeys.ayac());
                            tableDefaults.Add(ResourceKeys.axrh(), ResourceKeys.ayaf());
                            tableDefaults.Add(userIDColumn.Name, ResourceKeys.akfx());
                            tableDefaults.Add(userTypeColumn.Name, ResourceKeys.ayag());
                            tableDefaults.Add(ResourceKeys.axrt(), countVariable);
                            tableDefaults.Add(useUserFun.PascalName, keyVariable);
                            SysSetTable mainTable = mainUserFun.Table;
                            string mainKeyVariable = ResourceKeys.aknj() + mainTable.Name + ResourceKeys.axkd();
                            string mainTableVariable = ResourceKeys.ayad() + mainTable.Name;
                            // The main table is written first and then each table in TablesByName,
                            // in that dictionary's key order. Each linked table gets its own key
                            // and table variables derived from its Name.
                            AppendTableInsert(codeBuilder, mainTable, tableHashes, tableDefaults, userFunInfo, mainKeyVariable, mainTableVariable, true, false);
                            foreach (string tableKey in linkTables.Keys)
                            {
                                SysSetTable linkTable = linkTables[tableKey];
                                string linkKeyVariable = ResourceKeys.aknj() + linkTable.Name + ResourceKeys.axkd();
                                string linkTableVariable = ResourceKeys.ayad() + linkTable.Name;
                                AppendTableInsert(codeBuilder, linkTable, tableHashes, tableDefaults, userFunInfo, linkKeyVariable, linkTableVariable, false, false);
                            }
                        }
                    }
                }
                // The closing text mirrors the key setup. When the login account column is set, it
                // adds the custom-key lines or a single keyValueCode line, followed by one fixed
                // line, before the final fragment.
                codeBuilder.Append(ResourceKeys.ayah());
                if (softInitConfig.AuthLoginAccountColumn != null)
                {
                    if (isCustomKey)
                    {
                        codeBuilder.AppendLine(ResourceKeys.ayai());
                        codeBuilder.AppendLine(ResourceKeys.ayaj() + softInitConfig.AuthLoginKeyColumn.PhysicalColumnName + ResourceKeys.ayak());
                        codeBuilder.AppendLine(ResourceKeys.ayal() + softInitConfig.AuthLoginAccountColumn.PhysicalColumnName + ResourceKeys.ayam());
                    }
                    else
                    {
                        codeBuilder.AppendLine(ResourceKeys.ayan() + keyValueCode + ResourceKeys.ayao() + softInitConfig.AuthLoginAccountColumn.PhysicalColumnName + ResourceKeys.ayap());
                    }
                    codeBuilder.AppendLine(ResourceKeys.ayaq());
                }
                codeBuilder.AppendLine(ResourceKeys.ayar());
                functionViewCodeList.Add(ResourceKeys.ayas(), codeBuilder.ToString());
            }

            // The second table segment also requires the selected definition to have a Table. It
            // starts with a line naming that table. Its body differs by account mode, and in the
            // new mode the key setup comes before the per-definition loop.
            if (mainUserFun.Table != null)
            {
                codeBuilder = new StringBuilder();
                codeBuilder.AppendLine(ResourceKeys.ayat() + mainUserFun.Table.Name + ResourceKeys.ayau());
                if (AppEnvironment.IsNewAccountType)
                {
                    codeBuilder.AppendLine(ResourceKeys.axzl());
                    if (isCustomKey)
                    {
                        codeBuilder.AppendLine(ResourceKeys.axzm());
                        codeBuilder.AppendLine(ResourceKeys.axzn() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axzo());
                        codeBuilder.AppendLine(ResourceKeys.axzp());
                    }
                    else
                    {
                        codeBuilder.AppendLine(keyTypeCode + ResourceKeys.axzq() + keyConvertCode + ResourceKeys.axzr());
                    }
                    foreach (TableDefinition userFunInfo in allUserFunList)
                    {
                        if (userFunInfo.SecondaryColumn != null && userFunInfo.SourceTable != null)
                        {
                            SysSetColumn userIDColumn = userFunInfo.ExtraColumn;
                            SysSetColumn userTypeColumn = userFunInfo.SecondaryColumn;
                            string dataReadTable = userFunInfo.LowerAlias + ResourceKeys.axvg();
                            // In the new mode, only visible definitions produce text. The
                            // custom-key template declares dataReadTable and sets the selected
                            // Column from it. The other template writes an extra fixed line near
                            // its start, and when the definition is inactive, it declares the user
                            // key with keyTypeCode and keyConvertCode.
                            if (isCustomKey)
                            {
                                if (userFunInfo.IsVisible)
                                {
                                    codeBuilder.AppendLine(ResourceKeys.ayae());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.ayav());
                                    if (!userFunInfo.IsActive)
                                    {
                                        // The user key variable is LowerAlias joined with the
                                        // selected PascalName. The custom-key path declares it
                                        // separately and fills it using the selected audit
                                        // column's physical name.
                                        string userKeyVariable = userFunInfo.LowerAlias + useUserFun.PascalName;
                                        codeBuilder.AppendLine(ResourceKeys.axvd() + userKeyVariable + ResourceKeys.ayaw());
                                        codeBuilder.AppendLine(ResourceKeys.ayax() + useUserFun.AuditColumn.PhysicalColumnName + ResourceKeys.avaw() + userKeyVariable + ResourceKeys.ayay());
                                        codeBuilder.AppendLine(ResourceKeys.ayaz());
                                        codeBuilder.AppendLine(ResourceKeys.ayba());
                                        codeBuilder.AppendLine(ResourceKeys.aybb());
                                        codeBuilder.AppendLine(ResourceKeys.aybc());
                                        codeBuilder.AppendLine(ResourceKeys.aybd());
                                        codeBuilder.AppendLine(ResourceKeys.aybe() + userFunInfo.LowerAlias + ResourceKeys.aybf());
                                        codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.PascalName + ResourceKeys.ahyg() + userKeyVariable + ResourceKeys.aiyq());
                                        codeBuilder.AppendLine(ResourceKeys.aybh() + userKeyVariable + ResourceKeys.axwh() + userKeyVariable + ResourceKeys.aums());
                                        codeBuilder.AppendLine(ResourceKeys.aybi());
                                    }
                                    codeBuilder.AppendLine(ResourceKeys.aybj());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.axvd() + dataReadTable + ResourceKeys.ayaw());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.Column.Name + ResourceKeys.ahyg() + dataReadTable + ResourceKeys.aiyq());
                                    codeBuilder.AppendLine(ResourceKeys.aybk());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.aybl());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.aybm());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.aybn());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + userIDColumn.Name + ResourceKeys.aybo());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + userTypeColumn.Name + ResourceKeys.aybp());
                                    codeBuilder.AppendLine(ResourceKeys.aybq());
                                    codeBuilder.AppendLine(ResourceKeys.aybr());
                                    codeBuilder.AppendLine(ResourceKeys.aybs());
                                    codeBuilder.AppendLine(ResourceKeys.ahpr());
                                }
                            }
                            else if (userFunInfo.IsVisible)
                            {
                                codeBuilder.AppendLine(ResourceKeys.ayae());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.ayav());
                                codeBuilder.AppendLine(ResourceKeys.aybt());
                                if (!userFunInfo.IsActive)
                                {
                                    string userKeyVariable = userFunInfo.LowerAlias + useUserFun.PascalName;
                                    codeBuilder.AppendLine(ResourceKeys.ayaz());
                                    codeBuilder.AppendLine(ResourceKeys.ayba());
                                    codeBuilder.AppendLine(ResourceKeys.aybb());
                                    codeBuilder.AppendLine(ResourceKeys.aybc());
                                    codeBuilder.AppendLine(ResourceKeys.aybd());
                                    codeBuilder.AppendLine(ResourceKeys.aiym() + keyTypeCode + ResourceKeys.aiym() + userKeyVariable + ResourceKeys.aybu() + keyConvertCode + ResourceKeys.aybv() + userFunInfo.LowerAlias + ResourceKeys.aybf());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.PascalName + ResourceKeys.ahyg() + userKeyVariable + ResourceKeys.aiyq());
                                    codeBuilder.AppendLine(ResourceKeys.aybh() + userKeyVariable + ResourceKeys.axwh() + userKeyVariable + ResourceKeys.aums());
                                    codeBuilder.AppendLine(ResourceKeys.aybi());
                                }
                                codeBuilder.AppendLine(ResourceKeys.aybj());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybk());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.aybl());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybm());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.aybn());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybg() + userIDColumn.Name + ResourceKeys.aybo());
                                codeBuilder.AppendLine(ResourceKeys.aybg() + userTypeColumn.Name + ResourceKeys.aybp());
                                codeBuilder.AppendLine(ResourceKeys.aybq());
                                codeBuilder.AppendLine(ResourceKeys.aybr());
                                codeBuilder.AppendLine(ResourceKeys.aybs());
                                codeBuilder.AppendLine(ResourceKeys.ahpr());
                            }
                        }
                    }
                }
                else
                {
                    // In the old mode, every definition with SecondaryColumn and SourceTable
                    // produces text, visible or not. deleteVariable is a fragment joined with
                    // LowerAlias, and typeColumnName is the SecondaryColumn's physical name.
                    foreach (TableDefinition userFunInfo in allUserFunList)
                    {
                        if (userFunInfo.SecondaryColumn != null && userFunInfo.SourceTable != null)
                        {
                            string deleteVariable = ResourceKeys.aybw() + userFunInfo.LowerAlias;
                            string typeColumnName = userFunInfo.SecondaryColumn.PhysicalColumnName;
                            if (isCustomKey)
                            {
                                if (userFunInfo.IsVisible)
                                {
                                    codeBuilder.AppendLine(ResourceKeys.ayae());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.ayav());
                                    if (!userFunInfo.IsActive)
                                    {
                                        string userKeyVariable = userFunInfo.LowerAlias + useUserFun.PascalName;
                                        codeBuilder.AppendLine(ResourceKeys.axvd() + userKeyVariable + ResourceKeys.ayaw());
                                        codeBuilder.AppendLine(ResourceKeys.ayax() + useUserFun.AuditColumn.PhysicalColumnName + ResourceKeys.avaw() + userKeyVariable + ResourceKeys.ayay());
                                        codeBuilder.AppendLine(ResourceKeys.ayaz());
                                        codeBuilder.AppendLine(ResourceKeys.ayba());
                                        codeBuilder.AppendLine(ResourceKeys.aybb());
                                        codeBuilder.AppendLine(ResourceKeys.aybc());
                                        codeBuilder.AppendLine(ResourceKeys.aybd());
                                        codeBuilder.AppendLine(ResourceKeys.aybe() + userFunInfo.LowerAlias + ResourceKeys.aybf());
                                        codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.PascalName + ResourceKeys.ahyg() + userKeyVariable + ResourceKeys.aiyq());
                                        codeBuilder.AppendLine(ResourceKeys.aybh() + userKeyVariable + ResourceKeys.axwh() + userKeyVariable + ResourceKeys.aums());
                                        codeBuilder.AppendLine(ResourceKeys.aybi());
                                    }
                                    codeBuilder.AppendLine(ResourceKeys.aybj());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.axvd() + typeColumnName + ResourceKeys.ayaw());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.Column.Name + ResourceKeys.ahyg() + typeColumnName + ResourceKeys.aiyq());
                                    codeBuilder.AppendLine(ResourceKeys.aybk());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.aybl());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.aybm());
                                    codeBuilder.AppendLine(ResourceKeys.aiyn());
                                    codeBuilder.AppendLine(ResourceKeys.aybn());
                                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                                    codeBuilder.AppendLine(ResourceKeys.aybq());
                                    codeBuilder.AppendLine(ResourceKeys.aybr());
                                    codeBuilder.AppendLine(ResourceKeys.aybs());
                                    codeBuilder.AppendLine(ResourceKeys.ahpr());
                                    codeBuilder.AppendLine(ResourceKeys.ahpr());
                                    // After the visible custom-key template, the delete variable
                                    // is declared with one suffix, then filled from the type
                                    // column and, when Name is non-empty, from SnakeName and Name.
                                    codeBuilder.AppendLine(ResourceKeys.aybx() + deleteVariable + ResourceKeys.ayby());
                                    codeBuilder.AppendLine(ResourceKeys.axzn() + typeColumnName + ResourceKeys.avaw() + typeColumnName + ResourceKeys.ayay());
                                    if (!string.IsNullOrEmpty(userFunInfo.Name))
                                    {
                                        codeBuilder.AppendLine(ResourceKeys.axzn() + userFunInfo.SnakeName + ResourceKeys.aybz() + userFunInfo.Name + ResourceKeys.ayay());
                                    }
                                }
                                else
                                {
                                    // A definition that is not visible still gets two lines: the
                                    // delete variable with a different suffix and the type column
                                    // with a fixed ending.
                                    codeBuilder.AppendLine(ResourceKeys.aybx() + deleteVariable + ResourceKeys.ayca());
                                    codeBuilder.AppendLine(ResourceKeys.axzn() + typeColumnName + ResourceKeys.aycb());
                                }
                            }
                            else if (userFunInfo.IsVisible)
                            {
                                codeBuilder.AppendLine(ResourceKeys.ayae());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.ayav());
                                codeBuilder.AppendLine(ResourceKeys.aybt());
                                if (!userFunInfo.IsActive)
                                {
                                    string userKeyVariable = userFunInfo.LowerAlias + useUserFun.PascalName;
                                    codeBuilder.AppendLine(ResourceKeys.ayaz());
                                    codeBuilder.AppendLine(ResourceKeys.ayba());
                                    codeBuilder.AppendLine(ResourceKeys.aybb());
                                    codeBuilder.AppendLine(ResourceKeys.aybc());
                                    codeBuilder.AppendLine(ResourceKeys.aybd());
                                    codeBuilder.AppendLine(ResourceKeys.aiym() + keyTypeCode + ResourceKeys.aiym() + userKeyVariable + ResourceKeys.aybu() + keyConvertCode + ResourceKeys.aybv() + userFunInfo.LowerAlias + ResourceKeys.aybf());
                                    codeBuilder.AppendLine(ResourceKeys.aybg() + useUserFun.PascalName + ResourceKeys.ahyg() + userKeyVariable + ResourceKeys.aiyq());
                                    codeBuilder.AppendLine(ResourceKeys.aybh() + userKeyVariable + ResourceKeys.axwh() + userKeyVariable + ResourceKeys.aums());
                                    codeBuilder.AppendLine(ResourceKeys.aybi());
                                }
                                codeBuilder.AppendLine(ResourceKeys.aybj());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybk());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.aybl());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybm());
                                codeBuilder.AppendLine(ResourceKeys.aiyn());
                                codeBuilder.AppendLine(ResourceKeys.aybn());
                                codeBuilder.AppendLine(ResourceKeys.ahoy());
                                codeBuilder.AppendLine(ResourceKeys.aybq());
                                codeBuilder.AppendLine(ResourceKeys.aybr());
                                codeBuilder.AppendLine(ResourceKeys.aybs());
                                codeBuilder.AppendLine(ResourceKeys.ahpr());
                                // The non-custom visible template declares the type column with
                                // keyTypeCode from the selected Column's Name before the delete
                                // lines. Each later assignment also carries keyValueCode.
                                codeBuilder.AppendLine(keyTypeCode + ResourceKeys.aiym() + typeColumnName + ResourceKeys.aycc() + useUserFun.Column.Name + ResourceKeys.aiyq());
                                codeBuilder.AppendLine(ResourceKeys.aybx() + deleteVariable + ResourceKeys.ayby());
                                codeBuilder.AppendLine(ResourceKeys.aycd() + keyValueCode + ResourceKeys.ayao() + typeColumnName + ResourceKeys.avaw() + typeColumnName + ResourceKeys.aums());
                                if (!string.IsNullOrEmpty(userFunInfo.Name))
                                {
                                    codeBuilder.AppendLine(ResourceKeys.aycd() + keyValueCode + ResourceKeys.ayao() + userFunInfo.SnakeName + ResourceKeys.aybz() + userFunInfo.Name + ResourceKeys.aums());
                                }
                            }
                            else
                            {
                                codeBuilder.AppendLine(ResourceKeys.aybx() + deleteVariable + ResourceKeys.ayca());
                                codeBuilder.AppendLine(ResourceKeys.aycd() + keyValueCode + ResourceKeys.ayao() + typeColumnName + ResourceKeys.ayca());
                            }
                        }
                    }
                    // In the old mode the key setup comes after the per-definition text, the
                    // reverse of the order used in the new mode.
                    codeBuilder.AppendLine(ResourceKeys.axzl());
                    if (isCustomKey)
                    {
                        codeBuilder.AppendLine(ResourceKeys.axzm());
                        codeBuilder.AppendLine(ResourceKeys.axzn() + accountKeyColumn.PhysicalColumnName + ResourceKeys.axzo());
                        codeBuilder.AppendLine(ResourceKeys.axzp());
                    }
                    else
                    {
                        codeBuilder.AppendLine(keyTypeCode + ResourceKeys.axzq() + keyConvertCode + ResourceKeys.axzr());
                    }
                }
                // Both modes share the same closing, copied from the first table segment, before
                // the text is stored under its own key.
                codeBuilder.Append(ResourceKeys.ayah());
                if (softInitConfig.AuthLoginAccountColumn != null)
                {
                    if (isCustomKey)
                    {
                        codeBuilder.AppendLine(ResourceKeys.ayai());
                        codeBuilder.AppendLine(ResourceKeys.ayaj() + softInitConfig.AuthLoginKeyColumn.PhysicalColumnName + ResourceKeys.ayak());
                        codeBuilder.AppendLine(ResourceKeys.ayal() + softInitConfig.AuthLoginAccountColumn.PhysicalColumnName + ResourceKeys.ayam());
                    }
                    else
                    {
                        codeBuilder.AppendLine(ResourceKeys.ayan() + keyValueCode + ResourceKeys.ayao() + softInitConfig.AuthLoginAccountColumn.PhysicalColumnName + ResourceKeys.ayap());
                    }
                    codeBuilder.AppendLine(ResourceKeys.ayaq());
                }
                codeBuilder.AppendLine(ResourceKeys.ayar());
                functionViewCodeList.Add(ResourceKeys.ayce(), codeBuilder.ToString());
            }

            // Definitions are split by type. Those with UserFunType.UserFun become short code
            // fragments, and all others go to specialFunList in their original order.
            codeBuilder = new StringBuilder();
            codeBuilder.Append(ResourceKeys.aycf());
            List<string> basicFunCodes = new List<string>();
            List<TableDefinition> specialFunList = new List<TableDefinition>();
            foreach (TableDefinition userFunInfo in allUserFunList)
            {
                if (userFunInfo.userFunType == UserFunType.UserFun)
                    basicFunCodes.Add(ResourceKeys.aycg() + userFunInfo.CamelCaseAlias + ResourceKeys.aiww());
                else
                    specialFunList.Add(userFunInfo);
            }
            // The wrapper lines appear only when both groups are non-empty. For example, with two
            // basic and one special definition, the output is the joined basic line, the basic
            // line, the separator, the special block and the closing line. With basic definitions
            // only, just the basic line is written. With special definitions only, just the
            // special block is written.
            if (basicFunCodes.Count > 0 && specialFunList.Count > 0)
            {
                // The basic fragments are joined with one separator fragment and placed between
                // two fixed fragments on a single line.
                codeBuilder.AppendLine(ResourceKeys.axdq() + string.Join(ResourceKeys.ahwh(), basicFunCodes) + ResourceKeys.axdr());
            }
            if (basicFunCodes.Count > 0)
            {
                codeBuilder.AppendLine(ResourceKeys.aych());
            }
            if (basicFunCodes.Count > 0 && specialFunList.Count > 0)
            {
                codeBuilder.AppendLine(ResourceKeys.ayci());
            }
            if (specialFunList.Count > 0)
            {
                codeBuilder.Append(ResourceKeys.aycj());
                bool isFirst = true;
                foreach (TableDefinition userFunInfo in specialFunList)
                {
                    // The first special definition gets one prefix fragment and every later one
                    // gets another, so the prefix depends on position, not on the definition.
                    string branchCode = ResourceKeys.ayck();
                    if (isFirst)
                    {
                        branchCode = ResourceKeys.ahvx();
                        isFirst = false;
                    }
                    codeBuilder.AppendLine(branchCode + ResourceKeys.aycl() + userFunInfo.CamelCaseAlias + ResourceKeys.aufr());
                    // The extra column text is added only when SecondaryColumn, SourceTable,
                    // KeyColumn and BridgeTable are all set. It also reads Table, Column,
                    // DetailTable and LabelColumn, so those are expected whenever the four tested
                    // members exist.
                    if (userFunInfo.SecondaryColumn != null && userFunInfo.SourceTable != null && userFunInfo.KeyColumn != null && userFunInfo.BridgeTable != null)
                    {
                        codeBuilder.Append(ResourceKeys.aycm() + userFunInfo.Table.LowerCamelName + ResourceKeys.aycn()
                            + PageControllerBuilder.BuildColumnDefinition(ResourceKeys.ayad(), ResourceKeys.ayco(), userFunInfo.Column, ResourceKeys.aycp())
                            + ResourceKeys.aycq() + userFunInfo.BridgeTable.PhysicalTableName
                            + ResourceKeys.aycr() + userFunInfo.DetailTable.PhysicalTableName
                            + ResourceKeys.aycs() + userFunInfo.LabelColumn.PhysicalColumnName
                            + ResourceKeys.ayct() + userFunInfo.LabelColumn.PhysicalColumnName
                            + ResourceKeys.aycu() + userFunInfo.KeyColumn.PhysicalColumnName
                            + ResourceKeys.aycv());
                    }
                    codeBuilder.AppendLine(ResourceKeys.ahoy());
                }
                codeBuilder.Append(ResourceKeys.axsr());
            }
            if (basicFunCodes.Count > 0 && specialFunList.Count > 0)
            {
                codeBuilder.AppendLine(ResourceKeys.ahoy());
            }
            codeBuilder.Append(ResourceKeys.aycw());
            codeBuilder.Append(ResourceKeys.aycx());
            functionViewCodeList.Add(ResourceKeys.aycy(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            codeBuilder.Append(ResourceKeys.aycz());
            functionViewCodeList.Add(ResourceKeys.ayda(), codeBuilder.ToString());

            codeBuilder = new StringBuilder();
            // This segment is written only for a visible selection with a Table. Each table column
            // yields at most one line.
            if (useUserFun.IsVisible && mainUserFun.Table != null)
            {
                codeBuilder.AppendLine(ResourceKeys.aydb() + mainUserFun.Table.Name + ResourceKeys.aydc());
                foreach (SysSetColumn columnInfo in mainUserFun.Table.ColumnList)
                {
                    // Key columns (KeyType of 1 or more) and the two columns with fixed names are
                    // skipped. Among the rest, only INT, DATE, DATETIME, VARCHAR, TEXT and CHAR
                    // produce a line; any other data type is passed over.
                    if (columnInfo.KeyType < 1 && columnInfo.Name != ResourceKeys.akez() && columnInfo.Name != ResourceKeys.avvz())
                    {
                        switch (columnInfo.DataType)
                        {
                            case DbCommonDataType.INT:
                                codeBuilder.AppendLine(ResourceKeys.aybg() + columnInfo.Name + ResourceKeys.aydd());
                                break;
                            case DbCommonDataType.DATE:
                            case DbCommonDataType.DATETIME:
                                codeBuilder.AppendLine(ResourceKeys.aybg() + columnInfo.Name + ResourceKeys.ayde());
                                break;
                            case DbCommonDataType.VARCHAR:
                            case DbCommonDataType.TEXT:
                            case DbCommonDataType.CHAR:
                                codeBuilder.AppendLine(ResourceKeys.aybg() + columnInfo.Name + ResourceKeys.aydf());
                                break;
                        }
                    }
                }
                codeBuilder.AppendLine(ResourceKeys.aydg());
                functionViewCodeList.Add(ResourceKeys.aydh(), codeBuilder.ToString());
            }

            // Only the Table, SourceTable, ReferenceTable, ChildTable and client-table blocks near
            // the start add namespaces. If none of them ran, the list is empty and initRuleCode
            // becomes an empty string.
            initRuleCode = string.Join(ResourceKeys.axpa(), namespaceList);
        }

        /// <summary>
        /// Writes text for one table: a header, one line per column whose value has been resolved,
        /// and a key section when the table has a key column. The isMainTable and isSourceTable
        /// flags are accepted but not read here.
        /// </summary>
        private static void AppendTableInsert(StringBuilder codeBuilder, SysSetTable setTable, Dictionary<string, Dictionary<string, ZmHash>> tableHashes, Dictionary<string, string> defaultValues, TableDefinition userFunInfo, string keyVariable, string tableVariable, bool isMainTable, bool isSourceTable)
        {
            codeBuilder.AppendLine(ResourceKeys.ahpr());
            codeBuilder.AppendLine(ResourceKeys.aydi() + tableVariable + ResourceKeys.aydj());
            codeBuilder.AppendLine(ResourceKeys.ahpr());
            // Per-column values come from the hash set stored under the table's SNO. A table with
            // no entry falls back to an empty dictionary, so every column goes to the default,
            // key, date or type-name rules instead.
            Dictionary<string, ZmHash> columnHashes = new Dictionary<string, ZmHash>();
            if (tableHashes.ContainsKey(setTable.SNO))
                columnHashes = tableHashes[setTable.SNO];

            // keyColumn keeps the last column with a KeyType above zero. For example, with colA at
            // KeyType 1 and then colB at KeyType 2, keyColumn ends as colB, so the key section
            // uses the KeyType 2 path.
            SysSetColumn keyColumn = null;
            foreach (SysSetColumn columnInfo in setTable.ColumnList)
            {
                bool useDot = false;
                string valueCode = ResourceKeys.aizw();
                int keyType = columnInfo.KeyType;
                // A column with KeyType 1 is recorded as the key and then skipped, so it never
                // gets a value line.
                if (keyType > 0)
                {
                    keyColumn = columnInfo;
                    if (keyType == 1)
                        continue;
                }
                // Values are taken in order of precedence: the column hash, then defaultValues by
                // column Name, then a bare key variable for key types above 1, then the date
                // fragment, and finally the data type name.
                if (columnHashes.ContainsKey(columnInfo.SNO))
                {
                    ZmHash columnHash = columnHashes[columnInfo.SNO];
                    string valueType = columnHash.GetStringValue(ResourceKeys.anfy());
                    string value = columnHash.GetStringValue(ResourceKeys.aydk());
                    // One value type is used as given. For a key column above type 1, the value is
                    // first stored in the key variable, which is then used as the column value.
                    if (valueType == ResourceKeys.ahxq())
                    {
                        valueCode = value;
                        if (keyType > 1)
                        {
                            codeBuilder.AppendLine(ResourceKeys.axvd() + keyVariable + ResourceKeys.ahyg() + value + ResourceKeys.aiyq());
                            valueCode = keyVariable;
                        }
                    }
                    else
                    {
                        // A column hash with any other value type skips the column entirely. No
                        // default is used and no line is written for it.
                        if (valueType != ResourceKeys.ahvb())
                            continue;
                        useDot = columnInfo.NeedsDot();
                        valueCode = value;
                        if (keyType > 1)
                        {
                            // For key columns, the value is wrapped in quote fragments here when
                            // NeedsDot is true. useDot is then cleared, so BuildSqlFragment does
                            // not apply that handling a second time.
                            string quote = columnInfo.NeedsDot() ? ResourceKeys.aiww() : ResourceKeys.ahpr();
                            codeBuilder.AppendLine(ResourceKeys.axvd() + keyVariable + ResourceKeys.aydl() + quote + value + quote + ResourceKeys.aiyq());
                            valueCode = keyVariable;
                            useDot = false;
                        }
                    }
                }
                else if (defaultValues.ContainsKey(columnInfo.Name))
                {
                    // A default applies only when the column has no hash entry. The lookup is by
                    // column Name, not SNO, which is how the caller's defaults for ExtraColumn and
                    // SecondaryColumn reach the matching columns.
                    valueCode = defaultValues[columnInfo.Name];
                }
                else if (keyType > 1)
                {
                    // A key column without a hash or default still gets its key variable declared
                    // with a fixed ending, and the column line refers to that variable.
                    codeBuilder.AppendLine(ResourceKeys.axvd() + keyVariable + ResourceKeys.ayaw());
                    valueCode = keyVariable;
                }
                else if (columnInfo.DataType == DbCommonDataType.DATE || columnInfo.DataType == DbCommonDataType.DATETIME)
                {
                    // DATE and DATETIME columns without another source share one fixed fragment.
                    // Every other type falls through to DataTypeMapper.ToTypeName.
                    valueCode = ResourceKeys.auhq();
                }
                else
                {
                    valueCode = DataTypeMapper.ToTypeName(columnInfo.DataType);
                }
                // BuildSqlFragment receives the table variable, the resolved value and the dot
                // flag. The flag is true only for a non-key column whose hash value type passed
                // the second check.
                string columnCode = columnInfo.BuildSqlFragment(tableVariable, valueCode, useDot);
                codeBuilder.AppendLine(columnCode + ResourceKeys.aiyq());
            }

            // The key section is written only when some column has a KeyType above zero. It wraps
            // the execute line between two lines built from the table's physical name.
            if (keyColumn != null)
            {
                codeBuilder.AppendLine(ResourceKeys.aybh() + tableVariable + ResourceKeys.axwh() + tableVariable + ResourceKeys.aums());
                codeBuilder.AppendLine(ResourceKeys.aydm() + setTable.PhysicalTableName + ResourceKeys.aydn());
                string keyAssignCode = ResourceKeys.ahpr();
                string executeCode = ResourceKeys.aydo();
                // A KeyType 1 key gets an assignment prefix and an execute fragment chosen by its
                // BIGINT type, the same fragments BuildInitSql picks for KeyType 1. Any other key
                // type keeps an empty prefix and a fixed execute fragment.
                if (keyColumn.KeyType == 1)
                {
                    string keyTypeName = keyColumn.ColumnDbType == DbCommonDataType.BIGINT ? ResourceKeys.ahwg() : ResourceKeys.ahwb();
                    keyAssignCode = ResourceKeys.aiym() + keyTypeName + ResourceKeys.aiym() + keyVariable + ResourceKeys.ahyg();
                    executeCode = keyColumn.ColumnDbType == DbCommonDataType.BIGINT ? ResourceKeys.axxf() : ResourceKeys.axxe();
                }
                codeBuilder.AppendLine(keyAssignCode + ResourceKeys.aydp() + executeCode + ResourceKeys.aybv() + setTable.PhysicalTableName + ResourceKeys.avaw() + tableVariable + ResourceKeys.aums());
                codeBuilder.AppendLine(ResourceKeys.aybh() + keyVariable + ResourceKeys.axwh() + keyVariable + ResourceKeys.aums());
                codeBuilder.AppendLine(ResourceKeys.aydq() + setTable.PhysicalTableName + ResourceKeys.aydn());
            }
        }

        /// <summary>
        /// Builds the whole child-table text in one AppendLine call from LowerAlias and the
        /// definition's columns and tables. It reads NameColumn, SortColumn, CreatedColumn,
        /// UpdatedColumn, ChildTable and ReferenceTable, so all of them must be set, although
        /// callers only check ChildTable.
        /// </summary>
        private static void AppendChildTableSql(StringBuilder codeBuilder, TableDefinition userFunInfo)
        {
            string alias = userFunInfo.LowerAlias;
            codeBuilder.AppendLine(ResourceKeys.aydr() + alias + ResourceKeys.ayds() + alias + ResourceKeys.aydt() + alias + ResourceKeys.aydu() + alias
                + ResourceKeys.aydv() + userFunInfo.NameColumn.PhysicalColumnName
                + ResourceKeys.aydw() + userFunInfo.SortColumn.PhysicalColumnName
                + ResourceKeys.aydx() + userFunInfo.SortColumn.GetSqlDot()
                + ResourceKeys.aydy() + userFunInfo.SortColumn.GetSqlDot()
                + ResourceKeys.aydz() + alias
                + ResourceKeys.ayea() + userFunInfo.ChildTable.PhysicalTableName
                + ResourceKeys.ayeb() + userFunInfo.CreatedColumn.PhysicalColumnName
                + ResourceKeys.ayec() + userFunInfo.UpdatedColumn.PhysicalColumnName
                + ResourceKeys.ayed() + userFunInfo.ReferenceTable.PhysicalTableName
                + ResourceKeys.ayee() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayef() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayeg() + alias
                + ResourceKeys.ayeh() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayei() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayej() + userFunInfo.ChildTable.PhysicalTableName
                + ResourceKeys.ayek() + alias
                + ResourceKeys.ayel() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayem() + userFunInfo.CreatedColumn.GetSqlDot()
                + ResourceKeys.ayen() + alias
                + ResourceKeys.ayeo() + alias
                + ResourceKeys.ayep() + alias
                + ResourceKeys.ayeq() + alias
                + ResourceKeys.ayer() + alias
                + ResourceKeys.ayes() + alias
                + ResourceKeys.ayet() + alias
                + ResourceKeys.ayeu() + alias
                + ResourceKeys.ayev());
        }

    }
}
