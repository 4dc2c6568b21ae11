/*
 * Container model for a table row. The header flag passed to the constructor selects the value
 * text and whether the inherited tag or bjse is used.
 */
using Core2;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;

namespace Widgets;

//
// 表格行 ZmTr TableRow
//
internal class TableRow : ChildContainerModel
{
    bool isHeader;//属性,是否表头
    bool isFirstHeaderRow;//属性,是否表头的第一行

    bool IsHeader()
    {
        return isHeader;
    }

    void SetHeader(bool header)
    {
        isHeader = header;
    }

    bool IsFirstHeaderRow()
    {
        return isFirstHeaderRow;
    }

    void SetFirstHeaderRow(bool firstRow)
    {
        isFirstHeaderRow = firstRow;
    }

    internal TableRow(bool header, bool firstRow)
        : base()
    {
        SetHeader(header);
        SetFirstHeaderRow(firstRow);
        SetTagStyle(ModelTagStyle.ZmTr);
        SetValueText(header ? ResourceKeys.bsmi() : ResourceKeys.bsmh());
    }

    override internal string GetTargetTag()
    {
        // Header rows keep the base tag, and all other rows use bjse.
        if (IsHeader())
        {
            return base.GetTargetTag();
        }
        return ResourceKeys.bjse();
    }
}
