/*
 * Builds a complete page model in code and stores it on the DataListModel passed to
 * BuildPageLayout. The method first sets model.centerPart to a new center part, then hangs one
 * vertical column under it with five sections in order: a header band, a row of four stat cards,
 * an attribute panel with five items, a row holding table, pie and radar panels, and an overview
 * list. It then builds a datalistAttr with fifteen list sources, one PageOptions entry, two event
 * processes and one page CSS entry for each ExpressionAttr value used in the tree, and assigns it
 * to model.DataList last. The first event process gets its function text from
 * ColumnFlowFactory.GenerateScript, fed by the catalog that CreateXaml builds through
 * CreateFlowRequest and by the global that GetSysGlobal reads. Every node comes from
 * ModelRegistry2.Instance, and nodes, sub-attributes and CSS entries are linked only by sharing
 * the same ResourceKeys values.
 */
using System.Collections.Generic;
using ActionModels;
using App.Codegen;
using App.Export;
using App.Layouts;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core2;
using Models;
using Nodes;
using PageGeneration;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace Core
{
    /// <summary>
    /// Has no fields, so its only shared state is AppEnvironment.CurGlobal and the
    /// ModelRegistry2.Instance singleton. BuildPageLayout builds everything it needs in locals, so
    /// two calls produce two independent trees and data lists.
    /// </summary>
    internal class PageLayoutBuilder
    {
        /// <summary>
        /// Returns the fixed value 123, which BuildPageLayout assigns as the center part's Order.
        /// The root is the only node whose Order comes from a method call instead of an inline
        /// literal.
        /// </summary>
        int ISys()
        {
            return 123;
        }

        /// <summary>
        /// Reads AppEnvironment.CurGlobal each time it is called, so GenerateScript receives the
        /// global that is current when BuildPageLayout reaches its event-process step, not one
        /// captured when the builder was made.
        /// </summary>
        SysGlobal GetSysGlobal()
        {
            return AppEnvironment.CurGlobal;
        }

        /// <summary>
        /// Creates a TypeRegistry and passes catalog.FieldSets to it through agrc. CreateXaml calls this
        /// before any step is added to catalog.Entries.
        /// </summary>
        public static TypeRegistry CreateFlowRequest(ItemCatalog catalog)
        {
            // A new registry on every call; nothing is shared between two CreateXaml runs.
            TypeRegistry registry = new TypeRegistry();
            // Hands the registry catalog.FieldSets from a catalog that was just constructed, so it
            // sees only what ItemCatalog sets up on construction; the ScriptStep that CreateXaml
            // appends later goes into Entries, which this call does not touch.
            registry.SetItems(catalog.FieldSets);
            return registry;
        }

        /// <summary>
        /// Builds the catalog that ColumnFlowFactory.GenerateScript turns into the awcs handler.
        /// The steps run in a fixed order: a registry over the new catalog, agre on that registry,
        /// then _CreateShape with the registry, and finally the step is appended. The "as" cast yields null
        /// when _CreateShape returns something other than a ScriptStep, and that value is added to Entries
        /// unchanged.
        /// </summary>
        ItemCatalog CreateXaml()
        {
            // A fresh catalog per call, so each GenerateScript call in BuildPageLayout works on
            // its own catalog and registry.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = CreateFlowRequest(catalog);
            // agre runs after agrc has taken the catalog's agyp and before _CreateShape receives the
            // registry.
            registry.AddSearchImports();
            // The shape is chosen by the awbt key; the registry passed here has already been given
            // the catalog's FieldSets and had AddSearchImports run on it.
            ScriptStep step = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awbt(), registry) as ScriptStep;
            // This is the one entry CreateXaml itself adds to Entries.
            catalog.Entries.Add(step);
            // Only the catalog is returned; the registry is a local and is not handed to the
            // caller.
            return catalog;
        }

        /// <summary>
        /// Writes two members of the given model: centerPart at the start and DataList at the end.
        /// The model must not be null, because the first assignment dereferences it. If any step in
        /// between throws, model.centerPart already points at the partly built root while
        /// model.DataList keeps whatever it held before. The same
        /// ModelRegistry2.Instance.CreateModelFor pattern creates each node, and each result is
        /// cast with as, so a tag that yields another type leaves the variable null and the first
        /// member access on it throws NullReferenceException.
        /// </summary>
        internal void BuildPageLayout(DataListModel model)
        {
            // The root of the tree; mainColumn is its only child, added at the very end.
            CenterPartModel root = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.centerPart) as CenterPartModel;
            // Order 123 from ISys; every other Order in the tree is a five-digit literal.
            root.Order = ISys();
            // Assigned before any child exists. Because root is a reference the model holds,
            // children added to root.Children later, such as mainColumn at the end, appear through
            // model.centerPart without assigning it again.
            model.centerPart = root;

            // mainColumn collects the five sections in the order they are added below: headerRow,
            // statsRow, attributePanel, chartsRow and overviewPanel. Its own Order and Rule are
            // set only after all five are in place.
            VerticalFlex mainColumn = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            // headerRow ends up with two children, titleRow first and actionRow second; titleRow
            // holds the logo and the title column.
            HorizontalFlex headerRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            HorizontalFlex titleRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;

            // The logo is the only imageControl node and the only BindableControl. It carries two
            // bindings but no ExpressionAttr.
            BindableControl logoControl = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageControl) as BindableControl;
            logoControl.DefaultValue = ResourceKeys.awbu();
            // The header band uses Orders 58458 and 58469 to 58477, a range apart from every other
            // section. Siblings are numbered together before their children: titleRow 58469 and
            // actionRow 58470, then logo 58471 and titleColumn 58472, then titleText 58473 and
            // subtitleRow 58474, then subtitleIcon 58475 and subtitleText 58476, and only then
            // actionIcon 58477.
            logoControl.Order = 58471;
            logoControl.Kind = ResourceKeys.aqbx();
            // Each ComponentAttr gathers optional parts: TextField holds an AmountAttr,
            // ContentField a ContentAttr, SpacingField a SpacingAttr, FlowField a StyleAttr,
            // StartField and EndField the side attributes, StateField a ModeSetting, FlagField a
            // RatioAttr, plus the StringValues and ScriptValues maps. A part left unassigned is
            // simply not set on that rule.
            ComponentAttr logoRule = new ComponentAttr();
            AmountAttr logoAmount = new AmountAttr();
            logoAmount.Sequence = 3;
            logoRule.TextField = logoAmount;
            ContentAttr logoContent = new ContentAttr();
            logoContent.Title = ResourceKeys.awbv();
            logoContent.Subtitle = ResourceKeys.awbv();
            logoRule.ContentField = logoContent;
            SpacingAttr logoSpacing = new SpacingAttr();
            // Size -100 with all four side flags set. The subtitle icon uses the same shape with
            // -4 and the action icon with -70, so only Size tells the three apart.
            logoSpacing.Size = -100;
            logoSpacing.Left = true;
            logoSpacing.Top = true;
            logoSpacing.Bottom = true;
            logoSpacing.Right = true;
            logoRule.SpacingField = logoSpacing;
            StyleAttr logoStyle = new StyleAttr();
            // Index is 2 on every StyleAttr in this method. Here it is the only StyleAttr field
            // set; the other header styles also set CssClass and Size.
            logoStyle.Index = 2;
            logoRule.FlowField = logoStyle;
            logoControl.Rule = logoRule;
            BindingEntry logoBinding = new BindingEntry();
            // The binding's name and the key it is stored under in bindings are the same
            // ResourceKeys value. The table, both charts and both series keep the same pairing, so
            // changing one without the other leaves an entry filed under a different key than its
            // name.
            logoBinding.SetBindingName(ResourceKeys.aqca());
            logoControl.bindings.Add(ResourceKeys.aqca(), logoBinding);
            BindingEntry logoSecondBinding = new BindingEntry();
            logoSecondBinding.SetBindingName(ResourceKeys.awbw());
            // awbw is the second binding key on the logo; the two bindings differ only in name.
            logoControl.bindings.Add(ResourceKeys.awbw(), logoSecondBinding);
            // Added before titleColumn, so the logo is titleRow's first child.
            titleRow.Children.Add(logoControl);

            VerticalFlex titleColumn = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            // The header title uses TextDesigner with its style inline in Rule. The header band's
            // nodes have no ExpressionAttr and so have no matching page CSS entry.
            TextDesigner titleText = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            titleText.Text = ResourceKeys.awbx();
            titleText.Order = 58473;
            ComponentAttr titleTextRule = new ComponentAttr();
            AmountAttr titleTextAmount = new AmountAttr();
            titleTextAmount.Sequence = 3;
            titleTextRule.TextField = titleTextAmount;
            ContentAttr titleTextContent = new ContentAttr();
            // aqcb as Title here reappears as the Subtitle of the table's ContentAttr.
            titleTextContent.Title = ResourceKeys.aqcb();
            titleTextContent.Subtitle = ResourceKeys.awby();
            titleTextRule.ContentField = titleTextContent;
            StyleAttr titleTextStyle = new StyleAttr();
            titleTextStyle.Index = 2;
            // The title, subtitle icon and subtitle text all use CssClass augd and differ in Size:
            // -38, -24 and -28.
            titleTextStyle.CssClass = ResourceKeys.augd();
            titleTextStyle.Size = -38;
            titleTextRule.FlowField = titleTextStyle;
            // ScriptValues maps are three levels deep: the outer key added to ScriptValues (avvy
            // or asow), then a group key, then key to value pairs. Here the path is avvy, then
            // awca, then awbz mapped to aufz. Both inner levels are new Dictionary instances, so
            // Dictionary.Add throws ArgumentException if a key repeats within one map.
            Dictionary<string, Dictionary<string, object>> titleTextScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> titleTextScriptItems = new Dictionary<string, object>();
            titleTextScriptItems.Add(ResourceKeys.awbz(), ResourceKeys.aufz());
            titleTextScripts.Add(ResourceKeys.awca(), titleTextScriptItems);
            // subtitleText builds the same avvy, awca, awbz path but with auga as the value, so
            // the two texts differ only in that last value.
            titleTextRule.ScriptValues.Add(ResourceKeys.avvy(), titleTextScripts);
            titleText.Rule = titleTextRule;
            titleColumn.Children.Add(titleText);

            HorizontalFlex subtitleRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner subtitleIcon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            // IconName aqyc is shared by every icon on the page. The IconText/MyBackgroundColor pair is what
            // tells icons apart, and the pairs recur. awcb/awcc appears here and on stat card 2,
            // attribute item 2 and overview item 2. awdi/awdj appears on card 1, attribute item 1
            // and the overview icons. awcp/awcq appears on the action icon, card 3, attribute item
            // 3 and overview item 3.
            subtitleIcon.IconName = ResourceKeys.aqyc();
            subtitleIcon.IconText = ResourceKeys.awcb();
            subtitleIcon.MyBackgroundColor = ResourceKeys.awcc();
            subtitleIcon.Order = 58475;
            subtitleIcon.Kind = ResourceKeys.aqbx();
            ComponentAttr subtitleIconRule = new ComponentAttr();
            StartSidesAttr subtitleIconStart = new StartSidesAttr();
            // The icon sets StartField Left 2 and EndField Top 6, two separate side objects on one
            // rule.
            subtitleIconStart.Left = 2d;
            subtitleIconRule.StartField = subtitleIconStart;
            EndSidesAttr subtitleIconEnd = new EndSidesAttr();
            subtitleIconEnd.Top = 6d;
            subtitleIconRule.EndField = subtitleIconEnd;
            ContentAttr subtitleIconContent = new ContentAttr();
            subtitleIconContent.Title = ResourceKeys.awcd();
            subtitleIconContent.Subtitle = ResourceKeys.awcd();
            subtitleIconRule.ContentField = subtitleIconContent;
            SpacingAttr subtitleIconSpacing = new SpacingAttr();
            // Same all-sides spacing shape as the logo, with Size -4.
            subtitleIconSpacing.Size = -4;
            subtitleIconSpacing.Left = true;
            subtitleIconSpacing.Top = true;
            subtitleIconSpacing.Bottom = true;
            subtitleIconSpacing.Right = true;
            subtitleIconRule.SpacingField = subtitleIconSpacing;
            StyleAttr subtitleIconStyle = new StyleAttr();
            subtitleIconStyle.Index = 2;
            subtitleIconStyle.CssClass = ResourceKeys.augd();
            subtitleIconStyle.Size = -24;
            // Alignment awce also appears as the Icon of most ModeSettings and as a value in
            // several StringValues maps below.
            subtitleIconStyle.Alignment = ResourceKeys.awce();
            subtitleIconRule.FlowField = subtitleIconStyle;
            // awcf mapped to awcg is the only StringValues entry on this icon and appears on no
            // other node.
            subtitleIconRule.StringValues.Add(ResourceKeys.awcf(), ResourceKeys.awcg());
            subtitleIcon.Rule = subtitleIconRule;
            subtitleRow.Children.Add(subtitleIcon);

            // The subtitle text is the second child of subtitleRow, after the icon.
            TextDesigner subtitleText = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            subtitleText.Text = ResourceKeys.awch();
            subtitleText.Order = 58476;
            ComponentAttr subtitleTextRule = new ComponentAttr();
            ContentAttr subtitleTextContent = new ContentAttr();
            // Only Subtitle is set on this ContentAttr; Title stays at whatever ContentAttr
            // defaults to.
            subtitleTextContent.Subtitle = ResourceKeys.awci();
            subtitleTextRule.ContentField = subtitleTextContent;
            StyleAttr subtitleTextStyle = new StyleAttr();
            subtitleTextStyle.Index = 2;
            subtitleTextStyle.CssClass = ResourceKeys.augd();
            subtitleTextStyle.Size = -28;
            subtitleTextRule.FlowField = subtitleTextStyle;
            // Four StringValues entries. awcj and awck both map to akfx, so two keys can share a
            // value; if StringValues is a dictionary, each key can only be added once.
            subtitleTextRule.StringValues.Add(ResourceKeys.awcj(), ResourceKeys.akfx());
            subtitleTextRule.StringValues.Add(ResourceKeys.awck(), ResourceKeys.akfx());
            subtitleTextRule.StringValues.Add(ResourceKeys.awcl(), ResourceKeys.awcm());
            subtitleTextRule.StringValues.Add(ResourceKeys.awcn(), ResourceKeys.awco());
            Dictionary<string, Dictionary<string, object>> subtitleTextScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> subtitleTextScriptItems = new Dictionary<string, object>();
            subtitleTextScriptItems.Add(ResourceKeys.awbz(), ResourceKeys.auga());
            subtitleTextScripts.Add(ResourceKeys.awca(), subtitleTextScriptItems);
            subtitleTextRule.ScriptValues.Add(ResourceKeys.avvy(), subtitleTextScripts);
            subtitleText.Rule = subtitleTextRule;
            subtitleRow.Children.Add(subtitleText);
            // Order and Rule of subtitleRow are set after both children are added. Its Order 58474
            // sits between titleText 58473 and its own icon 58475.
            subtitleRow.Order = 58474;
            ComponentAttr subtitleRowRule = new ComponentAttr();
            ModeSetting subtitleRowMode = new ModeSetting();
            // ModeValue is 2 in every ModeSetting in this method except chartBodyCssMode near the
            // end, which sets no ModeValue.
            subtitleRowMode.ModeValue = 2;
            // Url aqbk is used on most HorizontalFlex rows and aqbo on most VerticalFlex columns;
            // overviewList is a HorizontalFlex that uses aqbo.
            subtitleRowMode.Url = ResourceKeys.aqbk();
            subtitleRowMode.Title = ResourceKeys.aqbq();
            subtitleRowMode.Icon = ResourceKeys.awce();
            subtitleRowRule.StateField = subtitleRowMode;
            subtitleRow.Rule = subtitleRowRule;
            // subtitleRow is titleColumn's second child, below titleText.
            titleColumn.Children.Add(subtitleRow);
            titleColumn.Order = 58472;
            ComponentAttr titleColumnRule = new ComponentAttr();
            EndSidesAttr titleColumnEnd = new EndSidesAttr();
            // Right 20 on the end side is the only side set on titleColumn.
            titleColumnEnd.Right = 20d;
            titleColumnRule.EndField = titleColumnEnd;
            ModeSetting titleColumnMode = new ModeSetting();
            titleColumnMode.ModeValue = 2;
            // aqbo here: titleColumn is a VerticalFlex.
            titleColumnMode.Url = ResourceKeys.aqbo();
            titleColumnRule.StateField = titleColumnMode;
            titleColumn.Rule = titleColumnRule;
            // titleColumn is titleRow's second child, after the logo.
            titleRow.Children.Add(titleColumn);
            titleRow.Order = 58469;
            ComponentAttr titleRowRule = new ComponentAttr();
            ModeSetting titleRowMode = new ModeSetting();
            titleRowMode.ModeValue = 2;
            titleRowMode.Url = ResourceKeys.aqbk();
            titleRowMode.Icon = ResourceKeys.awce();
            titleRowRule.StateField = titleRowMode;
            titleRow.Rule = titleRowRule;
            // titleRow is headerRow's first child; actionRow is added as its second.
            headerRow.Children.Add(titleRow);

            HorizontalFlex actionRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            // The action icon is the one node given a ScriptSource that leads to generated code,
            // plus a Caption.
            IconDesigner actionIcon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            actionIcon.IconName = ResourceKeys.aqyc();
            actionIcon.IconText = ResourceKeys.awcp();
            actionIcon.MyBackgroundColor = ResourceKeys.awcq();
            actionIcon.Order = 58477;
            // awcr is also the Value of the conditional expression inside the table's third data
            // cell.
            actionIcon.Caption = ResourceKeys.awcr();
            actionIcon.Kind = ResourceKeys.aqbx();
            // awcs is the key used near the end for the event process whose function comes from
            // GenerateScript; the two must stay equal for the icon to name that function.
            actionIcon.ScriptSource = ResourceKeys.awcs();
            ComponentAttr actionIconRule = new ComponentAttr();
            AmountAttr actionIconAmount = new AmountAttr();
            // An AmountAttr with Index 2 always carries a Label in this method; here the Label is
            // awct.
            actionIconAmount.Index = 2;
            actionIconAmount.Label = ResourceKeys.awct();
            actionIconRule.TextField = actionIconAmount;
            StartSidesAttr actionIconStart = new StartSidesAttr();
            // Left 18 on the start side.
            actionIconStart.Left = 18d;
            actionIconRule.StartField = actionIconStart;
            ContentAttr actionIconContent = new ContentAttr();
            actionIconContent.Title = ResourceKeys.awcu();
            actionIconContent.Subtitle = ResourceKeys.awcu();
            actionIconRule.ContentField = actionIconContent;
            SpacingAttr actionIconSpacing = new SpacingAttr();
            // Same all-sides spacing shape as the logo and the subtitle icon, with Size -70.
            actionIconSpacing.Size = -70;
            actionIconSpacing.Left = true;
            actionIconSpacing.Top = true;
            actionIconSpacing.Bottom = true;
            actionIconSpacing.Right = true;
            actionIconRule.SpacingField = actionIconSpacing;
            StyleAttr actionIconStyle = new StyleAttr();
            actionIconStyle.Index = 2;
            // Style Size -40 without a CssClass, unlike the three header texts and icon that use
            // augd.
            actionIconStyle.Size = -40;
            actionIconStyle.Alignment = ResourceKeys.awce();
            actionIconRule.FlowField = actionIconStyle;
            Dictionary<string, Dictionary<string, object>> actionIconScripts = new Dictionary<string, Dictionary<string, object>>();
            // Group awcv holds only aqbx mapped to augd. headerRow's awcv group has the same pair
            // plus aqbm mapped to 2.
            Dictionary<string, object> actionIconColorItems = new Dictionary<string, object>();
            actionIconColorItems.Add(ResourceKeys.aqbx(), ResourceKeys.augd());
            actionIconScripts.Add(ResourceKeys.awcv(), actionIconColorItems);
            // These eight pairs match headerRowBorderItems key for key and value for value: aqbm
            // 2, aqbx awcw, aqby 0, awcx 1 and four true flags. awcw is also the Text of every
            // RatioAttr in the page CSS entries below.
            Dictionary<string, object> actionIconBorderItems = new Dictionary<string, object>();
            actionIconBorderItems.Add(ResourceKeys.aqbm(), 2);
            actionIconBorderItems.Add(ResourceKeys.aqbx(), ResourceKeys.awcw());
            actionIconBorderItems.Add(ResourceKeys.aqby(), 0);
            actionIconBorderItems.Add(ResourceKeys.awcx(), 1);
            actionIconBorderItems.Add(ResourceKeys.apfj(), true);
            actionIconBorderItems.Add(ResourceKeys.awcy(), true);
            actionIconBorderItems.Add(ResourceKeys.atwf(), true);
            actionIconBorderItems.Add(ResourceKeys.awcz(), true);
            actionIconScripts.Add(ResourceKeys.awda(), actionIconBorderItems);
            // The first map goes under avvy.
            actionIconRule.ScriptValues.Add(ResourceKeys.avvy(), actionIconScripts);
            // A second map with the same awca and awbz path as the header texts goes under asow,
            // with augd as the value; this icon is the only header node with entries under both
            // outer keys.
            Dictionary<string, Dictionary<string, object>> actionIconHoverScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> actionIconHoverItems = new Dictionary<string, object>();
            actionIconHoverItems.Add(ResourceKeys.awbz(), ResourceKeys.augd());
            actionIconHoverScripts.Add(ResourceKeys.awca(), actionIconHoverItems);
            actionIconRule.ScriptValues.Add(ResourceKeys.asow(), actionIconHoverScripts);
            actionIcon.Rule = actionIconRule;
            actionRow.Children.Add(actionIcon);
            // actionRow Order 58470 follows titleRow's 58469, even though actionRow's own child is
            // numbered last in the band.
            actionRow.Order = 58470;
            ComponentAttr actionRowRule = new ComponentAttr();
            AmountAttr actionRowAmount = new AmountAttr();
            // TextField Sequence 3 is the most common AmountAttr setting in this method, on rows,
            // panels, text nodes and cells.
            actionRowAmount.Sequence = 3;
            actionRowRule.TextField = actionRowAmount;
            ModeSetting actionRowMode = new ModeSetting();
            actionRowMode.ModeValue = 2;
            actionRowMode.Url = ResourceKeys.aqbk();
            actionRowMode.Icon = ResourceKeys.awce();
            actionRowRule.StateField = actionRowMode;
            actionRow.Rule = actionRowRule;
            // headerRow now holds titleRow and actionRow.
            headerRow.Children.Add(actionRow);
            // 58458 is the lowest Order in the header band, below its children's 58469 to 58477.
            headerRow.Order = 58458;
            // awdb is headerRow's Caption and is used nowhere else.
            headerRow.Caption = ResourceKeys.awdb();
            ComponentAttr headerRowRule = new ComponentAttr();
            AmountAttr headerRowAmount = new AmountAttr();
            headerRowAmount.Sequence = 3;
            headerRowRule.TextField = headerRowAmount;
            StartSidesAttr headerRowStart = new StartSidesAttr();
            // The start side is 20 on all four sides; other nodes set only some sides.
            headerRowStart.Left = 20d;
            headerRowStart.Top = 20d;
            headerRowStart.Bottom = 20d;
            headerRowStart.Right = 20d;
            headerRowRule.StartField = headerRowStart;
            ModeSetting headerRowMode = new ModeSetting();
            headerRowMode.ModeValue = 2;
            headerRowMode.Url = ResourceKeys.aqbk();
            headerRowMode.Title = ResourceKeys.aqbq();
            // Tooltip awdc also appears on attributeItems and on the header, stat value row and
            // overview item CSS entries.
            headerRowMode.Tooltip = ResourceKeys.awdc();
            headerRowMode.Icon = ResourceKeys.awce();
            headerRowRule.StateField = headerRowMode;
            // headerRow's avvy map has four groups: awcv, awda, ajvf and awdd.
            Dictionary<string, Dictionary<string, object>> headerRowScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> headerRowColorItems = new Dictionary<string, object>();
            headerRowColorItems.Add(ResourceKeys.aqbm(), 2);
            headerRowColorItems.Add(ResourceKeys.aqbx(), ResourceKeys.augd());
            headerRowScripts.Add(ResourceKeys.awcv(), headerRowColorItems);
            Dictionary<string, object> headerRowBorderItems = new Dictionary<string, object>();
            headerRowBorderItems.Add(ResourceKeys.aqbm(), 2);
            headerRowBorderItems.Add(ResourceKeys.aqbx(), ResourceKeys.awcw());
            headerRowBorderItems.Add(ResourceKeys.aqby(), 0);
            headerRowBorderItems.Add(ResourceKeys.awcx(), 1);
            headerRowBorderItems.Add(ResourceKeys.apfj(), true);
            headerRowBorderItems.Add(ResourceKeys.awcy(), true);
            headerRowBorderItems.Add(ResourceKeys.atwf(), true);
            headerRowBorderItems.Add(ResourceKeys.awcz(), true);
            headerRowScripts.Add(ResourceKeys.awda(), headerRowBorderItems);
            // Group ajvf repeats the four flag keys of the awda group, all true, but maps awcx to
            // -10 instead of 1 and has no aqbm, aqbx or aqby entries.
            Dictionary<string, object> headerRowOffsetItems = new Dictionary<string, object>();
            headerRowOffsetItems.Add(ResourceKeys.awcx(), -10);
            headerRowOffsetItems.Add(ResourceKeys.apfj(), true);
            headerRowOffsetItems.Add(ResourceKeys.awcy(), true);
            headerRowOffsetItems.Add(ResourceKeys.atwf(), true);
            headerRowOffsetItems.Add(ResourceKeys.awcz(), true);
            headerRowScripts.Add(ResourceKeys.ajvf(), headerRowOffsetItems);
            // Group awdd uses the same four keys, each mapped to the integer 10 instead of a bool.
            Dictionary<string, object> headerRowRadiusItems = new Dictionary<string, object>();
            headerRowRadiusItems.Add(ResourceKeys.apfj(), 10);
            headerRowRadiusItems.Add(ResourceKeys.awcy(), 10);
            headerRowRadiusItems.Add(ResourceKeys.atwf(), 10);
            headerRowRadiusItems.Add(ResourceKeys.awcz(), 10);
            headerRowScripts.Add(ResourceKeys.awdd(), headerRowRadiusItems);
            headerRowRule.ScriptValues.Add(ResourceKeys.avvy(), headerRowScripts);
            headerRow.Rule = headerRowRule;
            // First section of mainColumn.
            mainColumn.Children.Add(headerRow);

            // statsRow holds four stat cards; each card is a VerticalFlex with a title, a value
            // row (value text and icon) and a compare row (label and value).
            HorizontalFlex statsRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;

            // Stat Orders run in pre-order, eight per card: card n starts at 53875 + 8 × (n − 1),
            // then title +1, value row +2, value +3, icon +4, compare row +5, compare label +6,
            // compare value +7. Card 3, for example, starts at 53875 + 16 = 53891 and its compare
            // value is 53898.
            VerticalFlex statColumn1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            TextDesigner stat1Title = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat1Title.Text = ResourceKeys.awde();
            stat1Title.Order = 53876;
            // Each ExpressionAttr with Operator amhy carries a Value that matches the second
            // argument of exactly one pageCssAttr.Initialize call at the end, 29 values and 29
            // entries in all. That shared key is how a node finds its page-level style, so
            // renaming a Value here needs the matching Initialize call renamed too.
            ExpressionAttr stat1TitleExpr = new ExpressionAttr();
            stat1TitleExpr.Operator = ResourceKeys.amhy();
            // awdf is shared by all four stat titles, so the single statTitleCss entry covers all
            // four.
            stat1TitleExpr.Value = ResourceKeys.awdf();
            stat1Title.Items.Add(stat1TitleExpr);
            statColumn1.Children.Add(stat1Title);
            HorizontalFlex stat1ValueRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat1Value = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // Only the Text key differs between the four cards' value texts: awdg, awdu, awdx and
            // awea.
            stat1Value.Text = ResourceKeys.awdg();
            stat1Value.Order = 53878;
            ExpressionAttr stat1ValueExpr = new ExpressionAttr();
            stat1ValueExpr.Operator = ResourceKeys.amhy();
            stat1ValueExpr.Value = ResourceKeys.awdh();
            stat1Value.Items.Add(stat1ValueExpr);
            stat1ValueRow.Children.Add(stat1Value);
            IconDesigner stat1Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            stat1Icon.IconName = ResourceKeys.aqyc();
            stat1Icon.IconText = ResourceKeys.awdi();
            stat1Icon.MyBackgroundColor = ResourceKeys.awdj();
            stat1Icon.Order = 53879;
            stat1Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr stat1IconExpr = new ExpressionAttr();
            stat1IconExpr.Operator = ResourceKeys.amhy();
            // awdk is shared by the four stat icons and matched by statIconCss.
            stat1IconExpr.Value = ResourceKeys.awdk();
            stat1Icon.Items.Add(stat1IconExpr);
            stat1ValueRow.Children.Add(stat1Icon);
            stat1ValueRow.Order = 53877;
            ExpressionAttr stat1ValueRowExpr = new ExpressionAttr();
            stat1ValueRowExpr.Operator = ResourceKeys.amhy();
            stat1ValueRowExpr.Value = ResourceKeys.awdl();
            stat1ValueRow.Items.Add(stat1ValueRowExpr);
            statColumn1.Children.Add(stat1ValueRow);
            HorizontalFlex stat1CompareRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat1CompareLabel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // awdm is the compare label on every card; only the compare value texts differ.
            stat1CompareLabel.Text = ResourceKeys.awdm();
            stat1CompareLabel.Order = 53881;
            ExpressionAttr stat1CompareLabelExpr = new ExpressionAttr();
            stat1CompareLabelExpr.Operator = ResourceKeys.amhy();
            stat1CompareLabelExpr.Value = ResourceKeys.awdn();
            stat1CompareLabel.Items.Add(stat1CompareLabelExpr);
            stat1CompareRow.Children.Add(stat1CompareLabel);
            TextDesigner stat1CompareValue = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat1CompareValue.Text = ResourceKeys.awdo();
            stat1CompareValue.Order = 53882;
            // Caption awdp is the same on all four compare values.
            stat1CompareValue.Caption = ResourceKeys.awdp();
            ExpressionAttr stat1CompareValueExpr = new ExpressionAttr();
            stat1CompareValueExpr.Operator = ResourceKeys.amhy();
            stat1CompareValueExpr.Value = ResourceKeys.awdq();
            stat1CompareValue.Items.Add(stat1CompareValueExpr);
            stat1CompareRow.Children.Add(stat1CompareValue);
            stat1CompareRow.Order = 53880;
            ExpressionAttr stat1CompareRowExpr = new ExpressionAttr();
            stat1CompareRowExpr.Operator = ResourceKeys.amhy();
            stat1CompareRowExpr.Value = ResourceKeys.awdr();
            stat1CompareRow.Items.Add(stat1CompareRowExpr);
            statColumn1.Children.Add(stat1CompareRow);
            // statColumn1's Order is set after its three children are added, but numbered 53875,
            // below all of them.
            statColumn1.Order = 53875;
            ExpressionAttr statColumn1Expr = new ExpressionAttr();
            statColumn1Expr.Operator = ResourceKeys.amhy();
            // awds is shared by the four stat cards and matched by statColumnCss, which passes
            // statColumn1's Order.
            statColumn1Expr.Value = ResourceKeys.awds();
            statColumn1.Items.Add(statColumn1Expr);
            // statsRow's children are statColumn1 to statColumn4 in this order.
            statsRow.Children.Add(statColumn1);

            // Card 2 repeats card 1 with Orders 8 higher and its own title, value and
            // compare-value texts; every ExpressionAttr Value is the same as on card 1.
            VerticalFlex statColumn2 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            TextDesigner stat2Title = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat2Title.Text = ResourceKeys.awdt();
            stat2Title.Order = 53884;
            ExpressionAttr stat2TitleExpr = new ExpressionAttr();
            stat2TitleExpr.Operator = ResourceKeys.amhy();
            stat2TitleExpr.Value = ResourceKeys.awdf();
            stat2Title.Items.Add(stat2TitleExpr);
            statColumn2.Children.Add(stat2Title);
            HorizontalFlex stat2ValueRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat2Value = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat2Value.Text = ResourceKeys.awdu();
            stat2Value.Order = 53886;
            ExpressionAttr stat2ValueExpr = new ExpressionAttr();
            stat2ValueExpr.Operator = ResourceKeys.amhy();
            stat2ValueExpr.Value = ResourceKeys.awdh();
            stat2Value.Items.Add(stat2ValueExpr);
            stat2ValueRow.Children.Add(stat2Value);
            IconDesigner stat2Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            stat2Icon.IconName = ResourceKeys.aqyc();
            // Card 2's icon pair matches the subtitle icon's.
            stat2Icon.IconText = ResourceKeys.awcb();
            stat2Icon.MyBackgroundColor = ResourceKeys.awcc();
            stat2Icon.Order = 53887;
            stat2Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr stat2IconExpr = new ExpressionAttr();
            stat2IconExpr.Operator = ResourceKeys.amhy();
            stat2IconExpr.Value = ResourceKeys.awdk();
            stat2Icon.Items.Add(stat2IconExpr);
            stat2ValueRow.Children.Add(stat2Icon);
            stat2ValueRow.Order = 53885;
            ExpressionAttr stat2ValueRowExpr = new ExpressionAttr();
            stat2ValueRowExpr.Operator = ResourceKeys.amhy();
            stat2ValueRowExpr.Value = ResourceKeys.awdl();
            stat2ValueRow.Items.Add(stat2ValueRowExpr);
            statColumn2.Children.Add(stat2ValueRow);
            HorizontalFlex stat2CompareRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat2CompareLabel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat2CompareLabel.Text = ResourceKeys.awdm();
            stat2CompareLabel.Order = 53889;
            ExpressionAttr stat2CompareLabelExpr = new ExpressionAttr();
            stat2CompareLabelExpr.Operator = ResourceKeys.amhy();
            stat2CompareLabelExpr.Value = ResourceKeys.awdn();
            stat2CompareLabel.Items.Add(stat2CompareLabelExpr);
            stat2CompareRow.Children.Add(stat2CompareLabel);
            TextDesigner stat2CompareValue = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // awdv is card 2's compare value text.
            stat2CompareValue.Text = ResourceKeys.awdv();
            stat2CompareValue.Order = 53890;
            stat2CompareValue.Caption = ResourceKeys.awdp();
            ExpressionAttr stat2CompareValueExpr = new ExpressionAttr();
            stat2CompareValueExpr.Operator = ResourceKeys.amhy();
            stat2CompareValueExpr.Value = ResourceKeys.awdq();
            stat2CompareValue.Items.Add(stat2CompareValueExpr);
            stat2CompareRow.Children.Add(stat2CompareValue);
            stat2CompareRow.Order = 53888;
            ExpressionAttr stat2CompareRowExpr = new ExpressionAttr();
            stat2CompareRowExpr.Operator = ResourceKeys.amhy();
            stat2CompareRowExpr.Value = ResourceKeys.awdr();
            stat2CompareRow.Items.Add(stat2CompareRowExpr);
            statColumn2.Children.Add(stat2CompareRow);
            statColumn2.Order = 53883;
            ExpressionAttr statColumn2Expr = new ExpressionAttr();
            statColumn2Expr.Operator = ResourceKeys.amhy();
            statColumn2Expr.Value = ResourceKeys.awds();
            statColumn2.Items.Add(statColumn2Expr);
            statsRow.Children.Add(statColumn2);

            // Card 3 starts at 53891, 16 above card 1.
            VerticalFlex statColumn3 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            TextDesigner stat3Title = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat3Title.Text = ResourceKeys.awdw();
            stat3Title.Order = 53892;
            ExpressionAttr stat3TitleExpr = new ExpressionAttr();
            stat3TitleExpr.Operator = ResourceKeys.amhy();
            stat3TitleExpr.Value = ResourceKeys.awdf();
            stat3Title.Items.Add(stat3TitleExpr);
            statColumn3.Children.Add(stat3Title);
            HorizontalFlex stat3ValueRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat3Value = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat3Value.Text = ResourceKeys.awdx();
            stat3Value.Order = 53894;
            ExpressionAttr stat3ValueExpr = new ExpressionAttr();
            stat3ValueExpr.Operator = ResourceKeys.amhy();
            stat3ValueExpr.Value = ResourceKeys.awdh();
            stat3Value.Items.Add(stat3ValueExpr);
            stat3ValueRow.Children.Add(stat3Value);
            IconDesigner stat3Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            stat3Icon.IconName = ResourceKeys.aqyc();
            // Card 3's icon pair matches the action icon's.
            stat3Icon.IconText = ResourceKeys.awcp();
            stat3Icon.MyBackgroundColor = ResourceKeys.awcq();
            stat3Icon.Order = 53895;
            stat3Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr stat3IconExpr = new ExpressionAttr();
            stat3IconExpr.Operator = ResourceKeys.amhy();
            stat3IconExpr.Value = ResourceKeys.awdk();
            stat3Icon.Items.Add(stat3IconExpr);
            stat3ValueRow.Children.Add(stat3Icon);
            stat3ValueRow.Order = 53893;
            ExpressionAttr stat3ValueRowExpr = new ExpressionAttr();
            stat3ValueRowExpr.Operator = ResourceKeys.amhy();
            stat3ValueRowExpr.Value = ResourceKeys.awdl();
            stat3ValueRow.Items.Add(stat3ValueRowExpr);
            statColumn3.Children.Add(stat3ValueRow);
            HorizontalFlex stat3CompareRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat3CompareLabel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat3CompareLabel.Text = ResourceKeys.awdm();
            stat3CompareLabel.Order = 53897;
            ExpressionAttr stat3CompareLabelExpr = new ExpressionAttr();
            stat3CompareLabelExpr.Operator = ResourceKeys.amhy();
            stat3CompareLabelExpr.Value = ResourceKeys.awdn();
            stat3CompareLabel.Items.Add(stat3CompareLabelExpr);
            stat3CompareRow.Children.Add(stat3CompareLabel);
            TextDesigner stat3CompareValue = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat3CompareValue.Text = ResourceKeys.awdy();
            stat3CompareValue.Order = 53898;
            stat3CompareValue.Caption = ResourceKeys.awdp();
            ExpressionAttr stat3CompareValueExpr = new ExpressionAttr();
            stat3CompareValueExpr.Operator = ResourceKeys.amhy();
            stat3CompareValueExpr.Value = ResourceKeys.awdq();
            stat3CompareValue.Items.Add(stat3CompareValueExpr);
            stat3CompareRow.Children.Add(stat3CompareValue);
            stat3CompareRow.Order = 53896;
            ExpressionAttr stat3CompareRowExpr = new ExpressionAttr();
            stat3CompareRowExpr.Operator = ResourceKeys.amhy();
            stat3CompareRowExpr.Value = ResourceKeys.awdr();
            stat3CompareRow.Items.Add(stat3CompareRowExpr);
            statColumn3.Children.Add(stat3CompareRow);
            statColumn3.Order = 53891;
            ExpressionAttr statColumn3Expr = new ExpressionAttr();
            statColumn3Expr.Operator = ResourceKeys.amhy();
            statColumn3Expr.Value = ResourceKeys.awds();
            statColumn3.Items.Add(statColumn3Expr);
            statsRow.Children.Add(statColumn3);

            // Card 4 starts at 53899 and ends at 53906, the highest stat Order.
            VerticalFlex statColumn4 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            TextDesigner stat4Title = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat4Title.Text = ResourceKeys.awdz();
            stat4Title.Order = 53900;
            ExpressionAttr stat4TitleExpr = new ExpressionAttr();
            stat4TitleExpr.Operator = ResourceKeys.amhy();
            stat4TitleExpr.Value = ResourceKeys.awdf();
            stat4Title.Items.Add(stat4TitleExpr);
            statColumn4.Children.Add(stat4Title);
            HorizontalFlex stat4ValueRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat4Value = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat4Value.Text = ResourceKeys.awea();
            stat4Value.Order = 53902;
            ExpressionAttr stat4ValueExpr = new ExpressionAttr();
            stat4ValueExpr.Operator = ResourceKeys.amhy();
            stat4ValueExpr.Value = ResourceKeys.awdh();
            stat4Value.Items.Add(stat4ValueExpr);
            stat4ValueRow.Children.Add(stat4Value);
            IconDesigner stat4Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            stat4Icon.IconName = ResourceKeys.aqyc();
            // aweb with awec is a pair not on the subtitle icon: it recurs only on attribute item
            // 4.
            stat4Icon.IconText = ResourceKeys.aweb();
            stat4Icon.MyBackgroundColor = ResourceKeys.awec();
            stat4Icon.Order = 53903;
            stat4Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr stat4IconExpr = new ExpressionAttr();
            stat4IconExpr.Operator = ResourceKeys.amhy();
            stat4IconExpr.Value = ResourceKeys.awdk();
            stat4Icon.Items.Add(stat4IconExpr);
            stat4ValueRow.Children.Add(stat4Icon);
            stat4ValueRow.Order = 53901;
            ExpressionAttr stat4ValueRowExpr = new ExpressionAttr();
            stat4ValueRowExpr.Operator = ResourceKeys.amhy();
            stat4ValueRowExpr.Value = ResourceKeys.awdl();
            stat4ValueRow.Items.Add(stat4ValueRowExpr);
            statColumn4.Children.Add(stat4ValueRow);
            HorizontalFlex stat4CompareRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner stat4CompareLabel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat4CompareLabel.Text = ResourceKeys.awdm();
            stat4CompareLabel.Order = 53905;
            ExpressionAttr stat4CompareLabelExpr = new ExpressionAttr();
            stat4CompareLabelExpr.Operator = ResourceKeys.amhy();
            stat4CompareLabelExpr.Value = ResourceKeys.awdn();
            stat4CompareLabel.Items.Add(stat4CompareLabelExpr);
            stat4CompareRow.Children.Add(stat4CompareLabel);
            TextDesigner stat4CompareValue = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            stat4CompareValue.Text = ResourceKeys.awed();
            stat4CompareValue.Order = 53906;
            stat4CompareValue.Caption = ResourceKeys.awdp();
            ExpressionAttr stat4CompareValueExpr = new ExpressionAttr();
            stat4CompareValueExpr.Operator = ResourceKeys.amhy();
            stat4CompareValueExpr.Value = ResourceKeys.awdq();
            stat4CompareValue.Items.Add(stat4CompareValueExpr);
            stat4CompareRow.Children.Add(stat4CompareValue);
            stat4CompareRow.Order = 53904;
            ExpressionAttr stat4CompareRowExpr = new ExpressionAttr();
            stat4CompareRowExpr.Operator = ResourceKeys.amhy();
            stat4CompareRowExpr.Value = ResourceKeys.awdr();
            stat4CompareRow.Items.Add(stat4CompareRowExpr);
            statColumn4.Children.Add(stat4CompareRow);
            statColumn4.Order = 53899;
            ExpressionAttr statColumn4Expr = new ExpressionAttr();
            statColumn4Expr.Operator = ResourceKeys.amhy();
            statColumn4Expr.Value = ResourceKeys.awds();
            statColumn4.Items.Add(statColumn4Expr);
            statsRow.Children.Add(statColumn4);
            // 53874, one below card 1's 53875.
            statsRow.Order = 53874;
            ComponentAttr statsRowRule = new ComponentAttr();
            EndSidesAttr statsRowEnd = new EndSidesAttr();
            // Left 10 and Bottom 10 on the end side; attributeItems, chartsRow and overviewList
            // set the same two sides to the same values.
            statsRowEnd.Left = 10d;
            statsRowEnd.Bottom = 10d;
            statsRowRule.EndField = statsRowEnd;
            ModeSetting statsRowMode = new ModeSetting();
            statsRowMode.ModeValue = 2;
            statsRowMode.Url = ResourceKeys.aqbk();
            statsRowRule.StateField = statsRowMode;
            // Under asow: group awee with aqbp mapped to aqbl. chartsRow builds the identical map,
            // and overviewList has the same pair plus aqbn under avvy.
            Dictionary<string, Dictionary<string, object>> statsRowScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> statsRowScriptItems = new Dictionary<string, object>();
            statsRowScriptItems.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            statsRowScripts.Add(ResourceKeys.awee(), statsRowScriptItems);
            statsRowRule.ScriptValues.Add(ResourceKeys.asow(), statsRowScripts);
            statsRow.Rule = statsRowRule;
            // Second section of mainColumn.
            mainColumn.Children.Add(statsRow);

            // The attribute panel is a header row with one title and a body holding
            // attributeItems, a HorizontalFlex of five item columns, each an icon above a text.
            VerticalFlex attributePanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex attributeHeader = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner attributeTitle = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // awef is the title text; aweg is the key its page CSS entry uses.
            attributeTitle.Text = ResourceKeys.awef();
            attributeTitle.Order = 53927;
            ComponentAttr attributeTitleRule = new ComponentAttr();
            AmountAttr attributeTitleAmount = new AmountAttr();
            attributeTitleAmount.Sequence = 3;
            attributeTitleRule.TextField = attributeTitleAmount;
            // The title carries a Rule and an ExpressionAttr, so it gets inline text settings and
            // a page CSS entry.
            attributeTitle.Rule = attributeTitleRule;
            ExpressionAttr attributeTitleExpr = new ExpressionAttr();
            attributeTitleExpr.Operator = ResourceKeys.amhy();
            attributeTitleExpr.Value = ResourceKeys.aweg();
            attributeTitle.Items.Add(attributeTitleExpr);
            attributeHeader.Children.Add(attributeTitle);
            // Panel, header and title are 53925, 53926 and 53927; the body is 53928 and
            // attributeItems is 53933.
            attributeHeader.Order = 53926;
            ExpressionAttr attributeHeaderExpr = new ExpressionAttr();
            attributeHeaderExpr.Operator = ResourceKeys.amhy();
            attributeHeaderExpr.Value = ResourceKeys.aweh();
            attributeHeader.Items.Add(attributeHeaderExpr);
            attributePanel.Children.Add(attributeHeader);

            VerticalFlex attributeBody = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex attributeItems = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;

            // Items run in pre-order, three per item: item n is 53934 + 3 × (n − 1), icon +1, text
            // +2. Item 5, for example, is 53946 with icon 53947 and text 53948.
            VerticalFlex attrItem1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            IconDesigner attrItem1Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            attrItem1Icon.IconName = ResourceKeys.aqyc();
            attrItem1Icon.IconText = ResourceKeys.awdi();
            attrItem1Icon.MyBackgroundColor = ResourceKeys.awdj();
            attrItem1Icon.Order = 53935;
            attrItem1Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr attrItem1IconExpr = new ExpressionAttr();
            attrItem1IconExpr.Operator = ResourceKeys.amhy();
            // awei is shared by all five item icons; awek by the five texts; awel by the five item
            // columns.
            attrItem1IconExpr.Value = ResourceKeys.awei();
            attrItem1Icon.Items.Add(attrItem1IconExpr);
            attrItem1.Children.Add(attrItem1Icon);
            TextDesigner attrItem1Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // awej, awem, awen and aweo, the texts of items 1 to 4, are reused as the texts of the
            // four overview items.
            attrItem1Text.Text = ResourceKeys.awej();
            attrItem1Text.Order = 53936;
            ExpressionAttr attrItem1TextExpr = new ExpressionAttr();
            attrItem1TextExpr.Operator = ResourceKeys.amhy();
            attrItem1TextExpr.Value = ResourceKeys.awek();
            attrItem1Text.Items.Add(attrItem1TextExpr);
            attrItem1.Children.Add(attrItem1Text);
            attrItem1.Order = 53934;
            ExpressionAttr attrItem1Expr = new ExpressionAttr();
            attrItem1Expr.Operator = ResourceKeys.amhy();
            attrItem1Expr.Value = ResourceKeys.awel();
            attrItem1.Items.Add(attrItem1Expr);
            attributeItems.Children.Add(attrItem1);

            // Item 2 differs from item 1 in its icon pair, text and Orders.
            VerticalFlex attrItem2 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            IconDesigner attrItem2Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            attrItem2Icon.IconName = ResourceKeys.aqyc();
            attrItem2Icon.IconText = ResourceKeys.awcb();
            attrItem2Icon.MyBackgroundColor = ResourceKeys.awcc();
            attrItem2Icon.Order = 53938;
            attrItem2Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr attrItem2IconExpr = new ExpressionAttr();
            attrItem2IconExpr.Operator = ResourceKeys.amhy();
            attrItem2IconExpr.Value = ResourceKeys.awei();
            attrItem2Icon.Items.Add(attrItem2IconExpr);
            attrItem2.Children.Add(attrItem2Icon);
            TextDesigner attrItem2Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            attrItem2Text.Text = ResourceKeys.awem();
            attrItem2Text.Order = 53939;
            ExpressionAttr attrItem2TextExpr = new ExpressionAttr();
            attrItem2TextExpr.Operator = ResourceKeys.amhy();
            attrItem2TextExpr.Value = ResourceKeys.awek();
            attrItem2Text.Items.Add(attrItem2TextExpr);
            attrItem2.Children.Add(attrItem2Text);
            attrItem2.Order = 53937;
            ExpressionAttr attrItem2Expr = new ExpressionAttr();
            attrItem2Expr.Operator = ResourceKeys.amhy();
            attrItem2Expr.Value = ResourceKeys.awel();
            attrItem2.Items.Add(attrItem2Expr);
            attributeItems.Children.Add(attrItem2);

            // Item 3 uses the action icon's pair.
            VerticalFlex attrItem3 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            IconDesigner attrItem3Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            attrItem3Icon.IconName = ResourceKeys.aqyc();
            attrItem3Icon.IconText = ResourceKeys.awcp();
            attrItem3Icon.MyBackgroundColor = ResourceKeys.awcq();
            attrItem3Icon.Order = 53941;
            attrItem3Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr attrItem3IconExpr = new ExpressionAttr();
            attrItem3IconExpr.Operator = ResourceKeys.amhy();
            attrItem3IconExpr.Value = ResourceKeys.awei();
            attrItem3Icon.Items.Add(attrItem3IconExpr);
            attrItem3.Children.Add(attrItem3Icon);
            TextDesigner attrItem3Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            attrItem3Text.Text = ResourceKeys.awen();
            attrItem3Text.Order = 53942;
            ExpressionAttr attrItem3TextExpr = new ExpressionAttr();
            attrItem3TextExpr.Operator = ResourceKeys.amhy();
            attrItem3TextExpr.Value = ResourceKeys.awek();
            attrItem3Text.Items.Add(attrItem3TextExpr);
            attrItem3.Children.Add(attrItem3Text);
            attrItem3.Order = 53940;
            ExpressionAttr attrItem3Expr = new ExpressionAttr();
            attrItem3Expr.Operator = ResourceKeys.amhy();
            attrItem3Expr.Value = ResourceKeys.awel();
            attrItem3.Items.Add(attrItem3Expr);
            attributeItems.Children.Add(attrItem3);

            // Item 4 uses the pair that also sits on stat card 4.
            VerticalFlex attrItem4 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            IconDesigner attrItem4Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            attrItem4Icon.IconName = ResourceKeys.aqyc();
            attrItem4Icon.IconText = ResourceKeys.aweb();
            attrItem4Icon.MyBackgroundColor = ResourceKeys.awec();
            attrItem4Icon.Order = 53944;
            attrItem4Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr attrItem4IconExpr = new ExpressionAttr();
            attrItem4IconExpr.Operator = ResourceKeys.amhy();
            attrItem4IconExpr.Value = ResourceKeys.awei();
            attrItem4Icon.Items.Add(attrItem4IconExpr);
            attrItem4.Children.Add(attrItem4Icon);
            TextDesigner attrItem4Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            attrItem4Text.Text = ResourceKeys.aweo();
            attrItem4Text.Order = 53945;
            ExpressionAttr attrItem4TextExpr = new ExpressionAttr();
            attrItem4TextExpr.Operator = ResourceKeys.amhy();
            attrItem4TextExpr.Value = ResourceKeys.awek();
            attrItem4Text.Items.Add(attrItem4TextExpr);
            attrItem4.Children.Add(attrItem4Text);
            attrItem4.Order = 53943;
            ExpressionAttr attrItem4Expr = new ExpressionAttr();
            attrItem4Expr.Operator = ResourceKeys.amhy();
            attrItem4Expr.Value = ResourceKeys.awel();
            attrItem4.Items.Add(attrItem4Expr);
            attributeItems.Children.Add(attrItem4);

            // Item 5's icon pair awep with aweq recurs on overview item 4; item 5's text awer has
            // no overview counterpart.
            VerticalFlex attrItem5 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            IconDesigner attrItem5Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            attrItem5Icon.IconName = ResourceKeys.aqyc();
            attrItem5Icon.IconText = ResourceKeys.awep();
            attrItem5Icon.MyBackgroundColor = ResourceKeys.aweq();
            attrItem5Icon.Order = 53947;
            attrItem5Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr attrItem5IconExpr = new ExpressionAttr();
            attrItem5IconExpr.Operator = ResourceKeys.amhy();
            attrItem5IconExpr.Value = ResourceKeys.awei();
            attrItem5Icon.Items.Add(attrItem5IconExpr);
            attrItem5.Children.Add(attrItem5Icon);
            TextDesigner attrItem5Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            attrItem5Text.Text = ResourceKeys.awer();
            attrItem5Text.Order = 53948;
            ExpressionAttr attrItem5TextExpr = new ExpressionAttr();
            attrItem5TextExpr.Operator = ResourceKeys.amhy();
            attrItem5TextExpr.Value = ResourceKeys.awek();
            attrItem5Text.Items.Add(attrItem5TextExpr);
            attrItem5.Children.Add(attrItem5Text);
            attrItem5.Order = 53946;
            // awes is the key of the second event process near the end, whose function is the
            // fixed awhs value, not generated code. Item 5 is the only attribute item with a
            // ScriptSource or a Rule.
            attrItem5.ScriptSource = ResourceKeys.awes();
            ComponentAttr attrItem5Rule = new ComponentAttr();
            AmountAttr attrItem5Amount = new AmountAttr();
            attrItem5Amount.Sequence = 3;
            attrItem5Rule.TextField = attrItem5Amount;
            ModeSetting attrItem5Mode = new ModeSetting();
            attrItem5Mode.ModeValue = 2;
            // Url aqbo, as on the other VerticalFlex nodes.
            attrItem5Mode.Url = ResourceKeys.aqbo();
            attrItem5Rule.StateField = attrItem5Mode;
            attrItem5.Rule = attrItem5Rule;
            ExpressionAttr attrItem5Expr = new ExpressionAttr();
            attrItem5Expr.Operator = ResourceKeys.amhy();
            attrItem5Expr.Value = ResourceKeys.awel();
            attrItem5.Items.Add(attrItem5Expr);
            attributeItems.Children.Add(attrItem5);
            // Set after all five items are added.
            attributeItems.Order = 53933;
            ComponentAttr attributeItemsRule = new ComponentAttr();
            EndSidesAttr attributeItemsEnd = new EndSidesAttr();
            attributeItemsEnd.Left = 10d;
            attributeItemsEnd.Bottom = 10d;
            attributeItemsRule.EndField = attributeItemsEnd;
            ModeSetting attributeItemsMode = new ModeSetting();
            attributeItemsMode.ModeValue = 2;
            attributeItemsMode.Url = ResourceKeys.aqbk();
            attributeItemsMode.Title = ResourceKeys.aqbq();
            attributeItemsMode.Tooltip = ResourceKeys.awdc();
            attributeItemsRule.StateField = attributeItemsMode;
            Dictionary<string, Dictionary<string, object>> attributeItemsScripts = new Dictionary<string, Dictionary<string, object>>();
            // asow is added with an empty map; the key is present with no groups. overviewList
            // does the same.
            attributeItemsRule.ScriptValues.Add(ResourceKeys.asow(), attributeItemsScripts);
            attributeItems.Rule = attributeItemsRule;
            // attributeBody holds only attributeItems.
            attributeBody.Children.Add(attributeItems);
            attributeBody.Order = 53928;
            ComponentAttr attributeBodyRule = new ComponentAttr();
            AmountAttr attributeBodyAmount = new AmountAttr();
            attributeBodyAmount.Sequence = 3;
            attributeBodyRule.TextField = attributeBodyAmount;
            ModeSetting attributeBodyMode = new ModeSetting();
            attributeBodyMode.ModeValue = 2;
            // The body uses Url aqbo, like other VerticalFlex nodes.
            attributeBodyMode.Url = ResourceKeys.aqbo();
            attributeBodyRule.StateField = attributeBodyMode;
            attributeBody.Rule = attributeBodyRule;
            ExpressionAttr attributeBodyExpr = new ExpressionAttr();
            attributeBodyExpr.Operator = ResourceKeys.amhy();
            attributeBodyExpr.Value = ResourceKeys.awet();
            attributeBody.Items.Add(attributeBodyExpr);
            attributePanel.Children.Add(attributeBody);
            // Set after header and body are in place.
            attributePanel.Order = 53925;
            ExpressionAttr attributePanelExpr = new ExpressionAttr();
            attributePanelExpr.Operator = ResourceKeys.amhy();
            attributePanelExpr.Value = ResourceKeys.aweu();
            attributePanel.Items.Add(attributePanelExpr);
            // Third section of mainColumn.
            mainColumn.Children.Add(attributePanel);

            // chartsRow holds three panels built the same way: a header row with a title, then a
            // body column with one widget. The three panels share their ExpressionAttr Values
            // (awfl panel, awew header, awev title, awfh body), so the three CSS entries built
            // from the table panel's keys style all three.
            HorizontalFlex chartsRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            VerticalFlex tablePanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex tableHeader = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner tableTitle = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // amch is the table panel's title text; the pie and radar titles use anaq and anar.
            tableTitle.Text = ResourceKeys.amch();
            tableTitle.Order = 53860;
            ComponentAttr tableTitleRule = new ComponentAttr();
            AmountAttr tableTitleAmount = new AmountAttr();
            tableTitleAmount.Sequence = 3;
            tableTitleRule.TextField = tableTitleAmount;
            tableTitle.Rule = tableTitleRule;
            ExpressionAttr tableTitleExpr = new ExpressionAttr();
            tableTitleExpr.Operator = ResourceKeys.amhy();
            tableTitleExpr.Value = ResourceKeys.awev();
            tableTitle.Items.Add(tableTitleExpr);
            tableHeader.Children.Add(tableTitle);
            // Table panel 53858, header 53859, title 53860. The table and its rows and cells use a
            // separate 556xx range.
            tableHeader.Order = 53859;
            ExpressionAttr tableHeaderExpr = new ExpressionAttr();
            tableHeaderExpr.Operator = ResourceKeys.amhy();
            tableHeaderExpr.Value = ResourceKeys.awew();
            tableHeader.Items.Add(tableHeaderExpr);
            tablePanel.Children.Add(tableHeader);

            VerticalFlex tableBody = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            // The table's header row is added first and its data row second.
            TableDesigner table = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tableDesigner) as TableDesigner;
            // The header row and the data row each hold four cells. A cell's CellType equals its
            // row's RowType: ajwr for the header row and ajxh for the data row. A cell's ColumnName
            // equals the Tooltip of the column at the same position in table.Columns: ajsv, awex,
            // awey, aihz.
            // Adding a column therefore takes a header cell, a data cell and a ControlAttributes
            // entry, all with matching keys.
            TableRowDesigner headerTableRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.trDesigner) as TableRowDesigner;
            // Header cells 1 to 3 are 55666 to 55668 and each has a TextField Sequence 3 rule.
            TableCellDesigner headerCell1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            headerCell1.CellType = ResourceKeys.ajwr();
            headerCell1.ColumnName = ResourceKeys.ajsv();
            headerCell1.Order = 55666;
            headerCell1.Kind = ResourceKeys.aqbx();
            ComponentAttr headerCell1Rule = new ComponentAttr();
            AmountAttr headerCell1Amount = new AmountAttr();
            headerCell1Amount.Sequence = 3;
            headerCell1Rule.TextField = headerCell1Amount;
            headerCell1.Rule = headerCell1Rule;
            headerTableRow.Children.Add(headerCell1);
            TableCellDesigner headerCell2 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            headerCell2.CellType = ResourceKeys.ajwr();
            headerCell2.ColumnName = ResourceKeys.awex();
            headerCell2.Order = 55667;
            headerCell2.Kind = ResourceKeys.aqbx();
            ComponentAttr headerCell2Rule = new ComponentAttr();
            AmountAttr headerCell2Amount = new AmountAttr();
            headerCell2Amount.Sequence = 3;
            headerCell2Rule.TextField = headerCell2Amount;
            headerCell2.Rule = headerCell2Rule;
            headerTableRow.Children.Add(headerCell2);
            TableCellDesigner headerCell3 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            headerCell3.CellType = ResourceKeys.ajwr();
            headerCell3.ColumnName = ResourceKeys.awey();
            headerCell3.Order = 55668;
            headerCell3.Kind = ResourceKeys.aqbx();
            ComponentAttr headerCell3Rule = new ComponentAttr();
            AmountAttr headerCell3Amount = new AmountAttr();
            headerCell3Amount.Sequence = 3;
            headerCell3Rule.TextField = headerCell3Amount;
            headerCell3.Rule = headerCell3Rule;
            headerTableRow.Children.Add(headerCell3);
            TableCellDesigner headerCell4 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            headerCell4.CellType = ResourceKeys.ajwr();
            headerCell4.ColumnName = ResourceKeys.aihz();
            // Cell 4 is numbered 55686, apart from cells 1 to 3, and gets no Rule.
            headerCell4.Order = 55686;
            headerCell4.Kind = ResourceKeys.aqbx();
            headerTableRow.Children.Add(headerCell4);
            // RowType is set after the cells are added; the existing rule is that each cell's
            // CellType equals this value.
            headerTableRow.RowType = ResourceKeys.ajwr();
            headerTableRow.Order = 55664;
            headerTableRow.Kind = ResourceKeys.aqbx();
            // Header row first.
            table.Children.Add(headerTableRow);

            TableRowDesigner dataTableRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.trDesigner) as TableRowDesigner;
            // Data cells 1 to 3 are 55669 to 55671; data cell 4 is 55687, one above header cell 4.
            TableCellDesigner dataCell1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            dataCell1.CellType = ResourceKeys.ajxh();
            dataCell1.ColumnName = ResourceKeys.ajsv();
            dataCell1.Order = 55669;
            dataCell1.Kind = ResourceKeys.aqbx();
            // Data cells 1, 2 and 4 have no Rule and no children.
            dataTableRow.Children.Add(dataCell1);
            TableCellDesigner dataCell2 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            dataCell2.CellType = ResourceKeys.ajxh();
            dataCell2.ColumnName = ResourceKeys.awex();
            dataCell2.Order = 55670;
            dataCell2.Kind = ResourceKeys.aqbx();
            dataTableRow.Children.Add(dataCell2);
            TableCellDesigner dataCell3 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            // The third data cell is the only cell with a child: a TextDesigner numbered 55776.
            TextDesigner dataCell3Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            dataCell3Text.Text = ResourceKeys.awez();
            dataCell3Text.Order = 55776;
            dataCell3Text.Kind = ResourceKeys.aqbx();
            ComponentAttr dataCell3TextRule = new ComponentAttr();
            AmountAttr dataCell3TextAmount = new AmountAttr();
            dataCell3TextAmount.Sequence = 3;
            dataCell3TextRule.TextField = dataCell3TextAmount;
            dataCell3Text.Rule = dataCell3TextRule;
            ExpressionAttr dataCell3TextExpr = new ExpressionAttr();
            // Operator alpa with a Condition is used only here, and this is the one ExpressionAttr
            // with no matching page CSS entry.
            dataCell3TextExpr.Operator = ResourceKeys.alpa();
            BoolBindingAttr dataCell3TextCondition = new BoolBindingAttr();
            // The condition is a BoolBindingAttr holding ScriptText awfa and DesignConfig awfb.
            dataCell3TextCondition.ScriptText = ResourceKeys.awfa();
            dataCell3TextCondition.DesignConfig = ResourceKeys.awfb();
            dataCell3TextExpr.Condition = dataCell3TextCondition;
            dataCell3TextExpr.Value = ResourceKeys.awcr();
            dataCell3Text.Items.Add(dataCell3TextExpr);
            dataCell3.Children.Add(dataCell3Text);
            // The cell's own settings are applied after its text child is added.
            dataCell3.CellType = ResourceKeys.ajxh();
            dataCell3.ColumnName = ResourceKeys.awey();
            dataCell3.Order = 55671;
            dataCell3.Kind = ResourceKeys.aqbx();
            ComponentAttr dataCell3Rule = new ComponentAttr();
            AmountAttr dataCell3Amount = new AmountAttr();
            dataCell3Amount.Sequence = 3;
            dataCell3Rule.TextField = dataCell3Amount;
            dataCell3.Rule = dataCell3Rule;
            // The third data cell has a TextField rule like the header cells; data cells 1, 2 and
            // 4 do not.
            dataTableRow.Children.Add(dataCell3);
            TableCellDesigner dataCell4 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tdDesigner) as TableCellDesigner;
            dataCell4.CellType = ResourceKeys.ajxh();
            dataCell4.ColumnName = ResourceKeys.aihz();
            dataCell4.Order = 55687;
            dataCell4.Kind = ResourceKeys.aqbx();
            dataTableRow.Children.Add(dataCell4);
            dataTableRow.RowType = ResourceKeys.ajxh();
            dataTableRow.Order = 55665;
            dataTableRow.Kind = ResourceKeys.aqbx();
            // Data row second.
            table.Children.Add(dataTableRow);
            table.ackt = ResourceKeys.ajxi();
            table.acku = ResourceKeys.awfc();
            // All four columns share Category avxz. Each Caption is its own key, and each Tooltip
            // equals the ColumnName used by the cells in the same position.
            ControlAttributes tableColumn1 = new ControlAttributes();
            tableColumn1.Category = ResourceKeys.avxz();
            tableColumn1.Caption = ResourceKeys.ajyh();
            tableColumn1.Tooltip = ResourceKeys.ajsv();
            // Only column 1 sets a Width.
            tableColumn1.Width = 235;
            table.Columns.Add(tableColumn1);
            ControlAttributes tableColumn2 = new ControlAttributes();
            tableColumn2.Category = ResourceKeys.avxz();
            tableColumn2.Caption = ResourceKeys.awfd();
            tableColumn2.Tooltip = ResourceKeys.awex();
            table.Columns.Add(tableColumn2);
            ControlAttributes tableColumn3 = new ControlAttributes();
            tableColumn3.Category = ResourceKeys.avxz();
            tableColumn3.Caption = ResourceKeys.awfe();
            tableColumn3.Tooltip = ResourceKeys.awey();
            // Column 3, whose data cell holds the conditional text, is the only read-only column.
            tableColumn3.IsReadOnly = true;
            table.Columns.Add(tableColumn3);
            ControlAttributes tableColumn4 = new ControlAttributes();
            tableColumn4.Category = ResourceKeys.avxz();
            tableColumn4.Caption = ResourceKeys.awff();
            tableColumn4.Tooltip = ResourceKeys.aihz();
            table.Columns.Add(tableColumn4);
            // The table's 55659 is below both its rows, 55664 and 55665.
            table.Order = 55659;
            table.Kind = ResourceKeys.aqbx();
            ComponentAttr tableRule = new ComponentAttr();
            AmountAttr tableAmount = new AmountAttr();
            tableAmount.Sequence = 3;
            tableRule.TextField = tableAmount;
            EndSidesAttr tableEnd = new EndSidesAttr();
            // Left 1 and Bottom 1 on the end side.
            tableEnd.Left = 1d;
            tableEnd.Bottom = 1d;
            tableRule.EndField = tableEnd;
            ContentAttr tableContent = new ContentAttr();
            tableContent.Subtitle = ResourceKeys.aqcb();
            tableRule.ContentField = tableContent;
            table.Rule = tableRule;
            // The table, pie chart and radar chart each carry a List binding named aqcl with the
            // same converter ajay, fallback apvw, item name aqcm, filter ajwg and format string
            // aqcn; only the path differs. awfg, the table's path, is also the Label of list
            // source 13.
            BindingEntry tableBinding = new BindingEntry();
            tableBinding.SetBindingName(ResourceKeys.aqcl());
            tableBinding.SetPath(ResourceKeys.awfg());
            tableBinding.SetConverterName(ResourceKeys.ajay());
            tableBinding.SetFallbackValue(ResourceKeys.apvw());
            tableBinding.SetItemName(ResourceKeys.aqcm());
            tableBinding.SetFilterValue(ResourceKeys.ajwg());
            tableBinding.SetFormatString(ResourceKeys.aqcn());
            // DatasBindingType.List; the two chart bindings use the same kind.
            tableBinding.Kind = DatasBindingType.List;
            table.bindings.Add(ResourceKeys.aqcl(), tableBinding);
            tableBody.Children.Add(table);
            // tableBody is 55759, above the table's own range, while pieBody and radarBody use
            // 53865 and 53869.
            tableBody.Order = 55759;
            // tableBody and mainColumn are the only nodes given Kind aqby; every other node with a
            // Kind gets aqbx.
            tableBody.Kind = ResourceKeys.aqby();
            ComponentAttr tableBodyRule = new ComponentAttr();
            AmountAttr tableBodyAmount = new AmountAttr();
            tableBodyAmount.Sequence = 3;
            tableBodyRule.TextField = tableBodyAmount;
            ModeSetting tableBodyMode = new ModeSetting();
            tableBodyMode.ModeValue = 2;
            tableBodyMode.Url = ResourceKeys.aqbo();
            tableBodyRule.StateField = tableBodyMode;
            tableBody.Rule = tableBodyRule;
            ExpressionAttr tableBodyExpr = new ExpressionAttr();
            tableBodyExpr.Operator = ResourceKeys.amhy();
            // awfh is shared by the three chart bodies and matched by chartBodyCss.
            tableBodyExpr.Value = ResourceKeys.awfh();
            tableBody.Items.Add(tableBodyExpr);
            tablePanel.Children.Add(tableBody);
            tablePanel.Order = 53858;
            ComponentAttr tablePanelRule = new ComponentAttr();
            AmountAttr tablePanelAmount = new AmountAttr();
            tablePanelAmount.Sequence = 3;
            tablePanelRule.TextField = tablePanelAmount;
            ContentAttr tablePanelContent = new ContentAttr();
            // awfi is the table panel's content title; the pie and radar panels both use awgc.
            tablePanelContent.Title = ResourceKeys.awfi();
            tablePanelRule.ContentField = tablePanelContent;
            ModeSetting tablePanelMode = new ModeSetting();
            tablePanelMode.ModeValue = 2;
            tablePanelMode.Url = ResourceKeys.aqbo();
            tablePanelRule.StateField = tablePanelMode;
            Dictionary<string, Dictionary<string, object>> tablePanelScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> tablePanelScriptItems = new Dictionary<string, object>();
            // Under asow, group awfk maps awcx to awfj; the pie and radar panels map it to awgd
            // instead.
            tablePanelScriptItems.Add(ResourceKeys.awcx(), ResourceKeys.awfj());
            tablePanelScripts.Add(ResourceKeys.awfk(), tablePanelScriptItems);
            tablePanelRule.ScriptValues.Add(ResourceKeys.asow(), tablePanelScripts);
            tablePanel.Rule = tablePanelRule;
            ExpressionAttr tablePanelExpr = new ExpressionAttr();
            tablePanelExpr.Operator = ResourceKeys.amhy();
            tablePanelExpr.Value = ResourceKeys.awfl();
            tablePanel.Items.Add(tablePanelExpr);
            // First panel in chartsRow.
            chartsRow.Children.Add(tablePanel);

            // Pie panel 53862, header 53863, title 53864, body 53865; the chart itself is 55491.
            VerticalFlex piePanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex pieHeader = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner pieTitle = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            pieTitle.Text = ResourceKeys.anaq();
            pieTitle.Order = 53864;
            ComponentAttr pieTitleRule = new ComponentAttr();
            AmountAttr pieTitleAmount = new AmountAttr();
            pieTitleAmount.Sequence = 3;
            pieTitleRule.TextField = pieTitleAmount;
            pieTitle.Rule = pieTitleRule;
            ExpressionAttr pieTitleExpr = new ExpressionAttr();
            pieTitleExpr.Operator = ResourceKeys.amhy();
            pieTitleExpr.Value = ResourceKeys.awev();
            pieTitle.Items.Add(pieTitleExpr);
            pieHeader.Children.Add(pieTitle);
            pieHeader.Order = 53863;
            ExpressionAttr pieHeaderExpr = new ExpressionAttr();
            pieHeaderExpr.Operator = ResourceKeys.amhy();
            pieHeaderExpr.Value = ResourceKeys.awew();
            pieHeader.Items.Add(pieHeaderExpr);
            piePanel.Children.Add(pieHeader);

            VerticalFlex pieBody = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            // The pie chart is configured with setter methods instead of properties; its tooltip
            // template, series and bindings are assembled before the chart's Order and Rule.
            PieChartModel pieChart = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.pieChart) as PieChartModel;
            SeriesTemplateAttr pieTemplate = new SeriesTemplateAttr();
            // Name, Description, Symbol and Smooth are method calls on the template; Smooth is set
            // to false.
            pieTemplate.Name(ResourceKeys.awfm());
            pieTemplate.Description(ResourceKeys.awfn());
            pieTemplate.Symbol(ResourceKeys.amhl());
            pieTemplate.Smooth(false);
            // The template is the chart's tooltip.
            pieChart.SetTooltip(pieTemplate);
            PieSeriesOptions pieSeries = new PieSeriesOptions();
            // The series gets two labels, awfo and awfp, in this order, and kind awfq.
            pieSeries.Labels().Add(ResourceKeys.awfo());
            pieSeries.Labels().Add(ResourceKeys.awfp());
            pieSeries.SetKind(ResourceKeys.awfq());
            SeriesStyleAttr pieSeriesStyle = new SeriesStyleAttr();
            // The style object is only switched on; no other style field is set.
            pieSeriesStyle.SetEnabled(true);
            pieSeries.SetStyle(pieSeriesStyle);
            SeriesLabelOptions pieSeriesLabel = new SeriesLabelOptions();
            // The label options are made visible and given a Tooltip awfr and a tip awfs through
            // two different setters.
            pieSeriesLabel.IsVisible(true);
            pieSeriesLabel.Tooltip(ResourceKeys.awfr());
            pieSeriesLabel.SetTip(ResourceKeys.awfs());
            pieSeries.SetComponent(pieSeriesLabel);
            ChartLegendAttr pieSeriesLegend = new ChartLegendAttr();
            // ShowLabel(true) here and ShowLabel(false) on the radar series. Pie labels are set visible
            // and radar labels hidden.
            pieSeriesLegend.ShowLabel(true);
            pieSeries.SetAxis(pieSeriesLegend);
            // The name binding (awft, path awfu, converter awfv, fallback awfw) is built again
            // with the same four values for the radar settings.
            BindingEntry pieSeriesNameBinding = new BindingEntry();
            pieSeriesNameBinding.SetBindingName(ResourceKeys.awft());
            pieSeriesNameBinding.SetPath(ResourceKeys.awfu());
            pieSeriesNameBinding.SetConverterName(ResourceKeys.awfv());
            pieSeriesNameBinding.SetFallbackValue(ResourceKeys.awfw());
            pieSeries.bindings.Add(ResourceKeys.awft(), pieSeriesNameBinding);
            // The value binding (awfx, path awfy, converter awfv, fallback awfz) is built again
            // with the same values for the radar series.
            BindingEntry pieSeriesValueBinding = new BindingEntry();
            pieSeriesValueBinding.SetBindingName(ResourceKeys.awfx());
            pieSeriesValueBinding.SetPath(ResourceKeys.awfy());
            pieSeriesValueBinding.SetConverterName(ResourceKeys.awfv());
            pieSeriesValueBinding.SetFallbackValue(ResourceKeys.awfz());
            pieSeries.bindings.Add(ResourceKeys.awfx(), pieSeriesValueBinding);
            // The pie chart has one series.
            pieChart.Series.Add(pieSeries);
            pieChart.Order = 55491;
            pieChart.Kind = ResourceKeys.aqbx();
            ComponentAttr pieChartRule = new ComponentAttr();
            AmountAttr pieChartAmount = new AmountAttr();
            pieChartAmount.Sequence = 3;
            pieChartRule.TextField = pieChartAmount;
            ContentAttr pieChartContent = new ContentAttr();
            // Title and Subtitle are both awga, as on the radar chart; awga is also a script value
            // in statColumnCss.
            pieChartContent.Title = ResourceKeys.awga();
            pieChartContent.Subtitle = ResourceKeys.awga();
            pieChartRule.ContentField = pieChartContent;
            pieChart.Rule = pieChartRule;
            BindingEntry pieChartBinding = new BindingEntry();
            pieChartBinding.SetBindingName(ResourceKeys.aqcl());
            // Path awgb is the Label of list source 15.
            pieChartBinding.SetPath(ResourceKeys.awgb());
            pieChartBinding.SetConverterName(ResourceKeys.ajay());
            pieChartBinding.SetFallbackValue(ResourceKeys.apvw());
            pieChartBinding.SetItemName(ResourceKeys.aqcm());
            pieChartBinding.SetFilterValue(ResourceKeys.ajwg());
            pieChartBinding.SetFormatString(ResourceKeys.aqcn());
            pieChartBinding.Kind = DatasBindingType.List;
            pieChart.bindings.Add(ResourceKeys.aqcl(), pieChartBinding);
            pieBody.Children.Add(pieChart);
            pieBody.Order = 53865;
            ComponentAttr pieBodyRule = new ComponentAttr();
            AmountAttr pieBodyAmount = new AmountAttr();
            pieBodyAmount.Sequence = 3;
            pieBodyRule.TextField = pieBodyAmount;
            ModeSetting pieBodyMode = new ModeSetting();
            pieBodyMode.ModeValue = 2;
            pieBodyMode.Url = ResourceKeys.aqbo();
            // Tooltip and Icon are both awce; radarBody uses the same pair.
            pieBodyMode.Tooltip = ResourceKeys.awce();
            pieBodyMode.Icon = ResourceKeys.awce();
            pieBodyRule.StateField = pieBodyMode;
            pieBody.Rule = pieBodyRule;
            ExpressionAttr pieBodyExpr = new ExpressionAttr();
            pieBodyExpr.Operator = ResourceKeys.amhy();
            pieBodyExpr.Value = ResourceKeys.awfh();
            pieBody.Items.Add(pieBodyExpr);
            piePanel.Children.Add(pieBody);
            // Set after header and body are added.
            piePanel.Order = 53862;
            ComponentAttr piePanelRule = new ComponentAttr();
            AmountAttr piePanelAmount = new AmountAttr();
            piePanelAmount.Sequence = 3;
            piePanelRule.TextField = piePanelAmount;
            ContentAttr piePanelContent = new ContentAttr();
            // awgc is shared with the radar panel's content title.
            piePanelContent.Title = ResourceKeys.awgc();
            piePanelRule.ContentField = piePanelContent;
            ModeSetting piePanelMode = new ModeSetting();
            piePanelMode.ModeValue = 2;
            piePanelMode.Url = ResourceKeys.aqbo();
            piePanelRule.StateField = piePanelMode;
            Dictionary<string, Dictionary<string, object>> piePanelScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> piePanelScriptItems = new Dictionary<string, object>();
            // awgd is the value the radar panel uses as well; the table panel uses awfj.
            piePanelScriptItems.Add(ResourceKeys.awcx(), ResourceKeys.awgd());
            piePanelScripts.Add(ResourceKeys.awfk(), piePanelScriptItems);
            piePanelRule.ScriptValues.Add(ResourceKeys.asow(), piePanelScripts);
            piePanel.Rule = piePanelRule;
            ExpressionAttr piePanelExpr = new ExpressionAttr();
            piePanelExpr.Operator = ResourceKeys.amhy();
            piePanelExpr.Value = ResourceKeys.awfl();
            piePanel.Items.Add(piePanelExpr);
            // Second panel in chartsRow.
            chartsRow.Children.Add(piePanel);

            // Radar panel 53866, header 53867, title 53868, body 53869; the chart is 55536.
            VerticalFlex radarPanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex radarHeader = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            TextDesigner radarTitle = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            radarTitle.Text = ResourceKeys.anar();
            radarTitle.Order = 53868;
            ComponentAttr radarTitleRule = new ComponentAttr();
            AmountAttr radarTitleAmount = new AmountAttr();
            radarTitleAmount.Sequence = 3;
            radarTitleRule.TextField = radarTitleAmount;
            radarTitle.Rule = radarTitleRule;
            ExpressionAttr radarTitleExpr = new ExpressionAttr();
            radarTitleExpr.Operator = ResourceKeys.amhy();
            radarTitleExpr.Value = ResourceKeys.awev();
            radarTitle.Items.Add(radarTitleExpr);
            radarHeader.Children.Add(radarTitle);
            radarHeader.Order = 53867;
            ExpressionAttr radarHeaderExpr = new ExpressionAttr();
            radarHeaderExpr.Operator = ResourceKeys.amhy();
            radarHeaderExpr.Value = ResourceKeys.awew();
            radarHeader.Items.Add(radarHeaderExpr);
            radarPanel.Children.Add(radarHeader);

            VerticalFlex radarBody = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            RadarChartModel radarChart = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.radarChart) as RadarChartModel;
            // The radar chart keeps caption, width 7, format, a title with subtitle awgg and two
            // bindings in a separate ChartAttr assigned to RadarSettings, while the pie chart has
            // no such settings object.
            Attributes.ChartAttr radarSettings = new Attributes.ChartAttr();
            radarSettings.SetCaption(ResourceKeys.awge());
            radarSettings.SetWidth(7);
            radarSettings.SetFormat(ResourceKeys.awgf());
            Attributes.TitleAttr radarSettingsTitle = new Attributes.TitleAttr();
            radarSettingsTitle.SetSubtitle(ResourceKeys.awgg());
            radarSettings.SetTitle(radarSettingsTitle);
            BindingEntry radarNameBinding = new BindingEntry();
            radarNameBinding.SetBindingName(ResourceKeys.awft());
            radarNameBinding.SetPath(ResourceKeys.awfu());
            radarNameBinding.SetConverterName(ResourceKeys.awfv());
            radarNameBinding.SetFallbackValue(ResourceKeys.awfw());
            radarSettings.bindings.Add(ResourceKeys.awft(), radarNameBinding);
            // The indicator binding (awgh, path awgi) uses the same converter awfv and fallback
            // awfz as the value binding.
            BindingEntry radarIndicatorBinding = new BindingEntry();
            radarIndicatorBinding.SetBindingName(ResourceKeys.awgh());
            radarIndicatorBinding.SetPath(ResourceKeys.awgi());
            radarIndicatorBinding.SetConverterName(ResourceKeys.awfv());
            radarIndicatorBinding.SetFallbackValue(ResourceKeys.awfz());
            radarSettings.bindings.Add(ResourceKeys.awgh(), radarIndicatorBinding);
            radarChart.RadarSettings = radarSettings;
            // A LegendAttr goes into the radar chart's Series where the pie chart adds a
            // PieSeriesOptions; both take bindings and SetComponent and SetAxis calls.
            LegendAttr radarSeries = new LegendAttr();
            radarSeries.SetText(ResourceKeys.awgj());
            // Offset 10 and kind awgk.
            radarSeries.SetOffset(10);
            radarSeries.SetKind(ResourceKeys.awgk());
            AxisLayoutAttr radarSeriesLayout = new AxisLayoutAttr();
            // The layout object sets only Unit awgl.
            radarSeriesLayout.Unit(ResourceKeys.awgl());
            radarSeries.SetItem(radarSeriesLayout);
            SeriesLabelOptions radarSeriesLabel = new SeriesLabelOptions();
            radarSeriesLabel.IsVisible(false);
            radarSeries.SetComponent(radarSeriesLabel);
            ChartLegendAttr radarSeriesLegend = new ChartLegendAttr();
            radarSeriesLegend.ShowLabel(false);
            radarSeries.SetAxis(radarSeriesLegend);
            // Same name, path, converter and fallback as the pie series value binding.
            BindingEntry radarSeriesBinding = new BindingEntry();
            radarSeriesBinding.SetBindingName(ResourceKeys.awfx());
            radarSeriesBinding.SetPath(ResourceKeys.awfy());
            radarSeriesBinding.SetConverterName(ResourceKeys.awfv());
            radarSeriesBinding.SetFallbackValue(ResourceKeys.awfz());
            radarSeries.bindings.Add(ResourceKeys.awfx(), radarSeriesBinding);
            // The radar chart has one series.
            radarChart.Series.Add(radarSeries);
            radarChart.Order = 55536;
            radarChart.Kind = ResourceKeys.aqbx();
            ComponentAttr radarChartRule = new ComponentAttr();
            AmountAttr radarChartAmount = new AmountAttr();
            radarChartAmount.Sequence = 3;
            radarChartRule.TextField = radarChartAmount;
            ContentAttr radarChartContent = new ContentAttr();
            radarChartContent.Title = ResourceKeys.awga();
            radarChartContent.Subtitle = ResourceKeys.awga();
            radarChartRule.ContentField = radarChartContent;
            radarChart.Rule = radarChartRule;
            BindingEntry radarChartBinding = new BindingEntry();
            radarChartBinding.SetBindingName(ResourceKeys.aqcl());
            // Path awgm is the Label of list source 14.
            radarChartBinding.SetPath(ResourceKeys.awgm());
            radarChartBinding.SetConverterName(ResourceKeys.ajay());
            radarChartBinding.SetFallbackValue(ResourceKeys.apvw());
            radarChartBinding.SetItemName(ResourceKeys.aqcm());
            radarChartBinding.SetFilterValue(ResourceKeys.ajwg());
            radarChartBinding.SetFormatString(ResourceKeys.aqcn());
            radarChartBinding.Kind = DatasBindingType.List;
            radarChart.bindings.Add(ResourceKeys.aqcl(), radarChartBinding);
            radarBody.Children.Add(radarChart);
            radarBody.Order = 53869;
            ComponentAttr radarBodyRule = new ComponentAttr();
            AmountAttr radarBodyAmount = new AmountAttr();
            radarBodyAmount.Sequence = 3;
            radarBodyRule.TextField = radarBodyAmount;
            ModeSetting radarBodyMode = new ModeSetting();
            radarBodyMode.ModeValue = 2;
            radarBodyMode.Url = ResourceKeys.aqbo();
            radarBodyMode.Tooltip = ResourceKeys.awce();
            radarBodyMode.Icon = ResourceKeys.awce();
            radarBodyRule.StateField = radarBodyMode;
            radarBody.Rule = radarBodyRule;
            ExpressionAttr radarBodyExpr = new ExpressionAttr();
            radarBodyExpr.Operator = ResourceKeys.amhy();
            radarBodyExpr.Value = ResourceKeys.awfh();
            radarBody.Items.Add(radarBodyExpr);
            radarPanel.Children.Add(radarBody);
            // The radar panel's rule has no TextField, unlike the table and pie panels, which both
            // set Sequence 3.
            radarPanel.Order = 53866;
            ComponentAttr radarPanelRule = new ComponentAttr();
            ContentAttr radarPanelContent = new ContentAttr();
            radarPanelContent.Title = ResourceKeys.awgc();
            radarPanelRule.ContentField = radarPanelContent;
            ModeSetting radarPanelMode = new ModeSetting();
            radarPanelMode.ModeValue = 2;
            radarPanelMode.Url = ResourceKeys.aqbo();
            radarPanelRule.StateField = radarPanelMode;
            Dictionary<string, Dictionary<string, object>> radarPanelScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> radarPanelScriptItems = new Dictionary<string, object>();
            radarPanelScriptItems.Add(ResourceKeys.awcx(), ResourceKeys.awgd());
            radarPanelScripts.Add(ResourceKeys.awfk(), radarPanelScriptItems);
            radarPanelRule.ScriptValues.Add(ResourceKeys.asow(), radarPanelScripts);
            radarPanel.Rule = radarPanelRule;
            ExpressionAttr radarPanelExpr = new ExpressionAttr();
            radarPanelExpr.Operator = ResourceKeys.amhy();
            radarPanelExpr.Value = ResourceKeys.awfl();
            radarPanel.Items.Add(radarPanelExpr);
            // Third panel in chartsRow.
            chartsRow.Children.Add(radarPanel);
            // 53835, below every panel inside it.
            chartsRow.Order = 53835;
            ComponentAttr chartsRowRule = new ComponentAttr();
            EndSidesAttr chartsRowEnd = new EndSidesAttr();
            chartsRowEnd.Left = 10d;
            chartsRowEnd.Bottom = 10d;
            chartsRowRule.EndField = chartsRowEnd;
            ModeSetting chartsRowMode = new ModeSetting();
            chartsRowMode.ModeValue = 2;
            // Url aqbk on this HorizontalFlex, like statsRow.
            chartsRowMode.Url = ResourceKeys.aqbk();
            chartsRowRule.StateField = chartsRowMode;
            Dictionary<string, Dictionary<string, object>> chartsRowScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> chartsRowScriptItems = new Dictionary<string, object>();
            chartsRowScriptItems.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            chartsRowScripts.Add(ResourceKeys.awee(), chartsRowScriptItems);
            chartsRowRule.ScriptValues.Add(ResourceKeys.asow(), chartsRowScripts);
            chartsRow.Rule = chartsRowRule;
            // Fourth section of mainColumn.
            mainColumn.Children.Add(chartsRow);

            // The overview panel has a header row (an inner row holding an icon and a title) and a
            // body whose overviewList holds four item rows, each an icon, a text and an arrow
            // icon.
            VerticalFlex overviewPanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex overviewHeader = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            HorizontalFlex overviewTitleRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner overviewIcon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewIcon.IconName = ResourceKeys.aqyc();
            overviewIcon.IconText = ResourceKeys.awdi();
            overviewIcon.MyBackgroundColor = ResourceKeys.awdj();
            // The header's icon is 53715 while the title is 53713 and the inner row 53714: the
            // icon is added to the row first but numbered after both.
            overviewIcon.Order = 53715;
            overviewIcon.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewIconExpr = new ExpressionAttr();
            overviewIconExpr.Operator = ResourceKeys.amhy();
            overviewIconExpr.Value = ResourceKeys.awgn();
            overviewIcon.Items.Add(overviewIconExpr);
            overviewTitleRow.Children.Add(overviewIcon);
            TextDesigner overviewTitle = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // awgo is the title text; awgp is the key its page CSS entry uses.
            overviewTitle.Text = ResourceKeys.awgo();
            overviewTitle.Order = 53713;
            ComponentAttr overviewTitleRule = new ComponentAttr();
            AmountAttr overviewTitleAmount = new AmountAttr();
            overviewTitleAmount.Sequence = 3;
            overviewTitleRule.TextField = overviewTitleAmount;
            overviewTitle.Rule = overviewTitleRule;
            ExpressionAttr overviewTitleExpr = new ExpressionAttr();
            overviewTitleExpr.Operator = ResourceKeys.amhy();
            overviewTitleExpr.Value = ResourceKeys.awgp();
            overviewTitle.Items.Add(overviewTitleExpr);
            overviewTitleRow.Children.Add(overviewTitle);
            overviewTitleRow.Order = 53714;
            ExpressionAttr overviewTitleRowExpr = new ExpressionAttr();
            overviewTitleRowExpr.Operator = ResourceKeys.amhy();
            overviewTitleRowExpr.Value = ResourceKeys.awgq();
            overviewTitleRow.Items.Add(overviewTitleRowExpr);
            overviewHeader.Children.Add(overviewTitleRow);
            // 53712, the lowest Order in the header.
            overviewHeader.Order = 53712;
            ComponentAttr overviewHeaderRule = new ComponentAttr();
            AmountAttr overviewHeaderAmount = new AmountAttr();
            overviewHeaderAmount.Sequence = 3;
            overviewHeaderRule.TextField = overviewHeaderAmount;
            ModeSetting overviewHeaderMode = new ModeSetting();
            overviewHeaderMode.ModeValue = 2;
            overviewHeaderMode.Url = ResourceKeys.aqbk();
            overviewHeaderRule.StateField = overviewHeaderMode;
            overviewHeader.Rule = overviewHeaderRule;
            ExpressionAttr overviewHeaderExpr = new ExpressionAttr();
            overviewHeaderExpr.Operator = ResourceKeys.amhy();
            overviewHeaderExpr.Value = ResourceKeys.awgr();
            overviewHeader.Items.Add(overviewHeaderExpr);
            overviewPanel.Children.Add(overviewHeader);

            // Items run in pre-order, four per item: item n is 53722 + 4 × (n − 1), icon +1, text
            // +2, arrow +3. Item 4, for example, is 53734 with arrow 53737.
            VerticalFlex overviewBody = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            HorizontalFlex overviewList = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;

            HorizontalFlex overviewItem1 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner overviewItem1Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem1Icon.IconName = ResourceKeys.aqyc();
            overviewItem1Icon.IconText = ResourceKeys.awdi();
            overviewItem1Icon.MyBackgroundColor = ResourceKeys.awdj();
            overviewItem1Icon.Order = 53723;
            // Caption awgs is the same on all four item icons.
            overviewItem1Icon.Caption = ResourceKeys.awgs();
            overviewItem1Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem1IconExpr = new ExpressionAttr();
            overviewItem1IconExpr.Operator = ResourceKeys.amhy();
            overviewItem1IconExpr.Value = ResourceKeys.awgt();
            overviewItem1Icon.Items.Add(overviewItem1IconExpr);
            overviewItem1.Children.Add(overviewItem1Icon);
            TextDesigner overviewItem1Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            // The text repeats attribute item 1's key awej.
            overviewItem1Text.Text = ResourceKeys.awej();
            overviewItem1Text.Order = 53724;
            ExpressionAttr overviewItem1TextExpr = new ExpressionAttr();
            overviewItem1TextExpr.Operator = ResourceKeys.amhy();
            overviewItem1TextExpr.Value = ResourceKeys.awgu();
            overviewItem1Text.Items.Add(overviewItem1TextExpr);
            overviewItem1.Children.Add(overviewItem1Text);
            IconDesigner overviewItem1Arrow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem1Arrow.IconName = ResourceKeys.aqyc();
            // Every arrow uses awgv with awgw; these keys appear on no other icon.
            overviewItem1Arrow.IconText = ResourceKeys.awgv();
            overviewItem1Arrow.MyBackgroundColor = ResourceKeys.awgw();
            overviewItem1Arrow.Order = 53725;
            overviewItem1Arrow.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem1ArrowExpr = new ExpressionAttr();
            overviewItem1ArrowExpr.Operator = ResourceKeys.amhy();
            overviewItem1ArrowExpr.Value = ResourceKeys.awgx();
            overviewItem1Arrow.Items.Add(overviewItem1ArrowExpr);
            overviewItem1.Children.Add(overviewItem1Arrow);
            overviewItem1.Order = 53722;
            ExpressionAttr overviewItem1Expr = new ExpressionAttr();
            overviewItem1Expr.Operator = ResourceKeys.amhy();
            overviewItem1Expr.Value = ResourceKeys.awgy();
            overviewItem1.Items.Add(overviewItem1Expr);
            overviewList.Children.Add(overviewItem1);

            // Item 2 reuses attribute item 2's text and icon pair.
            HorizontalFlex overviewItem2 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner overviewItem2Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem2Icon.IconName = ResourceKeys.aqyc();
            overviewItem2Icon.IconText = ResourceKeys.awcb();
            overviewItem2Icon.MyBackgroundColor = ResourceKeys.awcc();
            overviewItem2Icon.Order = 53727;
            overviewItem2Icon.Caption = ResourceKeys.awgs();
            overviewItem2Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem2IconExpr = new ExpressionAttr();
            overviewItem2IconExpr.Operator = ResourceKeys.amhy();
            overviewItem2IconExpr.Value = ResourceKeys.awgt();
            overviewItem2Icon.Items.Add(overviewItem2IconExpr);
            overviewItem2.Children.Add(overviewItem2Icon);
            TextDesigner overviewItem2Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            overviewItem2Text.Text = ResourceKeys.awem();
            overviewItem2Text.Order = 53728;
            ExpressionAttr overviewItem2TextExpr = new ExpressionAttr();
            overviewItem2TextExpr.Operator = ResourceKeys.amhy();
            overviewItem2TextExpr.Value = ResourceKeys.awgu();
            overviewItem2Text.Items.Add(overviewItem2TextExpr);
            overviewItem2.Children.Add(overviewItem2Text);
            IconDesigner overviewItem2Arrow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem2Arrow.IconName = ResourceKeys.aqyc();
            overviewItem2Arrow.IconText = ResourceKeys.awgv();
            overviewItem2Arrow.MyBackgroundColor = ResourceKeys.awgw();
            overviewItem2Arrow.Order = 53729;
            overviewItem2Arrow.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem2ArrowExpr = new ExpressionAttr();
            overviewItem2ArrowExpr.Operator = ResourceKeys.amhy();
            overviewItem2ArrowExpr.Value = ResourceKeys.awgx();
            overviewItem2Arrow.Items.Add(overviewItem2ArrowExpr);
            overviewItem2.Children.Add(overviewItem2Arrow);
            overviewItem2.Order = 53726;
            ExpressionAttr overviewItem2Expr = new ExpressionAttr();
            overviewItem2Expr.Operator = ResourceKeys.amhy();
            overviewItem2Expr.Value = ResourceKeys.awgy();
            overviewItem2.Items.Add(overviewItem2Expr);
            overviewList.Children.Add(overviewItem2);

            // Item 3 reuses attribute item 3's text and icon pair.
            HorizontalFlex overviewItem3 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner overviewItem3Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem3Icon.IconName = ResourceKeys.aqyc();
            overviewItem3Icon.IconText = ResourceKeys.awcp();
            overviewItem3Icon.MyBackgroundColor = ResourceKeys.awcq();
            overviewItem3Icon.Order = 53731;
            overviewItem3Icon.Caption = ResourceKeys.awgs();
            overviewItem3Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem3IconExpr = new ExpressionAttr();
            overviewItem3IconExpr.Operator = ResourceKeys.amhy();
            overviewItem3IconExpr.Value = ResourceKeys.awgt();
            overviewItem3Icon.Items.Add(overviewItem3IconExpr);
            overviewItem3.Children.Add(overviewItem3Icon);
            TextDesigner overviewItem3Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            overviewItem3Text.Text = ResourceKeys.awen();
            overviewItem3Text.Order = 53732;
            ExpressionAttr overviewItem3TextExpr = new ExpressionAttr();
            overviewItem3TextExpr.Operator = ResourceKeys.amhy();
            overviewItem3TextExpr.Value = ResourceKeys.awgu();
            overviewItem3Text.Items.Add(overviewItem3TextExpr);
            overviewItem3.Children.Add(overviewItem3Text);
            IconDesigner overviewItem3Arrow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem3Arrow.IconName = ResourceKeys.aqyc();
            overviewItem3Arrow.IconText = ResourceKeys.awgv();
            overviewItem3Arrow.MyBackgroundColor = ResourceKeys.awgw();
            overviewItem3Arrow.Order = 53733;
            overviewItem3Arrow.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem3ArrowExpr = new ExpressionAttr();
            overviewItem3ArrowExpr.Operator = ResourceKeys.amhy();
            overviewItem3ArrowExpr.Value = ResourceKeys.awgx();
            overviewItem3Arrow.Items.Add(overviewItem3ArrowExpr);
            overviewItem3.Children.Add(overviewItem3Arrow);
            overviewItem3.Order = 53730;
            ExpressionAttr overviewItem3Expr = new ExpressionAttr();
            overviewItem3Expr.Operator = ResourceKeys.amhy();
            overviewItem3Expr.Value = ResourceKeys.awgy();
            overviewItem3.Items.Add(overviewItem3Expr);
            overviewList.Children.Add(overviewItem3);

            // Item 4 takes attribute item 4's text aweo but attribute item 5's icon pair awep with
            // aweq.
            HorizontalFlex overviewItem4 = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            IconDesigner overviewItem4Icon = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem4Icon.IconName = ResourceKeys.aqyc();
            overviewItem4Icon.IconText = ResourceKeys.awep();
            overviewItem4Icon.MyBackgroundColor = ResourceKeys.aweq();
            overviewItem4Icon.Order = 53735;
            overviewItem4Icon.Caption = ResourceKeys.awgs();
            overviewItem4Icon.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem4IconExpr = new ExpressionAttr();
            overviewItem4IconExpr.Operator = ResourceKeys.amhy();
            overviewItem4IconExpr.Value = ResourceKeys.awgt();
            overviewItem4Icon.Items.Add(overviewItem4IconExpr);
            overviewItem4.Children.Add(overviewItem4Icon);
            TextDesigner overviewItem4Text = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            overviewItem4Text.Text = ResourceKeys.aweo();
            overviewItem4Text.Order = 53736;
            ExpressionAttr overviewItem4TextExpr = new ExpressionAttr();
            overviewItem4TextExpr.Operator = ResourceKeys.amhy();
            overviewItem4TextExpr.Value = ResourceKeys.awgu();
            overviewItem4Text.Items.Add(overviewItem4TextExpr);
            overviewItem4.Children.Add(overviewItem4Text);
            IconDesigner overviewItem4Arrow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.iconDesigner) as IconDesigner;
            overviewItem4Arrow.IconName = ResourceKeys.aqyc();
            overviewItem4Arrow.IconText = ResourceKeys.awgv();
            overviewItem4Arrow.MyBackgroundColor = ResourceKeys.awgw();
            overviewItem4Arrow.Order = 53737;
            overviewItem4Arrow.Kind = ResourceKeys.aqbx();
            ExpressionAttr overviewItem4ArrowExpr = new ExpressionAttr();
            overviewItem4ArrowExpr.Operator = ResourceKeys.amhy();
            overviewItem4ArrowExpr.Value = ResourceKeys.awgx();
            overviewItem4Arrow.Items.Add(overviewItem4ArrowExpr);
            overviewItem4.Children.Add(overviewItem4Arrow);
            overviewItem4.Order = 53734;
            ExpressionAttr overviewItem4Expr = new ExpressionAttr();
            overviewItem4Expr.Operator = ResourceKeys.amhy();
            overviewItem4Expr.Value = ResourceKeys.awgy();
            overviewItem4.Items.Add(overviewItem4Expr);
            overviewList.Children.Add(overviewItem4);
            // Set after the four items are added.
            overviewList.Order = 53721;
            ComponentAttr overviewListRule = new ComponentAttr();
            EndSidesAttr overviewListEnd = new EndSidesAttr();
            overviewListEnd.Left = 10d;
            overviewListEnd.Bottom = 10d;
            overviewListRule.EndField = overviewListEnd;
            ModeSetting overviewListMode = new ModeSetting();
            overviewListMode.ModeValue = 2;
            // Url aqbo on this HorizontalFlex, unlike statsRow and chartsRow, which use aqbk.
            overviewListMode.Url = ResourceKeys.aqbo();
            overviewListMode.Tooltip = ResourceKeys.awce();
            overviewListRule.StateField = overviewListMode;
            Dictionary<string, Dictionary<string, object>> overviewListHoverScripts = new Dictionary<string, Dictionary<string, object>>();
            // asow is present with an empty map.
            overviewListRule.ScriptValues.Add(ResourceKeys.asow(), overviewListHoverScripts);
            Dictionary<string, Dictionary<string, object>> overviewListScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> overviewListScriptItems = new Dictionary<string, object>();
            // Under avvy, group awee maps aqbn to aqbk and aqbp to aqbl; statsRow and chartsRow
            // hold only the aqbp pair, and under asow.
            overviewListScriptItems.Add(ResourceKeys.aqbn(), ResourceKeys.aqbk());
            overviewListScriptItems.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            overviewListScripts.Add(ResourceKeys.awee(), overviewListScriptItems);
            overviewListRule.ScriptValues.Add(ResourceKeys.avvy(), overviewListScripts);
            overviewList.Rule = overviewListRule;
            overviewBody.Children.Add(overviewList);
            // overviewBody is 53716, between the header's 53715 and the list's 53721.
            overviewBody.Order = 53716;
            ComponentAttr overviewBodyRule = new ComponentAttr();
            AmountAttr overviewBodyAmount = new AmountAttr();
            overviewBodyAmount.Sequence = 3;
            overviewBodyRule.TextField = overviewBodyAmount;
            ModeSetting overviewBodyMode = new ModeSetting();
            overviewBodyMode.ModeValue = 2;
            overviewBodyMode.Url = ResourceKeys.aqbo();
            overviewBodyRule.StateField = overviewBodyMode;
            overviewBody.Rule = overviewBodyRule;
            ExpressionAttr overviewBodyExpr = new ExpressionAttr();
            overviewBodyExpr.Operator = ResourceKeys.amhy();
            overviewBodyExpr.Value = ResourceKeys.awgz();
            overviewBody.Items.Add(overviewBodyExpr);
            overviewPanel.Children.Add(overviewBody);
            // 53657; only mainColumn and the root have lower Orders in the tree.
            overviewPanel.Order = 53657;
            ComponentAttr overviewPanelRule = new ComponentAttr();
            AmountAttr overviewPanelAmount = new AmountAttr();
            overviewPanelAmount.Sequence = 3;
            overviewPanelRule.TextField = overviewPanelAmount;
            ModeSetting overviewPanelMode = new ModeSetting();
            overviewPanelMode.ModeValue = 2;
            overviewPanelMode.Url = ResourceKeys.aqbo();
            overviewPanelRule.StateField = overviewPanelMode;
            overviewPanel.Rule = overviewPanelRule;
            ExpressionAttr overviewPanelExpr = new ExpressionAttr();
            overviewPanelExpr.Operator = ResourceKeys.amhy();
            overviewPanelExpr.Value = ResourceKeys.awha();
            overviewPanel.Items.Add(overviewPanelExpr);
            // Fifth and last section of mainColumn.
            mainColumn.Children.Add(overviewPanel);

            // mainColumn's Order, Kind and Rule are set only after all five sections are attached.
            mainColumn.Order = 53651;
            mainColumn.Kind = ResourceKeys.aqby();
            ComponentAttr mainColumnRule = new ComponentAttr();
            AmountAttr mainColumnAmount = new AmountAttr();
            // The only node rule that sets Index, Label and Sequence on one AmountAttr.
            mainColumnAmount.Index = 2;
            mainColumnAmount.Label = ResourceKeys.awhb();
            mainColumnAmount.Sequence = 3;
            mainColumnRule.TextField = mainColumnAmount;
            StartSidesAttr mainColumnStart = new StartSidesAttr();
            // The start side sets only Bottom, to 200.
            mainColumnStart.Bottom = 200d;
            mainColumnRule.StartField = mainColumnStart;
            ContentAttr mainColumnContent = new ContentAttr();
            mainColumnContent.Title = ResourceKeys.awhc();
            mainColumnRule.ContentField = mainColumnContent;
            ModeSetting mainColumnMode = new ModeSetting();
            mainColumnMode.ModeValue = 2;
            mainColumnMode.Url = ResourceKeys.aqbo();
            mainColumnRule.StateField = mainColumnMode;
            mainColumn.Rule = mainColumnRule;
            // mainColumn goes into root last, so the root, already on the model, receives the
            // fully built tree in one step.
            root.Children.Add(mainColumn);

            // BindingName ajay is also the Format of every list source and the converter of the
            // three List bindings.
            datalistAttr dataList = new datalistAttr();
            dataList.BindingName = ResourceKeys.ajay();
            // Sources 1 to 5 share Key aipx, Path ajua and Scope ahxe and differ only in Label
            // (awhd to awhh).
            ListSourceItem source1 = new ListSourceItem();
            source1.Key = ResourceKeys.aipx();
            source1.Label = ResourceKeys.awhd();
            source1.Format = ResourceKeys.ajay();
            source1.Path = ResourceKeys.ajua();
            source1.Scope = ResourceKeys.ahxe();
            dataList.Models.Add(source1);
            ListSourceItem source2 = new ListSourceItem();
            source2.Key = ResourceKeys.aipx();
            source2.Label = ResourceKeys.awhe();
            source2.Format = ResourceKeys.ajay();
            source2.Path = ResourceKeys.ajua();
            source2.Scope = ResourceKeys.ahxe();
            dataList.Models.Add(source2);
            ListSourceItem source3 = new ListSourceItem();
            source3.Key = ResourceKeys.aipx();
            source3.Label = ResourceKeys.awhf();
            source3.Format = ResourceKeys.ajay();
            source3.Path = ResourceKeys.ajua();
            source3.Scope = ResourceKeys.ahxe();
            dataList.Models.Add(source3);
            ListSourceItem source4 = new ListSourceItem();
            source4.Key = ResourceKeys.aipx();
            source4.Label = ResourceKeys.awhg();
            source4.Format = ResourceKeys.ajay();
            source4.Path = ResourceKeys.ajua();
            source4.Scope = ResourceKeys.ahxe();
            dataList.Models.Add(source4);
            ListSourceItem source5 = new ListSourceItem();
            source5.Key = ResourceKeys.aipx();
            source5.Label = ResourceKeys.awhh();
            source5.Format = ResourceKeys.ajay();
            source5.Path = ResourceKeys.ajua();
            source5.Scope = ResourceKeys.ahxe();
            dataList.Models.Add(source5);
            ListSourceItem source6 = new ListSourceItem();
            // Sources 6 to 15 share Path awhi and Scope akrd, which are PageOptions' Name and
            // OwnerId below; their Keys vary between ajbc, aipx and ajaw.
            source6.Key = ResourceKeys.ajbc();
            source6.Label = ResourceKeys.aqch();
            source6.Format = ResourceKeys.ajay();
            source6.Path = ResourceKeys.awhi();
            source6.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source6);
            ListSourceItem source7 = new ListSourceItem();
            source7.Key = ResourceKeys.aipx();
            source7.Label = ResourceKeys.akqt();
            source7.Format = ResourceKeys.ajay();
            source7.Path = ResourceKeys.awhi();
            source7.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source7);
            ListSourceItem source8 = new ListSourceItem();
            source8.Key = ResourceKeys.aipx();
            source8.Label = ResourceKeys.akqu();
            source8.Format = ResourceKeys.ajay();
            source8.Path = ResourceKeys.awhi();
            source8.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source8);
            ListSourceItem source9 = new ListSourceItem();
            source9.Key = ResourceKeys.aipx();
            source9.Label = ResourceKeys.awhj();
            source9.Format = ResourceKeys.ajay();
            source9.Path = ResourceKeys.awhi();
            source9.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source9);
            ListSourceItem source10 = new ListSourceItem();
            // Source 10 is the first with Key ajaw.
            source10.Key = ResourceKeys.ajaw();
            source10.Label = ResourceKeys.awhk();
            source10.Format = ResourceKeys.ajay();
            source10.Path = ResourceKeys.awhi();
            source10.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source10);
            ListSourceItem source11 = new ListSourceItem();
            source11.Key = ResourceKeys.ajbc();
            source11.Label = ResourceKeys.akjs();
            source11.Format = ResourceKeys.ajay();
            source11.Path = ResourceKeys.awhi();
            source11.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source11);
            ListSourceItem source12 = new ListSourceItem();
            source12.Key = ResourceKeys.ajbc();
            source12.Label = ResourceKeys.aijd();
            source12.Format = ResourceKeys.ajay();
            source12.Path = ResourceKeys.awhi();
            source12.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source12);
            ListSourceItem source13 = new ListSourceItem();
            // Sources 13, 14 and 15 have Labels awfg, awgm and awgb, the paths of the table, radar
            // and pie List bindings.
            source13.Key = ResourceKeys.ajaw();
            source13.Label = ResourceKeys.awfg();
            source13.Format = ResourceKeys.ajay();
            source13.Path = ResourceKeys.awhi();
            source13.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source13);
            ListSourceItem source14 = new ListSourceItem();
            source14.Key = ResourceKeys.ajaw();
            source14.Label = ResourceKeys.awgm();
            source14.Format = ResourceKeys.ajay();
            source14.Path = ResourceKeys.awhi();
            source14.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source14);
            ListSourceItem source15 = new ListSourceItem();
            source15.Key = ResourceKeys.ajaw();
            source15.Label = ResourceKeys.awgb();
            source15.Format = ResourceKeys.ajay();
            source15.Path = ResourceKeys.awhi();
            source15.Scope = ResourceKeys.akrd();
            dataList.Models.Add(source15);
            // One PageOptions entry. Its Name awhi and OwnerId akrd equal the Path and Scope of
            // sources 6 to 15.
            PageOptions pageOptions = new PageOptions();
            pageOptions.OwnerId = ResourceKeys.akrd();
            pageOptions.Title = ResourceKeys.awhl();
            pageOptions.Name = ResourceKeys.awhi();
            pageOptions.Caption = ResourceKeys.awhm();
            pageOptions.Description = ResourceKeys.awhn();
            pageOptions.Heading = ResourceKeys.awho();
            // Format aqbw appears only here.
            pageOptions.Format = ResourceKeys.aqbw();
            pageOptions.Prefix = ResourceKeys.awhp();
            pageOptions.Suffix = ResourceKeys.awhq();
            pageOptions.Subtitle = ResourceKeys.awhr();
            dataList.DataItems.Add(pageOptions);
            // GenerateScript runs now, while the layout is built. C# evaluates its arguments left
            // to right, so CreateXaml runs before GetSysGlobal reads the current global. An
            // exception from either call leaves model.DataList unassigned while model.centerPart
            // already holds the finished tree.
            eventProcessAttr clickProcess = new eventProcessAttr();
            // Key awcs is the action icon's ScriptSource.
            clickProcess.SetFunction(ResourceKeys.awcs(), ColumnFlowFactory.GenerateScript(CreateXaml(), GetSysGlobal()));
            dataList.EventProcesses.Add(clickProcess);
            eventProcessAttr scriptProcess = new eventProcessAttr();
            // Key awes is attribute item 5's ScriptSource; its function is the fixed value awhs.
            scriptProcess.SetFunction(ResourceKeys.awes(), ResourceKeys.awhs());
            dataList.EventProcesses.Add(scriptProcess);

            // Each page CSS entry is a ComponentAttr passed to Initialize with the ExpressionAttr
            // value it styles, a second key and an Order. Where several nodes share that value,
            // the Order passed is the first such node's, and it is read at the call, so the node's
            // Order must already be set.
            pageCssAttr overviewPanelCss = new pageCssAttr();
            ComponentAttr overviewPanelCssRule = new ComponentAttr();
            AmountAttr overviewPanelCssAmount = new AmountAttr();
            // Index 2 with Label aktt and Sequence 3; attributePanelCss builds the same rule with
            // Label augd and no Sequence.
            overviewPanelCssAmount.Index = 2;
            overviewPanelCssAmount.Label = ResourceKeys.aktt();
            overviewPanelCssAmount.Sequence = 3;
            overviewPanelCssRule.TextField = overviewPanelCssAmount;
            RatioAttr overviewPanelCssBorder = new RatioAttr();
            // Kind 2, Text awcw and Size 1 with all four flags set is the RatioAttr used by every
            // panel entry here (overview, table, stat card, attribute); header and overview item
            // entries set only IsRequired.
            overviewPanelCssBorder.Kind = 2;
            overviewPanelCssBorder.Text = ResourceKeys.awcw();
            overviewPanelCssBorder.Size = 1;
            overviewPanelCssBorder.IsVisible = true;
            overviewPanelCssBorder.IsEditable = true;
            overviewPanelCssBorder.IsRequired = true;
            overviewPanelCssBorder.IsLocked = true;
            overviewPanelCssRule.FlagField = overviewPanelCssBorder;
            EndSidesAttr overviewPanelCssEnd = new EndSidesAttr();
            // All four end sides 10, as on the other panel entries.
            overviewPanelCssEnd.Left = 10d;
            overviewPanelCssEnd.Top = 10d;
            overviewPanelCssEnd.Bottom = 10d;
            overviewPanelCssEnd.Right = 10d;
            overviewPanelCssRule.EndField = overviewPanelCssEnd;
            ContentAttr overviewPanelCssContent = new ContentAttr();
            overviewPanelCssContent.Title = ResourceKeys.awht();
            overviewPanelCssRule.ContentField = overviewPanelCssContent;
            Dictionary<string, Dictionary<string, object>> overviewPanelCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> overviewPanelCssScriptItems = new Dictionary<string, object>();
            // Under asow, group awfk maps awcx to awhu; attributePanelCss has the same map.
            overviewPanelCssScriptItems.Add(ResourceKeys.awcx(), ResourceKeys.awhu());
            overviewPanelCssScripts.Add(ResourceKeys.awfk(), overviewPanelCssScriptItems);
            overviewPanelCssRule.ScriptValues.Add(ResourceKeys.asow(), overviewPanelCssScripts);
            // awha is overviewPanel's ExpressionAttr value; Order 53657.
            overviewPanelCss.Initialize(overviewPanelCssRule, ResourceKeys.awha(), ResourceKeys.awhv(), overviewPanel.Order);
            dataList.PageCss.Add(overviewPanelCss);

            // The overview, table and attribute header entries build identical rules and share
            // awhz as their second key, so they differ only in the value and Order passed.
            pageCssAttr overviewHeaderCss = new pageCssAttr();
            ComponentAttr overviewHeaderCssRule = new ComponentAttr();
            RatioAttr overviewHeaderCssBorder = new RatioAttr();
            overviewHeaderCssBorder.Kind = 2;
            overviewHeaderCssBorder.Text = ResourceKeys.awcw();
            overviewHeaderCssBorder.Size = 1;
            overviewHeaderCssBorder.IsRequired = true;
            overviewHeaderCssRule.FlagField = overviewHeaderCssBorder;
            ContentAttr overviewHeaderCssContent = new ContentAttr();
            overviewHeaderCssContent.Subtitle = ResourceKeys.awhw();
            overviewHeaderCssRule.ContentField = overviewHeaderCssContent;
            ModeSetting overviewHeaderCssMode = new ModeSetting();
            overviewHeaderCssMode.ModeValue = 2;
            overviewHeaderCssMode.Tooltip = ResourceKeys.awdc();
            overviewHeaderCssMode.Icon = ResourceKeys.awce();
            overviewHeaderCssRule.StateField = overviewHeaderCssMode;
            Dictionary<string, Dictionary<string, object>> overviewHeaderCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> overviewHeaderCssScriptItems = new Dictionary<string, object>();
            // Header entries map awhx to awhy; statColumnCss maps the same key to awga.
            overviewHeaderCssScriptItems.Add(ResourceKeys.awhx(), ResourceKeys.awhy());
            overviewHeaderCssScripts.Add(ResourceKeys.awfk(), overviewHeaderCssScriptItems);
            overviewHeaderCssRule.ScriptValues.Add(ResourceKeys.asow(), overviewHeaderCssScripts);
            // Order 53712 from overviewHeader.
            overviewHeaderCss.Initialize(overviewHeaderCssRule, ResourceKeys.awgr(), ResourceKeys.awhz(), overviewHeader.Order);
            dataList.PageCss.Add(overviewHeaderCss);

            // The overview title entry has only a style; the table and attribute title entries add
            // end sides Top and Right 20, which the overview puts on its title row entry instead.
            pageCssAttr overviewTitleCss = new pageCssAttr();
            ComponentAttr overviewTitleCssRule = new ComponentAttr();
            StyleAttr overviewTitleCssStyle = new StyleAttr();
            overviewTitleCssStyle.Index = 2;
            overviewTitleCssStyle.CssClass = ResourceKeys.auga();
            overviewTitleCssStyle.Alignment = ResourceKeys.awce();
            overviewTitleCssRule.FlowField = overviewTitleCssStyle;
            // awia is the second key of all three title entries.
            overviewTitleCss.Initialize(overviewTitleCssRule, ResourceKeys.awgp(), ResourceKeys.awia(), overviewTitle.Order);
            dataList.PageCss.Add(overviewTitleCss);

            pageCssAttr overviewTitleRowCss = new pageCssAttr();
            ComponentAttr overviewTitleRowCssRule = new ComponentAttr();
            EndSidesAttr overviewTitleRowCssEnd = new EndSidesAttr();
            overviewTitleRowCssEnd.Top = 20d;
            overviewTitleRowCssEnd.Right = 20d;
            overviewTitleRowCssRule.EndField = overviewTitleRowCssEnd;
            ModeSetting overviewTitleRowCssMode = new ModeSetting();
            overviewTitleRowCssMode.ModeValue = 2;
            overviewTitleRowCssMode.Icon = ResourceKeys.awce();
            overviewTitleRowCssRule.StateField = overviewTitleRowCssMode;
            // overviewTitleRow's Order 53714.
            overviewTitleRowCss.Initialize(overviewTitleRowCssRule, ResourceKeys.awgq(), ResourceKeys.awib(), overviewTitleRow.Order);
            dataList.PageCss.Add(overviewTitleRowCss);

            pageCssAttr overviewIconCss = new pageCssAttr();
            ComponentAttr overviewIconCssRule = new ComponentAttr();
            EndSidesAttr overviewIconCssEnd = new EndSidesAttr();
            overviewIconCssEnd.Top = 3d;
            overviewIconCssRule.EndField = overviewIconCssEnd;
            StyleAttr overviewIconCssStyle = new StyleAttr();
            overviewIconCssStyle.Index = 2;
            overviewIconCssStyle.CssClass = ResourceKeys.auga();
            overviewIconCssRule.FlowField = overviewIconCssStyle;
            // awic mapped to awce also appears on statIconCss and attrItemIconCss.
            overviewIconCssRule.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
            // overviewIcon's Order 53715.
            overviewIconCss.Initialize(overviewIconCssRule, ResourceKeys.awgn(), ResourceKeys.awid(), overviewIcon.Order);
            dataList.PageCss.Add(overviewIconCss);

            pageCssAttr overviewBodyCss = new pageCssAttr();
            ComponentAttr overviewBodyCssRule = new ComponentAttr();
            EndSidesAttr overviewBodyCssEnd = new EndSidesAttr();
            overviewBodyCssEnd.Left = 20d;
            overviewBodyCssEnd.Top = 10d;
            overviewBodyCssEnd.Bottom = 20d;
            overviewBodyCssEnd.Right = 10d;
            // Sides 20, 10, 20, 10 for left, top, bottom and right; attributeBodyCss uses the same
            // four values.
            overviewBodyCssRule.EndField = overviewBodyCssEnd;
            // awie is the second key shared by this entry, the table panel, attribute panel and
            // attribute body entries.
            overviewBodyCss.Initialize(overviewBodyCssRule, ResourceKeys.awgz(), ResourceKeys.awie(), overviewBody.Order);
            dataList.PageCss.Add(overviewBodyCss);

            pageCssAttr overviewItemCss = new pageCssAttr();
            ComponentAttr overviewItemCssRule = new ComponentAttr();
            RatioAttr overviewItemCssBorder = new RatioAttr();
            overviewItemCssBorder.Kind = 2;
            // The RatioAttr Text here is awif, the only RatioAttr not using awcw.
            overviewItemCssBorder.Text = ResourceKeys.awif();
            overviewItemCssBorder.Size = 1;
            overviewItemCssBorder.IsRequired = true;
            overviewItemCssRule.FlagField = overviewItemCssBorder;
            StartSidesAttr overviewItemCssStart = new StartSidesAttr();
            overviewItemCssStart.Bottom = 10d;
            overviewItemCssRule.StartField = overviewItemCssStart;
            EndSidesAttr overviewItemCssEnd = new EndSidesAttr();
            overviewItemCssEnd.Left = 20d;
            overviewItemCssEnd.Top = 20d;
            overviewItemCssEnd.Bottom = 20d;
            overviewItemCssEnd.Right = 20d;
            overviewItemCssRule.EndField = overviewItemCssEnd;
            ContentAttr overviewItemCssContent = new ContentAttr();
            overviewItemCssContent.Title = ResourceKeys.awig();
            overviewItemCssRule.ContentField = overviewItemCssContent;
            ModeSetting overviewItemCssMode = new ModeSetting();
            overviewItemCssMode.ModeValue = 2;
            overviewItemCssMode.Url = ResourceKeys.aqbk();
            overviewItemCssMode.Tooltip = ResourceKeys.awdc();
            overviewItemCssMode.Icon = ResourceKeys.awce();
            overviewItemCssRule.StateField = overviewItemCssMode;
            // awgy covers all four overview items; only item 1's Order 53722 is passed.
            overviewItemCss.Initialize(overviewItemCssRule, ResourceKeys.awgy(), ResourceKeys.awih(), overviewItem1.Order);
            dataList.PageCss.Add(overviewItemCss);

            pageCssAttr overviewItemIconCss = new pageCssAttr();
            ComponentAttr overviewItemIconCssRule = new ComponentAttr();
            // The single StringValues entry maps awii to awhw. The awii key recurs on the arrow,
            // stat icon, attribute icon and attribute text entries with a different value each.
            overviewItemIconCssRule.StringValues.Add(ResourceKeys.awii(), ResourceKeys.awhw());
            // Covers the four item icons via awgt, with item 1's icon Order.
            overviewItemIconCss.Initialize(overviewItemIconCssRule, ResourceKeys.awgt(), ResourceKeys.awij(), overviewItem1Icon.Order);
            dataList.PageCss.Add(overviewItemIconCss);

            pageCssAttr overviewItemTextCss = new pageCssAttr();
            ComponentAttr overviewItemTextCssRule = new ComponentAttr();
            ContentAttr overviewItemTextCssContent = new ContentAttr();
            overviewItemTextCssContent.Title = ResourceKeys.awik();
            overviewItemTextCssRule.ContentField = overviewItemTextCssContent;
            StyleAttr overviewItemTextCssStyle = new StyleAttr();
            overviewItemTextCssStyle.Index = 2;
            overviewItemTextCssStyle.CssClass = ResourceKeys.auga();
            overviewItemTextCssRule.FlowField = overviewItemTextCssStyle;
            // Covers the four item texts via awgu, with item 1's text Order.
            overviewItemTextCss.Initialize(overviewItemTextCssRule, ResourceKeys.awgu(), ResourceKeys.awil(), overviewItem1Text.Order);
            dataList.PageCss.Add(overviewItemTextCss);

            pageCssAttr overviewItemArrowCss = new pageCssAttr();
            ComponentAttr overviewItemArrowCssRule = new ComponentAttr();
            StyleAttr overviewItemArrowCssStyle = new StyleAttr();
            overviewItemArrowCssStyle.Index = 2;
            // CssClass awim is used only on the arrow entry.
            overviewItemArrowCssStyle.CssClass = ResourceKeys.awim();
            overviewItemArrowCssRule.FlowField = overviewItemArrowCssStyle;
            overviewItemArrowCssRule.StringValues.Add(ResourceKeys.awii(), ResourceKeys.awin());
            // Covers the four arrows via awgx, with item 1's arrow Order.
            overviewItemArrowCss.Initialize(overviewItemArrowCssRule, ResourceKeys.awgx(), ResourceKeys.awio(), overviewItem1Arrow.Order);
            dataList.PageCss.Add(overviewItemArrowCss);

            // Because the three chart panels share awfl, this entry, built with the table panel's
            // Order, styles the pie and radar panels too. Unlike the overview and attribute panel
            // entries it has no ContentAttr and no script map.
            pageCssAttr tablePanelCss = new pageCssAttr();
            ComponentAttr tablePanelCssRule = new ComponentAttr();
            AmountAttr tablePanelCssAmount = new AmountAttr();
            tablePanelCssAmount.Index = 2;
            tablePanelCssAmount.Label = ResourceKeys.augd();
            tablePanelCssRule.TextField = tablePanelCssAmount;
            RatioAttr tablePanelCssBorder = new RatioAttr();
            tablePanelCssBorder.Kind = 2;
            tablePanelCssBorder.Text = ResourceKeys.awcw();
            tablePanelCssBorder.Size = 1;
            tablePanelCssBorder.IsVisible = true;
            tablePanelCssBorder.IsEditable = true;
            tablePanelCssBorder.IsRequired = true;
            tablePanelCssBorder.IsLocked = true;
            tablePanelCssRule.FlagField = tablePanelCssBorder;
            EndSidesAttr tablePanelCssEnd = new EndSidesAttr();
            tablePanelCssEnd.Left = 10d;
            tablePanelCssEnd.Top = 10d;
            tablePanelCssEnd.Bottom = 10d;
            tablePanelCssEnd.Right = 10d;
            tablePanelCssRule.EndField = tablePanelCssEnd;
            // Order 53858 from tablePanel.
            tablePanelCss.Initialize(tablePanelCssRule, ResourceKeys.awfl(), ResourceKeys.awie(), tablePanel.Order);
            dataList.PageCss.Add(tablePanelCss);

            pageCssAttr tableHeaderCss = new pageCssAttr();
            ComponentAttr tableHeaderCssRule = new ComponentAttr();
            RatioAttr tableHeaderCssBorder = new RatioAttr();
            tableHeaderCssBorder.Kind = 2;
            tableHeaderCssBorder.Text = ResourceKeys.awcw();
            tableHeaderCssBorder.Size = 1;
            tableHeaderCssBorder.IsRequired = true;
            tableHeaderCssRule.FlagField = tableHeaderCssBorder;
            ContentAttr tableHeaderCssContent = new ContentAttr();
            tableHeaderCssContent.Subtitle = ResourceKeys.awhw();
            tableHeaderCssRule.ContentField = tableHeaderCssContent;
            ModeSetting tableHeaderCssMode = new ModeSetting();
            tableHeaderCssMode.ModeValue = 2;
            tableHeaderCssMode.Tooltip = ResourceKeys.awdc();
            tableHeaderCssMode.Icon = ResourceKeys.awce();
            tableHeaderCssRule.StateField = tableHeaderCssMode;
            Dictionary<string, Dictionary<string, object>> tableHeaderCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> tableHeaderCssScriptItems = new Dictionary<string, object>();
            tableHeaderCssScriptItems.Add(ResourceKeys.awhx(), ResourceKeys.awhy());
            tableHeaderCssScripts.Add(ResourceKeys.awfk(), tableHeaderCssScriptItems);
            tableHeaderCssRule.ScriptValues.Add(ResourceKeys.asow(), tableHeaderCssScripts);
            // awew covers the table, pie and radar headers.
            tableHeaderCss.Initialize(tableHeaderCssRule, ResourceKeys.awew(), ResourceKeys.awhz(), tableHeader.Order);
            dataList.PageCss.Add(tableHeaderCss);

            pageCssAttr tableTitleCss = new pageCssAttr();
            ComponentAttr tableTitleCssRule = new ComponentAttr();
            EndSidesAttr tableTitleCssEnd = new EndSidesAttr();
            tableTitleCssEnd.Top = 20d;
            tableTitleCssEnd.Right = 20d;
            tableTitleCssRule.EndField = tableTitleCssEnd;
            StyleAttr tableTitleCssStyle = new StyleAttr();
            tableTitleCssStyle.Index = 2;
            tableTitleCssStyle.CssClass = ResourceKeys.auga();
            tableTitleCssStyle.Alignment = ResourceKeys.awce();
            tableTitleCssRule.FlowField = tableTitleCssStyle;
            // awev covers the three chart titles.
            tableTitleCss.Initialize(tableTitleCssRule, ResourceKeys.awev(), ResourceKeys.awia(), tableTitle.Order);
            dataList.PageCss.Add(tableTitleCss);

            // One entry for the four stat cards, via awds.
            pageCssAttr statColumnCss = new pageCssAttr();
            ComponentAttr statColumnCssRule = new ComponentAttr();
            AmountAttr statColumnCssAmount = new AmountAttr();
            statColumnCssAmount.Index = 2;
            statColumnCssAmount.Label = ResourceKeys.augd();
            statColumnCssRule.TextField = statColumnCssAmount;
            RatioAttr statColumnCssBorder = new RatioAttr();
            statColumnCssBorder.Kind = 2;
            statColumnCssBorder.Text = ResourceKeys.awcw();
            statColumnCssBorder.Size = 1;
            statColumnCssBorder.IsVisible = true;
            statColumnCssBorder.IsEditable = true;
            statColumnCssBorder.IsRequired = true;
            statColumnCssBorder.IsLocked = true;
            statColumnCssRule.FlagField = statColumnCssBorder;
            EndSidesAttr statColumnCssEnd = new EndSidesAttr();
            statColumnCssEnd.Left = 10d;
            statColumnCssEnd.Top = 10d;
            statColumnCssEnd.Bottom = 10d;
            statColumnCssEnd.Right = 10d;
            statColumnCssRule.EndField = statColumnCssEnd;
            ContentAttr statColumnCssContent = new ContentAttr();
            statColumnCssContent.Title = ResourceKeys.awip();
            statColumnCssContent.Subtitle = ResourceKeys.awiq();
            statColumnCssRule.ContentField = statColumnCssContent;
            // awir mapped to awis; statIconCss maps the same key to awiz.
            statColumnCssRule.StringValues.Add(ResourceKeys.awir(), ResourceKeys.awis());
            Dictionary<string, Dictionary<string, object>> statColumnCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> statColumnCssScriptItems = new Dictionary<string, object>();
            statColumnCssScriptItems.Add(ResourceKeys.awhx(), ResourceKeys.awga());
            statColumnCssScripts.Add(ResourceKeys.awfk(), statColumnCssScriptItems);
            statColumnCssRule.ScriptValues.Add(ResourceKeys.asow(), statColumnCssScripts);
            // statColumn1's Order 53875 is passed for all four cards.
            statColumnCss.Initialize(statColumnCssRule, ResourceKeys.awds(), ResourceKeys.awit(), statColumn1.Order);
            dataList.PageCss.Add(statColumnCss);

            pageCssAttr statTitleCss = new pageCssAttr();
            ComponentAttr statTitleCssRule = new ComponentAttr();
            EndSidesAttr statTitleCssEnd = new EndSidesAttr();
            statTitleCssEnd.Left = 20d;
            statTitleCssEnd.Right = 20d;
            statTitleCssRule.EndField = statTitleCssEnd;
            StyleAttr statTitleCssStyle = new StyleAttr();
            statTitleCssStyle.Index = 2;
            statTitleCssStyle.CssClass = ResourceKeys.aufz();
            statTitleCssRule.FlowField = statTitleCssStyle;
            // Covers the four stat titles, passing stat1Title's 53876.
            statTitleCss.Initialize(statTitleCssRule, ResourceKeys.awdf(), ResourceKeys.awiu(), stat1Title.Order);
            dataList.PageCss.Add(statTitleCss);

            pageCssAttr statValueRowCss = new pageCssAttr();
            ComponentAttr statValueRowCssRule = new ComponentAttr();
            EndSidesAttr statValueRowCssEnd = new EndSidesAttr();
            statValueRowCssEnd.Left = 20d;
            statValueRowCssEnd.Top = 20d;
            statValueRowCssEnd.Right = 20d;
            statValueRowCssRule.EndField = statValueRowCssEnd;
            ModeSetting statValueRowCssMode = new ModeSetting();
            statValueRowCssMode.ModeValue = 2;
            statValueRowCssMode.Tooltip = ResourceKeys.awdc();
            statValueRowCssMode.Icon = ResourceKeys.awce();
            statValueRowCssRule.StateField = statValueRowCssMode;
            // Covers the four value rows, passing stat1ValueRow's 53877.
            statValueRowCss.Initialize(statValueRowCssRule, ResourceKeys.awdl(), ResourceKeys.awiv(), stat1ValueRow.Order);
            dataList.PageCss.Add(statValueRowCss);

            pageCssAttr statValueCss = new pageCssAttr();
            ComponentAttr statValueCssRule = new ComponentAttr();
            StyleAttr statValueCssStyle = new StyleAttr();
            statValueCssStyle.Index = 2;
            statValueCssStyle.CssClass = ResourceKeys.aufz();
            // Size 24 is the only positive StyleAttr Size in the method, and this is the only
            // style with IsHighlighted.
            statValueCssStyle.Size = 24;
            statValueCssStyle.IsHighlighted = true;
            statValueCssRule.FlowField = statValueCssStyle;
            // Covers the four value texts, passing stat1Value's 53878.
            statValueCss.Initialize(statValueCssRule, ResourceKeys.awdh(), ResourceKeys.awiw(), stat1Value.Order);
            dataList.PageCss.Add(statValueCss);

            pageCssAttr statIconCss = new pageCssAttr();
            ComponentAttr statIconCssRule = new ComponentAttr();
            AmountAttr statIconCssAmount = new AmountAttr();
            statIconCssAmount.Index = 2;
            statIconCssAmount.Label = ResourceKeys.awix();
            statIconCssRule.TextField = statIconCssAmount;
            StartSidesAttr statIconCssStart = new StartSidesAttr();
            // Start sides 14 on all four.
            statIconCssStart.Left = 14d;
            statIconCssStart.Top = 14d;
            statIconCssStart.Bottom = 14d;
            statIconCssStart.Right = 14d;
            statIconCssRule.StartField = statIconCssStart;
            ContentAttr statIconCssContent = new ContentAttr();
            statIconCssContent.Title = ResourceKeys.awiy();
            statIconCssContent.Subtitle = ResourceKeys.awiy();
            statIconCssRule.ContentField = statIconCssContent;
            StyleAttr statIconCssStyle = new StyleAttr();
            statIconCssStyle.Index = 2;
            statIconCssStyle.CssClass = ResourceKeys.asjf();
            statIconCssRule.FlowField = statIconCssStyle;
            // Three StringValues entries: awir, awic and awii.
            statIconCssRule.StringValues.Add(ResourceKeys.awir(), ResourceKeys.awiz());
            statIconCssRule.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
            statIconCssRule.StringValues.Add(ResourceKeys.awii(), ResourceKeys.awja());
            // Covers the four stat icons, passing stat1Icon's 53879.
            statIconCss.Initialize(statIconCssRule, ResourceKeys.awdk(), ResourceKeys.awjb(), stat1Icon.Order);
            dataList.PageCss.Add(statIconCss);

            pageCssAttr statCompareRowCss = new pageCssAttr();
            ComponentAttr statCompareRowCssRule = new ComponentAttr();
            EndSidesAttr statCompareRowCssEnd = new EndSidesAttr();
            statCompareRowCssEnd.Left = 20d;
            statCompareRowCssEnd.Top = 20d;
            statCompareRowCssEnd.Right = 20d;
            statCompareRowCssRule.EndField = statCompareRowCssEnd;
            // Covers the four compare rows, passing 53880.
            statCompareRowCss.Initialize(statCompareRowCssRule, ResourceKeys.awdr(), ResourceKeys.awjc(), stat1CompareRow.Order);
            dataList.PageCss.Add(statCompareRowCss);

            pageCssAttr statCompareLabelCss = new pageCssAttr();
            ComponentAttr statCompareLabelCssRule = new ComponentAttr();
            EndSidesAttr statCompareLabelCssEnd = new EndSidesAttr();
            // Right 5 is the only end side set for the compare label; the compare value sets Right
            // 1.
            statCompareLabelCssEnd.Right = 5d;
            statCompareLabelCssRule.EndField = statCompareLabelCssEnd;
            StyleAttr statCompareLabelCssStyle = new StyleAttr();
            statCompareLabelCssStyle.Index = 2;
            statCompareLabelCssStyle.CssClass = ResourceKeys.aufz();
            statCompareLabelCssRule.FlowField = statCompareLabelCssStyle;
            statCompareLabelCss.Initialize(statCompareLabelCssRule, ResourceKeys.awdn(), ResourceKeys.awjd(), stat1CompareLabel.Order);
            dataList.PageCss.Add(statCompareLabelCss);

            pageCssAttr statCompareValueCss = new pageCssAttr();
            ComponentAttr statCompareValueCssRule = new ComponentAttr();
            EndSidesAttr statCompareValueCssEnd = new EndSidesAttr();
            statCompareValueCssEnd.Right = 1d;
            statCompareValueCssRule.EndField = statCompareValueCssEnd;
            StyleAttr statCompareValueCssStyle = new StyleAttr();
            statCompareValueCssStyle.Index = 2;
            // The compare value's style sets only Index.
            statCompareValueCssRule.FlowField = statCompareValueCssStyle;
            // Covers the four compare values, passing 53882.
            statCompareValueCss.Initialize(statCompareValueCssRule, ResourceKeys.awdq(), ResourceKeys.awje(), stat1CompareValue.Order);
            dataList.PageCss.Add(statCompareValueCss);

            // Same rule contents as overviewPanelCss except the AmountAttr, which has Label augd
            // and no Sequence.
            pageCssAttr attributePanelCss = new pageCssAttr();
            ComponentAttr attributePanelCssRule = new ComponentAttr();
            AmountAttr attributePanelCssAmount = new AmountAttr();
            attributePanelCssAmount.Index = 2;
            attributePanelCssAmount.Label = ResourceKeys.augd();
            attributePanelCssRule.TextField = attributePanelCssAmount;
            RatioAttr attributePanelCssBorder = new RatioAttr();
            attributePanelCssBorder.Kind = 2;
            attributePanelCssBorder.Text = ResourceKeys.awcw();
            attributePanelCssBorder.Size = 1;
            attributePanelCssBorder.IsVisible = true;
            attributePanelCssBorder.IsEditable = true;
            attributePanelCssBorder.IsRequired = true;
            attributePanelCssBorder.IsLocked = true;
            attributePanelCssRule.FlagField = attributePanelCssBorder;
            EndSidesAttr attributePanelCssEnd = new EndSidesAttr();
            attributePanelCssEnd.Left = 10d;
            attributePanelCssEnd.Top = 10d;
            attributePanelCssEnd.Bottom = 10d;
            attributePanelCssEnd.Right = 10d;
            attributePanelCssRule.EndField = attributePanelCssEnd;
            ContentAttr attributePanelCssContent = new ContentAttr();
            attributePanelCssContent.Title = ResourceKeys.awht();
            attributePanelCssRule.ContentField = attributePanelCssContent;
            Dictionary<string, Dictionary<string, object>> attributePanelCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> attributePanelCssScriptItems = new Dictionary<string, object>();
            attributePanelCssScriptItems.Add(ResourceKeys.awcx(), ResourceKeys.awhu());
            attributePanelCssScripts.Add(ResourceKeys.awfk(), attributePanelCssScriptItems);
            attributePanelCssRule.ScriptValues.Add(ResourceKeys.asow(), attributePanelCssScripts);
            // aweu with attributePanel's 53925.
            attributePanelCss.Initialize(attributePanelCssRule, ResourceKeys.aweu(), ResourceKeys.awie(), attributePanel.Order);
            dataList.PageCss.Add(attributePanelCss);

            pageCssAttr attributeHeaderCss = new pageCssAttr();
            ComponentAttr attributeHeaderCssRule = new ComponentAttr();
            RatioAttr attributeHeaderCssBorder = new RatioAttr();
            attributeHeaderCssBorder.Kind = 2;
            attributeHeaderCssBorder.Text = ResourceKeys.awcw();
            attributeHeaderCssBorder.Size = 1;
            attributeHeaderCssBorder.IsRequired = true;
            attributeHeaderCssRule.FlagField = attributeHeaderCssBorder;
            ContentAttr attributeHeaderCssContent = new ContentAttr();
            attributeHeaderCssContent.Subtitle = ResourceKeys.awhw();
            attributeHeaderCssRule.ContentField = attributeHeaderCssContent;
            ModeSetting attributeHeaderCssMode = new ModeSetting();
            attributeHeaderCssMode.ModeValue = 2;
            attributeHeaderCssMode.Tooltip = ResourceKeys.awdc();
            attributeHeaderCssMode.Icon = ResourceKeys.awce();
            attributeHeaderCssRule.StateField = attributeHeaderCssMode;
            Dictionary<string, Dictionary<string, object>> attributeHeaderCssScripts = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> attributeHeaderCssScriptItems = new Dictionary<string, object>();
            attributeHeaderCssScriptItems.Add(ResourceKeys.awhx(), ResourceKeys.awhy());
            attributeHeaderCssScripts.Add(ResourceKeys.awfk(), attributeHeaderCssScriptItems);
            attributeHeaderCssRule.ScriptValues.Add(ResourceKeys.asow(), attributeHeaderCssScripts);
            // Identical rule to the other two header entries; aweh with attributeHeader's 53926.
            attributeHeaderCss.Initialize(attributeHeaderCssRule, ResourceKeys.aweh(), ResourceKeys.awhz(), attributeHeader.Order);
            dataList.PageCss.Add(attributeHeaderCss);

            pageCssAttr attributeTitleCss = new pageCssAttr();
            ComponentAttr attributeTitleCssRule = new ComponentAttr();
            EndSidesAttr attributeTitleCssEnd = new EndSidesAttr();
            attributeTitleCssEnd.Top = 20d;
            attributeTitleCssEnd.Right = 20d;
            attributeTitleCssRule.EndField = attributeTitleCssEnd;
            StyleAttr attributeTitleCssStyle = new StyleAttr();
            attributeTitleCssStyle.Index = 2;
            attributeTitleCssStyle.CssClass = ResourceKeys.auga();
            attributeTitleCssStyle.Alignment = ResourceKeys.awce();
            attributeTitleCssRule.FlowField = attributeTitleCssStyle;
            // aweg with attributeTitle's 53927.
            attributeTitleCss.Initialize(attributeTitleCssRule, ResourceKeys.aweg(), ResourceKeys.awia(), attributeTitle.Order);
            dataList.PageCss.Add(attributeTitleCss);

            pageCssAttr attributeBodyCss = new pageCssAttr();
            ComponentAttr attributeBodyCssRule = new ComponentAttr();
            EndSidesAttr attributeBodyCssEnd = new EndSidesAttr();
            attributeBodyCssEnd.Left = 20d;
            attributeBodyCssEnd.Top = 10d;
            attributeBodyCssEnd.Bottom = 20d;
            attributeBodyCssEnd.Right = 10d;
            attributeBodyCssRule.EndField = attributeBodyCssEnd;
            // awet with attributeBody's 53928.
            attributeBodyCss.Initialize(attributeBodyCssRule, ResourceKeys.awet(), ResourceKeys.awie(), attributeBody.Order);
            dataList.PageCss.Add(attributeBodyCss);

            // All four end sides 10; Content Title awbv is the same key as the logo's content
            // Title.
            pageCssAttr attrItemCss = new pageCssAttr();
            ComponentAttr attrItemCssRule = new ComponentAttr();
            EndSidesAttr attrItemCssEnd = new EndSidesAttr();
            attrItemCssEnd.Left = 10d;
            attrItemCssEnd.Top = 10d;
            attrItemCssEnd.Bottom = 10d;
            attrItemCssEnd.Right = 10d;
            attrItemCssRule.EndField = attrItemCssEnd;
            ContentAttr attrItemCssContent = new ContentAttr();
            attrItemCssContent.Title = ResourceKeys.awbv();
            attrItemCssRule.ContentField = attrItemCssContent;
            ModeSetting attrItemCssMode = new ModeSetting();
            attrItemCssMode.ModeValue = 2;
            // aqbo is used as this ModeSetting's Icon, where other ModeSettings use it as Url.
            attrItemCssMode.Icon = ResourceKeys.aqbo();
            attrItemCssRule.StateField = attrItemCssMode;
            // awel covers the five attribute items, passing item 1's 53934.
            attrItemCss.Initialize(attrItemCssRule, ResourceKeys.awel(), ResourceKeys.awjf(), attrItem1.Order);
            dataList.PageCss.Add(attrItemCss);

            pageCssAttr attrItemIconCss = new pageCssAttr();
            ComponentAttr attrItemIconCssRule = new ComponentAttr();
            StartSidesAttr attrItemIconCssStart = new StartSidesAttr();
            attrItemIconCssStart.Left = 15d;
            // Start side Left 15 only.
            attrItemIconCssRule.StartField = attrItemIconCssStart;
            StyleAttr attrItemIconCssStyle = new StyleAttr();
            attrItemIconCssStyle.Index = 2;
            attrItemIconCssStyle.CssClass = ResourceKeys.auga();
            attrItemIconCssRule.FlowField = attrItemIconCssStyle;
            // awii mapped to awby; awby is also the title text's content Subtitle.
            attrItemIconCssRule.StringValues.Add(ResourceKeys.awii(), ResourceKeys.awby());
            attrItemIconCssRule.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
            // awei covers the five item icons, passing 53935.
            attrItemIconCss.Initialize(attrItemIconCssRule, ResourceKeys.awei(), ResourceKeys.awjg(), attrItem1Icon.Order);
            dataList.PageCss.Add(attrItemIconCss);

            pageCssAttr attrItemTextCss = new pageCssAttr();
            ComponentAttr attrItemTextCssRule = new ComponentAttr();
            StyleAttr attrItemTextCssStyle = new StyleAttr();
            attrItemTextCssStyle.Index = 2;
            attrItemTextCssStyle.CssClass = ResourceKeys.auga();
            attrItemTextCssStyle.Alignment = ResourceKeys.awce();
            attrItemTextCssRule.FlowField = attrItemTextCssStyle;
            attrItemTextCssRule.StringValues.Add(ResourceKeys.awii(), ResourceKeys.awjh());
            // awek covers the five item texts, passing 53936.
            attrItemTextCss.Initialize(attrItemTextCssRule, ResourceKeys.awek(), ResourceKeys.awji(), attrItem1Text.Order);
            dataList.PageCss.Add(attrItemTextCss);

            // chartBodyCssMode is the only ModeSetting without ModeValue 2.
            pageCssAttr chartBodyCss = new pageCssAttr();
            ComponentAttr chartBodyCssRule = new ComponentAttr();
            AmountAttr chartBodyCssAmount = new AmountAttr();
            chartBodyCssAmount.Sequence = 3;
            chartBodyCssRule.TextField = chartBodyCssAmount;
            EndSidesAttr chartBodyCssEnd = new EndSidesAttr();
            chartBodyCssEnd.Left = 10d;
            chartBodyCssEnd.Top = 10d;
            chartBodyCssEnd.Bottom = 10d;
            chartBodyCssEnd.Right = 10d;
            chartBodyCssRule.EndField = chartBodyCssEnd;
            ModeSetting chartBodyCssMode = new ModeSetting();
            chartBodyCssMode.Url = ResourceKeys.aqbk();
            chartBodyCssMode.Title = ResourceKeys.aqbq();
            chartBodyCssMode.Tooltip = ResourceKeys.awjj();
            chartBodyCssMode.Icon = ResourceKeys.awjk();
            chartBodyCssRule.StateField = chartBodyCssMode;
            // The three chart bodies share awfh, and this entry passes 0 as its Order instead of
            // any body's Order (55759, 53865 or 53869).
            chartBodyCss.Initialize(chartBodyCssRule, ResourceKeys.awfh(), ResourceKeys.ahpr(), 0);
            dataList.PageCss.Add(chartBodyCss);

            // Assigned last, so model.DataList changes only after every earlier step, including
            // GenerateScript, has completed.
            model.DataList = dataList;
        }
    }
}
