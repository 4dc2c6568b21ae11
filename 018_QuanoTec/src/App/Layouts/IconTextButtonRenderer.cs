/*
 * Builds the model tree for an icon-and-text layout. Process configures a horizontal flex root and
 * calls CreateCommandModel once per column, and each call appends one child built from the command
 * at that index. When Label() matches the cell-loading key, each child is a horizontal block with
 * an icon link for the command, the numbered label and a second icon made from fixed resource
 * values. Otherwise each child is a vertical block with the command's icon followed by the label.
 * CSS rules are registered only for index 0, because class names depend on the page order alone.
 */
using App.Export;
using Attributes;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using DataAccess;
using QuanoTec.Design;
using System.Collections.Generic;
using System.Linq;

namespace App.Layouts { 
    #region <a name="hbgbiconTextBtn">拉伸型及对称型布局</a>
    internal class IconTextButtonRenderer : PageLayoutCalculator
    {
        /// <summary>
        /// 不规整的Flex布局右侧靠下的水平布局
        /// </summary>
        public const string LayoutKey = "iconTextBtn";

        /// <summary>
        /// 处理图文区域的流式布局
        /// </summary>
        /// <param name="curCmd"></param>
        internal override void Process(LayoutResult curCmd)
        {
            base.Process(curCmd);
            int spans = GetContentHeight();
            int visible = GetContentWidth();
            CompositeTemplateDesigner setting = curCmd.Page();
            List<QuanoTec.Design.pageCssAttr> rootClasses = curCmd.CssAttributes();
            // loadCmds chooses the column source passed to BuildColumns. The same Label() test,
            // repeated in CreateCommandModel, also chooses which child shape is built.
            var loadCmds = Label() == ResourceKeys.bnvy();    // 直接加载单元格或嵌套的Flex布局
            var cmds = BuildColumns(loadCmds);
            var offsetSpace = Depth();
            var colWidth = offsetSpace + 2;
            bool hasLoop = Caption() == ResourceKeys.ambk();
            HorizontalFlex root = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;
            if (hasLoop)
            {
                #region <<以HTML方式加载数据>>
                // On the data-loading path only index 0 is built, with the full content height and
                // width passed as wid and left.
                CreateCommandModel(root, 0, hasLoop, Label(), spans, visible, offsetSpace, setting, rootClasses, cmds);
                root.Children[0].Order = setting.Order;
                // The block taken out as the model carries the page's order, the order the root
                // would otherwise have had.
                curCmd.SetModel(root.Children[0]);
                #endregion
                return;
            }
            // 使用指令中定义的样式作为根节点样式
            root.Order = setting.Order;
            var flex = BuildLayoutData(root.Rule);
            // When BuildLayoutData returns null, an empty map is created and attached to the
            // rule's script values.
            if (flex == null)
            {
                flex = new Dictionary<string, Dictionary<string, object>>();
                root.Rule.ScriptValues.Add(ResourceKeys.asow(), flex);
            }
            root.Rule.StateField.ModeValue = 2;
            // In the cell-loading case the variables go into a separate script-values entry and
            // the flex map obtained above gets no additions. The other case only sets state
            // fields.
            if (loadCmds)
            {
                root.Rule.StateField.Url = ResourceKeys.aqbo();
                root.Rule.StateField.Tooltip = ResourceKeys.awce();
                Dictionary<string, object> vars = new Dictionary<string, object>();
                vars.Add(ResourceKeys.aqbn(), ResourceKeys.aqbk());
                vars.Add(ResourceKeys.aqbp(), ResourceKeys.aqbl());
                Dictionary<string, Dictionary<string, object>> varMap = new Dictionary<string, Dictionary<string, object>>();
                varMap.Add(ResourceKeys.awee(), vars);
                root.Rule.ScriptValues.Add(ResourceKeys.avvy(), varMap);
            } else {
                root.Rule.StateField.Url = ResourceKeys.aqbk();      // 使用Flex布局
                root.Rule.StateField.Title = ResourceKeys.aqbq();      // 均匀分布
                root.Rule.StateField.Tooltip = ResourceKeys.awdc();
            }

            // Width() sets how many children are built. With 0 the loop never runs and an empty
            // root becomes the model, and indices past the command count wrap inside
            // CreateCommandModel.
            int colCount = Width();

            int wid = 0, left = 0;
            // start mirrors loadCmds. wid and left are computed once and the same values are
            // passed to every column.
            bool start = loadCmds;
            ComputeDimensions(spans, visible, colWidth, start, colCount, ref wid, ref left);
            for (int i = 0; i < colCount; i++)
            {
                #region [绘制多行]
                CreateCommandModel(root, i, hasLoop, Label(), wid, left, offsetSpace, setting, rootClasses, cmds);
                #endregion
            }
            curCmd.SetModel(root);
        }

