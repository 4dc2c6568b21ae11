/*
 * Container model for a table cell that is either a header cell or a body cell. The kind is chosen
 * once in the constructor, and the flag selects both the value text and the output tag. A positive
 * span count adds a span binding.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 表格单元格 ZmTd TableColumn
//
internal class TableCell : ChildContainerModel
{
    bool isHeader;//属性,是否表头
    int spanCount;

    bool IsHeader()
    {
        return isHeader;
    }

    void SetHeader(bool header)
    {
        isHeader = header;
    }

    internal TableCell(bool header)
        : base()
    {
        SetHeader(header);
        SetTagStyle(ModelTagStyle.ZmTd);
        SetValueText(header ? ResourceKeys.bsmk() : ResourceKeys.bsmj());
    }

    override internal string GetTargetTag()
    {
        // Header cells keep the inherited tag, and body cells use bamc.
        if (IsHeader())
        {
            return base.GetTargetTag();
        }
        return ResourceKeys.bamc();
    }

    internal int GetSpanCount()
    {
        return spanCount;
    }

    internal void SetSpanCount(int count)
    {
        spanCount = count;
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        // A span of zero or less adds nothing. For a span of 3 the value is built as bsmg + "3" +
        // bsml + "3" + ahqn, so the count appears twice. The binding is added under ajvd,
        // single-quoted, before the base writes.
        if (GetSpanCount() > 0)
        {
            AddBinding(ResourceKeys.ajvd(), ResourceKeys.bsmg() + GetSpanCount().ToString() + ResourceKeys.bsml() + GetSpanCount().ToString() + ResourceKeys.ahqn(), AttributeValueQuote.SingleQuote);
        }
        base.WriteBindAttributes(writer, data);
    }
}
