/*
 * Renders the rows and cells of a designed table as HTML. A row, when rendering its content, hands
 * its table and itself to every child cell. Each cell then looks up its column attributes by
 * ColumnName, and from the table mode, the cell type and that column it chooses its tag, CSS
 * classes, attributes and content. Cells without children generate text, a sorter or a
 * tooltip-wrapped caption through short-lived TextDesigner, TooltipDesigner and HorizontalFlex
 * models, while cells with children decorate those children before the base rendering.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Core2;
using App.Codegen;
using App.Layouts;
using App.Scripting;
using CodeGen.Pages;
using Containers;
using DataAccess;
using Utilities;
namespace PageGeneration
{
    /// <summary>
    /// 表格的单元格
    /// </summary>
    internal class TableCellDesigner : ContainerModel2
    {
        internal const string CellLabel = "表格单元格";

        #region=========Public Propertys========

        /// <summary>
        /// 所属表格
        /// </summary>
        public TableDesigner Table
        {
            get
            {
                return table;
            }
        }
        /// <summary>
        /// Called by TableRowDesigner.OnRenderBefore for each child; Table is dereferenced without
        /// a null check in RenderTo, GetTagName, GetClassList and the render hooks, so it must be
        /// set before any of them run.
        /// </summary>
        internal void SetTable(TableDesigner table)
        {
            this.table = table;
        }

        /// <summary>
        /// 所属行
        /// </summary>
        public TableRowDesigner Row
        {
            get
            {
                return row;
            }
        }
        /// <summary>
        /// Also set by the row; Row is read only for the row index shown in an index column of a
        /// table without data mode.
        /// </summary>
        internal void SetRow(TableRowDesigner row)
        {
            this.row = row;
        }
        /// <summary>
        /// 所属绑定信息
        /// </summary>
        public ControlAttributes Column
        {
            get
            {
                return column;
            }
        }
        /// <summary>
        /// Private: the column is set only in RenderTo from ColumnName, so it stays null before the
        /// first RenderTo, and the readers here test it for null.
        /// </summary>
        private void SetColumn(ControlAttributes column)
        {
            this.column = column;
        }
        #endregion

        #region =========Model设置属性========

        /// <summary>
        /// CellType picks header, footer, group or data handling; in the class lists any value that
        /// is not header, footer or group is treated as a body cell.
        /// </summary>
        internal string CellType = ResourceKeys.Empty();
        internal string CellId = ResourceKeys.Empty();
        /// <summary>
        /// ColumnName is the lookup key for Table.FindColumn and is written into the column
        /// attribute of inline tables.
        /// </summary>
        internal string ColumnName = ResourceKeys.Empty();
        #endregion

        #region========重载============

        #region ========序列化==========
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.SaveBindingsJson(jObject, context);
            JsonHelper2.AddString(context, CellId, jObject, ResourceKeys.CellIdKey());
            JsonHelper2.AddString(context, ColumnName, jObject, ResourceKeys.ColumnNameKey());
            JsonHelper2.AddString(context, CellType, jObject, ResourceKeys.TypeKey());
        }
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.LoadBindingsJson(jObject, context);
            ColumnName = JsonHelper2.GetString(context, jObject, ResourceKeys.ColumnNameKey());
            CellId = JsonHelper2.GetString(context, jObject, ResourceKeys.CellIdKey());
            CellType = JsonHelper2.GetString(context, jObject, ResourceKeys.TypeKey());
        }
        /// <summary>
        /// Parses the children array into Children with the last flag false and does not call
        /// base.ReadChildren, so this is the only child parsing for a cell.
        /// </summary>
        internal override void ReadChildren(JObject jObject, PreCompileWrapper context)
        {
            JToken children = jObject.GetValue(ResourceKeys.ChildrenKey());
            BaseDesignModel.ParseModelList(Children, children, context, false);
        }
        #endregion

        #region ========设计界面属性==========
        /// <summary>
        /// Appends the column's binding expression to the base description when that expression is
        /// non-empty and is neither the null text nor the empty-binding text. An empty description
        /// gives the expression alone; otherwise the description and the expression are joined by
        /// the caption separator inside the caption brackets. With no usable column, the base
        /// description is returned unchanged.
        /// </summary>
        internal override string GetBindingValue()
        {
            string desc = base.GetBindingValue();
            if (Column != null && !string.IsNullOrEmpty(Column.GetBindingExpression()) && Column.GetBindingExpression() != ResourceKeys.NullText() && Column.GetBindingExpression() != ResourceKeys.EmptyBindingText())
            {
                if (string.IsNullOrEmpty(desc))
                {
                    return Column.GetBindingExpression();
                }
                else
                {
                    return ResourceKeys.CaptionOpen() + desc + ResourceKeys.CaptionSeparator() + Column.GetBindingExpression() + ResourceKeys.CaptionClose();
                }
            }
            return desc;
        }
        /// <summary>
        /// Starts from the base classes and adds one cell-kind class. Single-mode tables choose
        /// only among the header, footer and body single classes. Other tables add a group, header,
        /// footer or body class, and group and body cells that have a column get a per-column class
        /// built from the row key prefix and Column.Tooltip.
        /// </summary>
        internal override List<string> GetClassList()
        {
            List<string> listProp = base.GetClassList();
            if (Table.IsSingleMode())
            {
                if (CellType == ResourceKeys.HeaderType())
                {
                    listProp.Add(ResourceKeys.SingleHeaderCellClass());
                }
                else if (CellType == ResourceKeys.FooterType())
                {
                    listProp.Add(ResourceKeys.SingleFooterCellClass());
                }
                else
                {
                    listProp.Add(ResourceKeys.SingleBodyCellClass());
                }
            }
            else if (CellType == ResourceKeys.GroupType())
            {
                if (Column != null)
                {
                    listProp.Add(ResourceKeys.GroupCellClassPrefix() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.GroupCellClassSuffix());
                }
                else
                {
                    listProp.Add(ResourceKeys.GroupCellClass());
                }
            }
            else if (CellType == ResourceKeys.HeaderType())
            {
                listProp.Add(ResourceKeys.HeaderCellClass());
            }
            else if (CellType == ResourceKeys.FooterType())
            {
                listProp.Add(ResourceKeys.FooterCellClass());
            }
            else if (Column != null)
            {
                listProp.Add(ResourceKeys.BodyCellClassPrefix() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.BodyCellClassSuffix());
            }
            else
            {
                listProp.Add(ResourceKeys.BodyCellClass());
            }
            // The border style and the per-column class are each padded with spaces on both sides.
            listProp.Add(ResourceKeys.Space() + Table.GetBorderStyle() + ResourceKeys.Space());
            if (Column != null)
            {
                listProp.Add(ResourceKeys.Space() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.Space());
                // Each cell type reads its alignment from a different column field: group from
                // ExtraValue, header from HelpText, footer from AlternateValue, and every other
                // type from DefaultValue.
                if (CellType == ResourceKeys.GroupType())
                {
                    AddAlignClass(listProp, Column.ExtraValue);
                }
                else if (CellType == ResourceKeys.HeaderType())
                {
                    AddAlignClass(listProp, Column.HelpText);
                }
                else if (CellType == ResourceKeys.FooterType())
                {
                    AddAlignClass(listProp, Column.AlternateValue);
                }
                else
                {
                    AddAlignClass(listProp, Column.DefaultValue);
                }
            }
            return listProp;
        }

        /// <summary>
        /// Adds the center class for the center value and the right class for the right value; any
        /// other value, empty or null included, adds nothing.
        /// </summary>
        private void AddAlignClass(List<string> listProp, string value)
        {
            if (value == ResourceKeys.AlignCenter())
            {
                listProp.Add(ResourceKeys.CenterClass());
                return;
            }
            if (value == ResourceKeys.AlignRight())
            {
                listProp.Add(ResourceKeys.RightClass());
            }
        }
        /// <summary>
        /// Single-mode tables use the header-cell tag for header cells and the plain cell tag for
        /// all others; other tables keep the base tag.
        /// </summary>
        internal override string GetTagName()
        {
            if (Table.IsSingleMode())
            {
                if (CellType == ResourceKeys.HeaderType())
                {
                    return ResourceKeys.HeaderCellTag();
                }
                return ResourceKeys.CellTag();
            }
            return base.GetTagName();
        }
        #endregion

        #region ================属性相应特殊操作=================
        /// <summary>
        /// Resolves Column from ColumnName on every render, before base.RenderTo, so the methods
        /// here that read Column see the column for the current ColumnName.
        /// </summary>
        internal override void RenderTo(HtmlPageWriter writer)
        {
            SetColumn(Table.FindColumn(ColumnName));
            // Header and footer cells get neither attribute; for other cells, an editable or
            // inline table adds the edit attribute unless CanRenderKey reports the edit key.
            if (CellType != ResourceKeys.HeaderType() && CellType != ResourceKeys.FooterType())
            {
                if (Table.BindType == ResourceKeys.ModeEditable() || Table.BindType == ResourceKeys.ModeInline())
                {
                    if (!CanRenderKey(ResourceKeys.EditKey()))
                    {
                        ExtraAttributes += ResourceKeys.EditAttribute();
                    }
                }
                if (Table.BindType == ResourceKeys.ModeInline() && !CanRenderKey(ResourceKeys.ColumnKeyName()))
                {
                    // Inline tables also add the column attribute carrying ColumnName, again only
                    // when CanRenderKey is false for the column key.
                    ExtraAttributes = string.Concat(ExtraAttributes, ResourceKeys.ColumnAttributePrefix(), ColumnName, ResourceKeys.AttributeQuoteEnd());
                }
            }
            base.RenderTo(writer);
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            if (Column != null)
            {
                // The cell key is the table's cell key prefix followed by Column.Tooltip, the same
                // pair that starts each child Ref in PrepareChildren.
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.CellKeyAttribute(), Table.GetCellKeyPrefix() + Column.Tooltip, true);
            }
            if (CellType == ResourceKeys.DataType() && Column != null)
            {
                // Only data cells of select or check columns can get a click handler, and only
                // when the table is in select mode with a script-mode cell selection script; the
                // handler text wraps the table key in two fixed resource strings.
                if (Column.Category == ResourceKeys.CategorySelect() || Column.Category == ResourceKeys.CategoryCheck())
                {
                    if (Table.IsSelectMode() && Table.CellSelectedScript.IsScriptMode())
                    {
                        writer.CurrentWriter().WriteIdValue(ResourceKeys.ClickEvent(), ResourceKeys.bvvq() + Table.GetTableKey() + ResourceKeys.bvvu());
                    }
                }
            }
        }
        /// <summary>
        /// Cells with a resolved column and no children generate their own content from the cell
        /// type and column category; every other cell prepares its children and renders them
        /// through the base class. The checks run in this order: footer, index column, header with
        /// IsEnabled false, data cell that is not read-only, then the fallback.
        /// </summary>
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            if (Column != null && Children.Count < 1)
            {
                if (CellType == ResourceKeys.FooterType())
                {
                    // A footer shows the column's Placeholder only when the column Label equals
                    // the text key; otherwise it stays empty.
                    if (Column.Label == ResourceKeys.Text())
                    {
                        RenderText(writer, Column.Placeholder, false, false, ResourceKeys.Empty());
                    }
                }
                else if (Column.Category == ResourceKeys.CategoryIndex() && CellType != ResourceKeys.HeaderType())
                {
                    // For index cells other than headers in data mode, secondary-kind tables get
                    // the index expression and other kinds get nothing. Without data mode the
                    // literal Row.Index is written, e.g. 2 for a row given index 2.
                    if (Table.HasDataMode())
                    {
                        if (Table.IsKindSecondary())
                        {
                            RenderText(writer, ResourceKeys.IndexExpression(), false, false, ResourceKeys.Empty());
                        }
                    }
                    else
                    {
                        RenderText(writer, Row.Index.ToString(), false, false, ResourceKeys.Empty());
                    }
                }
                else if (CellType == ResourceKeys.HeaderType() && !Column.IsEnabled)
                {
                    // A header with IsEnabled false, on a table with OptionFlag set and a required
                    // column, becomes a sorter and nothing else.
                    if (Table.OptionFlag && Column.IsRequired)
                    {
                        RenderSorter(writer, Column);
                        return;
                    }
                    bool showHelp = Column.EnabledCondition.HasTrueOrBinding;
                    bool hasTooltip = !string.IsNullOrEmpty(Column.OptionsText);
                    // Both flags are evaluated. Either one wraps the caption in a flex box, and a
                    // tooltip adds an outer tooltip element around that box.
                    if (showHelp | hasTooltip)
                    {
                        TooltipDesigner tooltip = null;
                        if (hasTooltip)
                        {
                            tooltip = new TooltipDesigner();
                            tooltip.TooltipText = Column.OptionsText;
                            tooltip.SetWriter(GetWriter());
                            // The tooltip gets the cell's writer and opens its start tag before
                            // the flex does, so the flex is nested inside it.
                            tooltip.RenderStartTag(writer);
                        }
                        HorizontalFlex flex = new HorizontalFlex();
                        flex.AppendCaption(ResourceKeys.HelpFlexStyle());
                        string classes = ResourceKeys.Empty();
                        if (Column != null)
                        {
                            classes = AppendColumnClasses(classes, false);
                            classes = classes + ResourceKeys.Space() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.TypeClassSeparator() + CellType + ResourceKeys.Space();
                        }
                        // The flex caption joins the help flex style, the cell-type class and the
                        // column classes, built the same way as in RenderText.
                        flex.Caption = flex.Caption + ResourceKeys.CellClassPrefix() + CellType + ResourceKeys.Space() + classes;
                        flex.SetWriter(GetWriter());
                        flex.RenderStartTag(writer);
                        if (showHelp)
                        {
                            TextDesigner helpIcon = new TextDesigner();
                            // The help icon gets a display binding only for a real script, not for
                            // the null or the true text.
                            if (Column.EnabledCondition.ScriptText != ResourceKeys.NullText() && Column.EnabledCondition.ScriptText != ResourceKeys.TrueText())
                            {
                                helpIcon.AddDisplayBinding(Column.EnabledCondition.ScriptText);
                            }
                            helpIcon.AppendCaption(ResourceKeys.HelpIconStyle());
                            helpIcon.Text = ResourceKeys.HelpIconText();
                            helpIcon.RenderTo(writer);
                        }
                        // The caption is rendered plain, so the column classes sit only on the
                        // flex; the column's CustomStyle is passed as the extra class.
                        RenderText(writer, Column.Caption, false, true, Column.CustomStyle);
                        if (hasTooltip)
                        {
                            TextDesigner tooltipIcon = new TextDesigner();
                            tooltipIcon.AppendCaption(ResourceKeys.TooltipIconStyle());
                            tooltipIcon.Text = ResourceKeys.TooltipIconText();
                            tooltipIcon.RenderTo(writer);
                        }
                        // Contents are closed in reverse order of opening: the flex first, then
                        // the tooltip that surrounds it.
                        flex.RenderContent(writer);
                        if (hasTooltip)
                        {
                            tooltip.RenderContent(writer);
                        }
                    }
                    else
                    {
                        RenderText(writer, Column.Caption, false, false, ResourceKeys.Empty());
                    }
                }
                else if (CellType == ResourceKeys.DataType() && !Column.IsReadOnly)
                {
                    // A data cell that is not read-only shows a value expression for
                    // secondary-kind tables and an item expression otherwise, both keyed by
                    // Column.Tooltip; without data mode it renders nothing.
                    if (Table.HasDataMode())
                    {
                        if (Table.IsKindSecondary())
                        {
                            RenderText(writer, ResourceKeys.ValueExpressionPrefix() + Column.Tooltip + ResourceKeys.ExpressionClose(), false, false, ResourceKeys.Empty());
                        }
                        else
                        {
                            RenderText(writer, ResourceKeys.ItemExpressionPrefix() + Column.Tooltip + ResourceKeys.ItemExpressionClose(), false, false, ResourceKeys.Empty());
                        }
                    }
                }
                else
                {
                    // Children is empty on this path, so PrepareChildren does no work and only the
                    // base content runs.
                    PrepareChildren(writer);
                    base.OnRenderBefore(writer);
                }
            }
            else
            {
                PrepareChildren(writer);
                // For read-only check columns in inline tables, each child's binding is loaded
                // with a range script built from the table's start and end text and ColumnName.
                // Each child also receives the edit and column attributes when CanRenderKey is
                // false for those keys.
                if (Table.BindType == ResourceKeys.ModeInline() && Column != null && Column.Category == ResourceKeys.CategoryCheck() && Column.IsReadOnly)
                {
                    foreach (BaseDesignModel child in Children)
                    {
                        child.Binding.LoadScript(Table.GetStartText() + ResourceKeys.RangeSeparator() + Table.GetEndText() + ResourceKeys.RangeKeyOpen() + ColumnName + ResourceKeys.RangeKeyClose());
                        if (!child.CanRenderKey(ResourceKeys.EditKey()))
                        {
                            child.ExtraAttributes = child.ExtraAttributes + ResourceKeys.EditAttribute();
                        }
                        if (!child.CanRenderKey(ResourceKeys.ColumnKeyName()))
                        {
                            child.ExtraAttributes = child.ExtraAttributes + ResourceKeys.ColumnAttributePrefix() + ColumnName + ResourceKeys.AttributeQuoteEnd();
                        }
                    }
                }
                base.OnRenderBefore(writer);
                if (Table.BindType == ResourceKeys.ModeInline() && Column != null && Column.Category == ResourceKeys.CategoryCheck() && Column.IsReadOnly)
                {
                    // After the children, the same column value is written again as a hidden text
                    // element.
                    RenderText(writer, ResourceKeys.ValueExpressionPrefix() + Column.Tooltip + ResourceKeys.ExpressionClose(), true, false, ResourceKeys.Empty());
                }
            }
        }
        /// <summary>
        /// Does nothing when there are no children, no resolved column or the category is None.
        /// Select, check and button columns get a container class. Every child then gets the
        /// classes, the item attribute and a positional Ref.
        /// </summary>
        private void PrepareChildren(HtmlPageWriter writer)
        {
            if (Children.Count > 0 && Column != null)
            {
                if (Column.Category == ResourceKeys.CategoryNone())
                {
                    return;
                }
                string classes = ResourceKeys.Empty();
                if (Column.Category == ResourceKeys.CategorySelect() || Column.Category == ResourceKeys.CategoryCheck())
                {
                    classes = ResourceKeys.SelectCellClass();
                }
                else if (Column.Category == ResourceKeys.CategoryButtons())
                {
                    classes = ResourceKeys.ButtonCellClass();
                }
                // Children get the column classes with isChild true, so an empty per-type value
                // still yields the auto class.
                classes = AppendColumnClasses(classes, true);
                int index = 0;
                foreach (BaseDesignModel child in Children)
                {
                    if (Column.Category == ResourceKeys.CategorySelect() || Column.Category == ResourceKeys.CategoryCheck())
                    {
                        string style = CaseConverter.NormalizeWithHyphen(child.TagStyleText.Replace(ResourceKeys.DesignerSuffix(), ResourceKeys.Empty()).Trim());
                        classes = classes + ResourceKeys.Space() + style + ResourceKeys.ItemClassSuffix();
                    }
                    child.Caption = child.Caption + ResourceKeys.Space() + classes + ResourceKeys.Space();
                    child.ExtraAttributes = child.ExtraAttributes + ResourceKeys.ItemAttribute();
                    // Refs are positional: with three children they end in the separator followed
                    // by 0, 1 and 2, after the cell key prefix and Column.Tooltip.
                    child.Ref = Table.GetCellKeyPrefix() + Column.Tooltip + ResourceKeys.RefSeparator() + index.ToString();
                    index++;
                }
            }
        }
        /// <summary>
        /// Builds a sorter for a header cell. Its caption joins the line style, the sorter class
        /// with the cell type, and the column classes. Sort type and enable come from the column's
        /// Caption and Name, and style and styleSet are expressions naming the table's style and
        /// script.
        /// </summary>
        private void RenderSorter(HtmlPageWriter writer, ControlAttributes attributes)
        {
            SorterDesigner sorter = new SorterDesigner();
            string classes = ResourceKeys.Empty();
            if (Column != null)
            {
                classes = AppendColumnClasses(classes, false);
                classes = classes + ResourceKeys.Space() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.TypeClassSeparator() + CellType + ResourceKeys.Space();
            }
            sorter.Caption = sorter.Caption + ResourceKeys.Space() + Table.GetLineStyle() + ResourceKeys.SorterClassPrefix() + CellType + ResourceKeys.Space() + classes;
            sorter.SortType = attributes.Caption;
            sorter.enable = attributes.Name;
            sorter.style = ResourceKeys.ExpressionOpen() + Table.GetStyleName() + ResourceKeys.ExpressionClose();
            sorter.styleSet = ResourceKeys.ExpressionOpen() + Table.GetScriptName() + ResourceKeys.ExpressionClose();
            sorter.ExtraAttributes = ResourceKeys.SorterAttributePrefix() + Table.GetCaption() + ResourceKeys.AttributeQuoteEnd();
            sorter.RenderTo(writer);
        }
        /// <summary>
        /// Looks up the column's value and source for this cell type. An auto value adds the
        /// per-column auto class, and for children an empty value does too; e.g. isChild true with
        /// an empty value gives the auto class, while isChild false gives the no-wrap class. Any
        /// non-empty source is appended after a space.
        /// </summary>
        private string AppendColumnClasses(string classes, bool isChild)
        {
            string result = classes;
            if (Column != null)
            {
                string value = Column.GetValueByKey(CellType);
                if (value == ResourceKeys.AutoValue() || isChild && string.IsNullOrEmpty(value))
                {
                    result = result + ResourceKeys.Space() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.AutoClassSuffix();
                }
                else if (!isChild)
                {
                    result += ResourceKeys.NoWrapClass();
                }
                string source = Column.GetSourceByKey(CellType);
                if (!string.IsNullOrEmpty(source))
                {
                    result = result + ResourceKeys.Space() + source;
                }
            }
            return result;
        }
        /// <summary>
        /// Renders a one-off TextDesigner with the table's line style; unless plain is set, it also
        /// gets the column classes, a per-column type class and the cell-type class. A non-empty
        /// extraClass is appended after a space, and hidden makes the hidden attribute the
        /// element's only extra attribute.
        /// </summary>
        private void RenderText(HtmlPageWriter writer, string text, bool hidden = false, bool plain = false, string extraClass = "")
        {
            TextDesigner textDesigner = new TextDesigner();
            string classes = Table.GetLineStyle();
            if (!plain)
            {
                if (Column != null)
                {
                    classes = AppendColumnClasses(classes, false);
                    classes = classes + ResourceKeys.Space() + Table.GetRowKeyPrefix() + Column.Tooltip + ResourceKeys.TypeClassSeparator() + CellType + ResourceKeys.Space();
                }
                classes = classes + ResourceKeys.CellClassPrefix() + CellType + ResourceKeys.Space();
            }
            textDesigner.Caption = classes;
            if (!string.IsNullOrEmpty(extraClass))
            {
                textDesigner.Caption = textDesigner.Caption + ResourceKeys.Space() + extraClass;
            }
            textDesigner.Text = text;
            if (hidden)
            {
                textDesigner.ExtraAttributes = ResourceKeys.HiddenAttribute();
            }
            textDesigner.RenderTo(writer);
        }
        /// <summary>
        /// Creates the cell through the registry; the as-cast gives null if another type is
        /// registered for this style.
        /// </summary>
        internal static TableCellDesigner Instance()
        {
            return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
        }
        TableDesigner table;
        TableRowDesigner row;
        ControlAttributes column;
        #endregion
        #endregion
    }

    /// <summary>
    /// 表格行
    /// </summary>
    internal class TableRowDesigner : ContainerModel2
    {
        internal const string RowLabel = "表格行";

        /// <summary>
        /// 所属表格
        /// </summary>
        public TableDesigner Table
        {
            get
            {
                return table;
            }
        }
        /// <summary>
        /// Must be called before rendering: GetTagName, GetClassList and OnRenderAfter dereference
        /// Table, and OnRenderBefore passes it on to every cell.
        /// </summary>
        internal void SetTable(TableDesigner table)
        {
            this.table = table;
        }

        public int Index
        {
            get
            {
                return index;
            }
        }
        /// <summary>
        /// The row does not use Index itself; cells read it through Row.Index for index columns.
        /// </summary>
        internal void SetIndex(int index)
        {
            this.index = index;
        }

        internal string RowType = ResourceKeys.Empty();

        #region ========序列化==========
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.SaveBindingsJson(jObject, context);
            JsonHelper2.AddString(context, RowType, jObject, ResourceKeys.TypeKey());
        }
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.LoadBindingsJson(jObject, context);
            RowType = JsonHelper2.GetString(context, jObject, ResourceKeys.TypeKey());
        }
        internal override void ReadChildren(JObject jObject, PreCompileWrapper context)
        {
            JToken children = jObject.GetValue(ResourceKeys.ChildrenKey());
            BaseDesignModel.ParseModelList(Children, children, context, false);
        }
        #endregion

        internal override string GetTagName()
        {
            if (Table.IsSingleMode())
            {
                return ResourceKeys.RowTag();
            }
            return base.GetTagName();
        }
        /// <summary>
        /// In single mode, header and footer rows share one header-row class; other tables always
        /// add the row class plus one type class, with body as the fallback.
        /// </summary>
        internal override List<string> GetClassList()
        {
            List<string> listProp = base.GetClassList();
            if (Table.IsSingleMode())
            {
                if (RowType == ResourceKeys.HeaderType() || RowType == ResourceKeys.FooterType())
                {
                    listProp.Add(ResourceKeys.SingleHeaderRowClass());
                }
                else
                {
                    listProp.Add(ResourceKeys.SingleBodyRowClass());
                }
            }
            else
            {
                listProp.Add(ResourceKeys.RowClass());
                if (RowType == ResourceKeys.GroupType())
                {
                    listProp.Add(ResourceKeys.GroupRowClass());
                }
                else if (RowType == ResourceKeys.HeaderType())
                {
                    listProp.Add(ResourceKeys.HeaderRowClass());
                }
                else if (RowType == ResourceKeys.FooterType())
                {
                    listProp.Add(ResourceKeys.FooterRowClass());
                }
                else
                {
                    listProp.Add(ResourceKeys.BodyRowClass());
                }
            }
            return listProp;
        }
        internal override void RenderTo(HtmlPageWriter writer)
        {
            base.RenderTo(writer);
        }
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            // The foreach casts every child to TableCellDesigner, so any other child type throws
            // InvalidCastException. Cells get their table and row here, before base.OnRenderBefore
            // runs.
            foreach (TableCellDesigner cell in Children)
            {
                cell.SetTable(Table);
                cell.SetRow(this);
            }
            base.OnRenderBefore(writer);
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // The row-type attribute is written unconditionally, so an empty RowType is still
            // passed to the writer.
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.RowTypeAttribute(), RowType, true);
            // Rows get the click handler when the table is in select mode with a script-mode row
            // selection script; it uses the same prefix as the cell handler but a different
            // closing string.
            if (Table.IsSelectMode() && Table.RowSelectedScript.IsScriptMode())
            {
                writer.CurrentWriter().WriteIdValue(ResourceKeys.ClickEvent(), ResourceKeys.bvvq() + Table.GetTableKey() + ResourceKeys.bvvt());
            }
        }
        /// <summary>
        /// The as-cast gives null if the registry returns another type.
        /// </summary>
        internal static TableRowDesigner Instance()
        {
            return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.trDesigner) as TableRowDesigner;
        }

        TableDesigner table;
        int index;
    }
}
