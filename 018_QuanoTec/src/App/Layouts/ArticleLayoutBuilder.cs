/*
 * Builds layout model trees for two page templates and returns each through the LayoutResult it is
 * given: a row of titled article columns, and a two-panel avatar card. Each Process first runs the
 * base calculator, then creates flex containers, text and link models through ModelRegistry2 and
 * nests them into one root. Styling goes into nested dictionaries stored in each rule's
 * ScriptValues, or into pageCssAttr entries appended to the result's CSS list. Child Order values
 * come from GetGlobalScale, while the outermost model takes the page's Order.
 */
using App.Export;
using Models;
using CodeGen.Pages;
using Containers;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Design;
using Attributes;
using Core;
using Core2;

namespace App.Layouts {
    /// <summary>
    /// Builds a horizontal flex holding one vertical column per slot, or a single column on its own
    /// when the caption selects single mode.
    /// </summary>
    internal class ArticleLayoutBuilder : PageLayoutCalculator {
        /// <summary>
        /// Constant key exposed by the class; nothing in this file reads it.
        /// </summary>
        public const string TemplateKey = "articleCate";

        /// <summary>
        /// Reads content size, label, caption, depth and the width count from the base calculator,
        /// so base.Process must run first. The single branch returns early and hands back only the
        /// first column. The other branch configures the root rule, sizes the items and builds
        /// Width() columns.
        /// </summary>
        internal override void Process(LayoutResult result) {
            base.Process(result);
            var contentHeight = GetContentHeight();
            var contentWidth = GetContentWidth();
            var page = result.Page();
            var cssAttributes = result.CssAttributes();
            // Orientation is chosen only by comparing Label() with the bnvy key. Any other label
            // takes the else branch below.
            var isHorizontal = Label() == ResourceKeys.bnvy();
            // The column list from BuildColumns is passed unchanged into every BuildColumn call.
            var columns = BuildColumns(isHorizontal);
            var depth = Depth();
            // Only ComputeDimensions receives the depth plus two; for example, depth 1 gives 3.
            // BuildColumn gets the plain depth.
            var innerDepth = depth + 2;
            var isSingle = Caption() == ResourceKeys.ambk();
            // Relies on the registry returning a HorizontalFlex for the hflex tag; any other type
            // would leave root null under the 'as' cast.
            var root = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            // In single mode the root is only a temporary holder. The caller receives its first
            // child, or null when BuildColumn added nothing.
            if (isSingle) {
                BuildColumn(root, 0, isSingle, Label(), contentHeight, contentWidth, depth, page, cssAttributes, columns);
                // BuildColumn adds nothing when the label matches its skip key, so the list may be
                // empty here. The Any check keeps the index from failing.
                if (root.Children.Any()) {
                    root.Children[0].Order = page.Order;
                }
                result.SetModel(root.Children.FirstOrDefault());
                return;
            }
            // In multi-column mode the root itself is the returned model, so it carries the page's
            // Order.
            root.Order = page.Order;
            var layoutData = BuildLayoutData(root.Rule);
            // When BuildLayoutData yields null, a fresh empty nested map is created and stored
            // under the asow key of the root rule's ScriptValues.
            if (layoutData == null) {
                layoutData = new Dictionary<string, Dictionary<string, object>>();
                root.Rule.ScriptValues.Add(ResourceKeys.asow(), layoutData);
            }
            // Set for both orientations. The Url, Title and Tooltip values below differ by branch.
            root.Rule.StateField.ModeValue = 2;
            if (isHorizontal) {
                root.Rule.StateField.Url = ResourceKeys.aqbo();
                root.Rule.StateField.Tooltip = ResourceKeys.awce();

                // Inner map of two key/value pairs, wrapped under the awee key and stored under
                // avvy. Only horizontal layouts get this entry.
                var alignment = new Dictionary<string, object>();
                alignment.Add(ResourceKeys.aqbn(), ResourceKeys.aqbk());
                alignment.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());

                var states = new Dictionary<string, Dictionary<string, object>>();
                states.Add(ResourceKeys.awee(), alignment);

                root.Rule.ScriptValues.Add(ResourceKeys.avvy(), states);
            } else {
                root.Rule.StateField.Url = ResourceKeys.aqbk();
                root.Rule.StateField.Title = ResourceKeys.aqbq();
                root.Rule.StateField.Tooltip = ResourceKeys.awdc();
            }
            // Width() is used as a count of columns. A value of zero or less runs the loop no
            // times and returns a root with no children.
            var columnCount = Width();
            var itemWidth = 0;
            var itemHeight = 0;
            var horizontal = isHorizontal;
            // itemWidth and itemHeight start at zero and receive their values through ref from
            // ComputeDimensions before the loop reads them.
            ComputeDimensions(contentHeight, contentWidth, innerDepth, horizontal, columnCount, ref itemWidth, ref itemHeight);
            // Each column gets the same computed size; only the index changes, which affects its
            // title number and whether styles are registered.
            for (int index = 0; index < columnCount; ++index) {
                BuildColumn(root, index, isSingle, Label(), itemWidth, itemHeight, depth, page, cssAttributes, columns);
            }
            result.SetModel(root);
        }

