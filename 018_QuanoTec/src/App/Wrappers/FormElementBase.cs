/*
 * Holds the parsed attributes of a composite button element and writes them back out as bound
 * attributes. ApplyAttribute fills InnerText and the eighteen OptionNN fields from incoming markup
 * attributes, trying each known attribute name in turn and handing unmatched names to the base
 * class. WriteBindAttributes later emits those fields in a fixed order. The label goes out through
 * the virtual WriteElement2, which CommandButtonModel overrides. HasLayoutKind and HasStateKind
 * classify Option05 and Option06 against fixed sets of values.
 */
namespace App.Wrappers
{
    /// <summary>
    /// 几种按钮的组合体
    /// </summary>
    internal class FormElementBase : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// Label text, written by WriteElement2 and set from the short or long label attribute.
        /// Every field below starts at the same default text.
        /// </summary>
        internal string InnerText = Core2.ResourceKeys.DefaultText();
        /// <summary>
        /// The option fields map to attributes through the pairings in WriteBindAttributes and
        /// ApplyAttribute, not by their numbers. For example, Option01 is the cell style, Option05
        /// the row style, Option06 the button type, Option07 the action and Option18 the clone
        /// attribute.
        /// </summary>
        internal string Option01 = Core2.ResourceKeys.DefaultText();
        internal string Option02 = Core2.ResourceKeys.DefaultText();
        internal string Option03 = Core2.ResourceKeys.DefaultText();
        internal string Option04 = Core2.ResourceKeys.DefaultText();
        internal string Option05 = Core2.ResourceKeys.DefaultText();
        internal string Option06 = Core2.ResourceKeys.DefaultText();
        internal string Option07 = Core2.ResourceKeys.DefaultText();
        internal string Option08 = Core2.ResourceKeys.DefaultText();
        internal string Option09 = Core2.ResourceKeys.DefaultText();
        internal string Option10 = Core2.ResourceKeys.DefaultText();
        internal string Option11 = Core2.ResourceKeys.DefaultText();
        internal string Option12 = Core2.ResourceKeys.DefaultText();
        internal string Option13 = Core2.ResourceKeys.DefaultText();
        internal string Option14 = Core2.ResourceKeys.DefaultText();
        internal string Option15 = Core2.ResourceKeys.DefaultText();
        internal string Option16 = Core2.ResourceKeys.DefaultText();
        internal string Option17 = Core2.ResourceKeys.DefaultText();
        internal string Option18 = Core2.ResourceKeys.DefaultText();
        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            // 属性
            base.WriteBindAttributes(writer, data);

            // The order of the calls below sets the order in which attributes are written. The
            // action comes before the label, and the label goes through the virtual WriteElement2
            // so a subclass can suppress or replace it.
            WriteBoundAttribute(Core2.ResourceKeys.ActionAttr(), Option07, writer, data);

            WriteElement2(writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.ButtonTypeAttr(), Option06, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.DisableStyleAttr(), Option08, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.SizeTypeAttr(), Option09, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.RowStyleAttr(), Option05, writer, data);

            // The cell and title style and class fields are written next, as pairs in Option01 to
            // Option04 order.
            WriteBoundAttribute(Core2.ResourceKeys.CellStyleAttr(), Option01, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.CellClassAttr(), Option02, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.TitleStyleAttr(), Option03, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.TitleClassAttr(), Option04, writer, data);

            // Table type, data grid, data tools, value row and left icon are written
            // unconditionally in this order.
            WriteBoundAttribute(Core2.ResourceKeys.TableTypeAttr(), Option10, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.DataGridAttr(), Option11, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.DataToolsAttr(), Option12, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.ValueRowAttr(), Option13, writer, data);

            WriteBoundAttribute(Core2.ResourceKeys.LeftIconAttr(), Option14, writer, data);

            // The three icon-reference attributes are written only when Option15 equals one of two
            // fixed values. Otherwise Option15, Option16 and Option17 are left out of the output
            // even if they were parsed.
            if (Option15 == Core2.ResourceKeys.IconRefOtherValue() || Option15 == Core2.ResourceKeys.IconRefSpecValue())
            {
                WriteBoundAttribute(Core2.ResourceKeys.IconRefAttr(), Option15, writer, data);
                WriteBoundAttribute(Core2.ResourceKeys.IconMessageAttr(), Option16, writer, data);
                WriteBoundAttribute(Core2.ResourceKeys.IconMessageRefAttr(), Option17, writer, data);
            }

