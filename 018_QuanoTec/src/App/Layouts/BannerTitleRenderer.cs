/*
 * Builds the model tree for a banner-style layout. Process reads size and style settings from the
 * base calculator, creates a horizontal flex root and asks CreateCommandModel to add one vertical
 * block per slot. Each block holds a row with the numbered label or an image row, then optional
 * title text, an icon link and an anchor, and finally a row or column container. CSS rule objects
 * go into the page's shared list only for slot 0, because every slot uses the same class names.
 * When Caption() matches the data-loading key, a single block is built and becomes the model in
 * place of the root.
 */
using App.Export;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using DataAccess;
using Widgets;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Design;

namespace App.Layouts
{
    #region <<Bootstrap通用布局（按钮＋文本带图片）>>
    /// <summary>
    /// <a name="hbgbhflex">Bootstrap通用布局（按钮＋文本带图片）</a>
    /// </summary>
    internal class BannerTitleRenderer : PageLayoutCalculator
    {
        /// <summary>
        /// 顶部标题参数名称
        /// </summary>
        public const string LayoutKey = "bannerTitle";

        internal override void Process(LayoutResult curCmd)
        {
            base.Process(curCmd);
            int spans = GetContentHeight();
            int visible = GetContentWidth();
            List<PrintColumn> cmds = BuildColumns(false);
            CompositeTemplateDesigner setting = curCmd.Page();
            List<QuanoTec.Design.pageCssAttr> rootClasses = curCmd.CssAttributes();
            // The data-loading choice comes from Caption(), not Label(). Label() is passed on as
            // the title and only decides which closing container each block gets.
            var loadCmds = Caption() == ResourceKeys.ambk();
            HorizontalFlex root = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            var offsetSpace = Depth();
            // With a depth of 8, offsetSpace 8 goes to all four EndField sides of the first
            // block's class, and colWidth 10 goes to the slot computation.
            var colWidth = offsetSpace + 2;
            if (loadCmds)
            {
                #region <<以HTML方式加载数据>>
                // This path skips slot computation. The whole content height and width go in as
                // wid and left, start is true, and the one block created at index 0 is taken back
                // out of the throwaway root as the model.
                CreateCommandModel(root, 0, loadCmds, Label(), spans, visible, offsetSpace, true, setting, rootClasses, cmds);
                curCmd.SetModel(root.Children[0]);
                #endregion
                return;
            }
            root.Order = setting.Order;
            root.Rule.StateField.ModeValue = 2;
            root.Rule.StateField.Url = ResourceKeys.aqbk();      // 使用Flex布局
            var flexClass = BuildLayoutData(root.Rule);
            // When BuildLayoutData returns null, an empty map is created and attached to the
            // rule's script values, so the variable entry added below lands in a map that the rule
            // holds.
            if (flexClass == null)
            {
                flexClass = new Dictionary<string, Dictionary<string, object>>();
                root.Rule.ScriptValues.Add(ResourceKeys.asow(), flexClass);
            }
            var cssVariables = new Dictionary<string, object>();
            cssVariables.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
            flexClass.Add(ResourceKeys.awee(), cssVariables);

            // slotCount is the slot count. The call fills it, the size values and start.
            int slotCount = 0, wid = 0, left = 0;
            bool start = true;
            bool sharedStart = true;
            // If slotCount comes back 0, the root stays empty and is still set as the model.
            ComputeLayoutByStyle(0, spans, visible, colWidth, ref slotCount, ref wid, ref left, ref start);
            // The bound is read on every pass, and the recompute below can change slotCount by ref.
            for (int i = 0; i < slotCount; i++)
            {
                // Recomputes only while start is false, so once a pass leaves start true, later
                // slots reuse the last wid and left. When the first call already returns false,
                // index 0 is computed a second time here before it is used.
                if (!start)
                {
                    ComputeLayoutByStyle(i, spans, visible, colWidth, ref slotCount, ref wid, ref left, ref start);
                }
                // Tracing both cases: if slot 0 ends with start true, no recompute happens later
                // and start stays true; if it ends false, sharedStart forces false. Either way
                // every slot receives slot 0's final start value.
                if (i == 0)
                {
                    sharedStart = start;
                }
                CreateCommandModel(root, i, loadCmds, Label(), wid, left, offsetSpace, start && sharedStart, setting, rootClasses, cmds);
            }
            curCmd.SetModel(root);
        }

