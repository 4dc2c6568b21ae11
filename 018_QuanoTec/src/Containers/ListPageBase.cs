/*
 * Builds the model tree for a list page of a form or a report and then renders it.
 * InitializeWriter runs the base setup and writes the template body. WriteFile assembles a
 * ListComponent root in this order: a header block from BuildBlock (search bar, operate buttons,
 * pivot or gantt or category pickers, a search popup, import and export widgets), unless the list
 * layout marks a tree view; then either the models parsed by ReadHtml from the custom list layout
 * HTML, or a body chosen from the page flags (tree, calendar, pivot, gantt or an auto list with a
 * pager). BuildBlock hands its category pick list back to WriteFile by ref, and ReadHtml hands
 * back its two tree flags the same way. Subclasses can add to the search panel through
 * OnConfigureExtraArea and build field widgets with CreateFieldModel.
 */
using System;
using System.Collections.Generic;
using ActionRoutes;
using App.Scripting;
using App.Wrappers;
using Core;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using Models;
using PageGeneration;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using ListHeader = Widgets.ListHeader;

namespace Containers
{
    /// <summary>
    /// Base writer for list pages; every page-specific value is read through PageDefinition(),
    /// which may describe a form or a report depending on its TargetType().
    /// </summary>
    internal abstract class ListPageBase : PageWriterBase
    {
        /// <summary>
        /// The current item key is the page type name, so every list page of the same type reports
        /// the same key.
        /// </summary>
        internal override string CurrentItemKey()
        {
            return GetPageTypeName();
        }

        /// <summary>
        /// Base initialization runs first, so the master block is written after whatever state the
        /// base writer sets up.
        /// </summary>
        internal override void InitializeWriter()
        {
            base.InitializeWriter();

            BuildMasterBlock();
        }

        /// <summary>
        /// Creates the output writer, writes the body into it, and then writes the template body
        /// with a fixed resource value.
        /// </summary>
        private void BuildMasterBlock()
        {
            TemplateCodeWriter writer = CreateOutput();
            WriteBody(writer);
            WriteTemplateBody(ResourceKeys.ahpr());
        }