            // Written through WriteNonEmptyBoundValue, the same helper WriteElement2 uses for the
            // label, rather than through WriteBoundAttribute like the fields above.
            WriteNonEmptyBoundValue(writer, Core2.ResourceKeys.CloneAttr(), Option18, data);
        }

        /// <summary>
        /// Default label output. CommandButtonModel overrides it to skip the label when its target
        /// tag equals the normal button view.
        /// </summary>
        internal virtual void WriteElement2(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteNonEmptyBoundValue(writer, Core2.ResourceKeys.LabelAttr(), InnerText, data);
        }

        #region 标签
        /// <summary>
        /// True when the row-style field, Option05, equals one of three table or card button
        /// values.
        /// </summary>
        internal bool HasLayoutKind() => Option05 == Core2.ResourceKeys.TableButtonNs() || Option05 == Core2.ResourceKeys.TableCmdButtonTag() || Option05 == Core2.ResourceKeys.CardTableButtonTag();
        /// <summary>
        /// True when the button-type field, Option06, equals the block, row or table button type
        /// value.
        /// </summary>
        internal bool HasStateKind() => Option06 == Core2.ResourceKeys.BlockButtonType() || Option06 == Core2.ResourceKeys.RowButtonType() || Option06 == Core2.ResourceKeys.TableButtonType();
        #endregion



        #region xmui解析
        /// <summary>
        /// Each attribute lands in at most one field. The first TryMatchAttributeValue that accepts
        /// the name wins and returns, so the order of the checks matters only if two name lists
        /// share a name. For example, a cell-style attribute under its short or its long name sets
        /// Option01 and stops there.
        /// </summary>
        internal override void ApplyAttribute(string name, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            string cellStyle = Core2.ResourceKeys.DefaultText();
            // Each check starts from a fresh local set to the default text and passes it by ref,
            // so the field is assigned only when the name matches.
            if (TryMatchAttributeValue(name, value, ref cellStyle, new string[] { Core2.ResourceKeys.CellStyleAttrShort(), Core2.ResourceKeys.CellStyleAttr() }))
            {
                Option01 = cellStyle;
                return;
            }

            string label = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref label, new string[] { Core2.ResourceKeys.LabelAttrShort(), Core2.ResourceKeys.LabelAttr() }))
            {
                InnerText = label;
                return;
            }

            string cellClass = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref cellClass, new string[] { Core2.ResourceKeys.CellClassAttrShort(), Core2.ResourceKeys.CellClassAttr() }))
            {
                Option02 = cellClass;
                return;
            }

            string titleStyle = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref titleStyle, new string[] { Core2.ResourceKeys.TitleStyleAttrShort(), Core2.ResourceKeys.TitleStyleAttr() }))
            {
                Option03 = titleStyle;
                return;
            }

            string titleClass = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref titleClass, new string[] { Core2.ResourceKeys.TitleClassAttrShort(), Core2.ResourceKeys.TitleClassAttr() }))
            {
                Option04 = titleClass;
                return;
            }

            // From here on, only the disable-style and size-type checks accept a second, short
            // name. Every other check matches exactly one name.
            string iconMessage = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref iconMessage, new string[] { Core2.ResourceKeys.IconMessageAttr() }))
            {
                Option16 = iconMessage;
                return;
            }

            string buttonType = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref buttonType, new string[] { Core2.ResourceKeys.ButtonTypeAttr() }))
            {
                Option06 = buttonType;
                return;
            }

            string rowStyle = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref rowStyle, new string[] { Core2.ResourceKeys.RowStyleAttr() }))
            {
                Option05 = rowStyle;
                return;
            }

            string iconMessageRef = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref iconMessageRef, new string[] { Core2.ResourceKeys.IconMessageRefAttr() }))
            {
                Option17 = iconMessageRef;
                return;
            }

            // The long name is listed before the short one here, the reverse of the earlier
            // checks. Both names are accepted.
            string disableStyle = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref disableStyle, new string[] { Core2.ResourceKeys.DisableStyleAttr(), Core2.ResourceKeys.DisableStyleAttrShort() }))
            {
                Option08 = disableStyle;
                return;
            }

            string sizeType = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref sizeType, new string[] { Core2.ResourceKeys.SizeTypeAttr(), Core2.ResourceKeys.SizeTypeAttrShort() }))
            {
                Option09 = sizeType;
                return;
            }

            string action = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref action, new string[] { Core2.ResourceKeys.ActionAttr() }))
            {
                Option07 = action;
                return;
            }

            string tableType = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref tableType, new string[] { Core2.ResourceKeys.TableTypeAttr() }))
            {
                Option10 = tableType;
                return;
            }

            string dataTools = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref dataTools, new string[] { Core2.ResourceKeys.DataToolsAttr() }))
            {
                Option12 = dataTools;
                return;
            }

            string dataGrid = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref dataGrid, new string[] { Core2.ResourceKeys.DataGridAttr() }))
            {
                Option11 = dataGrid;
                return;
            }

            string valueRow = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref valueRow, new string[] { Core2.ResourceKeys.ValueRowAttr() }))
            {
                Option13 = valueRow;
                return;
            }

            string iconRef = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref iconRef, new string[] { Core2.ResourceKeys.IconRefAttr() }))
            {
                Option15 = iconRef;
                return;
            }

            string leftIcon = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref leftIcon, new string[] { Core2.ResourceKeys.LeftIconAttr() }))
            {
                Option14 = leftIcon;
                return;
            }

            string clone = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref clone, new string[] { Core2.ResourceKeys.CloneAttr() }))
            {
                Option18 = clone;
                return;
            }

            // Anything not claimed above, including unrecognised names, goes to
            // ChildContainerModel.
            base.ApplyAttribute(name, value, quote, node, processor);
        }
        #endregion

    }
}