        /// <summary>
        /// 创建指令模型
        /// </summary>
        /// <param name="root">根节点</param>
        /// <param name="cmdIdx">命令索引</param>
        /// <param name="loadCmds">若不是单元格布局，写成数据集方式</param>
        /// <param name="title">大标题</param>
        /// <param name="wid">每个项目索引</param>
        /// <param name="left">剩余空间</param>
        /// <param name="offsetSpace">偏移量</param>
        /// <param name="start">是否开始</param>
        /// <param name="cmds">命令集</param>
        private void CreateCommandModel(HorizontalFlex root, int cmdIdx, bool loadCmds, string title, int wid, int left,
            int offsetSpace, bool start, CompositeTemplateDesigner setting, List<QuanoTec.Design.pageCssAttr> rootClasses, List<PrintColumn> cmds)
        {
            string cssInit = ResourceKeys.bnwy();
            string colStartTag = ResourceKeys.bnwz();
            bool hasTitle = title == ResourceKeys.bnxa();
            // 需要创建的指令
            var cmd = cmdIdx < cmds.Count ? cmds[cmdIdx] : cmds[cmdIdx % cmds.Count];
            // Labels are numbered from 1, so index 0 gets the prefix followed by 1.
            var label = ResourceKeys.bnwc() + (cmdIdx + 1).ToString();
            var imgId = cmd.Title();
            var imgUrl = cmd.Key();
            var imgDesc = cmd.Unit();
            var imgIcon = cmd.Format();
            bool hasFrame = Frame() != ResourceKeys.bnxb();
            bool hasHint = Hint() == ResourceKeys.bjmb();

            // 垂直的flex
            VerticalFlex vflex = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;       // [div]
            // Only the first block on the data-loading path takes the page's own order, because
            // that block replaces the root as the model. Every other block takes its order from
            // GetGlobalScale.
            if (loadCmds && cmdIdx == 0)
            {
                vflex.Order = setting.Order;
            }
            else
            {
                vflex.Order = GetGlobalScale();
            }
            // Class names end with the page order, not the slot index, so all slots share one
            // class. That is why each CSS rule below is added only when cmdIdx is 0.
            var dataFlexSeq = cssInit + ResourceKeys.bnxc() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr divAttrs = new ComponentAttr();
                // When start is true, sizing is written once into the shared class. Otherwise the
                // check after this block writes it into each slot's own rule, so every slot
                // carries its own wid and left.
                if (start)
                {
                    BuildCountReport(divAttrs, wid, left);
                }
                divAttrs.EndField.Left = offsetSpace;
                divAttrs.EndField.Bottom = offsetSpace;
                divAttrs.EndField.Right = offsetSpace;
                divAttrs.EndField.Top = offsetSpace;
                ApplyKindStyle(divAttrs);
                if (hasFrame)
                {
                    divAttrs.FlagField.Configure(ResourceKeys.awcw(), 1);
                }
                // The hint setting only adds a negative size of 10 to the shared block class; it
                // creates no element.
                if (hasHint)
                {
                    divAttrs.SpacingField.SetNegativeSize(10);
                }
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(divAttrs, dataFlexSeq, colStartTag + ResourceKeys.bnxd(), vflex.Order);
                rootClasses.Add(css);
            }
            // This runs for every slot, slot 0 included, whenever start is false.
            if (!start)
            {
                BuildCountReport(vflex.Rule, wid, left);
            }
            vflex.Items.Add(ExpressionAttr.CreateWithValue(dataFlexSeq));
            root.Children.Add(vflex);

