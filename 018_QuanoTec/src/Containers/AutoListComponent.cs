/*
 * Turns a page's form or report field settings into list-view models. Build stores the page and
 * writer, creates a ListViewModel with display settings, and hands it to BuildModel. BuildModel
 * adds one column per displayed or enabled field, shapes each through ApplyFieldColumn, and then
 * adds a row-operation column from BuildTitleBar. For custom views it also fills the list's
 * container from existing children, from the page's secondary HTML, or from BuildSearchModel.
 * BuildSearchModel and BuildDesignSearch build runtime and design-time search areas with the same
 * grouping rules. MenuItem and Context must be set before BuildModel runs, and Build does this
 * first.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Core;
using Core2;
using CodeGen.Pages;
using DataAccess;
using DataAccess2;
using Models;
using Widgets;
using App.Wrappers;
using App.Scripting;
using Utilities;

namespace Containers
{
    /// <summary>
    /// A flex-layout component whose only generated child is the ListViewModel that Build creates.
    /// Search models that BuildModel sets aside are handed back to the parser through
    /// CollectChildren.
    /// </summary>
    internal class AutoListComponent : FlexLayout
    {
        /// <summary>
        /// Copied into the generated ListViewModel.Width by Build. Set it before Build runs, or the
        /// list gets the field's default value.
        /// </summary>
        public WidthType LayoutWidth;
        internal const string ComponentName = "自动列表组件";
        /// <summary>
        /// When true, BuildModel takes its columns only from MenuItem.AttachDataSourceFields and
        /// returns early, with no form or report columns and no title-bar column. Build also uses
        /// this flag to pick the list's class name and to turn on its border.
        /// </summary>
        internal bool IsFieldListMode = false;
        /// <summary>
        /// Backing field for MenuItem. It stays null until Build or the property setter assigns it,
        /// and BuildModel, BuildTitleBar and the field-list branch all read it.
        /// </summary>
        private PageViewModel menuItem = null;
        /// <summary>
        /// Backing field for Context. The row-event script writer in BuildModel and the title-bar
        /// builder read it, so it must be set before BuildModel runs.
        /// </summary>
        private CodeWriterBase context = null;
        /// <summary>
        /// Marks the component with the AutoList tag style and sets its initial value text from a
        /// resource.
        /// </summary>
        internal AutoListComponent()
            : base()
        {
            SetTagStyle(ModelTagStyle.AutoList);
            SetValueText(ResourceKeys.avtv());
        }
        /// <summary>
        /// The empty value is a fixed resource string, not anything derived from the page.
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awaq();
        }
        internal override string GetTargetTag()
        {
            return base.GetTargetTag();
        }
        /// <summary>
        /// The page this component builds for. Build assigns it together with Context.
        /// </summary>
        internal PageViewModel MenuItem
        {
            get { return menuItem; }
            set { menuItem = value; }
        }
        /// <summary>
        /// The code writer used for row event scripts, HTML container parsing and the
        /// operate-button layout.
        /// </summary>
        internal CodeWriterBase Context
        {
            get { return context; }
            set { context = value; }
        }
        /// <summary>
        /// Models that BuildModel sets aside for the parser. A custom view built through
        /// BuildSearchModel adds the first extra model here. Repeated BuildModel calls keep adding,
        /// because the list is never cleared in this class.
        /// </summary>
        internal List<BaseModel> childModels = new List<BaseModel>();
        /// <summary>
        /// Appends the stored models to the caller's list without removing them here. Calling it
        /// twice therefore adds the same models twice.
        /// </summary>
        internal void CollectChildren(List<BaseModel> models)
        {
            if (childModels != null && childModels.Count > 0)
            {
                models.AddRange(childModels);
            }
        }
        /// <summary>
        /// Fills listView in up to three stages. First, for a custom view, it sets the container.
        /// Then it builds columns from the data-source, form or report fields, depending on mode
        /// and page target type. Last, for form and report pages, it sets the footer title and
        /// appends the operate-button column. The form and titleBarType arguments only affect the
        /// title bar, and form is not read directly.
        /// </summary>
        internal void BuildModel(ListViewModel listView, PageViewModel page, SysSetForm form, Dictionary<string, SysSetFormField> fields, GTitleBarType titleBarType = GTitleBarType.MainList)
        {
            // A custom view's container comes from the first source that exists: components
            // already parsed as children, then the page's secondary HTML, then a generated search
            // area.
            if (listView.IsCustomView)
            {
                if (Children.Count > 0)
                {
                    // The existing children move into a new vertical layout that becomes the
                    // list's container. Children is then cleared so those models sit only inside
                    // the container. The ListViewModel that Build adds afterward becomes this
                    // component's only child.
                    VerticalLayout container = new VerticalLayout();
                    foreach (BaseModel item in Children)
                    {
                        container.Children.Add(item);
                    }
                    listView.ContainerModel = container;
                    Children.Clear();
                }
                else
                {
                    // This default is never loaded. HTML is parsed only when the page supplies
                    // secondary code, which replaces it.
                    string html = ResourceKeys.ahpr();
                    if (!string.IsNullOrEmpty(page.SecondaryCode()))
                    {
                        html = page.SecondaryCode();
                        HtmlDocument doc = new HtmlDocument();
                        // One resource token in the secondary HTML is swapped for another before
                        // parsing. The list view then builds its container from the parsed
                        // document node.
                        doc.LoadHtml(html.Replace(ResourceKeys.akal(), ResourceKeys.aiym()));
                        listView.LoadContainerFromHtml(doc.DocumentNode, page, Context);
                    }
                    else
                    {
                        List<BaseModel> extraModels = new List<BaseModel>();
                        // BuildSearchModel can put a panel into extraModels when its scratch list
                        // needs one. Only the first extra model is kept, in childModels.
                        listView.ContainerModel = BuildSearchModel(page, extraModels, fields);
                        if (extraModels.Count > 0)
                        {
                            var tag = extraModels[0];
                            childModels.Add(tag);
                        }
                    }
                }
            }

            // Field-list mode ignores page.TargetType and reads fields from MenuItem, not from the
            // page argument. Build passes the same object for both.
            if (IsFieldListMode)
            {
                foreach (SysReportField item in MenuItem.AttachDataSourceFields())
                {
                    if (item.IsEnabled)
                    {
                        ControlProperties column = new ControlProperties();
                        // Every column's Tooltip is a fixed prefix plus the field's name. The
                        // factory-built controls later bind to this tooltip text.
                        column.Tooltip = ResourceKeys.bsxw() + item.Name;
                        column.Name = item.BindOrAlias;
                        // Index holds the column width. In this mode a zero or negative width is
                        // kept as is, unlike the form branch.
                        column.Index = item.Width;
                        listView.Columns.Add(column);
                    }
                }
                // Returning here skips the footer title and the title-bar column.
                return;
            }
            if (page.TargetType() == MenuTargetType.Form)
            {
                // The list model supplies the list name for key, statistics and link names, and
                // the read-only filter for the footer title.
                ListModelBase listModel = page.ListModel();
                // Columns follow the enumeration order of the fields dictionary. Only fields with
                // Display set produce a column.
                foreach (string key in fields.Keys)
                {
                    SysSetFormField field = fields[key];
                    if (field.Display)
                    {
                        // Column text comes from the page's display name for the field's serial
                        // number, not from the field itself.
                        string displayName = page.GetDisplayName(field.SerialNo);
                        ControlProperties column = new ControlProperties();
                        column.Tooltip = ResourceKeys.bsxw() + displayName;
                        column.Name = field.BindOrAlias;
                        // Widths below 1 fall back to 200. For example, a width of 0 gives an
                        // Index of 200, and a width of 120 stays 120.
                        column.Index = field.Width < 1 ? 200 : field.Width;
                        // The column is added to the list before it is styled. ApplyFieldColumn
                        // and the special cases below change the same object already in Columns.
                        listView.Columns.Add(column);
                        // Image, file and text-area fields get a control built by a factory and
                        // bound to the column tooltip. Pick lists and every other tag type pass no
                        // factory, so they get an attribute model only when a custom control
                        // resolves.
                        if (field.TagType == TagType.ctrimage)
                        {
                            // The factory is used only when ApplyFieldColumn does not resolve a
                            // custom control for the field.
                            ApplyFieldColumn(false, false, column, field, listModel, displayName, listView, page, true, () =>
                            {
                                ImageControl image = new ImageControl();
                                image.SetValueText(ResourceKeys.aqbz());
                                image.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return image;
                            });
                        }
                        else if (field.TagType == TagType.ctrfile)
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, displayName, listView, page, true, () =>
                            {
                                FileListControl fileList = new FileListControl();

                                fileList.SetValueText(ResourceKeys.bowd());
                                // The file control's second value and the text-area value both
                                // come from the field's store setting. The tag type name becomes
                                // the control's name text.
                                fileList.SetValueText2(field.store);
                                fileList.SetNameText(field.TagType.ToString());
                                fileList.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return fileList;
                            });
                        }
                        else if (field.TagType == TagType.textarea)
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, displayName, listView, page, true, () =>
                            {
                                TextareaListControl textarea = new TextareaListControl();
                                textarea.SetValueText(ResourceKeys.bowe());
                                textarea.SetAreaValue(field.store);
                                textarea.SetAreaName(field.TagType.ToString());
                                textarea.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return textarea;
                            });
                        }
                        else if (field.TagType == TagType.picklist)
                        {//转换下列表参数.
                            // The pick-list node is looked up by the field's pick-list serial
                            // number. Only a root node with a positive sort order gives the column
                            // an icon expression.
                            PickListNode pickNode = page.DataContext().GetContextInfo().FindNode(field.PickListSNO);
                            if (pickNode != null && pickNode.IsRoot && pickNode.SortOrder > 0)
                            {
                                // The icon expression joins fixed text, the node's sequence
                                // wrapped by WrapWithDelimiters, and the display name with a
                                // lowered first letter. For example, "Status" becomes "status".
                                // Because it is set before ApplyFieldColumn, later style joins
                                // extend this value instead of replacing it.
                                column.Icon = ResourceKeys.bvgn() + SysPickList.WrapWithDelimiters(pickNode.Sequence) + ResourceKeys.btlr() + CaseConverter.LowerFirstLetter(displayName) + ResourceKeys.aqcg();
                            }
                            ApplyFieldColumn(false, false, column, field, listModel, displayName, listView, page, false, null);
                        }
                        else
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, displayName, listView, page, false, null);
                        }
                        // A match on one specific form name and display name gets a fixed icon,
                        // key, dataset and a single label. This runs after ApplyFieldColumn, so it
                        // overwrites the labels built from the field's override properties.
                        if (page.Form().Name == ResourceKeys.bvgo() && displayName == ResourceKeys.bvgp())
                        {
                            column.Icon = ResourceKeys.bvgq();
                            column.Key = ResourceKeys.bvgr();
                            string row_event_v = ResourceKeys.bvgs();
                            column.Labels = new Dictionary<string, string>();
                            column.Labels.Add(ResourceKeys.bsxm(), ResourceKeys.bvgt());
                            column.Value = ResourceKeys.bsxm();
                            column.Dataset = ResourceKeys.bvgu();
                            // The row event script goes through Context's UI writer, so Context
                            // must not be null when this form is built.
                            WriteRowEventScript(column.Key, ResourceKeys.bvgv(), row_event_v, Context.GetUiWriter());
                        }
                        // On another specific form, two display names get fixed column settings.
                        // Like the case above, these are applied after ApplyFieldColumn and win
                        // over its values.
                        if (page.Form().Name == ResourceKeys.bvgw())
                        {
                            if (displayName == ResourceKeys.bvgx())
                            {
                                // Icon, title, footer and subtitle are overwritten with fixed
                                // resources, replacing anything the field's style settings joined
                                // in.
                                column.Icon = ResourceKeys.bvgy();
                                column.Title = ResourceKeys.bvgz();
                                column.Footer = ResourceKeys.bvgz();
                                column.Subtitle = ResourceKeys.bvgy();
                            }
                            else if (displayName == ResourceKeys.bvha())
                            {
                                // An HTML fragment is built around the display name and parsed
                                // with MenuItem and Context. If the parser yields no model, the
                                // column keeps what ApplyFieldColumn set.
                                string exp_name = $"{ResourceKeys.bvhb()}{displayName}{ResourceKeys.bvhc()}";
                                HtmlModelParser parser = new HtmlModelParser();
                                List<BaseModel> models = new List<BaseModel>();
                                parser.ParseHtml(exp_name, models, MenuItem, this.Context);
                                if (models.Count > 0)
                                {
                                    column.attribute = models[0];
                                    column.required = true;
                                    // Labels are replaced by three fixed entries, one of them
                                    // built from the display name, and the earlier labels are
                                    // dropped.
                                    column.Labels = new Dictionary<string, string>();
                                    column.Labels.Add(ResourceKeys.bvhd(), ResourceKeys.akfx());
                                    column.Labels.Add(ResourceKeys.bvhe(), $"{ResourceKeys.bvhf()}{displayName}{ResourceKeys.aqcg()}");
                                    column.Labels.Add(ResourceKeys.avxo(), ResourceKeys.bvhg());
                                }
                            }
                        }

                    }
                }
                // HasFooter is set only by ApplyFieldColumn, for a hidden-view or statistics
                // field. The title then takes the leading part of the list's read-only filter, and
                // only when that filter is non-empty.
                if (listView.HasFooter && !string.IsNullOrEmpty(listModel.GetReadOnlyFilter()))
                {
                    listView.Title = BoolConditionsInfo.GetLeadingPart(listModel.GetReadOnlyFilter(), true);
                }
                // Runs after all field columns, so the operate-button column, when there is one,
                // is always the list's last column.
                BuildTitleBar(listView, page, fields, titleBarType);
                return;
            }
            if (page.TargetType() == MenuTargetType.Report)
            {
                ListModelBase listModel = page.ListModel();
                // Report columns come from the page's report fields. Only enabled fields produce a
                // column, and the fields dictionary is not read for columns here.
                foreach (var field in page.ReportMain().ReportFields)
                {
                    if (field.IsEnabled)
                    {
                        ControlProperties column = new ControlProperties();
                        column.Tooltip = ResourceKeys.bsxw() + field.Name;
                        column.Name = field.BindOrAlias;
                        // Report widths are used unchanged, with no minimum such as the 200 in the
                        // form branch.
                        column.Index = field.Width;
                        // The report branch picks the control from the field's mapping type, not
                        // from a tag type. It builds image, file and text-area controls just as
                        // the form branch does.
                        if (field.Type == FieldMappingType.Image)
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, field.Name, listView, page, true, () =>
                            {
                                ImageControl image = new ImageControl();
                                image.SetValueText(ResourceKeys.aqbz());
                                image.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return image;
                            });
                        }
                        else if (field.Type == FieldMappingType.File)
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, field.Name, listView, page, true, () =>
                            {
                                FileListControl fileList = new FileListControl();
                                fileList.SetValueText(ResourceKeys.bowd());
                                fileList.SetValueText2(field.store);
                                // Report fields carry no tag type, so the file control is named
                                // from TagType.ctrfile, which matches what a form file field would
                                // produce.
                                fileList.SetNameText(TagType.ctrfile.ToString());
                                fileList.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return fileList;
                            });
                        }
                        else if (field.Type == FieldMappingType.TextArea)
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, field.Name, listView, page, true, () =>
                            {
                                TextareaListControl textarea = new TextareaListControl();
                                textarea.SetValueText(ResourceKeys.bowe());
                                textarea.SetAreaValue(field.store);
                                textarea.SetAreaName(TagType.textarea.ToString());
                                textarea.AddTwoWayBindingRaw(ResourceKeys.bzjt(), column.Tooltip);
                                return textarea;
                            });
                        }
                        else
                        {
                            ApplyFieldColumn(false, false, column, field, listModel, field.Name, listView, page, false, null);
                        }
                        // Report columns are added after styling, in the order of enabled fields
                        // in ReportFields.
                        listView.Columns.Add(column);
                    }
                }
                // Same footer-title rule as the form branch.
                if (listView.HasFooter && !string.IsNullOrEmpty(listModel.GetReadOnlyFilter()))
                {
                    listView.Title = BoolConditionsInfo.GetLeadingPart(listModel.GetReadOnlyFilter(), true);
                }
                // The fields dictionary is passed along, but BuildTitleBar does not read it.
                BuildTitleBar(listView, page, fields, titleBarType);

            }

        }
        /// <summary>
        /// Shapes one column from a field's settings in a fixed order. It sets the URL and the
        /// attribute model, resets Labels from override properties, adds click labels, joins style
        /// settings into Icon, Title, Footer, Subtitle, Group and Path, and adds link selectors. It
        /// then copies alignments and picks a footer source. Because Labels is reset here, any
        /// caller that sets labels must do so after this call.
        /// </summary>
        private static void ApplyFieldColumn(bool isSearch, bool isDesign, ControlProperties target, ReportFormFieldModel field, ListModelBase listModel, string displayName, ListViewModel listView, PageViewModel page, bool useFactory, Func<BaseAttr> factory)
        {

            ControlProperties column = target;
            // The URL defaults to a fixed resource. A non-empty PropBind replaces it with the
            // leading part of that condition text.
            string url = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(field.PropBind))
            {
                url = BoolConditionsInfo.GetLeadingPart(field.PropBind, true);
            }
            column.Url = url;
            BaseModel model = null;
            // Custom controls are resolved only for runtime models. Design callers pass isDesign = true
            // and always fall through to the factory.
            if (field.Type == FieldMappingType.CusControl && !string.IsNullOrEmpty(field.PropVsValue) && !isDesign)
            {
                // A custom control model is looked up by the lower-cased control name, and the
                // original spelling is passed as well.
                model = ModelRegistry.ResolveModel(field.PropVsValue.ToLower(), field.PropVsValue);
                // OrderId 1 puts the tooltip, wrapped in delimiters, into the model as a text
                // child, but only when the model is a container. OrderId 2 adds it as a
                // single-quoted binding named by the field's display name. Other OrderId values
                // use the resolved model unchanged.
                if (field.OrderId == 1)
                {
                    RawText text = new RawText();
                    text.SetText(ResourceKeys.aqcf() + column.Tooltip + ResourceKeys.aqcg());
                    if (model != null && model is ChildContainerModel)
                    {
                        ((ChildContainerModel)model).Children.Add(text);
                    }
                }
                else if (field.OrderId == 2)
                {
                    if (model != null)
                    {
                        model.AddBinding(field.DisplayName, ResourceKeys.aqcf() + column.Tooltip + ResourceKeys.aqcg(), AttributeValueQuote.SingleQuote);
                    }
                }
            }
            // The factory runs only when no custom control was resolved and useFactory is true. Every
            // caller passing useFactory = true also passes a factory, and one passing false passes null.
            if (model == null & useFactory)
            {
                // If the factory's result is not a BaseModel, model stays null and the column gets no
                // attribute model.
                model = factory() as BaseModel;
            }
            // A resolved or factory-built model becomes the column's attribute, and required marks
            // the column as carrying it.
            if (model != null)
            {
                column.attribute = model;
                column.required = true;
            }
            column.OverrideType = field.PropOverrideType;
            // Labels is replaced with a fresh set from the field's override properties, so label
            // changes made earlier on this column are lost.
            column.Labels = field.BuildOverrideProps();
            // Cell-click fields get a key built from the list name and display name. They also get
            // two labels, one of them naming the page in camel case. AddIfMissing keeps any entry
            // the override properties already supplied for those names.
            if (field.HasCellClick)
            {
                column.Key = field.KeyColumnName(listModel.Name, displayName);
                ControlProperties.AddIfMissing(column.Labels, ResourceKeys.ajxk(), ResourceKeys.awzn());
                string pageName = page.CamelCaseName();
                ControlProperties.AddIfMissing(column.Labels, ResourceKeys.bsxm(), ResourceKeys.btlr() + pageName + ResourceKeys.aqcg());
            }
            if (field.HasLinkStyle)
            {
                // JoinPrefix combines the current value with the new one. Each setting below adds
                // to a slot instead of overwriting it, which keeps a pick-list icon set earlier.
                column.Icon = CssTranslator.JoinPrefix(column.Icon, ResourceKeys.bvhh());
            }
            // The property names do not match the slots they fill. PropVsBind goes into Title,
            // PropVsTitle into Footer, PropTitle into Subtitle, PropValue into Icon,
            // PropSearchRequestEntity into Group and PropSearchRequestEntityTypeName into Path.
            if (!string.IsNullOrEmpty(field.PropVsBind))
            {
                column.Title = CssTranslator.JoinPrefix(column.Title, field.PropVsBind);
            }
            if (!string.IsNullOrEmpty(field.PropVsTitle))
            {
                column.Footer = CssTranslator.JoinPrefix(column.Footer, field.PropVsTitle);
            }
            if (!string.IsNullOrEmpty(field.PropTitle))
            {
                column.Subtitle = CssTranslator.JoinPrefix(column.Subtitle, field.PropTitle);
            }
            if (!string.IsNullOrEmpty(field.PropValue))
            {
                column.Icon = CssTranslator.JoinPrefix(column.Icon, field.PropValue);
            }
            if (!string.IsNullOrEmpty(field.PropSearchRequestEntity))
            {
                column.Group = CssTranslator.JoinPrefix(column.Group, field.PropSearchRequestEntity);
            }
            if (!string.IsNullOrEmpty(field.PropSearchRequestEntityTypeName))
            {
                column.Path = CssTranslator.JoinPrefix(column.Path, field.PropSearchRequestEntityTypeName);
            }
            // Each call adds a generated selector to one slot when its name/value pairs give a
            // non-empty style body. The first three calls check two pairs each, and the last three
            // check one pair each.
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzx(), value => column.Icon = CssTranslator.JoinPrefix(column.Icon, value),
                ResourceKeys.aqza(), field.PropClickFunTitle,
                ResourceKeys.awzt(), field.PropClickFunCellValue);
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzy(), value => column.Subtitle = CssTranslator.JoinPrefix(column.Subtitle, value),
                ResourceKeys.aqza(), field.PropClickFunSearchValue,
                ResourceKeys.awzt(), field.PropSearchValue);
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzz(), value => column.Path = CssTranslator.JoinPrefix(column.Path, value),
                ResourceKeys.aqza(), field.PropSearchValueFormat,
                ResourceKeys.awzt(), field.PropSearchOptions);
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzs(), value => column.Footer = CssTranslator.JoinPrefix(column.Footer, value),
                ResourceKeys.awzt(), field.PropSearchBindFormat);
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzu(), value => column.Title = CssTranslator.JoinPrefix(column.Title, value),
                ResourceKeys.awzt(), field.PropSearchName);
            AddLinkIfNotEmpty(listModel, field, displayName, ResourceKeys.awzv(), value => column.Group = CssTranslator.JoinPrefix(column.Group, value),
                ResourceKeys.awzt(), field.PropSearchAjaxBind);
            // The three alignment settings are also crosswise. PropSearchAlign sets
            // HorizontalAlign, Align sets VerticalAlign and Alignment sets ContentAlign.
            column.HorizontalAlign = field.PropSearchAlign;
            column.VerticalAlign = field.Align;
            column.ContentAlign = field.Alignment;
            // A hidden-view setting takes priority as the footer source. A statistics kind is used
            // only when that setting is empty. Either choice turns on the list footer.
            if (!string.IsNullOrEmpty(field.PropHiddenView))
            {
                column.Source = field.PropHiddenView;
                listView.HasFooter = true;
            }
            else if (field.GetStatisticsKind() != StatisticsType.None)
            {
                var listName = listModel.Name;
                string statisticsName = page.StatisticsTypeName(field.GetStatisticsKind());
                // The footer binding joins the list name with the display name, a separator and
                // the statistics type name. For list "orders", field "Amount" and a sum statistic,
                // it composes "orders" with "Amount", the separator and the page's name for that
                // statistic, all wrapped in delimiters.
                var funcName = NameHelpers.ComposeBinding(listName, displayName + ResourceKeys.ajsf() + statisticsName);
                column.Source = $"{ResourceKeys.aqcf()}{funcName}{ResourceKeys.aqcg()}";
                listView.HasFooter = true;

            }
            column.Caption = field.PropParentField;
            // The hint is one fixed resource when NextType is positive and another fixed resource
            // otherwise.
            column.Hint = field.NextType > 0 ? ResourceKeys.ahxn() : ResourceKeys.ahpr();
        }
        /// <summary>
        /// nameValues is read as alternating names and values by CssTranslator.BuildStyleBody.
        /// apply receives the selector and decides which column slot it joins into.
        /// </summary>
        internal static void AddLinkIfNotEmpty(ListModelBase listModel, ReportFormFieldModel field, string displayName, string linkKind, Action<string> apply,
             params string[] nameValues)
        {
            // A link is built only when the paired name/value arguments produce a non-empty
            // result. The link itself uses only the list name plus column and the link kind linkKind, not
            // the pair values.
            if (!string.IsNullOrEmpty(CssTranslator.BuildStyleBody(nameValues)))
            {
                // The selector combines a fixed prefix, the list name joined directly to the
                // display name, and linkKind. For example, list "orders" and field "Amount" give
                // "ordersAmount" as the middle part.
                var selector = CssTranslator.BuildSelector(ResourceKeys.aqyj(), listModel.Name + displayName, linkKind);
                apply.Invoke(selector);
            }
        }
        /// <summary>
        /// Writes one row-event entry of fixed resource lines around the event name e, the key and
        /// the script body. The writer decides whether a separating comma is needed first, so
        /// entries can follow earlier output.
        /// </summary>
        private void WriteRowEventScript(string key, string e, string script, UiTransWriter writer)
        {
            writer.WriteCommaIfNotEmpty();
            writer.WriteStringLine(ResourceKeys.aukw());
            writer.WriteStringLine(ResourceKeys.bjjq() + e);
            writer.WriteStringLine(ResourceKeys.auky());
            writer.WriteStringLine(ResourceKeys.aiym() + key + ResourceKeys.bjjr());
            writer.WriteStringLine(ResourceKeys.aula());
            writer.WriteStringLine(script);
            writer.WriteStringLine(ResourceKeys.aujn());
        }
        /// <summary>
        /// Builds the in-row operate buttons for the page. When at least one button exists, it
        /// appends them to the list as a final column. Report pages use the report-row page type
        /// and other pages use the browse-row type.
        /// </summary>
        protected virtual void BuildTitleBar(ListViewModel listView, PageViewModel page, Dictionary<string, SysSetFormField> fields, GTitleBarType titleBarType)
        {
            OperateButtonBuilder builder = new OperateButtonBuilder();
            builder.TitleBarType = titleBarType;
            builder.OperatePageType = (page.TargetType() == MenuTargetType.Report ? OpPageType.ReportRow : OpPageType.BrowseRow);
            builder.OperateType = OpType.InRow;
            // The builder reads MenuItem and Context, so both must be set before this runs.
            builder.SetPageModel(MenuItem);
            builder.SetLayoutModel(Context);
            // If the page yields no buttons, no column is added.
            HorizontalLayout buttonRow = builder.BuildOperateModel(page, builder.TitleBarType, builder.OperateType);
            if (buttonRow.Children.Count > 0)
            {
                ControlProperties newColumn = new ControlProperties();
                newColumn.Tooltip = ResourceKeys.ahpr();
                newColumn.Name = ResourceKeys.avmf();
                // The width allows 150 per button. For example, three buttons give an Index of
                // 450.
                newColumn.Index = buttonRow.Children.Count * 150;
                newColumn.required = true;
                newColumn.attribute = buttonRow;
                ControlProperties column = newColumn;
                // The button column is disabled whenever the page has totals.
                column.disabled = page.HasTotals();
                // A non-empty list target sets the column URL to the leading part of that text,
                // the same way PropBind does for field columns.
                if (!string.IsNullOrEmpty(page.ListModel().GetTarget()))
                {
                    column.Url = BoolConditionsInfo.GetLeadingPart(page.ListModel().GetTarget(), true);
                }
                // Selected values become the column's footer source and turn on the footer, which
                // the caller's footer-title step does not see because it ran earlier.
                if (!string.IsNullOrEmpty(page.ListModel().GetSelectedValues()))
                {
                    column.Source = page.ListModel().GetSelectedValues();
                    listView.HasFooter = true;
                }
                listView.Columns.Add(column);
            }
        }
        /// <summary>
        /// This builds the runtime search area: an optional group row, one control per remaining
        /// displayed field, then the operation buttons. Extra models for the caller go into extraModels.
        /// </summary>
        internal static BaseModel BuildSearchModel(PageViewModel page, List<BaseModel> extraModels, Dictionary<string, SysSetFormField> fields)
        {
            // Returns a vertical layout whose first child is the field area and whose second is
            // the button row. Both get fixed value text from resources.
            VerticalLayout searchLayout = new VerticalLayout();
            searchLayout.AppendValueText(ResourceKeys.bvhi());
            VerticalLayout fieldArea = new VerticalLayout();
            fieldArea.AppendValueText(ResourceKeys.bvhj());
            // scratchList is a scratch list. It only gathers columns so ApplyFieldColumn can set HasFooter,
            // and it is used afterwards for the footer title and an optional panel.
            ListViewModel scratchList = new ListViewModel();
            // listModel is checked for null only in the footer step at the end. The field loops
            // pass it straight to ApplyFieldColumn, which reads its Name.
            ListModelBase listModel = page.ListModel();
            HorizontalLayout buttonRow;
            ButtonEventHolder buttonEvents;
            if (page.TargetType() == MenuTargetType.Form)
            {
                SysSetFormField pickField = null;
                List<SysSetFormField> dateFields = new List<SysSetFormField>();
                SysSetFormField textField = null;
                SysSetFormField numberField = null;
                // The first scan picks grouping candidates among displayed fields. It takes the
                // first pick list whose node is hidden, the first text input and every date field.
                // For number inputs, each one overwrites the last, so the last one wins.
                foreach (string key in fields.Keys)
                {
                    var field = fields[key];
                    if (field.Display)
                    {
                        if (field.TagType == TagType.picklist)
                        {//分组以第一个能用的列表为准.

                            if (page.DataContext().GetContextInfo().IsNodeHidden(field.PickListSNO) && pickField == null)
                            {
                                pickField = field;
                            }
                        }
                        else if (field.TagType == TagType.inputtext)
                        {
                            if (textField == null)
                            {
                                textField = field;
                            }
                        }
                        else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                        {
                            dateFields.Add(field);
                        }
                        else if (field.TagType == TagType.inputnumber)
                        {
                            // Unlike the text field, this is not guarded, so the last displayed
                            // number field in dictionary order is kept.
                            numberField = field;
                        }
                    }

                }
                bool grouped = false;
                // The count includes fields that are not displayed. For example, four fields with
                // one hidden still allow grouping when a text field exists.
                if (fields.Count >= 4 && textField != null)
                {
                    // A group row needs a pick list or a date field as well. A pick list wins over
                    // the dates when both exist.
                    if (pickField != null || dateFields.Count > 0)
                    {
                        HorizontalLayout groupRow = new HorizontalLayout();
                        groupRow.AppendValueText(ResourceKeys.bvhk());
                        var snoStr = page.GetDisplayName(textField.SerialNo);
                        // The text field always comes first in the group row, as a span bound to
                        // its display name.
                        AddSearchColumn(groupRow, textField, listModel, snoStr, textField.BindOrAlias, scratchList, page, true, () =>
                        {
                            SpanContainer span = new SpanContainer();
                            span.AppendValueText(ResourceKeys.bzju());
                            span.Children.Add(new RawText($"{ResourceKeys.bvhf()}{snoStr}{ResourceKeys.aqcg()}"));
                            return span;
                        });
                        grouped = true;

                        if (pickField != null)
                        {
                            var pickSnoStr = page.GetDisplayName(pickField.SerialNo);

                            AddSearchColumn(groupRow, pickField, listModel, pickSnoStr, pickField.BindOrAlias, scratchList, page, true, () =>
                            {
                                SpanContainer span = new SpanContainer();
                                span.AppendValueText(ResourceKeys.bzjv());
                                span.Children.Add(new RawText($"{ResourceKeys.bvhf()}{pickSnoStr}{ResourceKeys.aqcg()}"));
                                return span;
                            });
                        }
                        else
                        {
                            // Only the first date field found joins the group. Other date fields
                            // get their own controls in the second pass.
                            var timeSnoStr = page.GetDisplayName(dateFields[0].SerialNo);
                            AddSearchColumn(groupRow, dateFields[0], listModel, timeSnoStr, dateFields[0].BindOrAlias, scratchList, page, true, () =>
                            {
                                SpanContainer span = new SpanContainer();
                                span.AppendValueText(ResourceKeys.bzjw());
                                span.Children.Add(new RawText($"{ResourceKeys.bvhf()}{timeSnoStr}{ResourceKeys.aqcg()}"));
                                return span;
                            });
                        }
                        // The group row is added before the second pass, so it comes first in the
                        // field area.
                        fieldArea.Children.Add(groupRow);
                    }
                }
                // The second pass gives every remaining displayed field its own control, in
                // dictionary order, skipping the fields already placed in the group row.
                foreach (var key in fields.Keys)
                {
                    SysSetFormField field = fields[key];
                    if (field.Display)
                    {
                        if (grouped)
                        {
                            if (field == textField)
                            {
                                continue;
                            }
                            else if (pickField != null)
                            {
                                if (field == pickField)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // dateFields[0] exists here because grouped is only set when the group took a
                                // date field, and that happens only when no pick list was found
                                // and dateFields is not empty.
                                if (field == dateFields[0])
                                {
                                    continue;
                                }
                            }

                        }

                        string sno = page.GetDisplayName(field.SerialNo);
                        AddSearchColumn(fieldArea, field, listModel, sno, field.BindOrAlias, scratchList, page, true, () =>
                         {
                             // Image fields get an image control bound to the prefixed display
                             // name. Every other field gets a span whose extra CSS class depends
                             // on its role: pick list, the chosen number field, or the chosen text
                             // field. Dates get no extra class.
                             if (field.TagType == TagType.ctrimage)
                             {
                                 ImageControl image = new ImageControl();
                                 image.AppendValueText(ResourceKeys.aqbz());
                                 image.AddTwoWayBindingRaw(ResourceKeys.bzjt(), ResourceKeys.bsxw() + sno);
                                 return image;

                             }
                             else
                             {
                                 SpanContainer span = new SpanContainer();
                                 string css = ResourceKeys.ahpr();
                                 if (field.TagType == TagType.picklist)
                                 {
                                     css = ResourceKeys.bzjx();
                                 }
                                 else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                                 {
                                 }
                                 else if (numberField == field)
                                 {
                                     css = ResourceKeys.bzjy();
                                 }
                                 else if (textField == field)
                                 {
                                     // This branch is reached only when no group was built,
                                     // because a grouped text field is skipped above.
                                     css = ResourceKeys.bzjz();
                                 }
                                 span.AppendValueText(ResourceKeys.bzka());
                                 span.AppendValueText(css);
                                 // The span text joins the field's bind name, a separator
                                 // resource, and the display name, followed by a closing resource.
                                 span.Children.Add(new RawText($"{field.BindOrAlias}{ResourceKeys.bzkb()}{sno}{ResourceKeys.aqcg()}"));
                                 return span;
                             }
                         });
                    }
                }
            }
            else if (page.TargetType() == MenuTargetType.Report)
            {
                // Report fields are not grouped. Each enabled field gets its own image or span
                // control in report-field order.
                foreach (var field in page.ReportMain().ReportFields)
                {
                    if (field.IsEnabled)
                    {
                        AddSearchColumn(fieldArea, field, listModel, field.Name, field.BindOrAlias, scratchList, page, true, () =>
                        {
                            if (field.Type == FieldMappingType.Image)
                            {
                                ImageControl image = new ImageControl();
                                image.AppendValueText(ResourceKeys.aqbz());
                                image.AddTwoWayBindingRaw(ResourceKeys.bzjt(), ResourceKeys.bsxw() + field.Name);
                                return image;
                            }
                            else
                            {
                                SpanContainer span = new SpanContainer();
                                span.AppendValueText(ResourceKeys.bzka());
                                span.Children.Add(new RawText(field.BindOrAlias + ResourceKeys.bzkb() + field.Name + ResourceKeys.aqcg()));
                                return span;
                            }
                        });
                    }
                }
            }
            searchLayout.Children.Add(fieldArea);
            buttonRow = new HorizontalLayout();
            buttonRow.AppendValueText(ResourceKeys.aqcz());
            // The button event holder is local and is not returned. Only the buttons added to
            // buttonRow reach the caller.
            buttonEvents = new ButtonEventHolder();
            // The operation buttons are built into buttonRow, and buttonRow is added after the search area, so
            // buttons come after the fields.
            OperateButtonBuilder.Generate(page, null, false, buttonRow, buttonEvents, null);

            searchLayout.Children.Add(buttonRow);
            // HasFooter is set on the scratch list by ApplyFieldColumn through AddSearchColumn
            // when a field has a hidden view or a statistics kind.
            if (scratchList.HasFooter)
            {
                if (listModel != null)
                {
                    scratchList.Title = BoolConditionsInfo.GetLeadingPart(listModel.GetReadOnlyFilter(), true);
                    // The scratch list takes the page's row count as its view type code, as Build
                    // does for the real list.
                    scratchList.ViewTypeCode = page.ListRowCount();
                }

                if (scratchList.IsCustomView)
                {
                    BaseModel panel = scratchList.BuildPanelModel();

                    // The panel from a custom scratch list goes into the caller's list extraModels, not into
                    // the returned layout.
                    extraModels.Add(panel);
                }
            }
            return searchLayout;
        }
        /// <summary>
        /// This builds the design-time search area with the same rules as BuildSearchModel, using
        /// designer models and order numbers from nextOrder.
        /// </summary>
        internal static VerticalFlex BuildDesignSearch(PageViewModel page, List<BaseDesignModel> extraModels, Dictionary<string, SysSetFormField> fields, ButtonEventHolder buttonEvents, Func<int> nextOrder, bool keepName = true, bool withButtons = true, bool altWrapping = false)
        {
            // Same structure as BuildSearchModel, but built from registry-created designer models.
            // The caller supplies the button event holder, so it gets back the events for the
            // generated buttons.
            VerticalFlex searchFlex = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            searchFlex.Caption = ResourceKeys.bvhi();
            // nextOrder hands out design order numbers in call order. Containers take theirs here, and
            // each field control takes one only when its factory is invoked from ApplyFieldColumn.
            searchFlex.Order = nextOrder();
            // Both vertical containers share the same caption and extra attributes from resources.
            searchFlex.ExtraAttributes = ResourceKeys.bvhl();
            VerticalFlex fieldArea = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            fieldArea.Caption = ResourceKeys.bvhi();
            fieldArea.Order = nextOrder();
            fieldArea.ExtraAttributes = ResourceKeys.bvhl();
            ListViewModel scratchList = new ListViewModel();
            ListModelBase listModel = page.ListModel();
            // The scan below matches BuildSearchModel. It keeps the first hidden-node pick list,
            // the first text input, all date fields and the last number input.
            if (page.TargetType() == MenuTargetType.Form)
            {
                SysSetFormField pickField = null;
                SysSetFormField numberField = null;
                SysSetFormField textField = null;
                List<SysSetFormField> dateFields = new List<SysSetFormField>();
                foreach (string key in fields.Keys)
                {
                    var field = fields[key];
                    if (field.Display)
                    {
                        if (field.TagType == TagType.picklist)
                        {
                            if (page.DataContext().GetContextInfo().IsNodeHidden(field.PickListSNO) && pickField == null)
                            {
                                pickField = field;
                            }
                        }
                        else if (field.TagType == TagType.inputtext)
                        {
                            if (textField == null)
                            {
                                textField = field;
                            }
                        }
                        else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                        {
                            dateFields.Add(field);
                        }
                        else if (field.TagType == TagType.inputnumber)
                        {
                            numberField = field;
                        }
                    }
                }
                bool grouped = false;
                // Same grouping condition as the runtime search: at least four fields in the
                // dictionary, a text field, and a pick list or date field.
                if (fields.Count >= 4 && textField != null)
                {
                    if (pickField != null || dateFields.Count > 0)
                    {
                        HorizontalFlex flex = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                        flex.Caption = ResourceKeys.bvhk();
                        // Order numbers follow call order. If nextOrder counts from 1, searchFlex
                        // gets 1, fieldArea 2, this group flex 3 and the text designer 4. The
                        // pick-list or date designer gets 5 only when its factory runs.
                        flex.Order = nextOrder();
                        flex.ExtraAttributes = ResourceKeys.aqda();
                        TextDesigner textDesigner = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
                        textDesigner.Caption = ResourceKeys.bvhm();
                        // The grouped text field is written directly as a TextDesigner and does
                        // not go through AddDesignColumn, so it gets no column entry in scratchList.
                        textDesigner.Text = BuildBindingExpression(textField, page.GetDisplayName(textField.SerialNo), keepName, altWrapping);
                        textDesigner.Order = nextOrder();
                        flex.Children.Add(textDesigner);
                        grouped = true;
                        if (pickField != null)
                        {
                            AddDesignColumn(flex, nextOrder, pickField, listModel, page.GetDisplayName(pickField.SerialNo), pickField.BindOrAlias, scratchList, page, true, () =>
                             {
                                 // Pick list bindings pass withSuffix = true, so the display name gets the
                                 // extra suffix before the wrapping is applied.
                                 return CreateTextDesigner(ResourceKeys.bzjv(), BuildBindingExpression(pickField, page.GetDisplayName(pickField.SerialNo), keepName, altWrapping, true), nextOrder());
                             });
                        }
                        else
                        {
                            // With no usable pick list, the first date field joins the group, as
                            // in the runtime search.
                            AddDesignColumn(flex, nextOrder, dateFields[0], listModel, page.GetDisplayName(dateFields[0].SerialNo), dateFields[0].BindOrAlias, scratchList, page, true, () =>
                            {
                                return CreateTextDesigner(ResourceKeys.bzjw(), BuildBindingExpression(dateFields[0], page.GetDisplayName(dateFields[0].SerialNo), keepName, altWrapping), nextOrder());
                            });
                        }

                        fieldArea.Children.Add(flex);
                    }
                }
                foreach (string key in fields.Keys)
                {
                    SysSetFormField field = fields[key];
                    if (field.Display)
                    {
                        // Fields placed in the group row are skipped. dateFields[0] is read only
                        // when grouping used a date field, so the list cannot be empty there.
                        if (grouped)
                        {
                            if (field == textField)
                            {
                                continue;
                            }
                            else if (pickField != null)
                            {
                                if (field == pickField)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (field == dateFields[0])
                                {
                                    continue;
                                }
                            }

                        }

                        string displayName = page.GetDisplayName(field.SerialNo);

                        if (field.TagType == TagType.ctrimage)
                        {
                            AddDesignColumn(fieldArea, nextOrder, field, listModel, displayName, field.BindOrAlias, scratchList, page, true, () =>
                            {
                                BindableControl image = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageControl) as BindableControl;
                                image.Order = nextOrder();
                                // altWrapping picks one of two image kinds. keepName picks which of two prefixes
                                // goes before the serial number in the image binding.
                                image.Kind = altWrapping ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                                image.Caption = ResourceKeys.aqbz();
                                if (!keepName)
                                {
                                    // The image binding uses a fixed name with one of two prefixes
                                    // joined to the field's raw serial number, not to its display
                                    // name.
                                    image.AddBinding(ResourceKeys.aqca(), ResourceKeys.aqcp() + field.SerialNo, AttributeValueQuote.SingleQuote);
                                }
                                else
                                {
                                    image.AddBinding(ResourceKeys.aqca(), ResourceKeys.bsxw() + field.SerialNo, AttributeValueQuote.SingleQuote);
                                }
                                // The default value is set to a fixed resource after the binding.
                                image.DefaultValue = ResourceKeys.ahpr();
                                return image;

                            });
                        }
                        else
                        {
                            AddDesignColumn(fieldArea, nextOrder, field, listModel, displayName, field.BindOrAlias, scratchList, page, true, () =>
                            {
                                // Pick lists return early with the pick-list class and a suffixed
                                // binding. Date fields keep the default class. The chosen number
                                // or text field gets its own class, and the rest keep the default.
                                string css = ResourceKeys.ahpr();
                                if (field.TagType == TagType.picklist)
                                {
                                    css = ResourceKeys.bzjx();
                                    return CreateTextDesigner(ResourceKeys.bzkc() + css, BuildBindingExpression(field, displayName, keepName, altWrapping, true), nextOrder());
                                }
                                if (field.TagType != TagType.ctrdate && field.TagType != TagType.ctrdatetime)
                                {
                                    if (numberField == field)
                                    {
                                        css = ResourceKeys.bzjy();
                                    }
                                    else if (textField == field)
                                    {
                                        css = ResourceKeys.bzjz();
                                    }
                                }
                                return CreateTextDesigner(ResourceKeys.bzkc() + css, BuildBindingExpression(field, displayName, keepName, altWrapping, false), nextOrder());
                            });
                        }
                    }

                }
            }
            else if (page.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField field in page.ReportMain().ReportFields)
                {
                    if (field.IsEnabled)
                    {
                        AddDesignColumn(fieldArea, nextOrder, field, listModel, field.Name, field.BindOrAlias, scratchList, page, true, () =>
                         {
                             // Report designers come from TextDesigner.Instance, not the model
                             // registry, and get fixed caption and extra attributes.
                             TextDesigner designer = TextDesigner.Instance();
                             designer.Caption = ResourceKeys.bzka();
                             designer.Order = nextOrder();
                             designer.ExtraAttributes = ResourceKeys.bzkd();
                             designer.Text = field.BindOrAlias + ResourceKeys.bzkb() + field.Name + ResourceKeys.aqcg();
                             return designer;
                         });
                    }
                }
            }
            // The field area is always the first child of searchFlex.
            searchFlex.Children.Add(fieldArea);
            // withButtons controls whether the button row is built. Without it the design search holds only
            // the field area.
            if (withButtons)
            {
                HorizontalFlex buttonRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                buttonRow.Caption = ResourceKeys.aqcz();
                buttonRow.Order = nextOrder();
                buttonRow.ExtraAttributes = ResourceKeys.aqda();
                // The design flag is true and nextOrder is passed on, so the buttons keep the same
                // order sequence after the field controls.
                OperateButtonBuilder.Generate(page, null, true, buttonRow, buttonEvents, nextOrder);
                searchFlex.Children.Add(buttonRow);
            }
            // Same footer handling as the runtime search, but the panel is a design model numbered
            // from nextOrder.
            if (scratchList.HasFooter)
            {
                if (listModel != null)
                {
                    scratchList.Title = BoolConditionsInfo.GetLeadingPart(listModel.GetReadOnlyFilter(), true);
                    scratchList.ViewTypeCode = page.ListRowCount();
                }

                if (scratchList.IsCustomView)
                {
                    BaseDesignModel panel = scratchList.BuildDesignModel(nextOrder);

                    extraModels.Add(panel);
                }
            }
            return searchFlex;
        }
        /// <summary>
        /// Creates one search column, shapes it with ApplyFieldColumn in search mode, and copies
        /// the resulting icon, URL, key and labels onto the column's Model. It then adds that model
        /// to the container and the column to the scratch list. The factory is passed on as is, so
        /// it runs only when no custom control resolves.
        /// </summary>
        private static void AddSearchColumn(ChildContainerModel container, ReportFormFieldModel field, ListModelBase listModel, string displayName, string name, ListViewModel listView, PageViewModel page, bool useFactory, Func<BaseModel> factory)
        {
            ControlProperties newColumn = new ControlProperties();
            newColumn.Tooltip = ResourceKeys.bsxw() + displayName;
            newColumn.Name = name;
            ControlProperties column = newColumn;
            ApplyFieldColumn(true, false, column, field, listModel, displayName, listView, page, true, factory);
            if (!string.IsNullOrEmpty(column.Icon))
            {
                // Each shaped setting is copied only when it is non-empty. The icon becomes extra
                // value text, the URL a display binding and the key an event binding.
                column.Model.AppendValueText(column.Icon);
            }
            if (!string.IsNullOrEmpty(column.Url))
            {
                column.Model.AddDisplayBinding(column.Url);
            }
            if (!string.IsNullOrEmpty(column.Key))
            {
                column.Model.AddEventBinding(column.Key);
            }
            //设置绑定字段.
            column.Model.AddBindings(column.Labels, AttributeValueQuote.SingleQuote);
            // The model goes into the layout, and the column goes into the scratch list. That is
            // how BuildSearchModel later sees HasFooter and the columns.
            container.Children.Add(column.Model);
            listView.Columns.Add(column);
        }
        /// <summary>
        /// Design-time version of AddSearchColumn. It copies the shaped values onto the column's
        /// DesignModel: the icon as caption text, the URL as a binding script, the key as the
        /// script source and the labels as attributes. nextOrder is not read here and is only used
        /// inside the factories.
        /// </summary>
        private static void AddDesignColumn(ContainerModel2 container, Func<int> nextOrder, ReportFormFieldModel field, ListModelBase listModel, string displayName, string name, ListViewModel listView, PageViewModel page, bool useFactory, Func<BaseAttr> factory)
        {
            ControlProperties newColumn = new ControlProperties();
            newColumn.Tooltip = ResourceKeys.bsxw() + displayName;
            newColumn.Name = name;
            ControlProperties column = newColumn;
            // Design columns pass isDesign = true, so a custom control setting never replaces the
            // factory's designer.
            ApplyFieldColumn(false, true, column, field, listModel, displayName, listView, page, true, factory);
            if (!string.IsNullOrEmpty(column.Icon))
            {
                column.DesignModel.AppendCaption(column.Icon);
            }
            if (!string.IsNullOrEmpty(column.Url))
            {
                column.DesignModel.Binding.LoadScript(column.Url);
            }
            if (!string.IsNullOrEmpty(column.Key))
            {
                column.DesignModel.ScriptSource = column.Key;
            }
            column.DesignModel.AppendAttributes(column.Labels);
            container.Children.Add(column.DesignModel);
            listView.Columns.Add(column);
        }
        /// <summary>
        /// When keepName is true the display name is used unchanged after a prefix. Otherwise the optional
        /// suffix is appended, then the first letter is lowered, so "OrderNo" becomes "orderNo". altWrapping
        /// only picks the wrapping pair.
        /// </summary>
        private static string BuildBindingExpression(SysSetFormField field, string displayName, bool keepName, bool altWrapping, bool withSuffix = false)
        {
            string expression = ResourceKeys.ahpr();
            // With keepName true, withSuffix is ignored and the display name keeps its case. For
            // example, "OrderNo" gives a fixed prefix followed by "OrderNo".
            if (keepName)
            {
                expression = ResourceKeys.auhk() + displayName;
            }
            else
            {
                // For example, "OrderNo" with withSuffix true becomes "OrderNo" plus the suffix
                // resource, and then "orderNo" plus that suffix.
                expression = withSuffix ? displayName + ResourceKeys.ajto() : displayName;
                expression = CaseConverter.LowerFirstLetter(expression);
            }
            // Both wrapping pairs are fixed resources. altWrapping picks the pair and leaves the
            // inner expression unchanged.
            if (altWrapping)
            {
                return ResourceKeys.bvhn() + expression + ResourceKeys.aqce();
            }
            return ResourceKeys.btlr() + expression + ResourceKeys.aqcg();
        }
        /// <summary>
        /// Creates a registry-backed text designer with the given caption, text and order number.
        /// The order is evaluated by the caller, so each call to this helper uses one number from
        /// nextOrder.
        /// </summary>
        private static TextDesigner CreateTextDesigner(string caption, string text, int order)
        {
            TextDesigner designer = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            designer.Caption = caption;
            designer.Text = text;
            designer.Order = order;
            return designer;
        }
        /// <summary>
        /// After the base applies the node's attributes, the component builds its list view from
        /// the processor's options and source. Parsing a node therefore triggers the whole list
        /// construction.
        /// </summary>
        internal override void ApplyNodeAttributes(HtmlNode node, HtmlNodeProcessor processor)
        {
            base.ApplyNodeAttributes(node, processor);
            Build(processor.options, processor.source);
        }
        /// <summary>
        /// After base parsing, the models set aside in childModels are appended to the caller's
        /// list.
        /// </summary>
        internal override void ParseNode(HtmlNode node, HtmlNodeProcessor processor, List<BaseModel> models)
        {
            base.ParseNode(node, processor, models);
            CollectChildren(models);
        }
        /// <summary>
        /// Stores page and writer first because BuildModel and BuildTitleBar read them through
        /// MenuItem and Context. Nothing is built for a null page or for target types other than
        /// form and report.
        /// </summary>
        internal void Build(PageViewModel page, CodeWriterBase writer)
        {
            MenuItem = page;
            Context = writer;
            if (MenuItem != null)
            {
                if (MenuItem.TargetType() == MenuTargetType.Form || MenuItem.TargetType() == MenuTargetType.Report)
                {
                    string bindingName = ResourceKeys.awjq();
                    int rowCount = MenuItem.ListRowCount();
                    bool showLabel = true;
                    // A sub-page, meaning index above 0, RunAt of 1 and an existing parent, binds
                    // under a name composed from the parent's current form and this form. It also
                    // hides the list label. Otherwise the binding name is a fixed resource.
                    if (MenuItem.index > 0 && MenuItem.Form().RunAt == 1 && MenuItem.ParentPage() != null)
                    {
                        bindingName = NameHelpers.ComposeBinding(MenuItem.ParentPage().CurrentForm().Name, MenuItem.Form().Name);
                        showLabel = false;
                    }
                    ListViewModel listView = new ListViewModel();
                    listView.Width = LayoutWidth;
                    listView.UseSimpleLayout = true;
                    listView.ShowLabel = showLabel;
                    // Summary display follows the page's sort configuration, and editability
                    // follows whether it has a group-by.
                    listView.ShowSummary = MenuItem.IsSortConfigured();
                    listView.IsEditable = MenuItem.HasGroupBy();

                    // The summary text is taken from the list model's display format only when
                    // summaries are shown and the format is non-empty.
                    if (listView.ShowSummary && !string.IsNullOrEmpty(MenuItem.ListModel().GetDisplayFormat()))
                    {
                        listView.SummaryText = MenuItem.ListModel().GetDisplayFormat();
                    }
                    if (MenuItem.ListModel != null)
                    {
                        listView.FooterSpan = MenuItem.ListModel().GetColumns();
                    }
                    listView.ViewTypeCode = rowCount;
                    // Field-list mode uses a fixed class name and a border. Otherwise the class
                    // name is the binding name chosen above.
                    listView.ClassName = IsFieldListMode ? ResourceKeys.bvho() : bindingName;
                    listView.ShowBorder = IsFieldListMode;
                    // Sub-pages get the List title-bar type, and the top page, with index 0 or
                    // below, gets MainList.
                    BuildModel(listView, MenuItem, MenuItem.Form(), MenuItem.FormFieldMap(), (MenuItem.index > 0 ? GTitleBarType.List : GTitleBarType.MainList));
                    // The list is added after BuildModel. In the custom-view case BuildModel has
                    // already moved the earlier children into the list's container and cleared
                    // them, so the list view is then this component's only child.
                    this.Children.Add(listView);
                }
            }
        }
        internal override void WriteNode(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteNode(output, configData);
        }
        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteBindAttributes(output, configData);

        }
    }
}
