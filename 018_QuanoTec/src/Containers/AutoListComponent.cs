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
    internal class AutoListComponent : FlexLayout
    {
        public WidthType LayoutWidth;
        internal const string ComponentName = "自动列表组件";
        internal bool IsFieldListMode = false;
        private PageViewModel menuItem = null;
        private CodeWriterBase context = null;
        internal AutoListComponent()
            : base()
        {
            SetTagStyle(ModelTagStyle.AutoList);
            SetValueText(ResourceKeys.avtv());
        }
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awaq();
        }
        internal override string GetTargetTag()
        {
            return base.GetTargetTag();
        }
        internal PageViewModel MenuItem
        {
            get { return menuItem; }
            set { menuItem = value; }
        }
        internal CodeWriterBase Context
        {
            get { return context; }
            set { context = value; }
        }
        /// <summary>
        /// This holds the first extra model produced by the search build in a custom view, waiting
        /// for CollectChildren.
        /// </summary>
        internal List<BaseModel> childModels = new List<BaseModel>();
        internal void CollectChildren(List<BaseModel> c)
        {
            if (childModels != null && childModels.Count > 0)
            {
                c.AddRange(childModels);
            }
        }
        internal void BuildModel(ListViewModel c, PageViewModel e, SysSetForm i, Dictionary<string, SysSetFormField> l, GTitleBarType n = GTitleBarType.MainList)
        {
            // In a custom view the component's current children move into one vertical layout that
            // becomes the list's container. Children is then cleared so they are not also rendered
            // directly.
            if (c.IsCustomView)
            {
                if (Children.Count > 0)
                {
                    VerticalLayout j = new VerticalLayout();
                    foreach (BaseModel item in Children)
                    {
                        j.Children.Add(item);
                    }
                    c.ContainerModel = j;
                    Children.Clear();
                }
                else
                {
                    string html = ResourceKeys.ahpr();
                    if (!string.IsNullOrEmpty(e.SecondaryCode()))
                    {
                        html = e.SecondaryCode();
                        HtmlDocument doc = new HtmlDocument();
                        // The stored markup has one string substitution made before
                        // HtmlAgilityPack parses it. SecondaryCode itself is left as stored.
                        doc.LoadHtml(html.Replace(ResourceKeys.akal(), ResourceKeys.aiym()));
                        c.LoadContainerFromHtml(doc.DocumentNode, e, Context);
                    }
                    else
                    {
                        List<BaseModel> q = new List<BaseModel>();
                        c.ContainerModel = BuildSearchModel(e, q, l);
                        if (q.Count > 0)
                        {
                            // Only the first extra model from the search build is kept.
                            // CollectChildren later hands it to the loader through
                            // LoadNodeWithModels.
                            var tag = q[0];
                            childModels.Add(tag);
                        }
                    }
                }
            }

            // Field-list mode returns before the form and report paths. That mode gets no
            // per-field controls, no footer title and no row button column.
            if (IsFieldListMode)
            {
                foreach (SysReportField item in MenuItem.AttachDataSourceFields())
                {
                    if (item.IsEnabled)
                    {
                        ControlProperties j = new ControlProperties();
                        j.Tooltip = ResourceKeys.bsxw() + item.Name;
                        j.Name = item.BindOrAlias;
                        j.Index = item.Width;
                        c.Columns.Add(j);
                    }
                }
                return;
            }
            if (e.TargetType() == MenuTargetType.Form)
            {
                ListModelBase m = e.ListModel();
                foreach (string q in l.Keys)
                {
                    SysSetFormField s = l[q];
                    if (s.Display)
                    {
                        string t = e.GetDisplayName(s.SerialNo);
                        ControlProperties v = new ControlProperties();
                        v.Tooltip = ResourceKeys.bsxw() + t;
                        v.Name = s.BindOrAlias;
                        // A stored width below 1 falls back to 200, so width 0 or -5 gives a
                        // 200-wide column. Report columns and field-list columns take Width as it
                        // is.
                        v.Index = s.Width < 1 ? 200 : s.Width;
                        // The column is added before ApplyFieldColumn fills it in. The later calls
                        // change this same object, so the list sees every change.
                        c.Columns.Add(v);
                        if (s.TagType == TagType.ctrimage)
                        {
                            ApplyFieldColumn(false, false, v, s, m, t, c, e, true, () =>
                            {
                                ImageControl w = new ImageControl();
                                w.SetValueText(ResourceKeys.aqbz());
                                w.AddTwoWayBindingRaw(ResourceKeys.bzjt(), v.Tooltip);
                                return w;
                            });
                        }
                        else if (s.TagType == TagType.ctrfile)
                        {
                            ApplyFieldColumn(false, false, v, s, m, t, c, e, true, () =>
                            {
                                FileListControl w = new FileListControl();

                                w.SetValueText(ResourceKeys.bowd());
                                w.SetValueText2(s.store);
                                w.SetNameText(s.TagType.ToString());
                                w.AddTwoWayBindingRaw(ResourceKeys.bzjt(), v.Tooltip);
                                return w;
                            });
                        }
                        else if (s.TagType == TagType.textarea)
                        {
                            ApplyFieldColumn(false, false, v, s, m, t, c, e, true, () =>
                            {
                                TextareaListControl w = new TextareaListControl();
                                w.SetValueText(ResourceKeys.bowe());
                                w.SetAreaValue(s.store);
                                w.SetAreaName(s.TagType.ToString());
                                w.AddTwoWayBindingRaw(ResourceKeys.bzjt(), v.Tooltip);
                                return w;
                            });
                        }
                        else if (s.TagType == TagType.picklist)
                        {//转换下列表参数.
                            PickListNode p = e.DataContext().GetContextInfo().FindNode(s.PickListSNO);
                            if (p != null && p.IsRoot && p.SortOrder > 0)
                            {
                                // The Icon is set before ApplyFieldColumn, which then runs its
                                // style steps on top of this value.
                                v.Icon = ResourceKeys.bvgn() + SysPickList.WrapWithDelimiters(p.Sequence) + ResourceKeys.btlr() + CaseConverter.LowerFirstLetter(t) + ResourceKeys.aqcg();
                            }
                            ApplyFieldColumn(false, false, v, s, m, t, c, e, false, null);
                        }
                        else
                        {
                            ApplyFieldColumn(false, false, v, s, m, t, c, e, false, null);
                        }
                        // These form-name checks run after ApplyFieldColumn and overwrite Icon,
                        // Key and Labels. Whatever the field settings produced for that column is
                        // replaced, not merged.
                        if (e.Form().Name == ResourceKeys.bvgo() && t == ResourceKeys.bvgp())
                        {
                            v.Icon = ResourceKeys.bvgq();
                            v.Key = ResourceKeys.bvgr();
                            string row_event_v = ResourceKeys.bvgs();
                            v.Labels = new Dictionary<string, string>();
                            v.Labels.Add(ResourceKeys.bsxm(), ResourceKeys.bvgt());
                            v.Value = ResourceKeys.bsxm();
                            v.Dataset = ResourceKeys.bvgu();
                            // The row event script goes straight into the page's UI writer. It
                            // runs once for each column that matches, during column building.
                            WriteRowEventScript(v.Key, ResourceKeys.bvgv(), row_event_v, Context.GetUiWriter());
                        }
                        if (e.Form().Name == ResourceKeys.bvgw())
                        {
                            if (t == ResourceKeys.bvgx())
                            {
                                v.Icon = ResourceKeys.bvgy();
                                v.Title = ResourceKeys.bvgz();
                                v.Footer = ResourceKeys.bvgz();
                                v.Subtitle = ResourceKeys.bvgy();
                            }
                            else if (t == ResourceKeys.bvha())
                            {
                                string exp_name = $"{ResourceKeys.bvhb()}{t}{ResourceKeys.bvhc()}";
                                HtmlModelParser parser = new HtmlModelParser();
                                List<BaseModel> models = new List<BaseModel>();
                                parser.ParseHtml(exp_name, models, MenuItem, this.Context);
                                if (models.Count > 0)
                                {
                                    v.attribute = models[0];
                                    v.required = true;
                                    // Labels is recreated here, which drops the override labels
                                    // ApplyFieldColumn built for this column.
                                    v.Labels = new Dictionary<string, string>();
                                    v.Labels.Add(ResourceKeys.bvhd(), ResourceKeys.akfx());
                                    v.Labels.Add(ResourceKeys.bvhe(), $"{ResourceKeys.bvhf()}{t}{ResourceKeys.aqcg()}");
                                    v.Labels.Add(ResourceKeys.avxo(), ResourceKeys.bvhg());
                                }
                            }
                        }

                    }
                }
                // This check comes after the loop, so any one column that set HasFooter makes the
                // list take its title from the read-only filter.
                if (c.HasFooter && !string.IsNullOrEmpty(m.GetReadOnlyFilter()))
                {
                    c.Title = BoolConditionsInfo.GetLeadingPart(m.GetReadOnlyFilter(), true);
                }
                BuildTitleBar(c, e, l, n);
                return;
            }
            if (e.TargetType() == MenuTargetType.Report)
            {
                ListModelBase q = e.ListModel();
                foreach (var s in e.ReportMain().ReportFields)
                {
                    if (s.IsEnabled)
                    {
                        ControlProperties t = new ControlProperties();
                        t.Tooltip = ResourceKeys.bsxw() + s.Name;
                        t.Name = s.BindOrAlias;
                        t.Index = s.Width;
                        if (s.Type == FieldMappingType.Image)
                        {
                            ApplyFieldColumn(false, false, t, s, q, s.Name, c, e, true, () =>
                            {
                                ImageControl v = new ImageControl();
                                v.SetValueText(ResourceKeys.aqbz());
                                v.AddTwoWayBindingRaw(ResourceKeys.bzjt(), t.Tooltip);
                                return v;
                            });
                        }
                        else if (s.Type == FieldMappingType.File)
                        {
                            ApplyFieldColumn(false, false, t, s, q, s.Name, c, e, true, () =>
                            {
                                FileListControl v = new FileListControl();
                                v.SetValueText(ResourceKeys.bowd());
                                v.SetValueText2(s.store);
                                v.SetNameText(TagType.ctrfile.ToString());
                                v.AddTwoWayBindingRaw(ResourceKeys.bzjt(), t.Tooltip);
                                return v;
                            });
                        }
                        else if (s.Type == FieldMappingType.TextArea)
                        {
                            ApplyFieldColumn(false, false, t, s, q, s.Name, c, e, true, () =>
                            {
                                TextareaListControl v = new TextareaListControl();
                                v.SetValueText(ResourceKeys.bowe());
                                v.SetAreaValue(s.store);
                                v.SetAreaName(TagType.textarea.ToString());
                                v.AddTwoWayBindingRaw(ResourceKeys.bzjt(), t.Tooltip);
                                return v;
                            });
                        }
                        else
                        {
                            ApplyFieldColumn(false, false, t, s, q, s.Name, c, e, false, null);
                        }
                        // Report columns are added after styling, in the order of enabled fields
                        // in ReportFields.
                        c.Columns.Add(t);
                    }
                }
                if (c.HasFooter && !string.IsNullOrEmpty(q.GetReadOnlyFilter()))
                {
                    c.Title = BoolConditionsInfo.GetLeadingPart(q.GetReadOnlyFilter(), true);
                }
                BuildTitleBar(c, e, l, n);

            }

        }
        /// <summary>
        /// This fills one column from a field's settings: display condition, attribute model, click
        /// handler, cell styles, links, alignment and footer. Callers read these values afterwards,
        /// so it must run before they use the column.
        /// </summary>
        private static void ApplyFieldColumn(bool c, bool e, ControlProperties i, ReportFormFieldModel l, ListModelBase n, string o, ListViewModel p, PageViewModel q, bool s, Func<BaseAttr> t)
        {

            ControlProperties v = i;
            string w = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(l.PropBind))
            {
                w = BoolConditionsInfo.GetLeadingPart(l.PropBind, true);
            }
            v.Url = w;
            BaseModel x = null;
            // Custom controls are resolved only for runtime models. Design callers pass e = true
            // and always fall through to the factory.
            if (l.Type == FieldMappingType.CusControl && !string.IsNullOrEmpty(l.PropVsValue) && !e)
            {
                x = ModelRegistry.ResolveModel(l.PropVsValue.ToLower(), l.PropVsValue);
                // pea 1 adds the bound value as a text child, and only when the resolved model can
                // hold children. pea 2 binds it to the attribute named by peb.
                if (l.OrderId == 1)
                {
                    RawText y = new RawText();
                    y.SetText(ResourceKeys.aqcf() + v.Tooltip + ResourceKeys.aqcg());
                    if (x != null && x is ChildContainerModel)
                    {
                        ((ChildContainerModel)x).Children.Add(y);
                    }
                }
                else if (l.OrderId == 2)
                {
                    if (x != null)
                    {
                        x.AddBinding(l.DisplayName, ResourceKeys.aqcf() + v.Tooltip + ResourceKeys.aqcg(), AttributeValueQuote.SingleQuote);
                    }
                }
            }
            // The factory runs only when no custom control was resolved and s is true. Every
            // caller passing s = true also passes a factory, and one passing false passes null.
            if (x == null & s)
            {
                // If the factory's result is not a BaseModel, x stays null and the column gets no
                // attribute model.
                x = t() as BaseModel;
            }
            if (x != null)
            {
                v.attribute = x;
                v.required = true;
            }
            v.OverrideType = l.PropOverrideType;
            // Labels is replaced here, so any Labels set on this column before this call is lost.
            // Cell-click defaults go in through AddIfMissing, so a configured override of the same
            // key wins.
            v.Labels = l.BuildOverrideProps();
            if (l.HasCellClick)
            {
                v.Key = l.KeyColumnName(n.Name, o);
                ControlProperties.AddIfMissing(v.Labels, ResourceKeys.ajxk(), ResourceKeys.awzn());
                string y = q.CamelCaseName();
                ControlProperties.AddIfMissing(v.Labels, ResourceKeys.bsxm(), ResourceKeys.btlr() + y + ResourceKeys.aqcg());
            }
            if (l.HasLinkStyle)
            {
                // Each style step passes the current Icon, Title and so on into CssTranslator.tnl.
                // A value set before this call, such as a pick list's Icon, is handed to these
                // calls.
                v.Icon = CssTranslator.JoinPrefix(v.Icon, ResourceKeys.bvhh());
            }
            if (!string.IsNullOrEmpty(l.PropVsBind))
            {
                v.Title = CssTranslator.JoinPrefix(v.Title, l.PropVsBind);
            }
            if (!string.IsNullOrEmpty(l.PropVsTitle))
            {
                v.Footer = CssTranslator.JoinPrefix(v.Footer, l.PropVsTitle);
            }
            if (!string.IsNullOrEmpty(l.PropTitle))
            {
                v.Subtitle = CssTranslator.JoinPrefix(v.Subtitle, l.PropTitle);
            }
            if (!string.IsNullOrEmpty(l.PropValue))
            {
                v.Icon = CssTranslator.JoinPrefix(v.Icon, l.PropValue);
            }
            if (!string.IsNullOrEmpty(l.PropSearchRequestEntity))
            {
                v.Group = CssTranslator.JoinPrefix(v.Group, l.PropSearchRequestEntity);
            }
            if (!string.IsNullOrEmpty(l.PropSearchRequestEntityTypeName))
            {
                v.Path = CssTranslator.JoinPrefix(v.Path, l.PropSearchRequestEntityTypeName);
            }
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzx(), value => v.Icon = CssTranslator.JoinPrefix(v.Icon, value),
                ResourceKeys.aqza(), l.PropClickFunTitle,
                ResourceKeys.awzt(), l.PropClickFunCellValue);
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzy(), value => v.Subtitle = CssTranslator.JoinPrefix(v.Subtitle, value),
                ResourceKeys.aqza(), l.PropClickFunSearchValue,
                ResourceKeys.awzt(), l.PropSearchValue);
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzz(), value => v.Path = CssTranslator.JoinPrefix(v.Path, value),
                ResourceKeys.aqza(), l.PropSearchValueFormat,
                ResourceKeys.awzt(), l.PropSearchOptions);
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzs(), value => v.Footer = CssTranslator.JoinPrefix(v.Footer, value),
                ResourceKeys.awzt(), l.PropSearchBindFormat);
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzu(), value => v.Title = CssTranslator.JoinPrefix(v.Title, value),
                ResourceKeys.awzt(), l.PropSearchName);
            AddLinkIfNotEmpty(n, l, o, ResourceKeys.awzv(), value => v.Group = CssTranslator.JoinPrefix(v.Group, value),
                ResourceKeys.awzt(), l.PropSearchAjaxBind);
            v.HorizontalAlign = l.PropSearchAlign;
            v.VerticalAlign = l.Align;
            v.ContentAlign = l.Alignment;
            // An explicit footer source takes precedence over a statistics footer. Either one sets
            // HasFooter on the list, which later decides whether a footer title is written.
            if (!string.IsNullOrEmpty(l.PropHiddenView))
            {
                v.Source = l.PropHiddenView;
                p.HasFooter = true;
            }
            else if (l.GetStatisticsKind() != StatisticsType.None)
            {
                var listName = n.Name;
                string statisticsName = q.StatisticsTypeName(l.GetStatisticsKind());
                // The footer binding is composed from the list model name and the column name
                // joined to the statistics type name. All three must stay in step with what the
                // page writes for the statistics function.
                var funcName = NameHelpers.ComposeBinding(listName, o + ResourceKeys.ajsf() + statisticsName);
                v.Source = $"{ResourceKeys.aqcf()}{funcName}{ResourceKeys.aqcg()}";
                p.HasFooter = true;

            }
            v.Caption = l.PropParentField;
            v.Hint = l.NextType > 0 ? ResourceKeys.ahxn() : ResourceKeys.ahpr();
        }
        internal static void AddLinkIfNotEmpty(ListModelBase c, ReportFormFieldModel e, string i, string l, Action<string> n,
             params string[] nameValues)
        {
            // A link is built only when the paired name/value arguments produce a non-empty
            // result. The link itself uses only the list name plus column and the link kind l, not
            // the pair values.
            if (!string.IsNullOrEmpty(CssTranslator.BuildStyleBody(nameValues)))
            {
                var h = CssTranslator.BuildSelector(ResourceKeys.aqyj(), c.Name + i, l);
                n.Invoke(h);
            }
        }
        /// <summary>
        /// A comma goes first so this entry is separated from anything the writer already holds.
        /// The lines that follow form a single block, and their order must be kept.
        /// </summary>
        private void WriteRowEventScript(string c, string e, string i, UiTransWriter l)
        {
            l.WriteCommaIfNotEmpty();
            l.WriteStringLine(ResourceKeys.aukw());
            l.WriteStringLine(ResourceKeys.bjjq() + e);
            l.WriteStringLine(ResourceKeys.auky());
            l.WriteStringLine(ResourceKeys.aiym() + c + ResourceKeys.bjjr());
            l.WriteStringLine(ResourceKeys.aula());
            l.WriteStringLine(i);
            l.WriteStringLine(ResourceKeys.aujn());
        }
        protected virtual void BuildTitleBar(ListViewModel c, PageViewModel e, Dictionary<string, SysSetFormField> i, GTitleBarType l)
        {
            OperateButtonBuilder n = new OperateButtonBuilder();
            n.TitleBarType = l;
            // Report pages get report row operations and form pages get browse row operations.
            // Either way the buttons are placed in the row.
            n.OperatePageType = (e.TargetType() == MenuTargetType.Report ? OpPageType.ReportRow : OpPageType.BrowseRow);
            n.OperateType = OpType.InRow;
            n.SetPageModel(MenuItem);
            n.SetLayoutModel(Context);
            HorizontalLayout o = n.BuildOperateModel(e, n.TitleBarType, n.OperateType);
            // The action column is added only when at least one button was built. Its width is 150
            // per button, so three buttons make it 450 wide.
            if (o.Children.Count > 0)
            {
                ControlProperties q = new ControlProperties();
                q.Tooltip = ResourceKeys.ahpr();
                q.Name = ResourceKeys.avmf();
                q.Index = o.Children.Count * 150;
                q.required = true;
                q.attribute = o;
                ControlProperties p = q;
                // The action column is disabled whenever the page shows totals.
                p.disabled = e.HasTotals();
                if (!string.IsNullOrEmpty(e.ListModel().GetTarget()))
                {
                    p.Url = BoolConditionsInfo.GetLeadingPart(e.ListModel().GetTarget(), true);
                }
                if (!string.IsNullOrEmpty(e.ListModel().GetSelectedValues()))
                {
                    p.Source = e.ListModel().GetSelectedValues();
                    // A selected-values source on the list model turns on the list footer, just as
                    // a column footer source does.
                    c.HasFooter = true;
                }
                c.Columns.Add(p);
            }
        }
        /// <summary>
        /// This builds the runtime search area: an optional group row, one control per remaining
        /// displayed field, then the operation buttons. Extra models for the caller go into e.
        /// </summary>
        internal static BaseModel BuildSearchModel(PageViewModel c, List<BaseModel> e, Dictionary<string, SysSetFormField> i)
        {
            VerticalLayout l = new VerticalLayout();
            l.AppendValueText(ResourceKeys.bvhi());
            VerticalLayout n = new VerticalLayout();
            n.AppendValueText(ResourceKeys.bvhj());
            // o is a scratch list. It only gathers columns so ApplyFieldColumn can set HasFooter,
            // and it is used afterwards for the footer title and an optional panel.
            ListViewModel o = new ListViewModel();
            ListModelBase listModel = c.ListModel();
            HorizontalLayout q;
            ButtonEventHolder s;
            if (c.TargetType() == MenuTargetType.Form)
            {
                SysSetFormField v = null;
                List<SysSetFormField> w = new List<SysSetFormField>();
                SysSetFormField x = null;
                SysSetFormField y = null;
                foreach (string key in i.Keys)
                {
                    var field = i[key];
                    if (field.Display)
                    {
                        if (field.TagType == TagType.picklist)
                        {//分组以第一个能用的列表为准.

                            // Only the first displayed pick list that passes vjo becomes the group
                            // field. Later pick lists are still searched as ordinary fields.
                            if (c.DataContext().GetContextInfo().IsNodeHidden(field.PickListSNO) && v == null)
                            {
                                v = field;
                            }
                        }
                        else if (field.TagType == TagType.inputtext)
                        {
                            if (x == null)
                            {
                                x = field;
                            }
                        }
                        else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                        {
                            w.Add(field);
                        }
                        else if (field.TagType == TagType.inputnumber)
                        {
                            // The last displayed number field wins, unlike the text and pick list
                            // slots, which keep the first.
                            y = field;
                        }
                    }

                }
                bool z = false;
                // The group row needs at least four entries in the map, counting hidden fields
                // too, plus a text field and either a pick list or a date field. With three fields
                // in the map every field goes into the plain search area.
                if (i.Count >= 4 && x != null)
                {
                    if (v != null || w.Count > 0)
                    {
                        HorizontalLayout r = new HorizontalLayout();
                        r.AppendValueText(ResourceKeys.bvhk());
                        var snoStr = c.GetDisplayName(x.SerialNo);
                        AddSearchColumn(r, x, listModel, snoStr, x.BindOrAlias, o, c, true, () =>
                        {
                            SpanContainer t = new SpanContainer();
                            t.AppendValueText(ResourceKeys.bzju());
                            t.Children.Add(new RawText($"{ResourceKeys.bvhf()}{snoStr}{ResourceKeys.aqcg()}"));
                            return t;
                        });
                        z = true;

                        if (v != null)
                        {
                            var pickSnoStr = c.GetDisplayName(v.SerialNo);

                            AddSearchColumn(r, v, listModel, pickSnoStr, v.BindOrAlias, o, c, true, () =>
                            {
                                SpanContainer t = new SpanContainer();
                                t.AppendValueText(ResourceKeys.bzjv());
                                t.Children.Add(new RawText($"{ResourceKeys.bvhf()}{pickSnoStr}{ResourceKeys.aqcg()}"));
                                return t;
                            });
                        }
                        else
                        {
                            var timeSnoStr = c.GetDisplayName(w[0].SerialNo);
                            AddSearchColumn(r, w[0], listModel, timeSnoStr, w[0].BindOrAlias, o, c, true, () =>
                            {
                                SpanContainer t = new SpanContainer();
                                t.AppendValueText(ResourceKeys.bzjw());
                                t.Children.Add(new RawText($"{ResourceKeys.bvhf()}{timeSnoStr}{ResourceKeys.aqcg()}"));
                                return t;
                            });
                        }
                        n.Children.Add(r);
                    }
                }
                // This pass places every displayed field that did not go into the group row. The
                // skips below keep the grouped text field and its partner from appearing twice.
                foreach (var key in i.Keys)
                {
                    SysSetFormField field = i[key];
                    if (field.Display)
                    {
                        if (z)
                        {
                            if (field == x)
                            {
                                continue;
                            }
                            else if (v != null)
                            {
                                if (field == v)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // w[0] exists here because z is only set when the group took a
                                // date field, and that happens only when no pick list was found
                                // and w is not empty.
                                if (field == w[0])
                                {
                                    continue;
                                }
                            }

                        }

                        string sno = c.GetDisplayName(field.SerialNo);
                        AddSearchColumn(n, field, listModel, sno, field.BindOrAlias, o, c, true, () =>
                         {
                             if (field.TagType == TagType.ctrimage)
                             {
                                 ImageControl u = new ImageControl();
                                 u.AppendValueText(ResourceKeys.aqbz());
                                 u.AddTwoWayBindingRaw(ResourceKeys.bzjt(), ResourceKeys.bsxw() + sno);
                                 return u;

                             }
                             else
                             {
                                 SpanContainer u = new SpanContainer();
                                 string css = ResourceKeys.ahpr();
                                 if (field.TagType == TagType.picklist)
                                 {
                                     // The pick list test comes first, so a pick list never takes
                                     // the number or text style. Date fields keep the empty style.
                                     css = ResourceKeys.bzjx();
                                 }
                                 else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                                 {
                                 }
                                 else if (y == field)
                                 {
                                     css = ResourceKeys.bzjy();
                                 }
                                 else if (x == field)
                                 {
                                     css = ResourceKeys.bzjz();
                                 }
                                 u.AppendValueText(ResourceKeys.bzka());
                                 u.AppendValueText(css);
                                 u.Children.Add(new RawText($"{field.BindOrAlias}{ResourceKeys.bzkb()}{sno}{ResourceKeys.aqcg()}"));
                                 return u;
                             }
                         });
                    }
                }
            }
            else if (c.TargetType() == MenuTargetType.Report)
            {
                foreach (var field in c.ReportMain().ReportFields)
                {
                    if (field.IsEnabled)
                    {
                        AddSearchColumn(n, field, listModel, field.Name, field.BindOrAlias, o, c, true, () =>
                        {
                            if (field.Type == FieldMappingType.Image)
                            {
                                ImageControl u = new ImageControl();
                                u.AppendValueText(ResourceKeys.aqbz());
                                u.AddTwoWayBindingRaw(ResourceKeys.bzjt(), ResourceKeys.bsxw() + field.Name);
                                return u;
                            }
                            else
                            {
                                SpanContainer u = new SpanContainer();
                                u.AppendValueText(ResourceKeys.bzka());
                                u.Children.Add(new RawText(field.BindOrAlias + ResourceKeys.bzkb() + field.Name + ResourceKeys.aqcg()));
                                return u;
                            }
                        });
                    }
                }
            }
            l.Children.Add(n);
            q = new HorizontalLayout();
            q.AppendValueText(ResourceKeys.aqcz());
            s = new ButtonEventHolder();
            // The operation buttons are built into q, and q is added after the search area, so
            // buttons come after the fields.
            OperateButtonBuilder.Generate(c, null, false, q, s, null);

            l.Children.Add(q);
            if (o.HasFooter)
            {
                if (listModel != null)
                {
                    o.Title = BoolConditionsInfo.GetLeadingPart(listModel.GetReadOnlyFilter(), true);
                    o.ViewTypeCode = c.ListRowCount();
                }

                if (o.IsCustomView)
                {
                    BaseModel r = o.BuildPanelModel();

                    // The panel from a custom scratch list goes into the caller's list e, not into
                    // the returned layout.
                    e.Add(r);
                }
            }
            return l;
        }
        /// <summary>
        /// This builds the design-time search area with the same rules as BuildSearchModel, using
        /// designer models and order numbers from n.
        /// </summary>
        internal static VerticalFlex BuildDesignSearch(PageViewModel c, List<BaseDesignModel> e, Dictionary<string, SysSetFormField> i, ButtonEventHolder l, Func<int> n, bool o = true, bool p = true, bool q = false)
        {
            VerticalFlex r = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            r.Caption = ResourceKeys.bvhi();
            // n hands out design order numbers in call order. Containers take theirs here, and
            // each field control takes one only when its factory is invoked from ApplyFieldColumn.
            r.Order = n();
            r.ExtraAttributes = ResourceKeys.bvhl();
            VerticalFlex s = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            s.Caption = ResourceKeys.bvhi();
            s.Order = n();
            s.ExtraAttributes = ResourceKeys.bvhl();
            ListViewModel t = new ListViewModel();
            ListModelBase u = c.ListModel();
            if (c.TargetType() == MenuTargetType.Form)
            {
                SysSetFormField v = null;
                SysSetFormField w = null;
                SysSetFormField x = null;
                List<SysSetFormField> z = new List<SysSetFormField>();
                foreach (string y in i.Keys)
                {
                    var field = i[y];
                    if (field.Display)
                    {
                        if (field.TagType == TagType.picklist)
                        {
                            if (c.DataContext().GetContextInfo().IsNodeHidden(field.PickListSNO) && v == null)
                            {
                                v = field;
                            }
                        }
                        else if (field.TagType == TagType.inputtext)
                        {
                            if (x == null)
                            {
                                x = field;
                            }
                        }
                        else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                        {
                            z.Add(field);
                        }
                        else if (field.TagType == TagType.inputnumber)
                        {
                            w = field;
                        }
                    }
                }
                bool grouped = false;
                // This uses the same grouping rule as BuildSearchModel: at least four map entries,
                // a text field, and a pick list or date field. The runtime and design search
                // layouts must stay in step.
                if (i.Count >= 4 && x != null)
                {
                    if (v != null || z.Count > 0)
                    {
                        HorizontalFlex flex = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                        flex.Caption = ResourceKeys.bvhk();
                        flex.Order = n();
                        flex.ExtraAttributes = ResourceKeys.aqda();
                        TextDesigner textDesigner = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
                        textDesigner.Caption = ResourceKeys.bvhm();
                        // The grouped text field is written directly as a TextDesigner and does
                        // not go through AddDesignColumn, so it gets no column entry in t.
                        textDesigner.Text = BuildBindingExpression(x, c.GetDisplayName(x.SerialNo), o, q);
                        textDesigner.Order = n();
                        flex.Children.Add(textDesigner);
                        grouped = true;
                        if (v != null)
                        {
                            AddDesignColumn(flex, n, v, u, c.GetDisplayName(v.SerialNo), v.BindOrAlias, t, c, true, () =>
                             {
                                 // Pick list bindings pass n = true, so the display name gets the
                                 // extra suffix before the wrapping is applied.
                                 return CreateTextDesigner(ResourceKeys.bzjv(), BuildBindingExpression(v, c.GetDisplayName(v.SerialNo), o, q, true), n());
                             });
                        }
                        else
                        {
                            AddDesignColumn(flex, n, z[0], u, c.GetDisplayName(z[0].SerialNo), z[0].BindOrAlias, t, c, true, () =>
                            {
                                return CreateTextDesigner(ResourceKeys.bzjw(), BuildBindingExpression(z[0], c.GetDisplayName(z[0].SerialNo), o, q), n());
                            });
                        }

                        s.Children.Add(flex);
                    }
                }
                foreach (string key in i.Keys)
                {
                    SysSetFormField field = i[key];
                    if (field.Display)
                    {
                        if (grouped)
                        {
                            if (field == x)
                            {
                                continue;
                            }
                            else if (v != null)
                            {
                                if (field == v)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (field == z[0])
                                {
                                    continue;
                                }
                            }

                        }

                        string displayName = c.GetDisplayName(field.SerialNo);

                        if (field.TagType == TagType.ctrimage)
                        {
                            AddDesignColumn(s, n, field, u, displayName, field.BindOrAlias, t, c, true, () =>
                            {
                                BindableControl image = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageControl) as BindableControl;
                                image.Order = n();
                                // q picks one of two image kinds. o picks which of two prefixes
                                // goes before the serial number in the image binding.
                                image.Kind = q ? ResourceKeys.aqby() : ResourceKeys.aqbx();
                                image.Caption = ResourceKeys.aqbz();
                                if (!o)
                                {
                                    image.AddBinding(ResourceKeys.aqca(), ResourceKeys.aqcp() + field.SerialNo, AttributeValueQuote.SingleQuote);
                                }
                                else
                                {
                                    image.AddBinding(ResourceKeys.aqca(), ResourceKeys.bsxw() + field.SerialNo, AttributeValueQuote.SingleQuote);
                                }
                                image.DefaultValue = ResourceKeys.ahpr();
                                return image;

                            });
                        }
                        else
                        {
                            AddDesignColumn(s, n, field, u, displayName, field.BindOrAlias, t, c, true, () =>
                            {
                                string css = ResourceKeys.ahpr();
                                if (field.TagType == TagType.picklist)
                                {
                                    css = ResourceKeys.bzjx();
                                    return CreateTextDesigner(ResourceKeys.bzkc() + css, BuildBindingExpression(field, displayName, o, q, true), n());
                                }
                                if (field.TagType != TagType.ctrdate && field.TagType != TagType.ctrdatetime)
                                {
                                    if (w == field)
                                    {
                                        css = ResourceKeys.bzjy();
                                    }
                                    else if (x == field)
                                    {
                                        css = ResourceKeys.bzjz();
                                    }
                                }
                                return CreateTextDesigner(ResourceKeys.bzkc() + css, BuildBindingExpression(field, displayName, o, q, false), n());
                            });
                        }
                    }

                }
            }
            else if (c.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField v in c.ReportMain().ReportFields)
                {
                    if (v.IsEnabled)
                    {
                        AddDesignColumn(s, n, v, u, v.Name, v.BindOrAlias, t, c, true, () =>
                         {
                             TextDesigner w = TextDesigner.Instance();
                             w.Caption = ResourceKeys.bzka();
                             w.Order = n();
                             w.ExtraAttributes = ResourceKeys.bzkd();
                             w.Text = v.BindOrAlias + ResourceKeys.bzkb() + v.Name + ResourceKeys.aqcg();
                             return w;
                         });
                    }
                }
            }
            r.Children.Add(s);
            // p controls whether the button row is built. Without it the design search holds only
            // the field area.
            if (p)
            {
                HorizontalFlex v = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                v.Caption = ResourceKeys.aqcz();
                v.Order = n();
                v.ExtraAttributes = ResourceKeys.aqda();
                OperateButtonBuilder.Generate(c, null, true, v, l, n);
                r.Children.Add(v);
            }
            if (t.HasFooter)
            {
                if (u != null)
                {
                    t.Title = BoolConditionsInfo.GetLeadingPart(u.GetReadOnlyFilter(), true);
                    t.ViewTypeCode = c.ListRowCount();
                }

                if (t.IsCustomView)
                {
                    BaseDesignModel w = t.BuildDesignModel(n);

                    e.Add(w);
                }
            }
            return r;
        }
        private static void AddSearchColumn(ChildContainerModel c, ReportFormFieldModel e, ListModelBase i, string l, string n, ListViewModel o, PageViewModel p, bool q, Func<BaseModel> s)
        {
            ControlProperties v = new ControlProperties();
            v.Tooltip = ResourceKeys.bsxw() + l;
            v.Name = n;
            ControlProperties t = v;
            // Runtime search columns go through ApplyFieldColumn first, because the Icon, Url, Key
            // and Labels applied below are filled in there.
            ApplyFieldColumn(true, false, t, e, i, l, o, p, true, s);
            if (!string.IsNullOrEmpty(t.Icon))
            {
                // Icon becomes value text, Url a display binding and Key an event binding on the
                // column's model. Empty values are skipped.
                t.Model.AppendValueText(t.Icon);
            }
            if (!string.IsNullOrEmpty(t.Url))
            {
                t.Model.AddDisplayBinding(t.Url);
            }
            if (!string.IsNullOrEmpty(t.Key))
            {
                t.Model.AddEventBinding(t.Key);
            }
            //设置绑定字段.
            t.Model.AddBindings(t.Labels, AttributeValueQuote.SingleQuote);
            c.Children.Add(t.Model);
            o.Columns.Add(t);
        }
        private static void AddDesignColumn(ContainerModel2 c, Func<int> e, ReportFormFieldModel i, ListModelBase l, string n, string o, ListViewModel p, PageViewModel q, bool s, Func<BaseAttr> t)
        {
            ControlProperties v = new ControlProperties();
            v.Tooltip = ResourceKeys.bsxw() + n;
            v.Name = o;
            ControlProperties u = v;
            // Design columns pass e = true, so a custom control setting never replaces the
            // factory's designer.
            ApplyFieldColumn(false, true, u, i, l, n, p, q, true, t);
            if (!string.IsNullOrEmpty(u.Icon))
            {
                // This is the design-time twin of AddSearchColumn. It maps the same column
                // settings onto the designer's caption, binding, script source and attributes.
                u.DesignModel.AppendCaption(u.Icon);
            }
            if (!string.IsNullOrEmpty(u.Url))
            {
                u.DesignModel.Binding.LoadScript(u.Url);
            }
            if (!string.IsNullOrEmpty(u.Key))
            {
                u.DesignModel.ScriptSource = u.Key;
            }
            u.DesignModel.AppendAttributes(u.Labels);
            c.Children.Add(u.DesignModel);
            p.Columns.Add(u);
        }
        /// <summary>
        /// When i is true the display name is used unchanged after a prefix. Otherwise the optional
        /// suffix is appended, then the first letter is lowered, so "OrderNo" becomes "orderNo". l
        /// only picks the wrapping pair.
        /// </summary>
        private static string BuildBindingExpression(SysSetFormField c, string e, bool i, bool l, bool n = false)
        {
            string o = ResourceKeys.ahpr();
            if (i)
            {
                o = ResourceKeys.auhk() + e;
            }
            else
            {
                o = n ? e + ResourceKeys.ajto() : e;
                o = CaseConverter.LowerFirstLetter(o);
            }
            if (l)
            {
                return ResourceKeys.bvhn() + o + ResourceKeys.aqce();
            }
            return ResourceKeys.btlr() + o + ResourceKeys.aqcg();
        }
        private static TextDesigner CreateTextDesigner(string c, string e, int i)
        {
            TextDesigner l = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            l.Caption = c;
            l.Text = e;
            l.Order = i;
            return l;
        }
        internal override void ApplyNodeAttributes(HtmlNode c, HtmlNodeProcessor e)
        {
            base.ApplyNodeAttributes(c, e);
            // Build runs after the base node is loaded and takes the page and writer from the
            // processor, so MenuItem and Context are set from it on every load.
            Build(e.options, e.source);
        }
        internal override void ParseNode(HtmlNode c, HtmlNodeProcessor e, List<BaseModel> i)
        {
            base.ParseNode(c, e, i);
            // Models gathered during the custom view build are appended to the loader's list here.
            // If none were gathered, nothing is added.
            CollectChildren(i);
        }
        /// <summary>
        /// The binding name falls back to a fixed value. A sub-page (index &gt; 0, form RunAt 1,
        /// with a parent page) binds under parent form name plus form name instead, and its list
        /// hides labels.
        /// </summary>
        internal void Build(PageViewModel c, CodeWriterBase e)
        {
            MenuItem = c;
            Context = e;
            if (MenuItem != null)
            {
                if (MenuItem.TargetType() == MenuTargetType.Form || MenuItem.TargetType() == MenuTargetType.Report)
                {
                    string i = ResourceKeys.awjq();
                    int l = MenuItem.ListRowCount();
                    bool n = true;
                    if (MenuItem.index > 0 && MenuItem.Form().RunAt == 1 && MenuItem.ParentPage() != null)
                    {
                        i = NameHelpers.ComposeBinding(MenuItem.ParentPage().CurrentForm().Name, MenuItem.Form().Name);
                        n = false;
                    }
                    ListViewModel o = new ListViewModel();
                    o.Width = LayoutWidth;
                    o.UseSimpleLayout = true;
                    o.ShowLabel = n;
                    o.ShowSummary = MenuItem.IsSortConfigured();
                    o.IsEditable = MenuItem.HasGroupBy();

                    if (o.ShowSummary && !string.IsNullOrEmpty(MenuItem.ListModel().GetDisplayFormat()))
                    {
                        o.SummaryText = MenuItem.ListModel().GetDisplayFormat();
                    }
                    if (MenuItem.ListModel != null)
                    {
                        o.FooterSpan = MenuItem.ListModel().GetColumns();
                    }
                    o.ViewTypeCode = l;
                    // In field-list mode the list gets a fixed class and a border instead of the
                    // binding name.
                    o.ClassName = IsFieldListMode ? ResourceKeys.bvho() : i;
                    o.ShowBorder = IsFieldListMode;
                    // Pages with index > 0 get a window title bar, and top-level pages get the
                    // main-list bar.
                    BuildModel(o, MenuItem, MenuItem.Form(), MenuItem.FormFieldMap(), (MenuItem.index > 0 ? GTitleBarType.List : GTitleBarType.MainList));
                    this.Children.Add(o);
                }
            }
        }
        internal override void WriteNode(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteNode(c, e);
        }
        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);

        }
    }
}