        /// <summary>
        /// 创建指令模型
        /// </summary>
        /// <param name="root">根节点</param>
        /// <param name="cmdIdx">命令索引</param>
        /// <param name="hasLoop">若不是单元格布局，写成数据集方式</param>
        /// <param name="title">大标题</param>
        /// <param name="wid">每个项目索引</param>
        /// <param name="left">剩余空间</param>
        /// <param name="offsetSpace">偏移量</param>
        /// <param name="cmds">命令集</param>
        private void CreateCommandModel(HorizontalFlex root, int cmdIdx, bool hasLoop, string title, int wid, int left,
            int offsetSpace, CompositeTemplateDesigner setting, List<QuanoTec.Design.pageCssAttr> rootClasses, List<PrintColumn> cmds)
        {
            // The title is the Label() value from Process, so this test matches Process's loadCmds
            // and the branch agrees with the columns BuildColumns produced.
            bool loadCmds = title == ResourceKeys.bnvy();
            // 需要创建的指令
            var cmd = cmdIdx < cmds.Count ? cmds[cmdIdx] : cmds[cmdIdx % cmds.Count];
            // Labels are numbered from 1, so index 0 shows the prefix followed by 1.
            var label = ResourceKeys.bnwc() + (cmdIdx + 1).ToString();
            var imgId = cmd.Title();
            var imgUrl = cmd.Key();
            var imgDesc = cmd.Unit();
            var imgIcon = cmd.Format();
            // Every cell-loading block gets this same script source.
            var scriptSource = ResourceKeys.ahpr();

            if (loadCmds)
            {
                HorizontalFlex parentDesigner = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.hflex) as HorizontalFlex;      // [hflex]
                // Only the first block built on the data-loading path takes the page's order; all
                // others take theirs from GetGlobalScale.
                if (hasLoop && cmdIdx == 0)
                {
                    parentDesigner.Order = setting.Order;
                }
                else
                {
                    parentDesigner.Order = GetGlobalScale();
                }
                // The class name carries only the page order, so each rule below is added at index
                // 0 and reused by every block.
                var dataFlexSpan = ResourceKeys.bnxs() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr pAttrs = new ComponentAttr();
                    pAttrs.EndField.Left = 20;
                    pAttrs.EndField.Right = 20;
                    pAttrs.EndField.Top = 20;
                    pAttrs.EndField.Bottom = 20;
                    pAttrs.ContentField.Title = ResourceKeys.awig();
                    pAttrs.StateField.ModeValue = 2;      // 自动
                    pAttrs.StateField.Tooltip = ResourceKeys.awdc();
                    pAttrs.StateField.Icon = ResourceKeys.awce();
                    pAttrs.StateField.Url = ResourceKeys.aqbk();       // 使用Flex布局
                    pAttrs.FlagField.Kind = 2;
                    pAttrs.FlagField.Text = ResourceKeys.awif();
                    pAttrs.FlagField.Position = 0;
                    pAttrs.FlagField.Size = 1;
                    pAttrs.FlagField.IsRequired = true;
                    pAttrs.StartField.Bottom = 10;
                    QuanoTec.Design.pageCssAttr parent = QuanoTec.Design.pageCssAttr.Create(pAttrs, dataFlexSpan, ResourceKeys.awih(), parentDesigner.Order);
                    rootClasses.Add(parent);
                }
                parentDesigner.Items.Add(ExpressionAttr.CreateWithValue(dataFlexSpan));
                parentDesigner.ScriptSource = scriptSource;
                root.Children.Add(parentDesigner);

