/*
 * Generates the client page source for a report by overriding the writing hooks of ListPageWriter.
 * Each hook writes fixed fragments from ResourceKeys, joined with names taken from the page
 * definition: its active conditions, its fix params and the report's fields. InitializeWriter
 * names the output after the report's generated class name, runs the base setup and then writes
 * the whole document into the writer; SaveFile then either stores that text as a translation or
 * saves it through the base class. The output branches on the report type (Window, Component or
 * other), on pivot versus custom-list reports, and on the mapping and data type of each
 * quick-search field or fix param. A list of pick-list class names kept on the instance stops the
 * same hidden pick list from being initialized twice in the variable section.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using DataAccess2;
using PageGeneration;
using System.Collections.Generic;
using System.IO;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace Containers
{

    /// <summary>
    /// Report-specific page writer. Every member reads the report through PageDefinition() or
    /// RootNode() again on each call instead of caching it, so it always works on whatever report
    /// the definition holds at that moment.
    /// </summary>
    internal class ReportPageGenerator : ListPageWriter
    {
        /// <summary>
        /// Pick-list class names whose init line WriteExtraVariables has already written, whether
        /// for a fix param or for a report field. It is shared by WriteFixParamVariables and the
        /// report-field loop and is never cleared, so on a reused instance a name written once
        /// stays suppressed. WriteEndHook keeps its own local list instead.
        /// </summary>
        private List<string> _pickListClassNameArr = new List<string>();

        /// <summary>
        /// Shortcut for the report main of the page definition. Nearly every branch in this class
        /// depends on the report type or on the properties it returns.
        /// </summary>
        internal SysReportMain GetReport()
        {
            return PageDefinition().ReportMain();
        }

        /// <summary>
        /// The report itself serves as the list model, so its Name is the prefix that
        /// NameHelpers.ComposeBinding puts in front of every quick-search binding built below.
        /// </summary>
        internal override ListModelBase GetListModel()
        {
            return GetReport();
        }

        /// <summary>
        /// Only switches the output base name to the shared report import file name. It writes no
        /// text itself.
        /// </summary>
        internal void WriteImports()
        {
            SetFileBaseName(ResourceKeys.ReportImportFileName);
        }

        /// <summary>
        /// Each of the script hooks below passes one text property of the report through a language
        /// converter: the class-script converter here, and the method-script converter for the
        /// rest. The property each hook reads is the one written in its expression, whatever its
        /// name suggests.
        /// </summary>
        internal override string ExtraCode() => ConvertClassScriptForLanguage(GetReport().GroupName);

        internal override string WeexExtras()
        {
            return ConvertMethodScriptForLanguage(GetReport().LayoutName);
        }

        internal override string ComputedScript() => ConvertMethodScriptForLanguage(GetReport().PageTitle3);

        internal override string MethodsScript() => ConvertMethodScriptForLanguage(GetReport().FooterText);

        internal override string ComponentBlock() => ConvertMethodScriptForLanguage(GetReport().ThemeName);

        internal override string ComponentItems() => ConvertMethodScriptForLanguage(GetReport().TemplateName);

        internal override string DirectiveItems() => ConvertMethodScriptForLanguage(GetReport().StyleName);

        internal override string SearchInitScript() => ConvertMethodScriptForLanguage(GetReport().GetScriptText());

        internal override string FilterItems() => ConvertMethodScriptForLanguage(GetReport().ServerName);

        /// <summary>
        /// Writes only for Window reports. For every active condition it builds a parameter line
        /// from the lower-cased condition name. INT and BIGINT conditions get the number opener and
        /// NumberDefault; every other data type gets the string opener and TextDefault. For
        /// example, a BIGINT condition "Qty" yields HtmlBind + "qty" + WindowParamMid +
        /// WindowNumberOpen + WindowParamValue + NumberDefault + JWinOpenTag. The lines are
        /// collected in a scratch writer, which uses the same language, so that all of them reach
        /// WriteStyleSection as one string.
        /// </summary>
        internal override void WriteStyleHook(UiTransWriter writter)
        {
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                UiTransWriter tmp = new UiTransWriter(writter.Language);
                string sConditionVar;

                foreach (SysSetCondition cond in PageDefinition().activeConditions)
                {
                    tmp.WriteStringLine(ResourceKeys.HtmlBind + cond.Name.ToLower() + ResourceKeys.WindowParamMid + (cond.DataType == DbCommonDataType.INT || cond.DataType == DbCommonDataType.BIGINT ? ResourceKeys.WindowNumberOpen : ResourceKeys.WindowStringOpen) + ResourceKeys.WindowParamValue +
                                   (cond.DataType == DbCommonDataType.INT || cond.DataType == DbCommonDataType.BIGINT ? ResourceKeys.NumberDefault : ResourceKeys.TextDefault) + ResourceKeys.JWinOpenTag);
                }

                // The tail and app declaration always close the block, even when there are no
                // active conditions and the string holds only these two lines.
                tmp.WriteStringLine(ResourceKeys.WindowParamsTail);
                tmp.WriteStringLine(ResourceKeys.AppDeclareOnR);
                sConditionVar = tmp.ToString();
                WriteStyleSection(writter, sConditionVar);
            }
        }

        /// <summary>
        /// Writes two documented methods for Window-type reports: a table method whose body is
        /// fixed, and a resize method. Each follows the same layout: doc comment, method head,
        /// opening brace, body, CurlBend and CurlClose.
        /// </summary>
        private void WriteWindowReportTable(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.WindowTableDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.WindowTableMethodHead);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.WindowTableBody);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.WindowResizeDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.WindowResizeMethodHead);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            // The resize call uses VueValueName unless the page is a window report, in which case
            // it uses ResizeValueName. The same test also adds the WindowResizeExtra line below.
            string valueName = ResourceKeys.VueValueName;
            if (PageDefinition().IsWindowReport())
            {
                valueName = ResourceKeys.ResizeValueName;
            }
            writter.WriteStringLine(ResourceKeys.WindowResizeStart + valueName + ResourceKeys.WindowResizeEnd);
            if (PageDefinition().IsWindowReport())
            {
                writter.WriteStringLine(ResourceKeys.WindowResizeExtra);
            }
            writter.WriteStringLine(ResourceKeys.WindowResizeBody);
            writter.WriteStringLine(ResourceKeys.WindowResizeTail);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// Writes the page's data variables in a fixed order: template and data holders, a data
        /// line that depends on the report type, condition variables, fix-param variables,
        /// quick-search variables for report fields, search-object and page-data definitions, an
        /// optional parameter-list script, pivot or merge setup, and finally the base class's
        /// variables.
        /// </summary>
        internal override void WriteExtraVariables(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.CustomPageTemplate);
            writter.WriteStringLine(ResourceKeys.ScrollHolder);
            writter.WriteStringLine(ResourceKeys.DataHolderStart);
            writter.WriteStringLine(ResourceKeys.DataHolderItems);
            // Window and Component reports each add their own data line, and any other report type
            // adds neither. The report type is read again for each comparison.
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                writter.WriteStringLine(ResourceKeys.WindowReportData);
            }
            else if (GetReport().GetReportType() == ReportTypeEnum.Component)
            {
                writter.WriteStringLine(ResourceKeys.ComponentReportData);
            }
            writter.WriteStringLine(ResourceKeys.TbodyOn);
            // Condition variables are written here only for reports that are not Window reports,
            // because for Window reports WriteStyleHook writes them from the lower-cased names. In
            // this branch only INT counts as numeric for the default; BIGINT and every other type
            // get TextDefault.
            if (GetReport().GetReportType() != ReportTypeEnum.Window)
            {
                foreach (SysSetCondition cond in PageDefinition().activeConditions)
                {
                    writter.WriteStringLine(ResourceKeys.HtmlBind + cond.Name + ResourceKeys.ValueSeparator +
                                   (cond.DataType == DbCommonDataType.INT ? ResourceKeys.NumberDefault : ResourceKeys.TextDefault) +
                                   ResourceKeys.CurlClose);
                }
            }

            // Fix-param variables come before the field variables, so a hidden pick list that a
            // fix param has already initialized is found in _pickListClassNameArr and is not
            // written again for a field.
            WriteFixParamVariables(writter);

            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                if (field.QuickSearch)
                {
                    string varName = field.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    // A pick-list field gets two variables, the value and its LeadingText
                    // companion, both with the quoted initial value. The extra init line for its
                    // pick-list class is written only when that class node is hidden and its title
                    // has not been written yet.
                    if (field.MappingType == FieldMappingType.PickList || field.MappingType == FieldMappingType.PickListAndPopUpLink)
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.VueSearchQuotInitial);
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + SheetCodeGenerator.LeadingText + ResourceKeys.VueSearchQuotInitial);
                        string picklistClass = field.GroupName;
                        if (ProjectContext().GetContextInfo().IsNodeHidden(picklistClass))
                        {
                            string pickListClassName =
                                ProjectContext().GetContextInfo().GetTitle(picklistClass);
                            if (!_pickListClassNameArr.Contains(pickListClassName))
                            {
                                writter.WriteStringLine(ResourceKeys.PickListExtraInit + pickListClassName +
                                                   ResourceKeys.PickListExtraInit1);

                                _pickListClassNameArr.Add(pickListClassName);
                            }
                        }
                    }
                    else if (field.DataType == DbCommonDataType.INT ||
                             field.DataType == DbCommonDataType.NUMERIC ||
                             field.DataType == DbCommonDataType.BIGINT ||
                             field.DataType == DbCommonDataType.DECIMAL ||
                             field.DataType == DbCommonDataType.DATE ||
                             field.DataType == DbCommonDataType.DATETIME)
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.VueTransLastField);
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.VueEscapeLastField);
                    }
                    else
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.VueSearchQuotInitial);
                    }
                }
            }
            writter.WriteStringLine(ResourceKeys.SearchObjDef);
            writter.WriteStringLine(ResourceKeys.QuickSearchDef);
            writter.WriteStringLine(ResourceKeys.SearchObjSubmit);
            writter.WriteStringLine(ResourceKeys.SearchObjAdd);
            writter.WriteStringLine(ResourceKeys.SearchObjEnd);
            writter.WriteStringLine(ResourceKeys.PageDataDef);
            writter.WriteStringLine(ResourceKeys.PageDataEnd);
            // The report's ParamList is converted as class script and written between
            // ScriptSeparator and CurlClose, but only when the result has visible text. An empty
            // or whitespace-only result writes nothing, not even the separator.
            string firstJavaScriptCode = ConvertClassScriptForLanguage(GetReport().ParamList);
            if (!string.IsNullOrWhiteSpace(firstJavaScriptCode) &&
                        !string.IsNullOrWhiteSpace(firstJavaScriptCode.Trim()))
            {
                writter.WriteStringLine(ResourceKeys.ScriptSeparator);
                writter.WriteStringLine(firstJavaScriptCode);
                writter.WriteStringLine(ResourceKeys.CurlClose);
            }
            // The pivot check comes before the custom-list check, so a report that meets both
            // conditions gets only the pivot setup.
            if (IsPivotReport)
            {
                SysReportMain reportMain = PageDefinition().ReportMain();
                // ColumnNamesOf selects the report fields named in RowList, ColList or
                // DimensionList, and JoinNames turns each selection into a list string. Metrics
                // and dimensions are written as JSON arrays built from business hashes. All five
                // values go into a single initialization line.
                string rowListStr = SysReportField.JoinNames(SysReportField.ColumnNamesOf(reportMain.ReportFields, reportMain.RowList));
                string colListStr = SysReportField.JoinNames(SysReportField.ColumnNamesOf(reportMain.ReportFields, reportMain.ColList));
                string dimListStr = SysReportField.JoinNames(SysReportField.ColumnNamesOf(reportMain.ReportFields, reportMain.DimensionList));
                ZmHashList optMetricHL = SysReportField.BusinessHashesOf(reportMain.ReportFields, reportMain.AllMetrics);
                ZmHashList optDimensionHL = SysReportField.BusinessHashesOf(reportMain.ReportFields, reportMain.AllDimensions);
                writter.WriteStringLine(ResourceKeys.RowListInit + rowListStr + ResourceKeys.ColListInit +
                                   colListStr + ResourceKeys.DimListInit + dimListStr +
                                   ResourceKeys.OptMetricInit + JsonHelper.HashListToJson(optMetricHL) +
                                   ResourceKeys.OptDimInit + JsonHelper.HashListToJson(optDimensionHL) +
                                   ResourceKeys.PivotInitEnd);
            }
            else if (IsCustomListReport)
            {
                // The custom-list setup splits the field hashes into metrics and dimensions.
                // Metrics are the business hashes of AllMetrics. Dimensions are every hash from
                // BuildFieldHashList whose alias value is not in AllMetrics. For example, with
                // metrics ["amt"] and field aliases amt, region and day, the dimensions are region
                // and day. Both groups are written as JSON in one line.
                SysReportMain reportMain = PageDefinition().ReportMain();
                List<string> metrcList = reportMain.AllMetrics;
                ZmHashList optMetricHL = SysReportField.BusinessHashesOf(reportMain.ReportFields, metrcList);
                ZmHashList dimensionHL = new ZmHashList();
                foreach (ZmHash orgHash in BuildFieldHashList())
                {
                    string alias = orgHash.GetStringValue(ResourceKeys.AliasKey());
                    if (!metrcList.Contains(alias))
                    {
                        dimensionHL.Add(orgHash);
                    }
                }

                string optDimensionStr = JsonHelper.HashListToJson(dimensionHL);
                writter.WriteStringLine(ResourceKeys.ColspanArrInit + JsonHelper.HashListToJson(optMetricHL) + ResourceKeys.ColMainArrInit +
                                   optDimensionStr +
                                   ResourceKeys.MergeInitEnd);
            }
            // The base variables are written last, after all of the report-specific lines.
            base.WriteExtraVariables(writter);
        }

        /// <summary>
        /// True only for pages whose target is a report and whose report main is flagged as a
        /// pivot. Both properties read the page definition again each time they are evaluated.
        /// </summary>
        public bool IsPivotReport => PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().isReportPivot;

        /// <summary>
        /// True for report pages whose report main has a ViewCode of exactly 25. Every caller tests
        /// IsPivotReport first, so a report that passes both tests is treated as a pivot.
        /// </summary>
        public bool IsCustomListReport => PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().ViewCode == 25;

        /// <summary>
        /// After the base template start, the report's OwnerName is converted as class script. For
        /// Window reports the flags fragment is then appended. When the converted text is non-empty
        /// and contains ':', CurlClose comes before the flags; otherwise HtmlBind does. The result
        /// is written through WriteBodyCodeLegacy only if it has visible text.
        /// </summary>
        internal override void WriteTemplateStart(UiTransWriter writter)
        {
            base.WriteTemplateStart(writter);
            string fixPropertyStr = ConvertClassScriptForLanguage(GetReport().OwnerName);
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                string flags = ResourceKeys.FlagsOn;
                if (!string.IsNullOrEmpty(fixPropertyStr) && fixPropertyStr.Contains(':'))
                {
                    fixPropertyStr += ResourceKeys.CurlClose + flags;
                }
                else
                {
                    fixPropertyStr += ResourceKeys.HtmlBind + flags;
                }
            }
            if (!string.IsNullOrWhiteSpace(fixPropertyStr) &&
                !string.IsNullOrWhiteSpace(fixPropertyStr.Trim()))
            {
                WriteBodyCodeLegacy(writter, fixPropertyStr);
            }
        }

        /// <summary>
        /// Window reports skip the whole base import section. All other report types get it
        /// unchanged.
        /// </summary>
        internal override void WriteImportSection(UiTransWriter writter)
        {
            if (GetReport().GetReportType() != ReportTypeEnum.Window)
            {
                base.WriteImportSection(writter);
            }
        }

        /// <summary>
        /// Window reports use the fixed ReturnCDataQ script name. All other report types keep the
        /// base name.
        /// </summary>
        internal override string ScriptName()
        {
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                return ResourceKeys.ReturnCDataQ;
            }

            return base.ScriptName();
        }

        /// <summary>
        /// Writes the import-time script in this order: base hook, fix-param defaults, the
        /// HavingExpression method script, the client on-load script built for the report's serial
        /// number and language, the data-set init for non-Window reports, the calendar header, the
        /// OrderExpression script, and the quick-search method.
        /// </summary>
        internal override void WriteImportHook(UiTransWriter writter)
        {
            base.WriteImportHook(writter);
            WriteFixParamDefaults(writter);
            WriteMethodScript(writter, GetReport().HavingExpression);
            WriteRawScript(writter, ProjectContext().BuildFunClientText(GetReport().SerialNo, PackageSubFunType.ClientOnLoadScript, writter.Language));
            if (GetReport().GetReportType() != ReportTypeEnum.Window)
            {
                writter.WriteStringLine(ResourceKeys.PickSetInitCodeDef);
                // Each active condition adds one argument built from its column name. The
                // arguments are joined with commas on a single line. With no conditions, an empty
                // line is written between the init head and its end.
                List<string> argList = new List<string>();
                foreach (SysSetCondition cond in PageDefinition().activeConditions)
                {
                    argList.Add(ResourceKeys.HtmlBind + cond.GetColumnName() + ResourceKeys.CompeVuePara + cond.GetColumnName() + ResourceKeys.CompeVueConDef);
                }
                writter.WriteStringLine(string.Join(',', argList));
                writter.WriteStringLine(ResourceKeys.WindowDataSetInitEnd);
            }
            WriteCalendarHeader(writter);
            WriteMethodScript(writter, GetReport().OrderExpression);
            writter.WriteStringLine(ResourceKeys.ScriptSeparator);
            writter.WriteStringLine(ResourceKeys.QuickSearchMethod);
        }

        /// <summary>
        /// The filter block always comes straight after the base end block.
        /// </summary>
        internal override void WriteEndBlock(UiTransWriter writter)
        {
            base.WriteEndBlock(writter);
            WriteFilterBlock(writter);
        }

        /// <summary>
        /// For Window reports the base tail sections are written a second time before the
        /// report-specific methods. After that, group script, client JS methods, storage, button
        /// bar, quick-search bar, container method and fix-param definitions follow in fixed order.
        /// </summary>
        internal override void WriteTailSections(UiTransWriter writter)
        {
            base.WriteTailSections(writter);
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                base.WriteTailSections(writter);
            }
            WriteClassScriptBlock(writter, GetReport().GroupExpression);
            WriteWrappedBlock(writter, ProjectContext().BuildFunSourceText(GetReport().SerialNo, PackageSubFunType.ClientJsMethods, writter.Language));
            WriteStorageMethod(writter);
            WriteButtonBar(writter);
            WriteQuickSearchBar(writter);
            WriteContainerMethod(writter);
            WriteFixParamFieldDefinitions(writter);
            // Quick-search fields get field or input definitions matching the variables written in
            // WriteExtraVariables. Pick lists get one field definition, numeric and date types get
            // start and end inputs, and all others get one input. A cell-click handler is written
            // for every report field, whether or not it is a quick-search field.
            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                if (field.QuickSearch)
                {
                    string varName = field.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    if (field.MappingType == FieldMappingType.PickList ||
                             field.MappingType == FieldMappingType.PickListAndPopUpLink)
                    {
                        WriteColumnFieldDefinition(writter, field, false, wrkName, false, false);
                    }
                    else if (field.DataType == DbCommonDataType.INT ||
                             field.DataType == DbCommonDataType.NUMERIC ||
                             field.DataType == DbCommonDataType.BIGINT ||
                             field.DataType == DbCommonDataType.DECIMAL ||
                             field.DataType == DbCommonDataType.DATE ||
                             field.DataType == DbCommonDataType.DATETIME)
                    {
                        WriteColumnInputDefinition(writter, field, false, wrkName + ResourceKeys.RangeStartSuffix, true, false);
                        WriteColumnInputDefinition(writter, field, false, wrkName + ResourceKeys.RangeEndSuffix, true, true);
                    }
                    else
                    {
                        WriteColumnInputDefinition(writter, field, false, wrkName, false, false);
                    }
                }
                WriteCellClick(writter, RootNode().ReportMain().Name, field, field.Name, field.Alias, ResourceKeys.VueValueName);
            }
            // Pivot reports get the pivot box methods and custom-list reports get the merge
            // method, with the same precedence as in WriteExtraVariables. Window reports add the
            // table and resize methods, and the client cut-in scripts for the report's serial
            // number always come last.
            if (IsPivotReport)
            {
                WritePivotBoxMethod(writter);
            }
            else if (IsCustomListReport)
            {
                WriteMergeMethod(writter);
            }
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                WriteWindowReportTable(writter);
            }
            WriteTextBlock(writter, ProjectContext().BuildClientCutInScripts(GetReport().SerialNo));
        }

        /// <summary>
        /// Writes one documented method with a fixed body, used by custom-list reports in
        /// WriteTailSections.
        /// </summary>
        private void WriteMergeMethod(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.VueMergeMethodDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.VueMergeMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.VueMergeMethod);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// Writes three documented methods with fixed bodies, used for pivot reports: the box
        /// method, whose body starts with the IfChecked and VuePivotRow lines, then the dimension
        /// method and the metric method.
        /// </summary>
        private void WritePivotBoxMethod(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.VuePivotBoxDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.VuePivotBoxMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.IfChecked);
            writter.WriteStringLine(ResourceKeys.VuePivotRow);
            writter.WriteStringLine(ResourceKeys.VuePivotBoxMethod);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.VuePivotDimDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.VuePivotDimMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.VuePivotDimMethod);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.VuePivotMetricDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.VuePivotMetricMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.VuePivotMetricMethod);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// Fills the default size, precision and scale for the field's data type, starting from
        /// zero, then writes a field definition under varName. The alias gets AliasEndSuffix only
        /// when isRange and isRangeEnd are both true, so the start of a range keeps the plain
        /// alias. It is identical to WriteColumnInputDefinition except for the final writer call.
        /// </summary>
        private void WriteColumnFieldDefinition(UiTransWriter writter, ColumnFieldModel field, bool notNull, string varName, bool isRange, bool isRangeEnd)
        {
            int size = 0;
            int precision = 0;
            int scale = 0;
            DbCommonDataType dataType = field.DataType;
            ColumnFieldModel.GetDefaultSize(dataType, ref size, ref precision, ref scale);
            string alias = field.Alias;
            if (isRange && isRangeEnd)
            {
                alias += ResourceKeys.AliasEndSuffix;
            }
            WriteFieldDefinition(writter, varName, alias, notNull, dataType, size, precision, scale);
        }

        /// <summary>
        /// Writes a documented container method that embeds the page type name and the composed
        /// file name between fixed fragments.
        /// </summary>
        private void WriteContainerMethod(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.ContainerMethodDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.ContainerMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.ContainerMethodStart);
            writter.WriteStringLine(ResourceKeys.PageTypePrefix + GetPageTypeName() + ResourceKeys.PageTypeSuffix);
            writter.WriteStringLine(ResourceKeys.ContainerMethodMid);
            writter.WriteStringLine(ResourceKeys.FileNamePrefix + ComposeFileName() + ResourceKeys.ContainerFileNameSuffix);
            writter.WriteStringLine(ResourceKeys.ContainerMethodBody);
            writter.WriteStringLine(ResourceKeys.ContainerMethodTail);
            writter.WriteStringLine(ResourceKeys.BlockEnd());
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// Same size lookup and end-of-range alias rule as WriteColumnFieldDefinition, but it
        /// writes an input field definition. Fix params can be passed here as well as report
        /// fields, because both are given as ColumnFieldModel.
        /// </summary>
        private void WriteColumnInputDefinition(UiTransWriter writter, ColumnFieldModel field, bool notNull, string varName, bool isRange, bool isRangeEnd)
        {
            int size = 0;
            int precision = 0;
            int scale = 0;
            DbCommonDataType dataType = field.DataType;
            ColumnFieldModel.GetDefaultSize(dataType, ref size, ref precision, ref scale);
            string alias = field.Alias;
            if (isRange && isRangeEnd)
            {
                alias += ResourceKeys.AliasEndSuffix;
            }
            WriteInputFieldDefinition(writter, varName, alias, notNull, dataType, size, precision, scale);
        }

        /// <summary>
        /// Writes the quick-search bar method, with one item for each quick-search report field.
        /// Fix params are not included in this bar.
        /// </summary>
        private void WriteQuickSearchBar(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.QuickSearchBarDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.QuickSearchBarDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.QuickSearchBarStart);
            WriteGeneratedNote(writter);
            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                if (field.QuickSearch)
                {
                    string varName = field.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    bool isPickList = field.MappingType == FieldMappingType.PickList || field.MappingType == FieldMappingType.PickListAndPopUpLink;
                    // Data types are checked in a fixed order. A date or datetime field that is
                    // not a pick list gets a date-range item, and a numeric one gets a
                    // number-range item. Each of these ends with continue, so neither also gets
                    // the text item below.
                    if (!isPickList &&
                        (field.DataType == DbCommonDataType.DATE || field.DataType == DbCommonDataType.DATETIME))
                    {
                        writter.WriteStringLine(ResourceKeys.QuickItemStart + wrkName + ResourceKeys.QuickItemMid + wrkName + ResourceKeys.QuickItemEnd);
                        writter.WriteStringLine(ResourceKeys.QuickTitleStart + varName + ResourceKeys.QuickTitleMid + wrkName + ResourceKeys.QuickRangeMid + wrkName + ResourceKeys.QuickDateRangeEnd);
                        writter.WriteStringLine(ResourceKeys.ItemEnd);
                        continue;
                    }
                    if (!isPickList &&
                        (field.DataType == DbCommonDataType.INT ||
                         field.DataType == DbCommonDataType.NUMERIC ||
                         field.DataType == DbCommonDataType.BIGINT ||
                         field.DataType == DbCommonDataType.DECIMAL))
                    {
                        writter.WriteStringLine(ResourceKeys.QuickItemStart + wrkName + ResourceKeys.QuickItemMid + wrkName + ResourceKeys.QuickItemEnd);
                        writter.WriteStringLine(ResourceKeys.QuickTitleStart + varName + ResourceKeys.QuickTitleMid + wrkName + ResourceKeys.QuickRangeMid + wrkName + ResourceKeys.QuickNumberRangeEnd);
                        writter.WriteStringLine(ResourceKeys.ItemEnd);
                        continue;
                    }
                    // Pick-list fields of any data type, and all remaining non-pick-list fields,
                    // get a text item. It carries the pick-list or acquire marker and NeedsDot as
                    // lower-case "true" or "false", since bool.ToString yields "True" or "False".
                    bool extraString = field.NeedsDot();
                    string quickPicklistStr = isPickList ? ResourceKeys.WFQuickPickList : ResourceKeys.WFQuickAquire;
                    writter.WriteStringLine(ResourceKeys.QuickItemStart + wrkName + ResourceKeys.QuickTextItemEnd);
                    writter.WriteStringLine(ResourceKeys.HtmlTitleStart + varName + ResourceKeys.VueTitleMid + quickPicklistStr + ResourceKeys.QuickValueMid + wrkName + ResourceKeys.QuoteClose() + extraString.ToString().ToLower() + ResourceKeys.JDbQuot);
                    writter.WriteStringLine(ResourceKeys.ItemEnd);
                }
            }
            // The report description goes after all items and before the bar is closed.
            WriteDescription(writter, GetReport());
            writter.WriteStringLine(ResourceKeys.QuickSearchBarEnd);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// Writes a documented storage method whose path is made of CategoryName, a separator and
        /// the page type name, then another separator and the page type name again.
        /// </summary>
        private void WriteStorageMethod(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.StorageMethodDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.StorageMethodDef);
            writter.WriteStringLine(ResourceKeys.CurlOpen);
            writter.WriteStringLine(ResourceKeys.StorageMethodStart);
            writter.WriteStringLine(ResourceKeys.StoragePathPrefix + CategoryName + ResourceKeys.PartSeparator + GetPageTypeName() + ResourceKeys.PartSeparator + GetPageTypeName() + ResourceKeys.StoragePathSuffix);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// After the base initialization, each active condition is copied into a property. Window
        /// reports read the lower-cased condition name, matching the names that WriteStyleHook
        /// uses; other reports use the name as it is.
        /// </summary>
        protected override void WriteInitialization(UiTransWriter writter)
        {
            base.WriteInitialization(writter);
            writter.WriteStringLine(ResourceKeys.InitializationStart);
            foreach (SysSetCondition cond in PageDefinition().activeConditions)
            {
                if (GetReport().GetReportType() == ReportTypeEnum.Window)
                {
                    writter.WriteStringLine(ResourceKeys.HtmlBind + cond.Name + ResourceKeys.WindowConditionMid + cond.Name.ToLower() + ResourceKeys.QuoteClose());
                }
                else
                {
                    writter.WriteStringLine(ResourceKeys.HtmlBind + cond.Name + ResourceKeys.ConditionPropMid + cond.Name + ResourceKeys.QuoteClose());
                }
            }
            writter.WriteStringLine(ResourceKeys.InitializationConditionsEnd);
            writter.WriteStringLine(ResourceKeys.InitializationQuery);
            string searchObjName = ResourceKeys.SearchObjName;
            // Records whether at least one quick-search fix param was assigned to the search
            // object rather than to the page parameter object. Only then is a search submitted at
            // initialization.
            bool hasFixConditions = WriteFixParamConditions(writter, searchObjName, ResourceKeys.PageParamObjName);
            // Pivot reports always write the pivot initialization, and add the pivot-specific
            // submit only when there are fix conditions. Other reports write the ordinary submit
            // under the same test.
            if (IsPivotReport)
            {
                writter.WriteStringLine(ResourceKeys.PivotInitialization);
                if (hasFixConditions)
                {
                    writter.WriteStringLine(ResourceKeys.PivotSearchSubmit);
                }
            }
            else if (hasFixConditions)
            {
                writter.WriteStringLine(ResourceKeys.SearchSubmit);
            }
            writter.WriteStringLine(ResourceKeys.InitializationEnd);
            writter.WriteStringLine(ResourceKeys.InitializationTail);
        }

        /// <summary>
        /// Writes the end hook in this order: page type, component imports, file name, component
        /// list, one view-specific directive block, the SchemaName script, the mounted block, and
        /// the data-load block.
        /// </summary>
        internal override void WriteEndHook(UiTransWriter writter)
        {
            base.WriteEndHook(writter);
            writter.WriteStringLine(ResourceKeys.PageTypePrefix + GetPageTypeName() + ResourceKeys.PageTypeSuffix);
            writter.WriteStringLine(ResourceKeys.EndHookStart);
            writter.WriteStringLine(ResourceKeys.ComponentImportLine1);
            writter.WriteStringLine(ResourceKeys.ComponentImportLine2);
            writter.WriteStringLine(ResourceKeys.ComponentImportLine3);
            writter.WriteStringLine(ResourceKeys.FileNamePrefix + ComposeFileName() + ResourceKeys.EndHookFileNameSuffix);
            writter.WriteStringLine(ResourceKeys.ComponentsStart);
            writter.WriteStringLine(ResourceKeys.ComponentsList);
            // Only the first matching view type adds a block: tree view first, then calendar, then
            // Gantt. Other views add none.
            if (IsReportTreeView())
            {
                WriteColumnFilterBlock(writter);
            }
            else if (IsCalendarView())
            {
                WriteCalendarDirectiveBlock(writter);
            }
            else if (IsGanttView())
            {
                WriteDirectiveBlock(writter);
            }
            WriteMethodScript(writter, GetReport().SchemaName);
            writter.WriteStringLine(ResourceKeys.MountedStart);
            // This list is local to each call, separate from _pickListClassNameArr. Fix params
            // fill it first, so a pick list already loaded for a fix param is not loaded again for
            // a field. The full list is then passed to WriteRecordIdHidden.
            List<string> pickListNames = new List<string>();
            AddFixParamPickLists(pickListNames, writter);
            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                if (field.QuickSearch)
                {
                    if (field.MappingType == FieldMappingType.PickList || field.MappingType == FieldMappingType.PickListAndPopUpLink)
                    {
                        string pickListClassName = ProjectContext().GetContextInfo().GetTitle(field.GroupName);
                        // A load line is written only when the pick-list node is hidden and its
                        // title has not been used yet. The title is looked up before the hidden
                        // check, so it is fetched for every pick-list field.
                        if (ProjectContext().GetContextInfo().IsNodeHidden(field.GroupName) && !pickListNames.Contains(pickListClassName))
                        {
                            pickListNames.Add(pickListClassName);
                            writter.WriteStringLine(ResourceKeys.PickListExtraInit + pickListClassName + ResourceKeys.PickListLoadMid + pickListClassName + ResourceKeys.CurlClose);
                        }
                    }
                }
            }
            WriteRecordIdHidden(writter, pickListNames);
            WriteDataAttributes(writter);
            writter.WriteStringLine(ResourceKeys.MountedEnd);
            writter.WriteStringLine(ResourceKeys.DataLoadStart);
            // The data-load block gets the row-list URL line for pivot reports or the column-main
            // URL line for custom-list reports. Other reports get neither.
            if (IsPivotReport)
            {
                writter.WriteStringLine(ResourceKeys.RowListInitInUrl);
            }
            else if (IsCustomListReport)
            {
                writter.WriteStringLine(ResourceKeys.ColMainInitInUrl);
            }
            writter.WriteStringLine(ResourceKeys.DataLoadEnd);
            writter.WriteStringLine(ResourceKeys.BlockEnd());
        }

        /// <summary>
        /// Writes the row-filter method. For each row it assigns one formatted value for every
        /// report field, quick-search or not, and then writes the report note before closing the
        /// nested blocks.
        /// </summary>
        internal virtual void WriteFilterBlock(UiTransWriter writter)
        {
            writter.WriteStringLine(ResourceKeys.DocCommentStart());
            writter.WriteStringLine(ResourceKeys.FilterMethodDesc);
            writter.WriteStringLine(ResourceKeys.DocCommentEnd());
            writter.WriteStringLine(ResourceKeys.FilterMethodDef);
            writter.WriteStringLine(ResourceKeys.FilterRowsHead);
            writter.WriteStringLine(ResourceKeys.FilterRowsLoop);
            writter.WriteStringLine(ResourceKeys.FilterRowItemHead);
            writter.WriteStringLine(ResourceKeys.FilterRowItemVar);
            writter.WriteStringLine(ResourceKeys.FilterRowReportCheck);
            writter.WriteStringLine(ResourceKeys.FilterRowFieldsHead);
            writter.WriteStringLine(ResourceKeys.FilterRowFieldsStart);
            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                string valueExpr = ResourceKeys.RowFieldPrefix + field.CamelCaseName;
                string textExpr = ResourceKeys.RowFieldPrefix + field.CamelCaseName + SheetCodeGenerator.LeadingText;
                // The date test comes first, so a date field is formatted as a date whatever its
                // mapping. Image and file fields become a file URL that also passes the field's
                // store. Pick-list fields format the text companion (LeadingText) instead of the
                // raw value, and everything else is formatted as text.
                if (field.DataType == DbCommonDataType.DATE || field.DataType == DbCommonDataType.DATETIME)
                {
                    valueExpr = ResourceKeys.FormatDateStart + valueExpr + ResourceKeys.ParenClose;
                }
                else if (field.MappingType == FieldMappingType.Image || field.MappingType == FieldMappingType.File)
                {
                    valueExpr = ResourceKeys.FileUrlStart + valueExpr + ResourceKeys.ArgSeparator + field.store + ResourceKeys.FileUrlEnd;
                }
                else if (field.MappingType == FieldMappingType.PickList || field.MappingType == FieldMappingType.PickListAndPopUpLink)
                {
                    valueExpr = ResourceKeys.FormatTextStart + textExpr + ResourceKeys.ParenClose;
                }
                else
                {
                    valueExpr = ResourceKeys.FormatTextStart + valueExpr + ResourceKeys.ParenClose;
                }
                writter.WriteStringLine(ResourceKeys.RowAssignPrefix + field.Name + ResourceKeys.AssignOp + valueExpr + ResourceKeys.Semicolon());
            }
            WriteNote(writter, GetReport());
            writter.WriteStringLine(ResourceKeys.FilterRowFieldsEnd);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.FilterMethodEnd);
            writter.WriteStringLine(ResourceKeys.CurlBend);
            writter.WriteStringLine(ResourceKeys.CurlClose);
        }

        /// <summary>
        /// The base name comes from the report's generated class name and is set before the base
        /// initialization. It is therefore already in place when the document is written straight
        /// afterwards by WriteOutput.
        /// </summary>
        internal override void InitializeWriter()
        {
            SetFileBaseName(PageDefinition().ReportMain().GenCurClassName);
            base.InitializeWriter();
            WriteOutput();
        }

        /// <summary>
        /// Writes the whole document into the writer returned by Writer().
        /// </summary>
        private void WriteOutput()
        {
            WriteDocument(Writer());
        }

        /// <summary>
        /// In component mode, for web-based targets and for the WinVue and MobiVue targets, the
        /// script start is reduced to a single separator line and the base script start is skipped.
        /// Every other case uses the base.
        /// </summary>
        internal override void WriteScriptStart(UiTransWriter writter)
        {
            if (IsComponentMode())
            {
                if (LanguageSet().IsWebBased || LanguageSet().TargetType == TransType.WinVue || LanguageSet().TargetType == TransType.MobiVue)
                {
                    writter.WriteStringLine(ResourceKeys.ScriptSeparator);
                    return;
                }
            }
            base.WriteScriptStart(writter);
        }

        /// <summary>
        /// Component mode holds for any report type whose underlying enum value is greater than
        /// zero. It decides the script start and the output folder.
        /// </summary>
        internal override bool IsComponentMode() => GetReport().GetReportType() > 0;

        /// <summary>
        /// Component-mode pages go to the WinConVueName subfolder under the language's code name,
        /// joined with Path.Combine. All others use the base folder.
        /// </summary>
        internal override string GetOutputFolder()
        {
            if (IsComponentMode())
            {
                return Path.Combine(LanguageSet().CodeName, ResourceKeys.WinConVueName);
            }

            return base.GetOutputFolder();
        }

        /// <summary>
        /// When root items are to be written, the generated text is kept as a translation keyed by
        /// the report name, a separator and the serial number, and no file is saved. Otherwise the
        /// base SaveFile runs.
        /// </summary>
        internal override void SaveFile()
        {
            if (ShouldWriteRootItems())
            {
                AddTranslation(string.Concat(GetReport().Name, ResourceKeys.SerialSeparator, GetReport().SerialNo), GetWriterText());
                return;
            }
            base.SaveFile();
        }

        /// <summary>
        /// After the base extras, wrapped fields are written, first for quick-search fix params and
        /// then for quick-search report fields, using the same naming as the variables and
        /// definitions. Fix params pass their own NotNull flag; report fields always pass false.
        /// </summary>
        protected override void WriteTitleExtras(UiTransWriter writter)
        {
            base.WriteTitleExtras(writter);
            foreach (SysFixParam param in RootNode().FixParams())
            {
                if (param.QuickSearch)
                {
                    string varName = param.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    int size = 0;
                    int precision = 0;
                    int scale = 0;
                    DbCommonDataType dataType = param.DataType;
                    ColumnFieldModel.GetDefaultSize(dataType, ref size, ref precision, ref scale);
                    string alias = param.Alias;
                    // Pick-list fix params get one field. Range fix params get a start field and
                    // an end field, and only the end field has AliasEndSuffix on its alias. All
                    // others get one field.
                    if (param.FixType == FixParamType.PickListNum || param.FixType == FixParamType.PickListStr)
                    {
                        WriteWrappedField(writter, wrkName, alias, param.NotNull, dataType, size, precision, scale);
                    }
                    else if (param.IsRange())
                    {
                        WriteWrappedField(writter, wrkName + ResourceKeys.RangeStartSuffix, alias, param.NotNull, dataType, size, precision, scale);
                        WriteWrappedField(writter, wrkName + ResourceKeys.RangeEndSuffix, alias + ResourceKeys.AliasEndSuffix, param.NotNull, dataType, size, precision, scale);
                    }
                    else
                    {
                        WriteWrappedField(writter, wrkName, alias, param.NotNull, dataType, size, precision, scale);
                    }
                }
            }
            foreach (SysReportField field in RootNode().ReportMain().ReportFields)
            {
                if (field.QuickSearch)
                {
                    string varName = field.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    int size = 0;
                    int precision = 0;
                    int scale = 0;
                    DbCommonDataType dataType = field.DataType;
                    ColumnFieldModel.GetDefaultSize(dataType, ref size, ref precision, ref scale);
                    string alias = field.Alias;
                    // Report fields follow the same split as in WriteExtraVariables: pick lists
                    // get one field, numeric and date types get a start/end pair, and everything
                    // else gets one field.
                    if (field.MappingType == FieldMappingType.PickList || field.MappingType == FieldMappingType.PickListAndPopUpLink)
                    {
                        WriteWrappedField(writter, wrkName, alias, false, dataType, size, precision, scale);
                    }
                    else if (field.DataType == DbCommonDataType.INT ||
                             field.DataType == DbCommonDataType.NUMERIC ||
                             field.DataType == DbCommonDataType.BIGINT ||
                             field.DataType == DbCommonDataType.DECIMAL ||
                             field.DataType == DbCommonDataType.DATE ||
                             field.DataType == DbCommonDataType.DATETIME)
                    {
                        WriteWrappedField(writter, wrkName + ResourceKeys.RangeStartSuffix, alias, false, dataType, size, precision, scale);
                        WriteWrappedField(writter, wrkName + ResourceKeys.RangeEndSuffix, alias + ResourceKeys.AliasEndSuffix, false, dataType, size, precision, scale);
                    }
                    else
                    {
                        WriteWrappedField(writter, wrkName, alias, false, dataType, size, precision, scale);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the variable lines for quick-search fix params and marks hidden pick-list classes
        /// in _pickListClassNameArr. A pick-list param gets a value variable from DefaultValue and
        /// a LeadingText variable from ValueText. A range param gets a start variable from
        /// DefaultValue and an end variable from ValueText. Any other param gets a single variable
        /// from DefaultValue.
        /// </summary>
        private void WriteFixParamVariables(UiTransWriter writter)
        {
            foreach (SysFixParam param in RootNode().FixParams())
            {
                if (param.QuickSearch)
                {
                    string varName = param.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    if (param.FixType == FixParamType.PickListNum || param.FixType == FixParamType.PickListStr)
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.ValueSeparator + GetFixParamInitialValue(param, false) + ResourceKeys.CurlClose);
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + SheetCodeGenerator.LeadingText + ResourceKeys.ValueSeparator + GetFixParamInitialValue(param, true) + ResourceKeys.CurlClose);
                        // A fix param names its pick-list class through Tag, whereas a report
                        // field uses GroupName. The same hidden and already-written checks apply
                        // to both.
                        string picklistClass = param.Tag;
                        if (ProjectContext().GetContextInfo().IsNodeHidden(picklistClass))
                        {
                            string pickListClassName = ProjectContext().GetContextInfo().GetTitle(picklistClass);
                            if (!_pickListClassNameArr.Contains(pickListClassName))
                            {
                                writter.WriteStringLine(ResourceKeys.PickListExtraInit + pickListClassName + ResourceKeys.PickListExtraInit1);
                                _pickListClassNameArr.Add(pickListClassName);
                            }
                        }
                    }
                    else if (param.IsRange())
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.RangeStartSeparator + GetFixParamInitialValue(param, false) + ResourceKeys.CurlClose);
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.RangeEndSeparator + GetFixParamInitialValue(param, true) + ResourceKeys.CurlClose);
                    }
                    else
                    {
                        writter.WriteStringLine(ResourceKeys.HtmlBind + wrkName + ResourceKeys.ValueSeparator + GetFixParamInitialValue(param, false) + ResourceKeys.CurlClose);
                    }
                }
            }
        }

        /// <summary>
        /// Date params always start from TextDefault, whatever values they hold. Otherwise the
        /// value is DefaultValue, or ValueText when useText is true. An empty value on a param that
        /// does not need the SQL dot falls back to NumberDefault; in every other case the value is
        /// wrapped with GetSqlDot on both sides, even when it is empty.
        /// </summary>
        private string GetFixParamInitialValue(SysFixParam param, bool useText)
        {
            if (param.IsDate())
            {
                return ResourceKeys.TextDefault;
            }
            string value = param.DefaultValue;
            if (useText)
            {
                value = param.ValueText;
            }
            if (!param.NeedsDot() && string.IsNullOrEmpty(value))
            {
                return ResourceKeys.NumberDefault;
            }
            return param.GetSqlDot() + value + param.GetSqlDot();
        }

        /// <summary>
        /// Writes default values for quick-search fix params, and only when any fix params exist.
        /// Pick-list defaults are written one line per param as they are found. Date defaults are
        /// collected and then written together as one object assignment after the loop, so they
        /// come after all pick-list lines.
        /// </summary>
        private void WriteFixParamDefaults(UiTransWriter writter)
        {
            if (RootNode().FixParams().Count > 0)
            {
                List<string> dateValues = new List<string>();
                string nameFieldMapping = GetListModel().Name;
                foreach (SysFixParam param in RootNode().FixParams())
                {
                    if (param.QuickSearch)
                    {
                        string varName = param.Name;
                        string wrkName = NameHelpers.ComposeBinding(nameFieldMapping, varName);
                        // Only date and datetime ranges produce defaults here, one start and one
                        // end expression taken from DateValue and DateValueEnd. A range of any
                        // other type produces no default line. Only the DateTime variants include
                        // the time.
                        if (param.IsRange())
                        {
                            if (param.FixType == FixParamType.DateTimeRange || param.FixType == FixParamType.DateRange)
                            {
                                dateValues.Add(ResourceKeys.HtmlBind + wrkName + ResourceKeys.RangeStartSeparator + GetDateExpression(param.DateValue, param.FixType == FixParamType.DateTimeRange));
                                dateValues.Add(ResourceKeys.HtmlBind + wrkName + ResourceKeys.RangeEndSeparator + GetDateExpression(param.DateValueEnd, param.FixType == FixParamType.DateTimeRange));
                            }
                        }
                        else if (param.FixType == FixParamType.DateVal || param.FixType == FixParamType.DateTimeVal)
                        {
                            dateValues.Add(ResourceKeys.HtmlBind + wrkName + ResourceKeys.ValueSeparator + GetDateExpression(param.DateValue, param.FixType == FixParamType.DateTimeVal));
                        }
                        else if (param.FixType == FixParamType.PickListNum || param.FixType == FixParamType.PickListStr)
                        {
                            string pickListClassName = ProjectContext().GetContextInfo().GetTitle(param.Tag);
                            writter.WriteStringLine(ResourceKeys.PickListDefaultStart + pickListClassName + ResourceKeys.PartSeparator + param.DefaultValue + ResourceKeys.PickListDefaultMid + wrkName + ResourceKeys.PickListDefaultText + wrkName + ResourceKeys.PickListDefaultEnd);
                        }
                    }
                }
                // With no date params, no object assignment is written at all.
                if (dateValues.Count > 0)
                {
                    writter.WriteStringLine(ResourceKeys.AssignObjectStart + string.Join(ResourceKeys.ItemSeparator(), dateValues) + ResourceKeys.AssignObjectEnd);
                }
            }
        }

        /// <summary>
        /// Wraps the selected date function in either the datetime or the date formatter, according
        /// to withTime.
        /// </summary>
        private string GetDateExpression(CommonDateTimeValue dateValue, bool withTime)
        {
            if (withTime)
            {
                return ResourceKeys.DateTimeFormatStart + GetDateFunction(dateValue) + ResourceKeys.ParenClose;
            }
            return ResourceKeys.DateFormatStart + GetDateFunction(dateValue) + ResourceKeys.ParenClose;
        }

        /// <summary>
        /// Maps each supported relative date to its client function name. Any value not listed,
        /// including ones added to the enum later, falls back to NowFunc.
        /// </summary>
        private string GetDateFunction(CommonDateTimeValue dateValue)
        {
            switch (dateValue)
            {
                case CommonDateTimeValue.TodayBegin:
                    return ResourceKeys.TodayBeginFunc;
                case CommonDateTimeValue.TodayEnd:
                    return ResourceKeys.TodayEndFunc;
                case CommonDateTimeValue.YestodayCur:
                    return ResourceKeys.YestodayCurFunc;
                case CommonDateTimeValue.YestodayBegin:
                    return ResourceKeys.YestodayBeginFunc;
                case CommonDateTimeValue.YestodayEnd:
                    return ResourceKeys.YestodayEndFunc;
                case CommonDateTimeValue.TomorrowBegin:
                    return ResourceKeys.TomorrowBeginFunc;
                case CommonDateTimeValue.TomorrowEnd:
                    return ResourceKeys.TomorrowEndFunc;
                case CommonDateTimeValue.MonthBegin:
                    return ResourceKeys.MonthBeginFunc;
                case CommonDateTimeValue.MonthEnd:
                    return ResourceKeys.MonthEndFunc;
                case CommonDateTimeValue.PreMonthCur:
                    return ResourceKeys.PreMonthCurFunc;
                case CommonDateTimeValue.PreMonthToday:
                    return ResourceKeys.PreMonthTodayFunc;
                case CommonDateTimeValue.PreMonthBegin:
                    return ResourceKeys.PreMonthBeginFunc;
                case CommonDateTimeValue.PreMonthEnd:
                    return ResourceKeys.PreMonthEndFunc;
                case CommonDateTimeValue.YearBegin:
                    return ResourceKeys.YearBeginFunc;
                case CommonDateTimeValue.YearEnd:
                    return ResourceKeys.YearEndFunc;
                case CommonDateTimeValue.LastYearCur:
                    return ResourceKeys.LastYearCurFunc;
                case CommonDateTimeValue.LastYearToday:
                    return ResourceKeys.LastYearTodayFunc;
                case CommonDateTimeValue.LastYearBegin:
                    return ResourceKeys.LastYearBeginFunc;
                case CommonDateTimeValue.LastYearEnd:
                    return ResourceKeys.LastYearEndFunc;
                default:
                    return ResourceKeys.NowFunc;
            }
        }

        /// <summary>
        /// Writes the tail-section definitions for quick-search fix params. Pick lists get a field
        /// definition, ranges get start and end input definitions, and others get one input. All of
        /// them pass the param's NotNull flag.
        /// </summary>
        private void WriteFixParamFieldDefinitions(UiTransWriter writter)
        {
            foreach (SysFixParam param in RootNode().FixParams())
            {
                if (param.QuickSearch)
                {
                    string varName = param.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    if (param.FixType == FixParamType.PickListNum || param.FixType == FixParamType.PickListStr)
                    {
                        WriteColumnFieldDefinition(writter, param, param.NotNull, wrkName, false, false);
                    }
                    else if (param.IsRange())
                    {
                        WriteColumnInputDefinition(writter, param, param.NotNull, wrkName + ResourceKeys.RangeStartSuffix, true, false);
                        WriteColumnInputDefinition(writter, param, param.NotNull, wrkName + ResourceKeys.RangeEndSuffix, true, true);
                    }
                    else
                    {
                        WriteColumnInputDefinition(writter, param, param.NotNull, wrkName, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the check and assignment lines for each quick-search fix param: one pair for a
        /// single value, or a start pair followed by an end pair for a range. The search-object
        /// flag is passed by reference so that the object is created at most once across all
        /// params. For example, a page-param A followed by a normal range param B gives A's
        /// assignment, then B's creation line and start assignment, then B's end assignment, and
        /// returns true.
        /// </summary>
        private bool WriteFixParamConditions(UiTransWriter writter, string searchObjName, string pageObjName)
        {
            bool searchObjCreated = false;
            foreach (SysFixParam param in RootNode().FixParams())
            {
                if (param.QuickSearch)
                {
                    string varName = param.Name;
                    string wrkName = NameHelpers.ComposeBinding(GetListModel().Name, varName);
                    if (param.IsRange())
                    {
                        string startName = wrkName + ResourceKeys.RangeStartSuffix;
                        WriteFixParamCheck(writter, param, startName, ref searchObjCreated, searchObjName, pageObjName, false);
                        WriteFixParamAssign(writter, param, startName, ref searchObjCreated, searchObjName, pageObjName, false);
                        string endName = wrkName + ResourceKeys.RangeEndSuffix;
                        WriteFixParamCheck(writter, param, endName, ref searchObjCreated, searchObjName, pageObjName, true);
                        WriteFixParamAssign(writter, param, endName, ref searchObjCreated, searchObjName, pageObjName, true);
                    }
                    else
                    {
                        string valueName = wrkName;
                        WriteFixParamCheck(writter, param, valueName, ref searchObjCreated, searchObjName, pageObjName, false);
                        WriteFixParamAssign(writter, param, valueName, ref searchObjCreated, searchObjName, pageObjName, false);
                    }
                }
            }
            // Returns true only if at least one param was assigned to the search object.
            // Page-param assignments never set the flag.
            return searchObjCreated;
        }

        /// <summary>
        /// Writes one check line that names the value twice. The line is written the same way for
        /// start, end and single values.
        /// </summary>
        private void WriteFixParamCheck(UiTransWriter writter, SysFixParam param, string valueName, ref bool searchObjCreated, string searchObjName, string pageObjName, bool isRangeEnd)
        {
            writter.WriteStringLine(ResourceKeys.ThisCheckStart + valueName + ResourceKeys.ThisCheckMid + valueName + ResourceKeys.ThisCheckEnd);
        }

        /// <summary>
        /// Params of the PageParamSearch input type are assigned straight onto the page parameter
        /// object, and their frontParamName depends on isRangeEnd. Any other param first triggers
        /// the one-time creation line for the search object if it does not exist yet, and then
        /// assigns onto it.
        /// </summary>
        private void WriteFixParamAssign(UiTransWriter writter, SysFixParam param, string valueName, ref bool searchObjCreated, string searchObjName, string pageObjName, bool isRangeEnd)
        {
            string frontParamName = param.getFrontParamName(isRangeEnd);
            if (param.InputType == ParamInPutType.PageParamSearch)
            {
                writter.WriteStringLine(pageObjName + ResourceKeys.Dot + frontParamName + ResourceKeys.AssignOp + valueName + ResourceKeys.Semicolon());
                return;
            }
            if (!searchObjCreated)
            {
                writter.WriteStringLine(ResourceKeys.ThisCheckStart + searchObjName + ResourceKeys.ObjectInit);
            }
            searchObjCreated = true;
            writter.WriteStringLine(searchObjName + ResourceKeys.Dot + frontParamName + ResourceKeys.AssignOp + valueName + ResourceKeys.Semicolon());
        }

        /// <summary>
        /// Adds the load lines for quick-search pick-list fix params whose Tag node is hidden,
        /// skipping titles already in the caller's list, and records every title it writes.
        /// WriteEndHook relies on this so that report fields with the same pick list are not loaded
        /// again.
        /// </summary>
        private void AddFixParamPickLists(List<string> pickListNames, UiTransWriter writter)
        {
            foreach (SysFixParam param in RootNode().FixParams())
            {
                if (param.QuickSearch)
                {
                    if (param.FixType == FixParamType.PickListNum || param.FixType == FixParamType.PickListStr)
                    {
                        string pickListClassName = ProjectContext().GetContextInfo().GetTitle(param.Tag);
                        if (ProjectContext().GetContextInfo().IsNodeHidden(param.Tag) && !pickListNames.Contains(pickListClassName))
                        {
                            pickListNames.Add(pickListClassName);
                            writter.WriteStringLine(ResourceKeys.PickListExtraInit + pickListClassName + ResourceKeys.PickListLoadMid + pickListClassName + ResourceKeys.CurlClose);
                        }
                    }
                }
            }
        }
    }
}
