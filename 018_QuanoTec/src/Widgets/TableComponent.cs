/*
 * Container model for a table whose header flag is fixed in the constructor. The flag selects the
 * value text and whether the inherited tag or akeq is used. A positive span count adds a
 * single-quoted ajvd binding before the base writes.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 表格 zmtable
//
internal class TableComponent : ChildContainerModel
{
    private bool isHeader;//表格头吗
    private int spanCount;

    internal TableComponent(bool header)
        : base()
    {
        SetTagStyle(ModelTagStyle.ZmTable);
        SetHeader(header);
        SetValueText(header ? ResourceKeys.bsmf() : ResourceKeys.bsme());
    }

    bool IsHeader()
    {
        return isHeader;
    }

    void SetHeader(bool header)
    {
        isHeader = header;
    }

    override internal string GetTargetTag()
    {
        // Header tables keep the inherited tag, and all others use akeq.
        if (IsHeader())
        {
            return base.GetTargetTag();
        }
        return ResourceKeys.akeq();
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
        // A span of zero or less adds nothing. For a span of 2 the value is bsmg + "2" + ahqn, so
        // the count appears only once, unlike in the cell.
        if (GetSpanCount() > 0)
        {
            AddBinding(ResourceKeys.ajvd(), ResourceKeys.bsmg() + GetSpanCount().ToString() + ResourceKeys.ahqn(), AttributeValueQuote.SingleQuote);
        }
        base.WriteBindAttributes(writer, data);
    }
}
