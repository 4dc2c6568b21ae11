/*
 * Builds a row of index cards for a page layout. Each card stacks a numbered title, a value row
 * and a footer: the value row holds a random number and an icon bound to a column, and the footer
 * holds a random value. Process reads the content area and the layout settings. It then either
 * returns one full-size card on its own, or fills a horizontal row with Width() cards sized by one
 * of two sizing paths. AddCard builds one card and appends it to the row. Only the call with index
 * 0 also adds CSS rules to the shared cssAttributes list, and every later card reuses those class
 * names, which are built from page.Order.
 */
using System;
using System.Collections.Generic;
using App.Export;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using Storage;
using QuanoTec.Design;

namespace App.Layouts;

internal class IndexCardLayout : PageLayoutCalculator
{
    public const string IndexCardKey = "indexCard";

    internal override void Process(LayoutResult result)
    {
        base.Process(result);

        var contentHeight = GetContentHeight();
        var contentWidth = GetContentWidth();
        var page = result.Page();
        var cssAttributes = result.CssAttributes();
        var columns = BuildColumns(false);

        // A caption equal to ResourceKeys.ambk() selects single-card mode, where the one card gets
        // the whole content height and width.
        var isSingle = Caption() == ResourceKeys.ambk();
        var row = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;
        var depth = Depth();
        var innerDepth = depth + 2;

        if (isSingle)
        {
            AddCard(row, 0, isSingle, Label(), contentHeight, contentWidth, depth, page, cssAttributes, columns);
            // In single mode the card, not the row, becomes the result model; the row only serves
            // as a parent for AddCard to append to.
            result.SetModel(row.Children[0]);
            return;
        } 
        else
        {
            // The row takes the page's order, while the cards inside it get orders from
            // GetGlobalScale.
            row.Order = page.Order;
            row.Rule.StateField.ModeValue = 2;
            row.Rule.StateField.Url = ResourceKeys.aqbk();
            var layoutData = BuildLayoutData(row.Rule);
            // BuildLayoutData can return null; a fresh dictionary is then registered under
            // ResourceKeys.asow() in the rule's ScriptValues, so the row style added below lands
            // in the rule.
            if (layoutData == null)
            {
                layoutData = new Dictionary<string, Dictionary<string, object>>();
                row.Rule.ScriptValues.Add(ResourceKeys.asow(), layoutData);
            }
            var rowStyle = new Dictionary<string, object>();
            rowStyle.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            // Dictionary.Add throws if ResourceKeys.awee() is already a key in the layout data
            // returned above.
            layoutData.Add(ResourceKeys.awee(), rowStyle);

            // Width() is the card count; with zero the loop adds nothing and an empty row is
            // returned.
            var count = Width();
            var itemHeight = 0;
            var itemWidth = 0;
            // When Fill() equals ResourceKeys.amlh(), ComputeSize splits the height by the card
            // count and the width by 2 using plain depth; otherwise ComputeDimensions writes both
            // sizes by reference using depth + 2.
            if (Fill() == ResourceKeys.amlh())
            {
                itemHeight = ComputeSize(contentHeight, depth, count, count);
                itemWidth = ComputeSize(contentWidth, depth, 2, 2);
            }  
            else
            {
                bool flag = false;
                ComputeDimensions(contentHeight, contentWidth, innerDepth, flag, count, ref itemHeight, ref itemWidth);
            }

            for (var cardIndex = 0; cardIndex < count; cardIndex++)
            {
                // Every card is passed the same computed size, but only index 0 records it, into
                // the shared CSS rule.
                AddCard(row, cardIndex, isSingle, Label(), itemHeight, itemWidth, depth, page, cssAttributes, columns);
            }

            result.SetModel(row);
        }
    }