                // 指令.Img
                var hasImgHtml = CreateIconModel(parentDesigner, ResourceKeys.awgs(), ResourceKeys.ahpr(), imgId, imgDesc, imgUrl, imgIcon);      // <a class="flex">
                var iCols = ResourceKeys.bnxt() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr iAttrs = new ComponentAttr();
                    iAttrs.FlowField.Index = 2;
                    // Fixed sizes in this method: 60 px with a script value of 32 for this icon
                    // link, 25 px for the trailing icon, 50 px with 32 for the vertical block's
                    // icon, and 26 px with 14 for its label text.
                    iAttrs.FlowField.SetSizePx(60);
                    Dictionary<string, Dictionary<string, object>> prop = new Dictionary<string, Dictionary<string, object>>();  // 设置列宽
                    Dictionary<string, object> val = new Dictionary<string, object>();
                    val.Add(ResourceKeys.awii(), 32);
                    prop.Add(ResourceKeys.awca(), val);
                    iAttrs.ScriptValues.Add(ResourceKeys.akls(), prop);
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(iAttrs, iCols, ResourceKeys.awij(), hasImgHtml.Order);
                    rootClasses.Add(css);
                }
                hasImgHtml.Items.Add(ExpressionAttr.CreateWithValue(iCols));
                TextDesigner img = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;              // <img>
                img.Order = GetGlobalScale();
                img.Text = label;
                var imgCls = ResourceKeys.bnxu() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr iAttrs = new ComponentAttr();
                    iAttrs.ContentField.Title = ResourceKeys.awik();
                    iAttrs.FlowField.Index = 2;
                    iAttrs.FlowField.CssClass = ResourceKeys.auga();
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(iAttrs, imgCls, ResourceKeys.awil(), img.Order);
                    rootClasses.Add(css);
                }
                img.Items.Add(ExpressionAttr.CreateWithValue(imgCls));
                // The label is appended to the block after the first icon link has been created.
                parentDesigner.Children.Add(img);

                // This trailing icon takes only fixed resource values, so it is identical in every
                // block whatever the command.
                var imgCols = CreateIconModel(parentDesigner, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.awgv(), ResourceKeys.awgw(), ResourceKeys.bkjb(), ResourceKeys.bmrf());
                var imgColsCls = ResourceKeys.bnxv() + setting.Order.ToString();
                if (cmdIdx == 0)
                {
                    ComponentAttr iAttrs = new ComponentAttr();
                    iAttrs.FlowField.Index = 2;
                    iAttrs.FlowField.CssClass = ResourceKeys.awim();
                    iAttrs.FlowField.SetSizePx(25);
                    QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(iAttrs, imgColsCls, ResourceKeys.awio(), imgCols.Order);
                    rootClasses.Add(css);
                }
                imgCols.Items.Add(ExpressionAttr.CreateWithValue(imgColsCls));
                // Returns before the vertical shape, so a single call never builds both shapes.
                return;
            }

            VerticalFlex vflex = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.vflex) as VerticalFlex;        // <p class="flex">
            // As on the cell-loading path, only the first block on the data-loading path takes the
            // page's order.
            if (hasLoop && cmdIdx == 0)
            {
                vflex.Order = setting.Order;
            }
            else
            {
                vflex.Order = GetGlobalScale();
            }
            var titleCls = ResourceKeys.bnxw() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr vAttrs = new ComponentAttr();
                vAttrs.ContentField.Title = ResourceKeys.awbv();
                vAttrs.EndField.Left = 10;
                vAttrs.EndField.Bottom = 10;
                vAttrs.EndField.Right = 10;
                vAttrs.EndField.Top = 10;
                vAttrs.StateField.ModeValue = 2;     // 自动
                vAttrs.StateField.Icon = ResourceKeys.aqbo();
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(vAttrs, titleCls, ResourceKeys.awjf(), vflex.Order);
                rootClasses.Add(css);
            }
            vflex.Items.Add(ExpressionAttr.CreateWithValue(titleCls));
            root.Children.Add(vflex);

            // The icon comes first in each vertical block and is built from this command's data.
            // The label text follows it.
            var tCols = CreateIconModel(vflex, ResourceKeys.ahpr(), ResourceKeys.ahpr(), imgId, imgDesc, imgUrl, imgIcon);
            var tCls = ResourceKeys.bnxx() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr iAttrs = new ComponentAttr();
                iAttrs.FlowField.SetSizePx(50);
                iAttrs.StringValues.Add(ResourceKeys.awic(), ResourceKeys.awce());
                iAttrs.FlowField.Index = 2;
                iAttrs.FlowField.CssClass = ResourceKeys.bmrh();
                iAttrs.StartField.Left = 15;
                Dictionary<string, Dictionary<string, object>> prop = new Dictionary<string, Dictionary<string, object>>();  // 设置列宽
                Dictionary<string, object> val = new Dictionary<string, object>();
                val.Add(ResourceKeys.awii(), 32);
                prop.Add(ResourceKeys.awca(), val);
                iAttrs.ScriptValues.Add(ResourceKeys.akls(), prop);
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(iAttrs, tCls, ResourceKeys.awjg(), tCols.Order);
                rootClasses.Add(css);
            }
            tCols.Items.Add(ExpressionAttr.CreateWithValue(tCls));

            TextDesigner text = ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.textDesigner) as TextDesigner;
            text.Order = GetGlobalScale();
            text.Text = label;
            var textCls = ResourceKeys.bnxy() + setting.Order.ToString();
            if (cmdIdx == 0)
            {
                ComponentAttr iAttrs = new ComponentAttr();
                iAttrs.FlowField.Index = 2;
                iAttrs.FlowField.Alignment = ResourceKeys.awce();
                iAttrs.FlowField.CssClass = ResourceKeys.auga();
                iAttrs.FlowField.SetSizePx(26);
                Dictionary<string, Dictionary<string, object>> prop = new Dictionary<string, Dictionary<string, object>>();
                Dictionary<string, object> val = new Dictionary<string, object>();
                val.Add(ResourceKeys.awii(), 14);
                prop.Add(ResourceKeys.awca(), val);
                iAttrs.ScriptValues.Add(ResourceKeys.akls(), prop);
                QuanoTec.Design.pageCssAttr css = QuanoTec.Design.pageCssAttr.Create(iAttrs, textCls, ResourceKeys.awji(), text.Order);
                rootClasses.Add(css);
            }
            text.Items.Add(ExpressionAttr.CreateWithValue(textCls));
            // The label text is the last child of the vertical block.
            vflex.Children.Add(text);
        }
    }
    #endregion
}
