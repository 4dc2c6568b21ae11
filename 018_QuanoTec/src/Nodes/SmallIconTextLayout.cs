/*
 * Builds a row of items, or one item when the caption equals ResourceKeys.ambk(). Each item is a
 * vertical flex holding either an image or a column-bound icon, followed by a numbered text and a
 * title. Process sizes the items with ComputeDimensions and calls AddItem once per item; AddItem
 * appends the item to the row and then fills it in order. Fill() picks the item's state icon,
 * Stroke() picks image versus icon, and Shadow() picks the icon size. CSS rules are produced only
 * for index 0, and later items reuse the same class names built from page.Order.
 */
using System.Collections.Generic;
using App.Export;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using HtmlAgilityPack;
using Models;
using QuanoTec.Design;

namespace Nodes;
internal class SmallIconTextLayout : PageLayoutCalculator
{
    public const         string SmallIconTextKey          = "smallIconText";

    internal override void Process(LayoutResult result)
    {

        base.Process(result);

        var contentHeight = GetContentHeight();
        var contentWidth = GetContentWidth();
        var page = result.Page();
        var cssAttributes = result.CssAttributes();
        var columns = BuildColumns(false);
        // Status names supply the image's default value, one per item.
        var statusNames = GetStatusNames();

        var isSingle   = Caption() == ResourceKeys.ambk();
        var row = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;
        var depth = Depth();
        // Sizing uses depth + 2, while item margins use plain depth.
        var innerDepth = depth + 2;

        if (isSingle)
        {
            AddItem(row, 0, isSingle, Label(), contentHeight, contentWidth, depth, page, cssAttributes, columns, statusNames);
            // In single mode the item itself becomes the result model instead of the row.
            result.SetModel(row.Children[0]);
            return;
        }
        else
        {
            row.Order  = page.Order;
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
            // Width() gives the item count; zero yields an empty row.
            var count   = Width();

            var itemHeight   = 0;
            var itemWidth   = 0;
            bool flag  = false;
            // ComputeDimensions writes both sizes by reference, starting from 0.
            ComputeDimensions(contentHeight, contentWidth, innerDepth, flag, count, ref itemHeight, ref itemWidth);
            for (var itemIndex = 0; itemIndex < count; itemIndex++)
            {
                AddItem(row, itemIndex, isSingle, Label(),  itemHeight, itemWidth, depth, page, cssAttributes, columns, statusNames);
            }

            result.SetModel(row);
        }
    }