    /// <summary>
    /// Builds one card as a vertical flex and appends it to the row last, after its title, value
    /// row and footer have been added. For index 0, each part also gets a ComponentAttr that is
    /// turned into a pageCssAttr, so cssAttributes holds one rule per class name; other indices
    /// only attach the class name through ExpressionAttr.
    /// </summary>
    private void AddCard(HorizontalFlex row, int index, bool isSingle, string label, int height, int width, int depth, CompositeTemplateDesigner page,
                                       List<QuanoTec.Design.pageCssAttr> cssAttributes, List<PrintColumn> columns)
    {
        var card = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;

        // Only the single-mode card takes page.Order, because it stands in for the row as the
        // result model.
        if (isSingle && index == 0)
            card.Order = page.Order;
        else
            card.Order = GetGlobalScale();

        // Class names are a fixed prefix plus page.Order, so all cards of one page share them.
        var cardClass = ResourceKeys.bnxz() + page.Order;

        if (index==0)
        {
            var cardAttr = new ComponentAttr();
            // The computed height and width go into cardAttr, and through the shared class they
            // reach every card.
            var report = BuildCountReport(cardAttr, height, width);
            // All four outer margins equal the layout depth.
            cardAttr.EndField.Left      = depth;
            cardAttr.EndField.Bottom      = depth;
            cardAttr.EndField.Right    = depth;
            cardAttr.EndField.Top      = depth;
            cardAttr.FlagField.Kind  = 2;
            cardAttr.FlagField.Text = ResourceKeys.awcw();
            cardAttr.FlagField.Position = 0;
            cardAttr.FlagField.Size = 1;
            cardAttr.FlagField.IsVisible = true;
            cardAttr.FlagField.IsEditable = true;
            cardAttr.FlagField.IsLocked = true;
            cardAttr.FlagField.IsRequired = true;
            cardAttr.SpacingField.SetNegativeSize(6);
            ApplyKindStyle(cardAttr); 

            if (report == null)
            {
                report = new Dictionary<string, Dictionary<string, object>>();
                cardAttr.ScriptValues.Add(ResourceKeys.asow(), report);
            }

            pageCssAttr cardCss = pageCssAttr.Create(cardAttr, cardClass, ResourceKeys.awit(), card.Order);
            cssAttributes.Add(cardCss);
        }
        card.Items.Add(ExpressionAttr.CreateWithValue(cardClass));

        var title = TextDesigner.Instance();
        title.Order  = GetGlobalScale();
        // Titles are numbered from 1: index 2 gives ResourceKeys.bmqd() followed by 3.
        title.Text = ResourceKeys.bmqd() + (index + 1);
        card.Children.Add(title);

        var     titleClass = ResourceKeys.bnya() + page.Order;

        if (index == 0)
        {
            var titleAttr         = new ComponentAttr();
            titleAttr.EndField.Right  = 20;
            titleAttr.EndField.Left = 20;
            titleAttr.FlowField.Index = 2;
            titleAttr.FlowField.CssClass = ResourceKeys.aufz();
            var titleCss = pageCssAttr.Create(titleAttr, titleClass, ResourceKeys.awiu(), title.Order);

            cssAttributes.Add(titleCss);
        }
        title.Items.Add(ExpressionAttr.CreateWithValue(titleClass));

        var valueRow  = new HorizontalFlex();
        valueRow.Order = GetGlobalScale();
        var valueRowClass   = ResourceKeys.bnyb() + page.Order;

        if (index == 0)
        {
            var valueRowAttr = new ComponentAttr();
            valueRowAttr.EndField.Left = 20;
            valueRowAttr.EndField.Right = 20;
            valueRowAttr.EndField.Top = 20;
            valueRowAttr.StateField.ModeValue = 2;
            valueRowAttr.StateField.Tooltip = ResourceKeys.awdc();
            valueRowAttr.StateField.Icon = ResourceKeys.awce();

            var valueRowCss = pageCssAttr.Create(valueRowAttr, valueRowClass, ResourceKeys.awiv(), valueRow.Order);

            cssAttributes.Add(valueRowCss);
        }
        valueRow.Items.Add(ExpressionAttr.CreateWithValue(valueRowClass));

        {
            var value = TextDesigner.Instance();
            value.Order  = GetGlobalScale();
            // NextRandom's result plus one is scaled by 0.001, giving a number with three
            // decimals; for example 12344 becomes 12345 and then about 12.345. ToString uses the
            // current culture's decimal separator.
            value.Text = (.001 * Convert.ToInt32(1 + RandomGenerator.NextRandom(10000, 99999))).ToString();
            var valueClass   = ResourceKeys.bnyc() + page.Order;
            if (index == 0)
            {
                var valueAttr = new ComponentAttr();
                valueAttr.EndField.Right     = 0;
                valueAttr.FlowField.Index = 2;
                valueAttr.FlowField.Size = 16;
                valueAttr.FlowField.IsHighlighted = true;
                valueAttr.FlowField.CssClass = ResourceKeys.aufz();
                var valueCss       = pageCssAttr.Create(valueAttr, valueClass, ResourceKeys.awiw(), value.Order);
                cssAttributes.Add(valueCss);
            }
            value.Items.Add(ExpressionAttr.CreateWithValue(valueClass));
            valueRow.Children.Add(value);
        }

        
        {
            // Columns repeat when there are more cards than columns: with 3 columns, index 4 uses
            // columns[1]. The list must not be empty, since index 0 would then take the modulo
            // branch and divide by zero.
            var column = index < columns.Count ? columns[index] : columns[index % columns.Count];
            var columnTitle   = column.Title();
            var columnKey    = column.Key();
            var columnUnit   = column.Unit();
            var columnFormat = column.Format();
            // The icon is built against valueRow with the title, unit, key and format of this
            // card's column.
            var icon = CreateIconModel(valueRow, ResourceKeys.ahpr(), ResourceKeys.ahpr(), columnTitle, columnUnit, columnKey, columnFormat);
            var iconClass   = ResourceKeys.bnyd() + page.Order;
            if (index == 0)
            {
                var iconAttr = new ComponentAttr { ContentField = { Title = ResourceKeys.awhw(), Subtitle = ResourceKeys.awhw() } };
                iconAttr.SpacingField.SetNegativeSize( 45);
                iconAttr.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
                iconAttr.FlowField.Index = 2;
                iconAttr.FlowField.SetSizePx(36);
                iconAttr.StartField.Left = 10;
                iconAttr.StartField.Right = 10;
                iconAttr.StartField.Bottom = 10;
                iconAttr.StartField.Top = 10;
                iconAttr.TextField.Index = 2;
                iconAttr.TextField.Label = ResourceKeys.awix();
                iconAttr.FlowField.Index = 2;
                iconAttr.FlowField.CssClass = ResourceKeys.asjf();

                var iconCss = pageCssAttr.Create(iconAttr, iconClass, ResourceKeys.awjb(), icon.Order); 

                cssAttributes.Add(iconCss);
            }
            icon.Items.Add(ExpressionAttr.CreateWithValue(iconClass));
            // valueRow is added only after its value and icon are in place, so the card's children
            // end up as title, value row, footer.
            card.Children.Add(valueRow);
        }

        
        {
            var footer = new HorizontalFlex();
            footer.Order = GetGlobalScale();
            var footerClass   = ResourceKeys.bnye() + page.Order;
            if (index == 0)
            {
                var footerCss = pageCssAttr.Create
                                    (new ComponentAttr { EndField = { Left = 20, Right = 20, Top = 20, Bottom = 20 } }, 
                                     footerClass, 
                                     ResourceKeys.awjc(), 
                                     footer.Order);
                cssAttributes.Add(footerCss);
            }
            footer.Items.Add(ExpressionAttr.CreateWithValue( footerClass));
            var footerLabel    = TextDesigner.Instance();
            footerLabel.Order  = GetGlobalScale();
            footerLabel.Text = ResourceKeys.awdm();
            var footerLabelClass   = ResourceKeys.bnyf() + page.Order;
            if (index == 0)
            {
                var footerLabelAttr = new ComponentAttr();
                footerLabelAttr.EndField.Right     = 5;
                footerLabelAttr.FlowField.Index = 2;
                footerLabelAttr.FlowField.CssClass = ResourceKeys.aufz();
                var footerLabelCss = pageCssAttr.Create(footerLabelAttr, footerLabelClass, ResourceKeys.awjd(), footerLabel.Order);
                cssAttributes.Add(footerLabelCss);
            }
            footerLabel.Items.Add(ExpressionAttr.CreateWithValue(footerLabelClass));
            footer.Children.Add(footerLabel);
            var footerValue = TextDesigner.Instance();
            footerValue.Order  = GetGlobalScale();
            // The footer value is a random integer from NextRandom(10, 99) followed by the
            // ResourceKeys.ajul() text.
            footerValue.Text = RandomGenerator.NextRandom(10, 99) + ResourceKeys.ajul();

            footerValue.Caption = ResourceKeys.awdp();
            var footerValueClass    = ResourceKeys.bnyg() + page.Order;
            if (index == 0)
            {
                var footerValueCss = pageCssAttr.Create
                                        (new ComponentAttr
                                         {
                                             EndField = { Right = 1 }, 
                                             FlowField = { Index = 2 }
                                         }, 
                                         footerValueClass, 
                                         ResourceKeys.awje(), 
                                         footerValue.Order);
                cssAttributes.Add(footerValueCss);
            }
            footerValue.Items.Add(ExpressionAttr.CreateWithValue(footerValueClass));
            footer.Children.Add(footerValue);
            card.Children.Add(footer);
        }
        

        // Cards are appended as they are built, so they keep their index order in the row.
        row.Children.Add(card);
    }
}
