/*
 * Builds a horizontal row of empty flex cells for a page layout, or a single cell when the caption
 * equals ResourceKeys.ambk(). Process gets the cell count, cell size and a uniform-layout flag
 * from ComputeLayoutByStyle, then calls AddCell for each cell. All cells share one class name, and
 * only the cell at index 0 adds a CSS rule. With a uniform layout the size lives in that shared
 * CSS rule; otherwise each cell carries its own size on its Rule.
 */
using System.Collections.Generic;
using App.Export;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using Widgets;
using QuanoTec.Design;

namespace App.Layouts;

internal class LayoutContainerBuilder : PageLayoutCalculator
{
    public const string LayoutContainerKey = "layoutContainer";

    internal override void Process(LayoutResult result)
    {
        base.Process(result);

        var contentHeight = GetContentHeight();
        var contentWidth = GetContentWidth();
        var page = result.Page();
        var cssAttributes = result.CssAttributes();

        var isSingle   = Caption() == ResourceKeys.ambk();
        var row = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;
        var depth   = Depth();
        // Sizing below uses depth + 1, while the cell margins use plain depth.
        var innerDepth    = depth + 1;

        if (isSingle)
        {
            AddCell(row, 0, Label(), contentHeight, contentWidth, depth, true, page, cssAttributes);
            // AddCell gives every cell an order from GetGlobalScale; the single cell is reset to
            // page.Order because it replaces the row as the result model.
            row.Children[0].Order = page.Order;
            result.SetModel(row.Children[0]);
            return;
        }
        else
        {
            row.Order = page.Order;
            row.Rule.StateField.ModeValue = 2;
            row.Rule.StateField.Url = ResourceKeys.aqbk();
            var layoutData = BuildLayoutData(row.Rule);
            if (layoutData == null)
            {
                layoutData = new Dictionary<string, Dictionary<string, object>>();
                row.Rule.ScriptValues.Add(ResourceKeys.asow(), layoutData);
            }
            var rowStyle = new Dictionary<string, object>();
            rowStyle.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            layoutData.Add(ResourceKeys.awee(), rowStyle);
        }
        
        int cellCount   = 0, cellHeight   = 0, cellWidth   = 0; 
        bool uniformLayout = true;
        ComputeLayoutByStyle(0, contentHeight, contentWidth, innerDepth, ref cellCount, ref cellHeight, ref cellWidth, ref uniformLayout);
        
        // cellCount is passed by reference, so a per-cell recomputation can change how many
        // iterations the loop runs.
        for (var cellIndex = 0; cellIndex < cellCount; cellIndex++)
        {
            if (!uniformLayout)
            {
                //如果不支持布局变换，则要更新布局参数。
                ComputeLayoutByStyle(cellIndex, contentHeight, contentWidth, innerDepth, ref cellCount, ref cellHeight, ref cellWidth, ref uniformLayout);
            }
            AddCell(row, cellIndex, Label(), cellHeight, cellWidth, depth, uniformLayout, page, cssAttributes);

        }
        result.SetModel(row);
    }

    private void AddCell(HorizontalFlex row, int index, string label, int height, int width, int depth, bool uniformLayout, CompositeTemplateDesigner page, List<QuanoTec.Design.pageCssAttr> cssAttributes)
    {
        
        var classPrefix  = ResourceKeys.bnyh();
        var cssPrefix = ResourceKeys.bnyi();

        // A label equal to ResourceKeys.bnxa() makes the cell a horizontal flex; any other label
        // makes it a vertical one.
        FlexModel cell = label == ResourceKeys.bnxa() ? ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex
                                    : ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;
        cell.Order  = GetGlobalScale();
        var cellClass   = classPrefix + ResourceKeys.bnxc() + page.Order;
        if (index == 0)
        {
            var cellAttr = new ComponentAttr();
            // With a uniform layout the size goes into the index-0 CSS rule and so applies to
            // every cell through the shared class.
            if (uniformLayout)
            {
                BuildCountReport(cellAttr, height, width);
            }
            cellAttr.EndField.Left      = depth;
            cellAttr.EndField.Bottom      = depth;
            cellAttr.EndField.Right    = depth;
            cellAttr.EndField.Top      = depth;
            ApplyKindStyle(cellAttr);
            var cellCss  =           pageCssAttr.Create
                                (cellAttr, cellClass , cssPrefix + ResourceKeys.bnxd(), cell.Order);

            cssAttributes.Add(cellCss);
        }

        if (!uniformLayout)
        {
            // Without a uniform layout each cell gets its own size on its Rule, since one shared
            // class cannot carry sizes that differ per cell.
            BuildCountReport(cell.Rule, height, width);
        }
        cell.Items.Add(ExpressionAttr.CreateWithValue(cellClass));
        row.Children.Add(cell);
    }
}
