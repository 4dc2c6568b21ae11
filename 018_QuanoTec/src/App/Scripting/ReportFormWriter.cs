/*
 * Generates a report page's search panel and output handling on top of ListPageBase.
 * OnConfigureExtraArea first calls WriteFixParamSearchFields for fix params, then handles report
 * fields. In both, only entries with QuickSearch set get a row, and each row is a pick list, a
 * from/to pair of number or date inputs, or a single input, chosen by type. Report-field controls
 * are built through CreateFieldModel with a factory lambda, while fix-param controls are created
 * and bound inline. The other overrides read the report through GetReport. When the report type is
 * above zero they change how entries are written, which folder is used, whether the file is saved
 * and whether base writing runs; Window reports are wrapped in a PopupWindowWidget before
 * rendering.
 */
using System.IO;
using HtmlAgilityPack;
using Containers;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Scripting
{
    /// <summary>
    /// Keeps no fields of its own: every override looks up the report again through
    /// PageDefinition().ReportMain() on each call, so nothing here is cached between calls.
    /// </summary>
    internal class ReportFormWriter : Containers.ListPageBase
    {
        internal override void InitializeWriter()
        {
            // Runs before base.InitializeWriter, so anything in the base refresh that reads the file
            // base name sees the report's current class name.
            SetFileBaseName(PageDefinition().ReportMain().GenCurClassName);

            base.InitializeWriter();
            OnLayoutRefreshed();
        }

        private void OnLayoutRefreshed()
        {
        }

        /// <summary>
        /// The scroller mode comes straight from the report settings.
        /// </summary>
        protected override RootScrollerType RootScroller()
        {
            return GetReport().RootScrollerMode;
        }

        protected override void OnConfigureExtraArea(SearchPanel panel, Core.PageViewModel viewModel)
        {
            // Fix-param rows are added to the panel before any report-field row.
            WriteFixParamSearchFields(panel, viewModel);
            foreach (var patternEditable in viewModel.ReportMain().ReportFields)
            {
                // Report fields without QuickSearch get no control and no row at all.
                if (patternEditable.QuickSearch)
                {
                    var relatedFieldName = patternEditable.Name;
                    var tableName = viewModel.TableOrTargetName();
                    // The id is built from the table (or target) name and the field name. It is
                    // the prefix for every style class and binding expression below, so two fields
                    // with the same name on the same table end up with the same id.
                    var id = Core.NameHelpers.ComposeBinding(tableName, relatedFieldName);
                    var clsName = ResourceKeys.ahpr();
                    // A non-empty PropValue2Column replaces the default class; null or empty keeps ahpr.
                    if (!string.IsNullOrEmpty(patternEditable.PropValue2Column))
                    {
                        clsName = BoolConditionsInfo.GetLeadingPart(patternEditable.PropValue2Column, true);
                    }

                    var alias = patternEditable.Alias;
                    // A non-empty PropValue4Column replaces the column alias as the row label.
                    if (!string.IsNullOrEmpty(patternEditable.PropValue4Column))
                    {
                        alias = patternEditable.PropValue4Column;
                    }

                    // Type is checked before DataType, so a pick-list field whose DataType is INT
                    // still gets one pick list rather than a number range.
                    if (patternEditable.Type == FieldMappingType.PickList ||
                        patternEditable.Type == FieldMappingType.PickListAndPopUpLink)
                    {
                        // The lambda builds the actual control. The two booleans passed to
                        // CreateFieldModel are false, false for single controls, true, false for
                        // the from control of a range and true, true for its to control.
                        BaseModel selutlst = CreateFieldModel(id, tableName, relatedFieldName,
                            patternEditable, ResourceKeys.avxo(), false, false, () =>
                            {
                                var pickList = new PickListTag();
                                pickList.SetValueText(pickList.GetValueText() + ResourceKeys.bzlx());
                                var pickListRemal = patternEditable.GroupName;
                                // GroupName is the lookup key for both the bound flag and the
                                // binding id.
                                pickList.SetIsBound(ProjectContext().GetContextInfo().IsNodeHidden(pickListRemal));
                                pickList.SetBindingId(ProjectContext().GetContextInfo().GetTitle(pickListRemal));
                                // The value binding is left off when PropSearchOverrideType is RemoveAndAddProp or
                                // ReserveAndAddProp.
                                if (patternEditable.PropSearchOverrideType != PropOverrideType.RemoveAndAddProp &&
                                    patternEditable.PropSearchOverrideType != PropOverrideType.ReserveAndAddProp)
                                {
                                    // Inside the lambda only this bowl binding is added; the
                                    // fix-param pick list below also adds an avxo binding and an
                                    // aizf two-way binding inline.
                                    pickList.AddTwoWayBindingRaw(ResourceKeys.bowl(),
                                        ResourceKeys.aqcf() + id + DataAccess2.SheetCodeGenerator.LeadingText + ResourceKeys.aqcg());
                                }

                                return pickList;
                            });

                        // Report-field rows always pass false as the last argument, whereas
                        // fix-param rows pass fixParam.NotNull.
                        panel.AddSingleRow(alias, selutlst, clsName, false);
                    }
                    else if (patternEditable.DataType == DbCommonDataType.INT ||
                             patternEditable.DataType == DbCommonDataType.NUMERIC)
                    {
                        // Number pairs use the avxn key and date pairs use avxo. The from
                        // control's style class is id plus bvjy, and the to control's is id plus
                        // bvjz.
                        BaseModel xvFrom = CreateFieldModel(id, tableName, relatedFieldName,
                            patternEditable, ResourceKeys.avxn(), true, false,
                            () =>
                            {
                                var numberFrom = new NumberInputTag();
                                numberFrom.SetValueText(numberFrom.GetValueText() + ResourceKeys.bzme());
                                numberFrom.SetStyleClass(id + ResourceKeys.bvjy());
                                return numberFrom;
                            });

                        BaseModel xvTo =
                            CreateFieldModel(id, tableName, relatedFieldName, patternEditable,
                                ResourceKeys.avxn(), true, true,
                                () =>
                                {
                                    var numberTo = new NumberInputTag();
                                    numberTo.SetValueText(numberTo.GetValueText() + ResourceKeys.bzme());
                                    numberTo.SetStyleClass(id + ResourceKeys.bvjz());
                                    return numberTo;
                                });

                        panel.AddPair(alias, xvFrom, xvTo, clsName, false);
                    }
                    else if (patternEditable.DataType == DbCommonDataType.DATE ||
                             patternEditable.DataType == DbCommonDataType.DATETIME)
                    {
                        //date 和datetime
                        BaseModel xv1 = CreateFieldModel(id, tableName, relatedFieldName,
                            patternEditable, ResourceKeys.avxo(), true, false,
                            () =>
                            {
                                // A DateTag is created first and replaced by a DateTimeTag when
                                // DataType is DATETIME. The style class is set after that swap, so
                                // it lands on whichever control is returned.
                                Models.ComponentModel2 xvFrom = new DateTag();
                                xvFrom.SetValueText(xvFrom.GetValueText() + ResourceKeys.bzly());
                                if (patternEditable.DataType == DbCommonDataType.DATETIME)
                                {
                                    xvFrom = new DateTimeTag();
                                    xvFrom.SetValueText(xvFrom.GetValueText() + ResourceKeys.bzlz());
                                }

                                xvFrom.SetStyleClass(id + ResourceKeys.bvjy());
                                return xvFrom;
                            });

                        BaseModel xv2 = CreateFieldModel(id, tableName, relatedFieldName,
                            patternEditable, ResourceKeys.avxo(), true, true,
                            () =>
                            {
                                Models.ComponentModel2 xvTo = new DateTag();
                                xvTo.SetValueText(xvTo.GetValueText() + ResourceKeys.bzly());
                                if (patternEditable.DataType == DbCommonDataType.DATETIME)
                                {
                                    xvTo = new DateTimeTag();
                                    xvTo.SetValueText(xvTo.GetValueText() + ResourceKeys.bzlz());
                                }

                                xvTo.SetStyleClass(id + ResourceKeys.bvjz());
                                return xvTo;
                            });
                        panel.AddPair(alias, xv1, xv2, clsName, false);
                    }
                    else
                    {
                        // Any data type that is not INT, NUMERIC, DATE or DATETIME, on a field
                        // that is not a pick list, falls through to a single text input.
                        BaseModel xv = CreateFieldModel(id, tableName, relatedFieldName,
                            patternEditable, ResourceKeys.avxn(), false, false,
                            () =>
                            {
                                var text = new TextInputTag();
                                text.SetValueText(text.GetValueText() + ResourceKeys.bzmf());
                                return text;
                            });
                        panel.AddRow(alias, xv, clsName, false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one panel row for each fix param with QuickSearch set, choosing the control by
        /// FixType. Each control gets an AddBinding of an attribute key to id plus a suffix, a
        /// two-way aizf binding wrapped in aqcf and aqcg, and a title from ApplyColumnTitle. The
        /// row's last argument is fixParam.NotNull.
        /// </summary>
        private void WriteFixParamSearchFields(SearchPanel panel, Core.PageViewModel viewModel)
        {
            foreach (var fixParam in viewModel.FixParams())
            {
                if (fixParam.QuickSearch)
                {
                    var relatedFieldName = fixParam.Name;
                    var tableName = viewModel.TableOrTargetName();
                    var id = Core.NameHelpers.ComposeBinding(tableName, relatedFieldName);
                    var clsName = ResourceKeys.ahpr();
                    // Only PickListNum and PickListStr produce a pick list here; the report-field
                    // loop decides on a pick list from Type instead.
                    if (fixParam.FixType == FixParamType.PickListNum || fixParam.FixType == FixParamType.PickListStr)
                    {
                        var selutlst = new PickListTag();
                        selutlst.SetValueText(selutlst.GetValueText() + ResourceKeys.bzlx());
                        // Tag is the pick-list lookup key here, where report fields use GroupName.
                        var pickListRemal = fixParam.Tag;
                        selutlst.SetIsBound(ProjectContext().GetContextInfo().IsNodeHidden(pickListRemal));
                        selutlst.SetBindingId(ProjectContext().GetContextInfo().GetTitle(pickListRemal));
                        // The pick list receives three bindings: avxo to id plus awzr, aizf to the
                        // wrapped id, and bowl to the wrapped id plus LeadingText.
                        selutlst.AddBinding(ResourceKeys.avxo(), id + ResourceKeys.awzr(), AttributeValueQuote.DoubleQuote);
                        selutlst.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.aqcg());
                        selutlst.AddTwoWayBindingRaw(ResourceKeys.bowl(), ResourceKeys.aqcf() + id + DataAccess2.SheetCodeGenerator.LeadingText + ResourceKeys.aqcg());
                        ApplyColumnTitle(selutlst, tableName, relatedFieldName, fixParam);
                        panel.AddSingleRow(fixParam.Alias, selutlst, clsName, fixParam.NotNull);
                    }
                    else if (fixParam.FixType == FixParamType.DateRange || fixParam.FixType == FixParamType.DateTimeRange)
                    {
                        //date 和datetime
                        Models.ComponentModel2 xv1 = new DateTag();
                        xv1.SetValueText(xv1.GetValueText() + ResourceKeys.bzly());
                        // The switch to DateTimeTag follows DataType, not FixType, so a
                        // DateTimeRange fix param whose DataType is DATE keeps a DateTag.
                        if (fixParam.DataType == DbCommonDataType.DATETIME)
                        {
                            xv1 = new DateTimeTag();
                            xv1.SetValueText(xv1.GetValueText() + ResourceKeys.bzlz());
                        }

                        xv1.SetStyleClass(id + ResourceKeys.bvjy());
                        // The from control binds to id plus bzma and id plus bzmb, and the to
                        // control uses bzmc and bzmd. The two ends of the range are therefore
                        // bound to separate names.
                        xv1.AddBinding(ResourceKeys.avxo(), id + ResourceKeys.bzma(), AttributeValueQuote.DoubleQuote);
                        xv1.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.bzmb());
                        // The title field name gets the same bvjy suffix as the style class; the
                        // to control uses bvjz for both.
                        ApplyColumnTitle(xv1, tableName, relatedFieldName + ResourceKeys.bvjy(), fixParam);

                        //date 和datetime
                        Models.ComponentModel2 xv2 = new DateTag();
                        xv2.SetValueText(xv2.GetValueText() + ResourceKeys.bzly());
                        if (fixParam.DataType == DbCommonDataType.DATETIME)
                        {
                            xv2 = new DateTimeTag();
                            xv2.SetValueText(xv2.GetValueText() + ResourceKeys.bzlz());
                        }

                        xv2.SetStyleClass(id + ResourceKeys.bvjz());
                        xv2.AddBinding(ResourceKeys.avxo(), id + ResourceKeys.bzmc(), AttributeValueQuote.DoubleQuote);
                        xv2.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.bzmd());
                        ApplyColumnTitle(xv2, tableName, relatedFieldName + ResourceKeys.bvjz(), fixParam);
                        panel.AddPair(fixParam.Alias, xv1, xv2, clsName, fixParam.NotNull);
                    }
                    else if (fixParam.FixType == FixParamType.IntRange || fixParam.FixType == FixParamType.DoubleRange)
                    {
                        //number 从和number到
                        Models.ComponentModel2 xv1 = new NumberInputTag();
                        xv1.SetValueText(xv1.GetValueText() + ResourceKeys.bzme());
                        xv1.SetStyleClass(id + ResourceKeys.bvjy());
                        // Number ranges use the avxn key where date ranges and date values use
                        // avxo.
                        xv1.AddBinding(ResourceKeys.avxn(), id + ResourceKeys.bzma(), AttributeValueQuote.DoubleQuote);
                        xv1.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.bzmb());
                        ApplyColumnTitle(xv1, tableName, relatedFieldName + ResourceKeys.bvjy(), fixParam);

                        Models.ComponentModel2 xv2 = new NumberInputTag();
                        xv2.SetValueText(xv2.GetValueText() + ResourceKeys.bzme());
                        xv2.SetStyleClass(id + ResourceKeys.bvjz());
                        xv2.AddBinding(ResourceKeys.avxn(), id + ResourceKeys.bzmc(), AttributeValueQuote.DoubleQuote);
                        xv2.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.bzmd());
                        ApplyColumnTitle(xv2, tableName, relatedFieldName + ResourceKeys.bvjz(), fixParam);
                        panel.AddPair(fixParam.Alias, xv1, xv2, clsName, fixParam.NotNull);
                    }
                    else if (fixParam.FixType == FixParamType.IntVal || fixParam.FixType == FixParamType.DoubleVal)
                    {
                        Models.ComponentModel2 xv = new NumberInputTag();
                        xv.SetValueText(xv.GetValueText() + ResourceKeys.bzme());
                        xv.AddBinding(ResourceKeys.avxn(), id + ResourceKeys.awzr(), AttributeValueQuote.DoubleQuote);
                        xv.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.aqcg());
                        // Single-value controls also pass the field name plus bvjy to
                        // ApplyColumnTitle, while the pick list passes the plain field name.
                        ApplyColumnTitle(xv, tableName, relatedFieldName + ResourceKeys.bvjy(), fixParam);
                        panel.AddRow(fixParam.Alias, xv, clsName, fixParam.NotNull);
                    }
                    else if (fixParam.FixType == FixParamType.DateVal || fixParam.FixType == FixParamType.DateTimeVal)
                    {
                        //date 和datetime
                        Models.ComponentModel2 xv = new DateTag();
                        xv.SetValueText(xv.GetValueText() + ResourceKeys.bzly());
                        if (fixParam.DataType == DbCommonDataType.DATETIME)
                        {
                            xv = new DateTimeTag();
                            xv.SetValueText(xv.GetValueText() + ResourceKeys.bzlz());
                        }

                        xv.AddBinding(ResourceKeys.avxo(), id + ResourceKeys.awzr(), AttributeValueQuote.DoubleQuote);
                        xv.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.aqcg());
                        ApplyColumnTitle(xv, tableName, relatedFieldName + ResourceKeys.bvjy(), fixParam);
                        panel.AddRow(fixParam.Alias, xv, clsName, fixParam.NotNull);
                    }
                    else
                    {
                        // Any FixType not matched above, including an unset one, becomes a text
                        // input bound like a single value.
                        Models.ComponentModel2 xv = new TextInputTag();
                        xv.SetValueText(xv.GetValueText() + ResourceKeys.bzmf());
                        xv.AddBinding(ResourceKeys.avxn(), id + ResourceKeys.awzr(), AttributeValueQuote.DoubleQuote);
                        xv.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + id + ResourceKeys.aqcg());
                        ApplyColumnTitle(xv, tableName, relatedFieldName + ResourceKeys.bvjy(), fixParam);
                        panel.AddRow(fixParam.Alias, xv, clsName, fixParam.NotNull);
                    }
                }
            }
        }

        internal SysReportMain GetReport()
        {
            return PageDefinition().ReportMain();
        }

        internal override void AddFileEntry(ActionRoutes.TemplateCodeWriter writer, string name, string target, string text)
        {
            // With the subset enabled, the entry goes to WriteStatement with the arguments in the
            // order name, text, target. The base method is given name, target, text.
            if (IsSubsetEnabled())
            {
                writer.WriteStatement(name, text, target);
            }
            else
            {
                base.AddFileEntry(writer, name, target, text);
            }
        }

        internal override string CurrentItemKey()
        {
            return GetReport().Name;
        }

        internal override bool IsSubsetEnabled()
        {
            // The report type is compared as an integer: any value above zero enables the subset,
            // and zero or less does not.
            return (int)GetReport().GetReportType() > 0;
        }

        internal bool IsVueServerCode()
        {
            return GetReport().ViewCodeType == ViewCodeTypeEnum.VueServer;
        }

        internal override string GetOutputFolder()
        {
            // The subset folder is used only when the subset is enabled, IsWebBased is false, and the
            // target is neither WinVue nor MobiVue. Every other case takes the base path.
            if (IsSubsetEnabled() && !LanguageSet().IsWebBased && LanguageSet().TargetType != TransType.WinVue && LanguageSet().TargetType != TransType.MobiVue)
            {
                return Path.Combine(LanguageSet().CodeName, ResourceKeys.auoz());
            }

            return base.GetOutputFolder();
        }

        /// <summary>
        /// Never saves for WinVue or MobiVue. Otherwise it saves unless the subset is enabled and
        /// IsWebBased is true.
        /// </summary>
        internal override void SaveFile()
        {
            if (!IsSubsetEnabled() || !LanguageSet().IsWebBased)
            {
                if (LanguageSet().TargetType != TransType.WinVue &&
                    LanguageSet().TargetType != TransType.MobiVue)
                {
                    base.SaveFile();
                }
            }
        }

        internal override void OnWriting(UiTransWriter writer)
        {
            // With the subset enabled this override writes nothing and the base writing step is
            // skipped entirely.
            if (!IsSubsetEnabled())
            {
                base.OnWriting(writer);
            }
        }

        internal override void RenderModel(BaseModel model)
        {
            // Only Window reports are wrapped. The base renderer then receives the
            // PopupWindowWidget, with the original model as its single child, instead of the model
            // itself.
            if (GetReport().GetReportType() == ReportTypeEnum.Window)
            {
                var containerModel = new PopupWindowWidget();
                containerModel.Children.Add(model);
                containerModel.AddBinding(ResourceKeys.bvsc(), ResourceKeys.awsu(), AttributeValueQuote.DoubleQuote);
                containerModel.AddBinding(ResourceKeys.bzmg(), ResourceKeys.bzmh(), AttributeValueQuote.DoubleQuote);
                containerModel.AddBinding(ResourceKeys.ajwu(), ResourceKeys.bzmi(), AttributeValueQuote.DoubleQuote);
                // The value text is extended between bindings. The widget therefore ends up with
                // six bindings and its own value text plus bvsw.
                containerModel.SetValueText(containerModel.GetValueText() + ResourceKeys.bvsw());
                containerModel.AddBinding(ResourceKeys.bsju(), ResourceKeys.bjio(), AttributeValueQuote.DoubleQuote);
                containerModel.AddBinding(ResourceKeys.bzmj(), ResourceKeys.bzmk(), AttributeValueQuote.DoubleQuote);
                base.RenderModel(containerModel);
            }
            else
            {
                base.RenderModel(model);
            }
        }
    }
}
