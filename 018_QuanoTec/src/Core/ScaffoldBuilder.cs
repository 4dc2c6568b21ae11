using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;
using QuanoTec.Design;
using QuanoTec.Flow;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Nodes;
using DataAccess;
using Models;
using CodeGen.Pages;
using Widgets;
using PageGeneration;
using ActionModels;
using App.Literals;
using Containers;
using AndroidWriting;
using App.Scripting;
using NodeBase = CodeGen.Pages.NodeBase;
using TypeRegistry = App.Export.TypeRegistry;
using Annotations;
using Utilities;
using Services;
using DataAccess2;
using App.Export;
using ResourceKeys = Core2.ResourceKeys;

using ScriptBuilder = App.Export.ScriptBuilder;
namespace Core
{
    /// <summary>
    /// 基于给定的应用和菜单生成操作、选单、报表及脚本
    /// </summary>
    internal class ScaffoldBuilder
    {
        /// <summary>
        /// 基于表生成选单
        /// </summary>
        public static ZmReturnMsg BuildPickList(string dbSNO, SysPickList pickList, SysOperateFormCreate createEntity, SysSetTable table, StringBuilder errMsg)
        {
            // The pick list passed in is filled in place. Each failure returns early with an error
            // message, and success returns a plain OK message that carries no data.
            ZmReturnMsg result = ZmReturnMsg.OkMsg();
            // The first key column becomes the pick list's value column. A table with no key
            // columns cannot back a pick list, so the error message is the ResourceKeys.awqn()
            // text with the table name appended.
            List<SysSetColumn> keyColumns = SysSetColumn.ListKeyColumns(table.ColumnList);
            if (keyColumns.Count < 1)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awqn() + table.Name);
            }
            SysSetColumn keyColumn = keyColumns[0];
            // Editable columns come from createEntity rather than from table. The first one
            // supplies the display text, and the second and third, when present, feed the extended
            // text settings further down.
            List<SysSetColumn> editableColumns = createEntity.GetEditableColumns();
            if (editableColumns.Count < 1)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awqo());
            }
            SysSetColumn textColumn = editableColumns[0];
            // Basic fields are initialised first. Every property assigned after this call keeps
            // the value written here, whatever InitBasicFields may have set.
            SysSetupBuilder.InitBasicFields(pickList);
            // The identifier is a fresh GUID string produced here. Reports, report fields,
            // operates and package functions in this class take SNO.NEW instead.
            pickList.SNO = AppEnvironment.NewGuidString();
            pickList.Name = createEntity.FormType;
            pickList.PickListType = PickListType.Table;
            pickList.SourceTable = table.SNO;
            pickList.PrimaryCategory = ResourceKeys.ahpr();
            // Column SNOs, not names, are stored: TargetTable holds the text column and Caption
            // holds the key column. BuildReport reads them back in exactly this sense through
            // FindColumnBySNO when a report column points at a table-based pick list.
            pickList.TargetTable = textColumn.SNO;
            pickList.IsReadOnly = true;
            pickList.Caption = keyColumn.SNO;
            pickList.IsCategoryEnabled = false;
            pickList.GroupKey = ResourceKeys.ahpr();
            pickList.SecondaryCategory = ResourceKeys.ahpr();
            // Extended text begins in the none state with the ResourceKeys.ahpr() value in each
            // text slot. The block below upgrades it only when createEntity has more editable
            // columns.
            pickList.SetViewType(PickListViewType.none);
            pickList.SetExtTextColumnType(PickListExtTextColumnType.none);
            pickList.SetExtStartText(ResourceKeys.ahpr());
            pickList.SetExtEndText(ResourceKeys.ahpr());
            pickList.SetExtPrefix(ResourceKeys.ahpr());
            pickList.SetExtSuffix(ResourceKeys.ahpr());
            pickList.SetExtSplitType(PickListExtTextColumnSplitType.whiteSpace);
            // Worked example: with three editable columns, column 0 is the text column, column 1
            // goes to ExtStartText with type one, then column 2 goes to ExtPrefix and the type is
            // raised to two. With a single editable column the none settings above stay unchanged.
            if (editableColumns.Count > 1)
            {
                pickList.SetExtTextColumnType(PickListExtTextColumnType.one);
                pickList.SetExtStartText(editableColumns[1].SNO);
                if (editableColumns.Count > 2)
                {
                    pickList.SetExtTextColumnType(PickListExtTextColumnType.two);
                    pickList.SetExtPrefix(editableColumns[2].SNO);
                }
            }
            pickList.SetCustomText(ResourceKeys.ahpr());
            pickList.SetDisplayWidth(0);
            pickList.SetExtraInfo(ResourceKeys.ahpr());
            pickList.SetPyKeyName(table.DbSNO);
            pickList.SetPyTableName(ResourceKeys.ahpr());
            pickList.SetDescription(ResourceKeys.ahpr());
            pickList.SetCode(ResourceKeys.ahpr());
            // The dynamic type is set to Table, the value BuildReport tests before it joins a pick
            // list's source table.
            pickList.SetDynamicType(PickListDynamicType.Table);
            pickList.SetDynamicOrder(0);
            pickList.SetFilterField(ResourceKeys.ahpr());
            // Filter value and sort field are the only settings in this run that receive
            // ResourceKeys values other than ahpr().
            pickList.SetFilterValue(ResourceKeys.aizf());
            pickList.SetSortField(ResourceKeys.ajsv());
            pickList.SetGroupField(ResourceKeys.ahpr());
            pickList.SetValueField(ResourceKeys.ahpr());
            pickList.SetTextField(ResourceKeys.ahpr());
            pickList.SetParentField(ResourceKeys.ahpr());
            pickList.SetKeyField(ResourceKeys.ahpr());
            pickList.SetExtraField(ResourceKeys.ahpr());
            pickList.SetTableName(ResourceKeys.ahpr());
            pickList.SetWhereClause(ResourceKeys.ahpr());
            pickList.SetPrimaryDataType(DbCommonDataType.VARCHAR);
            pickList.SetSecondaryDataType(DbCommonDataType.VARCHAR);
            pickList.SetRemark(ResourceKeys.ahpr());
            pickList.SetAuxText(ResourceKeys.ahpr());
            // Alias and package number come from createEntity, which ties the pick list to the
            // operate being generated; BuildReport and the package functions in BuildOperateForm
            // take the same ResolvePackageNo result.
            pickList.Alias = createEntity.FormCode;
            pickList.IsEnabled = true;
            pickList.Remark = ResourceKeys.ahpr();
            pickList.PackageNo = createEntity.ResolvePackageNo();
            return result;
        }

        /// <summary>
        /// Creates one report field for a column and appends it to report.ReportFields before
        /// filling it. The list order therefore follows the call order, and callers pass rowNo from
        /// a running counter that matches that order. QuickSearch is written twice, and the
        /// quickSearch argument is the value kept.
        /// </summary>
        internal static SysReportField CreateReportField(SysSetTable table, SysSetColumn column, SysReportMain report, int rowNo, bool enabled, bool quickSearch, string tableAlias, StringBuilder errMsg)
        {
            SysReportField field = new SysReportField();
            SysSetupBuilder.InitBasicFields(field);
            report.ReportFields.Add(field);
            field.Name = column.Name;
            field.SNO = SNO.NEW;
            // At this point report.SNO is the SNO.NEW value set by InitReportMain.
            // BuildOperateForm writes CodeText again from report.SNO after the report has been
            // added.
            field.CodeText = report.SNO;
            field.QuickSearch = false;
            field.Width = 200;
            field.Alignment = AlignType.NA;
            field.IsEnabled3 = false;
            field.RowNo = rowNo;
            field.Type = FieldMappingType.NA;
            field.Alias = column.Alias;
            field.QuickSearch = quickSearch;
            field.IsEnabled = enabled;
            field.DataType = column.DataType;
            return field;
        }

        /// <summary>
        /// Sets the report's common header values and returns the same object. BuildReport calls it
        /// first and then replaces Alias with the form code, so the table alias written here does
        /// not survive that path.
        /// </summary>
        internal static SysReportMain InitReportMain(SysReportMain report, SysOperateFormCreate createEntity, SysSetTable table, string name, StringBuilder errMsg)
        {
            SysSetupBuilder.InitBasicFields(report);
            report.Name = name;
            report.SNO = SNO.NEW;
            report.Alias = table.Alias;
            // SourceTable stores the table's DbSNO and not its SNO.
            report.SourceTable = table.DbSNO;
            report.Version5 = 200;
            report.Timeout = 0;
            report.PathSpaceType = PathSpaceTypeEnum.Default;
            report.GenerateType = GenerateTypeEnum.SinglePage;
            report.ViewCodeType = ViewCodeTypeEnum.VueClient;
            return report;
        }

        /// <summary>
        /// 基于表生成选择用的报表
        /// </summary>
        internal static ZmReturnMsg BuildReport(string dbSNO, SysReportMain report, SysSetting app, SysCategory category, SysOperateFormCreate createEntity, SysSetTable table, StringBuilder errMsg)
        {
            // Builds a selection report over the other table. Every report field added here has a
            // matching entry in selectColumns, and pick-list columns that point at a table become
            // joins to that table. The finished SQL text is stored in report.Icon.
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            InitReportMain(report, createEntity, table, createEntity.FormType, errMsg);
            report.Alias = createEntity.FormCode;
            report.AppNO = app.SNO;
            report.AppName = app.GetDisplayName();
            report.AppAlias = app.Title;
            report.AppIgnoreName = app.IgnoreName;
            report.Category = category.SNO;
            report.CategoryName = category.Name;
            report.CategoryAlias = category.Alias;
            report.CategoryIgnoreName = category.IgnoreName;
            report.SetReportType(ReportTypeEnum.Window);
            report.ConnectionString = ResourceKeys.ahpr();
            List<string> selectColumns = new List<string>();
            // tableAlias names the main table in the generated SQL. Joined tables get aliases from
            // ColumnLetterAlias, starting at index 1.
            string tableAlias = ResourceKeys.ajxt();
            int joinIndex = 0;
            int fieldIndex = 0;
            // The root column is selected first and becomes field 0, disabled and not
            // quick-searchable, so each report row carries its key. A table with no root column
            // aborts the report.
            SysSetColumn rootColumn = table.GetFirstRootColumn();
            if (rootColumn == null)
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awqp(), table.Name));
            }
            selectColumns.Add(string.Concat(tableAlias, ResourceKeys.aige(), rootColumn.PhysicalColumnName));
            CreateReportField(table, rootColumn, report, fieldIndex++, false, false, tableAlias, errMsg);
            List<string> joins = new List<string>();
            string joinText, whereText;
            // Only columns whose DefaultYesNo is not None go into the report. Yes columns become
            // enabled fields; any other non-None value still adds the field, but disabled.
            foreach (SysSetColumn column in createEntity.GetColumns())
            {
                if (column.GetDefaultYesNo() != DefaultYesNo.None)
                {
                    selectColumns.Add(string.Concat(tableAlias, ResourceKeys.aige(), column.PhysicalColumnName));
                    bool isDefault = column.GetDefaultYesNo() == DefaultYesNo.Yes;
                    SysReportField field = CreateReportField(table, column, report, fieldIndex++, isDefault, false, tableAlias, errMsg);
                    // For a column that refers to a pick list, the pick list is loaded first. Only
                    // when its dynamic type is Table is a join added; otherwise the column keeps
                    // just its raw value field.
                    if (column.PropType == EntityPropType.RefNameValues)
                    {
                        SysPickList pickList;
                        // errMsg is passed by ref so the data layer can add detail, while the
                        // returned message names only the column.
                        if (!new PickListDal().SelectBySNO(column.RefSno, out pickList, ref errMsg))
                        {
                            return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awqq(), column.Name));
                        }
                        if (pickList.GetDynamicType() == PickListDynamicType.Table)
                        {
                            SysSetTable refTable;
                            if (!new SetTableService().FetchRecord(dbSNO, new SysSetTable() { SNO = pickList.SourceTable }, out refTable, ref errMsg))
                            {
                                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awqr(), column.Name, ResourceKeys.aiym(), refTable.Name));
                            }
                            // Caption and TargetTable hold the key and text column SNOs, as
                            // written by BuildPickList. If either is missing from the referenced
                            // table's columns, the whole report is abandoned.
                            SysSetColumn keyColumn = SysSetColumn.FindColumnBySNO(refTable.ColumnList, pickList.Caption);
                            if (keyColumn == null)
                            {
                                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awqs(), pickList.Name));
                            }
                            SysSetColumn textColumn = SysSetColumn.FindColumnBySNO(refTable.ColumnList, pickList.TargetTable);
                            if (textColumn == null)
                            {
                                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awqt(), pickList.Name));
                            }
                            // joinIndex is incremented before use, so the first join gets
                            // ColumnLetterAlias(1), the second ColumnLetterAlias(2), and so on;
                            // index 0 is never used for a join.
                            string joinAlias = ColumnLetterAlias(joinIndex = joinIndex + 1);
                            // The select entry takes the text column from the joined alias,
                            // labelled with the column's physical name between fixed ResourceKeys
                            // pieces. The join matches the column on the main alias to the key
                            // column on the joined alias.
                            selectColumns.Add(string.Concat(new string[] { joinAlias, ResourceKeys.aige(), textColumn.PhysicalColumnName, ResourceKeys.aknl(), column.PhysicalColumnName, ResourceKeys.awqu() }));
                            joins.Add(string.Concat(new string[] { ResourceKeys.awqv(), refTable.PhysicalTableName, ResourceKeys.aiym(), joinAlias, ResourceKeys.awqw(), column.PhysicalColumnName, ResourceKeys.ahyg(), joinAlias, ResourceKeys.aige(), keyColumn.PhysicalColumnName, ResourceKeys.aiym() }));
                            // The raw value field is disabled and its alias marked with the ajwg
                            // suffix. A second field, created right after it and named with the
                            // ajto suffix, carries the text and takes over quick search when the
                            // column is a default column.
                            field.Alias = string.Concat(field.Alias, ResourceKeys.ajwg());
                            field.IsEnabled = false;
                            SysReportField textField = CreateReportField(table, column, report, fieldIndex++, isDefault, false, tableAlias, errMsg);
                            textField.Name = string.Concat(column.Name, ResourceKeys.ajto());
                            textField.QuickSearch = isDefault;
                        }
                    }
                    else if (column.PropType == EntityPropType.NameValues)
                    {
                        field.Alias = string.Concat(field.Alias, ResourceKeys.ajwg());
                        field.IsEnabled = false;
                        selectColumns.Add(string.Concat(new string[] { tableAlias, ResourceKeys.aige(), column.PhysicalColumnName, ResourceKeys.aknl(), column.PhysicalColumnName, ResourceKeys.awqx() }));
                        SysReportField textField = CreateReportField(table, column, report, fieldIndex++, isDefault, false, tableAlias, errMsg);
                        textField.Name = string.Concat(column.Name, ResourceKeys.ajto());
                        textField.QuickSearch = isDefault;
                        textField.Type = FieldMappingType.PickList;
                        textField.GroupName = column.RefSno;
                    }
                    else if (column.DataType == DbCommonDataType.VARCHAR)
                    {
                        field.QuickSearch = isDefault;
                    }
                }
            }
            // Join clauses are concatenated with the ResourceKeys.aiym() separator. With no joins,
            // the ResourceKeys.ahpr() value is passed in their place.
            joinText = ResourceKeys.ahpr();
            if (joins.Count > 0)
            {
                joinText = string.Join(ResourceKeys.aiym(), joins);
            }
            whereText = ResourceKeys.ahpr();
            // The generated SELECT text is kept in the report's Icon property. It is built from
            // the select list, physical table name, alias, joins and where text.
            report.Icon = SysSetupBuilder.BuildSelectSql(selectColumns, table.PhysicalTableName, tableAlias, joinText, whereText);
            report.DatabaseName = ResourceKeys.ahpr();
            report.ReportGroup = ResourceKeys.ahpr();
            report.DesignType = DesignTypeEnum.OnLine;
            report.Keyword = ResourceKeys.ahpr();
            report.PackageNo = createEntity.ResolvePackageNo();
            return result;
        }

        /// <summary>
        /// Returns the character at index taken from the ResourceKeys.awqy() string, adding the
        /// quotient as a numeric suffix once index reaches that string's length. Worked example
        /// with a string of length n: index 2 gives character 2 with no suffix; index n + 2 gives
        /// character 2 with suffix 1; index 2n gives character 0 with suffix 2.
        /// </summary>
        internal static string ColumnLetterAlias(int index)
        {
            string suffix = ResourceKeys.ahpr();
            string letters = ResourceKeys.awqy();
            int position = index;
            if (index >= letters.Length)
            {
                suffix = (index / letters.Length).ToString();
                position = index % letters.Length;
            }
            return string.Concat(letters[position].ToString(), suffix);
        }

        /// <summary>
        /// Returns the next value of AppEnvironment's running maximum id. It is used as the Order
        /// of the window and package controls created in BuildOperateForm.
        /// </summary>
        internal static int NextSequence()
        {
            return AppEnvironment.NextMaxId();
        }

        /// <summary>
        /// Builds the single-entry flow that becomes the operate's script for picker cards: a start
        /// shape named by name, whose child is a fixed aiey text value. BuildOperateForm passes
        /// startName here, the same value it puts in the window's TitleMode.
        /// </summary>
        internal static ItemCatalog CreateStartFlow(SysOperateFormCreate createEntity, string name)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = new TypeRegistry();
            // The registry is handed catalog.FieldSets before and after AddSearchImports;
            // BuildOperateFlow repeats the same three calls in the same order.
            registry.SetItems(catalog.FieldSets);
            registry.AddSearchImports();
            registry.SetItems(catalog.FieldSets);
            registry.AddType(ResourceKeys.awqz(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // Each `as` cast yields null if the shape registered under the given key is of another
            // class. The shape key and the target type must therefore agree, or the next call on
            // the shape throws.
            IndexedValue startNode = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
            startNode.SetName(name);
            TextValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
            valueNode.ValueText(ResourceKeys.aiey());
            startNode.SetChild(valueNode);
            catalog.Entries.Add(startNode);
            return catalog;
        }

        internal static ItemCatalog BuildOperateFlow(SysOperateFormCreate createEntity)
        {
            // Builds the footer script flow for the picker window. rootNode declares paramKey, and
            // then either a super-form branch (alol cards) or a list branch hangs below it. Every
            // key returned by AddType names a variable that later shapes refer to, so each AddType
            // must run before the shapes that use its key.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = new TypeRegistry();
            registry.SetItems(catalog.FieldSets);
            registry.AddSearchImports();
            registry.SetItems(catalog.FieldSets);
            // startKey names the incoming start variable. It becomes the value of the child
            // expression placed under the link element below.
            string startKey = registry.AddType(ResourceKeys.awqz(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode rootNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string paramKey = registry.AddType(ResourceKeys.awrb(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rootNode.SetReference(paramKey);
            // paramKey is filled from a link to the registry's search support, with one labelled
            // child expression holding startKey. Both branches below read paramKey as their
            // source.
            LinkElement linkElement = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            linkElement.Label2(ResourceKeys.awrc());
            linkElement.LinkTarget2(registry.GetSearchSupport());
            linkElement.Indent2(1);
            ChildExpressionNode childExpression = FlowModelRegister._CreateShape(ResourceKeys.aqji(), registry) as ChildExpressionNode;
            childExpression.SetLabel(ResourceKeys.awrd());
            NamedValueVariant startValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            startValue.SetValue(startKey);
            childExpression.SetExpression(startValue);
            linkElement.Children().Add(childExpression);
            rootNode.SetExpression(linkElement);
            // On alol cards, superKey is read from the aknq field of paramKey, and AppendFormFlow
            // then appends this form's rows under it. No separate closing result node is added on
            // this branch.
            if (createEntity.CardNo == ResourceKeys.alol())
            {
                KeyedLookupNode superNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string superKey = registry.AddType(ResourceKeys.auhs(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                superNode.SetReference(superKey);
                PairStringNode superPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                superPair.FirstValue = ResourceKeys.aknq();
                superPair.SecondValue = paramKey;
                superNode.SetExpression(superPair);
                rootNode.Child = superNode;
                // superBinding combines the super form's name with its table's root column name,
                // and thisBinding combines the super form with this form. AppendFormFlow uses
                // thisBinding as the rows variable and superBinding as the key value for awrw
                // columns.
                string superBinding = NameHelpers.ComposeBinding(createEntity.SuperForm.Name, createEntity.SuperTable.GetFirstRootColumn().Name);
                string thisBinding = NameHelpers.ComposeBinding(createEntity.SuperForm.Name, createEntity.ThisForm.Name);
                // This needs SuperForm, SuperTable and ThisForm to have been loaded by
                // LoadSuperForm and BuildOperateForm. SuperTable.GetFirstRootColumn must also
                // return a column, because its Name is read above.
                AppendFormFlow(registry, superKey, superNode, thisBinding, createEntity.ThisForm, createEntity.ThisTable, createEntity.ExtraColumns, createEntity.OtherTable.ColumnList, superBinding, createEntity, paramKey);
            }
            else
            {
                // On every other card, listKey names the list of rows the flow returns. It is
                // declared here, but its expression is set in one of the two branches below.
                KeyedLookupNode listNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string listKey = registry.AddType(ResourceKeys.awrf(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                listNode.SetReference(listKey);
                string thisBinding;
                LineEndWriter lastNode;
                IndexedValue resultNode;
                NamedValueVariant resultValue;
                // In test runs the query is skipped: listKey is read straight from the awrg field
                // of paramKey, and listNode sits directly under rootNode.
                if (createEntity.IsTest)
                {
                    PairStringNode testPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                    testPair.FirstValue = ResourceKeys.awrg();
                    testPair.SecondValue = paramKey;
                    listNode.SetExpression(testPair);
                    rootNode.Child = listNode;
                }
                else
                {
                    // Outside test runs, queryKey is read from paramKey. For awri and awrj pick
                    // keys (the report-based pickers in BuildOperateForm) the field is a root
                    // column's camel-case name, preferring SuperTable when it is set and otherwise
                    // OtherTable; every other pick key reads the aknj field.
                    KeyedLookupNode queryNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                    string queryKey = registry.AddType(ResourceKeys.awrh(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    queryNode.SetReference(queryKey);
                    PairStringNode queryPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                    if (createEntity.GetPickListKey() == ResourceKeys.awri() || createEntity.GetPickListKey() == ResourceKeys.awrj())
                    {
                        queryPair.FirstValue = createEntity.SuperTable != null ? createEntity.SuperTable.GetFirstRootColumn().CamelCaseName : createEntity.OtherTable.GetFirstRootColumn().CamelCaseName;
                    }
                    else
                    {
                        queryPair.FirstValue = ResourceKeys.aknj();
                    }
                    queryPair.SecondValue = paramKey;
                    queryNode.SetExpression(queryPair);
                    rootNode.Child = queryNode;
                    // The script step calls the other form's method. Its signature joins the other
                    // app's effective name, the other category's resolved name and the other
                    // form's name with ResourceKeys.akgy(), and it takes two arguments.
                    AndroidWriting.ScriptStep scriptStep = FlowModelRegister._CreateShape(ResourceKeys.awrk(), registry) as AndroidWriting.ScriptStep;
                    scriptStep.SetKind(0);
                    scriptStep.SetMode(0);
                    scriptStep.SetAlias(ResourceKeys.akjy());
                    scriptStep.SetBody(ResourceKeys.ambk());
                    string categoryName = createEntity.OtherCategory.ResolvedName;
                    string appName = createEntity.OtherApp.GetEffectiveName();
                    scriptStep.SetSignature(string.Concat(new string[] { appName, ResourceKeys.akgy(), categoryName, ResourceKeys.akgy(), createEntity.OtherForm.Name }));
                    scriptStep.SetReturnType(ResourceKeys.ahym());
                    scriptStep.SetArity(0);
                    scriptStep.AddArgument(ResourceKeys.akhd(), ResourceKeys.alpx(), ResourceKeys.awrh());
                    scriptStep.AddArgument(ResourceKeys.akmj(), ResourceKeys.alpw(), ResourceKeys.ajzn());
                    scriptStep.SetMultiplicity(0);
                    // formBlock declares rowKey through rowNode. Its header blockStep works on
                    // rowKey, and the table node below is keyed on a dictionary spec that pairs
                    // the akqt field of rowKey with the akle text.
                    ActionModels.FormBlock formBlock = FlowModelRegister._CreateShape(ResourceKeys.awrl(), registry) as ActionModels.FormBlock;
                    formBlock.Level(1);
                    TripleStringNode rowNode = FlowModelRegister._CreateShape(ResourceKeys.aqhw(), registry) as TripleStringNode;
                    string rowKey = registry.AddType(ResourceKeys.awrm(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    rowNode.ThirdValue = rowKey;
                    formBlock.Items().Add(rowNode);
                    scriptStep.Primary(formBlock);
                    queryNode.Child = scriptStep;
                    BlockStep blockStep = FlowModelRegister._CreateShape(ResourceKeys.awrn(), registry) as BlockStep;
                    NamedValueVariant rowValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    rowValue.SetValue(rowKey);
                    blockStep.SetBody(rowValue);
                    formBlock.Header(blockStep);
                    TableNode tableNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                    tableNode.Count(0);
                    tableNode.IsEnabled(false);
                    DictionaryTypeSpec dictionarySpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
                    dictionarySpec.Label = ResourceKeys.aicy();
                    PairStringNode keyPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                    keyPair.FirstValue = ResourceKeys.akqt();
                    keyPair.SecondValue = rowKey;
                    dictionarySpec.KeyType = keyPair;
                    TextValueNode2 okText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    okText.SetText(ResourceKeys.akle());
                    dictionarySpec.ValueType = okText;
                    tableNode.KeyNode(dictionarySpec);
                    blockStep.Child = tableNode;
                    // countKey is read from the akqu field of rowKey and given to bodyBlock at
                    // (650, 330), followed by a container step named akjy. This subtree is the
                    // table node's item node.
                    KeyedLookupNode countNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                    string countKey = registry.AddType(ResourceKeys.akqu(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                    countNode.SetReference(countKey);
                    ChildFlagNode countFlag = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
                    countFlag.SetValue(rowKey);
                    TextValueNode2 countText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    countText.SetText(ResourceKeys.akqu());
                    countFlag.SetChild(countText);
                    countNode.SetExpression(countFlag);
                    tableNode.ItemNode(countNode);
                    BodyBlock bodyBlock = new BodyBlock();
                    bodyBlock.ApplyDefaults(registry);
                    bodyBlock.SetRange(650, 330);
                    NamedValueVariant countValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    countValue.SetValue(countKey);
                    bodyBlock.Body = countValue;
                    countNode.Child = bodyBlock;
                    ContainerStep containerStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
                    containerStep.SetName(ResourceKeys.akjy());
                    bodyBlock.Child = containerStep;
                    // listKey is finally given its expression here, the ajua field of rowKey, and
                    // listNode becomes the table node's child. In this branch listNode therefore
                    // sits deep inside the query tree rather than directly under rootNode.
                    ChildFlagNode listFlag = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
                    listFlag.SetValue(rowKey);
                    TextValueNode2 listText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                    listText.SetText(ResourceKeys.ajua());
                    listFlag.SetChild(listText);
                    listNode.SetExpression(listFlag);
                    tableNode.Child = listNode;
                }
                // Both branches meet here once listNode is in the tree. The argument list for this
                // form's extra columns is appended under listNode, with listKey as the source for
                // mapped columns and thisBinding for key columns.
                thisBinding = NameHelpers.ComposeBinding(createEntity.ThisForm.Name, createEntity.ThisTable.GetFirstRootColumn().Name);
                lastNode = AppendArgumentList(registry, createEntity.ThisForm, createEntity.ExtraColumns, createEntity.OtherTable.ColumnList, listKey, thisBinding, listNode);
                // Each sub-form adds a lookup whose key is named from awrp plus the sub-form's
                // form name. Outside test runs it reads the sub-form's link column from listKey;
                // in test runs it reads the aknq field from paramKey. AppendFormFlow then appends
                // that sub-form's rows.
                if (createEntity.SubForms != null && createEntity.SubForms.Count > 0)
                {
                    foreach (SubFormCreate subForm in createEntity.SubForms)
                    {
                        // The link column's name with its first letter lowered is the field read
                        // from listKey. GetSuperSubForm().Column was resolved by LoadSubForms and
                        // must not be null.
                        string columnName = CaseConverter.LowerFirstLetter(subForm.GetSuperSubForm().Column.Name);
                        KeyedLookupNode subNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                        string subKey = registry.AddType(string.Concat(ResourceKeys.awrp(), subForm.GetThisForm().Name), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                        subNode.SetReference(subKey);
                        string subBinding;
                        if (createEntity.IsTest)
                        {
                            PairStringNode testSubPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                            testSubPair.FirstValue = ResourceKeys.aknq();
                            testSubPair.SecondValue = paramKey;
                            subNode.SetExpression(testSubPair);
                        }
                        else
                        {
                            ChildFlagNode subFlag = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
                            subFlag.SetValue(listKey);
                            TextValueNode2 subText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                            subText.SetText(columnName);
                            subFlag.SetChild(subText);
                            subNode.SetExpression(subFlag);
                        }
                        // lastNode moves twice per sub-form: first to subNode, so AppendFormFlow
                        // attaches below the lookup, then to the node AppendFormFlow returns,
                        // where the next sub-form or the final result attaches.
                        lastNode.Child = subNode;
                        lastNode = subNode;
                        subBinding = NameHelpers.ComposeBinding(createEntity.ThisForm.Name, subForm.GetThisForm().Name);
                        lastNode = AppendFormFlow(registry, subKey, lastNode, subBinding, subForm.GetThisForm(), subForm.GetThisTable(), subForm.LinkedColumns, subForm.GetColumns(), thisBinding, createEntity, listKey);
                    }
                }
                // The closing node is named awrf and yields listKey. In test runs a reference
                // element to the search library, with an empty child list, is attached after it.
                resultNode = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
                resultNode.SetName(ResourceKeys.awrf());
                resultValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                resultValue.SetValue(listKey);
                resultNode.SetChild(resultValue);
                lastNode.Child = resultNode;
                if (createEntity.IsTest)
                {
                    ReferenceElement testReference = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
                    testReference.Label2(ResourceKeys.awrq());
                    testReference.ReferenceName2(registry.GetSearchLibrary());
                    testReference.Children(new List<NodeBase>());
                    testReference.Indent2(0);
                    resultNode.Child = testReference;
                }
            }
            // Only rootNode is added to the catalog; every other shape is reachable from it
            // through the child links set above.
            catalog.Entries.Add(rootNode);
            return catalog;
        }

        /// <summary>
        /// Builds one argument-list node. It holds a prefixed entry for each column that
        /// BuildColumnValue gives a value, plus a second entry with the ajto suffix when a text
        /// companion comes back. The node replaces parent.Child and is returned, so callers can
        /// continue the chain below it.
        /// </summary>
        private static LineEndWriter AppendArgumentList(TypeRegistry registry, SysSetForm form, List<SysSetColumn> columns, List<SysSetColumn> sourceColumns, string sourceKey, string binding, LineEndWriter parent)
        {
            ArgumentListNode argumentList = FlowModelRegister._CreateShape(ResourceKeys.awrr(), registry) as ArgumentListNode;
            foreach (SysSetColumn column in columns)
            {
                NodeBase textValue = null;
                // useName is false here, so source fields are addressed by CamelCaseName and no
                // type conversion is inserted. An awrw column yields an identifier named binding.
                NodeBase value = BuildColumnValue(registry, column, sourceColumns, sourceKey, binding, ResourceKeys.ahpr(), false, ref textValue);
                if (value != null)
                {
                    PrefixedExpressionNode argument = FlowModelRegister._CreateShape(ResourceKeys.awrs(), registry) as PrefixedExpressionNode;
                    argument.SetPrefix(NameHelpers.ComposeBinding(form.Name, column.Name));
                    argument.SetValueNode(value);
                    argumentList.GetItems().Add(argument);
                    if (textValue != null)
                    {
                        PrefixedExpressionNode textArgument = FlowModelRegister._CreateShape(ResourceKeys.awrs(), registry) as PrefixedExpressionNode;
                        textArgument.SetPrefix(NameHelpers.ComposeBinding(form.Name, column.Name + ResourceKeys.ajto()));
                        textArgument.SetValueNode(textValue);
                        argumentList.GetItems().Add(textArgument);
                    }
                }
            }
            // The count is set after the loop and includes text entries. Example: three columns,
            // where one returns null and one has a text companion, give a count of three.
            argumentList.SetCount(argumentList.GetItems().Count);
            parent.Child = argumentList;
            return argumentList;
        }

        /// <summary>
        /// Chooses how a generated column gets its value, from the column's extra text (the kind)
        /// and its field format. alqb copies the field of the column whose SNO is in the field
        /// format from sourceKey's record. akjy, the ahpr value or null give nothing; awrv gives a
        /// typed placeholder; awrw gives the key; any other kind becomes an Operand. A null return
        /// tells callers to skip the column.
        /// </summary>
        private static NodeBase BuildColumnValue(TypeRegistry registry, SysSetColumn column, List<SysSetColumn> sourceColumns, string sourceKey, string keyName, string keySource, bool useName, ref NodeBase textValue)
        {
            string valueKind = column.GetExtraText();
            string valueFormat = column.GetFieldFormat();
            if (valueKind == ResourceKeys.alqb())
            {
                // When the field format names no column in sourceColumns, control falls through to
                // the final return null, and the column is skipped.
                SysSetColumn sourceColumn = SysSetColumn.FindColumnBySNO(sourceColumns, valueFormat);
                if (sourceColumn != null)
                {
                    PairStringNode pair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                    // useName picks Name or CamelCaseName. BuildScriptClass and AppendSubFormFlow
                    // pass true; AppendArgumentList, AppendFormFlow and BuildKeyCondition pass
                    // false.
                    pair.FirstValue = useName ? sourceColumn.Name : sourceColumn.CamelCaseName;
                    pair.SecondValue = sourceKey;
                    NodeBase value = pair;
                    if (useName)
                    {
                        // Conversion is considered only with useName, and only when data type or
                        // nullability differ. The Java database type names of both columns are
                        // then compared, and the value is wrapped only if those names differ, so a
                        // difference that maps to the same type name adds no wrapper.
                        if (column.DataType != sourceColumn.DataType || column.SupportNullCode != sourceColumn.SupportNullCode)
                        {
                            string targetType = LanguageWriter.GetJavaDbType(column.DataType, column.SupportNullCode == 1);
                            string sourceType = LanguageWriter.GetJavaDbType(sourceColumn.DataType, sourceColumn.SupportNullCode == 1);
                            if (targetType != sourceType)
                            {
                                // The wrapper's label is the ResourceKeys.awrt() text followed by
                                // the target type name with its first letter raised.
                                string convertName = ResourceKeys.awrt() + CaseConverter.UpperFirstLetter(targetType);
                                ValueElement convert = FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as ValueElement;
                                convert.Label2(convertName);
                                convert.Value2(ResourceKeys.ajbb());
                                convert.Indent2(0);
                                convert.Footer2(ResourceKeys.ajbb());
                                convert.Key2(ResourceKeys.ajcv());
                                // Indent2 is called twice, and the later value 1 is the one kept.
                                convert.Indent2(1);
                                convert.Children().Add(value);
                                value = convert;
                            }
                        }
                    }
                    // A text companion is produced only when both columns are value-list types. It
                    // reads the source field name plus the ajto suffix from the same sourceKey and
                    // is handed back through textValue, while the returned value stays the plain
                    // or wrapped pair.
                    if (column.IsValueListType && sourceColumn.IsValueListType)
                    {
                        PairStringNode textPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                        textPair.FirstValue = (useName ? sourceColumn.Name : sourceColumn.CamelCaseName) + ResourceKeys.ajto();
                        textPair.SecondValue = sourceKey;
                        textValue = textPair;
                    }
                    return value;
                }
            }
            else
            {
                if (valueKind == ResourceKeys.akjy() || valueKind == ResourceKeys.ahpr() || valueKind == null)
                {
                    return null;
                }
                if (valueKind == ResourceKeys.awrv())
                {
                    // awrv columns get a placeholder chosen only by data type; the nullable
                    // argument is passed as false.
                    return BuildDefaultValue(column.DataType, false, registry);
                }
                if (valueKind == ResourceKeys.awrw())
                {
                    // For awrw (key) columns, useName produces a pair reading keyName from
                    // keySource, and otherwise an identifier named keyName. Callers choose keyName
                    // and keySource to match their flow.
                    if (useName)
                    {
                        PairStringNode keyPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                        keyPair.FirstValue = keyName;
                        keyPair.SecondValue = keySource;
                        return keyPair;
                    }
                    Identifier2 identifier = FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
                    identifier.SetName(keyName);
                    return identifier;
                }
                // Any other kind is passed to Operand.BuildModel, with the field format as the
                // operand text.
                Operand operand = new Operand();
                operand.Kind = valueKind;
                operand.Text = valueFormat;
                return Operand.BuildModel(operand, registry);
            }
            return null;
        }

        /// <summary>
        /// Returns a placeholder by data type. INT, BIGINT, NUMERIC and DECIMAL get an aizx
        /// literal; BOOL gets an aibb text value; DATE and DATETIME get an awry shape; every other
        /// type gets a text node holding the ahpr value.
        /// </summary>
        private static NodeBase BuildDefaultValue(DbCommonDataType dataType, bool nullable, TypeRegistry registry)
        {
            if (dataType == DbCommonDataType.INT || dataType == DbCommonDataType.BIGINT || dataType == DbCommonDataType.NUMERIC || dataType == DbCommonDataType.DECIMAL)
            {
                // This literal and the date shape are created without the registry and receive it
                // afterwards through ApplyDefaults; the other branches pass it to _CreateShape.
                LiteralBlock number = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
                number.ApplyDefaults(registry);
                number.SetValue(ResourceKeys.aizx());
                return number;
            }
            if (dataType == DbCommonDataType.BOOL)
            {
                TextValueNode boolValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
                boolValue.ValueText(ResourceKeys.aibb());
                return boolValue;
            }
            if (dataType == DbCommonDataType.DATE || dataType == DbCommonDataType.DATETIME)
            {
                ScriptTerminatorNode dateValue = FlowModelRegister._CreateShape(ResourceKeys.awry()) as ScriptTerminatorNode;
                dateValue.ApplyDefaults(registry);
                return dateValue;
            }
            TextValueNode2 textValue = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            textValue.SetText(ResourceKeys.ahpr());
            return textValue;
        }

        /// <summary>
        /// Reads a create request from the JSON file at the ResourceKeys.awse() path, loads it into
        /// a new SysOperateFormCreate and runs BuildOperateForm with the current culture tag as
        /// dbSNO. Error text ends up in a local builder that is not returned, and any exception
        /// File.ReadAllText throws is not caught here.
        /// </summary>
        internal static void GenerateFromJsonFile()
        {
            StringBuilder errMsg = new StringBuilder();
            string dbSNO = AppEnvironment.CultureTag;
            string path = ResourceKeys.awse();
            ZmHash hash = JsonHelper.JsonToHash(File.ReadAllText(path, Encoding.UTF8));
            SysOperateFormCreate createEntity = new SysOperateFormCreate();
            createEntity.ReadData(hash);
            ZmReturnMsg result = BuildOperateForm(dbSNO, createEntity, hash, errMsg);
            if (result.IsStatusError())
            {
                errMsg.Append(result.MsgContent);
            }
        }

        /// <summary>
        /// Builds the client flow for alok cards. A branch node is read from a container; below it
        /// come a title operand and a script step that calls signature with body as the method and
        /// argumentName as the argument; the table node below that has a message item and a result
        /// footer. isEdit sets either the branch label, or its kind and then-value.
        /// </summary>
        internal static ItemCatalog BuildPickListFlow(string title, bool isEdit, string signature, string body, string argumentName)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = new TypeRegistry();
            // Unlike BuildOperateFlow, this registry gets no search imports. Most shapes here are
            // created with new and given the registry through ApplyDefaults, each placed at a
            // fixed SetRange coordinate pair.
            registry.SetItems(catalog.FieldSets);
            BranchExpressionNode branch = new BranchExpressionNode();
            branch.ApplyDefaults(registry);
            branch.SetRange(100, 130);
            ContainerReader reader = new ContainerReader();
            reader.SetKind(ResourceKeys.awsf());
            reader.SetPath(ResourceKeys.ajwg());
            branch.SetChildNode(ContainerReader.BuildModel(reader, registry));
            if (isEdit)
            {
                branch.SetLabel(ResourceKeys.aifs());
            }
            else
            {
                branch.SetKind(ResourceKeys.ajua());
                branch.SetThenValue(ResourceKeys.akhd());
            }
            TripleChildNode titleNode = new TripleChildNode();
            titleNode.ApplyDefaults(registry);
            titleNode.SetRange(100, 230);
            Operand titleOperand = new Operand();
            titleOperand.Kind = ResourceKeys.alpw();
            // The title text is the awsg text, then the title, then the awsh text, built into an
            // operand of kind alpw.
            titleOperand.Text = string.Concat(ResourceKeys.awsg(), title, ResourceKeys.awsh());
            titleNode.SetFirst(Operand.BuildModel(titleOperand, registry));
            branch.Child = titleNode;
            ActionModels.FormBlock outerBlock = new ActionModels.FormBlock();
            outerBlock.ApplyDefaults(registry);
            outerBlock.SetRange(300, 30);
            titleNode.SetSecond(outerBlock);
            AndroidWriting.ScriptStep scriptStep = new AndroidWriting.ScriptStep();
            scriptStep.ApplyDefaults(registry);
            scriptStep.SetRange(300, 230);
            scriptStep.SetSignature(signature);
            scriptStep.SetBody(body);
            scriptStep.AddArgument(argumentName, ResourceKeys.alpx(), ResourceKeys.ajwg());
            outerBlock.Header(scriptStep);
            ActionModels.FormBlock innerBlock = new ActionModels.FormBlock();
            innerBlock.ApplyDefaults(registry);
            innerBlock.SetRange(500, 30);
            // innerBlock adds a child keyed awsi. The invocation, the result operand and the
            // return operand below all refer to awsi by the same key text, so these must stay in
            // step.
            innerBlock.AddChild(ResourceKeys.awsi(), registry);
            scriptStep.Primary(innerBlock);
            TableNode tableNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            tableNode.ApplyDefaults(registry);
            tableNode.SetRange(500, 230);
            // The invocation is rendered by FlowScriptBuilder.BuildItemExpression into the table
            // node's key node, and the table node is enabled.
            Invocation invocation = StatementGroup.CreateInvocation(ResourceKeys.alqb(), ResourceKeys.awsi(), ResourceKeys.akqt(), ResourceKeys.ahpr(), ResourceKeys.ahvm(), ResourceKeys.alpw(), ResourceKeys.akle(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            tableNode.KeyNode(App.Export.FlowScriptBuilder.BuildItemExpression(invocation, registry));
            tableNode.IsEnabled(true);
            innerBlock.Header(tableNode);
            BodyBlock messageBlock = new BodyBlock();
            messageBlock.ApplyDefaults(registry);
            messageBlock.SetRange(500, 330);
            Operand messageOperand = new Operand();
            messageOperand.Kind = ResourceKeys.alpw();
            messageOperand.Text = string.Concat(title, ResourceKeys.awsj());
            messageBlock.Body = Operand.BuildModel(messageOperand, registry);
            ValueStatementNode statement = new ValueStatementNode();
            statement.ApplyDefaults(registry);
            statement.SetRange(500, 430);
            messageBlock.Child = statement;
            // resultBlock reads the akqu target from awsi, and its child returnStep returns awsi
            // through an ajup operand.
            BodyBlock resultBlock = new BodyBlock();
            resultBlock.ApplyDefaults(registry);
            resultBlock.SetRange(650, 330);
            Operand resultOperand = new Operand();
            resultOperand.Kind = ResourceKeys.alqb();
            resultOperand.Text = ResourceKeys.awsi();
            resultOperand.Target = ResourceKeys.akqu();
            resultBlock.Body = Operand.BuildModel(resultOperand, registry);
            BlockStep returnStep = new BlockStep();
            returnStep.ApplyDefaults(registry);
            returnStep.SetRange(650, 430);
            Operand returnOperand = new Operand();
            returnOperand.Kind = ResourceKeys.ajup();
            returnOperand.Text = ResourceKeys.awsi();
            returnStep.SetBody(Operand.BuildModel(returnOperand, registry));
            resultBlock.Child = returnStep;
            // The message block becomes the table node's item and resultBlock its footer. They are
            // attached only after both subtrees are complete.
            tableNode.ItemNode(messageBlock);
            tableNode.FooterNode(resultBlock);
            catalog.Entries.Add(branch);
            return catalog;
        }

        /// <summary>
        /// 基于给定的应用和菜单生成操作并保存
        /// </summary>
        internal static ZmReturnMsg BuildOperateForm(string dbSNO, SysOperateFormCreate createEntity, ZmHash hash, StringBuilder errMsg)
        {
            // With replaceExisting false, each save below goes straight to AddRecord, and
            // UpdateFormDesign appends controls without looking for earlier ones. saveToDb true
            // means every save step runs.
            bool replaceExisting = false;
            bool saveToDb = true;
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            SysGlobal globalEntity = AppEnvironment.CurGlobal;
            // GetCode() holds this form's SNO. The form's fields are loaded separately and
            // attached before the form is stored on createEntity.
            string formSNO = createEntity.GetCode();
            SysSetForm thisForm;
            if (!new SysSetFormDAL().SelectBySNO(formSNO, out thisForm, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzo(), errMsg.ToString()));
            }
            List<SysSetFormField> thisFields;
            if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = formSNO }, out thisFields, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbd(), errMsg.ToString()));
            }
            thisForm.Fields = thisFields;
            createEntity.ThisForm = thisForm;
            SysSetTable thisTable;
            // A form's SearchFilter holds the SNO of its table. The same lookup resolves the other
            // form's table, the sub-forms' tables and the super form's table.
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = thisForm.SearchFilter }, out thisTable, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzp(), errMsg.ToString()));
            }
            createEntity.ThisTable = thisTable;
            SysSetting curApp = null;
            if (!new SysSettingDal().SelectBySNO(thisForm.AppNO, out curApp, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbe(), errMsg.ToString()));
            }
            createEntity.CurApp = curApp;
            SysCategory curCategory = null;
            if (!new SysCategoryDal().SelectBySNO(thisForm.Category, out curCategory, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbf(), errMsg.ToString()));
            }
            createEntity.CurCategory = curCategory;
            BasicInstance<SetTableService>.Instance.InsertColumns(dbSNO, thisTable, ref errMsg);
            // GetFilterKey() holds the SNO of the other form, the form the picker reads from and
            // the server script targets.
            string otherFormSNO = createEntity.GetFilterKey();
            SysSetForm otherForm;
            if (!new SysSetFormDAL().SelectBySNO(otherFormSNO, out otherForm, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzo(), errMsg.ToString()));
            }
            List<SysSetFormField> otherFields;
            if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = otherFormSNO }, out otherFields, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbd(), errMsg.ToString()));
            }
            otherForm.Fields = otherFields;
            createEntity.OtherForm = otherForm;
            SysSetTable otherTable;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = otherForm.SearchFilter }, out otherTable, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzp(), errMsg.ToString()));
            }
            createEntity.OtherTable = otherTable;
            SysSetting otherApp = null;
            if (!new SysSettingDal().SelectBySNO(otherForm.AppNO, out otherApp, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbe(), errMsg.ToString()));
            }
            createEntity.OtherApp = otherApp;
            SysCategory otherCategory = null;
            if (!new SysCategoryDal().SelectBySNO(otherForm.Category, out otherCategory, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbf(), errMsg.ToString()));
            }
            createEntity.OtherCategory = otherCategory;
            // LoadSubForms reads createEntity.ThisTable and OtherTable, so it must follow the
            // loads above.
            result = LoadSubForms(dbSNO, thisForm, createEntity, hash, errMsg);
            if (result.IsStatusError())
            {
                return result;
            }
            // Only alol cards have a super form. LoadSuperForm fills SuperSubForm, SuperForm and
            // SuperTable, which BuildOperateFlow reads on its alol branch.
            if (createEntity.CardNo == ResourceKeys.alol())
            {
                result = LoadSuperForm(dbSNO, thisForm, createEntity, hash, errMsg);
                if (result.IsStatusError())
                {
                    return result;
                }
            }
            bool isEdit = false;
            // GetWidth() returning 1 selects package mode: the window is wrapped in a package
            // control, and a form package function is created and saved along with it.
            bool withPackage = createEntity.GetWidth() == 1;
            string script = ResourceKeys.ahpr();
            SysPackageFun scriptPackageFun = null;
            SysPackageFun formPackageFun = null;
            FunPackageModel packageControl = null;
            SysOperate extraOperate = null;
            string hint;
            SysOperate operate;
            ZmHash createHash;
            ZmHashList hashList1, hashList2, hashList3;
            // aloj and alol cards produce a picker window added to the form design, with an
            // operate that runs a start script. alok cards produce a pick-list flow script and a
            // server script package function. Any other card produces only an operate whose script
            // is the ResourceKeys.ahpr() value.
            if (createEntity.CardNo == ResourceKeys.aloj() || createEntity.CardNo == ResourceKeys.alol())
            {
                if (createEntity.CardNo == ResourceKeys.alol())
                {
                    isEdit = true;
                }
                bool isReport = false;
                string windowName;
                WindowDesigner window;
                string startName;
                ItemCatalog operateFlow;
                // The pick key chooses the data source. awsk builds a new pick list from the other
                // table, awri builds a new report, awrj loads an existing report by the SNO held
                // in FormTitle, and any other value loads an existing pick list by PicklistSno.
                // Only the awsk and awri results are saved further down.
                if (createEntity.GetPickListKey() == ResourceKeys.awsk())
                {
                    SysPickList pickList = new SysPickList();
                    result = BuildPickList(dbSNO, pickList, createEntity, createEntity.OtherTable, errMsg);
                    if (result.IsStatusError())
                    {
                        return result;
                    }
                    createEntity.PicklistData = pickList;
                }
                else if (createEntity.GetPickListKey() == ResourceKeys.awri())
                {
                    SysReportMain report = new SysReportMain();
                    result = BuildReport(dbSNO, report, createEntity.CurApp, createEntity.CurCategory, createEntity, createEntity.OtherTable, errMsg);
                    if (result.IsStatusError())
                    {
                        return result;
                    }
                    createEntity.PickReportData = report;
                    isReport = true;
                    if (createEntity.IsTest)
                    {
                        // In test runs the built report is also turned into a package script here,
                        // before the window is made; its save happens later through
                        // SavePackageScript.
                        ZmReturnMsg testResult = MetadataUpgradeTasks.BuildPackageScript(dbSNO, createEntity, errMsg);
                        if (testResult.IsStatusError())
                        {
                            return testResult;
                        }
                    }
                }
                else if (createEntity.GetPickListKey() == ResourceKeys.awrj())
                {
                    SysReportMain report = new SysReportMain();
                    if (!BasicInstance<SysReportService>.Instance.FetchRecord(dbSNO, new SysReportMain() { SNO = createEntity.FormTitle }, out report, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awsl(), errMsg.ToString()));
                    }
                    createEntity.PickReportData = report;
                    isReport = true;
                }
                else
                {
                    SysPickList pickList;
                    if (!BasicInstance<PickListService>.Instance.FetchRecord(dbSNO, new SysPickList() { SNO = createEntity.PicklistSno }, out pickList, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awsm(), errMsg.ToString()));
                    }
                    createEntity.PicklistData = pickList;
                }
                if (withPackage)
                {
                    // The package function targets this form. Its sub-function type is
                    // SubFormPicker for alol (edit) cards and FormPicker otherwise, and it gets
                    // SNO.NEW right after creation.
                    formPackageFun = SysSetupBuilder.CreateScriptPackageFun(createEntity.Name, BillFunctionType.form, ResourceKeys.ahpr(), isEdit ? PackageSubFunType.SubFormPicker : PackageSubFunType.FormPicker, createEntity.ThisForm.SNO, createEntity.ResolvePackageNo());
                    formPackageFun.SNO = SNO.NEW;
                    // packageControl.Id is assigned twice, and the package function's Remark is
                    // the value kept. Shape holds the package function's SNO, which is still
                    // SNO.NEW here; Hint holds createEntity.Name, which UpdateFormDesign matches
                    // on in replace mode.
                    packageControl = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.funPkgControl) as FunPackageModel;
                    packageControl.Order = NextSequence();
                    packageControl.Caption6 = ResourceKeys.aiji();
                    packageControl.Hint = createEntity.Name;
                    packageControl.Id = createEntity.DisplayName;
                    packageControl.Color = ResourceKeys.ahpr();
                    packageControl.Source = ResourceKeys.ahvf();
                    packageControl.Border = ResourceKeys.ahvf();
                    packageControl.Shape = formPackageFun.SNO;
                    packageControl.Style = ResourceKeys.ahpr();
                    packageControl.Id = formPackageFun.Remark;
                    packageControl.Icon = formPackageFun.Code;
                    packageControl.Link = formPackageFun.GetBillFunction().ToString();
                    packageControl.Alignment = formPackageFun.GetSubFunType().ToString();
                    packageControl.Tag = ResourceKeys.akle();
                }
                windowName = createEntity.Name;
                if (createEntity.IsTest)
                {
                    windowName = ResourceKeys.awsn();
                }
                window = WindowDesigner.GetWindowDesigner();
                window.Order = NextSequence();
                window.TitleText = createEntity.DisplayName;
                // Report pickers point at a path that ZmNameSpace.JoinNotEmpty builds with ajsh
                // from the report's app and category code names and its name, which appears twice.
                // Test runs use a fixed URL, and pick-list pickers use the pick list's name.
                if (isReport)
                {
                    window.WindowType = ResourceKeys.awso();
                    if (createEntity.IsTest)
                    {
                        window.PageUrl = ResourceKeys.awsp();
                    }
                    else
                    {
                        window.PageUrl = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { createEntity.PickReportData.AppCodeIgnoreName, createEntity.PickReportData.CategoryCodeIgnoreName, createEntity.PickReportData.Name, createEntity.PickReportData.Name });
                    }
                }
                else
                {
                    window.WindowType = ResourceKeys.awsq();
                    window.PageUrl = createEntity.PicklistData.Name;
                }
                // alol and test runs take the none setting, and other window actions take always. Test
                // runs also get fixed attributes and a fixed title.
                if (createEntity.CardNo == ResourceKeys.alol())
                {
                    window.MaskBinding.SetNoneValue();
                }
                else if (createEntity.IsTest)
                {
                    window.MaskBinding.SetNoneValue();
                    window.ExtraAttributes = ResourceKeys.awsr();
                    window.TitleText = ResourceKeys.awss();
                }
                else
                {
                    window.MaskBinding.SetAlwaysValue();
                }
                // startName is both the TitleMode value and the name in the start script built
                // after the design update, so the operate's script refers to this window.
                startName = string.Concat(ResourceKeys.awst(), windowName, ResourceKeys.awsu());
                window.TitleMode.SetCustomValue(startName);
                // Body, footer and open scripts get source names built from the awst prefix, the
                // window name and different suffixes. Only the footer also receives the generated
                // operate flow, as its post script.
                window.BodyScript.SetScriptSource(string.Concat(ResourceKeys.awst(), windowName, ResourceKeys.awcm()));
                window.FooterScript.SetScriptSource(string.Concat(ResourceKeys.awst(), windowName, ResourceKeys.awsv()));
                operateFlow = BuildOperateFlow(createEntity);
                window.FooterScript.PostScript = ColumnFlowFactory.GenerateScript(operateFlow, globalEntity);
                window.OpenScript.SetScriptSource(string.Concat(ResourceKeys.awst(), windowName, ResourceKeys.awsw()));
                // UpdateFormDesign must run after every window property is set, because it
                // serialises the window into the design JSON and, in package mode, into the
                // package function's tip.
                result = UpdateFormDesign(dbSNO, thisForm, window, createEntity, hash, replaceExisting, isEdit, withPackage, formPackageFun, packageControl, errMsg);
                if (result.IsStatusError())
                {
                    return result;
                }
                script = ColumnFlowFactory.GenerateScript(CreateStartFlow(createEntity, startName), globalEntity);
            }
            else if (createEntity.CardNo == ResourceKeys.alok())
            {
                // isEdit starts true and is cleared for Edit page types. For Add pages, the main
                // script is built while isEdit is still true, and isEdit is then cleared, so the
                // main operate created at the end and the extra alub-suffixed operate both get
                // Normal kind and Window page type.
                isEdit = true;
                if (createEntity.PageType == OpPageType.Edit)
                {
                    isEdit = false;
                }
                // The signature joins the other app's effective name, the other category's
                // resolved name and the other form's name with ResourceKeys.akgy(), the same
                // pieces BuildOperateFlow uses for its script step.
                string signature = string.Join(ResourceKeys.akgy(), new string[] { createEntity.OtherApp.GetEffectiveName(), createEntity.OtherCategory.ResolvedName, createEntity.OtherForm.Name });
                script = ColumnFlowFactory.GenerateScript(BuildPickListFlow(createEntity.DisplayName, isEdit, signature, createEntity.Name, ResourceKeys.akhd()), globalEntity);
                string serverScript;
                if (createEntity.PageType == OpPageType.Add)
                {
                    isEdit = false;
                    string extraScript = ColumnFlowFactory.GenerateScript(BuildPickListFlow(createEntity.DisplayName, isEdit, signature, createEntity.Name, ResourceKeys.akhd()), globalEntity);
                    string extraHint = ResourceKeys.ahpr();
                    extraOperate = CreateOperate(createEntity, string.Concat(createEntity.Name, ResourceKeys.alub()), isEdit, extraScript, extraHint);
                }
                // The server script is generated from the other form and stored as a
                // ServerScriptMethods package function on the other form, to be saved only in the
                // alok branch below.
                serverScript = GenerateScript(dbSNO, globalEntity, createEntity, errMsg);
                scriptPackageFun = SysSetupBuilder.CreateScriptPackageFun(createEntity.Name, BillFunctionType.form, serverScript, PackageSubFunType.ServerScriptMethods, createEntity.OtherForm.SNO, createEntity.ResolvePackageNo());
                scriptPackageFun.SNO = SNO.NEW;
            }
            hint = ResourceKeys.ahpr();
            if (createEntity.IsTest)
            {
                hint = ResourceKeys.awsx();
            }
            // Every card ends with this operate. For picker cards its script is the start script;
            // in test runs it also gets a fixed hint and display name.
            operate = CreateOperate(createEntity, createEntity.Name, isEdit, script, hint);
            if (createEntity.IsTest)
            {
                operate.DisplayName = ResourceKeys.awsy();
            }
            if (saveToDb)
            {
                if (replaceExisting)
                {
                    SysOperate oldOperate;
                    BasicInstance<OperateService>.Instance.FetchByName(dbSNO, operate, out oldOperate, ref errMsg);
                    if (oldOperate != null && !BasicInstance<OperateService>.Instance.RemoveRecord(dbSNO, oldOperate, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awsz());
                    }
                }
                // The main operate is added first, then the extra operate, package functions and
                // pick list or report. A failure returns at that point, leaving any records
                // already added in place.
                if (!BasicInstance<OperateService>.Instance.AddRecord(dbSNO, operate, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awsz());
                }
                if (extraOperate != null)
                {
                    if (replaceExisting)
                    {
                        SysOperate oldExtraOperate;
                        BasicInstance<OperateService>.Instance.FetchByName(dbSNO, extraOperate, out oldExtraOperate, ref errMsg);
                        if (oldExtraOperate != null && !BasicInstance<OperateService>.Instance.RemoveRecord(dbSNO, oldExtraOperate, ref errMsg))
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.awta());
                        }
                    }
                    if (!BasicInstance<OperateService>.Instance.AddRecord(dbSNO, extraOperate, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awta());
                    }
                }
                if (createEntity.CardNo == ResourceKeys.aloj() || createEntity.CardNo == ResourceKeys.alol())
                {
                    if (formPackageFun != null)
                    {
                        result = SavePackageFun(dbSNO, formPackageFun, replaceExisting, createEntity, errMsg);
                        if (result.IsStatusError())
                        {
                            return result;
                        }
                    }
                    // The form design changed by UpdateFormDesign is written to storage only here,
                    // after the optional package function has been saved.
                    BasicInstance<SetFormService>.Instance.SaveForm(dbSNO, thisForm, true, ref errMsg);
                }
                else if (createEntity.CardNo == ResourceKeys.alok())
                {
                    result = SavePackageFun(dbSNO, scriptPackageFun, replaceExisting, createEntity, errMsg);
                    if (result.IsStatusError())
                    {
                        return result;
                    }
                }
                if (createEntity.GetPickListKey() == ResourceKeys.awsk())
                {
                    if (replaceExisting)
                    {
                        SysPickList oldPickList;
                        BasicInstance<PickListService>.Instance.FetchByName(dbSNO, createEntity.PicklistData, out oldPickList, ref errMsg);
                        if (oldPickList != null && !string.IsNullOrEmpty(oldPickList.SNO) && !BasicInstance<PickListService>.Instance.RemoveRecord(dbSNO, oldPickList.SNO, ref errMsg))
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.awtb());
                        }
                    }
                    if (!BasicInstance<PickListService>.Instance.AddRecord(dbSNO, createEntity.PicklistData, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.awtc());
                    }
                }
                else if (createEntity.GetPickListKey() == ResourceKeys.awri())
                {
                    // In test mode the built report is passed to MetadataUpgradeTasks.SavePackageScript instead of being stored
                    // through SysReportService.
                    if (createEntity.IsTest)
                    {
                        ZmReturnMsg testResult = MetadataUpgradeTasks.SavePackageScript(dbSNO, createEntity, errMsg);
                        if (testResult.IsStatusError())
                        {
                            return testResult;
                        }
                    }
                    else
                    {
                        SysReportMain report = createEntity.PickReportData;
                        if (replaceExisting)
                        {
                            SysReportMain oldReport;
                            BasicInstance<SysReportService>.Instance.FetchByName(dbSNO, createEntity.PickReportData, out oldReport, ref errMsg);
                            if (oldReport != null && !string.IsNullOrEmpty(oldReport.SNO) && !BasicInstance<SysReportService>.Instance.RemoveRecord(dbSNO, oldReport.SNO, ref errMsg))
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.awtd());
                            }
                        }
                        // Fields are added only when the report itself was added and has fields.
                        // Each one takes the report's SNO as it stands after AddRecord, is made
                        // invisible and gets width 200 before its own AddRecord call.
                        if (BasicInstance<SysReportService>.Instance.AddRecord(dbSNO, report, ref errMsg) && report.ReportFields != null && report.ReportFields.Count > 0)
                        {
                            foreach (SysReportField field in report.ReportFields)
                            {
                                field.CodeText = report.SNO;
                                field.IsVisible = false;
                                field.Width = 200;
                                BasicInstance<ReportFieldService>.Instance.AddRecord(dbSNO, field, ref errMsg);
                            }
                        }
                    }
                }
            }
            // The result carries createEntity's data as written after all the loads, plus three
            // hash lists copied unchanged from the request under the same keys.
            createHash = new ZmHash();
            createEntity.WriteData(createHash);
            result.Add(ResourceKeys.awte(), createHash);
            hashList1 = hash.GetHashListValue(ResourceKeys.awtf());
            hashList2 = hash.GetHashListValue(ResourceKeys.awtg());
            hashList3 = hash.GetHashListValue(ResourceKeys.awth());
            result.Add(ResourceKeys.awtf(), hashList1);
            result.Add(ResourceKeys.awtg(), hashList2);
            result.Add(ResourceKeys.awth(), hashList3);
            return result;
        }

        /// <summary>
        /// Makes a new operate record. The script goes into CardNo, name goes into Name and Url,
        /// and isEdit decides both the page type (createEntity's when editing, Window otherwise)
        /// and the op kind (Edit or Normal). hint lands in Hint3, while Hint receives the ahpr
        /// value.
        /// </summary>
        private static SysOperate CreateOperate(SysOperateFormCreate createEntity, string name, bool isEdit, string script, string hint)
        {
            SysOperate operate = new SysOperate() { SNO = SNO.NEW, Name = name };
            operate.SetCode(createEntity.GetCode());
            operate.DisplayName = createEntity.DisplayName;
            operate.CardNo = script;
            operate.IsEnabled = true;
            operate.PageType = isEdit ? createEntity.PageType : OpPageType.Window;
            operate.Override = OpOverideType.Insert;
            operate.OpKind = isEdit ? OpType.Edit : OpType.Normal;
            operate.Group2 = ResourceKeys.ahpr();
            operate.Remark5 = ResourceKeys.ahpr();
            operate.Url = name;
            operate.ClassName = ResourceKeys.ahpr();
            operate.ClickHandler = ResourceKeys.ahpr();
            operate.Href = ResourceKeys.ahpr();
            operate.Target = ResourceKeys.ahpr();
            operate.ConfirmMessage = ResourceKeys.ahpr();
            operate.Hint = ResourceKeys.ahpr();
            // Icon2 is the ResourceKeys.ahvi() text followed by the operate's name.
            operate.Icon2 = ResourceKeys.ahvi() + name;
            operate.Tooltip = ResourceKeys.ahpr();
            operate.ImageUrl = ResourceKeys.ahpr();
            operate.Shortcut = ResourceKeys.ahpr();
            operate.Hint3 = hint;
            operate.Tag = ResourceKeys.ahpr();
            operate.Route2 = ResourceKeys.ahpr();
            operate.Index = 1;
            operate.SetInnerType(OpInnerType.None);
            operate.SetSortOrder(0);
            operate.SetLevel(0);
            operate.SetWidth(0);
            operate.SetHeight(0);
            operate.SetFlags(0);
            // SetScript takes createEntity.GetScript(), which is separate from the script argument
            // stored in CardNo.
            operate.SetScript(createEntity.GetScript());
            operate.SetTemplate(ResourceKeys.ahpr());
            operate.SetLayout(ResourceKeys.ahpr());
            operate.SetHeader(ResourceKeys.ahpr());
            operate.SetFooter(ResourceKeys.ahpr());
            operate.SetColor(ResourceKeys.ahpr());
            operate.SetStyle(ResourceKeys.ahpr());
            operate.SetFormat(ResourceKeys.ahpr());
            operate.SetPrefix(ResourceKeys.ahpr());
            operate.SetSuffix(ResourceKeys.ahpr());
            operate.SetScope(ResourceKeys.ahpr());
            operate.SetFilter(ResourceKeys.ahpr());
            operate.SetTitle(createEntity.Tag);
            operate.RowNo = 1;
            operate.Remark = ResourceKeys.ahpr();
            return operate;
        }

        /// <summary>
        /// Adds packageFun, first removing a same-named one when replaceExisting is set. A failed
        /// removal and a failed add return different messages, awti and awtj.
        /// </summary>
        private static ZmReturnMsg SavePackageFun(string dbSNO, SysPackageFun packageFun, bool replaceExisting, SysOperateFormCreate createEntity, StringBuilder errMsg)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            if (replaceExisting)
            {
                SysPackageFun oldPackageFun;
                BasicInstance<PackageFunService>.Instance.FetchByName(dbSNO, packageFun, out oldPackageFun, ref errMsg);
                if (oldPackageFun != null && !string.IsNullOrEmpty(oldPackageFun.SNO) && !BasicInstance<PackageFunService>.Instance.RemoveRecord(dbSNO, oldPackageFun, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awti());
                }
            }
            if (!BasicInstance<PackageFunService>.Instance.AddRecord(dbSNO, packageFun, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.awtj());
            }
            return result;
        }

        /// <summary>
        /// Loads the super side for alol cards. The sub-form setting named by GetSortKey() gives,
        /// through SubFormCode, the super form, and that form's fields and table are loaded in
        /// turn. The link column is looked up by the setting's DefaultValue in the super table and
        /// stays null if it is not found.
        /// </summary>
        private static ZmReturnMsg LoadSuperForm(string dbSNO, SysSetForm thisForm, SysOperateFormCreate createEntity, ZmHash hash, StringBuilder errMsg)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            string subFormSNO = createEntity.GetSortKey();
            SysSetSubForm superSubForm;
            if (!new SubFormSettingsDAL().SelectBySNO(subFormSNO, out superSubForm, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awtk(), errMsg.ToString()));
            }
            createEntity.SuperSubForm = superSubForm;
            SysSetForm superForm;
            if (!new SysSetFormDAL().SelectBySNO(superSubForm.SubFormCode, out superForm, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awtl(), errMsg.ToString()));
            }
            List<SysSetFormField> superFields;
            if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = superSubForm.SubFormCode }, out superFields, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awtm(), errMsg.ToString()));
            }
            superForm.Fields = superFields;
            createEntity.SuperForm = superForm;
            SysSetTable superTable;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = superForm.SearchFilter }, out superTable, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awtn(), errMsg.ToString()));
            }
            createEntity.SuperTable = superTable;
            createEntity.SuperSubForm.Column = SysSetColumn.FindColumnBySNO(superTable.ColumnList, createEntity.SuperSubForm.DefaultValue);
            return result;
        }

        /// <summary>
        /// For each requested sub-form, loads its own form, fields, table, app and category, then
        /// the sub-form setting from GetFilterKey(), whose SubFormSNO names the other form that is
        /// loaded next. The first failure stops the loop, and sub-forms handled before it keep what
        /// was loaded.
        /// </summary>
        private static ZmReturnMsg LoadSubForms(string dbSNO, SysSetForm thisForm, SysOperateFormCreate createEntity, ZmHash hash, StringBuilder errMsg)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            if (createEntity.SubForms != null && createEntity.SubForms.Count > 0)
            {
                foreach (SubFormCreate subForm in createEntity.SubForms)
                {
                    string formSNO = subForm.SubFormSNO;
                    SysSetForm form;
                    if (!new SysSetFormDAL().SelectBySNO(formSNO, out form, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzo(), errMsg.ToString()));
                    }
                    List<SysSetFormField> fields;
                    if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = formSNO }, out fields, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbd(), errMsg.ToString()));
                    }
                    form.Fields = fields;
                    subForm.SetThisForm(form);
                    SysSetTable table;
                    if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = form.SearchFilter }, out table, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzp(), errMsg.ToString()));
                    }
                    subForm.SetThisTable(table);
                    SysSetting app = null;
                    if (!new SysSettingDal().SelectBySNO(form.AppNO, out app, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbe(), errMsg.ToString()));
                    }
                    // The sub-form's own app and category go into SetOtherApp and
                    // SetOtherCategory. The other form's app and category go into SetCurApp and
                    // SetCurCategory further down.
                    subForm.SetOtherApp(app);
                    SysCategory category = null;
                    if (!new SysCategoryDal().SelectBySNO(form.Category, out category, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbf(), errMsg.ToString()));
                    }
                    subForm.SetOtherCategory(category);
                    BasicInstance<SetTableService>.Instance.InsertColumns(dbSNO, table, ref errMsg);
                    string superSubFormSNO = subForm.GetFilterKey();
                    SysSetSubForm superSubForm;
                    if (!new SubFormSettingsDAL().SelectBySNO(superSubFormSNO, out superSubForm, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.awto(), errMsg.ToString()));
                    }
                    subForm.SetSuperSubForm(superSubForm);
                    SysSetForm otherForm;
                    if (!new SysSetFormDAL().SelectBySNO(superSubForm.SubFormSNO, out otherForm, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzo(), errMsg.ToString()));
                    }
                    List<SysSetFormField> otherFields;
                    if (!new FormFieldDal().SelectFieldsByForm(new SysSetFormField() { FormSNO = superSubForm.SubFormSNO }, out otherFields, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbd(), errMsg.ToString()));
                    }
                    otherForm.Fields = otherFields;
                    subForm.SetOtherForm(otherForm);
                    SysSetTable otherTable;
                    if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = otherForm.SearchFilter }, out otherTable, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.apzp(), errMsg.ToString()));
                    }
                    subForm.SetOtherTable(otherTable);
                    // Which DefaultValue finds which column depends on the card. For aloj the
                    // setting's DefaultValue finds the link column in the other table and the
                    // sub-form's DefaultValue finds its column in this table; for other cards the
                    // two values swap. BuildOperateFlow and AppendSubFormFlow read Name from both
                    // columns.
                    subForm.GetSuperSubForm().Column = SysSetColumn.FindColumnBySNO(createEntity.OtherTable.ColumnList, createEntity.CardNo == ResourceKeys.aloj() ? subForm.GetSuperSubForm().DefaultValue : subForm.DefaultValue);
                    SysSetting otherApp = null;
                    if (!new SysSettingDal().SelectBySNO(otherForm.AppNO, out otherApp, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbe(), errMsg.ToString()));
                    }
                    subForm.SetCurApp(otherApp);
                    SysCategory otherCategory = null;
                    if (!new SysCategoryDal().SelectBySNO(otherForm.Category, out otherCategory, ref errMsg))
                    {
                        return ZmReturnMsg.ErrorMsg(string.Concat(ResourceKeys.aqbf(), errMsg.ToString()));
                    }
                    subForm.SetCurCategory(otherCategory);
                    subForm.Column = SysSetColumn.FindColumnBySNO(createEntity.ThisTable.ColumnList, createEntity.CardNo == ResourceKeys.aloj() ? subForm.DefaultValue : subForm.GetSuperSubForm().DefaultValue);
                }
            }
            return result;
        }

        /// <summary>
        /// 把窗口控件写入表单的设计
        /// </summary>
        private static ZmReturnMsg UpdateFormDesign(string dbSNO, SysSetForm form, WindowDesigner window, SysOperateFormCreate createEntity, ZmHash hash, bool replaceExisting, bool isEdit, bool withPackage, SysPackageFun packageFun, FunPackageModel packageControl, StringBuilder errMsg)
        {
            // Edit pickers go into a DetailPage found in the ViewHtml design, other pickers into a
            // ListPage found in ViewScript. The design is parsed, changed and written back to the
            // same property, but it is stored only later through SaveForm.
            PageContainer capturedModel = null;
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            DataListModel dataList = new DataListModel();
            if (isEdit)
            {
                dataList.LoadFromJsonText(form.ViewHtml);
                ModelHelper.FindInDesignTree(dataList.centerPart, new List<BaseDesignModel>(), (model, path) =>
                {
                    if (model is DetailPage)
                    {
                        capturedModel = model as DetailPage;
                        return true;
                    }
                    return false;
                });
                // Without a matching page there is nowhere to put the window, so an error is
                // returned and the form is left unchanged.
                if (capturedModel == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awtp() + errMsg.ToString());
                }
            }
            else
            {
                dataList.LoadFromJsonText(form.ViewScript);
                ModelHelper.FindInDesignTree(dataList.centerPart, new List<BaseDesignModel>(), (model, path) =>
                {
                    if (model is ListPage)
                    {
                        capturedModel = model as ListPage;
                        return true;
                    }
                    return false;
                });
                if (capturedModel == null)
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awtq() + errMsg.ToString());
                }
            }
            if (withPackage)
            {
                // The window is added to the package control only long enough to serialise the
                // package into the function's tip, then removed. The design tree therefore holds
                // the package control without the window as a child.
                packageControl.Children.Add(window);
                packageFun.SetTip(((BaseAttr)packageControl).ToJsonText());
                packageControl.Children.Clear();
                if (replaceExisting)
                {
                    // In replace mode, a standalone window left by an earlier run without a
                    // package is removed. It is matched by TitleMode.Value, because the window now sits
                    // inside the package.
                    int windowIndex = IndexOfWindowDesigner(capturedModel.Children, window.TitleMode.Value);
                    if (windowIndex >= 0)
                    {
                        capturedModel.Children.RemoveAt(windowIndex);
                    }
                    // The package control replaces an existing one whose Hint matches, otherwise
                    // it is appended.
                    int packageIndex = IndexOfFunPackage(capturedModel.Children, packageControl.Hint);
                    if (packageIndex >= 0)
                    {
                        capturedModel.Children[packageIndex] = packageControl;
                    }
                    else
                    {
                        capturedModel.Children.Add(packageControl);
                    }
                }
                else
                {
                    capturedModel.Children.Add(packageControl);
                }
            }
            else if (replaceExisting)
            {
                // Without a package the cleanup runs the other way. A package control named
                // createEntity.Name is dropped, and the window replaces any window with the same
                // TitleMode.Value or is appended.
                int packageIndex = IndexOfFunPackage(capturedModel.Children, createEntity.Name);
                if (packageIndex >= 0)
                {
                    capturedModel.Children.RemoveAt(packageIndex);
                }
                int windowIndex = IndexOfWindowDesigner(capturedModel.Children, window.TitleMode.Value);
                if (windowIndex >= 0)
                {
                    capturedModel.Children[windowIndex] = window;
                }
                else
                {
                    capturedModel.Children.Add(window);
                }
            }
            else
            {
                capturedModel.Children.Add(window);
            }
            // The updated JSON goes back to the property it was read from, ViewHtml for edit and
            // ViewScript otherwise.
            if (isEdit)
            {
                form.ViewHtml = dataList.ToJsonText();
            }
            else
            {
                form.ViewScript = dataList.ToJsonText();
            }
            return result;
        }

        /// <summary>
        /// Linear search that returns the index of the first WindowDesigner whose TitleMode.Value
        /// equals name, or -1. Models of other types are skipped.
        /// </summary>
        private static int IndexOfWindowDesigner(List<BaseDesignModel> models, string name)
        {
            int index = -1;
            for (int i = 0; i < models.Count; i++)
            {
                BaseDesignModel model = models[i];
                if (model is WindowDesigner designer && name == designer.TitleMode.Value)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Linear search that returns the index of the first FunPackageModel whose Hint equals
        /// name, or -1. Models of other types are skipped.
        /// </summary>
        private static int IndexOfFunPackage(List<BaseDesignModel> models, string name)
        {
            int index = -1;
            for (int i = 0; i < models.Count; i++)
            {
                BaseDesignModel model = models[i];
                if (model is FunPackageModel package && name == package.Hint)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 基于给定的应用和菜单写入脚本
        /// </summary>
        internal static string GenerateScript(string dbSNO, SysGlobal globalEntity, SysOperateFormCreate createEntity, StringBuilder errMsg)
        {
            // Resets a new ScriptBuilder, lets BuildScriptClass add the single method to its class
            // definition and renders the class as ZmScript text. BuildOperateForm stores the text
            // in the ServerScriptMethods package function.
            ScriptBuilder scriptBuilder = new ScriptBuilder();
            scriptBuilder.Reset();
            ClassDef classDef = scriptBuilder.ClassDef;
            BuildScriptClass(createEntity, classDef, globalEntity);
            return scriptBuilder.BuildScript(DallaRen.LanguageType.ZmScript);
        }

        private static void BuildScriptClass(SysOperateFormCreate createEntity, ClassDef classDef, SysGlobal globalEntity)
        {
            // Adds one method named createEntity.Name and fills it with one flow. rootNode
            // declares resultKey, and a ForeignKeyReference titled from this table holds
            // sourceNode, which declares sourceKey. After it, targetNode declares targetKey of the
            // other table's type, and a single chain follows: assignments for ExtraColumns,
            // sub-form blocks, a save link on targetKey and an end step returning resultKey.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(createEntity.Name, ResourceKeys.ajbc(), ResourceKeys.awul() + createEntity.OtherForm.Alias + ResourceKeys.awum());
            method.ElseText = ResourceKeys.awun();
            method.Kind = ResourceKeys.aqbw();
            // The method's step is appended before base imports are added to the registry.
            ScriptHelper.AppendStep(registry, method, ResourceKeys.akhd(), ResourceKeys.aipx(), ResourceKeys.awuo());
            registry.AddBaseImports();
            KeyedLookupNode rootNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            // Here AddType gets a type name (aqon) as its second argument, where the client flows
            // above pass the ahpr value.
            string resultKey = registry.AddType(ResourceKeys.awuc(), ResourceKeys.aqon(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rootNode.SetReference(resultKey);
            OutputWriter output = FlowModelRegister._CreateShape(ResourceKeys.awup(), registry) as OutputWriter;
            output.SetName(ResourceKeys.akle());
            TextValueNode2 outputText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            outputText.SetText(ResourceKeys.akle());
            output.SetChild(outputText);
            rootNode.SetExpression(output);
            string thisTableName = createEntity.ThisTable.Name;
            // The reference title is this table's name with its first letter lowered, followed by
            // the awuq text.
            string referenceTitle = CaseConverter.LowerFirstLetter(createEntity.ThisTable.Name) + ResourceKeys.awuq();
            string otherTableName = createEntity.OtherTable.Name;
            ForeignKeyReference reference = FlowModelRegister._CreateShape(ResourceKeys.awur(), registry) as ForeignKeyReference;
            reference.SetTitle(referenceTitle);
            reference.SetKeyName(ResourceKeys.apys());
            reference.SetValueName(ResourceKeys.awus());
            reference.SetLength(0);
            reference.SetPrecision(0);
            reference.SetScale(0);
            reference.SetDataType(ResourceKeys.awuc());
            reference.SetComment(ResourceKeys.awsf());
            reference.SetLabel(ResourceKeys.ahxr());
            reference.SetTooltip(ResourceKeys.aihr());
            reference.SetTitle4(createEntity.ThisTable.SNO);
            reference.SetAlias(thisTableName);
            // Three item entries are added in order. The first carries an alpx operand with text
            // akhd, the same argument name BuildPickListFlow and the script step use; the other
            // two use operands of kind awuv.
            List<ItemEntry> items = reference.Items;
            ItemEntry firstEntry = new ItemEntry();
            firstEntry.EntryName(ResourceKeys.ajwg());
            firstEntry.EntryType(ResourceKeys.aljg());
            firstEntry.EntryLabel2(ResourceKeys.awut());
            firstEntry.EntryHint2(ResourceKeys.aijc());
            Operand firstOperand = new Operand();
            firstOperand.Kind = ResourceKeys.alpx();
            firstOperand.Text = ResourceKeys.akhd();
            firstOperand.Target = ResourceKeys.ahpr();
            firstOperand.ScopeName = ResourceKeys.ahpr();
            firstOperand.FunctionName = ResourceKeys.ahpr();
            firstEntry.Value = firstOperand;
            items.Add(firstEntry);
            ItemEntry secondEntry = new ItemEntry();
            secondEntry.EntryName(ResourceKeys.awuu());
            secondEntry.EntryType(ResourceKeys.ahpr());
            secondEntry.EntryLabel2(ResourceKeys.aksv());
            secondEntry.EntryHint2(ResourceKeys.akjy());
            Operand secondOperand = new Operand();
            secondOperand.Kind = ResourceKeys.awuv();
            secondOperand.Text = ResourceKeys.ahpr();
            secondOperand.Target = ResourceKeys.ahpr();
            secondOperand.ScopeName = ResourceKeys.ahpr();
            secondOperand.FunctionName = ResourceKeys.ahpr();
            secondEntry.Value = secondOperand;
            reference.Items.Add(secondEntry);
            ItemEntry thirdEntry = new ItemEntry();
            thirdEntry.EntryName(ResourceKeys.awuw());
            thirdEntry.EntryType(ResourceKeys.ahpr());
            thirdEntry.EntryLabel2(ResourceKeys.aksv());
            thirdEntry.EntryHint2(ResourceKeys.akjy());
            Operand thirdOperand = new Operand();
            thirdOperand.Kind = ResourceKeys.awuv();
            thirdOperand.Text = ResourceKeys.ahpr();
            thirdOperand.Target = ResourceKeys.ahpr();
            thirdOperand.ScopeName = ResourceKeys.ahpr();
            thirdOperand.FunctionName = ResourceKeys.ahpr();
            thirdEntry.Value = thirdOperand;
            reference.Items.Add(thirdEntry);
            TripleStringNode sourceNode = FlowModelRegister._CreateShape(ResourceKeys.aqhw(), registry) as TripleStringNode;
            // sourceKey is typed with this table's name and targetKey with the other table's name,
            // so column values flow from this table's record into the other table's record.
            string sourceKey = registry.AddType(ResourceKeys.awux(), thisTableName, ResourceKeys.ahpr(), ResourceKeys.ahpr());
            sourceNode.ThirdValue = sourceKey;
            reference.SetChild(sourceNode);
            ReferenceNode targetNode = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string targetKey = registry.AddType(ResourceKeys.awuy(), otherTableName, ResourceKeys.ahpr(), ResourceKeys.ahpr());
            targetNode.SetReference(targetKey);
            LineEndWriter lastNode = targetNode;
            ChildWithValueNode resultNode;
            LinkElement saveLink;
            NamedValueVariant targetValue;
            TextValueNode trueValue;
            ContainerStep endStep;
            NamedValueVariant resultValue;
            foreach (SysSetColumn column in createEntity.ExtraColumns)
            {
                NodeBase textValue = null;
                // useName is true, so fields are read by Name and type conversions may be wrapped
                // around them. keyName and keySource both get the ahpr value, so an awrw column
                // yields a pair built from those two values.
                NodeBase value = BuildColumnValue(registry, column, createEntity.ThisTable.ColumnList, sourceKey, ResourceKeys.ahpr(), ResourceKeys.ahpr(), true, ref textValue);
                if (value != null)
                {
                    ReferenceNode2 assign = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
                    assign.Name2 = column.Name;
                    assign.Alias = targetKey;
                    assign.Target = value;
                    lastNode.Child = assign;
                    lastNode = assign;
                    if (textValue != null)
                    {
                        ReferenceNode2 textAssign = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
                        textAssign.Name2 = column.Name + ResourceKeys.ajto();
                        textAssign.Alias = targetKey;
                        textAssign.Target = textValue;
                        lastNode.Child = textAssign;
                        lastNode = textAssign;
                    }
                }
            }
            // Each sub-form's block is chained after the previous one, and lastNode follows the
            // assignment each call returns.
            if (createEntity.SubForms != null && createEntity.SubForms.Count > 0)
            {
                foreach (SubFormCreate subForm in createEntity.SubForms)
                {
                    lastNode = AppendSubFormFlow(registry, createEntity, lastNode, subForm, sourceKey, targetKey);
                }
            }
            // The result variable is set from a base-library link that takes targetKey and the
            // aiey text. The end step then returns resultKey.
            resultNode = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            resultNode.SetValue(resultKey);
            saveLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            saveLink.Label2(ResourceKeys.awva());
            saveLink.LinkTarget2(registry.GetBaseLibrary());
            saveLink.Footer2(ResourceKeys.ahxj());
            saveLink.Indent2(2);
            targetValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            targetValue.SetValue(targetKey);
            saveLink.Children().Add(targetValue);
            trueValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
            trueValue.ValueText(ResourceKeys.aiey());
            saveLink.Children().Add(trueValue);
            resultNode.SetChild(saveLink);
            lastNode.Child = resultNode;
            endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
            endStep.SetName(ResourceKeys.akjy());
            resultValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            resultValue.SetValue(resultKey);
            endStep.SetBody(resultValue);
            resultNode.Child = endStep;
            reference.Child = targetNode;
            rootNode.Child = reference;
            // EmitStep renders the tree rooted at rootNode into the method as ZmScript.
            ScriptHelper.EmitStep(method, catalog, rootNode, registry, globalEntity, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Adds, under parent, the steps that fill one sub-form list on the target record. keyName
        /// reads the sub-form's link column from sourceKey, listKey starts a new list of the
        /// sub-form table's type, and a loop binds rowKey over keyName to build one itemKey record
        /// per row from LinkedColumns and add it to listKey. The list is then assigned to the
        /// target's super-link column, and that assignment is returned for chaining.
        /// </summary>
        private static LineEndWriter AppendSubFormFlow(TypeRegistry registry, SysOperateFormCreate createEntity, LineEndWriter parent, SubFormCreate subForm, string sourceKey, string targetKey)
        {
            // subForm.Column and GetSuperSubForm().Column were resolved in LoadSubForms. If either
            // was not found, this method fails at the Name read.
            string columnName = subForm.Column.Name;
            string otherTableName = subForm.GetOtherTable().Name;
            KeyedLookupNode keyNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string keyName = registry.AddType(ResourceKeys.awvb() + otherTableName, ResourceKeys.apza() + otherTableName + ResourceKeys.aihj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            keyNode.SetReference(keyName);
            PairStringNode keyPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
            keyPair.FirstValue = columnName;
            keyPair.SecondValue = sourceKey;
            keyNode.SetExpression(keyPair);
            string superColumnName = subForm.GetSuperSubForm().Column.Name;
            string thisTableName = subForm.GetThisTable().Name;
            KeyedLookupNode listNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string listKey = registry.AddType(ResourceKeys.awvc() + thisTableName, ResourceKeys.apza() + thisTableName + ResourceKeys.aihj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listNode.SetReference(listKey);
            ValueElement newList = FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as ValueElement;
            newList.Label2(ResourceKeys.awvd() + thisTableName + ResourceKeys.aihj());
            newList.Value2(ResourceKeys.ajbb());
            newList.Indent2(0);
            newList.Footer2(ResourceKeys.ajbb());
            newList.Key2(ResourceKeys.ajcv());
            listNode.SetExpression(newList);
            PairNode loopNode = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), registry) as PairNode;
            string rowKey = registry.AddType(ResourceKeys.awve() + otherTableName, otherTableName, ResourceKeys.apys(), ResourceKeys.ahpr());
            loopNode.BindingName = rowKey;
            NamedValueNode keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            keyValue.SetValue(keyName);
            loopNode.SetChildNode(keyValue);
            ReferenceNode itemNode = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), registry) as ReferenceNode;
            string itemKey = registry.AddType(ResourceKeys.awvf() + thisTableName, thisTableName, ResourceKeys.ahpr(), ResourceKeys.ahpr());
            itemNode.SetReference(itemKey);
            loopNode.SetExtraNode(itemNode);
            LineEndWriter lastNode = itemNode;
            // The other table's root column name is passed as keyName and targetKey as keySource.
            // An awrw column in the sub-form therefore becomes a pair that reads that root column
            // from the target record.
            string rootColumnName = createEntity.OtherTable.GetFirstRootColumn().Name;
            ReferenceElement addItem;
            NamedValueVariant itemValue;
            ReferenceNode2 assignList;
            NamedValueVariant listValue;
            foreach (SysSetColumn column in subForm.LinkedColumns)
            {
                NodeBase textValue = null;
                NodeBase value = BuildColumnValue(registry, column, subForm.GetColumns(), rowKey, rootColumnName, targetKey, true, ref textValue);
                if (value != null)
                {
                    ReferenceNode2 assign = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
                    assign.Name2 = column.Name;
                    assign.Alias = itemKey;
                    assign.Target = value;
                    lastNode.Child = assign;
                    lastNode = assign;
                    if (textValue != null)
                    {
                        ReferenceNode2 textAssign = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
                        textAssign.Name2 = column.Name + ResourceKeys.ajto();
                        textAssign.Alias = itemKey;
                        textAssign.Target = textValue;
                        lastNode.Child = textAssign;
                        lastNode = textAssign;
                    }
                }
            }
            addItem = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            addItem.Label2(ResourceKeys.ajbf());
            addItem.ReferenceName2(listKey);
            addItem.Indent2(1);
            itemValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            itemValue.SetValue(itemKey);
            addItem.Children().Add(itemValue);
            // The add-to-list element ends the per-row chain. itemNode went in through
            // SetExtraNode and assignList goes in through Child, so the two sit in different slots
            // of loopNode.
            lastNode.Child = addItem;
            listNode.Child = loopNode;
            keyNode.Child = listNode;
            parent.Child = keyNode;
            assignList = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
            assignList.Name2 = superColumnName;
            assignList.Alias = targetKey;
            listValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            listValue.SetValue(listKey);
            assignList.Target = listValue;
            loopNode.Child = assignList;
            return assignList;
        }

        /// <summary>
        /// Adds steps that append one entry per parent row to the rows variable named by binding.
        /// rowsKey starts from an identifier for binding, and a loop binds rowKey over parentKey.
        /// When the form has Yes columns, a found check over the existing rows comes first; a new
        /// entry for this form is then built from columns and added. A result node then re-exposes
        /// rowsKey under binding and is returned.
        /// </summary>
        private static LineEndWriter AppendFormFlow(TypeRegistry registry, string parentKey, LineEndWriter parent, string binding, SysSetForm form, SysSetTable table, List<SysSetColumn> columns, List<SysSetColumn> sourceColumns, string keyBinding, SysOperateFormCreate createEntity, string testKey)
        {
            string formName = form.Name;
            string lowerFormName = CaseConverter.LowerFirstLetter(formName);
            KeyedLookupNode rowsNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string rowsKey = registry.AddType(ResourceKeys.awtr() + formName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rowsNode.SetReference(rowsKey);
            Identifier2 bindingNode = FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
            bindingNode.SetName(binding);
            rowsNode.SetExpression(bindingNode);
            PairNode loopNode = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), registry) as PairNode;
            string rowKey = registry.AddType(ResourceKeys.aqcm() + formName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            loopNode.BindingName = rowKey;
            NamedValueVariant parentValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            parentValue.SetValue(parentKey);
            loopNode.SetChildNode(parentValue);
            BlockStep rowStep = FlowModelRegister._CreateShape(ResourceKeys.awrn(), registry) as BlockStep;
            NamedValueVariant rowValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            rowValue.SetValue(rowKey);
            rowStep.SetBody(rowValue);
            LineEndWriter lastNode = rowStep;
            List<SysSetColumn> defaultColumns = GetDefaultColumns(columns);
            App.Scripting.FormBlock formBlock;
            string entryKey;
            ReferenceElement entryReference;
            NamedValueVariant entryValue;
            ListBlockAlternate entryList;
            ReferenceElement addReference;
            NamedValueVariant addValue;
            AssignmentStatement assignment;
            NamedValueVariant assignValue;
            IndexedValue resultNode;
            NamedValueVariant resultValue;
            if (defaultColumns.Count > 0)
            {
                // foundKey starts with the aibb text. A nested loop over rowsKey sets it to the
                // aiey text when BuildKeyCondition's match succeeds, and skipNode then tests
                // foundKey before the new entry is made.
                SingleStringNode checkNode = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
                checkNode.SetValue(ResourceKeys.awvg());
                KeyedLookupNode foundNode = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                string foundKey = registry.AddType(ResourceKeys.awtv() + formName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                foundNode.SetReference(foundKey);
                TextValueNode falseValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
                falseValue.ValueText(ResourceKeys.aibb());
                foundNode.SetExpression(falseValue);
                PairNode existLoop = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), registry) as PairNode;
                string existKey = registry.AddType(ResourceKeys.awtw() + formName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                existLoop.BindingName = existKey;
                NamedValueVariant rowsValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                rowsValue.SetValue(rowsKey);
                existLoop.SetChildNode(rowsValue);
                TableNode matchNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                matchNode.Count(0);
                matchNode.IsEnabled(false);
                BuildKeyCondition(registry, matchNode, defaultColumns, sourceColumns, existKey, rowKey);
                ChildWithValueNode setFound = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
                setFound.SetValue(foundKey);
                TextValueNode trueValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
                trueValue.ValueText(ResourceKeys.aiey());
                setFound.SetChild(trueValue);
                ScriptNode breakNode = FlowModelRegister._CreateShape(ResourceKeys.awua(), registry) as ScriptNode;
                breakNode.SetValue(ResourceKeys.ahzo());
                setFound.Child = breakNode;
                matchNode.ItemNode(setFound);
                existLoop.SetExtraNode(matchNode);
                TableNode skipNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                skipNode.Count(0);
                skipNode.IsEnabled(false);
                NamedValueVariant foundValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                foundValue.SetValue(foundKey);
                skipNode.KeyNode(foundValue);
                ScriptNode continueNode = FlowModelRegister._CreateShape(ResourceKeys.awua(), registry) as ScriptNode;
                continueNode.SetValue(ResourceKeys.aiac());
                skipNode.ItemNode(continueNode);
                existLoop.Child = skipNode;
                foundNode.Child = existLoop;
                checkNode.Child = foundNode;
                lastNode.Child = checkNode;
                // lastNode moves to skipNode, so the form block hangs below the check. Without Yes
                // columns it hangs directly under rowStep.
                lastNode = skipNode;
            }
            formBlock = FlowModelRegister._CreateShape(ResourceKeys.awub(), registry) as App.Scripting.FormBlock;
            formBlock.SetTitle(ResourceKeys.anil() + formName);
            formBlock.SetValueName(ResourceKeys.akjy());
            formBlock.SetId(ResourceKeys.awuc());
            formBlock.SetKind(ResourceKeys.awsf());
            lastNode.Child = formBlock;
            // entryKey is named from the anil text plus the form name, the same text used as the
            // form block's title.
            entryKey = registry.AddType(ResourceKeys.anil() + formName, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            entryReference = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            entryReference.Label2(formName + ResourceKeys.awvh());
            entryReference.ReferenceName2(registry.GetSearchLibrary());
            entryReference.Indent2(1);
            entryValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            entryValue.SetValue(entryKey);
            entryReference.Children().Add(entryValue);
            entryList = FlowModelRegister._CreateShape(ResourceKeys.awue(), registry) as ListBlockAlternate;
            entryList.SetKey(entryKey);
            foreach (SysSetColumn column in columns)
            {
                NodeBase textValue = null;
                NodeBase value = null;
                // In test runs, columns named awvi, awvj, awvk or awvl bypass BuildColumnValue.
                // awvj reads the ajwg field of testKey and awvk the ajwg field of rowKey, while
                // awvi and awvl get no value and are skipped.
                if (createEntity.IsTest && (column.Name == ResourceKeys.awvi() || column.Name == ResourceKeys.awvj() || column.Name == ResourceKeys.awvk() || column.Name == ResourceKeys.awvl()))
                {
                    if (column.Name == ResourceKeys.awvj())
                    {
                        PairStringNode testPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                        testPair.FirstValue = ResourceKeys.ajwg();
                        testPair.SecondValue = testKey;
                        value = testPair;
                    }
                    else if (column.Name == ResourceKeys.awvk())
                    {
                        PairStringNode rowPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                        rowPair.FirstValue = ResourceKeys.ajwg();
                        rowPair.SecondValue = rowKey;
                        value = rowPair;
                    }
                }
                else
                {
                    value = BuildColumnValue(registry, column, sourceColumns, rowKey, keyBinding, ResourceKeys.ahpr(), false, ref textValue);
                }
                if (value != null)
                {
                    // Names, values and entries are appended together, so index i in each list
                    // describes the same field. The text companion follows its value with the ajto
                    // suffix.
                    entryList.GetNames().Add(column.CamelCaseName);
                    entryList.GetValues().Add(ResourceKeys.ahpr());
                    entryList.GetEntries().Add(value);
                    if (textValue != null)
                    {
                        entryList.GetNames().Add(column.CamelCaseName + ResourceKeys.ajto());
                        entryList.GetValues().Add(ResourceKeys.ahpr());
                        entryList.GetEntries().Add(textValue);
                    }
                }
            }
            entryList.SetCount(entryList.GetEntries().Count);
            addReference = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            addReference.Label2(lowerFormName + ResourceKeys.awvm());
            addReference.ReferenceName2(registry.GetSearchLibrary());
            addReference.Indent2(1);
            addValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            addValue.SetValue(entryKey);
            addReference.Children().Add(addValue);
            assignment = FlowModelRegister._CreateShape(ResourceKeys.awuk(), registry) as AssignmentStatement;
            assignment.SetKey(rowsKey);
            assignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            assignValue.SetValue(entryKey);
            assignment.SetChild(assignValue);
            // The chain runs entryReference, entryList, addReference, then the assignment that
            // stores entryKey into rowsKey.
            addReference.Child = assignment;
            entryList.Child = addReference;
            entryReference.Child = entryList;
            formBlock.Child = entryReference;
            loopNode.SetExtraNode(rowStep);
            resultNode = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
            resultNode.SetName(binding);
            resultValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
            resultValue.SetValue(rowsKey);
            resultNode.SetChild(resultValue);
            loopNode.Child = resultNode;
            rowsNode.Child = loopNode;
            parent.Child = rowsNode;
            // The returned result node is where a caller attaches the next step, for example the
            // next sub-form in BuildOperateFlow.
            return resultNode;
        }

        /// <summary>
        /// Builds the match for the found check. Each Yes column with a value yields an
        /// aiav-labelled spec pairing that value, read from existKey, with the column's camel-case
        /// field on rowKey. No usable column throws; one is used directly; with two or more, only
        /// the first two are combined. Example: three Yes columns give three conditions, and the
        /// combined spec holds conditions[0] and conditions[1].
        /// </summary>
        private static void BuildKeyCondition(TypeRegistry registry, TableNode tableNode, List<SysSetColumn> keyColumns, List<SysSetColumn> sourceColumns, string existKey, string rowKey)
        {
            List<DictionaryTypeSpec> conditions = new List<DictionaryTypeSpec>();
            foreach (SysSetColumn column in keyColumns)
            {
                DictionaryTypeSpec condition = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
                condition.Label = ResourceKeys.aiav();
                NodeBase textValue = null;
                NodeBase value = BuildColumnValue(registry, column, sourceColumns, existKey, ResourceKeys.ahpr(), ResourceKeys.ahpr(), false, ref textValue);
                if (value != null)
                {
                    condition.KeyType = value;
                    PairStringNode rowPair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
                    rowPair.FirstValue = column.CamelCaseName;
                    rowPair.SecondValue = rowKey;
                    condition.ValueType = rowPair;
                    conditions.Add(condition);
                }
            }
            if (conditions.Count == 0)
            {
                throw new Exception(ResourceKeys.awvn());
            }
            if (conditions.Count == 1)
            {
                tableNode.KeyNode(conditions[0]);
                return;
            }
            KeyValueSpec combined = FlowModelRegister._CreateShape(ResourceKeys.awtx(), registry) as KeyValueSpec;
            combined.Label = ResourceKeys.ahzh();
            combined.KeyType = conditions[0];
            combined.ValueType = conditions[1];
            tableNode.KeyNode(combined);
        }

        /// <summary>
        /// Keeps columns whose DefaultYesNo is Yes, in input order. An empty result makes
        /// AppendFormFlow skip the found check.
        /// </summary>
        private static List<SysSetColumn> GetDefaultColumns(List<SysSetColumn> columns)
        {
            List<SysSetColumn> result = new List<SysSetColumn>();
            foreach (SysSetColumn column in columns)
            {
                if (column.GetDefaultYesNo() == DefaultYesNo.Yes)
                {
                    result.Add(column);
                }
            }
            return result;
        }

        /// <summary>
        /// Requires formSNO, otherFormSNO and thirdKey to be non-empty. It then loads both forms,
        /// their tables and their sub-form settings and returns them as hash data, together with
        /// the proposed column mappings and each form's private sub-forms. The first failing fetch
        /// returns errMsg's text.
        /// </summary>
        internal static ZmReturnMsg ValidateAndLoadForms(string dbSNO, string formSNO, string otherFormSNO, string thirdKey, int mode, string keyColumnSNO, StringBuilder errMsg)
        {
            if (!string.IsNullOrEmpty(formSNO) && !string.IsNullOrEmpty(otherFormSNO) && !string.IsNullOrEmpty(thirdKey))
            {
                SysSetForm query = new SysSetForm() { SNO = formSNO };
                SysSetForm form = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(dbSNO, query, out form, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                SysSetForm otherForm = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(dbSNO, new SysSetForm() { SNO = otherFormSNO }, out otherForm, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                SysSetTable table = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = form.SearchFilter }, out table, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                SysSetTable otherTable = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(dbSNO, new SysSetTable() { SNO = otherForm.SearchFilter }, out otherTable, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                List<SysSetSubForm> subForms;
                // Sub-form settings are queried by SubFormCode equal to each form's SNO.
                if (!BasicInstance<SetSubFormService>.Instance.QuerySubForms(dbSNO, new SysSetSubForm() { SubFormCode = form.SNO }, out subForms, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                List<SysSetSubForm> otherSubForms;
                if (!BasicInstance<SetSubFormService>.Instance.QuerySubForms(dbSNO, new SysSetSubForm() { SubFormCode = otherForm.SNO }, out otherSubForms, ref errMsg))
                {
                    return ZmReturnMsg.ErrorMsg(errMsg.ToString());
                }
                List<SysSetColumn> columns = table.ColumnList;
                List<SysSetColumn> otherColumns = otherTable.ColumnList;
                // This table's columns are the source and the other table's columns are the ones
                // copied and returned, matching how BuildOperateFlow maps the other table into
                // this form.
                List<SysSetColumn> copiedColumns = CopyColumnsForReport(columns, otherColumns, keyColumnSNO);
                ZmReturnMsg result = ZmReturnMsg.OkMsg();
                result.Add(ResourceKeys.awvo(), table.ToHashData());
                result.Add(ResourceKeys.awvp(), otherTable.ToHashData());
                result.Add(ResourceKeys.awvq(), form.ToHashData());
                result.Add(ResourceKeys.awvr(), otherForm.ToHashData());
                result.Add(ResourceKeys.awvs(), BasicModelBase.ToHashList<SysSetColumn>(copiedColumns));
                result.Add(ResourceKeys.awvt(), BuildPrivateSubFormList(subForms, table, form));
                result.Add(ResourceKeys.awvu(), BuildPrivateSubFormList(otherSubForms, otherTable, otherForm));
                return result;
            }
            return ZmReturnMsg.ErrorMsg(ResourceKeys.awvv());
        }

        /// <summary>
        /// Copies every non-collection column of targetColumns and sets a value kind on each copy
        /// for BuildColumnValue. The rules are checked in order: a positive KeyType, then the
        /// column whose SNO is keyColumnSNO (awrw), then five reserved names, then a same-named
        /// source column of equal ColumnDbType (alqb with that column's SNO as format), and finally
        /// awrv.
        /// </summary>
        internal static List<SysSetColumn> CopyColumnsForReport(List<SysSetColumn> sourceColumns, List<SysSetColumn> targetColumns, string keyColumnSNO)
        {
            List<SysSetColumn> result = new List<SysSetColumn>();
            foreach (SysSetColumn column in targetColumns)
            {
                if (column.PropType != EntityPropType.Collection)
                {
                    SysSetColumn copy = new SysSetColumn();
                    column.DeepCopy(copy);
                    result.Add(copy);
                    // Example: KeyType 1 gets akjy, which BuildColumnValue treats as no value, so
                    // that column is never assigned. KeyType 2 or 3 gets awvw, which is handled as
                    // an Operand kind.
                    if (copy.KeyType > 0)
                    {
                        if (copy.KeyType == 2)
                        {
                            copy.SetExtraText(ResourceKeys.awvw());
                        }
                        else if (copy.KeyType == 3)
                        {
                            copy.SetExtraText(ResourceKeys.awvw());
                        }
                        else
                        {
                            copy.SetExtraText(ResourceKeys.akjy());
                        }
                    }
                    else if (keyColumnSNO == copy.SNO)
                    {
                        copy.SetExtraText(ResourceKeys.awrw());
                    }
                    else if (copy.Name == ResourceKeys.awvx() || copy.Name == ResourceKeys.awvy())
                    {
                        copy.SetExtraText(ResourceKeys.awrv());
                    }
                    else if (copy.Name == ResourceKeys.awvz() || copy.Name == ResourceKeys.awwa())
                    {
                        copy.SetExtraText(ResourceKeys.awwb());
                    }
                    else if (copy.Name == ResourceKeys.awwc())
                    {
                        copy.SetExtraText(ResourceKeys.awrv());
                    }
                    else
                    {
                        // Example: a column named like a source column but of another ColumnDbType
                        // gets awrv, so BuildDefaultValue supplies a placeholder instead of
                        // copying it.
                        SysSetColumn source = SysSetColumn.FindColumnByName(sourceColumns, copy.Name);
                        if (source != null && source.ColumnDbType == copy.ColumnDbType)
                        {
                            copy.SetExtraText(ResourceKeys.alqb());
                            copy.SetFieldFormat(source.SNO);
                        }
                        else
                        {
                            copy.SetExtraText(ResourceKeys.awrv());
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lists only private sub-form settings whose DefaultValue is non-empty and names a column
        /// of table. Each one's hash gains that column's RefSno under awwd and its GroupKey under
        /// awwe.
        /// </summary>
        private static ZmHashList BuildPrivateSubFormList(List<SysSetSubForm> subForms, SysSetTable table, SysSetForm form)
        {
            ZmHashList result = new ZmHashList();
            if (subForms != null && subForms.Count > 0)
            {
                foreach (SysSetSubForm subForm in subForms)
                {
                    if (subForm.IsPrivate && !string.IsNullOrEmpty(subForm.DefaultValue))
                    {
                        SysSetColumn column = SysSetColumn.FindColumnBySNO(table.ColumnList, subForm.DefaultValue);
                        if (column != null)
                        {
                            ZmHash subFormHash = subForm.ToHashData();
                            subFormHash.Add(ResourceKeys.awwd(), column.RefSno);
                            subFormHash.Add(ResourceKeys.awwe(), column.GroupKey);
                            result.Add(subFormHash);
                        }
                    }
                }
            }
            return result;
        }
    }
}