        /// <summary>
        /// Appends one vertical column to parent: a heading link, then a row holding a link and a
        /// numbered title text. Element ids combine idPrefix, a per-element key and page.Order, so
        /// every column of a page shares the same ids. For that reason the pageCssAttr styles are
        /// created only when index is 0, and later columns reuse them by id.
        /// </summary>
        void BuildColumn(HorizontalFlex parent, int index, bool isSingle, string label, int width, int height, int depth, CompositeTemplateDesigner page, List<pageCssAttr> cssAttributes, List<PrintColumn> columns) {
            var idPrefix = ResourceKeys.bnvz();
            var classPrefix = ResourceKeys.bnwa();
            // When the label equals the bnwb key, the whole method adds nothing, and the caller
            // may get an empty parent.
            var skipColumn = label == ResourceKeys.bnwb();
            // The title is shown one-based through string concatenation; for example, index 2
            // appends "3" to the bnwc text.
            var title = ResourceKeys.bnwc() + (index + 1);
            if (!skipColumn) {
                /// 垂直布局
                var vertical = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
                // Only the first column in single mode takes page.Order, because that column
                // becomes the returned model. All others take their order from GetGlobalScale.
                if (isSingle && index == 0) {
                    vertical.Order = page.Order;
                } else {
                    vertical.Order = GetGlobalScale();
                }
                var verticalId = idPrefix + ResourceKeys.bnwd() + page.Order;
                // Styles are registered once per page. Without the index check, each column would
                // append a duplicate pageCssAttr with the same id.
                if (index == 0) {
                    ComponentAttr verticalStyle = new ComponentAttr();
                    verticalStyle.ContentField.Title = ResourceKeys.bnwe();
                    verticalStyle.EndField.Left = 20;
                    verticalStyle.EndField.Bottom = 20;
                    verticalStyle.EndField.Right = 10;
                    verticalStyle.EndField.Top = 10;
                    verticalStyle.StringValues.Add(ResourceKeys.bnwf(), ResourceKeys.bnwg());

                    var background = new Dictionary<string, object>();
                    background.Add(ResourceKeys.awcx(), ResourceKeys.bmia());

                    var backgroundStyles = new Dictionary<string, Dictionary<string, object>>();
                    backgroundStyles.Add(ResourceKeys.awfk(), background);

                    verticalStyle.ScriptValues.Add(ResourceKeys.asow(), backgroundStyles);

                    verticalStyle.StateField.ModeValue = 2;
                    verticalStyle.StateField.Url = ResourceKeys.aqbo();
                    verticalStyle.TextField.Index = 2;
                    verticalStyle.TextField.Label = ResourceKeys.aktt();
                    // The CSS entry is linked by verticalId and carries the column's Order. The
                    // same id is attached to the model below through ExpressionAttr.
                    var verticalCss = pageCssAttr.Create(verticalStyle, verticalId, classPrefix + ResourceKeys.bnwh(), vertical.Order);
                    cssAttributes.Add(verticalCss);
                }
                // The element id is attached to every column, including those without their own
                // CSS entry, so they pick up the first column's style.
                vertical.Items.Add(ExpressionAttr.CreateWithValue(verticalId));
                parent.Children.Add(vertical);

                // The heading link uses the same id-and-style pattern as the column: order from
                // GetGlobalScale, an id keyed by page.Order, and a style only for index 0.
                var heading = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.alinkDesigner) as AnchorTextModel;
                heading.Order = GetGlobalScale();
                heading.TextContent = ResourceKeys.bnwi();
                heading.LinkAttribute.Tooltip = ResourceKeys.bmie();
                var headingId = idPrefix + ResourceKeys.bnwj() + page.Order;
                if (index == 0) {
                    ComponentAttr headingStyle = new ComponentAttr();
                    headingStyle.FlowField.Index = 2;
                    headingStyle.FlowField.CssClass = ResourceKeys.bnwk();
                    headingStyle.EndField.Left = 20;
                    headingStyle.EndField.Right = 20;
                    headingStyle.EndField.Top = 20;
                    headingStyle.StartField.Right = 5;
                    headingStyle.StartField.Top = 5;
                    var headingCss = pageCssAttr.Create(headingStyle, headingId, classPrefix + ResourceKeys.bnwi(), heading.Order);
                    cssAttributes.Add(headingCss);
                }
                heading.Items.Add(ExpressionAttr.CreateWithValue(headingId));
                vertical.Children.Add(heading);

                /// 水平布局
                var row = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
                row.Order = GetGlobalScale();
                var rowId = idPrefix + ResourceKeys.bnwl() + page.Order;
                if (index == 0) {
                    ComponentAttr rowStyle = new ComponentAttr();
                    rowStyle.EndField.Left = 20;
                    rowStyle.EndField.Right = 20;
                    rowStyle.EndField.Top = 20;
                    rowStyle.EndField.Bottom = 20;
                    rowStyle.StateField.ModeValue = 2;
                    rowStyle.StateField.Tooltip = ResourceKeys.awdc();
                    rowStyle.StateField.Icon = ResourceKeys.awce();
                    rowStyle.StateField.Url = ResourceKeys.aqbk();
                    var rowCss = pageCssAttr.Create(rowStyle, rowId, classPrefix + ResourceKeys.bnwm(), row.Order);
                    cssAttributes.Add(rowCss);
                }
                row.Items.Add(ExpressionAttr.CreateWithValue(rowId));
                vertical.Children.Add(row);

                var link = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.alinkDesigner) as AnchorTextModel;
                link.Order = GetGlobalScale();
                link.TextContent = ResourceKeys.bnwa();
                link.LinkAttribute.Tooltip = ResourceKeys.bmie();
                var linkId = idPrefix + ResourceKeys.bnwn() + page.Order;
                if (index == 0) {
                    ComponentAttr linkStyle = new ComponentAttr();
                    linkStyle.FlowField.Index = 2;
                    linkStyle.FlowField.CssClass = ResourceKeys.bnwo();
                    linkStyle.StartField.Right = 10;
                    linkStyle.StartField.Top = 10;
                    linkStyle.FlagField.Configure(ResourceKeys.bnwp(), 1);
                    var linkCss = pageCssAttr.Create(linkStyle, linkId, classPrefix + ResourceKeys.bnwq(), link.Order);
                    cssAttributes.Add(linkCss);
                }
                link.Items.Add(ExpressionAttr.CreateWithValue(linkId));
                // The link goes into the row, not into the vertical column, so it sits beside the
                // title text.
                row.Children.Add(link);