            // CSS：垂直定位
            HorizontalFlex cols = new HorizontalFlex();
            cols.Order = GetGlobalScale();
            var colHeight = cssInit + ResourceKeys.bnxe() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr hAttrs = new ComponentAttr();
                hAttrs.FlagField.Kind = 2;
                hAttrs.FlagField.Text = ResourceKeys.awcw();
                hAttrs.FlagField.Position = 0;
                hAttrs.FlagField.Size = 1;
                hAttrs.FlagField.IsRequired = true;
                hAttrs.StateField.ModeValue = 2;     // 自动
                hAttrs.StateField.Tooltip = ResourceKeys.awdc();
                hAttrs.StateField.Icon = ResourceKeys.awce();
                Dictionary<string, Dictionary<string, object>> varGif = new Dictionary<string, Dictionary<string, object>>();
                var vars = new Dictionary<string, object>();
                vars.Add(ResourceKeys.awhx(), ResourceKeys.awhy());
                varGif.Add(ResourceKeys.awfk(), vars);
                hAttrs.ScriptValues.Add(ResourceKeys.asow(), varGif);

                Dictionary<string, Dictionary<string, object>> varColors = new Dictionary<string, Dictionary<string, object>>();
                var colorVars = new Dictionary<string, object>();
                colorVars.Add(ResourceKeys.awhx(), ResourceKeys.bmqw());
                varColors.Add(ResourceKeys.awfk(), colorVars);
                hAttrs.ScriptValues.Add(ResourceKeys.avvy(), varColors);
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, colHeight, colStartTag + ResourceKeys.bmft(), cols.Order);
                rootClasses.Add(css);
            }
            cols.Items.Add(ExpressionAttr.CreateWithValue(colHeight));
            vflex.Children.Add(cols);

            // Stroke() gives the same answer for every slot. It decides whether the label sits
            // inside an image row with an icon model or directly in the row.
            var hasImg = Stroke() == ResourceKeys.apxj();   // 所有按钮或所有文本采用图片或图标决定
            TextDesigner img = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;        // <img>
            img.Order = GetGlobalScale();
            img.Text = label;
            var imgCls = cssInit + ResourceKeys.bnxf() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr hAttrs = new ComponentAttr();
                hAttrs.FlowField.Index = 2;
                hAttrs.FlowField.Alignment = ResourceKeys.awce();
                hAttrs.FlowField.CssClass = ResourceKeys.auga();
                // The 20 right and top offsets go on the label only when there is no image row,
                // because otherwise the image row's class carries the same offsets.
                if (!hasImg)
                {
                    hAttrs.EndField.Right = 20;
                    hAttrs.EndField.Top = 20;
                }
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, imgCls, colStartTag + ResourceKeys.bnxg(), img.Order);
                rootClasses.Add(css);
            }
            img.Items.Add(ExpressionAttr.CreateWithValue(imgCls));
            if (hasImg)
            {
                // 图像链接
                HorizontalFlex imgCols = new HorizontalFlex();
                imgCols.Order = GetGlobalScale();
                var imgColCls = cssInit + ResourceKeys.bnxh() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr hAttrs = new ComponentAttr();
                    hAttrs.EndField.Right = 20;
                    hAttrs.EndField.Top = 20;
                    hAttrs.StateField.ModeValue = 2;     // 自动
                    hAttrs.StateField.Icon = ResourceKeys.awce();
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, imgColCls, colStartTag + ResourceKeys.bnxi(), imgCols.Order);
                    rootClasses.Add(css);
                }
                imgCols.Items.Add(ExpressionAttr.CreateWithValue(imgColCls));
                // The icon model is built from this command's title, key, unit and format, so each
                // slot's icon follows its own command while the label stays a plain number.
                var aCols = CreateIconModel(imgCols, ResourceKeys.ahpr(), ResourceKeys.ahpr(), imgId, imgDesc, imgUrl, imgIcon);
                var aCls = cssInit + ResourceKeys.bnxj() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr hAttrs = new ComponentAttr();
                    hAttrs.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
                    hAttrs.EndField.Top = 3;
                    hAttrs.FlowField.Index = 2;
                    hAttrs.FlowField.CssClass = ResourceKeys.auga();
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, aCls, colStartTag + ResourceKeys.bnxk(), aCols.Order);
                    rootClasses.Add(css);
                }
                aCols.Items.Add(ExpressionAttr.CreateWithValue(aCls));
                imgCols.Children.Add(img);
                cols.Children.Add(imgCols);
            }
            else
            {
                cols.Children.Add(img);
            }

            // Each flag is tested against Shadow() on its own. The title text, icon link and
            // anchor that pass are appended to the row in that order, after the label or image
            // row.
            bool hasTarget         = Shadow() == ResourceKeys.ajtx();
            bool hasLinkIfNoTarget = Shadow() == ResourceKeys.apxj();
            bool hasJavaScriptLink = Shadow() == ResourceKeys.avdw();
            if (hasTarget) 
            {
                TextDesigner vTitle = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;    // <p class="card-text">
                vTitle.Order = GetGlobalScale();
                vTitle.Text = ResourceKeys.bhuh();
                var titleTextCls = cssInit + ResourceKeys.bnxl() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr hAttrs = new ComponentAttr();
                    hAttrs.FlowField.Index = 2;
                    hAttrs.FlowField.Alignment = ResourceKeys.awce();
                    hAttrs.FlowField.CssClass = ResourceKeys.auga();
                    hAttrs.EndField.Right = 20;
                    hAttrs.EndField.Top = 20;
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, titleTextCls, colStartTag + ResourceKeys.bnxm(), vTitle.Order);
                    rootClasses.Add(css);
                }
                vTitle.Items.Add(ExpressionAttr.CreateWithValue(titleTextCls));
                cols.Children.Add(vTitle);
            }
            if (hasLinkIfNoTarget)
            {
                // Unlike the title and anchor branches, nothing is added to cols explicitly here.
                // The icon model is created with cols as its parent argument.
                var tCols = CreateIconModel(cols, ResourceKeys.ahpr(), ResourceKeys.ahpr(), imgId, imgDesc, imgUrl, imgIcon);
                var tCls = cssInit + ResourceKeys.bnxn() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr hAttrs = new ComponentAttr();
                    hAttrs.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
                    hAttrs.FlowField.Index = 2;
                    hAttrs.FlowField.CssClass = ResourceKeys.auga();
                    hAttrs.EndField.Right = 20;
                    hAttrs.EndField.Top = 20;
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, tCls, colStartTag + ResourceKeys.bnxo(), tCols.Order);
                    rootClasses.Add(css);
                }
                tCols.Items.Add(ExpressionAttr.CreateWithValue(tCls));
            }
            if (hasJavaScriptLink) 
            {
                AnchorTextModel jsCmd = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.alinkDesigner) as AnchorTextModel; // [javascript:;]
                jsCmd.Order = GetGlobalScale();
                jsCmd.TextContent = ResourceKeys.bhuh();
                jsCmd.LinkAttribute.Tooltip = ResourceKeys.bmie();
                var jsTextCls = cssInit + ResourceKeys.bnwj() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr hAttrs = new ComponentAttr();
                    hAttrs.FlowField.Index = 2;
                    hAttrs.FlowField.CssClass = ResourceKeys.auga();
                    hAttrs.EndField.Right = 20;
                    hAttrs.EndField.Top = 20;
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(hAttrs, jsTextCls, colStartTag + ResourceKeys.bnxp(), jsCmd.Order);
                    rootClasses.Add(css);
                }
                jsCmd.Items.Add(ExpressionAttr.CreateWithValue(jsTextCls));
                cols.Children.Add(jsCmd);
            }

            // 行定位
            FlexModel col;
            // The title argument is the Label() value from Process. It picks a horizontal row or a
            // vertical container for the closing element.
            if (hasTitle)
            {
                col = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;        // <div class="row">
            }
            else
            {
                col = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;  // <div class="container">
            }
            col.Order = GetGlobalScale();
            var colSpanStr = cssInit + ResourceKeys.bnxq() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr rAttrs = new ComponentAttr();
                rAttrs.EndField.Left = 20;
                rAttrs.EndField.Bottom = 20;
                rAttrs.EndField.Right = 10;
                rAttrs.EndField.Top = 10;
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(rAttrs, colSpanStr, colStartTag + ResourceKeys.bnxd(), col.Order);
                rootClasses.Add(css);
            }
            col.Items.Add(ExpressionAttr.CreateWithValue(colSpanStr));
            // The closing container goes last in the block, after the row built above.
            vflex.Children.Add(col);
        }
    }
    #endregion
}