        /// <summary>
        /// Reads the custom list layout HTML, parses it into models and copies the children of its
        /// list container into models. Returns true only when the HTML is not short or blank and a
        /// ChildContainerModel is found under the tag style key. On false, models and both ref
        /// flags are left as they were. The flags are set only for FormList2 or ReportList2
        /// containers; any other container type still returns true with the flags unchanged.
        /// </summary>
        private bool ReadHtml(List<BaseModel> models, ref bool isReportTreeView, ref bool isLeftTreeView, PageViewModel page)
        {
            // The target type selects both the HTML source (report main or form) and, on the next
            // line, the tag style name used to find the container.
            string html = PageDefinition().TargetType() == MenuTargetType.Report ? page.ReportMain().ListLayoutHtml : page.Form().ListLayoutHtml;
            string TagStyle = PageDefinition().TargetType() == MenuTargetType.Report ? ModelTagStyle.ReportList.ToString() : ModelTagStyle.FormList.ToString();
            if (!PageBuilder.IsShortOrBlank(html))
            {
                // The marker replacement happens before parsing, so the parser only ever sees the
                // replaced text.
                string htmlReplace = html.Replace(ResourceKeys.akal(), ResourceKeys.aiym());
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(htmlReplace);
                var parser = new HtmlModelParser();
                var models1 = new List<BaseModel>();
                // The parser fills a scratch list and gets this writer as context; only the
                // container's children reach the caller's list, not the container itself.
                parser.ParseNode(doc.DocumentNode, models1, page, this);
                // The as cast yields null both when no model has this key and when the model found
                // is not a ChildContainerModel; either way the method falls through to return
                // false.
                var container = HtmlModelParser.FindModelByKey(models1, TagStyle) as ChildContainerModel;
                if (container != null)
                {
                    models.AddRange(container.Children);
                    if (container is FormList2)
                    {
                        var rootReact = container as FormList2;
                        // FormList2 carries the two flags in primaryKey and secondaryKey, while
                        // ReportList2 carries them in headerText and footerText; each flag is true
                        // only when its field equals the same resource value.
                        isReportTreeView = rootReact.primaryKey == ResourceKeys.almi();
                        isLeftTreeView = rootReact.secondaryKey == ResourceKeys.almi();
                    }
                    else if (container is ReportList2)
                    {
                        var rootReact = container as ReportList2;
                        isReportTreeView = rootReact.headerText == ResourceKeys.almi();
                        isLeftTreeView = rootReact.footerText == ResourceKeys.almi();
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the full page model under one ListComponent root and renders it at the end; every
        /// child is added to the root or to a panel nested in it.
        /// </summary>
        internal override void WriteFile(string tag)
        {
            // The root gets a fixed set of resource bindings before any child is added.
            ListComponent html = new ListComponent();
            html.SetValueText(ResourceKeys.bvqs());
            html.AddBinding(ResourceKeys.bjnn(), ResourceKeys.aknq(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqt(), ResourceKeys.ahvp(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqu(), ResourceKeys.ahxn(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqv(), ResourceKeys.bpvl(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqw(), ResourceKeys.bpvj(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqx(), ResourceKeys.bvqy(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvqz(), ResourceKeys.ahxn(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.bvra(), ResourceKeys.bvrb(), AttributeValueQuote.DoubleQuote);
            html.AddBinding(ResourceKeys.boxe(), ResourceKeys.bvrc(), AttributeValueQuote.DoubleQuote);

            // Stays null unless BuildBlock runs and the page is a category view; the category
            // branch below reads it.
            PickListNode pickList = null;

            bool isReportTreeView = false;
            // 是否存在左边tree导航
            bool isLeftTreeView = false;
            var allModels = new List<BaseModel>();

            // IsEmbed is true when the custom layout supplied the list body, which then replaces
            // the generated body.
            bool IsEmbed = ReadHtml(allModels, ref isReportTreeView, ref isLeftTreeView, PageDefinition());

            // The header is added before any body model, so it renders first; a layout flagged as
            // a report tree view gets no header at all.
            if (!isReportTreeView)
            {
                BuildBlock(html.Children, ref pickList);
            }

            if (IsEmbed)
            {
                // The parsed layout models follow the header, in the order the parser produced
                // them.
                html.Children.AddRange(allModels);
                // The pager uses the same bindings as the generated-body pager below, and is added
                // only when there is no left tree and export is off.
                if (!isLeftTreeView && !PageDefinition().IsExportEnabled())
                {
                    var dialog = new PageComponent();
                    dialog.AddBinding(ResourceKeys.aqfy(), ResourceKeys.bskq(), AttributeValueQuote.DoubleQuote);
                    dialog.AddBinding(ResourceKeys.akmq(), ResourceKeys.bskr(), AttributeValueQuote.DoubleQuote);
                    dialog.AddBinding(ResourceKeys.aqfz(), ResourceKeys.bsks(), AttributeValueQuote.DoubleQuote);
                    dialog.SetValueText(ResourceKeys.aqga());
                    html.Children.Add(dialog);
                }

                // Tree-view pages still need their in-row operate buttons, so RootBlockTip builds
                // them and stores them as temp data even for embedded layouts.
                if ((PageDefinition().TargetType() == MenuTargetType.Form && PageDefinition().Form().isReportTreeView)
                    || (PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().isReportTreeView))
                {
                    RootBlockTip(PageDefinition());
                }
            }
            else
            {
                // models is the target list for body widgets. It starts as the root's children and
                // is moved to the split container's right panel when a category tree is shown on
                // the left.
                var models = html.Children;
                if (PageDefinition().IsCategoryView())
                {
                    var splitContainer = new SplitContainer();
                    // Only tree-style pick lists get the split layout; any other pick list leaves
                    // the body widgets directly under the root.
                    if (pickList.IsTreeView || pickList.IsSelfTree)
                    {
                        var tree = new TreeWidget();
                        tree.SetValueText(string.Concat(tree.GetValueText(), ResourceKeys.bskj()));
                        tree.Name = ResourceKeys.bskk();
                        tree.Source = ResourceKeys.bskl();
                        tree.InlineStyle = ResourceKeys.bskm();
                        tree.Href = ResourceKeys.bskn();
                        splitContainer.LeftPanel.Children.Add(tree);
                        models = splitContainer.RightPanel.Children;
                        html.Children.Add(splitContainer);
                    }
                }

                // These view branches are exclusive and are checked in order: tree, calendar,
                // pivot (reports only), gantt, else the auto list. For example, a report flagged
                // both IsCalendarView and isReportPivot gets only the calendar.
                if (PageDefinition().TargetType() == MenuTargetType.Form && PageDefinition().Form().isReportTreeView
                    || PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().isReportTreeView)
                {
                    var vDiv = new TreeWidget();
                    vDiv.SetValueText(ResourceKeys.bvrd());
                    vDiv.Name = ResourceKeys.awjq();

                    // This overload sets the tree's source, class and link and also stores the
                    // in-row operate buttons for the page.
                    RootBlockTip(vDiv, PageDefinition());

                    models.Add(vDiv);
                }
                else if (((PageDefinition().TargetType() == MenuTargetType.Form && PageDefinition().Form().IsCalendarView)
                    || (PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().IsCalendarView)))
                {
                    var calendarView = new CalendarModel();
                    calendarView.SetValueText(ResourceKeys.bvre());
                    calendarView.AddBinding(ResourceKeys.bvrf(), ResourceKeys.bvrg(), AttributeValueQuote.DoubleQuote);
                    calendarView.AddBinding(ResourceKeys.bvrh(), ResourceKeys.bvri(), AttributeValueQuote.DoubleQuote);
                    calendarView.AddBinding(ResourceKeys.bvrj(), ResourceKeys.bvrk(), AttributeValueQuote.DoubleQuote);
                    models.Add(calendarView);
                }
                else if (PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().isReportPivot)
                {
                    var vDiv = new GridViewControl();
                    vDiv.SetValueText(ResourceKeys.bvrl());
                    vDiv.AddBinding(ResourceKeys.bvrm(), ResourceKeys.bvrn(), AttributeValueQuote.DoubleQuote);
                    vDiv.AddBinding(ResourceKeys.bvro(), ResourceKeys.aizx(), AttributeValueQuote.DoubleQuote);
                    models.Add(vDiv);
                }
                else if ((PageDefinition().TargetType() == MenuTargetType.Form && PageDefinition().Form().IsGanttView)
                    || (PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().IsGanttView))
                {
                    var vDiv = new GridViewControl();
                    vDiv.SetValueText(ResourceKeys.bvrp());
                    vDiv.AddBinding(ResourceKeys.bvrm(), ResourceKeys.bvrq(), AttributeValueQuote.DoubleQuote);
                    vDiv.AddBinding(ResourceKeys.bvro(), ResourceKeys.aizx(), AttributeValueQuote.DoubleQuote);
                    models.Add(vDiv);
                }
                else
                {
                    // In category view the list takes three quarters of the width, leaving room
                    // beside it; otherwise it takes the full width.
                    var listView = new AutoListComponent();
                    listView.LayoutWidth = PageDefinition().IsCategoryView() ? WidthType.ThreeQuarters : WidthType.Full;
                    listView.Build(PageDefinition(), this);
                    models.Add(listView);
                    // CollectChildren is given the same target list after the list view itself was
                    // added to it.
                    listView.CollectChildren(models);
                    // The pager is skipped when export is enabled, matching the embedded-layout
                    // branch.
                    if (!PageDefinition().IsExportEnabled())
                    {
                        var cPageBar = new PageComponent();
                        cPageBar.AddBinding(ResourceKeys.aqfy(), ResourceKeys.bskq(), AttributeValueQuote.DoubleQuote);
                        cPageBar.AddBinding(ResourceKeys.akmq(), ResourceKeys.bskr(), AttributeValueQuote.DoubleQuote);
                        cPageBar.AddBinding(ResourceKeys.aqfz(), ResourceKeys.bsks(), AttributeValueQuote.DoubleQuote);
                        cPageBar.SetValueText(ResourceKeys.aqga());
                        models.Add(cPageBar);
                    }
                }

                // The main-sub tab control is appended after whichever view branch ran, so it
                // always comes last in the target list.
                if (PageDefinition().IsMainSubView())
                {
                    var blockTabControl = new GridViewControl();
                    blockTabControl.SetValueText(ResourceKeys.bvrr());
                    blockTabControl.AddBinding(ResourceKeys.bvrm(), ResourceKeys.bvrs(), AttributeValueQuote.DoubleQuote);
                    blockTabControl.AddBinding(ResourceKeys.bvro(), ResourceKeys.aizx(), AttributeValueQuote.DoubleQuote);

                    models.Add(blockTabControl);
                }
            }
            // Rendering runs once, after the whole tree is built.
            RenderModel(html);
        }

        /// <summary>
        /// Builds the list header, appends it to views and returns it. When the page is a category
        /// view it also sets pickList to the node found for the page's referenced pick list.
        /// </summary>
        private ListHeader BuildBlock(List<BaseModel> views, ref PickListNode pickList)
        {
            var header = new ListHeader();

            var searchBar = new SearchHeadBar();
            searchBar.SetValueText(ResourceKeys.bvrt());
            searchBar.AddBinding(ResourceKeys.bvru(), ResourceKeys.bvrv(), AttributeValueQuote.DoubleQuote);
            searchBar.AddBinding(ResourceKeys.bvrw(), ResourceKeys.bvrx(), AttributeValueQuote.DoubleQuote);
            // The search names are appended to a fixed resource prefix to form this binding's
            // value.
            searchBar.AddBinding(ResourceKeys.bvry(), string.Concat(ResourceKeys.bvrz(), PageDefinition().GlobalSearchNames()), AttributeValueQuote.DoubleQuote);
            searchBar.AddBinding(ResourceKeys.aqfb(), ResourceKeys.bpvh(), AttributeValueQuote.DoubleQuote);

            bool hasSearchFields = PageDefinition().HasGlobalSearchFields();
            bool hasSearchText = PageDefinition().HasGlobalSearchText();
            // Each missing search kind adds its own extra binding, yet the bar itself is added
            // when at least one kind exists; with neither, it is dropped entirely.
            if (!hasSearchText)
            {
                searchBar.AddBinding(ResourceKeys.bvsa(), ResourceKeys.ahxn(), AttributeValueQuote.DoubleQuote);
            }
            if (!hasSearchFields)
            {
                searchBar.AddBinding(ResourceKeys.bvsb(), ResourceKeys.ahxn(), AttributeValueQuote.DoubleQuote);
            }
            if (hasSearchFields | hasSearchText)
            {
                header.Children.Add(searchBar);
            }

            var operates = new OperateButtonBuilder();
            operates.AddBinding(ResourceKeys.bvsc(), ResourceKeys.bpvn(), AttributeValueQuote.DoubleQuote);
            operates.AddBinding(ResourceKeys.bsju(), ResourceKeys.bvsd(), AttributeValueQuote.DoubleQuote);
            operates.TitleBarType = GTitleBarType.MainList;
            // The hidden state comes from ShouldShowSearch. When not hidden, the value text is
            // replaced; when hidden, text is appended to the existing value.
            operates.SetOperateHidden(PageDefinition().ShouldShowSearch());
            if (!operates.GetOperateHidden())
            {
                operates.SetValueText(ResourceKeys.bvse());
            }
            else
            {
                operates.AppendValueText(ResourceKeys.bvsf());
            }
            operates.OperatePageType = OpPageType.List;
            operates.OperateType = OpType.Global;
            // Buttons must be built before the count check and before ApplySearchButtonCaption,
            // since both read operates.Children.
            operates.BuildOperates(PageDefinition(), this);
            if (operates.Children.Count > 0)
            {
                // An empty button bar is left out of the header.
                header.Children.Add(operates);
            }

            ApplySearchButtonCaption(searchBar, operates);

            // The pivot dimension selector and the gantt picker are exclusive; pivot is checked
            // first and applies only to reports.
            if (PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().isReportPivot)
            {
                var dimension = new MetricsDimension();
                dimension.AddBinding(ResourceKeys.bvrf(), ResourceKeys.bvsg(), AttributeValueQuote.DoubleQuote);
                dimension.AddBinding(ResourceKeys.bvsh(), ResourceKeys.bvsi(), AttributeValueQuote.DoubleQuote);
                header.Children.Add(dimension);
            }
            else if (PageDefinition().TargetType() == MenuTargetType.Form && PageDefinition().Form().IsGanttView
                || PageDefinition().TargetType() == MenuTargetType.Report && PageDefinition().ReportMain().IsGanttView)
            {
                var outer = new HorizontalLayout();
                outer.SetValueText(ResourceKeys.bvsj());
                var inner = new HorizontalLayout();
                inner.SetValueText(ResourceKeys.bvsk());
                var label = new SpanContainer();
                label.SetValueText(ResourceKeys.bvsl());
                var labelText = new RawText(ResourceKeys.bvsm());
                label.Children.Add(labelText);
                inner.Children.Add(label);
                var picker = new PickListTag();
                picker.SetValueText(string.Concat(picker.GetValueText(), ResourceKeys.bvsn()));
                picker.SetIsBound(true);
                picker.SetBindingId(ResourceKeys.bvso());
                picker.AddBinding(ResourceKeys.aqfi(), ResourceKeys.bvsp(), AttributeValueQuote.DoubleQuote);
                picker.AddBinding(ResourceKeys.blvr(), ResourceKeys.bvsq(), AttributeValueQuote.DoubleQuote);
                picker.AddBinding(ResourceKeys.avxo(), ResourceKeys.bvsr(), AttributeValueQuote.DoubleQuote);
                inner.Children.Add(picker);
                outer.Children.Add(inner);
                header.Children.Add(outer);
            }

            if (PageDefinition().IsCategoryView())
            {
                // The pick list node is looked up by the page's referenced pick list name in the
                // project context.
                pickList = ProjectContext().GetContextInfo().FindNode(PageDefinition().RefPickList());
                var outer = new HorizontalLayout();
                outer.SetValueText(ResourceKeys.bvsj());
                var inner = new HorizontalLayout();
                inner.SetValueText(ResourceKeys.bvsk());
                inner.AddDisplayBinding(ResourceKeys.bouw());
                var label = new SpanContainer();
                label.SetValueText(ResourceKeys.bvsl());
                var labelText = new RawText(ResourceKeys.bvss());
                label.Children.Add(labelText);
                inner.Children.Add(label);
                // A root pick list gets a bound picker with a binding name; any other gets an
                // unbound picker with a different value text. Both share the same three bindings.
                if (pickList.IsRoot)
                {
                    var picker = new PickListTag();
                    picker.SetValueText(string.Concat(picker.GetValueText(), ResourceKeys.bvsn()));
                    picker.SetIsBound(true);
                    picker.SetBindingId(pickList.Name);
                    picker.SetBindingName(ResourceKeys.bskk());
                    picker.AddBinding(ResourceKeys.aqfi(), ResourceKeys.bsko(), AttributeValueQuote.DoubleQuote);
                    picker.AddBinding(ResourceKeys.blvr(), ResourceKeys.bskp(), AttributeValueQuote.DoubleQuote);
                    picker.AddBinding(ResourceKeys.avxo(), ResourceKeys.bvst(), AttributeValueQuote.DoubleQuote);
                    inner.Children.Add(picker);
                }
                else
                {
                    var picker = new PickListTag();
                    picker.SetValueText(string.Concat(picker.GetValueText(), ResourceKeys.bvsu()));
                    picker.SetIsBound(false);
                    picker.SetBindingId(pickList.Name);
                    picker.AddBinding(ResourceKeys.aqfi(), ResourceKeys.bsko(), AttributeValueQuote.DoubleQuote);
                    picker.AddBinding(ResourceKeys.blvr(), ResourceKeys.bskp(), AttributeValueQuote.DoubleQuote);
                    picker.AddBinding(ResourceKeys.avxo(), ResourceKeys.bvst(), AttributeValueQuote.DoubleQuote);
                    inner.Children.Add(picker);
                }
                outer.Children.Add(inner);
                header.Children.Add(outer);
            }

            // The search popup exists only when the page has global search fields; subclasses fill
            // its panel through OnConfigureExtraArea.
            if (hasSearchFields)
            {
                var popup = new PopupWindowWidget();
                popup.AddBinding(ResourceKeys.bvsc(), ResourceKeys.bpvp(), AttributeValueQuote.DoubleQuote);
                popup.AddBinding(ResourceKeys.ajwu(), ResourceKeys.bvsv(), AttributeValueQuote.DoubleQuote);
                popup.SetValueText(string.Concat(popup.GetValueText(), ResourceKeys.bvsw()));
                popup.AddBinding(ResourceKeys.bsju(), ResourceKeys.bvsx(), AttributeValueQuote.DoubleQuote);
                var searchPanel = new SearchPanel();
                OnConfigureExtraArea(searchPanel, PageDefinition());
                popup.Children.Add(searchPanel);
                header.Children.Add(popup);
            }

            // Import and export widgets always end up as the last header children.
            AddImportExport(header.Children);
            views.Add(header);
            return header;
        }

        /// <summary>
        /// Adds one export or import widget per page operate, in operate order. An operate flagged
        /// as both export and import only gets the export widget, and operates with neither flag
        /// add nothing.
        /// </summary>
        private void AddImportExport(List<BaseModel> views)
        {
            foreach (SysOperate operate in PageDefinition().Operates())
            {
                if (operate.IsExport)
                {
                    var export = new ExportXlsComponent();
                    export.AddBinding(ResourceKeys.bvsy(), operate.ShowName, AttributeValueQuote.DoubleQuote);
                    // Both export bindings are built as prefix, operate name and a fixed suffix,
                    // and they differ only in the suffix.
                    export.AddBinding(ResourceKeys.bvsz(), string.Concat(ResourceKeys.aiix(), operate.Name, ResourceKeys.beur()), AttributeValueQuote.DoubleQuote);
                    export.AddBinding(ResourceKeys.bvta(), string.Concat(ResourceKeys.aiix(), operate.Name, ResourceKeys.btcl()), AttributeValueQuote.DoubleQuote);
                    views.Add(export);
                }
                else if (operate.IsImport)
                {
                    var import = new ImportExcel();
                    import.AddBinding(ResourceKeys.bvsy(), operate.ShowName, AttributeValueQuote.DoubleQuote);
                    import.AddBinding(ResourceKeys.bvsz(), string.Concat(ResourceKeys.aiix(), operate.Name, ResourceKeys.beur()), AttributeValueQuote.DoubleQuote);
                    // The import URL is a leading separator followed by the joined root namespace,
                    // category, page type and action name.
                    string importUrl = string.Concat(ResourceKeys.ajsh(), QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { RootNamespaceName(), CategoryName(), GetPageTypeName(), operate.ActionName }));
                    // The template URL is the import URL with a fixed suffix, so the two always
                    // share the same base.
                    string templateUrl = string.Concat(importUrl, ResourceKeys.bqbb());
                    import.AddBinding(ResourceKeys.bvtb(), importUrl, AttributeValueQuote.DoubleQuote);
                    import.AddBinding(ResourceKeys.bvtc(), templateUrl, AttributeValueQuote.DoubleQuote);
                    views.Add(import);
                }
            }
        }

        /// <summary>
        /// Sets the tree widget's source, class and link, then stores the page's buttons with
        /// OpType.InRow, whatever the caller's default would be.
        /// </summary>
        private void RootBlockTip(TreeWidget tree, PageViewModel page, GTitleBarType titleBarType = GTitleBarType.MainList)
        {
            tree.Source = ResourceKeys.bvtd();
            tree.CssClass = ResourceKeys.bvte();
            tree.Href = ResourceKeys.bvtf();
            RootBlockTip(page, titleBarType, OpType.InRow);
        }

        /// <summary>
        /// Builds the operate button layout for the page, choosing report-list or form-list buttons
        /// from its target type. The buttons are stored as temp data under the page's target name
        /// plus a fixed suffix, and only when at least one exists; an empty layout stores nothing.
        /// </summary>
        private void RootBlockTip(PageViewModel page, GTitleBarType titleBarType = GTitleBarType.MainList, OpType opType = OpType.InRow)
        {
            var operates = new OperateButtonBuilder { TitleBarType = titleBarType };
            operates.OperatePageType = page.TargetType() == MenuTargetType.Report ? OpPageType.ReportList : OpPageType.FormList;
            operates.OperateType = opType;
            operates.SetPageModel(page);
            operates.SetLayoutModel(this);
            HorizontalLayout layout = operates.BuildOperateModel(page, titleBarType, opType);
            if (layout.Children.Count > 0)
            {
                LanguageSet().SetTempData(page.TargetName() + ResourceKeys.bsxj(), layout.Children);
            }
        }

        /// <summary>
        /// Picks the search bar's button binding from the operate bar. The cases are checked in
        /// order: hidden; exactly one default-detail button; no buttons; otherwise. Hidden and zero
        /// buttons give the same binding.
        /// </summary>
        private void ApplySearchButtonCaption(SearchHeadBar searchBar, OperateButtonBuilder operates)
        {
            if (operates.GetOperateHidden())
            {
                searchBar.AddBinding(ResourceKeys.bvtg(), ResourceKeys.bout(), AttributeValueQuote.DoubleQuote);
                return;
            }
            // With a single default-detail button, the search bar takes the button's own caption.
            // For example, a button with caption "New" yields "New", and an empty caption yields a
            // fixed resource value instead.
            if (operates.Children.Count == 1 && (operates.Children[0] as OperateButtonModel).GetButtonSpec() == SysDefaultOperate.CreateDefaultDetail().GetDescription())
            {
                searchBar.AddBinding(ResourceKeys.bvth(), ResourceKeys.bvti(), AttributeValueQuote.DoubleQuote);
                if (!string.IsNullOrEmpty((operates.Children[0] as CommandButtonModel).GetCaption()))
                {
                    searchBar.AddBinding(ResourceKeys.bvtg(), (operates.Children[0] as CommandButtonModel).GetCaption(), AttributeValueQuote.DoubleQuote);
                    return;
                }
                searchBar.AddBinding(ResourceKeys.bvtg(), ResourceKeys.ahxn(), AttributeValueQuote.DoubleQuote);
                return;
            }
            if (operates.Children.Count == 0)
            {
                searchBar.AddBinding(ResourceKeys.bvtg(), ResourceKeys.bout(), AttributeValueQuote.DoubleQuote);
                return;
            }
            searchBar.AddBinding(ResourceKeys.bvth(), ResourceKeys.bvtj(), AttributeValueQuote.DoubleQuote);
        }

        /// <summary>
        /// Hook for subclasses to fill the search popup's panel; the default adds nothing. It is
        /// called only when the page has global search fields.
        /// </summary>
        protected virtual void OnConfigureExtraArea(SearchPanel searchPanel, PageViewModel page)
        {
        }

        /// <summary>
        /// Creates the widget for one field. A custom control registered under the field's search
        /// id is tried first, with the id lowercased and then as given; objectCreate is the
        /// fallback when none is found. The result gets the field's value binding, column title,
        /// conditions and override properties, and is returned.
        /// </summary>
        protected BaseModel CreateFieldModel(string modelPath, string FieldPrefix, string extraDesignMapping, ReportFormFieldModel field, string propName, bool isSearch, bool isExtraField, Func<BaseModel> objectCreate)
        {
            BaseModel formItem = null;
            if (field.PropClickFunSearchMappingType == CommonFieldSearchMappingType.CusControl && !string.IsNullOrEmpty(field.PropSearchFieldId))
            {
                formItem = ModelRegistry.ResolveModel(field.PropSearchFieldId.ToLower(), field.PropSearchFieldId);
            }
            if (formItem == null)
            {
                formItem = objectCreate();
            }
            if (!string.IsNullOrEmpty(field.PropSearchRequestEntityTypeName))
            {
                formItem.AppendValueText(field.PropSearchRequestEntityTypeName);
            }

            string path = modelPath;
            // The path gets a suffix only for search widgets, chosen by isExtraField. For example,
            // a non-extra search field uses modelPath plus the second suffix, and a non-search
            // field keeps modelPath unchanged.
            if (isSearch)
            {
                if (isExtraField)
                {
                    path = modelPath + ResourceKeys.bvjy();
                }
                else
                {
                    path = modelPath + ResourceKeys.bvjz();
                }
            }

            // RemoveAndAddProp skips both the value binding and the two-way binding;
            // ReserveAndAddProp skips only the column title below.
            if (field.PropSearchOverrideType != PropOverrideType.RemoveAndAddProp)
            {
                formItem.AppendBinding(propName, path + ResourceKeys.awzr(), AttributeValueQuote.DoubleQuote);
                formItem.AddTwoWayBindingRaw(ResourceKeys.aizf(), ResourceKeys.aqcf() + path + ResourceKeys.aqcg());
            }

            // The column title applies only to ComponentModel2 widgets whose override type is
            // neither RemoveAndAddProp nor ReserveAndAddProp.
            if (field.PropSearchOverrideType != PropOverrideType.RemoveAndAddProp && field.PropSearchOverrideType != PropOverrideType.ReserveAndAddProp && formItem is ComponentModel2)
            {
                ApplyColumnTitle((ComponentModel2)formItem, FieldPrefix, path, field);
            }

            string conditions = ResourceKeys.ahpr();
            // Only the leading part of the request entity expression becomes the conditions
            // binding; with no request entity, no conditions binding is added.
            if (!string.IsNullOrEmpty(field.PropSearchRequestEntity))
            {
                conditions = BoolConditionsInfo.GetLeadingPart(field.PropSearchRequestEntity, false);
                formItem.AddTwoWayBinding(ResourceKeys.bjmo(), conditions);
            }

            // Override search and cell-click properties are added after all the standard bindings,
            // using the same quoting.
            if (field.HasOverrideSearchProp)
            {
                Dictionary<string, string> searchProps = field.BuildSearchProps();
                Dictionary<string, string> clickProps = field.BuildCellClickProps(isExtraField);
                formItem.AddBindings(searchProps, AttributeValueQuote.DoubleQuote);
                formItem.AddBindings(clickProps, AttributeValueQuote.DoubleQuote);
            }
            return formItem;
        }

        /// <summary>
        /// Sets the component's text to a fixed prefix followed by the column alias.
        /// </summary>
        protected void ApplyColumnTitle(ComponentModel2 component, string FieldPrefix, string path, ColumnFieldModel column)
        {
            component.SetTextContent(ResourceKeys.bvrz() + column.Alias);
        }
    }
}
