/*
 * Renders page design models into markup, writing every element through the writer returned by
 * CurrentWriter() and through its attribute, inner and outer outputs. Models reach this writer by
 * calling back through RenderTo or Accept. The render methods then walk children, nav items,
 * groups, chart entries and content items, and build class names from fixed resource keys plus
 * order numbers, modes and labels. Style values take a separate path: ApplyComponentAttributes and
 * the size helpers turn attribute groups and script overrides into flat name/value arrays, scale
 * fractions to 750-based lengths, and pass them to ApplySelects inside scopes that set
 * currentClass. The shared state is PageData, which TableAttr_GenHtml must set before nav
 * rendering reads it, together with the attributes map and currentClass. Most list, binding and
 * option hooks are empty or return fixed values here, so any bound output depends on an override
 * of them.
 */
#pragma warning disable CS8602
#pragma warning disable 612,618
#pragma warning disable 4014
namespace App.Codegen
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using QuanoTec.Design;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Sys.Global;
    using com.jalvanix.ixritec.appcom.common.framework;
    using DallaRen;
    using Core;
    using Core2;
    using DataAccess;
    using Models;
    using Widgets;
    using PageGeneration;
    using Containers;
    using Storage;
    using Attributes;

    /// <summary>
    /// Holds no writer of its own: all output goes through the inherited CurrentWriter(), so
    /// callers decide where markup lands by changing the current writer between calls.
    /// </summary>
    internal class HtmlPageWriter : WriterStackBase
    {
        #region GenHtml
        /// <summary>
        /// Page-level data set by TableAttr_GenHtml. RenderNavTable reads its _colId as the
        /// selected item id, and IsGridColumn parses the same value as a column count.
        /// </summary>
        private PageDataAttr pageData;
        /// <summary>
        /// Read in RenderHeaderPart and RenderChartImage to decide whether a resolved target
        /// expression is added to a class list.
        /// </summary>
        private bool useBindingExpressions;
        /// <summary>
        /// Backing field for Hash; it is only stored and returned.
        /// </summary>
        private ZmHash hash;
        /// <summary>
        /// Called by NotifyChanged, and only when it is non-null.
        /// </summary>
        private DesignModelAction changedHandler;
        /// <summary>
        /// Called by NotifyInvoked, and only when it is non-null.
        /// </summary>
        private DesignModelNotifier invokedHandler;

        internal bool IsStandardHtml
        {
            // True for every LanguageType except FitHtml.
            get { return !(Language == LanguageType.FitHtml); }
        }

        internal virtual bool AllowsNesting
        {
            // The base writer always reports true; being virtual, a derived writer can return
            // false.
            get { return true; }
        }

        internal UiTransWriter AttrOutput
        {
            // Each access calls CurrentWriter() again, so the returned output follows any change
            // of the current writer between calls; InnerOutput and OuterOutput behave the same
            // way.
            get { return CurrentWriter().AttrWriter; }
        }

        internal UiTransWriter InnerOutput
        {
            get { return CurrentWriter().InnerWriter; }
        }

        internal UiTransWriter OuterOutput
        {
            // RenderLabel and RenderContent append comma-separated entries to this output,
            // separate from the element markup.
            get { return CurrentWriter().OuterWriter; }
        }

        /// <summary>
        /// Name-to-value map filled by AddAttr(string, string), AddAttrInline and AddAttrList.
        /// Dictionary.Add throws ArgumentException when the first two add a name that is already
        /// present.
        /// </summary>
        internal Dictionary<string, string> attributes = new Dictionary<string, string>();
        /// <summary>
        /// Scope key set by ApplyActionChild and reset to ResourceKeys.ahpr() by ApplyAction; no
        /// method of this class reads it.
        /// </summary>
        protected string currentClass = ResourceKeys.ahpr();

        internal HtmlPageWriter()
        {
        }

        internal void info_GenHtml(infoAttr info)
        {
            // The info attribute renders itself and calls back into this writer, so its parts land
            // in the same current writer.
            info.RenderTo(this);
        }

        internal virtual void AddAttr(string name, string value)
        {
            // Overload resolution picks this method only for exactly two string arguments. Calls
            // such as AddAttr(key, new string[] {...}) go to the params overload instead, which
            // forwards to ApplySelects and never touches this dictionary.
            attributes.Add(name, value);
        }

        internal virtual void AddAttrInline(string name, string value)
        {
            // Stores the value between two copies of ResourceKeys.aiww(); a name that is already
            // present throws, as in AddAttr.
            attributes.Add(name, ResourceKeys.aiww() + value + ResourceKeys.aiww());
        }

        internal void AddAttrList(Dictionary<string, string> newAtts)
        {
            // Merges without overwriting: a key already present keeps its value. Existing {a:1}
            // merged with {a:2, b:3} therefore gives {a:1, b:3}.
            foreach (var item in newAtts.Keys)
            {
                if (!attributes.ContainsKey(item))
                {
                    attributes.Add(item, newAtts[item]);
                }
            }
        }

        internal virtual void FileAttr_GenHtml(infoAttr attr)
        {
            // Renders only the footer part; the header and center parts go through CSSAttr_GenHtml
            // and JSAttr_GenHtml.
            attr.footerPart.RenderTo(this);
        }

        internal void Link_GenHtm(ModelListBase link)
        {
            // Renders the list model's children in their stored order.
            this.LinkList_GenHtm(link.Children);
        }

        internal virtual void LinkList_GenHtm(List<BaseDesignModel> linkList)
        {
            foreach (var item in linkList)
            {
                // RowsModel items are visited through Accept and every other model through
                // RenderModel, which calls its RenderTo; both paths call back into this writer.
                if (item is RowsModel)
                {
                    (item as RowsModel).Accept(this);
                }
                else
                {
                    this.RenderModel(item);
                }
            }
        }

        /// <summary>
        /// Empty in this class. The row index comes by reference, so an override can advance it
        /// across calls.
        /// </summary>
        internal virtual void RenderScopedHashes(ContainerModel2 container, string key, BindingEntry binding, Dictionary<string, object> columnDic, ref int rRowIndex)
        {

        }

        internal virtual void JSAttr_GenHtml(infoAttr info)
        {
            // Writes a line break to AttrOutput before the center part is rendered.
            files_GenSetting_AfterMeta();
            info.centerPart.RenderTo(this);
        }

        internal virtual void CSSAttr_GenHtml(infoAttr info)
        {
            info.headerPart.RenderTo(this);
        }

        internal void GenNavigateGoal_GenHtml(PageModel goal)
        {
            goal.RenderTo(this);
        }

        /// <summary>
        /// Flattens the map into alternating name/value entries for the params AddAttr. Each name
        /// passes through CssNameConverter.NormalizeName, and entries whose value is null or has an
        /// empty ToString() are skipped. For example, {width: 12, color: null} yields
        /// [NormalizeName(width), "12"]. When every entry is skipped, AddAttr still runs with an
        /// empty array.
        /// </summary>
        internal virtual void AddValueList(string key, Dictionary<string, object> values)
        {
            List<string> list = new List<string>();
            foreach (var item in values.Keys)
            {
                if (values[item] != null && !string.IsNullOrEmpty(values[item].ToString()))
                {
                    list.Add(CssNameConverter.NormalizeName(item));
                    list.Add(values[item].ToString());
                }
            }
            AddAttr(key, list.ToArray());
        }

        /// <summary>
        /// Same flattening as the object overload, for maps of strings such as those filled in
        /// ApplyComponentAttributes.
        /// </summary>
        internal virtual void AddValueList(string key, Dictionary<string, string> values)
        {
            List<string> list = new List<string>();
            foreach (var item in values.Keys)
            {
                if (values[item] != null && !string.IsNullOrEmpty(values[item].ToString()))
                {
                    list.Add(CssNameConverter.NormalizeName(item));
                    list.Add(values[item].ToString());
                }
            }
            AddAttr(key, list.ToArray());
        }

        internal virtual void AddAttr(string key, params string[] selects)
        {
            // Forwards to ApplySelects, whose body is empty in this class, so the base writer
            // records nothing for these calls.
            this.ApplySelects(key, selects);
        }

        /// <summary>
        /// Receives a flat array of alternating names and values, which may hold one pair or many;
        /// empty here.
        /// </summary>
        internal virtual void ApplySelects(string key, params string[] selects)
        {

        }

        internal virtual void ApplyAction(string key)
        {
            // Resets currentClass to ResourceKeys.ahpr() whatever key is passed. Scopes therefore
            // do not nest: ending an inner scope does not restore the outer one.
            currentClass = ResourceKeys.ahpr();
        }

        internal virtual void ApplyActionChild(string key)
        {
            // Makes key the current scope until the matching End method puts the default back.
            currentClass = key;
        }

        /// <summary>
        /// Begin and End pairs wrap ApplySelects calls: BeginDefaultScope sets currentClass to
        /// ResourceKeys.aklv(), and this method returns it to the default.
        /// </summary>
        internal virtual void EndDefaultScope()
        {
            this.ApplyAction(ResourceKeys.aklv());
        }

        internal virtual void BeginDefaultScope()
        {
            this.ApplyActionChild(ResourceKeys.aklv());
        }

        /// <summary>
        /// Opened by AddHalfPxAttributes, AddMixedSizeAttributes and ApplySizeAttributes around
        /// values formatted with FormatHalfPx.
        /// </summary>
        internal virtual void BeginHalfPxScope()
        {
            this.ApplyActionChild(ResourceKeys.akls());
        }

        internal virtual void EndHalfPxScope()
        {
            this.ApplyAction(ResourceKeys.akls());
        }

        /// <summary>
        /// Opened by AddDoublePxAttributes and ApplySizeAttributes around values formatted with
        /// FormatDoublePx.
        /// </summary>
        internal virtual void BeginDoublePxScope()
        {
            this.ApplyActionChild(ResourceKeys.asow());
        }

        internal virtual void EndDoublePxScope()
        {
            this.ApplyAction(ResourceKeys.asow());
        }

        /// <summary>
        /// Writes an opening header with a three-entry class list, renders the part's children and
        /// closes it. Link_GenHtm must stay between WriteIndent and WriteHeaderClose so the
        /// children land inside the element.
        /// </summary>
        internal virtual void RenderHeaderPart(HeaderPartModel header)
        {
            CurrentWriter().WriteHeaderOpen();
            string classNames = ResourceKeys.aiym();
            // headerIndex 0 gets the ResourceKeys.bkdt() suffix, while any later header (1, 2,
            // ...) gets bkdr, so the first header carries its own class.
            if (header.headerIndex > 0)
            {
                classNames += ResourceKeys.bkdr();
            }
            else
            {
                classNames += ResourceKeys.bkdt();
            }
            // The third class entry is a resolved target expression only when
            // useBindingExpressions is set; otherwise it is ResourceKeys.ahpr().
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkdu(), classNames, useBindingExpressions ? ResourceKeys.bkdv() + this.ResolveTargetText(ResourceKeys.bkdw(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), true, false) : ResourceKeys.ahpr() });
            CurrentWriter().WriteIndent();
            this.Link_GenHtm(header);
            CurrentWriter().WriteHeaderClose();
        }

        /// <summary>
        /// Emits the navigation twice. The first pass writes static markup between a variant
        /// declaration for ResourceKeys.asor() and an empty declaration; the second writes a
        /// template under a variant attribute for the same key. Both passes pass compact as false.
        /// </summary>
        internal void RenderSiteNav(SiteNavModel nav)
        {
            CurrentWriter().WriteVariantDeclaration(new string[] { ResourceKeys.asor() });
            this.RenderNavTable(nav, false, false);
            CurrentWriter().WriteEmptyVariantDeclaration();
            CurrentWriter().WriteVariantAttribute(new string[] { ResourceKeys.asor() });
            this.RenderNavTable(nav, false, true);
            CurrentWriter().WriteEmptyVariantDeclaration();
        }

        /// <summary>
        /// Returns string.Empty in the base class; RenderConditionFilter appends the result to a
        /// class name.
        /// </summary>
        internal virtual string ReadValue(string path, string value)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns true in the base class, so RenderConditionFilter writes its option block and its
        /// first option of each pair.
        /// </summary>
        internal virtual bool IsSpecialValue(string path, string value)
        {
            return true;
        }

        internal virtual bool IsValueAllowed(string path, string value)
        {
            return true;
        }

        /// <summary>
        /// Always true here; RenderChartImage tests it only when useBindingExpressions is set.
        /// </summary>
        internal virtual bool IsValueEqual(string path, string value, string other)
        {
            return true;
        }

        internal virtual bool IsValueDiffers(string path, string value, string other)
        {
            return true;
        }

        /// <summary>
        /// False here, so in RenderConditionFilter the second option of each pair depends only on
        /// IsSpecialValue.
        /// </summary>
        internal virtual bool ForceDefaultOption()
        {
            return false;
        }

        /// <summary>
        /// Hook called after each option pair in RenderConditionFilter and after the extra text in
        /// RenderChartImage; empty here.
        /// </summary>
        internal virtual void AfterOptionWritten()
        {
        }

        /// <summary>
        /// Writes one navigation block: a wrapper, then a table of items. In template mode the
        /// wrapper is a single line element; otherwise it is a stack of nested headers with
        /// decorative children and two cache-dependent line elements. Items come either from a
        /// bound source or from the static Items5 list. The non-template path leaves three headers
        /// open before the table and closes them after it; the template path returns before those
        /// closes because it opened none.
        /// </summary>
        private void RenderNavTable(SiteNavModel nav, bool compact, bool asTemplate = false)
        {
            string cssClass = ResourceKeys.bkdx();
            // navId is the Mode value's ToString(). It is joined into several class names, so each
            // mode gets its own class set.
            string navId = nav.Settings.Mode.ToString();
            if (asTemplate)
            {
                // Template mode calls RecordOutput with four fixed keys before writing the wrapper
                // element.
                RecordOutput(ResourceKeys.auow(), ResourceKeys.amhy(), ResourceKeys.asil(), ResourceKeys.artk());
                CurrentWriter().WriteLineElement(ResourceKeys.artk());
                CurrentWriter().WriteClassAttribute(new string[] { cssClass });
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkdy(), navId ?? ResourceKeys.ahpr(), true);
                CurrentWriter().WriteIndent();
            }
            else
            {
                // Opens the outermost header. The open/close runs below build three small
                // decorative groups, leaving only this header open when the next header opens.
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkdz(), navId, ResourceKeys.bkea()) });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkeb(), navId) });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkec() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bked() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkee() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkef() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkee() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkeg() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkee() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                // This header and the next stay open, with the outer one, until the three
                // WriteHeaderClose calls after the table. Only this header gets the style
                // attribute, and compact false adds ResourceKeys.bkej() as its second class.
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteStyleAttribute(ResourceKeys.bkeh());
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkei(), navId), compact ? ResourceKeys.ahpr() : ResourceKeys.bkej() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkek(), navId, ResourceKeys.bkel()) });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteLineElement(ResourceKeys.bedr());
                // The global cache setting picks between two class names; the same check is
                // repeated for the second line element.
                if (AppEnvironment.IsGlobalCacheDisabled())
                {
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkem() });
                }
                else
                {
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bken() });
                }
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteSpanElement(ResourceKeys.bedr());
                CurrentWriter().WriteLineElement(ResourceKeys.bedr());
                if (AppEnvironment.IsGlobalCacheDisabled())
                {
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkeo() });
                }
                else
                {
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkep() });
                }
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteSpanElement(ResourceKeys.bedr());
            }

            CurrentWriter().WriteTableOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkeq() });
            CurrentWriter().WriteIndent();
            // The four bindings are looked up by fixed keys and FindBinding returns null for any
            // key the model lacks; only source decides the branch below.
            BindingEntry source = this.FindBinding(nav, ResourceKeys.aqcl());
            BindingEntry item = this.FindBinding(nav, ResourceKeys.aqkg());
            BindingEntry label = this.FindBinding(nav, ResourceKeys.aqcq());
            BindingEntry value = this.FindBinding(nav, ResourceKeys.aqcr());
            // Reading PageData._colId throws NullReferenceException if TableAttr_GenHtml has not
            // set PageData yet.
            string selectedId = PageData._colId;
            int index = 0;
            // A source binding with a non-empty path hands item rendering to RenderHashListSink,
            // which writes nothing in this class; otherwise items come from Items5.
            if (source != null && !string.IsNullOrEmpty(source.GetPath()))
            {
                this.RenderHashListSink(nav, cssClass, source, item, label, value, selectedId, ref index);
            }
            else
            {
                // Roots are items with an empty Caption, and each root's children are the items
                // whose Caption equals its Label. Highlighted roots are skipped.
                foreach (NavItem navItem in this.FilterByCaption(nav.Items5, string.Empty))
                {
                    if (!navItem.IsHighlighted && string.IsNullOrEmpty(navItem.Caption))
                    {
                        IList children = this.FilterByCaption(nav.Items5, navItem.Label);
                        this.RenderNavItem(nav, source, item, label, value, cssClass, index, navItem.Label, navItem.Tooltip, navItem.Icon, navItem.Description, selectedId, children, index.ToString(), false);
                    }
                }
            }
            CurrentWriter().WriteTableClose();
            // Template mode closes its line element and returns; the three header closes that
            // follow belong to the non-template path.
            if (asTemplate)
            {
                CurrentWriter().WriteSpanElement(ResourceKeys.bker());
                return;
            }
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteHeaderClose();
        }

        /// <summary>
        /// Decodes the tree stored through Caption. With a null or empty caption it returns items
        /// whose own Caption is empty, the roots; otherwise it returns items whose Caption equals
        /// the given caption exactly. For example, items home (empty Caption) and news (Caption
        /// home) give [home] for an empty caption and [news] for home. Input order is kept.
        /// </summary>
        internal List<NavItem> FilterByCaption(List<NavItem> items, string caption)
        {
            List<NavItem> result = new List<NavItem>();
            foreach (NavItem item in items)
            {
                if (string.IsNullOrEmpty(caption))
                {
                    if (string.IsNullOrEmpty(item.Caption))
                    {
                        result.Add(item);
                    }
                }
                else if (caption == item.Caption)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Empty here. index is passed by reference so an override can keep numbering across items.
        /// </summary>
        internal virtual void RenderHashListSink(SiteNavModel nav, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Writes one top-level item. It starts with the separator from WriteNavHeader and a body
        /// whose class joins navId, the item name and an active class. A row follows, with icon as
        /// its name attribute, tooltip as its id and the text as content. When the item has
        /// children, or in template mode, a nested table of child items comes last.
        /// </summary>
        internal void RenderNavItem(SiteNavModel nav, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            string titleClass = ResourceKeys.bkes();
            string navId = nav.Settings.Mode.ToString();
            // Template mode reads source.GetItemName(), so a template call needs a non-null
            // source.
            this.WriteNavHeader(index, asTemplate, ResourceKeys.bket(), asTemplate ? source.GetItemName() : ResourceKeys.ahpr());
            bool hasChildren = children.Count > 0;
            CurrentWriter().WriteBodyOpen();
            string activeClass = ResourceKeys.ahpr();
            string parentClass = ResourceKeys.ahpr();
            if (hasChildren)
            {
                parentClass = ResourceKeys.bkeu();
            }
            // Only an exact match with selectedId adds ResourceKeys.bkev(); every other item gets
            // ResourceKeys.ahpr() as its second class.
            if (name == selectedId)
            {
                activeClass = ResourceKeys.bkev();
            }
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkew(), navId, ResourceKeys.bkex(), name), activeClass });
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkey(), name, true);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkez(), parentClass });
            CurrentWriter().WriteNameAttribute(icon);
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(titleClass);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            // The non-short-circuit | evaluates both bools. Either children or template mode opens
            // the nested table, so a template always gets a container for its repeated child.
            if (hasChildren | asTemplate)
            {
                CurrentWriter().WriteTableOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkfa(), navId) });
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkfb(), name, true);
                CurrentWriter().WriteIndent();
                // childIndex counts only the children actually written. Highlighted children are
                // skipped without using a number, so children 0, (highlighted), 2 are written with
                // indexes 0 and 1.
                int childIndex = 0;
                // Same source test as RenderNavTable: a bound source defers the children to
                // RenderItemList, which is empty here.
                if (source != null && !string.IsNullOrEmpty(source.GetPath()))
                {
                    this.RenderItemList(nav, children, cssClass, source, item, label, value, selectedId, ref childIndex);
                }
                else
                {
                    foreach (NavItem child in children)
                    {
                        if (!child.IsHighlighted)
                        {
                            IList grandChildren = this.FilterByCaption(nav.Items5, child.Label);
                            this.RenderNavItemChild(nav, source, item, label, value, cssClass, childIndex, child.Label, child.Tooltip, child.Icon, child.Description, selectedId, grandChildren, childIndex.ToString(), false);
                            childIndex++;
                        }
                    }
                }
                CurrentWriter().WriteTableClose();
            }
            CurrentWriter().WriteBodyClose();
        }

        internal virtual void RenderItemList(SiteNavModel nav, IList children, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Second-level counterpart of RenderNavItem. It adds a line element before the body, uses
        /// ResourceKeys.bkfc() as the active class and bkff/bkfg in the item class, and renders
        /// grandchildren with RenderNavItemLeaf, which ends the nesting at three levels.
        /// </summary>
        internal void RenderNavItemChild(SiteNavModel nav, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            string titleClass = ResourceKeys.bkes();
            string navId = nav.Settings.Mode.ToString();
            string activeClass = ResourceKeys.ahpr();
            if (name == selectedId)
            {
                activeClass = ResourceKeys.bkfc();
            }
            // The template item name gets ResourceKeys.akfy() appended, so it differs from the
            // name used one level up.
            this.WriteNavHeader(index, asTemplate, string.Concat(ResourceKeys.bkfd(), navId), asTemplate ? string.Concat(source.GetItemName(), ResourceKeys.akfy()) : ResourceKeys.ahpr());
            bool hasChildren = children.Count > 0;
            CurrentWriter().WriteLineElement(ResourceKeys.ajuo());
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkfe(), navId) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteSpanElement(ResourceKeys.ajuo());
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkff(), navId, ResourceKeys.bkfg(), name), activeClass });
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkey(), name, true);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkfh() });
            CurrentWriter().WriteNameAttribute(icon);
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(titleClass);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            if (hasChildren | asTemplate)
            {
                CurrentWriter().WriteTableOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkfi(), navId) });
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkfb(), name, true);
                CurrentWriter().WriteIndent();
                int childIndex = 0;
                if (source != null && !string.IsNullOrEmpty(source.GetPath()))
                {
                    this.RenderItemListChild(nav, children, cssClass, source, item, label, value, selectedId, ref childIndex);
                }
                else
                {
                    foreach (NavItem child in children)
                    {
                        if (!child.IsHighlighted)
                        {
                            IList grandChildren = this.FilterByCaption(nav.Items5, child.Label);
                            this.RenderNavItemLeaf(nav, source, item, label, value, cssClass, childIndex, child.Label, child.Tooltip, child.Icon, child.Description, selectedId, grandChildren, childIndex.ToString(), false);
                            childIndex++;
                        }
                    }
                }
                CurrentWriter().WriteTableClose();
            }
            CurrentWriter().WriteBodyClose();
        }

        /// <summary>
        /// Writes what comes before an item. In template mode that is a line and wrapped text made
        /// from BuildValueSuffix(itemName) plus ResourceKeys.bkfj(), with WriteForeachEnd after the
        /// separator. The separator is an empty body with class cssClass, written for static items
        /// only when index is above 0 and always in template mode. For items 0, 1 and 2, separators
        /// therefore precede 1 and 2.
        /// </summary>
        private void WriteNavHeader(int index, bool asTemplate, string cssClass, string itemName)
        {
            if (asTemplate)
            {
                CurrentWriter().WriteLine();
                CurrentWriter().WriteWrappedText(CurrentWriter().BuildValueSuffix(itemName) + ResourceKeys.bkfj());
            }
            if (index > 0 | asTemplate)
            {
                CurrentWriter().WriteBodyOpen();
                CurrentWriter().WriteClassAttribute(new string[] { cssClass });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteBodyClose();
            }
            if (asTemplate)
            {
                CurrentWriter().WriteForeachEnd();
                CurrentWriter().WriteLine();
            }
        }

        internal virtual void RenderItemListChild(SiteNavModel nav, IList children, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Third-level item: the same element sequence as RenderNavItemChild, with its own class
        /// keys and ResourceKeys.akfz() on the template name, but it never opens a nested table.
        /// </summary>
        internal void RenderNavItemLeaf(SiteNavModel nav, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            string titleClass = ResourceKeys.bkes();
            string navId = nav.Settings.Mode.ToString();
            string activeClass = ResourceKeys.ahpr();
            if (name == selectedId)
            {
                activeClass = ResourceKeys.bkfc();
            }
            this.WriteNavHeader(index, asTemplate, ResourceKeys.bkfk() + navId, asTemplate ? source.GetItemName() + ResourceKeys.akfz() : ResourceKeys.ahpr());
            CurrentWriter().WriteLineElement(ResourceKeys.ajuo());
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkfl() + navId });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteSpanElement(ResourceKeys.ajuo());
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkfm() + navId + ResourceKeys.bkfn() + name, activeClass });
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkey(), name, true);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkfo() });
            CurrentWriter().WriteNameAttribute(icon);
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(titleClass);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteBodyClose();
        }

        /// <summary>
        /// Stores the widget as PageData before visiting its info, so every rendering step reached
        /// from info can read PageData._colId.
        /// </summary>
        internal void TableAttr_GenHtml(PageDataAttr widget)
        {
            PageData = widget;
            PageData.info.Accept(this);
        }

        /// <summary>
        /// Called from JSAttr_GenHtml before the center part is rendered.
        /// </summary>
        private void files_GenSetting_AfterMeta()
        {
            AttrOutput.WriteLine();
        }

        internal void RenderRows(RowsModel rows)
        {
            rows.RenderTo(this);
        }
        #endregion

        #region GenHtml - 单位转换
        /// <summary>
        /// Scales through ScaleToPx with factor 1 and formats the result: 0.1 becomes 75.
        /// FormatHalfPx uses factor 2, so the same 0.1 becomes 150.
        /// </summary>
        internal virtual string FormatDoublePx(double value)
        {
            double px = this.ScaleToPx(value, 1);
            return this.FormatLength(px);
        }

        /// <summary>
        /// Truncates to four decimals with Math.Floor and appends ResourceKeys.ahra(). 12.345678
        /// becomes 12.3456, but because Floor rounds down, -1.23456 becomes -1.2346.
        /// double.ToString() formats under the current culture.
        /// </summary>
        internal virtual string FormatLength(double value)
        {
            value = 1d * Math.Floor(value * 10000d) / 10000d;
            return value.ToString() + ResourceKeys.ahra();
        }

        /// <summary>
        /// Multiplies by 750 times factor: value 0.5 with factor 2 gives 750.
        /// </summary>
        private double ScaleToPx(double value, int factor = 1)
        {
            return 750 * factor * value;
        }

        /// <summary>
        /// Factor 2: 0.2 gives 300.
        /// </summary>
        internal virtual string FormatHalfPx(double value)
        {
            double px = this.ScaleToPx(value, 2);
            return this.FormatLength(px);
        }

        /// <summary>
        /// Multiplies by 100 without rounding and appends ResourceKeys.ajul(): 0.25 gives 25, and
        /// 0.333 gives 33.3.
        /// </summary>
        internal virtual string FormatPercent(double value)
        {
            return (100d * value).ToString() + ResourceKeys.ajul();
        }

        /// <summary>
        /// Inverse of ScaleToPx with factor 1: 75 gives 0.1.
        /// </summary>
        internal double ToRemFromPx(double value)
        {
            return 1d * value / 750d;
        }

        /// <summary>
        /// Inverse of factor 2: 150 gives 0.1.
        /// </summary>
        internal double ToRemFromHalfPx(double value)
        {
            return 1d * value / 1500d;
        }
        #endregion

        #region GenHtml - 属性
        /// <summary>
        /// Turns one component's attribute groups into attribute calls under key. All groups are
        /// read up front, the flags decide which ones are written, and AddAttr(key, string[])
        /// forwards everything to ApplySelects. After the static values, each ScriptValues entry is
        /// written inside its own scope, where script values override or add to the static ones
        /// group by group.
        /// </summary>
        internal virtual void ApplyComponentAttributes(string key, ComponentAttr attr, FeatureFlags flags)
        {
            AmountAttr amount = attr.TextField;
            RatioAttr ratio = attr.FlagField;
            SpacingAttr spacing = attr.SpacingField;
            EndSidesAttr endSides = attr.EndField;
            ModeSetting state = attr.StateField;
            ShareConfig share = attr.OffsetField;
            ContentAttr content = attr.ContentField;
            StyleAttr flow = attr.FlowField;
            // End sides map Left, Top, Bottom and Right to four names. AddLengthAttr drops zero
            // values, so only non-zero sides are emitted.
            if (flags.OptionFour)
            {
                this.AddLengthAttr(key, ResourceKeys.bkfp(), endSides.Left);
                this.AddLengthAttr(key, ResourceKeys.bkfq(), endSides.Top);
                this.AddLengthAttr(key, ResourceKeys.bkfr(), endSides.Bottom);
                this.AddLengthAttr(key, ResourceKeys.bkfs(), endSides.Right);
            }
            StartSidesAttr startSides = attr.StartField;
            // Start sides use the same mapping with a second set of names.
            if (flags.OptionSix)
            {
                this.AddLengthAttr(key, ResourceKeys.bkft(), startSides.Left);
                this.AddLengthAttr(key, ResourceKeys.bkfu(), startSides.Top);
                this.AddLengthAttr(key, ResourceKeys.bkfv(), startSides.Bottom);
                this.AddLengthAttr(key, ResourceKeys.bkfw(), startSides.Right);
            }
            // Amount settings need the flag and Index 2. Level then picks the layout: 2 writes
            // alignment pairs by Span, 1 writes one angle-based value, and any other level writes
            // just the label.
            if (flags.OptionFive && amount.Index == 2)
            {
                if (amount.Level == 2)
                {
                    if (!string.IsNullOrEmpty(amount.Tooltip))
                    {
                        AddAttr(key, new string[] { ResourceKeys.bkfx(), CssNames.WrapWithCssPrefix(amount.Tooltip) });
                    }
                    // Span 1 takes both alignments from Sequence via GetAlignment; outside 0 to 7
                    // both stay at ResourceKeys.ahpr(). Sequence 1 adds one extra pair.
                    if (amount.Span == 1)
                    {
                        string horizontal = ResourceKeys.ahpr();
                        string vertical = ResourceKeys.ahpr();
                        this.GetAlignment(amount.Sequence, ref horizontal, ref vertical);
                        AddAttr(key, new string[] { ResourceKeys.bkfy(), horizontal });
                        AddAttr(key, new string[] { ResourceKeys.bkfz(), vertical });
                        if (amount.Sequence == 1)
                        {
                            AddAttr(key, new string[] { ResourceKeys.bkga(), ResourceKeys.bkgb() });
                        }
                    }
                    else if (amount.Span == 2)
                    {
                        // Span 2 writes a fixed horizontal value and a vertical one from
                        // GetPositionName, which needs Offset from 0 to 8.
                        AddAttr(key, new string[] { ResourceKeys.bkfy(), ResourceKeys.bkgc() });
                        AddAttr(key, new string[] { ResourceKeys.bkfz(), GetPositionName(amount.Offset) });
                        if (!string.IsNullOrEmpty(amount.Label))
                        {
                            AddAttr(key, new string[] { ResourceKeys.awzt(), amount.Label });
                        }
                    }
                    else if (amount.Span == 3)
                    {
                        // Span 3, like the final fallback, writes three fixed pairs; the two cases
                        // differ only in their values.
                        AddAttr(key, new string[] { ResourceKeys.bkfy(), ResourceKeys.bkgd() });
                        AddAttr(key, new string[] { ResourceKeys.bkfz(), ResourceKeys.bkge() });
                        AddAttr(key, new string[] { ResourceKeys.bkga(), ResourceKeys.bkgf() });
                    }
                    else
                    {
                        AddAttr(key, new string[] { ResourceKeys.bkfy(), ResourceKeys.bkgc() });
                        AddAttr(key, new string[] { ResourceKeys.bkfz(), ResourceKeys.awce() });
                        AddAttr(key, new string[] { ResourceKeys.bkga(), ResourceKeys.bkgg() });
                    }
                }
                else if (amount.Level == 1)
                {
                    // Level 1 joins the angle class of Weight, the label and the hint with
                    // ResourceKeys.anjm(); ApplyAmountScript builds the same shape for overrides.
                    string angle = this.GetAngleClass(amount.Weight);
                    AddAttr(key, new string[] { ResourceKeys.bkfx(), ResourceKeys.bkgh() + angle + ResourceKeys.anjm() + amount.Label + ResourceKeys.anjm() + amount.Hint + ResourceKeys.aixb() });
                }
                else if (!string.IsNullOrEmpty(amount.Label))
                {
                    AddAttr(key, new string[] { ResourceKeys.awzt(), amount.Label });
                }
            }
            // Ratio settings need Kind 2, a non-zero Size, non-empty Text and at least one of the
            // four flags set.
            if (flags.OptionOne && ratio.Kind == 2)
            {
                // Positions 2 and 1 have their own names; every other value, 0 included, falls
                // back to ResourceKeys.azvp().
                string position = ratio.Position == 2 ? ResourceKeys.bkgj() : ratio.Position == 1 ? ResourceKeys.bkgi() : ResourceKeys.azvp();
                if (ratio.Size != 0 && !string.IsNullOrEmpty(ratio.Text))
                {
                    if (ratio.IsRequired || ratio.IsLocked || ratio.IsEditable || ratio.IsVisible)
                    {
                        // The combined value is size, position and text joined by
                        // ResourceKeys.aiym(). Each flag that is false then adds its own pair with
                        // ResourceKeys.akjy(). For example, with only IsVisible true, three pairs
                        // follow, for locked, editable and required.
                        AddAttr(key, new string[] { ResourceKeys.bkgk(), BaseAttr.GetSizePxOrQpx(ratio.Size) + ResourceKeys.aiym() + position + ResourceKeys.aiym() + ratio.Text });
                        if (!ratio.IsVisible)
                        {
                            AddAttr(key, new string[] { ResourceKeys.bkgl(), ResourceKeys.akjy() });
                        }
                        if (!ratio.IsLocked)
                        {
                            AddAttr(key, new string[] { ResourceKeys.bkgm(), ResourceKeys.akjy() });
                        }
                        if (!ratio.IsEditable)
                        {
                            AddAttr(key, new string[] { ResourceKeys.bkgn(), ResourceKeys.akjy() });
                        }
                        if (!ratio.IsRequired)
                        {
                            AddAttr(key, new string[] { ResourceKeys.bkgo(), ResourceKeys.akjy() });
                        }
                    }
                }
            }
            // Spacing, state and share settings each fill a temporary map through their own method
            // and pass it to AddValueList, which drops empty values.
            if (flags.OptionTwo && spacing.HasAnySide())
            {
                Dictionary<string, string> sizeStyles = new Dictionary<string, string>();
                spacing.WriteSizeStyles(sizeStyles);
                this.AddValueList(key, sizeStyles);
            }
            if (flags.OptionThree && flow.Index == 2)
            {
                // The flow style writes its own entries, receiving this writer and key directly.
                flow.WriteStyles(this, key, null);
            }
            if (flags.OptionEight)
            {
                // State settings need ModeValue 2. Flags is written separately whenever it is
                // positive, even when the mode is not 2.
                if (state.ModeValue == 2)
                {
                    Dictionary<string, string> settings = new Dictionary<string, string>();
                    state.AddSettings(settings);
                    this.AddValueList(key, settings);
                }
                if (state.Flags > 0)
                {
                    AddAttr(key, new string[] { ResourceKeys.awcj(), state.Flags.ToString() });
                }
            }
            if (flags.OptionNine && share.HasShareType())
            {
                Dictionary<string, string> shareParams = new Dictionary<string, string>();
                share.AddShareParams(shareParams);
                this.AddValueList(key, shareParams);
            }
            // StringValues are written whenever present, with no flag check.
            if (attr.StringValues.Count > 0)
            {
                this.AddValueList(key, attr.StringValues);
            }
            if (flags.OptionSeven)
            {
                // Title and subtitle are each written only when non-empty.
                if (!string.IsNullOrEmpty(content.Title))
                {
                    AddAttr(key, new string[] { ResourceKeys.akej(), content.Title });
                }
                if (!string.IsNullOrEmpty(content.Subtitle))
                {
                    AddAttr(key, new string[] { ResourceKeys.akek(), content.Subtitle });
                }
            }
            // Each script key opens a scope named after it, and its groups are matched by fixed
            // sub-keys. Ratio, spacing and style still need their flag; end sides, start sides,
            // amount, mode and share need only the sub-key. A null or empty script map is skipped
            // without opening a scope.
            foreach (string scriptKey in attr.ScriptValues.Keys)
            {
                Dictionary<string, Dictionary<string, object>> scripts = attr.ScriptValues[scriptKey];
                if (scripts != null && scripts.Keys.Count > 0)
                {
                    ApplyActionChild(scriptKey);
                    if (scripts.ContainsKey(ResourceKeys.awdd()))
                    {
                        this.ApplyEndSidesScript(scriptKey, key, endSides, scripts[ResourceKeys.awdd()]);
                    }
                    if (scripts.ContainsKey(ResourceKeys.azwb()))
                    {
                        this.ApplyStartSidesScript(scriptKey, key, startSides, scripts[ResourceKeys.azwb()]);
                    }
                    if (flags.OptionOne && scripts.ContainsKey(ResourceKeys.awda()))
                    {
                        this.ApplyRatioScript(scriptKey, key, ratio, scripts[ResourceKeys.awda()]);
                    }
                    if (flags.OptionTwo && scripts.ContainsKey(ResourceKeys.ajvf()))
                    {
                        this.ApplySpacingScript(scriptKey, key, spacing, scripts[ResourceKeys.ajvf()]);
                    }
                    if (flags.OptionThree && scripts.ContainsKey(ResourceKeys.awca()))
                    {
                        this.ApplyStyleScript(scriptKey, key, flow, scripts[ResourceKeys.awca()]);
                    }
                    if (scripts.ContainsKey(ResourceKeys.awcv()))
                    {
                        this.ApplyAmountScript(scriptKey, key, amount, scripts[ResourceKeys.awcv()]);
                    }
                    if (scripts.ContainsKey(ResourceKeys.awee()))
                    {
                        this.ApplyModeScript(scriptKey, key, state, scripts[ResourceKeys.awee()]);
                    }
                    if (scripts.ContainsKey(ResourceKeys.bjsy()))
                    {
                        this.ApplyShareScript(scriptKey, key, share, scripts[ResourceKeys.bjsy()]);
                    }
                    // Content scripts can override title and subtitle; a null value here throws
                    // when ToString() is called.
                    if (scripts.ContainsKey(ResourceKeys.awfk()))
                    {
                        Dictionary<string, object> contentScript = scripts[ResourceKeys.awfk()];
                        foreach (string name in contentScript.Keys)
                        {
                            if (name == ResourceKeys.awcx())
                            {
                                AddAttr(key, new string[] { ResourceKeys.akej(), contentScript[ResourceKeys.awcx()].ToString() });
                            }
                            else if (name == ResourceKeys.awhx())
                            {
                                AddAttr(key, new string[] { ResourceKeys.akek(), contentScript[ResourceKeys.awhx()].ToString() });
                            }
                        }
                    }
                    // Free-form script values are flattened the same way as StringValues.
                    if (scripts.ContainsKey(ResourceKeys.bjsw()))
                    {
                        this.AddValueList(key, scripts[ResourceKeys.bjsw()]);
                    }
                    // Closes the scope. ApplyAction resets currentClass to the default, not to any
                    // earlier key.
                    this.ApplyAction(scriptKey);
                }
            }
        }

        /// <summary>
        /// The script size, when present, replaces the static size. A non-zero static size
        /// overridden by a script size of 0 writes only the reset pair ResourceKeys.bjso()/aizx().
        /// For example, static 4 with script 0 gives just the reset, static 0 with script 0 gives
        /// nothing, and static 4 without a script size lets SpacingAttr.AppendSizeParams build
        /// parameters for 4.
        /// </summary>
        private void ApplySpacingScript(string scriptKey, string key, SpacingAttr spacing, Dictionary<string, object> values)
        {
            int size = spacing.Size;
            if (values.ContainsKey(ResourceKeys.awcx()))
            {
                // Convert.ToInt32 accepts numbers and numeric strings; other values throw.
                int scriptSize = Convert.ToInt32(values[ResourceKeys.awcx()]);
                if (scriptSize == 0 && size != 0)
                {
                    AddAttr(key, new string[] { ResourceKeys.bjso(), ResourceKeys.aizx() });
                }
                size = scriptSize;
            }
            if (size == 0)
            {
                return;
            }
            List<string> selects = new List<string>();
            SpacingAttr.AppendSizeParams(size, selects, values);
            if (selects.Count > 0)
            {
                AddAttr(key, selects.ToArray());
            }
        }

        /// <summary>
        /// The script share type overrides the static one, and with no type nothing is written.
        /// Every non-empty script entry, including the type entry, goes to
        /// ShareConfig.AppendShareArgs with the resolved type.
        /// </summary>
        private void ApplyShareScript(string scriptKey, string key, ShareConfig share, Dictionary<string, object> values)
        {
            string shareType = share.ShareType;
            if (values.ContainsKey(ResourceKeys.ajvg()))
            {
                shareType = Convert.ToString(values[ResourceKeys.ajvg()]);
            }
            if (string.IsNullOrEmpty(shareType))
            {
                return;
            }
            List<string> selects = new List<string>();
            foreach (string name in values.Keys)
            {
                if (values[name] != null && !string.IsNullOrEmpty(values[name].ToString()))
                {
                    ShareConfig.AppendShareArgs(shareType, selects, name, values[name]);
                }
            }
            if (selects.Count > 0)
            {
                AddAttr(key, selects.ToArray());
            }
        }

        /// <summary>
        /// A script mode entry overrides ModeValue, and only mode 2 writes anything. The other
        /// non-empty entries become normalized name/value pairs, leaving out the mode entry: {mode
        /// entry: 2, fontSize: 14} gives one pair, for fontSize.
        /// </summary>
        private void ApplyModeScript(string scriptKey, string key, ModeSetting state, Dictionary<string, object> values)
        {
            int mode = state.ModeValue;
            if (values.ContainsKey(ResourceKeys.aqbm()))
            {
                mode = Convert.ToInt32(values[ResourceKeys.aqbm()]);
            }
            if (mode != 2)
            {
                return;
            }
            List<string> selects = new List<string>();
            foreach (string name in values.Keys)
            {
                if (values[name] != null && !string.IsNullOrEmpty(values[name].ToString()) && !(name == ResourceKeys.aqbm()))
                {
                    selects.Add(CssNameConverter.NormalizeName(name));
                    selects.Add(values[name].ToString());
                }
            }
            if (selects.Count > 0)
            {
                AddAttr(key, selects.ToArray());
            }
        }

        /// <summary>
        /// Resolves index, level, weight, label and hint from the script, falling back to the
        /// static values, then writes only what changed. Index must be 2. Level 1 writes the angle
        /// value when any of the four differs, and level 0 with a non-empty label writes the label
        /// when level or label changed. Level 2 writes nothing here. Label and hint are cast with
        /// (string), so a non-string script value throws InvalidCastException.
        /// </summary>
        private void ApplyAmountScript(string scriptKey, string key, AmountAttr amount, Dictionary<string, object> values)
        {
            int index = amount.Index;
            if (values.ContainsKey(ResourceKeys.aqbm()))
            {
                index = Convert.ToInt32(values[ResourceKeys.aqbm()]);
            }
            if (index != 2)
            {
                return;
            }
            int level = amount.Level;
            if (values.ContainsKey(ResourceKeys.axhj()))
            {
                level = Convert.ToInt32(values[ResourceKeys.axhj()]);
            }
            int weight = amount.Weight;
            if (values.ContainsKey(ResourceKeys.ajxt()))
            {
                weight = Convert.ToInt32(values[ResourceKeys.ajxt()]);
            }
            string label = amount.Label;
            if (values.ContainsKey(ResourceKeys.aqbx()))
            {
                label = (string)values[ResourceKeys.aqbx()];
            }
            string hint = amount.Hint;
            if (values.ContainsKey(ResourceKeys.bjtf()))
            {
                hint = (string)values[ResourceKeys.bjtf()];
            }
            if (level == 1)
            {
                // Example: static level 1, weight 90 and the same label and hint, with script
                // weight 135. The weight differs, so a value with the angle class for 135 is
                // written.
                if (level != amount.Level || label != amount.Label || weight != amount.Weight || hint != amount.Hint)
                {
                    string angle = this.GetAngleClass(weight);
                    AddAttr(key, new string[] { ResourceKeys.bkfx(), ResourceKeys.bkgh() + angle + ResourceKeys.anjm() + label + ResourceKeys.anjm() + hint + ResourceKeys.aixb() });
                }
            }
            else if (level == 0 && !string.IsNullOrEmpty(label))
            {
                if (level != amount.Level || label != amount.Label)
                {
                    AddAttr(key, new string[] { ResourceKeys.awzt(), label });
                }
            }
        }

        /// <summary>
        /// Buckets degrees by integer division by 45, which truncates toward zero. Values 0 to 44
        /// and -1 to -44 give step 0, 90 gives 2 and -100 gives -2. Steps of 4 or more, or -4 or
        /// less (for example 180), fall to the default name.
        /// </summary>
        private string GetAngleClass(int degrees)
        {
            int step = degrees / 45;
            if (step == 0)
            {
                return ResourceKeys.bkgp();
            }
            if (step == 1)
            {
                return ResourceKeys.bkgq();
            }
            if (step == 2)
            {
                return ResourceKeys.bkgr();
            }
            if (step == 3)
            {
                return ResourceKeys.bkgs();
            }
            if (step == -1)
            {
                return ResourceKeys.bkgt();
            }
            if (step == -2)
            {
                return ResourceKeys.bkgu();
            }
            if (step == -3)
            {
                return ResourceKeys.bkgv();
            }
            return ResourceKeys.bkgw();
        }

        /// <summary>
        /// Applies only when the resolved Index is 2, taken from the script or the static style.
        /// Each non-empty entry adds its name, with ResourceKeys.awbz() renamed to
        /// ResourceKeys.aqza(), followed by its value. The two size entries are converted to
        /// integers and formatted by BaseAttr.GetSizePxOrQpx when outside -1 to 1, for example 4 or
        /// -3.
        /// </summary>
        private void ApplyStyleScript(string scriptKey, string key, StyleAttr style, Dictionary<string, object> values)
        {
            if (values == null || values.Count < 1)
            {
                return;
            }
            int index = style.Index;
            if (values.ContainsKey(ResourceKeys.aqbm()))
            {
                index = Convert.ToInt32(values[ResourceKeys.aqbm()]);
            }
            if (index != 2)
            {
                return;
            }
            List<string> selects = new List<string>();
            foreach (string name in values.Keys)
            {
                if (values[name] != null && !string.IsNullOrEmpty(values[name].ToString()))
                {
                    if (name == ResourceKeys.awbz())
                    {
                        selects.Add(ResourceKeys.aqza());
                    }
                    else
                    {
                        selects.Add(CssNameConverter.NormalizeName(name));
                    }
                    if (name == ResourceKeys.awii() || name == ResourceKeys.azvm())
                    {
                        int size = Convert.ToInt32(values[name]);
                        if (size > 1 || size < -1)
                        {
                            selects.Add(BaseAttr.GetSizePxOrQpx(size));
                        }
                    }
                    else
                    {
                        selects.Add(values[name].ToString());
                    }
                }
            }
            if (selects.Count > 0)
            {
                AddAttr(key, selects.ToArray());
            }
        }

        /// <summary>
        /// Resolves position, size and text, falling back to the static values. It then runs
        /// ApplyRatioSide for visible, required, locked and editable, each with its own script flag
        /// key and side name.
        /// </summary>
        private void ApplyRatioScript(string scriptKey, string key, RatioAttr ratio, Dictionary<string, object> values)
        {
            if (values == null || values.Count < 1)
            {
                return;
            }
            int position = ratio.Position;
            if (values.ContainsKey(ResourceKeys.aqby()))
            {
                position = Convert.ToInt32(values[ResourceKeys.aqby()]);
            }
            int size = ratio.Size;
            if (values.ContainsKey(ResourceKeys.awcx()))
            {
                size = Convert.ToInt32(values[ResourceKeys.awcx()]);
            }
            string text = ratio.Text;
            if (values.ContainsKey(ResourceKeys.aqbx()))
            {
                text = Convert.ToString(values[ResourceKeys.aqbx()]);
            }
            this.ApplyRatioSide(scriptKey, key, ratio, ratio.IsVisible, position, size, text, values, ResourceKeys.apfj(), ResourceKeys.amhl());
            this.ApplyRatioSide(scriptKey, key, ratio, ratio.IsRequired, position, size, text, values, ResourceKeys.awcy(), ResourceKeys.bjlu());
            this.ApplyRatioSide(scriptKey, key, ratio, ratio.IsLocked, position, size, text, values, ResourceKeys.atwf(), ResourceKeys.aiio());
            this.ApplyRatioSide(scriptKey, key, ratio, ratio.IsEditable, position, size, text, values, ResourceKeys.awcz(), ResourceKeys.aijb());
        }

        /// <summary>
        /// Writes up to three pairs named ResourceKeys.bkgx() + side + suffix. A true script flag
        /// forces all three; otherwise a pair needs the side enabled statically and that value
        /// changed, since &amp;&amp; binds before ||. For example, with IsVisible true, static
        /// position 1, script position 2 and no flag, only that side's position pair is written,
        /// valued ResourceKeys.bkgj().
        /// </summary>
        private void ApplyRatioSide(string scriptKey, string key, RatioAttr ratio, bool enabled, int position, int size, string text, Dictionary<string, object> values, string flagKey, string side)
        {
            bool forced = false;
            if (values.ContainsKey(flagKey) && Convert.ToBoolean(values[flagKey]))
            {
                forced = true;
            }
            if (forced || enabled && ratio.Position != position)
            {
                string positionName = position == 2 ? ResourceKeys.bkgj() : position == 1 ? ResourceKeys.bkgi() : ResourceKeys.azvp();
                AddAttr(key, new string[] { ResourceKeys.bkgx() + side + ResourceKeys.bkgy(), positionName });
            }
            if (forced || enabled && ratio.Text != text)
            {
                AddAttr(key, new string[] { ResourceKeys.bkgx() + side + ResourceKeys.bkgz(), text });
            }
            if (forced || enabled && ratio.Size != size)
            {
                AddAttr(key, new string[] { ResourceKeys.bkgx() + side + ResourceKeys.bkha(), BaseAttr.GetSizePxOrQpx(size) });
            }
        }

        /// <summary>
        /// Zero is dropped; other values go through FormatLength without scaling, so 8 becomes 8
        /// plus the unit suffix.
        /// </summary>
        private void AddLengthAttr(string key, string name, double value)
        {
            if (value != 0d)
            {
                AddAttr(key, new string[] { name, this.FormatLength(value) });
            }
        }

        private void AddLengthAttr(string key, string name, object value)
        {
            if (value is double)
            {
                this.AddLengthAttr(key, name, (double)value);
                return;
            }
            this.AddLengthAttr(key, name, Convert.ToDouble(value));
        }

        /// <summary>
        /// Maps four script keys onto the same start-side names used for the static values. Unknown
        /// keys are ignored, and zero values write nothing.
        /// </summary>
        private void ApplyStartSidesScript(string scriptKey, string key, StartSidesAttr sides, Dictionary<string, object> values)
        {
            if (values == null || values.Count < 1)
            {
                return;
            }
            foreach (string name in values.Keys)
            {
                if (name == ResourceKeys.apfj())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkft(), values[name]);
                }
                else if (name == ResourceKeys.awcz())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfu(), values[name]);
                }
                else if (name == ResourceKeys.awcy())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfv(), values[name]);
                }
                else if (name == ResourceKeys.atwf())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfw(), values[name]);
                }
            }
        }

        /// <summary>
        /// Same key mapping, onto the end-side names.
        /// </summary>
        private void ApplyEndSidesScript(string scriptKey, string key, EndSidesAttr sides, Dictionary<string, object> values)
        {
            if (values == null || values.Count < 1)
            {
                return;
            }
            foreach (string name in values.Keys)
            {
                if (name == ResourceKeys.apfj())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfp(), values[name]);
                }
                else if (name == ResourceKeys.awcz())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfq(), values[name]);
                }
                else if (name == ResourceKeys.awcy())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfr(), values[name]);
                }
                else if (name == ResourceKeys.atwf())
                {
                    this.AddLengthAttr(key, ResourceKeys.bkfs(), values[name]);
                }
            }
        }

        /// <summary>
        /// Maps Sequence 0 to 7 to a horizontal and vertical pair. Any other value returns with
        /// both ref arguments unchanged, so callers must preset them.
        /// </summary>
        private void GetAlignment(int sequence, ref string horizontal, ref string vertical)
        {
            switch (sequence)
            {
                case 0:
                    horizontal = ResourceKeys.bkgd();
                    vertical = ResourceKeys.bkge();
                    return;
                case 1:
                    horizontal = ResourceKeys.bkgc();
                    vertical = ResourceKeys.bkge();
                    return;
                case 2:
                    horizontal = ResourceKeys.bkhb();
                    vertical = ResourceKeys.bkge();
                    return;
                case 3:
                    horizontal = ResourceKeys.bkhb();
                    vertical = ResourceKeys.bkhc();
                    return;
                case 4:
                    horizontal = ResourceKeys.bkhb();
                    vertical = ResourceKeys.bkhd();
                    return;
                case 5:
                    horizontal = ResourceKeys.bkhe();
                    vertical = ResourceKeys.bkhf();
                    return;
                case 6:
                    horizontal = ResourceKeys.bkhe();
                    vertical = ResourceKeys.bkge();
                    return;
                case 7:
                    horizontal = ResourceKeys.bkhe();
                    vertical = ResourceKeys.bkhg();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Indexes a nine-name array built on each call; an index outside 0 to 8 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string GetPositionName(int index)
        {
            return (new string[] { ResourceKeys.bkhf(), ResourceKeys.bkge(), ResourceKeys.bkhg(), ResourceKeys.bkhh(), ResourceKeys.bkhc(), ResourceKeys.bkhi(), ResourceKeys.bkhj(), ResourceKeys.bkhd(), ResourceKeys.bkhk() })[index];
        }
        #endregion

        #region GenDesign - Main
        /// <summary>
        /// Numbers the columns 0, 1, 2 in list order and attaches the rows before visiting each
        /// column. The foreach casts every element to ColumnsModel, so any other model type throws
        /// InvalidCastException.
        /// </summary>
        internal void RenderColumns(List<BaseDesignModel> columns, RowsModel rows)
        {
            int index = 0;
            foreach (ColumnsModel column in columns)
            {
                column.Index = index++;
                column.SetRows(rows);
                column.Accept(this);
            }
        }

        internal void RenderModel(BaseDesignModel model)
        {
            model.RenderTo(this);
        }

        /// <summary>
        /// Writes ExtraAttributes padded with whitespace on both sides; null or empty writes
        /// nothing.
        /// </summary>
        internal void WriteExtraAttributes(BaseDesignModel model)
        {
            if (!string.IsNullOrEmpty(model.ExtraAttributes))
            {
                CurrentWriter().WriteWhiteSpace();
                CurrentWriter().WriteString(model.ExtraAttributes);
                CurrentWriter().WriteWhiteSpace();
            }
        }

        /// <summary>
        /// Writes one class attribute: the given names, then Caption when non-empty. (a, b) with
        /// Caption c gives a, b, c.
        /// </summary>
        internal void WriteModelClasses(BaseDesignModel model, params string[] classList)
        {
            List<string> classes = new List<string>();
            classes.AddRange(classList);
            if (!string.IsNullOrEmpty(model.Caption))
            {
                classes.Add(model.Caption);
            }
            CurrentWriter().WriteClassAttribute(classes.ToArray());
        }

        /// <summary>
        /// A label whose Unit equals ResourceKeys.ajvb() writes a class id value and appends one
        /// OuterOutput entry. The entry is a comma when that output already has content, a new
        /// line, then suffix, ResourceKeys.bkhl(), format and ResourceKeys.barz(). Other labels
        /// write id, title and name attributes instead.
        /// </summary>
        internal void RenderLabel(LabelAttr label)
        {
            if (label.Unit == ResourceKeys.ajvb())
            {
                CurrentWriter().WriteClassIdValue(label.Suffix);
                OuterOutput.WriteCommaIfNotEmpty();
                OuterOutput.WriteLine();
                OuterOutput.WriteString(label.Suffix);
                OuterOutput.WriteString(ResourceKeys.bkhl());
                OuterOutput.WriteString(label.Format);
                OuterOutput.WriteString(ResourceKeys.barz());
                return;
            }
            this.WriteIdTitleName(label.Tooltip, label.IsActive, label.Symbol);
        }

        /// <summary>
        /// id is always written, the title only when withTitle is true, and the name only when
        /// non-empty.
        /// </summary>
        private void WriteIdTitleName(string id, bool withTitle, string name)
        {
            CurrentWriter().WriteIdAttribute(id);
            if (withTitle)
            {
                CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            }
            if (!string.IsNullOrEmpty(name))
            {
                CurrentWriter().WriteNameAttribute(name);
            }
        }

        /// <summary>
        /// Writes the ratio factor in a half-px scope and the scale factor in a double-px scope,
        /// each only above 0.01. For example, ratio 0.2 gives 750 × 2 × 0.2 = 300, while scale
        /// 0.005 is skipped. Both use ResourceKeys.akej() as the name.
        /// </summary>
        internal virtual void ApplySizeAttributes(string key, BaseAttr attr)
        {
            BeginHalfPxScope();
            if (attr.GetRatioFactor() > 0.01)
            {
                this.ApplySelects(key, new string[] { ResourceKeys.akej(), this.FormatHalfPx(attr.GetRatioFactor()) });
            }
            EndHalfPxScope();
            BeginDoublePxScope();
            if (attr.GetScaleFactor() > 0.01)
            {
                this.ApplySelects(key, new string[] { ResourceKeys.akej(), FormatDoublePx(attr.GetScaleFactor()) });
            }
            EndDoublePxScope();
        }

        internal void RenderColumn(ColumnsModel column)
        {
            column.RenderTo(this);
        }

        /// <summary>
        /// Each getter builds a new dictionary, so a caller can change the result without affecting
        /// later reads; FontSizeRatios works the same way.
        /// </summary>
        internal Dictionary<string, double> LineHeightRatios
        {
            get { return new Dictionary<string, double>() { { ResourceKeys.bkho(), 0.25 }, { ResourceKeys.bkhp(), 0.33 }, { ResourceKeys.bkhq(), 0.5 }, { ResourceKeys.bkhr(), 0.75 }, { ResourceKeys.bkhs(), 1d } }; }
        }

        internal Dictionary<string, double> FontSizeRatios
        {
            get { return new Dictionary<string, double>() { { ResourceKeys.bkht(), 0.25 }, { ResourceKeys.bkhu(), 0.33 }, { ResourceKeys.bkhv(), 0.5 }, { ResourceKeys.bkhw(), 0.75 }, { ResourceKeys.bkhx(), 1d } }; }
        }

        /// <summary>
        /// Maps a column span from 1 to 12 to n/12 cut to four decimals: 3 gives 0.25 and 5 gives
        /// 0.4166.
        /// </summary>
        internal Dictionary<int, double> ColumnWidthRatios
        {
            get { return new Dictionary<int, double>() { { 1, 0.0833 }, { 2, 0.1666 }, { 3, 0.25 }, { 4, 0.3333 }, { 5, 0.4166 }, { 6, 0.5 }, { 7, 0.5833 }, { 8, 0.6666 }, { 9, 0.75 }, { 10, 0.8333 }, { 11, 0.9166 }, { 12, 1d } }; }
        }

        internal virtual double DefaultScale
        {
            get { return 0.1; }
        }

        /// <summary>
        /// Reference page size (1360 high, 414 wide) used by the virtual ratio and rpx conversions
        /// below.
        /// </summary>
        internal virtual double PageHeightPx
        {
            get { return 1360d; }
        }

        protected virtual double PageWidthPx
        {
            get { return 414d; }
        }

        /// <summary>
        /// Divides by the page height: 680 gives 0.5. ComputeLabelWidth uses it for margins.
        /// </summary>
        protected virtual double ToPxFromRatio(double value)
        {
            return value / PageHeightPx;
        }

        protected virtual double ToRatioFromWidth(double value)
        {
            return value / PageWidthPx;
        }

        /// <summary>
        /// Divides by the page height and then by scale: 20 with scale 0.5 gives 20 / 1360 / 0.5 ≈
        /// 0.0294.
        /// </summary>
        protected virtual double ToHeightRatio(double value, double scale)
        {
            return value / PageHeightPx / scale;
        }

        /// <summary>
        /// Width counterpart: 20 with scale 1 gives 20 / 414 ≈ 0.0483.
        /// </summary>
        protected virtual double ToWidthRatio(double value, double scale)
        {
            return value / PageWidthPx / scale;
        }

        /// <summary>
        /// Maps a page width onto 750 units: 207 gives 375.
        /// </summary>
        internal virtual double ToRpxFromWidth(double value)
        {
            return 750d * value / PageWidthPx;
        }

        /// <summary>
        /// Maps a page height onto 1500 units: 680 gives 750.
        /// </summary>
        protected virtual double ToRpxFromHeight(double value)
        {
            return 1500d * value / PageHeightPx;
        }

        /// <summary>
        /// Each child is attached to the column before RenderChild computes its effective ratio and
        /// scale.
        /// </summary>
        internal void RenderColumnChildren(List<BaseDesignModel> items, ColumnsModel column)
        {
            foreach (BaseDesignModel item in items)
            {
                item.SetParentAttribute(column);
                this.RenderChild(item);
            }
        }

        /// <summary>
        /// The order matters. Effective ratio and scale are computed and stored first, the caption
        /// gains a line of ResourceKeys.bjta() plus Order, and SetWriter attaches this writer
        /// before RenderTo runs.
        /// </summary>
        internal void RenderChild(BaseDesignModel model)
        {
            double ratio = model.GetEffectiveRatio();
            double scale = model.GetEffectiveScale();
            model.SetRatioFactor(ratio);
            model.SetScaleFactor(scale);
            model.AppendCaptionLine(ResourceKeys.bjta() + model.Order.ToString());
            model.SetWriter(this);
            this.RenderModel(model);
        }

        internal PageDataAttr PageData
        {
            get { return pageData; }
            set { pageData = value; }
        }

        /// <summary>
        /// True when the page data's outer column count is one of the twelve grid widths.
        /// </summary>
        internal bool IsGridColumn()
        {
            int count;
            // TryParse fails on null or non-numeric text, giving false. A parsed 0 or 13 also
            // gives false, because ColumnWidthRatios only covers 1 to 12.
            return PageData != null && int.TryParse(PageData._colId, out count) && ColumnWidthRatios.ContainsKey(count);
        }
        #endregion

        #region GenDesign - Chart
        /// <summary>
        /// Empty here; the chart methods below each write one item from the same shape of
        /// arguments.
        /// </summary>
        internal virtual void RenderPlainHashes(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
        {
        }

        /// <summary>
        /// Writes an empty body with the fixed class ResourceKeys.bkhy().
        /// </summary>
        internal void RenderChartBody(ChartSection chart, string cssClass, int index, string name, string value, string id, string text, string key)
        {
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkhy() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteBodyClose();
        }

        internal virtual void RenderPlainHashesChild(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
        {
        }

        /// <summary>
        /// Writes text inside a field element with class ResourceKeys.bkhz().
        /// </summary>
        internal void RenderChartField(ChartSection chart, string cssClass, int index, string name, string value, string id, string text, string key)
        {
            CurrentWriter().WriteFieldOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkhz() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteFieldClose();
        }

        internal virtual void RenderChartHeaderHashes(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
        {
        }

        /// <summary>
        /// Writes a body holding an empty decoration header and a second header. That second
        /// header's class ends with key, and its ResourceKeys.ajvd() attribute holds value as
        /// wrapped by WrapExpression.
        /// </summary>
        internal void RenderChartHeader(ChartSection chart, string cssClass, int index, string name, string value, string id, string text, string key)
        {
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkia() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkib() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkic() + key });
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajvd(), WrapExpression(value), true);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteBodyClose();
        }

        /// <summary>
        /// Puts value between ResourceKeys.bkid() and ResourceKeys.aums().
        /// </summary>
        private string WrapExpression(string value)
        {
            return ResourceKeys.bkid() + value + ResourceKeys.aums();
        }

        internal virtual void RenderWithFlag(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index, bool asBlock)
        {
        }

        /// <summary>
        /// Writes one chart item inside a line element whose tag depends on asBlock. An inline item
        /// gets an image element with value as an attribute; a block item gets a header with the
        /// wrapped value and a class built from order, key and kind. Padding above 0 picks the
        /// title class ResourceKeys.bkes(), and 0 or less picks bkif.
        /// </summary>
        internal void RenderChartImage(ChartSection chart, string cssClass, int index, string name, string value, string id, string text, string key, string prefix, string middle, string suffix, bool asBlock)
        {
            string kindClass = this.GetKindClass(chart.Kind127);
            string tag = asBlock ? ResourceKeys.bjrz() : ResourceKeys.avsn();
            CurrentWriter().WriteLineElement(tag);
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkie(), kindClass) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowWithClass();
            CurrentWriter().WriteIdAttribute(id);
            if (chart.Padding > 0)
            {
                CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            }
            else
            {
                CurrentWriter().WriteTitleAttribute(ResourceKeys.bkif());
            }
            CurrentWriter().WriteIndent();
            if (!asBlock)
            {
                CurrentWriter().WriteImageOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(new string[] { ResourceKeys.bkig(), chart.Order.ToString(), ResourceKeys.bkih(), key, ResourceKeys.bkii(), kindClass }) });
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajxa(), value, true);
                CurrentWriter().WriteSeparator();
            }
            else
            {
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajvd(), WrapExpression(value), true);
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(new string[] { ResourceKeys.bkil(), useBindingExpressions ? string.Concat(ResourceKeys.bkim(), this.ResolveTargetText(ResourceKeys.bkdw(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), true, false)) : ResourceKeys.aiym(), ResourceKeys.bkin(), chart.Order.ToString(), ResourceKeys.bkio(), key, ResourceKeys.bkii(), kindClass }) });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderClose();
            }
            CurrentWriter().WriteRowClose();
            // The extra text needs binding expressions on and IsValueEqual true, the latter always
            // true in the base class. prefix, middle and suffix sit between fixed separators.
            if (useBindingExpressions && this.IsValueEqual(ResourceKeys.bkip(), ResourceKeys.akeu(), ResourceKeys.aqcn()))
            {
                CurrentWriter().WriteString(string.Concat(new string[] { ResourceKeys.bkiq(), prefix, ResourceKeys.bkir(), middle, ResourceKeys.bkis(), suffix, ResourceKeys.bkit() }));
                this.AfterOptionWritten();
            }
            CurrentWriter().WriteSpanElement(tag);
        }

        /// <summary>
        /// Kinds 0 to 3 have their own class; every other value falls back to the kind 0 class.
        /// </summary>
        internal virtual string GetKindClass(int kind)
        {
            switch (kind)
            {
                case 0:
                    return ResourceKeys.bkiu();
                case 1:
                    return ResourceKeys.bkiv();
                case 2:
                    return ResourceKeys.bkiw();
                case 3:
                    return ResourceKeys.bkix();
                default:
                    return ResourceKeys.bkiu();
            }
        }

        /// <summary>
        /// Writes two rows, first for ResourceKeys.bkiy(), then for ResourceKeys.bcmw().
        /// </summary>
        internal virtual void WriteDefaultRows()
        {
            WriteRow(ResourceKeys.bkiy());
            WriteRow(ResourceKeys.bcmw());
        }

        /// <summary>
        /// Builds a single class string from ResourceKeys.aiym(), a cache class, aiym again, a row
        /// class, ResourceKeys.bkjc() and the key. Both the cache class and the row class switch
        /// with AppEnvironment.IsGlobalCacheDisabled(), and the bcmw key gets its own row class
        /// pair.
        /// </summary>
        internal virtual void WriteRow(string key)
        {
            CurrentWriter().WriteRowOpen();
            string cacheClass = ResourceKeys.aqyc();
            if (AppEnvironment.IsGlobalCacheDisabled())
            {
                cacheClass = ResourceKeys.aqyd();
            }
            string rowClass = AppEnvironment.IsGlobalCacheDisabled() ? ResourceKeys.bkja() : ResourceKeys.bkiz();
            if (key == ResourceKeys.bcmw())
            {
                rowClass = AppEnvironment.IsGlobalCacheDisabled() ? ResourceKeys.bkjb() : ResourceKeys.awgv();
            }
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.aiym() + cacheClass + ResourceKeys.aiym() + rowClass + ResourceKeys.bkjc() + key });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowClose();
        }
        #endregion

        #region GenDesign - Binding
        /// <summary>
        /// Returns null when no binding exists under key, so callers test the result before use.
        /// </summary>
        internal BindingEntry FindBinding(BaseAttr attr, string key)
        {
            if (attr.bindings.ContainsKey(key))
            {
                return attr.bindings[key];
            }
            return null;
        }

        /// <summary>
        /// Resolves the bound path through ResolveTargetText. The base ResolveTarget returns
        /// defaultValue, so in this class the result is defaultValue either way.
        /// </summary>
        internal string ResolveBinding(BaseAttr attr, string key, string defaultValue)
        {
            if (attr.bindings.ContainsKey(key))
            {
                BindingEntry binding = attr.bindings[key];
                return this.ResolveTargetText(binding.GetPath(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), defaultValue, false, false);
            }
            return defaultValue;
        }

        /// <summary>
        /// Secondary-kind models get their path wrapped in the ResourceKeys.aqcf()/aqcg() markers
        /// that ExpandBindings resolves later, or defaultValue when the path is empty. Other models
        /// resolve through ResolveTargetText.
        /// </summary>
        internal string ResolveModelBinding(BaseDesignModel model, string key, string defaultValue)
        {
            if (model.bindings.ContainsKey(key))
            {
                BindingEntry binding = model.bindings[key];
                if (model.IsKindSecondary())
                {
                    if (string.IsNullOrEmpty(binding.GetPath()))
                    {
                        return defaultValue;
                    }
                    return ResourceKeys.aqcf() + binding.GetPath() + ResourceKeys.aqcg();
                }
                return this.ResolveTargetText(binding.GetPath(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), defaultValue, false, false);
            }
            return defaultValue;
        }

        /// <summary>
        /// First normalizes quoted forms when text contains ResourceKeys.aiyi(), then splits on the
        /// open marker. The first piece is kept as is; in each later piece, the text before the
        /// first close marker is resolved through ResolveExpression. With open O and close C, "a O
        /// x C b" becomes "a", the resolved x, then " b". A piece with no close marker is resolved
        /// whole. Null or empty text, or text lacking either marker, returns unchanged.
        /// </summary>
        internal string ExpandBindings(string text, LookupContext context)
        {
            if (!string.IsNullOrEmpty(text) && text.Contains(ResourceKeys.aiyi()))
            {
                text = NormalizeQuotes(text);
            }
            if (!string.IsNullOrEmpty(text) && text.Contains(ResourceKeys.aqcf()) && text.Contains(ResourceKeys.aqcg()))
            {
                string result = ResourceKeys.ahpr();
                string[] parts = text.Split(new string[] { ResourceKeys.aqcf() }, StringSplitOptions.None);
                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i];
                    if (i == 0)
                    {
                        result += part;
                    }
                    else
                    {
                        string[] pieces = part.Split(new string[] { ResourceKeys.aqcg() }, StringSplitOptions.None);
                        pieces[0] = ResolveExpression(pieces[0], context);
                        // Pieces after the first close marker are joined with ResourceKeys.ahpr(),
                        // so later close markers in the same piece are replaced by that value.
                        result += string.Join(ResourceKeys.ahpr(), pieces);
                    }
                }
                return result;
            }
            return text;
        }

        /// <summary>
        /// Runs ReplaceQuoted four times: both quote keys with replacement ResourceKeys.aihj(),
        /// then both with ResourceKeys.bkjd(). The order fixes which pass sees which text.
        /// </summary>
        private string NormalizeQuotes(string text)
        {
            return ReplaceQuoted(ReplaceQuoted(ReplaceQuoted(ReplaceQuoted(text, ResourceKeys.aiww(), ResourceKeys.aihj()), ResourceKeys.aiyr(), ResourceKeys.aihj()), ResourceKeys.aiww(), ResourceKeys.bkjd()), ResourceKeys.aiyr(), ResourceKeys.bkjd());
        }

        /// <summary>
        /// Builds a regex from fixed parts, the quote and the replacement, and rewrites each match
        /// from its two named groups. Each rewrite holds the first group, an inserted key, then the
        /// second group between the quote and the aqcf/aqcg markers. It ends with replacement when
        /// that equals ResourceKeys.aihj(), and with ResourceKeys.aiym() otherwise.
        /// </summary>
        private static string ReplaceQuoted(string text, string quote, string replacement)
        {
            string pattern = ResourceKeys.bkje() + quote + ResourceKeys.bkjf() + quote + ResourceKeys.bkjg() + replacement;
            return Regex.Replace(text, pattern, match => ResourceKeys.aiym() + match.Groups[ResourceKeys.aknj()].Value + ResourceKeys.ahyg() + quote + ResourceKeys.aqcf() + match.Groups[ResourceKeys.akni()].Value + ResourceKeys.aqcg() + quote + (replacement == ResourceKeys.aihj() ? replacement : ResourceKeys.aiym()));
        }

        /// <summary>
        /// Replaces matches of two patterns with ResourceKeys.ahpr(), then cuts the result to
        /// maxLength when maxLength is positive. A 30-character result with maxLength 10 keeps its
        /// first 10 characters, and 0 means no limit. Null text makes Regex.Replace throw
        /// ArgumentNullException.
        /// </summary>
        internal static string StripMarkup(string text, int maxLength = 0)
        {
            string result = Regex.Replace(text, ResourceKeys.bkjh(), ResourceKeys.ahpr());
            result = Regex.Replace(result, ResourceKeys.bkji(), ResourceKeys.ahpr());
            if (maxLength > 0 && result.Length > maxLength)
            {
                return result.Substring(0, maxLength);
            }
            return result;
        }

        /// <summary>
        /// Strips markup, trims, and resolves the result as a quoted path without item name or
        /// format.
        /// </summary>
        internal string ResolveExpression(string expression, LookupContext context)
        {
            string path = StripMarkup(expression, 0).Trim();
            return this.ResolveTarget(context, path, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), true, false);
        }

        /// <summary>
        /// The base version ignores context, path and format and returns defaultValue, so every
        /// resolution in this class yields its default.
        /// </summary>
        internal virtual string ResolveTarget(LookupContext context, string path, string itemName, string format, string defaultValue, bool quoted = false, bool raw = false)
        {
            return defaultValue;
        }

        /// <summary>
        /// Resolves without a lookup context.
        /// </summary>
        internal virtual string ResolveTargetText(string path, string itemName, string format, string defaultValue, bool quoted = false, bool raw = false)
        {
            return this.ResolveTarget(null, path, itemName, format, defaultValue, quoted, raw);
        }
        #endregion

        #region GenDesign - 2.0ZT-Content
        /// <summary>
        /// Writes caption inside a field within a header; RenderContent calls it when Rows is 1.
        /// </summary>
        internal void WriteContentCaption(ContentDesignModel content, string caption)
        {
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjj() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteFieldOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjk() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(caption);
            CurrentWriter().WriteFieldClose();
            CurrentWriter().WriteHeaderClose();
        }

        internal virtual void RenderConditionHashes(ConditionFilterModel filter, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, BindingEntry state, ref int index)
        {
        }

        /// <summary>
        /// Writes one filter: a header whose class ends with ReadValue(path, trueValue), and a row
        /// with a line element holding text. When IsSpecialValue(path, trueValue) holds, an options
        /// block with two option pairs follows. In each pair the first option needs
        /// IsSpecialValue(path, falseValue), and the second needs it false or ForceDefaultOption
        /// true. With the base hooks (true, false), options bkjp and bkjr are written.
        /// </summary>
        internal virtual void RenderConditionFilter(ConditionFilterModel filter, string cssClass, int index, string name, string text, string value, string format, string id, string itemName, string path, string trueValue, string falseValue)
        {
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkjl(), this.ReadValue(path, trueValue)) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowWithClass();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjm() });
            CurrentWriter().WriteIdAttribute(id);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteLineElement(ResourceKeys.ajtx());
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjn() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteSpan(ResourceKeys.ajtx());
            if (IsSpecialValue(path, trueValue))
            {
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjo() });
                CurrentWriter().WriteIndent();
                bool firstMatches = IsSpecialValue(path, falseValue);
                if (firstMatches)
                {
                    CurrentWriter().WriteFormOpen();
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjp() });
                    CurrentWriter().WriteIndent();
                    CurrentWriter().WriteFormClose();
                }
                if (ForceDefaultOption() || !firstMatches)
                {
                    CurrentWriter().WriteFormOpen();
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjq() });
                    CurrentWriter().WriteIndent();
                    CurrentWriter().WriteFormClose();
                }
                this.AfterOptionWritten();
                bool secondMatches = IsSpecialValue(path, falseValue);
                if (secondMatches)
                {
                    CurrentWriter().WriteFormOpen();
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjr() });
                    CurrentWriter().WriteIndent();
                    CurrentWriter().WriteFormClose();
                }
                if (ForceDefaultOption() || !secondMatches)
                {
                    CurrentWriter().WriteFormOpen();
                    CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjs() });
                    CurrentWriter().WriteIndent();
                    CurrentWriter().WriteFormClose();
                }
                this.AfterOptionWritten();
                CurrentWriter().WriteHeaderClose();
            }
            // Ends the repeat block and closes the row and header opened at the start, whether or
            // not options were written.
            CurrentWriter().WriteForeachEnd();
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteHeaderClose();
        }

        internal virtual void RenderValueHashes(ConditionFilterModel filter, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, ref int index, bool selected)
        {
        }

        /// <summary>
        /// Writes a row with text in a field and an empty form element whose class follows the
        /// global cache setting.
        /// </summary>
        internal virtual void RenderConditionValue(ConditionFilterModel filter, string cssClass, int index, string name, string text, string id, string value, bool selected)
        {
            CurrentWriter().WriteRowWithClass();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjt() });
            CurrentWriter().WriteIdAttribute(id);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteFieldOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkju() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteFieldClose();
            CurrentWriter().WriteFormOpen();
            if (AppEnvironment.IsGlobalCacheDisabled())
            {
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjv() });
            }
            else
            {
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjw() });
            }
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteFormClose();
            CurrentWriter().WriteRowClose();
        }

        internal virtual void RenderSimpleHashes(ConditionFilterModel filter, BindingEntry source, BindingEntry item, BindingEntry label, ref int index)
        {
        }

        /// <summary>
        /// Writes a row with text inside a panel element.
        /// </summary>
        internal virtual void RenderConditionPanel(ConditionFilterModel filter, int index, string name, string text, string id)
        {
            CurrentWriter().WriteRowWithClass();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjx() });
            CurrentWriter().WriteIdAttribute(id);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteIndent();
            CurrentWriter().WritePanelOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkjy() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WritePanelClose();
            CurrentWriter().WriteRowClose();
        }

        /// <summary>
        /// Adds width and height under ResourceKeys.akej() and akek() and returns width.
        /// Dictionary.Add throws if sizes already holds either key; the GeometrySettings overload
        /// behaves alike.
        /// </summary>
        internal double ComputeContentSize(ContentDesignModel content, int mode, double width, double height, Dictionary<string, double> sizes, ModelDefaults defaults)
        {
            sizes.Add(ResourceKeys.akej(), width);
            sizes.Add(ResourceKeys.akek(), height);
            return width;
        }

        internal double ComputeContentSize(ContentDesignModel content, int mode, double width, double height, Dictionary<string, double> sizes, GeometrySettings geometry)
        {
            sizes.Add(ResourceKeys.akej(), width);
            sizes.Add(ResourceKeys.akek(), height);
            return width;
        }

        /// <summary>
        /// Mode 2 makes a square of 0.338 × width, so 0.5 gives 0.169 by 0.169. Other modes keep
        /// width; when geometry.Width is 1 the height becomes width × geometry.Height (0.5 × 0.75 =
        /// 0.375), otherwise it equals width. ResourceKeys.bkfv() is set to 0. Outside mode 2
        /// geometry must be non-null, and the as cast yields null for other layout types.
        /// </summary>
        internal double ComputeContentWidth(ContentDesignModel content, int mode, double width, Dictionary<string, double> sizes, ModelDefaults defaults)
        {
            GeometrySettings geometry = (object)content.GetLayoutHorizontal() as GeometrySettings;
            double resultWidth = width;
            double resultHeight = width;
            if (2 != mode)
            {
                if (1 == geometry.Width)
                {
                    resultHeight = resultWidth * geometry.Height;
                }
            }
            else
            {
                resultWidth = width * 0.338;
                resultHeight = resultWidth;
            }
            sizes.Add(ResourceKeys.akej(), resultWidth);
            sizes.Add(ResourceKeys.akek(), resultHeight);
            sizes.Add(ResourceKeys.bkfv(), 0d);
            return resultWidth;
        }

        /// <summary>
        /// Adds the remaining share 1 − used to the width entry: width 0.6 with used 0.9 becomes
        /// 0.7, and a used value over 1 shrinks it. Nothing happens when no width is stored.
        /// </summary>
        internal void AdjustWidth(double used, Dictionary<string, double> sizes)
        {
            if (sizes.ContainsKey(ResourceKeys.akej()))
            {
                double width = sizes[ResourceKeys.akej()];
                width += 1d - used;
                sizes[ResourceKeys.akej()] = width;
            }
        }

        /// <summary>
        /// Only mode 2 changes anything: width becomes 0.65 × width (0.4 gives 0.26) and is stored.
        /// Other modes return width and leave sizes untouched.
        /// </summary>
        internal double ComputeCompactWidth(ContentDesignModel content, int mode, double width, Dictionary<string, double> sizes, ModelDefaults defaults)
        {
            content.GetLayoutHorizontal();
            double resultWidth = width;
            if (2 == mode)
            {
                resultWidth = width * 0.65;
                sizes.Add(ResourceKeys.akej(), resultWidth);
            }
            return resultWidth;
        }

        /// <summary>
        /// Like the ModelDefaults overload, except that mode 2 uses 0.25 × width. When
        /// geometry.Depth is 1, mode 2 instead uses width × Margin for the width and width × Offset
        /// for the height, so width 0.8, Margin 0.5 and Offset 0.3 give 0.4 by 0.24.
        /// </summary>
        internal double ComputeContentWidth(ContentDesignModel content, int mode, double width, Dictionary<string, double> sizes, GeometrySettings settings)
        {
            GeometrySettings geometry = (object)content.GetLayoutHorizontal() as GeometrySettings;
            double resultWidth = width;
            double resultHeight = width;
            if (2 != mode)
            {
                if (1 == geometry.Width)
                {
                    resultHeight = resultWidth * geometry.Height;
                }
            }
            else
            {
                resultWidth = width * 0.25;
                resultHeight = resultWidth;
                if (1 == geometry.Depth)
                {
                    resultWidth = width * geometry.Margin;
                    resultHeight = width * geometry.Offset;
                }
            }
            sizes.Add(ResourceKeys.akej(), resultWidth);
            sizes.Add(ResourceKeys.akek(), resultHeight);
            sizes.Add(ResourceKeys.bkfv(), 0d);
            return resultWidth;
        }

        /// <summary>
        /// Writes every size as a name and its FormatDoublePx text in one ApplySelects call inside
        /// a double-px scope; {akej: 0.2} gives akej with 150. A null or empty map writes nothing
        /// and opens no scope.
        /// </summary>
        internal void AddDoublePxAttributes(string key, Dictionary<string, double> sizes)
        {
            if (sizes != null && sizes.Count > 0)
            {
                BeginDoublePxScope();
                List<string> selects = new List<string>();
                foreach (string name in sizes.Keys)
                {
                    selects.Add(name);
                    selects.Add(FormatDoublePx(sizes[name]));
                }
                this.ApplySelects(key, selects.ToArray());
                EndDoublePxScope();
            }
        }

        /// <summary>
        /// Wraps one value in a single-entry map so it takes the same path.
        /// </summary>
        internal virtual void AddDoublePxAttribute(string key, string name, double value)
        {
            Dictionary<string, double> sizes = new Dictionary<string, double>();
            sizes.Add(name, value);
            this.AddDoublePxAttributes(key, sizes);
        }

        /// <summary>
        /// Wraps one value in a single-entry map for AddHalfPxAttributes.
        /// </summary>
        internal virtual void AddHalfPxAttribute(string key, string name, double value)
        {
            Dictionary<string, double> sizes = new Dictionary<string, double>();
            sizes.Add(name, value);
            AddHalfPxAttributes(key, sizes);
        }

        /// <summary>
        /// Half-px counterpart of AddDoublePxAttributes: 0.2 becomes 300.
        /// </summary>
        internal virtual void AddHalfPxAttributes(string key, Dictionary<string, double> sizes)
        {
            if (sizes != null && sizes.Count > 0)
            {
                BeginHalfPxScope();
                List<string> selects = new List<string>();
                foreach (string name in sizes.Keys)
                {
                    selects.Add(name);
                    selects.Add(this.FormatHalfPx(sizes[name]));
                }
                this.ApplySelects(key, selects.ToArray());
                EndHalfPxScope();
            }
        }

        /// <summary>
        /// mixed picks AddMixedSizeAttributes, where the width entry becomes a percentage;
        /// otherwise every entry is half-px.
        /// </summary>
        internal virtual void AddSizeAttributes(string key, Dictionary<string, double> sizes, bool mixed)
        {
            if (mixed)
            {
                this.AddMixedSizeAttributes(key, sizes);
                return;
            }
            AddHalfPxAttributes(key, sizes);
        }

        /// <summary>
        /// Only the ResourceKeys.akej() entry uses FormatPercent; the rest use FormatHalfPx. {akej:
        /// 0.5, akek: 0.1} gives 50 with ResourceKeys.ajul() and 150 with ResourceKeys.ahra().
        /// </summary>
        internal virtual void AddMixedSizeAttributes(string key, Dictionary<string, double> sizes)
        {
            if (sizes != null && sizes.Count > 0)
            {
                BeginHalfPxScope();
                List<string> selects = new List<string>();
                foreach (string name in sizes.Keys)
                {
                    selects.Add(name);
                    if (name == ResourceKeys.akej())
                    {
                        selects.Add(FormatPercent(sizes[name]));
                    }
                    else
                    {
                        selects.Add(this.FormatHalfPx(sizes[name]));
                    }
                }
                this.ApplySelects(key, selects.ToArray());
                EndHalfPxScope();
            }
        }

        /// <summary>
        /// Returns width × ratio and stores it as the width entry. Mode 2 subtracts a 20-unit gap
        /// relative to page width: width 0.5 gives 1 − 20/414/0.5 ≈ 0.9034 and a result of about
        /// 0.4517. Modes 0 and 1 use 0.464, and any other mode uses 0.4.
        /// </summary>
        internal virtual double ComputeLabelWidth(int mode, double width, Dictionary<string, double> sizes, ModelDefaults defaults)
        {
            double ratio = 0.4;
            if (mode == 2)
            {
                ratio = 1d - ToWidthRatio(20d, width);
            }
            else if (mode == 0 || mode == 1)
            {
                ratio = 0.464;
            }
            double result = width * ratio;
            sizes.Add(ResourceKeys.akej(), result);
            return result;
        }

        /// <summary>
        /// Starts from ratio 0.25 (1 in mode 2) and a gap of 20. When geometry.Left is 1, half of
        /// Spread and half of Right, each divided by the page height, are stored as vertical and
        /// horizontal margins, and Right becomes the gap. Outside mode 2, Top 1 sets the ratio to 1
        /// / Repeat, so 3 gives 0.3333 and 0 gives positive infinity. The gap as a height ratio is
        /// then subtracted: width 1, gap 20 and ratio 0.25 give 0.2353.
        /// </summary>
        internal virtual double ComputeLabelWidth(int mode, double width, Dictionary<string, double> sizes, GeometrySettings geometry)
        {
            double ratio = 0.25;
            double gap = 20d;
            if (2 == mode)
            {
                ratio = 1d;
            }
            if (1 == geometry.Left)
            {
                double vertical = ToPxFromRatio(1d * geometry.Spread / 2d);
                double horizontal = ToPxFromRatio(1d * geometry.Right / 2d);
                sizes.Add(ResourceKeys.bkfp(), vertical);
                sizes.Add(ResourceKeys.bkfr(), vertical);
                sizes.Add(ResourceKeys.bkfs(), horizontal);
                sizes.Add(ResourceKeys.bkfq(), horizontal);
                gap = geometry.Right;
            }
            if (2 != mode && 1 == geometry.Top)
            {
                ratio = 1d / (1d * geometry.Repeat);
            }
            double gapRatio = this.ToHeightRatio(gap, width);
            double remaining = ratio - gapRatio;
            double result = width * remaining;
            this.FormatHalfPx(result);
            sizes.Add(ResourceKeys.akej(), result);
            return result;
        }

        /// <summary>
        /// Empty here; it receives both the item bindings and the value and text bindings that
        /// RenderContent uses.
        /// </summary>
        internal virtual void RenderMappedHashes(ContentDesignModel content, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, BindingEntry state, BindingEntry valueBinding, BindingEntry textBinding, ref int index)
        {
        }

        /// <summary>
        /// Writes one content item: an outer header and row, an inner header that may carry list
        /// bindings, and a label element with value and caption. Optional blocks chosen by Rows
        /// follow, then a meta block. Kind and Order are joined into most class names, so each item
        /// gets distinct classes.
        /// </summary>
        internal virtual void RenderContent(LookupContext context, ContentDesignModel content, string cssClass, int index, string itemName, string itemKey, string value, string id, string caption, string extraClass, BindingEntry source, BindingEntry valueBinding, BindingEntry textBinding)
        {
            string kind = content.Kind127.ToString();
            content.GetLayoutHorizontal();
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkjz(), kind, ResourceKeys.bkka(), content.Order.ToString()) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowWithClass();
            CurrentWriter().WriteIdAttribute(id);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkkb(), kind, ResourceKeys.aiym(), extraClass) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderOpen();
            bool bound = false;
            // List bindings are written only when source, valueBinding and textBinding exist and
            // both bindings have paths; bound also decides whether RenderContentOptions runs.
            if (source != null && valueBinding != null && !string.IsNullOrEmpty(valueBinding.GetPath()) && textBinding != null && !string.IsNullOrEmpty(textBinding.GetPath()))
            {
                bound = true;
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkkc(), source.GetPath(), true);
                // Keeps the part after the first dot: item.name gives name and a.b.c gives b.c. A
                // path with no dot stays whole, because IndexOf returns -1.
                string valueField = valueBinding.GetPath().Substring(valueBinding.GetPath().IndexOf('.') + 1);
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkkd(), valueField, true);
                string textField = textBinding.GetPath().Substring(textBinding.GetPath().IndexOf('.') + 1);
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkke(), textField, true);
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkkf(), itemName, true);
                CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkkg(), string.Concat(ResourceKeys.bkkh(), content.Order.ToString()), true);
                // The handler name ends with Order, so each item gets its own handler. It is
                // registered on the element and appended to OuterOutput as one comma-separated
                // entry of fixed pieces.
                string handler = string.Concat(ResourceKeys.bkki(), content.Order.ToString());
                CurrentWriter().WriteIdValue(ResourceKeys.avxm(), handler);
                OuterOutput.WriteCommaIfNotEmpty();
                OuterOutput.WriteLine();
                OuterOutput.WriteString(handler);
                OuterOutput.WriteString(ResourceKeys.bkkj());
                OuterOutput.WriteString(ResourceKeys.bkkk());
                OuterOutput.WriteString(ResourceKeys.bkkl());
                OuterOutput.WriteString(ResourceKeys.ahoy());
                OuterOutput.WriteString(ResourceKeys.bkkm());
                OuterOutput.WriteString(ResourceKeys.bkkn());
                OuterOutput.WriteString(ResourceKeys.ahoy());
                OuterOutput.WriteString(ResourceKeys.bkko());
            }
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(new string[] { ResourceKeys.bkkp(), kind, ResourceKeys.bkkq(), content.Order.ToString(), ResourceKeys.bkkr(), content.Order.ToString() }) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteLabelOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkks(), kind, ResourceKeys.bkkt(), content.Order.ToString()) });
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajxa(), value, true);
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.bkku(), caption, true);
            CurrentWriter().WriteSeparator();
            // Rows 6 adds a header whose text follows the global cache setting; Rows 1 shows the
            // caption inside the label block.
            if (content.Rows == 6)
            {
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkkv() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteString(ResourceKeys.ahpr());
                if (AppEnvironment.IsGlobalCacheDisabled())
                {
                    CurrentWriter().WriteString(ResourceKeys.bkkw());
                }
                else
                {
                    CurrentWriter().WriteString(ResourceKeys.bkkx());
                }
                CurrentWriter().WriteHeaderClose();
            }
            if (content.Rows == 1)
            {
                this.WriteContentCaption(content, caption);
            }
            if (bound)
            {
                this.RenderContentOptions(context, content, cssClass, index, itemName, itemKey, source, valueBinding, textBinding);
            }
            CurrentWriter().WriteHeaderClose();
            // The meta block is written when metas exist, or when Rows is not 1 and a caption
            // exists, since Rows 1 already showed the caption; && binds before ||.
            if (content.Metas != null && content.Metas.Count > 0 || content.Rows != 1 && !string.IsNullOrEmpty(caption))
            {
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkky(), kind, ResourceKeys.bkkz(), content.Order.ToString()) });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkla() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteFieldOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bklb() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteString(caption);
                CurrentWriter().WriteFieldClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bklc() });
                CurrentWriter().WriteIndent();
                CurrentWriter().WriteHeaderOpen();
                CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bkld() });
                CurrentWriter().WriteIndent();
                int metaIndex = 0;
                if (content.Metas != null)
                {
                    // Each meta footer is expanded against context and gets a class ending with
                    // Order and a running index of 0, 1, 2.
                    foreach (ControlAttr meta in content.Metas)
                    {
                        CurrentWriter().WriteHeaderOpen();
                        CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkle(), content.Order.ToString(), ResourceKeys.bklf(), metaIndex.ToString()) });
                        CurrentWriter().WriteIndent();
                        CurrentWriter().WriteString(this.ExpandBindings(meta.Footer, context));
                        CurrentWriter().WriteHeaderClose();
                        metaIndex++;
                    }
                }
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
                CurrentWriter().WriteHeaderClose();
            }
            // Closes the row and the outer header opened at the start; the inner header was closed
            // before the meta block.
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteHeaderClose();
        }

        /// <summary>
        /// Empty here; RenderContent calls it only for bound content.
        /// </summary>
        internal virtual void RenderContentOptions(LookupContext context, ContentDesignModel content, string cssClass, int index, string itemName, string itemKey, BindingEntry source, BindingEntry valueBinding, BindingEntry textBinding)
        {
        }
        #endregion

        #region GenDesign - 2.0ZT-Item
        /// <summary>
        /// Empty here; RenderGroup's table fill follows the same shape through RenderItemListHtml.
        /// </summary>
        internal virtual void RenderHashListHtml(GroupDesignModel group, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Writes a group heading row with text and a fixed ResourceKeys.ajvd() value, then a table
        /// of entries. A bound source defers to RenderItemListHtml only when item also has a path;
        /// with a source but no item path the table stays empty. Otherwise each non-highlighted
        /// child is rendered by RenderGroupChild, with grandchildren taken from group.Children by
        /// label.
        /// </summary>
        internal void RenderGroup(GroupDesignModel group, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            // Number is joined into every class, so groups with different numbers get distinct
            // classes.
            string number = group.Number.ToString();
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bklg(), number, ResourceKeys.bklh()) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteHeaderOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkli(), number, ResourceKeys.bklj()) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(new string[] { ResourceKeys.bklk(), number, ResourceKeys.bkll(), number, ResourceKeys.bklm(), group.Order.ToString() }) });
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajvd(), ResourceKeys.bkln(), true);
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteHeaderClose();
            CurrentWriter().WriteTableOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bklo(), number) });
            CurrentWriter().WriteIndent();
            int childIndex = 0;
            if (source != null && !string.IsNullOrEmpty(source.GetPath()))
            {
                if (item != null && !string.IsNullOrEmpty(item.GetPath()))
                {
                    this.RenderItemListHtml(group, children, cssClass, source, item, label, value, selectedId, ref childIndex);
                }
            }
            else
            {
                foreach (NavItem child in children)
                {
                    if (!child.IsHighlighted)
                    {
                        IList grandChildren = this.FilterByCaption(group.Children, child.Label);
                        RenderGroupChild(group, source, item, label, value, cssClass, childIndex, child.Label, child.Tooltip, child.Icon, child.Description, selectedId, grandChildren, childIndex.ToString(), false);
                        childIndex++;
                    }
                }
            }
            CurrentWriter().WriteTableClose();
            CurrentWriter().WriteBodyClose();
        }

        internal virtual void RenderItemListHtml(GroupDesignModel group, IList children, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Second group level: a row with text and a nested table of leaves drawn from
        /// group.Children by label, under the same source and item rule as RenderGroup.
        /// </summary>
        internal void RenderGroupChild(GroupDesignModel group, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            string number = group.Number.ToString();
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bklp(), number, ResourceKeys.bklh()) });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(new string[] { ResourceKeys.bklq(), number, ResourceKeys.bklr(), number, ResourceKeys.bklm(), group.Order.ToString() }) });
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteTableOpen();
            CurrentWriter().WriteClassAttribute(new string[] { string.Concat(ResourceKeys.bkls(), number) });
            CurrentWriter().WriteIndent();
            int childIndex = 0;
            if (source != null && !string.IsNullOrEmpty(source.GetPath()))
            {
                if (item != null && !string.IsNullOrEmpty(item.GetPath()))
                {
                    RenderItemListChildHtml(group, children, cssClass, source, item, label, value, selectedId, ref childIndex);
                }
            }
            else
            {
                foreach (NavItem child in children)
                {
                    if (!child.IsHighlighted)
                    {
                        IList grandChildren = this.FilterByCaption(group.Children, child.Label);
                        this.RenderGroupLeaf(group, source, item, label, value, cssClass, childIndex, child.Label, child.Tooltip, child.Icon, child.Description, selectedId, grandChildren, childIndex.ToString(), false);
                        index++;
                    }
                }
            }
            CurrentWriter().WriteTableClose();
            CurrentWriter().WriteBodyClose();
        }

        internal virtual void RenderItemListChildHtml(GroupDesignModel group, IList children, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
        {
        }

        /// <summary>
        /// Last group level: a body holding one row of text, with no nested table.
        /// </summary>
        internal void RenderGroupLeaf(GroupDesignModel group, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string cssClass, int index, string name, string tooltip, string icon, string text, string selectedId, IList children, string indexText, bool asTemplate)
        {
            string number = group.Number.ToString();
            CurrentWriter().WriteBodyOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bklt() + number + ResourceKeys.bklh() });
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteRowOpen();
            CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bklu() + number + ResourceKeys.bklv() + number + ResourceKeys.bklm() + group.Order.ToString() });
            CurrentWriter().WriteIdAttribute(tooltip);
            CurrentWriter().WriteTitleAttribute(ResourceKeys.bkes());
            CurrentWriter().WriteIndent();
            CurrentWriter().WriteString(text);
            CurrentWriter().WriteRowClose();
            CurrentWriter().WriteBodyClose();
        }

        internal void RenderMainPage(MainPage page)
        {
        }
        #endregion

        #region GenDesign - 事件
        internal ZmHash Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        /// <summary>
        /// Passes model, key and binding to InvokedHandler; nothing happens when no handler is set.
        /// </summary>
        internal void NotifyInvoked(BaseDesignModel model, string key, BindingEntry binding)
        {
            if (InvokedHandler != null)
            {
                InvokedHandler.Invoke(model, key, binding);
            }
        }

        /// <summary>
        /// Calls ChangedHandler with the model when a handler is set.
        /// </summary>
        internal void NotifyChanged(BaseDesignModel model)
        {
            if (ChangedHandler != null)
            {
                ChangedHandler.Invoke(model);
            }
        }

        internal DesignModelAction ChangedHandler
        {
            get { return changedHandler; }
            set { changedHandler = value; }
        }

        internal DesignModelNotifier InvokedHandler
        {
            get { return invokedHandler; }
            set { invokedHandler = value; }
        }
        #endregion
    }
}