                var titleText = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
                titleText.Order = GetGlobalScale();
                // This is the only per-column content that differs between columns.
                titleText.Text = title;
                var titleId = idPrefix + ResourceKeys.bnwr() + page.Order;
                if (index == 0) {
                    ComponentAttr titleStyle = new ComponentAttr();
                    titleStyle.FlowField.Index = 2;
                    titleStyle.FlowField.CssClass = ResourceKeys.bnwo();
                    var titleCss = pageCssAttr.Create(titleStyle, titleId, classPrefix + ResourceKeys.bnws(), titleText.Order);
                    cssAttributes.Add(titleCss);
                }
                titleText.Items.Add(ExpressionAttr.CreateWithValue(titleId));
                row.Children.Add(titleText);
            }
        }
    }

    /// <summary>
    /// Builds a card as a horizontal flex with a left panel (avatar plus name and tag row) and a
    /// right panel (summary icon). It is styled entirely through ScriptValues maps and rule fields;
    /// no pageCssAttr entries are added.
    /// </summary>
    internal class AvatarLayoutBuilder : PageLayoutCalculator {
        public const string TemplateKey = "avatarBlock";

        /// <summary>
        /// base.Process must run first, because Offset(), Height() and Label() are read after it.
        /// The final SetModel hands over the single root built here.
        /// </summary>
        internal override void Process(LayoutResult result) {
            base.Process(result);
            var page = result.Page();
            result.CssAttributes();
            var root = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            // The outer card takes the page's Order; every nested model takes its order from
            // GetGlobalScale.
            root.Order = page.Order;
            root.Caption = ResourceKeys.awdb();
            root.Rule.StateField.ModeValue = 2;
            root.Rule.StateField.Url = ResourceKeys.aqbk();
            root.Rule.StateField.Title = ResourceKeys.aqbq();
            root.Rule.StateField.Tooltip = ResourceKeys.awdc();
            root.Rule.StateField.Icon = ResourceKeys.awce();
            // SetAllValues(20) applies one value to every side of the root's StartField.
            root.Rule.StartField.SetAllValues(20);
            // The border map built below uses the same keys and values as the one
            // ApplyImageBackground creates, while this background map also carries aqbm = 2.
            var backgroundStyle = new Dictionary<string, object>();
            backgroundStyle.Add(ResourceKeys.aqbm(), 2);
            backgroundStyle.Add(ResourceKeys.aqbx(), ResourceKeys.augd());
            var shadowStyle = new Dictionary<string, object>();
            shadowStyle.Add(ResourceKeys.awcx(), -10);
            shadowStyle.Add(ResourceKeys.apfj(), true);
            shadowStyle.Add(ResourceKeys.awcy(), true);
            shadowStyle.Add(ResourceKeys.atwf(), true);
            shadowStyle.Add(ResourceKeys.awcz(), true);
            var borderStyle = new Dictionary<string, object>();
            borderStyle.Add(ResourceKeys.aqbm(), 2);
            borderStyle.Add(ResourceKeys.aqbx(), ResourceKeys.awcw());
            borderStyle.Add(ResourceKeys.aqby(), 0);
            borderStyle.Add(ResourceKeys.awcx(), 1);
            borderStyle.Add(ResourceKeys.apfj(), true);
            borderStyle.Add(ResourceKeys.awcy(), true);
            borderStyle.Add(ResourceKeys.atwf(), true);
            borderStyle.Add(ResourceKeys.awcz(), true);
            var styles = new Dictionary<string, Dictionary<string, object>>();
            styles.Add(ResourceKeys.awcv(), backgroundStyle);
            styles.Add(ResourceKeys.awda(), borderStyle);
            styles.Add(ResourceKeys.ajvf(), shadowStyle);
            // The styles map is stored before the padding entry is added. Because the rule keeps a
            // reference to the same Dictionary, the later Add is still visible to it.
            root.Rule.ScriptValues.Add(ResourceKeys.avvy(), styles);
            var padding = new Dictionary<string, object>();
            padding.Add(ResourceKeys.apfj(), 10);
            padding.Add(ResourceKeys.awcy(), 10);
            // Two padding keys are always 10. The other two get Height() only when Offset() is 0,
            // and are omitted otherwise.
            if (Offset() == 0) {
                padding.Add(ResourceKeys.atwf(), Height());
                padding.Add(ResourceKeys.awcz(), Height());
            }
            styles.Add(ResourceKeys.awdd(), padding);
            // Both panels are added to root in order: left panel first, then right panel.
            var leftPanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            leftPanel.Order = GetGlobalScale();
            leftPanel.Rule.StateField.Icon = ResourceKeys.awce();

            root.Children.Add(leftPanel);

            var rightPanel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            rightPanel.Order = GetGlobalScale();
            rightPanel.Rule.StateField.Icon = ResourceKeys.awce();

            root.Children.Add(rightPanel);

            // Chooses between an icon model and an image control for the avatar by comparing
            // Label() with the bnwt key.
            var useIcon = Label() == ResourceKeys.bnwt();

            /// 头像
            var avatarStyles = new Dictionary<string, Dictionary<string, object>>();
            // Both branches leave avatarStyles pointing at the map stored under avvy on the
            // avatar's rule, so the size and shadow entries below apply either way.
            if (useIcon) {
                // CreateIconModel receives leftPanel as its target parent; unlike the image
                // branch, nothing here adds the icon to the panel explicitly.
                var avatarIcon = CreateIconModel(leftPanel, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.bnwu(), ResourceKeys.bnwv(), ResourceKeys.bnww(), ResourceKeys.bnwx());
                avatarIcon.Rule.ContentField.Title = ResourceKeys.awbv();
                avatarIcon.Rule.ContentField.Subtitle = ResourceKeys.awbv();
                avatarIcon.Rule.FlowField.Index = 2;
                avatarIcon.Rule.FlowField.Alignment = ResourceKeys.awce();
                avatarIcon.Rule.FlowField.SetSizePx(80);
                avatarIcon.Rule.SpacingField.SetNegativeSize(100);
                avatarIcon.Rule.StringValues.Add(ResourceKeys.awcf(), ResourceKeys.awct());
                avatarIcon.Rule.StartField.SetAllValues(18);
                avatarIcon.Caption = ResourceKeys.awcr();
                // Replaces the empty map created above with the avvy map that ApplyImageBackground
                // stored on the icon's rule.
                avatarStyles = ApplyImageBackground(avatarIcon.Rule);
            } else {
                var avatarImage = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.imageControl) as BindableControl;
                avatarImage.Order = GetGlobalScale();
                avatarImage.Kind = ResourceKeys.aqbx();
                avatarImage.DefaultValue = ResourceKeys.awbu();
                avatarImage.Rule.ContentField.Title = ResourceKeys.awbv();
                avatarImage.Rule.ContentField.Subtitle = ResourceKeys.awbv();
                avatarImage.Rule.FlowField.Index = 2;
                avatarImage.Rule.SpacingField.SetNegativeSize(100);
                leftPanel.Children.Add(avatarImage);

                // The still-empty map is stored first and filled afterwards through the
                // avatarStyles reference.
                avatarImage.Rule.ScriptValues.Add(ResourceKeys.avvy(), avatarStyles);
            }

            // Both awcx and awhx take the same bmpq value; the summary and tag icons use the same
            // paired-key pattern with their own values.
            var avatarSize = new Dictionary<string, object>();
            avatarSize.Add(ResourceKeys.awcx(), ResourceKeys.bmpq());
            avatarSize.Add(ResourceKeys.awhx(), ResourceKeys.bmpq());
            avatarStyles.Add(ResourceKeys.awfk(), avatarSize);

            var avatarShadow = new Dictionary<string, object>();
            avatarShadow.Add(ResourceKeys.awcx(), 65);
            avatarStyles.Add(ResourceKeys.ajvf(), avatarShadow);

            /// 姓名+职务
            var infoColumn = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            infoColumn.Order = GetGlobalScale();
            infoColumn.Rule.EndField.Right = 20;
            leftPanel.Children.Add(infoColumn);

            var nameText = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            nameText.Order = GetGlobalScale();
            nameText.Text = ResourceKeys.awbx();
            nameText.ScriptSource = ResourceKeys.ahpr();
            nameText.Rule.ContentField.Title = ResourceKeys.aqcb();
            nameText.Rule.ContentField.Subtitle = ResourceKeys.awby();
            nameText.Rule.FlowField.Index = 2;
            nameText.Rule.FlowField.CssClass = ResourceKeys.augd();
            nameText.Rule.FlowField.SetSizePx(38);
            // AddTextStyle stores the new styles under avvy and returns them. The returned map
            // already holds the awca entry the next line indexes, so this call must come first, or
            // the indexer would throw KeyNotFoundException.
            var nameStyles = AddTextStyle(nameText.Rule, ResourceKeys.aufz());
            // Adds a size value of 16 to the font map that AddTextStyle created under awca.
            nameStyles[ResourceKeys.awca()].Add(ResourceKeys.awii(), 16);
            nameStyles.Add(ResourceKeys.awfk(), new Dictionary<string, object> {
                        { ResourceKeys.awhx(), ResourceKeys.bmpt() }
            });

            infoColumn.Children.Add(nameText);

            // The tag row holds the tag icon and the title text side by side, below the name.
            var tagRow = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            tagRow.Order = GetGlobalScale();
            tagRow.Rule.StateField.ModeValue = 2;
            tagRow.Rule.StateField.Url = ResourceKeys.aqbk();
            tagRow.Rule.StateField.Title = ResourceKeys.aqbq();
            tagRow.Rule.StateField.Icon = ResourceKeys.awce();
            tagRow.ScriptSource = ResourceKeys.ahpr();
            infoColumn.Children.Add(tagRow);

            /// 研究方向
            var tagIcon = CreateIconModel(tagRow, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.awcb(), ResourceKeys.awcc(), ResourceKeys.azwv(), ResourceKeys.azww());
            tagIcon.Rule.ContentField.Title = ResourceKeys.awcd();
            tagIcon.Rule.ContentField.Subtitle = ResourceKeys.awcd();
            tagIcon.Rule.FlowField.Index = 2;
            tagIcon.Rule.FlowField.CssClass = ResourceKeys.augd();
            tagIcon.Rule.FlowField.Alignment = ResourceKeys.awce();
            tagIcon.Rule.FlowField.SetSizePx(24);
            tagIcon.Rule.SpacingField.SetNegativeSize(4);
            tagIcon.Rule.StringValues.Add(ResourceKeys.awcf(), ResourceKeys.awcg());
            tagIcon.Rule.StartField.Left = 2;
            tagIcon.Rule.EndField.Top = 6;
            // ApplyTagStyle puts a font size of 14 and a bmpw size pair under the avvy key of the
            // tag icon's rule.
            ApplyTagStyle(tagIcon.Rule);

            var titleText = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            titleText.Order = GetGlobalScale();
            titleText.Rule.ContentField.Subtitle = ResourceKeys.awci();
            titleText.Rule.FlowField.Index = 2;
            titleText.Rule.FlowField.CssClass = ResourceKeys.augd();
            titleText.Rule.FlowField.SetSizePx(28);
            titleText.Rule.StringValues.Add(ResourceKeys.awcj(), ResourceKeys.akfx());
            titleText.Rule.StringValues.Add(ResourceKeys.awck(), ResourceKeys.akfx());
            titleText.Rule.StringValues.Add(ResourceKeys.awcl(), ResourceKeys.awcm());
            titleText.Rule.StringValues.Add(ResourceKeys.awcn(), ResourceKeys.awco());
            titleText.Text = ResourceKeys.awch();
            // Same pattern as the name text: build the awca font map, then add size 14 and an awfk
            // entry.
            var titleStyles = AddTextStyle(titleText.Rule, ResourceKeys.auga());
            titleStyles[ResourceKeys.awca()].Add(ResourceKeys.awii(), 14);
            titleStyles.Add(ResourceKeys.awfk(), new Dictionary<string, object> {
                        { ResourceKeys.awhx(), ResourceKeys.bmpy() }
            });

            tagRow.Children.Add(titleText);

            /// 简介
            var summaryIcon = CreateIconModel(rightPanel, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.awcp(), ResourceKeys.awcq(), ResourceKeys.azwx(), ResourceKeys.azwy());
            summaryIcon.Rule.ContentField.Title = ResourceKeys.awcu();
            summaryIcon.Rule.ContentField.Subtitle = ResourceKeys.awcu();
            summaryIcon.Rule.FlowField.Index = 2;
            summaryIcon.Rule.FlowField.Alignment = ResourceKeys.awce();
            summaryIcon.Rule.FlowField.SetSizePx(40);
            summaryIcon.Rule.SpacingField.SetNegativeSize(70);
            summaryIcon.Rule.StartField.Left = 18;
            summaryIcon.Caption = ResourceKeys.awcr();

            // Builds on the shared image background and border, then adds a bmqa size pair, a font
            // size of 24 and a bjsw entry.
            var summaryStyles = ApplyImageBackground(summaryIcon.Rule);
            var summarySize = new Dictionary<string, object>();
            summarySize.Add(ResourceKeys.awcx(), ResourceKeys.bmqa());
            summarySize.Add(ResourceKeys.awhx(), ResourceKeys.bmqa());
            summaryStyles.Add(ResourceKeys.awfk(), summarySize);

            var summaryFont = new Dictionary<string, object>();
            summaryFont.Add(ResourceKeys.awii(), 24);
            summaryStyles.Add(ResourceKeys.awca(), summaryFont);

            summaryStyles.Add(ResourceKeys.bjsw(), new Dictionary<string, object>{
                { ResourceKeys.bmqb(), ResourceKeys.bmqc() }
            });

            // Only the root is returned; all other models reach the result through the Children
            // lists of root and its panels.
            result.SetModel(root);
        }

        /// <summary>
        /// Attaches a fresh avvy style map to attr, holding a font size of 14 under awca and a bmpw
        /// size pair under awfk. It returns nothing, so callers cannot extend it.
        /// </summary>
        void ApplyTagStyle(ComponentAttr attr) {
            var font = new Dictionary<string, object>();
            font.Add(ResourceKeys.awii(), 14);

            var styles = new Dictionary<string, Dictionary<string, object>>();
            styles.Add(ResourceKeys.awca(), font);

            var size = new Dictionary<string, object>();
            size.Add(ResourceKeys.awcx(), ResourceKeys.bmpw());
            size.Add(ResourceKeys.awhx(), ResourceKeys.bmpw());

            styles.Add(ResourceKeys.awfk(), size);

            attr.ScriptValues.Add(ResourceKeys.avvy(), styles);
        }
        /// <summary>
        /// Stores a styles map under avvy whose awca entry holds value under awbz, and returns that
        /// map so callers can add more style entries to it.
        /// </summary>
        Dictionary<string, Dictionary<string, object>> AddTextStyle(ComponentAttr attr, string value) {
            var font = new Dictionary<string, object>();
            font.Add(ResourceKeys.awbz(), value);

            var styles = new Dictionary<string, Dictionary<string, object>>();
            styles.Add(ResourceKeys.awca(), font);


            attr.ScriptValues.Add(ResourceKeys.avvy(), styles);

            return styles;
        }
        /// <summary>
        /// Sets the rule's TextField and stores two maps in ScriptValues: a style map under avvy
        /// with background and border entries, and a text map under asow. It returns the avvy map
        /// for callers to extend with size and font entries.
        /// </summary>
        Dictionary<string, Dictionary<string, object>> ApplyImageBackground(ComponentAttr attr) {
            attr.TextField.Index = 2;
            attr.TextField.Label = ResourceKeys.awct();

            /// 图片背景
            var styles = new Dictionary<string, Dictionary<string, object>>();
            // Stored before it is filled. Later Adds, including those made by callers on the
            // returned reference, show up on the rule.
            attr.ScriptValues.Add(ResourceKeys.avvy(), styles);

            var background = new Dictionary<string, object>();
            background.Add(ResourceKeys.aqbx(), ResourceKeys.augd());
            styles.Add(ResourceKeys.awcv(), background);

            // The border entries match the root card's border in AvatarLayoutBuilder.Process: aqbm
            // 2, aqby 0, awcx 1 and four true flags.
            var border = new Dictionary<string, object>();
            border.Add(ResourceKeys.aqbm(), 2);
            border.Add(ResourceKeys.aqbx(), ResourceKeys.awcw());
            border.Add(ResourceKeys.aqby(), 0);
            border.Add(ResourceKeys.awcx(), 1);
            border.Add(ResourceKeys.apfj(), true);
            border.Add(ResourceKeys.awcy(), true);
            border.Add(ResourceKeys.atwf(), true);
            border.Add(ResourceKeys.awcz(), true);

            styles.Add(ResourceKeys.awda(), border);

            var textStyle = new Dictionary<string, object>();
            textStyle.Add(ResourceKeys.awbz(), ResourceKeys.augd());

            var textStyles = new Dictionary<string, Dictionary<string, object>>();
            textStyles.Add(ResourceKeys.awca(), textStyle);
            // This text map is separate from the returned one; callers can change it only through
            // attr.ScriptValues.
            attr.ScriptValues.Add(ResourceKeys.asow(), textStyles);

            return styles;
        }
    }
}