    private void AddItem(HorizontalFlex row, int index, bool isSingle, string label, int height, int width, int depth, CompositeTemplateDesigner page,
                                       List<QuanoTec.Design.pageCssAttr> cssAttributes, List<PrintColumn> columns, List<string> statusNames)
    {
        // Columns wrap by index: with 2 columns, index 3 uses columns[1]. An empty list makes
        // index 0 take the modulo branch and throw on division by zero.
        var column = index < columns.Count ? columns[index] : columns[index % columns.Count];


        // Item text is numbered from 1: index 0 gives ResourceKeys.bnwc() followed by 1.
        var itemText   = ResourceKeys.bnwc() + (index + 1);

        var titleText   = ResourceKeys.bnyj();
        
        var columnTitle  = column.Title();
        var columnKey = column.Key();
        var columnUnit = column.Unit();
        var columnFormat = column.Format();

        var classPrefix  = ResourceKeys.bnyk();
        var cssPrefix  = ResourceKeys.bnyl();

        // Fill() and Stroke() are compared against fixed keys; any other value means not filled
        // and no image.
        var isFilled   = Fill() == ResourceKeys.aiio();
        var showImage = Stroke() == ResourceKeys.akeh();

        var item   = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;
        // Only the single-mode item takes page.Order, since it replaces the row as the result
        // model.
        if (isSingle && index == 0)
            item.Order = page.Order;
        else
            item.Order = GetGlobalScale();

        var itemClass    = classPrefix + ResourceKeys.bnxc() + page.Order;
        if (index == 0)
        {
            var itemAttr = new ComponentAttr();
            BuildCountReport(itemAttr, height, width);
            itemAttr.EndField.Left      = depth;
            itemAttr.EndField.Bottom      = depth;
            itemAttr.EndField.Right    = depth;
            itemAttr.EndField.Top      = depth;
            itemAttr.StateField.ModeValue  = 2;
            itemAttr.StateField.Url = ResourceKeys.aqbo();
            // The fill setting only changes which state icon key goes on the shared item rule.
            if (isFilled)
            {
                itemAttr.StateField.Icon = ResourceKeys.awjj();
            }
            else
            {
                itemAttr.StateField.Icon = ResourceKeys.awce();
            }

            ApplyKindStyle(itemAttr);

            var itemCss = pageCssAttr.Create(itemAttr, itemClass, cssPrefix + ResourceKeys.bnxd(), item.Order);
            cssAttributes.Add(itemCss);
        }

        item.Items.Add(ExpressionAttr.CreateWithValue(itemClass));
        // The item joins the row before its children exist; they are added to the same object
        // afterwards.
        row.Children.Add(item);


        // Icon size defaults to 120; Shadow() equal to ResourceKeys.bnym() gives 60, and
        // ResourceKeys.bnyn() gives 240.
        var iconSize = 120;
        if (Shadow() == ResourceKeys.bnym())
            iconSize = 60;
        else if (Shadow() == ResourceKeys.bnyn())
            iconSize = 240;

        if (showImage)
        {
            var image = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.imageControl) as BindableControl;
            image.Order = GetGlobalScale();
            image.Kind = ResourceKeys.aqbx();
            image.Caption = ResourceKeys.ahpr();
            // Status names wrap the same way as columns, so the list must be non-empty whenever
            // images are shown.
            image.DefaultValue = index < statusNames.Count ? statusNames[index] : statusNames[index % statusNames.Count];

            var imageClass  = classPrefix + ResourceKeys.bnyo() + page.Order;
            if (index == 0)
            {
                // Title and subtitle carry the size once, while the script sizes below use twice
                // that: with 60 they hold 60 and 120, each followed by ResourceKeys.ahra().
                var imageAttr = new ComponentAttr { ContentField = { Title = iconSize + ResourceKeys.ahra(), Subtitle = iconSize + ResourceKeys.ahra() } };
                var imageSizes = new Dictionary<string, object>();
                imageSizes.Add(ResourceKeys.awcx(),    (iconSize * 2) + ResourceKeys.ahra()); //宽度放大2倍。
                imageSizes.Add(ResourceKeys.awhx(), (iconSize * 2) + ResourceKeys.ahra()); //高度放大2倍。
                var imageScripts = new Dictionary<string, Dictionary<string, object>>();
                imageScripts.Add(ResourceKeys.awfk(), imageSizes);
                imageAttr.ScriptValues.Add(ResourceKeys.asow(), imageScripts);
                imageAttr.EndField.Left = 15;
                var imageCss = pageCssAttr.Create(imageAttr, imageClass, cssPrefix + ResourceKeys.bnyp(), image.Order);
                cssAttributes.Add(imageCss);
            }
            image.Items.Add(ExpressionAttr.CreateWithValue(imageClass));
            image.AddBinding(ResourceKeys.awbw(), ResourceKeys.ahpr(), AttributeValueQuote.DoubleQuote);
            item.Children.Add(image);
        }
        else
        {
       
            // The icon is built against the item with the title, unit, key and format of this
            // item's column.
            var icon = CreateIconModel(item, ResourceKeys.ahpr(), ResourceKeys.ahpr(), columnTitle, columnUnit, columnKey, columnFormat);
            var iconClass   = classPrefix + ResourceKeys.bnyq() + page.Order;
            if (index == 0)
            {
                var iconAttr = new ComponentAttr { FlowField = { Index = 2 } };
                iconAttr.FlowField.SetSizeQpx(iconSize);
                iconAttr.FlowField.CssClass = ResourceKeys.auga();
                iconAttr.EndField.Left = 15;
                var iconOffsets = new Dictionary<string, object>();
                // The offset is minus twice the icon size, for example -240 for the default 120.
                iconOffsets.Add(ResourceKeys.awii(), -1 * iconSize * 2);
                var iconScripts = new Dictionary<string, Dictionary<string, object>>();
                iconScripts.Add(ResourceKeys.awca(), iconOffsets);
                iconAttr.ScriptValues.Add(ResourceKeys.asow(), iconScripts);
                var iconCss = pageCssAttr.Create
                                    (iconAttr, 
                                     iconClass, 
                                     cssPrefix + ResourceKeys.bnyr(), 
                                     icon.Order
                                    ); 
                cssAttributes.Add(iconCss);
            }
            icon.Items.Add(ExpressionAttr.CreateWithValue(iconClass));
        }
        
        
        
        {
            // The numbered text follows the image or icon, and the title comes last.
            var text = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;
            text.Order  = GetGlobalScale();
            text.Text = itemText;
            var textClass   = classPrefix + ResourceKeys.bnys() + page.Order;
            if (index == 0)
            {
                var textAttr = new ComponentAttr();
                textAttr.FlowField.Index        = 2;
                textAttr.FlowField.CssClass = ResourceKeys.auga();
                textAttr.FlowField.SetSizeQpx(30);
                textAttr.EndField.Left = 20;
                var textCss = pageCssAttr.Create(textAttr, textClass, cssPrefix + ResourceKeys.bnxg(), text.Order);
                cssAttributes.Add(textCss);
            }
            text.Items.Add(ExpressionAttr.CreateWithValue(textClass));
            item.Children.Add(text);
        }

        
        
        {
            var title = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;
            title.Order  = GetGlobalScale();
            // Every item uses the same title text, ResourceKeys.bnyj(); only the item text differs
            // by index.
            title.Text = titleText;
            var titleClass   = classPrefix + ResourceKeys.bnyt() + page.Order;
            if (index == 0)
            {
                var titleAttr = new ComponentAttr();
                titleAttr.FlowField.Index        = 2;
                titleAttr.FlowField.CssClass = ResourceKeys.auga();
                titleAttr.EndField.Left = 20;
                var titleCss = pageCssAttr.Create(titleAttr, titleClass, cssPrefix + ResourceKeys.bnyu(), title.Order);
                cssAttributes.Add(titleCss);
            }
            title.Items.Add(ExpressionAttr.CreateWithValue(titleClass));
            item.Children.Add(title);
        }
        
    }
}
